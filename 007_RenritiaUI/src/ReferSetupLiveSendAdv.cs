/*
 * Lets the user pick which groups of microprocessor setup data to send live: configuration,
 * functional, hour meter, custom messages and data recorder, plus a Select All box. Each group
 * starts checked when the matching DataMicroprocessorSetup flag reports a change. Every group
 * checkbox routes through CheckedChangedInit, which keeps Select All checked exactly when all five
 * groups are checked. OK requires at least one checked box and sets ReeferSetupLiveDialogRes,
 * which the caller reads along with the public checkbox states.
 */
using System;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;

namespace Renritia.UI
{
    public partial class ReferSetupLiveSendAdv : Form
    {
        private string selectedTab;

        /// <summary>
        /// This defaults to Cancel, so closing the window by any route other than OK leaves Cancel.
        /// </summary>
        public DialogResult ReeferSetupLiveDialogRes = DialogResult.Cancel;

        /// <summary>
        /// constructor is used to init objects
        /// </summary>
        public ReferSetupLiveSendAdv(string selectedTabPage)
        {
            selectedTab = selectedTabPage;
            // The controls must exist before Localize sets their text and before the initial
            // checked states are assigned.
            InitializeComponent();
            MainForm.LoadIcon(this);
            Localize();
            // Check if functional or config data has been used since last config file loaded
            cbConfigData.Checked = DataMicroprocessorSetup.bIsConfigurationChanged;
            cbFunctionalData.Checked = DataMicroprocessorSetup.bIsFunctionalChanged;
            cbHourMeterData.Checked = DataMicroprocessorSetup.bIsMetersChanged;
            cbDataRecorderData.Checked = DataMicroprocessorSetup.bIsDataRecorderChanged;
            // These assignments fire the CheckedChanged handlers wired in InitializeComponent. If
            // all five flags are true, the fifth assignment also checks Select All.
            cbCustomMessageData.Checked = DataMicroprocessorSetup.bIsCustomMessagesChanged;
        }

        #region Event Handlers

        /// <summary>
        /// cbConfigDataCheckBox_CheckedChanged
        /// </summary>
        private void OnConfigDataCheckBoxCheckedChanged(object sender, EventArgs ev)
        {
            try
            {
                // Exceptions from the shared handler are traced and not rethrown, so the dialog
                // stays open.
                CheckedChangedInit(sender);
            }
            catch (Exception ex)
            {
                AuditHandler.Trace(ex.ToString());
            }
        }

        /// <summary>
        /// cbFuncttionalDataCheckBox_CheckedChanged
        /// </summary>
        private void OnFunctionalDataCheckBoxCheckedChanged(object sender, EventArgs ev)
        {
            try
            {
                CheckedChangedInit(sender);
            }
            catch (Exception ex)
            {
                AuditHandler.Trace(ex.ToString());
            }
        }

        /// <summary>
        /// OnHourMeterDataCheckBoxCheckedChanged
        /// </summary>
        private void OnHourMeterDataCheckBoxCheckedChanged(object sender, EventArgs ev)
        {
            try
            {
                CheckedChangedInit(sender);
            }
            catch (Exception ex)
            {
                AuditHandler.Trace(ex.ToString());
            }
        }

        /// <summary>
        /// OnDataRecorderDataCheckBoxCheckedChanged
        /// </summary>
        private void OnDataRecorderDataCheckBoxCheckedChanged(object sender, EventArgs ev)
        {
            try
            {
                CheckedChangedInit(sender);
            }
            catch (Exception ex)
            {
                AuditHandler.Trace(ex.ToString());
            }
        }

