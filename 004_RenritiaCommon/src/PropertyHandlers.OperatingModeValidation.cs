/*
 * Drives a unit-configuration grid when the operating-mode combo changes, and validates
 * ProductShield temperature cells as they are edited. ValidationForOperatingMode reads the pending
 * mode and finds six related rows through the section's ElementMap and the context's control map.
 * For Custom it restores values saved in instance fields and unlocks the rows. For EcoFuel and
 * OptiCold it first saves the current values, then writes fixed presets and locks the rows.
 * OperationModeSelectionShow sets a flag and the remembered mode so the next mode change skips the
 * message and the value writes; that change then clears the flag. The ProductShield handlers strip
 * the unit from the cell text, check it against the element's converted range and increment, and
 * compare it with a partner row named by ElementMap.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using Renritia.Common.Resources;
using System.Globalization;

namespace Renritia.Common
{
    /// <summary>
    /// Property Handler Class
    /// Methods used for validating and implementing the logic for the Unit Configuration UI
    /// </summary>
    public sealed partial class PropertyHandlers
    {
        /// <summary>
        /// For Operating Mode Validation
        /// </summary>
        /// <param name="context"></param>
        public void ValidationForOperatingMode(Context context)
        {
            // The handler expects the context control to be a grid row; the row's own grid
            // supplies the name prefix for every column looked up below.
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView dataGridView = row.DataGridView;
            // The value column is named by the grid's name followed by the columnValue field, so
            // one handler can serve several grids built with the same naming scheme.
            string columnName = dataGridView.Name + columnValue;
            string HighSpeedColumnName = "";
            // Each row has a lock checkbox column named by the grid name plus "Locked"; the mode
            // branches tick or restore it alongside the value.
            string lockcolumnName = dataGridView.Name + "Locked";
            // The operating-mode combo sits in the value column of the row that raised the event.
            DataGridViewComboBoxCell opComboBox = row.Cells[columnName] as DataGridViewComboBoxCell;
            // The section element lists, in ElementMap, the names of the rows this mode controls,
            // and its enumerations map display text to OperatingMode keys.
            SectionElement section = context.Element as SectionElement;
            // These six rows are filled from the control map below; any name missing from
            // ElementMap or the map leaves its row null, and the mode branches dereference all
            // six.
            DataGridViewRow rowPerishMinOffTime = null,
                rowPerishOverrideTemp = null,
                rowFrozenMinOffTime = null,
                rowFrozenOverrideTemp = null,
                rowEcoMode = null,
                rowHighSpeedPulldown = null;
            // Caption shared by every message box this method shows.
            string systemInformationMessageCaption = "SelbeRel";
            // Scratch string passed by ref to ConvertSingleByteTemp; it is reassigned before each
            // use.
            string value = string.Empty;
            float temp = 0;
            // EditedFormattedValue gives the text the user has picked even before the cell
            // commits, so the check reacts to the new selection.
            string selectedOperatingModeValue = opComboBox.EditedFormattedValue.ToString();
            // ElementMap is a comma-separated list of row names; each token is matched exactly,
            // with no trimming, against the names below.
            string[] tokenForRows = section.ElementMap.Split(",".ToCharArray());
            foreach (string token in tokenForRows)
            {
                // A token is used only if the control mapper holds a control under that name, and
                // the control is cast to a row.
                if ("PerishMinOffTime" == token && context.ControlMapper.ContainsKey(token))
                {
                    rowPerishMinOffTime = context.ControlMapper[token] as DataGridViewRow;
                }
                else if ("PerishOverrideTemp" == token && context.ControlMapper.ContainsKey(token))
                {
                    rowPerishOverrideTemp = context.ControlMapper[token] as DataGridViewRow;
                }
                else if ("FrozenMinOffTime" == token && context.ControlMapper.ContainsKey(token))
                {
                    rowFrozenMinOffTime = context.ControlMapper[token] as DataGridViewRow;
                }
                else if ("FrozenOverrideTemp" == token && context.ControlMapper.ContainsKey(token))
                {
                    rowFrozenOverrideTemp = context.ControlMapper[token] as DataGridViewRow;
                }
                else if ("EcoMode" == token && context.ControlMapper.ContainsKey(token))
                {
                    rowEcoMode = context.ControlMapper[token] as DataGridViewRow;
                }
                else if ("HighSpeedPulldown" == token && context.ControlMapper.ContainsKey(token))
                {
                    rowHighSpeedPulldown = context.ControlMapper[token] as DataGridViewRow;
                    // The High Speed Pulldown row can belong to another grid, so its value column
                    // name is built from that row's grid name rather than the current one.
                    HighSpeedColumnName = rowHighSpeedPulldown.DataGridView.Name + columnValue;
                }
            }

            // Each enumeration pairs a display Value with an OperatingMode key; only the one whose
            // Value equals the selected text triggers any work.
            foreach (ISectionElementEnumeration enumeration in section.GetEnumerations())
            {
                // Display text is compared with ordinal string equality, so case or spacing
                // differences mean no branch runs and the remembered mode is left unchanged.
                if (selectedOperatingModeValue == enumeration.Value)
                {
                    // Choosing the mode that is already remembered sets the suppress flag, so the
                    // message and the preset or restore writes are skipped; the rows still get
                    // their locked or unlocked style.
                    if (strLastSelectedOpMode == enumeration.Key.ToString())
                    {
                        isOperatingModeSelectionMessageShow = true;
                    }

                    // Custom hands control back to the user: saved per-row values are put back and
                    // all six rows become editable.
                    if (enumeration.Key == global::Renritia.Common.PropertyHandlers.OperatingMode.Custom)
                    {
                        // The message and the restore run only when no suppression is active,
                        // either from reselecting the same mode or from
                        // OperationModeSelectionShow.
                        if (!isOperatingModeSelectionMessageShow)
                        {                            
                            // The message box is modal, so the restore below waits until the user
                            // closes it.
                            MessageBox.Show(MessageResource.ValidationForCustomisedMode, systemInformationMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            // Restoring is only for a switch from another mode; the saved fields
                            // are the values captured when EcoFuel or OptiCold replaced them.
                            if (strLastSelectedOpMode != enumeration.Key.ToString())
                            {
                                // The cell text is always the number, a space and the element's
                                // Unit, the same format the save path strips off with Replace and
                                // Trim.
                                DataGridViewCell cell = rowPerishMinOffTime.Cells[columnName];
                                // ElementMapper is indexed by row name; a name absent from it
                                // throws, so these five names and High Speed Pulldown must be
                                // present.
                                ISectionElement sect = context.ElementMapper["PerishMinOffTime"];
                                DataGridViewCheckBoxCell checkBoxCell = rowPerishMinOffTime.Cells[lockcolumnName] as DataGridViewCheckBoxCell;
                                // The lock is restored from the saved lock text only when a saved
                                // value exists; otherwise the box is cleared.
                                if (string.IsNullOrEmpty(strPerishOffTimeVal))
                                {
                                    checkBoxCell.Value = false;
                                }
                                else
                                {
                                    // Convert.ToBoolean parses the text stored by
                                    // checkBoxCell.Value.ToString(), i.e. "True" or "False"; other
                                    // text throws a FormatException.
                                    checkBoxCell.Value = Convert.ToBoolean(strPerishOffTimeLock);
                                }

                                if (!string.IsNullOrEmpty(strPerishOffTimeVal))
                                {
                                    // Example: a saved "25" is shown as "25", a space and
                                    // sect.Unit.
                                    cell.Value = strPerishOffTimeVal + " " + sect.Unit;
                                }
                                else
                                {
                                    // With nothing saved, the element's stored Value is shown
                                    // unconverted, unlike the temperature rows, which pass through
                                    // ConvertSingleByteTemp.
                                    cell.Value = sect.Value + " " + sect.Unit;
                                }

                                cell = rowPerishOverrideTemp.Cells[columnName];
                                sect = context.ElementMapper["PerishOverrideTemp"];
                                checkBoxCell = rowPerishOverrideTemp.Cells[lockcolumnName] as DataGridViewCheckBoxCell;

                                // Unlike the off-time row, this lock falls back to false only when
                                // the saved lock text itself is empty.
                                if (string.IsNullOrEmpty(strPerishOverrideTempLock))
                                {
                                    checkBoxCell.Value = false;
                                }
                                else
                                {
                                    checkBoxCell.Value = Convert.ToBoolean(strPerishOverrideTempLock);
                                }

                                if (!string.IsNullOrEmpty(strPerishOverrideTempVal))
                                {
                                    cell.Value = strPerishOverrideTempVal + " " + sect.Unit;
                                }
                                else
                                {
                                    // The stored value is copied first because
                                    // ConvertSingleByteTemp takes it by ref and the element's own
                                    // Value should not change.
                                    value = sect.Value;
                                    // The float result is what is displayed, so the text follows
                                    // ConvertSingleByteTemp's output rather than the raw stored
                                    // string.
                                    temp = ConvertSingleByteTemp(sect, ref value, false);
                                    cell.Value = temp.ToString() + " " + sect.Unit;
                                }

                                cell = rowFrozenMinOffTime.Cells[columnName];
                                sect = context.ElementMapper["FrozenMinOffTime"];
                                checkBoxCell = rowFrozenMinOffTime.Cells[lockcolumnName] as DataGridViewCheckBoxCell;

                                if (string.IsNullOrEmpty(strFrozenOffTimeLock))
                                {
                                    checkBoxCell.Value = false;
                                }
                                else
                                {
                                    checkBoxCell.Value = Convert.ToBoolean(strFrozenOffTimeLock);
                                }

                                if (!string.IsNullOrEmpty(strFrozenOffTimeVal))
                                {
                                    cell.Value = strFrozenOffTimeVal + " " + sect.Unit;
                                }
                                else
                                {
                                    cell.Value = sect.Value + " " + sect.Unit;
                                }

                                cell = rowFrozenOverrideTemp.Cells[columnName];
                                sect = context.ElementMapper["FrozenOverrideTemp"];
                                checkBoxCell = rowFrozenOverrideTemp.Cells[lockcolumnName] as DataGridViewCheckBoxCell;

                                if (string.IsNullOrEmpty(strFrozenOverrideTempLock))
                                {
                                    checkBoxCell.Value = false;
                                }
                                else
                                {
                                    checkBoxCell.Value = Convert.ToBoolean(strFrozenOverrideTempLock);
                                }

                                if (!string.IsNullOrEmpty(strFrozenOverrideTempVal))
                                {
                                    cell.Value = strFrozenOverrideTempVal + " " + sect.Unit;
                                }
                                else
                                {
                                    value = sect.Value;
                                    temp = ConvertSingleByteTemp(sect, ref value, false);
                                    cell.Value = temp.ToString() + " " + sect.Unit;
                                }

                                // Eco Mode is a combo, so its value is set by picking an item by
                                // index rather than writing text.
                                DataGridViewComboBoxCell comboBoxCell = rowEcoMode.Cells[columnName] as DataGridViewComboBoxCell;
                                sect = context.ElementMapper["EcoMode"];
                                checkBoxCell = rowEcoMode.Cells[lockcolumnName] as DataGridViewCheckBoxCell;

                                if (string.IsNullOrEmpty(strEcoModeLock))
                                {
                                    checkBoxCell.Value = false;
                                }
                                else
                                {
                                    checkBoxCell.Value = Convert.ToBoolean(strEcoModeLock);
                                }

                                if (string.IsNullOrEmpty(strEcoModeVal))
                                {
                                    // sect.Value must parse as an integer that is a valid item
                                    // index; text or an out-of-range number throws.
                                    comboBoxCell.Value = comboBoxCell.Items[int.Parse(sect.Value)];
                                }
                                else
                                {
                                    // The saved Eco Mode value is an index string ("0" or "1")
                                    // produced by the save path, not the item text.
                                    comboBoxCell.Value = comboBoxCell.Items[int.Parse(strEcoModeVal)];
                                }

                                // This combo is read from the High Speed Pulldown row's own grid
                                // column.
                                comboBoxCell = rowHighSpeedPulldown.Cells[HighSpeedColumnName] as DataGridViewComboBoxCell;
                                sect = context.ElementMapper["HighSpeedPulldown"];

                                // High Speed Pulldown is restored from the saved custom value when
                                // there is one; otherwise it goes back to the element's stored index.
                                if (string.IsNullOrEmpty(strHighSpeedVal))
                                {
                                    comboBoxCell.Value = comboBoxCell.Items[int.Parse(sect.Value)];
                                }
                                else
                                {
                                    // The saved text came from comboBoxCell.Value.ToString(), so
                                    // it is written back as is and has to match an item in the
                                    // combo.
                                    comboBoxCell.Value = strHighSpeedVal;
                                }
                            }                            
                        }
                        // Custom always unlocks the six rows, even when the message and restore
                        // were suppressed; true selects the editable colours in SetBackForeColor.
                        rowPerishMinOffTime.DefaultCellStyle = Utilities.SetBackForeColor(true);
                        rowPerishMinOffTime.ReadOnly = false;
                        rowPerishOverrideTemp.DefaultCellStyle = Utilities.SetBackForeColor(true);
                        rowPerishOverrideTemp.ReadOnly = false;
                        rowFrozenMinOffTime.DefaultCellStyle = Utilities.SetBackForeColor(true);
                        rowFrozenMinOffTime.ReadOnly = false;
                        rowFrozenOverrideTemp.DefaultCellStyle = Utilities.SetBackForeColor(true);
                        rowFrozenOverrideTemp.ReadOnly = false;
                        rowEcoMode.DefaultCellStyle = Utilities.SetBackForeColor(true);
                        rowEcoMode.ReadOnly = false;
                        rowHighSpeedPulldown.DefaultCellStyle = Utilities.SetBackForeColor(true);
                        rowHighSpeedPulldown.ReadOnly = false;
                    }

                    else if (enumeration.Key == global::Renritia.Common.PropertyHandlers.OperatingMode.EcoFuel)
                    {
                        // When not suppressed, the current values are saved and EcoFuel presets
                        // are written into the six rows.
                        if (!isOperatingModeSelectionMessageShow)
                        {
                            MessageBox.Show(MessageResource.ValidationForEcoFuelMode, systemInformationMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            DataGridViewCell cell = rowPerishMinOffTime.Cells[columnName];
                            ISectionElement sect = context.ElementMapper["PerishMinOffTime"];
                            DataGridViewCheckBoxCell checkBoxCell = rowPerishMinOffTime.Cells[lockcolumnName] as DataGridViewCheckBoxCell;
                            // Values are saved only when the remembered mode is the string "0",
                            // the form OperationModeSelectionShow stores from the element value;
                            // after a switch the remembered text is the key name, so a later
                            // switch leaves the saved fields as they are.
                            if (strLastSelectedOpMode == "0")
                            {
                                // Removing the unit and trimming turns text like "25 " plus Unit
                                // back into "25", the form the Custom path expects.
                                strPerishOffTimeVal = cell.Value.ToString().Replace(sect.Unit, "").Trim();
                                // The lock state is kept as the bool's string form, which
                                // Convert.ToBoolean reads back on restore.
                                strPerishOffTimeLock = checkBoxCell.Value.ToString();
                            }
                            // Preset rows are always shown as locked.
                            checkBoxCell.Value = true;
                            int returnValue = 30 ;
                            // The grid shows the preset, e.g. "30" followed by a space and Unit,
                            // while the element model is reset to its default on the next line.
                            cell.Value = returnValue.ToString() + " " + sect.Unit;
                            // Resetting the element keeps the model at its default, so the preset
                            // lives only in the grid cell.
                            sect.Value = sect.DefaultValue;

                            cell = rowPerishOverrideTemp.Cells[columnName];
                            sect = context.ElementMapper["PerishOverrideTemp"];
                            checkBoxCell = rowPerishOverrideTemp.Cells[lockcolumnName] as DataGridViewCheckBoxCell;
                            if (strLastSelectedOpMode == "0")
                            {
                                strPerishOverrideTempVal = cell.Value.ToString().Replace(sect.Unit, "").Trim();
                                strPerishOverrideTempLock = checkBoxCell.Value.ToString();
                            }
                            checkBoxCell.Value = true;
                            // Temperature presets are raw values that go through
                            // ConvertSingleByteTemp before display, just like stored element
                            // values.
                            value = "4";
                            temp = ConvertSingleByteTemp(sect, ref value, false);
                            cell.Value = temp.ToString() + " " + sect.Unit;
                            sect.Value = sect.DefaultValue;

                            cell = rowFrozenMinOffTime.Cells[columnName];
                            sect = context.ElementMapper["FrozenMinOffTime"];
                            checkBoxCell = rowFrozenMinOffTime.Cells[lockcolumnName] as DataGridViewCheckBoxCell;
                            if (strLastSelectedOpMode == "0")
                            {
                                strFrozenOffTimeVal = cell.Value.ToString().Replace(sect.Unit, "").Trim();
                                strFrozenOffTimeLock = checkBoxCell.Value.ToString();
                            }
                            checkBoxCell.Value = true;
                            returnValue = 45 ;
                            cell.Value = returnValue.ToString() + " " + sect.Unit;
                            sect.Value = sect.DefaultValue;

                            cell = rowFrozenOverrideTemp.Cells[columnName];
                            sect = context.ElementMapper["FrozenOverrideTemp"];
                            checkBoxCell = rowFrozenOverrideTemp.Cells[lockcolumnName] as DataGridViewCheckBoxCell;
                            if (strLastSelectedOpMode == "0")
                            {
                                strFrozenOverrideTempVal = cell.Value.ToString().Replace(sect.Unit, "").Trim();
                                strFrozenOverrideTempLock = checkBoxCell.Value.ToString();
                            }
                            checkBoxCell.Value = true;
                            value = "5";
                            temp = ConvertSingleByteTemp(sect, ref value, false);
                            cell.Value = temp.ToString() + " " + sect.Unit;
                            sect.Value = sect.DefaultValue;                            

                            DataGridViewComboBoxCell comboBoxCell = rowEcoMode.Cells[columnName] as DataGridViewComboBoxCell;
                            sect = context.ElementMapper["EcoMode"];
                            checkBoxCell = rowEcoMode.Cells[lockcolumnName] as DataGridViewCheckBoxCell;
                            if (strLastSelectedOpMode == "0")
                            {
                                // Eco Mode is saved as an index: item text "Yes" becomes "0" and
                                // any other text becomes "1", and the Custom path uses that index
                                // to pick the item.
                                if (comboBoxCell.Value.ToString() == "Yes")
                                {
                                    strEcoModeVal = "0";
                                }
                                else
                                {
                                    strEcoModeVal = "1";
                                }
                                strEcoModeLock = checkBoxCell.Value.ToString();
                            }
                            checkBoxCell.Value = true;
                            // EcoFuel selects the first Eco Mode item.
                            comboBoxCell.Value = comboBoxCell.Items[0];
                            sect.Value = sect.DefaultValue;

                            // High Speed Pulldown has no lock column, so only its value is saved
                            // and replaced.
                            comboBoxCell = rowHighSpeedPulldown.Cells[HighSpeedColumnName] as DataGridViewComboBoxCell;
sect = context.ElementMapper["HighSpeedPulldown"];
if (strLastSelectedOpMode == "0")
{
    // This value is read back in the restore path when Custom is chosen again.
    strHighSpeedVal = comboBoxCell.Value.ToString();
}
                            // EcoFuel selects the first High Speed Pulldown item.
                            comboBoxCell.Value = comboBoxCell.Items[0];
                            sect.Value = sect.DefaultValue;

                        }
                        else
                        {
                            (rowPerishMinOffTime.Cells[lockcolumnName] as DataGridViewCheckBoxCell).Value = true;
                            (rowPerishOverrideTemp.Cells[lockcolumnName] as DataGridViewCheckBoxCell).Value = true;
                            (rowFrozenMinOffTime.Cells[lockcolumnName] as DataGridViewCheckBoxCell).Value = true;
                            (rowFrozenOverrideTemp.Cells[lockcolumnName] as DataGridViewCheckBoxCell).Value = true;
                            (rowEcoMode.Cells[lockcolumnName] as DataGridViewCheckBoxCell).Value = true;                            
                        }

                        // Whatever the suppress state, EcoFuel leaves all six rows read-only with
                        // the non-editable colours from SetBackForeColor(false).
                        rowPerishMinOffTime.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        rowPerishMinOffTime.ReadOnly = true;
                        rowPerishOverrideTemp.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        rowPerishOverrideTemp.ReadOnly = true;
                        rowFrozenMinOffTime.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        rowFrozenMinOffTime.ReadOnly = true;
                        rowFrozenOverrideTemp.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        rowFrozenOverrideTemp.ReadOnly = true;
                        rowEcoMode.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        rowEcoMode.ReadOnly = true;
                        rowHighSpeedPulldown.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        rowHighSpeedPulldown.ReadOnly = true;
                    }

                    else if (enumeration.Key == global::Renritia.Common.PropertyHandlers.OperatingMode.OptiCold)
                    {
                        // OptiCold follows the same save-then-preset steps as EcoFuel, with its
                        // own preset numbers.
                        if (!isOperatingModeSelectionMessageShow)
                        {
                            // Modal message; presets are written after it is closed.
                            MessageBox.Show(MessageResource.ValidationForOptiColdMode, systemInformationMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            DataGridViewCell cell = rowPerishMinOffTime.Cells[columnName];
                            ISectionElement sect = context.ElementMapper["PerishMinOffTime"];
                            DataGridViewCheckBoxCell checkBoxCell = rowPerishMinOffTime.Cells[lockcolumnName] as DataGridViewCheckBoxCell;
                            // Same rule as EcoFuel: save only when the remembered mode text is
                            // "0".
                            if (strLastSelectedOpMode == "0")
                            {
                                strPerishOffTimeVal = cell.Value.ToString().Replace(sect.Unit, "").Trim();
                                strPerishOffTimeLock = checkBoxCell.Value.ToString();
                            }
                            checkBoxCell.Value = true;
                            // OptiCold's perishable off-time preset is 20, shown with the
                            // element's unit.
                            int returnValue = 20; 
                            cell.Value = returnValue.ToString() + " " + sect.Unit;
                            sect.Value = sect.DefaultValue;

                            cell = rowPerishOverrideTemp.Cells[columnName];
                            sect = context.ElementMapper["PerishOverrideTemp"];
                            checkBoxCell = rowPerishOverrideTemp.Cells[lockcolumnName] as DataGridViewCheckBoxCell;
                            if (strLastSelectedOpMode == "0")
                            {
                                strPerishOverrideTempVal = cell.Value.ToString().Replace(sect.Unit, "").Trim();
                                strPerishOverrideTempLock = checkBoxCell.Value.ToString();
                            }
                            checkBoxCell.Value = true;
                            // Raw temperature "3" is converted through ConvertSingleByteTemp
                            // before it is displayed.
                            value = "3";
                            temp = ConvertSingleByteTemp(sect, ref value, false);
                            cell.Value = temp.ToString() + " " + sect.Unit;
                            sect.Value = sect.DefaultValue;

                            cell = rowFrozenMinOffTime.Cells[columnName];
                            sect = context.ElementMapper["FrozenMinOffTime"];
                            checkBoxCell = rowFrozenMinOffTime.Cells[lockcolumnName] as DataGridViewCheckBoxCell;
                            if (strLastSelectedOpMode == "0")
                            {
                                strFrozenOffTimeVal = cell.Value.ToString().Replace(sect.Unit, "").Trim();
                                strFrozenOffTimeLock = checkBoxCell.Value.ToString();
                            }
                            checkBoxCell.Value = true;
                            // Frozen off-time preset is 30 here, against 45 under EcoFuel.
                            returnValue = 30; 
                            cell.Value = returnValue.ToString() + " " + sect.Unit;
                            sect.Value = sect.DefaultValue;

                            cell = rowFrozenOverrideTemp.Cells[columnName];
                            sect = context.ElementMapper["FrozenOverrideTemp"];
                            checkBoxCell = rowFrozenOverrideTemp.Cells[lockcolumnName] as DataGridViewCheckBoxCell;
                            if (strLastSelectedOpMode == "0")
                            {
                                strFrozenOverrideTempVal = cell.Value.ToString().Replace(sect.Unit, "").Trim();
                                strFrozenOverrideTempLock = checkBoxCell.Value.ToString();
                            }
                            checkBoxCell.Value = true;
                            // Raw frozen override temperature "4", converted the same way as the
                            // other temperature presets.
                            value = "4";
                            temp = ConvertSingleByteTemp(sect, ref value, false);
                            cell.Value = temp.ToString() + " " + sect.Unit;
                            sect.Value = sect.DefaultValue;

                            DataGridViewComboBoxCell comboBoxCell = rowEcoMode.Cells[columnName] as DataGridViewComboBoxCell;
sect = context.ElementMapper["EcoMode"];
checkBoxCell = rowEcoMode.Cells[lockcolumnName] as DataGridViewCheckBoxCell;
if (strLastSelectedOpMode == "0")
{
    if (comboBoxCell.Value.ToString() == "Yes")
    {
        strEcoModeVal = "0";
    }
    else
    {
        strEcoModeVal = "1";
    }
    strEcoModeLock = checkBoxCell.Value.ToString();
}
checkBoxCell.Value = true;
// Unlike EcoFuel, Eco Mode picks the item indexed by the element's current Value, read before the
// reset on the next line.
comboBoxCell.Value = comboBoxCell.Items[int.Parse(sect.Value)];
// The element goes back to its default after its old value has chosen the combo item.
sect.Value = sect.DefaultValue;

// The High Speed Pulldown combo comes from that row's own grid column.
comboBoxCell = rowHighSpeedPulldown.Cells[HighSpeedColumnName] as DataGridViewComboBoxCell;
sect = context.ElementMapper["HighSpeedPulldown"];
if (strLastSelectedOpMode == "0")
{
    strHighSpeedVal = comboBoxCell.Value.ToString();
}
// OptiCold selects the second High Speed Pulldown item, where EcoFuel selects the first.
comboBoxCell.Value = comboBoxCell.Items[1];
sect.Value = sect.DefaultValue;
                        }
                        else
                        {
                            (rowPerishMinOffTime.Cells[lockcolumnName] as DataGridViewCheckBoxCell).Value = true;
                            (rowPerishOverrideTemp.Cells[lockcolumnName] as DataGridViewCheckBoxCell).Value = true;
                            (rowFrozenMinOffTime.Cells[lockcolumnName] as DataGridViewCheckBoxCell).Value = true;
                            (rowFrozenOverrideTemp.Cells[lockcolumnName] as DataGridViewCheckBoxCell).Value = true;
                            (rowEcoMode.Cells[lockcolumnName] as DataGridViewCheckBoxCell).Value = true;                            
                        }

                        // OptiCold locks the same six rows as EcoFuel, whatever the suppress
                        // state.
                        rowPerishMinOffTime.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        rowPerishMinOffTime.ReadOnly = true;
                        rowPerishOverrideTemp.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        rowPerishOverrideTemp.ReadOnly = true;
                        rowFrozenMinOffTime.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        rowFrozenMinOffTime.ReadOnly = true;
                        rowFrozenOverrideTemp.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        rowFrozenOverrideTemp.ReadOnly = true;
                        rowEcoMode.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        rowEcoMode.ReadOnly = true;
                        rowHighSpeedPulldown.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        rowHighSpeedPulldown.ReadOnly = true;
                    }

                    // Remembers the key's name, so picking the same mode again sets the suppress
                    // flag, and the "0" save rule no longer matches.
                    strLastSelectedOpMode = enumeration.Key.ToString();
                }
            }
            // Refresh repaints styles and values that were set while the cell may still be in edit
            // mode.
            dataGridView.Refresh();
            // The flag is cleared on every call, so a suppression from OperationModeSelectionShow
            // or a reselection lasts for one run only.
            isOperatingModeSelectionMessageShow = false;
        }

        /// <summary>
        /// For Operating Mode Selection Message Show
        /// </summary>
        /// <param name="context"></param>
        public void OperationModeSelectionShow(Context context)
        {
            // Raising the flag makes the next ValidationForOperatingMode call skip its message and
            // value writes.
            isOperatingModeSelectionMessageShow = true;
            // The element's stored value becomes the remembered mode; a value of "0" is what
            // allows the EcoFuel and OptiCold branches to save the current values.
            strLastSelectedOpMode = context.Element.Value;
        }

        /// <summary>
        /// For ProductShield Econo DeltaT Value Change
        /// </summary>
        /// <param name="context"></param>
        public void ProductShieldEconoDeltaTValueChange(Context context)
        {
            // The edited row's grid gives the value column name, built as the grid name plus
            // "Value".
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView dataGridView = row.DataGridView;
            string strDeltaTValueColumn = "Value";
            string strColumnName = dataGridView.Name + strDeltaTValueColumn;
            string strDeltaTMinimum = row.Cells[strColumnName].Tag as string;

            ISectionElement element = context.Element;
            // The value cell is reached through the row that GetRow returns for the element's
            // name, and the row is assumed to use the custom text-box cell type.
            DataGridViewRow deltaTRow = (GetRow(dataGridView, element.Name));
            Renritia.ControlLibrary.CustomDataGridViewTextBoxCell deltaTValue = deltaTRow.Cells[strColumnName] as Renritia.ControlLibrary.CustomDataGridViewTextBoxCell;
            string SectionElementMinValue = context.Element.MinValue;
            string SectionElementMaxValue = context.Element.MaxValue;
            string SectionElementValue = context.Element.Value;
            // Min, max and stored value are all passed through ConvertTemp with true, so the range
            // check uses the same converted units as the displayed text.
            float valueMin = ConvertTemp(context.Element, ref SectionElementMinValue, true);
            float valueMax = ConvertTemp(context.Element, ref SectionElementMaxValue, true);
            float actualValue = ConvertTemp(context.Element, ref SectionElementValue, true);
            // The error is cleared first so a corrected entry drops an earlier message.
            deltaTValue.ErrorText = string.Empty;
            // "Off" in either the pending or the committed text skips all numeric checks.
            if (deltaTValue.EditedFormattedValue.ToString() != "Off"
                && deltaTValue.Value.ToString() != "Off")
            {
                float value;
                float increment;
                if (!string.IsNullOrEmpty(context.Element.Increment.ToString()))
                {
                    increment = context.Element.Increment;
                }
                else
                {
                    // 0.5 is the fallback step when the element gives none, matching the
                    // "increments of .5" message.
                    increment = 0.5f;
                }
                // The unit suffix is removed and the rest parsed with the shared culture; text
                // that does not parse gets no error.
                if (float.TryParse(deltaTValue.EditedFormattedValue.ToString().Replace(" " + context.Element.Unit, ""),
                    NumberStyles.Number, Utilities.culture, out value))
                {
                    // The increment is checked on the distance from the minimum by magnitude; for
                    // example, min 2 and entry 3.5 give 1.5, which isFloatIncrement tests against
                    // the step.
                    float floatValue = Math.Abs(value) - Math.Abs(valueMin);
                    // An out-of-range entry reports the converted bounds and unit through the
                    // MinMaxValue format string.
                    if (value < valueMin || value > valueMax)
                    {
                        deltaTValue.ErrorText = string.Format(MessageResource.MinMaxValue,
                            valueMin.ToString(), valueMax.ToString(), context.Element.Unit);
                    }
                    else if (floatValue != (valueMin) && !(isFloatIncrement(increment, floatValue)))
                    {
                        deltaTValue.ErrorText = MessageResource.ValidationForIncrementsOfPoint5ValueChange;
                    }
                }
            }
            // If the custom cell's Checked flag is set, its value is forced to "Off", which
            // happens after validation ran on the earlier text.
            if (deltaTValue.Checked)
            {
                deltaTValue.Value = "Off";
            }
            // StoredValue always gets the converted minimum as text, whatever was typed.
            deltaTValue.StoredValue = valueMin.ToString();
        }

        /// <summary>
        /// For ProductShield HighAir MaxTemp Value Change
        /// </summary>
        /// <param name="context"></param>
        public void ProductShieldHighAirMaxTempValueChange(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView dataGridView = row.DataGridView;
            string strMaxTempValueColumn = "Value";
            string strColumnName = dataGridView.Name + strMaxTempValueColumn;
            // The value cell is taken from the context row by column name and row index.
            DataGridViewCell maxTempValue = dataGridView[strColumnName, row.Index];
            maxTempValue.ErrorText = string.Empty;
            maxTempValue.ErrorText = string.Empty;
            if (maxTempValue.EditedFormattedValue.ToString() != "Off"
                    && maxTempValue.Value.ToString() != "Off")
            {
                string SectionElementMinValue = context.Element.MinValue;
                string SectionElementMaxValue = context.Element.MaxValue;
                // Here ConvertTemp is called with false, unlike the Delta-T handler, which passes
                // true.
                float valueMin = ConvertTemp(context.Element, ref SectionElementMinValue, false);                
                float valueMax = ConvertTemp(context.Element, ref SectionElementMaxValue, false);
                float value;
                float increment;
                if (!string.IsNullOrEmpty(context.Element.Increment.ToString()))
                {
                    increment = context.Element.Increment;
                }
                else
                {
                    increment = 0.5f;
                }
                if (float.TryParse(maxTempValue.EditedFormattedValue.ToString().Replace(" " + context.Element.Unit, ""),
                    NumberStyles.Number,Utilities.culture, out value))
                {
                    // For example, min 5 and entry 8 give offset 3; with step 0.5,
                    // isFloatIncrement decides whether 3 is a valid multiple.
                    float floatValue = Math.Abs(value) - Math.Abs(valueMin);
                    if (value < valueMin || value > valueMax)
                    {
                        maxTempValue.ErrorText = string.Format(MessageResource.MinMaxValue,
                            valueMin.ToString(), valueMax.ToString(), context.Element.Unit);
                    }
                    else if (floatValue != (valueMin) && !(isFloatIncrement(increment, floatValue)))
                    {
                        maxTempValue.ErrorText = MessageResource.ValidationForIncrementsOfPoint5ValueChange;
                    }

                    else
                    {
                        // The partner row is named by this element's ElementMap; it is compared
                        // only after the entry passes its own range and step checks.
                        string strMaxTempMinimum = context.Element.ElementMap;
                        DataGridViewRow maxTempRow = (GetRow(dataGridView, strMaxTempMinimum));

                        Renritia.ControlLibrary.CustomDataGridViewTextBoxCell minTempValue = maxTempRow.Cells[strColumnName] as Renritia.ControlLibrary.CustomDataGridViewTextBoxCell;
                        // A partner showing "Off" is not compared; otherwise its old error is
                        // cleared before the check.
                        if (minTempValue.EditedFormattedValue.ToString() != "Off")
                        {
                            minTempValue.ErrorText = string.Empty;
                            float floatValueMinTemp;
                            // The partner's text is parsed with this element's unit, so both rows
                            // must show the same unit suffix.
                            if (float.TryParse(minTempValue.EditedFormattedValue.ToString().Replace(" " + context.Element.Unit, ""),
                                NumberStyles.Number,Utilities.culture, out floatValueMinTemp))
                            {
                                // The maximum may not be below the partner's minimum; for example,
                                // max 3 and min 4 set the error on the edited cell only.
                                if (value < floatValueMinTemp)
                                {
                                    maxTempValue.ErrorText = string.Format(MessageResource.ProductShieldHighAirMinMaxMessageMax);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For ProductShield Econo MinTemp Value Change
        /// </summary>
        /// <param name="context"></param>
        public void ProductShieldEconoMinTempValueChange(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView dataGridView = row.DataGridView;
            // This handler builds its column name from the columnValue field instead of a literal.
            string strMinTempValueColumn = dataGridView.Name + columnValue;
            DataGridViewCell minTempValue = dataGridView[strMinTempValueColumn, row.Index];
            minTempValue.ErrorText = string.Empty;
            if (minTempValue.EditedFormattedValue.ToString() != "Off"
                    && minTempValue.Value.ToString() != "Off")
            {
                float value;
                float increment;
                if (!string.IsNullOrEmpty(context.Element.Increment.ToString()))
                {
                    increment = context.Element.Increment;
                }
                else
                {
                    increment = 0.5f;
                }

                // Unparseable text gets no error, the same as in the other handlers.
                if (float.TryParse(minTempValue.EditedFormattedValue.ToString().Replace(" " + context.Element.Unit, ""),
                        NumberStyles.Number, Utilities.culture, out value))
                {
                    string SectionElementMinValue = context.Element.MinValue;
                    string SectionElementMaxValue = context.Element.MaxValue;
                    float valueMin = ConvertTemp(context.Element, ref SectionElementMinValue, false);
                    float valueMax = ConvertTemp(context.Element, ref SectionElementMaxValue, false);                    
                    float floatValue = Math.Abs(value) - Math.Abs(valueMin);
                    if (value < valueMin || value > valueMax)
                    {
                        minTempValue.ErrorText = string.Format(MessageResource.MinMaxValue,
                            valueMin.ToString(), valueMax.ToString(), context.Element.Unit);
                    }
                    else if (floatValue != (valueMin) && !(isFloatIncrement(increment, floatValue)))
                    {
                        minTempValue.ErrorText = MessageResource.ValidationForIncrementsOfPoint5ValueChange;
                    }
                    else
                    {
                        // The "ProductShieldEcono" row's combo decides which cross-row rule
                        // applies; this throws if that row is missing.
                        DataGridViewComboBoxCell comboBoxCell = GetRow(dataGridView, "ProductShieldEcono").Cells[strMinTempValueColumn] as DataGridViewComboBoxCell;
                        // In "Go to Cont. Run" the minimum and maximum must be a set distance
                        // apart, in the unit shown.
                        if (comboBoxCell.EditedFormattedValue.ToString() == "Go to Cont. Run")
                        {
                            ISectionElement element = context.Element;
                            string strTempUnit = element.Unit;
                            string strMaxTempMinimum = element.ElementMap;
                            // The partner row is named by this element's ElementMap and can be
                            // either the min or the max row.
                            DataGridViewRow maxTempRow = (GetRow(dataGridView, strMaxTempMinimum));

                            Renritia.ControlLibrary.CustomDataGridViewTextBoxCell maxTempValue = maxTempRow.Cells[strMinTempValueColumn] as Renritia.ControlLibrary.CustomDataGridViewTextBoxCell;
                            // The partner's error is cleared, since the result is written only to
                            // the edited cell.
                            maxTempValue.ErrorText = string.Empty;
                            if (minTempValue.EditedFormattedValue.ToString() != "Off"
                                                                  && maxTempValue.Value.ToString() != "Off")
                            {
                                // When the partner is the min row, the edited row is the max, so
                                // the subtraction is ordered to give max minus min either way.
                                if (strMaxTempMinimum == "ProductShieldEconoMinTemp")
                                {
                                    // float.Parse throws if either text, once the unit is removed,
                                    // is not a number in the shared culture.
                                    floatValue = float.Parse(minTempValue.EditedFormattedValue.ToString().
                                        Replace(" " + strTempUnit, ""), Utilities.culture) - float.Parse(maxTempValue.Value.ToString().Replace(" " + strTempUnit, ""), Utilities.culture);
                                }
                                else
                                {
                                    floatValue = float.Parse(maxTempValue.EditedFormattedValue.ToString().
                                        Replace(" " + strTempUnit, ""), Utilities.culture) - float.Parse(minTempValue.EditedFormattedValue.ToString().Replace(" " + strTempUnit, ""), Utilities.culture);
                                }

                                // For example, in Fahrenheit with max 45 and min 38, the gap is 7,
                                // below 10, so the Fahrenheit message is set.
                                if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT && floatValue < 10)
                                {
                                    minTempValue.ErrorText = MessageResource.ProductShieldEconoMinTempValueChangeFarenheit;
                                }
                                else if (Members.TemperatureUnit == Enumerations.Temperature.CELSIUS && floatValue < 5.5)
                                {
                                    minTempValue.ErrorText = MessageResource.ProductShieldEconoMinTempValueChangeCelesius;
                                }
                            }
                        }
                        else if (comboBoxCell.EditedFormattedValue.ToString() == "Go to S/S")
                        {
                            ISectionElement element = context.Element;
                            string strTempUnit = element.Unit;
                            string strMaxTempMinimum = element.ElementMap;
                            DataGridViewRow maxTempRow = (GetRow(dataGridView, strMaxTempMinimum));
                            Renritia.ControlLibrary.CustomDataGridViewTextBoxCell maxTempValue = maxTempRow.Cells[strMinTempValueColumn] as Renritia.ControlLibrary.CustomDataGridViewTextBoxCell;
                            maxTempValue.ErrorText = string.Empty;
                            if (minTempValue.EditedFormattedValue.ToString() != "Off"
                                && maxTempValue.Value.ToString() != "Off")
                            {
                                float minTempFloat = 0;
                                float maxTempFloat = 0;
                                // The min and max roles swap with the partner's name, the same as
                                // in the Cont. Run branch.
                                if (strMaxTempMinimum == "ProductShieldEconoMinTemp")
                                {
                                    minTempFloat = float.Parse(maxTempValue.EditedFormattedValue.ToString().Replace(" " + strTempUnit, ""), Utilities.culture);
                                    maxTempFloat = float.Parse(minTempValue.EditedFormattedValue.ToString().Replace(" " + strTempUnit, ""), Utilities.culture);
                                }
                                else
                                {
                                    minTempFloat = float.Parse(minTempValue.EditedFormattedValue.ToString().Replace(" " + strTempUnit, ""), Utilities.culture);
                                    maxTempFloat = float.Parse(maxTempValue.EditedFormattedValue.ToString().Replace(" " + strTempUnit, ""), Utilities.culture);
                                }

                                // Equal values pass; only a minimum strictly above the maximum
                                // sets an error.
                                if (minTempFloat > maxTempFloat)
                                {
                                    // The message depends on whether the edited row is the max or
                                    // the min row, but it is always set on the edited cell.
                                    if (strMaxTempMinimum == "ProductShieldEconoMinTemp")
                                    {
                                        minTempValue.ErrorText = MessageResource.ProductShieldEconoMinMaxTempValueDifference;
                                    }
                                    else
                                    {
                                        minTempValue.ErrorText = MessageResource.ProductShieldEconoMinMaxTempValueDifferenceMin;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For ProductShield Econo On Save
        /// </summary> 
        /// <param name="context"></param>
        public void ProductShieldEconoOnSave(Context context)
        {
            // The grid is reached through the context row, as in the other handlers.
            DataGridView dataGridView = (context.Control as DataGridViewRow).DataGridView;
            string strValueColumn = "Value";
            string strColumnName = dataGridView.Name + strValueColumn;
            // Reads the name of the first grid column.
            string strValuesColumn = dataGridView.Columns[0].Name;
            // Only a grid with exactly four columns reads the first column's visibility, and that
            // value stays in a local.
            if (dataGridView.ColumnCount == 4)
            {
                bool colVisible = dataGridView.Columns[0].Visible;
            }
        }
    }
}
