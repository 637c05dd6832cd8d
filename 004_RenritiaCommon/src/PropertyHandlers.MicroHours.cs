/*
 * Validates and converts temperature and hour values in DataGridView rows of a configuration grid.
 * Each handler receives a Context that carries the current element, its row control, and maps of
 * sibling rows and elements keyed by name. Temperature handlers strip the unit suffix from the
 * cell text, parse it with Utilities.culture, convert element limits to the active unit through
 * ConvertTemperatureValue, round by the element's increment, and set an error string on the cell
 * instead of throwing. Hour handlers parse "hours unit" or "HH:mm" text and run range and decimal
 * checks; only when both pass do they recompute totals and the cross-row checks. Several handlers
 * write into sibling rows looked up in ControlMapper, so those rows must be registered under the
 * expected keys for the updates to happen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.Net.NetworkInformation;

namespace Renritia.Common
{
    /// <summary>
    /// Property Handler Class. This have all custom validations.
    /// </summary>
    public sealed partial class PropertyHandlers
    {
        #region Validations

        /// <summary>
        /// This is for validate temperature range.
        /// </summary>
        /// <param name="context">Context object.</param>
        public void ValidateRangeProtectTemp(Context context)
        {
            // Only visible elements are checked. For a hidden element the method changes nothing,
            // including the cell's value and its error text.
            if (context.Element.Visible)
            {
                // context.Control must be a DataGridViewRow. The value cell is found by the grid's
                // name followed by the columnValue suffix, so the column naming must follow that
                // pattern.
                DataGridViewRow row = context.Control as DataGridViewRow;
                string columnName = row.DataGridView.Name + this.columnValue;
                DataGridViewTextBoxCell textBoxCell = row.Cells[columnName] as DataGridViewTextBoxCell;
                string configurationValue = "dgvConfigurationValue";
                textBoxCell.ErrorText = string.Empty;
                // decPoint is the smallest gap allowed between the paired minimum and maximum. It
                // is set again below from the unit: 5 in Celsius and 9 in Fahrenheit, because a 5
                // °C spread equals a 9 °F spread.
                decimal decPoint = 5.0M;
                decimal result = 0.0M;
                string temperatureUnit = Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT ? "°F" : "°C";
                // The " unit" suffix is removed before parsing. If the text does not parse, result
                // stays 0 and every check below runs against 0.
                decimal.TryParse(textBoxCell.EditedFormattedValue.ToString().Replace(" " + context.Element.Unit, ""), NumberStyles.Number, Utilities.culture, out result);
                // Any increment other than exactly 0.1F gives a whole number. decimal Math.Round
                // rounds a midpoint to the even neighbour, so 12.6 becomes 13 and 12.5 becomes 12.
                if (context.Element.Increment != 0.1F)
                {
                    result = Math.Round(result);
                }

                // The normalized number is written back with the element's unit, so the cell shows
                // for example "13 °C" whatever was typed.
                textBoxCell.Value = result.ToString() + " " + context.Element.Unit;
                if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
                {
                    decPoint = 9.0M;
                }
                else
                {
                    decPoint = 5.0M;
                }

                textBoxCell.ErrorText = string.Empty;
                var maxTemp = context.Element.MaxValue;
                var minTemp = context.Element.MinValue;
                // Both limits are converted through ConvertTemp and then rounded to whole numbers
                // before the compare, so the range test works in whole degrees even when the entry
                // keeps a decimal.
                decimal maximumTemp = (decimal)this.ConvertTemp(context.Element, ref maxTemp, false);
                decimal minimumTemp = (decimal)this.ConvertTemp(context.Element, ref minTemp, false);
                maximumTemp = Math.Round(maximumTemp);
                minimumTemp = Math.Round(minimumTemp);
                textBoxCell.ErrorText = string.Empty;
                if (result < minimumTemp || result > maximumTemp)
                {
                    // The format receives the maximum, then the minimum, then the unit symbol. The
                    // resource string decides the order in which the user sees them.
                    textBoxCell.ErrorText = string.Format(Renritia.Common.Resources.MessageResource.SetPointValueChangeMessage, maximumTemp.ToString(), minimumTemp.ToString(), temperatureUnit);
                }

                // ElementMap is a comma-separated list. Entry 0 is the key of the partner limit
                // row, and entry 1 is the key of the row that receives the midpoint.
                string[] elementMap = context.Element.ElementMap.Split(",".ToCharArray());

                // if the controlMapper includes the mapped range protect row, then check this value against it; otherwise dont check this range.
                if (context.ControlMapper.ContainsKey(elementMap[0]))
                {
                    // The partner value is read from the stored Value of the same column, not from
                    // its edited text. The partner's own error text is cleared first.
                    DataGridViewCell minValueCell = (context.ControlMapper[elementMap[0]] as DataGridViewRow).Cells[columnName];
                    minValueCell.ErrorText = string.Empty;

                    string minValue = minValueCell.Value.ToString();
                    decimal result1 = 0.0M;
                    decimal.TryParse(minValue.ToString().Replace(" " + context.Element.Unit, ""), NumberStyles.Number, Utilities.culture, out result1);
                    // When the partner is the maximum row, this row is the minimum. Example in °C:
                    // minimum 2 and maximum 6 leaves a gap of 4, which is below 5 and raises the
                    // difference message. A maximum below the minimum raises the ordering message
                    // first.
                    if (elementMap[0] == "RangeProtectMaxTemp")
                    {
                        if (result1 < result)
                        {
                            textBoxCell.ErrorText = Renritia.Common.Resources.MessageResource.RangeProtectMinErrorMessage;
                        }
                        else if (result1 - result < decPoint)
                        {
                            textBoxCell.ErrorText = Renritia.Common.Resources.MessageResource.RangeProtectMinDiffErrMessage;
                        }
                        else
                        {
                            if (context.ControlMapper.ContainsKey(elementMap[1]))
                            {
                                DataGridViewRow row1 = context.ControlMapper[elementMap[1]] as DataGridViewRow;
                                // An Index of -1 means the row is not placed in a grid, so no
                                // midpoint is written to it.
                                if (row1.Index != -1)
                                {
                                    DataGridViewCell rowValue = row1.Cells[configurationValue];
                                    // The midpoint is written only when both order and gap are
                                    // valid. The decimal sum is cast to float, halved, and rounded
                                    // to one decimal; for example 2 and 9 give "5.5 °C". The
                                    // suffix comes from the global unit, not from the element.
                                    float currentValue = (float)(result1 + result) / 2;
                                    rowValue.Value = Math.Round((double)currentValue, 1).ToString() + " " + temperatureUnit;
                                    // RefreshEdit and then Refresh make the other grid show the
                                    // new midpoint right away.
                                    row1.DataGridView.RefreshEdit();
                                    row1.DataGridView.Refresh();
                                }
                            }
                        }
                    }
                    else if (elementMap[0] == "RangeProtectMinTemp")
                    {
                        // This is the mirror case: the partner is the minimum row and this row is
                        // the maximum. It uses the same gap rule, for example a maximum of 8 over
                        // a minimum of 4 in °C is an error because 4 is below 5.
                        if (result1 > result)
                        {
                            textBoxCell.ErrorText = Renritia.Common.Resources.MessageResource.RangeProtectMaxErrorMessage;
                        }
                        else if (result - result1 < decPoint)
                        {
                            textBoxCell.ErrorText = Renritia.Common.Resources.MessageResource.RangeProtectMinDiffErrMessage;
                        }
                        else
                        {
                            if (context.ControlMapper.ContainsKey(elementMap[1]))
                            {
                                DataGridViewRow row1 = context.ControlMapper[elementMap[1]] as DataGridViewRow;
                                if (row1.Index != -1)
                                {
                                    DataGridViewCell rowValue = row1.Cells[configurationValue];
                                    float currentValue = (float)(result + result1) / 2;
                                    rowValue.Value = Math.Round((double)currentValue, 1).ToString() + " " + temperatureUnit;
                                    row1.DataGridView.RefreshEdit();
                                    row1.DataGridView.Refresh();
                                }
                            }
                        }
                    }
                }

                // Refreshing the edit control makes the current cell show the rewritten value and
                // any error text set above.
                row.DataGridView.RefreshEdit();
            }
        }

        /// <summary>
        /// This is For Set Readonly for Micro Grid.
        /// </summary>
        /// <param name="context">Context Object.</param>
        public void SetRowReadOnly(Context context)
        {
            // Elements that are not a SectionElement are ignored.
            SectionElement element = context.Element as SectionElement;
            if (element != null)
            {
                int elementValue = 0;
                // Only the part before the first colon counts, so "7:30" gives 7. Empty or null
                // text gives 0. Convert.ToInt32 raises a FormatException on text that is not
                // numeric.
                if (element.Value != null && element.Value != "")
                {
                    if (element.Value.IndexOf(':') > 0)
                    {
                        elementValue = Convert.ToInt32(element.Value.Substring(0, element.Value.IndexOf(':')));
                    }
                    else
                    {
                        elementValue = Convert.ToInt32(element.Value);
                    }
                }

                DataGridViewRow dataGridViewRow = null;
                if (context.Control != null)
                {
                    dataGridViewRow = context.Control as DataGridViewRow;
                    // The SwitchOnHours row never locks the grid.
                    if (element.Name != "SwitchOnHours")
                    {
                        // The grid becomes read-only once an element value reaches 6, or once the
                        // global flag is already false. The flag is then cleared, so every later
                        // call also locks and the lock does not undo itself here.
                        if (elementValue >= 6 || !Utilities.glblnIsSetNewMicroGridEditable)
                        {
                            dataGridViewRow.DataGridView.ReadOnly = true;
                            Utilities.glblnIsSetNewMicroGridEditable = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This is For Calculate Switch ON Hours for Micro.
        /// </summary>
        /// <param name="context">Context Object.</param>
        public void CalculateSwitchOnHours(Context context)
        {
            string diesel = "DieselHours";
            string standBy = "StandbyHours";
            string idle = "IdleHours";
            string switchOn = "SwitchOnHours";
            // The SwitchOnHours row is read by the indexer below without its own key check, so it
            // must be registered together with the three source rows.
            if (context.ControlMapper.ContainsKey(diesel) && context.ControlMapper.ContainsKey(standBy) && context.ControlMapper.ContainsKey(idle))
            {
                DataGridViewRow dieselRow = context.ControlMapper[diesel] as DataGridViewRow;
                DataGridViewRow standByRow = context.ControlMapper[standBy] as DataGridViewRow;
                DataGridViewRow idleModeRow = context.ControlMapper[idle] as DataGridViewRow;
                DataGridViewRow switchOnRow = context.ControlMapper[switchOn] as DataGridViewRow;
                if (dieselRow != null && standByRow != null && idleModeRow != null && switchOnRow != null)
                {
                    // The column name comes from the diesel row's grid, so all four rows must sit
                    // in the same grid for the cell lookups to match.
                    string columnValue = dieselRow.DataGridView.Name + "Value";

                    DataGridViewTextBoxCell dieselTimneCell = dieselRow.Cells[columnValue] as DataGridViewTextBoxCell;
                    DataGridViewTextBoxCell standByTimeCell = standByRow.Cells[columnValue] as DataGridViewTextBoxCell;
                    DataGridViewTextBoxCell idleModeCell = idleModeRow.Cells[columnValue] as DataGridViewTextBoxCell;
                    DataGridViewTextBoxCell switchOnCell = switchOnRow.Cells[columnValue] as DataGridViewTextBoxCell;

                    if (dieselTimneCell != null && standByTimeCell != null && idleModeCell != null && switchOnCell != null)
                    {
                        // EditedFormattedValue is used so that text still being typed counts in
                        // the sum.
                        string diesel_HH = dieselTimneCell.EditedFormattedValue.ToString();
                        string standBy_HH = standByTimeCell.EditedFormattedValue.ToString();
                        string idle_HH = idleModeCell.EditedFormattedValue.ToString();

                        string diesel_mm = "00";
                        string standBy_mm = "00";
                        string idle_mm = "00";
                        // Each source is read in one of two forms. "12 h" keeps only the number
                        // before the space and its minutes stay "00". "12:30" splits into hours 12
                        // and minutes 30. A string that begins with a space or a colon matches
                        // neither form.
                        if (diesel_HH.IndexOf(" ") > 0)
                        {
                            diesel_HH = diesel_HH.Substring(0, diesel_HH.IndexOf(" "));
                        }
                        else if (diesel_HH.IndexOf(":") > 0)
                        {
                            diesel_mm = diesel_HH.Substring(diesel_HH.IndexOf(":") + 1);
                            diesel_HH = diesel_HH.Substring(0, diesel_HH.IndexOf(":"));
                        }

                        if (standBy_HH.IndexOf(" ") > 0)
                        {
                            standBy_HH = standBy_HH.Substring(0, standBy_HH.IndexOf(" "));
                        }
                        else if (standBy_HH.IndexOf(":") > 0)
                        {
                            standBy_mm = standBy_HH.Substring(standBy_HH.IndexOf(":") + 1);
                            standBy_HH = standBy_HH.Substring(0, standBy_HH.IndexOf(":"));
                        }

                        if (idle_HH.IndexOf(" ") > 0)
                        {
                            idle_HH = idle_HH.Substring(0, idle_HH.IndexOf(" "));
                        }
                        else if (idle_HH.IndexOf(":") > 0)
                        {
                            idle_mm = idle_HH.Substring(idle_HH.IndexOf(":") + 1);
                            idle_HH = idle_HH.Substring(0, idle_HH.IndexOf(":"));
                        }

                        float hpTot = 0;
                        float spTot = 0;
                        float imTot = 0;
                        // A part that does not parse counts as 0 hours.
                        float.TryParse(diesel_HH, NumberStyles.Number, Utilities.culture, out hpTot);
                        float.TryParse(standBy_HH, NumberStyles.Number, Utilities.culture, out spTot);
                        float.TryParse(idle_HH, NumberStyles.Number, Utilities.culture, out imTot);

                        // Hours are cut to whole numbers, so 12.9 counts as 12.
                        int totHpTime = (int)hpTot;
                        int totSpTime = (int)spTot;
                        int totImTime = (int)imTot;

                        int totals = totHpTime + totSpTime + totImTime;
                        int hh_total = 0;
                        int mm_total = 0;

                        int swon_HourMins = 0;
                        // hh_total, mm_total and swon_HourMins receive the minute parts of the
                        // diesel, standby and idle rows, in that order.
                        int.TryParse(diesel_mm, NumberStyles.Number, Utilities.culture, out hh_total);
                        int.TryParse(standBy_mm, NumberStyles.Number, Utilities.culture, out mm_total);
                        int.TryParse(idle_mm, NumberStyles.Number, Utilities.culture, out swon_HourMins);
                        int sub_total = hh_total + mm_total + swon_HourMins;
                        int total_mins = 0;
                        // Minutes over 59 carry into hours. For example 40 + 30 + 50 = 120 minutes
                        // adds 2 hours and leaves 0; 40 + 30 + 55 = 125 adds 2 hours and leaves 5.
                        if (sub_total > 59)
                        {
                            total_mins = sub_total / 60;
                            totals += total_mins;
                            sub_total = sub_total % 60;
                        }

                        if (context.ElementMapper.ContainsKey(switchOn))
                        {
                            SectionElement switchOnElement = context.ElementMapper[switchOn] as SectionElement;
                            if (switchOnElement != null)
                            {
                                // With a unit the result shows whole hours only, for example "25
                                // h", and the leftover minutes are not shown. Without a unit it is
                                // written as "HH:mm" with two-digit minutes, for example "25:05".
                                if (!string.IsNullOrEmpty(switchOnElement.Unit))
                                {
                                    switchOnCell.Value = totals.ToString() + " " + switchOnElement.Unit;
                                }
                                else
                                {
                                    switchOnCell.Value = $"{totals}:{sub_total:00}";
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This is For Validate MicroHours Hour and Mins.
        /// </summary>
        /// <param name="context">Context Object.</param>
        public void ValidateMicroHours(Context context)
        {
            // element.MinValue and MaxValue must be integer strings, because int.Parse throws on
            // anything else.
            DataGridViewRow dataGridViewRow = context.Control as DataGridViewRow;
            SectionElement element = context.Element as SectionElement;
            if (dataGridViewRow != null)
            {
                DataGridView dataGridView = dataGridViewRow.DataGridView;
                string columnName = "Value";
                string Column = dataGridView.Name + columnName;
                DataGridViewCell cell = dataGridView[Column, dataGridViewRow.Index];
                // Here the decimal check runs even when the range check fails. The handlers below
                // run it only after the range check passes.
                this.MinMaxIntChecker(cell, element, int.Parse(element.MinValue), int.Parse(element.MaxValue));
                this.DecimalPointChecker(cell, element);
            }
        }

        /// <summary>
        /// This is Validate for Engine Protect Hours.
        /// </summary>
        /// <param name="context">Context Object.</param>
        public void ValidateForEngineProtectHrs(Context context)
        {
            DataGridViewRow dataGridViewRow = context.Control as DataGridViewRow;
            SectionElement element = context.Element as SectionElement;
            if (dataGridViewRow != null)
            {
                DataGridView dataGridView = dataGridViewRow.DataGridView;
                string columnName = "Value";
                string Column = dataGridView.Name + columnName;
                DataGridViewCell cell = dataGridView[Column, dataGridViewRow.Index];
                // Totals and cross-row checks run only when the range check and the decimal check
                // both pass. The total engine hours are recomputed first, so the comparisons that
                // follow see the new total.
                if (this.MinMaxIntChecker(cell, element, int.Parse(element.MinValue), int.Parse(element.MaxValue)))
                {
                    if (this.DecimalPointChecker(cell, element))
                    {
                        this.CalculateTotalEngineHrs(context.ControlMapper, context.ElementMapper);
                        this.EngineProtectHrsSwitchOnProtectHrsValidation(context.ControlMapper);
                        this.TotalEngineHrsTotalSwitchOnHrsValidation(context.ControlMapper);
                        this.HighSpeedHoursValidation(context.ControlMapper);
                    }
                }
            }
        }

        /// <summary>
        /// This is Validate for Engine Sleep Hours.
        /// </summary>
        /// <param name="context">Context Object.</param>
        public void ValidateForEngineSleepHrs(Context context)
        {
            DataGridViewRow dataGridViewRow = context.Control as DataGridViewRow;
            SectionElement element = context.Element as SectionElement;
            if (dataGridViewRow != null)
            {
                DataGridView dataGridView = dataGridViewRow.DataGridView;
                string columnName = "Value";
                string Column = dataGridView.Name + columnName;
                DataGridViewCell cell = dataGridView[Column, dataGridViewRow.Index];
                // This follows the engine-protect path, but pairs the engine sleep hours with the
                // switch-on sleep hours. The total engine hours are again recomputed before any
                // comparison.
                if (this.MinMaxIntChecker(cell, element, int.Parse(element.MinValue), int.Parse(element.MaxValue)))
                {
                    if (this.DecimalPointChecker(cell, element))
                    {
                        this.CalculateTotalEngineHrs(context.ControlMapper, context.ElementMapper);
                        this.EngineSleepHrsSwitchOnSleepHrsValidation(context.ControlMapper);
                        this.TotalEngineHrsTotalSwitchOnHrsValidation(context.ControlMapper);
                        this.HighSpeedHoursValidation(context.ControlMapper);
                    }
                }
            }
        }

        /// <summary>
        /// This is Validate for Switchon Protect Hours.
        /// </summary>
        /// <param name="context">Context Object.</param>
        public void ValidateForSwitchonProtectHrs(Context context)
        {
            DataGridViewRow dataGridViewRow = context.Control as DataGridViewRow;
            SectionElement element = context.Element as SectionElement;
            if (dataGridViewRow != null)
            {
                DataGridView dataGridView = dataGridViewRow.DataGridView;
                string columnName = "Value";
                string Column = dataGridView.Name + columnName;
                DataGridViewCell cell = dataGridView[Column, dataGridViewRow.Index];
                // Here the total switch-on hours are recomputed instead of the engine total. The
                // protect-hours pairing check then compares them with the engine protect hours.
                if (this.MinMaxIntChecker(cell, element, int.Parse(element.MinValue), int.Parse(element.MaxValue)))
                {
                    if (this.DecimalPointChecker(cell, element))
                    {
                        this.CalculateTotalSwitchOnHrs(context.ControlMapper, context.ElementMapper);
                        this.EngineProtectHrsSwitchOnProtectHrsValidation(context.ControlMapper);
                        this.TotalEngineHrsTotalSwitchOnHrsValidation(context.ControlMapper);
                        this.HighSpeedHoursValidation(context.ControlMapper);
                    }
                }
            }
        }

        /// <summary>
        /// This is Validate for Switch onSleep Hour.
        /// </summary>
        /// <param name="context">Context Object.</param>
        public void ValidateForSwitchOnSleepHour(Context context)
        {
            DataGridViewRow dataGridViewRow = context.Control as DataGridViewRow;
            SectionElement element = context.Element as SectionElement;
            if (dataGridViewRow != null)
            {
                DataGridView dataGridView = dataGridViewRow.DataGridView;
                string columnName = "Value";
                string Column = dataGridView.Name + columnName;
                DataGridViewCell cell = dataGridView[Column, dataGridViewRow.Index];
                // This mirrors the switch-on protect path. It recomputes the switch-on total, then
                // checks the sleep-hours pairing, the totals comparison and the high-speed limit.
                if (this.MinMaxIntChecker(cell, element, int.Parse(element.MinValue), int.Parse(element.MaxValue)))
                {
                    if (this.DecimalPointChecker(cell, element))
                    {
                        this.CalculateTotalSwitchOnHrs(context.ControlMapper, context.ElementMapper);
                        this.EngineSleepHrsSwitchOnSleepHrsValidation(context.ControlMapper);
                        this.TotalEngineHrsTotalSwitchOnHrsValidation(context.ControlMapper);
                        this.HighSpeedHoursValidation(context.ControlMapper);
                    }
                }
            }
        }

        /// <summary>
        /// This is Validate for High Speed Hours.
        /// </summary>
        /// <param name="context">Context Object.</param>
        public void ValidateForHighSpeedHrs(Context context)
        {
            DataGridViewRow dataGridViewRow = context.Control as DataGridViewRow;
            SectionElement element = context.Element as SectionElement;
            if (dataGridViewRow != null)
            {
                DataGridView dataGridView = dataGridViewRow.DataGridView;
                string columnName = "Value";
                string Column = dataGridView.Name + columnName;
                DataGridViewCell cell = dataGridView[Column, dataGridViewRow.Index];
                // No total depends on high-speed hours, so only the high-speed check and the
                // comparison of the two totals run again.
                if (this.MinMaxIntChecker(cell, element, int.Parse(element.MinValue), int.Parse(element.MaxValue)))
                {
                    if (this.DecimalPointChecker(cell, element))
                    {
                        this.HighSpeedHoursValidation(context.ControlMapper);
                        this.TotalEngineHrsTotalSwitchOnHrsValidation(context.ControlMapper);
                    }
                }
            }
        }

        /// <summary>
        /// This is Validate for USW Micro Hours Alram.
        /// </summary>
        /// <param name="context">Context Object.</param>
        public void ValidateUIforMicroHours(Context context)
        {
            string totHrs = "TotalEngineHours";
            string totStandByHours = "TotalStandByHours";
            string totSWHrs = "TotalSwitchOnHours";
            bool isStandByOk = false;
            bool isEngineHrsOk = false;
            bool isSWHrsOk = false;
            bool isHoursCheck = false;
            string column = string.Empty;
            SectionElement sectionElement = context.Element as SectionElement;
            Dictionary<string, ISectionElement> elementMapper = context.ElementMapper;
            Dictionary<string, object> controlMapper = context.ControlMapper;

            // Nothing below runs unless ValidateDataInSetNewMicroHours passes.
            if (this.ValidateDataInSetNewMicroHours(context.ControlMapper))
            {
                if (controlMapper.ContainsKey(totHrs))
                {
                    DataGridViewRow dataGridViewRowHrs = controlMapper[totHrs] as DataGridViewRow;
                    if (dataGridViewRowHrs != null)
                    {
                        column = dataGridViewRowHrs.DataGridView.Name + "Value";
                        DataGridViewTextBoxCell totalHoursCell = dataGridViewRowHrs.Cells[column] as DataGridViewTextBoxCell;
                        if (totalHoursCell != null)
                        {
                            string totalEngineHrs = totalHoursCell.EditedFormattedValue.ToString();
                            // Only the number before the first space is kept. The value is cut to
                            // a whole number and compared with 25, so "24.9 h" stays below the
                            // limit and "25 h" reaches it.
                            if (totalEngineHrs.IndexOf(" ") > 0)
                            {
                                totalEngineHrs = totalEngineHrs.Substring(0, totalEngineHrs.IndexOf(" "));
                            }

                            float totHrsVal = 0;
                            float.TryParse(totalEngineHrs, NumberStyles.Number, Utilities.culture, out totHrsVal);
                            // Reaching 25 total engine hours sets this flag, and the flag leads to
                            // the grid lock below.
                            if ((int)totHrsVal >= 25)
                            {
                                isEngineHrsOk = true;
                            }
                        }
                    }
                }

                if (controlMapper.ContainsKey(totStandByHours))
                {
                    DataGridViewRow dataGridViewRowHrs = controlMapper[totStandByHours] as DataGridViewRow;
                    if (dataGridViewRowHrs != null)
                    {
                        column = dataGridViewRowHrs.DataGridView.Name + "Value";
                        DataGridViewTextBoxCell totalHoursCell = dataGridViewRowHrs.Cells[column] as DataGridViewTextBoxCell;
                        if (totalHoursCell != null)
                        {
                            string totalStandByHrs = totalHoursCell.EditedFormattedValue.ToString();
                            if (totalStandByHrs.IndexOf(" ") > 0)
                            {
                                totalStandByHrs = totalStandByHrs.Substring(0, totalStandByHrs.IndexOf(" "));
                            }

                            float totStandByHrsVal = 0;
                            float.TryParse(totalStandByHrs, NumberStyles.Number, Utilities.culture, out totStandByHrsVal);
                            // The same 25-hour limit applies to total standby hours.
                            if ((int)totStandByHrsVal >= 25)
                            {
                                isStandByOk = true;
                            }
                        }
                    }
                }

                if (controlMapper.ContainsKey(totSWHrs))
                {
                    DataGridViewRow dataGridViewRowHrs = controlMapper[totSWHrs] as DataGridViewRow;
                    if (dataGridViewRowHrs != null)
                    {
                        column = dataGridViewRowHrs.DataGridView.Name + "Value";
                        DataGridViewTextBoxCell totalHoursCell = dataGridViewRowHrs.Cells[column] as DataGridViewTextBoxCell;
                        if (totalHoursCell != null)
                        {
                            string totalSwitchOnHrs = totalHoursCell.EditedFormattedValue.ToString();
                            if (totalSwitchOnHrs.IndexOf(" ") > 0)
                            {
                                totalSwitchOnHrs = totalSwitchOnHrs.Substring(0, totalSwitchOnHrs.IndexOf(" "));
                            }

                            float totSwithcOnHrsVal = 0;
                            float.TryParse(totalSwitchOnHrs, NumberStyles.Number, Utilities.culture, out totSwithcOnHrsVal);
                            // The same 25-hour limit applies to total switch-on hours.
                            if ((int)totSwithcOnHrsVal >= 25)
                            {
                                isSWHrsOk = true;
                            }
                        }
                    }
                }

                // When VersionCheck passes, engine or standby hours reach 25, and the current
                // element's value is 1, all three flags are cleared and nothing is locked.
                // int.Parse throws if that value is not an integer.
                if (this.VersionCheck(elementMapper))
                {
                    if (isEngineHrsOk || isStandByOk)
                    {
                        if (sectionElement != null)
                        {
                            if (!string.IsNullOrEmpty(sectionElement.Value))
                            {
                                if (int.Parse(sectionElement.Value).Equals(1))
                                {
                                    isEngineHrsOk = false;
                                    isStandByOk = false;
                                    isSWHrsOk = false;
                                }
                            }
                        }
                    }
                }

                // Any one total at 25 hours or more is enough to lock the screen.
                if (isEngineHrsOk || isStandByOk || isSWHrsOk)
                {
                    isHoursCheck = true;
                }

                if (isHoursCheck)
                {
                    // Every DataGridViewRow registered in ControlMapper becomes read-only. Entries
                    // of other types, and null entries, are skipped.
                    foreach (KeyValuePair<string, object> pair in context.ControlMapper)
                    {
                        if (pair.Value != null)
                        {
                            DataGridViewRow rowControl = pair.Value as DataGridViewRow;
                            if (rowControl != null)
                            {
                                rowControl.ReadOnly = true;
                            }
                        }
                    }

                    // The send button is disabled too, when it is registered under "btnSend".
                    if (context.ControlMapper.ContainsKey("btnSend"))
                    {
                        Button btnSend = context.ControlMapper["btnSend"] as Button;
                        if (btnSend != null)
                        {
                            btnSend.Enabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This is Validate for Comments value changed.
        /// </summary>
        /// <param name="context">Context Objecet.</param>
        public void CommentsValueChange(Context context)
        {
            TextBox textBox = context.Control as TextBox;
            if (textBox != null)
            {
                // The length is measured after trimming. Too long text gets the message in the
                // TextBox's Tag, and the text itself is left as it is.
                if (textBox.Text.Trim().Length > MAX_CHARACTER_LENGTH_COMMENTS)
                {
                    textBox.Tag = Renritia.Common.Resources.MessageResource.InvalidLengthGreaterThan80;
                    return;
                }
            }
        }

        #endregion

        #region Convertor

        /// <summary>
        /// This is To Convert SetPoint Temperature.
        /// </summary>
        /// <param name="context">Context Object.</param>
        public void ConvertSetPointTemperature_Debug(Context context)
        {
            SectionElement element = context.Element as SectionElement;
            DataGridViewRow row = context.Control as DataGridViewRow;
            string columnName = row.DataGridView.Name + this.columnValue;
            DataGridViewCell rowValue = row.Cells[columnName];
            // A missing value is treated as "0.0". In Fahrenheit that converts to 32.
            string value = element.Value;
            if (value == null)
            {
                value = "0.0";
            }

            // With isDefault true the +32 offset is applied, so a stored 5 °C shows as 41 °F. The
            // call also sets element.Unit, which the suffix below uses.
            float flag = this.ConvertTemperatureValue(element, ref value, true);
            float initialValue = flag;
            // Names that contain "SetPoint" go through TruncateFloat when decimals are not
            // displayed. The match is case-sensitive, so "Setpoint2" does not take this branch.
            if (element.Name.Contains("SetPoint") && !Utilities.glblnIsDecimalDisplayed)
            {
                initialValue = this.TruncateFloat(flag);
            }

            // An increment of 1 sends every element through TruncateFloat except
            // EngTempForSSRestart. That element goes back to the plain converted value, even if
            // the step above changed it.
            if (element.Increment == 1)
            {
                if (element.Name == "EngTempForSSRestart")
                {
                    initialValue = flag;
                }
                else
                {
                    initialValue = this.TruncateFloat(flag);
                }
            }

            string maxValue = element.MaxValue;
            float maxTemp = this.ConvertTemperatureValue(element, ref maxValue, true);
            // A value above the converted maximum is lowered by one degree a single time. It is
            // not clamped to the maximum.
            if (initialValue > maxTemp)
            {
                initialValue -= 1f;
            }

            // The main setpoint (matched in any letter case), Setpoint2 and Setpoint3 are rounded
            // to whole degrees. Math.Round on a double rounds a midpoint to the even neighbour, so
            // 40.5 gives 40.
            if (element.Name.ToLower().Equals("mainsetpoint") || element.Name == "Setpoint2" || element.Name == "Setpoint3")
            {
                initialValue = (float)Math.Round(initialValue, 0);
            }

            this.RoundFloatToIncrement(element.Increment, initialValue);
            // The cell shows initialValue with the unit that ConvertTemperatureValue just set on
            // the element.
            rowValue.Value = initialValue.ToString() + " " + element.Unit;
        }

        /// <summary>
        /// This is for Convert Probe Calibration Offset.
        /// </summary>
        /// <param name="context">Context Object.</param>
        public void ConvertProbeCalibrationOffset(Context context)
        {
            SectionElement element = context.Element as SectionElement;
            DataGridViewRow row = context.Control as DataGridViewRow;
            string columnName = row.DataGridView.Name + this.columnValue;
            DataGridViewCell rowValue = row.Cells[columnName];
            string value = element.Value;
            if (value == null)
            {
                value = "0.0";
            }

            // An offset is a temperature difference, so isDefault is false: it is scaled by 1.8
            // without adding 32. A 2 °C offset shows as 3.6 °F.
            float flag = this.ConvertTemperatureValue(element, ref value, false);
            float initialValue = flag;
            // An increment of 1 sends the offset through TruncateFloat. Other increments keep the
            // converted value.
            if (element.Increment == 1)
            {
                initialValue = this.TruncateFloat(flag);
            }

            this.RoundFloatToIncrement(element.Increment, initialValue);
            rowValue.Value = initialValue.ToString() + " " + element.Unit;
        }

        /// <summary>
        /// This is for Convert Temperature to Farenheint or Celsius.
        /// </summary>
        /// <param name="element">SectionElement Object.</param>
        /// <param name="value">Out Value in string format.</param>
        /// <param name="isDefault">Is Default Value</param>
        /// <returns>Return new value.</returns>
        public float ConvertTemperatureValue(SectionElement element, ref string value, bool isDefault)
        {
            // For null or empty input the method returns 0, and neither value nor element.Unit is
            // changed.
            if (string.IsNullOrEmpty(value))
            {
                return 0f;
            }

            float result = 0f;
            try
            {
                // Text that does not parse gives 0 before conversion, so in Fahrenheit with
                // isDefault it becomes 32.
                float.TryParse(value, NumberStyles.Number, Utilities.culture, out result);
                if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
                {
                    if (isDefault)
                    {
                        result = (float)((1.8 * result) + 32);
                    }
                    else
                    {
                        result = (float)((1.8 * result));
                    }

                    // value gets the converted number before rounding, while the return value is
                    // rounded to one decimal. For example 21.7 °C gives value text of about 71.06
                    // and a return of 71.1.
                    value = result.ToString();
                    // Setting element.Unit here is a side effect that callers use when they append
                    // element.Unit to the cell text.
                    element.Unit = "°F";
                }
                else
                {
                    ////// Temperature is in degC, no conversion.
                    value = result.ToString();
                    // In Celsius the number is re-rendered without conversion, and the unit is
                    // forced to °C.
                    element.Unit = "°C";
                }

                // This rounds to one decimal as a double, with a midpoint going to the even
                // neighbour.
                result = (float)Math.Round(result, 1);
                return result;
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// This is for Setpoint value change.
        /// </summary>
        /// <param name="context">Context object.</param>
        public void Compartment2SetPointValueChange_Debug(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView dataGridView = row.DataGridView;
            string columnName = "Value";
            string column = dataGridView.Name + columnName;
            DataGridViewCell cell = row.Cells[column];
            string minName = null;
            string maxName = null;
            string secName = null;
            // An element whose name contains the character "2" selects compartment 2 keys
            // (Compartment2SetPoint, C2MinSetpoint, C2MaxSetpoint). Any other name selects
            // compartment 3.
            if ((context.Element as SectionElement).Name.ToString().Contains("2"))
            {
                secName = "Compartment2";
                minName = "C2";
                maxName = "C2";
            }
            else
            {
                secName = "Compartment3";
                minName = "C3";
                maxName = "C3";
            }

            DataGridViewRow row2 = null;
            DataGridViewRow row3 = null;
            DataGridViewRow row4 = null;
            // A row that is not registered leaves its cell null. The null is passed by ref to
            // ComponentSetPointValueChange.
            if (context.ControlMapper.ContainsKey(secName + "SetPoint"))
            {
                row2 = context.ControlMapper[secName + "SetPoint"] as DataGridViewRow;
            }

            if (context.ControlMapper.ContainsKey(minName + "MinSetpoint"))
            {
                row3 = context.ControlMapper[minName + "MinSetpoint"] as DataGridViewRow;
            }

            if (context.ControlMapper.ContainsKey(maxName + "MaxSetpoint"))
            {
                row4 = context.ControlMapper[maxName + "MaxSetpoint"] as DataGridViewRow;
            }

            DataGridViewCell cell2 = null;
            DataGridViewCell cell3 = null;
            DataGridViewCell cell4 = null;
            if (row2 != null)
            {
                cell2 = row2.Cells[column];
            }

            if (row3 != null)
            {
                cell3 = row3.Cells[column];
            }

            if (row4 != null)
            {
                cell4 = row4.Cells[column];
            }

            this.ComponentSetPointValueChange(context, ref cell2, ref cell3, ref cell4, secName, minName);
            // This writes an exit trace for the setpoint handler.
            AuditHandler.Trace("Exit: SetpointValueChange");
        }

        /// <summary>
        /// This is for Range1 Min Max Value Change.
        /// </summary>
        /// <param name="context">context object.</param>
        public void Range1MinMaxValueChange_Debug(Context context)
        {
            // Both range rows must be registered, because MinMaxValueChange indexes ControlMapper
            // with these keys directly.
            if (context.ControlMapper.ContainsKey("Range1MinimumTemp") && context.ControlMapper.ContainsKey("Range1MaximumTemp"))
            {
                this.MinMaxValueChange(context, "Range1MinimumTemp", "Range1MaximumTemp");
            }
        }

        /// <summary>
        /// This is for Range2 Min Max Value Change.
        /// </summary>
        /// <param name="context">context object.</param>
        public void Range2MinMaxValueChange_Debug(Context context)
        {
            if (context.ControlMapper.ContainsKey("Range2MinimumTemp") && context.ControlMapper.ContainsKey("Range2MaximumTemp"))
            {
                // Range 2 uses the same checks as range 1. Its key also picks the Range2 messages
                // when the minimum is above the maximum.
                this.MinMaxValueChange(context, "Range2MinimumTemp", "Range2MaximumTemp");
            }
        }

        /// <summary>
        /// This is for MinMax Value Change.
        /// </summary>
        /// <param name="context">Context object.</param>
        /// <param name="minimumTemp">min name.</param>
        /// <param name="maximumTemp">max name.</param>
        public void MinMaxValueChange(Context context, string minimumTemp, string maximumTemp)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView dataGridView = row.DataGridView;
            string columnName = "Value";
            string column = dataGridView.Name + columnName;
            DataGridViewCell cell = row.Cells[column];
            DataGridViewRow rMinRow = null;
            DataGridViewRow rMaxRow = null;
            double rMinValue = 0;
            double rMaxValue = 0;
            DataGridViewCell rMinCell = null;
            DataGridViewCell rMaxCell = null;
            SectionElement element = context.Element as SectionElement;
            // These are compared with the increment as strings, so only increments whose text
            // equals "1" or "0.1" lead to rounding.
            int tempVal = 1;
            double tempVal1 = 0.1;
            string unit = context.Element.Unit;
            if (!string.IsNullOrEmpty(minimumTemp))
            {
                rMinRow = context.ControlMapper[minimumTemp] as DataGridViewRow;
                if (rMinRow != null)
                {
                    rMinCell = rMinRow.Cells[column];
                    rMinCell.ErrorText = string.Empty;
                    // The minimum row's edited text is parsed after the " unit" suffix is removed.
                    // If parsing fails, rMinValue is 0.
                    double.TryParse(rMinCell.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out rMinValue);
                    string minVal = context.Element.MinValue;
                    string maxVal = context.Element.MaxValue; 
                    // The allowed limits come from the element's own MinValue and MaxValue and are
                    // converted with the +32 offset, for example 0 and 10 °C become 32 and 50 °F.
                    double minimumTemperature = this.ConvertTemperatureValue(element, ref minVal, true);
                    double maximumTemperature = this.ConvertTemperatureValue(element, ref maxVal, true);
                    double tempValue = rMinValue;
                    if (context.Element.Increment > 0)
                    {
                        // The increment is matched by its string form. With an increment other
                        // than 1 or 0.1, tempValue keeps the entered value.
                        if (context.Element.Increment.ToString() == tempVal.ToString())
                        {
                            // With increment 1 the entry and both limits are floored, for example
                            // 4.7 becomes 4 and a limit of 89.6 becomes 89.
                            tempValue = Math.Floor(rMinValue);
                            minimumTemperature = Math.Floor(minimumTemperature);
                            maximumTemperature = Math.Floor(maximumTemperature);
                        }
                        else
                        {
                            if (context.Element.Increment > 0)
                            {
                                if (context.Element.Increment.ToString() == tempVal1.ToString())
                                {
                                    // With increment 0.1 the entry and both limits are rounded to
                                    // one decimal, midpoints away from zero, so 4.25 becomes 4.3.
                                    tempValue = Math.Round(rMinValue, 1, MidpointRounding.AwayFromZero);
                                    minimumTemperature = Math.Round(minimumTemperature, 1, MidpointRounding.AwayFromZero);
                                    maximumTemperature = Math.Round(maximumTemperature, 1, MidpointRounding.AwayFromZero);
                                }
                            }
                        }
                    }

                    // The normalized value is written back with the unit suffix before the range
                    // test.
                    rMinCell.Value = tempValue.ToString() + " " + unit;

                    //// Range Validation change.
                    if (tempValue > maximumTemperature || tempValue < minimumTemperature)
                    {
                        // The range message receives the minimum, the maximum and the unit, in
                        // that order.
                        rMinCell.ErrorText = string.Format(Renritia.Common.Resources.MessageResource.RangeMessage, minimumTemperature.ToString(), maximumTemperature.ToString(), context.Element.Unit);
                    }
                }
            }

            if (!string.IsNullOrEmpty(maximumTemp))
            {
                // The maximum row goes through the same parse, conversion, rounding and range test
                // as the minimum row, using its own edited text.
                rMaxRow = context.ControlMapper[maximumTemp] as DataGridViewRow;
                if (rMaxRow != null)
                {
                    rMaxCell = rMaxRow.Cells[column];
                    rMaxCell.ErrorText = string.Empty;
                    double.TryParse(rMaxCell.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out rMaxValue);
                    string minVal = context.Element.MinValue;
                    string maxVal = context.Element.MaxValue;
                    double minimumTemperature = this.ConvertTemperatureValue(element, ref minVal, true);
                    double maximumTemperature = this.ConvertTemperatureValue(element, ref maxVal, true);
                    double tempValue = rMaxValue;
                    if (context.Element.Increment > 0)
                    {
                        if (context.Element.Increment.ToString() == tempVal.ToString())
                        {
                            tempValue = Math.Floor(rMaxValue);
                            minimumTemperature = Math.Floor(minimumTemperature);
                            maximumTemperature = Math.Floor(maximumTemperature);
                        }
                        else
                        {
                            if (context.Element.Increment > 0)
                            {
                                if (context.Element.Increment.ToString() == tempVal1.ToString())
                                {
                                    tempValue = Math.Round(rMaxValue, 1, MidpointRounding.AwayFromZero);
                                    minimumTemperature = Math.Round(minimumTemperature, 1, MidpointRounding.AwayFromZero);
                                    maximumTemperature = Math.Round(maximumTemperature, 1, MidpointRounding.AwayFromZero);
                                }
                            }
                        }
                    }

                    rMaxCell.Value = tempValue.ToString() + " " + unit;

                    //// Range Validation change.
                    if (tempValue > maximumTemperature || tempValue < minimumTemperature)
                    {
                        rMaxCell.ErrorText = string.Format(Renritia.Common.Resources.MessageResource.RangeMessage, minimumTemperature.ToString(), maximumTemperature.ToString(), context.Element.Unit);
                    }
                }
            }

            // Each changed row's grid refreshes its edit control, so the rewritten values and
            // errors show.
            if (rMinCell != null)
            {
                rMinCell.DataGridView.RefreshEdit();
            }

            if (rMaxCell != null)
            {
                rMaxCell.DataGridView.RefreshEdit();
            }

            //// Min Max comparison.
            if (rMinRow != null && rMaxRow != null && rMinValue > rMaxValue)
            {
                // The min-above-max test uses the parsed values before rounding. When it fails,
                // the pair messages replace any range errors set above. The Range2 minimum key
                // selects the Range2 messages, and every other key selects the Range1 messages.
                if (minimumTemp == "Range2MinimumTemp")
                {
                    rMinCell.ErrorText = string.Format(Renritia.Common.Resources.MessageResource.Range2MinimumMessage);
                    rMaxCell.ErrorText = string.Format(Renritia.Common.Resources.MessageResource.Range2MaximumMessage);
                }
                else
                {
                    rMinCell.ErrorText = string.Format(Renritia.Common.Resources.MessageResource.Range1MinimumMessage);
                    rMaxCell.ErrorText = string.Format(Renritia.Common.Resources.MessageResource.Range1MaximumMessage);
                }
            }

            //// Update all dependant values.
            this.UpdateValuesOnSetpointValueChange(context);
            // This writes an exit trace after the dependent values have been updated.
            AuditHandler.Trace("Exit: RangeMinimumValueChange");
        }

        /// <summary>
        /// This is for Convert Max Off Time.
        /// </summary>
        /// <param name="context">Context Object.</param>
        public void ConvertMaxOffTime_Debug(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            string columnName = row.DataGridView.Name + this.columnValue;
            DataGridViewCell rowValue = row.Cells[columnName];
            SectionElement element = context.Element as SectionElement;
            // A null value leaves the cell's current value in place, and only the unit suffix is
            // appended to it.
            if (element.Value != null)
            {
                // When IsOff matches the value against the limits, the cell shows plain "Off" with
                // no unit, and the method returns before the suffix step.
                if (this.IsOff(element.Value.ToString(), element.MinValue.ToString(), element.MaxValue.ToString()))
                {
                    rowValue.Value = "Off";
                    return;
                }
                else
                {
                    rowValue.Value = element.Value;
                }
            }

            // The null-conditional gives just " unit" when the cell value is null.
            rowValue.Value = rowValue.Value?.ToString() + " " + element.Unit;
        }

        /// <summary>
        /// This is for Convert Product Shield Value.
        /// </summary>
        /// <param name="context">Context Object.</param>
        public void ConvertProductShieldValue_Debug(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            string columnName = row.DataGridView.Name + this.columnValue;
            DataGridViewCell rowValue = row.Cells[columnName];
            SectionElement element = context.Element as SectionElement;
            // The unit is set from the global temperature setting before the "Off" test, so
            // element.Unit is updated even on that path.
            element.Unit = Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT ? "°F" : "°C";
            if (element.Value != null)
            {
                if (this.IsOff(element.Value.ToString(), element.MinValue.ToString(), element.MaxValue.ToString()))
                {
                    rowValue.Value = "Off";
                    return;
                }
                else
                {
                    string val = element.Value;

                    if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
                    {
                        // In Fahrenheit, ConvertTemperatureValue overwrites val with the converted
                        // text, which is then parsed again and rounded to one decimal away from
                        // zero. A stored 3.0 becomes 37.4. element.Value keeps the Celsius text.
                        this.ConvertTemperatureValue(element, ref val, true);
                        float valFltDbl = float.Parse(val, Utilities.culture);
                        valFltDbl = (float)Math.Round(valFltDbl, 1, MidpointRounding.AwayFromZero);
                        val = valFltDbl.ToString();
                    }
                    else
                    {
                        // In Celsius the value is rounded to one decimal with midpoints going to
                        // the even neighbour, and stored back into element.Value. float.Parse
                        // throws on text that does not parse.
                        float valFltDbl = float.Parse(val, Utilities.culture);
                        valFltDbl = (float)Math.Round(valFltDbl, 1);
                        val = valFltDbl.ToString();
                        element.Value = val;
                    }

                    rowValue.Value = val;
                }
            }

            // The unit suffix is appended last, for example "37.4 °F". The "Off" path returned
            // earlier and has no suffix.
            rowValue.Value = rowValue.Value?.ToString() + " " + element.Unit;
        }

        #endregion
    }
}
