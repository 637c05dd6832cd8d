/*
 * Validates and normalises values typed into the Value column of DataGridView rows. Each handler
 * receives a Context whose Control is the edited row and whose Element carries the unit, bounds
 * and increment. It re-reads the cell's edited text, strips the trailing " unit" suffix, parses it
 * with Utilities.culture, writes a rounded value plus unit back and calls RefreshEdit so the
 * editor shows it. Stored bounds are converted to the pressure or temperature unit selected in
 * Members before comparison, and failures are reported through the cell's ErrorText using
 * MessageResource formats rather than by rejecting input. The setpoint handlers gather up to three
 * related rows (setpoint, minimum, maximum) from ControlMapper and hand them to one shared routine
 * that checks both range and ordering.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Renritia.ControlLibrary;
using System.Globalization;
using Renritia.Common;
using Renritia.Common.Resources;

namespace Renritia.Common
{
    public sealed partial class PropertyHandlers
    {
        /// <summary>
        /// Normalises a pressure cell and flags it when it lies outside the element's bounds. The
        /// local unit is captured before ConvertSuctionPressure runs, so the suffix stripped from
        /// the text is the unit the cell currently shows, even though the conversion may rewrite
        /// Element.Unit.
        /// </summary>
        public void SuctionPressureValueChange(Context context)
        {
            // Control must be the edited row; the value column is named after its grid, so a grid
            // named "Settings" gives "SettingsValue".
            DataGridView grid = (context.Control as DataGridViewRow).DataGridView;

            string columnName = @"Value";
            string valueColumn = grid.Name + columnName;
            string unit = context.Element.Unit;
         

            var cell = GetRow(grid, context.Element.Name).Cells[valueColumn];
            double value = 0;
            // Stripping the suffix lets "45 psig" parse to 45; if parsing fails, value stays 0,
            // which is then written back and range-checked as 0.
            double.TryParse(cell.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out value);
            // psig values are floored to whole numbers (45.7 becomes 45); every other unit keeps
            // one decimal.
            if (unit == @"psig")
            {
                cell.Value = Math.Floor(value) + " " + unit;
            }
            else if (unit == @"bars")
            {
                cell.Value = Math.Round(value, 1) + " " + unit;
            }
            else if (unit == @"kPa")
            {
                cell.Value = Math.Round(value, 1) + " " + unit;
            }
            else
            {
                cell.Value =  Math.Round(value, 1) + " " + unit;
            }
            // RefreshEdit pushes the rewritten Value into the active editing control so the user
            // sees the normalised text.
            cell.DataGridView.RefreshEdit();
            string maxValue = context.Element.MaxValue;
            string minValue = context.Element.MinValue;

            // Bounds are taken as psig and converted to the current unit; for example, a maximum
            // of "100" becomes about 6.895 in bars or 689.4757 in kPa.
            float maxValueF = ConvertSuctionPressure(context.Element, maxValue);
            float minValueF = ConvertSuctionPressure(context.Element, minValue);

            // Only the maximum is rounded, to two decimals (6.895 becomes 6.9, 689.4757 becomes
            // 689.48); the minimum keeps its full converted precision.
            if (unit == @"bars")
            {
                maxValueF = (float)Math.Round(maxValueF, 2);
            }
            else if (unit == @"kPa")
            {
                maxValueF = (float)Math.Round(maxValueF, 2);
            }

            // This error text is set when the value is out of range and cleared otherwise.
            if (cell != null)
            {
                // The check uses the parsed value, not the floored or rounded text, so 45.7 psig
                // against a maximum of 45 is flagged even though the cell now shows 45.
                if ((value > maxValueF || value < minValueF))
                {
                    // The format receives the maximum first, then the minimum, then the unit.
                    cell.ErrorText = string.Format(MessageResource.SetPointValueChangeMessage, maxValueF.ToString(), minValueF.ToString(), unit);
                }
                else
                {
                    cell.ErrorText = string.Empty;
                }
            }
        }

        /// <summary>
        /// Converts a bound given in psig into the unit selected in Members.PressureUnit and
        /// records that unit on the element as a side effect. The initial float.Parse throws on
        /// text that is not a number in Utilities.culture.
        /// </summary>
        public float ConvertSuctionPressure(ISectionElement element, string valueStr)
        {
            float floatValue = float.Parse(valueStr,Utilities.culture);
            if (Members.PressureUnit == Enumerations.Pressure.BARS)
            {
                if (float.TryParse(valueStr, NumberStyles.Number, Utilities.culture, out floatValue))
                {
                    // Bars divides by 14.503, so 145.03 psig gives 10 bars.
                    floatValue = (float)(floatValue / 14.503);
                }
                element.Unit = @"bars";
            }
            else if (Members.PressureUnit == Enumerations.Pressure.KPa)
            {
                if (float.TryParse(valueStr, NumberStyles.Number, Utilities.culture, out floatValue))
                {

                    // kPa multiplies by 6.894757, so 10 psig gives 68.94757 kPa.
                    floatValue = (float)(6.894757 * floatValue);
                }
                element.Unit = @"kPa";
            }
            else
            {
                // Any other pressure setting leaves the parsed number unchanged and labels it
                // psig.
                element.Unit = @"psig";
            }
            // The result goes through a ToString/Parse round trip; ToString uses the current
            // culture, while Parse uses Utilities.culture.
            return (float.Parse(floatValue.ToString(),Utilities.culture));
        }

        /// <summary>
        /// Checks a temperature against its converted bounds. When the value is in range, it also
        /// rejects text with a non-zero digit directly after the decimal point, except for the
        /// element named EngTempForSSRestart. If Element.Unit is null, nothing runs beyond clearing
        /// the error.
        /// </summary>
        public void ValidationForEngTempForSSRestart(Context context)
        {
            DataGridView grid = (context.Control as DataGridViewRow).DataGridView;

            string columnName = @"Value";
            string valueColumn = grid.Name + columnName;
            string unit = context.Element.Unit;


            DataGridViewRow row = GetRow(grid, context.Element.Name);

            DataGridViewTextBoxCell dataGridCell = row.Cells[valueColumn] as DataGridViewTextBoxCell;
            // Any earlier error is cleared first so a corrected value loses its message.
            dataGridCell.ErrorText = string.Empty;
            string value = dataGridCell.EditedFormattedValue.ToString();

            if (unit != null)
            {

                value = value.Replace(" " + unit, "");
                float val = 0;
                float.TryParse(value, NumberStyles.Number, Utilities.culture, out val);
                string minValue = context.Element.MinValue;
                string maxValue = context.Element.MaxValue;

                // Bounds go through ConvertTemp as absolute temperatures (isDelta false), so a
                // stored 10 becomes 50 when Fahrenheit is selected.
                float maxValueF = ConvertTemp(context.Element, ref maxValue, false);
                float minValueF = ConvertTemp(context.Element, ref minValue, false);

                // In Fahrenheit with a °F cell, the lower bound is replaced by 10, whatever the
                // element's converted minimum is.
                if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT && unit == "°F")
                {
                    minValueF = 10;
                }
                if (val > maxValueF || val < minValueF)
                {
                    // RangeMessage receives the minimum, the maximum, then the element's unit.
                    dataGridCell.ErrorText = string.Format(MessageResource.RangeMessage, minValueF.ToString(), maxValueF.ToString(), context.Element.Unit);
                }

                else
                {
                    int index = 0;
                    // The test works on the typed text, not the parsed number. "12.5" fails
                    // because '5' follows the point. "12.0" and "12.05" pass because only the
                    // first decimal digit is inspected. "12." passes because nothing follows the
                    // point.
                    if ((index=value.ToString().IndexOf('.'))!=-1 )
                    {
                        // value[index + 1] is read only when a character follows the point.
                        if (index + 1 < value.Length && value[index + 1] != '0' && context.Element.Name!="EngTempForSSRestart")
                        {

                            dataGridCell.ErrorText = string.Format(MessageResource.ValidationForIncrementsOfOne);
                        }
                    }
                    else
                    {
                        
                        // Text without a point is rewritten with a ".0" tail, so "12" becomes
                        // "12.0 °F".
                        dataGridCell.Value = val.ToString() + ".0" + " " + unit;
                        dataGridCell.DataGridView.RefreshEdit();
                    }
                      
                }
            }
        }

        /// <summary>
        /// Rounds the cell to one decimal with midpoints away from zero (2.25 becomes 2.3). It then
        /// re-runs the shared setpoint validation for setpoint rows and range-checks
        /// FrozenShutdownOffset against its own bounds.
        /// </summary>
        public void ValidationForOneDigitAfterDecimal(Context context)
        {
            DataGridView grid = (context.Control as DataGridViewRow).DataGridView;

            string columnName = @"Value";
            string valueColumn = grid.Name + columnName;
            string unit = context.Element.Unit;


            DataGridViewRow row = GetRow(grid, context.Element.Name);

            DataGridViewTextBoxCell dataGridCell = row.Cells[valueColumn] as DataGridViewTextBoxCell;

            double temp = 0;
            double.TryParse(dataGridCell.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out temp);
            double tempValue = Math.Round(temp, 1, MidpointRounding.AwayFromZero);
            // Element.Unit is dereferenced here, so it must not be null. °F values are shown in
            // the cell but not copied into Element.Value.
            if (!context.Element.Unit.Equals("°F"))
            {


                context.Element.Value = tempValue.ToString();
            }



            dataGridCell.Value = Math.Round(temp, 1, MidpointRounding.AwayFromZero) + " " + unit;
            // Any element whose name contains "setpoint", in any letter case, triggers
            // SetpointValueChange, which rebuilds the setpoint, minimum and maximum cells from
            // ControlMapper; this runs before this cell's RefreshEdit.
            if (context.Element.Name.ToLower().Contains("setpoint"))
            {
                SetpointValueChange(context);
            }
            dataGridCell.DataGridView.RefreshEdit();
            if (context.Element.Name == "FrozenShutdownOffset")
            {
                // These bounds are parsed directly with float.Parse, which throws if either is not
                // numeric.
                float maxValue = float.Parse(context.Element.MaxValue, Utilities.culture);
                float minValue = float.Parse(context.Element.MinValue, Utilities.culture);
                if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT && unit == "°F")
                {
                    // The conversion helper is applied only in Fahrenheit for a °F cell; otherwise
                    // the stored bounds are compared as they are.
                    maxValue = ConvertTempValueForSpecilaCaseFunctionalParameters(maxValue);
                    minValue = ConvertTempValueForSpecilaCaseFunctionalParameters(minValue);
                }
                // The unrounded parsed value is compared, so with a maximum of 2.27 an entry of
                // 2.27 passes, although the cell now shows 2.3.
                if (temp > maxValue || temp < minValue)
                {

                    // As in SuctionPressureValueChange, the message gets the maximum, the minimum
                    // and the unit, in that order.
                    dataGridCell.ErrorText = string.Format(MessageResource.SetPointValueChangeMessage, maxValue.ToString(), minValue.ToString(), unit);
                }
                else
                { 
                dataGridCell.ErrorText = ""; 
                
                }
            }
        }

        /// <summary>
        /// Validates a cell in 0.1 steps. When the element's stored Value (not the cell text) is
        /// NotApplicable or "0", it instead marks the element NotApplicable and locks the row.
        /// </summary>
        public void ValidationForIncrementsOfPoint1ValueChange(Context context)
        {
            DataGridViewRow cell1 = context.Control as DataGridViewRow;
            if (context.Element.Value != ControlResource.NotApplicable && context.Element.Value!="0")
            {
                DataGridView grid = (context.Control as DataGridViewRow).DataGridView;
                string columnName = @"Value";
                string valueColumn = grid.Name + columnName;
                string unit = context.Element.Unit;
                DataGridViewRow row = GetRow(grid, context.Element.Name);
                DataGridViewTextBoxCell dataGridCell = row.Cells[valueColumn] as DataGridViewTextBoxCell;
                double temp = 0;
                double.TryParse(dataGridCell.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out temp);
                // The value is rounded to one decimal, midpoints away from zero, and written back
                // before the bound check.
                dataGridCell.Value = Math.Round(temp, 1, MidpointRounding.AwayFromZero) + " " + unit;
                dataGridCell.DataGridView.RefreshEdit();
             
                SectionElement selements = context.Element as SectionElement;
                // The locals are filled crosswise: maxValue holds the element's MinValue and
                // minValue holds its MaxValue. Every later use follows that pairing, so the test
                // below still flags values above the element's maximum or below its minimum.
                double maxValue = double.Parse(context.Element.MinValue.ToString(), Utilities.culture);
                double minValue = double.Parse(context.Element.MaxValue.ToString(), Utilities.culture);
                // For Float_Temp elements, both bounds pass through ConvertCompRestartOffset with
                // the same crosswise pairing; the string named minValueStr carries the lower
                // bound.
                if (selements.Type == "Float_Temp")
                {
                    string minValueStr = maxValue.ToString();
                    string maxValueStr = minValue.ToString();
                    maxValue = double.Parse(ConvertCompRestartOffset(selements, ref minValueStr).ToString(), Utilities.culture);
                    minValue = double.Parse(ConvertCompRestartOffset(selements, ref maxValueStr).ToString(), Utilities.culture);
                }

                // Out of range means above the upper bound held in minValue or below the lower
                // bound held in maxValue; the unrounded parsed value is tested.
                if (temp > minValue || temp < maxValue)
                {
                    // The format receives the upper bound first, then the lower bound, then the
                    // unit.
                    dataGridCell.ErrorText = string.Format(MessageResource.SetPointValueChangeMessage, minValue.ToString(), maxValue.ToString(), unit);
                }
                else
                {
                    dataGridCell.ErrorText = "";
                }
                
                
            }
            else
            {
                // This path leaves the cell text alone: it sets the element value, makes the row
                // read-only and applies the style returned by SetBackForeColor(false).
                context.Element.Value = ControlResource.NotApplicable;
                cell1.ReadOnly = true;
                cell1.DefaultCellStyle = Utilities.SetBackForeColor(false);
            }
            
        }

        /// <summary>
        /// Range-checks a value, then checks that its distance from the minimum is a multiple of
        /// the element's Increment. An increment failure replaces any range message, because it is
        /// written last.
        /// </summary>
        public void ValidationForIncrementsOfPoint5ValueChange(Context context)
        {
            DataGridView grid = (context.Control as DataGridViewRow).DataGridView;
            string columnName = @"Value";
            string valueColumn = grid.Name + columnName;
            string unit = context.Element.Unit;
            SectionElement selements = context.Element as SectionElement;
            // float.Parse throws if either stored bound is not numeric.
            float minValue = float.Parse(context.Element.MinValue.ToString(), Utilities.culture);
            float maxValue = float.Parse(context.Element.MaxValue.ToString(), Utilities.culture);
            if (selements.Type == "Float_Temp")
            {
                string minValues = minValue.ToString();
                string maxValues = maxValue.ToString();

                minValue = ConvertTemperature(selements, ref minValues, true);
                maxValue = ConvertTemperature(selements, ref maxValues, true);
                // Converted bounds are floored to whole numbers unless the element is one of these
                // four supply-air limit names and the unit is °F; only that combination keeps a
                // fractional bound such as 35.6.
                if (!(selements.Name == "C2SupplyAirLimitCont" || selements.Name == "C2SupplyAirLimitS/S"
                  || selements.Name == "SupplyAirLimitCont" || selements.Name == "SupplyAirLimitS/S") || selements.Unit != "°F")
                {
                    minValue = (float)Math.Floor(minValue);
                    maxValue = (float)Math.Floor(maxValue);

                }

            }
            DataGridViewRow row = GetRow(grid, context.Element.Name);
            var cell = row.Cells[valueColumn];

            DataGridViewTextBoxCell dataGridCell = (cell as DataGridViewTextBoxCell);
            dataGridCell.ErrorText = string.Empty;
            double temp = 0;
            double.TryParse(dataGridCell.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out temp);
            // This Math.Round uses the default midpoint-to-even rule, so 0.25 becomes 0.2, unlike
            // the away-from-zero rounding used in the handlers above.
            temp = Math.Round(temp, 1);
            dataGridCell.Value = temp + " " + unit;
            dataGridCell.DataGridView.RefreshEdit();
            if (temp < minValue || temp > maxValue)
            {
                dataGridCell.ErrorText = string.Format(MessageResource.MinMaxValue, minValue, maxValue, context.Element.Unit);

            }
            // This is a difference of magnitudes: a minimum of -20 and a value of 15.5 give 15.5 -
            // 20 = -4.5. isFloatIncrement takes the absolute value, so the sign does not matter.
            float diff = (float)Math.Abs(temp) - Math.Abs(minValue);

            // With an increment of 0.5, -4.5 passes (45 % 5 = 0), while 15.3 gives -4.7 and fails
            // (47 % 5 = 2).
            if (!isFloatIncrement(selements.Increment, diff))
            {
                dataGridCell.ErrorText = MessageResource.ValidationForIncrementsOfPoint5ValueChange;
            }

        }

        /// <summary>
        /// Follows the same flow as the 0.5-step handler with its own message; Float_Temp bounds
        /// are floored only when the unit is °F.
        /// </summary>
        public void ValidationForIncrementsOf1ValueChange(Context context)
        {
            DataGridView grid = (context.Control as DataGridViewRow).DataGridView;
            string columnName = @"Value";
            string valueColumn = grid.Name + columnName;
            string unit = context.Element.Unit;

            SectionElement selements = context.Element as SectionElement;
            float minValue = float.Parse(context.Element.MinValue.ToString(), Utilities.culture);
            float maxValue = float.Parse(context.Element.MaxValue.ToString(), Utilities.culture);
            if (selements.Type == "Float_Temp")
            {
                string minValues = minValue.ToString();
                string maxValues = maxValue.ToString();

                // ConvertTemperature is called with false here, where the 0.5-step handler passes
                // true.
                minValue = ConvertTemperature(selements, ref minValues, false);
                maxValue = ConvertTemperature(selements, ref maxValues, false);
                if (selements.Unit == "°F")
                {
                    minValue = (float)Math.Floor(minValue);
                    maxValue = (float)Math.Floor(maxValue);

                }

            }
            DataGridViewRow row = GetRow(grid, context.Element.Name);
            var cell = row.Cells[valueColumn];

            DataGridViewTextBoxCell dataGridCell = (cell as DataGridViewTextBoxCell);
            dataGridCell.ErrorText = string.Empty;
            double temp = 0;
            double.TryParse(dataGridCell.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out temp);
            temp = Math.Round(temp, 1);
            dataGridCell.Value = temp + " " + unit;
            dataGridCell.DataGridView.RefreshEdit();
            if (temp < minValue || temp > maxValue)
            {
                dataGridCell.ErrorText = string.Format(MessageResource.MinMaxValue, minValue, maxValue, context.Element.Unit);

            }
            float diff = (float)Math.Abs(temp) - Math.Abs(minValue);

            // With an increment of 1 and a minimum of 0, 12.0 passes (120 % 10 = 0) while 12.5
            // fails (125 % 10 = 5).
            if (!isFloatIncrement(selements.Increment, diff))
            {
                dataGridCell.ErrorText = MessageResource.ValidationForIncrementsOf1ValueChange;
            }
        }

        /// <summary>
        /// Works in tenths: both numbers have 0.01 added, are scaled by 10 and truncated to int.
        /// Float noise such as 0.4999 still counts as 5 tenths, and digits beyond the first decimal
        /// are dropped. An increment that scales to 0, such as 0 or 0.05, accepts every value.
        /// </summary>
        private bool isFloatIncrement(float increment, float value)
        {
            int diff = (int)((Math.Abs(value) + 0.01) * 10);
            int div = (int)((increment + 0.01) * 10);
            if (div == 0)
            {
                return true;
            }
            // For example, a value of 4.5 with an increment of 0.5 gives 45 % 5 = 0, which is
            // accepted.
            return diff % div == 0 ? true : false;

        }


        /// <summary>
        /// Converts a stored bound to the display unit. With Fahrenheit selected, it applies ×1.8 +
        /// 32, or only ×1.8 for a delta. It then snaps the result to the element's increment via
        /// RoundFloatToIncrement, rounds to one decimal and writes the result back through value.
        /// Otherwise it returns the parsed number and leaves value unchanged.
        /// </summary>
        private float ConvertTemp(ISectionElement element, ref string value, bool isDelta)
        {
            // Null or empty text yields 0 and leaves value as it was; unparsable text also yields
            // 0, because TryParse sets 0 on failure.
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }
            float floatValue;
            float.TryParse(value, NumberStyles.Number, Utilities.culture, out floatValue);
            MasterXMLReader reader = new MasterXMLReader();
            if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT)
            {
                if (isDelta)
                {
                    // As a delta, a 5-degree difference becomes 9.
                    floatValue = (float)(1.8 * floatValue);
                }
                else
                {
                    // As an absolute temperature, 5 becomes 41 and -40 stays -40.
                    floatValue = (float)((1.8) * floatValue + 32);
                }
                floatValue = RoundFloatToIncrement(element.Increment, floatValue);
                floatValue = (float)Math.Round(floatValue, 1);
                // The result is written back so callers holding the string see the converted value
                // too.
                value = floatValue.ToString();
            }
            return floatValue;
        }

        /// <summary>
        /// Collects the compartment-2 setpoint, minimum and maximum rows from ControlMapper, any of
        /// which may be missing. It validates them together, passing "Compartment2" and "C2" for
        /// use in the messages.
        /// </summary>
        public void Compartment2SetPointValueChange(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView grid = row.DataGridView;
            string columnName = @"Value";
            // The column name comes from the edited row's grid and is reused for the other rows,
            // so all three must have a column with that name.
            string valueColumn = grid.Name + columnName;
            DataGridViewRow cell1 = null;
            DataGridViewRow cell2 = null;
            DataGridViewRow cell3 = null;
            if (context.ControlMapper.ContainsKey("Compartment2SetPoint"))
            {
                cell1 = context.ControlMapper["Compartment2SetPoint"] as DataGridViewRow;
            }
            if (context.ControlMapper.ContainsKey("C2MinSetpoint"))
            {
                cell2 = context.ControlMapper["C2MinSetpoint"] as DataGridViewRow;
            }
            if (context.ControlMapper.ContainsKey("C2MaxSetpoint"))
            {
                cell3 = context.ControlMapper["C2MaxSetpoint"] as DataGridViewRow;
            }
            DataGridViewCell cellSetPoint = null;
            DataGridViewCell cellMinSetpoint = null;
            DataGridViewCell cellMaxSetpoint = null;
            if (cell1 != null)
            {
                cellSetPoint = cell1.Cells[valueColumn];
            }
            if (cell2 != null)
            {
                cellMinSetpoint = cell2.Cells[valueColumn];
            }
            if (cell3 != null)
            {
                cellMaxSetpoint = cell3.Cells[valueColumn];
            }
            ComponentSetPointValueChange(context, ref cellSetPoint, ref cellMinSetpoint, ref cellMaxSetpoint, "Compartment2", "C2");
            // Each setpoint handler traces the same exit text.
            AuditHandler.Trace(@"Exit: SetpointValueChange");
        }

        /// <summary>
        /// Compartment-3 counterpart of the handler above, using the C3 keys and labels.
        /// </summary>
        public void Compartment3SetPointValueChange(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView grid = row.DataGridView;
            string columnName = @"Value";
            string valueColumn = grid.Name + columnName;
            DataGridViewRow cell1 = null;
            DataGridViewRow cell2 = null;
            DataGridViewRow cell3 = null;
            if (context.ControlMapper.ContainsKey("Compartment3SetPoint"))
            {
                cell1 = context.ControlMapper["Compartment3SetPoint"] as DataGridViewRow;
            }
            if (context.ControlMapper.ContainsKey("C3MinSetpoint"))
            {
                cell2 = context.ControlMapper["C3MinSetpoint"] as DataGridViewRow;
            }
            if (context.ControlMapper.ContainsKey("C3MaxSetpoint"))
            {
                cell3 = context.ControlMapper["C3MaxSetpoint"] as DataGridViewRow;
            }
            DataGridViewCell cellSetPoint = null;
            DataGridViewCell cellMinSetpoint = null;
            DataGridViewCell cellMaxSetpoint = null;
            if (cell1 != null)
            {
                cellSetPoint = cell1.Cells[valueColumn];
            }
            if (cell2 != null)
            {
                cellMinSetpoint = cell2.Cells[valueColumn];
            }
            if (cell3 != null)
            {
                cellMaxSetpoint = cell3.Cells[valueColumn];
            }
            ComponentSetPointValueChange(context, ref cellSetPoint, ref cellMinSetpoint, ref cellMaxSetpoint, "Compartment3", "C3");
            AuditHandler.Trace(@"Exit: SetpointValueChange");
        }

        /// <summary>
        /// Validates the main setpoint trio with empty labels. When the edited element is SetPoint
        /// itself, its cell is then re-rounded to one decimal and UpdateValuesOnSetpointValueChange
        /// runs.
        /// </summary>
        public void SetpointValueChange(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView grid = row.DataGridView;
            string columnName = @"Value";
            string valueColumn = grid.Name + columnName;
            DataGridViewRow cell1 = null;
            DataGridViewRow cell2 = null;
            DataGridViewRow cell3 = null;
            if (context.ControlMapper.ContainsKey("SetPoint"))
            {
                cell1 = context.ControlMapper["SetPoint"] as DataGridViewRow;
            }
            if (context.ControlMapper.ContainsKey("MinSetpoint"))
            {
                cell2 = context.ControlMapper["MinSetpoint"] as DataGridViewRow;
            }
            if (context.ControlMapper.ContainsKey("MaxSetpoint"))
            {
                cell3 = context.ControlMapper["MaxSetpoint"] as DataGridViewRow;
            }
            DataGridViewCell cellSetPoint = null;
            DataGridViewCell cellMinSetpoint = null;
            DataGridViewCell cellMaxSetpoint = null;
            if (cell1 != null)
            {
                cellSetPoint = cell1.Cells[valueColumn];
            }
            if (cell2 != null)
            {
                cellMinSetpoint = cell2.Cells[valueColumn];
            }
            if (cell3 != null)
            {
                cellMaxSetpoint = cell3.Cells[valueColumn];
            }
            ComponentSetPointValueChange(context, ref cellSetPoint, ref cellMinSetpoint, ref cellMaxSetpoint,string.Empty,string.Empty);
            // This runs only after the shared check, so the re-rounding works on text that check
            // has already rewritten.
            if (context.Element.Name == "SetPoint" && cell1 != null)
            {
                string unit = context.Element.Unit;
                float temp = 0;
                DataGridViewTextBoxCell dataGridCell = (cell1.Cells[valueColumn] as DataGridViewTextBoxCell);

                float.TryParse(dataGridCell.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out temp);
                temp = (float)Math.Round(temp, 1);
                dataGridCell.Value = temp + " " + unit;
                dataGridCell.DataGridView.RefreshEdit();
                UpdateValuesOnSetpointValueChange(context);
            }
            AuditHandler.Trace(@"Exit: SetpointValueChange");
        }

        /// <summary>
        /// Shared check for a setpoint with optional minimum and maximum cells, where null cells
        /// are skipped throughout. Each cell present is cleared, parsed, rewritten as number plus
        /// unit and optionally snapped to the increment. It is then tested against the element's
        /// converted range and against the other cells.
        /// </summary>
        public void ComponentSetPointValueChange(
            Context context,
            ref DataGridViewCell cellSetPoint,
            ref DataGridViewCell cellMinSetpoint,
            ref DataGridViewCell cellMaxSetpoint,
            string paramName,
            string name)
        {
            string unit = context.Element.Unit;

            string maxValue = context.Element.MaxValue;
            string minValue = context.Element.MinValue;

            float maxValueF = ConvertTemp(context.Element, ref maxValue, false);
            float minValueF = ConvertTemp(context.Element, ref minValue, false);
            // With an increment of 1, only the upper bound is floored (45.9 becomes 45); the lower
            // bound keeps its decimal.
            if (context.Element.Increment == 1)
            {
                maxValueF = (float)Math.Floor(maxValueF);

            }
            // Matches plain decimals such as "-12.5". Number text with an exponent, such as
            // "1E-05", or with a comma separator fails it, and only then are the increment rules
            // below applied.
            Regex regex = new Regex(@"^[-+]?[0-9]\d*\.?[0-9]*$");

            float setpoint = default(float);
            float minSetpoint = default(float);
            float maxSetpoint = default(float);

            // Cells are parsed in the order minimum, maximum, setpoint; unparsable text becomes 0
            // and is written back as "0" plus the unit.
            if (cellMinSetpoint != null)
            {
                cellMinSetpoint.ErrorText = string.Empty;
                float.TryParse(cellMinSetpoint.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out minSetpoint);
                cellMinSetpoint.Value = minSetpoint + " " + unit;
            }
            if (cellMaxSetpoint != null)
            {
                cellMaxSetpoint.ErrorText = string.Empty;
                float.TryParse(cellMaxSetpoint.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out maxSetpoint);
                cellMaxSetpoint.Value = maxSetpoint + " " + unit;
            }
            if (cellSetPoint != null)
            {
                float.TryParse(cellSetPoint.EditedFormattedValue.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out setpoint);
                cellSetPoint.ErrorText = string.Empty;
                cellSetPoint.Value = setpoint + " " + unit;

            }
            int wholeNumber = 1;
            float allowedValue = .1f;
            if (cellSetPoint != null && !regex.IsMatch(setpoint.ToString()))
            {
                float setVal;
                float.TryParse(setpoint.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out setVal);
                if (context.Element.Increment > 0)
                {
                    // The increment is compared by its text: only an increment that prints as "1"
                    // floors, and one that prints like 0.1f rounds to one decimal; any other
                    // increment leaves the cell as written.
                    if (context.Element.Increment.ToString() == wholeNumber.ToString())
                    {
                        cellSetPoint.Value = Math.Floor(setVal) + " " + unit;
                    }
                    else if (context.Element.Increment > 0f)
                    {
                        if (context.Element.Increment.ToString() == allowedValue.ToString())
                        {
                            cellSetPoint.Value = Math.Round(setVal, 1) + " " + unit;
                        }
                    }

                }

                // The setpoint local is refreshed from the possibly snapped cell text.
                float.TryParse(cellSetPoint.Value.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out setpoint);
            }

            if (cellMinSetpoint != null && !regex.IsMatch(minSetpoint.ToString()))
            {
                float minSetpointVal;
                float.TryParse(minSetpoint.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out minSetpointVal);
                if (context.Element.Increment > 0)
                {
                    if (context.Element.Increment.ToString() == wholeNumber.ToString())
                    {
                        cellMinSetpoint.Value = Math.Floor(minSetpointVal) + " " + unit;
                    }
                    else if (context.Element.Increment > 0f)
                    {
                        if (context.Element.Increment.ToString() == allowedValue.ToString())
                        {
                            cellMinSetpoint.Value = Math.Round(minSetpointVal, 1) + " " + unit;
                        }
                    }

                }
                // The minimum local is refreshed from the cell only when a setpoint cell exists,
                // and is then passed through TruncateFloat when Utilities.glblnIsDecimalDisplayed
                // is false.
                if (cellSetPoint != null)
                {
                    float.TryParse(cellMinSetpoint.Value.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out minSetpoint);
                    if (!Utilities.glblnIsDecimalDisplayed)
                    {
                        minSetpoint = TruncateFloat(minSetpoint);
                    }
                }
            }
            if (cellMaxSetpoint != null && !regex.IsMatch(maxSetpoint.ToString()))
            {
                float maxSetpointVal;
                float.TryParse(maxSetpoint.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out maxSetpointVal);
                if (context.Element.Increment > 0)
                {
                    if (context.Element.Increment.ToString() == wholeNumber.ToString())
                    {
                        cellMaxSetpoint.Value = Math.Floor(maxSetpointVal) + " " + unit;
                    }
                    else if (context.Element.Increment > 0f)
                    {
                        if (context.Element.Increment.ToString() == allowedValue.ToString())
                        {
                            cellMaxSetpoint.Value = Math.Round(maxSetpointVal, 1) + " " + unit;
                        }
                    }
                }
                // The maximum gets the same refresh-and-truncate treatment as the minimum, again
                // only when a setpoint cell exists.
                if (cellSetPoint != null)
                {
                    float.TryParse(cellMaxSetpoint.Value.ToString().Replace(" " + unit, ""), NumberStyles.Number, Utilities.culture, out maxSetpoint);
                    if (!Utilities.glblnIsDecimalDisplayed)
                    {
                        maxSetpoint = TruncateFloat(maxSetpoint);
                    }
                }
            }

            // Range checks come first: each cell is compared with the converted element bounds,
            // and the message lists the minimum before the maximum.
            if (cellSetPoint != null)
            {
                if (setpoint > maxValueF || setpoint < minValueF)
                {
                    cellSetPoint.ErrorText = string.Format(MessageResource.SetPointValueChangeMessage, minValueF.ToString(), maxValueF.ToString(), unit);
                }
            }

            if (cellMinSetpoint != null)
            {
                if (minSetpoint > maxValueF || minSetpoint < minValueF)
                {
                    cellMinSetpoint.ErrorText = string.Format(MessageResource.SetPointValueChangeMessage, minValueF.ToString(), maxValueF.ToString(), unit);
                }
            }
            if (cellMaxSetpoint != null)
            {
                if (maxSetpoint > maxValueF || maxSetpoint < minValueF)
                {
                    cellMaxSetpoint.ErrorText = string.Format(MessageResource.SetPointValueChangeMessage, minValueF.ToString(), maxValueF.ToString(), unit);
                }
            }
            // Order checks run last and overwrite any range message; for example, a setpoint of 30
            // with a minimum of 35 puts messages naming 30 and 35 on both cells.
            if (cellSetPoint != null && cellMinSetpoint != null && setpoint < minSetpoint)
            {
                cellSetPoint.ErrorText = string.Format(MessageResource.SetPointMin, setpoint.ToString(), minSetpoint.ToString(), paramName, unit);
                cellMinSetpoint.ErrorText = string.Format(MessageResource.MinSetPoint, minSetpoint.ToString(), setpoint.ToString(), paramName, name, unit);
            }
            // This check runs after the minimum check, so a setpoint that is both below the
            // minimum and above the maximum ends with the maximum message.
            if (cellSetPoint != null && cellMaxSetpoint != null && setpoint > maxSetpoint)
            {
                cellSetPoint.ErrorText = string.Format(MessageResource.SetPointMax, setpoint.ToString(), maxSetpoint.ToString(), paramName, unit);
                cellMaxSetpoint.ErrorText = string.Format(MessageResource.MaxSetPoint, maxSetpoint.ToString(), setpoint.ToString(), paramName, name, unit);
            }

            // RefreshEdit is called on each cell's grid so the rewritten values reach the editing
            // control.
            if (cellMaxSetpoint != null)
            {
                cellMaxSetpoint.DataGridView.RefreshEdit();
            }
            if (cellSetPoint != null)
            {
                cellSetPoint.DataGridView.RefreshEdit();
            }
            if (cellMinSetpoint != null)
            {
                cellMinSetpoint.DataGridView.RefreshEdit();
            }
        }


    }
}
