/*
 * Validates and formats temperature setpoint and pressure values held in DataGridView rows. Each
 * handler receives a Context whose Control is the edited DataGridViewRow and whose Element is the
 * row's SectionElement metadata. It finds the value cell by joining the grid's Name with a column
 * suffix and strips the " unit" suffix before parsing with Utilities.culture. It then either
 * writes a converted, rounded display string back into the cell or sets the cell's ErrorText.
 * Temperatures go through ConvertTemperatureValue and the increment-rounding helpers, and
 * pressures follow Members.PressureUnit. The convert-for-display handler shares halfList, oneList
 * and zeroList, which it refills on every call.
 */
using Renritia.Common.Resources;
using Renritia.ControlLibrary;
using System;
using System.Collections.Generic;
using System.Globalization;
using static Renritia.Common.Enumerations;
using System.Diagnostics;
using System.Windows.Forms;
using System.Linq;
using System.Resources;

namespace Renritia.Common
{
    /// <summary>
    /// This class includes the behaviour of the controls on change of their input
    /// i.e. on control changes.
    /// </summary>
    public sealed partial class PropertyHandlers
    {
        #region Event Handlers

        /// <summary>
        /// This method validates the Product Shield High AirMinMaxTempValueChange description.
        /// </summary>
        public void ProductShieldHighAirMinMaxTempValueChange_Debug(Context context)
        {
            // Control must be the edited DataGridViewRow; only its grid is used here, and the
            // target cell is then found by element name through GetRow.
            DataGridView dgv = (context.Control as DataGridViewRow).DataGridView;
            // Value cells are named by prefixing the grid's Name to the suffix held in the shared
            // columnValue member, so every lookup below depends on that naming.
            string columnValueName = dgv.Name + columnValue;
            ISectionElement element = context.Element;
            CustomDataGridViewTextBoxCell customTextBox = GetRow(dgv, element.Name).Cells[columnValueName] as CustomDataGridViewTextBoxCell;
            string minValue = context.Element.MinValue;
            string maxValue = context.Element.MaxValue;
            SectionElement section = context.Element as SectionElement;
            // The bounds are converted by ConvertTemperatureValue with its flag set to true, so
            // they can be compared with the displayed number; only local copies are passed by ref,
            // so the element's own MinValue and MaxValue strings are left as they are.
            float minValueRange = ConvertTemperatureValue(section, ref minValue, true);
            float maxValueRange = ConvertTemperatureValue(section, ref maxValue, true);

            // Clearing first means a value that has become valid loses the previous error, and
            // each return below leaves at most one message.
            customTextBox.ErrorText = string.Empty;
            // Validation is skipped when either the text being edited or the committed Value reads
            // "Off", so an Off cell never shows an error.
            if (customTextBox.EditedFormattedValue.ToString() != "Off" && customTextBox.Value.ToString() != "Off")
            {
                float textBoxValue;
                float increment;
                if (!string.IsNullOrEmpty(context.Element.Increment.ToString()))
                {
                    increment = context.Element.Increment;
                }
                else
                {
                    increment = 0.5f;
                }
                // Strips the " unit" suffix before parsing, e.g. "4.5 °C" becomes "4.5"; if
                // parsing still fails, no error is set and no cross-check runs.
                if (float.TryParse(customTextBox.EditedFormattedValue.ToString().Replace(" " + context.Element.Unit, ""),
                                                                            NumberStyles.Number, Utilities.culture, out textBoxValue))
                {
                    //Below line mitigates the IO Panel behavior due to incremental value for Fahrenheit temperature unit
                    float floatIncrement = Math.Abs(textBoxValue) - Math.Abs(minValueRange);

                    //Product Shield Set Point should be within ProductShieldhighAir Min and ProductShieldHighAir Max
                    if (textBoxValue < minValueRange || textBoxValue > maxValueRange)
                    {
                        // Returns early so the partner-row comparison is only reached by values
                        // already inside the converted range.
                        customTextBox.ErrorText = string.Format(MessageResource.MinMaxValue, minValueRange, maxValueRange, context.Element.Unit);
                        return;
                    }
                    else if (floatIncrement != minValueRange && !isFloatIncrement(increment, floatIncrement))
                    {
                        // Reached when the offset |entry| − |min| (an entry of 12.5 with a min of
                        // -10 gives 2.5) differs from the minimum and isFloatIncrement rejects it
                        // for the element's increment.
                        customTextBox.ErrorText = MessageResource.ValidationForIncrementsOfPoint5ValueChange;
                        return;
                    }
                    // Only values that passed both the range and increment checks are compared
                    // against the paired min/max row.
                    ProductShieldHighAirTempValueChange(context, dgv, customTextBox, columnValueName, textBoxValue);
                }
            }
        }

