/*
 * Holds MainForm's shared static flags and the delegate types that MainForm declares. Every field
 * here is static, so one value is shared by all MainForm instances and can be read or set from
 * other classes without an instance. The delegate types fix only signatures: no return value, and
 * parameters of a setup mode, a double, an object, or a double with a string key. Which methods
 * they wrap and when they are invoked is decided by code outside this part of the class.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;

using Renritia.DataLink;
using Renritia.Common;
using Renritia.Common.Resources;
using static Renritia.Common.Enumerations;
using Renritia.Communication;
using Renritia.CANManager;
using Renritia.Framework;
using Renritia.Driver;
using Renritia.Document;

using Renritia.UI.Properties;
using System.Windows.Forms.VisualStyles;
using Microsoft.Win32;
using System.Data.OleDb;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.VisualBasic;
using Microsoft.Reporting.WinForms;
using static Renritia.Common.Utilities;
using System.ServiceProcess;
using System.Resources;
namespace Renritia.UI
{
    public partial class MainForm : Form
    {
        #region Member Variables

        /// <summary>
        /// Starts as true before anything assigns it, as does isFromPCCard below.
        /// </summary>
        public static bool isNotConnected = true;
        public static bool isFromPCCard = true;
        private static bool closeMicroMonitorFlag = true;
        private static bool closeOfflineOperationsFlag = true;
        /// <summary>
        /// Starts empty rather than null, so comparisons and string calls on it are valid before
        /// the first assignment.
        /// </summary>
        public static string appType = string.Empty;
        
        /// <summary>
        /// Like appType, starts as an empty string, with isReportClick starting false.
        /// </summary>
        public static string FocusedReport = string.Empty;
        public static Boolean isReportClick = false;
        #endregion

        #region Delegates

        private delegate void UpdateStatusBar(string message);

        private delegate void UpdateForm(object o, EventArgs evt);

        public delegate void StopRecordingDelegate();

        public delegate void LoadTableDelegate();
        /// <summary>
        /// Takes one EnumSetupModes value, so a handler gets the selected mode directly rather than
        /// through event arguments.
        /// </summary>
        public delegate void SetupModeClickedHandler(EnumSetupModes modes);
        #endregion


        #region delegate and thread objects

        #region Update IU

        public delegate void UpdateUIHandler(double date);

        #endregion

        #region UpdateUIHandlerWithNoParam

        /// <summary>
        /// UpdateUIHandlerWithNoParam
        /// </summary>
        public delegate void UpdateUIHandlerWithNoParam();

        #endregion

        #region UpdateUIHandlerWithThread

        /// <summary>
        /// UpdateUIHandlerWithThread
        /// </summary>
        public delegate void UpdateUIHandlerWithThread(object objParam);

        #endregion

        #region UpdateUIHandlerWithKey
        /// <summary>
        /// Same shape as UpdateUIHandler, with a string key added after the double.
        /// </summary>
        public delegate void UpdateUIHandlerWithKey(double date, string strKey);
        

        #endregion

        #endregion


    }
}
