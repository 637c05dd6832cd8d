using System.ComponentModel;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;

namespace Renritia.UI
{
    public partial class DataMicroprocessorSetup : BaseForm
    {
        /// <summary>
        /// Gets or Sets the button Name
        /// </summary>
        public Button ButtonName
        {
            get
            {
                return btnClose;
            }
        }

        #region Windows Forms Designer generated code

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbCardConfiguration;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.TextBox txtSettingsFileName;
        private System.Windows.Forms.RadioButton rbDefaultConfiguration;
        private System.Windows.Forms.ComboBox cbModelNumber;
        private System.Windows.Forms.Label lblModelFamily;
        private System.Windows.Forms.Label lblModelNumber;
        private System.Windows.Forms.ComboBox cbModelFamily;
        private ControlLibrary.TabControl tcSetupDetails;
        private System.Windows.Forms.TabPage tpConfiguration;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.DataGridView dgvConfiguration;
        private ControlLibrary.TabStripButton tsbEngineSettings;
        private ControlLibrary.TabStripButton tsbAutoFreshAirSettings;
        private ControlLibrary.TabStrip tsConfiguration;
        private ControlLibrary.TabStripButton tsbRailSettings;
        private ControlLibrary.TabStripButton tsbIntellisetAndProductShieldSettings;
        private ControlLibrary.TabStripButton tsbStartStopSetting;
        private ControlLibrary.TabStripButton tsbOtherSettings;
        private ControlLibrary.TabStripButton tsbMeters;
        private ControlLibrary.TabStripButton tsbSetPointAndRangeLock;
        private ControlLibrary.TabStripButton tsbAlarmSettings;
        private ControlLibrary.TabStripButton tsbDisplayAllParameters;
        private ControlLibrary.TabStripButton tsbRemoteSensorsAndSwitches;
        private System.Windows.Forms.TabPage tpFunctional;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.DataGridView dgvFunctional;
        private ControlLibrary.TabStrip tsFunctional;
        private ControlLibrary.TabStripButton tsbEconomySettings;
        private ControlLibrary.TabStripButton tsbTemperatureControlSettings;
        private ControlLibrary.TabStripButton tsbStartStopSettingsFunctional;
        private ControlLibrary.TabStripButton tsbOverrides;
        private ControlLibrary.TabStripButton tsbViewingPreferences;
        private ControlLibrary.TabStripButton tsbDisplayAllParametersFunctional;
        private System.Windows.Forms.TabPage tpMeters;
        private System.Windows.Forms.DataGridView dgvMeters;
        private System.Windows.Forms.TabPage tpCustomMessages;
        private System.Windows.Forms.DataGridView dgvCustomMessages;
        private System.Windows.Forms.TabPage tpPrinter;
        private System.Windows.Forms.DataGridView dgvPrinter;
        private System.Windows.Forms.TabPage tpDataRecorder;
        private Renritia.ControlLibrary.TabControl tcDataRecorder;
        private System.Windows.Forms.TabPage tpSensors;
        private System.Windows.Forms.DataGridView dgvSensors;
        private System.Windows.Forms.TabPage tpIntervals;
        private System.Windows.Forms.DataGridView dgvIntervals;
        private ControlLibrary.TabStrip tsDataRecorder;
        private ControlLibrary.TabStripButton tsbSensors;
        private ControlLibrary.TabStripButton tsbIntervals;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnWritetoDev;
        private System.Windows.Forms.Button btnIntelliset;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.TableLayoutPanel tlpSetup;
        private System.Windows.Forms.ImageList imageListSetupDetails;
        private System.Windows.Forms.TabPage tpEvents;
        private ControlLibrary.TabStripButton tsbEvents;
        private System.Windows.Forms.DataGridView dgvEvents;
        private System.Windows.Forms.CheckBox chkCustomDisplayMessage;
        private System.Windows.Forms.CheckBox chkWriteProductShieldParameters;
        private System.Windows.Forms.Panel pnlContainer;
        private Renritia.ControlLibrary.TabStripButton tsbResetMaintenanceHourMeters;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvFunctionalElement;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvFunctionalValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvFunctionalLocked;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvMetersUseForAllIntellisets;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvMetersElement;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgvMetersValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvPrinterUseForAllIntellisets;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvPrinterElement;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgvPrinterValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvEventsUseForAllIntellisets;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvEventsElement;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgvEventsValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvSensorsUseForAllIntellisets;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvSensorsElement;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgvSensorsValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvIntervalsUseForAllIntellisets;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvIntervalsElement;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgvIntervalsValue;
        private ControlLibrary.TabStripButton tsbFunctionalOtherSettings;
        private ControlLibrary.TabStripButton tsbACPowerSettings;
        private ControlLibrary.TabStripButton tsbCapacitySettings;
        private ControlLibrary.TabStripButton tsbSensorCalibrationOffsets;
        private System.Windows.Forms.Button btnConvertZenDotSet;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvFunctionalUseForAllIntelliSets;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvCustomMessagesUseForAllIntellisets;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvCustomMessagesElement;
        private System.Windows.Forms.DataGridViewComboBoxColumn dgvCustomMessagesValue;
        private System.Windows.Forms.Label lblCurrentFile;
        private System.Windows.Forms.ContextMenuStrip tempContextMenuStrip;
        private System.Windows.Forms.Label lblMeterTabText;
        private System.Windows.Forms.Label lblResetHourMeterTabText;
        private System.Windows.Forms.ToolTip tlTipEvap;
        private System.Windows.Forms.Button btnAdditionalInfo;
        private ControlLibrary.TabStripButton tsbContSensors;
        private ControlLibrary.TabStripButton tsbRecSensors;
        private System.Windows.Forms.RadioButton rbCurrentConfiguration;
        private ControlLibrary.TabStripButton tsbDisplayAllParametersDataRecorder;
        private System.Windows.Forms.TabPage tpDisplayAllParametersDataRecorder;
        private System.Windows.Forms.DataGridView dgvEventsAndIntervals;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.DataGridView dataGridView3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.DataGridView dataGridView4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.DataGridView dataGridView5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.DataGridView dataGridView6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvEventsAndIntervalsUseForAllIntellisets;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvEventsAndIntervalsElement;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvEventsAndIntervalsValue;
        private System.Windows.Forms.Label lblDealerVersion;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.RadioButton rbPreviousConfiguration;
        private System.Windows.Forms.Button btnBrowseSettingsFile;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvConfigurationUseForAllIntellisets;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvConfigurationIncludeOnCard;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvConfigurationElement;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvConfigurationValue;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;

        // Controls for controller options and location options
        private System.Windows.Forms.Label lbl_Location;

        private System.Windows.Forms.ComboBox cbLocations;
        private System.Windows.Forms.Label lblControlType;
        private System.Windows.Forms.ComboBox cbControllerType;

