/*
 * Handles the configuration grids of the SupraPreInspection form: it unpacks lockout bytes into
 * per-parameter 0/1 elements and packs them back, sorts elements by DisplayOrder, hides sensor
 * rows according to other rows' selections, shows one configuration group at a time, toggles cells
 * between a value and Off, validates and rounds numbers, and saves or copies the settings file.
 * Most methods share state through uiContext, whose ElementMapper maps names to section elements
 * and whose ControlMapper maps names to grid rows, and through form fields such as mOriginalValue,
 * IsCurbRATSet and IsDataGridEdited. dgv_CellEnter records mOriginalValue, which
 * ctbCell_onCheckBoxClick restores when a cell has no stored value.
 * HideSensorRowsBasedOnConfiguration must be called for the sensor rows before the rows that
 * depend on them. btnSave_Click validates the grid, pulls its values back and writes the setup
 * file, or in Communications mode copies the loaded file instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.ControlLibrary;
using static Renritia.Common.Enumerations;
using Renritia.DataLink;
using Microsoft.Reporting.WinForms;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms;
using Members = Renritia.Common.Members;
using System.Windows.Input;
using System.Configuration;
using System.Diagnostics;


namespace Renritia.UI
{
    public partial class SupraPreInspection : BaseForm
    {
        /// <summary>
        /// Unpacks each lockout byte element into the per-parameter elements it controls, so every
        /// mapped parameter gets "1" or "0" from its own bit.
        /// </summary>
        private void LoadFunctionLockoutBits(ISection section)
        {
            // A null element list leaves every mapped parameter unchanged.
            ISectionElement[] elements = section.GetSectionElements();
            if (elements != null)
            {
                foreach (ISectionElement element in elements)
                {
                    // Only the seven elements named Lockout1 to Lockout7 hold packed bits. Every
                    // other element in the section is skipped.
                    if (element.Name == "Lockout1" || element.Name == "Lockout2" || element.Name == "Lockout3" ||
                        element.Name == "Lockout4" || element.Name == "Lockout5" || element.Name == "Lockout6" || element.Name == "Lockout7")

                    {
                        // The bit layout is looked up from the element's Abbrevation and the
                        // active controller's file, so the same lockout can map to different
                        // parameters on different controllers.
                        RenritiaLockoutBitFormat lockBitFormat = RenritiaLockoutBitMappingsReader.GetLockoutBitFormat(element.Abbrevation, ControllerAdapter.ActiveController.FileName);
                        // ParameterNames and BitOffsets are read in parallel by the same index, so
                        // BitOffsets must have at least as many entries as ParameterNames.
                        for (int index = 0; index < lockBitFormat.ParameterNames.Length; index++)
                        {
                            // Parameters in the format that have no mapped element on this form
                            // are skipped silently.
                            if (uiContext.ElementMapper.ContainsKey(lockBitFormat.ParameterNames[index]))
                            {
                                ISectionElement childElement = uiContext.ElementMapper[lockBitFormat.ParameterNames[index]];
                                // Each parameter is one bit wide, so the length passed is always
                                // 1.
                                ReadBitValue(element, childElement, lockBitFormat.BitOffsets[index], 1);
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Sets childelement to "1" or "0" from a single bit of element's byte value. bitOffset
        /// counts from the most significant bit.
        /// </summary>
        private void ReadBitValue(ISectionElement element, ISectionElement childelement, int bitOffset, int bitLength)
        {
            byte[] values = new byte[1];

            // With a null value the child element keeps whatever value it already had.
            if (element.Value != null)
            {
                // byte.Parse throws unless the text is a whole number from 0 to 255, so the packed
                // value must be stored as decimal text.
                values[0] = byte.Parse(element.Value);
                // A BitArray built from one byte holds 8 bits, with index 0 as the least
                // significant bit.
                BitArray data = new BitArray(values);

                // 7 - bitOffset flips the order so offset 0 is the top bit. For example, "64" is
                // binary 01000000, so offset 1 reads index 6, which is set, and the child becomes
                // "1".
                if (data[7 - bitOffset] == true)
                {
                    childelement.Value = "1";
                }
                else
                {
                    childelement.Value = "0";
                }
            }

        }

        /* Sorting UI elements as per Displayorder */
        private ISectionElement[] SortIsectionElement(ISectionElement[] tmpSection)
        {
            // retVal is the same array as tmpSection, so the caller's array is reordered in place
            // as well as returned.
            ISectionElement[] retVal = tmpSection;
            ISectionElement SwapSec = null;

            // A null input is returned as null.
            if (retVal != null)
            {

                // This is a simple exchange sort. Each outer position ends up holding the smallest
                // DisplayOrder among the later comparable elements.
                for (int Outerloop = 0; Outerloop < tmpSection.Length - 1; Outerloop++)
                {
                    for (int count = Outerloop + 1; count < tmpSection.Length; count++)
                    {

                        // A pair is compared only when both DisplayOrder values are non-empty, so
                        // elements without an order are never swapped. Convert.ToInt32 throws on
                        // non-numeric text.
                        if (retVal[count].DisplayOrder != null && retVal[count].DisplayOrder != "" && retVal[Outerloop].DisplayOrder != null
                            && retVal[Outerloop].DisplayOrder != "" &&
                            Convert.ToInt32(retVal[Outerloop].DisplayOrder) > Convert.ToInt32(retVal[count].DisplayOrder))
                        {
                            // Example: orders 3,1,2 become 1,3,2 on the first pass and 1,2,3 on
                            // the second.
                            SwapSec = retVal[count];
                            retVal[count] = retVal[Outerloop];
                            retVal[Outerloop] = SwapSec;
                        }

                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Builds a fresh cell style whose only setting is a white or light gray background, for
        /// callers that mark rows as editable or not.
        /// </summary>
        private DataGridViewCellStyle SetBackColor(bool setWhite)
        {
            Common.AuditHandler.Trace("Enter: SetBackColor");
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.BackColor = setWhite ? Color.White : Color.LightGray;
            Common.AuditHandler.Trace("Exit: SetBackColor");
            return style;
        }

        /* For Hiding Sensor based on Configured Values*/
        private bool HideSensorRowsBasedOnConfiguration(DataGridView dataGridView, bool returnAir2Temperature, ISectionElement element, int number, String notInstalled)
        {

            // Shows or hides grid row number according to the value in column 3 of another row,
            // found by name in ControlMapper. The returned flag carries the RAT-2 choice from the
            // RemoteSensor2 and RemoteSensor3 calls to a later ReturnAir2Temperature call, so the
            // caller must pass the returned value back in. The IsCurbRATSet field carries the CURB
            // RAT choice the same way.
            if (element.Name == "RemoteSensor1")
            {
                if (uiContext.ControlMapper.ContainsKey("RemoteTempSensor1"))
                {
                    DataGridViewRow dgvrow = uiContext.ControlMapper["RemoteTempSensor1"] as DataGridViewRow;
                    // When the sensor row has no value yet, the row stays visible by default.
                    if (dgvrow.Cells[3].Value != null)
                    {
                        // The notInstalled text is passed in by the caller, so a translated "not
                        // installed" label is matched as well as "Off".
                        if (dgvrow.Cells[3].Value.ToString() == notInstalled || dgvrow.Cells[3].Value.ToString() == "Off")
                        {
                            dataGridView.Rows[number].Visible = false;
                        }
                        else
                        {
                            dataGridView.Rows[number].Visible = true;
                        }
                    }
                    else
                    {
                        dataGridView.Rows[number].Visible = true;
                    }
                }
            }

            // RemoteSensor2 has four recognised settings. Any other text leaves the row's
            // visibility and both flags as they were.
            if (element.Name == "RemoteSensor2")
            {
                if (uiContext.ControlMapper.ContainsKey("RemoteTempSensor2"))
                {
                    DataGridViewRow dgvrow = uiContext.ControlMapper["RemoteTempSensor2"] as DataGridViewRow;
                    if (dgvrow.Cells[3].Value != null)
                    {
                        if (dgvrow.Cells[3].Value.ToString() == notInstalled || dgvrow.Cells[3].Value.ToString() == "Off")
                        {
                            dataGridView.Rows[number].Visible = false;
                            // Because returnAir2Temperature is a by-value parameter, these
                            // assignments reach later rows only through the return value.
                            returnAir2Temperature = false;
                            IsCurbRATSet = false;
                        }
                        else if (dgvrow.Cells[3].Value.ToString() == "On")
                        {
                            dataGridView.Rows[number].Visible = true;
                            returnAir2Temperature = false;
                            IsCurbRATSet = false;
                        }
                        else if (dgvrow.Cells[3].Value.ToString() == "RAT-2")
                        {
                            // Choosing RAT-2 hides the sensor's own row and marks the
                            // ReturnAir2Temperature row to be shown instead.
                            returnAir2Temperature = true;
                            dataGridView.Rows[number].Visible = false;
                            IsCurbRATSet = false;
                        }
                        else if (dgvrow.Cells[3].Value.ToString() == "CURB RAT")
                        {
                            dataGridView.Rows[number].Visible = false;
                            IsCurbRATSet = true;
                        }

                    }
                    else
                    {
                        dataGridView.Rows[number].Visible = true;
                    }
                }


            }

            if (element.Name == "RemoteSensor3")
            {
                if (uiContext.ControlMapper.ContainsKey("RemoteTempSensor3"))
                {
                    // A disabled RemoteSensor3 element returns at once, without changing its row
                    // or either flag.
                    if (!element.Enable)
                    {
                        return returnAir2Temperature;
                    }
                    DataGridViewRow dgvrow = uiContext.ControlMapper["RemoteTempSensor3"] as DataGridViewRow;
                    if (dgvrow.Cells[3].Value != null)
                    {
                        // RemoteSensor3 has no "On" branch, so "On" or any other unrecognised text
                        // leaves the row's visibility as it was.
                        if (dgvrow.Cells[3].Value.ToString() == notInstalled || dgvrow.Cells[3].Value.ToString() == "Off")
                        {
                            dataGridView.Rows[number].Visible = false;
                            returnAir2Temperature = false;
                            IsCurbRATSet = false;
                        }
                        else if (dgvrow.Cells[3].Value.ToString() == "RAT-2")
                        {
                            returnAir2Temperature = true;
                            dataGridView.Rows[number].Visible = false;
                            IsCurbRATSet = false;
                        }
                        else if (dgvrow.Cells[3].Value.ToString() == "CURB RAT")
                        {
                            IsCurbRATSet = true;
                            dataGridView.Rows[number].Visible = false;
                        }
                    }
                    else
                    {
                        dataGridView.Rows[number].Visible = true;
                    }

                }


            }

            if (element.Name == "ReturnAir2Temperature")
            {
                // For these four model numbers the ReturnAir2Temperature row keeps whatever
                // visibility it already had.
                if (selectedModelNumber != "NDK537N6LHD2" && selectedModelNumber != "NDK537N6LHD3" && selectedModelNumber != "NDVE7FN6LHD2" && selectedModelNumber != "NDVE7FN6LHD3")
                {
                    if (returnAir2Temperature)
                    {
                        dataGridView.Rows[number].Visible = true;
                    }
                    else
                    {
                        dataGridView.Rows[number].Visible = false;
                    }
                }
            }
            else if (element.Name == "CURBRATTEMP")
            {
                // This reads the field set by earlier sensor calls, so it needs those rows to have
                // been processed first in the same pass.
                if (IsCurbRATSet)
                {
                    dataGridView.Rows[number].Visible = true;
                }
                else
                {
                    dataGridView.Rows[number].Visible = false;
                }
            }
            /* This condition is used to hide Fuel Sensor based on Fuel option */
            if (element.Name == "FuelLevelSensor")
            {
                // The fuel level row is only hidden here. A recognised value never makes it
                // visible again, while a null value shows it.
                if (uiContext.ControlMapper.ContainsKey("FuelSensor"))
                {
                    DataGridViewRow dgvrow = uiContext.ControlMapper["FuelSensor"] as DataGridViewRow;
                    if (dgvrow.Cells[3].Value != null)
                    {
                        if (dgvrow.Cells[3].Value.ToString() == notInstalled || dgvrow.Cells[3].Value.ToString() == "No"
                            || dgvrow.Cells[3].Value.ToString() == "No")
                        {
                            dataGridView.Rows[number].Visible = false;
                        }
                    }
                    else
                    {
                        dataGridView.Rows[number].Visible = true;
                    }
                }
            }
            /*This condition is used to make Readonly the Fuel Flow Rate*/
            if (element.Name == "FuelFlowRate")
            {
                // When a fuel flow meter is fitted, the flow rate row is shown but made read-only
                // and grayed, so it can be viewed but not edited. A null meter value leaves the
                // row unchanged.
                if (uiContext.ControlMapper.ContainsKey("FuelFlowMeter"))
                {
                    DataGridViewRow dgvrow = uiContext.ControlMapper["FuelFlowMeter"] as DataGridViewRow;
                    if (dgvrow.Cells[3].Value != null)
                    {
                        if (dgvrow.Cells[3].Value.ToString() == "No")
                        {
                            dataGridView.Rows[number].Visible = false;
                        }
                        else
                        {
                            dataGridView.Rows[number].Visible = true;
                            dataGridView.Rows[number].ReadOnly = true;
                            dataGridView.Rows[number].DefaultCellStyle = SetForeColor(true, EnumForeColor.LightGray);
                        }
                    }
                }
            }
            // Callers must store this value and pass it to the next call for the
            // ReturnAir2Temperature row to react.
            return returnAir2Temperature;

        }

        /// <summary>
        /// Handles the Off check box inside a custom text cell. The element's OnClick function runs
        /// first, and then the cell switches between its numeric value and an Off-style text.
        /// </summary>
        private void ctbCell_onCheckBoxClick(object sender, CustomDataGridViewTextBoxCellEvents e)
        {

            CustomDataGridViewTextBoxCell cell = sender as CustomDataGridViewTextBoxCell;
            // The cell's grid, column and row are used to reach the tagged grid cell, whose
            // ControlTag names the element.
            DataGridViewCell dgvcell = cell.DataGridView[e.ColumnIndex, e.RowIndex];
            ControlTag tag = dgvcell.Tag as ControlTag;
            // uiContext.Element and uiContext.Control are set before the function runs, so it
            // works on this element and its row.
            uiContext.Element = uiContext.ElementMapper[tag.Name];
            uiContext.Control = dgvcell.OwningRow;
            // AlreadyExecuted is cleared before the call and set again afterwards, so the OnClick
            // function runs for this click and the flag is left set for the code that runs next.
            tag.AlreadyExecuted = false;
            Utilities.ExecuteFunction(EnumFunction.OnClick, uiContext);
            tag.AlreadyExecuted = true;
            // Unchecking restores a number. StoredValue is preferred, and the unit is appended
            // only when the text does not already contain it, for example "45" with unit "°F"
            // becomes "45 °F".
            if (cell.Checked == false)
            {
                if (!string.IsNullOrEmpty(cell.StoredValue))
                {
                    if (cell.StoredValue.Contains(uiContext.ElementMapper[tag.Name].Unit))
                    {
                        cell.Value = cell.StoredValue;
                    }
                    else
                    {
                        cell.Value = cell.StoredValue + " " + uiContext.ElementMapper[tag.Name].Unit;
                    }

                }
                else
                {
                    // With no stored value, the value captured in dgv_CellEnter is used, which is
                    // why that handler must have run for this cell first.
                    cell.Value = mOriginalValue + " " + uiContext.ElementMapper[tag.Name].Unit;

                }
            }
            else
            {
                // AutoFreshAirDelay shows translated "Set to Setpoint" text instead of "Off" when
                // checked.
                if (tag.Name == "AutoFreshAirDelay")
                {
                    cell.Value = LanguageElementResource.GetOtherLanguageText("Set to Setpoint");
                }
                else
                {
                    cell.Value = "Off";
                }

            }

            // RefreshEdit redraws the new value in any open editor. The edit is committed only
            // when the grid's current cell is a custom text cell, so that the change reaches the
            // grid's value.
            cell.DataGridView.RefreshEdit();
            if (cell.DataGridView.CurrentCell is CustomDataGridViewTextBoxCell)
            {
                cell.DataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
            // Marking the grid edited lets the form know there are unsaved changes.
            IsDataGridEdited = true;
            Common.AuditHandler.Trace("Exit: ctbCell_onCheckBoxClick");
        }


        /* btnSave_Click should be called only if settings file is loaded in HMI/MCS */
        public void btnSave_Click(object sender, EventArgs e)
        {
            // Saves the settings grid to a setup file. In Communications mode it only copies the
            // currently loaded file to a location the user chooses and returns.
            Common.AuditHandler.Trace("Enter: btnSave_Click");
            Cursor prevCursor;
            if (SetupModes == EnumSetupModes.Communications)
            {
                SaveFileDialog sfdCopyToFile = new SaveFileDialog();
                sfdCopyToFile.Title = MessageResource.CopyIntelliset;
                // In Communications mode the dialog suggests the loaded file's own name and
                // filters for .set files.
                sfdCopyToFile.Filter = "Setup Files (*.set)|*.set";
                sfdCopyToFile.RestoreDirectory = true;
                sfdCopyToFile.AddExtension = true;
                sfdCopyToFile.SupportMultiDottedExtensions = true;
                sfdCopyToFile.FileName = Path.GetFileName(txtSettingsFileName.Text.Trim());
                if (sfdCopyToFile.ShowDialog() == DialogResult.OK)
                {
                    FileInfo fileInfo;
                    // If HandlingSaveDialog returns false, nothing is copied and the method only
                    // logs that the copy was cancelled.
                    if (!HandlingSaveDialog(sfdCopyToFile, out fileInfo))
                    {
                        CANLogger.WriteLog("User might have cancelled the Copy operation");
                        return;
                    }
                    try
                    {
                        // The names are compared exactly. Copying a file onto itself is avoided by
                        // going through a temporary file instead.
                        if (String.Compare(sfdCopyToFile.FileName, txtSettingsFileName.Text.Trim()) != 0)
                        {
                            File.Copy(txtSettingsFileName.Text.Trim(), sfdCopyToFile.FileName, true);
                        }
                        else
                        {
                            // The temporary name is the chosen file's directory plus its name with
                            // the extension removed and "_Copy" added, for example a.set in folder
                            // X becomes X\a_Copy.
                            string tmpFileName = fileInfo.Directory.FullName + "\\" + fileInfo.Name.Replace(fileInfo.Extension, string.Empty) + "_Copy";
                            using (FileStream f = new FileStream(tmpFileName, FileMode.Create))
                            {
                            }
                            // The source is copied to the temporary file, the original is deleted
                            // and the copy is moved back under the original name. A failure at any
                            // step is caught below.
                            File.Copy(txtSettingsFileName.Text.Trim(), tmpFileName, true);
                            File.Delete(txtSettingsFileName.Text);
                            File.Move(tmpFileName, txtSettingsFileName.Text);
                        }
                    }
                    catch (Exception f)
                    {
                        // Errors are logged and reported, and the method returns before the
                        // success message is shown.
                        AuditHandler.LogError(f.ToString());
                        HandleException(f.Message);
                        return;
                    }
                    MessageBox.Show(MessageResource.CopySuccesfullMessage, ControlResource.ViewCopyIntelliset, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return;
            }
            //Settings page should be saved only if settings file is loaded
            if (lviTempertureUnitsWhileLoading != (int)Members.TemperatureUnit || lviPressureUnitsWhileLoading != (int)Members.PressureUnit)
            {
                MessageBox.Show(MessageResource.RefreshBeforeSaving, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Hashtable devBrokenRules = null;
            // The cursor is saved here and restored in finally, which also runs for the early
            // returns inside the try.
            prevCursor = Cursor.Current;
            Cursor = Cursors.WaitCursor;

            try
            {
                string selectedFileName = String.Empty;

                // Only a grid with no broken rules is pulled back into the settings with
                // GetDataGrid and saved. Otherwise the broken rules are shown on the grid.
                if (ValidateDataGrid(out devBrokenRules))
                {
                    GetDataGrid();
                    SaveFileDialog sfdSaveFileDlg;
                    // With no loaded file, the suggested name is the model number plus
                    // "_Defaults".
                    if (string.IsNullOrEmpty(lvstrLoadedFileName))
                        selectedFileName = selectedModelNumber + "_Defaults";
                    else
                    {

                        // Long names are shortened in two steps. First everything from the first
                        // dot is dropped, and then the name is cut to 25 characters. For example,
                        // a 32-character "...WXYZ12.set" name drops ".set" and is then cut from 28
                        // to 25 characters. lvstrLoadedFileName itself is changed.
                        if (lvstrLoadedFileName.Length > 25)
                        {
                            string[] arr = lvstrLoadedFileName.Split('.');
                            lvstrLoadedFileName = arr[0];

                            if (lvstrLoadedFileName.Length > 25)
                            {
                                lvstrLoadedFileName = lvstrLoadedFileName.Substring(0, 25);
                            }

                        }

                        selectedFileName = lvstrLoadedFileName;
                    }
                    //Process child intelliset settings, which has same value of parents value, will 
                    //not be written to SET file
                    if (!ProcessChildIntellisetSameValues())
                    {
                        return;
                    }
                    sfdSaveFileDlg = new SaveFileDialog();
                    sfdSaveFileDlg.Filter = ConstantResource.SetupFilter;

                    // The initial folder is chosen only when no path has been saved yet or the
                    // last path is under the common Settings\Advance or Settings\APX folders. Both
                    // upper and lower case spellings of SETTINGS are checked.
                    if (strSavedFilePath == "" || strSavedFilePath.Contains(Utilities.glCommonFolderLocationString + "\\SETTINGS\\Advance\\") == true || strSavedFilePath.Contains(Utilities.glCommonFolderLocationString + "\\SETTINGS\\APX\\") == true
                        || strSavedFilePath.Contains(Utilities.glCommonFolderLocationString + "\\Settings\\Advance\\") == true || strSavedFilePath.Contains(Utilities.glCommonFolderLocationString + "\\Settings\\APX\\") == true)
                    {
                        if (currentModelType == enum_MessageType.ADVANCED)
                        {
                            sfdSaveFileDlg.InitialDirectory = Utilities.glCommonFolderLocationString + @"\SETTINGS\Advance\";
                        }
                        else if (currentModelType == enum_MessageType.APX)
                        {
                            sfdSaveFileDlg.InitialDirectory = Utilities.glCommonFolderLocationString + @"\SETTINGS\APX\";
                        }
                        else
                        {
                            sfdSaveFileDlg.InitialDirectory = Utilities.glCommonFolderLocationString + @"\SETTINGS\";
                        }

                        // The folder is created if it is missing, so the dialog can open in it.
                        if (Directory.Exists(sfdSaveFileDlg.InitialDirectory) == false)
                        {
                            Directory.CreateDirectory(sfdSaveFileDlg.InitialDirectory);
                        }

                    }
                    sfdSaveFileDlg.RestoreDirectory = true;

                    sfdSaveFileDlg.FileName = selectedFileName;

                    // In card configuration mode the name of the file currently held by
                    // SettingsManager is suggested instead.
                    if(rbCardConfiguration.Checked && !string.IsNullOrEmpty(SettingsManager.FileName))
                        sfdSaveFileDlg.FileName = GetFileNameFromPath(SettingsManager.FileName);

                    if (sfdSaveFileDlg.ShowDialog() == DialogResult.OK)
                    {
                        FileInfo fileInfo;
                        if (!HandlingSaveDialog(sfdSaveFileDlg, out fileInfo))
                        {
                            isTooOldSetFileSaved = false;
                            return;
                        }
                        // DoEvents lets the dialog finish closing before the write, and the wait
                        // cursor is set again because showing the dialog may have changed it.
                        Application.DoEvents();
                        Cursor = Cursors.WaitCursor;
                        // WriteSetup is given strSavedFilePath, which is the same field later
                        // shown as the current file. A false result is reported with the message
                        // about settings larger than 32 KB, and the save stops.
                        if (SettingsManager.Setup.WriteSetup(strSavedFilePath, selectedModelNumber, SetupModes))
                        {
                            ShowStatusMessage("Done");
                        }
                        else
                        {
                            MessageBox.Show(MessageResource.UnabledToSaveIntellisetsizeLargerthan32KB,
                                           ControlResource.Intelliset, MessageBoxButtons.OK,
                                           MessageBoxIcon.Warning);
                            isTooOldSetFileSaved = false;
                            return;
                        }
                        // The loaded-file labels are updated for ordinary saves. In card
                        // configuration mode they are updated only when isTooOldSetFileSaved is
                        // set.
                        if ((!rbCardConfiguration.Checked || isTooOldSetFileSaved))
                        {
                            lvstrLoadedFileName = fileInfo.Name;
                            lblCurrentFile.Text = String.Format("{0}: {1}", ControlResource.CurrentFile, lvstrLoadedFileName);
                            txtSettingsFileName.Text = strSavedFilePath;
                            DotSetFileName = strSavedFilePath;
                        }
                        IsDataGridEdited = false;

                        Common.AuditHandler.AuditLog(Privileges.DataMicroprocessorSetupInfoSave.ToString(), (int)Privileges.DataMicroprocessorSetupInfoSave);

                        // The success message caption depends on the setup mode. Other modes save
                        // without a success message.
                        if (EnumSetupModes.Configuration.ToString() == setupMode.ToString())
                            MessageBox.Show(MessageResource.SaveSuccesfullMessage, ControlResource.DataMicroprocessorSetup,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else if (EnumSetupModes.Intelliset.ToString() == setupMode.ToString())
                            MessageBox.Show(MessageResource.SaveSuccesfullMessage, ControlResource.Intelliset,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else if (EnumSetupModes.Maintenance.ToString() == setupMode.ToString())
                            MessageBox.Show(MessageResource.SaveSuccesfullMessage, ControlResource.Maintenance,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else if (EnumSetupModes.Replacement.ToString() == setupMode.ToString())
                            MessageBox.Show(MessageResource.SaveSuccesfullMessage, ControlResource.Configuration,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // A counter of settings files saved in this session is increased on each
                        // successful save.
                        UIManager.SettingsFileCount = UIManager.SettingsFileCount + 1;
                        IsDataGridEdited = false;
                        hasErrors = false;

                        if (this.SetupModes == EnumSetupModes.Intelliset && IsIntellisetGridEdited)
                        {
                            IsIntellisetGridEdited = false;
                        }
                    }
                    else
                    {
                        // Cancelling the dialog clears isTooOldSetFileSaved, as do the other
                        // failed save paths.
                        isTooOldSetFileSaved = false;
                    }

                }
                else
                {
                    MessageBox.Show(MessageResource.ValidateErrorMessageForSave, ControlResource.DataMicroprocessorSetup, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // IndicateErrors marks the broken rules on the grid, and the grid stays
                    // flagged as edited and in error so it is not treated as saved.
                    IndicateErrors(devBrokenRules);
                    IsDataGridEdited = true;
                    hasErrors = true;
                    if (this.SetupModes == EnumSetupModes.Intelliset && IsIntellisetGridEdited)
                    {
                        IsIntellisetGridEdited = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other exception is reported as a message, and finally still restores the
                // cursor.
                HandleException(ex.Message);
            }
            finally
            {
                Cursor = prevCursor;
                Common.AuditHandler.Trace("Exit: btnSave_Click");
            }
        }

        /// <summary>
        /// Returns true when value lies outside minVal to maxVal and puts a min/max message on the
        /// cell's ErrorText. An in-range value leaves ErrorText untouched.
        /// </summary>
        private bool ValidateInt32(DataGridViewCell cell, int value, int minVal, int maxVal, string unit)
        {
            Common.AuditHandler.Trace("Enter: ValidateInt32");
            bool isError = false;
            string setDefalutValue = string.Empty;

            /* Covered missed condition */
            if (value < minVal || value > maxVal)
            {
                // Column 1 holds the row's label text, which is used here to recognise the low
                // speed rows.
                if (cell.OwningRow.Cells[1].Value != null)
                {
                    /* Low Speed Setpoint we need min value as Zero */
                    if (cell.OwningRow.Cells[1].Value.ToString() == "Low Speed Startup: Start-Stop"
                         || cell.OwningRow.Cells[1].Value.ToString() == "Low Speed Startup: Continuous"
                        || cell.OwningRow.Cells[1].Value.ToString() == "Low Speed Delay S/S"
                         || cell.OwningRow.Cells[1].Value.ToString() == "Low Speed Delay Cont")
                    {
                        // For these four rows the message shows a minimum of 1 and explains that 0
                        // means Off. The value is still reported as an error.
                        minVal = 1;
                        cell.ErrorText = string.Format(MessageResource.MinMaxValue, minVal, maxVal, unit) + "\n(Value 0 sets the parameter to Off)";
                        return true;
                    }
                }

                cell.ErrorText = string.Format(MessageResource.MinMaxValue, minVal, maxVal, unit);
                isError = true;
            }
            Common.AuditHandler.Trace("Exit: ValidateInt32");
            return isError;
        }

        /// <summary>
        /// Float version of the range check. It returns true and sets ErrorText when value is below
        /// minVal or above maxVal, and leaves the cell unchanged otherwise.
        /// </summary>
        private bool ValidateFloat(DataGridViewCell cell, float value, float minVal, float maxVal, string unit)
        {
            Common.AuditHandler.Trace("Enter: ValidateFloat");
            bool isError = false;
            string setDefalutValue = string.Empty;

            /* Covered missed condition */
            if (value < minVal || value > maxVal)
            {
                cell.ErrorText = string.Format(MessageResource.MinMaxValue, minVal, maxVal, unit);
                isError = true;
            }
            Common.AuditHandler.Trace("Exit: ValidateFloat");
            return isError;
        }

        /* Method used to write the Lockout 6 and Lockout 7 values */
        private void WriteLockout67(ISectionElement element, int value, int bitOffset, int bitLength)
        {
            // Writes one bit into element's byte value, setting it when value is 1 and clearing it
            // for any other value. The same 7 - bitOffset order as ReadBitValue is used, so offset
            // 0 is the top bit.
            byte[] values = new byte[1];
            int[] array = new int[1];
            // An empty or null element value is left as it is, with no bit written.
            if (!String.IsNullOrEmpty(element.Value))
            {
                values[0] = byte.Parse(element.Value);
                BitArray data = new BitArray(values);
                if (value == 1)
                {
                    data[7 - bitOffset] = Convert.ToBoolean("true");
                }
                else
                {
                    data[7 - bitOffset] = Convert.ToBoolean("false");
                }
                // The 8 bits are copied into the low byte of an int and stored back as decimal
                // text. For example, "0" with offset 0 and value 1 becomes "128".
                data.CopyTo(array, 0);
                element.Value = Convert.ToString(array[0]);
            }
        }

        /// <summary>
        /// Shows only the rows belonging to the configuration group whose tab button was clicked.
        /// Each row's bool Tag records whether it may be shown at all.
        /// </summary>
        private void MakeVisibleConfigGroupItems(object sender)
        {
            if (dgvConfiguration.RowCount <= 0)
                return;

            for (int index = 0; index < dgvConfiguration.RowCount; index++)
            {
                // Every row is hidden first, so rows from the previously shown group do not stay
                // visible.
                dgvConfiguration.Rows[index].Visible = false;
            }

            // The group name is the button name without its first three characters, so a button
            // named "xyzAlarms" selects group "Alarms".
            string groupName = ((TabStripButton)sender).Name.Remove(0, 3);

            if (ConfigurationGroupingsDictionary.ContainsKey(groupName))
            {
                // When the element list is available, group membership is found by walking the
                // elements. Otherwise row index ranges from ConfigurationGroupingsDictionary are
                // used.
                if (InitelementConfig != null)
                {

                    if (tmpConfig != null)
                    {
                        bool faultFlag = false;

                        // Elements are in grid order. A Heading element starts a group, and every
                        // element up to the next heading belongs to it.
                        foreach (ISectionElement element in InitelementConfig)
                        {
                            if (element.Type == "Heading")
                            {
                                if (element.Name == groupName)
                                {
                                    faultFlag = true;
                                }
                                else
                                {
                                    faultFlag = false;
                                }
                            }
                            //If faultFlag is true, visible the elements till the next heading type is encouneted

                            if (element.Type != "Heading" && faultFlag && uiContext.ControlMapper.ContainsKey(element.Name))
                            {
                                DataGridViewRow dataGridRow = (DataGridViewRow)uiContext.ControlMapper[element.Name];
                                if (dataGridRow.Index != -1)
                                {
                                    // The Tag must hold a bool for every row, because unboxing a
                                    // null or other type throws.
                                    bool isRowVisibleTag = (bool)dgvConfiguration.Rows[dataGridRow.Index].Tag;

                                    // When Intelliset is not installed, only the
                                    // EnableIntellisetat=Key row of this group may be shown.
                                    if (groupName == "IntellisetAndProductShieldSettings" && !(IsIntellisetInstalled))
                                    {
                                        if (element.Name != "EnableIntellisetat=Key")
                                        {
                                            dgvConfiguration.Rows[dataGridRow.Index].Visible = false;
                                        }
                                        else
                                        {
                                            dgvConfiguration.Rows[dataGridRow.Index].Visible = isRowVisibleTag;
                                        }
                                    }
                                    else if (element.Name == "RTS1Offset" || element.Name == "RTS2Offset" || element.Name == "RTS3Offset"
                                     || element.Name == "SAT2Offset" || element.Name == "SAT3Offset")

                                    {
                                        // Each offset row follows its sensor row. It is shown only
                                        // when the sensor's column 3 reads On, RRAT, RSAT or the
                                        // translated "Installed".
                                        string parentElementText = "";
                                        if (element.Name == "RTS1Offset")
                                        {
                                            parentElementText = "RemoteTempSensor1";


                                        }
                                        else if (element.Name == "RTS2Offset")
                                        {
                                            parentElementText = "RemoteTempSensor2";


                                        }
                                        else if (element.Name == "RTS3Offset")
                                        {
                                            parentElementText = "RemoteTempSensor3";
                                        }
                                        else if (element.Name == "SAT2Offset")
                                        {
                                            parentElementText = "SAT2";
                                        }
                                        else if (element.Name == "SAT3Offset")
                                        {
                                            parentElementText = "SAT3";
                                        }

                                        DataGridViewRow parentElement = (DataGridViewRow)uiContext.ControlMapper[parentElementText];
                                        DataGridViewRow childElement = (DataGridViewRow)uiContext.ControlMapper[element.Name];
                                        if (parentElement != null && ((parentElement.Cells[3].Value.ToString() == "On")
                                            || (parentElement.Cells[3].Value.ToString() == "RRAT") || (parentElement.Cells[3].Value.ToString() == "RSAT")
                                            || (parentElement.Cells[3].Value.ToString() == LanguageElementResource.GetOtherLanguageText("Installed"))))
                                        {
                                            dgvConfiguration.Rows[dataGridRow.Index].Visible = true;
                                            // The Tag is updated too, so the row keeps this state
                                            // the next time the group is shown.
                                            dgvConfiguration.Rows[dataGridRow.Index].Tag = true;

                                            // For RRAT and RSAT sensors, the offset row's label in
                                            // column 2 is replaced with a matching translated
                                            // caption.
                                            if (parentElement.Cells[3].Value.ToString() == "RRAT")
                                            {
                                                childElement.Cells[2].Value = LanguageElementResource.GetOtherLanguageText("RRAT Calibration Offset");
                                            }
                                            if (parentElement.Cells[3].Value.ToString() == "RSAT")
                                            {
                                                childElement.Cells[2].Value = LanguageElementResource.GetOtherLanguageText("RSAT Calibration Offset");
                                            }
                                        }
                                        else
                                        {
                                            dgvConfiguration.Rows[dataGridRow.Index].Visible = false;
                                            dgvConfiguration.Rows[dataGridRow.Index].Tag = false;
                                        }

                                    }
                                    else
                                    {
                                        dgvConfiguration.Rows[dataGridRow.Index].Visible = isRowVisibleTag;
                                    }

                                }
                            }


                        }
                    }
                }
                //Go through the hashtable (ConfigurationGroupingsDictionary), the key of
                //the hashtable is the same as the text of the toolstripbutton clicked.
                //The value of the hashtable is the bottom index of its corresponding item in the datagridview
                else
                {
                    // Each dictionary value is the grid row index where that group's rows begin.
                    // The range ends at the next larger start, or at the last row.
                    int thisGroupOrder = ConfigurationGroupingsDictionary[groupName];
                    int nextGroupOrder = dgvConfiguration.RowCount;
                    bool nextGroupReached = false;

                    // This depends on the keys being enumerated in ascending order of their
                    // values. Smaller starts are skipped, and the first larger start ends the
                    // range. For example, with A=0, B=5 and C=12, choosing B shows rows 5 to 11.
                    foreach (string str in ConfigurationGroupingsDictionary.Keys)
                    {
                        nextGroupOrder = ConfigurationGroupingsDictionary[str];
                        //skip the group which has lower order
                        if (nextGroupOrder < thisGroupOrder)
                        {
                            nextGroupOrder = dgvConfiguration.RowCount;
                            continue;
                        }
                        else
                        {
                            // Several groups can share one start. If another such group follows
                            // the chosen one, the loop stops with the end equal to the start, so
                            // no rows are shown for it.
                            if (nextGroupOrder == thisGroupOrder)
                            {
                                //Try to do the same thing but when the group name was "Others". This is
                                //a work around because there are more than one groups which has the same
                                //order with the "Others" group

                                if (nextGroupReached == true)
                                {
                                    break;
                                }

                                if (groupName == str)
                                {
                                    nextGroupReached = true;
                                }

                                //Skip the group which has the same order but is before the group we want
                                nextGroupOrder = dgvConfiguration.RowCount;
                                continue;
                            }
                            else
                            {
                                //Found the next group
                                break;
                            }
                        }
                    }

                    //Loop through the rows between the bounary of the specified groupName
                    //to turn them to visible
                    for (int index = thisGroupOrder; index < nextGroupOrder; index++)
                    {
                        bool rowIsVisible = (bool)dgvConfiguration.Rows[index].Tag;
                        dgvConfiguration.Rows[index].Visible = rowIsVisible;
                    }
                }
            }
        }


        /// <summary>
        /// Rounds value to the nearest 0.5 when increment is 0.5. Any other increment only rounds
        /// value to 6 decimal places. On an exception it logs and returns 0.
        /// </summary>
        private float RoundFloatToIncrement(float increment, float value)
        {
            try
            {
                if (increment == (float)0.5)
                {
                    float zero = (float)0.0001;
                    bool negResult;
                    float absValue;
                    // The sign is removed first and put back at the end, so negative values round
                    // symmetrically, for example -2.3 becomes -2.5.
                    if (value < 0)
                    {
                        negResult = true;
                        absValue = (float)-value;
                    }
                    else
                    {
                        negResult = false;
                        absValue = (float)value;
                    }
                    if (increment < zero)
                    {
                        return value;
                    }
                    else if ((increment < zero) && (increment > (float)-1.0 * zero))
                    {
                        return value;
                    }

                    // The cast to long truncates, so remainder is the multiple of the increment at
                    // or below the value. For 2.3, 4.6 truncates to 4, which gives 2.0.
                    float remainder = (long)(absValue / increment) * increment;
                    // The small 0.0001 added pushes exact midpoints upward, so 2.25 gives 0.2501
                    // and rounds up to 2.5.
                    float tempRemainder = (float)(absValue + zero - remainder);
                    float result;
                    if ((tempRemainder < zero) && (tempRemainder > (float)-1.0 * zero))
                    {
                        result = absValue;
                    }
                    else if (tempRemainder < increment / (float)2.0)
                    {
                        result = remainder;
                    }
                    else
                    {
                        result = remainder + increment;
                    }
                    if (negResult)
                    {
                        result = (float)-result;
                    }
                    return result;
                }
                // The float is widened to double for Math.Round and then narrowed back.
                return (float)System.Math.Round(value, 6);

            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
                return 0;
            }
        }


        /// <summary>
        /// When the user enters an editable value cell, the unit suffix is removed for editing and
        /// the value is recorded once as mOriginalValue for ctbCell_onCheckBoxClick to restore
        /// later.
        /// </summary>
        private void dgv_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            Common.AuditHandler.Trace("Enter: dgv_CellEnter");

            DataGridView curDataGridView = sender as DataGridView;

            // The value column's name is the grid's name plus the columnValue suffix, so one
            // handler serves several grids.
            String columnName = curDataGridView.Name + columnValue;
            try
            {
                if (curDataGridView.Columns[e.ColumnIndex] == curDataGridView.Columns[columnName] && !curDataGridView.Rows[e.RowIndex].ReadOnly)
                {
                    DataGridViewCell Cell = curDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];

                    if (Cell is DataGridViewTextBoxCell)
                    {
                        ControlTag tmptag = Cell.Tag as ControlTag;
                        // Cells without a ControlTag are not bound to an element and are left
                        // untouched.
                        if (tmptag == null)
                        {
                            return;
                        }
                        ISectionElement element = uiContext.ElementMapper[tmptag.Name];

                        if (element.Unit != null)
                        {
                            // The text " °F", for example, is removed so only the number is
                            // edited. The unit is added back elsewhere.
                            Cell.Value = Cell.Value.ToString().Replace(" " + element.Unit, "");
                        }

                        // bSetTheOriginalValue is cleared after recording, so only the first entry
                        // after it is set captures a value. While it is cleared, the form takes
                        // focus instead.
                        if (bSetTheOriginalValue)
                        {
                            // An empty custom message cell records a null original value rather
                            // than calling ToString on null.
                            if (curDataGridView.Name == "dgvCustomMessages" && Cell.Value == null)
                            {
                                mOriginalValue = null;
                            }
                            else
                            {

                            if (element.Name == "UnitShutdownBelow" || element.Name == "RunLowSpeedBelow")
                            {
                                // An Off threshold has no number, so a default is recorded
                                // instead. In °F the default is "-20.0", and in any other unit it
                                // is the element's MinValue.
                                if (Cell.Value.ToString() == "Off")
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
                                    mOriginalValue = Cell.Value.ToString();
                                }
                            }
                            else if (element.Name == "PerishMaxOffTime" || element.Name == "FrozenMaxOffTime")
                            {
                                // For the two max off time settings an Off value records "10" as
                                // the value to restore.
                                if (Cell.Value.ToString() == "Off")
                                {
                                    mOriginalValue = "10";
                                }
                                else
                                {
                                    mOriginalValue = Cell.Value.ToString();
                                }
                            }
                            else
                            {
                                mOriginalValue = Cell.Value.ToString();
                            }
                            }
                            bSetTheOriginalValue = false;
                        }
                        else
                        {
                            this.Focus();
                        }
                    }


                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a name missing from ElementMapper, is reported instead of
                // propagating out of the grid event.
                HandleException(ex);
            }
            Common.AuditHandler.Trace("Exit: dgv_CellEnter");
        }


    }
}
