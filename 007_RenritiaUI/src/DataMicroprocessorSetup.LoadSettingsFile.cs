/*
 * Loads a settings (.set) file into the setup form and supports editing its values in the grids,
 * including value checks and temperature conversion. The browse handler resets per-file flags and
 * shortens the file name for display. It hides controller availability while LoadSettings runs,
 * then refills the events grid and may offer a conversion dialog or a resave. ReloadScreen
 * reapplies whichever configuration source is selected while _isRefreshScreen makes dgv_CellEnter
 * do nothing. PerformValidation reruns the value-change function for each mapped row and marks
 * out-of-range rows red. The temperature helpers rewrite degree text as Fahrenheit only when that
 * unit is active, snapping to the element's increment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using static Renritia.Common.PropertyHandlers;
using Renritia.Common.Resources;
using Renritia.Communication;
using Renritia.ControlLibrary;
using Renritia.Controls;
using Renritia.DataLink;
using Renritia.UI;


namespace Renritia.UI
{
    public partial class DataMicroprocessorSetup : BaseForm
    {
        #region Initialization

        /// <summary>
        /// Handles the browse button: asks for a .set file, loads it into the form, and restores
        /// shared flags and the cursor in finally whether loading succeeds, is cancelled or throws.
        /// </summary>
        private void OnBrowseSettingsFileButtonClick(object sender, EventArgs e)
        {
            // The cursor in effect on entry is kept so the finally block can put it back after the
            // wait cursor set below.
            Cursor cr = Cursor.Current;
            string file = string.Empty;
            PropertyHandlers.isProductFreshOff = false;
            this.IsSaveDataGrid(false);
            try
            {
                // These globals carry the current setup mode to shared loading code. Only
                // SMART_CONTROLLER mode marks the file as an offline configuration.
                Utilities.isOfflineConfigurationFile = (setupMode == EnumSetupModes.SMART_CONTROLLER) ? true : false;
                Utilities.gliCurrentSetupMode = (int)setupMode;
                // The dialog is shown only when the grid has no unsaved edits and no validation
                // errors; otherwise the click does nothing beyond the finally block.
                if (!DataMicroprocessorSetup.IsDataGridEdited && !this.hasErrors)
                {
                    OpenFileDialog dialogOpen = new OpenFileDialog();
                    dialogOpen.Filter = ConstantResource.SetupFilter;
                    // The first browse starts in the SETTINGS folder under the common folder.
                    // Later browses start from the last file loaded, because the path is
                    // overwritten with the chosen file name further down.
                    if (strDotSetFilePath == "")
                    {
                        strDotSetFilePath = (Utilities.glCommonFolderLocationString + "\\SETTINGS\\");
                    }
                    dialogOpen.InitialDirectory = strDotSetFilePath;
                    dialogOpen.RestoreDirectory = true;
                    if (dialogOpen.ShowDialog() == DialogResult.OK)
                    {
                        // A file already open elsewhere is skipped silently; the return still runs
                        // the finally block.
                        if (IsFileInUse(dialogOpen.FileName))
                        {
                            return;
                        }
                        Utilities.glblnViewCopyIntelliset = this.SetupModes == EnumSetupModes.ViewCopyIntelliset ? true : false;
                        PropertyHandlers.blnLoadIntelliset = true;
                        // File.Open with only a FileMode asks for read/write access, so a
                        // read-only attribute would make it throw; clearing the attribute first
                        // avoids that.
                        Utilities.RemoveReadOnlyAttribute(dialogOpen.FileName);
                        FileStream settingsFileStream = File.Open(dialogOpen.FileName, FileMode.Open);

                        // A zero-length file is rejected. The stream is closed before throwing so
                        // the file is not left locked, and the generic catch below reports the
                        // InvalidSettingsFile.
                        if (settingsFileStream.Length == 0)
                        {
                            settingsFileStream.Close();
                            throw new InvalidSettingsFile("Invalid Settings File");
                        }
                        //reset flags eachtime a new file is loaded
                        stdIntellesetSSParamValue = "";
                        isstdIntellesetSSParamCheckforAllInt = false;
                        isSSParamValueChanged = false;
                        isUsedInAllIntellesetValue = false;
                        isUsedInAllIntellesetChanged = false;
                        // The stream is used only for the length check and is closed before
                        // LoadSettings reads the file again through SettingsManager.
                        settingsFileStream.Close();
                        
                        strDotSetFilePath = dialogOpen.FileName;
                        strSavedFilePath = dialogOpen.FileName;

                        System.Windows.Forms.Application.DoEvents();
                        Cursor.Current = Cursors.WaitCursor;

                        txtSettingsFileName.Text = dialogOpen.FileName;
                        DataMicroprocessorSetup.DotSetFileName = txtSettingsFileName.Text;

                        FileInfo dotSetFileInfo = new FileInfo(dialogOpen.FileName);

                        // The name of the previously loaded file is kept before it is replaced by
                        // the new one.
                        lvstrPreviousLoadedFileName = lvstrLoadedFileName;

                        lvstrLoadedFileName = dotSetFileInfo.Name;//this file name may contain spaces, '.', uppercase, lowercase, other characters

                        //if there are more than one dot within the file name
                        if ((lvstrLoadedFileName.Replace(".set", string.Empty)).Contains("."))
                        {
                            lvstrLoadedFileName = lvstrLoadedFileName.Replace(".set", string.Empty).Replace(".", " ") + ".set";// '.' is not supported
                        }

                        file = txtSettingsFileName.Text.Trim();
                        // A copy of the current adapter is taken before LoadSettings replaces its
                        // contents.
                        tmpSettingsAdapter = SettingsAdapter.Copy(settingsAdapter);
                        SettingsManager.FileName = file;
                        // The final display name has no extension, spaces instead of dots, and at
                        // most 25 characters. For example, "Store.North.Dock.Settings.Winter.set"
                        // becomes "Store North Dock Settings Winter" (32 characters) and is then
                        // cut to "Store North Dock Settings".
                        string txtFileName = new FileInfo(file).Name;
                        txtFileName = txtFileName.Replace(".set", string.Empty);
                        //if there are more than one dot within the file name
                        if ((txtFileName.Replace(".set", string.Empty)).Contains("."))
                        {
                            txtFileName = txtFileName.Replace(".set", string.Empty).Replace(".", " ");// '.' is not supported
                        }
                        //The maximum supported number of characters can be 25.
                        if (txtFileName.Length > 25)
                        {
                            txtFileName = txtFileName.Substring(0, 25);
                        }
                        lvstrLoadedFileName = txtFileName;

                        Utilities.glblnIsDefaultSettings = false;

                        // Controller availability is cleared while the file loads and restored
                        // straight after LoadSettings. The restored value then drives the Send
                        // button and which combo boxes stay enabled.
                        bool tmpisActiveControllerAvailable = isActiveControllerAvailable;
                        isActiveControllerAvailable = false;
                        ResetCustOpModeValues();
                        // For the Summit family, the "16 Configs" and "32 Configs" model entries
                        // (after '*' becomes 'N') map to the Standard 16 and Standard 32 model
                        // names. Any other Summit entry leaves the global as it was. Other
                        // families clear it.
                        if (cbModelFamily.SelectedIndex == (int)EnumModelFamilyType.Summit)
                        {
                            string strModelNumber = cbModelNumber.SelectedItem.ToString().Replace('*', 'N');
                            if (strModelNumber == "16 Configs")
                            {
                                Utilities.glSummitModelNum = "Standard 16";
                            }
                            if (strModelNumber == "32 Configs")
                            {
                                Utilities.glSummitModelNum = "Standard 32";
                            }
                        }
                        else
                        {
                            Utilities.glSummitModelNum = null;
                        }
                        // A disabled model family combo box is treated as a connected controller
                        // during loading; the global is overwritten from the restored flag at the
                        // end.
                        if (!cbModelFamily.Enabled)
                        {
                            Utilities.glIsControllerAvailable = true;
                        }
                        // isBrowseClicked is true only while LoadSettings and the three grid loads
                        // run, so code reached from them can tell a browse load from other loads.
                        isBrowseClicked = true;
                        LoadSettings();
                        isActiveControllerAvailable = tmpisActiveControllerAvailable;
                        Utilities.glIsControllerAvailable = isActiveControllerAvailable;
                        this.btnSend.Enabled = isActiveControllerAvailable;
                        if (isActiveControllerAvailable)
                        {
                            cbLocations.Enabled = cbControllerType.Enabled = false;
                        }
                        if (this.SetupModes != EnumSetupModes.ViewCopyIntelliset)
                        {
                            cbModelFamily.Enabled = cbModelNumber.Enabled = !(isActiveControllerAvailable);
                        }
                        // After loading, the "previous configuration" option is selected. The
                        // operating modes, safeties and defrost sections are then loaded, in that
                        // order, into the same events-and-intervals grid.
                        rbPreviousConfiguration.Checked = true;
                        LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.OPERATING_MODES] as ISection);
                        LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.SAFETIES] as ISection);
                        LoadDataGrid(dgvEventsAndIntervals, iSections[SectionName.Defrost] as ISection);
                        isBrowseClicked = false;
                        Intelliset.strCopy = null;

                        // In view/copy mode, Save is enabled only when the text box names a file
                        // that still exists.
                        if (this.SetupModes == EnumSetupModes.ViewCopyIntelliset)
                        {
                            if (txtSettingsFileName.Text.Trim().Length > 0 && File.Exists(txtSettingsFileName.Text))
                            {
                                this.btnSave.Enabled = true;
                            }
                        }
                        else
                        {
                            // For models where isNgenModel is false, parameters that are new in
                            // the loaded file are listed in a conversion dialog. The list is
                            // cleared in finally, so each load shows only its own additions.
                            if (Utilities.isNgenModel == false)
                            {
                                if (newElementsColl != null && newElementsColl.Count > 0)
                                {
                                    Dialog.DotSetConversionInfo dsc = new Dialog.DotSetConversionInfo(cbModelNumber.SelectedItem.ToString().Replace('*', 'N'), newElementsColl, Dialog.DotSetConversionInfo.LaunchMode.NewParametersMode);
                                    dsc.ShowDialog();                                    
                                }
                            }
                            // Files flagged as Sensor124 prompt the user to resave. Yes saves
                            // through the Save button handler; the flag is cleared whatever the
                            // answer, so the prompt appears once per load.
                            if (Members.IsSensor124SetFile)
                            {
                                DialogResult dr = MessageBox.Show("\"" + lvstrLoadedFileName + "\"" + MessageResource.FileContainsImportantUpdatesSaveingFileAgain, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (dr == DialogResult.Yes)
                                {
                                    btnSave_Click(null, null);
                                }
                                Members.IsSensor124SetFile = false;
                            }
                        }
                    }
                    else
                    {
                        // Cancelling the dialog clears its file name and loads nothing.
                        dialogOpen.FileName = string.Empty;
                    }
                }
            }
            catch (UnknownModelNumber umnEx)
            {
                // An unknown model number shows its message and falls back to the default
                // configuration. The CheckedChanged handler is called directly so the defaults are
                // reloaded.
                MessageBox.Show(umnEx.Message, MessageResource.InvalidFile, MessageBoxButtons.OK, MessageBoxIcon.Error);
                rbDefaultConfiguration.Checked = true;
                rbDefaultConfiguration_CheckedChanged(rbDefaultConfiguration, null);
            }
            catch (Exception ex)
            {
                // Any other failure is passed to HandleException. The radio buttons are set to
                // Default and then back to Previous, so Previous is left selected.
                this.HandleException(ex);
                rbDefaultConfiguration.Checked = true;
                rbPreviousConfiguration.Checked = true;
            }
            finally
            {
                // The load flag is cleared and the cursor restored on every exit path. Clearing
                // newElementsColl and isNgenModel keeps a later load from seeing values left by
                // this one.
                PropertyHandlers.blnLoadIntelliset = false;
                this.Cursor = cr;
                AuditHandler.Trace("Exit: " + "btnBrowseSettingsFile_Click");

                if (newElementsColl != null && newElementsColl.Count > 0)
                {
                    newElementsColl.Clear();
                }

                Utilities.isNgenModel = false;
            }
        }

        /// <summary>
        /// Reapplies the selected configuration source: default values, the file named in the text
        /// box, or card data. With no file name, the Default option is selected instead.
        /// _isRefreshScreen is reset in finally even if a reload throws.
        /// </summary>
        public void ReloadScreen()
        {
            _isRefreshScreen = true;
            try
            {
                if (rbDefaultConfiguration.Checked)
                {
                    rbDefaultConfiguration_CheckedChanged(rbDefaultConfiguration, null);
                }
                else if (rbPreviousConfiguration.Checked)
                {
                    if (txtSettingsFileName.Text.Length > 0)
                    {
                        OpenSetfile(txtSettingsFileName.Text);
                    }
                    else
                    {
                        rbDefaultConfiguration.Checked = true;
                    }
                }
                else
                {
                    if (rbCardConfiguration.Checked)
                    {
                        rbCardConfiguration_CheckedChanged(rbCardConfiguration, null);
                    }
                }
            }
            finally
            {
                _isRefreshScreen = false;
            }
        }

        /// <summary>
        /// Reloads the current SettingsManager file into the form, e.g. after device or card
        /// editing, and then handles the follow-up dialogs for files opened from a PC card or USB
        /// card.
        /// </summary>
        private void LoadSettingsFile()
        {
            AuditHandler.Trace("Enter: " + "btnBrowseSettingsFile_Click");
            // When the edit-file button started this, the method returns before the try block, so
            // neither the cursor change nor the exit trace runs.
            if (UIManager.FromEditFileBtnClick)
            {
                return;
            }
            Cursor cr = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            string file = string.Empty;
            // The grid-edited flag survives here only while the card configuration option is
            // selected. The else branch below clears it in every case except Intelliset mode with
            // edits pending.
            if (!rbCardConfiguration.Checked) //IsDataGridEdited is also modified in Modify Synoptic Maps. It may not be correct. NOW FIXED.
            {
                IsDataGridEdited = false;
            }
            //refresh the screen only when the focus is Intelliset tab
            if (SetupModes == EnumSetupModes.Intelliset && IsIntellisetGridEdited == true)
            {
                IsIntellisetGridEdited = false;
            }
            else
            {
                hasErrors = false;
                IsDataGridEdited = false;
                if (SetupModes == EnumSetupModes.Intelliset && IsIntellisetGridEdited == true)
                {
                    IsIntellisetGridEdited = false;
                }
            }
            try
            {
                // Settings are reloaded only when nothing is marked edited and a device is
                // current. An empty SettingsManager file name skips LoadSettings but still updates
                // the write button.
                if (!IsDataGridEdited && UIManager.CurrentDevice != null)
                {
                    // The write button is shown once per request; the UIManager flag is cleared so
                    // a later reload does not show it again.
                    if (UIManager.IsWriteToDevice == true)
                    {
                        this.btnWritetoDev.Visible = true;
                        UIManager.IsWriteToDevice = false;
                    }
                    // A device whose type is NOT_DEFINED gets the offline-storage caption; every
                    // other type gets the USB caption.
                    if (UIManager.CurrentDevice.deviceType == enum_OfflineDevice.NOT_DEFINED)
                        btnWritetoDev.Text = ControlResource.OfflineStorageDevice_btnWriteToDevice;
                    else
                        btnWritetoDev.Text = ControlResource.WriteToUSB;
                    if (SettingsManager.FileName != string.Empty)
                    {
                        LoadSettings();
                    }
                }

                // Files edited from a PC card or USB card get the same new-parameter dialog and
                // Sensor124 resave prompt as the browse handler. isTooOldSetFileSaved is set
                // before saving when the user accepts.
                if (Utilities.glblnEditFromPCCard || Utilities.glblnEditFromUSBPCCard)
                {
                    if (newElementsColl != null && newElementsColl.Count > 0)
                    {
                        Dialog.DotSetConversionInfo dsc = new Dialog.DotSetConversionInfo(cbModelNumber.SelectedItem.ToString().Replace('*', 'N'), newElementsColl, Dialog.DotSetConversionInfo.LaunchMode.NewParametersMode);
                        dsc.ShowDialog();

                        DialogResult dr;
                        if (Members.IsSensor124SetFile)
                        {
                            dr = MessageBox.Show("\"" + System.IO.Path.GetFileNameWithoutExtension(UIManager.DotSetFileName) + "\"" + MessageResource.FileContainsImportantUpdatesSaveingFileAgain, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (dr == DialogResult.Yes)
                            {
                                isTooOldSetFileSaved = true;
                                btnSave_Click(null, null);
                            }
                            Members.IsSensor124SetFile = false;
                        }
                        // The USB card flag is cleared only when new elements were found; with an
                        // empty list it stays set.
                        if (Utilities.glblnEditFromUSBPCCard)
                        {
                            Utilities.glblnEditFromUSBPCCard = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
                AuditHandler.Trace("Exit: " + "btnBrowseSettingsFile_Click");
            }
        }

        #endregion
        #region Events
        #region DGV_Related_Events

        /// <summary>
        /// Runs the OnValueChange function for each row whose value cell carries a ControlTag
        /// mapped to an element. It marks rows listed as out of range with red text, and with
        /// isREMOVEMOISTURE set it makes the Fresh Protect rows read-only.
        /// </summary>
        private void PerformValidation(DataGridView dgv)
        {
            try
            {
                // CleanContext is true only for the first mapped row and is turned off after its
                // function runs, so later rows reuse the context.
                uiContext.CleanContext = true;
                PropertyHandlers.SetupMode = setupMode;
                for (int index = 0; index < dgv.Rows.Count; index++)
                {
                    // The value column is found by appending columnValue to the grid's name, so
                    // each grid's columns must follow that naming.
                    string columnName = dgv.Name + columnValue;
                    ControlTag tag = dgv[columnName, index].Tag as ControlTag;
                    uiContext.Control = dgv.Rows[index];
                    if (tag != null)
                    {
                        if (uiContext.ElementMapper.ContainsKey(tag.Name))
                        {
                            uiContext.Element = uiContext.ElementMapper[tag.Name];
                            Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                            uiContext.CleanContext = false;
                            // Highlight the out of range params.
                            if (outOfRangeIntellisetValues != null && outOfRangeIntellisetValues.Count > 0 && setupMode != EnumSetupModes.ViewCopyIntelliset)
                            {
                                string intellisetCheck = "";
                                {
                                    string selectedIntelliset = string.Empty;
                                    if(intelliset != null)
                                    {
                                        selectedIntelliset = intelliset.GetSelectedIntelliSet();
                                    }
                                    // outOfRangeIntellisetValues maps an Intelliset key (e.g.
                                    // "iset1") to element texts. With an Intelliset selected, only
                                    // the matching key is checked. With none selected, the loop
                                    // breaks after the first key, so only that entry is checked.
                                    foreach (KeyValuePair<string, Dictionary<string, string>> kvp in outOfRangeIntellisetValues)
                                    {
                                        IDictionaryEnumerator outOfRangeDictionary = (IDictionaryEnumerator)kvp.Value.GetEnumerator();
                                        intellisetCheck = kvp.Key;//iset1
                                        if (selectedIntelliset != "")
                                        {
                                            if (selectedIntelliset != intellisetCheck)
                                            {
                                                continue;
                                            }
                                        }
                                        while (outOfRangeDictionary.MoveNext())
                                        {
                                            // A match on the element's display text colours the
                                            // whole row red and stops scanning that Intelliset's
                                            // entries.
                                            if (outOfRangeDictionary.Key.ToString() == uiContext.Element.Text)
                                            {
                                                (uiContext.Control as DataGridViewRow).DefaultCellStyle = SetForeColor(true, EnumForeColor.Red);                                                
                                                break;
                                            }
                                        }
                                        if (selectedIntelliset == "")
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    //Modified for Fresh Prtoect-remove moisture
                    if (isREMOVEMOISTURE)
                    {
                        // Errors from the read-only marking are logged inside the loop so the
                        // remaining rows are still processed. An error anywhere else ends the loop
                        // through the outer catch.
                        try
                        {
                            if ((dgv.Name == dgvConfiguration.Name) &&
                                (dgvConfiguration.Rows[index].Cells["dgvConfigurationElement"].Value != null) &&
                                (dgvConfiguration.Rows[index].Cells["dgvConfigurationElement"].Value.ToString() == "Product Shield Fresh"))
                            {
                                dgvConfiguration.Rows[index].ReadOnly = true;
                            }
                            if ((dgv.Name == dgvFunctional.Name) &&
                                (dgvFunctional.Rows[index].Cells["dgvFunctionalElement"].Value != null) &&
                                (dgvFunctional.Rows[index].Cells["dgvFunctionalElement"].Value.ToString() == "Fresh Protect"))
                            {
                                dgvFunctional.Rows[index].ReadOnly = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            ZenithExceptionHandler.LogExceptions(ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Records the value a cell held before editing in mOriginalValue. It skips reloads,
        /// read-only rows, non-value columns, non-text cells and cells without a ControlTag.
        /// </summary>
        private void dgv_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (_isRefreshScreen)
            {
                return;
            }

            AuditHandler.Trace("Enter: " + "dgv_CellEnter");
            DataGridView dgv = sender as DataGridView;
            String columnName = dgv.Name + columnValue;
            try
            {
                if (dgv != null && dgv.Columns[e.ColumnIndex] == dgv.Columns[columnName] && !dgv.Rows[e.RowIndex].ReadOnly)
                {
                    DataGridViewCell dvCell = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    if (dvCell is DataGridViewTextBoxCell)
                    {
                        ControlTag tag = dvCell.Tag as ControlTag;
                        if (tag == null) return;
                        ISectionElement element = uiContext.ElementMapper[tag.Name];
                        if (null != element.Unit)
                        {
                            // The unit suffix is removed from the displayed text, e.g. "35 °F"
                            // becomes "35", so the user edits the bare number.
                            dvCell.Value = dvCell.Value.ToString().Replace(" " + element.Unit, "");
                        }
                        // bSetTheOriginalValue allows one capture, then goes false, so later
                        // entries keep the first recorded value. Entering a cell while it is false
                        // moves focus to the form instead.
                        if (bSetTheOriginalValue)
                        {
                            if ((dgv.Name == "dgvCustomMessages") && (null == dvCell.Value))
                            {
                                mOriginalValue = null;
                            }
                            else
                            {
                                // These two elements can show "Off". The original value then
                                // becomes "-20.0" in Fahrenheit, or the element's MinValue
                                // otherwise.
                                if (element.Name == "UnitShutdownBelow" || element.Name == "RunLowSpeedBelow")
                                {
                                    if (dvCell.Value.ToString() == "Off")
                                    {
                                        if (element.Unit == "°F")
                                        {
                                            mOriginalValue = "-20.0";
                                        }
                                        else
                                        {
                                            mOriginalValue = element.MinValue;
                                        }
                                    }
                                    else
                                    {
                                        mOriginalValue = dvCell.Value.ToString();
                                    }
                                }
                                else if (element.Name == "PerishMaxOffTime" || element.Name == "FrozenMaxOffTime")
                                {
                                    // For the two max off-time elements, "Off" is recorded as "10"
                                    // so the original value is always numeric.
                                    if (dvCell.Value.ToString() == "Off")
                                    {
                                        mOriginalValue = "10";
                                    }
                                    else
                                    {
                                        mOriginalValue = dvCell.Value.ToString();
                                    }
                                }
                                else
                                    mOriginalValue = dvCell.Value.ToString();
                            }
                            bSetTheOriginalValue = false;
                        }
                        else
                        {
                            Focus();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            AuditHandler.Trace("Exit: " + "dgv_CellEnter");
        }

        /// <summary>
        /// Rounds a number string down to an integer string: "7.9" becomes "7" and "-2.5" becomes
        /// "-3". Text that does not parse leaves tempValue at 0 and returns "0".
        /// </summary>
        private string RoundOffDecimalValue(string cellValue)
        {
            try
            {
                float tempValue;
                float.TryParse(cellValue, System.Globalization.NumberStyles.Number, Utilities.culture, out tempValue);
                int roundOffValue = (Int32)Math.Floor(tempValue);
                return roundOffValue.ToString();
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Maps a stored range-protect value by value/3 − 40. In Fahrenheit mode the 1.8x + 32
        /// formula is applied on top, e.g. 150 → 10 → 50. Otherwise the result is rounded to one
        /// decimal, e.g. 150 → 10.0. A null value leaves convertedValue unchanged.
        /// </summary>
        private void ConvertRangeProtectTemperature(string eleValue, ref string convertedValue)
        {
            float temp_Value = 0;
            if (null != eleValue)
            {
                if (Members.TemperatureUnit == Temperature.FAHRENHEIT)
                {
                    float tempValue;
                    // In Fahrenheit mode, unparseable text leaves convertedValue as the caller
                    // passed it.
                    if (float.TryParse(eleValue, System.Globalization.NumberStyles.Number, Utilities.culture, out tempValue))
                    {
                        tempValue = (tempValue / 3) - 40;
                        tempValue = (float)((1.8 * tempValue) + 32);
                        convertedValue = tempValue.ToString();
                    }
                }
                else
                {
                    // Unlike the TryParse branch, float.Parse throws on unreadable text, so the
                    // exception reaches the caller.
                    temp_Value = float.Parse(eleValue, Utilities.culture);
                    temp_Value = (temp_Value / 3) - 40;
                    temp_Value = (float)Math.Round(temp_Value, 1);
                    convertedValue = temp_Value.ToString();
                }
            }
        }

        /// <summary>
        /// Converts a range-protect min/max only when Fahrenheit is active, e.g. 10 → 50. In any
        /// other unit, or for null or unparseable text, convertedValue keeps the caller's value.
        /// </summary>
        private void ConvertRangeProtectMinMaxTemp(string eleMinMaxValue, ref string convertedValue)
        {
            float tempValue;
            if (null != eleMinMaxValue)
            {
                if (Members.TemperatureUnit == Temperature.FAHRENHEIT)
                {
                    if (float.TryParse(eleMinMaxValue, System.Globalization.NumberStyles.Number, Utilities.culture, out tempValue))
                    {
                        tempValue = (float)((1.8 * tempValue) + 32);
                        convertedValue = tempValue.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the parsed value and, in Fahrenheit mode, also rewrites value with the converted
        /// text. Empty input returns 0, and text that does not parse is treated as 0.
        /// </summary>
        private float ConvertTemperature(ISectionElement element, ref string value, bool isDelta)
        {
            try
            {
                if (string.IsNullOrEmpty(value))
                {
                    return 0;
                }
                float degree;
                float.TryParse(value, System.Globalization.NumberStyles.Number, Utilities.culture, out degree);

                MasterXMLReader masterXmlReader = new MasterXMLReader();
                if (Members.TemperatureUnit == Temperature.FAHRENHEIT)
                {
                    // A delta is only scaled by 1.8, so a difference of 5 becomes 9. An absolute
                    // reading also adds 32, so 5 becomes 41.
                    if (isDelta)
                    {
                        degree = (float)(1.8 * degree);
                    }
                    else
                    {
                        degree = (float)((1.8 * degree) + 32);
                    }
                    // The result is snapped to the element's increment and then rounded to one
                    // decimal, which removes the small bias left by the snapping (e.g. 3.4999
                    // shows as 3.5).
                    degree = RoundFloatToIncrement(element.Increment, degree);
                    degree = (float)Math.Round(degree, 1);
                    value = degree.ToString();
                }
                return degree;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
                return 0;
            }
        }


        /// <summary>
        /// With a 0.5 increment, rounds the magnitude to the nearest half and puts the sign back.
        /// Any other increment only rounds to six decimals. Any exception is logged and 0 is
        /// returned.
        /// </summary>
        private float RoundFloatToIncrement(float increment, float value)
        {
            try
            {
                if (increment == 0.5)
                {
                    float precision = 0.0001f;
                    bool isNegative = false;
                    float positiveValue;
                    if (value < 0)
                    {
                        isNegative = true;
                        positiveValue = -1f * value;
                    }
                    else
                    {
                        isNegative = false;
                        positiveValue = value;
                    }

                    if (increment < precision)
                    {
                        return value;
                    }

                    if (increment < precision && increment > -1 * precision)
                    {
                        return value;
                    }

                    // remainder is the largest multiple of the increment not above the magnitude:
                    // for 3.7, (long)(7.4) = 7, giving 3.5.
                    float remainder = ((long)(positiveValue / increment)) * increment;

                    // The 0.0001 added to decValue keeps exact halves from being read as just
                    // below a boundary. Results can come out about 0.0001 under the target, which
                    // callers remove by rounding.
                    float decValue = positiveValue + precision - remainder;
                    float retval;
                    if (decValue < precision && decValue > -1 * precision)
                    {
                        retval = positiveValue;
                    }
                    else if (decValue < increment / 2)
                    {
                        retval = positiveValue - decValue;
                    }
                    else
                    {
                        retval = positiveValue - decValue + increment;
                    }

                    if (isNegative)
                    {
                        retval = -1f * retval;
                    }
                    return retval;
                }
                return (float)Math.Round(value, 6);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
                return 0;
            }
        }
        #endregion
        #endregion
    }
}
