namespace Renritia.Common
{
    /// <summary>
    /// The members of Members that the screens (007) use: the user's PC setup choices, the state
    /// the report views share, and the events that keep the open graphs in step.
    /// </summary>
    public partial class Members
    {
        #region PC setup

        /// <summary>
        /// How reports are printed.
        /// </summary>
        public static Enumerations.Printing PrintMode = Enumerations.Printing.Print;

        /// <summary>
        /// The mode of operation chosen in the PC setup.
        /// </summary>
        public static string ModeOfOperation = string.Empty;

        public static bool IconsOnOff = true;
        public static bool ToolBar = true;
        public static bool StatusBar = true;
        public static bool TTQuicklink = true;
        public static bool TVQuicklink = true;

        #endregion

        #region Shared state

        /// <summary>
        /// A DataLink controller is connected.
        /// </summary>
        public static bool IsDataLinkConnected = false;

        /// <summary>
        /// The blank model may be chosen (its marker file is there).
        /// </summary>
        public static bool EnableBlankModel = false;

        /// <summary>
        /// The export in progress is the SelbeRel export.
        /// </summary>
        public static bool IsSelbeRelExport = false;

        /// <summary>
        /// The text views show the compartments that are off in a multi-temp download.
        /// </summary>
        public static bool IsShowMultiTempCompartment = false;

        /// <summary>
        /// The element, by its abbreviation or its name, is one of the multi-temp parameters
        /// (Enumerations.MultiTempParameters): it belongs to compartment 2 or 3.
        /// </summary>
        public static bool IsMultiTempParameter(string abbreviation, string name)
        {
            System.Collections.Generic.List<string> parameters = new Enumerations().MultiTempParameters;
            return parameters.Contains(abbreviation) || parameters.Contains(name);
        }

        /// <summary>
        /// The text views show the setpoints at every row.
        /// </summary>
        public static bool IsSyncSetpoints = false;

        /// <summary>
        /// The text views show the compartment information at every row.
        /// </summary>
        public static bool IsSyncCompartmentInfo = false;

        /// <summary>
        /// A search of the reports is running.
        /// </summary>
        public static bool isBtnSearchClicked = false;

        #endregion

        #region Graph events

        public delegate void SyncLegendValues(bool status);
        public delegate void ShowGraphGridLines(bool status);
        public delegate void ShowChartValues(bool status);

        /// <summary>
        /// Raised for every open graph when the legends are to follow the cursor, or not.
        /// </summary>
        public static event SyncLegendValues OnRaiseSyncLegendValuesEvent;

        /// <summary>
        /// Raised for every open graph when the grid lines are shown, or hidden.
        /// </summary>
        public static event ShowGraphGridLines OnRaiseShowGraphGridLinesEvent;

        /// <summary>
        /// Raised for every open graph when the values of the points are shown, or hidden.
        /// </summary>
        public static event ShowChartValues OnRaiseShowChartValuesEvent;

        public static void RaiseSyncLegendValuesEvent(bool status)
        {
            if (OnRaiseSyncLegendValuesEvent != null)
            {
                OnRaiseSyncLegendValuesEvent(status);
            }
        }

        public static void RaiseShowGraphGridLines(bool status)
        {
            if (OnRaiseShowGraphGridLinesEvent != null)
            {
                OnRaiseShowGraphGridLinesEvent(status);
            }
        }

        public static void RaiseShowChartValuesEvent(bool status)
        {
            if (OnRaiseShowChartValuesEvent != null)
            {
                OnRaiseShowChartValuesEvent(status);
            }
        }

        #endregion
    }
}
