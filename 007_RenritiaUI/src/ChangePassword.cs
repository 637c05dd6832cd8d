/*
 * Checks a password change against the static User session state and, when every check passes,
 * stores the encrypted new password through ProfileManager. The checks run in a fixed order and
 * stop at the first failure, which shows a warning and puts focus in the box at fault. On success
 * the session password and success message are updated, an audit entry is written and the user
 * table is backed up before the form closes with OK. SuccessMessage is cleared on construction, on
 * a failed save and on cancel, so after the dialog it holds text only when a change was saved.
 */
using System;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.Framework;
using static Renritia.Common.Enumerations;

namespace Renritia.UI
{
    /// <summary>
    /// Changes the password of the signed-in user. The old password must match the one the user
    /// signed in with, and the new one must be given twice, differ from the old one and have at
    /// most 10 characters. User.SuccessMessage tells the caller the result.
    /// </summary>
    public class ChangePassword : Form
    {
        /// <summary>
        /// This equals the MaxLength of the three text boxes. Trimming only shortens the text, so
        /// the length check below can only fail if those limits are raised.
        /// </summary>
        private const int MaxPasswordLength = 10;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblOldPassword;
        private System.Windows.Forms.Label lblNewPassword;
        private System.Windows.Forms.Label lblVerifyPassword;
        private System.Windows.Forms.TextBox txtOldPassword;
        private System.Windows.Forms.TextBox txtNewPassword;
        private System.Windows.Forms.TextBox txtVerifyPassword;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public ChangePassword()
        {
            InitializeComponent();
            Localize();
            // Clears any message left by an earlier dialog, so a cancelled or failed change is
            // never reported with a stale success text.
            User.SuccessMessage = string.Empty;
        }

        private void Localize()
        {
            this.Text = ControlResource.ChangePassword_ChangePassword;
            lblOldPassword.Text = ControlResource.ChangePassword_lblOldPassword_Text;
            lblNewPassword.Text = ControlResource.ChangePassword_lblNewPassword_Text;
            lblVerifyPassword.Text = ControlResource.ChangePassword_lblVerifyPassword_Text;
            btnOK.Text = ControlResource.AddUser_btnSave_Text;
            btnCancel.Text = ControlResource.AddUser_btnCancel_Text;
        }

