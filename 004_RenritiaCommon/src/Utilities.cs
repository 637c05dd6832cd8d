using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Renritia.Common
{
    /// <summary>
    /// Helpers shared by every part. Its members are split by the area that uses them over
    /// Utilities.*.cs.
    /// </summary>
    public partial class Utilities
    {
        /// <summary>
        /// The culture numbers are read and written in: the model files and the ini file use a
        /// decimal point whatever the user's settings.
        /// </summary>
        public static CultureInfo culture = new CultureInfo("en-US");

        #region Settings kept in the ini file (IniFileHandler)
        /// <summary>
        /// The common folder: the ini file, databases, logs and the exported files live under it.
        /// </summary>
        public static string glCommonFolderLocationString = string.Empty;
        public static int gliDisplayInSecs;
        public static int gliLiteVersion;
        public static int gliCurrModelFamily;
        public static int gliCurrModelNumber;
        public static int gliCANDelay = 1500;
        public static int RegionData;
        public static string glstrLastLoggedInUser = string.Empty;
        public static string glstrLastUsedMonitorTab;
        public static string bexFilePath = string.Empty;
        public static bool glblnIsNewVersion;
        public static bool glbReportsSyncScrollState;
        public static bool glbReportsEventsOn;
        public static bool glbReportsAcronymOn;
        public static bool glbReportsCrossHairOn;
        public static bool glbReportsBreakOn;
        public static bool glbReportsLegendsOn;
        public static bool glbReportsAutohidden;
        public static bool glbQuicklinkAutohidden;
        public static bool blnIsEngineeringMode;
        public static bool blnIsAuditEnabled;
        public static bool blnIsConnectionAuditEnabled;
        public static bool blnIsCANDebugEnabled;

        /// <summary>
        /// Set when the Welletia marker file (appSetting WELLETIA_FILE) is in the common folder.
        /// </summary>
        public static bool IsWelletia;
        #endregion

        #region State of the model being edited
        /// <summary>
        /// The model number selected on the setup screens ('*' given as 'N').
        /// </summary>
        public static string SelModelNumber = string.Empty;

        /// <summary>
        /// The controller type of the selected model, as the model file names it (e.g. "APX").
        /// </summary>
        public static string SelectedControlType = string.Empty;

        public static bool glblnIsRhondaConnected;
        public static bool glblnIsRhondaFahrenheit;
        public static bool glblnIsSummitFahrenheit;
        public static bool glblnIsDecimalDisplayed;
        public static bool glblnIsSetNewMicroGridEditable = true;
        public static bool isNewIntelliset;
        public static bool isTimerReachedMax;
        #endregion

        /// <summary>
        /// The model numbers for which the Welletia marker file turns on the fresh-protect
        /// start/stop parameters: the marker file's lines, one model number a line. Read once;
        /// empty while there is no marker file.
        /// </summary>
        public static List<string> WelletiaModelNumbers
        {
            get
            {
                if (welletiaModelNumbers == null)
                {
                    welletiaModelNumbers = new List<string>();
                    string markerFile = Path.Combine(glCommonFolderLocationString, ConfigurationManager.AppSettings["WELLETIA_FILE"] ?? string.Empty);
                    if (File.Exists(markerFile))
                    {
                        foreach (string line in File.ReadAllLines(markerFile))
                        {
                            if (line.Trim().Length > 0)
                            {
                                welletiaModelNumbers.Add(line.Trim());
                            }
                        }
                    }
                }
                return welletiaModelNumbers;
            }
        }
        private static List<string> welletiaModelNumbers;

        /// <summary>
        /// Row style of the setup grids: an editable row in black, a locked one greyed out.
        /// </summary>
        public static DataGridViewCellStyle SetBackForeColor(bool isEditable)
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.BackColor = Color.LightGray;
            style.ForeColor = isEditable ? Color.Black : Color.Gray;
            return style;
        }

        /// <summary>
        /// Row style that marks the continuous run / start-stop rows.
        /// </summary>
        public static DataGridViewCellStyle SetBackColorForContionousRunStop()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.BackColor = Color.LightBlue;
            style.ForeColor = Color.Black;
            return style;
        }

        /// <summary>
        /// Seconds as "hours:minutes" text, e.g. 18000 gives "05:00"; leftover seconds are dropped.
        /// </summary>
        public static string ConvertSecondsToHours(int seconds)
        {
            return string.Format(culture, "{0:00}:{1:00}", seconds / 3600, (seconds % 3600) / 60);
        }

        /// <summary>
        /// "hours:minutes" text as seconds, e.g. "5:30" gives 19800.
        /// </summary>
        public static int ConvertTimeToSeconds(string time)
        {
            string[] parts = time.Split(':');
            return Convert.ToInt32(parts[0], culture) * 3600 + Convert.ToInt32(parts[1], culture) * 60;
        }
    }
}
