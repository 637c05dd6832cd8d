/*
 * Shows a dialog that creates a new user account or edits an existing one, depending on the shared
 * static flag User.IsEditMode. The form reads that flag but never sets it to true; it only resets
 * it to false on closing. The parameterless constructor serves add mode, and the User overload
 * pre-fills the controls and remembers the record id. On save, the input is checked, CreateUser
 * builds a User with an encrypted password, and SaveUser rejects duplicate names before calling
 * ProfileManager to add or modify. On success it writes an audit entry, backs the user and setup
 * tables up to XML files, and closes. User.SuccessMessage carries the outcome text to whoever
 * opened the form and is cleared on every failure path.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.Framework;

namespace Renritia.UI
{
    /// <summary>
    /// Handles Add and Modify users
    /// </summary>
    public class AddUser : Form
    {
        #region Private Members

        /// <summary>
        /// Id of the record being edited, copied from user.UserID in LoadValues; it stays 0 when
        /// the parameterless constructor is used. It is passed both to UserExists and to
        /// ModifyUser.
        /// </summary>
        private int editUserId = 0;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the AddUser class.
        /// </summary>
        public AddUser()
        {
            InitializeComponent();
            MainForm.LoadIcon( this );
        }

        /// <summary>
        /// Overloaded constructor to accept user details and update the property pages.
        /// </summary>
        /// <param name="user">user details</param>
        public AddUser( User user )
        {
            // LoadValues writes into controls and binds the role list, so it must run after
            // InitializeComponent has created them.
            InitializeComponent();
            this.LoadValues( user );
            MainForm.LoadIcon( this );
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Gets the password of the user.
        /// </summary>
        public string TxtPassword
        {
            // Returns the raw text, untrimmed, whereas CreateUser trims it and encrypts the
            // password before saving.
            get
            {
                return txtPassword.Text;
            }
        }

        /// <summary>
        /// Gets the username of the user.
        /// </summary>
        public string TxtUserName
        {
            get
            {
                return txtUsername.Text;
            }
        }

        /// <summary>
        /// Event handler for the save button.
        /// </summary>
        /// <param name="sender">Contains reference to the object which raised the event.</param>
        /// <param name="e">Event specific arguments.</param>
        private void OnSaveButtonClick( object sender, EventArgs e )
        {
            try
            {
                // AutoValidate is disabled on the form, so the validation provider's
                // "UserValidation" rules for UserName and Password run only here. On failure,
                // nothing is saved and the error provider marks the fields.
                if ( this.ValidateChildren() )
                {
                    // Trimming first makes whitespace-only input count as empty, so "   " is
                    // rejected like "".
                    if ( string.IsNullOrEmpty( txtUsername.Text.Trim() ) || string.IsNullOrEmpty( txtPassword.Text.Trim() ) )
                    {
                        MessageBox.Show( MessageResource.InvalidUser, ControlResource.AddUser_AddUser_Text, MessageBoxButtons.OK, MessageBoxIcon.Information );
                        return;
                    }


                    // A name like " bob" passes the trimmed check above because "bob" is not
                    // empty. IndexOf returning 0 catches the leading space. Trailing spaces are
                    // let through and later trimmed by CreateUser.
                    if ( txtUsername.Text.IndexOf(' ') == 0 )
                    {
                        MessageBox.Show( MessageResource.SpaceAtStartNotAllowed, ControlResource.AddUser_AddUser_Text, MessageBoxButtons.OK, MessageBoxIcon.Information );
                        return;
                    }

                    SaveUser();
                }
            }
            catch ( System.Data.SQLite.SQLiteException exception )
            {
                // SaveUser sets the success text before calling the database, so it must be
                // cleared here or the caller would report a save that failed.
                User.SuccessMessage = string.Empty;
                HandleDatabaseException( exception.Message );
            }
            catch ( Exception exception )
            {
                User.SuccessMessage = string.Empty;
                HandleException( exception.Message );
            }
        }

        /// <summary>
        /// Event handler for the OnLoad Event
        /// </summary>
        /// <param name="sender">Contains reference to the object which raised the event.</param>
        /// <param name="e">Event specific arguments.</param>
        private void OnAddUserFromLoad( object sender, EventArgs e )
        {
            // The previous cursor is kept so the finally block can restore it even when localizing
            // or loading roles throws.
            Cursor cursor = Cursor.Current;
            this.Cursor = Cursors.WaitCursor;

            // Overrides the ActiveCaptionText back colour set in InitializeComponent.
            txtUsername.BackColor = Color.White;
            txtUsername.ForeColor = Color.Black;

            try
            {
                // Order matters: Localize sets the generic title and button text, and SetMode then
                // replaces them with the add or edit wording. Swapping the two would lose the
                // mode-specific texts.
                this.Localize();
                this.SetMode();
                User.SuccessMessage = string.Empty;

                // In edit mode the roles were already bound by LoadValues from the constructor,
                // and rebinding here would drop the SelectedValue set there.
                if ( !User.IsEditMode )
                {
                    this.PopulateSecurityLevels();

                    txtUsername.Focus();
                }
            }
            catch ( System.Data.SQLite.SQLiteException exception )
            {
                this.HandleDatabaseException( exception.Message );
            }
            catch ( Exception exception )
            {
                this.HandleException( exception.Message );
            }
            finally
            {
                this.Cursor = cursor;
            }
        }

        /// <summary>
        /// Event handler for the cancel button.
        /// </summary>
        /// <param name="sender">Contains reference to the object which raised the event.</param>
        /// <param name="e">Event specific arguments.</param>
        private void OnCancelButtonClick( object sender, EventArgs e )
        {
            try
            {
                User.SuccessMessage = string.Empty;
                // btnCancel has CausesValidation off, so closing skips validation. Close raises
                // FormClosing, which resets the edit flag.
                this.Close();
            }
            catch ( Exception exception )
            {
                ZenithExceptionHandler.LogExceptions( exception );
            }
        }

        /// <summary>
        /// Handles FormClosing event.
        /// </summary>
        /// <param name="sender">Contains reference to the object which raised the event.</param>
        /// <param name="e">Event specific arguments.</param>
        private void AddUser_FormClosing( object sender, FormClosingEventArgs e )
        {
            try
            {
                // Resets the shared flag on every close path (Save, Cancel, Escape or the window
                // box), so the next opening defaults to add mode unless the caller sets it again.
                User.IsEditMode = false;
            }
            catch ( Exception exception )
            {
                ZenithExceptionHandler.LogExceptions( exception );
            }
        }

        /// <summary>
        /// Event handler for the Show password checkbox
        /// </summary>
        /// <param name="sender">Contains reference to the object which raised the event.</param>
        /// <param name="e">Event specific arguments.</param>
        private void OnShowPwdCheckedChanged( object sender, EventArgs e )
        {
            try
            {
                // The password is revealed only when the checkbox is visible and the current
                // user's trimmed name is exactly "sysadmin". A PasswordChar of (char)0 shows the
                // text as typed.
                if ( chkShowPwd.Visible && User.CurrentUserName.Trim() == "sysadmin" )
                {
                    if ( chkShowPwd.Checked )
                    {
                        this.txtPassword.PasswordChar = ( char ) 0;
                    }
                    else
                    {
                        this.txtPassword.PasswordChar = '*';
                    }
                }
            }
            catch ( Exception exception )
            {
                ZenithExceptionHandler.LogExceptions( exception );
            }
        }

        /// <summary>
        /// Saves a new User
        /// </summary>
        private void SaveUser()
        {
            User user = CreateUser();
            string failMessage;
            int result;

            if ( !User.IsEditMode )
            {
                // The typed name is trimmed and lower-cased before the lookup. The same check runs
                // in both branches, with editUserId as the second argument.
                if ( ProfileManager.UserExists( txtUsername.Text.Trim().ToLower(), editUserId ) )
                {
                    MessageBox.Show( MessageResource.UserAlreadyExists, ControlResource.AddUser_AddUser_Text, MessageBoxButtons.OK, MessageBoxIcon.Information );
                    return;
                }

                failMessage = MessageResource.AddUserFailed;
                // The success text is set before the call. If the result is 0 it is cleared below,
                // and if the call throws, OnSaveButtonClick clears it.
                User.SuccessMessage = MessageResource.AddUserSuccess;
                result = ProfileManager.AddUser( user );
                // The audit entry is written after the call whatever its result, so a failed add
                // is still audited.
                AuditHandler.AuditLog( Privileges.AddUser.ToString(), ( int ) Privileges.AddUser );
            }
            else
            {
                if ( ProfileManager.UserExists( txtUsername.Text.Trim().ToLower(), editUserId ) )
                {
                    MessageBox.Show( MessageResource.UserAlreadyExists, ControlResource.AddUser_AddUser_Text, MessageBoxButtons.OK, MessageBoxIcon.Information );
                    return;
                }

                failMessage = MessageResource.ModifyUserFailed;
                User.SuccessMessage = MessageResource.UserModified;
                result = ProfileManager.ModifyUser( user, editUserId );
                AuditHandler.AuditLog( Privileges.EditUser.ToString(), ( int ) Privileges.EditUser );
            }

            // A result of 0 means the add or modify failed. Any other value is treated as success.
            if ( result == 0 )
            {
                MessageBox.Show( failMessage, ControlResource.AddUser_AddUser_Text, MessageBoxButtons.OK, MessageBoxIcon.Information );
                User.SuccessMessage = string.Empty;
            }
            else
            {
                // Create backup of User details on save.
                this.BackupUserTable();
                // BackupUserTable catches its own exceptions, so a failed backup shows an error
                // but the form still closes after a successful save.
                Close();
            }
        }

        /// <summary>
        /// Stores the database values by writing them to xmls, so that when the database
        /// is corrupted, we can get details of users that previously exist.
        /// </summary>
        private void BackupUserTable()
        {
            try
            {
                // Every table of the returned DataSet is written to User.xml in the common folder,
                // replacing any earlier file.
                DataSet user = ProfileManager.SelectAllFromUser();

                if ( user != null && user.Tables.Count > 0 )
                {
                    user.WriteXml( Utilities.glCommonFolderLocationString + "\\User.xml" );
                }

                DataSet setup = ProfileManager.SelectAllFromSetup();
                if ( setup != null && setup.Tables.Count > 0 )
                {
                    setup.WriteXml( Utilities.glCommonFolderLocationString + "\\UserSetup.xml" );
                    if ( setup.Tables[0].Rows.Count > 0 )
                    {
                        int id = 1;
                        // CreateDirectory does nothing if the folder already exists, so repeated
                        // saves reuse it.
                        System.IO.Directory.CreateDirectory( Utilities.glCommonFolderLocationString + "\\BlobData" );
                        for ( int count = 0; count < setup.Tables[0].Rows.Count; count++ )
                        {
                            // Convert.ToInt16 throws OverflowException for ids above 32767. The
                            // generic handler below catches it and ends the remaining blob export.
                            id = System.Convert.ToInt16( setup.Tables[0].Rows[count]["id"] );
                            // A database null in the second column turns into an empty string, so
                            // such rows are skipped instead of failing the byte[] cast. A row with
                            // id 3 and data is saved as BlobData\3.xml.
                            if ( !string.IsNullOrEmpty( setup.Tables[0].Rows[count].ItemArray[1].ToString() ) )
                            {
                                Utilities.ByteToXml( ( byte[] ) setup.Tables[0].Rows[count].ItemArray[1] ).Save( Utilities.glCommonFolderLocationString + "\\BlobData\\" + id.ToString() + ".xml" );
                            }
                        }
                    }
                }
            }
            catch ( System.Data.SQLite.SQLiteException exception )
            {
                HandleDatabaseException( exception.Message );
            }
            catch ( Exception exception )
            {
                HandleException( exception.Message );
            }
        }

        /// <summary>
        /// Loads the User credentials in to controls
        /// </summary>
        /// <param name="user">User credentials</param>
        private void LoadValues( User user )
        {
            try
            {
                // The roles must be bound before SelectedValue is set, otherwise the RoleID has no
                // item to match and nothing is selected.
                this.PopulateSecurityLevels();

                txtUsername.Text = user.UserName;
                txtPassword.Text = user.Password;
                cmbSecurityLevel.SelectedValue = user.RoleID;
                chkStatus.Checked = user.Status;
                this.editUserId = user.UserID;
                // Only this constructor path can make the checkbox visible. In add mode SetMode
                // hides it again during Load.
                if ( User.CurrentUserName != null && User.CurrentUserName.Trim() == "sysadmin" )
                {
                    chkShowPwd.Visible = true;
                }
            }
            catch ( System.Data.SQLite.SQLiteException exception )
            {
                this.HandleDatabaseException( exception.Message );
            }
            catch ( Exception exception )
            {
                this.HandleException( exception.Message );
            }
        }

        /// <summary>
        /// Sets the mode (Edit or add a user)
        /// </summary>
        private void SetMode()
        {
            // SetMode replaces the title that Localize has just set. In edit mode it also relabels
            // the save button.
            if ( !User.IsEditMode )
            {
                this.Text = MessageResource.AddUser;
                this.chkShowPwd.Visible = false;
            }
            else
            {
                this.Text = MessageResource.EditUser;
                btnSave.Text = MessageResource.Modify;
            }
        }

        /// <summary>
        /// Populates security levels based on ids/assigned roles.
        /// </summary>
        private void PopulateSecurityLevels()
        {
            // If no DataSet or no table comes back, the combo stays empty. CreateUser then fails
            // on the null SelectedValue, and the generic handler in OnSaveButtonClick reports it.
            DataSet securityLevel = ProfileManager.GetAllRoles();

            if ( securityLevel != null && securityLevel.Tables.Count > 0 )
            {
                cmbSecurityLevel.DataSource = securityLevel.Tables[0];
                cmbSecurityLevel.DisplayMember = ConstantResource.RoleName;
                cmbSecurityLevel.ValueMember = ConstantResource.RoleId;
            }
        }

        /// <summary>
        /// Adds user information obtained from form controls to User class.
        /// </summary>
        /// <returns>User details</returns>
        private User CreateUser()
        {
            User user = new User();

            user.UserName = txtUsername.Text.Trim();
            user.Password = Encryption.Encrypt( txtPassword.Text.Trim() );
            // SelectedValue comes from the role-id column bound in PopulateSecurityLevels and is
            // parsed back to an int.
            user.RoleID = int.Parse( cmbSecurityLevel.SelectedValue.ToString() );
            user.Status = chkStatus.Checked;
            // CreatedBy is set to the current user on edits as well as on adds.
            user.CreatedBy = User.CurrentUserId;
            user.UpdatedOn = DateTime.Now;
            user.QuickLinkId = 2; // Set Layout by default.
            user.LayoutId = 2; // Set Layout by default.

            return user;
        }

        /// <summary>
        /// Sets the localized texts of the form and its controls.
        /// </summary>
        private void Localize()
        {
            this.Text = ControlResource.AddUser_AddUser_Text;
            btnSave.Text = ControlResource.AddUser_btnSave_Text;
            btnCancel.Text = ControlResource.AddUser_btnCancel_Text;
            lblUserName.Text = ControlResource.AddUser_lblUserName_Text;
            lblPassword.Text = ControlResource.AddUser_lblPassword_Text;
            lblSecurityLevel.Text = ControlResource.AddUser_lblSecurityLevel_Text;
            chkStatus.Text = ControlResource.AddUser_chkStatus_Text;
            chkShowPwd.Text = ControlResource.ShowPassword;
        }

        /// <summary>
        /// Handles exception by showing message to user and writing it in logs
        /// </summary>
        /// <param name="exception">Exception which occured while saving user on DB</param>
        private void HandleException( string exception )
        {
            // The user sees only a generic failure text, and the exception detail goes to the
            // error log.
            MessageBox.Show( MessageResource.OperationFail, ControlResource.AddUser_AddUser_Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
            AuditHandler.LogError( exception );
        }

        /// <summary>
        /// Handles exception by showing message to user and writing it in logs
        /// </summary>
        /// <param name="exception">Exception which occured while saving user on DB</param>
        private void HandleDatabaseException( string exception )
        {
            MessageBox.Show( MessageResource.DatabaseException, ControlResource.AddUser_AddUser_Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
            AuditHandler.LogError( exception );
        }

        /// <summary>
        /// Keypress validation.
        /// </summary>
        /// <param name="sender">Contains reference to the object which raised the event.</param>
        /// <param name="e">Event specific arguments.</param>
        private void txtPassword_KeyPress( object sender, KeyPressEventArgs e )
        {
            // MaxLength is 10, so the eleventh character is already refused by the text box. With
            // 10 characters typed, pressing 'a' shows this warning, while backspace (code 8) is
            // exempt. The key is not cancelled here.
            if ( txtPassword.Text.Length >= 10 && e.KeyChar != 8 )
            {
                MessageBox.Show( MessageResource.InvalidNewPasswordLength, ControlResource.ChangePassword_ChangePassword, MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
        }

        #endregion

        #region WIN Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlAddUser;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.CheckBox chkStatus;
        private System.Windows.Forms.TextBox txtPassword;
        /// <summary>
        /// Binds txtUsername and txtPassword to the UserName and Password properties of
        /// Renritia.Common.User under the "UserValidation" ruleset. Failures are shown through
        /// errorProviderAddUser, which never blinks.
        /// </summary>
        private Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms.ValidationProvider validationproviderAddUser;
        private System.Windows.Forms.ErrorProvider errorProviderAddUser;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox grpAdduser;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblSecurityLevel;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.ComboBox cmbSecurityLevel;
        private System.Windows.Forms.CheckBox chkShowPwd;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            // The components container holds the error provider created with it in
            // InitializeComponent, so disposing it releases that provider.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlAddUser = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.chkStatus = new System.Windows.Forms.CheckBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.validationproviderAddUser = new Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms.ValidationProvider();
            this.errorProviderAddUser = new System.Windows.Forms.ErrorProvider(this.components);
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblSecurityLevel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpAdduser = new System.Windows.Forms.GroupBox();
            this.chkShowPwd = new System.Windows.Forms.CheckBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.cmbSecurityLevel = new System.Windows.Forms.ComboBox();
            this.pnlAddUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAddUser)).BeginInit();
            this.panel1.SuspendLayout();
            this.grpAdduser.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAddUser
            // 
            this.pnlAddUser.Controls.Add(this.btnCancel);
            this.pnlAddUser.Controls.Add(this.btnSave);
            this.pnlAddUser.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAddUser.Location = new System.Drawing.Point(0, 132);
            this.pnlAddUser.Name = "pnlAddUser";
            this.pnlAddUser.Size = new System.Drawing.Size(292, 50);
            this.pnlAddUser.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(149, 17);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.validationproviderAddUser.SetValidatedProperty(this.btnCancel, "");
            this.btnCancel.Click += new System.EventHandler(this.OnCancelButtonClick);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Location = new System.Drawing.Point(68, 17);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.OnSaveButtonClick);
            // 
            // chkStatus
            // 
            this.chkStatus.AutoSize = true;
            this.chkStatus.Checked = true;
            this.chkStatus.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStatus.Location = new System.Drawing.Point(116, 100);
            this.chkStatus.Name = "chkStatus";
            this.chkStatus.Size = new System.Drawing.Size(56, 17);
            this.chkStatus.TabIndex = 4;
            this.chkStatus.Text = "Active";
            this.chkStatus.UseVisualStyleBackColor = true;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(116, 69);
            this.txtPassword.MaxLength = 10;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.validationproviderAddUser.SetPerformValidation(this.txtPassword, true);
            this.txtPassword.Size = new System.Drawing.Size(140, 20);
            this.validationproviderAddUser.SetSourcePropertyName(this.txtPassword, "Password");
            this.txtPassword.TabIndex = 3;
            this.txtPassword.KeyPress += new KeyPressEventHandler( this.txtPassword_KeyPress );
            // 
            // validationproviderAddUser
            // 
            this.validationproviderAddUser.ErrorProvider = this.errorProviderAddUser;
            this.validationproviderAddUser.RulesetName = "UserValidation";
            this.validationproviderAddUser.SourceTypeName = "Renritia.Common.User,Renritia.Common";
            // 
            // errorProviderAddUser
            // 
            this.errorProviderAddUser.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProviderAddUser.ContainerControl = this;
            // 
            // txtUsername
            // 
            this.txtUsername.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.txtUsername.Location = new System.Drawing.Point(116, 16);
            this.txtUsername.MaxLength = 20;
            this.txtUsername.Name = "txtUsername";
            this.validationproviderAddUser.SetPerformValidation(this.txtUsername, true);
            this.txtUsername.Size = new System.Drawing.Size(140, 20);
            this.validationproviderAddUser.SetSourcePropertyName(this.txtUsername, "UserName");
            this.txtUsername.TabIndex = 1;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(37, 76);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 3;
            this.lblPassword.Text = "Password";
            // 
            // lblSecurityLevel
            // 
            this.lblSecurityLevel.AutoSize = true;
            this.lblSecurityLevel.Location = new System.Drawing.Point(37, 48);
            this.lblSecurityLevel.Name = "lblSecurityLevel";
            this.lblSecurityLevel.Size = new System.Drawing.Size(74, 13);
            this.lblSecurityLevel.TabIndex = 2;
            this.lblSecurityLevel.Text = "Security Level";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grpAdduser);
            this.panel1.Controls.Add(this.pnlAddUser);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(292, 182);
            this.panel1.TabIndex = 2;
            // 
            // grpAdduser
            // 
            this.grpAdduser.Controls.Add(this.chkShowPwd);
            this.grpAdduser.Controls.Add(this.chkStatus);
            this.grpAdduser.Controls.Add(this.txtPassword);
            this.grpAdduser.Controls.Add(this.txtUsername);
            this.grpAdduser.Controls.Add(this.lblPassword);
            this.grpAdduser.Controls.Add(this.lblSecurityLevel);
            this.grpAdduser.Controls.Add(this.lblUserName);
            this.grpAdduser.Controls.Add(this.cmbSecurityLevel);
            this.grpAdduser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpAdduser.Location = new System.Drawing.Point(0, 0);
            this.grpAdduser.Name = "grpAdduser";
            this.grpAdduser.Size = new System.Drawing.Size(292, 132);
            this.grpAdduser.TabIndex = 0;
            this.grpAdduser.TabStop = false;
            // 
            // chkShowPwd
            // 
            this.chkShowPwd.AutoSize = true;
            this.chkShowPwd.Location = new System.Drawing.Point(169, 100);
            this.chkShowPwd.Name = "chkShowPwd";
            this.chkShowPwd.Size = new System.Drawing.Size(102, 17);
            this.chkShowPwd.TabIndex = 5;
            this.chkShowPwd.Text = "Show Password";
            this.chkShowPwd.UseVisualStyleBackColor = true;
            this.chkShowPwd.Visible = false;
            this.chkShowPwd.CheckedChanged += new System.EventHandler(this.OnShowPwdCheckedChanged);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(37, 22);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(60, 13);
            this.lblUserName.TabIndex = 1;
            this.lblUserName.Text = "User Name";
            // 
            // cmbSecurityLevel
            // 
            this.cmbSecurityLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSecurityLevel.FormattingEnabled = true;
            this.cmbSecurityLevel.Location = new System.Drawing.Point(116, 42);
            this.cmbSecurityLevel.Name = "cmbSecurityLevel";
            this.cmbSecurityLevel.Size = new System.Drawing.Size(140, 21);
            this.cmbSecurityLevel.TabIndex = 2;
            // 
            // AddUser
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(292, 182);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddUser";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add User";
            this.Load += new System.EventHandler(this.OnAddUserFromLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddUser_FormClosing);
            this.pnlAddUser.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAddUser)).EndInit();
            this.panel1.ResumeLayout(false);
            this.grpAdduser.ResumeLayout(false);
            this.grpAdduser.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
