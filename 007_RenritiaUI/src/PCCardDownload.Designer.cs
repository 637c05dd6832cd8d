namespace Renritia.UI
{
    public partial class PCCardDownload
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.extractionDate = new System.Windows.Forms.ColumnHeader();
            this.extractionTrailerID = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbDownloadMethod = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.rbAllData = new System.Windows.Forms.RadioButton();
            this.rbByDate = new System.Windows.Forms.RadioButton();
            this.cmbTripStarts = new System.Windows.Forms.ComboBox();
            this.rbSinceLastDownloadEvent = new System.Windows.Forms.RadioButton();
            this.rbLast30days = new System.Windows.Forms.RadioButton();
            this.rbByTrip = new System.Windows.Forms.RadioButton();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.gbRecorderInformation = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.lblFirstRecord = new System.Windows.Forms.Label();
            this.txtRecordingInterval = new System.Windows.Forms.TextBox();
            this.txtLastTripStart = new System.Windows.Forms.TextBox();
            this.lblRecordingInterval = new System.Windows.Forms.Label();
            this.txtFirstRecord = new System.Windows.Forms.TextBox();
            this.txtLastRecord = new System.Windows.Forms.TextBox();
            this.lblLastRecord = new System.Windows.Forms.Label();
            this.lblLastTripStart = new System.Windows.Forms.Label();
            this.gbUnitInformation = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.lblTrailerID = new System.Windows.Forms.Label();
            this.txtMicroprocessorSerial = new System.Windows.Forms.TextBox();
            this.txtTrailerID = new System.Windows.Forms.TextBox();
            this.txtUnitSerialNumber = new System.Windows.Forms.TextBox();
            this.lblUnitModelNo = new System.Windows.Forms.Label();
            this.txtMicroprocessorSW = new System.Windows.Forms.TextBox();
            this.lblMicroprocessorSerial = new System.Windows.Forms.Label();
            this.txtUnitModelNumber = new System.Windows.Forms.TextBox();
            this.lblMicroprocessVersion = new System.Windows.Forms.Label();
            this.lblUnitSerialNumber = new System.Windows.Forms.Label();
            this.gpbListExtracts = new System.Windows.Forms.GroupBox();
            this.lstExtraction = new System.Windows.Forms.ListView();
            this.ColExtractionDate = new System.Windows.Forms.ColumnHeader();
            this.colExtractionTrailerId = new System.Windows.Forms.ColumnHeader();
            this.ColExtractionStatus = new System.Windows.Forms.ColumnHeader();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnCreateReport = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.gbDownloadMethod.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.gbRecorderInformation.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.gbUnitInformation.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.gpbListExtracts.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // extractionDate
            // 
            this.extractionDate.Text = "Date";
            // 
            // extractionTrailerID
            // 
            this.extractionTrailerID.Text = "Trailer Id";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.gbDownloadMethod, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 210F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(863, 641);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // gbDownloadMethod
            // 
            this.gbDownloadMethod.Controls.Add(this.tableLayoutPanel6);
            this.gbDownloadMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDownloadMethod.Location = new System.Drawing.Point(3, 353);
            this.gbDownloadMethod.Name = "gbDownloadMethod";
            this.gbDownloadMethod.Size = new System.Drawing.Size(857, 204);
            this.gbDownloadMethod.TabIndex = 8;
            this.gbDownloadMethod.TabStop = false;
            this.gbDownloadMethod.Text = "Download Method";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.Controls.Add(this.rbAllData, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.rbByDate, 0, 4);
            this.tableLayoutPanel6.Controls.Add(this.cmbTripStarts, 1, 3);
            this.tableLayoutPanel6.Controls.Add(this.rbSinceLastDownloadEvent, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.rbLast30days, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.rbByTrip, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this.lblStartDate, 0, 5);
            this.tableLayoutPanel6.Controls.Add(this.lblEndDate, 0, 6);
            this.tableLayoutPanel6.Controls.Add(this.dtpEndDate, 1, 6);
            this.tableLayoutPanel6.Controls.Add(this.dtpStartDate, 1, 5);
            this.tableLayoutPanel6.Location = new System.Drawing.Point(87, 21);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 7;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.Size = new System.Drawing.Size(352, 195);
            this.tableLayoutPanel6.TabIndex = 14;
            // 
            // rbAllData
            // 
            this.rbAllData.AutoSize = true;
            this.rbAllData.Checked = true;
            this.rbAllData.Location = new System.Drawing.Point(3, 3);
            this.rbAllData.Name = "rbAllData";
            this.rbAllData.Size = new System.Drawing.Size(78, 21);
            this.rbAllData.TabIndex = 6;
            this.rbAllData.TabStop = true;
            this.rbAllData.Text = "All Data";
            this.rbAllData.UseVisualStyleBackColor = true;
            this.rbAllData.CheckedChanged += new System.EventHandler(this.rbAllData_CheckedChanged);
            // 
            // rbByDate
            // 
            this.rbByDate.AutoSize = true;
            this.rbByDate.Location = new System.Drawing.Point(3, 115);
            this.rbByDate.Name = "rbByDate";
            this.rbByDate.Size = new System.Drawing.Size(79, 21);
            this.rbByDate.TabIndex = 8;
            this.rbByDate.Text = "By Date";
            this.rbByDate.UseVisualStyleBackColor = true;
            this.rbByDate.CheckedChanged += new System.EventHandler(this.rbByDate_CheckedChanged);
            // 
            // cmbTripStarts
            // 
            this.cmbTripStarts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTripStarts.FormattingEnabled = true;
            this.cmbTripStarts.Location = new System.Drawing.Point(210, 84);
            this.cmbTripStarts.Name = "cmbTripStarts";
            this.cmbTripStarts.Size = new System.Drawing.Size(125, 24);
            this.cmbTripStarts.TabIndex = 13;
            this.cmbTripStarts.SelectedIndexChanged += new System.EventHandler(this.cmbTripStarts_SelectedIndexChanged);
            // 
            // rbSinceLastDownloadEvent
            // 
            this.rbSinceLastDownloadEvent.AutoSize = true;
            this.rbSinceLastDownloadEvent.Location = new System.Drawing.Point(3, 30);
            this.rbSinceLastDownloadEvent.Name = "rbSinceLastDownloadEvent";
            this.rbSinceLastDownloadEvent.Size = new System.Drawing.Size(201, 21);
            this.rbSinceLastDownloadEvent.TabIndex = 9;
            this.rbSinceLastDownloadEvent.Text = "Since Last Download Event";
            this.rbSinceLastDownloadEvent.UseVisualStyleBackColor = true;
            this.rbSinceLastDownloadEvent.CheckedChanged += new System.EventHandler(this.rbSinceLastDownloadEvent_CheckedChanged);
            // 
            // rbLast30days
            // 
            this.rbLast30days.AutoSize = true;
            this.rbLast30days.Location = new System.Drawing.Point(3, 57);
            this.rbLast30days.Name = "rbLast30days";
            this.rbLast30days.Size = new System.Drawing.Size(110, 21);
            this.rbLast30days.TabIndex = 7;
            this.rbLast30days.Text = "Last 30 days";
            this.rbLast30days.UseVisualStyleBackColor = true;
            this.rbLast30days.CheckedChanged += new System.EventHandler(this.rbLast30days_CheckedChanged);
            // 
            // rbByTrip
            // 
            this.rbByTrip.AutoSize = true;
            this.rbByTrip.Location = new System.Drawing.Point(3, 84);
            this.rbByTrip.Name = "rbByTrip";
            this.rbByTrip.Size = new System.Drawing.Size(74, 21);
            this.rbByTrip.TabIndex = 5;
            this.rbByTrip.Text = "By Trip";
            this.rbByTrip.UseVisualStyleBackColor = true;
            this.rbByTrip.CheckedChanged += new System.EventHandler(this.rbByTrip_CheckedChanged);
            // 
            // lblStartDate
            // 
            this.lblStartDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Location = new System.Drawing.Point(3, 144);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(201, 17);
            this.lblStartDate.TabIndex = 0;
            this.lblStartDate.Text = "Start Date:";
            // 
            // lblEndDate
            // 
            this.lblEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.Location = new System.Drawing.Point(3, 172);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(201, 17);
            this.lblEndDate.TabIndex = 1;
            this.lblEndDate.Text = "End Date:";
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.CustomFormat = "MM-dd-yyyy";
            this.dtpEndDate.Enabled = false;
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndDate.Location = new System.Drawing.Point(210, 170);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(121, 22);
            this.dtpEndDate.TabIndex = 12;
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.CustomFormat = "MM-dd-yyyy";
            this.dtpStartDate.Enabled = false;
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartDate.Location = new System.Drawing.Point(210, 142);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(121, 22);
            this.dtpStartDate.TabIndex = 11;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.gpbListExtracts, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(857, 344);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.gbRecorderInformation, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.gbUnitInformation, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(345, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 53.96227F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 46.03773F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(509, 338);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // gbRecorderInformation
            // 
            this.gbRecorderInformation.Controls.Add(this.tableLayoutPanel5);
            this.gbRecorderInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbRecorderInformation.Location = new System.Drawing.Point(3, 185);
            this.gbRecorderInformation.Name = "gbRecorderInformation";
            this.gbRecorderInformation.Size = new System.Drawing.Size(512, 150);
            this.gbRecorderInformation.TabIndex = 3;
            this.gbRecorderInformation.TabStop = false;
            this.gbRecorderInformation.Text = "Recorder Information";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.Controls.Add(this.lblFirstRecord, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.txtRecordingInterval, 1, 3);
            this.tableLayoutPanel5.Controls.Add(this.txtLastTripStart, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.lblRecordingInterval, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this.txtFirstRecord, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.txtLastRecord, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.lblLastRecord, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.lblLastTripStart, 0, 2);
            this.tableLayoutPanel5.Location = new System.Drawing.Point(53, 29);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 4;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.Size = new System.Drawing.Size(260, 112);
            this.tableLayoutPanel5.TabIndex = 13;
            // 
            // lblFirstRecord
            // 
            this.lblFirstRecord.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFirstRecord.AutoSize = true;
            this.lblFirstRecord.Location = new System.Drawing.Point(3, 5);
            this.lblFirstRecord.Name = "lblFirstRecord";
            this.lblFirstRecord.Size = new System.Drawing.Size(89, 17);
            this.lblFirstRecord.TabIndex = 0;
            this.lblFirstRecord.Text = "First Record:";
            // 
            // txtRecordingInterval
            // 
            this.txtRecordingInterval.Enabled = false;
            this.txtRecordingInterval.Location = new System.Drawing.Point(136, 87);
            this.txtRecordingInterval.Name = "txtRecordingInterval";
            this.txtRecordingInterval.Size = new System.Drawing.Size(121, 22);
            this.txtRecordingInterval.TabIndex = 7;
            // 
            // txtLastTripStart
            // 
            this.txtLastTripStart.Enabled = false;
            this.txtLastTripStart.Location = new System.Drawing.Point(136, 59);
            this.txtLastTripStart.Name = "txtLastTripStart";
            this.txtLastTripStart.Size = new System.Drawing.Size(121, 22);
            this.txtLastTripStart.TabIndex = 12;
            // 
            // lblRecordingInterval
            // 
            this.lblRecordingInterval.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRecordingInterval.AutoSize = true;
            this.lblRecordingInterval.Location = new System.Drawing.Point(3, 89);
            this.lblRecordingInterval.Name = "lblRecordingInterval";
            this.lblRecordingInterval.Size = new System.Drawing.Size(127, 17);
            this.lblRecordingInterval.TabIndex = 3;
            this.lblRecordingInterval.Text = "Recording Interval:";
            // 
            // txtFirstRecord
            // 
            this.txtFirstRecord.Enabled = false;
            this.txtFirstRecord.Location = new System.Drawing.Point(136, 3);
            this.txtFirstRecord.Name = "txtFirstRecord";
            this.txtFirstRecord.Size = new System.Drawing.Size(121, 22);
            this.txtFirstRecord.TabIndex = 10;
            // 
            // txtLastRecord
            // 
            this.txtLastRecord.Enabled = false;
            this.txtLastRecord.Location = new System.Drawing.Point(136, 31);
            this.txtLastRecord.Name = "txtLastRecord";
            this.txtLastRecord.Size = new System.Drawing.Size(121, 22);
            this.txtLastRecord.TabIndex = 11;
            // 
            // lblLastRecord
            // 
            this.lblLastRecord.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLastRecord.AutoSize = true;
            this.lblLastRecord.Location = new System.Drawing.Point(3, 33);
            this.lblLastRecord.Name = "lblLastRecord";
            this.lblLastRecord.Size = new System.Drawing.Size(89, 17);
            this.lblLastRecord.TabIndex = 1;
            this.lblLastRecord.Text = "Last Record:";
            // 
            // lblLastTripStart
            // 
            this.lblLastTripStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLastTripStart.AutoSize = true;
            this.lblLastTripStart.Location = new System.Drawing.Point(3, 61);
            this.lblLastTripStart.Name = "lblLastTripStart";
            this.lblLastTripStart.Size = new System.Drawing.Size(98, 17);
            this.lblLastTripStart.TabIndex = 2;
            this.lblLastTripStart.Text = "Last Trip Start";
            // 
            // gbUnitInformation
            // 
            this.gbUnitInformation.Controls.Add(this.tableLayoutPanel4);
            this.gbUnitInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbUnitInformation.Location = new System.Drawing.Point(3, 3);
            this.gbUnitInformation.Name = "gbUnitInformation";
            this.gbUnitInformation.Size = new System.Drawing.Size(512, 176);
            this.gbUnitInformation.TabIndex = 2;
            this.gbUnitInformation.TabStop = false;
            this.gbUnitInformation.Text = "Unit Information";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.lblTrailerID, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.txtMicroprocessorSerial, 1, 4);
            this.tableLayoutPanel4.Controls.Add(this.txtTrailerID, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.txtUnitSerialNumber, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.lblUnitModelNo, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.txtMicroprocessorSW, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.lblMicroprocessorSerial, 0, 4);
            this.tableLayoutPanel4.Controls.Add(this.txtUnitModelNumber, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblMicroprocessVersion, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.lblUnitSerialNumber, 0, 3);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(53, 28);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 5;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(282, 140);
            this.tableLayoutPanel4.TabIndex = 11;
            // 
            // lblTrailerID
            // 
            this.lblTrailerID.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTrailerID.AutoSize = true;
            this.lblTrailerID.Location = new System.Drawing.Point(3, 5);
            this.lblTrailerID.Name = "lblTrailerID";
            this.lblTrailerID.Size = new System.Drawing.Size(70, 17);
            this.lblTrailerID.TabIndex = 4;
            this.lblTrailerID.Text = "Trailer ID:";
            // 
            // txtMicroprocessorSerial
            // 
            this.txtMicroprocessorSerial.Enabled = false;
            this.txtMicroprocessorSerial.Location = new System.Drawing.Point(158, 115);
            this.txtMicroprocessorSerial.Name = "txtMicroprocessorSerial";
            this.txtMicroprocessorSerial.Size = new System.Drawing.Size(121, 22);
            this.txtMicroprocessorSerial.TabIndex = 10;
            // 
            // txtTrailerID
            // 
            this.txtTrailerID.Enabled = false;
            this.txtTrailerID.Location = new System.Drawing.Point(158, 3);
            this.txtTrailerID.Name = "txtTrailerID";
            this.txtTrailerID.Size = new System.Drawing.Size(121, 22);
            this.txtTrailerID.TabIndex = 1;
            // 
            // txtUnitSerialNumber
            // 
            this.txtUnitSerialNumber.Enabled = false;
            this.txtUnitSerialNumber.Location = new System.Drawing.Point(158, 87);
            this.txtUnitSerialNumber.Name = "txtUnitSerialNumber";
            this.txtUnitSerialNumber.Size = new System.Drawing.Size(121, 22);
            this.txtUnitSerialNumber.TabIndex = 9;
            // 
            // lblUnitModelNo
            // 
            this.lblUnitModelNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUnitModelNo.AutoSize = true;
            this.lblUnitModelNo.Location = new System.Drawing.Point(3, 33);
            this.lblUnitModelNo.Name = "lblUnitModelNo";
            this.lblUnitModelNo.Size = new System.Drawing.Size(133, 17);
            this.lblUnitModelNo.TabIndex = 5;
            this.lblUnitModelNo.Text = "Unit Model Number:";
            // 
            // txtMicroprocessorSW
            // 
            this.txtMicroprocessorSW.Enabled = false;
            this.txtMicroprocessorSW.Location = new System.Drawing.Point(158, 59);
            this.txtMicroprocessorSW.Name = "txtMicroprocessorSW";
            this.txtMicroprocessorSW.Size = new System.Drawing.Size(121, 22);
            this.txtMicroprocessorSW.TabIndex = 2;
            // 
            // lblMicroprocessorSerial
            // 
            this.lblMicroprocessorSerial.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMicroprocessorSerial.AutoSize = true;
            this.lblMicroprocessorSerial.Location = new System.Drawing.Point(3, 117);
            this.lblMicroprocessorSerial.Name = "lblMicroprocessorSerial";
            this.lblMicroprocessorSerial.Size = new System.Drawing.Size(149, 17);
            this.lblMicroprocessorSerial.TabIndex = 7;
            this.lblMicroprocessorSerial.Text = "Microprocessor Serial:";
            // 
            // txtUnitModelNumber
            // 
            this.txtUnitModelNumber.Enabled = false;
            this.txtUnitModelNumber.Location = new System.Drawing.Point(158, 31);
            this.txtUnitModelNumber.Name = "txtUnitModelNumber";
            this.txtUnitModelNumber.Size = new System.Drawing.Size(121, 22);
            this.txtUnitModelNumber.TabIndex = 0;
            // 
            // lblMicroprocessVersion
            // 
            this.lblMicroprocessVersion.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMicroprocessVersion.AutoSize = true;
            this.lblMicroprocessVersion.Location = new System.Drawing.Point(3, 61);
            this.lblMicroprocessVersion.Name = "lblMicroprocessVersion";
            this.lblMicroprocessVersion.Size = new System.Drawing.Size(135, 17);
            this.lblMicroprocessVersion.TabIndex = 8;
            this.lblMicroprocessVersion.Text = "Microprocessor SW:";
            // 
            // lblUnitSerialNumber
            // 
            this.lblUnitSerialNumber.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUnitSerialNumber.AutoSize = true;
            this.lblUnitSerialNumber.Location = new System.Drawing.Point(3, 89);
            this.lblUnitSerialNumber.Name = "lblUnitSerialNumber";
            this.lblUnitSerialNumber.Size = new System.Drawing.Size(131, 17);
            this.lblUnitSerialNumber.TabIndex = 6;
            this.lblUnitSerialNumber.Text = "Unit Serial Number:";
            // 
            // gpbListExtracts
            // 
            this.gpbListExtracts.Controls.Add(this.lstExtraction);
            this.gpbListExtracts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpbListExtracts.Location = new System.Drawing.Point(3, 3);
            this.gpbListExtracts.Name = "gpbListExtracts";
            this.gpbListExtracts.Size = new System.Drawing.Size(336, 338);
            this.gpbListExtracts.TabIndex = 1;
            this.gpbListExtracts.TabStop = false;
            this.gpbListExtracts.Text = "Extraction List (select an Extract)";
            // 
            // lstExtraction
            // 
            this.lstExtraction.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColExtractionDate,
            this.colExtractionTrailerId,
            this.ColExtractionStatus});
            this.lstExtraction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstExtraction.FullRowSelect = true;
            this.lstExtraction.HideSelection = false;
            this.lstExtraction.Location = new System.Drawing.Point(3, 18);
            this.lstExtraction.MultiSelect = false;
            this.lstExtraction.Name = "lstExtraction";
            this.lstExtraction.Size = new System.Drawing.Size(330, 317);
            this.lstExtraction.TabIndex = 0;
            this.lstExtraction.UseCompatibleStateImageBehavior = false;
            this.lstExtraction.View = System.Windows.Forms.View.Details;
            this.lstExtraction.SelectedIndexChanged += new System.EventHandler(this.lstExtraction_SelectedIndexChanged);
            // 
            // ColExtractionDate
            // 
            this.ColExtractionDate.Text = "Date";
            this.ColExtractionDate.Width = 101;
            // 
            // colExtractionTrailerId
            // 
            this.colExtractionTrailerId.Text = "Trailer ID";
            this.colExtractionTrailerId.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colExtractionTrailerId.Width = 117;
            // 
            // ColExtractionStatus
            // 
            this.ColExtractionStatus.Text = "Status";
            this.ColExtractionStatus.Width = 105;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel7);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 563);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(857, 75);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.AutoSize = true;
            this.tableLayoutPanel7.ColumnCount = 3;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.Controls.Add(this.btnClose, 2, 0);
            this.tableLayoutPanel7.Controls.Add(this.btnCreateReport, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.btnDownload, 1, 0);
            this.tableLayoutPanel7.Location = new System.Drawing.Point(277, 17);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(280, 32);
            this.tableLayoutPanel7.TabIndex = 35;
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClose.Location = new System.Drawing.Point(185, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(85, 23);
            this.btnClose.TabIndex = 34;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnCreateReport
            // 
            this.btnCreateReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCreateReport.Location = new System.Drawing.Point(3, 3);
            this.btnCreateReport.Name = "btnCreateReport";
            this.btnCreateReport.Size = new System.Drawing.Size(85, 23);
            this.btnCreateReport.TabIndex = 33;
            this.btnCreateReport.Text = "Create Report";
            this.btnCreateReport.UseVisualStyleBackColor = true;
            this.btnCreateReport.Click += new System.EventHandler(this.btnCreateReport_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDownload.Location = new System.Drawing.Point(94, 3);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(85, 23);
            this.btnDownload.TabIndex = 32;
            this.btnDownload.Text = "Download";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // PCCardDownload
            // 
            this.ClientSize = new System.Drawing.Size(863, 645);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "PCCardDownload";
            this.Load += new System.EventHandler(this.PCCardDownload_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.gbDownloadMethod.ResumeLayout(false);
            this.gbDownloadMethod.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.gbRecorderInformation.ResumeLayout(false);
            this.gbRecorderInformation.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.gbUnitInformation.ResumeLayout(false);
            this.gbUnitInformation.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.gpbListExtracts.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.GroupBox gbUnitInformation;
        private System.Windows.Forms.GroupBox gbRecorderInformation;
        private System.Windows.Forms.TextBox txtLastTripStart;
        private System.Windows.Forms.TextBox txtLastRecord;
        private System.Windows.Forms.TextBox txtFirstRecord;
        private System.Windows.Forms.TextBox txtRecordingInterval;
        private System.Windows.Forms.Label lblRecordingInterval;
        private System.Windows.Forms.Label lblLastTripStart;
        private System.Windows.Forms.Label lblLastRecord;
        private System.Windows.Forms.Label lblFirstRecord;
        private System.Windows.Forms.GroupBox gbDownloadMethod;
        private System.Windows.Forms.ComboBox cmbTripStarts;
        private System.Windows.Forms.RadioButton rbByDate;
        private System.Windows.Forms.DateTimePicker dtpEndDate;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.RadioButton rbByTrip;
        private System.Windows.Forms.DateTimePicker dtpStartDate;
        private System.Windows.Forms.RadioButton rbSinceLastDownloadEvent;
        private System.Windows.Forms.RadioButton rbLast30days;
        private System.Windows.Forms.RadioButton rbAllData;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnCreateReport;
        private System.Windows.Forms.GroupBox gpbListExtracts;
        private System.Windows.Forms.ColumnHeader extractionDate;
        private System.Windows.Forms.ColumnHeader extractionTrailerID;
        private System.Windows.Forms.TextBox txtMicroprocessorSerial;
        private System.Windows.Forms.TextBox txtUnitSerialNumber;
        private System.Windows.Forms.Label lblMicroprocessVersion;
        private System.Windows.Forms.Label lblMicroprocessorSerial;
        private System.Windows.Forms.Label lblUnitSerialNumber;
        private System.Windows.Forms.Label lblUnitModelNo;
        private System.Windows.Forms.Label lblTrailerID;
        private System.Windows.Forms.TextBox txtMicroprocessorSW;
        private System.Windows.Forms.TextBox txtTrailerID;
        private System.Windows.Forms.TextBox txtUnitModelNumber;
        private System.Windows.Forms.ListView lstExtraction;
        private System.Windows.Forms.ColumnHeader ColExtractionDate;
        private System.Windows.Forms.ColumnHeader colExtractionTrailerId;
        private System.Windows.Forms.ColumnHeader ColExtractionStatus;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
    }
}
