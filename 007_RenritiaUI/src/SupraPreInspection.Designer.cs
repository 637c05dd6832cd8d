namespace Renritia.UI
{
    public partial class SupraPreInspection
    {
        #region Windows Forms Designer generated code

        /// <summary>
        /// Creates the controls of the screen and lays them out plainly.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblModelNumber = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSerialNo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtAssetID = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMicrprocessorDate = new System.Windows.Forms.DateTimePicker();
            this.txtMicrprocessorTime = new System.Windows.Forms.DateTimePicker();
            this.groupBoxTime = new System.Windows.Forms.GroupBox();
            this.rBtnPcdatetime = new System.Windows.Forms.RadioButton();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.rdbUserDateTime = new System.Windows.Forms.RadioButton();
            this.dtUserDate = new System.Windows.Forms.DateTimePicker();
            this.dtUserTime = new System.Windows.Forms.DateTimePicker();
            this.btnTimeSend = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblFileName = new System.Windows.Forms.Label();
            this.txtSettingsFileName = new System.Windows.Forms.TextBox();
            this.btnBrowseSettingsFile = new System.Windows.Forms.Button();
            this.lblCurrentFile = new System.Windows.Forms.Label();
            this.rbDefaultConfiguration = new System.Windows.Forms.RadioButton();
            this.rbCurrentConfiguration = new System.Windows.Forms.RadioButton();
            this.rbPreviousConfiguration = new System.Windows.Forms.RadioButton();
            this.rbCardConfiguration = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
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
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.btnWritetoDev = new System.Windows.Forms.Button();
            this.btnConvertZenDotSet = new System.Windows.Forms.Button();
            this.btnIntelliset = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.tempContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBoxTime.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tcSetupDetails.SuspendLayout();
            this.tpConfiguration.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tsConfiguration.SuspendLayout();
            this.tpFunctional.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tsFunctional.SuspendLayout();
            this.tpMeters.SuspendLayout();
            this.tpCustomMessages.SuspendLayout();
            this.tpPrinter.SuspendLayout();
            this.tpDataRecorder.SuspendLayout();
            this.tcDataRecorder.SuspendLayout();
            this.tpEvents.SuspendLayout();
            this.tpSensors.SuspendLayout();
            this.tpIntervals.SuspendLayout();
            this.tpDisplayAllParametersDataRecorder.SuspendLayout();
            this.tsDataRecorder.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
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
            // groupBox1
            // 
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(900, 80);
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Unit Information";
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lblModelNumber);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtSerialNo);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtAssetID);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtMicrprocessorDate);
            this.groupBox1.Controls.Add(this.txtMicrprocessorTime);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Name = "label1";
            this.label1.Text = "Model Number";
            this.label1.Location = new System.Drawing.Point(10, 22);
            // 
            // lblModelNumber
            // 
            this.lblModelNumber.AutoSize = true;
            this.lblModelNumber.Name = "lblModelNumber";
            this.lblModelNumber.Text = "";
            this.lblModelNumber.Location = new System.Drawing.Point(110, 22);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Name = "label2";
            this.label2.Text = "Serial Number";
            this.label2.Location = new System.Drawing.Point(260, 22);
            // 
            // txtSerialNo
            // 
            this.txtSerialNo.Name = "txtSerialNo";
            this.txtSerialNo.Location = new System.Drawing.Point(360, 19);
            this.txtSerialNo.Size = new System.Drawing.Size(150, 20);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Name = "label4";
            this.label4.Text = "Asset ID";
            this.label4.Location = new System.Drawing.Point(530, 22);
            // 
            // txtAssetID
            // 
            this.txtAssetID.Name = "txtAssetID";
            this.txtAssetID.Location = new System.Drawing.Point(600, 19);
            this.txtAssetID.Size = new System.Drawing.Size(150, 20);
            // 
            // button1
            // 
            this.button1.AutoSize = true;
            this.button1.Name = "button1";
            this.button1.Text = "Send";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btnComissioningSend_Click);
            this.button1.Location = new System.Drawing.Point(770, 17);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Name = "label3";
            this.label3.Text = "Controller Date/Time";
            this.label3.Location = new System.Drawing.Point(10, 50);
            // 
            // txtMicrprocessorDate
            // 
            this.txtMicrprocessorDate.CustomFormat = "MM/dd/yyyy";
            this.txtMicrprocessorDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtMicrprocessorDate.Name = "txtMicrprocessorDate";
            this.txtMicrprocessorDate.Enabled = false;
            this.txtMicrprocessorDate.Location = new System.Drawing.Point(140, 47);
            this.txtMicrprocessorDate.Size = new System.Drawing.Size(110, 20);
            // 
            // txtMicrprocessorTime
            // 
            this.txtMicrprocessorTime.CustomFormat = "hh:mm tt";
            this.txtMicrprocessorTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtMicrprocessorTime.Name = "txtMicrprocessorTime";
            this.txtMicrprocessorTime.ShowUpDown = true;
            this.txtMicrprocessorTime.Enabled = false;
            this.txtMicrprocessorTime.Location = new System.Drawing.Point(260, 47);
            this.txtMicrprocessorTime.Size = new System.Drawing.Size(90, 20);
            // 
            // groupBoxTime
            // 
            this.groupBoxTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxTime.Name = "groupBoxTime";
            this.groupBoxTime.Size = new System.Drawing.Size(900, 80);
            this.groupBoxTime.TabStop = false;
            this.groupBoxTime.Text = "Date and Time";
            this.groupBoxTime.Controls.Add(this.rBtnPcdatetime);
            this.groupBoxTime.Controls.Add(this.dateTimePicker1);
            this.groupBoxTime.Controls.Add(this.dateTimePicker2);
            this.groupBoxTime.Controls.Add(this.rdbUserDateTime);
            this.groupBoxTime.Controls.Add(this.dtUserDate);
            this.groupBoxTime.Controls.Add(this.dtUserTime);
            this.groupBoxTime.Controls.Add(this.btnTimeSend);
            // 
            // rBtnPcdatetime
            // 
            this.rBtnPcdatetime.AutoSize = true;
            this.rBtnPcdatetime.Name = "rBtnPcdatetime";
            this.rBtnPcdatetime.Text = "PC Date/Time";
            this.rBtnPcdatetime.UseVisualStyleBackColor = true;
            this.rBtnPcdatetime.Checked = true;
            this.rBtnPcdatetime.Location = new System.Drawing.Point(10, 20);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "MM/dd/yyyy";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Enabled = false;
            this.dateTimePicker1.Location = new System.Drawing.Point(140, 18);
            this.dateTimePicker1.Size = new System.Drawing.Size(110, 20);
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.CustomFormat = "hh:mm tt";
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.ShowUpDown = true;
            this.dateTimePicker2.Enabled = false;
            this.dateTimePicker2.Location = new System.Drawing.Point(260, 18);
            this.dateTimePicker2.Size = new System.Drawing.Size(90, 20);
            // 
            // rdbUserDateTime
            // 
            this.rdbUserDateTime.AutoSize = true;
            this.rdbUserDateTime.Name = "rdbUserDateTime";
            this.rdbUserDateTime.Text = "User Date/Time";
            this.rdbUserDateTime.UseVisualStyleBackColor = true;
            this.rdbUserDateTime.Location = new System.Drawing.Point(10, 48);
            // 
            // dtUserDate
            // 
            this.dtUserDate.CustomFormat = "MM/dd/yyyy";
            this.dtUserDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtUserDate.Name = "dtUserDate";
            this.dtUserDate.Location = new System.Drawing.Point(140, 46);
            this.dtUserDate.Size = new System.Drawing.Size(110, 20);
            // 
            // dtUserTime
            // 
            this.dtUserTime.CustomFormat = "hh:mm tt";
            this.dtUserTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtUserTime.Name = "dtUserTime";
            this.dtUserTime.ShowUpDown = true;
            this.dtUserTime.Location = new System.Drawing.Point(260, 46);
            this.dtUserTime.Size = new System.Drawing.Size(90, 20);
            // 
            // btnTimeSend
            // 
            this.btnTimeSend.AutoSize = true;
            this.btnTimeSend.Name = "btnTimeSend";
            this.btnTimeSend.Text = "Set Time";
            this.btnTimeSend.UseVisualStyleBackColor = true;
            this.btnTimeSend.Click += new System.EventHandler(this.btnTimeSend_Click);
            this.btnTimeSend.Location = new System.Drawing.Point(370, 44);
            // 
            // groupBox3
            // 
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(900, 80);
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Settings File";
            this.groupBox3.Controls.Add(this.lblFileName);
            this.groupBox3.Controls.Add(this.txtSettingsFileName);
            this.groupBox3.Controls.Add(this.btnBrowseSettingsFile);
            this.groupBox3.Controls.Add(this.lblCurrentFile);
            this.groupBox3.Controls.Add(this.rbDefaultConfiguration);
            this.groupBox3.Controls.Add(this.rbCurrentConfiguration);
            this.groupBox3.Controls.Add(this.rbPreviousConfiguration);
            this.groupBox3.Controls.Add(this.rbCardConfiguration);
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Text = "File Name";
            this.lblFileName.Location = new System.Drawing.Point(10, 22);
            // 
            // txtSettingsFileName
            // 
            this.txtSettingsFileName.Name = "txtSettingsFileName";
            this.txtSettingsFileName.Location = new System.Drawing.Point(110, 19);
            this.txtSettingsFileName.Size = new System.Drawing.Size(500, 20);
            // 
            // btnBrowseSettingsFile
            // 
            this.btnBrowseSettingsFile.AutoSize = true;
            this.btnBrowseSettingsFile.Name = "btnBrowseSettingsFile";
            this.btnBrowseSettingsFile.Text = "Open";
            this.btnBrowseSettingsFile.UseVisualStyleBackColor = true;
            this.btnBrowseSettingsFile.Click += new System.EventHandler(this.OnBrowseSettingsFileButtonClick);
            this.btnBrowseSettingsFile.Location = new System.Drawing.Point(620, 17);
            // 
            // lblCurrentFile
            // 
            this.lblCurrentFile.AutoSize = true;
            this.lblCurrentFile.Name = "lblCurrentFile";
            this.lblCurrentFile.Text = "";
            this.lblCurrentFile.Location = new System.Drawing.Point(700, 22);
            // 
            // rbDefaultConfiguration
            // 
            this.rbDefaultConfiguration.AutoSize = true;
            this.rbDefaultConfiguration.Name = "rbDefaultConfiguration";
            this.rbDefaultConfiguration.Text = "Default Configuration";
            this.rbDefaultConfiguration.UseVisualStyleBackColor = true;
            this.rbDefaultConfiguration.CheckedChanged += new System.EventHandler(this.rbDefaultConfiguration_CheckedChanged);
            this.rbDefaultConfiguration.Location = new System.Drawing.Point(10, 50);
            // 
            // rbCurrentConfiguration
            // 
            this.rbCurrentConfiguration.AutoSize = true;
            this.rbCurrentConfiguration.Name = "rbCurrentConfiguration";
            this.rbCurrentConfiguration.Text = "Current Configuration";
            this.rbCurrentConfiguration.UseVisualStyleBackColor = true;
            this.rbCurrentConfiguration.CheckedChanged += new System.EventHandler(this.rbCurrentConfiguration_CheckedChanged);
            this.rbCurrentConfiguration.Location = new System.Drawing.Point(190, 50);
            // 
            // rbPreviousConfiguration
            // 
            this.rbPreviousConfiguration.AutoSize = true;
            this.rbPreviousConfiguration.Name = "rbPreviousConfiguration";
            this.rbPreviousConfiguration.Text = "Previous Configuration";
            this.rbPreviousConfiguration.UseVisualStyleBackColor = true;
            this.rbPreviousConfiguration.CheckedChanged += new System.EventHandler(this.rbPreviousConfiguration_CheckedChanged);
            this.rbPreviousConfiguration.Location = new System.Drawing.Point(370, 50);
            // 
            // rbCardConfiguration
            // 
            this.rbCardConfiguration.AutoSize = true;
            this.rbCardConfiguration.Name = "rbCardConfiguration";
            this.rbCardConfiguration.Text = "Card Configuration";
            this.rbCardConfiguration.UseVisualStyleBackColor = true;
            this.rbCardConfiguration.Location = new System.Drawing.Point(550, 50);
            // 
            // groupBox2
            // 
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "";
            this.groupBox2.Controls.Add(this.tcSetupDetails);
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
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tsConfiguration, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dgvConfiguration, 0, 1);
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
            this.dgvFunctionalLocked,
            new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "dgvFunctionalIncludeOnCard", HeaderText = "Include On Card", Visible = false }});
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
            this.dgvMetersValue,
            new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "dgvMetersIncludeOnCard", HeaderText = "Include On Card", Visible = false }});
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
            this.tpCustomMessages.Controls.Add(this.dgvCustomMessages);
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
            this.dgvCustomMessagesValue,
            new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "dgvCustomMessagesIncludeOnCard", HeaderText = "Include On Card", Visible = false }});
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
            this.tcDataRecorder.HideTabs = true;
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
            this.dgvEventsValue,
            new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "dgvEventsIncludeOnCard", HeaderText = "Include On Card", Visible = false }});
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
            this.dgvSensorsValue,
            new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "dgvSensorsIncludeOnCard", HeaderText = "Include On Card", Visible = false }});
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
            this.dgvIntervalsValue,
            new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "dgvIntervalsIncludeOnCard", HeaderText = "Include On Card", Visible = false }});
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
            this.dgvEventsAndIntervalsValue,
            new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "dgvEventsAndIntervalsIncludeOnCard", HeaderText = "Include On Card", Visible = false }});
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
            this.tsbDisplayAllParametersDataRecorder.Click += new System.EventHandler(this.tcDataRecorderSubTab_Click);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.ColumnCount = 8;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.Controls.Add(this.btnWritetoDev, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.btnConvertZenDotSet, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.btnIntelliset, 3, 0);
            this.tableLayoutPanel5.Controls.Add(this.btnRefresh, 4, 0);
            this.tableLayoutPanel5.Controls.Add(this.btnSend, 5, 0);
            this.tableLayoutPanel5.Controls.Add(this.btnSave, 6, 0);
            this.tableLayoutPanel5.Controls.Add(this.btnClose, 7, 0);
            // 
            // btnWritetoDev
            // 
            this.btnWritetoDev.AutoSize = true;
            this.btnWritetoDev.Name = "btnWritetoDev";
            this.btnWritetoDev.Text = "Write to Device";
            this.btnWritetoDev.UseVisualStyleBackColor = true;
            // 
            // btnConvertZenDotSet
            // 
            this.btnConvertZenDotSet.AutoSize = true;
            this.btnConvertZenDotSet.Name = "btnConvertZenDotSet";
            this.btnConvertZenDotSet.Text = "Convert";
            this.btnConvertZenDotSet.UseVisualStyleBackColor = true;
            // 
            // btnIntelliset
            // 
            this.btnIntelliset.AutoSize = true;
            this.btnIntelliset.Name = "btnIntelliset";
            this.btnIntelliset.Text = "IntelliSet";
            this.btnIntelliset.UseVisualStyleBackColor = true;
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
            this.btnSend.Click += new System.EventHandler(this.btnConfigParams_click);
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
            // 
            // tempContextMenuStrip
            // 
            this.tempContextMenuStrip.Name = "tempContextMenuStrip";
            // 
            // SupraPreInspection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 700);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.tableLayoutPanel5);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBoxTime);
            this.Controls.Add(this.groupBox1);
            this.Name = "SupraPreInspection";
            this.Text = "Pre-Inspection";
            this.ParentChanged += new System.EventHandler(this.DataMicroprocessorSetup_ParentChanged);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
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
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBoxTime.ResumeLayout(false);
            this.groupBoxTime.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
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
