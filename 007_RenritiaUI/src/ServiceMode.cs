/*
 * Hosted screen that sends service mode requests to the unit over CAN. On load, a serial
 * connection disables the buttons and shows a notice. Otherwise a status request decides whether
 * Enter and Exit are usable. Every request goes through SendRequest, which shows either the unit's
 * reply or a not-supported message. A successful Enter is also written to the audit log.
 */
using System;
using System.Windows.Forms;
using Renritia.CANManager;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.DataLink;
using static Renritia.Common.Enumerations;

namespace Renritia.UI
{
    /// <summary>
    /// Enters and exits the service mode of the CAN unit and shows its status: each request goes
    /// through the CAN section mapper (1320E920 [08 state]) and the unit's answer after the command
    /// byte is shown. A unit that does not answer the status request does not support it; over
    /// serial there is no service mode.
    /// </summary>
    public class ServiceMode : BaseForm
    {
        public ServiceMode()
        {
            InitializeComponent();
            // Sets the form icon through MainForm's shared helper.
            MainForm.LoadIcon(this);
        }

        private void ServiceMode_Load(object sender, EventArgs e)
        {
            try
            {
                Localize();
                if (Members.ConnectionType != ConnectionType.CAN)
                {
                    lblStatusValue.Text = ControlResource.ServiceModeSerial;
                    btnEnter.Enabled = btnExit.Enabled = false;
                    return;
                }
                // The buttons stay enabled only if the status request got an answer.
                btnEnter.Enabled = btnExit.Enabled = SendRequest("Status");
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            try
            {
                if (SendRequest("Enter"))
                {
                    // The audit entry is written only when the unit answered the Enter request.
                    AuditHandler.AuditLog(Privileges.ServiceMode.ToString(), (int)Privileges.ServiceMode);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                SendRequest("Exit");
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Sends one service mode request and shows the unit's answer; false when the unit gave none.
        /// </summary>
        private bool SendRequest(string state)
        {
            // The wait cursor is restored in the finally block even when the request throws, and
            // the exception then reaches the caller's handler.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // A new mapper is created for each request; a null answer means the unit did not
                // reply.
                byte[] answer = new CANSectionMapper().EnterServiceModeRequest(state);
                if (answer == null)
                {
                    lblStatusValue.Text = ControlResource.ServiceModeNotsupported;
                    return false;
                }
                // Skips the first byte and shows the rest as space-separated hex pairs, so {0xA0,
                // 0x01, 0x2F} is shown as "01 2F".
                lblStatusValue.Text = BitConverter.ToString(answer, 1).Replace("-", " ");
                return true;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Closing goes through the parent MainForm. Any failure, such as the form not being hosted
        /// there, is only logged.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                ((MainForm)ParentForm).CloseForm(this);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        public override void Localize()
        {
            // btnEnter keeps its designer text.
            this.Text = ControlResource.ServiceMode;
            lblStatus.Text = ControlResource.ServiceModeStatus;
            btnExit.Text = ControlResource.ServiceExit;
            btnClose.Text = ControlResource.MicroprocessorInfo_btnClose_Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblStatusValue;
        private System.Windows.Forms.Button btnEnter;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnClose;

        private void InitializeComponent()
        {
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblStatusValue = new System.Windows.Forms.Label();
            this.btnEnter = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 20);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "Service mode status";
            this.lblStatusValue.AutoSize = true;
            this.lblStatusValue.Location = new System.Drawing.Point(160, 20);
            this.lblStatusValue.Name = "lblStatusValue";
            this.btnEnter.Location = new System.Drawing.Point(12, 50);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(100, 23);
            this.btnEnter.TabIndex = 0;
            this.btnEnter.Text = "Enter";
            this.btnEnter.UseVisualStyleBackColor = true;
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            this.btnExit.Location = new System.Drawing.Point(120, 50);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(100, 23);
            this.btnExit.TabIndex = 1;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(529, 50);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(616, 482);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblStatusValue);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnClose);
            this.Name = "ServiceMode";
            this.Text = "Service Mode";
            this.Load += new System.EventHandler(this.ServiceMode_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
