#region Using Directives
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.XPath;
using System.Drawing;
using System.Reflection;
using System.Configuration;
using System.IO.Packaging;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Data.SqlClient;

using Renritia.Common;
using Renritia.Common.Resources;
using static Renritia.Common.Enumerations;
using Renritia.DataLink;
using Renritia.Driver;
using Renritia.Document;
using Utilities = Renritia.Document.Utilities;
using static Renritia.Document.Enumerations;
using Renritia.UI.Utility;
using Renritia.Communication;
using Renritia.UI.Reports;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System.Resources;
using Microsoft.Win32;
using Region = Renritia.Common.Enumerations.Region;
#endregion

namespace Renritia.UI
{
    /// <summary>
    /// Mixes two kinds of state: static fields and properties that act as process-wide settings
    /// shared with other forms, and instance fields that belong to the one panel this object built.
    /// The Evap and A2L flags are static but written by instance methods, so the last instance to
    /// run a handler or a read-back decides their values.
    /// </summary>
    public sealed class UIManager
    {

        #region Private Constants
        /// <summary>
        /// Control-type string that ModelToControlTypeDictionary uses for the Standard selection;
        /// cb_SelectedIndexChanged compares model entries against it, and
        /// SetControlTypeAndRegionOnModel turns it into the "APX" item text before selecting in the
        /// control-type combo.
        /// </summary>
        private const string CONST_ZENITH = "ZENITH";
        /// <summary>
        /// Item text of one ModelFamily entry. It is added to the offline family list, removed from
        /// the list for certain control types and regions, and compared against the selected family
        /// when Premium filtering runs.
        /// </summary>
        private const string CONST_ULTIMA = "Ultra/Ultima";
        #endregion Private Constants

        #region Public Members
        /// <summary>
        /// Every property in this region is a plain get and set over a static field declared
        /// further down, so a value written here is seen by all UIManager instances and by every
        /// form in the process; none of them validates input or raises a change notification. The
        /// settings-file count starts at 1.
        /// </summary>
        public static int SettingsFileCount
        {
            get { return settingsfilecount; }
            set { settingsfilecount = value; }
        }

        public static bool FromEditFileBtnClick
        {
            get { return fromEditFileBtnClick; }
            set { fromEditFileBtnClick = value; }
        }

        public static bool FromDownloadClick
        {
            get { return fromDownloadClick; }
            set { fromDownloadClick = value; }
        }

        public static bool ReadWriteFlag
        {
            get { return readWriteFlag; }
            set { readWriteFlag = value; }
        }

        public static bool IsOfflineStorageDeviceFormClosed
        {
            get { return isOfflineStorageDeviceFormClosed; }
            set { isOfflineStorageDeviceFormClosed = value; }
        }

        /// <summary>
        /// Starts as null and stays null until a caller assigns a device, so readers of
        /// CurrentDevice and ExtractDevice must handle a missing device.
        /// </summary>
        public static DeviceInfo CurrentDevice
        {
            get { return currentDevice; }
            set { currentDevice = value; }
        }

        public static DeviceInfo ExtractDevice
        {
            get { return extractDevice; }
            set { extractDevice = value; }
        }

        /// <summary>
        /// Backed by DotSetFile, which starts as an empty string rather than null.
        /// </summary>
        public static string DotSetFileName
        {
            get { return DotSetFile; }
            set { DotSetFile = value; }
        }

        public static bool IsWriteToDevice
        {
            get { return _IsWriteToDevice; }
            set { _IsWriteToDevice = value; }
        }

        public static bool LoadConfigFromPCCard
        {
            get { return _loadConfigFromPCCard; }
            set { _loadConfigFromPCCard = value; }
        }

        /// <summary>
        /// Starts true, unlike most static flags here, which start false; PrintFileSummary is the
        /// other one that starts true.
        /// </summary>
        public static bool AcronymListOff
        {
            get { return acronymListOff; }
            set { acronymListOff = value; }
        }

        /// <summary>
        /// Lower-case property name over the datafilter field, whose default is
        /// DataFilter.NoFilter.
        /// </summary>
        public static DataFilter dataFilter
        {
            get { return datafilter; }
            set { datafilter = value; }
        }

        public static bool SynchronizedScroll
        {
            get { return SyncScroll; }
            set { SyncScroll = value; }
        }

        public static bool ShowMultiTempCompOff
        {
            get { return ShowMultitemp; }
            set { ShowMultitemp = value; }
        }

        public static bool SyncCompartmentInfo
        {
            get { return SyncCompInfo; }
            set { SyncCompInfo = value; }
        }

        public static bool SyncSetPoint
        {
            get { return SyncSP; }
            set { SyncSP = value; }
        }

        public static string HeaderLine
        {
            get { return headerLine; }
            set { headerLine = value; }
        }

        public static bool PrintFileSummary
        {
            get { return printFileSummary; }
            set { printFileSummary = value; }
        }

        public static string DCXFileName
        {
            get { return dcxFileName; }
            set { dcxFileName = value; }
        }

        public static bool DCXOpenInProgress
        {
            get { return dcxOpenInProgress; }
            set { dcxOpenInProgress = value; }
        }

        public static bool IntellisetOpenInProgress
        {
            get { return intellisetOpenInProgress; }
            set { intellisetOpenInProgress = value; }
        }

        /// <summary>
        /// Stored as a double starting at 0; nothing in this class reads or converts it, so its
        /// unit is whatever the callers use.
        /// </summary>
        public static double SyncScrollDateTime
        {
            get { return syncScrollDtTime; }
            set { syncScrollDtTime = value; }
        }

        #endregion Public Members

        /// <summary>
        /// Removes an option from a combo cell; a selection of that option first moves to the
        /// cell's first item.
        /// </summary>
        internal static void RemoveComboOption(DataGridViewComboBoxCell combo, string option)
        {
            // Compares EditedFormattedValue rather than Value, so an option shown by an edit that
            // has not been committed yet also counts as the current selection.
            if (combo.EditedFormattedValue.ToString() == option)
            {
                combo.Value = combo.Items[0];
            }
            combo.Items.Remove(option);
        }

        /// <summary>
        /// Filter appname
        /// </summary>
        /// <param name="appname"></param>
        /// <returns></returns>
        public static string TrimAppName(string appname)
        {
            // remove name and version from application name
            int index = appname.IndexOf(":");
            // The cut happens only when a colon exists past the first character: "Tool:2" gives
            // "Tool", while ":2", or "Tool" without any colon, comes back unchanged.
            if (index > 0)
            {
                return appname.Substring(0, index);
            }
            else
            {
                return appname;
            }
        }
        #region Declaration
        /// <summary>
        /// Backs SettingsFileCount; the count starts at 1, not 0.
        /// </summary>
        private static int settingsfilecount = 1;
        static bool readWriteFlag = false;
        /// <summary>
        /// Reset to false at the start of each cb_SelectedIndexChanged call and set again from
        /// childData.Enable when that handler reaches the matching C1Evap, C2Evap or C3Evap child,
        /// so they reflect the last cascade that ran.
        /// </summary>
        public static bool c1EvapEnabled = false;
        public static bool c2EvapEnabled = false;
        public static bool c3EvapEnabled = false;
        /// <summary>
        /// Set by GetMicroprocessorInfoFromUI from comparing the UI value with the active
        /// controller's value; a flag keeps its earlier value when that run does not reach the
        /// matching control.
        /// </summary>
        public static bool isModelNumChanged = false;
        public static bool isTrailerIDChanged = false;
        public static bool isSerialNumberChanged = false;
        /// <summary>
        /// Evap change flags; besides the text comparison, GetMicroprocessorInfoFromUI forces them
        /// true when the model number changed, when evapLoaded is set, or when the controller's old
        /// value is empty.
        /// </summary>
        public static bool isC1EvapChanged = false;
        public static bool isC2EvapChanged = false;
        public static bool isC3EvapChanged = false;
        /// <summary>
        /// Filled during read-back with the key of the first item in the matching Evap combo, as a
        /// string, or "-1" when that item is not a ComboboxItem.
        /// </summary>
        public static string c1EvapOldValue;
        public static string c2EvapOldValue;
        public static string c3EvapOldValue;

        // A2L Sensor
        public static bool c1A2LEnabled = false;
        public static bool c2A2LEnabled = false;
        public static bool c3A2LEnabled = false;
        /// <summary>
        /// A2L change flags, set by GetMicroprocessorInfoFromUI from a substring test against the
        /// controller's value; unlike the Evap flags nothing forces them true. The A2L enabled
        /// flags above are set in CreateMicroprocessorInfoUI and rewritten by the model combo's
        /// handler.
        /// </summary>
        public static bool isC1A2LChanged = false;
        public static bool isC2A2LChanged = false;
        public static bool isC3A2LChanged = false;
        public static string c1A2LOldValue;
        public static string c2A2LOldValue;
        public static string c3A2LOldValue;
        public static bool IsCreatedWhileLoading = false;

        /// <summary>
        /// Exact model strings, with 'N' rather than '*', for which A2L sensor rows are built and
        /// shown. strModel must equal one of them; its last character then picks how many rows
        /// show: '0' shows the C1 row, '2' the C1 and C2 rows, '3' all three. It is an instance
        /// field, so each UIManager has its own list.
        /// </summary>
        private List<string> A2LLists = new List<string>() { "NDK3B8N6LS00" , "NDK3B8P6LS00" , "NEK3B8N6LS00", 
                                                             "NDK3B8N6LFP2" , "NDK3B8N6LFP3" , "NEK3B8N6LF00" , "NEK3B8N6LFP2", "NEK3B8N6LFP3",
                                                             "NDK3B8P6LFP2", "NDK3B8P6LFP3"
                                                           };

        static bool _IsWriteToDevice = false;
        static bool _loadConfigFromPCCard = false;
        static bool fromDownloadClick = false;
        static bool fromEditFileBtnClick = false;
        static bool acronymListOff = true;

        /// <summary>
        /// Current text of the region combo, written by OnLocationsSelectionChanged and also
        /// exposed through ModifiedRegion; empty until a region is chosen.
        /// </summary>
        string selectedLocation = string.Empty;
        /// <summary>
        /// Holds ControlType.Standard, Premium or Smart as a string, or empty before a control type
        /// is chosen. The filtered model-list branch in cb_SelectedIndexChanged runs only when this
        /// and selectedLocation are both non-empty.
        /// </summary>
        string selectedControlType = string.Empty;
        /// <summary>
        /// Model family waiting to be reselected after the ModelFamily combo is refilled.
        /// OnLocationsSelectionChanged consumes it and clears it at the end, so it applies to one
        /// refill.
        /// </summary>
        string modifiedModelFamily = string.Empty;
        /// <summary>
        /// Region waiting to be reselected after the region combo is refilled;
        /// OnControlTypeSelectionChanged consumes it and clears it, and "NAO&amp;EMEA" selects the
        /// first region.
        /// </summary>
        string modifiedRegion = string.Empty;


        static DataFilter datafilter = DataFilter.NoFilter; // Need to use this inside SubSetEditForm.cs as there is no access to GUI object.
        /// <summary>
        /// Set in cb_SelectedIndexChanged to the NAO or EMEA name when that region is selected and
        /// to empty otherwise; the same handler then uses it to filter models and to choose default
        /// C1Evap selections.
        /// </summary>
        public static string locationKey = string.Empty;
        public static bool ReportSettingsCrossHair = false;
        public static bool ReportSettingsEvents = false;
        public static bool ReportSettingsAcronym = false;
        public static bool ReportSettingsLegends = false;
        public static bool ReportSettingsBreaks = false;

        /// <summary>
        /// Keyed by model number with 'N' in place of '*', which is why every lookup applies
        /// Replace('*', 'N') first; values are region names or "NAO&amp;EMEA". The empty instance
        /// is replaced in the constructor.
        /// </summary>
        Dictionary<string, string> ModelToLocationDictionary = new Dictionary<string, string>();
        /// <summary>
        /// Same key form as ModelToLocationDictionary; values are control-type strings such as
        /// CONST_ZENITH, compared with the selected control type in the model filter.
        /// </summary>
        Dictionary<string, string> ModelToControlTypeDictionary = new Dictionary<string, string>();

        enum_MessageType currentModelType = enum_MessageType.T800D;

        /// <summary>
        /// Model number that decides the offline model list, the A2L rows and the family picked
        /// offline. It is set from the section's UnitModelNo when building offline, and by
        /// cb_SelectedIndexChanged only when the UnitModelNo combo holds plain strings, so online
        /// it can differ from the selected model.
        /// </summary>
        string strModel = string.Empty;
        /// <summary>
        /// Last accepted texts of the C2Evap and C3Evap combos; Evap_SelectedIndexChanged restores
        /// one of them when both combos would show an AUX entry. Both start empty.
        /// </summary>
        string sC2EVap = string.Empty;
        string sC3EVap = string.Empty;


        /// <summary>
        /// Backing fields for the static properties at the top of the class; their initial values
        /// are the defaults every form sees until something writes them.
        /// </summary>
        static bool SyncScroll = false;
        static bool ShowMultitemp = false;
        static bool SyncCompInfo = false;
        static bool SyncSP = false;
        static string headerLine = "";
        static bool printFileSummary = true;
        static string dcxFileName = "";
        static bool dcxOpenInProgress = false;
        static bool intellisetOpenInProgress = false;
        static bool isOfflineStorageDeviceFormClosed = false;
        static double syncScrollDtTime = 0;
        static string DotSetFile = string.Empty;

        /// <summary>
        /// Both device slots start empty; see CurrentDevice and ExtractDevice.
        /// </summary>
        static DeviceInfo currentDevice = null;
        static DeviceInfo extractDevice = null;
        List<string> ControllerTypeCollection;
        List<string> LocationCollection;
        /// <summary>
        /// Reads and writes selectedLocation, the region currently chosen in the region combo;
        /// SetControlTypeAndRegionOnModel reads it to keep the current region for models in
        /// Members.NGTModels.
        /// </summary>
        public string ModifiedRegion
        {
            get { return selectedLocation; }
            set { selectedLocation = value; }
        }
        #endregion

        #region Methods

        #region Public Methods
        /// <summary>
        /// Constructor
        /// </summary>
        public UIManager()
        {
            // The reader must exist before CreateMicroprocessorInfoUI and the combo handlers run,
            // because they ask it for enumerations, combo values, child data and display names.
            reader = new MasterXMLReader();
            // Both model dictionaries are filled once per instance; the handlers look models up in
            // them on every cascade, so a model missing from them fails its lookups.
            ModelToControlTypeDictionary = ModelHelper.FillModelInfoWithControllerStrategy();
            ModelToLocationDictionary = ModelHelper.FillModelInfoWithLocation();
        }

        /// <summary>
        /// Build UI dynamically with section 
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="section"></param>
        public void ConstructMicroprocessroInfoUI(Panel panel, ISection section)
        {
            // Clearing the element cache makes GetSectionElement rebuild it from this section on
            // its next call; without this, a second build would keep returning elements from the
            // section loaded earlier.
            sectionElementMapper = null;
            // Fresh maps for this build: CreateMicroprocessorInfoUI uses Dictionary.Add, which
            // throws on a repeated key, so reusing the map from a previous build would fail on its
            // first registered control.
            controlMapper = new Dictionary<string, Control>();
            childMapper = new List<string>();
            // Offline, strModel must be known before the controls exist, because
            // CreateMicroprocessorInfoUI skips A2L elements for models outside A2LLists and
            // LoadMicroprocessorInfoComboBoxes picks the model list from GetModelFamily(strModel).
            // Online, strModel keeps whatever value it had.
            if (Members.ConnectionType == ConnectionType.Offline)
            {
                foreach (ISectionElement item in section.GetSectionElements())
                {
                    if (item.Name == "UnitModelNo")
                    {
                        strModel = item.Value;
                        Utilities.currentModelNumber = strModel;
                        break;
                    }
                }
            }
            // Order matters: the controls must exist before their lists are filled, and the lists
            // must be filled before LoadMicroprocessorInfoData selects values, since a value
            // missing from a list selects nothing.
            CreateMicroprocessorInfoUI(panel, section);
            // populate comboboxes with data
            LoadMicroprocessorInfoComboBoxes(panel);
            LoadMicroprocessorInfoData(panel, section);                
        }

