/*
 * Appends timestamped lines to TTLog.txt in the common folder when connection auditing is enabled,
 * and deletes that file once it passes 3 MB; both methods build the same path, so renaming the
 * file means changing both.
 */
using System;
using System.IO;

namespace Renritia.Common
{
	/// <summary>
	/// Logger for CAN communication
	/// </summary>
	public class CANLogger
	{		
		public static void WriteLog(string logMessage)
		{
			string logFile = Utilities.glCommonFolderLocationString + Path.DirectorySeparatorChar + "TTLog.txt";
					
			if (Utilities.blnIsConnectionAuditEnabled)
			{
				using (StreamWriter tw = new StreamWriter(logFile, true))
				{					
					// The timestamp uses a 12-hour clock with milliseconds and an AM/PM marker,
					// followed by two spaces and then the message.
					tw.Write(String.Format("{0}  {1}", DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt"), logMessage));
					tw.WriteLine();
					tw.Flush();
					tw.Close();
				}
			}
		}
		
		public static void DeleteLogFile()
		{
			string logFile = Utilities.glCommonFolderLocationString + Path.DirectorySeparatorChar + "TTLog.txt";

			if (File.Exists(logFile))
			{
				FileInfo strutfFileInfo = new FileInfo(logFile);
				double byteCount = (strutfFileInfo == null) ? 0 : strutfFileInfo.Length;
				double byteToMB = (byteCount > 0) ? (byteCount / 1048576) : 0;
				if (byteToMB > 3.0)
				{
					// Delete the log once it grows beyond 3MB.
					File.Delete(logFile);
				}
			}
		}
	}
}