        private void OnOKButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The old password is compared untrimmed and exactly with the password kept for
                // the session, so leading and trailing spaces count here even though the new
                // password is trimmed.
                if (txtOldPassword.Text != User.CurrentPassword)
                {
                    MessageBox.Show(MessageResource.IncorrectOldPassword, ControlResource.ChangePassword_ChangePassword, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtOldPassword.Focus();
                    return;
                }
                // The new password is trimmed, so input made only of spaces becomes empty and is
                // rejected, and both "abc " and " abc" become "abc".
                string newPassword = txtNewPassword.Text.Trim();
                if (newPassword.Length == 0)
                {
                    MessageBox.Show(MessageResource.InvalidNewPassword, ControlResource.ChangePassword_ChangePassword, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNewPassword.Focus();
                    return;
                }
                if (newPassword.Length > MaxPasswordLength)
                {
                    MessageBox.Show(MessageResource.InvalidNewPasswordLength, ControlResource.ChangePassword_ChangePassword, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNewPassword.Focus();
                    return;
                }
                // The trimmed new password is compared with the old password as typed.
                if (newPassword == txtOldPassword.Text)
                {
                    MessageBox.Show(MessageResource.InvalidOldNewPassword, ControlResource.ChangePassword_ChangePassword, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNewPassword.Focus();
                    return;
                }
                // The verify box is trimmed as well, so it only has to match the new password
                // apart from surrounding spaces.
                if (newPassword != txtVerifyPassword.Text.Trim())
                {
                    MessageBox.Show(MessageResource.InvalidPassword, ControlResource.ChangePassword_ChangePassword, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtVerifyPassword.Focus();
                    return;
                }

                // The record carries the session user name and role together with the encrypted
                // password, Status is set to true, and ModifyUser is given the session user id.
                User user = new User();
                user.UserName = User.CurrentUserName;
                user.Password = Encryption.Encrypt(newPassword);
                user.RoleID = User.CurrentRoleId;
                user.Status = true;
                // A return value of 0 counts as failure. Nothing in the session changes and the
                // form stays open so the user can try again.
                if (ProfileManager.ModifyUser(user, User.CurrentUserId) == 0)
                {
                    MessageBox.Show(MessageResource.ChangPasswordFailed, ControlResource.ChangePassword_ChangePassword, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    User.SuccessMessage = string.Empty;
                    return;
                }
                // The plain new password replaces the session copy, so a later change in the same
                // session is checked against it.
                User.CurrentPassword = newPassword;
                User.SuccessMessage = MessageResource.PasswordChangedSuccesfully;
                AuditHandler.AuditLog(Privileges.ChangePassword.ToString(), (int)Privileges.ChangePassword);
                // Keep the copy of the user table in step with the database.
                new CreatePassword().BackupUserTable();
                // DialogResult is set before Close so that a caller of ShowDialog sees OK.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                // Database errors show a message and are logged; any other exception is only
                // logged. In both cases the form stays open and the session is unchanged unless
                // the failure came after the save.
                MessageBox.Show(MessageResource.DatabaseException, ControlResource.ChangePassword_ChangePassword, MessageBoxButtons.OK, MessageBoxIcon.Error);
                AuditHandler.LogError(ex.Message);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            // Clearing the message here means a caller that checks SuccessMessage treats cancel
            // like a failed change.
            User.SuccessMessage = string.Empty;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblOldPassword = new System.Windows.Forms.Label();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.lblVerifyPassword = new System.Windows.Forms.Label();
            this.txtOldPassword = new System.Windows.Forms.TextBox();
            this.txtNewPassword = new System.Windows.Forms.TextBox();
            this.txtVerifyPassword = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblOldPassword
            // 
            this.lblOldPassword.AutoSize = true;
            this.lblOldPassword.Location = new System.Drawing.Point(12, 18);
            this.lblOldPassword.Name = "lblOldPassword";
            this.lblOldPassword.TabIndex = 0;
            this.lblOldPassword.Text = "Old Password";
            // 
            // txtOldPassword
            // 
            this.txtOldPassword.Location = new System.Drawing.Point(130, 15);
            this.txtOldPassword.MaxLength = 10;
            this.txtOldPassword.Name = "txtOldPassword";
            this.txtOldPassword.PasswordChar = '*';
            this.txtOldPassword.Size = new System.Drawing.Size(160, 20);
            this.txtOldPassword.TabIndex = 1;
            // 
            // lblNewPassword
            // 
            this.lblNewPassword.AutoSize = true;
            this.lblNewPassword.Location = new System.Drawing.Point(12, 48);
            this.lblNewPassword.Name = "lblNewPassword";
            this.lblNewPassword.TabIndex = 2;
            this.lblNewPassword.Text = "New Password";
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.Location = new System.Drawing.Point(130, 45);
            this.txtNewPassword.MaxLength = 10;
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.PasswordChar = '*';
            this.txtNewPassword.Size = new System.Drawing.Size(160, 20);
            this.txtNewPassword.TabIndex = 3;
            // 
            // lblVerifyPassword
            // 
            this.lblVerifyPassword.AutoSize = true;
            this.lblVerifyPassword.Location = new System.Drawing.Point(12, 78);
            this.lblVerifyPassword.Name = "lblVerifyPassword";
            this.lblVerifyPassword.TabIndex = 4;
            this.lblVerifyPassword.Text = "Verify Password";
            // 
            // txtVerifyPassword
            // 
            this.txtVerifyPassword.Location = new System.Drawing.Point(130, 75);
            this.txtVerifyPassword.MaxLength = 10;
            this.txtVerifyPassword.Name = "txtVerifyPassword";
            this.txtVerifyPassword.PasswordChar = '*';
            this.txtVerifyPassword.Size = new System.Drawing.Size(160, 20);
            this.txtVerifyPassword.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(134, 110);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "Save";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OnOKButtonClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(215, 110);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnCancelButtonClick);
            // 
            // ChangePassword
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(304, 146);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtVerifyPassword);
            this.Controls.Add(this.lblVerifyPassword);
            this.Controls.Add(this.txtNewPassword);
            this.Controls.Add(this.lblNewPassword);
            this.Controls.Add(this.txtOldPassword);
            this.Controls.Add(this.lblOldPassword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePassword";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
