/*
 * Reads, totals, validates and formats values in settings grids, where each row is looked up by
 * key in a controlMapper dictionary and its value cell by the grid's name plus a column suffix.
 * Hour meters held as "<hours>H <minutes>M" text are parsed into decimal hours. The calculate
 * methods write totals back in that format, store whole hours in the totalZenith fields and can
 * raise the shared Utilities.isTimerReachedMax flag, while the validation methods compare meters
 * and set or clear cell ErrorText. The public handlers take a Context holding a SectionElement and
 * its grid row; they convert pressure and temperature values according to Members.PressureUnit and
 * Members.TemperatureUnit, show specific or out-of-range values as "Off", and map the door-open
 * override cell between displayed text and stored value. VersionCheck compares the Major, Minor
 * and Revision elements with a fixed threshold.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renritia.ControlLibrary;
using System.Globalization;
using System.Linq;
using Renritia.Common.Resources;

namespace Renritia.Common
{
    public sealed partial class PropertyHandlers
    {
        #region Methods

        /// <summary>
        /// Validation for engine sleep hours and switch on sleep hours
        /// </summary>
        /// <param name="controlMapper">Control Mapper</param>
        private void EngineSleepHrsSwitchOnSleepHrsValidation(Dictionary<string, object> controlMapper)
        {
            // Compares the engine sleep meter with the switch-on sleep meter and flags the engine
            // cell only when it is strictly larger, so equal values pass. Nothing happens unless
            // both keys are mapped, both entries are DataGridViewRow and both value cells are text
            // box cells. Any comparison that does not flag clears ErrorText, so correcting the
            // entry removes an earlier message.
            string engineSleepHours = "EngineSleepHours", switchOnSleepHours = "SwitchOnSleepHours";
            if (controlMapper.ContainsKey(engineSleepHours) && controlMapper.ContainsKey(switchOnSleepHours))
            {
                DataGridViewRow engineSleepHrs = controlMapper[engineSleepHours] as DataGridViewRow;
                DataGridViewRow switchOnSleepHrs = controlMapper[switchOnSleepHours] as DataGridViewRow;
                // The column name comes from the switch-on row's grid and is then used on both
                // rows, so both rows must sit in grids that share the same value column naming.
                string valuecol = switchOnSleepHrs.DataGridView.Name + "Value";
                if (engineSleepHrs != null && switchOnSleepHrs != null)
                {
                    DataGridViewTextBoxCell engineSleepHoursCell = engineSleepHrs.Cells[valuecol] as DataGridViewTextBoxCell;
                    DataGridViewTextBoxCell switchOnSleepHoursCell = switchOnSleepHrs.Cells[valuecol] as DataGridViewTextBoxCell;
                    if (engineSleepHoursCell != null && switchOnSleepHoursCell != null)
                    {
                        // The cell text is read as "<hours>H <minutes>M". For "5H 30M", "H" is at
                        // 1 and "M" at 5, so hours are the text before index 1 ("5") and minutes
                        // start two characters after "H", skipping the letter and the space, and
                        // run up to "M" ("30"). Text without an "H" makes IndexOf return -1, and
                        // Substring then throws ArgumentOutOfRangeException, which is not caught
                        // here.
                        int index = engineSleepHoursCell.EditedFormattedValue.ToString().IndexOf("H");
                        int index2 = engineSleepHoursCell.EditedFormattedValue.ToString().IndexOf("M");
                        string s = engineSleepHoursCell.EditedFormattedValue.ToString().Substring(0, index);
                        decimal t = Convert.ToDecimal(engineSleepHoursCell.EditedFormattedValue.ToString().Substring(index + 2, index2 - (index + 2)));
                        // Positive minutes become a fraction of an hour, so 30 gives 0.5 and the
                        // meter value becomes 5.5. Zero or negative minutes are added unchanged.
                        // Convert.ToDecimal and ToString here use the current thread culture,
                        // while the float parse further down uses Utilities.culture.
                        t = t > decimal.Zero ? t / 60 : t;
                        string engineSleepValue = (Convert.ToDecimal(s) + t).ToString();

                        index = switchOnSleepHoursCell.EditedFormattedValue.ToString().IndexOf("H");
                        index2 = switchOnSleepHoursCell.EditedFormattedValue.ToString().IndexOf("M");
                        s = switchOnSleepHoursCell.EditedFormattedValue.ToString().Substring(0, index);
                        t = Convert.ToDecimal(switchOnSleepHoursCell.EditedFormattedValue.ToString().Substring(index + 2, index2 - (index + 2)));
                        t = t > decimal.Zero ? t / 60 : t;
                        string switchOnSleepValue = (Convert.ToDecimal(s) + t).ToString();

                        // Keeps only the text before a first space, if the decimal text contains
                        // one, so that the parse below sees just the number.
                        if (engineSleepValue.IndexOf(" ") > 0)
                            engineSleepValue = engineSleepValue.Substring(0, engineSleepValue.IndexOf(" "));
                        if (switchOnSleepValue.IndexOf(" ") > 0)
                            switchOnSleepValue = switchOnSleepValue.Substring(0, switchOnSleepValue.IndexOf(" "));

                        float engineSleep = 0;
                        float switchOnSleep = 0;
                        // A failed parse leaves the value at 0, so an unreadable meter compares as
                        // zero hours instead of raising an error.
                        float.TryParse(engineSleepValue, System.Globalization.NumberStyles.Number, Utilities.culture, out engineSleep);
                        float.TryParse(switchOnSleepValue, System.Globalization.NumberStyles.Number, Utilities.culture, out switchOnSleep);

                        if (engineSleep > switchOnSleep)
                        {
                            engineSleepHoursCell.ErrorText = MessageResource.EngineSleepGrtSwitchOnSleep;
                        }
                        else
                            engineSleepHoursCell.ErrorText = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Calculate Total Engine Hours
        /// </summary>
        /// <param name="controlMapper">Control Mapper</param>
        /// <param name="elementMapper">Element Mapper</param>
        private void CalculateTotalEngineHrs(Dictionary<string, object> controlMapper, Dictionary<string, ISectionElement> elementMapper)
        {
            // Total engine hours are the sum of protect hours and sleep hours, written back as
            // "<hours>H <minutes>M" and also stored as whole hours in totalZenithEngineHours.
            string engingeProtectHours = "EngineProtectHours", engineSleepHours = "EngineSleepHours", totalEngineHrs = "TotalEngineHours";
            // Does nothing unless all three keys are mapped, all three entries are DataGridViewRow
            // and all three value cells are text box cells.
            if (controlMapper.ContainsKey(engingeProtectHours) && controlMapper.ContainsKey(engineSleepHours) && controlMapper.ContainsKey(totalEngineHrs))
            {
                DataGridViewRow engingeProtectHrs = controlMapper[engingeProtectHours] as DataGridViewRow;
                DataGridViewRow engineSleepHrs = controlMapper[engineSleepHours] as DataGridViewRow;
                DataGridViewRow totalEngineHrsDataGrid = controlMapper[totalEngineHrs] as DataGridViewRow;
                if (engingeProtectHrs != null && engineSleepHrs != null && totalEngineHrsDataGrid != null)
                {
                    // Here the column name comes from the protect row's grid and is used on all
                    // three rows.
                    string valuecol = engingeProtectHrs.DataGridView.Name + "Value";
                    DataGridViewTextBoxCell engingeProtectHoursCell = engingeProtectHrs.Cells[valuecol] as DataGridViewTextBoxCell;
                    DataGridViewTextBoxCell engineSleepHoursCell = engineSleepHrs.Cells[valuecol] as DataGridViewTextBoxCell;
                    DataGridViewTextBoxCell totalEngineHoursCell = totalEngineHrsDataGrid.Cells[valuecol] as DataGridViewTextBoxCell;
                    if (engingeProtectHoursCell != null && engineSleepHoursCell != null && totalEngineHoursCell != null)
                    {
                        // Both inputs use the same "<hours>H <minutes>M" parsing as the validation
                        // methods, so "2H 15M" gives 2 + 15/60 = 2.25 hours.
                        int index = engingeProtectHoursCell.EditedFormattedValue.ToString().IndexOf("H");
                        int index2 = engingeProtectHoursCell.EditedFormattedValue.ToString().IndexOf("M");
                        string s = engingeProtectHoursCell.EditedFormattedValue.ToString().Substring(0, index);
                        decimal t = Convert.ToDecimal(engingeProtectHoursCell.EditedFormattedValue.ToString().Substring(index + 2, index2 - (index + 2)));
                        t = t > decimal.Zero ? t / 60 : t;
                        string protectEngineHrs = (Convert.ToDecimal(s) + t).ToString();

                        index = engineSleepHoursCell.EditedFormattedValue.ToString().IndexOf("H");
                        index2 = engineSleepHoursCell.EditedFormattedValue.ToString().IndexOf("M");
                        s = engineSleepHoursCell.EditedFormattedValue.ToString().Substring(0, index);
                        t = Convert.ToDecimal(engineSleepHoursCell.EditedFormattedValue.ToString().Substring(index + 2, index2 - (index + 2)));
                        t = t > decimal.Zero ? t / 60 : t;
                        string engineSleepHrsValue = (Convert.ToDecimal(s) + t).ToString();

                        if (protectEngineHrs.IndexOf(" ") > 0)
                            protectEngineHrs = protectEngineHrs.Substring(0, protectEngineHrs.IndexOf(" "));
                        if (engineSleepHrsValue.IndexOf(" ") > 0)
                            engineSleepHrsValue = engineSleepHrsValue.Substring(0, engineSleepHrsValue.IndexOf(" "));

                        float engineSleep = 0;
                        float protectEngine = 0;
                        float.TryParse(protectEngineHrs, System.Globalization.NumberStyles.Number, Utilities.culture, out protectEngine);
                        float.TryParse(engineSleepHrsValue, System.Globalization.NumberStyles.Number, Utilities.culture, out engineSleep);

                        // Example: protect "5H 30M" (5.5) plus sleep "3H 15M" (3.25) gives 8.75.
                        // The floor is 8 and the fraction 0.75 × 60 = 45, so the cell shows "8H
                        // 45M". Minutes are rounded to one decimal place, so a fraction that is
                        // not a whole number of minutes can show as, for example, "12.5M".
                        float totalHrs = (float)(protectEngine + engineSleep);

                        int totalEngineHrsvalue = (int)Math.Floor(totalHrs);
                        // For non-negative totals the int cast truncates to the same whole number
                        // as Math.Floor. totalZenithEngineHours is set whether or not the cell is
                        // rewritten below.
                        int totalSleeepHrs = (int)totalHrs;
                        this.totalZenithEngineHours = (int)totalHrs;
                        // The cell text is rewritten only when the mapped TotalEngineHours element
                        // is a SectionElement; otherwise the cell keeps its previous text,
                        // although the field has already been updated.
                        if (elementMapper.ContainsKey(totalEngineHrs) && elementMapper[totalEngineHrs] is SectionElement)
                        {
                            totalEngineHoursCell.Value = totalEngineHrsvalue + "H " + Math.Round((totalHrs - Math.Floor(totalHrs)) * 60, 1) + "M";
                        }
                        // Set isTimerReachedMax to true if Total hours Renritia sleep meter reaches more than 25 hours
                        if (totalSleeepHrs > 25)
                        {
                            // The flag is only ever set to true here and never cleared, so once a
                            // total passes 25 whole hours it stays set for whatever reads
                            // Utilities.isTimerReachedMax. Exactly 25 does not set it, and the
                            // switch-on total below raises the same flag.
                            Utilities.isTimerReachedMax = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calculate Total Switch on Hours
        /// </summary>
        /// <param name="controlMapper">Control Mapper</param>
        /// <param name="elementMapper">Element Mapper</param>
        private void CalculateTotalSwitchOnHrs(Dictionary<string, object> controlMapper, Dictionary<string, ISectionElement> elementMapper)
        {
            // This mirrors the engine total for switch-on hours. It writes the cell only when the
            // mapped element is a SectionElement, and stores whole hours in
            // totalZenithSwitchHours before any clamping.
            string switchonProtectHours = "SwitchOnProtectHours", switchOnSleepHours = "SwitchOnSleepHours", totalSwitchOnHrs = "TotalSwitchOnHours";
            // Uses the same guards as the engine total: all three keys must be mapped, and the
            // rows and cells must have the expected types, or the method does nothing.
            if (controlMapper.ContainsKey(switchonProtectHours) && controlMapper.ContainsKey(switchOnSleepHours) && controlMapper.ContainsKey(totalSwitchOnHrs))
            {
                DataGridViewRow switchOnProtectHrs = controlMapper[switchonProtectHours] as DataGridViewRow;
                DataGridViewRow sleepHrs = controlMapper[switchOnSleepHours] as DataGridViewRow;
                DataGridViewRow totalSwitchOnHrsDatagrid = controlMapper[totalSwitchOnHrs] as DataGridViewRow;
                if (switchOnProtectHrs != null && sleepHrs != null && totalSwitchOnHrsDatagrid != null)
                {
                    // Unlike the engine total, the column name here comes from the total row's
                    // grid.
                    string valuecol = totalSwitchOnHrsDatagrid.DataGridView.Name + "Value";
                    DataGridViewTextBoxCell switchOnProtectHrsCell = switchOnProtectHrs.Cells[valuecol] as DataGridViewTextBoxCell;
                    DataGridViewTextBoxCell sleepHrsCell = sleepHrs.Cells[valuecol] as DataGridViewTextBoxCell;
                    DataGridViewTextBoxCell totalSwithOnHoursCell = totalSwitchOnHrsDatagrid.Cells[valuecol] as DataGridViewTextBoxCell;

                    if (switchOnProtectHrsCell != null && sleepHrsCell != null && totalSwithOnHoursCell != null)
                    {
                        int index = switchOnProtectHrsCell.EditedFormattedValue.ToString().IndexOf("H");
                        int index2 = switchOnProtectHrsCell.EditedFormattedValue.ToString().IndexOf("M");
                        string s = switchOnProtectHrsCell.EditedFormattedValue.ToString().Substring(0, index);
                        decimal t = Convert.ToDecimal(switchOnProtectHrsCell.EditedFormattedValue.ToString().Substring(index + 2, index2 - (index + 2)));
                        t = t > decimal.Zero ? t / 60 : t;
                        string switchProtectHrs = (Convert.ToDecimal(s) + t).ToString();

                        index = sleepHrsCell.EditedFormattedValue.ToString().IndexOf("H");
                        index2 = sleepHrsCell.EditedFormattedValue.ToString().IndexOf("M");
                        s = sleepHrsCell.EditedFormattedValue.ToString().Substring(0, index);
                        t = Convert.ToDecimal(sleepHrsCell.EditedFormattedValue.ToString().Substring(index + 2, index2 - (index + 2)));
                        t = t > decimal.Zero ? t / 60 : t;
                        string switchOnSleepHrs = (Convert.ToDecimal(s) + t).ToString();

                        if (switchProtectHrs.IndexOf(" ") > 0)
                            switchProtectHrs = switchProtectHrs.Substring(0, switchProtectHrs.IndexOf(" "));
                        if (switchOnSleepHrs.IndexOf(" ") > 0)
                            switchOnSleepHrs = switchOnSleepHrs.Substring(0, switchOnSleepHrs.IndexOf(" "));

                        float sleepHours = 0;
                        float protectHours = 0;
                        float.TryParse(switchProtectHrs, System.Globalization.NumberStyles.Number, Utilities.culture, out protectHours);
                        float.TryParse(switchOnSleepHrs, System.Globalization.NumberStyles.Number, Utilities.culture, out sleepHours);

                        // Example: protect "10H 20M" gives about 10.333 and sleep "16H 0M" gives
                        // 16, for a total of about 26.33. The cell then shows "26H 20M", since
                        // 0.333 × 60 rounds to 20, and totalZenithSwitchHours becomes 26.
                        float totalHrs = (float)(sleepHours + protectHours);

                        int TotalHoursvalue = (int)Math.Floor(totalHrs);
                        int totalHours = (int)(sleepHours + protectHours);
                        this.totalZenithSwitchHours = (int)totalHours;
                        if (elementMapper.ContainsKey(totalSwitchOnHrs))
                        {
                            SectionElement totalSwitchOnsecEle = elementMapper[totalSwitchOnHrs] as SectionElement;
                            if (totalSwitchOnsecEle != null)
                            {
                                // MaxValue is read with int.Parse, so it must be an integer string
                                // or this throws FormatException. The clamped totalHours feeds
                                // only the over-25 check below; the cell uses the unclamped
                                // TotalHoursvalue, and the field keeps the unclamped figure. With
                                // MaxValue 20 and a total of 26.33, the cell still shows "26H 20M"
                                // and the flag is not set.
                                if (totalHours > int.Parse(totalSwitchOnsecEle.MaxValue))
                                {
                                    totalHours = int.Parse(totalSwitchOnsecEle.MaxValue);
                                }
                                totalSwithOnHoursCell.Value = TotalHoursvalue + "H " + Math.Round((totalHrs - Math.Floor(totalHrs)) * 60, 1) + "M";
                            }
                        }

                        // Set isTimerReachedMax to true if Total hours meter reaches more than 25 hours of sleep
                        if (totalHours > 25)
                        {
                            // This is the same one-way flag as for the engine total. When the
                            // element is not a SectionElement, no clamping happens and the raw
                            // whole-hour total is tested.
                            Utilities.isTimerReachedMax = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Total EngineHrs Total SwitchOnHrs Validation
        /// </summary>
        /// <param name="controlMapper">Control Mapper</param>
        private void TotalEngineHrsTotalSwitchOnHrsValidation(Dictionary<string, object> controlMapper)
        {
            // The locals engineSleepHrs and switchOnSleepHrs hold the TotalEngineHours and
            // TotalSwitchOnHours rows. The method parses both totals and puts
            // TotalEngineGrtTotalSwitch on the engine total cell when it exceeds the switch-on
            // total, clearing the message otherwise. It compares whatever text those cells hold
            // when it is called, so totals recalculated afterwards are not checked until it runs
            // again.
            string totalEngineHrs = "TotalEngineHours", totalSwitchOnHrs = "TotalSwitchOnHours";

            if (controlMapper.ContainsKey(totalEngineHrs) && controlMapper.ContainsKey(totalSwitchOnHrs))
            {
                DataGridViewRow engineSleepHrs = controlMapper[totalEngineHrs] as DataGridViewRow;
                DataGridViewRow switchOnSleepHrs = controlMapper[totalSwitchOnHrs] as DataGridViewRow;
                if (engineSleepHrs != null && switchOnSleepHrs != null)
                {
                    string valuecol1 = engineSleepHrs.DataGridView.Name + "Value";
                    DataGridViewTextBoxCell engineSleepHrsCell = engineSleepHrs.Cells[valuecol1] as DataGridViewTextBoxCell;
                    DataGridViewTextBoxCell switchOnSleepHrsCell = switchOnSleepHrs.Cells[valuecol1] as DataGridViewTextBoxCell;
                    if (engineSleepHrsCell != null && switchOnSleepHrsCell != null)
                    {
                        int index = engineSleepHrsCell.EditedFormattedValue.ToString().IndexOf("H");
                        int index2 = engineSleepHrsCell.EditedFormattedValue.ToString().IndexOf("M");
                        string s = engineSleepHrsCell.EditedFormattedValue.ToString().Substring(0, index);
                        decimal t = Convert.ToDecimal(engineSleepHrsCell.EditedFormattedValue.ToString().Substring(index + 2, index2 - (index + 2)));
                        t = t > decimal.Zero ? t / 60 : t;
                        string engineSleepValue = (Convert.ToDecimal(s) + t).ToString();

                        index = switchOnSleepHrsCell.EditedFormattedValue.ToString().IndexOf("H");
                        index2 = switchOnSleepHrsCell.EditedFormattedValue.ToString().IndexOf("M");
                        s = switchOnSleepHrsCell.EditedFormattedValue.ToString().Substring(0, index);
                        t = Convert.ToDecimal(switchOnSleepHrsCell.EditedFormattedValue.ToString().Substring(index + 2, index2 - (index + 2)));
                        t = t > decimal.Zero ? t / 60 : t;
                        string switchOnSleepValue = (Convert.ToDecimal(s) + t).ToString();

                        if (engineSleepValue.IndexOf(" ") > 0)
                            engineSleepValue = engineSleepValue.Substring(0, engineSleepValue.IndexOf(" "));
                        if (switchOnSleepValue.IndexOf(" ") > 0)
                            switchOnSleepValue = switchOnSleepValue.Substring(0, switchOnSleepValue.IndexOf(" "));

                        float engineSleep = 0;
                        float switchOnSleep = 0;
                        float.TryParse(engineSleepValue, System.Globalization.NumberStyles.Number, Utilities.culture, out engineSleep);
                        float.TryParse(switchOnSleepValue, System.Globalization.NumberStyles.Number, Utilities.culture, out switchOnSleep);

                        // Example: totals "30H 0M" and "26H 20M" give 30 > 26.33, so the engine
                        // total cell is flagged; equal totals clear it.
                        if (engineSleep > switchOnSleep)
                        {
                            engineSleepHrsCell.ErrorText = MessageResource.TotalEngineGrtTotalSwitch;
                        }
                        else
                            engineSleepHrsCell.ErrorText = string.Empty;

                    }
                }
            }
        }

        /// <summary>
        /// HighSpeedHours Validation
        /// </summary>
        /// <param name="controlMapper">Control Mapper</param>
        private void HighSpeedHoursValidation(Dictionary<string, object> controlMapper)
        {
            // Checks high-speed hours against total engine hours. Here the message goes on the
            // high-speed cell, and equal values pass. The locals engineSleepValue and
            // switchOnSleepValue carry the total engine value and the high-speed value
            // respectively.
            string highSpeedHours = "HighSpeedHours", totalEngineHours = "TotalEngineHours";

            if (controlMapper.ContainsKey(highSpeedHours) && controlMapper.ContainsKey(totalEngineHours))
            {
                DataGridViewRow totalEngineHrs = controlMapper[totalEngineHours] as DataGridViewRow;
                DataGridViewRow highSpeedHrs = controlMapper[highSpeedHours] as DataGridViewRow;
                if (totalEngineHrs != null && highSpeedHrs != null)
                {
                    string valuecol1 = totalEngineHrs.DataGridView.Name + "Value";
                    DataGridViewTextBoxCell totalEngineHrsCell = totalEngineHrs.Cells[valuecol1] as DataGridViewTextBoxCell;
                    DataGridViewTextBoxCell highSpeedHrsCell = highSpeedHrs.Cells[valuecol1] as DataGridViewTextBoxCell;
                    if (totalEngineHrsCell != null && highSpeedHrsCell != null)
                    {
                        int index = totalEngineHrsCell.EditedFormattedValue.ToString().IndexOf("H");
                        int index2 = totalEngineHrsCell.EditedFormattedValue.ToString().IndexOf("M");
                        string s = totalEngineHrsCell.EditedFormattedValue.ToString().Substring(0, index);
                        decimal t = Convert.ToDecimal(totalEngineHrsCell.EditedFormattedValue.ToString().Substring(index + 2, index2 - (index + 2)));
                        t = t > decimal.Zero ? t / 60 : t;
                        string engineSleepValue = (Convert.ToDecimal(s) + t).ToString();

                        index = highSpeedHrsCell.EditedFormattedValue.ToString().IndexOf("H");
                        index2 = highSpeedHrsCell.EditedFormattedValue.ToString().IndexOf("M");
                        s = highSpeedHrsCell.EditedFormattedValue.ToString().Substring(0, index);
                        t = Convert.ToDecimal(highSpeedHrsCell.EditedFormattedValue.ToString().Substring(index + 2, index2 - (index + 2)));
                        t = t > decimal.Zero ? t / 60 : t;
                        string switchOnSleepValue = (Convert.ToDecimal(s) + t).ToString();

                        if (engineSleepValue.IndexOf(" ") > 0)
                            engineSleepValue = engineSleepValue.Substring(0, engineSleepValue.IndexOf(" "));
                        if (switchOnSleepValue.IndexOf(" ") > 0)
                            switchOnSleepValue = switchOnSleepValue.Substring(0, switchOnSleepValue.IndexOf(" "));
                        float engineSleep = 0;
                        float switchOnSleep = 0;
                        float.TryParse(engineSleepValue, System.Globalization.NumberStyles.Number, Utilities.culture, out engineSleep);
                        float.TryParse(switchOnSleepValue, System.Globalization.NumberStyles.Number, Utilities.culture, out switchOnSleep);
                        // Example: high speed "9H 0M" against a total of "8H 45M" gives 9 > 8.75
                        // and sets HighSpeedHrsGrtTotEngHrs; "8H 45M" against the same total
                        // clears the message.
                        if (switchOnSleep > engineSleep)
                        {
                            highSpeedHrsCell.ErrorText = MessageResource.HighSpeedHrsGrtTotEngHrs;
                        }
                        else
                            highSpeedHrsCell.ErrorText = string.Empty;

                    }
                }
            }
        }

        /// <summary>
        /// Convert the pressure to autoset units
        /// </summary>
        /// <param name="context">Context</param>
        public void ConvertPressure(Context context)
        {
            // Converts the element's pressure for display in its grid row according to
            // Members.PressureUnit. Only the cell is updated; element.Value keeps the original
            // figure, whereas the one-digit variants below overwrite element.Value.
            // context.Element must be a SectionElement and context.Control a DataGridViewRow,
            // since both are used straight after the casts.
            SectionElement element = context.Element as SectionElement;
            DataGridViewRow row = context.Control as DataGridViewRow;
            string valueCol = row.DataGridView.Name + columnValue;
            DataGridViewCell item = row.Cells[valueCol];
            float result;
            // The unit label is set even when the value does not parse, and in that case the cell
            // keeps its previous content. Example in bars mode: 100 / 14.503 ≈ 6.895, written at
            // full float precision and without a unit suffix.
            if (Members.PressureUnit == Common.Enumerations.Pressure.BARS)
            {
                if (float.TryParse(element.Value, System.Globalization.NumberStyles.Number, Utilities.culture, out result))
                {
                    result = (float)(result / 14.503);
                    item.Value = result.ToString();
                }

                element.Unit = "bars";
            }
            else if (Members.PressureUnit == Common.Enumerations.Pressure.KPa)
            {
                if (float.TryParse(element.Value, System.Globalization.NumberStyles.Number, Utilities.culture, out result))
                {
                    result = (float)(6.894757 * result);
                    item.Value = result.ToString();
                }

                element.Unit = "kPa";
            }
            else
            {
                // In any other mode the value is neither converted nor written to the cell; only
                // the unit label becomes "psig".
                element.Unit = "psig";
            }
        }

        /// <summary>
        /// Converts the Pressure for one digit after decimal point.
        /// </summary>
        /// <param name="context"></param>
        public void ConvertPressureForOneDigitAfterDecimalSummit(Context context)
        {
            // Works like ConvertPressure but rounds to one decimal place, stores the rounded
            // figure back in element.Value and writes the cell only when a control is present, so
            // it can run on an element that has no grid row. Because element.Value is replaced,
            // calling it twice on the same element converts the already converted number again.
            SectionElement element = context.Element as SectionElement;
            float result;
            if (Members.PressureUnit == Common.Enumerations.Pressure.BARS)
            {
                if (float.TryParse(element.Value, System.Globalization.NumberStyles.Number, Utilities.culture, out result))
                {
                    // Example: 100 gives about 6.895 in bars mode, rounded to 6.9. In kPa mode,
                    // 100 × 6.894757 = 689.4757, rounded to 689.5.
                    result = (float)(result / 14.503);
                    result = (float)Math.Round(result, 1);
                    element.Value = result.ToString();
                }
                element.Unit = "bars";
            }
            else if (Members.PressureUnit == Common.Enumerations.Pressure.KPa)
            {
                if (float.TryParse(element.Value, System.Globalization.NumberStyles.Number, Utilities.culture, out result))
                {
                    result = (float)(6.894757 * result);
                    result = (float)Math.Round(result, 1);
                    element.Value = result.ToString();
                }

                element.Unit = "kPa";
            }
            else
            {
                // In psig mode the value is only rounded, so 12.34 is stored as 12.3.
                if (float.TryParse(element.Value, System.Globalization.NumberStyles.Number, Utilities.culture, out result))
                {
                    result = (float)Math.Round(result, 1);
                    element.Value = result.ToString();
                }

                element.Unit = "psig";
            }

            // If parsing failed, TryParse left result at 0, so the cell shows 0 plus the unit even
            // though element.Value was not changed. The first assignment writes the bare number
            // and the second appends a space and the unit, giving text such as "6.9 bars".
            if (context.Control != null)
            {
                DataGridViewRow row = context.Control as DataGridViewRow;
                string valueCol = row.DataGridView.Name + columnValue;
                DataGridViewCell item = row.Cells[valueCol];
                item.Value = result.ToString();
                item.Value = item.Value?.ToString() + " " + element.Unit;
            }
        }

        /// <summary>
        /// When the element asks for it, ValidateRange runs first, on the value before conversion.
        /// The result then depends on both the unit mode and the element name: EESBackpressure is
        /// handled apart from every other pressure, and SuctionPressure gets extra scaling in psig
        /// mode. As in the Summit variant, element.Value is overwritten with the rounded result and
        /// the cell is written only when a control is present.
        /// </summary>
        public void ConvertPressureForOneDigitAfterDecimal(Context context)
        {
            SectionElement element = context.Element as SectionElement;
            if (element.ValidateRange)
            {
                ValidateRange(ref element);
            }
            float result;
            if (Members.PressureUnit == Common.Enumerations.Pressure.BARS)
            {
                // In bars mode EESBackpressure is not divided by 14.503. It is only rounded and
                // labelled kPa, the same as in kPa mode below.
                if (element.Name == "EESBackpressure")
                {
                    if (float.TryParse(element.Value, System.Globalization.NumberStyles.Number, Utilities.culture, out result))
                    {
                        result = (float)Math.Round(result, 1);

                        element.Value = result.ToString();
                    }
                    element.Unit = "kPa";
                }
                else
                {
                    if (float.TryParse(element.Value, System.Globalization.NumberStyles.Number, Utilities.culture, out result))
                    {
                        result = (float)(result / 14.503);
                        result = (float)Math.Round(result, 1);

                        element.Value = result.ToString();
                    }
                    element.Unit = "bars";
                }
            }
            else if (Members.PressureUnit == Common.Enumerations.Pressure.KPa)
            {
                if (element.Name == "EESBackpressure")
                {
                    if (float.TryParse(element.Value, System.Globalization.NumberStyles.Number, Utilities.culture, out result))
                    {
                        result = (float)Math.Round(result, 1);

                        element.Value = result.ToString();
                    }
                    element.Unit = "kPa";
                }
                else
                {
                    if (float.TryParse(element.Value, System.Globalization.NumberStyles.Number, Utilities.culture, out result))
                    {
                        // In kPa mode other pressures are multiplied by 6.894757, the same factor
                        // used by ConvertPressure, so the two methods give matching kPa figures
                        // for the same input.
                        result = (float)(6.894757 * result);
                        result = (float)Math.Round(result, 1);

                        element.Value = result.ToString();
                    }
                    element.Unit = "kPa";
                }
            }
            else
            {
                if (element.Name == "EESBackpressure")
                {
                    if (float.TryParse(element.Value, System.Globalization.NumberStyles.Number, Utilities.culture, out result))
                    {
                        // In the remaining mode EESBackpressure is multiplied by 4.0147 and
                        // labelled InH2O. For example, 2.5 × 4.0147 = 10.03675, which is rounded
                        // and stored as "10".
                        result = (float)(4.0147 * result);
                        result = (float)Math.Round(result, 1);

                        element.Value = result.ToString();
                    }
                    element.Unit = "InH2O";
                }
                else
                {
                    if (float.TryParse(element.Value, System.Globalization.NumberStyles.Number, Utilities.culture, out result))
                    {
                        result = (float)Math.Round(result, 1);

                        // SuctionPressure is rounded first and then multiplied by 10, so 2.34
                        // becomes 2.3 and is stored as 23. Every other pressure in this mode is
                        // only rounded and labelled psig.
                        if (element.Name == "SuctionPressure")
                        {
                            result *= 10;
                        }

                        element.Value = result.ToString();
                    }
                    element.Unit = "psig";
                }
            }

            // Uses the same write-back as the Summit variant. A failed parse shows 0 with the unit
            // while element.Value stays as it was.
            if (context.Control != null)
            {
                DataGridViewRow row = context.Control as DataGridViewRow;
                string valueCol = row.DataGridView.Name + columnValue;
                DataGridViewCell item = row.Cells[valueCol];
                item.Value = result.ToString();
                item.Value = item.Value?.ToString() + " " + element.Unit;
            }
        }

        /// <summary>
        /// Convert the Product Shield Detla Value
        /// </summary>
        /// <param name="context">Context</param>
        public void ConvertProductShieldDetlaValue(Context context)
        {
            // Shows the product shield delta in the row's value cell. A null value returns before
            // the unit is set; otherwise the unit label follows Members.TemperatureUnit and is set
            // even when the cell then shows "Off".
            DataGridViewRow row = context.Control as DataGridViewRow;
            string valueCol = row.DataGridView.Name + columnValue;
            DataGridViewCell item = row.Cells[valueCol];
            SectionElement element = context.Element as SectionElement;

            if (element.Value == null)
            {
                return;
            }
            element.Unit = Members.TemperatureUnit == Common.Enumerations.Temperature.FAHRENHEIT ? "°F" : "°C";
            double control = 0, minSetting = 0, maxSetting = 0;
            double.TryParse(element.Value, System.Globalization.NumberStyles.Number, Utilities.culture, out control);
            double.TryParse(element.MinValue, System.Globalization.NumberStyles.Number, Utilities.culture, out minSetting);
            double.TryParse(element.MaxValue, System.Globalization.NumberStyles.Number, Utilities.culture, out maxSetting);
            // The value shows as "Off" when it equals one of the three listed constants or lies
            // outside MinValue..MaxValue. Min or max text that fails to parse becomes 0, so with
            // both at 0 every positive value shows "Off". Comparison is exact double equality, so
            // "48.90" still matches 48.9.
            if (control == 48.9 || control == 1.5 || control == 0.5 || control > maxSetting || control < minSetting)
            {
                item.Value = "Off";
                return;
            }

            string result = element.Value;
            // ConvertTemperature receives a copy of the value and the flag true. The text it
            // returns is parsed, rounded to one decimal place and shown with the unit.
            // element.Value is replaced by the rounded figure only when the unit is not °F, so in
            // Fahrenheit mode the stored value is left as it was.
            ConvertTemperature(element, ref result, true);
            float result1 = 0;
            float.TryParse(result, System.Globalization.NumberStyles.Number, Utilities.culture, out result1);
            result1 = (float)Math.Round(result1, 1);
            if (element.Unit != "°F")
            {
                element.Value = result1.ToString();
            }

            item.Value = result1.ToString() + " " + context.Element.Unit;
        }

        /// <summary>
        /// Convert Product Shield Value
        /// </summary>
        /// <param name="context">Context</param>
        public void ConvertProductShieldValue(Context context)
        {
            // Applies the same "Off" rules and unit choice as the delta version.
            // ConvertTemperature, however, is called with false and only in Fahrenheit mode, and
            // the cell shows the number without a unit suffix.
            DataGridViewRow row = context.Control as DataGridViewRow;
            string valueCol = row.DataGridView.Name + columnValue;
            DataGridViewCell item = row.Cells[valueCol];
            SectionElement element = context.Element as SectionElement;

            if (element.Value == null)
            {
                return;
            }
            element.Unit = Members.TemperatureUnit == Common.Enumerations.Temperature.FAHRENHEIT ? "°F" : "°C";
            double control = 0, minSetting = 0, maxSetting = 0;
            double.TryParse(element.Value, System.Globalization.NumberStyles.Number, Utilities.culture, out control);
            double.TryParse(element.MinValue, System.Globalization.NumberStyles.Number, Utilities.culture, out minSetting);
            double.TryParse(element.MaxValue, System.Globalization.NumberStyles.Number, Utilities.culture, out maxSetting);
            if (control == 48.9 || control == 1.5 || control == 0.5 || control > maxSetting || control < minSetting)
            {
                item.Value = "Off";
                return;
            }

            string result = element.Value;

            if (element.Unit.ToUpper().Equals("°F"))
                ConvertTemperature(element, ref result, false);

            // float.Parse throws if the text cannot be read with Utilities.culture.
            // MidpointRounding.AwayFromZero makes an exact midpoint such as 2.25 round to 2.3
            // rather than the default 2.2.
            float value = float.Parse(result, Utilities.culture);
            value = (float)Math.Round(value, 1, MidpointRounding.AwayFromZero);
            result = value.ToString();

            // Only Celsius mode writes the rounded figure back into element.Value; the cell gets
            // it in either mode.
            if (Members.TemperatureUnit == Common.Enumerations.Temperature.CELSIUS)
                element.Value = result;
            item.Value = result;
        }

        /// <summary>
        /// Convert Auto fresh Air Delay
        /// </summary>
        /// <param name="context">Context</param>
        public void ConvertAutoFreshAirDelay(Context context)
        {
            // Shows the delay as stored, except that the exact strings "-1.0" and "-1" are
            // replaced by the localized "Set to Setpoint" text. Other spellings of minus one, such
            // as "-1.00", are shown unchanged, and a null value leaves the cell untouched.
            DataGridViewRow row = context.Control as DataGridViewRow;
            string valueCol = row.DataGridView.Name + columnValue;
            DataGridViewCell item = row.Cells[valueCol];
            SectionElement element = context.Element as SectionElement;
            if (element.Value == null)
            {
                return;
            }
            if (element.Value == "-1.0" || element.Value == "-1")
            {
                item.Value = LanguageElementResource.GetOtherLanguageText("Set to Setpoint");
                return;
            }
            string result = element.Value;
            item.Value = result;
        }

        /// <summary>
        /// ConvertDoorOpenOverrideDetlaValue
        /// </summary>
        /// <param name="context"></param>
        public void ConvertDoorOpenOverrideDetlaValue(Context context)
        {
            // Displays the door-open override delta. Zero, or any value outside
            // MinValue..MaxValue, shows "Off"; other values are rounded to one decimal place and
            // followed by the element's existing unit, which this method does not set.
            // RevertDoorOpenOverrideValue reads this text back.
            DataGridViewRow row = context.Control as DataGridViewRow;
            string valueCol = row.DataGridView.Name + columnValue;
            DataGridViewCell item = row.Cells[valueCol];
            SectionElement element = context.Element as SectionElement;

            if (element.Value == null)
            {
                return;
            }
            double control = 0, minSetting = 0, maxSetting = 0;
            double.TryParse(element.Value, System.Globalization.NumberStyles.Number, Utilities.culture, out control);
            double.TryParse(element.MinValue, System.Globalization.NumberStyles.Number, Utilities.culture, out minSetting);
            double.TryParse(element.MaxValue, System.Globalization.NumberStyles.Number, Utilities.culture, out maxSetting);
            if (control == 0 || control > maxSetting || control < minSetting)
            {
                item.Value = "Off";
                return;
            }

            string result = element.Value;
            float result1 = 0;
            float.TryParse(result, System.Globalization.NumberStyles.Number, Utilities.culture, out result1);
            result1 = (float)Math.Round(result1, 1);
            item.Value = result1.ToString() + " " + context.Element.Unit;
        }

        /// <summary>
        /// RevertDoorOpenOverrideValue
        /// </summary>
        /// <param name="context"></param>
        public void RevertDoorOpenOverrideValue(Context context)
        {
            // Reads the displayed cell text back into element.Value. "Off" becomes "0", and
            // anything else has a space plus the unit removed, so "2.5" followed by the unit is
            // stored as "2.5". The method returns without change when either the cell value or the
            // element value is null. Because "Off" maps to "0", a value that was shown as "Off"
            // for being out of range comes back as "0", not as its original number.
            SectionElement element = context.Element as SectionElement;
            DataGridViewRow row = context.Control as DataGridViewRow;
            string valueCol = row.DataGridView.Name + columnValue;
            DataGridViewCell item = row.Cells[valueCol];

            if (item.Value == null)
            {
                return;
            }
            string result = string.Empty;
            if (element.Value == null)
            {
                return;
            }
            if (item.Value.ToString().Equals("Off"))
            {
                element.Value = "0";
                return;
            }
            result = item.Value.ToString().Replace(" " + element.Unit, "");
            element.Value = result;
        }

        /// <summary>
        /// DoorOpenOverrideValueChange
        /// </summary>
        /// <param name="context"></param>
        public void DoorOpenOverrideValueChange(Context context)
        {
            // Validates an edit on the real grid row, which GetRow finds by element name.
            // currentItem and actualItem are the same cell object, once as a plain cell and once
            // as CustomDataGridViewTextBoxCell. The ErrorText clearing below therefore applies to
            // both, and the cell must be of the custom type for the Checked and StoredValue steps.
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView dataGridView = row.DataGridView;
            string valueCol = dataGridView.Name + columnValue;
            ISectionElement element = context.Element;
            SectionElement element1 = context.Element as SectionElement;
            // Find the actual row (not the clone used by the control and graphics)
            DataGridViewRow actualRow = GetRow(dataGridView, element.Name);
            CustomDataGridViewTextBoxCell actualItem = actualRow.Cells[valueCol] as CustomDataGridViewTextBoxCell;

            DataGridViewCell currentItem = actualRow.Cells[valueCol];

            // Min and max are parsed with InvariantCulture and NumberStyles.Any, unlike the edited
            // value below, which uses Utilities.culture. Both bounds are then adjusted by
            // RoundUpToIncrement; a bound that does not parse enters that adjustment as 0.
            var minValue = context.Element.MinValue;
            var maxValue = context.Element.MaxValue;
            float minRange;
            float.TryParse(minValue, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out minRange);
            float maxRange;
            float.TryParse(maxValue, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out maxRange);

            minRange = RoundUpToIncrement(element1, minRange);
            maxRange = RoundUpToIncrement(element1, maxRange);

            
            float unitValue ;
             
            // The increment is parsed from its string form with Utilities.culture. Only an
            // increment of exactly 10 triggers the step check below.
            float.TryParse(element.Increment.ToString(), System.Globalization.NumberStyles.Number, Utilities.culture, out unitValue);
            
            currentItem.ErrorText = string.Empty;

            // When either the edited text or the committed value is "Off", the range checks are
            // skipped. currentItem.Value must not be null here, since ToString is called on it
            // directly.
            if (currentItem.EditedFormattedValue.ToString() != "Off" && currentItem.Value.ToString() != "Off")
            {
                float result2;
                float.TryParse(currentItem.EditedFormattedValue.ToString().Replace(" " + context.Element.Unit, ""), System.Globalization.NumberStyles.Number, Utilities.culture, out result2);
                // Out-of-range input sets the MinMaxValue message, formatted with the adjusted
                // min, max and unit. With increment 10, a value equal to minRange is accepted
                // without consulting isFloatIncrement. Any other in-range value gets the
                // increments-of-10 message on the cell when isFloatIncrement(10, value) returns
                // false.
                if (result2 < minRange || result2 > maxRange)
                {
                    currentItem.ErrorText = string.Format(MessageResource.MinMaxValue, minRange, maxRange, context.Element.Unit);
                }
                else
                {
                    if (unitValue == 10)
                    {
                        if (result2 != minRange && !isFloatIncrement(10, result2))
                        {
                            actualItem.ErrorText = MessageResource.ValidationForIncrementsOf10ValueChange;
                        }
                    }
                }
            }
            // A checked cell is forced to show "Off" after validation, whatever was typed.
            // StoredValue is then set to the adjusted minimum on every call, not to the entered
            // value.
            if (actualItem.Checked)
            {
                currentItem.Value = "Off";
            }
            actualItem.StoredValue = minRange.ToString();
        }

        /// <summary>
        /// VersionCheck gets invoked when the different version of system details loaded on UI.
        /// </summary>
        /// <param name="mapper"></param>
        private bool VersionCheck(Dictionary<string, ISectionElement> mapper)
        {
            // Returns true when Major, Minor and Revision together are at or above 4.2.10, and
            // false otherwise. A Major above 4 decides true at once; exactly 4 moves on to Minor,
            // where above 2 is true and exactly 2 moves on to Revision, which must be 10 or more.
            // So 5.0.0, 4.3.0 and 4.2.10 give true, while 4.2.9 and 3.9.99 give false. A missing
            // key, a non-SectionElement entry or an empty value at any step that is reached yields
            // false, and a non-numeric value makes int.Parse throw.
            var elementMapper = mapper;
            bool isNotInVersion = false;
            bool isVersionMajor = false;
            bool isVersionMinor = false;
            if (elementMapper.ContainsKey("Major"))
            {
                SectionElement secElementTR = elementMapper["Major"] as SectionElement;
                if (secElementTR != null && !string.IsNullOrEmpty(secElementTR.Value))
                {
                    int value = int.Parse(secElementTR.Value);
                    if (value > 4)
                    {
                        isVersionMajor = true;
                        isNotInVersion = true;
                    }
                    else if (value == 4)
                    {
                        isVersionMajor = true;
                        isNotInVersion = false;
                    }
                    else
                    {
                        isVersionMajor = false;
                        isNotInVersion = false;
                    }
                }
            }
            // isVersionMajor is true only for a Major of 4 or above, so together with
            // !isNotInVersion this step runs only when Major is exactly 4; likewise the Revision
            // step runs only when Minor is exactly 2.
            if (isVersionMajor && !isNotInVersion && elementMapper.ContainsKey("Minor"))
            {
                SectionElement secElementTR = elementMapper["Minor"] as SectionElement;
                if (secElementTR != null && !string.IsNullOrEmpty(secElementTR.Value))
                {
                    int value = int.Parse(secElementTR.Value);
                    if (value > 2)
                    {
                        isVersionMinor = true;
                        isNotInVersion = true;
                    }
                    else if (value == 2)
                    {
                        isVersionMinor = true;
                        isNotInVersion = false;
                    }
                    else
                    {
                        isVersionMinor = false;
                        isNotInVersion = false;
                    }
                }
            }
            if (isVersionMinor && !isNotInVersion && elementMapper.ContainsKey("Revision"))
            {
                SectionElement secElementTR = elementMapper["Revision"] as SectionElement;
                if (secElementTR != null && !string.IsNullOrEmpty(secElementTR.Value))
                {
                    int value = int.Parse(secElementTR.Value);
                    if (value > 10 || value == 10)
                    {
                        isNotInVersion = true;
                    }
                    else
                    {
                        isNotInVersion = false;
                    }
                }
            }
            return isNotInVersion;
        }

        #endregion
    }
}
