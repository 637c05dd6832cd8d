namespace Renritia.UI
{
    partial class Commands
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlpCommands = new System.Windows.Forms.TableLayoutPanel();
            this.grpPreTrip = new System.Windows.Forms.GroupBox();
            this.lblPreTrip = new System.Windows.Forms.Label();
            this.btnPreTrip = new System.Windows.Forms.Button();
            this.grpManualDefrost = new System.Windows.Forms.GroupBox();
            this.lblManualDefrost = new System.Windows.Forms.Label();
            this.btnManualDefrost = new System.Windows.Forms.Button();
            this.tlpCentre = new System.Windows.Forms.TableLayoutPanel();
            this.grpComment = new System.Windows.Forms.GroupBox();
            this.lblTripCommentLength = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.lblTripComment = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnComment = new System.Windows.Forms.Button();
            this.btnTripStart = new System.Windows.Forms.Button();
            this.btnCloseTripStart = new System.Windows.Forms.Button();
            this.lblCommentLength = new System.Windows.Forms.Label();
            this.grpTimeSet = new System.Windows.Forms.GroupBox();
            this.btnSetTimeClose = new System.Windows.Forms.Button();
            this.rdPCTime = new System.Windows.Forms.RadioButton();
            this.rdUserTime = new System.Windows.Forms.RadioButton();
            this.btnTimeSet = new System.Windows.Forms.Button();
            this.dtUserDate = new System.Windows.Forms.DateTimePicker();
            this.txtMicrprocessorTime = new System.Windows.Forms.TextBox();
            this.txtMicrprocessorDate = new System.Windows.Forms.TextBox();
            this.dtUserTime = new System.Windows.Forms.DateTimePicker();
            this.txtPCDateTime = new System.Windows.Forms.TextBox();
            this.txtPCDateDate = new System.Windows.Forms.TextBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblUserDateTime = new System.Windows.Forms.Label();
            this.lblMicroprocessor = new System.Windows.Forms.Label();
            this.lblPCDateTime = new System.Windows.Forms.Label();
            this.errorProviderComments1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderComments = new ErrorProviderFixed(this.components);
            this.tlpCommands.SuspendLayout();
            this.grpPreTrip.SuspendLayout();
            this.grpManualDefrost.SuspendLayout();
            this.tlpCentre.SuspendLayout();
            this.grpComment.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.grpTimeSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderComments1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderComments)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpCommands
            // 
            this.tlpCommands.ColumnCount = 2;
            this.tlpCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.00977F));
            this.tlpCommands.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75.57003F));
            this.tlpCommands.Controls.Add(this.grpPreTrip, 1, 3);
            this.tlpCommands.Controls.Add(this.grpManualDefrost, 1, 4);
            this.tlpCommands.Controls.Add(this.tlpCentre, 1, 2);
            this.tlpCommands.Location = new System.Drawing.Point(0, 4);
            this.tlpCommands.Name = "tlpCommands";
            this.tlpCommands.RowCount = 5;
            this.tlpCommands.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCommands.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCommands.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 235F));
            this.tlpCommands.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tlpCommands.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tlpCommands.Size = new System.Drawing.Size(614, 457);
            this.tlpCommands.TabIndex = 2;
            // 
            // grpPreTrip
            // 
            this.grpPreTrip.Controls.Add(this.lblPreTrip);
            this.grpPreTrip.Controls.Add(this.btnPreTrip);
            this.grpPreTrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpPreTrip.Location = new System.Drawing.Point(136, 389);
            this.grpPreTrip.Name = "grpPreTrip";
            this.grpPreTrip.Size = new System.Drawing.Size(475, 32);
            this.grpPreTrip.TabIndex = 15;
            this.grpPreTrip.TabStop = false;
            this.grpPreTrip.Text = "PreTrip";
            // 
            // lblPreTrip
            // 
            this.lblPreTrip.AutoSize = true;
            this.lblPreTrip.Location = new System.Drawing.Point(24, 21);
            this.lblPreTrip.Name = "lblPreTrip";
            this.lblPreTrip.Size = new System.Drawing.Size(75, 13);
            this.lblPreTrip.TabIndex = 4;
            this.lblPreTrip.Text = "Initiate PreTrip";
            // 
            // btnPreTrip
            // 
            this.btnPreTrip.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPreTrip.Location = new System.Drawing.Point(405, 16);
            this.btnPreTrip.Name = "btnPreTrip";
            this.btnPreTrip.Size = new System.Drawing.Size(75, 23);
            this.btnPreTrip.TabIndex = 3;
            this.btnPreTrip.Text = "&Send";
            this.btnPreTrip.UseVisualStyleBackColor = true;
            // 
            // grpManualDefrost
            // 
            this.grpManualDefrost.Controls.Add(this.lblManualDefrost);
            this.grpManualDefrost.Controls.Add(this.btnManualDefrost);
            this.grpManualDefrost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpManualDefrost.Location = new System.Drawing.Point(136, 427);
            this.grpManualDefrost.Name = "grpManualDefrost";
            this.grpManualDefrost.Size = new System.Drawing.Size(475, 27);
            this.grpManualDefrost.TabIndex = 16;
            this.grpManualDefrost.TabStop = false;
            this.grpManualDefrost.Text = "Manual Defrost";
            // 
            // lblManualDefrost
            // 
            this.lblManualDefrost.AutoSize = true;
            this.lblManualDefrost.Location = new System.Drawing.Point(27, 20);
            this.lblManualDefrost.Name = "lblManualDefrost";
            this.lblManualDefrost.Size = new System.Drawing.Size(113, 13);
            this.lblManualDefrost.TabIndex = 5;
            this.lblManualDefrost.Text = "Initiate Manual Defrost";
            // 
            // btnManualDefrost
            // 
            this.btnManualDefrost.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnManualDefrost.Location = new System.Drawing.Point(405, 15);
            this.btnManualDefrost.Name = "btnManualDefrost";
            this.btnManualDefrost.Size = new System.Drawing.Size(75, 23);
            this.btnManualDefrost.TabIndex = 4;
            this.btnManualDefrost.Text = "&Send";
            this.btnManualDefrost.UseVisualStyleBackColor = true;
            // 
            // tlpCentre
            // 
            this.tlpCentre.ColumnCount = 1;
            this.tlpCentre.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCentre.Controls.Add(this.grpComment, 0, 0);
            this.tlpCentre.Controls.Add(this.grpTimeSet, 0, 1);
            this.tlpCentre.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCentre.Location = new System.Drawing.Point(136, 154);
            this.tlpCentre.Name = "tlpCentre";
            this.tlpCentre.RowCount = 2;
            this.tlpCentre.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCentre.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCentre.Size = new System.Drawing.Size(475, 229);
            this.tlpCentre.TabIndex = 17;
            // 
            // grpComment
            // 
            this.grpComment.Controls.Add(this.lblTripCommentLength);
            this.grpComment.Controls.Add(this.tableLayoutPanel1);
            this.grpComment.Controls.Add(this.lblCommentLength);
            this.grpComment.Location = new System.Drawing.Point(3, 3);
            this.grpComment.Name = "grpComment";
            this.grpComment.Size = new System.Drawing.Size(469, 153);
            this.grpComment.TabIndex = 1;
            this.grpComment.TabStop = false;
            // 
            // lblTripCommentLength
            // 
            this.lblTripCommentLength.AutoSize = true;
            this.lblTripCommentLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTripCommentLength.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.lblTripCommentLength.Location = new System.Drawing.Point(133, 109);
            this.lblTripCommentLength.Name = "lblTripCommentLength";
            this.lblTripCommentLength.Size = new System.Drawing.Size(0, 12);
            this.lblTripCommentLength.TabIndex = 20;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.txtComment, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblTripComment, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(11, 24);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(433, 114);
            this.tableLayoutPanel1.TabIndex = 18;
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(60, 3);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(360, 65);
            this.txtComment.TabIndex = 0;
            this.txtComment.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtComment_KeyPress);
            // 
            // lblTripComment
            // 
            this.lblTripComment.AutoSize = true;
            this.lblTripComment.Location = new System.Drawing.Point(3, 0);
            this.lblTripComment.Name = "lblTripComment";
            this.lblTripComment.Size = new System.Drawing.Size(51, 13);
            this.lblTripComment.TabIndex = 18;
            this.lblTripComment.Text = "Comment";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(60, 74);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(370, 37);
            this.panel1.TabIndex = 19;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.btnComment, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnTripStart, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnCloseTripStart, 2, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(370, 37);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // btnComment
            // 
            this.btnComment.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnComment.AutoSize = true;
            this.btnComment.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnComment.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnComment.Location = new System.Drawing.Point(3, 6);
            this.btnComment.Name = "btnComment";
            this.btnComment.Size = new System.Drawing.Size(91, 25);
            this.btnComment.TabIndex = 19;
            this.btnComment.Text = "Send &Comment";
            this.btnComment.UseVisualStyleBackColor = true;
            this.btnComment.Click += new System.EventHandler(this.btnComment_Click);
            // 
            // btnTripStart
            // 
            this.btnTripStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnTripStart.AutoSize = true;
            this.btnTripStart.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnTripStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTripStart.Location = new System.Drawing.Point(100, 6);
            this.btnTripStart.Name = "btnTripStart";
            this.btnTripStart.Size = new System.Drawing.Size(90, 25);
            this.btnTripStart.TabIndex = 2;
            this.btnTripStart.Text = "&Send Trip Start";
            this.btnTripStart.UseVisualStyleBackColor = true;
            this.btnTripStart.Click += new System.EventHandler(this.btnTripStart_Click);
            // 
            // btnCloseTripStart
            // 
            this.btnCloseTripStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnCloseTripStart.AutoSize = true;
            this.btnCloseTripStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCloseTripStart.Location = new System.Drawing.Point(196, 6);
            this.btnCloseTripStart.Name = "btnCloseTripStart";
            this.btnCloseTripStart.Size = new System.Drawing.Size(81, 25);
            this.btnCloseTripStart.TabIndex = 21;
            this.btnCloseTripStart.Text = "Close";
            this.btnCloseTripStart.UseVisualStyleBackColor = true;
            this.btnCloseTripStart.Click += new System.EventHandler(this.btnCloseTripStart_Click);
            // 
            // lblCommentLength
            // 
            this.lblCommentLength.AutoSize = true;
            this.lblCommentLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCommentLength.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            this.lblCommentLength.Location = new System.Drawing.Point(136, 47);
            this.lblCommentLength.Name = "lblCommentLength";
            this.lblCommentLength.Size = new System.Drawing.Size(0, 12);
            this.lblCommentLength.TabIndex = 3;
            // 
            // grpTimeSet
            // 
            this.grpTimeSet.Controls.Add(this.btnSetTimeClose);
            this.grpTimeSet.Controls.Add(this.rdPCTime);
            this.grpTimeSet.Controls.Add(this.rdUserTime);
            this.grpTimeSet.Controls.Add(this.btnTimeSet);
            this.grpTimeSet.Controls.Add(this.dtUserDate);
            this.grpTimeSet.Controls.Add(this.txtMicrprocessorTime);
            this.grpTimeSet.Controls.Add(this.txtMicrprocessorDate);
            this.grpTimeSet.Controls.Add(this.dtUserTime);
            this.grpTimeSet.Controls.Add(this.txtPCDateTime);
            this.grpTimeSet.Controls.Add(this.txtPCDateDate);
            this.grpTimeSet.Controls.Add(this.lblDate);
            this.grpTimeSet.Controls.Add(this.lblTime);
            this.grpTimeSet.Controls.Add(this.lblUserDateTime);
            this.grpTimeSet.Controls.Add(this.lblMicroprocessor);
            this.grpTimeSet.Controls.Add(this.lblPCDateTime);
            this.grpTimeSet.Location = new System.Drawing.Point(3, 162);
            this.grpTimeSet.Name = "grpTimeSet";
            this.grpTimeSet.Size = new System.Drawing.Size(451, 218);
            this.grpTimeSet.TabIndex = 0;
            this.grpTimeSet.TabStop = false;
            this.grpTimeSet.Text = "Time Set";
            // 
            // btnSetTimeClose
            // 
            this.btnSetTimeClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetTimeClose.Location = new System.Drawing.Point(262, 161);
            this.btnSetTimeClose.Name = "btnSetTimeClose";
            this.btnSetTimeClose.Size = new System.Drawing.Size(75, 23);
            this.btnSetTimeClose.TabIndex = 16;
            this.btnSetTimeClose.Text = "Close";
            this.btnSetTimeClose.UseVisualStyleBackColor = true;
            this.btnSetTimeClose.Click += new System.EventHandler(this.btnSetTimeClose_Click);
            // 
            // rdPCTime
            // 
            this.rdPCTime.AutoSize = true;
            this.rdPCTime.Location = new System.Drawing.Point(30, 38);
            this.rdPCTime.Name = "rdPCTime";
            this.rdPCTime.Size = new System.Drawing.Size(231, 17);
            this.rdPCTime.TabIndex = 1;
            this.rdPCTime.TabStop = true;
            this.rdPCTime.Text = "Synchronize the Microprocessor to PC Time";
            this.rdPCTime.UseVisualStyleBackColor = true;
            // 
            // rdUserTime
            // 
            this.rdUserTime.AutoSize = true;
            this.rdUserTime.Location = new System.Drawing.Point(30, 15);
            this.rdUserTime.Name = "rdUserTime";
            this.rdUserTime.Size = new System.Drawing.Size(200, 17);
            this.rdUserTime.TabIndex = 0;
            this.rdUserTime.TabStop = true;
            this.rdUserTime.Text = "Set the Microprocessor to User Time ";
            this.rdUserTime.UseVisualStyleBackColor = true;
            // 
            // btnTimeSet
            // 
            this.btnTimeSet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTimeSet.Location = new System.Drawing.Point(152, 161);
            this.btnTimeSet.Name = "btnTimeSet";
            this.btnTimeSet.Size = new System.Drawing.Size(75, 23);
            this.btnTimeSet.TabIndex = 0;
            this.btnTimeSet.Text = "&Send";
            this.btnTimeSet.UseVisualStyleBackColor = true;
            this.btnTimeSet.Click += new System.EventHandler(this.btnTimeSet_Click);
            // 
            // dtUserDate
            // 
            this.dtUserDate.CustomFormat = "MM-dd-yyyy";
            this.dtUserDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtUserDate.Location = new System.Drawing.Point(149, 132);
            this.dtUserDate.Name = "dtUserDate";
            this.dtUserDate.Size = new System.Drawing.Size(121, 20);
            this.dtUserDate.TabIndex = 2;
            // 
            // txtMicrprocessorTime
            // 
            this.txtMicrprocessorTime.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.txtMicrprocessorTime.Enabled = false;
            this.txtMicrprocessorTime.Location = new System.Drawing.Point(303, 106);
            this.txtMicrprocessorTime.Name = "txtMicrprocessorTime";
            this.txtMicrprocessorTime.Size = new System.Drawing.Size(121, 20);
            this.txtMicrprocessorTime.TabIndex = 10;
            // 
            // txtMicrprocessorDate
            // 
            this.txtMicrprocessorDate.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.txtMicrprocessorDate.Enabled = false;
            this.txtMicrprocessorDate.Location = new System.Drawing.Point(149, 106);
            this.txtMicrprocessorDate.Name = "txtMicrprocessorDate";
            this.txtMicrprocessorDate.Size = new System.Drawing.Size(121, 20);
            this.txtMicrprocessorDate.TabIndex = 9;
            // 
            // dtUserTime
            // 
            this.dtUserTime.CustomFormat = "hh:mm:tt";
            this.dtUserTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtUserTime.Location = new System.Drawing.Point(303, 132);
            this.dtUserTime.Name = "dtUserTime";
            this.dtUserTime.ShowUpDown = true;
            this.dtUserTime.Size = new System.Drawing.Size(121, 20);
            this.dtUserTime.TabIndex = 8;
            // 
            // txtPCDateTime
            // 
            this.txtPCDateTime.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.txtPCDateTime.Enabled = false;
            this.txtPCDateTime.Location = new System.Drawing.Point(303, 83);
            this.txtPCDateTime.Name = "txtPCDateTime";
            this.txtPCDateTime.Size = new System.Drawing.Size(121, 20);
            this.txtPCDateTime.TabIndex = 7;
            this.txtPCDateTime.Text = "11:00 PM";
            // 
            // txtPCDateDate
            // 
            this.txtPCDateDate.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.txtPCDateDate.Enabled = false;
            this.txtPCDateDate.Location = new System.Drawing.Point(149, 83);
            this.txtPCDateDate.Name = "txtPCDateDate";
            this.txtPCDateDate.Size = new System.Drawing.Size(123, 20);
            this.txtPCDateDate.TabIndex = 6;
            this.txtPCDateDate.Text = "25-02-2008";
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(155, 63);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(42, 13);
            this.lblDate.TabIndex = 5;
            this.lblDate.Text = "--Date--";
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Location = new System.Drawing.Point(332, 63);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(42, 13);
            this.lblTime.TabIndex = 4;
            this.lblTime.Text = "--Time--";
            // 
            // lblUserDateTime
            // 
            this.lblUserDateTime.AutoSize = true;
            this.lblUserDateTime.Location = new System.Drawing.Point(24, 132);
            this.lblUserDateTime.Name = "lblUserDateTime";
            this.lblUserDateTime.Size = new System.Drawing.Size(32, 13);
            this.lblUserDateTime.TabIndex = 3;
            this.lblUserDateTime.Text = "User:";
            // 
            // lblMicroprocessor
            // 
            this.lblMicroprocessor.AutoSize = true;
            this.lblMicroprocessor.Location = new System.Drawing.Point(24, 106);
            this.lblMicroprocessor.Name = "lblMicroprocessor";
            this.lblMicroprocessor.Size = new System.Drawing.Size(82, 13);
            this.lblMicroprocessor.TabIndex = 2;
            this.lblMicroprocessor.Text = "Microprocessor:";
            // 
            // lblPCDateTime
            // 
            this.lblPCDateTime.AutoSize = true;
            this.lblPCDateTime.Location = new System.Drawing.Point(24, 83);
            this.lblPCDateTime.Name = "lblPCDateTime";
            this.lblPCDateTime.Size = new System.Drawing.Size(97, 13);
            this.lblPCDateTime.TabIndex = 1;
            this.lblPCDateTime.Text = "PC Date and Time:";
            // 
            // errorProviderComments1
            // 
            this.errorProviderComments1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProviderComments1.ContainerControl = this;
            // 
            // errorProviderComments
            // 
            this.errorProviderComments.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProviderComments.ContainerControl = this;
            // 
            // Commands
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.ClientSize = new System.Drawing.Size(615, 467);
            this.Controls.Add(this.tlpCommands);
            this.Name = "Commands";
            this.Text = "Set &Date / Time";
            this.Load += new System.EventHandler(this.Commands_Load);
            this.ParentChanged += new System.EventHandler(this.Commands_ParentChanged);
            this.tlpCommands.ResumeLayout(false);
            this.grpPreTrip.ResumeLayout(false);
            this.grpPreTrip.PerformLayout();
            this.grpManualDefrost.ResumeLayout(false);
            this.grpManualDefrost.PerformLayout();
            this.tlpCentre.ResumeLayout(false);
            this.grpComment.ResumeLayout(false);
            this.grpComment.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.grpTimeSet.ResumeLayout(false);
            this.grpTimeSet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderComments1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderComments)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpTimeSet;
        private System.Windows.Forms.DateTimePicker dtUserDate;
        private System.Windows.Forms.TextBox txtMicrprocessorTime;
        private System.Windows.Forms.TextBox txtMicrprocessorDate;
        private System.Windows.Forms.TextBox txtPCDateTime;
        private System.Windows.Forms.TextBox txtPCDateDate;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblUserDateTime;
        private System.Windows.Forms.Label lblMicroprocessor;
        private System.Windows.Forms.Label lblPCDateTime;
        private System.Windows.Forms.RadioButton rdPCTime;
        private System.Windows.Forms.RadioButton rdUserTime;
        private System.Windows.Forms.Button btnTimeSet;
        private System.Windows.Forms.TableLayoutPanel tlpCommands;
        private System.Windows.Forms.GroupBox grpComment;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.ErrorProvider errorProviderComments1;
        private System.Windows.Forms.DateTimePicker dtUserTime;
        private System.Windows.Forms.Label lblCommentLength;
        private System.Windows.Forms.Button btnSetTimeClose;
        private System.Windows.Forms.Label lblTripComment;
        private System.Windows.Forms.GroupBox grpPreTrip;
        private System.Windows.Forms.Label lblPreTrip;
        private System.Windows.Forms.Button btnPreTrip;
        private System.Windows.Forms.GroupBox grpManualDefrost;
        private System.Windows.Forms.Label lblManualDefrost;
        private System.Windows.Forms.Button btnManualDefrost;
        private System.Windows.Forms.Label lblTripCommentLength;
        private ErrorProviderFixed errorProviderComments;
        private System.Windows.Forms.TableLayoutPanel tlpCentre;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button btnComment;
        private System.Windows.Forms.Button btnTripStart;
        private System.Windows.Forms.Button btnCloseTripStart;
    }
}
