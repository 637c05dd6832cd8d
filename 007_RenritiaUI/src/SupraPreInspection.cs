/*
 * Builds a pre-inspection setup form that reads a connected controller's clock and identity
 * (model, asset ID, serial number) and prepares the setup grids for it. The constructor runs the
 * whole load in a fixed order: it lays out the controls, picks the date display format, builds the
 * tab buttons, starts a wait window on its own thread, and then calls LoadMicroprocessorDateTime.
 * That method localizes the form, reads the time and calls GetMicroprocessorInformation, which
 * over CAN reads the identity fields and hands off to LoadDataMicroprocessorInfo.
 * LoadDataMicroprocessorInfo resets the change flags, loads the intellisets and removes four tab
 * pages. Every stage catches the same exception families, and each handler stops the wait window
 * so a failed load never leaves it open.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Threading;
using System.Windows.Forms;

using Renritia.Common;
using Renritia.ControlLibrary;
using Renritia.Common.Resources;
using ActiproSoftware.UIStudio.Dock;
using Renritia.CANManager;
using Renritia.DataLink;
using static Renritia.Common.Enumerations;
using Renritia.UI.Utility;

#endregion

namespace Renritia.UI
{
	public partial class SupraPreInspection : BaseForm
	{
		#region Variable Declaration

		#region Private Variable

		/// <summary>
		/// Starts true, so the form assumes intellisets are present until something in the class
		/// clears it.
		/// </summary>
		private bool IsIntellisetInstalled = true;
		private string lvstrLoadedFileName = string.Empty;
		private string lvstrPreviousLoadedFileName = string.Empty;
		public string intellisetLoaded = string.Empty;
		private ISection sectionDateTime;
		private ISection microprocessorInfo;
		private ISection microprocessorDataInfo;
		private bool bSetTheOriginalValue = true;
		private bool hasErrors;
		private int selectedTabIndex;
		private bool isTooOldSetFileSaved;
		private bool isNewElement;
		private Hashtable htSection = new Hashtable();
		private Context uiContext;
		private bool isActiveControllerAvailable;
		/// <summary>
		/// Model number read from the CAN MicroInfo section. GetMicroprocessorInformation empties
		/// it before each read and uses it in its early-exit test.
		/// </summary>
		private string modelforCAN = string.Empty;
		private bool isConvertIntelliset = false;
		private ISection tmpConfig;
		private ISection tmpFunc;
		private bool blnIsParametersLockoutEnabled = false;
		private int lviTempertureUnitsWhileLoading;
		private bool blnFromSelcetIntelliset = false;
		private bool bDoValidation = false;
		/// <summary>
		/// Static, so one value is shared by every instance of this form.
		/// </summary>
		public static string number;
		ISectionElement[] secElemts;
		public SettingsAdapter settingsAdapter;
		private bool isMessageDisplayed = false;
		private ArrayList intellisetchildMapCollection;
		private string DefMessage = "";
		private bool isSSParamValueChanged = false;
		private int lviPressureUnitsWhileLoading;
		private bool blnRangeProtectActive;
		private bool isControllerActive;
		private string mOriginalValue = string.Empty;
        private bool isstdIntellesetSSParamCheckforAllInt = false;
        private bool isBrowseClicked = false;
        private bool isUsedInAllIntellesetValue = false; 
		private int iOldMainTabIndex = 0;
		private bool blnIsElementsSorted = false;
		private bool isUsedInAllIntellesetChanged = false;
		private TabStripButton tstripOldConfigTabSelected;
		private bool IsRAT2Set = false;
		private ISectionElement[] InitelementConfig;
		private ISectionElement[] InitelementFunc;
		private SortedDictionary<string, string> newElementsColl;
		private SettingsAdapter tmpSettingsAdapter;
		private string PreviousIntelliSet = string.Empty;
		private Settings tmpPreviousSettings;
		private Settings tmpSettings;
		private ISection m_DataRecSection;
		private ISection m_SensorsSection;
		private ISection m_eventsSection;
		private ISection m_IntervalSection;
		private const int NOT_CONFIGURED = 0;
		private const int AVERAGE_NORMAL = 1;
		private const int SNAPSHOT_NORMAL = 2;
		private const int AVERAGE_LOWRES = 3;
		private const int SNAPSHOT_LOWRES = 4;
		private string tstripOldDataRecTabSelected = string.Empty;
		DL_CURRENT_SENSORS DLSensor;
		DL_DATACORDER_HEADER DLHeader;
		private bool isDataLinkConnected;
		private string tpageDataRec = string.Empty;
		private string[] rangeProtectParams;
		private bool IsLoadRangeProtect = false;
		private bool isChecked = true;
		/// <summary>
		/// Compared by substring against a CommunicationErrorException message. A message
		/// containing this text goes to HandleComErrorException; any other message goes to
		/// HandleException.
		/// </summary>
		private const string CommunicationSuccessCode = "30034";
		private List<string> IntelliSetParameters;
		private List<string> SupraParameters;
		private List<string> SupraHeadingToHide;
		private SupraPreInspection.CloseWindow clwd;
        private bool IsCurbRATSet = false;
        private bool CheckIsNewIntelliset = false;
        private bool IsCnf27ON = false;
        /// <summary>
        /// Starts as the STANDARD message type until something in the class changes it.
        /// </summary>
        private enum_MessageType currentModelType = enum_MessageType.STANDARD;
        private TextBox ctlDataGridTextBox = new TextBox();
        /// <summary>
        /// Designer component container for the form.
        /// </summary>
        private System.ComponentModel.IContainer components;

		#endregion Private Variable

		#region Public Variable

		private ToolWindow intellisetToolWindow;
		private string ControllerFileName = string.Empty;
		public bool isREMOVEMOISTURE = false;
		/// <summary>
		/// Model and identity values copied from the controller. GetMicroprocessorInformation
		/// assigns trailerID, unitSerialNo and selectedModelNumber together with the matching text
		/// box or label.
		/// </summary>
		private string modelInfo;
		/// <summary>
		/// Parse pattern taken from MessageResource in LoadMicroprocessorDateTime: the DDMMYYYY
		/// pattern when the date unit is DDMMYYYY, and the MMDDYYYY pattern for any other unit.
		/// </summary>
		private string dateFormat = string.Empty;
		private string trailerID = string.Empty;
		private string unitSerialNo = string.Empty;
		private string selectedModelNumber = string.Empty;
		private TabStripButton tstripOldFuncTabSelected;
		private frmWaitScreen WaitWindow;
		/// <summary>
		/// The thread of the wait window wanted: set as it starts, cleared by StopWaitWindow.
		/// </summary>
		private Thread waitThread;
		/// <summary>
		/// Read through SetupModes. Every StopWaitWindow call in the load path except the catch-all
		/// handlers runs only when this is SetupMode.
		/// </summary>
		private EnumSetupModes setupMode;
		/// <summary>
		/// Nested map, outer key to a dictionary of name/value pairs. It is null until assigned.
		/// </summary>
		private Dictionary<string, Dictionary<string, string>> outOfRangeIntellisetValues;
		public Hashtable iSections = new Hashtable();
		private Dictionary<string, int> ConfigurationGroupingsDictionary = new Dictionary<string, int>();
		private Dictionary<string, int> FunctionalGroupingsDictionary = new Dictionary<string, int>();
		private Dictionary<string, TabStripButton> tabStringButtons = new Dictionary<string, TabStripButton>();
		private bool isRestartMessage;
		/// <summary>
		/// These three maps are rebuilt from ModelHelper on every LoadDataMicroprocessorInfo call,
		/// so they always match the latest load.
		/// </summary>
		private Dictionary<string, string> ModelToLocationDictionary = new Dictionary<string, string>();
		private Dictionary<string, string> ModelToControlTypeDictionary = new Dictionary<string, string>();
		private Dictionary<string, string> ModelToFamilyNameDictionary = new Dictionary<string, string>();
        private string stdIntellesetSSParamValue = "";

		#endregion Public Variable

		#region Controls

		private GroupBox groupBoxTime;
		private DateTimePicker dateTimePicker2;
		private DateTimePicker dtUserTime;
		private DateTimePicker dateTimePicker1;
		private DateTimePicker dtUserDate;
		private RadioButton rBtnPcdatetime;
		private RadioButton rdbUserDateTime;
		private Button btnTimeSend;
		private GroupBox groupBox1;
		private Label label2;
		private TextBox txtSerialNo;
		private TextBox txtAssetID;
		private Label label4;
		private Label lblModelNumber;
		private Label label1;
		private DateTimePicker txtMicrprocessorTime;
		private DateTimePicker txtMicrprocessorDate;
		private Label label3;
		private GroupBox groupBox2;
		private Renritia.ControlLibrary.TabControl tcSetupDetails;
		private TabPage tpConfiguration;
		private TableLayoutPanel tableLayoutPanel1;
		private TabStrip tsConfiguration;
		private TabStripButton tsbSetPointAndRangeLock;
		private TabStripButton tsbStartStopSetting;
		private TabStripButton tsbIntellisetAndProductShieldSettings;
		private TabStripButton tsbEngineSettings;
		private TabStripButton tsbAlarmSettings;
		private TabStripButton tsbMeters;
		private TabStripButton tsbRemoteSensorsAndSwitches;
		private TabStripButton tsbOtherSettings;
		private TabStripButton tsbRailSettings;
		private TabStripButton tsbAutoFreshAirSettings;
		private TabStripButton tsbACPowerSettings;
		private TabStripButton tsbCapacitySettings;
		private TabStripButton tsbSensorCalibrationOffsets;
		private TabStripButton tsbDisplayAllParameters;
		private DataGridView dgvConfiguration;
		private DataGridViewTextBoxColumn dgvConfigurationUseForAllIntellisets;
		private DataGridViewTextBoxColumn dgvConfigurationIncludeOnCard;
		private DataGridViewTextBoxColumn dgvConfigurationElement;
		private DataGridViewTextBoxColumn dgvConfigurationValue;
		private TabPage tpFunctional;
		private TableLayoutPanel tableLayoutPanel2;
		private DataGridView dgvFunctional;
		private DataGridViewTextBoxColumn dgvFunctionalUseForAllIntelliSets;
		private DataGridViewTextBoxColumn dgvFunctionalElement;
		private DataGridViewTextBoxColumn dgvFunctionalValue;
		private DataGridViewTextBoxColumn dgvFunctionalLocked;
		private TabPage tpMeters;
		private DataGridView dgvMeters;
		private DataGridViewTextBoxColumn dgvMetersUseForAllIntellisets;
		private DataGridViewTextBoxColumn dgvMetersElement;
		private DataGridViewComboBoxColumn dgvMetersValue;
		private TabPage tpCustomMessages;
		private DataGridView dgvCustomMessages;
		private DataGridViewTextBoxColumn dgvCustomMessagesUseForAllIntellisets;
		private DataGridViewTextBoxColumn dgvCustomMessagesElement;
		private DataGridViewComboBoxColumn dgvCustomMessagesValue;
		private TabPage tpPrinter;
		private DataGridView dgvPrinter;
		private DataGridViewTextBoxColumn dgvPrinterUseForAllIntellisets;
		private DataGridViewTextBoxColumn dgvPrinterElement;
		private DataGridViewComboBoxColumn dgvPrinterValue;
		private TabPage tpDataRecorder;
		private Renritia.ControlLibrary.TabControl tcDataRecorder;
		private TabPage tpEvents;
		private DataGridView dgvEvents;
		private DataGridViewTextBoxColumn dgvEventsUseForAllIntellisets;
		private DataGridViewTextBoxColumn dgvEventsElement;
		private DataGridViewComboBoxColumn dgvEventsValue;
		private TabPage tpSensors;
		private DataGridView dgvSensors;
		private DataGridViewTextBoxColumn dgvSensorsUseForAllIntellisets;
		private DataGridViewTextBoxColumn dgvSensorsElement;
		private DataGridViewComboBoxColumn dgvSensorsValue;
		private TabPage tpIntervals;
		private DataGridView dgvIntervals;
		private DataGridViewTextBoxColumn dgvIntervalsUseForAllIntellisets;
		private DataGridViewTextBoxColumn dgvIntervalsElement;
		private DataGridViewComboBoxColumn dgvIntervalsValue;
		private TabPage tpDisplayAllParametersDataRecorder;
		private DataGridView dgvEventsAndIntervals;
		private DataGridViewTextBoxColumn dgvEventsAndIntervalsUseForAllIntellisets;
		private DataGridViewTextBoxColumn dgvEventsAndIntervalsElement;
		private DataGridViewTextBoxColumn dgvEventsAndIntervalsValue;
		private TabStrip tsDataRecorder;
		private TabStripButton tsbEvents;
		private TabStripButton tsbSensors;
		private TabStripButton tsbContSensors;
		private TabStripButton tsbRecSensors;
		private TabStripButton tsbIntervals;
		private TabStripButton tsbDisplayAllParametersDataRecorder;
		private Label lblFileName;
		private TextBox txtSettingsFileName;
		private Button btnBrowseSettingsFile;
		private Label lblCurrentFile;
		private Label label6;
		private TableLayoutPanel tableLayoutPanel5;
		private Button btnWritetoDev;
		private Button btnConvertZenDotSet;
		private Button btnRefresh;
		private Button btnSend;
		private Button btnClose;
		private Button btnSave;
		private Button btnIntelliset;
		private ContextMenuStrip tempContextMenuStrip;
		private GroupBox groupBox3;
		private GroupBox groupBox4;
		private Renritia.ControlLibrary.TabControl tabControl1;
		private TabStrip tsFunctional;
		private TabStripButton tsbEconomySettings;
		private TabStripButton tsbTemperatureControlSettings;
		private TabStripButton tsbStartStopSettingsFunctional;
		private TabStripButton tsbOverrides;
		private TabStripButton tsbViewingPreferences;
		private TabStripButton tsbResetMaintenanceHourMeters;
		private TabStripButton tsbFunctionalOtherSettings;
		private TabStripButton tsbDisplayAllParametersFunctional;
		private Button button1;
		private RadioButton rbCurrentConfiguration;
		private RadioButton rbDefaultConfiguration;
		private RadioButton rbPreviousConfiguration;
		private RadioButton rbCardConfiguration;
		private Label lblResetHourMeterTabText;

		#endregion Controls

		#region Private Property

		/// <summary>
		/// Creates the adapter lazily on first read and then keeps returning the same instance.
		/// Because settingsAdapter is a public field, an adapter assigned from outside is returned
		/// as is and no new one is made.
		/// </summary>
		private DataLink.SettingsAdapter SettingsManager
		{
			get
			{
				if (settingsAdapter == null)
				{
					settingsAdapter = new Renritia.DataLink.SettingsAdapter();
				}
				return settingsAdapter;
			}
		}
		#endregion Private Property
        #region public property
        /// <summary>
        /// The constructor sets this to SetupMode before StartScreenInitiate runs, so a wait window
        /// is started by default.
        /// </summary>
        public Renritia.Common.Enumerations.EnumSetupModes SetupModes
        {
            get { return setupMode; }
            set { setupMode = value; }
        }
        #endregion public property

		#region column variables for DataGrid
		/// <summary>
		/// Column names are the grid name plus one of these suffixes. For example,
		/// "dgvConfiguration" + "Element" gives "dgvConfigurationElement", the name the localize
		/// methods look up.
		/// </summary>
		private string columnIncludeOnCard = "IncludeOnCard";
		private string columnValue = "Value";
		private string columnParameter = "Element";
		private string columnUseForAllIntellisets = "UseForAllIntellisets";
		private string columnLocked = "Locked";
		private string columnAvailableForChangeInEveryIntelliset = "AvailableForChangeInEveryIntelliset";
		#endregion
		/// <summary>
		/// Starts false, meaning no settings file has been loaded into the form yet.
		/// </summary>
		private bool hasSettingsFileLoaded = false;
        #endregion
		/// <summary>
		/// Set to true by LoadDataMicroprocessorInfo before the intelliset load begins.
		/// </summary>
		private bool isLoading = false;
		private Intelliset intelliset;
		bool selectionModelHandle = true;
		#region Constructor

		public SupraPreInspection()
		{
			// Designer setup must come first, because every control used below is created here.
			InitializeComponent();
			// The grids' binding context is given before their first edit: under Mono a grid given it
			// then ends that edit and moves to its first cell.
			BindingContext = new BindingContext();
			// Fixed lists of parameter names and tab headings. They are built before any tab or
			// data loading, so they already exist when those later steps run.
			SupraParameters = new List<String>() { "FuelLevelSensor", "LowFuel", "RemoteTempSensor2", "DoorSwitch", "DoorSwitchShutdown", "UnitShutdownBelow", "EngineSpeed", "RunLowSpeedBelow", "REMS1", "REMS2", "Door/RemsSwitchAlarmDelay", "SatelliteComm", "LightBar", "NumberOfComm", "CommModule1CANSetup", "CommModule1SerialSetup", "CommModule2CANSetup", "CommModule2SerialSetup", "NumberOfRem", "DisplayTempsIn", "DisplayPressuresIn", "DateFormat" };
			SupraHeadingToHide = new List<String>() { "SetPointAndRangeLock", "StartStopSetting", "AlarmSettings", "Meters", "SensorCalibrationOffsets", "AutoFreshAirSettings", "IntellisetAndProductShieldSettings", "EconomySettings", "TemperatureControlSettings", "Overrides", "RailSettings" };
			#region Set DateFormat

			// All three date pickers share one pattern. MMDDYYYY gives month first; any other date
			// unit falls to the else branch and gives day first.
			if (Members.DateUnit == Date.MMDDYYYY)
			{
				txtMicrprocessorDate.CustomFormat = "MM/dd/yyyy";
				dtUserDate.CustomFormat = "MM/dd/yyyy";
				dateTimePicker1.CustomFormat = "MM/dd/yyyy";
			}
			else
			{
				txtMicrprocessorDate.CustomFormat = "dd/MM/yyyy";
				dtUserDate.CustomFormat = "dd/MM/yyyy";
				dateTimePicker1.CustomFormat = "dd/MM/yyyy";
			}
			#endregion

            // Must be set before StartScreenInitiate, whose start condition checks it.
            SetupModes = EnumSetupModes.SetupMode;
			
			// The lite application type builds its tabs through LoadTabsforTTLite. Every other
			// type fills the tab-button dictionary instead.
			if (Members.InstalledApplicationType == ApplicationType.SelbeRelLite)
			{
				LoadTabsforTTLite();
			}
			else
			{
				LoadTabStringButtonsToDic();
			}
			// The wait window is started before the blocking controller read so it is visible
			// while the constructor loads. The read runs on the constructing thread and stops the
			// window when it ends.
			StartScreenInitiate();
			
            LoadMicroprocessorDateTime();
		}

		/// <summary>
		/// Starts the wait window.
		/// </summary>
		private void StartScreenInitiate()
		{
			// A wait thread starts only when all three hold: setup mode, not demo mode, and
			// UIManager.IsCreatedWhileLoading false. Otherwise no thread starts and waitThread
			// keeps its previous value.
			if (SetupModes == EnumSetupModes.SetupMode && !Utilities.glblnAppInDemoMode && !UIManager.IsCreatedWhileLoading)
			{
				Thread StartWaitForm = new Thread(new ThreadStart(StartWaitWindow));
				// The new thread's UI culture is set to the application's chosen culture, so
				// resource lookups on the wait window use that culture and not the system default.
				StartWaitForm.CurrentUICulture = Utilities.dynamicCulture;
				// Recorded before Start so the field already holds the thread by the time
				// StartWaitWindow runs.
				waitThread = StartWaitForm;
				StartWaitForm.Start();
			}
		}

		#endregion Constructor

		#region PreInspect Data 
		/// <summary>
		/// Runs only from GetMicroprocessorInformation, after the model, asset ID and serial number
		/// have been read. It resets per-load state and then loads the intellisets for that unit.
		/// </summary>
		private void LoadDataMicroprocessorInfo()
		{
			try
			{
				// The old maps are emptied and then replaced by the new dictionaries that
				// ModelHelper returns.
				ModelToLocationDictionary.Clear();
				ModelToControlTypeDictionary.Clear();
				ModelToFamilyNameDictionary.Clear();
                ModelToLocationDictionary = Renritia.UI.Utility.ModelHelper.FillModelInfoWithLocation();
				ModelToControlTypeDictionary = Renritia.UI.Utility.ModelHelper.FillModelInfoWithControllerStrategy();
				ModelToFamilyNameDictionary = Renritia.UI.Utility.ModelHelper.FillModelWithModelFamilyInformation();
				// Dependency parameters are loaded except when the form was opened through the
				// edit-file button flag.
				if (!UIManager.FromEditFileBtnClick)
					LoadDependencyParametersToCollection();
				Utilities.glblnIntellisetModelChanged = false;

				// The SS-parameter and use-for-all-intellisets tracking is cleared so values from
				// an earlier load cannot carry over.
				stdIntellesetSSParamValue = "";
				isstdIntellesetSSParamCheckforAllInt = false;
				isSSParamValueChanged = false;
				isUsedInAllIntellesetValue = false;
				isUsedInAllIntellesetChanged = false;

				isLoading = true; 
				// Every section starts unchanged, so only edits made after this load mark a
				// section as changed.
				bIsConfigurationChanged = false;
				bIsCustomMessagesChanged = false;
				bIsDataRecorderChanged = false;
				bIsFunctionalChanged = false;
				bIsMetersChanged = false;

				PropertyHandlers.blnLoadIntelliset = true;
				// The previous tab selection is saved before IntellisetsLoad runs, while it still
				// reflects the earlier state.
				SavePrevTabInfo();
				IntellisetsLoad();

				((System.Windows.Forms.TabControl)tcSetupDetails).TabPages.Remove(tpMeters);
				((System.Windows.Forms.TabControl)tcSetupDetails).TabPages.Remove(tpCustomMessages);
				((System.Windows.Forms.TabControl)tcSetupDetails).TabPages.Remove(tpDataRecorder);
				((System.Windows.Forms.TabControl)tcSetupDetails).TabPages.Remove(tpPrinter);

                if (SetupModes == EnumSetupModes.SetupMode)
				{
					StopWaitWindow();
				}
			}
			catch (ConnectionErrorException)
			{
				if (SetupModes == EnumSetupModes.SetupMode)
				{
					StopWaitWindow();
				}
			}
			catch (CommunicationErrorException commErrException)
			{
				if (SetupModes == EnumSetupModes.SetupMode)
				{
					StopWaitWindow();
				}
				// When the message contains the CommunicationSuccessCode text, the error goes to
				// HandleComErrorException rather than the general handler.
				if (commErrException.Message.Contains(CommunicationSuccessCode))
				{
					HandleComErrorException();
				}
				else
				{
					HandleException(commErrException);
				}
			}
			catch (ConfigurationErrorsException)
			{
				if (SetupModes == EnumSetupModes.SetupMode)
				{
					StopWaitWindow();
				}
				MessageBox.Show(MessageResource.FailedToConnect);
			}
			catch (Exception)
			{
				StopWaitWindow();
			}
		}

		/// <summary>
		/// Gets the MicroProcessor Information.
		/// </summary>
		private void GetMicroprocessorInformation()
		{
			try
			{
				modelforCAN = string.Empty;
				// Old identity values are cleared first, so values left from an earlier unit
				// cannot satisfy the early-exit test below.
				ResetMicroprocessorInfo();
				#region Get MP info from CAN
				// Identity is read only over a CAN connection. Any other connection type leaves
				// the cleared values in place and never reaches LoadDataMicroprocessorInfo.
				if (Members.ConnectionType == ConnectionType.CAN)
				{
					CANSectionMapper sectionMapper = new CANSectionMapper();
					// The MicroInfo section is requested for the active controller's file name.
					microprocessorInfo = sectionMapper.GetSectionInfo(SectionName.MicroInfo, ControllerAdapter.ActiveController.FileName);

					foreach (SectionElement se in microprocessorInfo.GetSectionElements())
					{
						// Finding the model marks a controller as available. The model value also
						// sets Members.IsPrevModelBlank when it equals "BLANKMODEL". The chained
						// assignment writes one value into selectedModelNumber, the label and
						// modelforCAN.
						if (se.Name == "UnitModelNo")
						{
							isActiveControllerAvailable = true;
							Members.IsPrevModelBlank = se.Value == "BLANKMODEL";
							this.selectedModelNumber = lblModelNumber.Text = modelforCAN = se.Value;
						}
						else if (se.Name == "TrailerID")
						{
							this.txtAssetID.Text = this.trailerID = se.Value;
						}
						else if (se.Name == "UnitSerialNo")
						{
							this.txtSerialNo.Text = this.unitSerialNo = se.Value;
						}
						// The loop stops as soon as all three values are non-empty. For elements
						// in the order TrailerID, UnitSerialNo, UnitModelNo, it stops after the
						// third. If any value is empty, every element is scanned.
						if (modelforCAN.Length > 0 && trailerID.Length > 0 && unitSerialNo.Length > 0)
						{
							break;
						}
					}

					// This runs after the scan even if some identity values were never found.
					LoadDataMicroprocessorInfo();
				}
				#endregion Get MP info from CAN
			}
			catch (ConnectionErrorException)
			{
				if (SetupModes == EnumSetupModes.SetupMode)
				{
					StopWaitWindow();
				}
			}
			catch (CommunicationErrorException commErrException)
			{
				if (SetupModes == EnumSetupModes.SetupMode)
				{
					StopWaitWindow();
				}
				if (commErrException.Message.Contains(CommunicationSuccessCode))
				{
					HandleComErrorException();
				}
				else
				{
					HandleException(commErrException);
				}
			}
			catch (ConfigurationErrorsException)
			{
				if (SetupModes == EnumSetupModes.SetupMode)
				{
					StopWaitWindow();
				}
				MessageBox.Show(MessageResource.FailedToConnect);
			}
			catch (Exception)
			{
				StopWaitWindow();
			}
		}

		/// <summary>
		/// Loads the microprocessor date time from CAN.
		/// </summary>
		private void LoadMicroprocessorDateTime()
		{
			try
			{
				// Localizing comes first, so the captions are set before any error handler can
				// show a message.
				Localize();
				if (Members.DateUnit.Equals(Date.DDMMYYYY))
				{
					dateFormat = MessageResource.DDMMYYYYFormatForParsing;
				}
				else
				{
					dateFormat = MessageResource.MMDDYYYYFormatForParsing;
				}
				// Called before ActiveController is read. When ActiveController is then null, the
				// time and identity reads are skipped and only the wait window is closed.
				ControllerAdapter.setActiveControllerNull();
				DateTime currentTime = DateTime.Now;
				if (ControllerAdapter.ActiveController != null)
				{
                    // The clock section is read before the identity, so LoadMicroprocessorDate has
                    // sectionDateTime available when it runs.
                    sectionDateTime = ControllerAdapter.ActiveController.GetTime();
					LoadMicroprocessorDate();
					GetMicroprocessorInformation();
				}
				// Only a CAN unit's information (LoadDataMicroprocessorInfo) stops the wait window
				// by itself: over serial, or with no unit, the load ends here.
				if (SetupModes == EnumSetupModes.SetupMode)
				{
					StopWaitWindow();
				}
			}
			catch (ConnectionErrorException)
			{
				if (SetupModes == EnumSetupModes.SetupMode)
				{
					StopWaitWindow();
				}
			}
			catch (CommunicationErrorException commErrException)
			{
				if (SetupModes == EnumSetupModes.SetupMode)
				{
					StopWaitWindow();
				}
				if (commErrException.Message.Contains(CommunicationSuccessCode))
				{
					HandleComErrorException();
				}
				else
				{
					HandleException(commErrException);
				}
			}
			catch (ConfigurationErrorsException configErrException)
			{
				if (SetupModes == EnumSetupModes.SetupMode)
				{
					StopWaitWindow();
				}
				HandleException(configErrException);
				isNotSupported = true;
			}
			catch (Exception)
			{
				StopWaitWindow();
			}
		}

		#endregion PreInspect Data

		#region Localize
		/// <summary>
		/// Localize(Resource File).
		/// </summary>
		public override void Localize()
		{
			this.Text = ControlResource.SupraPreInspection;
			btnTimeSend.Text = ControlResource.Commands_btnTimeSet_Text;
			LocalizeGridView();
			LocalizeTabPage();
			LocalizeTabStripButtons();
		}

		/// <summary>
		/// Localizes the grid view.
		/// </summary>
		private void LocalizeGridView()
		{
			// The chained assignment gives the same Element header to seven grids. Each column is
			// looked up by grid name plus suffix, so every name built this way must match a column
			// in that grid.
			dgvConfiguration.Columns[dgvConfiguration.Name + columnParameter].HeaderText =
			   dgvFunctional.Columns[dgvFunctional.Name + columnParameter].HeaderText =
			   dgvSensors.Columns[dgvSensors.Name + columnParameter].HeaderText =
			   dgvMeters.Columns[dgvMeters.Name + columnParameter].HeaderText =
			   dgvPrinter.Columns[dgvPrinter.Name + columnParameter].HeaderText =
			   dgvEvents.Columns[dgvEvents.Name + columnParameter].HeaderText =
			   dgvIntervals.Columns[dgvIntervals.Name + columnParameter].HeaderText = ControlResource.DataMicroprocessorSetup_dgvConfigurationElement_Text;

			dgvConfiguration.Columns[dgvConfiguration.Name + columnValue].HeaderText =
			   dgvFunctional.Columns[dgvFunctional.Name + columnValue].HeaderText =
			   dgvMeters.Columns[dgvMeters.Name + columnValue].HeaderText =
			   dgvPrinter.Columns[dgvPrinter.Name + columnValue].HeaderText = ControlResource.DataMicroprocessorSetup_dgvConfigurationValue_Text;

			// Sensors, events and intervals show a logging header on their value column, not the
			// Value header used above.
			dgvSensors.Columns[dgvSensors.Name + columnValue].HeaderText =
			   dgvEvents.Columns[dgvEvents.Name + columnValue].HeaderText =
			   dgvIntervals.Columns[dgvIntervals.Name + columnValue].HeaderText = ControlResource.DataMicroprocessorSetup_dgvConfigurationLogging_Text;

			// Include-on-card exists only on the configuration grid, and Locked only on the
			// functional grid, so each is set for that one grid.
			dgvConfiguration.Columns[dgvConfiguration.Name + columnIncludeOnCard].HeaderText = ControlResource.DataMicroprocessorSetup_dgvConfigurationIncludeOnCard_Text;

			dgvFunctional.Columns[dgvFunctional.Name + columnLocked].HeaderText = ControlResource.DataMicroprocessorSetup_dgvFunctionalLocked_Text;

			// dgvCustomMessages appears only here, so of its columns only the use-for-all header
			// is set by this method.
			dgvConfiguration.Columns[dgvConfiguration.Name + columnUseForAllIntellisets].HeaderText =
				dgvFunctional.Columns[dgvFunctional.Name + columnUseForAllIntellisets].HeaderText =
				dgvSensors.Columns[dgvSensors.Name + columnUseForAllIntellisets].HeaderText =
				dgvCustomMessages.Columns[dgvCustomMessages.Name + columnUseForAllIntellisets].HeaderText =
				dgvMeters.Columns[dgvMeters.Name + columnUseForAllIntellisets].HeaderText =
				dgvPrinter.Columns[dgvPrinter.Name + columnUseForAllIntellisets].HeaderText =
				dgvEvents.Columns[dgvEvents.Name + columnUseForAllIntellisets].HeaderText =
				dgvIntervals.Columns[dgvIntervals.Name + columnUseForAllIntellisets].HeaderText = ControlResource.DataMicroprocessorSetup_dgvConfigurationUseForAllIntellisets_Text;
		}

		/// <summary>
		/// Localizes the tab page.
		/// </summary>
		private void LocalizeTabPage()
		{
			tpConfiguration.Text = ControlResource.DataMicroprocessorSetup_tpConfiguration_Text;
			tpDataRecorder.Text = ControlResource.DataMicroprocessorSetup_tpDataRecorder_Text;
			// Each data-recorder page and its matching strip button get the same text through one
			// chained assignment.
			tpEvents.Text = tsbEvents.Text = ControlResource.DataMicroprocessorSetup_tpEvents_Text;
			tpSensors.Text = tsbSensors.Text = ControlResource.DataMicroprocessorSetup_tpSensors_Text;
			tpIntervals.Text = tsbIntervals.Text = ControlResource.DataMicroprocessorSetup_tpIntervals_Text;
			tpFunctional.Text = ControlResource.DataMicroprocessorSetup_tpFunctional_Text;
			tpCustomMessages.Text = ControlResource.DataMicroprocessorSetup_tpMessages_Text;
			tpMeters.Text = ControlResource.DataMicroprocessorSetup_tpMeters_Text;
			tpPrinter.Text = ControlResource.DataMicroprocessorSetup_tpPrinter_Text;
		}
		#endregion Localize

	}
}
