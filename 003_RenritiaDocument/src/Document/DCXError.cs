/*
 * Collects error records in a static list shared by the whole process and writes them to a text
 * file. Initialize must run before LogDCXError or AddDCXError, because the list is null until
 * then. Close empties the list but keeps it. WriteErrorsToFile writes one line per record, in the
 * order the records were added.
 */
using System;
using System.Collections;
using System.IO;

namespace Document
{
    public class DCXError
    {
        public struct strDCXError
        {
            public string EventName;
            public Byte EventID;
            public DateTime VirtualDateTime;
            public DateTime ActualDateTime;
            public string ErrorInformation;
        }

        /// <summary>
        /// Shared by all callers; it holds strDCXError values boxed as objects.
        /// </summary>
        public static System.Collections.ArrayList ErrorList;

        public static void Initialize()
        {
            ErrorList = new System.Collections.ArrayList();

        }

        public static void Close()
        {
            if (ErrorList != null)
            {
                ErrorList.Clear();
            }
        }

        public static void AddDCXError(strDCXError objDcxError)
        {
            ErrorList.Add(objDcxError);
        }

        /// <summary>
        /// EventName is left null, and the field ID is stored as EventID.
        /// </summary>
        public static void LogDCXError(string ErrString, Byte FieldID, DateTime PrevVirtDateTime, DateTime PrevActDateTime)
        {
            strDCXError objDCXError = new strDCXError();
            objDCXError.EventID = FieldID;
            objDCXError.ErrorInformation = ErrString;
            objDCXError.VirtualDateTime = PrevVirtDateTime;
            objDCXError.ActualDateTime = PrevActDateTime;
            AddDCXError(objDCXError);
        }

        public static void WriteErrorsToFile(string FileName)
        {
            // FileMode.Create replaces any existing file. Each line holds only EventID,
            // VirtualDateTime and ErrorInformation; ActualDateTime and EventName are not written.
            FileStream msErrorFile = new FileStream(FileName, FileMode.Create);
            StreamWriter swErrorFile = new StreamWriter(msErrorFile);

            foreach (strDCXError strTemp in ErrorList)
            {
                string  strLine = string.Empty;
                strLine = "Event ID=" + strTemp.EventID +" DateTime =" + strTemp.VirtualDateTime + " Error =" + strTemp.ErrorInformation ;
                swErrorFile.WriteLine(strLine);
            }

            swErrorFile.Flush();
            swErrorFile.Close();
            msErrorFile.Close();
        }
    }
}
