using System;
using System.Configuration;
using System.Windows.Forms;
using Renritia.Common;
using System.Data.SQLite;
using Renritia.Framework;
using CANManager;
using Renritia.ControlLibrary;

namespace Renritia.UI
{
    /// <summary>
    /// This Pre Inspection page is used for generating the sensor dot file before doing the inspection
    /// </summary>
    public partial class SupraPreInspection : BaseForm
    {
        /// <summary>
        /// Static, so the saved path is shared by every instance of this form and survives closing
        /// and reopening it within the process. It stays empty until a path is assigned.
        /// </summary>
        private static string strSavedFilePath = "";
        /// <summary>
        /// Static like the paths, so the preset selection carries over to the next instance of the
        /// form. It starts at index 0.
        /// </summary>
        private static int SelectedIntelliSetIndex = 0;
        private static string strDotSetFilePath = "";
        /// <summary>
        /// Public and static, so other classes can read and overwrite this name while no instance
        /// of the form exists.
        /// </summary>
        public static string DotSetFileName = string.Empty;
        /// <summary>
        /// A static flag keeps its value across instances until code sets it back to false.
        /// </summary>
        public static bool bRefreshButtonClicked = false;

        /// <summary>
        /// bool type value whether IsDataGridEdited or not
        /// </summary>
        public static bool IsDataGridEdited = false;

        /// <summary>
        /// bool value whether Intelliset grid is edited or not
        /// </summary>
        public static bool IsIntellisetGridEdited = false;

        /// <summary>
        /// Boolean type variable for storing whether Configuration changed or not
        /// </summary>
        public static bool bIsConfigurationChanged = false;

        /// <summary>
        /// Boolean type variable for storing whether Functional changed or not
        /// </summary>
        public static bool bIsFunctionalChanged = false;

        /// <summary>
        /// Boolean type variable for storing whether Meters changed or not
        /// </summary>
        public static bool bIsMetersChanged = false;

        /// <summary>
        /// Boolean type variable for storing whether Data Recorder changed or not
        /// </summary>
        public static bool bIsDataRecorderChanged = false;

        /// <summary>
        /// Boolean type variable for storing whether Custom Messages changed or not
        /// </summary>
        public static bool bIsCustomMessagesChanged = false;

        /// <summary>
        /// Delegate for closing the window
        /// </summary>
        private delegate void CloseWindow();

        /// <summary>
        /// Delegate for stopping the wait window
        /// </summary>
        public delegate void StopWaitWindowDelegate();
    }
}
