/*
 * A screen reads the MicroInfo section from the active controller, lets UIManager turn it into
 * editable controls in a panel, and writes the edited section back. Load and Refresh both go
 * through LoadMicroprocessorInfo. Over CAN it reads through the CAN section mapper, and otherwise
 * it asks the controller directly. Send depends on the section field set by the last successful
 * load, because UIManager copies the checked control values into that same object before SetInfo
 * sends it. ReadElementFromController is a static helper other screens can call to fetch a single
 * element.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.DataLink;
using static Renritia.Common.Enumerations;

namespace Renritia.UI
{
    /// <summary>
    /// Shows the unit information of the connected controller (model, serial number, trailer ID,
    /// ...) as the controls UIManager builds for the MicroprocessorInfo section, and sends the
    /// edited values back.
    /// </summary>
    public class MicroprocessorInfo : BaseForm
    {
        /// <summary>
        /// The same instance both builds the controls and reads them back, so the panel layout and
        /// the section have to come from the same load.
        /// </summary>
        private UIManager uiManager = new UIManager();
        /// <summary>
        /// Null until a load with a connected controller succeeds. A load with no controller
        /// returns early and leaves any earlier value in place.
        /// </summary>
        private ISection microprocessorInfoSection;

        public MicroprocessorInfo()
        {
            InitializeComponent();
            MainForm.LoadIcon(this);
        }

        private void MicroprocessorInfo_Load(object sender, EventArgs e)
        {
            try
            {
                // Localize runs first so the error label already has its text if the load finds no
                // controller.
                Localize();
                LoadMicroprocessorInfo();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Reads the section from the controller and builds its controls; without a controller
        /// only the error text is shown.
        /// </summary>
        private void LoadMicroprocessorInfo()
        {
            // The finally block restores the cursor even when the read throws, and the exception
            // then reaches the caller's HandleException.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Clearing the old controls and error marks keeps a refresh from stacking a second
                // set of controls or leaving stale error icons.
                pnlMicroprocessorInfo.Controls.Clear();
                errorProvider.Clear();
                if (ControllerAdapter.ActiveController == null)
                {
                    lblError.Visible = true;
                    // Modify Options stays enabled; only Send and Software Upgrade depend on a
                    // loaded section.
                    btnSend.Enabled = btnSWUpgrade.Enabled = false;
                    return;
                }
                lblError.Visible = false;
                // Over CAN the unit is read as the other CAN screens read it: the MicroInfo
                // section through the CAN section mapper (the controller's strategy talks USB).
                if (Members.ConnectionType == ConnectionType.CAN)
                {
                    microprocessorInfoSection = new Renritia.CANManager.CANSectionMapper().GetSectionInfo(SectionName.MicroInfo, ControllerAdapter.ActiveController.FileName);
                }
                else
                {
                    microprocessorInfoSection = ControllerAdapter.ActiveController.GetInfo(SectionName.MicroInfo, true);
                }
                // The panel's controls are named after the section's elements, which is how the
                // upgrade button later finds the SoftwareRevision control.
                uiManager.ConstructMicroprocessroInfoUI(pnlMicroprocessorInfo, microprocessorInfoSection);
                btnSend.Enabled = btnSWUpgrade.Enabled = true;
                // The audit entry is written only after the read and the build both succeed.
                AuditHandler.AuditLog(Privileges.MicroprocessorInfoGet.ToString(), (int)Privileges.MicroprocessorInfoGet);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Reads one element of a section of the connected controller's model from the controller;
        /// null when no controller is connected or the model has no such section.
        /// </summary>
        public static SectionElement ReadElementFromController(SectionName sectionName, string elementName)
        {
            if (ControllerAdapter.ActiveController == null)
            {
                return null;
            }
            // The model's definition supplies the element descriptor that the request carries.
            Section definition = SectionReader.GetSection(sectionName, ControllerAdapter.ActiveController.FileName, true);
            // A model whose database has no such section (the CAN models' has no UserInfo) has
            // nothing to read.
            if (definition == null)
            {
                return null;
            }
            // The request holds just that one element, so the controller is asked for a single
            // value rather than the whole section.
            ArrayList elements = new ArrayList();
            elements.Add(Utilities.GetSectionElement(definition, elementName));
            Section request = new Section();
            request.SetSectionElements(elements);
            ISection answer = ControllerAdapter.ActiveController.GetInfo(request, true);
            // The element is looked up by name in the answer; the as-cast gives null when the
            // result is not a SectionElement.
            return Utilities.GetSectionElement(answer, elementName) as SectionElement;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                LoadMicroprocessorInfo();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Covers a screen that never loaded and a controller that has disconnected since
                // the load.
                if (microprocessorInfoSection == null || ControllerAdapter.ActiveController == null)
                {
                    HandleComErrorException();
                    return;
                }
                // The values are checked and copied into the section; errors are marked on the
                // controls and nothing is sent.
                if (!uiManager.GetMicroprocessorInfoFromUI(pnlMicroprocessorInfo, microprocessorInfoSection, errorProvider))
                {
                    return;
                }
                // The whole section is sent, not only the fields that changed.
                ControllerAdapter.ActiveController.SetInfo(microprocessorInfoSection);
                AuditHandler.AuditLog(Privileges.MicroprocessorInfoSend.ToString(), (int)Privileges.MicroprocessorInfoSend);
                ShowStatusMessage(MessageResource.MicroInfoSentSuccess);
                MessageBox.Show(MessageResource.MicroInfoSentSuccess, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Installs and removes the unit's options from a Carrier USB stick.
        /// </summary>
        private void btnModifyOptions_Click(object sender, EventArgs e)
        {
            try
            {
                // The using block disposes the dialog once its modal loop ends.
                using (InstallOptions installOptions = new InstallOptions())
                {
                    installOptions.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Upgrades the controller's software, from the version this screen shows.
        /// </summary>
        private void btnSWUpgrade_Click(object sender, EventArgs e)
        {
            try
            {
                // Find searches nested controls too; when no control has that name, the upgrade
                // dialog gets an empty version string.
                Control[] version = pnlMicroprocessorInfo.Controls.Find("SoftwareRevision", true);
                using (SWUpgradeStatus upgrade = new SWUpgradeStatus(version.Length > 0 ? version[0].Text : string.Empty))
                {
                    upgrade.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // If the parent is not a MainForm, the cast throws and the error is only logged, with
            // no dialog shown.
            try
            {
                ((MainForm)ParentForm).CloseForm(this);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// These resource texts replace the designer's default English captions each time the
        /// screen loads.
        /// </summary>
        public override void Localize()
        {
            this.Text = ControlResource.MicroprocessorInfo_Text;
            gbMicroprocessorInfo.Text = ControlResource.MicroprocessorInfo_gbMicroprocessorInfo_Text;
            lblError.Text = ControlResource.MicroprocessorInfo_lblError_Text;
            btnRefresh.Text = ControlResource.MicroprocessorInfo_btnRefresh_Text;
            btnSend.Text = ControlResource.MicroprocessorInfo_btnSend_Text;
            btnClose.Text = ControlResource.MicroprocessorInfo_btnClose_Text;
            btnModifyOptions.Text = ControlResource.MicroProcessorOnfo_ModifyOptions;
            btnSWUpgrade.Text = MessageResource.SoftwareUpgrade;
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns the error provider, so disposing it releases that provider as
            // well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbMicroprocessorInfo;
        private System.Windows.Forms.Panel pnlMicroprocessorInfo;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.FlowLayoutPanel flpButtons;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnModifyOptions;
        private System.Windows.Forms.Button btnSWUpgrade;
        private System.Windows.Forms.ErrorProvider errorProvider;

        /// <summary>
        /// With a right-to-left flow panel, Close sits at the far right and the buttons run
        /// leftward in the order they are added; Software Upgrade starts disabled until a load
        /// succeeds.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbMicroprocessorInfo = new System.Windows.Forms.GroupBox();
            this.pnlMicroprocessorInfo = new System.Windows.Forms.Panel();
            this.lblError = new System.Windows.Forms.Label();
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnModifyOptions = new System.Windows.Forms.Button();
            this.btnSWUpgrade = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.gbMicroprocessorInfo.SuspendLayout();
            this.flpButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMicroprocessorInfo
            // 
            this.pnlMicroprocessorInfo.AutoScroll = true;
            this.pnlMicroprocessorInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMicroprocessorInfo.Name = "pnlMicroprocessorInfo";
            this.pnlMicroprocessorInfo.TabIndex = 0;
            // 
            // lblError
            // 
            this.lblError.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(600, 23);
            this.lblError.TabIndex = 1;
            this.lblError.Visible = false;
            // 
            // gbMicroprocessorInfo
            // 
            this.gbMicroprocessorInfo.Controls.Add(this.pnlMicroprocessorInfo);
            this.gbMicroprocessorInfo.Controls.Add(this.lblError);
            this.gbMicroprocessorInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbMicroprocessorInfo.Name = "gbMicroprocessorInfo";
            this.gbMicroprocessorInfo.TabIndex = 0;
            this.gbMicroprocessorInfo.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSend
            // 
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 1;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 0;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnModifyOptions
            // 
            this.btnModifyOptions.AutoSize = true;
            this.btnModifyOptions.Name = "btnModifyOptions";
            this.btnModifyOptions.TabIndex = 3;
            this.btnModifyOptions.Text = "Modify Options";
            this.btnModifyOptions.UseVisualStyleBackColor = true;
            this.btnModifyOptions.Click += new System.EventHandler(this.btnModifyOptions_Click);
            // 
            // btnSWUpgrade
            // 
            this.btnSWUpgrade.AutoSize = true;
            this.btnSWUpgrade.Enabled = false;
            this.btnSWUpgrade.Name = "btnSWUpgrade";
            this.btnSWUpgrade.TabIndex = 4;
            this.btnSWUpgrade.Text = "Software Upgrade";
            this.btnSWUpgrade.UseVisualStyleBackColor = true;
            this.btnSWUpgrade.Click += new System.EventHandler(this.btnSWUpgrade_Click);
            // 
            // flpButtons
            // 
            this.flpButtons.AutoSize = true;
            this.flpButtons.Controls.Add(this.btnClose);
            this.flpButtons.Controls.Add(this.btnSend);
            this.flpButtons.Controls.Add(this.btnRefresh);
            this.flpButtons.Controls.Add(this.btnSWUpgrade);
            this.flpButtons.Controls.Add(this.btnModifyOptions);
            this.flpButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.TabIndex = 1;
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // MicroprocessorInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(616, 482);
            this.Controls.Add(this.gbMicroprocessorInfo);
            this.Controls.Add(this.flpButtons);
            this.Name = "MicroprocessorInfo";
            this.Text = "Microprocessor Information";
            this.Load += new System.EventHandler(this.MicroprocessorInfo_Load);
            this.gbMicroprocessorInfo.ResumeLayout(false);
            this.flpButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
