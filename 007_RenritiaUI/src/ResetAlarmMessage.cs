/*
 * Small modal-style notice that stays on top of other windows and is centred on the screen, with a
 * single OK button that closes it.
 */
using System;
using System.Windows.Forms;

namespace Renritia.UI
{
    /// <summary>
    /// The notice shown while the alarms of the unit are being reset; the caller sets the text of
    /// lblResetAlarmsMsg.
    /// </summary>
    public class ResetAlarmMessage : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Public so the caller can write the message before showing the form.
        /// </summary>
        public System.Windows.Forms.Label lblResetAlarmsMsg;
        private System.Windows.Forms.Button btnOK;

        public ResetAlarmMessage()
        {
            InitializeComponent();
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
        /// btnOK carries DialogResult.OK and is the accept button, so OK or Enter closes the form
        /// when it is shown modally.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblResetAlarmsMsg = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblResetAlarmsMsg
            // 
            this.lblResetAlarmsMsg.Location = new System.Drawing.Point(12, 12);
            this.lblResetAlarmsMsg.Name = "lblResetAlarmsMsg";
            this.lblResetAlarmsMsg.Size = new System.Drawing.Size(330, 60);
            this.lblResetAlarmsMsg.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(267, 80);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // ResetAlarmMessage
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 115);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblResetAlarmsMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResetAlarmMessage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reset Alarms";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
