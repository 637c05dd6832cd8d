/*
 * Lets the user save, copy and close a data microprocessor setup, and keeps the form in step when
 * the model or the configuration source changes. btnSave_Click validates the grids, builds a
 * suggested file name, asks for a path through HandlingSaveDialog and writes the setup to that
 * path through SettingsManager.Setup. btnClose_Click and OnParentToolWindowClosing both close
 * through IsSaveDataGrid, which can call btnSave_Click. They then read hasErrors to decide whether
 * closing may go on. The model combo and the configuration radio buttons share flags such as
 * selectionModelHandle, isBrowseClicked, IsDataGridEdited and the static DotSetFileName, so the
 * order in which these handlers set and reset those flags matters.
 */
namespace Renritia.UI
{
    using ActiproSoftware.UIStudio.Dock;
    using System;
    using System.Collections;
    using System.Configuration;
    using System.Data;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using Renritia.Common;
    using static Renritia.Common.Enumerations;
    using Renritia.Common.Resources;
    using Renritia.DataLink;

    /// <summary>
    /// This Class acts as the user interface for the Datamicroprocessr Set up.    
    /// </summary>
    public partial class DataMicroprocessorSetup : BaseForm
    {
        #region Event Handlers

        /// <summary>
        /// Handles the Click event of the BtnSave control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void btnSave_Click(object sender, System.EventArgs e)
        {
            AuditHandler.Trace("Enter: btnSave_Click");

            // Copy mode writes no grid data. It duplicates the file named in txtSettingsFileName
            // and returns before the unit check, the validation and the setup write below.
            if (SetupModes == EnumSetupModes.ViewCopyIntelliset)
            {
                SaveFileDialog lclsvfile = new SaveFileDialog();
                lclsvfile.Title = MessageResource.CopyIntelliset;
                lclsvfile.Filter = "Setup Files (*.set)|*.set";
                lclsvfile.RestoreDirectory = true;
                lclsvfile.AddExtension = true;
                lclsvfile.SupportMultiDottedExtensions = true;
                // Only the file name part of the loaded path is suggested, so the dialog opens in
                // its own restored directory instead of being forced to the source folder.
                lclsvfile.FileName = Path.GetFileName(this.txtSettingsFileName.Text.Trim());
                if (lclsvfile.ShowDialog() == DialogResult.OK)
                {
                    FileInfo fiTemp;

                    // Here HandlingSaveDialog enforces the 25-character name limit. The copy below
                    // uses the dialog's FileName directly, so the extension rewrite that this
                    // helper applies to strSavedFilePath does not change the copy target.
                    if (!HandlingSaveDialog(lclsvfile, out fiTemp))
                    {
                        CANLogger.WriteLog("User might have cancelled the Copy operation");
                        return;
                    }

                    try
                    {
                        // The comparison is ordinal and case-sensitive. A different path is a
                        // plain overwrite-allowed copy, and the same path goes through the
                        // temporary file below.
                        if (string.Compare(lclsvfile.FileName, this.txtSettingsFileName.Text.Trim()) != 0)
                        {
                            File.Copy(this.txtSettingsFileName.Text.Trim(), lclsvfile.FileName, true);
                        }
                        else
                        {
                            //Create a temporary file with the _Copy suffix
                            string filePath = fiTemp.Directory.FullName + "\\" + fiTemp.Name.Replace(fiTemp.Extension, string.Empty) + "_Copy";

                            // Creates or truncates the temporary file. The copy below overwrites
                            // it anyway. For example, C:\S\a.set gives the temporary path
                            // C:\S\a_Copy, with no extension.
                            using (FileStream Write = new FileStream(filePath, FileMode.Create))
                            {
                            }

                            //Copy the file to the new place
                            File.Copy(this.txtSettingsFileName.Text.Trim(), filePath, true);
                            //Delete the old file
                            File.Delete(this.txtSettingsFileName.Text);
                            //then move it to the right place
                            File.Move(filePath, this.txtSettingsFileName.Text);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any I/O failure ends the copy with a logged error and no success
                        // message. A failure after the original was deleted can leave only the
                        // _Copy file.
                        AuditHandler.LogError(ex.ToString());
                        HandleException(ex.Message);
                        return;
                    }

                    MessageBox.Show(MessageResource.CopySuccesfullMessage, ControlResource.ViewCopyIntelliset, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return;
            }

            // If the temperature or pressure units changed after the grid was loaded, the shown
            // values no longer match the units in use, so the user must refresh before anything is
            // saved.
            if (lviTempertureUnitsWhileLoading != (int)Members.TemperatureUnit || lviPressureUnitsWhileLoading != (int)Members.PressureUnit)
            {
                MessageBox.Show(MessageResource.RefreshBeforeSaving, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Keeps the cursor that was showing before the wait cursor, so the finally block can
            // restore it on every return path inside the try, early returns included.
            Cursor currentCursor = Cursor.Current;
            this.Cursor = Cursors.WaitCursor;

            try
            {
                Hashtable returnElements;
                string strFileName = string.Empty;

                // ValidateDataGrid fills returnElements with the failing elements. The else branch
                // passes them to IndicateErrors.
                if (ValidateDataGrid(out returnElements))
                {
                    GetDataGrid();

                    // With no loaded file, the suggestion is the model number plus _Defaults.
                    // Otherwise it is the loaded name, cut so it fits the 25-character limit that
                    // HandlingSaveDialog enforces.
                    if (string.IsNullOrEmpty(this.lvstrLoadedFileName))
                    {
                        strFileName = selectedModelNumber + "_Defaults";
                    }
                    else
                    {
                        // Example: ReeferSettingsForNorthRoute.v2.set has 34 characters. Splitting
                        // on the first dot leaves ReeferSettingsForNorthRoute, which has 27, and
                        // Substring cuts that to ReeferSettingsForNorthRou, which has 25. The
                        // shortened name is also kept in lvstrLoadedFileName.
                        if (this.lvstrLoadedFileName.Length > 25)
                        {
                            string[] filenamee = this.lvstrLoadedFileName.Split('.');
                            this.lvstrLoadedFileName = filenamee[0];

                            if (this.lvstrLoadedFileName.Length > 25)
                            {
                                this.lvstrLoadedFileName = this.lvstrLoadedFileName.Substring(0, 25);
                            }
                        }
                        strFileName = this.lvstrLoadedFileName;
                    }

                    // When this check returns false, the save stops before any dialog is shown.
                    // The return still passes through finally, which restores the cursor.
                    if (!this.ProcessChildIntellisetSameValues())
                    {
                        return;
                    }

                    SaveFileDialog lclsvfile = new SaveFileDialog();
                    lclsvfile.Filter = Common.Resources.ConstantResource.SetupFilter;
                    // The dialog is pointed at a model-specific SETTINGS folder only when nothing
                    // has been saved yet, or when the last save went to one of those folders.
                    // Contains is case-sensitive, so both SETTINGS and Settings spellings are
                    // tested. Any other earlier path is left to RestoreDirectory.
                    if (strSavedFilePath == "" || strSavedFilePath.Contains(Common.Utilities.glCommonFolderLocationString + "\\SETTINGS\\Advance\\") || strSavedFilePath.Contains(Common.Utilities.glCommonFolderLocationString + "\\SETTINGS\\APX\\")
                    || strSavedFilePath.Contains(Common.Utilities.glCommonFolderLocationString + "\\Settings\\Advance\\") || strSavedFilePath.Contains(Common.Utilities.glCommonFolderLocationString + "\\Settings\\APX\\"))
                    {
                        if (currentModelType == enum_MessageType.ADVANCED)
                        {
                            lclsvfile.InitialDirectory = Common.Utilities.glCommonFolderLocationString + "\\SETTINGS\\Advance\\";
                        }
                        else if(currentModelType == enum_MessageType.ZenithStar)
                        {
                            lclsvfile.InitialDirectory = Common.Utilities.glCommonFolderLocationString + "\\SETTINGS\\APX\\";
                        }
                        else
                        {
                            lclsvfile.InitialDirectory = Common.Utilities.glCommonFolderLocationString + "\\SETTINGS\\";
                        }

                        // Creates the chosen folder when it is missing, so the dialog does not
                        // open on a path that does not exist.
                        if (!Directory.Exists(lclsvfile.InitialDirectory))
                        {
                            Directory.CreateDirectory(lclsvfile.InitialDirectory);
                        }
                    }

                    lclsvfile.RestoreDirectory = true;
                    lclsvfile.FileName = strFileName;

                    // With the card configuration selected, the suggested name is the card's file
                    // name instead of the shortened loaded name.
                    if (this.rbCardConfiguration.Checked && !string.IsNullOrEmpty(this.SettingsManager.FileName))
                    {
                        lclsvfile.FileName = this.GetFileNameFromPath(this.SettingsManager.FileName);
                    }

                    if (lclsvfile.ShowDialog() == DialogResult.OK)
                    {
                        FileInfo fiTemp;

                        // HandlingSaveDialog sets strSavedFilePath, which WriteSetup reads on the
                        // next lines, so it must run first. A false result means the name was
                        // still too long or the user cancelled.
                        if (!this.HandlingSaveDialog(lclsvfile, out fiTemp))
                        {
                            isTooOldSetFileSaved = false;
                            return;
                        }
                        // Lets pending window messages run, so the form can repaint after the
                        // dialog closes and before the write keeps the UI thread busy.
                        Application.DoEvents();

                        //Indicate that the process is going on.
                        this.Cursor = Cursors.WaitCursor;
                        // A false result is treated as a failed write. The warning is shown, the
                        // current-file fields are left unchanged and isTooOldSetFileSaved is
                        // cleared.
                        bool IssettingsPersisted=this.SettingsManager.Setup.WriteSetup(strSavedFilePath, this.selectedModelNumber, this.SetupModes);                            
                        if (IssettingsPersisted)
                        {
                            this.ShowStatusMessage("Done");
                        }
                        else
                        {
                            MessageBox.Show(MessageResource.UnabledToSaveIntellisetsizeLargerthan32KB, ControlResource.Intelliset, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            isTooOldSetFileSaved = false;
                            return;
                        }
                        // The card configuration file is read-only, so the saved file becomes
                        // the current file only when another configuration is active.
                        if (!this.rbCardConfiguration.Checked || isTooOldSetFileSaved == true)
                        {
                            // The label keeps only the file name, while txtSettingsFileName and
                            // the static DotSetFileName take the full path, including the
                            // extension added by HandlingSaveDialog.
                            this.lvstrLoadedFileName = fiTemp.Name;
                            this.lblCurrentFile.Text = $"{ControlResource.CurrentFile}: {this.lvstrLoadedFileName}";
                            this.txtSettingsFileName.Text = strSavedFilePath;
                            DataMicroprocessorSetup.DotSetFileName = strSavedFilePath;
                        }
                        // After a successful write, the edit flag is cleared, so closing or
                        // changing the model right after this does not ask to save again.
                        IsDataGridEdited = false;
                        AuditHandler.AuditLog(Privileges.SaveConfiguration.ToString(), (int)Privileges.SaveConfiguration);

                        // The success message title follows the setupMode field, compared by enum
                        // name. A mode not listed here gets no success message, but the
                        // bookkeeping below still runs.
                        if (EnumSetupModes.DataMicroprocessorSetup.ToString() == setupMode.ToString())
                        {
                            MessageBox.Show(MessageResource.SaveSuccesfullMessage, ControlResource.DataMicroprocessorSetup, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else if (EnumSetupModes.Intelliset.ToString() == setupMode.ToString())
                        {
                            MessageBox.Show(MessageResource.SaveSuccesfullMessage, ControlResource.Intelliset, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else if (EnumSetupModes.Maintenance.ToString() == setupMode.ToString())
                        {
                            MessageBox.Show(MessageResource.SaveSuccesfullMessage, ControlResource.Maintenance, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else if (EnumSetupModes.Configuration.ToString() == setupMode.ToString())
                        {
                            MessageBox.Show(MessageResource.SaveSuccesfullMessage, ControlResource.Configuration, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        // Counts each completed save. Failed and cancelled saves return before
                        // this line.
                        UIManager.SettingsFileCount++;
                        IsDataGridEdited = false;
                        this.hasErrors = false;

                        if (SetupModes == EnumSetupModes.Intelliset)
                            if (IsIntellisetGridEdited)
                            {
                                IsIntellisetGridEdited = false;
                            }
                    }
                    else
                    {
                        // Cancelling the save dialog also clears isTooOldSetFileSaved.
                        isTooOldSetFileSaved = false;
                    }
                }
                else
                {
                    // On validation failure, the invalid cells are marked and both
                    // IsDataGridEdited and hasErrors are set. IsSaveDataGrid's callers read
                    // hasErrors after calling this method, and use it to cancel a close or to undo
                    // a model change.
                    MessageBox.Show(MessageResource.ValidateErrorMessageForSave, ControlResource.DataMicroprocessorSetup, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    IndicateErrors(returnElements);
                    IsDataGridEdited = true;
                    hasErrors = true;
                    if (SetupModes == EnumSetupModes.Intelliset)
                        if (IsIntellisetGridEdited)
                        {
                            IsIntellisetGridEdited = true;
                        }
                }
            }
            catch (Exception oException)
            {
                // Any other failure is reported through HandleException, and the cursor is still
                // restored in finally.
                HandleException(oException.Message);
            }
            finally
            {
                this.Cursor = currentCursor;
                AuditHandler.Trace("Exit: btnSave_Click");
            }
        }

        /// <summary>
        /// Sets the strSavedFilePath field from the dialog and returns the chosen file as fiTemp.
        /// It returns false when the name without its extension is longer than 25 characters and
        /// the user does not then give a valid name.
        /// </summary>
        private bool HandlingSaveDialog(SaveFileDialog savefile, out FileInfo fiTemp)
        {
            bool isSelected = true;
            savefile.SupportMultiDottedExtensions = true;

            strSavedFilePath = savefile.FileName;
            fiTemp = new FileInfo(strSavedFilePath);
            // Filter entry 1 forces the DotSetFileType extension and entry 2 forces .txt. Any
            // other index keeps the name as typed. For example, D:\x\abc.tmp with index 2 becomes
            // D:\x\abc.txt.
            if (savefile.FilterIndex == 1)
            {
                strSavedFilePath = fiTemp.Directory.FullName + "\\" + fiTemp.Name.Replace(fiTemp.Extension, string.Empty) + Common.Resources.ConstantResource.DotSetFileType;
            }
            else if (savefile.FilterIndex == 2)
            {
                strSavedFilePath = fiTemp.Directory.FullName + "\\" + fiTemp.Name.Replace(fiTemp.Extension, string.Empty) + ".txt";
            }

            // Replace removes every occurrence of the extension text from the name, not only the
            // last one. The length is measured on the name as first chosen, before any re-prompt.
            if (fiTemp.Name.Replace(fiTemp.Extension, string.Empty).Length > 25)
            {
                isSelected = false;
                // Show pop up
                MessageBox.Show(MessageResource.SaveFileNameLimitation, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Every branch of this loop ends it after one pass. Asking again repeats through
                // the recursive HandlingSaveDialog call, which shows the dialog again each time
                // the name is still too long. isSelected becomes true only when that nested call
                // succeeds.
                bool isNotRightInput = true;
                while (isNotRightInput)
                {
                    // The too-long name is offered again, so the user can shorten it instead of
                    // retyping it. The recursive call then sets strSavedFilePath and fiTemp from
                    // the new choice.
                    savefile.FileName = fiTemp.Name;

                    if (savefile.ShowDialog() == DialogResult.OK)
                    {
                        if (this.HandlingSaveDialog(savefile, out fiTemp))
                        {
                            isNotRightInput = false;
                            isSelected = true;
                            CANLogger.WriteLog("User has saved the file, whose length is less tha 25");
                            continue;
                        }
                        else
                        {
                            isNotRightInput = false;
                        }
                    }
                    else
                    {
                        isNotRightInput = false;
                    }
                }
                // When the name was too long, this returns the outcome of the re-prompt. fiTemp
                // and strSavedFilePath then describe the last dialog choice.
                return isSelected;
            }

            return isSelected;
        }
        /// <summary>
        /// Handles the Click event of the BtnClose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void btnClose_Click(object sender, System.EventArgs e)
        {
            // In standard message mode on the meters tab of Data/Microprocessor Setup, closing
            // with a connected controller triggers the restart override. This branch closes
            // without asking to save.
            if ((tcSetupDetails.SelectedTab == tpMeters) && (SetupModes == EnumSetupModes.DataMicroprocessorSetup) && (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD))
            {
                try
                {
                    if (ControllerAdapter.ActiveController != null)
                    {
                        MessageBox.Show(MessageResource.WarningForStdControllerRestart, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // isRestartMessage tells OnParentToolWindowClosing that the restart
                        // warning was already shown, so it is not shown twice.
                        isRestartMessage = true;
                        StandardMessageType.DLOverrideRestart();
                        IsDataGridEdited = false;
                    }
                }
                catch (Exception ex)
                {
                    // Failures of the restart step are logged only. The finally block still closes
                    // the form.
                    ZenithExceptionHandler.LogExceptions(ex);
                }
                finally
                {
                    Utilities.glblnIsAdvanceUSBOperation = false;
                    ((MainForm)this.ParentForm).CloseForm(this, SetupModes);
                }
            }
            else
            {
                if (SetupModes != EnumSetupModes.ViewCopyIntelliset)
                {
                    // IsSaveDataGrid asks to save only when there are edits. On a Cancel result
                    // the close stops and DialogResultCancel records it.
                    if (IsSaveDataGrid(true) == DialogResult.Cancel)
                    {
                        DialogResultCancel = true;
                        return;
                    }
                    else
                    {
                        IsDataGridEdited = false;
                        if (SetupModes == EnumSetupModes.Intelliset)
                            if (IsIntellisetGridEdited)
                            {
                                IsIntellisetGridEdited = false;
                            }

                        Utilities.glblnIsAdvanceUSBOperation = false;
                    }

                }

                // The three model lookup dictionaries are emptied before the form is closed, when
                // they exist.
                if (ModelToLocationDictionary != null)
                {
                    ModelToLocationDictionary.Clear();
                }

                if (ModelToFamilyNameDictionary != null)
                {
                    ModelToFamilyNameDictionary.Clear();
                }

                if (ModelToControlTypeDictionary != null)
                {
                    ModelToControlTypeDictionary.Clear();
                }

                ((MainForm)this.ParentForm).CloseForm(this, SetupModes);

                // This exit trace is written only on the else branch. The meters-tab branch above
                // closes without it.
                AuditHandler.Trace("Exit: btnClose_Click");
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// DataMicroprocessorSetup_ParentChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataMicroprocessorSetup_ParentChanged(object sender, System.EventArgs e)
        {
            // Runs when the form is placed in a host. It clears the edit flag and sets the window
            // title from SetupModes.
            IsDataGridEdited = false;

            // The Data/Microprocessor title comes from a resource, the Intelliset mode gets a
            // fixed display spelling, and any other mode shows its enum name.
            if (SetupModes.ToString() == "DataMicroprocessorSetup")
            {
                this.Text = Common.Resources.ControlResource.DataMicroprocessorSetup;
            }
            else if (string.Compare(SetupModes.ToString().ToLower(), "intelliset") == 0)
            {
                this.Text = "IntelliSet";
            }
            else
            {
                this.Text = SetupModes.ToString();
            }

            // This reads SelectedTab.Text, so a tab must be selected when the parent changes.
            this.ShowStatusMessage(string.Format("{0} Loaded", tcSetupDetails.SelectedTab.Text));

            //ParentToolWindow isn't available during the InitializeComponent() call, 
            //and this ParentChanged event handler is the first available opportunity to handle it.
            ToolWindow parentToolWindow = (ToolWindow)this.Parent;
            if (parentToolWindow != null)
            {
                // Subscribes the save prompt and cleanup in OnParentToolWindowClosing to the host
                // window's Closing event. The handler is added again each time the parent changes
                // to a non-null ToolWindow.
                parentToolWindow.Closing += this.OnParentToolWindowClosing;
            }
        }
        /// <summary>
        /// IsSaveDataGrid
        /// </summary>
        private DialogResult IsSaveDataGrid(bool IsClose)
        {
            // Returns None when nothing was edited, or when the form is loading. Otherwise it
            // returns the user's Yes or No.
            DialogResult dr = DialogResult.None;
            // hasErrors is cleared first, so after a Yes it reflects only the validation done by
            // the btnSave_Click call below.
            this.hasErrors = false;

            if ((IsDataGridEdited) || ((SetupModes == EnumSetupModes.Intelliset) && (IsIntellisetGridEdited)))
            {
                if (!isLoading)
                {
                    dr = MessageBox.Show(this, MessageResource.ExitMesagePopup, ControlResource.ConfirmSave, MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                    if (dr == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Yes runs the whole save, dialog included. If validation fails there,
                        // btnSave_Click sets hasErrors and IsDataGridEdited to true, and callers
                        // read that flag.
                        this.btnSave_Click(null, null);
                    }
                    else
                    {
                        this.hasErrors = false;
                        IsDataGridEdited = false;
                        if (SetupModes == EnumSetupModes.Intelliset)
                            if (IsIntellisetGridEdited)
                            {
                                IsIntellisetGridEdited = false;
                            }
                    }
                }
                // Whatever was answered, and also while loading when no prompt is shown, the edit
                // flags are cleared, so the same edits are not offered for saving a second time.
                IsDataGridEdited = false;

                if (SetupModes == EnumSetupModes.Intelliset)
                {
                    if (IsIntellisetGridEdited)
                    {
                        IsIntellisetGridEdited = false;
                    }
                }    
            }

            return dr;
        }

        /// <summary>
        /// OnParentToolWindowClosing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnParentToolWindowClosing(object sender, TabbedMdiWindowClosingEventArgs e)
        {
            try
            {
                // While a refresh is running in Data/Microprocessor Setup, the host window is not
                // allowed to close.
                if (setupMode == EnumSetupModes.DataMicroprocessorSetup && bRefreshButtonClicked)
                {
                    e.Cancel = true;
                    return;
                }
                try
                {
                    // Shows the restart warning and override only when btnClose_Click has not
                    // already done so, as tracked by isRestartMessage.
                    if ((MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD) && (SetupModes == EnumSetupModes.DataMicroprocessorSetup) && (ControllerAdapter.ActiveController != null) && (tcSetupDetails.SelectedTab == tpMeters) && (!isRestartMessage))
                    {
                        MessageBox.Show(MessageResource.WarningForStdControllerRestart, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        StandardMessageType.DLOverrideRestart();
                        isRestartMessage = true;
                    }
                }
                catch (Exception)
                {
                }

                if (setupMode != EnumSetupModes.ViewCopyIntelliset)
                {
                    // Copy mode has no edits to save. In other modes, a validation failure during
                    // a Yes save, or a Cancel result, keeps the window open.
                    DialogResult dr = IsSaveDataGrid(true);
                    if (this.hasErrors || dr == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (e.Cancel)
                        return;
                }

                // Resets the card-configuration controls, the current settings file name and the
                // shared static file names, so the next setup window starts with no file loaded.
                this.rbCardConfiguration.Visible = false;
                this.rbCardConfiguration.Enabled = false;
                this.txtSettingsFileName.Text = string.Empty;
                DataMicroprocessorSetup.DotSetFileName = this.txtSettingsFileName.Text;
                this.btnWritetoDev.Visible = false;
                UIManager.DotSetFileName = null;

                // Frees the out-of-range value list and disposes the Intelliset view and its tool
                // window, when they exist.
                if (outOfRangeIntellisetValues != null)
                {
                    outOfRangeIntellisetValues.Clear();
                    outOfRangeIntellisetValues = null;
                }
                if (this.intelliset != null)
                {
                    this.intelliset.Dispose();
                }

                if (this.intellisetToolWindow != null)
                {
                    this.intellisetToolWindow.Dispose();
                }
            }
            catch (ConfigurationErrorsException ex)
            {
                HandleException(ex);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// dgvConfiguration_CellMouseUp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvConfiguration_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex -1 is the column header, so the cell read is made only for data rows. The
            // note is shown on releasing the mouse over the Product Shield Fresh row when
            // isFreshProtectA is set.
            if (PropertyHandlers.isFreshProtectA && e.RowIndex >= 0 && dgvConfiguration.Rows[e.RowIndex].Cells["dgvConfigurationElement"].Value.ToString() == "Product Shield Fresh")
            {
                MessageBox.Show(MessageResource.ValidationForFuncParamFreshProtect, "Fresh Protect", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// dgvFunctional_CellMouseUp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvFunctional_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Gives the Fresh Protect note only after the fresh setting was changed and is not
            // off, and only for columns 2 and 3 of a data row in the functional grid.
            if (!PropertyHandlers.isProductFreshOff && PropertyHandlers.isPFreshChanged)
            {
                if (e.RowIndex != -1)
                {
                    if (e.ColumnIndex == 2 || e.ColumnIndex == 3)
                    {
                        if (dgvFunctional.Rows[e.RowIndex].Cells["dgvFunctionalElement"].Value.ToString() == ElementResource.ResourceManager.GetString("FreshProtect"))
                        {
                            MessageBox.Show(MessageResource.ValidationForConfigParamProductShieldFresh, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// cbModelNumber_SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbModelNumber_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A cleared selection does nothing, and no entry trace is written for it.
            if (cbModelNumber.SelectedItem == null)
            {
                return;
            }
            isREMOVEMOISTURE = false;
            AuditHandler.Trace("Enter: cbModelNumber_SelectedIndexChanged");
            System.Configuration.ProviderSettings setting = null;
            ControllerManagerSectionHandler Config = System.Configuration.ConfigurationManager.GetSection("SettingsStrategy") as ControllerManagerSectionHandler;
            
            if (cbModelNumber.SelectedItem != null && !string.IsNullOrEmpty(cbModelNumber.SelectedItem.ToString()))
            {
                // A new model discards the pending SS parameter and all-Intelliset state tracked
                // for the previous model.
                stdIntellesetSSParamValue = "";
                isstdIntellesetSSParamCheckforAllInt = false;
                isSSParamValueChanged = false;
                isUsedInAllIntellesetValue = false;
                isUsedInAllIntellesetChanged = false;

                this.txtSettingsFileName.Text = string.Empty;
                // Model names use N in place of each *, and the two generic entries are mapped to
                // Standard names before the provider lookup. For example, 16 Configs becomes
                // Standard 16.
                this.selectedModelNumber = cbModelNumber.SelectedItem.ToString().Replace('*', 'N');
                Common.Utilities.SelModelNumber = selectedModelNumber;
                if (selectedModelNumber == "16 Configs")
                {
                    selectedModelNumber = "Standard 16";
                }
                if (selectedModelNumber == "32 Configs")
                {
                    selectedModelNumber = "Standard 32";
                }

                // The model's provider in the SettingsStrategy configuration section sets
                // currentModelType by its type name. With no provider, or an unlisted type, the
                // previous model type is kept.
                setting = Config.Providers[selectedModelNumber];
                if (setting != null)
                {
                    if (setting.Type == "Renritia.DataLink.AdvancedSettingsStrategy")
                    {
                        currentModelType = enum_MessageType.ADVANCED;
                    }
                    else if (setting.Type == "Renritia.DataLink.ZenithSettingsStrategy")
                    {
                        currentModelType = enum_MessageType.ZenithStar;
                    }
                    else if (setting.Type == "Renritia.DataLink.SummitSettingsStratergy")
                    {
                        currentModelType = enum_MessageType.STANDARD;
                    }
                }
            }

            // When the change comes from the edit-file button, only the model and its type are
            // updated here. The save prompt and the reload below are skipped.
            if (UIManager.FromEditFileBtnClick)
            {
                return;
            }

            // The Intelliset view is disabled during the switch and enabled again further down,
            // after the model data are reset.
            if (this.intelliset != null)
            {
                this.intelliset.Enabled = false;
            }

            try
            {
                // selectionModelHandle is false on a call caused by this method resetting the
                // combo itself, so that call skips the save prompt and the reload.
                if (this.selectionModelHandle)
                {
                    if (!Renritia.Common.Utilities.glIsConvertingModel)
                    {
                        // Model conversion skips the save prompt. Otherwise edits to the old model
                        // may be saved first, and a failed save validation leaves hasErrors set.
                        IsSaveDataGrid(false);
                    }

                    // After a failed save the model change is undone. The flag makes any nested
                    // run of this handler, caused by assigning SelectedItem, skip the prompt and
                    // the reload.
                    if (this.hasErrors)
                    {
                        // This handles the situation when the validation failed for the first time,
                        //but has succeeded second time, and the model has been changed after the first validation failure,
                        //we need to present a message to the user.
                        selectionModelHandle = false;
                        this.cbModelNumber.SelectedItem = this.selectedModelNumber;
                        return;
                    }

                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    // The current tab is saved before the reload. SetTabInfo in finally restores
                    // it on every path.
                    SavePrevTabInfo();
                    if (sender != null) //Avoid for initial load while opening Data/Microprocessor setup
                    {
                        Utilities.glblnIsDefaultSettings = true;
                    }
                    // Clears the sort state and the initial element snapshots, so IntellisetsLoad
                    // rebuilds them for the new model.
                    blnIsElementsSorted = false;
                    InitelementConfig = null;
                    InitelementFunc = null;
                    IntellisetsLoad();
                    isConvertIntelliset = false;
                    
                    this.selectedModelNumber = cbModelNumber.SelectedItem.ToString().Replace('*', 'N');

                    //Set suffix N data to member
                    number = this.selectedModelNumber;

                    if (this.selectedModelNumber == "16 Configs")
                    {
                        this.selectedModelNumber = "Standard 16";
                    }

                    if (this.selectedModelNumber == "32 Configs")
                    {
                        this.selectedModelNumber = "Standard 32";
                    }
                }

                // Re-arms the prompt and reload for the next user selection. The model name is
                // derived again here, because the guarded block above may not have run.
                this.selectionModelHandle = true;

                this.selectedModelNumber = cbModelNumber.SelectedItem.ToString().Replace('*', 'N');

                if (this.selectedModelNumber == "16 Configs")
                {
                    this.selectedModelNumber = "Standard 16";
                }

                if (this.selectedModelNumber == "32 Configs")
                {
                    this.selectedModelNumber = "Standard 32";
                }

                // Stores the combo index globally, and stores the model as the live model in
                // Data/Microprocessor Setup or as the offline model in other modes.
                Renritia.Common.Utilities.gliCurrModelNumber = cbModelNumber.SelectedIndex;

                if (setupMode == EnumSetupModes.DataMicroprocessorSetup)
                {
                    Renritia.Common.Members.CurrReeferLiveModel = this.selectedModelNumber;
                }
                else
                {
                    Renritia.Common.Members.CurrOfflineModelNo = this.selectedModelNumber;
                }

                if (this.intelliset != null)
                {
                    this.intelliset.Enabled = true;
                }

                // If a file is loaded, the action is not a browse, and the card's file differs
                // from UIManager.DotSetFileName, the form falls back to the default configuration.
                // Its CheckedChanged handler is detached meanwhile, so the change does not start
                // another load.
                if (!isBrowseClicked && !string.IsNullOrEmpty(lblCurrentFile.Text.Replace(string.Format("{0}: ", Common.Resources.ControlResource.CurrentFile), string.Empty))
                    && rbCardConfiguration.Tag != null && !string.IsNullOrEmpty(UIManager.DotSetFileName) && rbCardConfiguration.Tag.ToString() != UIManager.DotSetFileName)
                {
                    this.rbDefaultConfiguration.CheckedChanged -= this.rbDefaultConfiguration_CheckedChanged;
                    this.rbDefaultConfiguration.Checked = true;
                    this.rbDefaultConfiguration.CheckedChanged += this.rbDefaultConfiguration_CheckedChanged;
                    this.txtSettingsFileName.Text = String.Empty;
                }

                // Clears the shared Intelliset copy buffer, so values copied under the previous
                // model are not pasted into the new one.
                Intelliset.strCopy = null;
            }
            catch (TargetInvocationException ex)
            {
                HandleDriverException(ex);
            }
            catch (FileNotFoundException ex)
            {
                HandleException(ex);
            }
            catch (NullReferenceException)
            {
                // A null reference is reported as a communication error only when no controller is
                // active. Otherwise it is ignored.
                if (ControllerAdapter.ActiveController == null)
                {
                    HandleComErrorException();
                }
            }
            catch (ConfigurationErrorsException ex)
            {
                HandleException(ex);
            }
            catch (ConnectionErrorException ex)
            {
                HandleException(ex);
            }
            catch (CommunicationErrorException ex)
            {
                // A communication exception whose message contains CommunicationSuccessCode is
                // reported through HandleComErrorException instead of the general handler.
                if (ex.Message.Contains(CommunicationSuccessCode))
                {
                    HandleComErrorException();
                }
                else
                {
                    HandleException(ex);
                }
            }
            catch (IncrementsNotFound ex)
            {
                HandleException(ex);
            }
            catch (UnknownModelNumber ex)
            {
                // An unknown model marks the controller inactive and shows the exception message
                // directly.
                isControllerActive = false;
                MessageBox.Show(ex.Message, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                HandleException(ex.Message);
            }
            finally
            {
                // Runs on every path after the try starts. It restores the arrow cursor, returns
                // to the saved tab and ends the progress display.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
                SetTabInfo();
                ProgressComplete();
                AuditHandler.Trace("Exit: cbModelNumber_SelectedIndexChanged");
            }
        }

        /// <summary>
        /// RbCardConfiguration_CheckedChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbCardConfiguration_CheckedChanged(object sender, System.EventArgs e)
        {
            // isBrowseClicked stays true while this handler runs, so the default-configuration
            // fallback in cbModelNumber_SelectedIndexChanged does not fire during the switch. It
            // is cleared at the end.
            blnIsElementsSorted = false;
            isBrowseClicked = true;

            // Loading the card file needs the card button to be checked and enabled, and the
            // change must not come from the edit-file button.
            if (rbCardConfiguration.Checked && !UIManager.FromEditFileBtnClick)
            {
                if (this.rbCardConfiguration.Enabled)
                {
                    ResetCustOpModeValues();

                    // Disabling other radio buttons to prevent user undesired actions while switching files
                    if (rbDefaultConfiguration.Visible == true)
                    {
                        rbDefaultConfiguration.Enabled = false;
                    }
                    if (rbPreviousConfiguration.Visible == true)
                    {
                        this.rbPreviousConfiguration.Enabled = false;
                    }

                    // Getting the .set file that has been assigned to the decommissioned reefer
                    string lclstrFile = (this.rbCardConfiguration.Tag) as string;

                    // Unchecking the other buttons keeps the card configuration as the only source
                    // while its file is loaded.
                    this.rbDefaultConfiguration.Checked = false;
                    this.rbPreviousConfiguration.Checked = false;
                    this.rbCurrentConfiguration.Checked = false;
                    // Showing current file text and disabling the file browse button
                    this.txtSettingsFileName.Enabled = true;
                    this.txtSettingsFileName.ReadOnly = true;
                    this.btnBrowseSettingsFile.Enabled = false;

                    // Loading the setting current file
                    this.SettingsManager.FileName = lclstrFile;
                    // The text box shows only the file name, while SettingsManager.FileName keeps
                    // the path taken from the button's Tag, which LoadSettingsFile then reads.
                    this.txtSettingsFileName.Text = GetFileNameFromPath(lclstrFile);
                    DataMicroprocessorSetup.DotSetFileName = this.txtSettingsFileName.Text;
                    this.lblCurrentFile.Text = $"{ControlResource.CurrentFile}: {GetFileNameFromPath(this.SettingsManager.FileName)}";
                    // Loading for the selected file
                    LoadSettingsFile();
                    //Bringing back radio buttons after file switching has been completed
                    if (rbDefaultConfiguration.Visible == true)
                    {
                        rbDefaultConfiguration.Enabled = true;
                    }
                    if (this.rbPreviousConfiguration.Visible == true)
                    {
                        this.rbPreviousConfiguration.Enabled = true;
                    }
                }
            }
            else if (!rbCardConfiguration.Checked)
            {
                // Leaving the card configuration clears the file name. When default is not yet
                // checked, its handler is called directly, so the default settings are reloaded.
                this.txtSettingsFileName.Text = string.Empty;
                DataMicroprocessorSetup.DotSetFileName = this.txtSettingsFileName.Text;

                if (!this.rbDefaultConfiguration.Checked)
                {
                    this.rbDefaultConfiguration_CheckedChanged(null, null);
                }
            }

            isBrowseClicked = false;
        }

        /// <summary>
        /// rbPreviousConfiguration_CheckedChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbPreviousConfiguration_CheckedChanged(object sender, System.EventArgs e)
        {
            // The out-of-range Intelliset values belong to the previous configuration, so they are
            // released as soon as it is unchecked.
            if (!rbPreviousConfiguration.Checked)
            {
                if (outOfRangeIntellisetValues != null)
                {
                    outOfRangeIntellisetValues.Clear();
                    outOfRangeIntellisetValues = null;
                }
            }
            // Switching from previous to default discards the pending SS parameter and
            // all-Intelliset state.
            if (this.rbDefaultConfiguration.Checked && !this.rbPreviousConfiguration.Checked)
            {
                stdIntellesetSSParamValue = "";
                isstdIntellesetSSParamCheckforAllInt = false;
                isSSParamValueChanged = false;
                isUsedInAllIntellesetValue = false;
                isUsedInAllIntellesetChanged = false;
            }
            blnIsElementsSorted = false;
            // With default checked, a leftover file name from an enabled text box is cleared and
            // the handler returns. In that case isPreviousConfigChecked is not updated.
            if (this.txtSettingsFileName.Text != string.Empty && this.txtSettingsFileName.Enabled && this.rbDefaultConfiguration.Checked)
            {
                this.txtSettingsFileName.Text = string.Empty;
                DataMicroprocessorSetup.DotSetFileName = this.txtSettingsFileName.Text;
                return;
            }
            // Set Value for Static Member for Refresh Button to Enable
            Renritia.Common.Members.isPreviousConfigChecked = this.rbPreviousConfiguration.Checked;
        }
        #endregion
    }
}
