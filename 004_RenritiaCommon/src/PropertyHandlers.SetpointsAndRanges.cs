/*
 * Validates and normalises the cells of a temperature settings grid, and keeps the run-mode choice
 * consistent with the range-lock settings. The setpoint handlers work the same way: strip the unit
 * from the edited text, round to one decimal, write it back with the unit, and flag it when it
 * falls outside the element's converted limits. The Summit variants also flag any fractional part.
 * The two range handlers snap the range minimum and maximum to the element's increment, check them
 * against the limits and against each other, then call UpdateValuesOnSetpointValueChange, which
 * re-reads the setpoint, range limits and lock choices and writes the locked mode into the mode
 * cell. ContionousRunStopLoadClick reads the same values to decide whether the mode cell may be
 * edited. Every handler finds its cells through the Context's ControlMapper and a column name
 * built from the grid name plus "Value".
 */
using System;
using System.Linq;
using Renritia.Common.Resources;
using Renritia.Common;
using System.Windows.Forms;
using static Renritia.Common.Enumerations;
using Renritia.ControlLibrary;
using System.Globalization;

namespace Renritia.Common
{
    public sealed partial class PropertyHandlers
    {
        /// <summary>
        /// Works in two passes over the comma-separated ElementMap. The first pass gathers the
        /// setpoint, the range limits and the lock choices. The second pass uses them to set the
        /// ContinuousRunorStart cell. Both passes are needed because the map may list
        /// ContinuousRunorStart before the rows it depends on.
        /// </summary>
        public void UpdateValuesOnSetpointValueChange(Context context)
        {
            // context.Control must be a DataGridViewRow that sits in a grid; otherwise the cast
            // yields null and the DataGridView access throws.
            DataGridView dataGridView = (context.Control as DataGridViewRow).DataGridView;

            string cellName = "Value";

            // Each grid names its value column after itself, e.g. a grid named "Settings" reads
            // and writes column "SettingsValue".
            string columnName = dataGridView.Name + cellName;

            // The suffix to strip comes from the global Members.TemperatureUnit, not from the
            // element, so stored text such as "40 °F" parses only when that global setting matches
            // the suffix in the cell.
            string isCelsiusOrFarenheit = ((Members.TemperatureUnit == Temperature.FAHRENHEIT) ? "°F" : "°C");

            // These defaults stand when a row is not mapped or its text fails to parse: limits of
            // 0, and lock text "", which counts as not "Off".
            float setpointValue = 0.0f;
            float range1MinValue = 0.0f;
            float range1MaxValue = 0.0f;
            string range1LockValue = "";

            float range2MinValue = 0.0f;
            float range2MaxValue = 0.0f;
            string range2LockValue = "";

            // A row reference stays null unless its field appears in ElementMap and has a control
            // registered; the second pass uses these nulls to tell which ranges exist.
            DataGridViewRow setpointRow = null;
            DataGridViewRow r1MinRow = null;
            DataGridViewRow r1MaxRow = null;
            DataGridViewRow r2MinRow = null;
            DataGridViewRow r2MaxRow = null;

            // Field names must match the literal names below exactly; the split does no trimming,
            // so a space after a comma gives a name that matches nothing.
            string[] fields = context.Element.ElementMap.Split(",".ToCharArray());
            foreach (string field in fields)
            {
                ISectionElement tempElement = context.ElementMapper[field];
                DataGridViewRow row = GetRow(dataGridView, field);
                // SetPoint is mandatory once it is listed: if the map names it but no control is
                // registered, the method returns before any mode is touched. If the map does not
                // name it at all, setpointRow stays null and the second pass does nothing.
                if (field == "SetPoint")
                {
                    if (context.ControlMapper.ContainsKey(field))
                    {
                        setpointRow = context.ControlMapper["SetPoint"] as DataGridViewRow;
                        // Reads the committed cell Value, which must be non-null; a failed parse
                        // leaves setpointValue at 0, so the range checks then test 0.
                        float.TryParse(setpointRow.Cells[columnName].Value.ToString().ToString().Replace(" " + isCelsiusOrFarenheit, ""), NumberStyles.Number, Utilities.culture, out setpointValue);
                    }
                    else
                    {
                        return;
                    }
                }

                // The range rows are optional; a missing one leaves its row null, and that
                // disables the whole range in the second pass.
                if (field == "Range1MinimumTemp")
                {
                    if (context.ControlMapper.ContainsKey(field))
                    {
                        r1MinRow = context.ControlMapper["Range1MinimumTemp"] as DataGridViewRow;
                        // The range handlers write their snapped values into Value before they
                        // call this method, so these reads see the snapped numbers, not the raw
                        // typed text.
                        float.TryParse(r1MinRow.Cells[columnName].Value.ToString().ToString().Replace(" " + isCelsiusOrFarenheit, ""), NumberStyles.Number, Utilities.culture, out range1MinValue);
                    }
                }

                if (field == "Range1MaximumTemp")
                {
                    if (context.ControlMapper.ContainsKey(field))
                    {
                        r1MaxRow = context.ControlMapper["Range1MaximumTemp"] as DataGridViewRow;
                        // This limit is parsed with Utilities.culture, like the other limits.
                        float.TryParse(r1MaxRow.Cells[columnName].Value.ToString().ToString().Replace(" " + isCelsiusOrFarenheit, ""), NumberStyles.Number, Utilities.culture, out range1MaxValue);
                    }
                }

                if (field == "Range2MinimumTemp")
                {
                    if (context.ControlMapper.ContainsKey(field))
                    {
                        r2MinRow = context.ControlMapper["Range2MinimumTemp"] as DataGridViewRow;
                        float.TryParse(r2MinRow.Cells[columnName].Value.ToString().ToString().Replace(" " + isCelsiusOrFarenheit, ""), NumberStyles.Number, Utilities.culture, out range2MinValue);
                    }
                }
                if (field == "Range2MaximumTemp")
                {
                    if (context.ControlMapper.ContainsKey(field))
                    {
                        r2MaxRow = context.ControlMapper["Range2MaximumTemp"] as DataGridViewRow;
                        float.TryParse(r2MaxRow.Cells[columnName].Value.ToString().ToString().Replace(" " + isCelsiusOrFarenheit, ""), NumberStyles.Number, Utilities.culture, out range2MaxValue);
                    }
                }
                // Lock choices come from EditedFormattedValue, so a combo selection that is still
                // being edited already counts here. The cell must be a DataGridViewComboBoxCell,
                // or the cast gives null and the access throws.
                if (field == "Range1Lock")
                {
                    if (context.ControlMapper.ContainsKey(field))
                    {
                        range1LockValue = (((context.ControlMapper["Range1Lock"] as DataGridViewRow).Cells[columnName]) as DataGridViewComboBoxCell).EditedFormattedValue.ToString();
                    }
                }
                if (field == "Range2Lock")
                {
                    if (context.ControlMapper.ContainsKey(field))
                    {
                        range2LockValue = (((context.ControlMapper["Range2Lock"] as DataGridViewRow).Cells[columnName]) as DataGridViewComboBoxCell).EditedFormattedValue.ToString();
                    }
                }
            }

            // Second pass: only the ContinuousRunorStart field acts, using the values gathered
            // above.
            foreach (string field in fields)
            {
                ISectionElement tempElement = context.ElementMapper[field];
                DataGridViewRow row = GetRow(dataGridView, field);

                // With no setpoint row there is nothing to compare against, so the mode is left
                // unchanged.
                if (setpointRow != null)
                {
                    if (field == "ContinuousRunorStart")
                    {
                        if (context.ControlMapper.ContainsKey(field))
                        {

                            // Only the mode cell's Value is changed here; its list of choices is
                            // left as is.
                            DataGridViewComboBoxCell modeCell = (((context.ControlMapper["ContinuousRunorStart"]) as DataGridViewRow).Cells[columnName]) as DataGridViewComboBoxCell;
                            // A range is active only when both of its rows exist and its lock is
                            // not "Off". Range 1 is tested before range 2, so if the setpoint lies
                            // in both ranges, range 1's lock decides. Example: setpoint 40, range
                            // 1 from 35 to 45 locked "Continuous" sets "Cont. Run". If the
                            // setpoint lies in no active range, the mode cell keeps its current
                            // value.
                            if (r1MinRow != null && r1MaxRow != null && range1LockValue != "Off")
                            {
                                if (r2MinRow != null && r2MaxRow != null && range2LockValue != "Off")
                                {
                                    // Bounds are inclusive: a setpoint equal to a range minimum or
                                    // maximum counts as inside that range.
                                    if (setpointValue >= range1MinValue && setpointValue <= range1MaxValue)
                                    {
                                        //mode return Locked
                                        if (range1LockValue == "Continuous")
                                        {
                                            // The lock text "Continuous" maps to the mode text
                                            // "Cont. Run", and "Start stop" maps to "Start/Stop".
                                            // Any other lock text leaves the value alone but still
                                            // triggers the refresh.
                                            modeCell.Value = "Cont. Run";
                                        }
                                        else if (range1LockValue == "Start stop")
                                        {
                                            modeCell.Value = "Start/Stop";
                                        }
                                        // Refresh repaints the grid so the new mode shows at once.
                                        modeCell.DataGridView.Refresh();
                                    }
                                    else if (setpointValue >= range2MinValue && setpointValue <= range2MaxValue)
                                    {
                                        //mode return Locked
                                        if (range2LockValue == "Continuous")
                                        {
                                            modeCell.Value = "Cont. Run";
                                        }
                                        else if (range2LockValue == "Start stop")
                                        {
                                            modeCell.Value = "Start/Stop";
                                        }
                                        modeCell.DataGridView.Refresh();
                                    }        
                                }
                                else
                                {
                                    // Range 2 is inactive here, so only range 1 can impose a mode.
                                    if (setpointValue >= range1MinValue && setpointValue <= range1MaxValue)
                                    {
                                        //mode return Locked
                                        if (range1LockValue == "Continuous")
                                        {
                                            modeCell.Value = "Cont. Run";
                                        }
                                        else if (range1LockValue == "Start stop")
                                        {
                                            modeCell.Value = "Start/Stop";
                                        }
                                        modeCell.DataGridView.Refresh();
                                    }
                                }
                            }
                            else
                            {
                                // Range 1 is inactive here, so range 2 alone is checked.
                                if (r2MinRow != null && r2MaxRow != null && range2LockValue != "Off")
                                {
                                    if (setpointValue >= range2MinValue && setpointValue <= range2MaxValue)
                                    {
                                        //mode return Locked
                                        if (range2LockValue == "Continuous")
                                        {
                                            modeCell.Value = "Cont. Run";
                                        }
                                        else if (range2LockValue == "Start stop")
                                        {
                                            modeCell.Value = "Start/Stop";
                                        }
                                        modeCell.DataGridView.Refresh();
                                    }
                                }
                            }

                            // RefreshEdit reloads the current cell's editor from its committed
                            // Value and drops the pending edit. When the change came from a lock
                            // combo, doing so would throw away the selection that was just read
                            // from EditedFormattedValue, so it is skipped for those two elements.
                            if (context.Element.Name != "Range1Lock" && context.Element.Name != "Range2Lock")
                            {
                                modeCell.DataGridView.RefreshEdit();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The value is always read from the MainSetPoint row, whichever row raised the event. The
        /// limits and unit come from context.Element.
        /// </summary>
        public void MainSetpointValueChange(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView dataGridView = row.DataGridView;

            string cellName = "Value";

            string columnName = dataGridView.Name + cellName;

            DataGridViewCell cell = row.Cells[columnName];

            DataGridViewRow setpointRow = context.ControlMapper["MainSetPoint"] as DataGridViewRow;
            string unit = context.Element.Unit;
            // A parse failure leaves d at 0, and 0 then goes through the rounding and limit check
            // like any other value.
            float d = 0.0f;
            DataGridViewTextBoxCell cCell = setpointRow.Cells[columnName] as DataGridViewTextBoxCell;

            // The suffix removed is " " plus the element's own unit, so the cell text is expected
            // to end exactly as "<number> <unit>".
            float.TryParse(cCell.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out d);
            // Math.Round without a mode rounds half to even, e.g. 72.25 becomes 72.2, while 72.46
            // becomes 72.5.
            d = (float)Math.Round((double)d, 1);
            // Written back with float.ToString(), which uses the current thread culture, not
            // Utilities.culture.
            cCell.Value = (d.ToString() + " " + unit);
            // RefreshEdit pushes the rewritten Value into an open editor, so the text on screen
            // matches the rounded value.
            cCell.DataGridView.RefreshEdit();
            // The previous error is cleared first, so a value that is now valid loses any stale
            // message.
            cCell.ErrorText = "";
            
            // Properties cannot be passed by ref, so the limit strings are copied into locals
            // before ConvertTemp receives them.
            string min = context.Element.MinValue;
            string max = context.Element.MaxValue;
            float tempMin = ConvertTemp(context.Element, ref min, false);
            float tempMax = ConvertTemp(context.Element, ref max, false);
             // Both limits are inclusive; only values strictly below the minimum or above the
             // maximum are flagged.
             if (d < tempMin || d > tempMax)
             {
                 // MessageResource.MinMaxValue is formatted with the minimum, the maximum and the
                 // unit, in that order.
                 cCell.ErrorText = string.Format(MessageResource.MinMaxValue, tempMin, tempMax, context.Element.Unit);
             }
            AuditHandler.Trace("Exit: Main SetpointValueChange");
        }

        /// <summary>
        /// Same steps as MainSetpointValueChange on the MainSetPoint row, then an extra check that
        /// the value is whole.
        /// </summary>
        public void MainSetpointValueChangeForSummit(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView dataGridView = row.DataGridView;

            string cellName = "Value";

            string columnName = dataGridView.Name + cellName;

            DataGridViewCell cell = row.Cells[columnName];

            DataGridViewRow mainSetpointRow = context.ControlMapper["MainSetPoint"] as DataGridViewRow;
            string unit = context.Element.Unit;
            float d = 0.0f;
            DataGridViewTextBoxCell cCell = mainSetpointRow.Cells[columnName] as DataGridViewTextBoxCell;

            float.TryParse(cCell.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out d);
            d = (float)Math.Round((double)d, 1);
            cCell.Value = (d.ToString() + " " + unit);
            cCell.DataGridView.RefreshEdit();
            cCell.ErrorText = "";

            string min = context.Element.MinValue;
            string max = context.Element.MaxValue;
            float tempMin = ConvertTemp(context.Element, ref min, false);
            float tempMax = ConvertTemp(context.Element, ref max, false);
            if (d < tempMin || d > tempMax)
            {
                cCell.ErrorText = string.Format(MessageResource.MinMaxValue, tempMin, tempMax, context.Element.Unit);
            }
            // The whole-number check splits the printed value on '.', e.g. 72.5 gives ["72","5"]
            // and is flagged, while 72 gives ["72"] and passes. It relies on float.ToString()
            // printing a period as the decimal separator.
            string[] value = d.ToString().Split('.');
                if (value.Length > 1)
                {
                    // After rounding to one decimal the fraction part is a short digit string, so
                    // Convert.ToInt16 parses it without overflowing.
                    if (Convert.ToInt16(value[1]) > 0)
                    {
                        // The increment message is appended straight after any limit message, with
                        // no separator between them.
                        cCell.ErrorText = cCell.ErrorText + "Please enter values in increments of 1.0";
                    }
                }
            AuditHandler.Trace("Exit: Main SetpointValueChange");
        }

        /// <summary>
        /// Same steps as MainSetpointValueChangeForSummit, applied to the Setpoint2 row and
        /// validated with the triggering element's limits and unit.
        /// </summary>
        public void Setpoint2ValueChangeForSummit(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView dataGridView = row.DataGridView;

            string cellName = "Value";

            string columnName = dataGridView.Name + cellName;

            DataGridViewCell cell = row.Cells[columnName];

            DataGridViewRow setpointRow = context.ControlMapper["Setpoint2"] as DataGridViewRow;
            string unit = context.Element.Unit;
            float d = 0.0f;
            DataGridViewTextBoxCell cCell = setpointRow.Cells[columnName] as DataGridViewTextBoxCell;

            float.TryParse(cCell.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out d);
            d = (float)Math.Round((double)d, 1);
            cCell.Value = (d.ToString() + " " + unit);
            cCell.DataGridView.RefreshEdit();
            cCell.ErrorText = "";

            string min = context.Element.MinValue;
            string max = context.Element.MaxValue;
            float tempMin = ConvertTemp(context.Element, ref min, false);
            float tempMax = ConvertTemp(context.Element, ref max, false);
            if (d < tempMin || d > tempMax)
            {
                cCell.ErrorText = string.Format(MessageResource.MinMaxValue, tempMin, tempMax, context.Element.Unit);
            }
            // A fractional part such as the 5 in "50.5" adds the increment message; a whole value
            // adds nothing.
            string[] value = d.ToString().Split('.');
                if (value.Length > 1)
                {
                    if (Convert.ToInt16(value[1]) > 0)
                    {
                        cCell.ErrorText = cCell.ErrorText + "Please enter values in increments of 1.0";
                    }
                }
            AuditHandler.Trace("Exit: Main SetpointValueChange");
        }

        /// <summary>
        /// Same steps as MainSetpointValueChangeForSummit, applied to the Setpoint3 row.
        /// </summary>
        public void Setpoint3ValueChangeForSummit(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView dataGridView = row.DataGridView;

            string cellName = "Value";

            string columnName = dataGridView.Name + cellName;

            DataGridViewCell cell = row.Cells[columnName];

            DataGridViewRow setpointRow = context.ControlMapper["Setpoint3"] as DataGridViewRow;
            string unit = context.Element.Unit;
            float d = 0.0f;
            DataGridViewTextBoxCell cCell = setpointRow.Cells[columnName] as DataGridViewTextBoxCell;

            float.TryParse(cCell.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out d);
            d = (float)Math.Round((double)d, 1);
            cCell.Value = (d.ToString() + " " + unit);
            cCell.DataGridView.RefreshEdit();
            cCell.ErrorText = "";

            string min = context.Element.MinValue;
            string max = context.Element.MaxValue;
            float tempMin = ConvertTemp(context.Element, ref min, false);
            float tempMax = ConvertTemp(context.Element, ref max, false);
            if (d < tempMin || d > tempMax)
            {
                cCell.ErrorText = string.Format(MessageResource.MinMaxValue, tempMin, tempMax, context.Element.Unit);
            }
            // The same period-based whole-number check as in the other Summit handlers.
            string[] value = d.ToString().Split('.');
                if (value.Length > 1)
                {
                    if (Convert.ToInt16(value[1]) > 0)
                    {
                        cCell.ErrorText = cCell.ErrorText + "Please enter values in increments of 1.0";
                    }
                }
            AuditHandler.Trace("Exit: Main SetpointValueChange");
        }

        /// <summary>
        /// Same steps as MainSetpointValueChange, applied to the Setpoint2 row, with no
        /// whole-number check.
        /// </summary>
        public void Setpoint2ValueChange(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView dataGridView = row.DataGridView;

            string cellName = "Value";

            string columnName = dataGridView.Name + cellName;

            DataGridViewCell cell = row.Cells[columnName];

            // The target row is fixed to Setpoint2; the row in context.Control is used only to
            // find the grid.
            DataGridViewRow setpointRow = context.ControlMapper["Setpoint2"] as DataGridViewRow;
            string unit = context.Element.Unit;
            float d = 0.0f;
            DataGridViewTextBoxCell cCell = setpointRow.Cells[columnName] as DataGridViewTextBoxCell;

            float.TryParse(cCell.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out d);
            d = (float)Math.Round((double)d, 1);
            cCell.Value = (d.ToString() + " " + unit);
            cCell.DataGridView.RefreshEdit();
            cCell.ErrorText = "";

            string min = context.Element.MinValue;
            string max = context.Element.MaxValue;
            float tempMin = ConvertTemp(context.Element, ref min, false);
            float tempMax = ConvertTemp(context.Element, ref max, false);
             if (d < tempMin || d > tempMax)
             {
                 cCell.ErrorText = string.Format(MessageResource.MinMaxValue, tempMin, tempMax, context.Element.Unit);
             }
            AuditHandler.Trace("Exit: Main SetpointValueChange");
        }

        /// <summary>
        /// Same steps as MainSetpointValueChange, applied to the Setpoint3 row.
        /// </summary>
        public void Setpoint3ValueChange(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView dataGridView = row.DataGridView;

            string cellName = "Value";

            string columnName = dataGridView.Name + cellName;

            DataGridViewCell cell = row.Cells[columnName];

            // The target row is fixed to Setpoint3, whichever row raised the event.
            DataGridViewRow setpointRow = context.ControlMapper["Setpoint3"] as DataGridViewRow;
            string unit = context.Element.Unit;
            float d = 0.0f;
            DataGridViewTextBoxCell cCell = setpointRow.Cells[columnName] as DataGridViewTextBoxCell;

            float.TryParse(cCell.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out d);
            d = (float)Math.Round((double)d, 1);
            cCell.Value = (d.ToString() + " " + unit);
            cCell.DataGridView.RefreshEdit();
            cCell.ErrorText = "";

            string min = context.Element.MinValue;
            string max = context.Element.MaxValue;
            float tempMin = ConvertTemp(context.Element, ref min, false);
            float tempMax = ConvertTemp(context.Element, ref max, false);
             if (d < tempMin || d > tempMax)
             {
                 cCell.ErrorText = string.Format(MessageResource.MinMaxValue, tempMin, tempMax, context.Element.Unit);
             }
            AuditHandler.Trace("Exit: Main SetpointValueChange");
        }

        /// <summary>
        /// Re-validates both Range1 cells whenever either one changes, then recomputes the run
        /// mode. The unit, limits and increment of the triggering element are applied to both
        /// cells.
        /// </summary>
        public void Range1MinMaxValueChange(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView dataGridView = row.DataGridView;

            string cellName = "Value";

            string columnName = dataGridView.Name + cellName;
            DataGridViewCell cell = row.Cells[columnName];
            DataGridViewRow r1MinRow = null;
            DataGridViewRow r1MaxRow = null;
            double r1MinValue = 0;
            double r1MaxValue = 0;
            DataGridViewCell r1MinCell = null;
            DataGridViewCell r1MaxCell = null;
            // The increment is matched by comparing strings: Increment.ToString() against "1" and
            // against 0.1 printed in the same culture. Any other increment leaves the value
            // unsnapped.
            int incrementOneddot = 1;
            double incrementPoint1 = 0.1;
            string unit = context.Element.Unit;

            if (context.ControlMapper.ContainsKey("Range1MinimumTemp"))
            {
                r1MinRow = context.ControlMapper["Range1MinimumTemp"] as DataGridViewRow;
                if (r1MinRow != null)
                {
                    r1MinCell = r1MinRow.Cells[columnName];
                    // The error is cleared before re-checking, so a corrected value loses its old
                    // message.
                    r1MinCell.ErrorText = string.Empty;
                    // A parse failure leaves r1MinValue at 0, and 0 is then snapped and checked.
                    double.TryParse(r1MinCell.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out r1MinValue);

                    string min = context.Element.MinValue;
                    string max = context.Element.MaxValue;
                    double tempMin = ConvertTemp(context.Element, ref min, false);
                    double tempMax = ConvertTemp(context.Element, ref max, false);
                    double temprangeFirstMinvalue = r1MinValue;

                    // With increment 1, Math.Floor rounds down, toward negative infinity: 35.7
                    // becomes 35 and -3.2 becomes -4. The limits are floored too, so a maximum of
                    // 99.9 is compared as 99.
                    if (context.Element.Increment > 0 && context.Element.Increment.ToString() == incrementOneddot.ToString())
                    {
                        temprangeFirstMinvalue = Math.Floor(r1MinValue);

                        tempMin = Math.Floor(tempMin);
                        tempMax = Math.Floor(tempMax);
                    }
                    else if (context.Element.Increment > 0 && context.Element.Increment.ToString() == incrementPoint1.ToString())
                    {
                        temprangeFirstMinvalue = Math.Round(r1MinValue, 1, MidpointRounding.AwayFromZero);

                        tempMin = Math.Round(tempMin, 1, MidpointRounding.AwayFromZero);
                        tempMax = Math.Round(tempMax, 1, MidpointRounding.AwayFromZero);
                    }
                    // The snapped number is written back with the unit. Double concatenation
                    // prints in the current culture.
                    r1MinCell.Value = (temprangeFirstMinvalue + " " + unit);
                    // A value equal to a limit passes; only values strictly outside the limits get
                    // the RangeMessage error.
                    if (temprangeFirstMinvalue > tempMax || temprangeFirstMinvalue < tempMin)
                    {
                        r1MinCell.ErrorText = string.Format(MessageResource.RangeMessage, tempMin.ToString(), tempMax.ToString(), context.Element.Unit);
                    }
                }
            }

            // The maximum cell goes through the same clear, parse, snap, write and limit check as
            // the minimum cell.
            if (context.ControlMapper.ContainsKey("Range1MaximumTemp"))
            {
                r1MaxRow = context.ControlMapper["Range1MaximumTemp"] as DataGridViewRow;

                if (r1MaxRow != null)
                {
                    r1MaxCell = r1MaxRow.Cells[columnName];
                    r1MaxCell.ErrorText = string.Empty;
                    double.TryParse(r1MaxCell.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out r1MaxValue);

                    string min = context.Element.MinValue;
                    string max = context.Element.MaxValue;
                    double tempMin = ConvertTemp(context.Element, ref min, false);
                    double tempMax = ConvertTemp(context.Element, ref max, false);

                    double temprangeFirstMaxvalue = r1MaxValue;
                    // The same increment rules apply: floor for 1, round away from zero to one
                    // decimal for 0.1.
                    if (context.Element.Increment > 0 && context.Element.Increment.ToString() == incrementOneddot.ToString())
                    {
                        temprangeFirstMaxvalue = Math.Floor(r1MaxValue);

                        tempMin = Math.Floor(tempMin);
                        tempMax = Math.Floor(tempMax);
                    }
                    else if (context.Element.Increment > 0 && context.Element.Increment.ToString() == incrementPoint1.ToString())
                    {
                        temprangeFirstMaxvalue = Math.Round(r1MaxValue, 1, MidpointRounding.AwayFromZero);

                        tempMin = Math.Round(tempMin, 1, MidpointRounding.AwayFromZero);
                        tempMax = Math.Round(tempMax, 1, MidpointRounding.AwayFromZero);
                    }
                    r1MaxCell.Value = (temprangeFirstMaxvalue + " " + unit);
                    if (temprangeFirstMaxvalue > tempMax || temprangeFirstMaxvalue < tempMin)
                    {
                        r1MaxCell.ErrorText = string.Format(MessageResource.RangeMessage, tempMin.ToString(), tempMax.ToString(), context.Element.Unit);
                    }
                }
            }

            // RefreshEdit makes an open editor show the snapped text that was just written to
            // Value.
            if (r1MinCell != null)
            {
                r1MinCell.DataGridView.RefreshEdit();
            }
            if (r1MaxCell != null)
            {
                r1MaxCell.DataGridView.RefreshEdit();
            } 

            // The order check uses the raw parsed numbers, not the snapped ones. With increment 1,
            // a minimum of 35.7 and a maximum of 35.2 both display 35, yet they are still flagged.
            // This check replaces any limit error set above on either cell, and equal minimum and
            // maximum values pass.
            if (r1MinRow != null && r1MaxRow != null)
            {
                if (r1MinValue > r1MaxValue)
                {
                    r1MinCell.ErrorText = string.Format(MessageResource.Range1MinimumMessage);
                    r1MaxCell.ErrorText = string.Format(MessageResource.Range1MaximumMessage);
                }
            }

            // Runs after the Range1 cells hold their snapped Values, which
            // UpdateValuesOnSetpointValueChange then reads to reapply the locked mode.
            UpdateValuesOnSetpointValueChange(context);
            AuditHandler.Trace("Exit: RangeMinimumValueChange");
        }

        /// <summary>
        /// Mirror of Range1MinMaxValueChange for the Range2 minimum and maximum rows, using the
        /// triggering element's unit, limits and increment.
        /// </summary>
        public void Range2MinMaxValueChange(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView dataGridView = row.DataGridView;

            string cellName = "Value";
            string columnName = dataGridView.Name + cellName;
            DataGridViewCell cell = row.Cells[columnName];
            DataGridViewRow r2MinRow = null;
            DataGridViewRow r2MaxRow = null;
            DataGridViewCell r2MinCell = null;
            DataGridViewCell r2MaxCell = null;
            int incrementOneddot = 1;
            double incrementPoint1 = 0.1;
            string unit = context.Element.Unit;
            double r2MinValue = 0;
            double r2MaxValue = 0;

            if (context.ControlMapper.ContainsKey("Range2MinimumTemp"))
            {
                r2MinRow = context.ControlMapper["Range2MinimumTemp"] as DataGridViewRow;
                if (r2MinRow != null)
                {
                    r2MinCell = r2MinRow.Cells[columnName];
                    // The error is cleared before re-checking.
                    r2MinCell.ErrorText = string.Empty;
                    double.TryParse(r2MinCell.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out r2MinValue);

                    string min = context.Element.MinValue;
                    string max = context.Element.MaxValue;
                    double tempMin = ConvertTemp(context.Element, ref min, false);
                    double tempMax = ConvertTemp(context.Element, ref max, false);
                    double temprangeSecondMinvalue = r2MinValue;

                    // With increment 1, the value and the limits are floored; with increment 0.1,
                    // they are rounded away from zero to one decimal.
                    if (context.Element.Increment > 0 && context.Element.Increment.ToString() == incrementOneddot.ToString())
                    {
                        temprangeSecondMinvalue = Math.Floor(r2MinValue);

                        tempMin = Math.Floor(tempMin);
                        tempMax = Math.Floor(tempMax);
                    }
                    else if (context.Element.Increment > 0 && context.Element.Increment.ToString() == incrementPoint1.ToString())
                    {
                        temprangeSecondMinvalue = Math.Round(r2MinValue, 1, MidpointRounding.AwayFromZero);

                        tempMin = Math.Round(tempMin, 1, MidpointRounding.AwayFromZero);
                        tempMax = Math.Round(tempMax, 1, MidpointRounding.AwayFromZero);
                    }

                    // The snapped value is written back before the limit test, so the cell shows
                    // the snapped number even when it is flagged.
                    r2MinCell.Value = (temprangeSecondMinvalue + " " + unit);
                    if (temprangeSecondMinvalue > tempMax || temprangeSecondMinvalue < tempMin)
                    {
                        r2MinCell.ErrorText = string.Format(MessageResource.RangeMessage, tempMin.ToString(), tempMax.ToString(), context.Element.Unit);
                    }
                }
            }

            if (context.ControlMapper.ContainsKey("Range2MaximumTemp"))
            {
                r2MaxRow = context.ControlMapper["Range2MaximumTemp"] as DataGridViewRow;
                if (r2MaxRow != null)
                {
                    r2MaxCell = r2MaxRow.Cells[columnName];
                    r2MaxCell.ErrorText = string.Empty;
                    double.TryParse(r2MaxCell.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out r2MaxValue);

                    string min = context.Element.MinValue;
                    string max = context.Element.MaxValue;
                    double tempMin = ConvertTemp(context.Element, ref min, false);
                    double tempMax = ConvertTemp(context.Element, ref max, false);
                    double temprangeSecondMaxvalue = r2MaxValue;

                    // Same snapping rules as the minimum cell.
                    if (context.Element.Increment > 0 && context.Element.Increment.ToString() == incrementOneddot.ToString())
                    {
                        temprangeSecondMaxvalue = Math.Floor(r2MaxValue);

                        tempMin = Math.Floor(tempMin);
                        tempMax = Math.Floor(tempMax);

                    }
                    else if (context.Element.Increment > 0 && context.Element.Increment.ToString() == incrementPoint1.ToString())
                    {
                        temprangeSecondMaxvalue = Math.Round(r2MaxValue, 1, MidpointRounding.AwayFromZero);

                        tempMin = Math.Round(tempMin, 1, MidpointRounding.AwayFromZero);
                        tempMax = Math.Round(tempMax, 1, MidpointRounding.AwayFromZero);
                    }

                    r2MaxCell.Value = (temprangeSecondMaxvalue + " " + unit);
                    if (temprangeSecondMaxvalue > tempMax || temprangeSecondMaxvalue < tempMin)
                    {
                        r2MaxCell.ErrorText = string.Format(MessageResource.RangeMessage, tempMin.ToString(), tempMax.ToString(), context.Element.Unit);
                    }
                }
            }

            if (r2MinCell != null)
            {
                r2MinCell.DataGridView.RefreshEdit();
            }
            if (r2MaxCell != null)
            {
                r2MaxCell.DataGridView.RefreshEdit();
            }

            // As with Range1, the raw parsed values decide the order error, and it overwrites any
            // limit message on both cells.
            if (r2MaxRow != null && r2MinRow != null)
            {
                if (r2MinValue > r2MaxValue)
                {
                    r2MinCell.ErrorText = string.Format(MessageResource.Range2MinimumMessage);
                    r2MaxCell.ErrorText = string.Format(MessageResource.Range2MaximumMessage);
                }
            }

            // Re-derives the run mode from the updated Range2 values.
            UpdateValuesOnSetpointValueChange(context);
            AuditHandler.Trace("Exit: RangeMinimumValueChange");
        }

        /// <summary>
        /// Decides whether the run-mode combo for context.Element may be edited. It is made
        /// read-only, with a message, when the setpoint lies inside a range whose lock is not
        /// "Off".
        /// </summary>
        public void ContionousRunStopLoadClick(Context context)
        {
            DataGridViewRow rowAffected = (context.Control as DataGridViewRow);

            // A read-only row is left untouched, and the background style is not reapplied either.
            if (rowAffected.ReadOnly)
            {
                return;
            }

            DataGridView dataGridView = rowAffected.DataGridView;

#region local variables
            string cellName = "Value";

            string columnName = dataGridView.Name + cellName;

            ISectionElement activeElement = context.Element;
            // The combo cell is found by the element's name through GetRow, not through the row
            // that raised the event.
            DataGridViewRow row = GetRow(dataGridView, context.Element.Name);
            DataGridViewComboBoxCell cell = row.Cells[columnName] as DataGridViewComboBoxCell;
            // This clears ReadOnly on the whole grid before the per-cell decision below. The early
            // return further down can leave the grid in that state.
            cell.DataGridView.ReadOnly = false;

            // The suffix comes from the global temperature setting, as in
            // UpdateValuesOnSetpointValueChange.
            string isCelsiusOrFarenheit = ((Members.TemperatureUnit == Temperature.FAHRENHEIT) ? "°F" : "°C");

            float setpointValue = 0.0f;
            float range1MinValue = 0.0f;
            float range1MaxValue = 0.0f;
            string range1LockValue = "";

            float range2MinValue = 0.0f;
            float range2MaxValue = 0.0f;
            string range2LockValue = "";

            DataGridViewRow setpointRow = null;
            DataGridViewRow r1MinRow = null;
            DataGridViewRow r1MaxRow = null;
            DataGridViewRow r2MinRow = null;
            DataGridViewRow r2MaxRow = null;
#endregion

            // The dependent fields come from the active element's ElementMap and must match the
            // literal names exactly.
            string[] fields = activeElement.ElementMap.Split(",".ToCharArray());

            //get the dependent values in the first iteration and assign
            foreach (string field in fields)
            {
                ISectionElement tempElement = context.ElementMapper[field];
                DataGridViewRow row1 = GetRow(dataGridView, field);

                #region get all the required values
                if (field == "SetPoint")
                {
                    if (context.ControlMapper.ContainsKey(field))
                    {
                        setpointRow = context.ControlMapper["SetPoint"] as DataGridViewRow;
                        // Reads the committed Value, which must be non-null; a failed parse leaves
                        // 0.
                        float.TryParse(setpointRow.Cells[columnName].Value.ToString().ToString().Replace(" " + isCelsiusOrFarenheit, ""), NumberStyles.Number, Utilities.culture, out setpointValue);
                    }
                    else
                    {
                        // Returning here also skips the background style update at the end of the
                        // method.
                        return;
                    }
                }

                if (field == "Range1MinimumTemp")
                {
                    if (context.ControlMapper.ContainsKey(field))
                    {
                        r1MinRow = context.ControlMapper["Range1MinimumTemp"] as DataGridViewRow;
                        float.TryParse(r1MinRow.Cells[columnName].Value.ToString().ToString().Replace(" " + isCelsiusOrFarenheit, ""), NumberStyles.Number, Utilities.culture, out range1MinValue);
                    }
                }

                if (field == "Range1MaximumTemp")
                {
                    if (context.ControlMapper.ContainsKey(field))
                    {
                        r1MaxRow = context.ControlMapper["Range1MaximumTemp"] as DataGridViewRow;
                        float.TryParse(r1MaxRow.Cells[columnName].Value.ToString().ToString().Replace(" " + isCelsiusOrFarenheit, ""), NumberStyles.Number, Utilities.culture, out range1MaxValue);
                    }
                }

                if (field == "Range2MinimumTemp")
                {
                    if (context.ControlMapper.ContainsKey(field))
                    {
                        r2MinRow = context.ControlMapper["Range2MinimumTemp"] as DataGridViewRow;
                        float.TryParse(r2MinRow.Cells[columnName].Value.ToString().ToString().Replace(" " + isCelsiusOrFarenheit, ""), NumberStyles.Number, Utilities.culture, out range2MinValue);
                    }
                }
                if (field == "Range2MaximumTemp")
                {
                    if (context.ControlMapper.ContainsKey(field))
                    {
                        r2MaxRow = context.ControlMapper["Range2MaximumTemp"] as DataGridViewRow;
                        float.TryParse(r2MaxRow.Cells[columnName].Value.ToString().ToString().Replace(" " + isCelsiusOrFarenheit, ""), NumberStyles.Number, Utilities.culture, out range2MaxValue);
                    }
                }
                if (field == "Range1Lock")
                {
                    if (context.ControlMapper.ContainsKey(field))
                    {
                        // Lock choices are read from EditedFormattedValue, so a pending selection
                        // already counts.
                        range1LockValue = (((context.ControlMapper["Range1Lock"] as DataGridViewRow).Cells[columnName]) as DataGridViewComboBoxCell).EditedFormattedValue.ToString();
                    }
                }
                if (field == "Range2Lock")
                {
                    if (context.ControlMapper.ContainsKey(field))
                    {
                        range2LockValue = (((context.ControlMapper["Range2Lock"] as DataGridViewRow).Cells[columnName]) as DataGridViewComboBoxCell).EditedFormattedValue.ToString();
                    }
                }
                #endregion
            }

            //loops through all the elements that are depend on values from the first iteration
            foreach (string field in fields)
            {
                ISectionElement tempElement = context.ElementMapper[field];
                DataGridViewRow row1 = GetRow(dataGridView, field);

                if (setpointRow != null)
                {
                    // setpointRow is non-null only when SetPoint appears in the map, so this
                    // branch runs once for each time "SetPoint" is listed.
                    if (field == "SetPoint")
                    {
                        // As in UpdateValuesOnSetpointValueChange, a range is active only when
                        // both of its rows exist and its lock is not "Off", and range 1 takes
                        // priority over range 2.
                        if (r1MinRow != null && r1MaxRow != null && range1LockValue != "Off")
                        {
                            if (r2MinRow != null && r2MaxRow != null && range2LockValue != "Off")
                            {
                                if (setpointValue >= range1MinValue && setpointValue <= range1MaxValue)
                                {
                                    //mode return Locked
                                    if (range1LockValue != "Off")
                                    {
                                        // Example: setpoint 40, range 1 from 35 to 45 locked
                                        // "Start stop" makes the mode cell read-only and shows a
                                        // modal message, on every call that finds this state.
                                        cell.ReadOnly = true;
                                        MessageBox.Show(MessageResource.ValidationForRangeLockSettings);
                                    }
                                    else
                                    {
                                        cell.ReadOnly = false;
                                    }
                                }
                                else if (setpointValue >= range2MinValue && setpointValue <= range2MaxValue)
                                {
                                    //mode return Locked
                                    if (range2LockValue != "Off")
                                    {
                                        cell.ReadOnly = true;
                                        MessageBox.Show(MessageResource.ValidationForRangeLockSettings);
                                    }
                                    else
                                    {
                                        cell.ReadOnly = false;
                                    }
                                }
                                else
                                {
                                    // The setpoint lies outside both active ranges, so the mode
                                    // cell stays editable.
                                    cell.ReadOnly = false;
                                }
                            }
                            else
                            {
                                // Only range 1 is active; the cell is locked only if the setpoint
                                // lies within it.
                                if (setpointValue >= range1MinValue && setpointValue <= range1MaxValue)
                                {
                                    //mode return Locked
                                    if (range1LockValue != "Off")
                                    {
                                        cell.ReadOnly = true;
                                        MessageBox.Show(MessageResource.ValidationForRangeLockSettings);
                                    }
                                    else
                                    {
                                        cell.ReadOnly = false;
                                    }
                                }
                                else
                                {
                                    cell.ReadOnly = false;
                                }
                            }
                        }
                        else
                        {
                            // Range 1 is inactive; only range 2 can lock the cell.
                            if (r2MinRow != null && r2MaxRow != null && range2LockValue != "Off")
                            {
                                if (setpointValue >= range2MinValue && setpointValue <= range2MaxValue)
                                {
                                    //mode return Locked
                                    if (range2LockValue != "Off")
                                    {
                                        cell.ReadOnly = true;
                                        MessageBox.Show(MessageResource.ValidationForRangeLockSettings);
                                    }
                                    else
                                    {
                                        cell.ReadOnly = false;
                                    }
                                }
                                else
                                {
                                    cell.ReadOnly = false;
                                }
                            }
                            else
                            {
                                // No range is active, so nothing restricts the mode.
                                cell.ReadOnly = false;
                            }
                        }
                    }
                }
            }
            // Applies the style from Utilities.SetBackColorForContionousRunStop to the row on
            // every path that reaches the end, whether the cell ended up read-only or not.
            row.DefaultCellStyle = Utilities.SetBackColorForContionousRunStop();
        }
    }
}
