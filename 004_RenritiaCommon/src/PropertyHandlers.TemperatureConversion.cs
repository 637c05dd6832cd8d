/*
 * Converts stored property values into display text for grid cells and back, and validates edited
 * cells. Each public handler takes a Context holding the element and, usually, the DataGridViewRow
 * whose cell in the column named grid name plus columnValue shows it. When Members.TemperatureUnit
 * is Fahrenheit, display handlers scale temperatures by 1.8, adding 32 for absolute ones. They
 * also turn minutes into hours or days, set se.Unit and write the cell. Revert handlers parse that
 * text back into se.Value, so they rely on the unit and format the display side wrote. Shared
 * halfList, oneList and zeroList, refilled before most uses, snap values by their first fractional
 * digit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

using Renritia.ControlLibrary;
using Renritia.Common.Resources;

namespace Renritia.Common
{
    public sealed partial class PropertyHandlers
    {
        //This method validates the edited fresh air delay value against its min and max and shows the setpoint text when checked.
        public void AutoFreshAirDelayValueChange(Context context)
        {
            // The handler needs context.Control to be a DataGridViewRow; with any other control
            // the cast yields null and the next line throws.
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView dgv = row.DataGridView;
            // The value column's name is the grid's name followed by "Value".
            string column = dgv.Name + "Value";
            string Key = row.Cells[column].Tag as string;

            ISectionElement theElement = context.Element;
            // The cell to validate is fetched again through GetRow by the element's name and must
            // be a CustomDataGridViewTextBoxCell, since Checked and StoredValue are used below.
            ControlLibrary.CustomDataGridViewTextBoxCell editCell = GetRow(dgv, theElement.Name).Cells[column] as ControlLibrary.CustomDataGridViewTextBoxCell;

            string Default_Value = context.Element.DefaultValue;
            string min = context.Element.MinValue;
            string max = context.Element.MaxValue;
            // Convert.ToSingle throws a FormatException when the default, min or max text is not a
            // number; a null text gives 0.
            float defaultvalue = Convert.ToSingle(Default_Value);
            float dmin = Convert.ToSingle(min);
            float dmax = Convert.ToSingle(max);
            // Clearing first means an error from an earlier edit disappears once the new value
            // passes.
            editCell.ErrorText = string.Empty;


            float v = 0;
            // Parsing is skipped when the edited text is the localized setpoint label or the
            // stored value is the English one. Otherwise the " unit" suffix is stripped and the
            // rest is read in Utilities.culture. A failed parse leaves the cell text as typed,
            // with no error.
            if (editCell.EditedFormattedValue.ToString() != LanguageElementResource.GetOtherLanguageText("Set to Setpoint") && editCell.Value.ToString() != "Set to Setpoint" && float.TryParse(editCell.EditedFormattedValue.ToString().Replace(" " + context.Element.Unit, ""), NumberStyles.Number, Utilities.culture, out v))
            {

                // Rounds to a whole number with midpoints away from zero, so 12.5 becomes 13 and
                // -12.5 becomes -13.
                v = (float)Math.Round(v, MidpointRounding.AwayFromZero);
                // The rounded value is written back with its unit, and RefreshEdit lets the open
                // editing control show it.
                editCell.Value = v.ToString() + " " + context.Element.Unit;
                editCell.DataGridView.RefreshEdit();
                // The range test uses the rounded value: with min 0 and max 60, an edit of 60.4
                // becomes 60 and passes, while 60.5 becomes 61 and gets the min-max message.
                if (v < dmin || v > dmax)
                {
                    editCell.ErrorText = string.Format(MessageResource.MinMaxValue, dmin, dmax, context.Element.Unit);
                }
            }
            // A checked cell shows the localized setpoint label whatever number was typed,
            // replacing the value written above.
            if (editCell.Checked)
            {
                editCell.Value = LanguageElementResource.GetOtherLanguageText("Set to Setpoint");
            }
            // StoredValue is set to zero with the unit on every call, whichever branch ran.
            editCell.StoredValue = "0.0" + " " + context.Element.Unit;
        }

        /// <summary>
        /// This method is used to fail the Fresh Air Control value edit if the value is out of range or not an increment of 5.
        /// </summary>
        /// <param name="context"></param>
        public void AutoFreshAirControlValueChange(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView dgv = row.DataGridView;
            // columnValue is a field of the class; together with the grid's name it names the
            // value column.
            string column = dgv.Name + columnValue;
            DataGridViewTextBoxCell aCell = row.Cells[column] as DataGridViewTextBoxCell;

            aCell.ErrorText = string.Empty;
            // TryParse reports whether the edited text, with its unit suffix removed, is a number
            // in Utilities.culture.
            float v;
            // Besides plain decimals, the Float and AllowThousands styles accept an exponent and
            // group separators, so "1,000" parses when Utilities.culture groups with commas.
            bool isNumber = float.TryParse(aCell.EditedFormattedValue.ToString().Replace((" " + context.Element.Unit), ""), NumberStyles.Float | NumberStyles.AllowThousands, Utilities.culture, out v);
            // float.Parse throws when the element's MinValue or MaxValue is null or not a number
            // in Utilities.culture.
            float dmin = float.Parse(context.Element.MinValue, Utilities.culture);
            float dmax = float.Parse(context.Element.MaxValue, Utilities.culture);
            // Text that is not a number gets the same min-max message as a number out of range.
            if (!isNumber || v < dmin || v > dmax)
            {
                aCell.ErrorText = string.Format(MessageResource.MinMaxValue, dmin, dmax, context.Element.Unit);
            }
            else if (v % 5 != 0)
            {
                // Only numbers inside the range reach the step test. With a range of 0 to 100, 25
                // passes and 27 gets this message. 25.5 gets it too, because 25.5 % 5 is 0.5.
                aCell.ErrorText = MessageResource.ValidationForIncrementsOf5ValueChange;
            }
            // RefreshEdit makes the grid redisplay the current cell's value in its editing
            // control.
            dgv.RefreshEdit();
        }
        /// <summary>
        /// To revert the edited hours property value to -1.0 when it is set to setpoint.
        /// </summary>
        /// <param name="context"></param>
        public void RevertHoursValue(Context context)
        {
            SectionElement se = context.Element as SectionElement;
            DataGridViewRow row = context.Control as DataGridViewRow;
            string column = row.DataGridView.Name + columnValue;
            DataGridViewCell cell = row.Cells[column];
            

            // With no stored value the handler leaves the element as it is.
            if (se.Value == null)
            {
                return;
            }

            // cell.Value must not be null here. Only the localized setpoint label is recognised
            // and stored as "-1.0"; any other cell text leaves se.Value untouched.
            if (cell.Value.ToString().Equals(LanguageElementResource.GetOtherLanguageText("Set to Setpoint")))
            {
                se.Value = "-1.0";
            }
        }

        /// <summary>
        /// To convert temperature value from celcius to fahrenhet. This function is used to convert Functional Parameters special case values during Bind time.
        /// </summary>
        /// <param name="temperature">input temperature value</param>
        /// <returns>convert temperature value</returns>
        private float ConvertTempValueForSpecilaCaseFunctionalParameters(float temperature)
        {
            // Scales by 1.8 without adding 32, the conversion for a temperature difference: 3.3
            // becomes 5.94, which the rounding below makes 5.9.
            temperature = (float)(1.8 * temperature);

            // The float goes through its text form, so the double that is rounded is the one
            // nearest the printed digits rather than the float's widened binary value.
            double enumValueCtoF = double.Parse(temperature.ToString(),Utilities.culture);

            // Math.Round with one digit uses its default to-even rule at exact midpoints.
            enumValueCtoF = Math.Round(enumValueCtoF, 1);

            temperature = float.Parse(enumValueCtoF.ToString(), Utilities.culture);
            return temperature;
        }

        /// <summary>
        /// To Convert Frozen Shutdown Offset value in fahrenheit with factor 1.8
        /// </summary>
        /// <param name="context"></param>
        public void ConvertTempForFrozenShutdownOffset(Context context)
        {
            SectionElement se = context.Element as SectionElement;
            DataGridViewRow row = context.Control as DataGridViewRow;

            string column = row.DataGridView.Name + columnValue;
            DataGridViewCell cell = row.Cells[column];

            // A null value leaves both the unit and the cell unchanged.
            if (se.Value != null)
            {
                // In Celsius only the unit is set; the cell keeps whatever text it has.
                if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT)
                {
                    float value;
                    if (float.TryParse(se.Value, NumberStyles.Number, Utilities.culture, out value))
                    {
                        // Delta conversion: multiplied by 1.8 with no offset.
                        value = (float)(1.8 * value);
                        double enumValueCtoF = double.Parse(value.ToString(), Utilities.culture);
                        // The text is cut after one decimal instead of rounded: 1.6 gives 2.88 and
                        // shows as "2.8". When the text has no '.', as when 5 gives 9, the digit
                        // "0" is used and the cell shows "9.0".
                        int pointIndex = enumValueCtoF.ToString().IndexOf('.');
                        string str = pointIndex >= 0 ? enumValueCtoF.ToString().Substring(pointIndex + 1, 1) : "0";
                        str = ((int)enumValueCtoF).ToString() + "." + str;
                        cell.Value = str;

                    }
                    // The unit becomes °F even when se.Value did not parse and the cell was not
                    // updated.
                    se.Unit = "°F";
                }
                else
                {
                    se.Unit = "°C";
                }
            }
        }

        /// <summary>
        /// Converts the Frozen Shutdown value to fahrenheit with factor 1.8, rounded to one decimal.
        /// </summary>
        /// <param name="context"></param>
        public void ConvertFrozenShutdownforZenith(Context context)
        {
            SectionElement se = context.Element as SectionElement;
            DataGridViewRow row = context.Control as DataGridViewRow;

            string column = row.DataGridView.Name + columnValue;
            DataGridViewCell cell = row.Cells[column];

            if (se.Value != null)
            {
                if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT)
                {
                    float value;
                    if (float.TryParse(se.Value, NumberStyles.Number, Utilities.culture, out value))
                    {
                        value = (float)(1.8 * value);
                        double enumValueCtoF = double.Parse(value.ToString(), Utilities.culture);
                        // Unlike ConvertTempForFrozenShutdownOffset this rounds, to even at exact
                        // midpoints, rather than truncating: 1.6 gives 2.88 and shows as 2.9. A
                        // whole result such as 9 shows as "9" without a decimal.
                        enumValueCtoF = Math.Round(enumValueCtoF, 1);
                        string str = enumValueCtoF.ToString();
                        // The cell text has no unit suffix; only se.Unit carries the unit.
                        cell.Value = str;
                    }
                    se.Unit = "°F";
                }
                else
                {
                    se.Unit = "°C";
                }
            }
        }

        /// <summary>
        /// Replace Enumarted values with respect to Frieght units
        /// </summary>
        /// <param name="context"></param>
        public void ConvertEnumeratedValuesToCelsius(Context context)
        {
            SectionElement se = context.Element as SectionElement;

            // The labels of the element's enumerations are rewritten in place, so later displays
            // of this element use the new texts.
            ISectionElementEnumeration[] enumerations = se.GetEnumerations();

            // Any unit other than CELSIUS takes the Fahrenheit branch.
            if (Members.TemperatureUnit == Enumerations.Temperature.CELSIUS)
            {
                foreach (ISectionElementEnumeration enumeration in enumerations)
                {
                    string str = "°C";

                    // Only keys 1, 2 and 3 get new labels; other keys keep theirs.
                    if (enumeration.Key == 1)
                    {
                        enumeration.Value = "2" + " " + str;
                    }
                    if (enumeration.Key == 2)
                    {
                        enumeration.Value = "3" + " " + str;
                    }
                    if (enumeration.Key == 3)
                    {
                        enumeration.Value = "4" + " " + str;
                    }
                }
            }
            else
            {
                foreach (ISectionElementEnumeration enumeration in enumerations)
                {
                    string str = "°F";

                    if (enumeration.Key == 1)
                    {
                        enumeration.Value = "4" + " " + str;
                    }
                    if (enumeration.Key == 2)
                    {
                        enumeration.Value = "5" + " " + str;
                    }
                    if (enumeration.Key == 3)
                    {
                        enumeration.Value = "7" + " " + str;
                    }
                }

            }
        }

        /// <summary>
        /// Rewrites the labels of enumeration keys 0, 1 and 2 with fixed texts for the current
        /// temperature unit, spelling the unit as "degree C" or "degree F". Other keys keep their
        /// labels, and any unit other than CELSIUS gets the Fahrenheit texts.
        /// </summary>
        public void OutOfRangeChange(Context context)
        {
            SectionElement se = context.Element as SectionElement;

            ISectionElementEnumeration[] enumerations = se.GetEnumerations();

            if (Members.TemperatureUnit == Enumerations.Temperature.CELSIUS)
            {

                foreach (ISectionElementEnumeration enumeration in enumerations)
                {
                    string str = "degree C";

                    if (enumeration.Key == 0)
                    {
                        enumeration.Value = "2" + " " + str;
                    }
                    if (enumeration.Key == 1)
                    {
                        enumeration.Value = "3" + " " + str;
                    }
                    if (enumeration.Key == 2)
                    {
                        enumeration.Value = "4" + " " + str;
                    }
                }
            }
            else
            {
                foreach (ISectionElementEnumeration enumeration in enumerations)
                {
                    string str = "degree F";

                    if (enumeration.Key == 0)
                    {
                        enumeration.Value = "36" + " " + str;
                    }
                    if (enumeration.Key == 1)
                    {
                        enumeration.Value = "37" + " " + str;
                    }
                    if (enumeration.Key == 2)
                    {
                        enumeration.Value = "39" + " " + str;
                    }
                }
            }

        }

        /// <summary>
        /// Convert minute to hour
        /// </summary>
        /// <param name="context">Context of Section Element</param>
        public void ConvertMinToHour(Context context)
        {
            SectionElement se = context.Element as SectionElement;

            // The localized words are lowered so they can be found inside the lowered enumeration
            // labels below.
            string strDays = LanguageElementResource.GetOtherLanguageText("days").ToLower();
            string strCycles = LanguageElementResource.GetOtherLanguageText("cycles").ToLower();

            // Only elements whose unit is Hours or Days are converted; other elements only reach
            // the engine-hours checks at the end.
            if (se.Unit == Enumerations.DataTypes.Hours.ToString())
            {
                int v = 0;
                double dBCDMod = 0;


                // The element mapper is searched for the first element whose ElementMap names this
                // element. That element's selected option decides whether the value is cycles,
                // days or hours.
                var fetchedFirstElement = context.ElementMapper;

                SectionElement controlElement = null;

                foreach (var element in fetchedFirstElement)
                {
                    if (element.Value != null && (element.Value.ElementMap != null && element.Value.ElementMap.Equals(se.Name)))
                    {
                        controlElement = element.Value as SectionElement;
                        break;
                    }
                }
                if (controlElement != null)
                {
                    // If the enumerations are not a SectionElementEnumeration array, the cast
                    // yields null, the loop is skipped and the hours conversion below applies.
                    SectionElementEnumeration[] controlElementEnumerations = controlElement.GetEnumerations() as SectionElementEnumeration[];


                    bool isSet = false;

                    if (controlElementEnumerations != null)
                    {
                        for (int i = 0; i < controlElementEnumerations.Length; i++)
                        {
                            if (controlElement.Value == null)
                            {
                                break;
                            }

                            // The option whose key text equals the control element's value is the
                            // selected one.
                            if (controlElement.Value.ToString().Equals(controlElementEnumerations[i].Key.ToString()))
                            {
                                if (controlElementEnumerations[i].Value.ToLower().Contains(strCycles))
                                {
                                    // A cycles option keeps the raw count and sets the unit to
                                    // Cycles; dBCDMod stays 0.
                                    if (int.TryParse(se.Value, out v))
                                    {
                                        isSet = true;
                                        se.Unit = "Cycles";


                                        break;
                                    }

                                    // When se.Value is not an integer the scan continues.
                                    // int.TryParse has already set v to 0 and the fallback parse
                                    // below fails as well, so the display becomes 0.
                                    continue;
                                }
                                else if (controlElementEnumerations[i].Value.ToLower().Contains(strDays))
                                {
                                    if (int.TryParse(se.Value, out v))
                                    {
                                        isSet = true;

                                        se.Unit = "Days";

                                        // Integer division by 1440, the minutes in a day: 4320
                                        // gives 3, and 1439 gives 0, which is shown as OFF.
                                        v /= 1440;
                                        break;
                                    }

                                    continue;
                                }
                                // A selected option that names neither cycles nor days ends the
                                // scan without setting isSet, so the value is shown as hours.
                                break;
                            }

                        }

                    }

                    // isSet stays false when no option matches, when the control value is null, or
                    // when the option is neither cycles nor days.
                    if (!isSet)
                    {
                        if (int.TryParse(se.Value, out v))
                        {
                            // The result is floored to whole hours, so the fraction is dropped.
                            // Example: 150 minutes gives 2.5, which becomes 2. dBCDMod keeps the
                            // unrounded hours for the minute part of the "H M" display.
                            v = (int)Math.Floor(dBCDMod = ((double)v / 60.00));
                        }
                    }

                }
                else if (int.TryParse(se.Value, out v))
                {
                    // With no control element the minutes are always read as hours.
                    v = (int)Math.Floor(dBCDMod = ((double)v / 60.00));
                }
                // With a row the result only goes to the cell. Without one, se.Value is
                // overwritten with the converted number, so the element no longer holds the minute
                // count.
                if (context.Control != null)
                {
                    DataGridViewRow row = context.Control as DataGridViewRow;
                    string column = row.DataGridView.Name + columnValue;
                        DataGridViewCell cell = row.Cells[column];
                        if (se.Unit !=null)
                        {
                            if (se.Unit =="Days")
                            {
                                // Zero days is shown as OFF, which RevertHourToMin maps back to 0.
                                if (v == 0)
                                    cell.Value = "OFF";
                               else
                                    cell.Value = v.ToString() + " " + se.Unit;
                            }
                            else if (se.Name == "EngineProtectHours" || se.Name == "TotalEngineHours" || se.Name == "EngineSleepHours" || se.Name == "TotalStandByHours" || se.Name == "SwitchOnProtectHours" || se.Name == "SwitchOnSleepHours" || se.Name == "TotalSwitchOnHours" || se.Name == "HighSpeedHours" || se.Name == "CompressorRunHours" || se.Name == "StandbyRunElectricMotorHours" || se.Name == "TotalSwitchOnHours" || se.Name == "SwitchOnStandbyHours")
                            {
                                // Example: 150 minutes gives dBCDMod 2.5 and v 2, and the fraction
                                // 0.5 times 60 gives "2H 30M", the format RevertHourToMin parses
                                // back. The minute part is rounded to one decimal, so 125 minutes
                                // gives 2.0833 hours and "2H 5M".
                                cell.Value = v.ToString() + "H" + " " + Math.Round((dBCDMod - Math.Floor(dBCDMod)) * 60, 1).ToString() + "M";
                            }
                            else
                            {
                                // Other hour elements show only the floored count with the unit,
                                // such as "2 Hours" for 150 minutes, or the raw count with Cycles.
                                cell.Value = v.ToString() + " " + se.Unit;
                            }
                        }
                        else
                        {
                            cell.Value = v.ToString();
                        }
                 }
                else
                {
                    se.Value = v.ToString();
                }
            }
            else if (se.Unit == Enumerations.DataTypes.Days.ToString())
            {
                int v = 0;
                if (int.TryParse(se.Value, out v))
                {
                    // For the Days unit, minutes are divided by 1440, rounded to one decimal and
                    // then cut to an integer, so 2160 minutes gives 1.5 and is stored as 1.
                    v = (int)Math.Round((double)v/1440.00, 1);
                    se.Value = v.ToString();
                }
            }
            // Only TotalEngineHours recomputes the totals, passing the control and element
            // mappers.
            if (se.Name == "TotalEngineHours")
            {
                CalculateTotalEngineHrs(context.ControlMapper, context.ElementMapper);
            }

                // This check runs for every element, whatever its unit. When either shared total
                // exceeds 25, the global flag is raised and both totals reset to 0.
                if (totalZenithEngineHours > 25 || totalZenithSwitchHours > 25)
                {
                    Utilities.isTimerReachedMax = true;
                    totalZenithEngineHours = totalZenithSwitchHours = 0;
                }
         }
        /// <summary>
        /// Turns a minute count in an Hours element into whole hours stored in se.Value. Rounding
        /// to one decimal and then casting cuts the fraction, so 90 minutes gives 1 and 150 gives
        /// 2. A value that is null or not an integer becomes "0".
        /// </summary>
        public void MonitorConvertMinsToHrs(Context context)
        {
            SectionElement se = context.Element as SectionElement;

            if (se.Unit == Enumerations.DataTypes.Hours.ToString())
            {
                int v = 0;
                if (int.TryParse(se.Value, out v))
                {
                    v = (int)Math.Round((((double)v / 60.00)), 1);
                }
                se.Value = v.ToString();
            }

        }
        /// <summary>
        /// To Convert temperature value with Floating RoundOff.
        /// </summary>
        /// <param name="context"></param>
        public void ConvertTemperatureValueWithFloatingRoundOff(Context context)
        {

            SectionElement se = context.Element as SectionElement;
            DataGridViewRow row = context.Control as DataGridViewRow;

            string column = row.DataGridView.Name + columnValue;
            DataGridViewCell cell = row.Cells[column];
            // A null value leaves the cell and the unit as they are.
            if (se.Value != null)
            {
                if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT)
                {
                    float value;
                    if (float.TryParse(se.Value, NumberStyles.Number, Utilities.culture, out value))
                    {
                        // Absolute conversion with the 32 offset: 21 °C gives 69.8.
                        value = (float)(1.8 * value + 32);
                        int integer = (int)(value);

                        // The fraction is taken through decimal so float error does not shift it.
                        // A fraction above 0.4 rounds up, so 69.8 shows 70, while 68.36 from 20.2
                        // °C shows 68.
                        float intValue = (float)((decimal)value - integer);

                        // Negative results have a negative fraction, which never exceeds 0.4, so
                        // they are cut toward zero: -21 °C gives -5.8 and shows -5.
                        if (intValue > 0.4f)
                        {
                            intValue = integer + 1;
                        }
                        else
                        {
                            intValue = integer;
                        }
                        // The cell gets the number without a unit suffix.
                        cell.Value = intValue.ToString();
                    }
                    se.Unit = "°F";
                }
                else
                {
                    se.Unit = "°C";
                }
            }
        }


        /// <summary>
        /// To convert temperature value from celcius to fahrenheit
        /// </summary>
        /// <param name="context">base context for temperature</param>
        public void ConvertTempForFloatDeltaTemp(Context context)
        {
            SectionElement se = context.Element as SectionElement;
            DataGridViewRow row = context.Control as DataGridViewRow;

            string column = row.DataGridView.Name + columnValue;
            DataGridViewCell cell = row.Cells[column];

            double value;
            // Values that do not parse in Utilities.culture, null included, skip the conversion.
            // In that case only the restart temperatures' not-applicable text is copied to the
            // cell.
            if (double.TryParse(se.Value, NumberStyles.Number, Utilities.culture, out value))
            {
                if (se.Value != null)
                {
                    if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT)
                    {
                        if (double.TryParse(se.Value, NumberStyles.Number, Utilities.culture, out value))
                        {
                            // These shared lists are cleared and refilled on every call, so the
                            // "7" moved below does not stay in the half list for later calls.
                            halfList.Clear();
                            oneList.Clear();
                            zeroList.Clear();
                            // Unlike the Celsius branch, the Fahrenheit lists move the digit 7
                            // from the one list into the half list, so a fractional digit 7 snaps
                            // to .5 and 4.7 becomes 4.5.
                            halfList.AddRange(halfArr);
                            halfList.Add("7");
                            oneList.AddRange(oneArr);
                            oneList.Remove("7");
                            zeroList.AddRange(zeroArr);
                            // Delta conversion: only the 1.8 factor, no offset.
                            value = (float)(1.8 * value);

                            // FrozenShutdownOffset is scaled but never rounded or snapped.
                            if (se.Name != "FrozenShutdownOffset")
                            {
                                double incrementval = 0.1f;

                                // se.Increment replaces the 0.1 default whenever its text is not
                                // empty.
                                if (!string.IsNullOrEmpty(se.Increment.ToString()))
                                {
                                    incrementval = se.Increment;
                                }

                                // Rounding to one decimal first lets the lookup below read a
                                // single fractional digit. 2.5 °C gives 4.5 and is left alone,
                                // while 2.6 °C gives 4.68, then 4.7.
                                value = Math.Round(value, 1, MidpointRounding.AwayFromZero);

                                // Snapping only applies when the element steps by 0.5 and the
                                // value is not already on a half step.
                                if (incrementval == 0.5 && value % 0.5 != 0)
                                {
                                    if (se.Name == "PerishRestartTemp" || se.Name == "FrozenRestartTemp")
                                    {

                                        // Restart temperatures between 3.3 and 3.7 are floored to
                                        // 3 before the digit lookup.
                                        if (value >= 3.3 && value <= 3.7)
                                        {
                                            value = Math.Floor(value);
                                        }
                                    }
                                    // The digit after the point chooses the step. The half list
                                    // gives the whole part plus 0.5 in the value's sign, so -4.7
                                    // becomes -4.5.
                                    if (halfList.Contains(value.ToString().Substring((value.ToString()).IndexOf('.') + 1, 1)))
                                    {
                                        value = (int)value + Math.Sign(value) * 0.5;

                                    }
                                    else if (zeroList.Contains(value.ToString().Substring((value.ToString()).IndexOf('.') + 1, 1)))
                                    {
                                        // The zero list drops the fraction toward zero.
                                        value = (int)value;
                                    }
                                    else if (oneList.Contains(value.ToString().Substring((value.ToString()).IndexOf('.') + 1, 1)))
                                    {
                                        // The one list moves to the next whole number away from
                                        // zero, so -4.8 becomes -5 when "8" is in that list.
                                        value = (int)value + Math.Sign(value);
                                    }
                                }
                            }
                            // The cell first holds the bare number; the unit is appended after the
                            // branch.
                            cell.Value = value.ToString();
                        }

                        se.Unit = "°F";
                        // The ?. guard turns a null cell value into just the unit text.
                        cell.Value = cell.Value?.ToString() + " " + se.Unit;
                    }
                    else
                    {
                        // To convert roundoff in celsius.
                        halfList.Clear();
                        oneList.Clear();
                        zeroList.Clear();
                        // In Celsius the lists are refilled straight from the arrays, with no move
                        // of the digit 7.
                        halfList.AddRange(halfArr);
                        oneList.AddRange(oneArr);
                        zeroList.AddRange(zeroArr);
                        // Celsius values are not scaled; only the snapping below may change them.
                        if (double.TryParse(se.Value, NumberStyles.Number, Utilities.culture, out value))
                        {
                            if (se.Name != "FrozenShutdownOffset")
                            {
                                double incrementval = 0.1f;
                                if (!string.IsNullOrEmpty(se.Increment.ToString()))
                                {
                                    incrementval = se.Increment;
                                }
                                if (incrementval == 0.5 && value % 0.5 != 0)
                                {
                                    // In Celsius, restart temperatures in 3.3–3.7 are only
                                    // floored, with no digit lookup, unlike the Fahrenheit branch
                                    // where the lookup follows the floor.
                                    if (se.Name == "PerishRestartTemp" || se.Name == "FrozenRestartTemp")
                                    {

                                        if (value >= 3.3 && value <= 3.7)
                                        {
                                            value = Math.Floor(value);
                                        }
                                    }
                                    else
                                    {

                                        // Other elements snap by the digit after the point, as in
                                        // the Fahrenheit branch but with the unmodified lists.
                                        if (halfList.Contains(value.ToString().Substring((value.ToString()).IndexOf('.') + 1, 1)))
                                        {
                                            value = (int)value + Math.Sign(value) * 0.5;

                                        }
                                        else if (zeroList.Contains(value.ToString().Substring((value.ToString()).IndexOf('.') + 1, 1)))
                                        {
                                            value = (int)value;
                                        }
                                        else if (oneList.Contains(value.ToString().Substring((value.ToString()).IndexOf('.') + 1, 1)))
                                        {
                                            value = (int)value + Math.Sign(value);
                                        }
                                    }
                                }
                            }
                        }
                        se.Unit = "°C";
                        // The cell gets the parsed number, snapped where the rules above applied,
                        // followed by the unit.
                        cell.Value = value.ToString();
                        cell.Value = cell.Value?.ToString() + " " + se.Unit;
                    }
                }
            }
                    // To convert N/A for Perish and Frozen Resart Temp
                    else if (se.Name == "PerishRestartTemp" || se.Name == "FrozenRestartTemp")
                    {
                        // Only the not-applicable text is copied; any other non-numeric value
                        // leaves the cell as it was.
                        if (se.Value == ControlResource.NotApplicable)
                        {
                            cell.Value = se.Value;
                        }
                    }
        }


        /// <summary>
        /// Does the delta temperature conversion starting from farenheit to celsius
        /// </summary>
        /// <param name="context"></param>
        public void ConvertDeltaTemperature(Context context)
        {
            SectionElement se = context.Element as SectionElement;
            DataGridViewRow row = context.Control as DataGridViewRow;
            string column = row.DataGridView.Name + columnValue;
            DataGridViewCell cell = row.Cells[column];

            // Only a local copy of se.Value is passed by ref, so the converted text reaches the
            // cell while this method itself does not reassign se.Value.
            string value = se.Value;

            ConvertTemperatureDelta(se, ref value, true);
            cell.Value = value;
        }
        /// <summary>
        /// does function temperature in fahrenheit
        /// </summary>
        /// <param name="context"></param>

        public void ConvertSetPointTemperature(Context context)
        {
            SectionElement se = context.Element as SectionElement;
            DataGridViewRow row = context.Control as DataGridViewRow;
            string column = row.DataGridView.Name + columnValue;
            DataGridViewCell cell = row.Cells[column];
            string value = se.Value;
            // ConvertTemperature returns a float; value is passed by ref, but only the float
            // result is used below.
            float intial = ConvertTemperature(se, ref value, false);
            float final = intial;
            // SetPoint is truncated when decimals are not displayed, and any element stepping by 1
            // is truncated too. Both start from intial, so applying both gives the same result as
            // applying one.
            if(se.Name=="SetPoint" && !Utilities.glblnIsDecimalDisplayed)
            {
            final = TruncateFloat(intial);
            } 
            if (se.Increment == 1)
            {
                final = TruncateFloat(intial);
            }
            string maxval = se.MaxValue;
            // The maximum goes through the same conversion, so both sides of the comparison are in
            // the displayed unit.
            float maxFinal = ConvertTemperature(se, ref maxval,false);
            // A result above the converted maximum is lowered by one: 47 against a maximum of 46.4
            // becomes 46.
            if (final>maxFinal)
            {
                final--;
            }

            //Main setpoints are rounded off to decimal 0.
            if (se.Name == "MainSetPoint" || se.Name =="MainSetpoint" || se.Name == "Setpoint2" || se.Name == "Setpoint3")
            {
                // Both spellings of the main setpoint name are matched. Math.Round's default
                // rounds exact midpoints to even, so 45.5 gives 46 and 44.5 gives 44.
                final = (float)Math.Round(final, 0);
            }
            if (se.Name == "WarmProduceMinTemp")
            {
                if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT)
                {
                    // An exact float match on 28.9 is shown as the whole number 29; other
                    // Fahrenheit values keep one decimal.
                    if (final == 28.9f)
                    {
                        final = (float)Math.Round(final, 0);
                    }
                    else
                    {
                        final = (float)Math.Round(final, 1);
                    }
                }
                else
                {
                    // Units other than these two leave final as it is.
                    if (Members.TemperatureUnit == Enumerations.Temperature.CELSIUS)
                    {
                        final = (float)Math.Round(final, 1);
                    }
                }
            }
            // The float's default text is used, so a whole value shows without a decimal, such as
            // 46 followed by the unit.
            cell.Value = final.ToString() + " " + se.Unit;
        }

        /// <summary>
        /// Returns 0 for empty text, and also when parsing fails, since TryParse sets its out
        /// value. In Fahrenheit the value is scaled by 1.8 and snapped by its first fractional
        /// digit using the unmodified lists. In Celsius it is returned as parsed, and value itself
        /// is never reassigned.
        /// </summary>
        private float ConvertSingleByteTemp(ISectionElement element, ref string value, bool isDelta)
        {
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }

            float dResult;
            float.TryParse(value, NumberStyles.Number, Utilities.culture, out dResult);

            if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT)
            {
                halfList.Clear();
                oneList.Clear();
                zeroList.Clear();
                halfList.AddRange(halfArr);
                oneList.AddRange(oneArr);
                zeroList.AddRange(zeroArr);

                dResult = (float)(1.8 * dResult);
                // Values already on a half step, such as 4.5, give 0 here and need no snapping.
                if (dResult % 0.5 != 0)
                {
                    if (halfList.Contains(dResult.ToString().Substring(dResult.ToString().IndexOf('.') + 1, 1)))
                    {
                        dResult = (int)dResult + Math.Sign(dResult) * 0.5f;

                    }
                    else if (zeroList.Contains(dResult.ToString().Substring(dResult.ToString().IndexOf('.') + 1, 1)))
                    {
                        dResult = (int)dResult;
                    }
                    else if (oneList.Contains(dResult.ToString().Substring(dResult.ToString().IndexOf('.') + 1, 1)))
                    {
                        dResult = (int)dResult + Math.Sign(dResult);
                    }
                }
            }
            return dResult;

        }

        /// <summary>
        /// To convert Range Protect Temperature
        /// </summary>
        /// <param name="context"></param>
        public void ConvertRangeProtectTemperature(Context context)
        {
            // Hidden elements are left untouched.
            if (context.Element.Visible)
            {
                float value = 0;
                SectionElement se = context.Element as SectionElement;
                DataGridViewRow row = context.Control as DataGridViewRow;
                string column = row.DataGridView.Name + columnValue;
                DataGridViewCell cell = row.Cells[column];

                if (se.Value != null)
                {
                    if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT)
                    {
                        float f;
                        if (float.TryParse(se.Value, NumberStyles.Number, Utilities.culture, out f))
                        {
                            // The stored number is decoded as raw / 3 − 40 in Celsius, then
                            // converted with the offset: raw 150 gives 10 °C and 50 °F.
                            f = (float)(f / 3 - 40);
                            f = (float)(1.8 * f + 32);
                            // se.Value is replaced by the display number, so the element no longer
                            // holds the raw value after this call.
                            se.Value = f.ToString();
                            se.Unit = "°F";
                            // If se.Value does not parse, value stays 0 and the unit is left as it
                            // was, so 0 is written to se.Value and the cell.
                            value = float.Parse(se.Value, Utilities.culture);
                        }
                    }
                    else
                    {
                        se.Unit = "°C";
                        // float.Parse throws when the Celsius raw value is not a number.
                        value = float.Parse(se.Value, Utilities.culture);
                        value = (float)(value / 3 - 40);
                    }
                    // Rounds to one decimal, to even at exact midpoints: raw 151 gives 10.333 and
                    // shows 10.3.
                    value = (float)Math.Round((double)value, 1);

                    se.Value = value.ToString();
                    cell.Value = se.Value + " " + se.Unit;
                }
            }

        }
        /// <summary>
        /// To convert temperatue for compresor restart for display.
        /// </summary>
        /// <param name="context"></param>
        public void ConvertTempForCompRestart(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            // Not-applicable and "0" both lock the row as not applicable. Any other value, even
            // non-numeric text, is converted and the row made editable.
            if (context.Element.Value != ControlResource.NotApplicable && context.Element.Value != "0")
            {
                SectionElement se = context.Element as SectionElement;
                string column = row.DataGridView.Name + columnValue;
                DataGridViewCell cell = row.Cells[column];
                string value = se.Value;

                // ConvertCompRestartOffset sets se.Unit and returns the converted text through ref
                // value, so it must run before the unit is appended.
                ConvertCompRestartOffset(se, ref value);
                cell.Value = value + " " + se.Unit;

                row.ReadOnly = false;
                row.DefaultCellStyle = Utilities.SetBackForeColor(true);
            }
            else
            {
                // The element's own value is set to the not-applicable text, so a stored 0 is
                // replaced.
                context.Element.Value = ControlResource.NotApplicable;
                row.ReadOnly = true;
                row.DefaultCellStyle = Utilities.SetBackForeColor(false);
            }

        }

        /// <summary>
        /// To convert comporessor restart value in celsius/fahrenheit, returns float output as well as modifies the reference value
        /// </summary>
        /// <param name="element">base element holding string input</param>
        /// <param name="value">calculated input at function</param>
        /// <returns></returns>
        public float ConvertCompRestartOffset(SectionElement element, ref string value)
        {

            // Null or empty text returns 0 and leaves value unchanged.
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }

            float dResult;
            if (float.TryParse(value, NumberStyles.Number, Utilities.culture, out dResult))
            {
                if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT)
                {
                    // Delta conversion with the 1.8 factor and no offset.
                    dResult = (float)(1.8 * dResult);
                    if (dResult.ToString().Contains("."))
                    {
                        string temp = string.Empty;
                        // The number is split at '.' so its decimals can be read as text.
                        String[] integerDecimals = dResult.ToString().Split('.');

                        // Only results with two or more decimals are reduced to one.
                        if (integerDecimals.Length >= 2 && integerDecimals[1].Length >= 2)
                        {
                            // oneList is appended to without clearing, so it holds oneArr's digits
                            // plus whatever earlier handlers left; duplicates do not change
                            // Contains.
                            oneList.AddRange(oneArr);
                            // When the second decimal is in oneList, the first two decimals are
                            // rounded to one; otherwise they are cut to one. For example, 1.7
                            // gives 3.06, which becomes 3.1 if "6" is in the list and 3 otherwise.
                            if (oneList.Contains(integerDecimals[1].Substring(1, 1)))
                            {
                                float.TryParse(Math.Round(double.Parse(integerDecimals[0] + "." + integerDecimals[1].Substring(0, 2), Utilities.culture), 1).ToString(), NumberStyles.Number, Utilities.culture, out dResult);
                            }
                            else
                            {
                                float.TryParse(integerDecimals[0] + "." + integerDecimals[1].Substring(0, 1), NumberStyles.Number, Utilities.culture, out dResult);
                            }
                        }
                    }
                    // value gets the result in Utilities.culture format, the text the caller
                    // shows.
                    value = dResult.ToString(Utilities.culture);
                    element.Unit = "°F";
                }
                else
                {
                    element.Unit = "°C";
                    // In Celsius the value is passed with the element's increment to
                    // RoundFloatToIncrementDelta.
                    dResult = RoundFloatToIncrementDelta(element.Increment, dResult);

                        value = dResult.ToString(Utilities.culture);
                }
            }
            else if (element.Value == ControlResource.NotApplicable)
            {
                // When the text does not parse and the element holds the not-applicable text,
                // value becomes that text and 0 is returned. Any other parse failure returns 0
                // with value unchanged.
                value = element.Value;
                dResult = 0;
            }
            return dResult;
        }

        /// <summary>
        /// This method is used to convert FloatDeltaTemp to EEV before read . No need of Quantisation 
        /// </summary>
        /// <param name="context"></param>
        public void RevertTemperatureForFloatDeltaTemp(Context context)
        {
            SectionElement se = context.Element as SectionElement;
            DataGridViewRow row = context.Control as DataGridViewRow;

            string column = row.DataGridView.Name + columnValue;
            DataGridViewCell cell = row.Cells[column];

            // A null cell leaves the element as it is.
            if (cell.Value != null)
            {
                // se.Unit must not be null here. Only °F, as set by the display handlers, is
                // converted back; any other unit copies se.Value into ActualValue unchanged.
                if (se.Unit.Equals("°F"))
                {
                    double dResult;
                    // The unit suffix is stripped before parsing; text that does not parse leaves
                    // se.Value and ActualValue untouched.
                    if (double.TryParse(cell.Value.ToString().Replace(" " + se.Unit, ""), NumberStyles.Number, Utilities.culture, out dResult))
                    {
                        halfList.Clear();
                        oneList.Clear();
                        zeroList.Clear();
                        halfList.AddRange(halfArr);
                        oneList.AddRange(oneArr);
                        zeroList.AddRange(zeroArr);
                        // Inverse of the delta conversion: 9 °F gives 5.
                        dResult = (double)(dResult / 1.8);

                        if (se.Name == "PerishRestartTemp" || se.Name == "PerishOverrideTemp" || se.Name == "FrozenRestartTemp" || se.Name == "FrozenOverrideTemp")
                        {
                            // 8-bit restart and override temperatures are rounded to one decimal,
                            // midpoints away from zero, and stored as ActualValue.
                            if (se.BitLength == 8)
                            {
                                dResult = Math.Round(dResult, 1, MidpointRounding.AwayFromZero);
                                se.ActualValue = dResult.ToString();
                            }
                        }

                        if (se.Name != "FrozenShutdownOffset")
                        {
                            double incrementval = 0.1f;
                            if (!string.IsNullOrEmpty(se.Increment.ToString()))
                            {

                                incrementval = se.Increment;
                            }


                            // Snapping applies only for a 0.5 increment when the value is off the
                            // half step. The lists here lack the Fahrenheit display's move of the
                            // digit 7.
                            if (incrementval == 0.5 && dResult % 0.5 != 0)
                            {
                                if (se.Name == "PerishRestartTemp" || se.Name == "FrozenRestartTemp")
                                {

                                    // Restart temperatures in 3.3–3.7 are floored to 3 without a
                                    // digit lookup.
                                    if (dResult >= 3.3 && dResult <= 3.7)
                                    {
                                        dResult = Math.Floor(dResult);
                                    }
                                }


                                else
                                {

                                    // Other elements are rounded to one decimal before the digit
                                    // lookup: 8 °F gives 4.444, then 4.4, and the digit "4" picks
                                    // the list.
                                    dResult = Math.Round(dResult, 1, MidpointRounding.AwayFromZero);
                                    if (halfList.Contains(dResult.ToString().Substring((dResult.ToString()).IndexOf('.') + 1, 1)))
                                    {
                                        dResult = (int)dResult + Math.Sign(dResult) * 0.5;

                                    }
                                    else if (zeroList.Contains(dResult.ToString().Substring((dResult.ToString()).IndexOf('.') + 1, 1)))
                                    {
                                        dResult = (int)dResult;
                                    }
                                    else if (oneList.Contains(dResult.ToString().Substring((dResult.ToString()).IndexOf('.') + 1, 1)))
                                    {
                                        dResult = (int)dResult + Math.Sign(dResult);
                                    }
                                }
                            }

                        }
                        // se.Value gets the degrees in the default number format, which may hold
                        // many decimals when no snapping applied: 8 °F for FrozenShutdownOffset
                        // gives 4.444….
                        se.Value = dResult.ToString();

                        // To revert the values in percentage of rounding off
                        double defVal;
                        // ActualValue, set above for 8-bit elements, is cleared again when the
                        // result equals the element's default value parsed without its unit.
                        if (se.DefaultValue != null && double.TryParse(se.DefaultValue.Replace(" " + se.Unit, ""), NumberStyles.Number, Utilities.culture, out defVal) && dResult == defVal)
                        {
                            se.ActualValue = null;
                        }
                    }

                }
                else
                {
                    // Non-Fahrenheit units keep se.Value and mirror it into ActualValue.
                    se.ActualValue = se.Value;
                }
            }

        }

        /// <summary>
        /// To revert the hours and days property value to minutes
        /// </summary>
        /// <param name="context"></param>
        public void RevertHourToMin(Context context)
        {
            SectionElement se = context.Element as SectionElement;
            DataGridViewRow row = context.Control as DataGridViewRow;

            string column = row.DataGridView.Name + columnValue;
            DataGridViewCell cell = row.Cells[column];

            // A null cell leaves se.Value as it was.
            if (cell.Value == null)
            {
                return;
            }

            if (se.Unit == Enumerations.DataTypes.Hours.ToString())
            {
                int v = 0;
                // The unit suffix, such as " Hours", is removed.
                string tempStr = cell.Value.ToString().Replace(" " + se.Unit, "");
                if (se.Name == "EngineProtectHours" || se.Name == "TotalEngineHours" || se.Name == "EngineSleepHours" || se.Name == "TotalStandByHours" || se.Name == "SwitchOnProtectHours" || se.Name == "TotalSwitchOnHours" || se.Name == "SwitchOnSleepHours" || se.Name == "CompressorRunHours" ||
                     se.Name == "HighSpeedHours"|| se.Name == "SwitchOnStandbyHours" || se.Name == "StandbyRunElectricMotorHours")
                {
                    // Parses the "xH yM" text from ConvertMinToHour: "2H 30M" gives hours "2" and
                    // minutes "30", stored as 150. The minute part must be a whole number: "2H
                    // 30.5M" makes Convert.ToInt32 throw, and text without H or M makes Substring
                    // throw.
                    int hourIndex = cell.Value.ToString().IndexOf("H");
                    int min = cell.Value.ToString().IndexOf("M");
                    string hours = cell.Value.ToString().Substring(0, hourIndex);
                    int sec = Convert.ToInt32(cell.Value.ToString().Substring(hourIndex + 2, min - (hourIndex + 2))) + (Convert.ToInt32(hours) * 60);
                    se.Value = sec.ToString();
                }

                else
                {
                    // Other hour elements are cut to whole hours and multiplied by 60, so "2.5
                    // Hours" gives 120; unparsable text gives 0.
                    float .TryParse(tempStr, NumberStyles.Number, Utilities.culture, out float f);
                    v = (int)f;
                    v *= 60;
                    se.Value = v.ToString();
                }

            }
            else if (se.Unit == Enumerations.DataTypes.Days.ToString())
            {
                int v = 0;
                string tempStr = cell.Value.ToString().Replace(" " + se.Unit, "");

                // OFF, the display for zero days, becomes 0.
                if (tempStr == "OFF")
                    tempStr = "0";

                if (float.TryParse(tempStr, NumberStyles.Number, Utilities.culture, out float f))
                {
                    v = (int)f;
                    // Whole days times 1440 minutes: "3 Days" gives 4320, and a parse failure
                    // stores "0".
                    v *= 24 * 60;
                }
                se.Value = v.ToString();
            }
        }

        /// <summary>
        /// Shows a minute count as whole days unless the option selected in the element mapped to
        /// this one carries a cycles label. Unlike ConvertMinToHour, the label is matched against
        /// the literal word "cycles", the unit is not changed and zero is not shown as OFF.
        /// </summary>
        public void ConvertMinToDays(Context context)
        {
            SectionElement se = context.Element as SectionElement;
            int v = 0;


            var fetchedFirstElement = context.ElementMapper;

            SectionElement controlElement = null;

            // The first element whose ElementMap names this element is the control element.
            foreach (var element in fetchedFirstElement)
            {
                if (element.Value != null && (element.Value.ElementMap != null && element.Value.ElementMap.Equals(se.Name)))
                {
                    controlElement = element.Value as SectionElement;
                    break;
                }
            }


            if (controlElement != null)
            {
                SectionElementEnumeration[] controlElementEnumerations = controlElement.GetEnumerations() as SectionElementEnumeration[];


                bool isSet = false;

                if (controlElementEnumerations != null)
                {
                    for (int i = 0; i < controlElementEnumerations.Length; i++)
                    {
                        if (controlElement.Value == null)
                        {
                            break;
                        }

                        if (controlElement.Value.ToString().Equals(controlElementEnumerations[i].Key.ToString()))
                        {
                            // A label holding "cycles" anywhere, at its start too, keeps the
                            // value as a count.
                            if (controlElementEnumerations[i].Value.ToLower().IndexOf("cycles") >= 0)
                            {
                                // A cycles option keeps the raw count. A value that is not an
                                // integer continues the scan and, with the fallback parse failing
                                // too, ends as 0.
                                if (int.TryParse(se.Value, out v))
                                {
                                    isSet = true;
                                    break;
                                }
                                continue;
                            }
                            // A selected option without cycles ends the scan, and the value is
                            // divided into days below.
                            break;
                        }
                    }

                }
                if (!isSet)
                {
                    if (int.TryParse(se.Value, out v))
                    {
                        // Integer division by 1440: 2000 minutes gives 1.
                        v /= 1440;
                    }
                }
            }
            else if (int.TryParse(se.Value, out v))
            {
                v /= 1440;
            }

            // With a row only the cell is written; without one, se.Value is overwritten with the
            // day count.
            if (context.Control != null)
            {

                DataGridViewRow row = context.Control as DataGridViewRow;
                string column = row.DataGridView.Name + columnValue;
                DataGridViewCell cell = row.Cells[column];
                if (se.Unit != null)
                {
                    cell.Value = v.ToString() + " " + se.Unit;
                }
                else
                {
                    cell.Value = v.ToString();
                }

            }
            else
            {
                se.Value = v.ToString();
            }
        }
    }
}
