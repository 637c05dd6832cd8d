namespace Renritia.UI
{
    public partial class UserManagement
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle userNameCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.tblUserMangement = new System.Windows.Forms.TableLayoutPanel();
            this.grpUserList = new System.Windows.Forms.GroupBox();
            this.dgUsers = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Password = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RoleId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RoleName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UpdatedOn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.conMenuUsersList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.conMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlUser = new System.Windows.Forms.Panel();
            this.btnEditUser = new System.Windows.Forms.Button();
            this.btnPrintUsers = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnPrintUsersToFile = new System.Windows.Forms.Button();
            this.btnDeleteUser = new System.Windows.Forms.Button();
            this.btnAddUser = new System.Windows.Forms.Button();
            this.tblUserMangement.SuspendLayout();
            this.grpUserList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgUsers)).BeginInit();
            this.conMenuUsersList.SuspendLayout();
            this.pnlUser.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblUserMangement
            // 
            this.tblUserMangement.ColumnCount = 2;
            this.tblUserMangement.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 2.556391F));
            this.tblUserMangement.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 97.44361F));
            this.tblUserMangement.Controls.Add(this.grpUserList, 1, 0);
            this.tblUserMangement.Controls.Add(this.pnlUser, 1, 1);
            this.tblUserMangement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblUserMangement.Location = new System.Drawing.Point(0, 4);
            this.tblUserMangement.Name = "tblUserMangement";
            this.tblUserMangement.RowCount = 2;
            this.tblUserMangement.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 89F));
            this.tblUserMangement.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11F));
            this.tblUserMangement.Size = new System.Drawing.Size(665, 377);
            this.tblUserMangement.TabIndex = 18;
            // 
            // grpUserList
            // 
            this.grpUserList.Controls.Add(this.dgUsers);
            this.grpUserList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpUserList.Location = new System.Drawing.Point(20, 3);
            this.grpUserList.Name = "grpUserList";
            this.grpUserList.Size = new System.Drawing.Size(642, 329);
            this.grpUserList.TabIndex = 5;
            this.grpUserList.TabStop = false;
            this.grpUserList.Text = "User List";
            // 
            // dgUsers
            // 
            this.dgUsers.AllowUserToAddRows = false;
            this.dgUsers.AllowUserToResizeColumns = false;
            this.dgUsers.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgUsers.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dgUsers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgUsers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.Password,
            this.RoleId,
            this.UserName,
            this.RoleName,
            this.Status,
            this.UpdatedOn});
            this.dgUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgUsers.Location = new System.Drawing.Point(3, 16);
            this.dgUsers.MultiSelect = false;
            this.dgUsers.Name = "dgUsers";
            this.dgUsers.ReadOnly = true;
            this.dgUsers.RowTemplate.ContextMenuStrip = this.conMenuUsersList;
            this.dgUsers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgUsers.Size = new System.Drawing.Size(636, 310);
            this.dgUsers.TabIndex = 1;
            this.dgUsers.TabStop = false;
            this.dgUsers.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnUsersDataGridMouseDown);
            this.dgUsers.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnUsersDataGridMouseClick);
            this.dgUsers.DoubleClick += new System.EventHandler(this.OnUsersDataGridDoubleClick);
            this.dgUsers.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnUsersDataGridPreviewKeyDown);
            this.dgUsers.SelectionChanged += new System.EventHandler(this.dgUsers_SelectionChanged);
            // 
            // ID
            // 
            this.ID.DataPropertyName = "ID";
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Visible = false;
            // 
            // Password
            // 
            this.Password.DataPropertyName = "password";
            this.Password.HeaderText = "Password";
            this.Password.Name = "Password";
            this.Password.ReadOnly = true;
            this.Password.Visible = false;
            // 
            // RoleId
            // 
            this.RoleId.DataPropertyName = "role_id";
            this.RoleId.HeaderText = "Role Id";
            this.RoleId.Name = "RoleId";
            this.RoleId.ReadOnly = true;
            this.RoleId.Visible = false;
            // 
            // UserName
            // 
            this.UserName.DataPropertyName = "User_Name";
            userNameCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UserName.DefaultCellStyle = userNameCellStyle;
            this.UserName.HeaderText = "User Name";
            this.UserName.Name = "UserName";
            this.UserName.ReadOnly = true;
            // 
            // RoleName
            // 
            this.RoleName.DataPropertyName = "Role_Name";
            this.RoleName.HeaderText = "Role Name";
            this.RoleName.Name = "RoleName";
            this.RoleName.ReadOnly = true;
            // 
            // Status
            // 
            this.Status.DataPropertyName = "Status";
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            // 
            // UpdatedOn
            // 
            this.UpdatedOn.DataPropertyName = "Updated_On";
            this.UpdatedOn.HeaderText = "Updated Date";
            this.UpdatedOn.Name = "UpdatedOn";
            this.UpdatedOn.ReadOnly = true;
            // 
            // conMenuUsersList
            // 
            this.conMenuUsersList.AccessibleRole = System.Windows.Forms.AccessibleRole.Cell;
            this.conMenuUsersList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conMenuDelete});
            this.conMenuUsersList.Name = "conMenuUsersList";
            this.conMenuUsersList.Size = new System.Drawing.Size(106, 26);
            // 
            // conMenuDelete
            // 
            this.conMenuDelete.Name = "conMenuDelete";
            this.conMenuDelete.Size = new System.Drawing.Size(105, 22);
            this.conMenuDelete.Text = "Delete";
            this.conMenuDelete.Click += new System.EventHandler(this.OnDeleteContextMenuClick);
            // 
            // pnlUser
            // 
            this.pnlUser.Controls.Add(this.btnEditUser);
            this.pnlUser.Controls.Add(this.btnPrintUsers);
            this.pnlUser.Controls.Add(this.btnClose);
            this.pnlUser.Controls.Add(this.btnPrintUsersToFile);
            this.pnlUser.Controls.Add(this.btnDeleteUser);
            this.pnlUser.Controls.Add(this.btnAddUser);
            this.pnlUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUser.Location = new System.Drawing.Point(20, 338);
            this.pnlUser.Name = "pnlUser";
            this.pnlUser.Size = new System.Drawing.Size(642, 36);
            this.pnlUser.TabIndex = 16;
            // 
            // btnEditUser
            // 
            this.btnEditUser.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnEditUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEditUser.Location = new System.Drawing.Point(162, 7);
            this.btnEditUser.Name = "btnEditUser";
            this.btnEditUser.Size = new System.Drawing.Size(75, 23);
            this.btnEditUser.TabIndex = 3;
            this.btnEditUser.Text = "&Edit";
            this.btnEditUser.UseVisualStyleBackColor = true;
            this.btnEditUser.Click += new System.EventHandler(this.OnEditButtonClick);
            // 
            // btnPrintUsers
            // 
            this.btnPrintUsers.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPrintUsers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintUsers.Location = new System.Drawing.Point(324, 7);
            this.btnPrintUsers.Name = "btnPrintUsers";
            this.btnPrintUsers.Size = new System.Drawing.Size(75, 23);
            this.btnPrintUsers.TabIndex = 5;
            this.btnPrintUsers.Text = "&Print";
            this.btnPrintUsers.UseVisualStyleBackColor = true;
            this.btnPrintUsers.Click += new System.EventHandler(this.OnPrintButtonClick);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(486, 7);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.OnCloseButtonClick);
            // 
            // btnPrintUsersToFile
            // 
            this.btnPrintUsersToFile.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPrintUsersToFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintUsersToFile.Location = new System.Drawing.Point(405, 7);
            this.btnPrintUsersToFile.Name = "btnPrintUsersToFile";
            this.btnPrintUsersToFile.Size = new System.Drawing.Size(75, 23);
            this.btnPrintUsersToFile.TabIndex = 6;
            this.btnPrintUsersToFile.Text = "&Print to File";
            this.btnPrintUsersToFile.UseVisualStyleBackColor = true;
            this.btnPrintUsersToFile.Click += new System.EventHandler(this.OnPrintUsersButtonClick);
            // 
            // btnDeleteUser
            // 
            this.btnDeleteUser.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDeleteUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteUser.Location = new System.Drawing.Point(243, 7);
            this.btnDeleteUser.Name = "btnDeleteUser";
            this.btnDeleteUser.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteUser.TabIndex = 4;
            this.btnDeleteUser.Text = "&Delete";
            this.btnDeleteUser.UseVisualStyleBackColor = true;
            this.btnDeleteUser.Click += new System.EventHandler(this.OnDeleteButtonClick);
            // 
            // btnAddUser
            // 
            this.btnAddUser.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAddUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddUser.Location = new System.Drawing.Point(81, 7);
            this.btnAddUser.Name = "btnAddUser";
            this.btnAddUser.Size = new System.Drawing.Size(75, 23);
            this.btnAddUser.TabIndex = 2;
            this.btnAddUser.Text = "&Add";
            this.btnAddUser.UseVisualStyleBackColor = true;
            this.btnAddUser.Click += new System.EventHandler(this.OnAddButtonClick);
            // 
            // UserManagement
            // 
            this.AcceptButton = this.btnAddUser;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = false;
            this.ClientSize = new System.Drawing.Size(665, 381);
            this.Controls.Add(this.tblUserMangement);
            this.MaximizeBox = false;
            this.Name = "UserManagement";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Manage User";
            this.Load += new System.EventHandler(this.OnUsersListFormLoad);
            this.tblUserMangement.ResumeLayout(false);
            this.grpUserList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgUsers)).EndInit();
            this.conMenuUsersList.ResumeLayout(false);
            this.pnlUser.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblUserMangement;
        private System.Windows.Forms.GroupBox grpUserList;
        private System.Windows.Forms.DataGridView dgUsers;
        private System.Windows.Forms.Panel pnlUser;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnPrintUsersToFile;
        private System.Windows.Forms.Button btnDeleteUser;
        private System.Windows.Forms.Button btnAddUser;
        private System.Windows.Forms.Button btnPrintUsers;
        private System.Windows.Forms.Button btnEditUser;
        private System.Windows.Forms.ContextMenuStrip conMenuUsersList;
        private System.Windows.Forms.ToolStripMenuItem conMenuDelete;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Password;
        private System.Windows.Forms.DataGridViewTextBoxColumn RoleId;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn RoleName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn UpdatedOn;
    }
}