        /// <summary>
        /// This method validates the Product Shield High Air Temp Value change description.
        /// </summary>
        /// <param name="context">provides the StringNameModifier, control value and control name to the method</param>
        /// <param name="dgv">Provides the DataGridView control</param>
        /// <param name="customTextBox">provides the datagridview cell for the Product Shield High Air ComboBox</param>
        /// <param name="columnValueName">Provides the the column name in DataGridView</param>
        /// <param name="value">provides the Value of the datagridview cell</param>
        public void ProductShieldHighAirTempValueChange(Context context, DataGridView dgv, CustomDataGridViewTextBoxCell customTextBox, string columnValueName, float value)
        {

            // ElementMap holds the name of the partner row, so a max row is checked against its
            // min row and the reverse.
            string elementName = context.Element.ElementMap;
            // The partner cell is in the same grid and column, and is found by name through
            // GetRow.
            CustomDataGridViewTextBoxCell maxValue = GetRow(dgv, elementName).Cells[columnValueName] as CustomDataGridViewTextBoxCell;
            // When the partner reads "Off" there is nothing to compare against, so no ordering
            // error can arise.
            if (maxValue.EditedFormattedValue.ToString() != "Off")
            {
                // Only the partner's error is cleared here; the current cell's error was already
                // reset by the caller.
                maxValue.ErrorText = string.Empty;
                float minHighAirTemp;

                if (float.TryParse(maxValue.EditedFormattedValue.ToString().Replace(" " + context.Element.Unit, ""),
                                                                            NumberStyles.Number, Utilities.culture, out minHighAirTemp))
                {
                    // A row named "ProductShieldHighAirMaxTemp" must not be below its partner; any
                    // other row is treated as the minimum and must not exceed it. For example, a
                    // max of 20 against a partner of 25 fails.
                    if (context.Element.Name == "ProductShieldHighAirMaxTemp")
                    {
                        if (value < minHighAirTemp)
                        {
                            // The error is placed on the cell being edited, not on the partner
                            // cell.
                            customTextBox.ErrorText = string.Format(MessageResource.ProductShieldHighAirMinMaxMessage);
                            return;
                        }
                    }
                    else
                    {
                        if (value > minHighAirTemp)
                        {
                            // Same message as the max case, again shown on the edited cell.
                            customTextBox.ErrorText = string.Format(MessageResource.ProductShieldHighAirMinMaxMessage);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method convertos the Product Shield Delta Value description.
        /// </summary>
        /// <param name="context">provides the StringNameModifier, control value and control name to the method</param>
        public void ConvertProductShieldDeltaValue_Debug(Context context)
        {
            // Here the row comes straight from Control, with no GetRow lookup by name.
            DataGridViewRow dgv = context.Control as DataGridViewRow;
            string columnValueName = dgv.DataGridView.Name + columnValue;
            DataGridViewCell customTextBox = dgv.Cells[columnValueName];
            SectionElement section = context.Element as SectionElement;
            // A null stored value leaves the cell and the element's Unit untouched.
            if (section.Value == null)
            {
                return;
            }

            // Unit follows the global temperature setting and is set before the Off check, so it
            // is refreshed even for Off values.
            section.Unit = (Members.TemperatureUnit == Temperature.FAHRENHEIT) ? "°F" : "°C";
            // The raw stored value is tested before any conversion, so the Off markers are matched
            // in their stored form.
            if (IsOff(section.Value))
            {
                customTextBox.Value = "Off";
                return;
            }
            string elementValue = section.Value;
            // The converted text is written into elementValue through the ref parameter, and the
            // numeric return value is discarded.
            ConvertTemperatureValue(section, ref elementValue, false);
            float RoundedValue = float.Parse(elementValue, Utilities.culture);
            // Snaps the converted number to the element's increment. With a 0.5 increment, 35.6
            // becomes 35.5.
            RoundedValue = RoundUpToIncrement(section, RoundedValue);
            elementValue = RoundedValue.ToString();
            // The display text is the rounded number followed by a space and the unit, e.g. "35.5
            // °F".
            customTextBox.Value = elementValue + " " + context.Element.Unit;
        }

        /// <summary>
        /// This method check the if the element value is off or not.
        /// </summary>
        /// <param name="elementValue"> Provides the values of the section Element</param>
        private bool IsOff(string elementValue)
        {
            // An unparsable string leaves 0, which is not one of the marker values, so it reads as
            // not Off.
            double elemValue = 0;
            double.TryParse(elementValue, NumberStyles.Number, Utilities.culture, out elemValue);
            // Uses exact double equality against three literal values: "1.50" parses to 1.5 and
            // matches, while "1.49" does not.
            if (elemValue == 48.9 || elemValue == 1.5 || elemValue == 0.5)
            {
                return true;
            }
            return false;
        }

        #region Econo or High Air Delta value change
        /// <summary>
        /// This method validates the Econo or High Air delta T value against its range and increment.
        /// </summary>
        /// <param name="context">provides the StringNameModifier, control value and control name to the method</param>
        public void PorductShieldEconoORHighAirDeltaTValueChange(Context context)
        {
            // Control is the event's row, but the cell that is validated is looked up again by
            // element name through GetRow.
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView dgv = row.DataGridView;
            string setpointValue = string.Empty;
            if (!string.IsNullOrEmpty(columnValue))
            {
                setpointValue = columnValue;
            }
            string columnValueName = dgv.Name + columnValue;
            string stringValue = row.Cells[columnValueName].Tag as string;
            ISectionElement element = context.Element;
            SectionElement elements = context.Element as SectionElement;
            DataGridViewRow dgvRow = GetRow(dgv, element.Name);
            // customTextBox and textBox below refer to the same cell, so errors written through
            // either land on one cell.
            CustomDataGridViewTextBoxCell customTextBox = dgvRow.Cells[columnValueName] as CustomDataGridViewTextBoxCell;
            DataGridViewCell textBox = dgvRow.Cells[columnValueName];
            string minConvertedValue = context.Element.MinValue;
            string maxConvertedValue = context.Element.MaxValue;
            // Here the bounds are converted with the flag set to false and then snapped to the
            // increment in the next lines, so the bounds sit on the same grid as the displayed
            // values.
            float minValueRange = ConvertTemperatureValue(elements, ref minConvertedValue, false);
            float maxvalueRange = ConvertTemperatureValue(elements, ref maxConvertedValue, false);
            // Example with a 0.5 increment: a converted min of 35.6 truncates to 35 with decimals
            // 0.6, which falls in the 0.3–0.8 band and becomes 35.5.
            minValueRange = RoundUpToIncrement(elements, minValueRange);
            maxvalueRange = RoundUpToIncrement(elements, maxvalueRange);
            float incrementvalueRange = 0;
            // If the increment text does not parse, incrementvalueRange stays 0 and neither
            // increment branch below runs.
            float.TryParse(context.Element.Increment.ToString(), NumberStyles.Number, Utilities.culture, out incrementvalueRange);
            textBox.ErrorText = string.Empty;
            // Off cells skip all numeric checks but still reach the Checked handling and the
            // StoredValue write below.
            if (textBox.EditedFormattedValue.ToString() != "Off" && textBox.Value.ToString() != "Off")
            {
                float convertedElementValue;
                // A failed parse leaves 0, which is then range-checked like an entered 0.
                float.TryParse(textBox.EditedFormattedValue.ToString().Replace(" " + context.Element.Unit, ""), NumberStyles.Number, Utilities.culture, out convertedElementValue);
                // The range message is shown with the rounded bounds, so it matches the values the
                // user sees.
                if (convertedElementValue < minValueRange || convertedElementValue > maxvalueRange)
                {
                    textBox.ErrorText = string.Format(MessageResource.MinMaxValue, minValueRange, maxvalueRange, context.Element.Unit);
                }
                else
                {
                    // With a 0.5 increment, any value other than the minimum must pass
                    // isFloatIncrement(0.5f, value).
                    if (incrementvalueRange == 0.5 || incrementvalueRange == 0.5f)
                    {

                        //Below line is added for double checking purpose
                        if (convertedElementValue != minValueRange && !isFloatIncrement(0.5f, convertedElementValue))
                        {
                            customTextBox.ErrorText = MessageResource.ValidationForIncrementsOfPoint5ValueChange;
                        }
                    }
                    if (incrementvalueRange == 0.1 || incrementvalueRange == 0.1f)
                    {
                        if (convertedElementValue != minValueRange && !isFloatIncrement(0.1f, convertedElementValue))
                        {
                            customTextBox.ErrorText = String.Empty;
                        }
                    }
                }
            }
            //Off setting si not working as we expected that's why added.
            if (customTextBox.Checked)
            {
                // A checked cell is forced to read "Off" after validation, whatever number was
                // typed.
                customTextBox.Value = "Off";
            }
            // StoredValue receives the rounded minimum bound as text, whatever was entered.
            customTextBox.StoredValue = minValueRange.ToString();
        }
        #endregion

        #region Round the given number to a specified increment
        /// <summary>
        /// This method rounds the given value to nearest 0.5 (or) 1.0
        /// </summary>
        /// <param name="element">properties of the element</param>
        /// <param name="value">value to be rounded</param>
        public float RoundUpToIncrement(SectionElement element, float value)
        {
            float result = 0;
            // The increment is round-tripped through its string form and compared with 0.5; every
            // other increment takes the RoundFloatToIncrement path.
            if (float.Parse(element.Increment.ToString()) == 0.5)
            {
                // Truncate goes toward zero, so the fractional part has the sign of the value. For
                // example, -2.6 gives -2 and -0.6, which is below 0.3, so the result is -2.
                double valueRounded2Int = Math.Truncate(value);
                double valueDecimals = value - valueRounded2Int;
                // Positive examples: 4.2 gives 4.0, 4.5 gives 4.5, 4.75 gives 4.5 and 4.9 gives
                // 5.0.
                if (valueDecimals < 0.3)
                {
                    valueDecimals = 0.0;
                }
                else if (valueDecimals < 0.8)
                {
                    valueDecimals = 0.5;
                }
                else
                {
                    valueDecimals = 1.0;
                }
                result =(float) valueRounded2Int + (float) valueDecimals;
                return result;
            }

            // Any increment other than 0.5 is handed to RoundFloatToIncrement unchanged.
            result=RoundFloatToIncrement(element.Increment, value);
            return result;

        }
        #endregion
        #region Supply Air Limit and DeltaT change
        /// <summary>
        /// Converts the stored value for display. Only elements with a 0.5 increment are
        /// re-rounded; otherwise the converted string is shown as ConvertTemperatureValue produced
        /// it.
        /// </summary>
        public void ConvertSupplyAirLimitSSTemp(Context context)
        {
            SectionElement element = context.Element as SectionElement;
            DataGridViewRow row = context.Control as DataGridViewRow;
            string dgvColumnName = row.DataGridView.Name + columnValue;
            DataGridViewCell cellValue = row.Cells[dgvColumnName];
            string elementValue = element.Value as string;
            // The ref parameter replaces elementValue with the converted text, and the numeric
            // result is kept for the optional rounding.
            float convertedValue = ConvertTemperatureValue(element, ref elementValue, false);//Convert Supply air limit singleSpeed/Single Stage
            // 0.5 is exactly representable, so this equality test matches an increment stored as
            // 0.5.
            if (element.Increment == 0.5)
            {
                convertedValue = RoundFloatToIncrementDelta(element.Increment, convertedValue);
                // After snapping to the increment, the value is rounded to one decimal so that the
                // text holds no float residue such as 35.4999.
                convertedValue = (float)Math.Round(convertedValue, 1);
                elementValue = convertedValue.ToString();
            }
            // Unlike other display handlers, no unit suffix is appended here.
            cellValue.Value = elementValue;
        }
        //HAT Min TimeOffsetDiesel
        public void ConvertHADieselOffsetTemp(Context context)
        {
            SectionElement element = context.Element as SectionElement;
            DataGridViewRow row = context.Control as DataGridViewRow;
            string dgvColumnName = row.DataGridView.Name + columnValue;
            DataGridViewCell cellValue = row.Cells[dgvColumnName];
            string elementValue = element.Value as string;
            // Unlike the supply air limit conversion, this one calls ConvertTemperatureValue with
            // its flag set to true.
            float convertedValue = ConvertTemperatureValue(element, ref elementValue, true);
            // Re-rounding happens only when the increment is exactly 1; other increments show the
            // converted string as is.
            if (element.Increment == 1)
            {
                convertedValue = RoundFloatToIncrementDelta(element.Increment, convertedValue);
                convertedValue = (float)Math.Round(convertedValue, 1);
                elementValue = convertedValue.ToString();
            }
            // The cell receives the bare number text without a unit suffix.
            cellValue.Value = elementValue;
        }
        #endregion
        #region One BYTE FLOAT With Deci Points (SI BitLength Is 8 )
        public void ValidationForOneByteFloat_Debug(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            SectionElement element = context.Element as SectionElement;
            // If Control is not a row, the handler does nothing.
            if (row != null)
            {
                float textBoxValue = 0;
                DataGridView dgv = row.DataGridView;
                // The local columnValue shadows the shared member and fixes the suffix to "Value".
                string columnValue = "Value";
                string columnValueName = dgv.Name + columnValue;
                string unit = context.Element.Unit;
                // Indexing the grid by column name and row index selects the same cell as
                // row.Cells[columnValueName].
                DataGridViewCell textBox = dgv[columnValueName, row.Index];
                // Only text-box cells whose text parses as a number are processed; other input is
                // left untouched with no error.
                if (textBox is DataGridViewTextBoxCell && (float.TryParse(textBox.EditedFormattedValue.ToString().Replace(" " + unit, ""),
                                                                            NumberStyles.Number, Utilities.culture, out textBoxValue)))
                {
                    // Writes the number back in normalised form, e.g. "12.50 °C" becomes "12.5
                    // °C". RefreshEdit makes the open editor show it.
                    textBox.Value = textBoxValue.ToString() + " " + unit;
                    textBox.DataGridView.RefreshEdit();
                    textBox.ErrorText = string.Empty;
                    // ErrorText was just cleared, so this branch runs for every 8-bit element.
                    if (string.IsNullOrEmpty(textBox.ErrorText) && element.BitLength == 8)
                    {
                        // Pads whole numbers so a decimal point is always present, e.g. "12"
                        // becomes "12.0".
                        string Temp = textBoxValue.ToString().IndexOf('.') > 0 ? textBoxValue.ToString() : textBoxValue.ToString() + ".0";
                        // More than one digit after the point is rounded to one decimal, e.g.
                        // 12.34 becomes 12.3.
                        if (Temp.Substring(Temp.IndexOf('.') + 1).Trim().Length > 1)
                        {
                            textBox.Value = Math.Round((double)textBoxValue, 1).ToString() + " " + unit;
                            textBox.DataGridView.RefreshEdit();
                            // The value is re-read from the cell so the later checks use the
                            // rounded number.
                            float.TryParse(textBox.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out textBoxValue);
                        }
                    }
                    float defaultValue = float.Parse(context.Element.DefaultValue, Utilities.culture); //TemperatureUnit is Celsius
                    float maxValue = float.Parse(context.Element.MaxValue, Utilities.culture);//TemperatureUnit is Celsius
                    float minValue = float.Parse(context.Element.MinValue, Utilities.culture);//TemperatureUnit is Celsius
                    // Bounds and default are converted only when the global unit is Fahrenheit and
                    // the cell is labelled "°F", and each is rounded to one decimal.
                    if (Members.TemperatureUnit == Temperature.FAHRENHEIT && unit == "°F")   //TemperatureUnit is Fahrenheit
                    {
                        string defTempValue = context.Element.DefaultValue;
                        string minTempValue = context.Element.MinValue;
                        string maxTempValue = context.Element.MaxValue;
                        defaultValue = ConvertTemperatureValue(element, ref defTempValue, false);
                        defaultValue = (float)Math.Round(defaultValue, 1);
                        maxValue = ConvertTemperatureValue(element, ref maxTempValue, false);
                        maxValue = (float)Math.Round(maxValue, 1);
                        minValue = ConvertTemperatureValue(element, ref minTempValue, false);
                        minValue = (float)Math.Round(minValue, 1);
                    }
                    if (string.IsNullOrEmpty(textBox.ErrorText) && element.BitLength == 8)
                    {
                        string doubleElementValue = textBoxValue.ToString().IndexOf('.') > 0 ? textBoxValue.ToString() : textBoxValue.ToString() + ".0";

                        // Keeps the integer part and the first decimal digit, e.g. "12.37" gives
                        // 12.3.
                        float convertedValue = float.Parse(doubleElementValue.Substring(0, doubleElementValue.IndexOf('.') + 2), Utilities.culture);
                        float increment = 0.1f;

                        // if bitlength = 8 then increment value check for this value
                        if (!string.IsNullOrEmpty(element.Increment.ToString()))
                        {
                            // The element's increment replaces the 0.1 default.
                            increment = element.Increment;
                        }
                        // if incremement value is 0.5 then check min,max values are not null and check the user entered value is in min and max range
                        if (increment == 0.5 && convertedValue % 0.5 != 0 && convertedValue != minValue && convertedValue != maxValue)
                        {
                            // With a 0.5 increment, a value that is not a multiple of 0.5 is
                            // rejected unless it equals the min or max exactly. For example, 12.3
                            // fails and 12.5 passes.
                            textBox.ErrorText = string.Format(MessageResource.ValidationForOneByteFloat);
                        }
                    }
                    // The range check runs last, so its message replaces any increment error set
                    // above.
                    if (textBoxValue > maxValue || textBoxValue < minValue)
                    {
                        // Arguments are passed in the order max, min, unit.
                        textBox.ErrorText = string.Format(MessageResource.SetPointValueChangeMessage, maxValue.ToString(), minValue.ToString(), unit);
                        // For a hidden cell, an out-of-range value is quietly reset. The cell gets
                        // the numeric default, the element gets its raw DefaultValue string, and
                        // the error is cleared.
                        if (!textBox.Visible)
                        {
                            textBox.Value = defaultValue;
                            element.Value = element.DefaultValue;
                            textBox.ErrorText = string.Empty;
                        }

                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// This checks whether the value modulo 10 is 0 or 0.5.
        /// </summary>
        /// <param name="tempValue">value to be checked</param>
        public bool IsPointFiveRounded(float tempValue)
        {
            // Examples: 20 gives 0 (true), 20.5 gives 0.5 (true), 25 gives 5 (false) and 15.5
            // gives 5.5 (false). A negative such as -10.5 gives -0.5, which is false.
            float round = tempValue % 10;
            if (round == 0 || round == .5)
            {
                return true;
            }
            return false;
        }
        #region Convert Farenheit and Celsius to Float
        /// <summary>
        /// This is for Converting Farenheit and Celsius to Float.
        /// </summary>
        /// <param name="context">provides the StringNameModifier, control value and control name to the method</param>
        public void ConvertTempForFloatDeltaTemp_Debug(Context context)
        {
            SectionElement element = context.Element as SectionElement;
            DataGridViewRow row = context.Control as DataGridViewRow;
            string columnValueName = row.DataGridView.Name + columnValue;
            DataGridViewCell customTextBox = row.Cells[columnValueName];
            double value=0;
            // Only numeric stored values are converted; a non-numeric one falls through to the
            // restart-temperature case at the end.
            if (double.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out value))
            {
                if (element.Value != null)
                {
                    if (Members.TemperatureUnit == Temperature.FAHRENHEIT)
                    {
                        if (double.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out value))
                        {
                            // halfList, oneList and zeroList are cleared and refilled on every
                            // call, so the later Add("7") and Remove("7") act only on the
                            // entries added here.
                            halfList.Clear();
                            // Adding "7" to halfList, which is checked first, makes a tenths digit
                            // of 7 round to .5 in Fahrenheit mode.
                            oneList.Clear();
                            zeroList.Clear();
                            halfList.AddRange(halfArr);
                            halfList.Add("7");
                            oneList.AddRange(oneArr);
                            oneList.Remove("7");
                            zeroList.AddRange(zeroArr);
                            string elementValue = element.Value as string;

                            // value becomes the converted temperature returned by
                            // ConvertTemperatureValue, with its flag set to false.
                            value = ConvertTemperatureValue(element, ref elementValue, false);
                            // FrozenShutdownOffset skips all digit-based rounding and shows the
                            // converted value as is.
                            if (element.Name != "FrozenShutdownOffset")
                            {
                                float increment = 0.1f;
                                if (!string.IsNullOrEmpty(element.Increment.ToString()))
                                {
                                    increment = element.Increment;
                                }
                                // Rounds to one decimal, away from zero, before the tenths digit
                                // is inspected, e.g. 37.45 becomes 37.5.
                                value = Math.Round(value, 1, MidpointRounding.AwayFromZero);
                                // Bucketing is done only for a 0.5 increment and only when the
                                // value is not already a multiple of 0.5.
                                if (increment == 0.5 && value % 0.5 != 0)
                                {
                                    if (element.Name == "PerishRestartTemp" || element.Name == "FrozenRestartTemp")
                                    {
                                        // For the two restart temperatures, values from 3.3 to 3.7
                                        // inclusive are floored to 3 before the digit lookup.
                                        if (value >= 3.3 && value <= 3.7)
                                        {
                                            //Float roundoff
                                            value = Math.Floor(value);
                                        }
                                    }
                                    // The character just after the decimal point, the tenths
                                    // digit, chooses the rounding bucket. A digit found in no list
                                    // leaves the value unchanged.
                                    if (halfList.Contains(value.ToString().Substring(value.ToString().IndexOf('.') + 1, 1)))
                                    {
                                        // Half bucket: the integer part plus 0.5 away from zero,
                                        // e.g. 37.7 becomes 37.5 and -37.7 becomes -37.5.
                                        value = (int)value + Math.Sign(value) * 0.5;
                                    }
                                    else if (zeroList.Contains(value.ToString().Substring(value.ToString().IndexOf('.') + 1, 1)))
                                    {
                                        // Zero bucket: the cast to int truncates toward zero, so
                                        // 12.x becomes 12 and -12.x becomes -12.
                                        value = (int)value;
                                    }
                                    else if (oneList.Contains(value.ToString().Substring(value.ToString().IndexOf('.') + 1, 1)))
                                    {
                                        // One bucket: moves to the next integer away from zero, so
                                        // 12.x becomes 13 and -12.x becomes -13.
                                        value = (int)value + Math.Sign(value);
                                    }
                                }
                            }
                            // The cell receives a number only when the inner parse succeeds; the
                            // unit is appended below in either case.
                            customTextBox.Value = value.ToString();
                        }
                        element.Unit = "°F";
                        // Appends " °F" to whatever the cell now holds.
                        customTextBox.Value = customTextBox.Value + " " + element.Unit;
                    }
                    else
                    {
                        // In Celsius mode the lists are refilled from the arrays without the "7"
                        // adjustment.
                        halfList.Clear();
                        oneList.Clear();
                        zeroList.Clear();
                        halfList.AddRange(halfArr);
                        oneList.AddRange(oneArr);
                        zeroList.AddRange(zeroArr);
                        // The stored value is used directly, with no conversion and no rounding to
                        // one decimal before the digit lookup.
                        if (double.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out value))
                        {
                            if (element.Name != "FrozenShutdownOffset")
                            {
                                float increment = 0.1f;
                                if (!string.IsNullOrEmpty(element.Increment.ToString()))
                                {
                                    increment = element.Increment;
                                }
                                if (increment == 0.5 && value % 0.5 != 0)
                                {
                                    if (element.Name == "PerishRestartTemp" || element.Name == "FrozenRestartTemp")
                                    {
                                        if (value >= 3.3 && value <= 3.7)
                                        {
                                            //Float roundoff
                                            value = Math.Floor(value);
                                        }
                                    }
                                    if (halfList.Contains(value.ToString().Substring(value.ToString().IndexOf('.') + 1, 1)))
                                    {
                                        value = (int)value + Math.Sign(value) * 0.5;
                                    }
                                    else if (zeroList.Contains(value.ToString().Substring(value.ToString().IndexOf('.') + 1, 1)))
                                    {
                                        value = (int)value;
                                    }
                                    else if (oneList.Contains(value.ToString().Substring(value.ToString().IndexOf('.') + 1, 1)))
                                    {
                                        value = (int)value + Math.Sign(value);
                                    }
                                }
                            }
                        }
                        // The Celsius unit label is written to the element itself.
                        element.Unit = "°C";
                        // Unlike the Fahrenheit branch, the cell always receives the current
                        // value.
                        customTextBox.Value = value.ToString();
                        customTextBox.Value = customTextBox.Value + " " + element.Unit;
                    }
                }
            }
            else if (element.Name == "PerishRestartTemp" || element.Name == "FrozenRestartTemp")
            {
                // Non-numeric restart temperatures are shown only when they equal
                // ControlResource.NotApplicable; any other text leaves the cell unchanged.
                if (element.Value == ControlResource.NotApplicable)
                {
                    customTextBox.Value = element.Value;
                }
            }
        }
        #endregion
        /// <summary>
        /// This method rounds the entered value to one digit after the decimal point.
        /// </summary>
        /// <param name="context">provides the StringNameModifier, control value and control name to the method</param>
        public void ValidationForOneDigitAfterDecimal_Debug(Context context)
        {
            DataGridView dgv = (context.Control as DataGridViewRow).DataGridView;
            string columnValue = "Value";
            string columnValueName = dgv.Name + columnValue;
            string unit = context.Element.Unit;
            SectionElement element = context.Element as SectionElement;
            DataGridViewRow dgvRow = GetRow(dgv, context.Element.Name);
            DataGridViewCell textBox = dgvRow.Cells[columnValueName] as DataGridViewCell;
            DataGridViewTextBoxCell customTextBox = dgvRow.Cells[columnValueName] as DataGridViewTextBoxCell;

            double textBoxValue;
            // A failed parse leaves 0, so unreadable text is rewritten as "0" plus the unit.
            double.TryParse(customTextBox.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out textBoxValue);
            // Rounds away from zero, so 4.25 becomes 4.3 and -4.25 becomes -4.3.
            double roundValue = Math.Round(textBoxValue, 1, MidpointRounding.AwayFromZero);
            // The element's stored value is updated only for non-Fahrenheit units; a "°F" cell
            // changes only its display.
            if (!context.Element.Unit.Equals("°F"))
            {
                context.Element.Value = roundValue.ToString();
            }
            customTextBox.Value = Math.Round(textBoxValue, 1, MidpointRounding.AwayFromZero).ToString() + " " + unit;

            // Any element whose name contains "setpoint", ignoring case, also runs
            // SetpointValueChange before the editor is refreshed.
            if (context.Element.Name.ToLower().Contains("setpoint"))
            {
                SetpointValueChange(context);
            }
            customTextBox.DataGridView.RefreshEdit();
            // Only FrozenShutdownOffset gets a range check here.
            if (context.Element.Name == "FrozenShutdownOffset")
            {
                float MaxValue = float.Parse(context.Element.MaxValue, Utilities.culture); //TemperatureUnit is Celsius
                float MinValue = float.Parse(context.Element.MinValue, Utilities.culture);
                if (Members.TemperatureUnit == Temperature.FAHRENHEIT && unit == "°F")
                {
                    string maxTempValue = context.Element.MaxValue;
                    string minTempValue = context.Element.MinValue;
                    // The converted bounds are not rounded here, unlike in the one-byte float
                    // validation.
                    MaxValue = ConvertTemperatureValue(element, ref maxTempValue, false);
                    MinValue = ConvertTemperatureValue(element, ref minTempValue, false);
                }
                // Negative values must be accepted here, e.g. for FrozenShutdowmOffSet.
                if (textBoxValue > MaxValue || textBoxValue < MinValue)
                {
                    // Arguments are passed in the order max, min, unit, matching
                    // SetPointValueChangeMessage as used elsewhere.
                    customTextBox.ErrorText = string.Format(MessageResource.SetPointValueChangeMessage,
                                                                      MaxValue.ToString(),
                                                                      MinValue.ToString(),
                                                                      unit);
                }
                else
                {
                    // A value in range clears any earlier error on the cell.
                    customTextBox.ErrorText = "";
                }
            }
        }

        /// <summary>
        /// This method convertos Pressure description for the Advance or Zenith units.
        /// </summary>
        /// <param name="context">provides the StringNameModifier, control value and control name to the method</param>
        #region Convert Pressure For Advance OR Zenith
        public void ConvertpressureForAdvanceORZenith(Context context)
        {
            // false means the psig SuctionPressure scaling below applies to these units.
            ConvertPressureForSensorValues(context, false);
        }
        #endregion
        /// <summary>
        /// This method convertos Pressure description for the SUMMIT unit.
        /// </summary>
        /// <param name="context">provides the StringNameModifier, control value and control name to the method</param>
        #region Convert Pressure For SUMMIT
        public void ConvertPressureForSummit(Context context)
        {
            // true skips the SuctionPressure ×10 scaling in the psig branch.
            ConvertPressureForSensorValues(context, true);
        }
        #endregion

        /// <summary>
        /// This method convertos pressure description for the Sensors.
        /// </summary>
        /// <param name="context">provides the StringNameModifier, control value and control name to the method</param>
        #region Convert Pressure For Sensor Values
        public void ConvertPressureForSensorValues(Context context, bool isSummit)
        {
            SectionElement element = context.Element as SectionElement;
            if (element.ValidateRange)
            {
                // ValidateRange is given the element before any unit conversion.
                ValidateRange(ref element);
            }
            float value;
            // Each branch overwrites element.Value with the converted text and sets the unit label
            // to match.
            if (Members.PressureUnit == Pressure.BARS)
            {
                if (float.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out value))
                {
                    // Divides by 14.503 to give bars, e.g. 100 becomes 6.895…, which rounds to
                    // 6.9.
                    value = (float)(value / 14.503);
                    value = (float)Math.Round(value, 1);
                    element.Value = value.ToString();
                }
                element.Unit = "bars";
            }
            else if (Members.PressureUnit == Pressure.KPa)
            {
                if (float.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out value))
                {
                    // Multiplies by 6.894757 to give kPa, e.g. 100 becomes 689.4757, which rounds
                    // to 689.5.
                    value = (float)(6.894757 * value);
                    value = (float)Math.Round(value, 1);
                    element.Value = value.ToString();
                }
                element.Unit = "kPa";
            }
            else
            {
                //If unit type is 'psig', then rounding off the Pressure sensor values to 1 Decimal near value

                if (float.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out value))
                {
                    // psig values are only rounded to one decimal and need no conversion.
                    value = (float)Math.Round(value, 1);
                    if (!isSummit)
                    {
                        if (element.Name == "SuctionPressure")
                        {
                            // For non-Summit units, SuctionPressure is scaled after rounding, e.g.
                            // 2.5 becomes 25.
                            value = value * 10;
                        }
                    }
                    element.Value = value.ToString();
                }
                element.Unit = "psig";
            }
            // With no Control, only the element is updated.
            if (context.Control != null)
            {
                DataGridViewRow row = context.Control as DataGridViewRow;
                string dgvColumnName = row.DataGridView.Name + columnValue;
                DataGridViewCell cellValue = row.Cells[dgvColumnName];
                // If the stored value was not numeric, TryParse left value at 0, so the cell shows
                // "0" and the unit.
                cellValue.Value = value.ToString();
                cellValue.Value = cellValue.Value + " " + element.Unit;
            }


        }
        #endregion

        /// <summary>
        /// This method convertos Setpoint description by calling the below method
        /// for the main setpoint.
        /// </summary>
        /// <param name="context">provides the StringNameModifier, control value and control name to the method</param>
        #region Summit Setpoint Value change Event Handlaer
        public void MainSetpointValueChangeForSummit_Debug(Context context)
        {
            // The string is the ControlMapper key of the row to validate.
            SummitSetpointValueChange(context, "MainSetPoint");
        }

        /// <summary>
        /// This method convertos Setpoint description by calling the below method
        /// for the setpoints 2.
        /// </summary>
        /// <param name="context">provides the StringNameModifier, control value and control name to the method</param>
        #region Summit Setpoint Value change Event Handlaer
        public void Setpoint2ValueChangeForSummit_Debug(Context context)
        {
            // Keys the Setpoint2 row in ControlMapper.
            SummitSetpointValueChange(context, "Setpoint2");
        }

        /// <summary>
        /// This method convertos Setpoint description by calling the below method
        /// for the setpoints 3.
        /// </summary>
        /// <param name="context">provides the StringNameModifier, control value and control name to the method</param>
        #region Summit Setpoint Value change Event Handlaer
        public void Setpoint3ValueChangeForSummit_Debug(Context context)
        {
            // Keys the Setpoint3 row in ControlMapper.
            SummitSetpointValueChange(context, "Setpoint3");
        }

        /// <summary>
        /// This method validates the Summit Setpoint Value change description.
        /// </summary>
        /// <param name="context">provides the StringNameModifier, control value and control name to the method</param>
        /// <param name="setpointName">the Setpoint name for the summit unit</param>
        public void SummitSetpointValueChange(Context context, string setpointName)
        {
            var row = context.Control as DataGridViewRow;
            DataGridView dgv = row.DataGridView;
            string columnValue = "Value";
            string columnValueName = dgv.Name + columnValue;
            var dataGridCell = row.Cells[columnValueName];
            SectionElement element = context.Element as SectionElement;
            // The row to validate comes from ControlMapper by setpoint name, but its cell name is
            // still built from the event grid's Name.
            DataGridViewRow dgvRow = context.ControlMapper[setpointName] as DataGridViewRow;
            string unit = context.Element.Unit;
            float textBoxIntValue = 0;
            DataGridViewTextBoxCell customTextBox = dgvRow.Cells[columnValueName] as DataGridViewTextBoxCell;
            // A failed parse leaves 0, which is then formatted and range-checked.
            float.TryParse(customTextBox.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out textBoxIntValue);

            // Rounding happens before the write-back, so "12.34" is shown as "12.3 °C".
            textBoxIntValue = (float)Math.Round(textBoxIntValue, 1);

            customTextBox.Value = textBoxIntValue.ToString() + " " + unit;
            customTextBox.DataGridView.RefreshEdit();
            customTextBox.ErrorText = "";
            string minValue = context.Element.MinValue;
            string maxValue = context.Element.MaxValue;
            // The bounds are converted with the flag set to true, as in the Product Shield check.
            float minValueRange = ConvertTemperatureValue(element, ref minValue, true);
            float maxValueRange = ConvertTemperatureValue(element, ref maxValue, true);
            if (textBoxIntValue < minValueRange || textBoxIntValue > maxValueRange)
            {
                customTextBox.ErrorText = string.Format(MessageResource.MinMaxValue, minValueRange, maxValueRange, context.Element.Unit);
            }

            // Any nonzero digits after the point add the increments-of-1.0 message, e.g. 12.5
            // fails and 12 passes. The message is appended to any range message with no separator.
            string[] arrTemp = textBoxIntValue.ToString().Split('.');
            if (arrTemp.Length > 1 && Convert.ToInt16(arrTemp[1]) > 0)
            {
                customTextBox.ErrorText = customTextBox.ErrorText + "Please enter values in increments of 1.0";
            }
            // Marks the exit of the shared setpoint handler in the audit trace.
            AuditHandler.Trace("Exit: Main SetpointValueChange");

        }
        #endregion
        #endregion
        #endregion

        #region Validations For Warm Produce
        /// <summary>
        /// This method validates the Warm Produce Value change description.
        /// </summary>
        /// <param name="context">provides the StringNameModifier, control value and control name to the method</param>
        public void ValidationForWarmProduce(Context context)
        {
            DataGridView dgv = (context.Control as DataGridViewRow).DataGridView;
            string columnValue = "Value";
            string columnValueName = dgv.Name + columnValue;
            string unit = context.Element.Unit;
            DataGridViewRow dgvRow = GetRow(dgv, context.Element.Name);
            DataGridViewCell textBox = dgvRow.Cells[columnValueName] as DataGridViewCell;
            DataGridViewTextBoxCell customTextBox = dgvRow.Cells[columnValueName] as DataGridViewTextBoxCell;
            // Cleared first, so a null unit or a valid entry leaves no error.
            customTextBox.ErrorText = string.Empty;
            string formattedValue = customTextBox.EditedFormattedValue.ToString();
            // Without a unit nothing is parsed, checked or rewritten.
            if (unit != null)
            {
                formattedValue = formattedValue.Replace(" " + unit, "");
                float textBoxValue;
                // A failed parse leaves 0, which is then range-checked.
                float.TryParse(formattedValue, NumberStyles.Number, Utilities.culture, out textBoxValue);
                string minConvertedValue = context.Element.MinValue;
                string maxConvertedValue = context.Element.MaxValue;
                // These bounds use ConvertTemp, not ConvertTemperatureValue, with its flag set to
                // false.
                float maxValueRange = ConvertTemp(context.Element, ref maxConvertedValue, false);
                float minValueRange = ConvertTemp(context.Element, ref minConvertedValue, false);
                if ((Members.TemperatureUnit == Temperature.FAHRENHEIT) && (unit == "°F"))
                {
                    // In Fahrenheit the minimum is rounded to a whole number with Math.Round's
                    // default to-even rule, e.g. 32.9 becomes 33 and 32.5 becomes 32.
                    minValueRange = (float)Math.Round(minValueRange, 0);
                }
                if (textBoxValue > maxValueRange || textBoxValue < minValueRange)
                {
                    // RangeMessage takes min, max and unit in that order.
                    customTextBox.ErrorText = string.Format(MessageResource.RangeMessage, minValueRange.ToString(), maxValueRange.ToString(), context.Element.Unit);
                }
                else
                {
                    int index = 0;
                    if ((index = formattedValue.ToString().IndexOf('.')) != -1)
                    {
                        // A nonzero first decimal digit is rejected except for WarmProduceMinTemp.
                        // Only that first digit is checked, so "45.5" fails while "45.0" and
                        // "45.05" pass.
                        if ((index + 1 < formattedValue.Length) && (formattedValue[index + 1] != '0') && (context.Element.Name != "WarmProduceMinTemp"))
                        {
                            customTextBox.ErrorText = string.Format(MessageResource.ValidationForIncrementsOfOne);
                            // Returns without rewriting the cell, so the entered text stays
                            // visible with the error.
                            return;
                        }
                        if ((Members.TemperatureUnit == Temperature.FAHRENHEIT) && (unit == "°F"))
                        {
                            textBoxValue = (float)Math.Round(textBoxValue, 1);
                        }
                        else
                        {
                            textBoxValue = (float)Math.Round(textBoxValue, 1);
                        }
                        // "{0:n1}" gives one decimal with group separators of the current culture,
                        // e.g. 1234.5 shows as "1,234.5" under en-US.
                        customTextBox.Value = string.Format("{0:n1} {1}", textBoxValue, unit);
                        customTextBox.DataGridView.RefreshEdit();
                    }
                    else
                    {
                        // Whole numbers get ".0" appended, e.g. "45" becomes "45.0 °F".
                        customTextBox.Value = textBoxValue.ToString() + ".0 " + unit;
                        customTextBox.DataGridView.RefreshEdit();
                    }
                }
            }
        }
        #endregion


        #endregion
    }
}