        /// <summary>
        /// Get Microprocessor Info from UI
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="section"></param>
        /// <param name="errorProvider"></param>
        /// <returns></returns>
        public bool GetMicroprocessorInfoFromUI(Panel panel, ISection section, ErrorProvider errorProvider)
        {
            // Stays false when no controller is active or when anything in the try throws; only a
            // completed pass over the panel reaches the line that flips it to true.
            bool result = false;
            try
            {
                errorProvider.Clear();
                // Without an active controller no element is touched and the method returns false.
                if (ControllerAdapter.ActiveController == null)
                {
                    result = false;
                }
                else
                {

                // The controller's own MicroInfo values serve as the old side of every change
                // comparison below, while the section argument receives the new values from the
                // controls.
                Section activeControllerMicroInfoSection = ControllerAdapter.ActiveController.GetInfo(SectionName.MicroInfo, true) as Section;

                // Indexed by element name; a repeated name throws, which the catch turns into a
                // false result.
                Dictionary<string, SectionElement> sectionElements = new Dictionary<string, SectionElement>();

                foreach (SectionElement element in activeControllerMicroInfoSection.GetSectionElements())
                {
                    sectionElements.Add(element.Name, element);
                }

                // Controls are matched to elements purely by Name, so only controls named after a
                // section element take part; the unnamed caption labels are skipped.
                foreach (Control control in panel.Controls)
                {
                    if (!string.IsNullOrEmpty(control.Name))
                    {
                        string key = control.Name.ToString();
                        string oldvalue = string.Empty;
                        ISectionElement element = GetSectionElement(key, section);
                        // TryGetValue overwrites this placeholder: when the controller has no
                        // element of that name it becomes null and oldvalue stays empty.
                        SectionElement unmergedElement = new SectionElement();
                        if (element != null)
                        {
                            sectionElements.TryGetValue(element.Name, out unmergedElement);
                            if (element != null)
                            {
                                if (unmergedElement != null)
                                {
                                    oldvalue = unmergedElement.Value;
                                }
                                // Everything from here to the end of the change-detection switch
                                // sits inside this check. Only ComboBox and TextBox controls are
                                // written back and flagged as changed; labels with matching
                                // names leave their elements untouched. A disabled combo copies
                                // its Text through the else branch below, and an enabled Int32
                                // combo writes its item key.
                                if (control is ComboBox || control is TextBox)
                                {
                                    // Enabled controls go through the type-specific conversion
                                    // below; disabled ones fall to the else that copies their Text
                                    // unchanged.
                                    if (control.Enabled == true)
                                    {
                                        // For Int32 combos only the three Evap combos are written
                                        // back, as the integer key of the selected ComboboxItem;
                                        // any other Int32 combo leaves its element as it was.
                                        if (element.Type == "System.Int32" && control is ComboBox)
                                        {
                                            ComboBox cb = control as ComboBox;
                                            // Get the original evaporator for comparison later.
                                            if (cb.Name == "C1Evap")
                                            {
                                                // The recorded old value is the key of the combo's
                                                // first item, not the element's previous value;
                                                // GetKey needs the combo to have at least one item.
                                                int evapindex = GetKey(0, cb);
                                                c1EvapOldValue = evapindex.ToString();
                                                // With no selection the element keeps its previous
                                                // value.
                                                if (cb.SelectedIndex != -1)
                                                    element.Value = GetKey(cb.SelectedIndex, cb).ToString();
                                            }
                                            if (cb.Name == "C2Evap")
                                            {
                                                int evapindex = GetKey(0, cb);
                                                c2EvapOldValue = evapindex.ToString();
                                                if (cb.SelectedIndex != -1)
                                                    element.Value = GetKey(cb.SelectedIndex, cb).ToString();
                                            }
                                            if (cb.Name == "C3Evap")
                                            {
                                                int evapindex = GetKey(0, cb);
                                                c3EvapOldValue = evapindex.ToString();
                                                if (cb.SelectedIndex != -1)
                                                    element.Value = GetKey(cb.SelectedIndex, cb).ToString();
                                            }
                                        }
                                        else
                                        {
                                            // The model text gets every '*' turned into 'N', and
                                            // then the exact strings listed below are turned back
                                            // into their starred form. For example "NDK537*6LF0"
                                            // becomes "NDK537N6LF0" and then "NDK537*6LF0" again,
                                            // while "NDK378N6LF0" is not listed and keeps its 'N'.
                                            // A rewritten value contains '*', so later checks,
                                            // which test 'N' forms, leave it alone. Other enabled
                                            // non-Int32 controls take their Text verbatim in the
                                            // else after this block.
                                            if (element.Name == "UnitModelNo")
                                            {
                                                element.Value = control.Text.Replace('*', 'N');

                                                if (element.Value == "NDK537N6LF0")
                                                {
                                                    element.Value = "NDK537*6LF0";
                                                }
                                                if (element.Value == "NDK537N6LFJ2")
                                                {
                                                    element.Value = "NDK537*6LFJ2";
                                                }
                                                if (element.Value == "NDK537N6LFJ3")
                                                {
                                                    element.Value = "NDK537*6LFJ3";
                                                }
                                                if (element.Value == "NDKA3HN6LF0")
                                                {
                                                    element.Value = "NDKA3H*6LF0";
                                                }
                                                else if (element.Value == "NDKA3HN6LFJ2")
                                                {
                                                    element.Value = "NDKA3H*6LFJ2";
                                                }
                                                else if (element.Value == "NDKA3HN6LFJ3")
                                                {
                                                    element.Value = "NDKA3H*6LFJ3";
                                                }

                                                if (element.Value == "NEK530N6LF0")
                                                {
                                                    element.Value = "NEK530*6LF0";
                                                }

                                                if (element.Value == "NDX933N0AA0")
                                                {
                                                    element.Value = "NDX933*0AA0";
                                                }

                                                if (element.Value == "NDK537N0LF0")
                                                {
                                                    element.Value = "NDK537*0LF0";
                                                }

                                                if (element.Value == "NDK577N6LF0")
                                                {
                                                    element.Value = "NDK577*6LF0";
                                                }
                                                if (element.Value == "NEK570N6LF0")
                                                {
                                                    element.Value = "NEK570*6LF0";
                                                }

                                                if (element.Value == "NDK577N6LFJ2")
                                                {
                                                    element.Value = "NDK577*6LFJ2";
                                                }
                                                if (element.Value == "NDK577N6LFJ3")
                                                {
                                                    element.Value = "NDK577*6LFJ3";
                                                }
                                                if (element.Value == "NDKA7HN6LF0")
                                                {
                                                    element.Value = "NDKA7H*6LF0";
                                                }
                                                else if (element.Value == "NDKA7HN6LFJ2")
                                                {
                                                    element.Value = "NDKA7H*6LFJ2";
                                                }
                                                else if (element.Value == "NDKA7HN6LFJ3")
                                                {
                                                    element.Value = "NDKA7H*6LFJ3";
                                                }

                                                if (element.Value == "NDK537N6LHD2")
                                                {
                                                    element.Value = "NDK537*6LHD2";
                                                }

                                                if (element.Value == "NDK537N6LHD3")
                                                {
                                                    element.Value = "NDK537*6LHD3";
                                                }

                                                if (element.Value == "NDK577N6LHD2")
                                                {
                                                    element.Value = "NDK577*6LHD2";
                                                }
                                                
                                                if (element.Value == "NDK577N6LHD3")
                                                {
                                                    element.Value = "NDK577*6LHD3";
                                                }

                                                if (element.Value == "NDK537N6LH0")
                                                {
                                                    element.Value = "NDK537*6LH0";
                                                }

                                                if (element.Value == "NDVE7FN6LHN")
                                                {
                                                    element.Value = "NDVE7F*6LH*";
                                                }
                                                if (element.Value == "NDVE7FN6LH0")
                                                {
                                                    element.Value = "NDVE7F*6LH0";
                                                }
                                                if (element.Value == "NEVE70N6LH0")
                                                {
                                                    element.Value = "NEVE70*6LH0";
                                                }
                                                if (element.Value == "NEK530N6LH0")
                                                {
                                                    element.Value = "NEK530*6LH0";
                                                }

                                                if (element.Value == "NDK537N6LHJ2")
                                                {
                                                    element.Value = "NDK537*6LHJ2";
                                                }
                                                if (element.Value == "NDVE7FN6LHJ2")
                                                {
                                                    element.Value = "NDVE7F*6LHJ2";
                                                }
                                                if (element.Value == "NEVE70N6LHJ2")
                                                {
                                                    element.Value = "NEVE70*6LHJ2";
                                                }
                                                if (element.Value == "NDK537N6LHJ3")
                                                    {
                                                        element.Value = "NDK537*6LHJ3";

                                                    }
                                                if (element.Value == "NDVE7FN6LHJ3")
                                                {
                                                    element.Value = "NDVE7F*6LHJ3";
                                                }
                                                if (element.Value == "NEVE70N6LHJ3")
                                                {
                                                    element.Value = "NEVE70*6LHJ3";

                                                }
                                                if (element.Value == "NEVE70N6LHJ3")
                                                {
                                                    element.Value = "NEVE70*6LHJ3";
                                                }

                                                if (element.Value == "NDK577N6LHN")
                                                {
                                                    element.Value = "NDK577*6LH*";
                                                }
                                                if (element.Value == "NDK577N6LH0")
                                                {
                                                    element.Value = "NDK577*6LH0";
                                                }
                                                if (element.Value == "NEK570N6LHN")
                                                {
                                                    element.Value = "NEK570*6LH*";
                                                }
                                                if (element.Value == "NEK570N6LH0")
                                                {
                                                    element.Value = "NEK570*6LH0";
                                                }

                                                if (element.Value == "NDK577N6LHJ2")
                                                {
                                                    element.Value = "NDK577*6LHJ2";
                                                }
                                                if (element.Value == "NDK577N6LHJ3")
                                                {
                                                    element.Value = "NDK577*6LHJ3";

                                                }

                                                
                                                if (element.Value == "NDVE7FN6LHD2")
                                                {
                                                    element.Value = "NDVE7F*6LHD2";
                                                }
                                                if (element.Value == "NEVE70N6LHD2")
                                                {
                                                    element.Value = "NEVE70*6LHD2";
                                                }
                                                if (element.Value == "NDVE7FN6LHD3")
                                                {
                                                    element.Value = "NDVE7F*6LHD3";
                                                }
                                                if (element.Value == "NEVE70N6LHD3")
                                                {
                                                    element.Value = "NEVE70*6LHD3";

                                                }                                      
                                                
                                                
                                                // The last character of the trimmed model sets
                                                // Utilities.glintModelTempControl: "NDK537*6LFJ2"
                                                // gives 2, "NDK537*6LFJ3" gives 3, and anything
                                                // else, such as "NDVE7F*6LH*" ending in '*', gives
                                                // 1. An empty or all-space value makes Substring
                                                // throw, which ends the read-back with false.
                                                string lastChar = element.Value.Trim().Substring(element.Value.Trim().Length - 1, 1);
                                                switch  (lastChar )
                                                {
                                                    case "2":
                                                        Utilities.glintModelTempControl = 2;
                                                        break;
                                                    case "3":
                                                        Utilities.glintModelTempControl = 3;
                                                        break;
                                                    default:
                                                        Utilities.glintModelTempControl = 1; 
                                                         break;
                                                }
                                            }
                                            else             
                                                element.Value = control.Text;
                                            }
                                            
                                        }
                                    else
                                    {
                                        // Disabled controls copy their Text as is, even Int32
                                        // combos, so no key lookup happens for them.
                                        element.Value = control.Text;
                                    }

                                    // A controller element whose Value is null would otherwise
                                    // break the Replace and Trim calls in the comparisons below.
                                    if (oldvalue == null)
                                    {
                                        oldvalue = string.Empty;
                                    }
                                    // A flag is rewritten only when its control is reached here;
                                    // names not listed leave every flag alone.
                                    switch (element.Name)
                                    {
                                        // Both sides are compared in their 'N' form, and an
                                        // all-space controller value of this exact length is
                                        // treated as "BLANKMODEL". Containment, not equality,
                                        // decides: old "NDK537N6LF0" and new "NDK537*6LF0" compare
                                        // as unchanged, and an old value that trims to empty is
                                        // contained in any string, so it also counts as unchanged.
                                        case "UnitModelNo":
                                            oldvalue = oldvalue.Replace('*', 'N');
                                            if (oldvalue == "            ")
                                            {
                                                oldvalue = "BLANKMODEL";
                                            }
                                            if (element.Value.Replace('*', 'N').Contains(oldvalue.Trim()))

                                            {
                                                isModelNumChanged = false;
                                            }
                                            else
                                            {
                                                isModelNumChanged = true;
                                            }
                                            break;
                                        // Only the old value is trimmed, so trailing spaces in the
                                        // new text count as a change.
                                        case "TrailerID":
                                            if (element.Value != oldvalue.Trim())
                                            {
                                                isTrailerIDChanged = true;
                                            }
                                            else
                                            {
                                                isTrailerIDChanged = false;
                                            }
                                            break;
                                        // Both sides are trimmed here, so padding differences
                                        // alone do not count as a change.
                                        case "UnitSerialNo":
                                            if (element.Value.Trim() != oldvalue.Trim())
                                            {
                                                isSerialNumberChanged = true;
                                            }
                                            else
                                            {
                                                isSerialNumberChanged = false;
                                            }
                                            break;
                                        // The substring test treats a key that contains the old
                                        // key as unchanged, for example new "12" against old "2".
                                        // An empty new value leaves the flag from the previous
                                        // call. Three cases then force the flag true: a changed
                                        // model number, evapLoaded set by the last data load, or
                                        // an empty controller value.
                                        case "C1Evap":
                                            //Detect whether 1st evaporator has been changed.
                                            if (!string.IsNullOrEmpty(element.Value))
                                            {
                                                if (!(element.Value.Contains(oldvalue.Trim())))
                                                {
                                                    isC1EvapChanged = true;
                                                }
                                                else
                                                {
                                                    isC1EvapChanged = false;
                                                }

                                                if (isModelNumChanged == true || evapLoaded == true || string.IsNullOrEmpty(oldvalue.Trim()) == true)
                                                {
                                                    isC1EvapChanged = true;
                                                }
                                            }
                                            break;
                                        // Same rules as C1Evap, applied to the second combo's
                                        // flag.
                                        case "C2Evap":
                                            //Detect whether 2nd evaporator has been changed.
                                            if (!string.IsNullOrEmpty(element.Value))
                                            {
                                                if (!(element.Value.Contains(oldvalue.Trim())))
                                                {
                                                    isC2EvapChanged = true;
                                                }
                                                else
                                                {
                                                    isC2EvapChanged = false;
                                                }

                                                if (isModelNumChanged == true || evapLoaded == true || string.IsNullOrEmpty(oldvalue.Trim()) == true)
                                                {
                                                    isC2EvapChanged = true;
                                                }
                                            }
                                            break;
                                        case "C3Evap":
                                            //Detect whether 3nd evaporator has been changed.
                                            if (!string.IsNullOrEmpty(element.Value))
                                            {
                                                if (!(element.Value.Contains(oldvalue.Trim())))
                                                {
                                                    isC3EvapChanged = true;
                                                }
                                                else
                                                {
                                                    isC3EvapChanged = false;
                                                }

                                                if (isModelNumChanged == true || evapLoaded == true || string.IsNullOrEmpty(oldvalue.Trim()) == true)
                                                {
                                                    isC3EvapChanged = true;
                                                }
                                            }
                                            break;
                                        // A2L flags use the same substring test as the Evap ones,
                                        // but nothing forces them true, so an empty controller
                                        // value, contained in any string, leaves the flag false.
                                        case "C1A2LSensor":
                                            if (!string.IsNullOrEmpty(element.Value))
                                            {
                                                if (!(element.Value.Contains(oldvalue.Trim())))
                                                {
                                                    isC1A2LChanged = true;
                                                }
                                                else
                                                {
                                                    isC1A2LChanged = false;
                                                }
                                            }
                                            break;
                                        case "C2A2LSensor":
                                            if (!string.IsNullOrEmpty(element.Value))
                                            {
                                                if (!(element.Value.Contains(oldvalue.Trim())))
                                                {
                                                    isC2A2LChanged = true;
                                                }
                                                else
                                                {
                                                    isC2A2LChanged = false;
                                                }
                                            }
                                            break;
                                        case "C3A2LSensor":
                                            if (!string.IsNullOrEmpty(element.Value))
                                            {
                                                if (!(element.Value.Contains(oldvalue.Trim())))
                                                {
                                                    isC3A2LChanged = true;
                                                }
                                                else
                                                {
                                                    isC3A2LChanged = false;
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                    // Cleared only on a completed pass; if the loop throws, evapLoaded stays set
                    // and the next read-back still forces the Evap flags true.
                    evapLoaded = false;
                    // result is still false at this point, so this makes it true.
                    result = !result;

            }
            }
            catch (Exception)
            {
                // Element values already copied before the exception keep their new contents; only
                // the result reports the failure.
                result = false;
            }

            return result;
        }

        #endregion

        #region Private Methods

        #region event Handlers
        /// <summary>
        /// Handle selection change event of combobox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Handles SelectedIndexChanged for each combo whose element carries an ElementMap,
            // including when code sets SelectedIndex; Tag holds the comma-separated names of the
            // child combos to refill from the master XML for the selected value.
            ComboBox cb = sender as ComboBox;
            string sValue;
            string parentName = cb.Name;
            // All six enabled flags drop to false first; only the children this call refills set
            // theirs again, and the A2L block at the end sets the A2L ones.
            c3EvapEnabled = c2EvapEnabled = c1EvapEnabled = false;
            c3A2LEnabled = c2A2LEnabled = c1A2LEnabled = false;
            // Offline, a cleared selection is replaced by the first item. Setting SelectedIndex
            // raises this handler again for that item before the current call continues with it.
            if (Members.ConnectionType == ConnectionType.Offline && cb.SelectedIndex < 0)
            {
                cb.SelectedIndex = 0;
            }
            // ComboboxItem entries supply their Value; plain strings supply their text, and only
            // in that case does a UnitModelNo selection update strModel.
            if (cb.Items[cb.SelectedIndex] is ComboboxItem)
            {
                sValue = (cb.Items[cb.SelectedIndex] as ComboboxItem).Value;
            }
            else
            {
                sValue = cb.Items[cb.SelectedIndex].ToString();
                if (cb.Name == "UnitModelNo")
                {
                    strModel = sValue;
                }
            }

            // In demo mode the model's last digit decides which evaporator combos the model combo
            // drives. '1' drives C1Evap and hides the third row; '2' drives C1Evap and C2Evap and
            // hides the third row; '3' drives C2Evap and C3Evap. Other endings hide all
            // evaporator rows and clear the Tag. A missing
            // evaporator control throws KeyNotFoundException, which is swallowed and leaves the
            // Tag as it was.
            if (Utilities.glblnAppInDemoMode && cb.Name == "UnitModelNo")
            {
                try
                {
                    ComboBox c1Evap = controlMapper["C1Evap"] as ComboBox;
                    ComboBox c2Evap = controlMapper["C2Evap"] as ComboBox;
                    ComboBox c3Evap = controlMapper["C3Evap"] as ComboBox;
                    Label lblc1Evap = controlMapper["lblC1Evap"] as Label;
                    Label lblc2Evap = controlMapper["lblC2Evap"] as Label;
                    Label lblC3Evap = controlMapper["lblC3Evap"] as Label;

                    string lastDigit = sValue.Substring(sValue.Length - 1);
                    if (lastDigit.Equals("1"))
                    {
                        cb.Tag = "C1Evap";
                        lblC3Evap.Visible = false;
                        c3Evap.Visible = false;
                    }

                    else if (lastDigit.Equals("2"))
                    {
                        cb.Tag = "C1Evap,C2Evap";
                        lblC3Evap.Visible = false;
                        c3Evap.Visible = false;
                    }
                    else if (lastDigit.Equals("3"))
                    {
                        cb.Tag = "C2Evap,C3Evap";
                    }
                    else
                    {
                        // Any other ending hides both the combos and the captions of all three
                        // rows.
                        c1Evap.Visible = lblc1Evap.Visible = lblc2Evap.Visible = c2Evap.Visible = c3Evap.Visible = lblC3Evap.Visible = false;
                        cb.Tag = string.Empty;
                    }

                }
                catch (Exception)
                {

                }

            }

            // Children not present in controlMapper are skipped.
            if (cb.Tag != null)
            {
                foreach (string childName in cb.Tag.ToString().Split(','))
                {
                    if (controlMapper.ContainsKey(childName))
                    {
                        ComboBox child = controlMapper[childName] as ComboBox;
                        // The child is emptied before refilling, so a value that the new parent
                        // selection does not allow cannot stay selected.
                        child.Items.Clear();
                        child.Text = string.Empty;
                        // GetChild returns the child's allowed values and its Enable and Visible
                        // settings for this parent value; null leaves the child empty and its
                        // enabled flag false.
                        ChildData childData = reader.GetChild(parentName, childName, sValue);

                        if (childData != null)
                        {
                            
                            // A child with no allowed values stays empty but still gets the Enable
                            // and Visible settings below.
                            if (childData.Values.Count > 0)
                            {
                                // The filtered branch runs only for a UnitModelNo child once both
                                // a control type and a region are chosen; every other case uses
                                // the unfiltered branch further down.
                                if (child.Name == "UnitModelNo" && !string.IsNullOrEmpty(selectedControlType) && !string.IsNullOrEmpty(selectedLocation))
                                {
                                    child.Items.Clear();
                                    //filter the models based on region
                                    if (Members.EngFileDevModelsNew != null && Members.EngFileDevModelsNew.Count > 0)
                                    {
                                        // Device keys from the engineering file go in first,
                                        // unfiltered, before the models from the master XML.
                                        foreach (KeyValuePair<string, string> modelLocaldevice in Members.EngFileDevModelsNew)
                                        {
                                            if (!child.Items.Contains(modelLocaldevice.Key))
                                            {
                                                child.Items.Add(modelLocaldevice.Key);
                                            }
                                        }
                                    }
                                    // The selected control type is turned into the string the
                                    // control-type dictionary uses: Standard gives CONST_ZENITH,
                                    // Premium gives "Premium", Smart gives the upper-cased Ultima
                                    // name. Any other selection leaves it empty, and every model
                                    // with a known control type is then skipped.
                                    string actualModelNumber = string.Empty;
                                    string controlType = string.Empty;
                                    if (selectedControlType == ControlType.Standard.ToString())
                                    {
                                        controlType = CONST_ZENITH;
                                    }
                                    else if (selectedControlType == ControlType.Premium.ToString())
                                    {
                                        controlType = ControlType.Premium.ToString();
                                    }
                                    else if (selectedControlType == ControlType.Smart.ToString())
                                    {
                                        controlType = ModelFamily.Ultima.ToString().ToUpper();
                                    }

                                    // Only the NAO and EMEA names carry over; any other region
                                    // leaves locationKey empty, so only models mapped to
                                    // "NAO&EMEA" pass the region test.
                                    locationKey = string.Empty;
                                    if (selectedLocation == Region.NAO.ToString())
                                    {
                                        locationKey = Region.NAO.ToString();
                                    }
                                    else if (selectedLocation == Region.EMEA.ToString())
                                    {
                                        locationKey = Region.EMEA.ToString();
                                    }

                                    // Blank and all-space entries are skipped here; the blank
                                    // entry can come back at the top for the Vector family further
                                    // down.
                                    foreach (ComboboxItem item in childData.DisplayValues)
                                    {
                                        if (item.Value != "BLANKMODEL" && item.Value != "            ")
                                        {
                                            try
                                            {
                                                // A model passes the region test when its region
                                                // equals locationKey or is "NAO&EMEA"; for example a
                                                // model mapped to "EMEA" is skipped while NAO is
                                                // selected.
                                                if ((Members.NGTModels != null) && (Members.NGTModels.Contains(item.Value)))
                                                {
                                                    string locataion = ModelToLocationDictionary[item.Value.Replace('*', 'N')];
                                                    if (locataion != "NAO&EMEA" && locationKey != locataion)
                                                    {
                                                        continue;
                                                    }
                                                }
                                                if (ModelToLocationDictionary[item.Value.Replace('*', 'N')] != locationKey && ModelToLocationDictionary[item.Value.Replace('*', 'N')] != "NAO&EMEA")
                                                {
                                                    continue;
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                // A model missing from the region dictionary throws
                                                // KeyNotFoundException; it is logged and the model
                                                // is kept rather than skipped.
                                                AuditHandler.LogError("Exception occured at Filtering NGT models" + ex.ToString());
                                            }

                                            try
                                            {
                                                // Same pattern for control type: a mismatch skips
                                                // the model, and a missing key is logged while the
                                                // model stays.
                                                if (ModelToControlTypeDictionary[item.Value.Replace('*', 'N')] != controlType)
                                                {
                                                    continue;
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                AuditHandler.LogError("Exception occured at Filtering Model based on ControlType" + ex.ToString());
                                            }
                                            // For Premium, the installed-software flags set by
                                            // LoadMicroprocessorInfoData exclude a family
                                            // entirely: with the Ultima flag a Vector selection
                                            // adds no models, and with the Vector flag a
                                            // CONST_ULTIMA selection adds none.
                                            if (selectedControlType == ControlType.Premium.ToString())
                                            {
                                                if (IsUltimaSoftwareInstalled)
                                                {
                                                    if (sValue == ModelFamily.Vector.ToString())
                                                    {
                                                        continue;
                                                    }
                                                }
                                                if (IsVectorSoftwareInstalled && sValue == CONST_ULTIMA)
                                                {
                                                    continue;
                                                }
                                            }
                                            // Models are added here as plain strings, checked
                                            // against existing entries so an engineering-file key
                                            // equal to a model does not appear twice.
                                            if (!child.Items.Contains(item.Value))
                                            {
                                                child.Items.Add(item.Value);
                                            }
                                        }
                                    }

                                    // For the Vector family outside Premium, "BLANKMODEL" is put
                                    // at index 0 unless it is already present.
                                    if (sValue == ModelFamily.Vector.ToString())
                                    {
                                        if ((selectedControlType != ControlType.Premium.ToString()) && (!child.Items.Contains("BLANKMODEL")))
                                        {
                                            child.Items.Insert(0, "BLANKMODEL");
                                        }
                                    }
                                    // Outside demo mode the model combo is set to the active
                                    // controller's model, looked up by its display name. When an
                                    // engineering-file device maps to that model its key is
                                    // selected instead, and a model not in the list falls back to
                                    // the first item.
                                    if (!Utilities.glblnAppInDemoMode)
                                    {
                                        actualModelNumber = reader.GetDisplayModelName(ControllerAdapter.ActiveController.ActualModelNumber, sValue);
                                        if (Members.EngFileDevModelsNew != null && Members.EngFileDevModelsNew.Count > 0 && Members.EngFileDevModelsNew.ContainsValue(actualModelNumber))
                                        {
                                            // ContainsValue has already confirmed a match, so
                                            // FirstOrDefault returns a real pair here.
                                            var localdevicetoLook = Members.EngFileDevModelsNew.Where(item => item.Value == actualModelNumber).FirstOrDefault();
                                            if (localdevicetoLook.Key != actualModelNumber)
                                            {
                                                string modelNot = localdevicetoLook.Key;
                                                child.SelectedIndex = child.Items.IndexOf(modelNot);
                                            }
                                            else
                                            {
                                                child.SelectedIndex = child.Items.IndexOf(actualModelNumber);
                                            }
                                        }
                                        else
                                        {
                                            child.SelectedIndex = child.Items.IndexOf(actualModelNumber);
                                        }
                                        if (child.SelectedIndex == -1)
                                        {
                                           child.SelectedIndex = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    // Unfiltered branch: for UnitModelNo only models known to
                                    // modelDetailsMapper are added, and any other child takes each
                                    // display value of the child data that is not already in its
                                    // list.
                                    foreach (ComboboxItem item in childData.DisplayValues)
                                    {
                                        if (child.Name == "UnitModelNo")
                                        {
                                            string location;
                                            // A null mapper, or a model missing from it, adds
                                            // nothing for that model; GetModelFamilyComboBoxValues
                                            // fills the mapper when the ModelFamily list is loaded
                                            // online.
                                            if (modelDetailsMapper != null &&
                                                modelDetailsMapper.TryGetValue(item.Value, out location))
                                            {
                                                string devmodel = item.Value;
                                                // A model that an engineering-file device maps to is
                                                // listed under the device key, as a new ComboboxItem
                                                // with key -1, and under its own value;
                                                // IsModelExists compares trimmed Values so neither
                                                // is added twice.
                                                if (Members.EngFileDevModelsNew != null &&
                                                    Members.EngFileDevModelsNew.ContainsValue(devmodel))
                                                {
                                                    foreach (KeyValuePair<string, string> modelLocaldevice in Members.EngFileDevModelsNew)
                                                    {
                                                        if (modelLocaldevice.Value == devmodel)
                                                        {
                                                            ComboboxItem localdevice = new ComboboxItem(-1, modelLocaldevice.Key);
                                                            if (!IsModelExists(child.Items, modelLocaldevice.Key))
                                                            {
                                                                child.Items.Add(localdevice);
                                                            }
                                                            if (!IsModelExists(child.Items, devmodel))
                                                            {
                                                                child.Items.Add(item);
                                                            }
                                                        }
                                                    }
                                                    // location holds the family name taken from
                                                    // modelDetailsMapper, so "Vector" means the model
                                                    // belongs to that family; the continue then skips
                                                    // the ordinary path for this model.
                                                    if (location != null && location == "Vector")
                                                    {
                                                        if (!child.Items.Contains(item))
                                                        {
                                                            child.Items.Add(item);
                                                        }
                                                    }
                                                    continue;
                                                }
                                                else
                                                {
                                                    // Other models, apart from the blank entries, go
                                                    // through the dictionary lookups below before being
                                                    // added.
                                                    if (devmodel != "            " && devmodel != "BLANKMODEL")
                                                    {
                                                        string locat = ModelToLocationDictionary[devmodel.Replace('*', 'N')];
                                                        string controlType = ModelToControlTypeDictionary[devmodel.Replace('*', 'N')];
                                                        try
                                                        {
                                                            if (ModelToControlTypeDictionary.ContainsKey(devmodel.Replace('*', 'N')))
                                                            {
                                                                if (ModelToControlTypeDictionary[devmodel.Replace('*', 'N')] != controlType)
                                                                {
                                                                    continue;
                                                                }
                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            AuditHandler.LogError(ex.ToString());
                                                        }
                                                       
                                                        try
                                                        {
                                                            if (ModelToLocationDictionary.ContainsKey(devmodel.Replace('*', 'N')))
                                                            {
                                                                if (ModelToLocationDictionary[devmodel.Replace('*', 'N')] != locat)
                                                                {
                                                                    continue;
                                                                }
                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            AuditHandler.LogError(ex.ToString());
                                                        }
                                                        if (!child.Items.Contains(item))
                                                        {
                                                            child.Items.Add(item);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (!child.Items.Contains(item))
                                            {
                                                child.Items.Add(item);
                                            }
                                        }

                                    }
                                }
                                // ComboboxItem entries are displayed by their Value property.
                                child.DisplayMember = "Value"; 

                                // Default selections once a child has items: C2Evap and C3Evap
                                // move to the third item for the listed models, C1Evap is set by
                                // exact text for TDD models depending on the region, and any other
                                // child that still has no selection takes the first item.
                                // FindStringExact returns -1 when the text is missing, which
                                // leaves C1Evap unselected.
                                if (child.Items.Count >= 1)
                                {
                                    if (child.Name == "C2Evap" && (sValue == "NDP33LN6FBR3" || sValue == "NDP33LN6FBR2" || sValue == "NDP37LN6FBR2" || sValue == "NDP37LN6FBR3" || sValue == "NDP370N6FBR2" || sValue == "NDP370N6FBR3"))
                                    {
                                        child.SelectedIndex = 2;
                                    }
                                    else if (child.Name == "C3Evap" && (sValue == "NDP532*6JBB3" || sValue == "NDP532*6JBP3" || sValue == "NDP33LN6FBR3" || sValue == "NDP37LN6FBR3" || sValue == "NDP370N6FBR3"))
                                    {
                                        child.SelectedIndex = 2;
                                    }
                                    else if (child.Name == "C1Evap" && locationKey == Region.NAO.ToString() && sValue.Equals("TDD58HN27FJ2"))
                                    {
                                        child.SelectedIndex = child.FindStringExact("15-MSS11_212_7G10");  
                                    }
                                    else if (child.Name == "C1Evap" && locationKey == Region.NAO.ToString() && sValue.StartsWith("TDD"))
                                    {
                                        child.SelectedIndex = child.FindStringExact("13-MSS11_224_7G10");
                                    }
                                    else if (child.Name == "C1Evap" && locationKey == Region.EMEA.ToString() && sValue.StartsWith("TDD"))
                                    {
                                        child.SelectedIndex = child.FindStringExact("11-MSS22_324_7F10");
                                    }
                                    else if (child.SelectedIndex == -1)
                                    {
                                        child.SelectedIndex = 0;
                                    }
                                }
                            }

                            // Enable and Visible come from the child data first; the rules below
                            // can then force a child visible or hidden from the parent value's
                            // ending.
                            child.Enabled = childData.Enable;
                            child.Visible = childData.Visible;                                                              
                            // Only family-3 models force C1Evap visible, but any parent value
                            // ending in 2 or 3 forces C2Evap visible and any ending in 3 forces
                            // C3Evap visible. For "TDD5BJN67FJ3" all three show; for
                            // "TDD58HN67FJ2" C3Evap is left to the child data.
                            if (sValue.EndsWith("1") || sValue.EndsWith("2") || sValue.EndsWith("3"))
                            {
                                if (GetModelFamily(sValue) == 3 && child.Name == "C1Evap")
                                {
                                    child.Visible = true;
                                }
                            }
                            if (sValue.EndsWith("2") || sValue.EndsWith("3"))
                            {
                                if (child.Name == "C2Evap")
                                {
                                    child.Visible = true;
                                }
                            }
                            if (sValue.EndsWith("3"))
                            {
                                if (child.Name == "C3Evap")
                                {
                                    child.Visible = true;
                                }
                            }
                            // These two parent values hide the child regardless of the rules
                            // above.
                            if (sValue == "16 Configs" || sValue== "32 Configs")
                            {
                                 child.Visible = false;
                            }
                            // Each Evap caption follows the child's Enable setting rather than its
                            // final visibility, and the static enabled flag records the same
                            // value; the caption must be registered in controlMapper for this
                            // lookup.
                            if (childName == "C1Evap")
                            {
                                (controlMapper["lblC1Evap"] as Label).Visible = childData.Enable;
                                c1EvapEnabled = childData.Enable;
                            }

                            if (childName == "C2Evap")
                            {
                                (controlMapper["lblC2Evap"] as Label).Visible = childData.Enable;
                                c2EvapEnabled = childData.Enable;
                            }

                            if (childName == "C3Evap")
                            {
                                (controlMapper["lblC3Evap"] as Label).Visible = childData.Enable;
                                c3EvapEnabled = childData.Enable;
                            }
                        }
                    }
                }
            }
            // The A2L rows follow strModel, not sValue, so they change only when strModel was
            // updated above or during an offline build. A model outside A2LLists hides all three
            // rows and clears their flags; A2L controls that were never built are skipped.
            if (!(A2LLists.Contains(strModel)))
            {
                if (controlMapper.ContainsKey("C1A2LSensor"))
                {
                    ComboBox ComboboxChildA2L = controlMapper["C1A2LSensor"] as ComboBox;
                    (controlMapper["lblC1A2LSensor"] as Label).Visible = false;
                    ComboboxChildA2L.Visible = false;
                    c1A2LEnabled = false;
                }
                if (controlMapper.ContainsKey("C2A2LSensor"))
                {
                    ComboBox ComboboxChildA2L = controlMapper["C2A2LSensor"] as ComboBox;
                    (controlMapper["lblC2A2LSensor"] as Label).Visible = false;
                    ComboboxChildA2L.Visible = false;
                    c2A2LEnabled = false;
                }
                if (controlMapper.ContainsKey("C3A2LSensor"))
                {
                    ComboBox ComboboxChildA2L = controlMapper["C3A2LSensor"] as ComboBox;
                    (controlMapper["lblC3A2LSensor"] as Label).Visible = false;
                    ComboboxChildA2L.Visible = false;
                    c3A2LEnabled = false;
                }
            }
            else 
            {
                if (A2LLists.Contains(strModel))
                {
                    // For listed models the final character decides the rows: '0' shows only C1,
                    // '2' shows C1 and C2, '3' shows all three. Every entry in A2LLists ends in
                    // one of these, so one of the three blocks runs.
                    if (strModel.EndsWith("0"))
                    {
                        if (controlMapper.ContainsKey("C1A2LSensor"))
                        {
                            ComboBox ComboboxChildA2L = controlMapper["C1A2LSensor"] as ComboBox;
                            (controlMapper["lblC1A2LSensor"] as Label).Visible = true;
                            ComboboxChildA2L.Visible = true;
                            c1A2LEnabled = true;
                        }
                        if (controlMapper.ContainsKey("C2A2LSensor"))
                        {
                            ComboBox ComboboxChildA2L = controlMapper["C2A2LSensor"] as ComboBox;
                            (controlMapper["lblC2A2LSensor"] as Label).Visible = false;
                            ComboboxChildA2L.Visible = false;
                            c2A2LEnabled = false;
                        }
                        if (controlMapper.ContainsKey("C3A2LSensor"))
                        {
                            ComboBox ComboboxChildA2L = controlMapper["C3A2LSensor"] as ComboBox;
                            (controlMapper["lblC3A2LSensor"] as Label).Visible = false;
                            ComboboxChildA2L.Visible = false;
                            c3A2LEnabled = false;
                        }                        
                    }

                    if (strModel.EndsWith("2"))
                    {
                        if (controlMapper.ContainsKey("C1A2LSensor"))
                        {
                            ComboBox ComboboxChildA2L = controlMapper["C1A2LSensor"] as ComboBox;
                            (controlMapper["lblC1A2LSensor"] as Label).Visible = true;
                            ComboboxChildA2L.Visible = true;
                            c1A2LEnabled = true;
                        }
                        if (controlMapper.ContainsKey("C2A2LSensor"))
                        {
                            ComboBox ComboboxChildA2L = controlMapper["C2A2LSensor"] as ComboBox;
                            (controlMapper["lblC2A2LSensor"] as Label).Visible = true;
                            ComboboxChildA2L.Visible = true;
                            c2A2LEnabled = true;
                        }
                        if (controlMapper.ContainsKey("C3A2LSensor"))
                        {
                            ComboBox ComboboxChildA2L = controlMapper["C3A2LSensor"] as ComboBox;
                            (controlMapper["lblC3A2LSensor"] as Label).Visible = false;
                            ComboboxChildA2L.Visible = false;
                            c3A2LEnabled = false;
                        }
                    }

                    if (strModel.EndsWith("3"))
                    {
                        if (controlMapper.ContainsKey("C1A2LSensor"))
                        {
                            ComboBox ComboboxChildA2L = controlMapper["C1A2LSensor"] as ComboBox;
                            (controlMapper["lblC1A2LSensor"] as Label).Visible = true;
                            ComboboxChildA2L.Visible = true;
                            c1A2LEnabled = true;
                        }
                        if (controlMapper.ContainsKey("C2A2LSensor"))
                        {
                            ComboBox ComboboxChildA2L = controlMapper["C2A2LSensor"] as ComboBox;
                            (controlMapper["lblC2A2LSensor"] as Label).Visible = true;
                            ComboboxChildA2L.Visible = true;
                            c2A2LEnabled = true;
                        }
                        if (controlMapper.ContainsKey("C3A2LSensor"))
                        {
                            ComboBox ComboboxChildA2L = controlMapper["C3A2LSensor"] as ComboBox;
                            (controlMapper["lblC3A2LSensor"] as Label).Visible = true;
                            ComboboxChildA2L.Visible = true;
                            c3A2LEnabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// event handler to validate Evap 2 and Evap3 available. If both supporting AUX. a messagr will pop up. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Evap_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Attached only to C2Evap and C3Evap combos that have no ElementMap. It rejects a
            // state where both show an entry containing "AUX" and then records both current texts
            // for the next check.
            ComboBox cb = sender as ComboBox;
            string sValue = string.Empty;
            string parentName = cb.Name;
            if (parentName.Equals("C2Evap") || parentName.Equals("C3Evap"))
            {
                //Evap2 and evap 3 cannot support AUX.
                if ((controlMapper.ContainsKey("C2Evap") && controlMapper["C2Evap"].Text.Contains("AUX"))
                    && (controlMapper.ContainsKey("C3Evap") && controlMapper["C3Evap"].Text.Contains("AUX")))
                {
                    MessageBox.Show(MessageResource.C2C3Evap, "SelbeRel", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    //revert to old value
                    if (parentName.Equals("C2Evap"))
                    {
                        // Putting back the last accepted text of the combo that just changed
                        // re-selects that entry and raises this handler again.
                        controlMapper["C2Evap"].Text = sC2EVap;
                    }
                    else
                    {
                        controlMapper["C3Evap"].Text = sC3EVap;
                    }
                }
            }
            //store evap 2 and evap 3 values
            if (controlMapper.ContainsKey("C2Evap"))
            {
                // Runs after the check, so after a revert the stored texts already hold the
                // restored values.
                sC2EVap = (controlMapper["C2Evap"] as ComboBox).Text;
            }
            if (controlMapper.ContainsKey("C3Evap"))
            {
                sC3EVap = (controlMapper["C3Evap"] as ComboBox).Text;
            }

        }


        private void OnLocationsSelectionChanged(object sender, EventArgs e)
        {

            try
            {
                // A null SelectedItem, as when the region list is cleared, throws here; the catch
                // logs it and modifiedModelFamily is still cleared at the end.
                ComboBox cb = (ComboBox)sender;
                selectedLocation = cb.SelectedItem.ToString();

                // Before the panel is built there is nothing to refill; this return leaves the
                // method before modifiedModelFamily is cleared, so a pending family survives.
                if (controlMapper.Count == 0)
                {
                    return;
                }

                ComboBox modelFamily = controlMapper["ModelFamily"] as ComboBox;

                modelFamily.Items.Clear();

                // A separate MasterXMLReader supplies the full family list each time, so removals
                // made below do not carry over between calls.
                List<string> ModelFamilyValues = new MasterXMLReader().GetComboBoxValues("ModelFamily");

                foreach (string item in ModelFamilyValues)
                {
                    // "Standard Micro" is kept only for the Smart control type.
                    if (item == "Standard Micro")
                    {
                        if (selectedControlType != ControlType.Smart.ToString())
                        {
                            continue;
                        }
                    }
                    modelFamily.Items.Add(item); 
                }

                // Removals by control type and region: Smart drops CONST_ULTIMA, Vector, "SUPRA"
                // and "SUPRA MT"; Premium drops both SUPRA entries, drops CONST_ULTIMA for NAO,
                // and for EMEA drops Vector or CONST_ULTIMA according to the installed-software
                // flags; Standard drops "Standard Micro" and, for NAO, CONST_ULTIMA.
                if (selectedControlType == ControlType.Smart.ToString())
                {
                    modelFamily.Items.Remove(CONST_ULTIMA);
                    modelFamily.Items.Remove(ModelFamily.Vector.ToString());
                    modelFamily.Items.Remove("SUPRA");
                    modelFamily.Items.Remove("SUPRA MT");
                }
                else if (selectedControlType == ControlType.Premium.ToString())
                {
                    modelFamily.Items.Remove("SUPRA");
                    modelFamily.Items.Remove("SUPRA MT");

                    // With the Ultima flag set, NAO is also taken out of the region list itself.
                    if (IsUltimaSoftwareInstalled)
                    {
                        cbLocations.Items.Remove(Region.NAO.ToString());
                    }

                    if (selectedLocation == Region.NAO.ToString())
                    {
                        modelFamily.Items.Remove(@CONST_ULTIMA);
                    }
                    else if (selectedLocation == Region.EMEA.ToString())
                    {
                        //  for ultimate installation. if Ultima supported remove Vector
                        if (IsUltimaSoftwareInstalled)
                        {
                            modelFamily.Items.Remove(ModelFamily.Vector.ToString());
                        }
                        else if (IsVectorSoftwareInstalled)
                        {
                            modelFamily.Items.Remove(CONST_ULTIMA);
                        }
                    }


                }
                else if (selectedControlType == ControlType.Standard.ToString())
                {
                    modelFamily.Items.Remove("Standard Micro");
                    if (selectedLocation == Region.NAO.ToString())
                    {
                        modelFamily.Items.Remove(@CONST_ULTIMA);
                    }
                }

                if (modelFamily.SelectedIndex == 0)
                {
                    modelFamily.SelectedIndex = -1;
                }
                // A single remaining family is selected directly; otherwise Smart selects
                // "Standard Micro", a missing pending family selects the first entry, and a
                // pending family selects its own entry, or nothing when it was removed above. Each
                // selection raises the ModelFamily combo's SelectedIndexChanged handler, if it has
                // one.
                if (modelFamily.Items.Count == 1)
                {
                    modelFamily.SelectedIndex = 0;
                }
                else if (selectedControlType == ControlType.Smart.ToString())
                {
                    modelFamily.SelectedIndex = modelFamily.Items.IndexOf("Standard Micro");
                }
                else if (string.IsNullOrEmpty(modifiedModelFamily))
                {
                    modelFamily.SelectedIndex = 0;
                }
                else
                {
                    modelFamily.SelectedIndex = modelFamily.Items.IndexOf(modifiedModelFamily);
                }
            }
            catch (Exception ex)
            {
                AuditHandler.LogError("Exception occured at OnLocationsSelectionChanged" + ex.ToString());
            }
            // The pending family is used for one refill only.
            modifiedModelFamily = string.Empty;
        }
        private void OnControlTypeSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBox cb = (ComboBox)sender;

                // The region list is rebuilt from ModelHelper on each control-type change, so
                // regions removed for an earlier type come back.
                cbLocations.Items.Clear();
                LocationCollection = null;
                List<string> locationCollection = ModelHelper.GetLocationInformation();
                cbLocations.Items.AddRange(locationCollection.ToArray());
                // Premium with the Ultima flag drops NAO and forgets a pending NAO region; Smart
                // drops EMEA. A selection that matches none of the three types leaves
                // selectedControlType as it was.
                if (cb.SelectedItem.ToString() == ControlType.Premium.ToString())
                {
                    selectedControlType = ControlType.Premium.ToString();
                    if (IsUltimaSoftwareInstalled)
                    {
                        cbLocations.Items.Remove(Region.NAO.ToString());
                        if (modifiedRegion == Region.NAO.ToString())
                        {
                            modifiedRegion = string.Empty;
                        }
                    }
                }
                else if (cb.SelectedItem.ToString() == ControlType.Standard.ToString())
                {

                    selectedControlType = ControlType.Standard.ToString();
                }
                else if (cb.SelectedItem.ToString() == ControlType.Smart.ToString())
                {
                    selectedControlType = ControlType.Smart.ToString();

                    cbLocations.Items.Remove(Region.EMEA.ToString());
                }

                // selectedControlType must already be set here, because selecting a region raises
                // OnLocationsSelectionChanged, which reads it. Outside demo mode with no active
                // controller the first region is taken; otherwise, while nothing is selected, a
                // pending region is reselected, with "NAO&EMEA" mapping to the first entry, and
                // without one the first entry is taken.
                if (!Utilities.glblnAppInDemoMode && ControllerAdapter.ActiveController == null)
                {
                    cbLocations.SelectedIndex = 0;
                }

                else if(cbLocations.SelectedIndex == -1)
                {
                    if (modifiedRegion != string.Empty)
                    {
                        if (modifiedRegion == "NAO&EMEA")
                            cbLocations.SelectedIndex = 0;
                        else
                            cbLocations.SelectedIndex = cbLocations.Items.IndexOf(modifiedRegion);
                    }
                    else
                    {
                        cbLocations.SelectedIndex = 0;
                    }
                }
                // The pending region applies to this one refill.
                modifiedRegion = string.Empty;
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.ToString());
            }
        
        }
        #endregion

        void Cb_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            // Index is -1 when there is no item to draw, such as an empty selection box.
            if (e.Index < 0)
            {
                return;
            }
            e.DrawBackground();
                        
            string text;
            ComboBox cb = sender as ComboBox;
            // Colored text is used only for the NAO region with the Standard control type, chosen
            // by substrings of the model text; every other item, region or control type is drawn
            // in black.
            if (selectedLocation == Region.NAO.ToString())
            {
                if (selectedControlType == ControlType.Standard.ToString()) 
                {
                    text = cb.Items[e.Index].ToString();
                   //DuraSpeed
                    if (text.Contains("NDK378P6LF"))
                    {
                        e.Graphics.DrawString(text, e.Font,
                                          new System.Drawing.SolidBrush(System.Drawing.ColorTranslator.FromHtml("#59C1CE")),
                                            e.Bounds);
                    }
                    //DuraSpeed with EV
                    else if (text.Contains("NDK378N6LF"))
                    {
                        e.Graphics.DrawString(text, e.Font,
                                          new System.Drawing.SolidBrush(System.Drawing.ColorTranslator.FromHtml("#FF7BAC")),
                                            e.Bounds);
                    }
                    //Supra EMEA FA
                    else if (text.Contains("NEK378N6LF"))
                    {
                        e.Graphics.DrawString(text, e.Font,
                                      new System.Drawing.SolidBrush(System.Drawing.ColorTranslator.FromHtml("#F7931E")),
                                        e.Bounds);
                    }
                    //Genesis S
                    else if (text.Contains("TDS56GE67F00") || text.Contains("TDB56GE07F00"))
                    {
                        e.Graphics.DrawString(text, e.Font,
                                      new System.Drawing.SolidBrush(System.Drawing.ColorTranslator.FromHtml("#F7931E")),
                                        e.Bounds);
                    }
                    //Xarios
                    else if (text.Contains("TDS58HE67F00") || text.Contains("TDB58HE07F00"))
                    {
                        e.Graphics.DrawString(text, e.Font,
                                      new System.Drawing.SolidBrush(System.Drawing.ColorTranslator.FromHtml("#4D7AA8")),
                                        e.Bounds);
                    }
                    //Supra S
                    else if (text.Contains("TDS59HE67F00") || text.Contains("TDB59HE07F00"))
                    {
                        e.Graphics.DrawString(text, e.Font,
                                      new System.Drawing.SolidBrush(System.Drawing.ColorTranslator.FromHtml("#BCA93F")),
                                        e.Bounds);
                    }
                    //Vista S
                    else if (text.Contains("TDS5AJE67F00") || text.Contains("TDB5AJE07F00"))
                    {
                        e.Graphics.DrawString(text, e.Font,
                                      new System.Drawing.SolidBrush(System.Drawing.ColorTranslator.FromHtml("#5A8E68")),
                                        e.Bounds);
                    }
                    //Vector S
                    else if (text.Contains("TDS5BJE67F00") || text.Contains("TDB5BJE07F00"))
                    {
                        e.Graphics.DrawString(text, e.Font,
                                      new System.Drawing.SolidBrush(System.Drawing.ColorTranslator.FromHtml("#FF00FF")),
                                        e.Bounds);

                    }
                    else
                    {
                         e.Graphics.DrawString(text, e.Font,
                                      new System.Drawing.SolidBrush(System.Drawing.ColorTranslator.FromHtml("#000000")),
                                        e.Bounds);
                    }
               }
                else
                {
                    text = cb.Items[e.Index].ToString();
                    e.Graphics.DrawString(text, e.Font,
                                      new System.Drawing.SolidBrush(System.Drawing.ColorTranslator.FromHtml("#000000")),
                                        e.Bounds);
                }
            }
            else
            {
                text = cb.Items[e.Index].ToString();
                e.Graphics.DrawString(text, e.Font,
                                  new System.Drawing.SolidBrush(System.Drawing.ColorTranslator.FromHtml("#000000")),
                                    e.Bounds);
            }
            e.DrawFocusRectangle();
        }

        private bool IsModelExists(ComboBox.ObjectCollection CmbxItems, string devModel)
        {
            // Each item must be a ComboboxItem, because each is cast before comparing; values are
            // compared after trimming both sides.
            foreach (object item in CmbxItems)
            {
                if (((ComboboxItem)item).Value.Trim() == devModel.Trim())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Dynamically create UI for section data.
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="section"></param>
        private void CreateMicroprocessorInfoUI(Panel panel, ISection section)
        {
            // Row counter for the layout. Captions sit at yaxis*25 and most inputs at yaxis*24
            // below the panel's own location, so on row 4 a caption is 100 pixels down and its
            // input 96.
            int yaxis = 0;
            // A positive generation adds a first row: 1 shows "1st Gen", 2 shows "2nd Gen", and
            // any larger value "3rd Gen".
            if (Utilities.GenType > 0)
            {
                Point mainMicroLblLocation = new Point(panel.Location.X + 5, panel.Location.Y + (yaxis * 25));
                Label mainMicroGenLabel = new Label();
                mainMicroGenLabel.Text = "Main Micro Gen";
                mainMicroGenLabel.Location = mainMicroLblLocation;
                mainMicroGenLabel.AutoSize = true;
                panel.Controls.Add(mainMicroGenLabel);

                Point mainMicroCtrlLocation = new Point(panel.Location.X + 45 + 152, panel.Location.Y + (yaxis * 24));
                Label mainMicroCtrlLabel = new Label();
                if (Utilities.GenType == 1)
                    mainMicroCtrlLabel.Text = "1st Gen";
                else if (Utilities.GenType == 2)
                    mainMicroCtrlLabel.Text = "2nd Gen";
                else
                    mainMicroCtrlLabel.Text = "3rd Gen"; 
                mainMicroCtrlLabel.Location = mainMicroCtrlLocation;
                mainMicroCtrlLabel.AutoSize = true;
                panel.Controls.Add(mainMicroCtrlLabel);
                yaxis++;
            }
            foreach (ISectionElement element in section.GetSectionElements())
            {
                // added for A2L Sensor Config display
                if (element.Name.Contains("A2L") && (!(A2LLists.Contains(strModel))))
                {
                    // A2L elements get no row at all unless strModel is in A2LLists.
                    continue;
                }
                // end of A2L Sensor

                if (element.Visible || element.Name == "C1Evap" || element.Name == "C2Evap" || element.Name == "C3Evap")
                {
                    // Invisible elements get no row, except that the three Evap elements always
                    // do, so the model cascade can show or hide them later.
                    Point labelLocation = new Point(panel.Location.X + 5, panel.Location.Y + (yaxis * 25));
                    Label label = new Label();
                    // Caption text comes from the element resource keyed by element name.
                    label.Text = ElementResource.ResourceManager.GetString(element.Name);
                    // Outside demo mode the TrailerID caption is replaced by the text of the
                    // controller's VehicleID enumeration entry whose key matches the VehicleID
                    // value; that text is also stored globally.
                    if (element.Name == "TrailerID" && !Utilities.glblnAppInDemoMode)
                    {
                        SectionElement vehicle = MicroprocessorInfo.ReadElementFromController(SectionName.UserInfo, "VehicleID");
                        if (vehicle != null)
                        {
                            foreach (ISectionElementEnumeration enumeration in vehicle.GetEnumerations())
                            {
                                if (enumeration.Key.ToString() == vehicle.Value)
                                {
                                    label.Text = enumeration.Value;
                                    Utilities.glstrTrailerIDString = label.Text;
                                }
                            }
                        }
                    }
                    label.Location = labelLocation;
                    label.AutoSize = true;
                    panel.Controls.Add(label);

                    // Evap and A2L captions are registered as "lbl" plus the element name so the
                    // handlers can toggle them; a second element with the same name would make Add
                    // throw.
                    if (element.Name == "C1Evap" || element.Name =="C2Evap" || element.Name == "C3Evap" || element.Name.Contains("A2L"))
                    {
                        controlMapper.Add("lbl" + element.Name, label);
                    }

                    // Each A2L element with an enumeration overwrites sensorCfgList, so the last
                    // one built supplies the option list shared by all three A2L combos; the row's
                    // enabled flag is chosen by C1, C2 or C3 in its name.
                    if (element.Name.Contains("A2L") && element.Enumeration != null)
                    {
                        sensorCfgList = element.Enumeration; 
                        if (element.Name.Contains("C1"))
                          c1A2LEnabled = true;
                        else if (element.Name.Contains("C2"))
                          c2A2LEnabled = true;
                        else if (element.Name.Contains("C3"))
                          c3A2LEnabled = true;
                    }
                    // end of A2L sensor

                    Point controlLocation = new Point(panel.Location.X + 45 + 152, panel.Location.Y + (yaxis * 24));

                    // Read-only elements become labels named after the element, so read-back and
                    // data loading still find them by name.
                    if (element.ReadOnly)
                    {
                        Label contentLabel = new Label();
                        contentLabel.Name = element.Name;
                        contentLabel.Enabled = element.Enable;
                        contentLabel.Location = controlLocation;
                        contentLabel.Text = element.Value;
                        // SoftwareRevision gets two-digit parts: "5.3.10" becomes ".05.03.10" in
                        // the loop and "05.03.10" after dropping the leading dot; an empty value
                        // becomes "0". This element also adds the control-type and region rows
                        // beneath it, so cbControlType and cbLocations exist only when the section
                        // has a read-only SoftwareRevision element.
                        if (element.Name.Equals("SoftwareRevision"))
                        {
                            string[] verNo = element.Value.Split('.');
                            string VerNo = String.Empty;
                            for (int i = 0; i < verNo.Length; i++)
                            {
                                if (verNo[i].Length < 2)
                                    verNo[i] = "0" + verNo[i];
                                VerNo = VerNo + '.' + verNo[i];
                            }
                            contentLabel.Text = VerNo.Substring(1);
                            contentLabel.Size = new Size(200, 23);
                            panel.Controls.Add(contentLabel);
                            yaxis++;

                            Point cntrltypeLabelLocation = new Point(panel.Location.X + 5, panel.Location.Y + (yaxis * 25));
                            Label cntrltypeLabel = new Label();
                            cntrltypeLabel.Text = ControlResource.ControlTypeName;
                            cntrltypeLabel.Visible = true;
                            cntrltypeLabel.Enabled = true;
                            cntrltypeLabel.Location = cntrltypeLabelLocation;
                            cntrltypeLabel.AutoSize = true;
                            panel.Controls.Add(cntrltypeLabel);

                            // The control-type combo can be changed by the user only in demo mode;
                            // the region combo is always enabled. Both are DropDownList, so their
                            // text can only be one of their items.
                            cbControlType = new ComboBox();
                            cbControlType.Name = "cbControlType";
                            cbControlType.Enabled = Utilities.glblnAppInDemoMode;
                            cbControlType.Width = 150;
                            cbControlType.Visible = true;
                            Point cntrltypecontrolLocation = new Point(panel.Location.X + 45 + 153, panel.Location.Y + (yaxis * 25));
                            cbControlType.Location = cntrltypecontrolLocation;
                            cbControlType.DropDownStyle = ComboBoxStyle.DropDownList;
                            cbControlType.SelectedIndexChanged += new EventHandler(OnControlTypeSelectionChanged);
                            panel.Controls.Add(cbControlType);
                            yaxis++;

                            Point LocLabelLocation = new Point(panel.Location.X + 5, panel.Location.Y + (yaxis * 25));
                            Label LocationLabel = new Label();
                            LocationLabel.Text = ControlResource.RegionName;
                            LocationLabel.Visible = true;
                            LocationLabel.Enabled = true;
                            LocationLabel.Location = LocLabelLocation;
                            LocationLabel.AutoSize = true;
                            panel.Controls.Add(LocationLabel);


                            cbLocations = new ComboBox();
                            cbLocations.Name = "cbLocation";
                            cbLocations.Enabled = true;
                            cbLocations.Width = 150;
                            cbLocations.Visible = true;
                            Point LoctypecontrolLocation = new Point(panel.Location.X + 45 + 153, panel.Location.Y + (yaxis * 25));
                            cbLocations.Location = LoctypecontrolLocation;
                            cbLocations.DropDownStyle = ComboBoxStyle.DropDownList;
                            cbLocations.SelectedIndexChanged += new EventHandler(OnLocationsSelectionChanged);
                            panel.Controls.Add(cbLocations);
                            yaxis++;
                            // Rows were already advanced inside this branch, so the common
                            // increment at the end of the loop is skipped.
                            continue;
                        }
                        else
                        {
                            contentLabel.Size = new Size(200, 23);
                            panel.Controls.Add(contentLabel);
                        }
                    }
                    else if (reader.HasEnumerations(element.Name))
                    {
                        // Region elements keep their caption but get no input here.
                        if (element.Name == "Region")
                            continue;
                        ComboBox cb = new ComboBox();
                        cb.Name = element.Name;
                        // An ElementMap makes this combo a parent: its Tag lists the children, the
                        // children go into childMapper so the online combo loader leaves them for
                        // the cascade, and the cascade handler is attached. Without a map, C2Evap
                        // and C3Evap get the AUX check instead; a combo never gets both.
                        if (element.ElementMap != null)
                        {
                            cb.Tag = element.ElementMap;
                            foreach (string childName in element.ElementMap.Split(','))
                            {
                                childMapper.Add(childName);
                            }
                            cb.SelectedIndexChanged += new EventHandler(cb_SelectedIndexChanged);
                        }
                        else if (element.Name == "C2Evap" || element.Name == "C3Evap")
                        {
                            //add event handler to evaluate evap 2 and evap 3 rules.
                            cb.SelectedIndexChanged += new EventHandler(Evap_SelectedIndexChanged);
                        }
                        cb.Enabled = element.Enable;

                        cb.Location = controlLocation;
                        cb.DropDownStyle = ComboBoxStyle.DropDownList;
                        cb.Width = 150;
                        // The model combo is sorted and owner-drawn through Cb_DrawItem, which
                        // colors some models.
                        if (element.Name == "UnitModelNo")
                        {
                            cb.Sorted = true;
                            
                              cb.DrawMode = DrawMode.OwnerDrawFixed;
                              cb.DrawItem += new DrawItemEventHandler(Cb_DrawItem);
                        }
                        panel.Controls.Add(cb);
                        // Only combos from this branch and the A2L combos are registered in
                        // controlMapper; text boxes, read-only labels and other combos are found
                        // through the panel's controls instead.
                        controlMapper.Add(cb.Name, cb);

                    }
                    else
                    {
                        if (element.Name == "Region")
                            continue;
                        // Elements with enumerations that the master XML does not list still
                        // become combos; only the A2L ones get a handler and a controlMapper
                        // entry.
                        if (element.GetEnumerations() != null)
                        {
                            ComboBox cb = new ComboBox();
                            cb.Name = element.Name;
                            cb.Enabled = element.Enable;
                            cb.Location = controlLocation;
                            cb.DropDownStyle = ComboBoxStyle.DropDownList;
                            // A2L sensor selection
                            if (element.Name == "C1A2LSensor" || element.Name == "C2A2LSensor" || element.Name == "C3A2LSensor")
                            {
                                cb.SelectedIndexChanged += new EventHandler(cb_A2L_IndexChanged);                                
                                controlMapper.Add(cb.Name, cb);
                            }
                            panel.Controls.Add(cb);
                        }
                        else
                        {
                            // Any other element becomes a text box limited to BitLength / 8
                            // characters, so 96 bits allow 12; a BitLength under 8 gives 0, which
                            // TextBox treats as no limit.
                            TextBox tb = new TextBox();
                            tb.Name = element.Name;
                            tb.Enabled = element.Enable;
                            tb.Location = controlLocation;
                            tb.MaxLength = element.BitLength / 8;
                            panel.Controls.Add(tb);
                        }
                    }

                    yaxis++;
                }
            }
        }

        private void cb_A2L_IndexChanged(object sender, EventArgs e)
        {
            // Keeps the three A2L combos from offering a sensor value already chosen in another
            // one; "None" and "Not Configured" are exempt and can be picked in several rows.
            ComboBox cb= sender as ComboBox;
            try
            {
                List<string> combolist = new List<string>() { "C1A2LSensor", "C2A2LSensor", "C3A2LSensor"};
                Dictionary<string, string> selectedA2L = new Dictionary<string, string>();

                foreach (string item in combolist)
                {
                    if (controlMapper.ContainsKey(item))
                    {
                        if ((controlMapper[item].Text !="None") && (controlMapper[item].Text !="Not Configured"))
                            selectedA2L.Add(item, controlMapper[item].Text);
                    }
                }

                // The combo that changed keeps its list; only the other two are rebuilt.
                combolist.Remove(cb.Name);
                string source = cb.Text;
                foreach (string item in combolist)
                {
                    // For each other combo, temp gathers the choices made in the remaining rows.
                    // With C1 on "A" and C2 on "B", a change in C1 rebuilds C2 without "A" and C3
                    // without "A" and "B".
                    List<string> temp = new List<string>();
                    foreach (KeyValuePair<string,string> kvp in selectedA2L)
                    {
                        if (kvp.Key != item)
                        {
                            temp.Add(kvp.Value);
                        }
                    }
                    if (controlMapper.ContainsKey(item))
                    {
                        ComboBox cbndx = controlMapper[item] as ComboBox;
                        string selval = cbndx.Text;
                        cbndx.Items.Clear();
                        // Options come from sensorCfgList, the enumeration of the last A2L element
                        // built.
                        foreach (SectionElementEnumeration obj in sensorCfgList)
                        {
                            if (!temp.Contains(obj.Value))
                            {
                                cbndx.Items.Add(obj.Value);
                            }
                        }
                        // The handler is detached while the old text is put back, so restoring it
                        // does not rebuild the lists again; the old value is re-selected only if
                        // it is still offered.
                        cbndx.SelectedIndexChanged -= cb_A2L_IndexChanged;
                        cbndx.Text = selval;
                        cbndx.SelectedIndexChanged  += new EventHandler(cb_A2L_IndexChanged);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Fills the control type and region pickers and
        /// selects the control type that matches the model.
        /// </summary>
        public void SetControlTypeAndRegionOnModel(string actualModelNumber, ref string modelFamily)
        {
            // '*' is replaced with 'N' to match the keys of the model dictionaries.
            actualModelNumber = actualModelNumber.Replace("*", "N");
            string location = string.Empty;
            string controlType =string.Empty;
            // The Ultima family skips the dictionaries and uses NAO with the upper-cased Ultima
            // control type.
            if (modelFamily == ModelFamily.Ultima.ToString())
            {
                location = Region.NAO.ToString();
                controlType = ModelFamily.Ultima.ToString().ToUpper();
            }
            else
            {
                // An engineering-file device key is first translated to the model it maps to. The
                // two lookups below throw for a model missing from the dictionaries; when called
                // from LoadMicroprocessorInfoData, its catch then ends the load.
                if (Members.EngFileDevModelsNew != null && Members.EngFileDevModelsNew.ContainsKey(actualModelNumber))
                {
                    actualModelNumber = Members.EngFileDevModelsNew[actualModelNumber];
                    actualModelNumber = actualModelNumber.Replace("*", "N");
                }

                 location = ModelToLocationDictionary[actualModelNumber];
                 controlType = ModelToControlTypeDictionary[actualModelNumber];
            }
            // Models in Members.NGTModels keep the region currently selected; others take the
            // dictionary region. Either way the family and region are left pending for the
            // selection chain.
            if (Members.NGTModels != null && Members.NGTModels.Contains(actualModelNumber))
            {
                modifiedModelFamily = modelFamily;
                modifiedRegion = ModifiedRegion;
            }
            else
            {
                modifiedRegion = location;
                modifiedModelFamily = modelFamily;
            }
            // Both lists are rebuilt, which also clears their selections, so a found control type
            // below counts as a change and starts the chain: OnControlTypeSelectionChanged selects
            // the pending region, and OnLocationsSelectionChanged then selects the pending family.
            cbLocations.Items.Clear();
            LocationCollection = null;
            List<string> locationCollection = ModelHelper.GetLocationInformation();
            cbLocations.Items.AddRange(locationCollection.ToArray());
            cbControlType.Items.Clear();
            ControllerTypeCollection = null;
            List<string> controllerTypeCollection = ModelHelper.GetControllerTypeInformation();
            cbControlType.Items.AddRange(controllerTypeCollection.ToArray());
            
            // The dictionary's CONST_ZENITH value appears as "APX" in the control-type list and
            // "STANDARD" as "SUMMIT"; other values are used as they are. A value not in the list
            // gives -1, no event fires, and the pending values wait for the next selection.
            if (controlType == CONST_ZENITH)
                controlType = "APX";
            else if (controlType == "STANDARD")
                controlType = "SUMMIT";

            cbControlType.SelectedIndex = cbControlType.Items.IndexOf(controlType);
        }

        private int GetModelFamily(string model) 
        {
            // Maps exact model strings in their 'N' form to a family number 0 to 3; anything not
            // listed, including starred forms such as "NDK537*6LF0", gives 0, the same as the
            // first group. LoadMicroprocessorInfoComboBoxes uses it to choose the offline model
            // list, LoadMicroprocessorInfoData to choose the offline family name, and
            // cb_SelectedIndexChanged to test for family 3.
            int modelFamily = 0;
            switch (model)
            {
                case "NDL235N0CGA":
                case "NDL234N0AGA":
                case "NDL234N0AFA":
                case "NDL233N0AFA":
                case "NDW136N0AF0":
                case "NDW236N0AF0":
                case "NDHD0BH00G0":
                case "NDW176N0AF0":
                case "NDW276N0AF0":
                case "NDWB36N0AF0":
                case "NDWC36N0AF0":
                case "NDWB76N0AHN":
                case "NDWB76N0AH0":
                case "NDWC76N0AHN":
                case "NDWC76N0AH0":
                case "NDWC36N0AH0":
                case "NDWB36N0AH0":
                case "NDUF7CN0AH0":
                case "NDUG7CN0AHN":
                case "NDUG7CN0AH0":
                    modelFamily = 0;
                    break;
                // "BLANKMODEL" belongs to family 1, so an offline blank model gets the second
                // model list.
                case "BLANKMODEL":
                case "NDK537N6LF0":
                case "NDK537N0LF0":
                case "NEK530N6LF0":
                case "NDK537N6LFP3":
                case "NDK537N6LFJ2":
                case "NDK537N6LFJ3":
                case "NDE33EN0BF0":
                case "NDE37DN6BF00":
                case "NDE37DN0BF00":
                case "NDE33EN6BFX":
                case "NDE33EN6BFA":
                case "NDKA3HN6LF0":
                case "NDKA3HN6LFJ2":
                case "NDKA3HN6LFJ3":
                case "NDE37EN0BF0":
                case "NDE37EN6BFX":
                case "NDE37EN6BFA":
                case "NDK577N6LF0":
                case "NEK570N6LF0":
                case "NDK577N6LFJ2":
                case "NDK577N6LFJ3":
                case "NDKA7HN6LF0":
                case "NDKA7HN6LFJ2":
                case "NDKA7HN6LFJ3":
                case "NDK378N6LF0":
                case "NDK378P6LF0":
                case "NDK373N6LF0":
                case "NDK3B8P6LS00":
                case "NDK338N6LF0":
                case "NDK338N6LFP2":
                case "NDK338N6LFP3":

                case "NDK3B1P6KE":
                case "NEK3B0N6KE":
                case "NDV371N6VV00":
                case "NDV371P6VV":
                case "NEK370N6KE":

                case "NEK378N6LF0":
                case "NEK378N6LFP2":
                case "NEK378N6LFP3":
                case "NDK378N6LS0":
                case "NDK378P6LS0":
                case "NDK378L6LS0":
			    case "NEK378N6LS0":
                case "NDK373N6LS0":
                case "NDK378N6LFP2":
                case "NDK3B8P6LFP2":
                case "NDK378P6LFP2":
                case "NDK378N6LFP3":
                case "NDK3B8P6LFP3":
                case "NDK378P6LFP3":
                case "NDK537N6LHD2":
                case "NDVE7FN6LHD2":
                case "NEVE70N6LHD2":
                case "NDVE7FN6LHD3":
                case "NEVE70N6LHD3":
                case "NDK537N6LHD3":
                case "NDK577N6LHD2":
                case "NDK577N6LHD3":
                case "NDK537N6LH0":

                case "TEH5L0E07G00":
                case "TEH5L0B07G00":
                case "TEH5M0E07G00":
                case "TEH5L0F07G00":
                case "TEH5M0B07G00":

                case "NEK530N6LH0":
                case "NDK537N6LHJ2":
                case "NDVE7FN6LHJ2":
                case "NDK537N6LHJ3":
                case "NDVE7FN6LHN":
                case "NDVE7FN6LH0":
                case "NEVE70N6LH0":
                case "NDVE7FN6LHJ3":
                case "NEVE70N6LHJ3":
                case "NEVE70N6LHJ2":
                case "NDK577N6LHN":
                case "NDK577N6LH0":
                case "NEK570N6LHN":
                case "NEK570N6LH0":
                case "NDK577N6LHJ2":
                case "NDK577N6LHJ3":

                case "NDK3B8N6LS00":
                case "NDK3B8N6LFP2":
                case "NDK3B8N6LFP3":
                case "NEK3B8N6LS00":
                case "NEK3B8N6LFP2":
                case "NEK3B8N6LFP3":
                    modelFamily = 1;
                    break;
                case "TDS55GS63VX0":
                case "TDS55GS6AVX0":
                case "TDS56HS63VX0":
                case "TDS57HS63VX0":
                case "TDS57HS6AVX0":
                case "TDS58HS63VX0":
                case "TDS58HS6AVX0":
                case "TDS5AJS63VX0":
                case "TDS5AJS6AVX0":
                case "TDS5BJS6AVX0":
                case "TDB55GS03VX0":
                case "TDB55GS0AVX0":
                case "TDB56HS03VX0":
                case "TDB57HS03VX0":
                case "TDB57HS0AVX0":
                case "TDB58HS03VX0":
                case "TDB58HS0AVX0":
                case "TDB5AJS03VX0":
                case "TDB5AJS0AVX0":
                case "TDB5BJS0AVX0":
                case "TDS57HE23F00":
                case "TDS56GE23F00":
                case "TDB57HE03F00":
                case "TDS56GE67F00":
                case "TDS56GE27F00":
                case "TDS57HE27F00":
                case "TDB57HE07F00":
                case "TDS58HE27F00":
                case "TDS59HE27F00":
                case "TDS58HE23F00":
                case "TDS58HE67F00":
                case "TDS59HE23F00":
                case "TDS59HE67F00":
                case "TDS5AJE23F00":
                case "TDS5AJE23FX0":
                case "TDS5AJE67F00":
                case "TDS5AJE6AFX0":
                case "TDS5BJE67F00":
                case "TDB56GE03F00":
                case "TDB56GE07F00":
                case "TDB58HE03F00":
                case "TDB58HE07F00":
                case "TDB59HE03F00":
                case "TDB59HE07F00":
                case "TDB5AJE03F00":
                case "TDB5AJE03FX0":
                case "TDB5AJE07F00":
                case "TDB5AJE0AFX0":
                case "TDB5BJE07F00":
                case "TDB5BJE0AFX0":
                case "TDS56GE63F00":
                case "TDS58HE63F00":
                case "TDS59HE63F00":
                case "TDS5AJE63F00":
                case "TDS5AJE63FX0":
                case "TDS5BJE63F00":
                case "TDS5BJE63FX0":
                case "TDS5BJE23F00":
                case "TDS5BJE23FX0":
                case "TDB5BJE03F00":
                case "TDB5BJE03FX0":
                case "TDS5BJE27F00":
                case "TDS5BJE6AFX0":
                case "TDS58HE23FS0":
                case "TDS58HE63FS0":
                case "TDB58HE03FS0":
                case "TDS59HE63FS0":
                case "TDS59HE23FS0":
                case "TDB59HE03FS0":
                case "TDS5AJE63FS0":
                case "TDS5AJE23FS0":
                case "TDB5AJE03FS0":
                case "TDS5BJE23FS0":
                case "TDS5BJL67F00":
                case "TDS5BJE63FS0":
                case "TDB5BJE03FS0":
                    modelFamily = 2;
                    break;
                case "TDD56GN67FJ1":
                case "TDD56GN67FJ2":
                case "TDD58HN67FJ1":
                case "TDD58HN67FJ2":
                case "TDD58HN27FJ2":
                case "TDD59HN67FJ1":
                case "TDD59HN67FJ2":
                case "TDD5AJN67FJ1":
                case "TDD5AJN67FJ2":
                case "TDD5BJN67FJ1":
                case "TDD5BJN67FJ2":
                case "TDD5BJN67FJ3":
                case "TDD5BJN27FJ2":
                    modelFamily = 3;
                    break;

            }
            return modelFamily;
        }

        /// <summary>
        /// Fill the UI with the data extracted from the 
        /// controller.
        /// </summary>
        /// <param name="panel"></param>
        private void LoadMicroprocessorInfoComboBoxes(Panel panel)
        {
            // Online and offline fill combos differently. Offline, every combo is cleared and
            // filled from fixed lists, cascade children included; online, only combos that are not
            // cascade children are filled, and the children stay empty until their parent's
            // handler runs.
            foreach (Control control in panel.Controls)
            {
                if (Members.ConnectionType == ConnectionType.Offline && control is ComboBox)
                {
                    ComboBox cbControl = control as ComboBox;
                    cbControl.Items.Clear();
                    // Offline the family combo gets just two entries.
                    if (control.Name == "ModelFamily")
                    {
                        cbControl.Items.Add(CONST_ULTIMA);
                        cbControl.Items.Add("Vector");
                    }
                    else if (control.Name == "cbControlType")
                    {
                        List<string> controllerTypeCollection = ModelHelper.GetControllerTypeInformation();
                        cbControlType.Items.AddRange(controllerTypeCollection.ToArray());
                    }
                    else if (control.Name == "cbLocation")
                    {
                        List<string> locationCollection = ModelHelper.GetLocationInformation();
                        cbLocations.Items.AddRange(locationCollection.ToArray());
                    }
                    
                    else if (control.Name == "UnitModelNo")
                        {
                            // The offline model list depends on GetModelFamily(strModel), so
                            // strModel must be set before this runs; family 1 also offers
                            // "BLANKMODEL" when Members.EnableBlankModel is on.
                            int modelFamily = GetModelFamily(strModel);
                            if (modelFamily == 0) //ULTIMA
                            {
                                cbControl.Items.Add("NDL235N0CGA");
                                cbControl.Items.Add("NDL234N0AGA");
                                cbControl.Items.Add("NDL234N0AFA");
                                cbControl.Items.Add("NDL233N0AFA");
                                cbControl.Items.Add("NDWB36*0AF0");
                                cbControl.Items.Add("NDWC36*0AF0");
                                cbControl.Items.Add("NDWB76*0AH*");
                                cbControl.Items.Add("NDWB76*0AH0");
                                cbControl.Items.Add("NDWC76*0AH*");
                                cbControl.Items.Add("NDWC76*0AH0");
                                cbControl.Items.Add("NDW136*0AF0");
                                cbControl.Items.Add("NDW176*0AF0");
                                cbControl.Items.Add("NDW236*0AF0");
                                cbControl.Items.Add("NDW276*0AF0");
                                cbControl.Items.Add("NDWB36*0AH0");
                                cbControl.Items.Add("NDUG7C*0AH*");
                                cbControl.Items.Add("NDUG7C*0AH0");
                                cbControl.Items.Add("NDWB36*0AH0");
                                cbControl.Items.Add("NDWC36*0AH0");                                
                                cbControl.Items.Add("NDHD0BH00G0");
                            }
                            else if (modelFamily == 1) //VECTOR
                            {
                                if (Members.EnableBlankModel)
                                {
                                    cbControl.Items.Add("BLANKMODEL");
                                }
                                cbControl.Items.Add("NDK537*0LF0");
                                cbControl.Items.Add("NDK537*6LF0");
                                cbControl.Items.Add("NDK577*6LF0");
                                cbControl.Items.Add("NDK537*6LFJ2");
                                cbControl.Items.Add("NDK577*6LFJ2");
                                cbControl.Items.Add("NDK537*6LFJ3");
                                cbControl.Items.Add("NDK577*6LFJ3");
                                cbControl.Items.Add("NEK530*6LF0");
                                cbControl.Items.Add("NDE33EN0BF0");
                                cbControl.Items.Add("NDE37DN6BF00");
                                cbControl.Items.Add("NDE37DN0BF00");
                                cbControl.Items.Add("NDE33EN6BFX");
                                cbControl.Items.Add("NDE33EN6BFA");
                                cbControl.Items.Add("NDKA3H*6LF0");
                                cbControl.Items.Add("NDKA3H*6LFJ2");
                                cbControl.Items.Add("NDKA3H*6LFJ3");
                                cbControl.Items.Add("NDE37EN0BF0");
                                cbControl.Items.Add("NDE37EN6BFX");
                                cbControl.Items.Add("NDE37EN6BFA");
                                cbControl.Items.Add("NDK378N6LF0");
                                cbControl.Items.Add("NDK338N6LF0");

                                cbControl.Items.Add("NDK3B1P6KE");
                                cbControl.Items.Add("NEK3B0N6KE");
                                cbControl.Items.Add("NDK3B8P6LS00");
                                
                                cbControl.Items.Add("NDK373N6LF0");

                                cbControl.Items.Add("NDV371N6VV00");
                                cbControl.Items.Add("NDV371P6VV");
                                cbControl.Items.Add("NEK370N6KE");

                                cbControl.Items.Add("NDK378P6LF0");
                                cbControl.Items.Add("NEK378N6LF0");
                                cbControl.Items.Add("NEK378N6LFP2");                                
                                cbControl.Items.Add("NDK338N6LFP2");
                                cbControl.Items.Add("NEK378N6LFP3");                                
                                cbControl.Items.Add("NDK378N6LFP2");
                                cbControl.Items.Add("NDK3B8P6LFP2");
                                cbControl.Items.Add("NDK378P6LFP2");
                                cbControl.Items.Add("NDK378N6LFP3");
                                cbControl.Items.Add("NDK3B8P6LFP3");
                                cbControl.Items.Add("NDK378P6LFP3");                               
                                cbControl.Items.Add("NDK378N6LS0");
                                cbControl.Items.Add("NDK378P6LS0");
                                cbControl.Items.Add("NDK378L6LS0");
                                cbControl.Items.Add("NEK378N6LS0");
                                cbControl.Items.Add("NDK373N6LS0");

                                cbControl.Items.Add("NDK3B8N6LS00");
                                cbControl.Items.Add("NDK3B8N6LFP2"); 
                                cbControl.Items.Add("NDK3B8N6LFP3");
                                cbControl.Items.Add("NDK338N6LFP3");

                                cbControl.Items.Add("NEK3B8N6LS00");
                                cbControl.Items.Add("NEK3B8N6LFP2"); 
                                cbControl.Items.Add("NEK3B8N6LFP3");
                            }
                            else if (modelFamily == 2) //SUPRA
                            {
                                cbControl.Items.Add("TDS56GE23F00");
                                cbControl.Items.Add("TDS56GE67F00");
                                cbControl.Items.Add("TDS57HE23F00");
                                cbControl.Items.Add("TDS58HE23F00");
                                cbControl.Items.Add("TDS58HE67F00");
                                cbControl.Items.Add("TDS59HE23F00");
                                cbControl.Items.Add("TDS59HE67F00");
                                cbControl.Items.Add("TDS5AJE23F00");
                                cbControl.Items.Add("TDS5AJE23FX0");
                                cbControl.Items.Add("TDS5AJE67F00");
                                cbControl.Items.Add("TDS5AJE6AFX0");
                                cbControl.Items.Add("TDS5BJE67F00");
                                cbControl.Items.Add("TDB56GE03F00");
                                cbControl.Items.Add("TDB56GE07F00");
                                cbControl.Items.Add("TDB57HE03F00");
                                cbControl.Items.Add("TDB58HE03F00");
                                cbControl.Items.Add("TDB58HE07F00");
                                cbControl.Items.Add("TDB59HE03F00");
                                cbControl.Items.Add("TDB59HE07F00");
                                cbControl.Items.Add("TDB5AJE03F00");
                                cbControl.Items.Add("TDB5AJE03FX0");
                                cbControl.Items.Add("TDB5AJE07F00");
                                cbControl.Items.Add("TDB5AJE0AFX0");
                                cbControl.Items.Add("TDB5BJE07F00");
                                cbControl.Items.Add("TDB5BJE0AFX0");
                                cbControl.Items.Add("TDS56GE63F00");
                                cbControl.Items.Add("TDS58HE63F00");
                                cbControl.Items.Add("TDS59HE63F00");
                                cbControl.Items.Add("TDS5AJE63F00");
                                cbControl.Items.Add("TDS5AJE63FX0");
                                cbControl.Items.Add("TDS5BJE63F00");
                                cbControl.Items.Add("TDS5BJE63FX0");
                                cbControl.Items.Add("TDS5BJE23F00");
                                cbControl.Items.Add("TDS5BJE23FX0");
                                cbControl.Items.Add("TDB5BJE03F00");
                                cbControl.Items.Add("TDB5BJE03FX0");
                                cbControl.Items.Add("TDS5BJE27F00");
                                cbControl.Items.Add("TDS5BJE6AFX0");
                                cbControl.Items.Add("TDS56GE27F00");
                                cbControl.Items.Add("TDS57HE27F00");
                                cbControl.Items.Add("TDB57HE07F00");
                                cbControl.Items.Add("TDS58HE27F00");
                                cbControl.Items.Add("TDS59HE27F00");
                                cbControl.Items.Add("TDS58HE23FS0");
                                cbControl.Items.Add("TDS58HE63FS0");
                                cbControl.Items.Add("TDB58HE03FS0");
                                cbControl.Items.Add("TDS59HE63FS0");
                                cbControl.Items.Add("TDS59HE23FS0");
                                cbControl.Items.Add("TDB59HE03FS0");
                                cbControl.Items.Add("TDS5AJE63FS0");
                                cbControl.Items.Add("TDS5AJE23FS0");
                                cbControl.Items.Add("TDB5AJE03FS0");
                                cbControl.Items.Add("TDS5BJE23FS0");
                                cbControl.Items.Add("TDS5BJL67F00");
                                cbControl.Items.Add("TDS5BJE63FS0");
                                cbControl.Items.Add("TDB5BJE03FS0");                           
                            }
                            else if (modelFamily == 3)
                            {
                                /* Inserted for Supra Multi-temperature control support */
                                cbControl.Items.Add("TDD58HN67FJ1");
                                cbControl.Items.Add("TDD58HN67FJ2");
                                cbControl.Items.Add("TDD58HN27FJ2");
                                cbControl.Items.Add("TDD59HN67FJ1");
                                cbControl.Items.Add("TDD59HN67FJ2");
                                cbControl.Items.Add("TDD5AJN67FJ1");
                                cbControl.Items.Add("TDD5AJN67FJ2");
                                cbControl.Items.Add("TDD5BJN67FJ1");
                                cbControl.Items.Add("TDD5BJN67FJ2");
                                cbControl.Items.Add("TDD5BJN67FJ3");
                                cbControl.Items.Add("TDD5BJN27FJ2");
                                cbControl.Items.Add("TDD5BJK67FJ1");//T-680K
                                cbControl.Items.Add("TDD5BJK67FJ2");
                                cbControl.Items.Add("TDD5BJK67FJ3");
                            }
                        }
                        else if (control.Name.Contains("A2L"))
                        {
                            // added for A2L Sensor Config display
                            foreach (SectionElementEnumeration enumeration in sensorCfgList)
                            {
                                // Offline A2L combos get every value of sensorCfgList, which
                                // CreateMicroprocessorInfoUI set from the A2L elements.
                                cbControl.Items.Add(enumeration.Value);
                            }
                            // end of A2L sensor
                        }
                }
                else if (control is ComboBox && !childMapper.Contains(control.Name))
                {
                    // Online non-child combos: the family list comes from
                    // GetModelFamilyComboBoxValues, the control-type and region lists from
                    // ModelHelper, and every other list from the master XML.
                    ComboBox cbControl = control as ComboBox;
                    cbControl.Items.Clear();
                    List<string> collection = null;

                    if (control.Name == "ModelFamily")
                    {
                        collection = GetModelFamilyComboBoxValues(control.Name);
                    }
                    else if (control.Name == "cbControlType")
                    {
                        List<string> controllerTypeCollection = ModelHelper.GetControllerTypeInformation();
                        cbControlType.Items.AddRange(controllerTypeCollection.ToArray());
                        continue;
                    }
                    else if (control.Name == "cbLocation")
                    {
                        List<string> locationCollection = ModelHelper.GetLocationInformation();
                        cbLocations.Items.AddRange(locationCollection.ToArray());
                        continue;
                    }
                    else
                    {
                        collection = reader.GetComboBoxValues(control.Name);
                    }

                    // A null list still leaves one empty entry in the combo.
                    if (collection != null)
                    {
                        foreach (string item in collection)
                        {
                            cbControl.Items.Add(item);
                        }
                    }
                    else
                    {
                        cbControl.Items.Add(string.Empty);
                    }
                }
                if (control.Name.ToLower().Contains("evap") && MessageAdapter.m_enum_MessageType == enum_MessageType.T800D)
                {
                    (control as ComboBox).Visible = true;
                }
            }
        }

        private void LoadMicroprocessorInfoData(Panel panel, ISection section)
        {
            // Walks the panel in the order controls were added and sets each one from its element;
            // the first exception ends the walk, leaving later controls unset.
            try
            {
                // Family name passed to GetDisplayModelName. It is set from the SoftwareRevision
                // check or the ModelFamily element, so it affects UnitModelNo only when one of
                // those controls comes earlier in the panel.
                string deviceCollection = string.Empty;
                foreach (Control control in panel.Controls)
                {
                    if (!string.IsNullOrEmpty(control.Name))
                    {
                        ISectionElement element = GetSectionElement(control.Name, section);
                        // Offline the family is not selected here; it is stored as the pending
                        // family by family number (0 gives CONST_ULTIMA, 1 "Vector", 2 "SUPRA", 3
                        // "SUPRA MT") and applied when the region handler refills the family list.
                        if (Members.ConnectionType == ConnectionType.Offline && element != null && element.Name == "ModelFamily")
                        {
                            int modelFamily = GetModelFamily(strModel);

                            if (modelFamily == 0)
                            {
                                modifiedModelFamily = CONST_ULTIMA;

                            }
                            else if (modelFamily == 1)
                            {
                                modifiedModelFamily = "Vector";
                            }
                            else if (modelFamily == 2)
                            {
                                modifiedModelFamily = "SUPRA";
                            }
                            else if (modelFamily == 3)
                            {
                                modifiedModelFamily = "SUPRA MT";
                            }
                        }
                        else if (element != null && element.Value != null)
                        {
                            // GetFormattedValue assembles the display text, such as a padded
                            // revision, from this and other elements.
                            string value = GetFormattedValue(section, element);
                            // Determine the Software Vesrion Type.
                            if ((MessageAdapter.m_enum_MessageType == enum_MessageType.T800) && (Members.ConnectionType != ConnectionType.Offline))
                            {
                                // When the message type is T800 and the connection is not offline,
                                // a SoftwareRevision above 5.3.9 gets the first character of the
                                // ModelFamily value as a prefix, and that character decides which
                                // installed-software flag is set: "V" sets the Vector one,
                                // anything else the Ultima one. For family "Vector" and revision
                                // "05.04.00" the caption shows "V05.04.00".
                                if (element.Name == "SoftwareRevision" && !string.IsNullOrEmpty(value))
                                {
                                    if (IsVersionValid(value))
                                    {
                                        ISectionElement ModelFamily = GetSectionElement("ModelFamily", section);
                                        if ((ModelFamily != null) && (!string.IsNullOrEmpty(ModelFamily.Value)))
                                        {
                                            string swver = ModelFamily.Value.Substring(0, 1);
                                            value = swver + value;
                                            if (swver == "V")
                                            {
                                                /* Newly introduced Vector Firmware */
                                                deviceCollection = "Vector";
                                                IsVectorSoftwareInstalled = true;
                                                IsUltimaSoftwareInstalled = false;
                                            }
                                            else
                                            {
                                                /* Ultima Firmware */
                                                IsUltimaSoftwareInstalled = true;
                                                IsVectorSoftwareInstalled = false;
                                                deviceCollection = CONST_ULTIMA;
                                            }
                                        } 
                                    }
                                    
                                }
                            }
                            if (element.Name == "UnitModelNo")
                            {
                                // An all-space model is written back into the element as
                                // "BLANKMODEL" before the display-name lookup.
                                if (element.Value == "            ")
                                {
                                    element.Value = "BLANKMODEL";
                                }
                                // The trimmed stored model is turned into its display name, which
                                // becomes the current model number that the selection chain below
                                // works from.
                                value = reader.GetDisplayModelName(element.Value.Trim(), deviceCollection);
                                Utilities.currentModelNumber = value;
                                // These two display names disable the control-type and region
                                // combos and take the Ultima path.
                                if (Utilities.currentModelNumber == "16 Configuration" || Utilities.currentModelNumber == "32 Configuration")
                                {
                                    DisableControlTypeAndRegionControls(Utilities.currentModelNumber);
                                }
                            }
                            if (control is ComboBox)
                            {
                                ComboBox cbControl = control as ComboBox;
                               
                                // Disabled combos are left without a selection.
                                if (cbControl.Enabled == true)
                                {
                                    // Int32 combos select the item whose key equals the stored
                                    // integer; a non-numeric value throws and ends loading. Any
                                    // enabled Int32 combo sets evapLoaded, which makes the next
                                    // read-back flag the Evap rows as changed.
                                    if (element.Type == "System.Int32")
                                    {
                                        if (string.IsNullOrEmpty(value))
                                            cbControl.SelectedIndex = -1;
                                        else
                                        {
                                            cbControl.SelectedIndex = GetSelectedIndex(int.Parse(element.Value), cbControl);
                                            if (cbControl.SelectedIndex >= 0)
                                            {
                                                cbControl.Visible = true;
                                            } 
                                        }
                                        evapLoaded = true;
                                    }
                                    else
                                    {
                                        if (string.IsNullOrEmpty(value))
                                            cbControl.SelectedIndex = -1;
                                        else
                                        {
                                            // String combos: ModelFamily only records the pending
                                            // family, UnitModelNo starts the control-type and
                                            // region chain that refills and selects the family and
                                            // model lists, and A2L combos select their stored
                                            // text. Other string combos get no selection here.
                                            if (element.Name == "ModelFamily")
                                            {
                                                deviceCollection = element.Value.Trim();
                                                modifiedModelFamily = deviceCollection;
                                            }
                                            else if (element.Name == "UnitModelNo")
                                            {
                                                SetControlTypeAndRegionOnModel(Utilities.currentModelNumber, ref modifiedModelFamily);
                                                // Recorded after the chain has run, so it is the
                                                // model combo's index once its list has been
                                                // rebuilt.
                                                Utilities.gliCurrModelNumber = cbControl.SelectedIndex;
                                            }
                                                // added for A2L Sensor Config display
                                            else if (element.Name.Contains("A2L"))
                                            {
                                              cbControl.SelectedIndex = cbControl.Items.IndexOf(element.Value);
                                            }
                                                // end of A2L sensor
                                        }
                                    }

                                }
                            }
                            else if (control is TextBox)
                            {
                                (control as TextBox).Text = value.TrimEnd();
                            }
                            else if (control is Label)
                            {
                                Label lblControl = control as Label;
                                // Labels keep their existing text when the formatted value is
                                // empty.
                                if (!string.IsNullOrEmpty(value))
                                {
                                    lblControl.Text = value.TrimEnd();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // For setting MicroInfo fields things goes miss, empty catch
            }
        }

        private void DisableControlTypeAndRegionControls(string actualModelNumber)
        {
            // Both combos are locked before the chain runs, so the user cannot change what
            // SetControlTypeAndRegionOnModel selects.
            cbControlType.Enabled = false;
            cbLocations.Enabled = false;
            modifiedModelFamily = ModelFamily.Ultima.ToString();
            // Forcing the family to Ultima makes SetControlTypeAndRegionOnModel skip the
            // dictionary lookups and use NAO.
            SetControlTypeAndRegionOnModel(actualModelNumber, ref modifiedModelFamily);
        }

        private bool IsVersionValid(string strSWVersion)
        {
            try
            {
                // Returns true only for a revision strictly above 5.3.9, compared part by part:
                // "5.3.10" and "6.0.0" pass, "5.3.9" and "5.2.99" do not. Fewer than three
                // dot-separated parts makes an index throw, which returns false; non-numeric parts
                // count as 0.
                int iMajVer = 5;
                int iMinVer = 3;
                int iReviVer = 9;
                int major = 0;
                int minor = 0;
                int revision = 0;
                string[] swVersion = strSWVersion.Split('.');

                if ((!string.IsNullOrEmpty(swVersion[0])) || (!string.IsNullOrEmpty(swVersion[1])) || (!string.IsNullOrEmpty(swVersion[2])))
                {
                    int.TryParse(swVersion[0], out major);
                    int.TryParse(swVersion[1], out minor);
                    int.TryParse(swVersion[2], out revision);
                }
                if (major > iMajVer)
                {
                    return true;
                }
                else
                {
                    if (major == iMajVer)
                    {
                        if (minor > iMinVer)
                        {
                            return true;
                        }
                        else
                        {
                            if (minor == iMinVer)
                            {
                                if (revision > iReviVer)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        private int GetSelectedIndex(string value, ComboBox cb)
        {

            int selectedIndex = -1;
            ControllerManagerSectionHandler cMgrSection = ConfigurationManager.GetSection("controllerStrategy") as ControllerManagerSectionHandler;
            if (cb.Items.Count > 0)
            {
                if (cb.Items[0] is ComboboxItem)
                {
                    for (int index = 0; index < cb.Items.Count; index++)
                    {
                        ComboboxItem item = cb.Items[index] as ComboboxItem;
                        ProviderSettings providerSettings = cMgrSection.Providers[item.Value.Replace('*', 'N')];
                        if (providerSettings != null && providerSettings.Parameters["dispName"] == value.Trim())
                        {
                            selectedIndex = index;
                            break;
                        }
                        else
                        {
                            if (item.Value == value)
                            {
                                if ((Members.EngFileDevModelsNew != null) && (Members.EngFileDevModelsNew.Count > 0))
                                {
                                    foreach (KeyValuePair<string, string> modelLocaldevice in Members.EngFileDevModelsNew)
                                    {
                                        if (modelLocaldevice.Key.Trim() == value.Trim())
                                        {
                                            selectedIndex = index;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    selectedIndex = cb.Items.IndexOf(value.Trim());
                }
            }

            return selectedIndex;
        }

        private int GetSelectedIndex(int key, ComboBox cb)
        {
            // Returns the index of the first ComboboxItem whose Key equals key, or -1 when none
            // matches or the list holds plain strings.
            int selectedIndex = -1;
            if (cb.Items.Count > 0 && cb.Items[0] is ComboboxItem)
            {
                for (int index = 0; index < cb.Items.Count; index++)
                {
                    if ((cb.Items[index] as ComboboxItem).Key == key)
                    {
                        selectedIndex = index;
                        break;
                    }
                }
            }

            return selectedIndex;
        }

        private int GetKey(int index, ComboBox cb)
        {
            // Returns the Key of the item at index, or -1 when the list holds plain strings; the
            // combo must not be empty, since Items[0] is read first.
            int selectedIndex = -1;
            if (cb.Items[0] is ComboboxItem)
            {
                selectedIndex = (cb.Items[index] as ComboboxItem).Key;
            }

            return selectedIndex;
        }

        private ISectionElement GetSectionElement(string key, ISection section)
        {
            // Lazy cache: the first call builds the map from the section it is given, and later
            // calls ignore their section argument until ConstructMicroprocessroInfoUI resets the
            // cache. A repeated element name makes the build throw; an unknown key returns null.
            ISectionElement selectedElement = null;
            if (sectionElementMapper == null)
            {
                sectionElementMapper = new Dictionary<string, ISectionElement>();
                foreach (ISectionElement element in section.GetSectionElements())
                {
                    sectionElementMapper.Add(element.Name, element);
                }
            }

            if (sectionElementMapper.ContainsKey(key))
            {
                selectedElement = sectionElementMapper[key];
            }

            return selectedElement;
        }

        public string GetFormattedValue(ISection section, ISectionElement element)
        {
            // Without FormatField the raw value is returned. Otherwise element.Value is a
            // composite format string and FormatField names the elements supplying its arguments,
            // Int32 ones parsed to int. For fields holding 5, 3 and 10 and the format
            // "{0}.{1}.{2}" the result is "5.3.10", then padded to "05.03.10".
            string value = string.Empty;
            try
            {

                if (element.FormatField == null)
                {
                    value = element.Value;
                }
                else
                {
                    string[] formatFields = element.FormatField.Split(',');
                    object[] fieldValues = new object[1];
                    foreach (string fieldName in formatFields)
                    {
                        ISectionElement fieldElement = GetSectionElement(fieldName, section);
                        if (fieldElement != null)
                        {
                            if (fieldElement.Type == "System.Int32")
                            {
                                if (!string.IsNullOrEmpty(fieldElement.Value))
                                    fieldValues[fieldValues.Length - 1] = int.Parse(fieldElement.Value);
                            }
                            else
                            {
                                fieldValues[fieldValues.Length - 1] = fieldElement.Value;
                            }
                            // The argument array grows by one after each field that exists, so its
                            // last slot stays null; a field with an empty Int32 value leaves its
                            // slot null but still moves on.
                            Array.Resize(ref fieldValues, fieldValues.Length + 1);
                        }

                    }
                    // If the first argument is null, the value stays empty.
                    if (fieldValues[0] != null)
                    {
                        value = string.Format(element.Value, fieldValues);

                        // Padding needs at least three dot-separated parts; with fewer, the index
                        // throws, the catch keeps the unpadded formatted string, and that string
                        // is returned.
                        string[] verSplit = value.Split('.');
                        if (verSplit.Length != 0)
                        {
                            value = verSplit[0].PadLeft(2, '0') + '.' + verSplit[1].PadLeft(2, '0') + '.' + verSplit[2].PadLeft(2, '0');
                        }
                    }
                }
            }
            catch (Exception)
            {
                // For setting MicroInfo fields things goes miss, empty catch
            }

            return value;
        }

        private bool ValidateData(ISectionElement element, Control control, ErrorProvider errorProvider)
        {
            Type fieldType = Type.GetType(element.Type);
            if (control.Enabled == true)
            {
                if (control is ComboBox)
                {
                    if ((control as ComboBox).SelectedIndex == -1)
                    {
                        errorProvider.SetError(control, MessageResource.ComboboxNoValue);
                        return false;
                    }
                }
                else if (fieldType == typeof(int))
                {
                    if ((!string.IsNullOrEmpty(element.MinValue)) && (!string.IsNullOrEmpty(element.MaxValue)))
                    {
                        int value;
                        if (!int.TryParse(control.Text.Trim(), out value))
                        {
                            errorProvider.SetError(control, MessageResource.InvalidIntegerInput);
                            return false;
                        }
                        else
                        {
                            if (!(value >= int.Parse(element.MinValue) && value <= int.Parse(element.MaxValue)))
                            {
                                errorProvider.SetError(control, string.Format(MessageResource.MinMaxValue, element.MinValue, element.MaxValue, element.Unit));
                                return false;
                            }
                        }
                    }
                }
                else if (fieldType == typeof(string))
                {
                    if (!string.IsNullOrEmpty(element.RegularExpression))
                    {
                        Regex regex = new Regex(element.RegularExpression);
                        if ((!string.IsNullOrEmpty(control.Text)) && (!regex.IsMatch(control.Text)))
                        {
                            errorProvider.SetError(control, MessageResource.InvalidInputFormat);
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Gets the model family combo box values.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <returns></returns>
        public List<string> GetModelFamilyComboBoxValues(string parent)
        {
            try
            {

                List<string> collection = null;
                // The model-to-family map is replaced before anything else, so on the early null
                // return the map is empty and the unfiltered branch of cb_SelectedIndexChanged
                // adds no models.
                modelDetailsMapper = new Dictionary<string, string>();
                List<string> modelFamilyList = new List<string>();
                // Clear the active controller, or Standard Micro stays selected in the Location picker after a Premium controller type is selected.
                ControllerAdapter.setActiveControllerNull();

                // Without an active controller and strategy there is nothing to filter against,
                // and null makes the loader put a single empty entry in the family combo.
                if (ControllerAdapter.ActiveController == null||  ControllerAdapter.ActiveController.Strategy ==null)
                {
                    return null;
                }

                Renritia.DataLink.Strategy activeStrategy = ControllerAdapter.ActiveController.Strategy;

                Renritia.DataLink.ControllerManagerSectionHandler cMgrSection =  ConfigurationManager.GetSection("controllerStrategy") as Renritia.DataLink.ControllerManagerSectionHandler;
                System.Configuration.ProviderSettings currentProvider;
                Renritia.Common.MasterXMLReader reader = new Renritia.Common.MasterXMLReader();
                // A local MasterXMLReader supplies the family list; for T800 the third entry is
                // removed, which needs at least three entries.
                collection = reader.GetComboBoxValues("ModelFamily");

                if (MessageAdapter.m_enum_MessageType == enum_MessageType.T800)
                {
                    collection.RemoveAt(2);
                }

                for (int i = 0; i < collection.Count; i++)
                {
                    // Values and DisplayValues are indexed together below, so they must be
                    // parallel lists in the same order.
                    ChildData child = reader.GetChild("ModelFamily", "UnitModelNo", collection[i]);

                    // Walking backwards keeps the remaining indices valid while models are
                    // removed. A model missing from the controllerStrategy configuration throws,
                    // and the catch returns null; a model whose provider type differs from the
                    // active strategy is removed, and the rest are mapped to their family.
                    for (int j = child.Values.Count - 1; j >= 0; j--)
                    {
                        currentProvider = cMgrSection.Providers[child.Values[j].Value];
                        if (currentProvider == null)
                        {
                            throw new ConfigurationErrorsException(Renritia.Common.Resources.MessageResource.DeviceNotSupported);
                        }

                        if (activeStrategy.ToString() != currentProvider.Type.ToString())
                        {
                            child.Values.RemoveAt(j);
                        }
                        else
                        {
                            // A display value that appears under two families makes Add throw,
                            // which also ends in null.
                            modelDetailsMapper.Add(child.DisplayValues[j].Value, collection[i]);
                        }
                    }
                    // A family is offered only when more than one of its models remains after
                    // filtering.
                    if (child.Values.Count > 1)
                    {
                        modelFamilyList.Add(collection[i]);
                    }
                }
                // Engineering-file device keys inherit the family of the model they map to, unless
                // the key is already mapped.
                if (Members.EngFileDevModelsNew != null && Members.EngFileDevModelsNew.Count > 0)
                {
                    foreach (KeyValuePair<string, string> item in Members.EngFileDevModelsNew)
                    {
                        string location = string.Empty;
                        if (modelDetailsMapper.TryGetValue(item.Value, out location))
                        {
                            if (!modelDetailsMapper.ContainsKey(item.Key))
                            {
                                modelDetailsMapper.Add(item.Key, location);
                            }
                        }
                    }
                }
                return modelFamilyList;
            }
            catch
            {
                return null;
            }
        }

        public void SetEventHandlers(DataGridView dataGridView)
        {
            // Call once per grid: each call adds another subscription, so the handlers would run
            // once per call. They read setupElementMapper, which LoadDataGrid fills.
            dataGridView.CellEnter += new DataGridViewCellEventHandler(dataGridView_CellEnter);
            dataGridView.CellValidating += new DataGridViewCellValidatingEventHandler(dataGridView_CellValidating);
            dataGridView.CellValidated += new DataGridViewCellEventHandler(dataGridView_CellValidated);
        }

        public void LoadDataGrid(DataGridView dataGridView, ISection section)
        {
            // The element map is replaced on every load, and rows are cleared only when the
            // section returns an element array.
            setupElementMapper = new Dictionary<string, ISectionElement>();
            ISectionElement[] sectionElements = section.GetSectionElements();
            if (sectionElements != null)
            {
                ClearDataGrid(dataGridView);
                foreach (ISectionElement element in sectionElements)
                {
                    // Repeated element names make Add throw part-way through filling the grid.
                    setupElementMapper.Add(element.Name, element);
                    int rowIndex = dataGridView.Rows.Add();
                    DataGridViewTextBoxCell cell_FieldName = new DataGridViewTextBoxCell();
                    cell_FieldName.Value = element.Name;
                    dataGridView.Rows[rowIndex].Cells[0] = cell_FieldName;
                    ISectionElementEnumeration[] elementEnumerations = element.GetEnumerations();
                    // Enumerated elements get a combo cell listing the enumeration texts; the
                    // stored value is used as an index into that list, so "2" shows the third
                    // text.
                    if (elementEnumerations != null && elementEnumerations.Length > 0)
                    {
                        DataGridViewComboBoxCell cell_FieldValue = new DataGridViewComboBoxCell();
                        foreach (ISectionElementEnumeration enumeration in elementEnumerations)
                        {
                            cell_FieldValue.Items.Add(enumeration.Value);
                        }
                        if (element.Value != null)
                            cell_FieldValue.Value = cell_FieldValue.Items[int.Parse(element.Value)].ToString();
                        cell_FieldValue.Tag = element.Name;
                        dataGridView.Rows[rowIndex].Cells[1] = cell_FieldValue; 
                    }
                    else
                    {
                        DataGridViewTextBoxCell cell_FieldValue = new DataGridViewTextBoxCell();
                        // Text cells show the value with its unit appended after a space, so 25
                        // with unit "C" shows "25 C"; the Tag keeps the element name for the edit
                        // handlers.
                        if (element.Value != null)
                        {
                            cell_FieldValue.Value = element.Value;
                            if (element.Unit != null)
                                cell_FieldValue.Value += " " + element.Unit;
                        }
                        cell_FieldValue.Tag = element.Name;
                        dataGridView.Rows[rowIndex].Cells[1] = cell_FieldValue; 
                    }
                }
            }
        }

        void dataGridView_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // After a value-column text cell is validated, its unit is appended again; together
            // with CellEnter this gives "25 C" shown, "25" while editing, and "30 C" after typing
            // 30.
            if (e.ColumnIndex == 1)
            {
                DataGridViewCell cell = (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (cell is DataGridViewTextBoxCell)
                {
                    ISectionElement element = setupElementMapper[cell.Tag.ToString()];
                    if (element.Unit != null)
                        cell.Value = cell.EditedFormattedValue + " " + element.Unit;
                }
            }
        }

        void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // The range check parses the edited text as an integer. An out-of-range value only
            // sets ErrorText; the edit is not cancelled, so the value is kept and marked.
            if (e.ColumnIndex == 1)
            {
                DataGridViewCell cell = (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex];
                cell.ErrorText = string.Empty;
                if (cell is DataGridViewTextBoxCell)
                {
                    ISectionElement element = setupElementMapper[cell.Tag.ToString()];
                    if (!string.IsNullOrEmpty(element.MaxValue) && !string.IsNullOrEmpty(element.MinValue))
                    {
                        if (int.Parse(cell.EditedFormattedValue.ToString()) < int.Parse(element.MinValue)
                            || int.Parse(cell.EditedFormattedValue.ToString()) > int.Parse(element.MaxValue))
                        {
                            cell.ErrorText = string.Format(MessageResource.ValueRangeLimit, element.MinValue, element.MaxValue);
                        }
                    }
                }
            }
        }

        void dataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Entering a value-column text cell strips the space and unit so the user edits the
            // bare number.
            if (e.ColumnIndex == 1)
            {
                DataGridViewCell cell = (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (cell is DataGridViewTextBoxCell)
                {
                    ISectionElement element = setupElementMapper[cell.Tag.ToString()];
                    if (element.Unit != null)
                        cell.Value = cell.Value.ToString().Replace(" " + element.Unit, "");
                }
            }
        }
        
        private void ClearDataGrid(DataGridView dataGridView)
        {
            dataGridView.Rows.Clear();
        }
        #endregion

        #endregion

        #region Class Members
        /// <summary>
        /// Master XML access for the panel, created in the constructor.
        /// </summary>
        MasterXMLReader reader;
        /// <summary>
        /// Cache for GetSectionElement; null until its first call after a build.
        /// </summary>
        Dictionary<string, ISectionElement> sectionElementMapper;
        /// <summary>
        /// Holds the cascade combos keyed by element name, the A2L combos, and the Evap and A2L
        /// captions keyed by "lbl" plus element name; rebuilt by ConstructMicroprocessroInfoUI.
        /// </summary>
        Dictionary<string, Control> controlMapper;
        /// <summary>
        /// Names of combos that appear in some ElementMap; online, these are left unfilled until
        /// their parent's handler runs.
        /// </summary>
        List<string> childMapper;
        /// <summary>
        /// Maps model display values and engineering-file keys to their family name; set by
        /// GetModelFamilyComboBoxValues and null before it runs.
        /// </summary>
        Dictionary<string, string> modelDetailsMapper;
        public static bool SyncScrolling = false;
        /// <summary>
        /// Set when LoadMicroprocessorInfoData loads an enabled Int32 combo and cleared after a
        /// completed read-back.
        /// </summary>
        bool evapLoaded = false;
        /// <summary>
        /// Set in LoadMicroprocessorInfoData from the SoftwareRevision check; both start false and
        /// at most one is true after that check.
        /// </summary>
        bool IsUltimaSoftwareInstalled;
        bool IsVectorSoftwareInstalled;
        
        /// <summary>
        /// Created by CreateMicroprocessorInfoUI together with the SoftwareRevision row; null
        /// before that, while the control-type, region and model methods use them directly.
        /// </summary>
        ComboBox cbControlType = null;
        ComboBox cbLocations = null;

        // add sensor config array to display 
        SectionElementEnumeration[] sensorCfgList;

        /// <summary>
        /// Element lookup by name for the grid edit handlers; filled by LoadDataGrid.
        /// </summary>
        Dictionary<string, ISectionElement> setupElementMapper;
        /// <summary>
        /// Static, so the docked page is shared across forms; starts at None.
        /// </summary>
        public static DockedPage CurrenyDockedPage = DockedPage.None;
        public enum DockedPage
        {
            None,
            Inteliset,
            QuickLink,
            ReportView
        }

        public enum enumOverideMsgType
        {
            WarningMessage,
            RestartMessage
        }
        #endregion
        #region newly added properties
        /// <summary>
        /// Backing fields for the properties below; formLayourId and quickLinksId start at 0.
        /// </summary>
        static string toolWindowString = string.Empty;
        static int formLayourId = 0;
        static int quickLinksId = 0;
        static string applicationName = string.Empty;
        static string reportsName = string.Empty;

        /// <summary>
        /// Static, shared across forms; starts at WarningMessage.
        /// </summary>
        public static enumOverideMsgType OverrideFormType = enumOverideMsgType.WarningMessage;
        public static string ToolWindowString
        {
            get
            {
                return toolWindowString;
            }

            set
            {
                toolWindowString = value;
            }
        }

        public static int FormLayoutID
        {
            get
            {
                return formLayourId;
            }

            set
            {
                formLayourId = value;
            }
        }

        public static int QuickLinkId
        {
            get
            {
                return quickLinksId;
            }

            set
            {
                quickLinksId = value;
            }
        }

        public static string BuildVersion
        {
            get
            {
                Version appVersion = Assembly.GetExecutingAssembly().GetName().Version;
                return string.Format("{0:00}.{1:00}.{2:00}.{3}", appVersion.Major, appVersion.Minor, appVersion.Build, appVersion.Revision);
            }
        }

        /// <summary>
        /// The getter picks the title from Members.InstalledApplicationType on every read and
        /// stores it in applicationName, so a value assigned through the setter is replaced by the
        /// next read. Several types append the build version in parentheses; any other type falls
        /// back to the base name.
        /// </summary>
        public static string AppName
        {
            get
            {
                switch (Members.InstalledApplicationType)
                {
                    case ApplicationType.BRIRORENView:
                        applicationName = ConstantResource.AppNameBRIRORENView;
                        break;
                    case ApplicationType.SelbeRelView:
                        applicationName = ConstantResource.AppNameSelbeRel + "  & BRIROREN-View";
                        break;

                    case ApplicationType.SelbeRelDealer:
                        applicationName = ConstantResource.AppNameSelbeRelDealer + " (v " + BuildVersion + ") DEALER VERSION : NO COPYING OR DISTRIBUTION OUTSIDE FABRIKAM DEALER BUSINESSES";
                        break;

                    case ApplicationType.SelbeRelLite:
                        applicationName = ConstantResource.AppNameSelbeRelLite + " (v " + BuildVersion + ")";
                        break;

                    case ApplicationType.SelbeRelEngineering:
                        applicationName = ConstantResource.AppNameSelbeRel + " & BRIROREN-View " + "(v " + BuildVersion + ") Engineering Version : FABRIKAM Engineering use only";
                        break;

                    case ApplicationType.SelbeRelSupraPreInspection:
                        applicationName = ConstantResource.AppNameSelbeRel + " & BRIROREN-View (v " + BuildVersion +  ") Supra S PDI Version";
                        break;

                    default:
                        applicationName = ConstantResource.AppNameSelbeRel;
                        break;
                }
                return applicationName;
            }
            set
            {
                applicationName = value;
            }
        }

        /// <summary>
        /// Plain static storage over reportsName, which starts as an empty string.
        /// </summary>
        public static string ReportsName
        {
            get
            {
                return reportsName;
            }

            set
            {
                reportsName = value;
            }
        } 
        #endregion Properties
    }
}
