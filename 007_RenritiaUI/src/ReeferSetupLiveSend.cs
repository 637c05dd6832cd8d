using System;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;

namespace Renritia.UI
{
    /// <summary>
    /// ReeferSetupLiveSend Form Class
    /// </summary>
    public partial class ReeferSetupLiveSend : Form
    {
        #region Variables
        /// <summary>
        /// bool variable to check all data is checked or not
        /// </summary>
        public bool allDataChecked;

        /// <summary>
        /// bool variable to check configuration data is checked or not
        /// </summary>
        public bool configOnlyChecked;

        /// <summary>
        /// bool variable to check functional data is checked or not
        /// </summary>
        public bool funcOnlyChecked;

        /// <summary>
        /// bool variable to check hour meter data is checked or not
        /// </summary>
        public bool hourMetersOnlyChecked;


        /// <summary>
        /// bool variable to check data recorder data is checked or not
        /// </summary>
        public bool datarecorderOnlyChecked;


        /// <summary>
        /// Stores the Selected tab
        /// </summary>
        private string selectedTab;

        /// <summary>
        /// Callers read this field rather than the form's DialogResult. It stays Cancel unless OK
        /// completes, so closing from the title bar or a traced exception counts as cancel.
        /// </summary>
        public DialogResult ReeferSetupLiveDialogRes = DialogResult.Cancel;
        #endregion

        /// <summary>
        /// Constructor of ReeferSetupLiveSend Form Class
        /// </summary>
        /// <param name="selectedTabPage"></param>
        public ReeferSetupLiveSend(string selectedTabPage)
        {
            selectedTab = selectedTabPage;
            InitializeComponent();
            MainForm.LoadIcon(this);
        }

        #region Methods
        /// <summary>
        /// This method will be called on cbAllData CheckBox check changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAllDataComboBoxCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Unchecking Select All leaves the individual boxes as they are. It only ever adds
                // checks, never removes them.
                if (cbAllData.Checked == false)
                {
                    return;
                }

                if (selectedTab == "Meters")
                {

                    cbHourMeterData.Checked = true;
                    cbDataRecorderData.Checked = true;

                }

                else
                {
                    cbConfigData.Checked = true;
                    cbDataRecorderData.Checked = true;
                    cbFunctionalData.Checked = true;

                }

