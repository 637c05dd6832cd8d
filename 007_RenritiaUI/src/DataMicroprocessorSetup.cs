/*
 * Holds the state and start-up code of the setup form. Fields track the chosen model, region and
 * controller type, the loaded settings files, the tab selections and the data-recorder sections,
 * while a lazily built SettingsAdapter supplies settings. The constructor that takes a setup mode
 * stores the mode and builds the controls. It then hooks the model family wheel and a static
 * MainForm event, creates an empty element map, resets two Utilities flags and the custom
 * operating mode values, and fills DefMessage with 30 spaces. InitializeComponent must run before
 * any handler is attached to a control, because the controls are created there.
 */
#region NameSpaces
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using Renritia.DataLink;
using Renritia.Driver;
using Renritia.ControlLibrary;
using System.ServiceProcess;
using Renritia.Common;
using Microsoft.VisualBasic;
using Microsoft.Office.Interop.Excel;
using System.Configuration;
using ActiproSoftware.UIStudio.Dock;
using ActiproSoftware.UIStudio.TabStrip;
using static Renritia.Common.Enumerations;
using System.Data.SQLite;
#endregion NameSpaces
namespace Renritia.UI
{
    public partial class DataMicroprocessorSetup : BaseForm
    {
        #region Member Variables

        // If there are snapshot parameters in settings file being loaded but the current card
        // doesn't support snapshot then ignore the loading of the settings file.
        private bool hasErrors;
        private string selectedModelNumber = string.Empty;
        private bool lvblnLoadingFirsttime;
        /// <summary>
        /// Public Hashtable, so other classes can read or change it directly, and its keys and
        /// values are untyped objects.
        /// </summary>
        public Hashtable iSections = new Hashtable();
        public string intellisetLoaded = string.Empty;
        private ArrayList productShieldIdCollection;
        private ArrayList customMessageIdCollection;
        private ArrayList intellisetchildMapCollection;
        private Intelliset intelliset;
        private ActiproSoftware.UIStudio.Dock.ToolWindow intellisetToolWindow;

        private bool isActiveControllerAvailable;
        private string tstripOldDataRecTabSelected = string.Empty;
        private string tpageDataRec = string.Empty;
        public bool isREMOVEMOISTURE;
        private string ControllerFileName = string.Empty;
        private string lvstrLoadedFileName = string.Empty;
        private string lvstrDefaultFileName = string.Empty;
        private string lvstrPreviousLoadedFileName = string.Empty;

        private bool isChecked = true;

        private string columnIncludeOnCard = "IncludeOnCard";
        private string columnValue = "Value";
        private string columnParameter = "Element";
        private string columnUseForAllIntellisets = "UseForAllIntellisets";
        private string columnLocked = "Locked";
        private string columnAvailableForChangeInEveryIntelliset = "AvailableForChangeInEveryIntelliset";

        private string IntellisetInstalled = string.Empty;
        private string DataTrackInstalled = string.Empty;
        private string Test6 = string.Empty;
        private string c2Evap = string.Empty;
        private string c3Evap = string.Empty;

        // Shows if current card has Intelliset installed or not
        private bool IsIntellisetInstalled = true;

        private bool bSetTheOriginalValue = true;
        private string mOriginalValue = string.Empty;

        private ISection microprocessorDataInfo;
        private bool isControllerActive;
        private bool hasSettingsFileLoaded;
        private int selectedTabIndex;
        private bool isLoading;
        /// <summary>
        /// Static, so one value is shared by every instance of this form.
        /// </summary>
        public static string number;
        private int iOldMainTabIndex;
        private TabStripButton tstripOldConfigTabSelected;
        private TabStripButton tstripOldFuncTabSelected;

        // New default files support
        private List<String> IntelliSetParameters = new List<String>();
        /// <summary>
        /// The parameterless constructor never sets SetupModes, so a form built that way keeps this
        /// off-road default.
        /// </summary>
        private Renritia.Common.Enumerations.EnumSetupModes setupMode = Renritia.Common.Enumerations.EnumSetupModes.SetupModeOffroad;
        public List<string> LocationCollection;
        public List<string> ControllerTypeCollection;

