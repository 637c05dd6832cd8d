namespace Renritia.UI
{
    partial class AuditManagement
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlUser = new System.Windows.Forms.Panel();
            this.lblRecord = new System.Windows.Forms.Label();
            this.btnDeleteAll = new System.Windows.Forms.Button();
            this.cmbNoOfRecords = new System.Windows.Forms.ComboBox();
            this.btnLast = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnDeleteAudits = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnFirst = new System.Windows.Forms.Button();
            this.dtpAuditToDate = new System.Windows.Forms.DateTimePicker();
            this.lblAuditToDate = new System.Windows.Forms.Label();
            this.dtpAuditFromDate = new System.Windows.Forms.DateTimePicker();
            this.lblAuditFromDate = new System.Windows.Forms.Label();
            this.btnSearchAudits = new System.Windows.Forms.Button();
            this.grpAudit = new System.Windows.Forms.GroupBox();
            this.dgAudits = new System.Windows.Forms.DataGridView();
            this.AuditID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AuditUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AuditOperation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UpdatedOn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.conMenuAudit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.conMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tblPanelAudits = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpAuditFilter = new System.Windows.Forms.GroupBox();
            this.lblAuditOperations = new System.Windows.Forms.Label();
            this.cmbAuditOperation = new System.Windows.Forms.ComboBox();
            this.pnlUser.SuspendLayout();
            this.grpAudit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgAudits)).BeginInit();
            this.conMenuAudit.SuspendLayout();
            this.tblPanelAudits.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grpAuditFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUser
            // 
            this.pnlUser.Controls.Add(this.lblRecord);
            this.pnlUser.Controls.Add(this.btnDeleteAll);
            this.pnlUser.Controls.Add(this.cmbNoOfRecords);
            this.pnlUser.Controls.Add(this.btnLast);
            this.pnlUser.Controls.Add(this.btnClose);
            this.pnlUser.Controls.Add(this.btnNext);
            this.pnlUser.Controls.Add(this.btnDeleteAudits);
            this.pnlUser.Controls.Add(this.btnPrevious);
            this.pnlUser.Controls.Add(this.btnFirst);
            this.pnlUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUser.Location = new System.Drawing.Point(23, 387);
            this.pnlUser.Name = "pnlUser";
            this.pnlUser.Size = new System.Drawing.Size(766, 42);
            this.pnlUser.TabIndex = 16;
            // 
            // lblRecord
            // 
            this.lblRecord.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblRecord.AutoSize = true;
            this.lblRecord.Location = new System.Drawing.Point(624, 16);
            this.lblRecord.Name = "lblRecord";
            this.lblRecord.Size = new System.Drawing.Size(0, 13);
            this.lblRecord.TabIndex = 83;
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDeleteAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteAll.Location = new System.Drawing.Point(220, 11);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Size = new System.Drawing.Size(91, 23);
            this.btnDeleteAll.TabIndex = 6;
            this.btnDeleteAll.Text = "Delete &All";
            this.btnDeleteAll.UseVisualStyleBackColor = true;
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            // 
            // cmbNoOfRecords
            // 
            this.cmbNoOfRecords.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmbNoOfRecords.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNoOfRecords.FormatString = "N2";
            this.cmbNoOfRecords.FormattingEnabled = true;
            this.cmbNoOfRecords.Items.AddRange(new object[] {
            "15",
            "25",
            "35",
            "45",
            "55"});
            this.cmbNoOfRecords.Location = new System.Drawing.Point(579, 13);
            this.cmbNoOfRecords.Name = "cmbNoOfRecords";
            this.cmbNoOfRecords.Size = new System.Drawing.Size(44, 21);
            this.cmbNoOfRecords.TabIndex = 79;
            this.cmbNoOfRecords.SelectedIndexChanged += new System.EventHandler(this.cmbNoOfRecords_SelectedIndexChanged);
            // 
            // btnLast
            // 
            this.btnLast.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnLast.Enabled = false;
            this.btnLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLast.Location = new System.Drawing.Point(541, 11);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(32, 23);
            this.btnLast.TabIndex = 82;
            this.btnLast.Text = ">|";
            this.btnLast.UseVisualStyleBackColor = true;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(318, 11);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnNext.Enabled = false;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Location = new System.Drawing.Point(502, 11);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(32, 23);
            this.btnNext.TabIndex = 81;
            this.btnNext.Text = ">";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnDeleteAudits
            // 
            this.btnDeleteAudits.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDeleteAudits.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteAudits.Location = new System.Drawing.Point(138, 11);
            this.btnDeleteAudits.Name = "btnDeleteAudits";
            this.btnDeleteAudits.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteAudits.TabIndex = 4;
            this.btnDeleteAudits.Text = "&Delete";
            this.btnDeleteAudits.UseVisualStyleBackColor = true;
            this.btnDeleteAudits.Click += new System.EventHandler(this.btnDeleteAudits_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPrevious.Enabled = false;
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.Location = new System.Drawing.Point(464, 11);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(32, 23);
            this.btnPrevious.TabIndex = 80;
            this.btnPrevious.Text = "<";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnFirst
            // 
            this.btnFirst.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnFirst.Enabled = false;
            this.btnFirst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFirst.Location = new System.Drawing.Point(426, 11);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(32, 23);
            this.btnFirst.TabIndex = 78;
            this.btnFirst.Text = "|<";
            this.btnFirst.UseVisualStyleBackColor = true;
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // dtpAuditToDate
            // 
            this.dtpAuditToDate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.dtpAuditToDate.CustomFormat = "yyyy-MM-dd";
            this.dtpAuditToDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpAuditToDate.Location = new System.Drawing.Point(549, 10);
            this.dtpAuditToDate.Name = "dtpAuditToDate";
            this.dtpAuditToDate.Size = new System.Drawing.Size(109, 20);
            this.dtpAuditToDate.TabIndex = 68;
            this.dtpAuditToDate.Value = new System.DateTime(2008, 4, 17, 0, 0, 0, 0);
            // 
            // lblAuditToDate
            // 
            this.lblAuditToDate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblAuditToDate.Location = new System.Drawing.Point(494, 13);
            this.lblAuditToDate.Name = "lblAuditToDate";
            this.lblAuditToDate.Size = new System.Drawing.Size(49, 13);
            this.lblAuditToDate.TabIndex = 69;
            this.lblAuditToDate.Text = "To Date:";
            // 
            // dtpAuditFromDate
            // 
            this.dtpAuditFromDate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.dtpAuditFromDate.CustomFormat = "yyyy-MM-dd";
            this.dtpAuditFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpAuditFromDate.Location = new System.Drawing.Point(377, 10);
            this.dtpAuditFromDate.Name = "dtpAuditFromDate";
            this.dtpAuditFromDate.Size = new System.Drawing.Size(109, 20);
            this.dtpAuditFromDate.TabIndex = 1;
            this.dtpAuditFromDate.Value = new System.DateTime(2008, 4, 17, 0, 0, 0, 0);
            // 
            // lblAuditFromDate
            // 
            this.lblAuditFromDate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblAuditFromDate.Location = new System.Drawing.Point(314, 13);
            this.lblAuditFromDate.Name = "lblAuditFromDate";
            this.lblAuditFromDate.Size = new System.Drawing.Size(60, 13);
            this.lblAuditFromDate.TabIndex = 9;
            this.lblAuditFromDate.Text = "From Date:";
            // 
            // btnSearchAudits
            // 
            this.btnSearchAudits.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSearchAudits.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchAudits.Location = new System.Drawing.Point(679, 9);
            this.btnSearchAudits.Name = "btnSearchAudits";
            this.btnSearchAudits.Size = new System.Drawing.Size(75, 23);
            this.btnSearchAudits.TabIndex = 3;
            this.btnSearchAudits.Text = "&Search";
            this.btnSearchAudits.UseVisualStyleBackColor = true;
            this.btnSearchAudits.Click += new System.EventHandler(this.btnSearchAudits_Click);
            // 
            // grpAudit
            // 
            this.grpAudit.Controls.Add(this.dgAudits);
            this.grpAudit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpAudit.Location = new System.Drawing.Point(23, 45);
            this.grpAudit.Name = "grpAudit";
            this.grpAudit.Size = new System.Drawing.Size(766, 336);
            this.grpAudit.TabIndex = 5;
            this.grpAudit.TabStop = false;
            this.grpAudit.Text = "Audit List";
            // 
            // dgAudits
            // 
            this.dgAudits.AllowUserToAddRows = false;
            this.dgAudits.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgAudits.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgAudits.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgAudits.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AuditID,
            this.AuditUserName,
            this.AuditOperation,
            this.UpdatedOn});
            this.dgAudits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgAudits.Location = new System.Drawing.Point(3, 16);
            this.dgAudits.Name = "dgAudits";
            this.dgAudits.ReadOnly = true;
            this.dgAudits.RowTemplate.ContextMenuStrip = this.conMenuAudit;
            this.dgAudits.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgAudits.Size = new System.Drawing.Size(760, 317);
            this.dgAudits.TabIndex = 1;
            this.dgAudits.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgAudits_MouseDown);
            this.dgAudits.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.dgAudits_PreviewKeyDown);
            // 
            // AuditID
            // 
            this.AuditID.DataPropertyName = "audit_id";
            this.AuditID.HeaderText = "Audit ID";
            this.AuditID.MaxInputLength = 12;
            this.AuditID.Name = "AuditID";
            this.AuditID.ReadOnly = true;
            this.AuditID.Visible = false;
            // 
            // AuditUserName
            // 
            this.AuditUserName.DataPropertyName = "audit_username";
            this.AuditUserName.HeaderText = "Audit User Name";
            this.AuditUserName.Name = "AuditUserName";
            this.AuditUserName.ReadOnly = true;
            // 
            // AuditOperation
            // 
            this.AuditOperation.DataPropertyName = "audit_operation";
            this.AuditOperation.HeaderText = "Audit Operation";
            this.AuditOperation.Name = "AuditOperation";
            this.AuditOperation.ReadOnly = true;
            // 
            // UpdatedOn
            // 
            this.UpdatedOn.DataPropertyName = "updated_on";
            this.UpdatedOn.HeaderText = "Updated On";
            this.UpdatedOn.Name = "UpdatedOn";
            this.UpdatedOn.ReadOnly = true;
            // 
            // conMenuAudit
            // 
            this.conMenuAudit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conMenuDelete});
            this.conMenuAudit.Name = "conMenuAudit";
            this.conMenuAudit.Size = new System.Drawing.Size(117, 26);
            this.conMenuAudit.Text = "Audit List";
            // 
            // conMenuDelete
            // 
            this.conMenuDelete.Name = "conMenuDelete";
            this.conMenuDelete.Size = new System.Drawing.Size(116, 22);
            this.conMenuDelete.Text = "Delete";
            this.conMenuDelete.Click += new System.EventHandler(this.conMenuDelete_Click);
            // 
            // tblPanelAudits
            // 
            this.tblPanelAudits.AutoScroll = true;
            this.tblPanelAudits.AutoSize = true;
            this.tblPanelAudits.ColumnCount = 2;
            this.tblPanelAudits.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 2.556391F));
            this.tblPanelAudits.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 97.44361F));
            this.tblPanelAudits.Controls.Add(this.panel1, 1, 0);
            this.tblPanelAudits.Controls.Add(this.grpAudit, 1, 1);
            this.tblPanelAudits.Controls.Add(this.pnlUser, 1, 2);
            this.tblPanelAudits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPanelAudits.Location = new System.Drawing.Point(0, 4);
            this.tblPanelAudits.Name = "tblPanelAudits";
            this.tblPanelAudits.RowCount = 3;
            this.tblPanelAudits.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.00089F));
            this.tblPanelAudits.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 88.99911F));
            this.tblPanelAudits.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tblPanelAudits.Size = new System.Drawing.Size(792, 432);
            this.tblPanelAudits.TabIndex = 20;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grpAuditFilter);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(23, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(766, 36);
            this.panel1.TabIndex = 17;
            // 
            // grpAuditFilter
            // 
            this.grpAuditFilter.AutoSize = true;
            this.grpAuditFilter.Controls.Add(this.lblAuditOperations);
            this.grpAuditFilter.Controls.Add(this.cmbAuditOperation);
            this.grpAuditFilter.Controls.Add(this.dtpAuditFromDate);
            this.grpAuditFilter.Controls.Add(this.btnSearchAudits);
            this.grpAuditFilter.Controls.Add(this.dtpAuditToDate);
            this.grpAuditFilter.Controls.Add(this.lblAuditToDate);
            this.grpAuditFilter.Controls.Add(this.lblAuditFromDate);
            this.grpAuditFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpAuditFilter.Location = new System.Drawing.Point(0, 0);
            this.grpAuditFilter.Name = "grpAuditFilter";
            this.grpAuditFilter.Size = new System.Drawing.Size(766, 36);
            this.grpAuditFilter.TabIndex = 70;
            this.grpAuditFilter.TabStop = false;
            this.grpAuditFilter.Text = "Audit Filter";
            // 
            // lblAuditOperations
            // 
            this.lblAuditOperations.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblAuditOperations.Location = new System.Drawing.Point(10, 13);
            this.lblAuditOperations.Name = "lblAuditOperations";
            this.lblAuditOperations.Size = new System.Drawing.Size(62, 13);
            this.lblAuditOperations.TabIndex = 71;
            this.lblAuditOperations.Text = "Operations:";
            // 
            // cmbAuditOperation
            // 
            this.cmbAuditOperation.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmbAuditOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAuditOperation.FormattingEnabled = true;
            this.cmbAuditOperation.Location = new System.Drawing.Point(77, 10);
            this.cmbAuditOperation.Name = "cmbAuditOperation";
            this.cmbAuditOperation.Size = new System.Drawing.Size(234, 21);
            this.cmbAuditOperation.TabIndex = 70;
            this.cmbAuditOperation.SelectedIndexChanged += new System.EventHandler(this.cmbAuditOperation_SelectedIndexChanged);
            // 
            // AuditManagement
            // 
            this.AcceptButton = this.btnSearchAudits;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 436);
            this.Controls.Add(this.tblPanelAudits);
            this.Name = "AuditManagement";
            this.Text = "Manage Audit";
            this.Load += new System.EventHandler(this.AuditList_Load);
            this.pnlUser.ResumeLayout(false);
            this.pnlUser.PerformLayout();
            this.grpAudit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgAudits)).EndInit();
            this.conMenuAudit.ResumeLayout(false);
            this.tblPanelAudits.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.grpAuditFilter.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel pnlUser;
        private System.Windows.Forms.Button btnSearchAudits;
        private System.Windows.Forms.GroupBox grpAudit;
        private System.Windows.Forms.DataGridView dgAudits;
        private System.Windows.Forms.TableLayoutPanel tblPanelAudits;
        private System.Windows.Forms.Label lblAuditFromDate;
        private System.Windows.Forms.DateTimePicker dtpAuditFromDate;
        private System.Windows.Forms.DateTimePicker dtpAuditToDate;
        private System.Windows.Forms.Label lblAuditToDate;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnDeleteAudits;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ContextMenuStrip conMenuAudit;
        private System.Windows.Forms.ToolStripMenuItem conMenuDelete;
        private System.Windows.Forms.GroupBox grpAuditFilter;
        private System.Windows.Forms.Label lblAuditOperations;
        private System.Windows.Forms.ComboBox cmbAuditOperation;
        private System.Windows.Forms.Button btnDeleteAll;
        private System.Windows.Forms.Button btnLast;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.ComboBox cmbNoOfRecords;
        private System.Windows.Forms.Button btnFirst;
        private System.Windows.Forms.Label lblRecord;
        private System.Windows.Forms.DataGridViewTextBoxColumn AuditID;
        private System.Windows.Forms.DataGridViewTextBoxColumn AuditUserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn AuditOperation;
        private System.Windows.Forms.DataGridViewTextBoxColumn UpdatedOn;
    }
}
