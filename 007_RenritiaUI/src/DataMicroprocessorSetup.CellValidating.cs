/*
 * Validates and reformats what users type into the value column of the form's grids.
 * dgv_CellValidating maps the edited cell to its section element through the cell's ControlTag,
 * parses the text according to the element's Type, and checks it against MinValue and MaxValue
 * through ValidateInt32 or ValidateFloat when both bounds are set. After a successful parse it
 * stores the row and element in the shared uiContext and runs the OnValueChange function. Any
 * resulting error text leads to a warning and a rollback to mOriginalValue, while accepted text
 * becomes the new mOriginalValue. dgv_CellValidated runs after the edit is committed and appends
 * the element's unit to the displayed text when it is missing.
 */
#region NameSpaces

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;

using Renritia.ControlLibrary;

#endregion

namespace Renritia.UI
{
    public partial class DataMicroprocessorSetup : BaseForm
    {
        #region Validations events

        /// <summary>
        /// Runs before the grid commits an edit; setting e.Cancel keeps the user in the cell.
        /// Validation fills cell.ErrorText through the branches below, and the block at the end
        /// decides between cancelling with a rollback and accepting the value. Exceptions are
        /// passed to HandleException rather than escaping the grid event.
        /// </summary>
        private void dgv_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // While _isRefreshScreen is set, the handler returns before any parsing, error text or
            // change function runs.
            if (_isRefreshScreen)
            {
                return;
            }
            DataGridView dgv = sender as DataGridView;
            // The value column is the one whose name is the grid's Name followed by columnValue,
            // so one handler can serve several grids.
            string dgvValue = dgv.Name + columnValue;
            try
            {
                // Edits in other columns and in read-only rows are not checked at all.
                if ((dgv.Columns[e.ColumnIndex]) == (dgv.Columns[dgvValue]) && !dgv.Rows[e.RowIndex].ReadOnly)
                {
                    DataGridViewCell cell = (dgv.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                    // Clears the error from an earlier pass, so only errors found in this pass can
                    // trigger the cancel and rollback at the end.
                    cell.ErrorText = String.Empty;

                    if (cell is DataGridViewTextBoxCell)
                    {
                        // Cells without a ControlTag have no element to check against, and the
                        // method returns right away.
                        ControlTag tag = cell.Tag as ControlTag;
                        if (tag == null)
                            return;

                        // The tag's Name is the key into uiContext.ElementMapper, which yields the
                        // element holding Type, Unit, bounds and the stored Value.
                        ISectionElement element = uiContext.ElementMapper[tag.Name];
                        // EditedFormattedValue is the text in the editor, which has not yet been
                        // written to cell.Value.
                        string value = cell.EditedFormattedValue.ToString();
                        // Compares the raw edited text, with any unit suffix still attached,
                        // against the stored value. The flag is raised even if the text is
                        // rejected further on.
                        if (element.Value != value)
                            element.FieldValueChanged = true;
                        // Removes a trailing unit written with a leading space, so "12 psig" with
                        // unit "psig" becomes "12" before parsing.
                        if (element.Unit != null && value.Contains(" " + element.Unit) && value.Contains(element.Unit))
                        {
                            value = value.Replace(" " + element.Unit, "");
                        }

                        if (element != null)
                        {
                            // This is the only branch in this method that writes element.Value
                            // directly.
                            if (element.Type == "System.String")
                            {
                                // The byte limit is BitLength divided by 8 in integer division.
                                // For example, a BitLength of 64 allows 8 characters, and a
                                // BitLength of 60 allows only 7.
                                if (value.Length > element.BitLength / 8)
                                    cell.ErrorText = string.Format(MessageResource.InvalidStringLength, element.BitLength / 8);
                                else
                                    element.Value = value;
                            }
                            else if (string.IsNullOrEmpty(value))
                            {
                                // Outside the string type, empty input always fails here before
                                // any type branch is tried.
                                cell.ErrorText = MessageResource.InvalidInputFormat;
                            }
                            else if (element.Type == "System.Int32")
                            {
                                int intValue = 0;
                                float floatValue;
                                // The text is first accepted as any number, then rounded, so
                                // "12.6" can pass where a plain integer parse would fail.
                                if (float.TryParse(value, System.Globalization.NumberStyles.Number, Utilities.culture, out floatValue))
                                {
                                    //min max comparision need to be performed
                                    value = RoundOffDecimalValue(value);
                                    // Writes the rounded text back and refreshes the editor, so
                                    // the user sees the value that the range check actually uses.
                                    cell.Value = value;
                                    cell.DataGridView.RefreshEdit();

                                    // If the rounded text still does not parse as an integer,
                                    // neither the range check nor the change function runs, and no
                                    // error is set.
                                    if (int.TryParse(value, System.Globalization.NumberStyles.Number, Utilities.culture, out intValue))
                                    {
                                        // A range check needs both bounds; an element with only
                                        // one of them is not range-checked.
                                        if (!string.IsNullOrEmpty(element.MinValue) && !string.IsNullOrEmpty(element.MaxValue))
                                        {
                                            int min = int.Parse(element.MinValue);
                                            int max = int.Parse(element.MaxValue);
                                            ValidateInt32(cell, intValue, min, max, element.Unit);
                                        }
                                        // ExecuteFunction receives the whole uiContext, so Control
                                        // and Element must be set first. The same three steps
                                        // recur in every numeric branch below.
                                        uiContext.Control = dgv.Rows[e.RowIndex];
                                        uiContext.Element = element;
                                        Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                    }
                                }
                                else
                                {
                                    // Elements whose stored value is the NotApplicable text accept
                                    // non-numeric input without an error.
                                    if (element.Value != ControlResource.NotApplicable)
                                        cell.ErrorText = MessageResource.InvalidInputFormat;
                                }
                            }
                            else if (element.Type == DataTypes.Float_Temp_Special.ToString())
                            {
                                float floatValue;
                                if (float.TryParse(value, System.Globalization.NumberStyles.Number, Utilities.culture, out floatValue))
                                {
                                    //min max comparision need to be performed
                                    if (!string.IsNullOrEmpty(element.MinValue) && !string.IsNullOrEmpty(element.MaxValue))
                                    {
                                        float min = float.Parse(element.MinValue, Utilities.culture);
                                        float max = float.Parse(element.MaxValue, Utilities.culture);
                                        // Only the maximum is scaled by 6.894757 for this element
                                        // in kPa; the minimum stays as read. For example, a
                                        // MaxValue of 100 becomes 689.4757.
                                        if (element.Name == "SuctionPressure" && element.Unit == "kPa")
                                        {
                                            max = max * 6.894757f;
                                        }

                                        // Any error text written by ValidateFloat is what the
                                        // block at the end of the method reacts to.
                                        ValidateFloat(cell, floatValue, min, max, element.Unit);
                                    }
                                    {
                                        // This block runs whether or not bounds were present,
                                        // because the braces above it carry no condition.
                                        uiContext.Control = dgv.Rows[e.RowIndex];
                                        uiContext.Element = element;
                                        Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                    }
                                }
                                else
                                {
                                    // The rejected text is appended to the message. For example,
                                    // input "abc" produces InvalidInput followed by "(abc)".
                                    cell.ErrorText = MessageResource.InvalidInput + "(" + value + ")";
                                }
                            }
                            else if (element.Type == DataTypes.Float_Time.ToString() || element.Type == "Functional_Long")
                            {
                                // With the unit "Days", the text "OFF" is turned into "10" and
                                // then validated as that number.
                                if (element.Unit == "Days" && value == "OFF") value = "10";
                                int intValue = 0;
                                bool isValidTime = false;

                                // The unit is stripped again here because the earlier strip only
                                // ran when the text contained the unit.
                                value = value.Replace(" " + element.Unit, "");
                                // These four elements take a clock time instead of a plain number.
                                if (element.Name.Equals("CityPiekStart") || element.Name.Equals("CityPiekEnd") || element.Name.Equals("CityPiekStartHEV") || element.Name.Equals("CityPiekEndHEV"))
                                {
                                    // Removing colons and all ten digits leaves an empty string
                                    // only for text made of digits and colons. For example, "7:30"
                                    // passes, while "7a" leaves "a" and fails.
                                    string tempValue = value.Replace(":", "");
                                    for (int i = 0; i <= 9; i++)
                                    {
                                        tempValue = tempValue.Replace(i.ToString(), "");
                                    }

                                    if (string.IsNullOrEmpty(tempValue))
                                    {
                                        // A bare hour gets ":00" appended, so "7" becomes "7:00"
                                        // before it is converted to seconds.
                                        if (!value.Contains(":"))
                                        {
                                            value = value + ":00";
                                        }
                                        intValue = (int)Utilities.ConvertTimeToSeconds(value);
                                        isValidTime = true;
                                    }
                                    else
                                    {
                                        cell.ErrorText = MessageResource.InvalidInputFormat;
                                    }
                                }
                                // The short-circuit matters: when the time is already valid,
                                // int.TryParse is skipped and cannot overwrite intValue, the
                                // seconds, with 0 on text such as "7:00".
                                if (isValidTime || int.TryParse(value, out intValue))
                                {
                                    //min max comparision need to be performed
                                    if (!string.IsNullOrEmpty(element.MinValue) && !string.IsNullOrEmpty(element.MaxValue))
                                    {
                                        int min = int.Parse(element.MinValue);
                                        int max = int.Parse(element.MaxValue);
                                        ValidateInt32(cell, intValue, min, max, element.Unit);
                                    }
                                    uiContext.Control = dgv.Rows[e.RowIndex];
                                    uiContext.Element = element;
                                    Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                }
                                else
                                {
                                    // For the four time elements, the error was already set by the
                                    // check above, so their message is left in place.
                                    if (!element.Name.Equals("CityPiekStart") && !element.Name.Equals("CityPiekEnd") && !element.Name.Equals("CityPiekStartHEV") && !element.Name.Equals("CityPiekEndHEV"))
                                    {
                                        cell.ErrorText = MessageResource.InvalidInput + "(" + value + ")";
                                    }
                                }

                            }
                            else if (element.Type == DataTypes.Float.ToString() || element.Type == DataTypes.Double.ToString())
                            {
                                float floatValue;
                                // Float and Double elements are both parsed as float here, with
                                // the same culture and number style as the other branches.
                                if (float.TryParse(value, System.Globalization.NumberStyles.Number, Utilities.culture, out floatValue))
                                {
                                    //min max comparision need to be performed
                                    if (!string.IsNullOrEmpty(element.MinValue) && !string.IsNullOrEmpty(element.MaxValue))
                                    {
                                        float min = float.Parse(element.MinValue, Utilities.culture);
                                        float max = float.Parse(element.MaxValue, Utilities.culture);
                                        ValidateFloat(cell, floatValue, min, max, element.Unit);
                                    }
                                    uiContext.Control = dgv.Rows[e.RowIndex];
                                    uiContext.Element = element;
                                    Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                }
                                else
                                {
                                    // As in the integer branch, NotApplicable elements are exempt
                                    // from the format error.
                                    if (element.Value != ControlResource.NotApplicable)
                                        cell.ErrorText = MessageResource.InvalidInputFormat;
                                }
                            }
                            else if (element.Type == DataTypes.Int16.ToString())
                            {
                                int intValue = 0;
                                // A checked custom cell skips validation entirely, and no change
                                // function runs for it.
                                if (!(cell as CustomDataGridViewTextBoxCell).Checked)
                                {
                                    // Only the text before the first space is parsed. For example,
                                    // "45 psig" becomes "45", whatever the unit is.
                                    if (int.TryParse(value.Split(' ')[0], System.Globalization.NumberStyles.Number, Utilities.culture, out intValue))
                                    {
                                        //min max comparision need to be performed
                                        if (!string.IsNullOrEmpty(element.MinValue) && !string.IsNullOrEmpty(element.MaxValue))
                                        {
                                            int min = int.Parse(element.MinValue, Utilities.culture);
                                            int max = int.Parse(element.MaxValue, Utilities.culture);
                                            ValidateInt32(cell, intValue, min, max, element.Unit);
                                        }
                                        uiContext.Control = dgv.Rows[e.RowIndex];
                                        uiContext.Element = element;
                                        Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                    }
                                    else
                                    {
                                        if (element.Value != ControlResource.NotApplicable)
                                            cell.ErrorText = MessageResource.InvalidInputFormat;
                                    }
                                }
                            }
                            else if (element.Type == DataTypes.Float_Temp.ToString() || element.Type == DataTypes.Temp.ToString() || element.Type == DataTypes.System_Double.ToString())
                            {
                                float floatValue = 0;
                                if (!(cell as CustomDataGridViewTextBoxCell).Checked) // Skipped while the sensor is switched off
                                {
                                    // The same first-token parse as the branch above applies, but
                                    // it is read as a float.
                                    if (float.TryParse(value.Split(' ')[0], System.Globalization.NumberStyles.Number, Utilities.culture, out floatValue))
                                    {
                                        //min max comparision need to be performed
                                        if (!string.IsNullOrEmpty(element.MinValue) && !string.IsNullOrEmpty(element.MaxValue))
                                        {
                                            float min = float.Parse(element.MinValue, Utilities.culture);
                                            float max = float.Parse(element.MaxValue, Utilities.culture);
                                            if (element.Type == DataTypes.Float_Temp_Special.ToString())
                                            {
                                                string temp;
                                                temp = element.MinValue;
                                                ConvertTemperature(element, ref temp, false);
                                                min = float.Parse(temp, Utilities.culture);
                                                min = (float)Math.Round(min);
                                                temp = element.MaxValue;
                                                ConvertTemperature(element, ref temp, false);
                                                max = float.Parse(temp, Utilities.culture);
                                                max = (float)Math.Round(max);
                                            }
                                            ValidateFloat(cell, floatValue, min, max, element.Unit);
                                        }
                                        uiContext.Control = dgv.Rows[e.RowIndex];
                                        uiContext.Element = element;
                                        Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                    }
                                    else
                                    {
                                        if (element.Value != ControlResource.NotApplicable)
                                            cell.ErrorText = MessageResource.InvalidInputFormat;
                                    }
                                }
                            }

                            else if (element.Type == DataTypes.Time_1.ToString() || element.Type == DataTypes.Byte.ToString() || element.Type == DataTypes.Functional_Byte.ToString())
                            {
                                float floatValue = 0;
                                bool isValidTime = false;

                                // The unit is stripped before the time check and the numeric
                                // parse, exactly as in the Float_Time branch.
                                value = value.Replace(" " + element.Unit, "");
                                if (element.Name.Equals("CityPiekStart") || element.Name.Equals("CityPiekEnd") || element.Name.Equals("CityPiekStartHEV") || element.Name.Equals("CityPiekEndHEV"))
                                {
                                    string tempValue = value.Replace(":", "");
                                    for (int i = 0; i <= 9; i++)
                                    {
                                        tempValue = tempValue.Replace(i.ToString(), "");
                                    }

                                    if (string.IsNullOrEmpty(tempValue))
                                    {
                                        if (!value.Contains(":"))
                                        {
                                            value = value + ":00";
                                        }
                                        // The seconds are truncated to an int and then held as a
                                        // float, so they can go through ValidateFloat.
                                        floatValue = (int)Utilities.ConvertTimeToSeconds(value);
                                        isValidTime = true;
                                    }
                                    else
                                    {
                                        cell.ErrorText = MessageResource.InvalidInputFormat;
                                    }
                                }
                                // A valid time skips the float parse, which keeps the seconds
                                // computed above.
                                if (isValidTime || float.TryParse(value, System.Globalization.NumberStyles.Number, Utilities.culture, out floatValue))
                                {
                                    //min max comparision need to be performed
                                    if (!string.IsNullOrEmpty(element.MinValue) && !string.IsNullOrEmpty(element.MaxValue))
                                    {
                                        // The parsed bounds are replaced right away by the results
                                        // of ConvertTemperature applied to the MinValue and
                                        // MaxValue strings.
                                        float min = float.Parse(element.MinValue, Utilities.culture);
                                        float max = float.Parse(element.MaxValue, Utilities.culture);
                                        string temp;
                                        temp = element.MinValue;
                                        ConvertTemperature(element, ref temp, false);
                                        min = float.Parse(temp, Utilities.culture);
                                        min = (float)Math.Round(min);
                                        temp = element.MaxValue;
                                        ConvertTemperature(element, ref temp, false);
                                        max = float.Parse(temp, Utilities.culture);
                                        // Every element except ProductShieldFreshTemp gets a
                                        // whole-number maximum. For example, a converted 4.6
                                        // becomes 5, while ProductShieldFreshTemp keeps 4.6.
                                        if (String.Compare(element.Name, "ProductShieldFreshTemp") != 0)
                                            max = (float)Math.Round(max);
                                        ValidateFloat(cell, floatValue, min, max, element.Unit);
                                    }
                                    uiContext.Control = dgv.Rows[e.RowIndex];
                                    uiContext.Element = element;
                                    Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                }
                                else
                                {
                                    if (element.Value != ControlResource.NotApplicable)
                                        cell.ErrorText = MessageResource.InvalidInputFormat;
                                }

                            }
                            else if (cell is DataGridViewComboBoxCell)
                            {
                                if (cell.EditedFormattedValue == null)
                                    cell.ErrorText = MessageResource.InvalidInputFormat;
                            }
                        }

                        // An error cancels the edit only while bDoValidation is true. The flag is
                        // cleared below, so a later failing pass takes the reset branch in the
                        // else block.
                        if (!string.IsNullOrEmpty(cell.ErrorText) && bDoValidation == true)
                        {
                            // Cancelling keeps the grid from leaving the cell until the user
                            // corrects it or the value is restored.
                            e.Cancel = true;
                            // Format errors get the ValueReset note added; other messages, such as
                            // range errors, are shown as they are. Both paths then restore
                            // mOriginalValue.
                            if (cell.ErrorText == MessageResource.InvalidInputFormat)
                            {
                                MessageBox.Show(cell.ErrorText + "\n" + MessageResource.ValueReset, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                cell.Value = mOriginalValue;
                                cell.DataGridView.RefreshEdit();
                            }
                            else
                            {
                                MessageBox.Show(cell.ErrorText, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                cell.Value = mOriginalValue;
                                cell.DataGridView.RefreshEdit();
                            }
                            // The flag is cleared so that the cancelled edit is not blocked again
                            // on the next validation pass.
                            bDoValidation = false;
                            this.Focus();
                        }
                        else
                        {
                            // In the custom messages grid an empty cell resets the remembered
                            // value to null instead of calling ToString on it.
                            if (dgv.Name == "dgvCustomMessages" && cell.Value == null)
                            {
                                mOriginalValue = null;
                            }
                            else if (string.IsNullOrEmpty(cell.ErrorText))
                            {
                                // mOriginalValue holds the last accepted text and is the value
                                // every rollback in this method restores.
                                mOriginalValue = cell.Value.ToString();
                            }
                            else
                            {
                                // This path is reached when there is an error but bDoValidation is
                                // false. The value is reset without cancelling, the error is
                                // cleared, and the change function runs on the restored value.
                                MessageBox.Show(cell.ErrorText + "\n" + MessageResource.ValueReset, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                cell.Value = mOriginalValue;
                                cell.ErrorText = string.Empty;
                                cell.DataGridView.RefreshEdit();
                                Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                            }
                            // bSetTheOriginalValue is set on every path that does not cancel.
                            bSetTheOriginalValue = true;
                            this.Focus();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            // The trace runs after the try block, even when an exception was handled, but not
            // after the early returns.
            AuditHandler.Trace("Exit: dgv_CellValidating");
        }

        /// <summary>
        /// For updating the value of a cell after validation done.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // The same refresh guard as in dgv_CellValidating applies here.
            if (_isRefreshScreen)
            {
                return;
            }
            AuditHandler.Trace("Enter: dgv_CellValidated");
            DataGridView dgv = sender as DataGridView;
            string dgvValue = dgv.Name + columnValue;
            try
            {
                // The check is limited to the same value column as in dgv_CellValidating. The
                // repaint and focus steps further down run for that column even in read-only rows.
                if ((dgv.Columns[e.ColumnIndex]) == (dgv.Columns[dgvValue]))
                {
                    if (!dgv.Rows[e.RowIndex].ReadOnly)
                    {
                        DataGridViewCell cell = (dgv.Rows[e.RowIndex].Cells[e.ColumnIndex]);
                        if (cell is DataGridViewTextBoxCell)
                        {
                            ControlTag tag = cell.Tag as ControlTag;
                            if (tag == null)
                                return;

                            ISectionElement element = uiContext.ElementMapper[tag.Name];

                            // Custom cells use their own Checked and StoredValue state, so they
                            // are formatted differently from plain text cells.
                            if (cell is CustomDataGridViewTextBoxCell)
                            {
                                CustomDataGridViewTextBoxCell tempCustomCell = cell as CustomDataGridViewTextBoxCell;
                                // Formatting applies only when the cell is unchecked, the element
                                // has a unit, the text lacks the " unit" suffix, and the stored
                                // value is not "Off".
                                if (!tempCustomCell.Checked && element.Unit != null && !cell.EditedFormattedValue.ToString().Contains(" " + element.Unit) && tempCustomCell.StoredValue != "Off")
                                {
                                    // "OFF" in any letter case switches the cell to its checked
                                    // state instead of gaining a unit.
                                    if (cell.EditedFormattedValue.ToString().ToUpper().Equals("OFF"))
                                    {
                                        cell.Value = cell.EditedFormattedValue;
                                        tempCustomCell.Checked = true;
                                        tempCustomCell.ErrorText = string.Empty;
                                    }
                                    else
                                    {
                                        float fltValue;
                                        // The unit is stripped from the committed Value before
                                        // parsing. If the parse fails, fltValue stays 0.
                                        float.TryParse(((cell.Value.ToString()).Replace(" " + element.Unit, "")), System.Globalization.NumberStyles.Number, Utilities.culture, out fltValue);
                                        // The value is rounded to one decimal before the unit is
                                        // added. For example, "3.14" becomes "3.1" followed by a
                                        // space and the unit.
                                        fltValue = (float)Math.Round(fltValue, 1);
                                        cell.Value = fltValue.ToString() + " " + element.Unit;
                                    }
                                }
                            }
                            else if (element.Unit != null && !cell.EditedFormattedValue.ToString().Contains(" " + element.Unit) && cell.EditedFormattedValue.ToString() != "Off" && cell.EditedFormattedValue.ToString() != "OFF" && cell.EditedFormattedValue.ToString() != ControlResource.NotApplicable)
                            {
                                // Pressure units are normalised by parsing the number out of
                                // whatever pressure suffix the text carries.
                                if (element.Unit == "psig"
                                    || element.Unit == "bars"
                                    || element.Unit == "kPa")
                                {
                                    float fltValue;
                                    // Each strip is tried only while the parse result is still 0.
                                    // For example, "2.5 bars" with unit psig fails the first parse
                                    // and then gives 2.5 on the second try, ending as "2.5 psig"
                                    // with the number unchanged. A genuine 0 also runs through all
                                    // three tries.
                                    float.TryParse(cell.EditedFormattedValue.ToString().Replace(" psig", ""), System.Globalization.NumberStyles.Number, Utilities.culture, out fltValue);
                                    if (fltValue == 0)
                                        float.TryParse(cell.EditedFormattedValue.ToString().Replace(" bars", ""), System.Globalization.NumberStyles.Number, Utilities.culture, out fltValue);
                                    if (fltValue == 0)
                                        float.TryParse(cell.EditedFormattedValue.ToString().Replace(" kPa", ""), System.Globalization.NumberStyles.Number, Utilities.culture, out fltValue);
                                    cell.Value = fltValue.ToString() + " " + element.Unit;
                                }
                                else
                                {
                                    // Other units are simply appended. For example, "12" with unit
                                    // Days becomes "12 Days".
                                    cell.Value = cell.EditedFormattedValue?.ToString() + " " + element.Unit;
                                }
                            }
                        }
                    }
                    // Repaints the grid so that the text written to the cell above is shown.
                    dgv.Refresh();
                    // An edit ended in the grid (Return) gives the grid the focus while its
                    // editing control is still in it: under Mono the control goes first, the
                    // screen then hands the focus to its first control, the file name box, and the
                    // grid taking it back makes the box validate, reloading the file over the edit.
                    if (dgv.EditingControl != null && this.ActiveControl == dgv.EditingControl)
                    {
                        dgv.Focus();
                    }
                    this.Focus();
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            AuditHandler.Trace("Exit: dgv_CellValidated");
        }
        #endregion
    }
}
