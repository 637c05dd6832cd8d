/*
 * A modal dialog asks for a whole number of hours before the next maintenance alarm. The base form
 * filters keystrokes so only digits and Backspace reach the box, and it refuses OK while the box
 * is blank. When OK is accepted, OnAccepted runs before the dialog closes, so each subclass can
 * copy the trimmed text into its own static field. MaintenanceHourMeter1 and MaintenanceHourMeter2
 * differ only in the prompt resource and in the static field they fill.
 */
using System;
using System.Windows.Forms;
using Renritia.Common.Resources;

namespace Renritia.UI
{
    /// <summary>
    /// Asks for the hours to the next maintenance alarm of a maintenance hour meter. Only digits
    /// are accepted; OK needs a value. MaxLength limits the number of digits.
    /// </summary>
    public class MaintenanceHourMeterForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblHours;
        private System.Windows.Forms.TextBox txtHours;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// The caption becomes both the window title and the prompt label; the title is later
        /// reused as the caption of the empty-field warning.
        /// </summary>
        public MaintenanceHourMeterForm(string caption)
        {
            InitializeComponent();
            this.Text = caption;
            lblHours.Text = caption;
        }

        /// <summary>
        /// The greatest number of digits that can be typed.
        /// </summary>
        public int MaxLength
        {
            // InitializeComponent starts this at 6 digits, so a caller that wants another limit
            // sets it after construction.
            get { return txtHours.MaxLength; }
            set { txtHours.MaxLength = value; }
        }

        /// <summary>
        /// The hours entered.
        /// </summary>
        protected string EnteredText
        {
            // Trimming means a box holding only spaces counts as empty when OK checks it.
            get { return txtHours.Text.Trim(); }
        }

        /// <summary>
        /// Called when OK has accepted the value.
        /// </summary>
        protected virtual void OnAccepted()
        {
        }

        /// <summary>
        /// Wired to the box in InitializeComponent; setting Handled drops the character before the
        /// box shows it.
        /// </summary>
        private void txtHours_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits and Backspace only.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// AcceptButton points here, so pressing Enter runs the same empty-value check as clicking
        /// OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (EnteredText.Length == 0)
            {
                MessageBox.Show(MessageResource.FieldCannotBeEmpty, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtHours.Focus();
                return;
            }
            // This has to run before DialogResult is set, so a subclass's static value is already
            // stored when the caller sees OK.
            OnAccepted();
            this.DialogResult = DialogResult.OK;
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
        /// Cancel needs no handler: its DialogResult and the form's CancelButton close the dialog
        /// with Cancel on a click or on Escape, and no value is stored.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHours = new System.Windows.Forms.Label();
            this.txtHours = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblHours
            // 
            this.lblHours.Location = new System.Drawing.Point(12, 12);
            this.lblHours.Name = "lblHours";
            this.lblHours.Size = new System.Drawing.Size(280, 30);
            this.lblHours.TabIndex = 0;
            // 
            // txtHours
            // 
            this.txtHours.Location = new System.Drawing.Point(12, 46);
            this.txtHours.MaxLength = 6;
            this.txtHours.Name = "txtHours";
            this.txtHours.Size = new System.Drawing.Size(120, 20);
            this.txtHours.TabIndex = 1;
            this.txtHours.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHours_KeyPress);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(136, 80);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(217, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // MaintenanceHourMeterForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(304, 115);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtHours);
            this.Controls.Add(this.lblHours);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MaintenanceHourMeterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// The hours to the next alarm of maintenance hour meter 1; MH1Text keeps the last value
    /// accepted.
    /// </summary>
    public class MaintenanceHourMeter1 : MaintenanceHourMeterForm
    {
        /// <summary>
        /// Static, so it is shared by every instance and keeps the last accepted value between
        /// dialogs; it stays empty until OK first succeeds and keeps its old value when the dialog
        /// is cancelled.
        /// </summary>
        public static string MH1Text = string.Empty;

        public MaintenanceHourMeter1()
            : base(ControlResource.Enter_Next_Maint_Alarm_1)
        {
        }

        protected override void OnAccepted()
        {
            MH1Text = EnteredText;
        }
    }

    /// <summary>
    /// The hours to the next alarm of maintenance hour meter 2; MH2Text keeps the last value
    /// accepted.
    /// </summary>
    public class MaintenanceHourMeter2 : MaintenanceHourMeterForm
    {
        /// <summary>
        /// Kept apart from MH1Text, so the two meters never overwrite each other's value.
        /// </summary>
        public static string MH2Text = string.Empty;

        public MaintenanceHourMeter2()
            : base(ControlResource.Enter_Next_Maint_Alarm_2)
        {
        }

        protected override void OnAccepted()
        {
            MH2Text = EnteredText;
        }
    }
}