                // Runs after the tab branches because both of them set the data recorder box to
                // checked. Select All may include data recorder data only when a data link is
                // present.
                if (Utilities.glblnIsDataLink == false)
                {
                    cbDataRecorderData.Checked = false;
                }
                else
                    cbDataRecorderData.Checked = true;


            }
            catch (Exception ex)
            {
                // Exceptions are only traced. The checkbox states stay as far as they got before
                // the failure.
                AuditHandler.Trace(ex.ToString());
            }
        }

        /// <summary>
        /// This method will be called on cbConfigData CheckBox check changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnConfigDataComboBoxCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Unchecking one box while Select All is on also clears Select All. The Select All
                // handler then returns early, so the other boxes keep their checks. The second
                // assignment does not raise the event again, because CheckedChanged fires only on
                // a real change.
                if (cbConfigData.Checked == false && cbAllData.Checked == true)
                {
                    cbAllData.Checked = false;
                    cbConfigData.Checked = false;
                }
            }
            catch (Exception ex)
            {
                AuditHandler.Trace(ex.ToString());
            }
        }

        /// <summary>
        /// This method will be called on cbFunctionalData CheckBox check changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbFunctionalData_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbFunctionalData.Checked == false && cbAllData.Checked == true)
                {
                    cbAllData.Checked = false;
                    cbFunctionalData.Checked = false;
                }
            }
            catch (Exception ex)
            {
                AuditHandler.Trace(ex.ToString());
            }
        }

        /// <summary>
        /// This method will be called on cbHourMeterData CheckBox check changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbHourMeterData_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbHourMeterData.Checked == false && cbAllData.Checked == true)
                {
                    cbAllData.Checked = false;
                    cbHourMeterData.Checked = false;
                }
            }
            catch (Exception ex)
            {
                AuditHandler.Trace(ex.ToString());
            }
        }

        private void cbDataRecorderData_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbDataRecorderData.Checked == false && cbAllData.Checked == true)
                {
                    cbAllData.Checked = false;
                    cbDataRecorderData.Checked = false;
                }
            }
            catch (Exception ex)
            {
                AuditHandler.Trace(ex.ToString());
            }
        }

        /// <summary>
        /// This method will be called on Cancel button click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCancelButtonClick(object sender, EventArgs e)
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

        /// <summary>
        /// This method will be called on OK button click Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOKButtonClick(object sender, EventArgs e)
        {
            try
            {
                // With nothing checked, the dialog stays open and the result field keeps its
                // earlier value.
                if (cbAllData.Checked == false && cbConfigData.Checked == false && cbFunctionalData.Checked == false && cbHourMeterData.Checked == false && cbDataRecorderData.Checked == false)
                {
                    MessageBox.Show(MessageResource.ErrorMessageWhenDataNotSelected, MessageResource.MessageBoxTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }

                // On the Meters tab only hour meter and data recorder are reported. Config and
                // functional are forced to false even if their disabled boxes were pre-checked on
                // load.
                if (selectedTab == ControlResource.DataMicroprocessorSetup_tpMeters_Text)
                {
                    hourMetersOnlyChecked = cbHourMeterData.Checked;
                    datarecorderOnlyChecked = cbDataRecorderData.Checked;
                    allDataChecked = false;
                    configOnlyChecked = false;
                    funcOnlyChecked = false;
                }
                else
                {
                    // Off the Meters tab, hour meter is always reported as false, even if its
                    // disabled box was pre-checked from the change flag.
                    hourMetersOnlyChecked = false;
                    datarecorderOnlyChecked = cbDataRecorderData.Checked;
                    allDataChecked = cbAllData.Checked;
                    configOnlyChecked = cbConfigData.Checked;
                    funcOnlyChecked = cbFunctionalData.Checked;
                }
                // Set before Close so the value is ready when control returns to the caller.
                ReeferSetupLiveDialogRes = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // A failure here leaves the dialog open, with the result still not OK.
                AuditHandler.Trace(ex.ToString());
            }
        }

        /// <summary>
        /// This method will be called on ReeferSetupLiveSend Form load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnReeferSetupLiveSendFormLoad(object sender, EventArgs e)
        {
            try
            {
                // Pre-checks each box from the setup screen's change flags. Select All is still
                // unchecked here, so the CheckedChanged handlers change nothing else.
                cbConfigData.Checked = DataMicroprocessorSetup.bIsConfigurationChanged;
                cbFunctionalData.Checked = DataMicroprocessorSetup.bIsFunctionalChanged;
                cbHourMeterData.Checked = DataMicroprocessorSetup.bIsMetersChanged;
                cbDataRecorderData.Checked = DataMicroprocessorSetup.bIsDataRecorderChanged;

                if (Utilities.glblnIsDataLink == false)
                {
                    cbDataRecorderData.Enabled = false;
                }
                else
                    cbDataRecorderData.Enabled = true;
                // Disabling only blocks user input. Checks set above remain, which is why the OK
                // handler filters the results by tab.
                if (selectedTab == "Meters")
                {
                    cbConfigData.Enabled = false;
                    cbFunctionalData.Enabled = false;
                }
                else
                {
                    cbHourMeterData.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                AuditHandler.Trace(ex.ToString());
            }
        }

        /// <summary>
        /// This method will localize controls texts
        /// </summary>
        private void Localize()
        {
            cbAllData.Text = ControlResource.ReeferSetupLiveSend_AllData;
            cbHourMeterData.Text = ControlResource.ReeferSetupLiveSend_HourMeter;
            cbConfigData.Text = ControlResource.ReeferSetupLiveSend_ConfigData;
            cbDataRecorderData.Text = ControlResource.ReeferSetupLiveSend_DataRec;
            cbFunctionalData.Text = ControlResource.ReeferSetupLiveSend_FuncData;
            btnCancel.Text = ControlResource.Cancel;
            btnOK.Text = ControlResource.OK;
            this.Text = ControlResource.ReferSetupLiveSendAdv_ReeferSetupLiveSend;
        }
        #endregion

    }
}