        // Used for different cards and custom operating modes.
        private char[] DefBlankArray = new char[30];
        /// <summary>
        /// Starts empty; the mode constructor replaces it with 30 spaces built from DefBlankArray.
        /// </summary>
        private string DefMessage = "";

        private bool bDoValidation;
        private bool isTest8Installed;
        private Renritia.DataLink.enum_MessageType currentModelType;
        private SortedDictionary<string, string> paramRangeValues;
        private SortedDictionary<string, string> sensorOffValues;
        private bool isRestartMessage;
        private bool isstdIntellesetSSParamCheckforAllInt;
        private bool isSSParamValueChanged;
        private bool isUsedInAllIntellesetValue;
        private bool isUsedInAllIntellesetChanged;
        private bool isBrowseClicked;
        private bool isNewElement;
        private SortedDictionary<string, string> newElementsColl;
        private Dictionary<string, Dictionary<string, string>> outOfRangeIntellisetValues;
        private bool IsRAT2Set;
        private bool IsCurbRATSet;
        private bool CheckIsNewIntelliset;
        private bool IsCnf27ON;
        private const string MODELFAMILY_ULTIMA = "Ultra/Ultima";
        private const string CONST_RENRITIA = "RENRITIA";
        private bool isTooOldSetFileSaved;
        private bool isConvertIntelliset;
        private ISectionElement[] secElemts;
        private int maintenanceHourMeter1ConfigurationValue;
        private int maintenanceHourMeter2ConfigurationValue;
        private CloseWindow clwd;
        private bool _isRefreshScreen;

        private string stdIntellesetSSParamValue = "";
        private Dictionary<string, string> ModelToLocationDictionary = new Dictionary<string, string>();
        private Dictionary<string, string> ModelToControlTypeDictionary = new Dictionary<string, string>();
        private Dictionary<string, string> ModelToFamilyNameDictionary = new Dictionary<string, string>();
        private System.Windows.Forms.TextBox ctlDataGridTextBox = new System.Windows.Forms.TextBox();
        private bool selectionHandle = true;
        /// <summary>
        /// -1 is the ComboBox index for no selection, so no model family counts as chosen until one
        /// is picked.
        /// </summary>
        private int selectedModelFamily = -1;
        private Hashtable htSection = new Hashtable();
        private Dictionary<string, int> ConfigurationGroupingsDictionary = new Dictionary<string, int>();
        private Dictionary<string, int> FunctionalGroupingsDictionary = new Dictionary<string, int>();
        private Dictionary<string, TabStripButton> tabStringButtons = new Dictionary<string, TabStripButton>();
        private string selectedLocation = string.Empty;
        private string selectedControlType = string.Empty;
        private string PreviousIntelliSet = string.Empty;
        private string modifiedModelNumber = string.Empty;
        private string sC2EVap = string.Empty;
        private string sC3EVap = string.Empty;
        private bool selectionModelHandle = true;

        #endregion Member Variables

        #region  New Declarations

        // Added to implement mapping elements in all the detailed tabpages for
        // updating values while load/unload of the files and other events.
        private Context uiContext;

        // Used to get settings adapter
        public SettingsAdapter settingsAdapter;

        #endregion New Declarations

        #region Event Handler

        /// <summary>
        /// Static, so handlers attach to the class and are shared by every form instance rather
        /// than tied to one.
        /// </summary>
        public static event FreshLoadHandler OnFreshLoad;

        public static event SelectOrDeSelectQuickLink SelectQuickLinkHandler;

        #endregion Event Handler

        /// <summary>
        /// Gets the Main Menu Settings Instance
        /// </summary>
        private SettingsAdapter SettingsManager
        {
            // Initializing the singleton SettingsAdapter class variable.
            get
            {
                // Created on first read, and later reads return the same object. A value already
                // put in the public settingsAdapter field is returned as it is, instead of a new
                // adapter.
                if (this.settingsAdapter == null)
                {
                    this.settingsAdapter = new SettingsAdapter();
                }
                return this.settingsAdapter;
            }
        }

        /// <summary>
        /// Gets or sets the setup mode
        /// </summary>
        public EnumSetupModes SetupModes
        {
            get
            {
                return setupMode;
            }
            // Plain store with no checks or events, so changing the mode after construction does
            // not touch the controls.
            set
            {
                setupMode = value;
            }
        }

        #region Support Methods

