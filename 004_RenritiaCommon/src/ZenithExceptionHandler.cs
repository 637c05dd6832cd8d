/*
 * Logs an exception's message and stack trace as an Error entry through the Enterprise Library
 * Logger. If the logger itself fails, it writes a trace line instead.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Diagnostics;

namespace Renritia.Common
{
    /// <summary>
    /// Zenith Exception Handler class to handle exceptions, log and report.
    /// </summary>
    public class ZenithExceptionHandler
    {

        /// <summary>
        /// Log exceptions for debugging purposes.
        /// </summary>
        /// <param name="exception">Exception Object</param>
        public static void LogExceptions(Exception exception)
        {
            string exMessage = exception.Message;
            string exStackTrace = exception.StackTrace;
            LogEntry log = new LogEntry();
            // StackTrace is null for an exception that was never thrown, so the text then ends
            // with "Stack Trace: ".
            log.Message = exMessage + ", Stack Trace: " + exStackTrace;
            log.Title = "Sample Labs";
            log.Severity = TraceEventType.Error;

            try
            {
                Logger.Write(log);
            }
            catch (Exception)
            {
                // Keeps a logging failure from reaching the caller.
                Trace.WriteLine("Exception while logging exception: " + log.Message);
            }
        }
    }
}
