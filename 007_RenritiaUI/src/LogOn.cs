/*
 * Shows a modal sign-in form and reports whether the user was accepted. When OK is clicked, the
 * form checks that both fields are filled, then asks ProfileManager.AuthenticateUser to verify the
 * trimmed user name and the password as typed. On success it sets loginStatus, writes an audit
 * entry and closes with DialogResult.OK. A rejected password clears the password box and the form
 * stays open. The caller should read LoginStatus after ShowDialog returns.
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
    /// The sign-in dialog shown at start-up. LoginStatus is true only after ProfileManager has
    /// accepted the user name and password; Cancel or closing the dialog leaves it false.
    /// </summary>
    public class LogOn : Form
    {
        /// <summary>
        /// Starts false, and only a successful authentication sets it true.
        /// </summary>
        private bool loginStatus = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// True when the user has signed in.
        /// </summary>
        public bool LoginStatus
        {
            get
            {
                return loginStatus;
            }
        }

        public LogOn()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the controls have to exist before their
            // designer captions can be replaced with resource strings.
            Localize();
        }

        private void Localize()
        {
            this.Text = ControlResource.LogOn;
            lblUserName.Text = ControlResource.AddUser_lblUserName_Text;
            lblPassword.Text = ControlResource.AddUser_lblPassword_Text;
            btnOK.Text = ControlResource.Login;
            btnCancel.Text = ControlResource.AddUser_btnCancel_Text;
        }

        private void OnOKButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The user name is trimmed, so one of only spaces counts as empty. The password is
                // not trimmed, so spaces count as password characters.
                if (txtUserName.Text.Trim().Length == 0 || txtPassword.Text.Length == 0)
                {
                    MessageBox.Show(MessageResource.FieldCannotBeEmpty, ControlResource.LogOn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (ProfileManager.AuthenticateUser(txtUserName.Text.Trim(), txtPassword.Text))
                {
                    loginStatus = true;
                    // loginStatus is set before Close, so LoginStatus is already true when
                    // ShowDialog returns to the caller.
                    AuditHandler.AuditLog(Privileges.AuthenticateUser.ToString(), (int)Privileges.AuthenticateUser);
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    MessageBox.Show(MessageResource.InvalidPassword, ControlResource.LogOn, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The user name is kept and focus moves to the emptied password box, so the
                    // user can simply retype the password.
                    txtPassword.Clear();
                    txtPassword.Focus();
                }
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                MessageBox.Show(MessageResource.DatabaseException, ControlResource.LogOn, MessageBoxButtons.OK, MessageBoxIcon.Error);
                AuditHandler.LogError(ex.Message);
            }
            catch (Exception ex)
            {
                // Any other failure is only logged, and the dialog stays open with loginStatus
                // unchanged.
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            loginStatus = false;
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

        /// <summary>
        /// The password box masks input with '*' and accepts at most 10 characters, and the user
        /// name box accepts at most 50. AcceptButton and CancelButton map Enter and Escape to OK
        /// and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(12, 18);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.TabIndex = 0;
            this.lblUserName.Text = "User Name";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(100, 15);
            this.txtUserName.MaxLength = 50;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(180, 20);
            this.txtUserName.TabIndex = 1;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 48);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(100, 45);
            this.txtPassword.MaxLength = 10;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(180, 20);
            this.txtPassword.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(124, 80);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "Log On";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OnOKButtonClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(205, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnCancelButtonClick);
            // 
            // LogOn
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(294, 116);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblUserName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogOn";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Log On";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
