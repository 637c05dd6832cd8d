using System;
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.Logging;


namespace Renritia.Common
{
    /// <summary>
    /// The objective of this class is to write Logs to local log files
    /// ErrorLog : for Debug and Release Modes
    /// AuditLog : for Release Mode
    /// </summary>
    public sealed class AuditHandler
    {
        /// <summary>
        /// Prefixes of the trace lines written on entering and leaving a method.
        /// </summary>
        public const string ENTER = "Enter: ";
        public const string EXIT = "Exit: ";

        /// <summary>
        /// Private so the class is used only through its static members.
        /// </summary>
        private AuditHandler()
        {
        }

    	/// <summary>
        /// Function to Trace
        /// </summary>
        /// <param name="message"></param>
        public static void Trace(string message)
        {
        }

        /// <summary>
        /// Function to update UserLog
        /// </summary>
        /// <param name="auditOperation"></param>
        public static void AuditLog(string auditOperation, int privilegeId)
        {
            // The privilege id is carried as the entry title text, and the "Audit" category
            // decides where the Enterprise Library configuration sends it.
            LogEntry entry = new LogEntry();
            entry.Title = privilegeId.ToString();
            entry.Message = auditOperation;
            entry.Categories.Add("Audit");
            Logger.Write(entry);
        }

        /// <summary>
        /// Function to update Exception Log
        /// </summary>
        /// <param name="errorMessage"></param>
        public static void LogError(string errorMessage)
        {
            // Null or empty messages are not written. The rest go to the "Debug" category.
            if (!String.IsNullOrEmpty(errorMessage))
            {
                Logger.Write(errorMessage, "Debug");
            }
        }

        /// <summary>
        /// Function to update UserLog
        /// </summary>
        /// <param name="audit"></param>
        public static void AuditLog(Audit audit)
        {
            // A null audit is ignored.
            if (audit != null)
            {
                Logger.Write(audit);
            }
        }
    }
}
