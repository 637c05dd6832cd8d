/*
 * Appends diagnostic lines to a log file named once by Initialize; WriteString opens, writes and
 * closes the file on every call, so Initialize must run first.
 */
using System.IO;

namespace Renritia.Document
{
    public class Logger
    {
        private static string logFileName;
        private static StreamWriter logWriter;

        public static void Initialize()
        {
            // Time parts are not zero-padded, so 09:05:03 gives a name ending "_9-5-3.log".
            logFileName = "Log File_" + System.DateTime.Today.ToString("dd-MM-yyyy")
                               + "_" + System.DateTime.Now.Hour.ToString() + "-" + System.DateTime.Now.Minute.ToString() + "-" + System.DateTime.Now.Second.ToString()
                               + ".log";
        }

        public static void WriteString(string str)
        {
            if (!File.Exists(logFileName))
            {
                logWriter = new StreamWriter(logFileName);
            }
            else
            {
                logWriter = new StreamWriter(logFileName, true);
            }

            logWriter.WriteLine(str);
            logWriter.Close();
        }

        public static void CloseStream()
        {
            logWriter.Close();
        }
    }
}
