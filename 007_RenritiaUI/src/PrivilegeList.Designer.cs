namespace Renritia.UI
{
    partial class PrivilegeList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrivilegeList));
            this.tlpPrivilege = new System.Windows.Forms.TableLayoutPanel();
            this.grpUserList = new System.Windows.Forms.GroupBox();
            this.cmbRoles = new System.Windows.Forms.ComboBox();
            this.lblRoles = new System.Windows.Forms.Label();
            this.pnlUser = new System.Windows.Forms.Panel();
            this.btnCheckAll = new System.Windows.Forms.Button();
            this.btnUncheckAll = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.tvPrivilege = new System.Windows.Forms.TreeView();
            this.imPrivilege = new System.Windows.Forms.ImageList(this.components);
            this.conMenuUsersList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.conMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tlpPrivilege.SuspendLayout();
            this.grpUserList.SuspendLayout();
            this.pnlUser.SuspendLayout();
            this.conMenuUsersList.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpPrivilege
            // 
            this.tlpPrivilege.ColumnCount = 2;
            this.tlpPrivilege.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 2.556391F));
            this.tlpPrivilege.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 97.44361F));
            this.tlpPrivilege.Controls.Add(this.grpUserList, 1, 0);
            this.tlpPrivilege.Controls.Add(this.pnlUser, 1, 2);
            this.tlpPrivilege.Controls.Add(this.tvPrivilege, 1, 1);
            this.tlpPrivilege.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPrivilege.Location = new System.Drawing.Point(0, 4);
            this.tlpPrivilege.Name = "tlpPrivilege";
            this.tlpPrivilege.RowCount = 3;
            this.tlpPrivilege.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15.05017F));
            this.tlpPrivilege.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 84.94983F));
            this.tlpPrivilege.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tlpPrivilege.Size = new System.Drawing.Size(665, 377);
            this.tlpPrivilege.TabIndex = 18;
            // 
            // grpUserList
            // 
            this.grpUserList.Controls.Add(this.cmbRoles);
            this.grpUserList.Controls.Add(this.lblRoles);
            this.grpUserList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpUserList.Location = new System.Drawing.Point(20, 3);
            this.grpUserList.Name = "grpUserList";
            this.grpUserList.Size = new System.Drawing.Size(642, 42);
            this.grpUserList.TabIndex = 5;
            this.grpUserList.TabStop = false;
            // 
            // cmbRoles
            // 
            this.cmbRoles.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmbRoles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRoles.FormattingEnabled = true;
            this.cmbRoles.Location = new System.Drawing.Point(242, 12);
            this.cmbRoles.Name = "cmbRoles";
            this.cmbRoles.Size = new System.Drawing.Size(202, 21);
            this.cmbRoles.TabIndex = 1;
            this.cmbRoles.SelectedValueChanged += new System.EventHandler(this.cmbRoles_SelectedValueChanged);
            // 
            // lblRoles
            // 
            this.lblRoles.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblRoles.AutoSize = true;
            this.lblRoles.Location = new System.Drawing.Point(199, 15);
            this.lblRoles.Name = "lblRoles";
            this.lblRoles.Size = new System.Drawing.Size(37, 13);
            this.lblRoles.TabIndex = 0;
            this.lblRoles.Text = "Roles:";
            // 
            // pnlUser
            // 
            this.pnlUser.Controls.Add(this.btnCheckAll);
            this.pnlUser.Controls.Add(this.btnUncheckAll);
            this.pnlUser.Controls.Add(this.btnClose);
            this.pnlUser.Controls.Add(this.btnSave);
            this.pnlUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUser.Location = new System.Drawing.Point(20, 327);
            this.pnlUser.Name = "pnlUser";
            this.pnlUser.Size = new System.Drawing.Size(642, 47);
            this.pnlUser.TabIndex = 16;
            // 
            // btnCheckAll
            // 
            this.btnCheckAll.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCheckAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCheckAll.Location = new System.Drawing.Point(162, 12);
            this.btnCheckAll.Name = "btnCheckAll";
            this.btnCheckAll.Size = new System.Drawing.Size(75, 23);
            this.btnCheckAll.TabIndex = 9;
            this.btnCheckAll.Text = "&Check All";
            this.btnCheckAll.UseVisualStyleBackColor = true;
            this.btnCheckAll.Click += new System.EventHandler(this.btnCheckAll_Click);
            // 
            // btnUncheckAll
            // 
            this.btnUncheckAll.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnUncheckAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUncheckAll.Location = new System.Drawing.Point(243, 12);
            this.btnUncheckAll.Name = "btnUncheckAll";
            this.btnUncheckAll.Size = new System.Drawing.Size(75, 23);
            this.btnUncheckAll.TabIndex = 8;
            this.btnUncheckAll.Text = "&Uncheck All";
            this.btnUncheckAll.UseVisualStyleBackColor = true;
            this.btnUncheckAll.Click += new System.EventHandler(this.btnUncheckAll_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(405, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Location = new System.Drawing.Point(324, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tvPrivilege
            // 
            this.tvPrivilege.AllowDrop = true;
            this.tvPrivilege.BackColor = System.Drawing.SystemColors.Control;
            this.tvPrivilege.CheckBoxes = true;
            this.tvPrivilege.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvPrivilege.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvPrivilege.ImageIndex = 1;
            this.tvPrivilege.ImageList = this.imPrivilege;
            this.tvPrivilege.Indent = 19;
            this.tvPrivilege.ItemHeight = 22;
            this.tvPrivilege.Location = new System.Drawing.Point(20, 51);
            this.tvPrivilege.Name = "tvPrivilege";
            this.tvPrivilege.SelectedImageIndex = 0;
            this.tvPrivilege.Size = new System.Drawing.Size(642, 270);
            this.tvPrivilege.TabIndex = 17;
            this.tvPrivilege.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvPrivilege_AfterCheck);
            // 
            // imPrivilege
            // 
            this.imPrivilege.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imPrivilege.ImageStream")));
            this.imPrivilege.TransparentColor = System.Drawing.Color.Transparent;
            this.imPrivilege.Images.SetKeyName(0, "file_blue.png");
            this.imPrivilege.Images.SetKeyName(1, "file_green.png");
            // 
            // conMenuUsersList
            // 
            this.conMenuUsersList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conMenuDelete});
            this.conMenuUsersList.Name = "conMenuUsersList";
            this.conMenuUsersList.Size = new System.Drawing.Size(117, 26);
            // 
            // conMenuDelete
            // 
            this.conMenuDelete.Name = "conMenuDelete";
            this.conMenuDelete.Size = new System.Drawing.Size(116, 22);
            this.conMenuDelete.Text = "Delete";
            // 
            // PrivilegeList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = false;
            this.ClientSize = new System.Drawing.Size(665, 381);
            this.Controls.Add(this.tlpPrivilege);
            this.MaximizeBox = false;
            this.Name = "PrivilegeList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Manage Privilege";
            this.Load += new System.EventHandler(this.Privilege_Load);
            this.tlpPrivilege.ResumeLayout(false);
            this.grpUserList.ResumeLayout(false);
            this.grpUserList.PerformLayout();
            this.pnlUser.ResumeLayout(false);
            this.conMenuUsersList.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpPrivilege;
        private System.Windows.Forms.GroupBox grpUserList;
        private System.Windows.Forms.ContextMenuStrip conMenuUsersList;
        private System.Windows.Forms.ToolStripMenuItem conMenuDelete;
        private System.Windows.Forms.Panel pnlUser;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TreeView tvPrivilege;
        private System.Windows.Forms.ComboBox cmbRoles;
        private System.Windows.Forms.Label lblRoles;
        private System.Windows.Forms.Button btnCheckAll;
        private System.Windows.Forms.Button btnUncheckAll;
        private System.Windows.Forms.ImageList imPrivilege;
    }
}