        /// <summary>
        /// Creates the controls of the screen and lays them out plainly.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlpSetup = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblModelFamily = new System.Windows.Forms.Label();
            this.cbModelFamily = new System.Windows.Forms.ComboBox();
            this.lblModelNumber = new System.Windows.Forms.Label();
            this.cbModelNumber = new System.Windows.Forms.ComboBox();
            this.lbl_Location = new System.Windows.Forms.Label();
            this.cbLocations = new System.Windows.Forms.ComboBox();
            this.lblControlType = new System.Windows.Forms.Label();
            this.cbControllerType = new System.Windows.Forms.ComboBox();
            this.rbDefaultConfiguration = new System.Windows.Forms.RadioButton();
            this.rbCurrentConfiguration = new System.Windows.Forms.RadioButton();
            this.rbPreviousConfiguration = new System.Windows.Forms.RadioButton();
            this.rbCardConfiguration = new System.Windows.Forms.RadioButton();
            this.lblDealerVersion = new System.Windows.Forms.Label();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.lblFileName = new System.Windows.Forms.Label();
            this.txtSettingsFileName = new System.Windows.Forms.TextBox();
            this.btnBrowseSettingsFile = new System.Windows.Forms.Button();
            this.btnAdditionalInfo = new System.Windows.Forms.Button();
            this.lblCurrentFile = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.tcSetupDetails = new Renritia.ControlLibrary.TabControl();
            this.tpConfiguration = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tsConfiguration = new Renritia.ControlLibrary.TabStrip();
            this.tsbSetPointAndRangeLock = new Renritia.ControlLibrary.TabStripButton();
            this.tsbStartStopSetting = new Renritia.ControlLibrary.TabStripButton();
            this.tsbIntellisetAndProductShieldSettings = new Renritia.ControlLibrary.TabStripButton();
            this.tsbEngineSettings = new Renritia.ControlLibrary.TabStripButton();
            this.tsbAlarmSettings = new Renritia.ControlLibrary.TabStripButton();
            this.tsbMeters = new Renritia.ControlLibrary.TabStripButton();
            this.tsbRemoteSensorsAndSwitches = new Renritia.ControlLibrary.TabStripButton();
            this.tsbOtherSettings = new Renritia.ControlLibrary.TabStripButton();
            this.tsbRailSettings = new Renritia.ControlLibrary.TabStripButton();
            this.tsbAutoFreshAirSettings = new Renritia.ControlLibrary.TabStripButton();
            this.tsbACPowerSettings = new Renritia.ControlLibrary.TabStripButton();
            this.tsbCapacitySettings = new Renritia.ControlLibrary.TabStripButton();
            this.tsbSensorCalibrationOffsets = new Renritia.ControlLibrary.TabStripButton();
            this.tsbDisplayAllParameters = new Renritia.ControlLibrary.TabStripButton();
            this.lblMeterTabText = new System.Windows.Forms.Label();
            this.chkWriteProductShieldParameters = new System.Windows.Forms.CheckBox();
            this.dgvConfiguration = new System.Windows.Forms.DataGridView();
            this.dgvConfigurationUseForAllIntellisets = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvConfigurationIncludeOnCard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvConfigurationElement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvConfigurationValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpFunctional = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tsFunctional = new Renritia.ControlLibrary.TabStrip();
            this.tsbEconomySettings = new Renritia.ControlLibrary.TabStripButton();
            this.tsbTemperatureControlSettings = new Renritia.ControlLibrary.TabStripButton();
            this.tsbStartStopSettingsFunctional = new Renritia.ControlLibrary.TabStripButton();
            this.tsbOverrides = new Renritia.ControlLibrary.TabStripButton();
            this.tsbViewingPreferences = new Renritia.ControlLibrary.TabStripButton();
            this.tsbResetMaintenanceHourMeters = new Renritia.ControlLibrary.TabStripButton();
            this.tsbFunctionalOtherSettings = new Renritia.ControlLibrary.TabStripButton();
            this.tsbDisplayAllParametersFunctional = new Renritia.ControlLibrary.TabStripButton();
            this.lblResetHourMeterTabText = new System.Windows.Forms.Label();
            this.dgvFunctional = new System.Windows.Forms.DataGridView();
            this.dgvFunctionalUseForAllIntelliSets = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvFunctionalElement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvFunctionalValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvFunctionalLocked = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpMeters = new System.Windows.Forms.TabPage();
            this.dgvMeters = new System.Windows.Forms.DataGridView();
            this.dgvMetersUseForAllIntellisets = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvMetersElement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvMetersValue = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.tpCustomMessages = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.chkCustomDisplayMessage = new System.Windows.Forms.CheckBox();
            this.dgvCustomMessages = new System.Windows.Forms.DataGridView();
            this.dgvCustomMessagesUseForAllIntellisets = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvCustomMessagesElement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvCustomMessagesValue = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.tpPrinter = new System.Windows.Forms.TabPage();
            this.dgvPrinter = new System.Windows.Forms.DataGridView();
            this.dgvPrinterUseForAllIntellisets = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvPrinterElement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvPrinterValue = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.tpDataRecorder = new System.Windows.Forms.TabPage();
            this.tcDataRecorder = new Renritia.ControlLibrary.TabControl();
            this.tpEvents = new System.Windows.Forms.TabPage();
            this.dgvEvents = new System.Windows.Forms.DataGridView();
            this.dgvEventsUseForAllIntellisets = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvEventsElement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvEventsValue = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.tpSensors = new System.Windows.Forms.TabPage();
            this.dgvSensors = new System.Windows.Forms.DataGridView();
            this.dgvSensorsUseForAllIntellisets = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvSensorsElement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvSensorsValue = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.tpIntervals = new System.Windows.Forms.TabPage();
            this.dgvIntervals = new System.Windows.Forms.DataGridView();
            this.dgvIntervalsUseForAllIntellisets = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvIntervalsElement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvIntervalsValue = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.tpDisplayAllParametersDataRecorder = new System.Windows.Forms.TabPage();
            this.dgvEventsAndIntervals = new System.Windows.Forms.DataGridView();
            this.dgvEventsAndIntervalsUseForAllIntellisets = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvEventsAndIntervalsElement = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvEventsAndIntervalsValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tsDataRecorder = new Renritia.ControlLibrary.TabStrip();
            this.tsbEvents = new Renritia.ControlLibrary.TabStripButton();
            this.tsbSensors = new Renritia.ControlLibrary.TabStripButton();
            this.tsbContSensors = new Renritia.ControlLibrary.TabStripButton();
            this.tsbRecSensors = new Renritia.ControlLibrary.TabStripButton();
            this.tsbIntervals = new Renritia.ControlLibrary.TabStripButton();
            this.tsbDisplayAllParametersDataRecorder = new Renritia.ControlLibrary.TabStripButton();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.btnWritetoDev = new System.Windows.Forms.Button();
            this.btnConvertZenDotSet = new System.Windows.Forms.Button();
            this.btnIntelliset = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.imageListSetupDetails = new System.Windows.Forms.ImageList(this.components);
            this.tempContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tlTipEvap = new System.Windows.Forms.ToolTip(this.components);
            this.tlpSetup.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.pnlContainer.SuspendLayout();
            this.tcSetupDetails.SuspendLayout();
            this.tpConfiguration.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tsConfiguration.SuspendLayout();
            this.tpFunctional.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tsFunctional.SuspendLayout();
            this.tpMeters.SuspendLayout();
            this.tpCustomMessages.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tpPrinter.SuspendLayout();
            this.tpDataRecorder.SuspendLayout();
            this.tcDataRecorder.SuspendLayout();
            this.tpEvents.SuspendLayout();
            this.tpSensors.SuspendLayout();
            this.tpIntervals.SuspendLayout();
            this.tpDisplayAllParametersDataRecorder.SuspendLayout();
            this.tsDataRecorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfiguration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFunctional)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMeters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomMessages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrinter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSensors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIntervals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEventsAndIntervals)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpSetup
            // 
            this.tlpSetup.ColumnCount = 1;
            this.tlpSetup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSetup.Name = "tlpSetup";
            this.tlpSetup.RowCount = 3;
            this.tlpSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSetup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpSetup.Controls.Add(this.groupBox1, 0, 0);
            this.tlpSetup.Controls.Add(this.groupBox3, 0, 1);
            this.tlpSetup.Controls.Add(this.tableLayoutPanel4, 0, 2);
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSize = true;
            this.groupBox1.Controls.Add(this.lblDealerVersion);
            this.groupBox1.Controls.Add(this.tableLayoutPanel5);
            this.groupBox1.Controls.Add(this.tableLayoutPanel3);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 4;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.Controls.Add(this.lblModelFamily, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.cbModelFamily, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblModelNumber, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.cbModelNumber, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.lbl_Location, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.cbLocations, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblControlType, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.cbControllerType, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this.rbDefaultConfiguration, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.rbCurrentConfiguration, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.rbPreviousConfiguration, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.rbCardConfiguration, 3, 2);
            // 
            // lblModelFamily
            // 
            this.lblModelFamily.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblModelFamily.AutoSize = true;
            this.lblModelFamily.Name = "lblModelFamily";
            this.lblModelFamily.Text = "Model Family";
            // 
            // cbModelFamily
            // 
            this.cbModelFamily.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbModelFamily.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModelFamily.FormattingEnabled = true;
            this.cbModelFamily.Name = "cbModelFamily";
            this.cbModelFamily.SelectedIndexChanged += new System.EventHandler(this.OnModelFamilyComboBoxSelectedIndexChanged);
            // 
            // lblModelNumber
            // 
            this.lblModelNumber.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblModelNumber.AutoSize = true;
            this.lblModelNumber.Name = "lblModelNumber";
            this.lblModelNumber.Text = "Model Number";
            // 
            // cbModelNumber
            // 
            this.cbModelNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbModelNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModelNumber.FormattingEnabled = true;
            this.cbModelNumber.Name = "cbModelNumber";
            this.cbModelNumber.SelectedIndexChanged += new System.EventHandler(this.cbModelNumber_SelectedIndexChanged);
            // 
            // lbl_Location
            // 
            this.lbl_Location.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_Location.AutoSize = true;
            this.lbl_Location.Name = "lbl_Location";
            this.lbl_Location.Text = "Region";
            // 
            // cbLocations
            // 
            this.cbLocations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbLocations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLocations.FormattingEnabled = true;
            this.cbLocations.Name = "cbLocations";
            this.cbLocations.SelectedIndexChanged += new System.EventHandler(this.OnLocationTypeChangedUpdated);
            // 
            // lblControlType
            // 
            this.lblControlType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblControlType.AutoSize = true;
            this.lblControlType.Name = "lblControlType";
            this.lblControlType.Text = "Control Type";
            // 
            // cbControllerType
            // 
            this.cbControllerType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbControllerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbControllerType.FormattingEnabled = true;
            this.cbControllerType.Name = "cbControllerType";
            this.cbControllerType.SelectedIndexChanged += new System.EventHandler(this.OnControlTypeChangedUpdated);
            // 
            // rbDefaultConfiguration
            // 
            this.rbDefaultConfiguration.AutoSize = true;
            this.rbDefaultConfiguration.Name = "rbDefaultConfiguration";
            this.rbDefaultConfiguration.Text = "Default Configuration";
            this.rbDefaultConfiguration.UseVisualStyleBackColor = true;
            this.rbDefaultConfiguration.CheckedChanged += new System.EventHandler(this.rbDefaultConfiguration_CheckedChanged);
            // 
            // rbCurrentConfiguration
            // 
            this.rbCurrentConfiguration.AutoSize = true;
            this.rbCurrentConfiguration.Name = "rbCurrentConfiguration";
            this.rbCurrentConfiguration.Text = "Current Configuration";
            this.rbCurrentConfiguration.UseVisualStyleBackColor = true;
            this.rbCurrentConfiguration.CheckedChanged += new System.EventHandler(this.rbCurrentConfiguration_CheckedChanged);
            // 
            // rbPreviousConfiguration
            // 
            this.rbPreviousConfiguration.AutoSize = true;
            this.rbPreviousConfiguration.Name = "rbPreviousConfiguration";
            this.rbPreviousConfiguration.Text = "Previous Configuration";
            this.rbPreviousConfiguration.UseVisualStyleBackColor = true;
            this.rbPreviousConfiguration.CheckedChanged += new System.EventHandler(this.rbPreviousConfiguration_CheckedChanged);
            // 
            // rbCardConfiguration
            // 
            this.rbCardConfiguration.AutoSize = true;
            this.rbCardConfiguration.Name = "rbCardConfiguration";
            this.rbCardConfiguration.Text = "Card Configuration";
            this.rbCardConfiguration.UseVisualStyleBackColor = true;
            this.rbCardConfiguration.CheckedChanged += new System.EventHandler(this.rbCardConfiguration_CheckedChanged);
            // 
            // lblDealerVersion
            // 
            this.lblDealerVersion.AutoSize = true;
            this.lblDealerVersion.Name = "lblDealerVersion";
            this.lblDealerVersion.Text = "Dealer Version";
            this.lblDealerVersion.Visible = false;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.ColumnCount = 4;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.Controls.Add(this.lblFileName, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.txtSettingsFileName, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.btnBrowseSettingsFile, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.btnAdditionalInfo, 3, 0);
            this.tableLayoutPanel5.Controls.Add(this.lblCurrentFile, 0, 1);
            this.tableLayoutPanel5.SetColumnSpan(this.lblCurrentFile, 4);
            // 
            // lblFileName
            // 
            this.lblFileName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFileName.AutoSize = true;
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Text = "File Name";
            // 
            // txtSettingsFileName
            // 
            this.txtSettingsFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSettingsFileName.Name = "txtSettingsFileName";
            this.txtSettingsFileName.Validating += new System.ComponentModel.CancelEventHandler(this.txtSettingsFileName_Validating);
            // 
            // btnBrowseSettingsFile
            // 
            this.btnBrowseSettingsFile.AutoSize = true;
            this.btnBrowseSettingsFile.Name = "btnBrowseSettingsFile";
            this.btnBrowseSettingsFile.Text = "Open";
            this.btnBrowseSettingsFile.UseVisualStyleBackColor = true;
            this.btnBrowseSettingsFile.Click += new System.EventHandler(this.OnBrowseSettingsFileButtonClick);
            // 
            // btnAdditionalInfo
            // 
            this.btnAdditionalInfo.AutoSize = true;
            this.btnAdditionalInfo.Name = "btnAdditionalInfo";
            this.btnAdditionalInfo.Text = "?";
            this.btnAdditionalInfo.UseVisualStyleBackColor = true;
            this.btnAdditionalInfo.Click += new System.EventHandler(this.AdditionalInfoButtonClick);
            this.btnAdditionalInfo.Visible = false;
            // 
            // lblCurrentFile
            // 
            this.lblCurrentFile.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCurrentFile.AutoSize = true;
            this.lblCurrentFile.Name = "lblCurrentFile";
            this.lblCurrentFile.Text = "";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pnlContainer);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // pnlContainer
            // 
            this.pnlContainer.Controls.Add(this.tcSetupDetails);
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Name = "pnlContainer";
            // 
            // tcSetupDetails
            // 
            this.tcSetupDetails.Controls.Add(this.tpConfiguration);
            this.tcSetupDetails.Controls.Add(this.tpFunctional);
            this.tcSetupDetails.Controls.Add(this.tpMeters);
            this.tcSetupDetails.Controls.Add(this.tpCustomMessages);
            this.tcSetupDetails.Controls.Add(this.tpPrinter);
            this.tcSetupDetails.Controls.Add(this.tpDataRecorder);
            this.tcSetupDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcSetupDetails.ImageList = this.imageListSetupDetails;
            this.tcSetupDetails.Name = "tcSetupDetails";
            this.tcSetupDetails.SelectedIndex = 0;
            this.tcSetupDetails.Selected += new System.Windows.Forms.TabControlEventHandler(this.OnSetupDetailsTabControlSelected);
            this.tcSetupDetails.SelectedIndexChanged += new System.EventHandler(this.tcSetupDetails_SelectedIndexChanged);
            // 
            // tpConfiguration
            // 
            this.tpConfiguration.Name = "tpConfiguration";
            this.tpConfiguration.Padding = new System.Windows.Forms.Padding(3);
            this.tpConfiguration.Text = "Configuration";
            this.tpConfiguration.UseVisualStyleBackColor = true;
            this.tpConfiguration.Controls.Add(this.tableLayoutPanel1);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tsConfiguration, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMeterTabText, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkWriteProductShieldParameters, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.dgvConfiguration, 0, 3);
            // 
            // tsConfiguration
            // 
            this.tsConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsConfiguration.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsConfiguration.Name = "tsConfiguration";
            this.tsConfiguration.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSetPointAndRangeLock,
            this.tsbStartStopSetting,
            this.tsbIntellisetAndProductShieldSettings,
            this.tsbEngineSettings,
            this.tsbAlarmSettings,
            this.tsbMeters,
            this.tsbRemoteSensorsAndSwitches,
            this.tsbOtherSettings,
            this.tsbRailSettings,
            this.tsbAutoFreshAirSettings,
            this.tsbACPowerSettings,
            this.tsbCapacitySettings,
            this.tsbSensorCalibrationOffsets,
            this.tsbDisplayAllParameters});
            this.tsConfiguration.Click += new System.EventHandler(this.OnConfigurationTabStripClick);
            // 
            // tsbSetPointAndRangeLock
            // 
            this.tsbSetPointAndRangeLock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbSetPointAndRangeLock.Name = "tsbSetPointAndRangeLock";
            this.tsbSetPointAndRangeLock.Text = "Setpoint and Range Lock";
            this.tsbSetPointAndRangeLock.Click += new System.EventHandler(this.tsbConfiguration_Click);
            // 
            // tsbStartStopSetting
            // 
            this.tsbStartStopSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbStartStopSetting.Name = "tsbStartStopSetting";
            this.tsbStartStopSetting.Text = "Start/Stop Settings";
            this.tsbStartStopSetting.Click += new System.EventHandler(this.tsbConfiguration_Click);
            // 
            // tsbIntellisetAndProductShieldSettings
            // 
            this.tsbIntellisetAndProductShieldSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbIntellisetAndProductShieldSettings.Name = "tsbIntellisetAndProductShieldSettings";
            this.tsbIntellisetAndProductShieldSettings.Text = "IntelliSet and ProductShield Settings";
            this.tsbIntellisetAndProductShieldSettings.Click += new System.EventHandler(this.tsbConfiguration_Click);
            // 
            // tsbEngineSettings
            // 
            this.tsbEngineSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbEngineSettings.Name = "tsbEngineSettings";
            this.tsbEngineSettings.Text = "Engine Settings";
            this.tsbEngineSettings.Click += new System.EventHandler(this.tsbConfiguration_Click);
            // 
            // tsbAlarmSettings
            // 
            this.tsbAlarmSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbAlarmSettings.Name = "tsbAlarmSettings";
            this.tsbAlarmSettings.Text = "Alarm Settings";
            this.tsbAlarmSettings.Click += new System.EventHandler(this.tsbConfiguration_Click);
            // 
            // tsbMeters
            // 
            this.tsbMeters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbMeters.Name = "tsbMeters";
            this.tsbMeters.Text = "Meters";
            this.tsbMeters.Click += new System.EventHandler(this.tsbConfiguration_Click);
            // 
            // tsbRemoteSensorsAndSwitches
            // 
            this.tsbRemoteSensorsAndSwitches.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbRemoteSensorsAndSwitches.Name = "tsbRemoteSensorsAndSwitches";
            this.tsbRemoteSensorsAndSwitches.Text = "Remote Sensors and Switches";
            this.tsbRemoteSensorsAndSwitches.Click += new System.EventHandler(this.tsbConfiguration_Click);
            // 
            // tsbOtherSettings
            // 
            this.tsbOtherSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbOtherSettings.Name = "tsbOtherSettings";
            this.tsbOtherSettings.Text = "Other Settings";
            this.tsbOtherSettings.Click += new System.EventHandler(this.tsbConfiguration_Click);
            // 
            // tsbRailSettings
            // 
            this.tsbRailSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbRailSettings.Name = "tsbRailSettings";
            this.tsbRailSettings.Text = "Rail Settings";
            this.tsbRailSettings.Click += new System.EventHandler(this.tsbConfiguration_Click);
            // 
            // tsbAutoFreshAirSettings
            // 
            this.tsbAutoFreshAirSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbAutoFreshAirSettings.Name = "tsbAutoFreshAirSettings";
            this.tsbAutoFreshAirSettings.Text = "Auto Fresh Air Settings";
            this.tsbAutoFreshAirSettings.Click += new System.EventHandler(this.tsbConfiguration_Click);
            // 
            // tsbACPowerSettings
            // 
            this.tsbACPowerSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbACPowerSettings.Name = "tsbACPowerSettings";
            this.tsbACPowerSettings.Text = "AC Power Settings";
            this.tsbACPowerSettings.Click += new System.EventHandler(this.tsbConfiguration_Click);
            // 
            // tsbCapacitySettings
            // 
            this.tsbCapacitySettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbCapacitySettings.Name = "tsbCapacitySettings";
            this.tsbCapacitySettings.Text = "Capacity Settings";
            this.tsbCapacitySettings.Click += new System.EventHandler(this.tsbConfiguration_Click);
            // 
            // tsbSensorCalibrationOffsets
            // 
            this.tsbSensorCalibrationOffsets.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbSensorCalibrationOffsets.Name = "tsbSensorCalibrationOffsets";
            this.tsbSensorCalibrationOffsets.Text = "Sensor Calibration Offsets";
            this.tsbSensorCalibrationOffsets.Click += new System.EventHandler(this.tsbConfiguration_Click);
            // 
            // tsbDisplayAllParameters
            // 
            this.tsbDisplayAllParameters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbDisplayAllParameters.Name = "tsbDisplayAllParameters";
            this.tsbDisplayAllParameters.Text = "Display All Parameters";
            this.tsbDisplayAllParameters.Click += new System.EventHandler(this.tsbDisplayAllParameters_Click);
            // 
            // lblMeterTabText
            // 
            this.lblMeterTabText.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMeterTabText.AutoSize = true;
            this.lblMeterTabText.Name = "lblMeterTabText";
            this.lblMeterTabText.Text = "";
            this.lblMeterTabText.Visible = false;
            // 
            // chkWriteProductShieldParameters
            // 
            this.chkWriteProductShieldParameters.AutoSize = true;
            this.chkWriteProductShieldParameters.Name = "chkWriteProductShieldParameters";
            this.chkWriteProductShieldParameters.Text = "Write ProductShield Parameters";
            this.chkWriteProductShieldParameters.UseVisualStyleBackColor = true;
            // 
            // dgvConfiguration
            // 
            this.dgvConfiguration.AllowUserToAddRows = false;
            this.dgvConfiguration.AllowUserToDeleteRows = false;
            this.dgvConfiguration.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvConfiguration.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvConfiguration.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConfiguration.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvConfigurationUseForAllIntellisets,
            this.dgvConfigurationIncludeOnCard,
            this.dgvConfigurationElement,
            this.dgvConfigurationValue});
            this.dgvConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvConfiguration.MultiSelect = false;
            this.dgvConfiguration.Name = "dgvConfiguration";
            this.dgvConfiguration.RowHeadersVisible = false;
            this.dgvConfiguration.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvConfiguration.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellEnter);
            this.dgvConfiguration.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValidated);
            this.dgvConfiguration.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgv_CellValidating);
            this.dgvConfiguration.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValueChanged);
            this.dgvConfiguration.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgv_CurrentCellDirtyStateChanged);
            this.dgvConfiguration.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgv_DataError);
            this.dgvConfiguration.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgv_EditingControlShowing);
            this.dgvConfiguration.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvConfiguration_CellClick);
            this.dgvConfiguration.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvConfiguration_CellMouseUp);
            // 
            // dgvConfigurationUseForAllIntellisets
            // 
            this.dgvConfigurationUseForAllIntellisets.HeaderText = "Use For All IntelliSets";
            this.dgvConfigurationUseForAllIntellisets.Name = "dgvConfigurationUseForAllIntellisets";
            this.dgvConfigurationUseForAllIntellisets.FillWeight = 30F;
            this.dgvConfigurationUseForAllIntellisets.Visible = false;
            this.dgvConfigurationUseForAllIntellisets.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvConfigurationIncludeOnCard
            // 
            this.dgvConfigurationIncludeOnCard.HeaderText = "Include On Card";
            this.dgvConfigurationIncludeOnCard.Name = "dgvConfigurationIncludeOnCard";
            this.dgvConfigurationIncludeOnCard.FillWeight = 30F;
            this.dgvConfigurationIncludeOnCard.Visible = false;
            this.dgvConfigurationIncludeOnCard.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvConfigurationElement
            // 
            this.dgvConfigurationElement.HeaderText = "Parameter";
            this.dgvConfigurationElement.Name = "dgvConfigurationElement";
            this.dgvConfigurationElement.ReadOnly = true;
            this.dgvConfigurationElement.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvConfigurationValue
            // 
            this.dgvConfigurationValue.HeaderText = "Value";
            this.dgvConfigurationValue.Name = "dgvConfigurationValue";
            this.dgvConfigurationValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tpFunctional
            // 
            this.tpFunctional.Name = "tpFunctional";
            this.tpFunctional.Padding = new System.Windows.Forms.Padding(3);
            this.tpFunctional.Text = "Functional";
            this.tpFunctional.UseVisualStyleBackColor = true;
            this.tpFunctional.Controls.Add(this.tableLayoutPanel2);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.tsFunctional, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblResetHourMeterTabText, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.dgvFunctional, 0, 2);
            // 
            // tsFunctional
            // 
            this.tsFunctional.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsFunctional.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsFunctional.Name = "tsFunctional";
            this.tsFunctional.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbEconomySettings,
            this.tsbTemperatureControlSettings,
            this.tsbStartStopSettingsFunctional,
            this.tsbOverrides,
            this.tsbViewingPreferences,
            this.tsbResetMaintenanceHourMeters,
            this.tsbFunctionalOtherSettings,
            this.tsbDisplayAllParametersFunctional});
            // 
            // tsbEconomySettings
            // 
            this.tsbEconomySettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbEconomySettings.Name = "tsbEconomySettings";
            this.tsbEconomySettings.Text = "Economy Settings";
            this.tsbEconomySettings.Click += new System.EventHandler(this.tsbFunctional_Click);
            // 
            // tsbTemperatureControlSettings
            // 
            this.tsbTemperatureControlSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbTemperatureControlSettings.Name = "tsbTemperatureControlSettings";
            this.tsbTemperatureControlSettings.Text = "Temperature Control Settings";
            this.tsbTemperatureControlSettings.Click += new System.EventHandler(this.tsbFunctional_Click);
            // 
            // tsbStartStopSettingsFunctional
            // 
            this.tsbStartStopSettingsFunctional.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbStartStopSettingsFunctional.Name = "tsbStartStopSettingsFunctional";
            this.tsbStartStopSettingsFunctional.Text = "Start/Stop Settings";
            this.tsbStartStopSettingsFunctional.Click += new System.EventHandler(this.tsbFunctional_Click);
            // 
            // tsbOverrides
            // 
            this.tsbOverrides.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbOverrides.Name = "tsbOverrides";
            this.tsbOverrides.Text = "Overrides";
            this.tsbOverrides.Click += new System.EventHandler(this.tsbFunctional_Click);
            // 
            // tsbViewingPreferences
            // 
            this.tsbViewingPreferences.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbViewingPreferences.Name = "tsbViewingPreferences";
            this.tsbViewingPreferences.Text = "Viewing Preferences";
            this.tsbViewingPreferences.Click += new System.EventHandler(this.tsbFunctional_Click);
            // 
            // tsbResetMaintenanceHourMeters
            // 
            this.tsbResetMaintenanceHourMeters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbResetMaintenanceHourMeters.Name = "tsbResetMaintenanceHourMeters";
            this.tsbResetMaintenanceHourMeters.Text = "Reset Maintenance Hour Meters";
            this.tsbResetMaintenanceHourMeters.Click += new System.EventHandler(this.tsbFunctional_Click);
            // 
            // tsbFunctionalOtherSettings
            // 
            this.tsbFunctionalOtherSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbFunctionalOtherSettings.Name = "tsbFunctionalOtherSettings";
            this.tsbFunctionalOtherSettings.Text = "Other Settings";
            this.tsbFunctionalOtherSettings.Click += new System.EventHandler(this.tsbFunctional_Click);
            // 
            // tsbDisplayAllParametersFunctional
            // 
            this.tsbDisplayAllParametersFunctional.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbDisplayAllParametersFunctional.Name = "tsbDisplayAllParametersFunctional";
            this.tsbDisplayAllParametersFunctional.Text = "Display All Parameters";
            this.tsbDisplayAllParametersFunctional.Click += new System.EventHandler(this.tsbDisplayAllParametersFunctional_Click);
            // 
            // lblResetHourMeterTabText
            // 
            this.lblResetHourMeterTabText.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblResetHourMeterTabText.AutoSize = true;
            this.lblResetHourMeterTabText.Name = "lblResetHourMeterTabText";
            this.lblResetHourMeterTabText.Text = "";
            this.lblResetHourMeterTabText.Visible = false;
            // 
            // dgvFunctional
            // 
            this.dgvFunctional.AllowUserToAddRows = false;
            this.dgvFunctional.AllowUserToDeleteRows = false;
            this.dgvFunctional.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvFunctional.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvFunctional.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFunctional.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvFunctionalUseForAllIntelliSets,
            this.dgvFunctionalElement,
            this.dgvFunctionalValue,
            this.dgvFunctionalLocked});
            this.dgvFunctional.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFunctional.MultiSelect = false;
            this.dgvFunctional.Name = "dgvFunctional";
            this.dgvFunctional.RowHeadersVisible = false;
            this.dgvFunctional.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvFunctional.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellEnter);
            this.dgvFunctional.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValidated);
            this.dgvFunctional.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgv_CellValidating);
            this.dgvFunctional.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValueChanged);
            this.dgvFunctional.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgv_CurrentCellDirtyStateChanged);
            this.dgvFunctional.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgv_DataError);
            this.dgvFunctional.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgv_EditingControlShowing);
            this.dgvFunctional.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvFunctional_CellMouseUp);
            // 
            // dgvFunctionalUseForAllIntelliSets
            // 
            this.dgvFunctionalUseForAllIntelliSets.HeaderText = "Use For All IntelliSets";
            this.dgvFunctionalUseForAllIntelliSets.Name = "dgvFunctionalUseForAllIntellisets";
            this.dgvFunctionalUseForAllIntelliSets.FillWeight = 30F;
            this.dgvFunctionalUseForAllIntelliSets.Visible = false;
            this.dgvFunctionalUseForAllIntelliSets.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvFunctionalElement
            // 
            this.dgvFunctionalElement.HeaderText = "Parameter";
            this.dgvFunctionalElement.Name = "dgvFunctionalElement";
            this.dgvFunctionalElement.ReadOnly = true;
            this.dgvFunctionalElement.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvFunctionalValue
            // 
            this.dgvFunctionalValue.HeaderText = "Value";
            this.dgvFunctionalValue.Name = "dgvFunctionalValue";
            this.dgvFunctionalValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvFunctionalLocked
            // 
            this.dgvFunctionalLocked.HeaderText = "Locked";
            this.dgvFunctionalLocked.Name = "dgvFunctionalLocked";
            this.dgvFunctionalLocked.FillWeight = 30F;
            this.dgvFunctionalLocked.Visible = false;
            this.dgvFunctionalLocked.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tpMeters
            // 
            this.tpMeters.Name = "tpMeters";
            this.tpMeters.Padding = new System.Windows.Forms.Padding(3);
            this.tpMeters.Text = "Meters";
            this.tpMeters.UseVisualStyleBackColor = true;
            this.tpMeters.Controls.Add(this.dgvMeters);
            // 
            // dgvMeters
            // 
            this.dgvMeters.AllowUserToAddRows = false;
            this.dgvMeters.AllowUserToDeleteRows = false;
            this.dgvMeters.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvMeters.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvMeters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMeters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvMetersUseForAllIntellisets,
            this.dgvMetersElement,
            this.dgvMetersValue});
            this.dgvMeters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMeters.MultiSelect = false;
            this.dgvMeters.Name = "dgvMeters";
            this.dgvMeters.RowHeadersVisible = false;
            this.dgvMeters.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvMeters.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellEnter);
            this.dgvMeters.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValidated);
            this.dgvMeters.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgv_CellValidating);
            this.dgvMeters.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValueChanged);
            this.dgvMeters.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgv_CurrentCellDirtyStateChanged);
            this.dgvMeters.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgv_DataError);
            this.dgvMeters.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgv_EditingControlShowing);
            // 
            // dgvMetersUseForAllIntellisets
            // 
            this.dgvMetersUseForAllIntellisets.HeaderText = "Use For All IntelliSets";
            this.dgvMetersUseForAllIntellisets.Name = "dgvMetersUseForAllIntellisets";
            this.dgvMetersUseForAllIntellisets.FillWeight = 30F;
            this.dgvMetersUseForAllIntellisets.Visible = false;
            this.dgvMetersUseForAllIntellisets.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvMetersElement
            // 
            this.dgvMetersElement.HeaderText = "Parameter";
            this.dgvMetersElement.Name = "dgvMetersElement";
            this.dgvMetersElement.ReadOnly = true;
            this.dgvMetersElement.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvMetersValue
            // 
            this.dgvMetersValue.HeaderText = "Value";
            this.dgvMetersValue.Name = "dgvMetersValue";
            this.dgvMetersValue.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.dgvMetersValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tpCustomMessages
            // 
            this.tpCustomMessages.Name = "tpCustomMessages";
            this.tpCustomMessages.Padding = new System.Windows.Forms.Padding(3);
            this.tpCustomMessages.Text = "Custom Messages";
            this.tpCustomMessages.UseVisualStyleBackColor = true;
            this.tpCustomMessages.Controls.Add(this.tableLayoutPanel6);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.chkCustomDisplayMessage, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.dgvCustomMessages, 0, 1);
            // 
            // chkCustomDisplayMessage
            // 
            this.chkCustomDisplayMessage.AutoSize = true;
            this.chkCustomDisplayMessage.Name = "chkCustomDisplayMessage";
            this.chkCustomDisplayMessage.Text = "Custom Display Message";
            this.chkCustomDisplayMessage.UseVisualStyleBackColor = true;
            // 
            // dgvCustomMessages
            // 
            this.dgvCustomMessages.AllowUserToAddRows = false;
            this.dgvCustomMessages.AllowUserToDeleteRows = false;
            this.dgvCustomMessages.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCustomMessages.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvCustomMessages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCustomMessages.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvCustomMessagesUseForAllIntellisets,
            this.dgvCustomMessagesElement,
            this.dgvCustomMessagesValue});
            this.dgvCustomMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCustomMessages.MultiSelect = false;
            this.dgvCustomMessages.Name = "dgvCustomMessages";
            this.dgvCustomMessages.RowHeadersVisible = false;
            this.dgvCustomMessages.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvCustomMessages.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellEnter);
            this.dgvCustomMessages.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValidated);
            this.dgvCustomMessages.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgv_CellValidating);
            this.dgvCustomMessages.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValueChanged);
            this.dgvCustomMessages.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgv_CurrentCellDirtyStateChanged);
            this.dgvCustomMessages.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgv_DataError);
            this.dgvCustomMessages.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgv_EditingControlShowing);
            // 
            // dgvCustomMessagesUseForAllIntellisets
            // 
            this.dgvCustomMessagesUseForAllIntellisets.HeaderText = "Use For All IntelliSets";
            this.dgvCustomMessagesUseForAllIntellisets.Name = "dgvCustomMessagesUseForAllIntellisets";
            this.dgvCustomMessagesUseForAllIntellisets.FillWeight = 30F;
            this.dgvCustomMessagesUseForAllIntellisets.Visible = false;
            this.dgvCustomMessagesUseForAllIntellisets.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvCustomMessagesElement
            // 
            this.dgvCustomMessagesElement.HeaderText = "Parameter";
            this.dgvCustomMessagesElement.Name = "dgvCustomMessagesElement";
            this.dgvCustomMessagesElement.ReadOnly = true;
            this.dgvCustomMessagesElement.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvCustomMessagesValue
            // 
            this.dgvCustomMessagesValue.HeaderText = "Value";
            this.dgvCustomMessagesValue.Name = "dgvCustomMessagesValue";
            this.dgvCustomMessagesValue.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.dgvCustomMessagesValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tpPrinter
            // 
            this.tpPrinter.Name = "tpPrinter";
            this.tpPrinter.Padding = new System.Windows.Forms.Padding(3);
            this.tpPrinter.Text = "Printer";
            this.tpPrinter.UseVisualStyleBackColor = true;
            this.tpPrinter.Controls.Add(this.dgvPrinter);
            // 
            // dgvPrinter
            // 
            this.dgvPrinter.AllowUserToAddRows = false;
            this.dgvPrinter.AllowUserToDeleteRows = false;
            this.dgvPrinter.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPrinter.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvPrinter.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrinter.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvPrinterUseForAllIntellisets,
            this.dgvPrinterElement,
            this.dgvPrinterValue});
            this.dgvPrinter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPrinter.MultiSelect = false;
            this.dgvPrinter.Name = "dgvPrinter";
            this.dgvPrinter.RowHeadersVisible = false;
            this.dgvPrinter.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvPrinter.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellEnter);
            this.dgvPrinter.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValidated);
            this.dgvPrinter.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgv_CellValidating);
            this.dgvPrinter.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValueChanged);
            this.dgvPrinter.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgv_CurrentCellDirtyStateChanged);
            this.dgvPrinter.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgv_DataError);
            this.dgvPrinter.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgv_EditingControlShowing);
            // 
            // dgvPrinterUseForAllIntellisets
            // 
            this.dgvPrinterUseForAllIntellisets.HeaderText = "Use For All IntelliSets";
            this.dgvPrinterUseForAllIntellisets.Name = "dgvPrinterUseForAllIntellisets";
            this.dgvPrinterUseForAllIntellisets.FillWeight = 30F;
            this.dgvPrinterUseForAllIntellisets.Visible = false;
            this.dgvPrinterUseForAllIntellisets.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvPrinterElement
            // 
            this.dgvPrinterElement.HeaderText = "Parameter";
            this.dgvPrinterElement.Name = "dgvPrinterElement";
            this.dgvPrinterElement.ReadOnly = true;
            this.dgvPrinterElement.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvPrinterValue
            // 
            this.dgvPrinterValue.HeaderText = "Value";
            this.dgvPrinterValue.Name = "dgvPrinterValue";
            this.dgvPrinterValue.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.dgvPrinterValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tpDataRecorder
            // 
            this.tpDataRecorder.Name = "tpDataRecorder";
            this.tpDataRecorder.Padding = new System.Windows.Forms.Padding(3);
            this.tpDataRecorder.Text = "Data Recorder";
            this.tpDataRecorder.UseVisualStyleBackColor = true;
            this.tpDataRecorder.Controls.Add(this.tcDataRecorder);
            this.tpDataRecorder.Controls.Add(this.tsDataRecorder);
            // 
            // tcDataRecorder
            // 
            this.tcDataRecorder.Controls.Add(this.tpEvents);
            this.tcDataRecorder.Controls.Add(this.tpSensors);
            this.tcDataRecorder.Controls.Add(this.tpIntervals);
            this.tcDataRecorder.Controls.Add(this.tpDisplayAllParametersDataRecorder);
            this.tcDataRecorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcDataRecorder.Name = "tcDataRecorder";
            this.tcDataRecorder.SelectedIndex = 0;
            // 
            // tpEvents
            // 
            this.tpEvents.Name = "tpEvents";
            this.tpEvents.Padding = new System.Windows.Forms.Padding(3);
            this.tpEvents.Text = "Events";
            this.tpEvents.UseVisualStyleBackColor = true;
            this.tpEvents.Controls.Add(this.dgvEvents);
            // 
            // dgvEvents
            // 
            this.dgvEvents.AllowUserToAddRows = false;
            this.dgvEvents.AllowUserToDeleteRows = false;
            this.dgvEvents.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvEvents.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvEvents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEvents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvEventsUseForAllIntellisets,
            this.dgvEventsElement,
            this.dgvEventsValue});
            this.dgvEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvEvents.MultiSelect = false;
            this.dgvEvents.Name = "dgvEvents";
            this.dgvEvents.RowHeadersVisible = false;
            this.dgvEvents.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvEvents.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellEnter);
            this.dgvEvents.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValidated);
            this.dgvEvents.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgv_CellValidating);
            this.dgvEvents.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValueChanged);
            this.dgvEvents.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgv_CurrentCellDirtyStateChanged);
            this.dgvEvents.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgv_DataError);
            this.dgvEvents.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgv_EditingControlShowing);
            this.dgvEvents.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEvents_CellContentClick);
            // 
            // dgvEventsUseForAllIntellisets
            // 
            this.dgvEventsUseForAllIntellisets.HeaderText = "Use For All IntelliSets";
            this.dgvEventsUseForAllIntellisets.Name = "dgvEventsUseForAllIntellisets";
            this.dgvEventsUseForAllIntellisets.FillWeight = 30F;
            this.dgvEventsUseForAllIntellisets.Visible = false;
            this.dgvEventsUseForAllIntellisets.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvEventsElement
            // 
            this.dgvEventsElement.HeaderText = "Parameter";
            this.dgvEventsElement.Name = "dgvEventsElement";
            this.dgvEventsElement.ReadOnly = true;
            this.dgvEventsElement.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvEventsValue
            // 
            this.dgvEventsValue.HeaderText = "Value";
            this.dgvEventsValue.Name = "dgvEventsValue";
            this.dgvEventsValue.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.dgvEventsValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tpSensors
            // 
            this.tpSensors.Name = "tpSensors";
            this.tpSensors.Padding = new System.Windows.Forms.Padding(3);
            this.tpSensors.Text = "Sensors";
            this.tpSensors.UseVisualStyleBackColor = true;
            this.tpSensors.Controls.Add(this.dgvSensors);
            // 
            // dgvSensors
            // 
            this.dgvSensors.AllowUserToAddRows = false;
            this.dgvSensors.AllowUserToDeleteRows = false;
            this.dgvSensors.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSensors.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvSensors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSensors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvSensorsUseForAllIntellisets,
            this.dgvSensorsElement,
            this.dgvSensorsValue});
            this.dgvSensors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSensors.MultiSelect = false;
            this.dgvSensors.Name = "dgvSensors";
            this.dgvSensors.RowHeadersVisible = false;
            this.dgvSensors.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvSensors.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellEnter);
            this.dgvSensors.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValidated);
            this.dgvSensors.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgv_CellValidating);
            this.dgvSensors.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValueChanged);
            this.dgvSensors.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgv_CurrentCellDirtyStateChanged);
            this.dgvSensors.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgv_DataError);
            this.dgvSensors.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgv_EditingControlShowing);
            // 
            // dgvSensorsUseForAllIntellisets
            // 
            this.dgvSensorsUseForAllIntellisets.HeaderText = "Use For All IntelliSets";
            this.dgvSensorsUseForAllIntellisets.Name = "dgvSensorsUseForAllIntellisets";
            this.dgvSensorsUseForAllIntellisets.FillWeight = 30F;
            this.dgvSensorsUseForAllIntellisets.Visible = false;
            this.dgvSensorsUseForAllIntellisets.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvSensorsElement
            // 
            this.dgvSensorsElement.HeaderText = "Parameter";
            this.dgvSensorsElement.Name = "dgvSensorsElement";
            this.dgvSensorsElement.ReadOnly = true;
            this.dgvSensorsElement.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvSensorsValue
            // 
            this.dgvSensorsValue.HeaderText = "Value";
            this.dgvSensorsValue.Name = "dgvSensorsValue";
            this.dgvSensorsValue.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.dgvSensorsValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tpIntervals
            // 
            this.tpIntervals.Name = "tpIntervals";
            this.tpIntervals.Padding = new System.Windows.Forms.Padding(3);
            this.tpIntervals.Text = "Intervals";
            this.tpIntervals.UseVisualStyleBackColor = true;
            this.tpIntervals.Controls.Add(this.dgvIntervals);
            // 
            // dgvIntervals
            // 
            this.dgvIntervals.AllowUserToAddRows = false;
            this.dgvIntervals.AllowUserToDeleteRows = false;
            this.dgvIntervals.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvIntervals.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvIntervals.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvIntervals.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvIntervalsUseForAllIntellisets,
            this.dgvIntervalsElement,
            this.dgvIntervalsValue});
            this.dgvIntervals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvIntervals.MultiSelect = false;
            this.dgvIntervals.Name = "dgvIntervals";
            this.dgvIntervals.RowHeadersVisible = false;
            this.dgvIntervals.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvIntervals.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellEnter);
            this.dgvIntervals.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValidated);
            this.dgvIntervals.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgv_CellValidating);
            this.dgvIntervals.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValueChanged);
            this.dgvIntervals.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgv_CurrentCellDirtyStateChanged);
            this.dgvIntervals.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgv_DataError);
            this.dgvIntervals.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgv_EditingControlShowing);
            // 
            // dgvIntervalsUseForAllIntellisets
            // 
            this.dgvIntervalsUseForAllIntellisets.HeaderText = "Use For All IntelliSets";
            this.dgvIntervalsUseForAllIntellisets.Name = "dgvIntervalsUseForAllIntellisets";
            this.dgvIntervalsUseForAllIntellisets.FillWeight = 30F;
            this.dgvIntervalsUseForAllIntellisets.Visible = false;
            this.dgvIntervalsUseForAllIntellisets.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvIntervalsElement
            // 
            this.dgvIntervalsElement.HeaderText = "Parameter";
            this.dgvIntervalsElement.Name = "dgvIntervalsElement";
            this.dgvIntervalsElement.ReadOnly = true;
            this.dgvIntervalsElement.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvIntervalsValue
            // 
            this.dgvIntervalsValue.HeaderText = "Value";
            this.dgvIntervalsValue.Name = "dgvIntervalsValue";
            this.dgvIntervalsValue.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.dgvIntervalsValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tpDisplayAllParametersDataRecorder
            // 
            this.tpDisplayAllParametersDataRecorder.Name = "tpDisplayAllParametersDataRecorder";
            this.tpDisplayAllParametersDataRecorder.Padding = new System.Windows.Forms.Padding(3);
            this.tpDisplayAllParametersDataRecorder.Text = "Display All Parameters";
            this.tpDisplayAllParametersDataRecorder.UseVisualStyleBackColor = true;
            this.tpDisplayAllParametersDataRecorder.Controls.Add(this.dgvEventsAndIntervals);
            // 
            // dgvEventsAndIntervals
            // 
            this.dgvEventsAndIntervals.AllowUserToAddRows = false;
            this.dgvEventsAndIntervals.AllowUserToDeleteRows = false;
            this.dgvEventsAndIntervals.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvEventsAndIntervals.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvEventsAndIntervals.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEventsAndIntervals.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvEventsAndIntervalsUseForAllIntellisets,
            this.dgvEventsAndIntervalsElement,
            this.dgvEventsAndIntervalsValue});
            this.dgvEventsAndIntervals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvEventsAndIntervals.MultiSelect = false;
            this.dgvEventsAndIntervals.Name = "dgvEventsAndIntervals";
            this.dgvEventsAndIntervals.RowHeadersVisible = false;
            this.dgvEventsAndIntervals.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvEventsAndIntervals.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellEnter);
            this.dgvEventsAndIntervals.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValidated);
            this.dgvEventsAndIntervals.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgv_CellValidating);
            this.dgvEventsAndIntervals.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValueChanged);
            this.dgvEventsAndIntervals.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgv_CurrentCellDirtyStateChanged);
            this.dgvEventsAndIntervals.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgv_DataError);
            this.dgvEventsAndIntervals.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgv_EditingControlShowing);
            this.dgvEventsAndIntervals.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEventsAndIntervals_CellContentClick);
            // 
            // dgvEventsAndIntervalsUseForAllIntellisets
            // 
            this.dgvEventsAndIntervalsUseForAllIntellisets.HeaderText = "Use For All IntelliSets";
            this.dgvEventsAndIntervalsUseForAllIntellisets.Name = "dgvEventsAndIntervalsUseForAllIntellisets";
            this.dgvEventsAndIntervalsUseForAllIntellisets.FillWeight = 30F;
            this.dgvEventsAndIntervalsUseForAllIntellisets.Visible = false;
            this.dgvEventsAndIntervalsUseForAllIntellisets.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvEventsAndIntervalsElement
            // 
            this.dgvEventsAndIntervalsElement.HeaderText = "Parameter";
            this.dgvEventsAndIntervalsElement.Name = "dgvEventsAndIntervalsElement";
            this.dgvEventsAndIntervalsElement.ReadOnly = true;
            this.dgvEventsAndIntervalsElement.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvEventsAndIntervalsValue
            // 
            this.dgvEventsAndIntervalsValue.HeaderText = "Value";
            this.dgvEventsAndIntervalsValue.Name = "dgvEventsAndIntervalsValue";
            this.dgvEventsAndIntervalsValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tsDataRecorder
            // 
            this.tsDataRecorder.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsDataRecorder.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsDataRecorder.Name = "tsDataRecorder";
            this.tsDataRecorder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbEvents,
            this.tsbSensors,
            this.tsbContSensors,
            this.tsbRecSensors,
            this.tsbIntervals,
            this.tsbDisplayAllParametersDataRecorder});
            // 
            // tsbEvents
            // 
            this.tsbEvents.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbEvents.Name = "tsbEvents";
            this.tsbEvents.Text = "Events";
            this.tsbEvents.Click += new System.EventHandler(this.tcDataRecorderSubTab_Click);
            // 
            // tsbSensors
            // 
            this.tsbSensors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbSensors.Name = "tsbSensors";
            this.tsbSensors.Text = "Sensors";
            this.tsbSensors.Click += new System.EventHandler(this.tcDataRecorderSubTab_Click);
            // 
            // tsbContSensors
            // 
            this.tsbContSensors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbContSensors.Name = "tsbContSensors";
            this.tsbContSensors.Text = "Continuous Sensors";
            this.tsbContSensors.Click += new System.EventHandler(this.tcDataRecorderSubTab_Click);
            // 
            // tsbRecSensors
            // 
            this.tsbRecSensors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbRecSensors.Name = "tsbRecSensors";
            this.tsbRecSensors.Text = "Recorded Sensors";
            this.tsbRecSensors.Click += new System.EventHandler(this.tcDataRecorderSubTab_Click);
            // 
            // tsbIntervals
            // 
            this.tsbIntervals.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbIntervals.Name = "tsbIntervals";
            this.tsbIntervals.Text = "Intervals";
            this.tsbIntervals.Click += new System.EventHandler(this.tcDataRecorderSubTab_Click);
            // 
            // tsbDisplayAllParametersDataRecorder
            // 
            this.tsbDisplayAllParametersDataRecorder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbDisplayAllParametersDataRecorder.Name = "tsbDisplayAllParametersDataRecorder";
            this.tsbDisplayAllParametersDataRecorder.Text = "Display All Parameters";
            this.tsbDisplayAllParametersDataRecorder.Click += new System.EventHandler(this.tsbDisplayAllParametersDataRecorder_Click);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.ColumnCount = 8;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.Controls.Add(this.btnWritetoDev, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnConvertZenDotSet, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnIntelliset, 3, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnRefresh, 4, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnSend, 5, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnSave, 6, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnClose, 7, 0);
            // 
            // btnWritetoDev
            // 
            this.btnWritetoDev.AutoSize = true;
            this.btnWritetoDev.Name = "btnWritetoDev";
            this.btnWritetoDev.Text = "Write to Device";
            this.btnWritetoDev.UseVisualStyleBackColor = true;
            this.btnWritetoDev.Visible = false;
            this.btnWritetoDev.Click += new System.EventHandler(this.btnWritetoDev_Click);
            // 
            // btnConvertZenDotSet
            // 
            this.btnConvertZenDotSet.AutoSize = true;
            this.btnConvertZenDotSet.Name = "btnConvertZenDotSet";
            this.btnConvertZenDotSet.Text = "Convert";
            this.btnConvertZenDotSet.UseVisualStyleBackColor = true;
            this.btnConvertZenDotSet.Click += new System.EventHandler(this.btnConvertZenDotSet_Click);
            // 
            // btnIntelliset
            // 
            this.btnIntelliset.AutoSize = true;
            this.btnIntelliset.Name = "btnIntelliset";
            this.btnIntelliset.Text = "IntelliSet";
            this.btnIntelliset.UseVisualStyleBackColor = true;
            this.btnIntelliset.Click += new System.EventHandler(this.OnIntellisetButtonClick);
            // 
            // btnRefresh
            // 
            this.btnRefresh.AutoSize = true;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.OnRefreshButtonClick);
            // 
            // btnSend
            // 
            this.btnSend.AutoSize = true;
            this.btnSend.Name = "btnSend";
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.OnSendButtonClick);
            // 
            // btnSave
            // 
            this.btnSave.AutoSize = true;
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.AutoSize = true;
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // imageListSetupDetails
            // 
            this.imageListSetupDetails.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListSetupDetails.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListSetupDetails.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tempContextMenuStrip
            // 
            this.tempContextMenuStrip.Name = "tempContextMenuStrip";
            // 
            // tlTipEvap
            // 
            this.tlTipEvap.AutoPopDelay = 30000;
            this.tlTipEvap.InitialDelay = 200;
            this.tlTipEvap.ReshowDelay = 100;
            // 
            // DataMicroprocessorSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 640);
            this.Controls.Add(this.tlpSetup);
            this.Name = "DataMicroprocessorSetup";
            this.Text = "Configuration";
            this.Load += new System.EventHandler(this.OnDataMicroprocessorSetupFormLoad);
            this.ParentChanged += new System.EventHandler(this.DataMicroprocessorSetup_ParentChanged);
            this.tsDataRecorder.ResumeLayout(false);
            this.tsDataRecorder.PerformLayout();
            this.tpDisplayAllParametersDataRecorder.ResumeLayout(false);
            this.tpDisplayAllParametersDataRecorder.PerformLayout();
            this.tpIntervals.ResumeLayout(false);
            this.tpIntervals.PerformLayout();
            this.tpSensors.ResumeLayout(false);
            this.tpSensors.PerformLayout();
            this.tpEvents.ResumeLayout(false);
            this.tpEvents.PerformLayout();
            this.tcDataRecorder.ResumeLayout(false);
            this.tcDataRecorder.PerformLayout();
            this.tpDataRecorder.ResumeLayout(false);
            this.tpDataRecorder.PerformLayout();
            this.tpPrinter.ResumeLayout(false);
            this.tpPrinter.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.tpCustomMessages.ResumeLayout(false);
            this.tpCustomMessages.PerformLayout();
            this.tpMeters.ResumeLayout(false);
            this.tpMeters.PerformLayout();
            this.tsFunctional.ResumeLayout(false);
            this.tsFunctional.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tpFunctional.ResumeLayout(false);
            this.tpFunctional.PerformLayout();
            this.tsConfiguration.ResumeLayout(false);
            this.tsConfiguration.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tpConfiguration.ResumeLayout(false);
            this.tpConfiguration.PerformLayout();
            this.tcSetupDetails.ResumeLayout(false);
            this.tcSetupDetails.PerformLayout();
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tlpSetup.ResumeLayout(false);
            this.tlpSetup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfiguration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFunctional)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMeters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCustomMessages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrinter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSensors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIntervals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEventsAndIntervals)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Windows Forms Designer generated code
    }
}
