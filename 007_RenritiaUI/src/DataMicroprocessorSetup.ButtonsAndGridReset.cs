/*
 * Keeps the setup form's parameter grids and buttons in step with the setup mode and with the
 * values the user picks. LoadDataGrid fills the grids from iSections, and on some models it first
 * applies display orders read through MasterXMLReader. It then validates the grids, applies
 * grouping and can rerun the "display all" handlers. ClearDataGrid empties every grid and hides
 * the tab strip buttons. EnableDisableButtonSetting sets the buttons from SetupModes.
 * ValidateDataGrid validates the grids once for each intelliset it loads, and the cell handlers
 * use uiContext.ControlMapper to update other rows when one value changes.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Serialization;
using ActiproSoftware.UIStudio.Dock;
using ActiproSoftware.UIStudio.TabStrip;
using Renritia.CANManager;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms;
using Microsoft.VisualBasic;
using System.Data.SqlClient;
using System.Data.SQLite;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.ControlLibrary;
using Renritia.DataLink;
using Renritia.Communication;
using Renritia.DataAccess;
using System.Security.Cryptography;
using System.Text;
using Renritia.Controls;
using Renritia.UI;

namespace Renritia.UI
{
    public partial class DataMicroprocessorSetup : BaseForm
    {

        /// <summary>
        /// Syncs the return-air choices of the "TempControl" row (column 2) with the sensor picked
        /// in column 3 of the "RemoteTempSensor3" row. That row is looked up without a ContainsKey
        /// check, so it must be mapped; the TempControl row is optional. EditedFormattedValue is
        /// read, so a choice still being edited in the combo already counts.
        /// </summary>
        private void CheckIfRemoteTempSensor3SetToRAT2()
        {
            DataGridViewRow remoteTempSensor3Row = (DataGridViewRow)uiContext.ControlMapper["RemoteTempSensor3"];
            // Both "RAT-2" and "CURB RAT" lead here, and IsRAT2Set is set for either one, even
            // when no TempControl row exists.
            if (remoteTempSensor3Row.Cells[3].EditedFormattedValue.ToString() == "RAT-2" || remoteTempSensor3Row.Cells[3].EditedFormattedValue.ToString() == "CURB RAT")
            {
                if (uiContext.ControlMapper.ContainsKey("TempControl"))
                {
                    DataGridViewComboBoxCell returnAirCell = (DataGridViewComboBoxCell)((DataGridViewRow)uiContext.ControlMapper["TempControl"]).Cells[2];
                    // The option added depends on which of the two values sensor 3 holds. The
                    // other option, left from an earlier pass, is removed, the selection moved off
                    // it first.
                    if (remoteTempSensor3Row.Cells[3].EditedFormattedValue.ToString() == "CURB RAT")
                    {
                        UIManager.RemoveComboOption(returnAirCell, "Return Air 2");
                        // The Contains check keeps repeated calls from adding the option twice.
                        if (!returnAirCell.Items.Contains("Curb Return Air")) { returnAirCell.Items.Add("Curb Return Air"); }
                        IsCurbRATSet = true;
                    }
                    else
                    {
                        UIManager.RemoveComboOption(returnAirCell, "Curb Return Air");
                        // The add also checks for "Curb Return Air", so the two options are not
                        // both put in the list by this branch.
                        if (!returnAirCell.Items.Contains("Return Air 2") && !returnAirCell.Items.Contains("Curb Return Air")) { returnAirCell.Items.Add("Return Air 2"); }
                    }
                }
                IsRAT2Set = true;
            }
            else
            {
                IsRAT2Set = false;
                IsCurbRATSet = false;
                if (uiContext.ControlMapper.ContainsKey("TempControl"))
                {

                    DataGridViewRow returnAir1Row = (DataGridViewRow)uiContext.ControlMapper["TempControl"];
                    DataGridViewComboBoxCell returnAirCell = (DataGridViewComboBoxCell)returnAir1Row.Cells[2];
                    // A DataGridViewComboBoxCell whose Value is not in its Items raises a data
                    // error. So a selection on one of the two options is moved to the first item
                    // before the options are removed.
                    if (returnAir1Row.Cells[2].EditedFormattedValue.ToString() == "Return Air 2" || returnAir1Row.Cells[2].EditedFormattedValue.ToString() == "Curb Return Air")
                    { returnAirCell.Value = returnAirCell.Items[0]; }
                    if (returnAirCell.Items.Contains("Return Air 2")) { returnAirCell.Items.Remove("Return Air 2"); }
                    if (returnAirCell.Items.Contains("Curb Return Air")) { returnAirCell.Items.Remove("Curb Return Air"); }
                }
            }
        }

        /// <summary>
        /// To Disply All Parameters
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>

        private void tsbDisplayAllParametersFunctional_Click(object sender, EventArgs e)
        {
            try
            {
                // Each row's Tag must hold a bool (the cast throws otherwise); SetRowVisibility
                // stores one there. visibleRows counts shown rows since the last heading, and
                // prevHeading is the index of that heading. Example: rows H0, A(false), B(false),
                // H3, C(true). At i=3, visibleRows is 0, so H0 is hidden. C then makes visibleRows
                // 1, so H3 stays after the loop.
                int visibleRows = 0;
                int prevHeading = 0;
                for (int i = 0; i < dgvFunctional.RowCount; i++)
                {
                    // A row counts as a heading when the Tag of its dgvFunctionalElement cell is
                    // the string "Heading". Headings are always shown unless the section check
                    // above hides them.
                    bool displayRow = (bool)dgvFunctional.Rows[i].Tag;
                    if (dgvFunctional.Rows[i].Cells["dgvFunctionalElement"] != null && dgvFunctional.Rows[i].Cells["dgvFunctionalElement"].Tag != null && dgvFunctional.Rows[i].Cells["dgvFunctionalElement"].Tag.ToString() == "Heading")
                    {
                        // At i=0 nothing is checked, since i equals prevHeading; a heading is
                        // judged only when the next heading is reached.
                        if (i > prevHeading && visibleRows == 0)
                        {
                            dgvFunctional.Rows[prevHeading].Visible = false;
                        }
                        prevHeading = i;
                        displayRow = true;
                        visibleRows = 0;
                    }
                    else if (displayRow) visibleRows = visibleRows + 1;
                    dgvFunctional.Rows[i].Visible = displayRow;
                    // When a CNF6 row is mapped, its column 3 value decides which extra rows to
                    // hide. "ON" hides rows whose column 2 matches the translated "Normal Air" or
                    // "High Air". "OFF" hides rows matching "High Speed" or "City Speed". Any
                    // other value hides nothing.
                    if (uiContext.ControlMapper.ContainsKey("CNF6"))
                    {
                        object heaterAvailable = ((DataGridViewRow)uiContext.ControlMapper["CNF6"]).Cells[3].EditedFormattedValue;
                        if (heaterAvailable.ToString().ToUpper() == "ON")
                        {
                            if (dgvFunctional.Rows[i].Cells[2].EditedFormattedValue.ToString() == LanguageElementResource.GetOtherLanguageText("Normal Air") || dgvFunctional.Rows[i].Cells[2].EditedFormattedValue.ToString() == LanguageElementResource.GetOtherLanguageText("High Air"))
                            {
                                dgvFunctional.Rows[i].Visible = false;
                            }
                        }
                        if (heaterAvailable.ToString().ToUpper() == "OFF")
                        {
                            if (dgvFunctional.Rows[i].Cells[2].EditedFormattedValue.ToString() == LanguageElementResource.GetOtherLanguageText("High Speed") || dgvFunctional.Rows[i].Cells[2].EditedFormattedValue.ToString() == LanguageElementResource.GetOtherLanguageText("City Speed"))
                            {
                                dgvFunctional.Rows[i].Visible = false;
                            }
                        }
                        // With CNF26 also mapped, both values "ON" make the row whose column 1 is
                        // the translated "Air Flow" read-only with the red style. Every other
                        // non-heading row is made editable and given SetForeColor(false, ...).
                        // Heading rows are left as they are.
                        if (uiContext.ControlMapper.ContainsKey("CNF26"))
                        {
                            object bottomItemHeater = ((DataGridViewRow)uiContext.ControlMapper["CNF26"]).Cells[3].EditedFormattedValue;

                            if (heaterAvailable.ToString().ToUpper() == "ON" && bottomItemHeater.ToString().ToUpper() == "ON" && dgvFunctional.Rows[i].Cells[1].Value.ToString() == LanguageElementResource.GetOtherLanguageText("Air Flow"))
                            {
                                dgvFunctional.Rows[i].ReadOnly = true;
                                dgvFunctional.Rows[i].DefaultCellStyle = SetForeColor(true, EnumForeColor.Red);
                            }
                            else if (dgvFunctional.Rows[i].Cells["dgvFunctionalElement"] != null && dgvFunctional.Rows[i].Cells["dgvFunctionalElement"].Tag != null && dgvFunctional.Rows[i].Cells["dgvFunctionalElement"].Tag.ToString() != "Heading")
                            {
                                dgvFunctional.Rows[i].ReadOnly = false;
                                dgvFunctional.Rows[i].DefaultCellStyle = SetForeColor(false, EnumForeColor.Red);
                            }
                        }
                    }
                }
                // The last section has no following heading to trigger its check, so it is checked
                // here. The Count guard keeps Rows[0] from being read on an empty grid.
                if (visibleRows == 0) { if (dgvFunctional.Rows.Count > 0) dgvFunctional.Rows[prevHeading].Visible = false; }
                lblResetHourMeterTabText.Visible = false;
                CheckForRAT2AndTempControlValidation();
            }
            finally
            {
                // The finally clears CheckIsNewIntelliset even when an exception leaves the
                // handler.
                CheckIsNewIntelliset = false;
            }
        }


        /// <summary>
        /// ctbCell_onCheckBoxClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctbCell_onCheckBoxClick(object sender, CustomDataGridViewTextBoxCellEvents e)
        {
            // The sender is a custom text cell with a check box. The cell at the event's column
            // and row must carry a ControlTag whose Name is a key of uiContext.ElementMapper,
            // since neither lookup is guarded.
            CustomDataGridViewTextBoxCell objDataGridViewCheckBoxCell = sender as CustomDataGridViewTextBoxCell;
            DataGridViewCell objDataGridCell = ((DataGridViewElement)objDataGridViewCheckBoxCell).DataGridView[e.ColumnIndex, e.RowIndex];
            ControlTag row = objDataGridCell.Tag as ControlTag;
            // Element and Control are set before ExecuteFunction so the OnClick function acts on
            // this row. ExecuteFunction runs with AlreadyExecuted false, and the flag is left true
            // once it returns.
            uiContext.Element = uiContext.ElementMapper[row.Name];
            uiContext.Control = objDataGridCell.OwningRow;
            row.AlreadyExecuted = false;
            Utilities.ExecuteFunction(EnumFunction.OnClick, uiContext);
            row.AlreadyExecuted = true;

            // A checked box replaces the value with a text: the translated "Set to Setpoint" for
            // AutoFreshAirDelay, "Off" for any other row. An unchecked box restores the numeric
            // value with its unit.
            if ((objDataGridViewCheckBoxCell).Checked)
            {
                if (Convert.ToString(row.Name) == "AutoFreshAirDelay")
                {
                    (objDataGridViewCheckBoxCell).Value = LanguageElementResource.GetOtherLanguageText("Set to Setpoint");
                }
                else
                {
                    objDataGridViewCheckBoxCell.Value = "Off";
                }
            }
            else
            {
                // The unit is appended only when StoredValue does not already contain it. Example
                // with Unit "min": StoredValue "30" becomes "30 min", and "30 min" stays as is.
                // With no StoredValue, mOriginalValue plus the unit is used.
                if (!string.IsNullOrEmpty((objDataGridViewCheckBoxCell).StoredValue))
                {

                    //Some value added intially if controller sends clc type interger data instead of "Disable" this following cond add unit
                    if (objDataGridViewCheckBoxCell.StoredValue.Contains(uiContext.ElementMapper[row.Name].Unit))
                    {
                        (objDataGridViewCheckBoxCell).Value = (objDataGridViewCheckBoxCell).StoredValue;
                    }
                    else
                    {
                        (objDataGridViewCheckBoxCell).Value = (objDataGridViewCheckBoxCell).StoredValue + " " + uiContext.ElementMapper[row.Name].Unit;
                    }



                }
                else
                {
                    (objDataGridViewCheckBoxCell).Value = mOriginalValue + " " + uiContext.ElementMapper[row.Name].Unit;
                }
            }
            (objDataGridViewCheckBoxCell).DataGridView.RefreshEdit();
            // RefreshEdit shows the new Value in the open editor. The edit is committed only when
            // the current cell is a custom text cell.
            if ((objDataGridViewCheckBoxCell).DataGridView.CurrentCell is CustomDataGridViewTextBoxCell)
            {
                (objDataGridViewCheckBoxCell).DataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
            // Marks the grid as changed by the user; LoadDataGrid clears this flag after it fills
            // the grids.
            IsDataGridEdited = true;
            AuditHandler.Trace("Exit: ctbCell_onCheckBoxClick");
        }

        /// <summary>
        /// This method will enable or disable refresh, save, send,
        /// intelliset buttons depending on the setup mode
        /// </summary>
        private void EnableDisableButtonSetting()
        {
            // First sets a baseline: Refresh on, Intelliset and Convert off, and the two check
            // boxes hidden. The branches then adjust it, tested in this order: file modes,
            // Intelliset, BridgeIntelliset, active controller, none. An active controller
            // therefore enables Send only outside the first three modes.
            AuditHandler.Trace("Enter: EnableDisableButtonSetting");
            chkCustomDisplayMessage.Visible = chkWriteProductShieldParameters.Visible = false;
            btnRefresh.Enabled = true;
            btnIntelliset.Enabled = false;
            btnConvertZenDotSet.Enabled = false;

            if ((SetupModes == EnumSetupModes.File) || (this.SetupModes == EnumSetupModes.FromFile))
            {
                btnConvertZenDotSet.Enabled = false;
                // The provider is looked up by model number with each '*' replaced by 'N'; for
                // example "AB*1" is looked up as "ABN1". Convert is enabled only for an
                // AdvancedSettingsStrategy provider with a non-empty ConvertModel parameter.
                ControllerManagerSectionHandler controllerManagerSection = ConfigurationManager.GetSection("SettingsStrategy") as ControllerManagerSectionHandler;

                if (this.cbModelNumber.SelectedItem != null)
                {
                    ProviderSettings providerSetting = controllerManagerSection.Providers[this.cbModelNumber.SelectedItem.ToString().Replace('*', 'N')];

                    if (providerSetting != null && providerSetting.Type == "Renritia.DataLink.AdvancedSettingsStrategy")
                    {
                        if (providerSetting.Parameters["ConvertModel"] != null && !string.IsNullOrEmpty(providerSetting.Parameters["ConvertModel"].ToString()))
                        {
                            btnConvertZenDotSet.Enabled = true;
                        }
                    }
                }

                btnSend.Enabled = false;
                btnRefresh.Enabled = false;
                tpPrinter.Visible = false;
            }
            else if (SetupModes == EnumSetupModes.Intelliset)
            {
                btnIntelliset.Enabled = true;
                btnConvertZenDotSet.Enabled = false;
                // Same provider check as the file branch, but the Intelliset button stays enabled
                // here.
                ControllerManagerSectionHandler controllerManagerSection = ConfigurationManager.GetSection("SettingsStrategy") as ControllerManagerSectionHandler;

                if (this.cbModelNumber.SelectedItem != null)
                {
                    ProviderSettings providerSetting = controllerManagerSection.Providers[this.cbModelNumber.SelectedItem.ToString().Replace('*', 'N')];

                    if (providerSetting != null && providerSetting.Type == "Renritia.DataLink.AdvancedSettingsStrategy")
                    {
                        if (providerSetting.Parameters["ConvertModel"] != null && !string.IsNullOrEmpty(providerSetting.Parameters["ConvertModel"].ToString()))
                        {
                            btnConvertZenDotSet.Enabled = true;
                        }
                    }
                }

                btnSend.Enabled = false;
                btnRefresh.Enabled = false;
                tpPrinter.Visible = false;
            }
            else if (SetupModes == EnumSetupModes.BridgeIntelliset)
            {
                // In BridgeIntelliset the model and location selectors are locked, and Refresh,
                // Send and Convert are hidden rather than disabled. Save is enabled and relabelled
                // with the "Intelliset_menuItemCopy" resource text.
                cbModelFamily.Enabled = false;
                cbModelNumber.Enabled = false;
                cbLocations.Enabled = false;
                cbControllerType.Enabled = false;
                btnRefresh.Visible = false;
                btnSend.Visible = false;
                btnConvertZenDotSet.Visible = false;
                btnIntelliset.Enabled = true;
                btnSave.Enabled = true;
                btnSave.Text = ControlResource.ResourceManager.GetString("Intelliset_menuItemCopy");
            }
            else if (isActiveControllerAvailable)
            {
                // With a connected controller, Send and Refresh are on and the four selectors are
                // locked.
                btnSend.Enabled = true;
                btnRefresh.Enabled = true;
                cbModelFamily.Enabled = false;
                cbModelNumber.Enabled = false;
                cbLocations.Enabled = false;
                cbControllerType.Enabled = false;
            }
            else
            {
                // Without a controller the selectors are left free and Send is off.
                btnSend.Enabled = false;
                tpPrinter.Visible = false;
                cbModelFamily.Enabled = true;
                cbModelNumber.Enabled = true;
                cbLocations.Enabled = true;
                cbControllerType.Enabled = true;
            }
            AuditHandler.Trace("Exit: EnableDisableButtonSetting");
        }

        /// <summary>
        /// This method performs the validations on the data grid.
        /// Validation Failure: on Failure, an error table hash has been cretaed which mentions the 
        /// grids which failed validation,
        /// </summary>
        public bool ValidateDataGrid(out Hashtable errorTable)
        {
            // Returns true only when every grid checked passes. With an intelliset present, the
            // grids are checked once per intelliset, and errorTable then holds only the errors of
            // the last pass.
            AuditHandler.Trace("Enter: ValidateDataGrid");
            this.IntelliSetParameters = new List<string>();
            bool result = true;
            SelectedIntelliSetIndex = 0;
            errorTable = new Hashtable();
            // The enabled states of Send, Refresh and Convert are saved so they can be restored
            // after the loop. The other buttons are simply set back to enabled.
            bool isSendBtnEnabled = btnSend.Enabled;
            bool isrefreshBtnEnabled = btnRefresh.Enabled;
            bool isConvertZenDotSetBtnEnabled = btnConvertZenDotSet.Enabled;

            // While the intellisets are cycled, the buttons that could change or leave the form
            // are disabled. The selected intelliset is saved so it can be loaded again afterwards.
            if (intelliset != null)
            {
                this.PreviousIntelliSet = intelliset.GetSelectedIntelliSet();
                this.btnClose.Enabled = false;
                this.btnSave.Enabled = false;
                btnConvertZenDotSet.Enabled = false;
                this.btnIntelliset.Enabled = false;
                this.btnRefresh.Enabled = false;
                this.btnBrowseSettingsFile.Enabled = false;
                this.btnSend.Enabled = false;
                this.btnWritetoDev.Enabled = false;
            }
            // Each pass starts a new errorTable. The && chain stops at the first grid that fails,
            // so later grids of that pass are not checked.
            while (result && SelectedIntelliSetIndex != -1)
            {
                errorTable = new Hashtable();
                // For the ZENITH message type only the configuration and functional grids are
                // validated.
                if (MessageAdapter.m_enum_MessageType == enum_MessageType.ZENITH)
                {
                    result = this.ValidateDataGrid(dgvConfiguration, errorTable)
                        && this.ValidateDataGrid(dgvFunctional, errorTable);
                }
                else
                {
                    result = this.ValidateDataGrid(dgvConfiguration, errorTable)
                        && this.ValidateDataGrid(dgvFunctional, errorTable)
                        && this.ValidateDataGrid(dgvMeters, errorTable)
                        && this.ValidateDataGrid(dgvSensors, errorTable)
                        && this.ValidateDataGrid(dgvEvents, errorTable)
                        && this.ValidateDataGrid(dgvIntervals, errorTable)
                        && this.ValidateDataGrid(dgvCustomMessages, errorTable)
                        && this.ValidateDataGrid(dgvPrinter, errorTable);
                }

                AuditHandler.Trace("Exit: ValidateDataGrid");
                // A passing pass loads the next intelliset; the index it returns drives the loop,
                // and -1 ends it. Without an intelliset the index is set to -1, so there is
                // exactly one pass.
                if (this.intelliset != null)
                {
                    if (result)
                    {
                        SelectedIntelliSetIndex = this.intelliset.LoadIntelliSet(SelectedIntelliSetIndex);
                    }
                }
                else
                    SelectedIntelliSetIndex = -1;
            }

            if (this.intelliset != null)
            {
                if (result)
                {
                    // The saved intelliset is reloaded only on success; after a failure the
                    // intelliset whose grids failed stays loaded.
                    this.intelliset.LoadIntelliSet(this.PreviousIntelliSet);
                }
                this.btnClose.Enabled = true;
                this.btnSave.Enabled = true;
                btnConvertZenDotSet.Enabled = isConvertZenDotSetBtnEnabled;
                this.btnIntelliset.Enabled = true;
                this.btnRefresh.Enabled = isrefreshBtnEnabled;
                this.btnBrowseSettingsFile.Enabled = true;
                this.btnSend.Enabled = isSendBtnEnabled;
                this.btnWritetoDev.Enabled = true;
                SelectedIntelliSetIndex = 0;
            }
            return result;
        }

        /// <summary>
        /// Sets the default or previous configuration option and clears the settings file name
        /// </summary>
        /// <param name="status">true selects the previous configuration</param>
        private void SetControlDefaultValues(bool status)
        {
            // The two radio buttons are always set opposite to each other. DotSetFileName is
            // copied from the cleared text box, so both end up empty.
            AuditHandler.Trace("Enter: SetControlDefaultValues");
            rbDefaultConfiguration.Checked = !status;
            rbPreviousConfiguration.Checked = status;
            txtSettingsFileName.Text = string.Empty;
            DotSetFileName = txtSettingsFileName.Text;
            AuditHandler.Trace("Exit: SetControlDefaultValues");
        }

        /// <summary>
        /// This method clears the data grid view
        /// </summary>
        /// <param name="dataGrid">DataGridView</param>
        private void ClearDataGrid(DataGridView dataGrid)
        {
            AuditHandler.Trace("Enter: ClearDataGrid");
            dataGrid.Rows.Clear();
            AuditHandler.Trace("Exit: ClearDataGrid");
        }

        /// <summary>
        /// This method clears the data grid views
        /// </summary>
        private void ClearDataGrid()
        {
            AuditHandler.Trace("Enter: ClearDataGrid");
            // When clearing the rows throws InvalidOperationException, the pending edits are
            // committed and the clear is tried once more. A second failure escapes, and the tab
            // strip buttons are then left as they are.
            try
            {
                ClearGridRows();
            }
            catch (InvalidOperationException)
            {
                CommitEditRowsForIntelliset();
                ClearGridRows();
            }

            ClearTabStripButtons();
            AuditHandler.Trace("Exit: ClearDataGrid");
        }


        /// <summary>
        /// Empties the rows of every grid.
        /// </summary>
        private void ClearGridRows()
        {
            // Includes dgvEventsAndIntervals, which LoadDataGrid fills from three sections in
            // turn, so its rows must be cleared before it is loaded again.
            dgvConfiguration.Rows.Clear();
            dgvFunctional.Rows.Clear();
            dgvMeters.Rows.Clear();
            dgvSensors.Rows.Clear();
            dgvEvents.Rows.Clear();
            dgvIntervals.Rows.Clear();
            dgvEventsAndIntervals.Rows.Clear();
            dgvCustomMessages.Rows.Clear();
            dgvPrinter.Rows.Clear();
        }

        /// <summary>
        /// Hides the nineteen tab strip buttons listed below; ClearDataGrid calls it after the rows
        /// are gone.
        /// </summary>
        private void ClearTabStripButtons()
        {
            tsbSetPointAndRangeLock.Visible = false;
            tsbStartStopSetting.Visible = false;
            tsbIntellisetAndProductShieldSettings.Visible = false;
            tsbEngineSettings.Visible = false;
            tsbAlarmSettings.Visible = false;
            tsbOtherSettings.Visible = false;
            tsbRailSettings.Visible = false;
            tsbMeters.Visible = false;
            tsbRemoteSensorsAndSwitches.Visible = false;
            tsbAutoFreshAirSettings.Visible = false;
            tsbCapacitySettings.Visible = false;
            tsbACPowerSettings.Visible = false;
            tsbEconomySettings.Visible = false;
            tsbTemperatureControlSettings.Visible = false;
            tsbStartStopSettingsFunctional.Visible = false;
            tsbOverrides.Visible = false;
            tsbViewingPreferences.Visible = false;
            tsbResetMaintenanceHourMeters.Visible = false;
            tsbFunctionalOtherSettings.Visible = false;
        }

        /// <summary>       
        /// This method loads the controller sections into the data grids.
        /// </summary>
        private void LoadDataGrid()
        {
            AuditHandler.Trace("Enter: LoadDataGrid");

            // After an edit-file button click the grids are left untouched and none of the steps
            // below run, not even the final flag resets.
            if (UIManager.FromEditFileBtnClick)
            {
                return;
            }
            // The temperature and pressure units in effect at load time are recorded, and the
            // grouping dictionaries are emptied before rows are added; OnLoadGrouping runs later
            // in this method.
            lviTempertureUnitsWhileLoading = (int)Members.TemperatureUnit;
            lviPressureUnitsWhileLoading = (int)Members.PressureUnit;
            ConfigurationGroupingsDictionary.Clear();
            FunctionalGroupingsDictionary.Clear();
            CheckVisibilityOfDataGrids();
            int count = uiContext.ElementMapper.Count;
            ProgressInit(count);

            ShowStatusMessage("Loading Properties");

            if (iSections != null)
            {
                // cbModelNumber must have a selection here. For "16 Configs" and "32 Configs", the
                // configuration and functional grids are always loaded. The printer and
                // custom-message tabs are removed.
                if (cbModelNumber.SelectedItem.ToString() == "16 Configs" || cbModelNumber.SelectedItem.ToString() == "32 Configs")
                {
                    tmpConfig = (ISection)iSections[SectionName.Configuration];
                    tmpFunc = (ISection)iSections[SectionName.Functional];
                    // In Reeferlink the sensor, event and interval grids load only when the data
                    // link is connected; otherwise the data recorder tab is removed. The
                    // SetupModes test there is always true inside this branch.
                    if (SetupModes == EnumSetupModes.Reeferlink)
                    {
                        if (isDataLinkConnected)
                        {
                            LoadDataGrid(dgvSensors, iSections[SectionName.Sensors] as ISection);
                            LoadDataGrid(dgvEvents, iSections[SectionName.Events] as ISection);
                            LoadDataGrid(dgvIntervals, iSections[SectionName.Intervals] as ISection);
                            // dgvEventsAndIntervals is one grid filled from the events, sensors
                            // and intervals sections, in that order.
                            LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.Events] as ISection);
                            LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.Sensors] as ISection);
                            LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.Intervals] as ISection);
                        }
                        else if (!isDataLinkConnected && SetupModes != EnumSetupModes.File)
                        {
                            tcSetupDetails.TabPages.Remove(tpDataRecorder);
                        }
                    }
                    else if (this.SetupModes == EnumSetupModes.File)
                    {
                        LoadDataGrid(dgvSensors, iSections[SectionName.Sensors] as ISection);
                        LoadDataGrid(dgvEvents, iSections[SectionName.Events] as ISection);
                        LoadDataGrid(dgvIntervals, iSections[SectionName.Intervals] as ISection);
                        LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.Events] as ISection);
                        LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.Sensors] as ISection);
                        LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.Intervals] as ISection);
                    }

                    LoadDataGrid(dgvConfiguration, iSections[SectionName.Configuration] as ISection);
                    LoadDataGrid(dgvFunctional, iSections[SectionName.Functional] as ISection);
                    tcSetupDetails.TabPages.Remove(tpPrinter);
                    tcSetupDetails.TabPages.Remove(tpCustomMessages);
                }
                else
                {
                    List<ChildElement> lstConfig;

                    // A Zenith strategy reads its configuration display order from a separate
                    // list. Each element whose Name matches a list entry takes that entry's
                    // DisplayOrder. Unmatched elements keep their own.
                    if (this.SettingsManager.Setup != null && this.SettingsManager.Setup.StrategyType.GetType() == typeof(ZenithSettingsStrategy))
                    {
                        lstConfig = MasterXMLReader.GetDependencyParametersWithDisplayOrder("DisplayOrderZenithConfigDependency");
                    }
                    else
                    {
                        lstConfig = MasterXMLReader.GetDependencyParametersWithDisplayOrder("DisplayOrderConfigDependency");
                    }

                    List<ChildElement> lstFun = MasterXMLReader.GetDependencyParametersWithDisplayOrder("DisplayOrderFunctionalDependency");
                    List<ChildElement> lstSensors = MasterXMLReader.GetDependencyParametersWithDisplayOrder("DisplayOrderSensorsDependency");

                    tmpConfig = (ISection)iSections[SectionName.Configuration];
                    tmpFunc = (ISection)iSections[SectionName.Functional];
                    ISectionElement[] cElements = null;
                    ISectionElement[] fElements = null;
                    // Functional elements are read only when the configuration section exists, and
                    // the functional section is then expected to exist too.
                    if (tmpConfig != null)
                    {
                        cElements = tmpConfig.GetSectionElements();
                        fElements = tmpFunc.GetSectionElements();
                    }
                    if (cElements != null)
                    {
                        foreach (ISectionElement element in cElements)
                        {
                            if (lstConfig != null)
                            {
                                ChildElement childElement = lstConfig.Find(delegate (ChildElement c) { return c.Name == element.Name; });

                                if (childElement != null)
                                {
                                    element.DisplayOrder = childElement.DisplayOrder;
                                }
                            }
                        }
                    }
                    if (fElements != null)
                    {
                        foreach (ISectionElement funelement in fElements)
                        {
                            if (lstFun != null)
                            {
                                ChildElement childElement = lstFun.Find(delegate (ChildElement c) { return c.Name == funelement.Name; });

                                if (childElement != null)
                                {
                                    funelement.DisplayOrder = childElement.DisplayOrder;
                                }
                            }
                        }
                    }
                    ISectionElement[] snsrElements = null;
                    // The sensors section is checked on its own, so a missing section leaves
                    // snsrElements null and the order step is skipped.
                    if (iSections != null && iSections.Count > 0 && iSections[SectionName.Sensors] != null)
                    {
                        snsrElements = ((ISection)iSections[SectionName.Sensors]).GetSectionElements();
                        if (snsrElements != null)
                        {
                            foreach (ISectionElement senSorElement in snsrElements)
                            {
                                if (lstSensors != null)
                                {
                                    ChildElement childElement = lstSensors.Find(delegate (ChildElement c) { return c.Name == senSorElement.Name; });

                                    if (childElement != null)
                                    {
                                        senSorElement.DisplayOrder = childElement.DisplayOrder;
                                    }
                                }
                            }
                        }
                    }
                    
                    // The grids are loaded only after the display orders have been set on the
                    // section elements.
                    LoadDataGrid(dgvConfiguration, iSections[SectionName.Configuration] as ISection);
                    LoadDataGrid(dgvFunctional, iSections[SectionName.Functional] as ISection);
                    LoadDataGrid(dgvMeters, iSections[SectionName.Meters] as ISection);
                    LoadDataGrid(dgvSensors, iSections[SectionName.Sensors] as ISection);
                    LoadDataGrid(dgvEvents, iSections[SectionName.Events] as ISection);
                    LoadDataGrid(dgvIntervals, iSections[SectionName.Intervals] as ISection);
                    LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.Events] as ISection);
                    LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.Sensors] as ISection);
                    LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.Intervals] as ISection);
                    LoadDataGrid(dgvCustomMessages, iSections[SectionName.CustomMessages] as ISection);

                    // On a CAN connection in Reeferlink, the controller is asked for its display
                    // status on the selected channel. In display mode the custom-message rows are
                    // cleared. Outside this case the custom-message grid is made editable.
                    if (Members.ConnectionType == ConnectionType.CAN && this.SetupModes == EnumSetupModes.Reeferlink)
                    {
                        bool isInDiagnosticMode = false, isInDisplayMode = false, isInCheckoutMode = false;
                        CANDriver.GetInstance(CANManager.Utility.GetSelectedDevice(Members.CANChannel)).CheckDisplayStatus(out isInDiagnosticMode, out isInDisplayMode, out isInCheckoutMode);

                        if (isInDisplayMode)
                        {
                            dgvCustomMessages.Rows.Clear();
                        }
                    }
                    else
                    {
                        dgvCustomMessages.ReadOnly = false;
                    }
                }
            }

            // Validation runs on the configuration, meters and functional grids only.
            GridViewColumns();
            PerformValidation(dgvConfiguration);
            PerformValidation(dgvMeters);
            PerformValidation(dgvFunctional);

            //This is only when there is no intelliset availble in the source machine.
            if (isstdIntellesetSSParamCheckforAllInt || (isUsedInAllIntellesetChanged&& !isUsedInAllIntellesetValue))
            {
                SetRowVisibility(dgvFunctional);
            }

            OnLoadGrouping();
            ProgressComplete();

            // When range protect is loaded, both strips switch to their "display all" tab. Their
            // click handlers are called directly with null arguments, which the handlers do not
            // use.
            if (Utilities.glblnRangeProtectLoaded)
            {
                tsConfiguration.SelectedTab = tsbDisplayAllParameters;
                this.tsbDisplayAllParameters_Click(null, null);
                tsFunctional.SelectedTab = tsbDisplayAllParametersFunctional;
                this.tsbDisplayAllParametersFunctional_Click(null, null);
            }

            AuditHandler.Trace("Exit: LoadDataGrid");
            // Parent must be a ToolWindow, as it is cast without a check. The QuickLink tool
            // window is found by its type's full name. Its first control gets the LoadStatus
            // handler and is asked to apply tab privileges.
            if (SetupModes == EnumSetupModes.Reeferlink || Members.InstalledApplicationType == ApplicationType.QuickLink)
            {
                DockManager dockingManager = ((ToolWindow)this.Parent).DockManager;
                if (dockingManager != null)
                {
                    ToolWindow toolWindow = dockingManager.ToolWindows[typeof(QuickLink).FullName];
                    if (toolWindow != null)
                    {
                        QuickLink reeferQuickLink = (QuickLink)toolWindow.Controls[0];
                        if (reeferQuickLink != null)
                        {
                            reeferQuickLink.LoadStatus += new QuickLink.LoadStatusForMPTabs(reeferQuickLink_LoadStatus);
                            reeferQuickLink.SelectThePrivilegeOfTabs();
                        }
                    }
                }
            }
            // Rows added during loading are not user edits, so the edited flag is cleared last.
            IsDataGridEdited = false;




            // In Intelliset mode the edited flag stays set only when more than one intelliset
            // exists; with one or none it is cleared.
            if (this.SetupModes == EnumSetupModes.Intelliset && IsIntellisetGridEdited)
            {
                if (this.SettingsManager.Setup.GetCurrentIntelisets().Count > 1)
                {
                    IsIntellisetGridEdited = true;
                }
                else
                {
                    IsIntellisetGridEdited = false;
                }
            }
        }
        /// <summary>
        /// Applies shown/hidden state and labels from the SS dependency data to the mapped rows.
        /// Rows whose Element is not in ControlMapper, or is not a DataGridViewRow, are skipped.
        /// </summary>
        private void SetRowVisibility(DataGridView dgv)
        {
            string ConfiguredMachines = "";
            // "1" picks "Together"; "0" and every other value, including null, pick "Separate".
            if (stdIntellesetSSParamValue == "0")
            {
                ConfiguredMachines = "Separate";
            }
            else if (stdIntellesetSSParamValue == "1")
            {
                ConfiguredMachines = "Together";
            }
            else
            {
                ConfiguredMachines = "Separate";
            }

            List<DataRow> Ss = new MasterXMLReader().GetSSParameterDependeny(ConfiguredMachines);
            string dataGridName = "Element";
            Dictionary<string, object> ControlMapper = uiContext.ControlMapper;
            for (int i = 0; i < Ss.Count; i++)
            {
                if (ControlMapper.ContainsKey(Ss[i]["Element"].ToString()))
                {
                    DataGridViewRow r = ControlMapper[Ss[i]["Element"].ToString()] as DataGridViewRow;
                    if (r != null)
                    {
                        // The label column is named after the row's own grid plus "Element". For
                        // example, a row of dgvFunctional is written to column
                        // "dgvFunctionalElement".
                        string GridColumn = r.DataGridView.Name + dataGridName;
                        // Only the exact lower-case string "true" shows the row, so "True" hides
                        // it.
                        r.Visible = Ss[i]["Visible"].ToString().Equals("true") ? true : false;
                        r.Cells[GridColumn].Value = Ss[i]["Text"].ToString();
                        // The visibility is also stored in Tag, which
                        // tsbDisplayAllParametersFunctional_Click reads back as the row's bool
                        // when it rebuilds the view.
                        r.Tag = r.Visible;
                    }
                }
            }
        }
    }
}