        /// <summary>
        /// OnAllDataCheckBoxCheckedChanged
        /// </summary>
        private void OnAllDataCheckBoxCheckedChanged(object sender, EventArgs ev)
        {
            try
            {
                if (cbAllData.Checked)
                {
                    // Each box this changes fires CheckedChangedInit. The fifth finds all five
                    // checked and sets Select All, which is already true, so no further event
                    // follows.
                    cbConfigData.Checked = cbFunctionalData.Checked = cbHourMeterData.Checked = cbDataRecorderData.Checked = cbCustomMessageData.Checked = true;
                }
                else
                {
                    // Clearing Select All directly while all five are checked re-checks it at
                    // once. To clear it, the user must uncheck one group. That path arrives here
                    // with four boxes checked and leaves them as they are.
                    if ((cbDataRecorderData.Checked) && (cbHourMeterData.Checked) && (cbFunctionalData.Checked) && (cbConfigData.Checked) && cbCustomMessageData.Checked)
                    {
                        cbAllData.Checked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                AuditHandler.Trace(ex.ToString());
            }
        }

        /// <summary>
        /// OnOKButtonClick
        /// </summary>
        private void OnOKButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Select All implies all five groups, so checking it alone is enough to pass this
                // test.
                if ((!cbConfigData.Checked) && (!cbAllData.Checked) && (!cbDataRecorderData.Checked) && (!cbFunctionalData.Checked) && (!cbHourMeterData.Checked) && (!cbCustomMessageData.Checked))
                {
                    MessageBox.Show(MessageResource.ErrorMessageWhenDataNotSelected, MessageResource.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The dialog stays open after the error so the user can pick a group.
                    return;
                }
                else
                {
                    // The caller reads this field, not the form's DialogResult.
                    ReeferSetupLiveDialogRes = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                AuditHandler.Trace(ex.ToString());
            }
        }

        /// <summary>
        /// OnCancelButtonClick
        /// </summary>
        private void OnCancelButtonClick(Object sender, EventArgs e)
        {
            try
            {
                ReeferSetupLiveDialogRes = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                AuditHandler.Trace(ex.ToString());
            }
        }
      
        private void OnCustomMessageCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                CheckedChangedInit(sender);
            }
            catch (Exception ex)
            {
                AuditHandler.Trace(ex.ToString());
            }
        }

        #endregion
        
        /// <summary>
        /// ApplyLocalization
        /// </summary>
        private void Localize()
        {
            // Resource strings replace the designer's English captions.
            this.cbAllData.Text = ControlResource.ReeferSetupLiveSend_AllData;
            this.cbHourMeterData.Text = ControlResource.ReeferSetupLiveSend_HourMeter;
            this.cbConfigData.Text = ControlResource.ReeferSetupLiveSend_ConfigData;
            this.cbDataRecorderData.Text = ControlResource.ReeferSetupLiveSend_DataRec;
            this.cbCustomMessageData.Text = ControlResource.ReeferSetupLiveSend_CustomMsgs;
            this.cbFunctionalData.Text = ControlResource.ReeferSetupLiveSend_FuncData;
            this.btnCancel.Text = ControlResource.Cancel;
            this.btnOK.Text = ControlResource.OK;
            this.Text = ControlResource.ReferSetupLiveSendAdv_ReeferSetupLiveSend;
        }

        /// <summary>
        /// CheckedChangedInit
        /// </summary>
        private void CheckedChangedInit(Object sender)
        {
            // Unchecking any group clears Select All. The resulting Select All event finds fewer
            // than five checked and leaves the other groups unchanged.
            if (!((CheckBox)sender).Checked)// If a checkbox is unchecked make sure
            {                               // cbAllCheckBox gets un-checked.
                if (cbAllData.Checked)
                {
                    cbAllData.Checked = false;
                    return;
                }
            }
            else
            {
                // For example, with four groups checked, checking the fifth sets Select All. Its
                // handler then reasserts all five, which changes nothing.
                if (cbDataRecorderData.Checked && cbHourMeterData.Checked && cbFunctionalData.Checked && cbConfigData.Checked &&
                    cbCustomMessageData.Checked)
                {
                    cbAllData.Checked = true;
                }
            }
        }
    }
}
