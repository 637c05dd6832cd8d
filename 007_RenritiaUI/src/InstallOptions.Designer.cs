namespace Renritia.UI
{
    partial class InstallOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnInstallAll = new System.Windows.Forms.Button();
            this.lblCarrierUSBThumbDrive = new System.Windows.Forms.Label();
            this.grpAvailableOptions = new System.Windows.Forms.GroupBox();
            this.grdvOptions = new System.Windows.Forms.DataGridView();
            this.grdcInstallStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdcOptionText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdcTotalClicks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdcRemainingClicks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblUsbName = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblProgressStatus = new System.Windows.Forms.Label();
            this.btnRemoveAll = new System.Windows.Forms.Button();
            this.lblWarning = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.grpAvailableOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdvOptions)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnInstallAll
            // 
            this.btnInstallAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnInstallAll.Location = new System.Drawing.Point(3, 3);
            this.btnInstallAll.Name = "btnInstallAll";
            this.btnInstallAll.Size = new System.Drawing.Size(100, 24);
            this.btnInstallAll.TabIndex = 58;
            this.btnInstallAll.Text = "Install All";
            this.btnInstallAll.UseVisualStyleBackColor = true;
            this.btnInstallAll.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // lblCarrierUSBThumbDrive
            // 
            this.lblCarrierUSBThumbDrive.AutoSize = true;
            this.lblCarrierUSBThumbDrive.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCarrierUSBThumbDrive.Location = new System.Drawing.Point(17, 14);
            this.lblCarrierUSBThumbDrive.Name = "lblCarrierUSBThumbDrive";
            this.lblCarrierUSBThumbDrive.Size = new System.Drawing.Size(185, 16);
            this.lblCarrierUSBThumbDrive.TabIndex = 59;
            this.lblCarrierUSBThumbDrive.Text = "CARRIER USB Thumb Drive:";
            // 
            // grpAvailableOptions
            // 
            this.grpAvailableOptions.Controls.Add(this.grdvOptions);
            this.grpAvailableOptions.Location = new System.Drawing.Point(19, 44);
            this.grpAvailableOptions.Name = "grpAvailableOptions";
            this.grpAvailableOptions.Size = new System.Drawing.Size(605, 201);
            this.grpAvailableOptions.TabIndex = 61;
            this.grpAvailableOptions.TabStop = false;
            this.grpAvailableOptions.Text = "Available Options";
            // 
            // grdvOptions
            // 
            this.grdvOptions.AllowUserToAddRows = false;
            this.grdvOptions.AllowUserToDeleteRows = false;
            this.grdvOptions.AllowUserToResizeRows = false;
            this.grdvOptions.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdvOptions.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.grdvOptions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdvOptions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdvOptions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdvOptions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.grdcInstallStatus,
            this.grdcOptionText,
            this.grdcTotalClicks,
            this.grdcRemainingClicks});
            this.grdvOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdvOptions.Location = new System.Drawing.Point(3, 16);
            this.grdvOptions.Name = "grdvOptions";
            this.grdvOptions.RowHeadersVisible = false;
            this.grdvOptions.Size = new System.Drawing.Size(599, 182);
            this.grdvOptions.TabIndex = 0;
            this.grdvOptions.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.grdvOptions_CellBeginEdit);
            this.grdvOptions.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdvOptions_CellClick);
            // 
            // grdcInstallStatus
            // 
            this.grdcInstallStatus.FillWeight = 57.23282F;
            this.grdcInstallStatus.HeaderText = "Action";
            this.grdcInstallStatus.Name = "grdcInstallStatus";
            this.grdcInstallStatus.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.grdcInstallStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // grdcOptionText
            // 
            this.grdcOptionText.DataPropertyName = "Text";
            this.grdcOptionText.FillWeight = 168.9025F;
            this.grdcOptionText.HeaderText = "Option";
            this.grdcOptionText.Name = "grdcOptionText";
            this.grdcOptionText.ReadOnly = true;
            // 
            // grdcTotalClicks
            // 
            this.grdcTotalClicks.DataPropertyName = "TotalClicks";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.grdcTotalClicks.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdcTotalClicks.FillWeight = 96.28705F;
            this.grdcTotalClicks.HeaderText = "Total Clicks";
            this.grdcTotalClicks.Name = "grdcTotalClicks";
            this.grdcTotalClicks.ReadOnly = true;
            // 
            // grdcRemainingClicks
            // 
            this.grdcRemainingClicks.DataPropertyName = "RemainingClicks";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.grdcRemainingClicks.DefaultCellStyle = dataGridViewCellStyle3;
            this.grdcRemainingClicks.FillWeight = 93.50006F;
            this.grdcRemainingClicks.HeaderText = "Remaining Clicks";
            this.grdcRemainingClicks.Name = "grdcRemainingClicks";
            this.grdcRemainingClicks.ReadOnly = true;
            this.grdcRemainingClicks.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // lblUsbName
            // 
            this.lblUsbName.AutoSize = true;
            this.lblUsbName.Location = new System.Drawing.Point(217, 16);
            this.lblUsbName.Name = "lblUsbName";
            this.lblUsbName.Size = new System.Drawing.Size(29, 13);
            this.lblUsbName.TabIndex = 59;
            this.lblUsbName.Text = "USB";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(311, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(91, 24);
            this.btnClose.TabIndex = 62;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblProgressStatus
            // 
            this.lblProgressStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblProgressStatus.AutoSize = true;
            this.lblProgressStatus.Location = new System.Drawing.Point(3, 3);
            this.lblProgressStatus.Name = "lblProgressStatus";
            this.lblProgressStatus.Size = new System.Drawing.Size(38, 13);
            this.lblProgressStatus.TabIndex = 63;
            this.lblProgressStatus.Text = "Ready";
            this.lblProgressStatus.Visible = false;
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRemoveAll.Location = new System.Drawing.Point(109, 3);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(100, 24);
            this.btnRemoveAll.TabIndex = 58;
            this.btnRemoveAll.Text = "Remove All";
            this.btnRemoveAll.UseVisualStyleBackColor = true;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // lblWarning
            // 
            this.lblWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWarning.AutoSize = true;
            this.lblWarning.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWarning.ForeColor = System.Drawing.Color.Red;
            this.lblWarning.Location = new System.Drawing.Point(255, 15);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(315, 18);
            this.lblWarning.TabIndex = 64;
            this.lblWarning.Text = "DO NOT REMOVE USB AND CAN ADAPTER";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRefresh.Location = new System.Drawing.Point(215, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(90, 24);
            this.btnRefresh.TabIndex = 65;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.btnInstallAll, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnRefresh, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnRemoveAll, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnClose, 3, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(223, 271);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(405, 30);
            this.tableLayoutPanel1.TabIndex = 66;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.lblProgressStatus, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(20, 248);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(601, 20);
            this.tableLayoutPanel2.TabIndex = 67;
            // 
            // InstallOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 303);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.grpAvailableOptions);
            this.Controls.Add(this.lblUsbName);
            this.Controls.Add(this.lblCarrierUSBThumbDrive);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InstallOptions";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modify Options";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InstallOptions_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.InstallOptions_FormClosed);
            this.Load += new System.EventHandler(this.InstallOptions_Load);
            this.grpAvailableOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdvOptions)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnInstallAll;
        private System.Windows.Forms.Label lblCarrierUSBThumbDrive;
        private System.Windows.Forms.GroupBox grpAvailableOptions;
        private System.Windows.Forms.Label lblUsbName;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblProgressStatus;
        private System.Windows.Forms.Button btnRemoveAll;
        private System.Windows.Forms.DataGridView grdvOptions;
        private System.Windows.Forms.Label lblWarning;
        private System.Windows.Forms.DataGridViewTextBoxColumn grdcInstallStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn grdcOptionText;
        private System.Windows.Forms.DataGridViewTextBoxColumn grdcTotalClicks;
        private System.Windows.Forms.DataGridViewTextBoxColumn grdcRemainingClicks;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    }
}