        // Keeps the length warning popup from showing more than once.
        private bool isMessageDisplayed = false;

        // Temp Settings Used.
        private Renritia.DataLink.SettingsAdapter tmpSettingsAdapter;
        private Renritia.DataLink.Settings tmpPreviousSettings;
        private Renritia.DataLink.Settings tmpSettings;
        private int lviTempertureUnitsWhileLoading;
        private int lviPressureUnitsWhileLoading;
        private ISection tmpConfig;
        private ISection tmpFunc;
        private ISectionElement[] InitelementConfig;
        private ISectionElement[] InitelementFunc;
        private bool blnIsElementsSorted = false;
        private bool blnRangeProtectActive = false;
        private bool IsLoadRangeProtect = false;
        private string[] rangeProtectParams = null;
        private bool blnFromSelcetIntelliset = false;
        private const string CommunicationSuccessCode = "30034";
        private bool blnIsParametersLockoutEnabled;

        // Collections
        ISection m_DataRecSection;
        ISection m_SensorsSection;
        ISection m_eventsSection;
        ISection m_IntervalSection;

        // Member variables
        DL_CURRENT_SENSORS DLSensor;
        DL_DATACORDER_HEADER DLHeader;
        bool isDataLinkConnected = false;
        private const int NOT_CONFIGURED = 0;
        private const int AVERAGE_NORMAL = 1;
        private const int SNAPSHOT_NORMAL = 2;
        private const int AVERAGE_LOWRES = 3;
        private const int SNAPSHOT_LOWRES = 4;

        /// <summary>
        /// To display Wait screen while reading DataMicroprocessor
        /// </summary>
        private frmWaitScreen WaitWindow;
        /// <summary>
        /// The thread of the wait window wanted: set as it starts, cleared by StopWaitWindow.
        /// </summary>
        private System.Threading.Thread waitThread;

        #endregion Support Methods

        public DataMicroprocessorSetup()
        {
            // Binds clwd to CloseToolWindow. Both constructors do this first.
            clwd = new CloseWindow(CloseToolWindow);
        }

        public DataMicroprocessorSetup(EnumSetupModes setupMode)
        {
            clwd = new CloseWindow(CloseToolWindow);
            AuditHandler.Trace("Enter: Ctor:DataMicroprocessorSetup");
            // Stored before InitializeComponent, so the mode is already set when the controls are
            // built.
            this.SetupModes = setupMode;
            // Creates every control and wires its designer handlers. The lines below use
            // cbModelFamily, so they need this call to have run first.
            InitializeComponent();
            // cbModelFamily is a DropDownList with a SelectedIndexChanged handler. Marking wheel
            // events handled stops scrolling over it from changing the selected model family.
            this.cbModelFamily.MouseWheel += new MouseEventHandler(cbModelFamily_MouseWheel);
            // MainForm's event is static, so it keeps a reference to this form for as long as the
            // handler stays subscribed.
            MainForm.OnSetupModeClicked += new MainForm.SetupModeClickedHandler(MainForm_OnSetupModeClicked);
            // Each form instance starts with an empty element map of its own.
            uiContext.ElementMapper = new Dictionary<string, ISectionElement>();
            // These Utilities flags are shared globals. Resetting them to false here means a new
            // form does not inherit values that an earlier one left behind.
            Utilities.glblnRangeProtectLoaded = false;
            //Assign isConvert to Utilities Global
            Utilities.glIsConvertingModel = false;
            //Added to Load Icon Image
            MainForm.LoadIcon(this);

            // Reset the custom operating mode values.
            ResetCustOpModeValues();

            // Exit is traced before DefMessage is filled, so this trace line does not mark the
            // true end of construction.
            AuditHandler.Trace("Exit: Ctor:DataMicroprocessorSetup");

            // Setting DefMessage to blank spaces
            for (int c = 0; c < 30; c++)
            {
                // The loop bound of 30 matches DefBlankArray's length. Changing one without the
                // other would either leave slots as '\0' or index past the end of the array.
                DefBlankArray[c] = ' ';
            }
            // For example, 30 slots of ' ' give DefMessage a 30-character string of spaces.
            DefMessage = new string(DefBlankArray);
        }

        /// <summary>
        /// Stops ModelFamily Mouse's Scrolling
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbModelFamily_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }
    }
}
