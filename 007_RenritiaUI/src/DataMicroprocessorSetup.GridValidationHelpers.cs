/*
 * Validates the rows of a parameter grid against each element's type, unit and min/max metadata,
 * writes error text into failing cells and records the failing row indices per grid. The same
 * partial class also builds cell styles, sets parameter column headers, unpacks lockout bytes into
 * per-parameter bit values, registers the tab buttons and derives a sensor logging type ID from
 * the header configuration. Validation works through the shared uiContext: rows find their element
 * in uiContext.ElementMapper, and uiContext.Control and uiContext.Element are set just before each
 * OnValueChange hook so the hook sees the current row. Because ValidateDataGrid only adds a grid
 * to errorData when the grid is not already a key, the caller supplies the table and keeps the
 * first list stored for each grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Security;
using System.Windows.Forms;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.ControlLibrary;
using Renritia.Communication;
using Renritia.DataAccess;
using Renritia.DataLink;

namespace Renritia.UI
{
    public partial class DataMicroprocessorSetup : BaseForm
    {
        #region Helper Methods
        /// <summary>
        /// Walks every row and returns true only when no row index ended up in errorRows. Rows
        /// whose Tag is true, whose value cell is a text box and which are not read-only get full
        /// typed validation; the other rows only get a null check on visible combo box or text box
        /// cells. A row is recorded at most once, whichever check fails first.
        /// </summary>
        private bool ValidateDataGrid(DataGridView dataGridView, Hashtable errorData)
        {
            AuditHandler.Trace("Enter: ValidateDataGrid");
            // Column names are the grid's Name followed by a shared suffix field, so one suffix
            // addresses the matching column in every grid that uses this layout.
            string cid_UseForAllId = dataGridView.Name + columnUseForAllIntellisets;
            string cid_Parameter = dataGridView.Name + columnParameter;
            string cid_ValueCell = dataGridView.Name + columnValue;
            string cid_IncludeOnCardDefault = dataGridView.Name + columnIncludeOnCard;

            List<int> errorRows = new List<int>();
            // This flag is never reset inside the loop, so the CNF 27 check below only takes
            // effect for rows that come at or after a Main Setpoint row whose value contains a
            // minus sign. If the CNF 27 row comes first, IsCnf27ON is not touched.
            bool setpointMain = false;
            foreach (DataGridViewRow dataGridViewRow in dataGridView.Rows)
            {
                DataGridViewCell valueCell = dataGridViewRow.Cells[cid_ValueCell];
                DataGridViewCell paremeterCell = dataGridViewRow.Cells[cid_Parameter];

                // Parameter text is matched exactly, so any other wording or casing of Main
                // Setpoint does not set the flag.
                if (paremeterCell.Value != null && paremeterCell.Value.ToString() == "Main Setpoint")
                {
                    if (valueCell.Value != null && (valueCell.Value.ToString()).ToString().Contains("-"))
                        setpointMain = true;
                }
                if (setpointMain)
                {
                    if (paremeterCell.Value != null && paremeterCell.Value.ToString() == "CNF 27")
                    {
                        // IsCnf27ON is only ever set to true here and never cleared. A later pass
                        // through the grid cannot turn it off.
                        if (valueCell.Value != null && valueCell.Value.ToString() == "ON")
                            IsCnf27ON = true;
                    }
                }
                // Every row must carry a boxed bool in Tag, because the unboxing cast throws on
                // null or on any other type. The order of the checks keeps combo box cells and
                // read-only rows out of typed validation.
                if (((bool)dataGridViewRow.Tag) && (valueCell as DataGridViewTextBoxCell) != null && !dataGridViewRow.ReadOnly)
                {
                    #region Get ISectionElement

                    // The value cell's Tag must be a ControlTag, because its Name is the key into
                    // the element map. Cells whose key is missing from the map are not validated
                    // at all.
                    ControlTag tag = valueCell.Tag as ControlTag;
                    if (uiContext.ElementMapper.ContainsKey(tag.Name))
                    {
                        ISectionElement tmpElement = uiContext.ElementMapper[tag.Name];

                        if (tmpElement != null)
                        {
                            string elementValue = string.Empty;
                            // A string element may hold at most BitLength / 8 characters. For
                            // example, a BitLength of 64 allows 8 characters, and a 9-character
                            // entry gets the InvalidStringLength message with 8 as its argument.
                            // String elements skip both the empty check and the OnValueChange
                            // hook.
                            if (tmpElement.Type == "System.String")
                            {
                                if (valueCell.EditedFormattedValue.ToString().Length > (tmpElement.BitLength / 8))
                                {
                                    valueCell.ErrorText = string.Format(MessageResource.InvalidStringLength, tmpElement.BitLength / 8);

                                    if (!errorRows.Contains(valueCell.RowIndex))
                                        errorRows.Add(valueCell.RowIndex);
                                }
                            }
                            else
                            {
                                // Every non-string element must have some text. An empty entry is
                                // flagged and the rest of this row's checks are skipped.
                                if (string.IsNullOrEmpty(valueCell.EditedFormattedValue.ToString()))
                                {
                                    valueCell.ErrorText = MessageResource.InvalidInputFormat;

                                    if (!errorRows.Contains(valueCell.RowIndex))
                                        errorRows.Add(valueCell.RowIndex);
                                    continue;
                                }

                                if (tmpElement.Type == "System.Int32")
                                {
                                    int tmpValue = 0;
                                    string data = valueCell.EditedFormattedValue.ToString();
                                    // The unit is shown after a space in the cell, so " " plus the
                                    // unit is stripped before parsing. For example, "12 min" with
                                    // Unit "min" becomes "12".
                                    if (tmpElement.Unit != null)
                                        data = data.Replace(" " + tmpElement.Unit, "");
                                    // int.TryParse without a culture argument parses with the
                                    // current culture and integer style, so text such as "12.5"
                                    // fails here.
                                    if (int.TryParse(data, out tmpValue))
                                    {
                                        // The range is only checked when both MinValue and
                                        // MaxValue are present. ValidateInt32's return value is
                                        // not used here, because the error is found later through
                                        // the cell's ErrorText.
                                        if (!string.IsNullOrEmpty(tmpElement.MinValue) && !string.IsNullOrEmpty(tmpElement.MaxValue))
                                        {
                                            int minVal = int.Parse(tmpElement.MinValue);
                                            int maxVal = int.Parse(tmpElement.MaxValue);
                                            ValidateInt32(valueCell, tmpValue, minVal, maxVal, tmpElement.Unit);
                                        }
                                        // The hook reads the row and element from uiContext, so
                                        // both must be assigned before ExecuteFunction runs. The
                                        // hook may itself set ErrorText, which is why the row is
                                        // checked afterwards.
                                        uiContext.Control = dataGridViewRow;
                                        uiContext.Element = tmpElement;
                                        Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                        if (!string.IsNullOrEmpty(valueCell.ErrorText) && !errorRows.Contains(valueCell.RowIndex))
                                            errorRows.Add(valueCell.RowIndex);
                                    }
                                    else if (tmpElement.Value != ControlResource.NotApplicable)
                                    {
                                        valueCell.ErrorText = MessageResource.InvalidInputFormat;
                                        if (!errorRows.Contains(valueCell.RowIndex))
                                            errorRows.Add(valueCell.RowIndex);
                                    }
                                }
                                else if (tmpElement.Type == DataTypes.Float_Temp.ToString())
                                {
                                    float tmpValue = 0;
                                    string data = valueCell.EditedFormattedValue.ToString();
                                    if (tmpElement.Unit != null)
                                        data = data.Replace(" " + tmpElement.Unit, "");
                                    // Float temperature values are parsed with Utilities.culture
                                    // and NumberStyles.Number, so sign, decimal point and group
                                    // separators follow that culture and not the current one.
                                    if (float.TryParse(data, NumberStyles.Number, Utilities.culture, out tmpValue))
                                    {
                                        if (!string.IsNullOrEmpty(tmpElement.MinValue) && !string.IsNullOrEmpty(tmpElement.MaxValue))
                                        {
                                            float minVal = float.Parse(tmpElement.MinValue, Utilities.culture);
                                            float maxVal = float.Parse(tmpElement.MaxValue, Utilities.culture);

                                            // For this one element shown in kPa, only the maximum
                                            // is multiplied by 6.894757 and the minimum is left as
                                            // stored. For example, a stored maximum of 100 becomes
                                            // about 689.48.
                                            if (tmpElement.Name == "SuctionPressure" && tmpElement.Unit == "kPa")
                                            {
                                                maxVal *= (float)6.894757;
                                            }
                                            // In this branch ValidateFloat's true result (out of
                                            // range) adds the row directly. This type does not run
                                            // the OnValueChange hook.
                                            if (ValidateFloat(valueCell, tmpValue, minVal, maxVal, tmpElement.Unit))
                                            {
                                                if (!errorRows.Contains(valueCell.RowIndex))
                                                    errorRows.Add(valueCell.RowIndex);
                                            }
                                        }

                                    }
                                    else if (tmpElement.Value != ControlResource.NotApplicable)
                                    {
                                        valueCell.ErrorText = MessageResource.InvalidInputFormat;
                                        if (!errorRows.Contains(valueCell.RowIndex))
                                            errorRows.Add(valueCell.RowIndex);
                                    }

                                }
                                else if (tmpElement.Type == DataTypes.UInt16.ToString())
                                {
                                    int tmpValue = 0;
                                    string data = valueCell.EditedFormattedValue.ToString();
                                    bool isCityPiekStart = false;
                                    // The unit is stripped without a null check. When Unit is null
                                    // the pattern is a single space, so every space in the text is
                                    // removed.
                                    data = data.Replace(" " + tmpElement.Unit, "");

                                    // The four peak start and end elements accept clock text.
                                    // Removing every colon and digit leaves an empty string only
                                    // when the text consists of digits and colons alone.
                                    if (tmpElement.Name.Equals("CityPiekStart") || tmpElement.Name.Equals("CityPiekEnd") || tmpElement.Name.Equals("CityPiekStartHEV") || tmpElement.Name.Equals("CityPiekEndHEV"))
                                    {
                                        string regexConvert = data.Replace(":", "");
                                        for (int j = 0; j <= 9; j++)
                                        {
                                            regexConvert = regexConvert.Replace(j.ToString(), "");
                                        }
                                        if (string.IsNullOrEmpty(regexConvert))
                                        {
                                            // A bare number is treated as whole hours by appending
                                            // ":00", so "7" becomes "7:00" before
                                            // ConvertTimeToSeconds runs.
                                            if (!data.Contains(":"))
                                                data = data + ":00";
                                            tmpValue = (int)Utilities.ConvertTimeToSeconds(data);
                                            // Setting this flag makes the test below skip
                                            // int.TryParse, so tmpValue keeps the converted time
                                            // instead of being overwritten.
                                            isCityPiekStart = true;
                                        }

                                        else
                                            valueCell.ErrorText = MessageResource.InvalidInputFormat;
                                    }

                                    if (tmpElement.Unit != null)
                                    {
                                        data = data.Replace(" " + tmpElement.Unit, "");
                                        // A Days cell reading OFF is validated as 10 so that it
                                        // parses and goes through the range check like a number.
                                        if (tmpElement.Unit == "Days" && data == "OFF")
                                            data = "10";
                                    }

                                    if (isCityPiekStart || int.TryParse(data, out tmpValue))
                                    {
                                        if (!string.IsNullOrEmpty(tmpElement.MinValue) && !string.IsNullOrEmpty(tmpElement.MaxValue))
                                        {
                                            int minVal = int.Parse(tmpElement.MinValue);
                                            int maxVal = int.Parse(tmpElement.MaxValue);

                                            ValidateInt32(valueCell, tmpValue, minVal, maxVal, tmpElement.Unit);
                                        }
                                        uiContext.Control = dataGridViewRow;
                                        uiContext.Element = tmpElement;
                                        Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                        if (!string.IsNullOrEmpty(valueCell.ErrorText) && !errorRows.Contains(valueCell.RowIndex))
                                            errorRows.Add(valueCell.RowIndex);

                                    }
                                    else if (tmpElement.Value != ControlResource.NotApplicable)
                                    {
                                        valueCell.ErrorText = MessageResource.InvalidInputFormat;
                                        if (!errorRows.Contains(valueCell.RowIndex))
                                            errorRows.Add(valueCell.RowIndex);
                                    }
                                }
                                else if (tmpElement.Type == DataTypes.UInt8.ToString() || tmpElement.Type == DataTypes.Byte.ToString() ||
                                    tmpElement.Type == DataTypes.Int8.ToString() || tmpElement.Type == DataTypes.BitFields.ToString() ||
                                    tmpElement.Type == DataTypes.Int16.ToString())
                                {
                                    // These three restart elements are skipped entirely when their
                                    // stored value is not applicable, with no error and no hook.
                                    if ((tmpElement.Name == "PerishRestartTemp" || tmpElement.Name == "FrozenRestartTemp" || tmpElement.Name == "CompressorRestartOffset") && tmpElement.Value == ControlResource.NotApplicable)
                                        continue;

                                    // Byte, 8-bit, bit-field and Int16 types are all parsed as
                                    // float, so fractional input is accepted here and only the
                                    // range check can reject it.
                                    float tmpValue = 0;
                                    string data = valueCell.EditedFormattedValue.ToString();
                                    if (tmpElement.Unit != null)
                                        data = data.Replace(" " + tmpElement.Unit, "");
                                    bool isCityPiekStart = false;

                                    if (tmpElement.Name.Equals("CityPiekStart") || tmpElement.Name.Equals("CityPiekEnd") || tmpElement.Name.Equals("CityPiekStartHEV") || tmpElement.Name.Equals("CityPiekEndHEV"))
                                    {
                                        data = data.Replace(" " + tmpElement.Unit, "");
                                        string regexConvert = data.Replace(":", "");
                                        for (int j = 0; j <= 9; j++)
                                        {
                                            regexConvert = regexConvert.Replace(j.ToString(), "");
                                        }

                                        if (string.IsNullOrEmpty(regexConvert))
                                        {
                                            if (!data.Contains(":"))
                                                data = data + ":00";
                                            // The converted time is truncated to an int before it
                                            // is stored in the float.
                                            tmpValue = (int)Utilities.ConvertTimeToSeconds(data);
                                            isCityPiekStart = true;
                                        }

                                        else
                                            valueCell.ErrorText = MessageResource.InvalidInputFormat;
                                    }

                                    if (isCityPiekStart || float.TryParse(data, NumberStyles.Number, Utilities.culture, out tmpValue))
                                    {
                                        if (!string.IsNullOrEmpty(tmpElement.MinValue) && !string.IsNullOrEmpty(tmpElement.MaxValue))
                                        {
                                            float minVal = float.Parse(tmpElement.MinValue, Utilities.culture);
                                            float maxVal = float.Parse(tmpElement.MaxValue, Utilities.culture);

                                            // For Fahrenheit display, the stored bounds are passed
                                            // through ConvertTemperature and then rounded to whole
                                            // numbers before the comparison. Math.Round rounds
                                            // midpoints to even, so a bound of 35.5 becomes 36 and
                                            // 36.5 also becomes 36.
                                            if (tmpElement.Unit == "°F")
                                            {
                                                string minValStr = minVal.ToString();
                                                string maxValStr = maxVal.ToString();
                                                minVal = ConvertTemperature(tmpElement, ref minValStr, false);
                                                maxVal = ConvertTemperature(tmpElement, ref maxValStr, false);
                                                minVal = (float)Math.Round(Convert.ToDouble(minVal, Utilities.culture));
                                                maxVal = (float)Math.Round(Convert.ToDouble(maxVal, Utilities.culture));
                                            }
                                            ValidateFloat(valueCell, tmpValue, minVal, maxVal, tmpElement.Unit);
                                        }
                                        uiContext.Control = dataGridViewRow;
                                        uiContext.Element = tmpElement;
                                        Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                        if (!string.IsNullOrEmpty(valueCell.ErrorText) && !errorRows.Contains(valueCell.RowIndex))
                                            errorRows.Add(valueCell.RowIndex);
                                    }
                                    else if (tmpElement.Value != ControlResource.NotApplicable)
                                    {
                                        valueCell.ErrorText = MessageResource.InvalidInputFormat;
                                        if (!errorRows.Contains(valueCell.RowIndex))
                                            errorRows.Add(valueCell.RowIndex);
                                    }
                                }

                                // This is a separate if, not part of the chain above. No earlier
                                // branch matches Int16_Off, so at most one typed branch still runs
                                // for a row.
                                if (tmpElement.Type == DataTypes.Int16_Off.ToString()) //Int16_Off
                                {
                                    int tmpValue = 0;
                                    // The literal text "Off" is a valid setting and skips parsing,
                                    // the range check and the hook.
                                    if (valueCell.EditedFormattedValue.ToString() != "Off")
                                    {
                                        string data = valueCell.EditedFormattedValue.ToString();
                                        if (tmpElement.Unit != null)
                                            data = data.Replace(" " + tmpElement.Unit, "");

                                        // With NumberStyles.Number an int still parses from "5.0"
                                        // but fails on "5.5", because the fractional digits must
                                        // be zero.
                                        if (int.TryParse(data, NumberStyles.Number, Utilities.culture,
                                                         out tmpValue))
                                        {
                                            if (!string.IsNullOrEmpty(tmpElement.MinValue) &&
                                                !string.IsNullOrEmpty(tmpElement.MaxValue))
                                            {
                                                int minVal = int.Parse(tmpElement.MinValue, Utilities.culture);
                                                int maxVal = int.Parse(tmpElement.MaxValue, Utilities.culture);
                                                ValidateInt32(valueCell, tmpValue, minVal, maxVal,
                                                              tmpElement.Unit);
                                            }
                                            uiContext.Control = dataGridViewRow;
                                            uiContext.Element = tmpElement;
                                            Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                            if (!string.IsNullOrEmpty(valueCell.ErrorText) && !errorRows.Contains(valueCell.RowIndex))
                                                errorRows.Add(valueCell.RowIndex);

                                        }
                                        else if (tmpElement.Value != ControlResource.NotApplicable)
                                        {
                                            valueCell.ErrorText = MessageResource.InvalidInputFormat;
                                            if (!errorRows.Contains(valueCell.RowIndex))
                                                errorRows.Add(valueCell.RowIndex);
                                        }

                                    }
                                }
                                else if (tmpElement.Type == DataTypes.Float_Off.ToString() || tmpElement.Type == DataTypes.Float_Temp_Special.ToString()) //Float_Off
                                {
                                    float tmpValue = 0;
                                    if (valueCell.EditedFormattedValue.ToString() != "Off")
                                    {
                                        string data = valueCell.EditedFormattedValue.ToString();
                                        if (tmpElement.Unit != null)
                                            data = data.Replace(" " + tmpElement.Unit, "");

                                        if (float.TryParse(data, NumberStyles.Number, Utilities.culture,
                                                           out tmpValue))
                                        {
                                            if (!string.IsNullOrEmpty(tmpElement.MinValue) &&
                                                !string.IsNullOrEmpty(tmpElement.MaxValue))
                                            {
                                                float minVal = float.Parse(tmpElement.MinValue, Utilities.culture);
                                                float maxVal = float.Parse(tmpElement.MaxValue, Utilities.culture);

                                                // This literal equals the enum name of
                                                // DataTypes.Float_Temp_Special, so it matches the
                                                // same elements the branch condition selected by
                                                // that type.
                                                if (tmpElement.Type == "Float_Temp_Special")
                                                {
                                                    string minValStr = minVal.ToString();
                                                    string maxValStr = maxVal.ToString();
                                                    minVal = ConvertTemperature(tmpElement, ref minValStr, false);
                                                    maxVal = ConvertTemperature(tmpElement, ref maxValStr, false);
                                                    minVal = (float)Math.Round(Convert.ToDouble(minVal, Utilities.culture));
                                                    maxVal = (float)Math.Round(Convert.ToDouble(maxVal, Utilities.culture));
                                                }
                                                ValidateFloat(valueCell, tmpValue, minVal, maxVal, tmpElement.Unit);
                                            }
                                            uiContext.Control = dataGridViewRow;
                                            uiContext.Element = tmpElement;
                                            Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                            if (!string.IsNullOrEmpty(valueCell.ErrorText) && !errorRows.Contains(valueCell.RowIndex))
                                                errorRows.Add(valueCell.RowIndex);
                                        }
                                        else if (tmpElement.Value != ControlResource.NotApplicable)
                                        {
                                            valueCell.ErrorText = MessageResource.InvalidInputFormat;
                                            if (!errorRows.Contains(valueCell.RowIndex))
                                                errorRows.Add(valueCell.RowIndex);
                                        }
                                    }
                                }
                                else if (tmpElement.Type == DataTypes.Float_SetBlank.ToString())
                                {
                                    float tmpValue = 0;
                                    // The localized "Set to Setpoint" text is an accepted value
                                    // and skips validation. The comparison uses the
                                    // current-language text, so the untranslated phrase would be
                                    // parsed as a number and fail.
                                    if (valueCell.EditedFormattedValue.ToString() != LanguageElementResource.GetOtherLanguageText("Set to Setpoint"))
                                    {
                                        string data = valueCell.EditedFormattedValue.ToString();
                                        if (tmpElement.Unit != null)
                                            data = data.Replace(" " + tmpElement.Unit, "");

                                        if (float.TryParse(data, NumberStyles.Number, Utilities.culture,
                                                           out tmpValue))
                                        {
                                            if (!string.IsNullOrEmpty(tmpElement.MinValue) &&
                                                !string.IsNullOrEmpty(tmpElement.MaxValue))
                                            {
                                                float minVal = float.Parse(tmpElement.MinValue, Utilities.culture);
                                                float maxVal = float.Parse(tmpElement.MaxValue, Utilities.culture);
                                                ValidateFloat(valueCell, tmpValue, minVal, maxVal,
                                                              tmpElement.Unit);
                                            }
                                            uiContext.Control = dataGridViewRow;
                                            uiContext.Element = tmpElement;
                                            Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                            if (!string.IsNullOrEmpty(valueCell.ErrorText) && !errorRows.Contains(valueCell.RowIndex))
                                                errorRows.Add(valueCell.RowIndex);
                                        }
                                        else if (tmpElement.Value != ControlResource.NotApplicable)
                                        {
                                            valueCell.ErrorText = MessageResource.InvalidInputFormat;
                                            if (!errorRows.Contains(valueCell.RowIndex))
                                                errorRows.Add(valueCell.RowIndex);
                                        }

                                    }


                                }

                            }
                        }
                    }
                    #endregion
                }
                else if ((valueCell as DataGridViewComboBoxCell) != null)
                {
                    // Hidden cells are never flagged. A visible cell with no edited value gets
                    // InvalidInputFormat.
                    if (valueCell.Visible)
                    {
                        if (valueCell.EditedFormattedValue == null)
                        {
                            valueCell.ErrorText = MessageResource.InvalidInputFormat;

                            if (!errorRows.Contains(valueCell.RowIndex))
                                errorRows.Add(valueCell.RowIndex);
                            continue;
                        }
                    }
                }
                else if ((valueCell as DataGridViewTextBoxCell) != null)
                {
                    if (valueCell.Visible)
                    {
                        if (valueCell.EditedFormattedValue == null)
                        {
                            valueCell.ErrorText = MessageResource.InvalidInputFormat;

                            if (!errorRows.Contains(valueCell.RowIndex))
                                errorRows.Add(valueCell.RowIndex);
                            continue;
                        }
                    }
                }
            }

            // errorData maps each grid to its list of bad row indices. If the grid is already a
            // key, the list stored earlier is kept and this call's list is not stored.
            if (!errorData.Contains(dataGridView))
                errorData.Add(dataGridView, errorRows);
            AuditHandler.Trace("Exit: ValidateDataGrid");
            return errorRows.Count <= 0;
        }

        /// <summary>
        /// Returns true when the value is outside minVal..maxVal inclusive, and sets the cell's
        /// error text. False means the value is in range and ErrorText is left untouched.
        /// </summary>
        private bool ValidateInt32(DataGridViewCell cell, int value, int minVal, int maxVal, string unit)
        {
            AuditHandler.Trace("Enter: ValidateInt32");
            bool retValue = false;
            string colour = string.Empty;
            if (value < minVal || value > maxVal)
            {
                // Cells[1] of the owning row is read as the parameter name. For the four low speed
                // parameters the message shows a minimum of 1 and adds the note about 0. For
                // example, a range of 0 to 30 with a value of 45 reports 1 to 30.
                if (cell.OwningRow.Cells[1].Value != null)
                {
                    if (cell.OwningRow.Cells[1].Value.ToString() == "Low Speed Startup: Start-Stop" || cell.OwningRow.Cells[1].Value.ToString() == "Low Speed Startup: Continuous" || cell.OwningRow.Cells[1].Value.ToString() == "Low Speed Delay S/S" || cell.OwningRow.Cells[1].Value.ToString() == "Low Speed Delay Cont")
                    {
                        minVal = 1;
                        cell.ErrorText = string.Format(MessageResource.MinMaxValue, minVal, maxVal, unit) + "\n(Value 0 sets the parameter to Off)";
                        // This early return skips the exit trace.
                        return true;
                    }
                }
                cell.ErrorText = string.Format(MessageResource.MinMaxValue, minVal, maxVal, unit);
                retValue = true;
            }
            AuditHandler.Trace("Exit: ValidateInt32");
            return retValue;
        }

        /// <summary>
        /// Same inclusive range test as ValidateInt32 but for floats, with no special-case rows.
        /// True means out of range, and the cell then carries the min, max and unit message.
        /// </summary>
        private bool ValidateFloat(DataGridViewCell cell, float value, float minVal, float maxVal, string unit)
        {
            AuditHandler.Trace("Enter: ValidateFloat");
            bool retValue = false;
            string colour = string.Empty;
            if (value < minVal || value > maxVal)
            {
                cell.ErrorText = string.Format(MessageResource.MinMaxValue, minVal, maxVal, unit);
                retValue = true;
            }
            AuditHandler.Trace("Exit: ValidateFloat");
            return retValue;
        }

        /// <summary>
        /// An empty or null intellisetLoaded counts as standard. Otherwise it must equal the name
        /// returned by SettingsManager.Setup.GetStandardIntelliset.
        /// </summary>
        private bool IsStdIntellisetLoaded()
        {
            AuditHandler.Trace("Enter: IsStdIntellisetLoaded");
            bool retValue = string.IsNullOrEmpty(intellisetLoaded) ? true :
                intellisetLoaded == SettingsManager.Setup.GetStandardIntelliset();
            AuditHandler.Trace("Exit: IsStdIntellisetLoaded");
            return retValue;
        }

        /// <summary>
        /// Returns a new style on each call. With setColor false the text is black. With setColor
        /// true it is red by default, or gray, green or brown for those enum values. The background
        /// is always light gray.
        /// </summary>
        private DataGridViewCellStyle SetForeColor(bool setColor, EnumForeColor color)
        {
            AuditHandler.Trace("Enter: SetForeColor");
            DataGridViewCellStyle tmpStyle = new DataGridViewCellStyle();
            tmpStyle.ForeColor = setColor ? Color.Red : Color.Black;
            if (color == EnumForeColor.LightGray)
                tmpStyle.ForeColor = setColor ? Color.Gray : Color.Black;
            else if (color == EnumForeColor.Green)
                tmpStyle.ForeColor = setColor ? Color.Green : Color.Black;
            else if (color == EnumForeColor.Brown)
                tmpStyle.ForeColor = setColor ? Color.Brown : Color.Black;
            tmpStyle.BackColor = Color.LightGray;
            AuditHandler.Trace("Exit: SetForeColor");
            return tmpStyle;
        }

        /// <summary>
        /// Returns a new style with a white background when setWhite is true and a light gray one
        /// otherwise. The fore color is left at its default.
        /// </summary>
        private DataGridViewCellStyle SetBackColor(bool setWhite)
        {
            AuditHandler.Trace("Enter: SetBackColor");
            DataGridViewCellStyle tmpStyle = new DataGridViewCellStyle();
            tmpStyle.BackColor = setWhite ? Color.White : Color.LightGray;
            AuditHandler.Trace("Exit: SetBackColor");
            return tmpStyle;
        }

        /// <summary>
        /// Renames the parameter column to Events for ControllerSettings sections and to Sensors
        /// for SensorSettings sections, except on the events and intervals grid. Headers for other
        /// sections are left as they are.
        /// </summary>
        private void ChangeParameterColoumnHeaderText(DataGridView dataGridView, ISection section)
        {
            string cid_Parameter = dataGridView.Name + columnParameter;
            if ((dataGridView.Name != "dgvEventsAndIntervals") && (section.Name == SectionName.ControllerSettings.ToString()))
            {
                dataGridView.Columns[cid_Parameter].HeaderText = "Events";
            }

            if ((dataGridView.Name != "dgvEventsAndIntervals") && (section.Name == SectionName.SensorSettings.ToString()))
            {
                dataGridView.Columns[cid_Parameter].HeaderText = "Sensors";
            }
        }

        /// <summary>
        /// For each element named Lockout1 to Lockout9, looks up the bit layout by the element's
        /// Abbrevation and the active controller's file. Each mapped parameter then receives its
        /// single bit from that lockout byte. ParameterNames and BitOffsets are read by the same
        /// index, so BitOffsets must be at least as long. Names missing from the element map are
        /// skipped.
        /// </summary>
        private void LoadFunctionLockoutBits(ISection section)
        {
            ISectionElement[] sectionElements = section.GetSectionElements();

            if (sectionElements != null)
            {
                foreach (ISectionElement element in sectionElements)
                {
                    switch (element.Name)
                    {
                        case "Lockout1":
                        case "Lockout2":
                        case "Lockout3":
                        case "Lockout4":
                        case "Lockout5":
                        case "Lockout6":
                        case "Lockout7":
                        case "Lockout8":
                        case "Lockout9":
                            RenritiaLockoutBitFormat tmpFormat = RenritiaLockoutBitMappingsReader.GetLockoutBitFormat(element.Abbrevation, ControllerAdapter.ActiveController.FileName);
                            for (int i = 0; i < tmpFormat.ParameterNames.Length; i++)
                            {
                                if (uiContext.ElementMapper.ContainsKey(tmpFormat.ParameterNames[i]))
                                {
                                    ISectionElement childelement = uiContext.ElementMapper[tmpFormat.ParameterNames[i]];
                                    ReadBitValue(element, childelement, tmpFormat.BitOffsets[i], 1);
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The parent value must parse as a byte from 0 to 255, and the child is set to "1" or "0".
        /// BitArray index 0 is the least significant bit, so offset 0 addresses the most
        /// significant bit. For example, the value "32" with offset 2 reads index 5, which is set,
        /// so the child becomes "1". A null parent value leaves the child unchanged.
        /// </summary>
        private void ReadBitValue(ISectionElement element, ISectionElement childelement, int bitOffset, int bitLength)
        {
            byte[] data = new byte[1];
            if (element.Value != null)
            {
                data[0] = byte.Parse(element.Value);
                BitArray ba = new BitArray(data);
                //reverse the Byte (Ex: 0010 => 0100), because the bit array will swap the byte
                if (ba[7 - bitOffset] == true)
                    childelement.Value = "1";
                else
                    childelement.Value = "0";
            }
        }

        /// <summary>
        /// Registers the tab buttons under their control Name. The reset maintenance hour meters
        /// button is only added in Backwards setup mode, and the functional other settings button
        /// is always added last.
        /// </summary>
        private void LoadTabStringButtonsToDic()
        {
            this.tabStringButtons.Add(tsbSetPointAndRangeLock.Name, this.tsbSetPointAndRangeLock);
            this.tabStringButtons.Add(tsbStartStopSetting.Name, this.tsbStartStopSetting);
            this.tabStringButtons.Add(tsbIntellisetAndProductShieldSettings.Name, this.tsbIntellisetAndProductShieldSettings);
            this.tabStringButtons.Add(tsbEngineSettings.Name, this.tsbEngineSettings);
            this.tabStringButtons.Add(tsbAlarmSettings.Name, this.tsbAlarmSettings);
            this.tabStringButtons.Add(tsbOtherSettings.Name, this.tsbOtherSettings);
            this.tabStringButtons.Add(tsbRailSettings.Name, this.tsbRailSettings);
            this.tabStringButtons.Add(tsbMeters.Name, this.tsbMeters);
            this.tabStringButtons.Add(tsbRemoteSensorsAndSwitches.Name, this.tsbRemoteSensorsAndSwitches);
            this.tabStringButtons.Add(tsbAutoFreshAirSettings.Name, this.tsbAutoFreshAirSettings);
            this.tabStringButtons.Add(tsbACPowerSettings.Name, this.tsbACPowerSettings);
            this.tabStringButtons.Add(tsbCapacitySettings.Name, this.tsbCapacitySettings);
            this.tabStringButtons.Add(tsbSensorCalibrationOffsets.Name, this.tsbSensorCalibrationOffsets);
            this.tabStringButtons.Add(tsbEconomySettings.Name, this.tsbEconomySettings);
            this.tabStringButtons.Add(tsbTemperatureControlSettings.Name, this.tsbTemperatureControlSettings);
            this.tabStringButtons.Add(tsbStartStopSettingsFunctional.Name, this.tsbStartStopSettingsFunctional);
            this.tabStringButtons.Add(tsbOverrides.Name, this.tsbOverrides);
            this.tabStringButtons.Add(tsbViewingPreferences.Name, this.tsbViewingPreferences);

            if (SetupModes == EnumSetupModes.Backwards)
                this.tabStringButtons.Add(tsbResetMaintenanceHourMeters.Name, this.tsbResetMaintenanceHourMeters);

            this.tabStringButtons.Add(tsbFunctionalOtherSettings.Name, this.tsbFunctionalOtherSettings);

        }

        /// <summary>
        /// Derives a logging type ID for a sensor element and writes it to the element's Value.
        /// Abbreviations above 161 are treated as local sensors, and all others are looked up among
        /// the network sensor slots in DLHeader.
        /// </summary>
        private void GetLoggingStatus(ISectionElement SensorElement)
        {
            // Network config code n maps to the abbreviation at position n - 1, so codes 1 to 15
            // are covered. Codes 12 to 15 repeat abbreviations that already appear at codes 3, 4,
            // 8 and 9.
            int[] networkNums = { 151, 152, 153, 154, 155, 156, 157, 158, 159, 160, 161, 153, 154, 158, 159 };
            if (SensorElement != null)
            {
                int logEnabled, typeID, networkNum;

                int nAbbrevation = int.Parse(SensorElement.Abbrevation);
                int nTable = SensorElement.Table;
                char localSensorLoggingType = Convert.ToChar(DLHeader.localSensorLoggingType);
                // For a local sensor, Table is both the bit index into the logging mask and the
                // index into localSensorConfig. For example, Table 2 tests mask 4.
                if (nAbbrevation > 161)
                {
                    Char mask = (char)(1 << nTable);
                    logEnabled = ((int)localSensorLoggingType & (int)mask) != 0 ? 1 : 0;

                    // Config codes 1 and 3 give 4 when logging is enabled and 3 otherwise. Codes 2
                    // and 4 give 2 or 1, codes 5, 6 and 9 always give 1, and code 0 or any other
                    // code gives 0.
                    switch (Convert.ToInt32(DLHeader.localSensorConfig[nTable]))
                    {
                        case 0:
                            typeID = 0;
                            break;
                        case 1:
                        case 3:
                            if (logEnabled == 1)
                                typeID = 4;
                            else
                                typeID = 3;
                            break;
                        case 2:
                        case 4:
                            if (logEnabled == 1)
                                typeID = 2;
                            else
                                typeID = 1;
                            break;
                        case 9:
                            typeID = 1;
                            break;
                        case 6:
                            typeID = 1;
                            break;
                        case 5:
                            typeID = 1;
                            break;
                        default:
                            typeID = 0;
                            break;
                    }

                }
                else
                {
                    bool canLogging = false;
                    int nNetworkAbbrevation = -1;

                    // All 8 network slots are scanned without stopping at the first match, so when
                    // several slots map to the same abbreviation the last matching slot sets the
                    // table and the code.
                    for (int i = 0; i < 8; i++)
                    {
                        networkNum = DLHeader.networkSensorConfig[i];
                        int newabbrevation = 0;

                        if (networkNum > 0)
                        {
                            newabbrevation = networkNums[networkNum - 1];
                        }

                        if (newabbrevation == nAbbrevation)
                        {
                            canLogging = true;
                            nTable = i;
                            nNetworkAbbrevation = networkNum;
                        }

                    }
                    // A sensor that no network slot maps to gets type 0.
                    if (!canLogging)
                    {
                        typeID = 0;
                    }
                    else
                    {
                        Char mask = (char)(1 << nTable);
                        logEnabled = ((int)DLHeader.networkSensorLoggingType & (int)mask) != 0 ? 1 : 0;

                        // Network codes 1 to 11 give 2 when logging is enabled and 1 otherwise.
                        // Codes 12 and above give 4 or 3. For example, code 13 maps to
                        // abbreviation 154, and since 12 is not below 11 the result is 4 or 3.
                        if ((nNetworkAbbrevation - 1) < 11)
                        {
                            if (logEnabled == 1)
                                typeID = 2;
                            else
                                typeID = 1;
                        }
                        else
                        {
                            if (logEnabled == 1)
                                typeID = 4;
                            else
                                typeID = 3;
                        }
                    }

                }
                SensorElement.Value = typeID.ToString();
            }
        }

        #endregion
    }
}
