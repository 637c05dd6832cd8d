using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Renritia.Common.Resources;

namespace Renritia.Common
{
    public sealed partial class PropertyHandlers
    {
        private const int MAX_CHARACTER_LENGTH_COMMENTS = 80;
        private const string SPACE = " ";

        private int totalZenithEngineHours;
        private int totalZenithSwitchHours;
        private string[] halfArr = { "3", "4", "6" };
        private string[] oneArr = { "7", "8", "9" };
        private string[] zeroArr = { "0", "1", "2" };

        private DataGridViewTextBoxCell txtWarmtemp;
        private List<string> halfList = new List<string>();
        private List<string> oneList = new List<string>();
        private List<string> zeroList = new List<string>();
        /// <summary>
        /// Valde of the Data Grid View column
        /// </summary>
        private string columnValue = "Value";

        /// <summary>
        /// Constructor
        /// </summary>
        public PropertyHandlers()
        {

        }


        public static Enumerations.EnumSetupModes SetupMode { get; set; }

        /// <summary>
        /// Checks if the value is proper increment of increment value if not marks as invalid input
        /// </summary>
        /// <param name="incre">increment value</param>
        /// <param name="cell">DataGrid view Cell</param>
        /// <param name="element">SectionElement</param>
        private void IncrementCheckForPMIntervalParams(int incre, DataGridViewCell cell, SectionElement element)
        {
            if (cell != null)
            {
                DataGridViewTextBoxCell txtBox = cell as DataGridViewTextBoxCell;
                if (txtBox != null)
                {
                    string val = txtBox.EditedFormattedValue.ToString();
                    if (element != null && !string.IsNullOrEmpty(element.Unit))
                    {
                        // The unit suffix is removed only when it follows some text. A value that
                        // starts with the unit keeps it and fails the integer parse.
                        if (val.IndexOf(element.Unit) > 0)
                        {
                            val = val.ToString().Replace(" " + element.Unit, "");
                        }
                        int n;
                        bool isNumeric = int.TryParse(val, out n);
                        if (isNumeric)
                        {
                            // Text that is not an integer leaves any earlier error text in place,
                            // because ErrorText is set only after a successful parse.
                            if ((n % incre) != 0)
                            {
                                txtBox.ErrorText = string.Format(MessageResource.IncrementCheckForPMIntervalParamsMessage, incre);
                            }
                            else
                            {
                                txtBox.ErrorText = string.Empty;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks if the value is within the min and max value specified in the SectionElement;
        /// If not invalid input is shown.
        /// </summary>
        /// <param name="element">SectionElement</param>
        /// <param name="cell">DataGridViewCell</param>
        private void MinMaxCheckPMIntervalParams(DataGridViewCell cell, SectionElement element, int min, int max)
        {
            if (cell != null)
            {
                DataGridViewTextBoxCell txtBox = cell as DataGridViewTextBoxCell;

                if (txtBox != null)
                {
                    string val = txtBox.EditedFormattedValue.ToString();
                    if (element != null && !string.IsNullOrEmpty(element.Unit))
                    {
                        if (val.IndexOf(element.Unit) > 0)
                        {
                            val = val.ToString(Utilities.culture).Replace(" " + element.Unit, "");
                        }
                        int n;
                        bool isNumeric = int.TryParse(val, out n);
                        if (isNumeric)
                        {
                            // This only sets an error and never clears one. The caller has to
                            // reset ErrorText before calling, or an old range error stays.
                            if (n < min || n > max)
                            {
                                cell.ErrorText = string.Format(MessageResource.MinMaxValue, min, max, element.Unit);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Round off to one digit after decimal
        /// </summary>
        /// <param name="context"></param>
        public void RoundOffOneDigitAfterDecimal(Context context)
        {
            SectionElement element = context.Element as SectionElement;

            // The value is clamped to the element's minimum and maximum before rounding, so an
            // out-of-range entry is saved at the limit.
            if (element.ValidateRange)
            {
                ValidateRange(ref element);
            }

            float value = 0;
            // Text that cannot be parsed turns into 0 and is saved as "0".
            float.TryParse(element.Value, System.Globalization.NumberStyles.Number,
                                Utilities.culture, out value);
            value = (float)Math.Round(value, 1);
            element.Value = value.ToString();

            bool ValueOutofRange = false;
            if (element.Name == "FuelLevelSensor")
            {
                // The fuel level is checked after rounding. Outside 0 to 100 it is replaced by a
                // text marker and the unit is cleared, so the unit is not shown after the marker.
                if (value > 100.0)
                {
                    ValueOutofRange = true;
                    element.Value = ElementResource.OutOfRangeHigh;
                }
                else if (value < 0.0)
                {
                    ValueOutofRange = true;
                    element.Value = ElementResource.OutOfRangeLow;
                }

                if (ValueOutofRange)
                    element.Unit = string.Empty;
            }

            if (element.Name.ToLower() == "ACPower".ToLower())
            {
                element.Unit = ElementResource.KiloWattUnit;
            }

            if (context.Control != null)
            {
                DataGridViewRow row = context.Control as DataGridViewRow;

                // The grid's Value column is named with the grid's own name as a prefix.
                string colName = row.DataGridView.Name + this.columnValue;
                //Assign the value in the Value column of the data grid view
                row.Cells[colName].Value = element.Value + " " + element.Unit;
            }
        }

        private void ValidateRange(ref SectionElement element)
        {
            try
            {
                double value = 0.0, minValue = 0.0, maxValue = 0.0;
                double.TryParse(element.Value, System.Globalization.NumberStyles.Number,
                    Utilities.culture, out value);
                double.TryParse(element.MinValue, System.Globalization.NumberStyles.Number,
                    Utilities.culture, out minValue);
                double.TryParse(element.MaxValue, System.Globalization.NumberStyles.Number,
                    Utilities.culture, out maxValue);

                // A MinValue or MaxValue that cannot be parsed counts as 0. An empty maximum
                // therefore clamps every positive value to 0.
                if (value < minValue)
                {
                    element.Value = minValue.ToString();
                }
                else if (value > maxValue)
                {
                    element.Value = maxValue.ToString();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Exception while validating range for : " + element.Text + ", Exception details : " + ex.Message);
            }
        }

        /// <summary>
        /// Converts temperature to degress C and rounds off to 1 decimal.
        /// </summary>
        /// <param name="context"></param>
        public void ConvertTemperatureForOneDigitAfterDecimal(Context context)
        {
            SectionElement element = context.Element as SectionElement;

            float value;
            string svalue = element.Value;
            
            if (element.ValidateRange)
            {
                ValidateRange(ref element);
                // The clamped text is read again here, so the conversion below works on the
                // clamped value and not on what was typed.
                svalue = element.Value;
            }

            if (Utilities.glblnIsRhondaConnected)
            {
                float.TryParse(svalue, System.Globalization.NumberStyles.Number, Utilities.culture, out value);
                // The value is converted only when the display unit and the controller's unit
                // differ. Setpoints are not converted from Fahrenheit to Celsius, because they are
                // already read in the display unit.
                if ((Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT && Utilities.glblnIsRhondaFahrenheit == false))
                {
                    //no change in the value in C by the user but saved
                    value = (float)(1.8 * value + 32);
                    // The value is snapped to the step first and then rounded to one decimal. For
                    // example, 21.3 °C gives 70.34 °F, which snaps to 70.5.
                    value = RoundFloatToIncrement(element.Increment, value);
                    value = (float)(Math.Round(value, 1));
                }
                else if (((byte)Members.TemperatureUnit == 0) && Utilities.glblnIsRhondaFahrenheit == true)
                {
                    if (element.Name == "MainSetPoint" || element.Name == "MainSetpoint" || element.Name == "Setpoint2" || element.Name == "Setpoint3")
                    {
                        // No need for conversion in SetPoint Read
                    }
                    else
                    {
                        //no change in the value in F by the user but saved
                        value = (float)(((value - 32) / 1.8));
                        value = RoundFloatToIncrement(element.Increment, value);
                        value = (float)(Math.Round(value, 1));
                    }
                }

                if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT && Utilities.glblnIsRhondaFahrenheit == true)
                {
                    if (element.Name == "MainSetPoint" || element.Name == "MainSetpoint" || element.Name == "Setpoint2" || element.Name == "Setpoint3")
                    {
                        //convert into actual Fahrenheit
                        string valTosend = element.Value;
                        // This reconverts element.Value from Celsius, so it replaces whatever
                        // value was computed above for this setpoint.
                        value = ConvertTemperature(element, ref valTosend, false);

                        //Float is result with lower precision. Hence rounding error might occur and
                        //this might cause to decrease resolution.

                        // Display a rounded up value, so that the value doesnt reduce by 1 pt (e.g. 26.6 --> 25.9)
                        float valToRround = value;
                        // With a 1 degree step, the fraction is rounded at the first decimal so
                        // the setpoint does not lose a degree to float error.
                        if (element.Increment == 1)
                            valToRround = TruncateFloat(value);

                        string maxVal = element.MaxValue;
                        float maxValue = ConvertTemperature(element, ref maxVal, false);
                        // If the rounded setpoint goes past the converted maximum, it is moved
                        // down one degree so the grid never shows more than the maximum.
                        if (valToRround > maxValue)
                            valToRround -= 1;
                        value = (float)(Math.Round(valToRround, 0));
                    }
                }

                if (((byte)Members.TemperatureUnit == 0))
                    element.Unit = "°C";
                else
                    element.Unit = "°F";
            }
            else
                value = ConvertTemperature(element, ref svalue, false);
            
            
            // Setpoints are shown as whole degrees and all other temperatures to one decimal.
            if (element.Name == "MainSetPoint" || element.Name == "MainSetpoint" || element.Name == "Setpoint2" || element.Name == "Setpoint3")
            {
                value = (float)(System.Math.Round(value, 0));
            }
            else
            {
                value = (float)System.Math.Round(value, 1);
            }
            element.Value = value.ToString();

            if (context.Control != null)
            {
                DataGridViewRow row = context.Control as DataGridViewRow;

                string colName = row.DataGridView.Name + this.columnValue;
                
                DataGridViewCell cell = row.Cells[colName];
                // A value too large for a float turns into Infinity after conversion. It is shown
                // as "***" instead of a number.
                if (value.ToString() == "Infinity")
                {
                    // Value given by user is greater than the accepted limit in C.
                    cell.Value = "*** " + element.Unit;
                }
                else
                {
                    //Assign the value in the Value column of the data grid view
                    cell.Value = value.ToString() + " " + element.Unit;
                }
            }
        }
        
        /// <summary>
        /// Converts temperature to degress C and rounds off to 1 decimal.
        /// </summary>
        /// <param name="context"></param>
        public void ConvertTemperatureForOneDigitAfterDecimalForSummitANDRhonda(Context context)
        {
            SectionElement element = context.Element as SectionElement;
            string valTosend = element.Value;
            float value = 0;
            // Unlike ConvertTemperatureForOneDigitAfterDecimal, this skips range validation and
            // handles a second controller type through the Summit flag when Rhonda is not
            // connected.
            float.TryParse(valTosend, System.Globalization.NumberStyles.Number, Utilities.culture, out value);
            
            if (Utilities.glblnIsRhondaConnected)
            {
                if ((Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT && Utilities.glblnIsRhondaFahrenheit == false))
                {
                    //no change in the value in C by the user but saved
                    value = (float)(1.8 * value + 32);
                    value = RoundFloatToIncrement(element.Increment, value);
                    value = (float)(Math.Round(value, 1));
                }
                else if (((byte)Members.TemperatureUnit == 0) && Utilities.glblnIsRhondaFahrenheit == true)
                {
                    if (element.Name == "MainSetPoint" || element.Name == "MainSetpoint" || element.Name == "Setpoint2" || element.Name == "Setpoint3")
                    {
                        // No need for conversion in SetPoint Read
                    }
                    else
                    {
                        //no change in the value in F by the user but saved
                        value = (float)(((value - 32) / 1.8));
                        value = RoundFloatToIncrement(element.Increment, value);
                        value = (float)(Math.Round(value, 1));
                    }
                }

                if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT && Utilities.glblnIsRhondaFahrenheit == true)
                {
                    if (element.Name == "MainSetPoint" || element.Name == "MainSetpoint" || element.Name == "Setpoint2" || element.Name == "Setpoint3")
                    {
                        //convert into actual Fahrenheit
                        string valueTemp = element.Value;
                        value = ConvertTemperature(element, ref valueTemp, false);

                        //Float is result with lower precision. Hence rounding error might occur and
                        //this might cause to decrease resolution.

                        // Display a rounded up value, so that the value doesnt reduce by 1 pt (e.g. 26.6 --> 25.9)
                        float valToRround = value;
                        if (element.Increment == 1)
                            valToRround = TruncateFloat(value);

                        string maxVal = element.MaxValue;
                        float maxValue = ConvertTemperature(element, ref maxVal, false);
                        if (valToRround > maxValue)
                            valToRround -= 1;
                        value = (float)(Math.Round(valToRround, 0));
                    }
                }
            }
            else
            {
                if ((Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT && Utilities.glblnIsSummitFahrenheit == false))
                {
                    //no change in the value in C by the user but saved
                    value = (float)(1.8 * value + 32);
                    value = RoundFloatToIncrement(element.Increment, value);
                    value = (float)(Math.Round(value, 1));
                }
                else if (((byte)Members.TemperatureUnit == 0) && Utilities.glblnIsSummitFahrenheit == true)
                {
                    if (element.Name == "MainSetPoint" || element.Name == "MainSetpoint" || element.Name == "Setpoint2" || element.Name == "Setpoint3")
                    {
                        // No need for conversion in SetPoint Read
                    }
                    else
                    {
                        //no change in the value in F by the user but saved
                        value = (float)(((value - 32) / 1.8));
                        value = RoundFloatToIncrement(element.Increment, value);
                        value = (float)(Math.Round(value, 1));
                    }
                }

                if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT && Utilities.glblnIsSummitFahrenheit == true)
                {
                    if (element.Name == "MainSetPoint" || element.Name == "MainSetpoint" || element.Name == "Setpoint2" || element.Name == "Setpoint3")
                    {
                        //convert into actual Fahrenheit    
                        string valueTemp = element.Value;
                        value = ConvertTemperature(element, ref valueTemp, false);

                        //Float is result with lower precision. Hence rounding error might occur and
                        //this might cause to decrease resolution.

                        // Display a rounded up value, so that the value doesnt reduce by 1 pt (e.g. 26.6 --> 25.9)
                        float valToRround = value;
                        if (element.Increment == 1)
                            valToRround = TruncateFloat(value);

                        string maxVal = element.MaxValue;
                        float maxValue = ConvertTemperature(element, ref maxVal, false);
                        if (valToRround > maxValue)
                            valToRround -= 1;
                        value = (float)(Math.Round(valToRround, 0));
                    }
                }
            }

            if (((byte)Members.TemperatureUnit == 0))
                element.Unit = "°C";
            else
                element.Unit = "°F";

            if (element.Name == "MainSetPoint" || element.Name == "MainSetpoint" || element.Name == "Setpoint2" || element.Name == "Setpoint3")
            {
                value = (float)(Math.Round(value, 0));
            }
            else
            {
                value = (float)Math.Round(value, 1);
            }
            element.Value = value.ToString();

            if (context.Control != null)
            {
                DataGridViewRow row = context.Control as DataGridViewRow;

                string colName = row.DataGridView.Name + this.columnValue;
                
                DataGridViewCell cell = row.Cells[colName];
                if (value.ToString() == "Infinity")
                {
                    // Value given by user is greater than the accepted limit in C.
                    cell.Value = "*** " + element.Unit;
                }
                else
                {
                    //Assign the value in the Value column of the data grid view
                    cell.Value = value.ToString() + " " + element.Unit;
                }
            }
        }

        /// <summary>
        /// Converts temperature to degress C and rounds off to 1 decimal.
        /// </summary>
        /// <param name="context"></param>
        /// 
        public void ConvertTemperatureForOneDigitAfterDecimalAndHandleOutOfRangeValues(Context context)
        {
            SectionElement element = context.Element as SectionElement;
            string valTosend = element.Value;
            // The original text is kept so that the "---" placeholder can be put back after the
            // numeric work turns it into 0.
            string elementValue = valTosend;
            float value = 0;
            float.TryParse(valTosend, System.Globalization.NumberStyles.Number, Utilities.culture, out value);

            if (Utilities.glblnIsRhondaConnected)
            {
                if ((Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT && Utilities.glblnIsRhondaFahrenheit == false))
                {
                   value = (float)(1.8 * value + 32);
                   value = RoundFloatToIncrement(element.Increment, value);
                   value = (float)(Math.Round(value, 1));
                }
                else if (((byte)Members.TemperatureUnit == 0) && Utilities.glblnIsRhondaFahrenheit == true)
                {
                    if (element.Name == "MainSetPoint" || element.Name == "MainSetpoint" || element.Name == "Setpoint2" || element.Name == "Setpoint3")
                    {
                        // No need for conversion in SetPoint Read
                    }
                    else
                    {
                        value = (float)(((value - 32) / 1.8));
                        value = RoundFloatToIncrement(element.Increment, value);
                        value = (float)(Math.Round(value, 1));
                    }
                }

                if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT && Utilities.glblnIsRhondaFahrenheit == true)
                {
                    if (element.Name == "MainSetPoint" || element.Name == "MainSetpoint" || element.Name == "Setpoint2" || element.Name == "Setpoint3")
                    {
                        //convert into actual Fahrenheit
                        string valueTemp = element.Value;
                        value = ConvertTemperature(element, ref valueTemp, false);

                        //Float is result with lower precision. Hence rounding error might occur and
                        //this might cause to decrease resolution.

                        // Display a rounded up value, so that the value doesnt reduce by 1 pt (e.g. 26.6 --> 25.9)
                        float valToRround = value;
                        if (element.Increment == 1)
                            valToRround = TruncateFloat(value);

                        string maxVal = element.MaxValue;
                        float maxValue = ConvertTemperature(element, ref maxVal, false);
                        if (valToRround > maxValue)
                            valToRround -= 1;
                        value = (float)(Math.Round(valToRround, 0));
                    }
                }
            }
            else
            {
                if ((Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT && Utilities.glblnIsSummitFahrenheit == false))
                {
                    //no change in the value in C by the user but saved
                    value = (float)(1.8 * value + 32);
                    value = RoundFloatToIncrement(element.Increment, value);
                    value = (float)(Math.Round(value, 1));
                }
                else if (((byte)Members.TemperatureUnit == 0) && Utilities.glblnIsSummitFahrenheit == true)
                {
                    if (element.Name == "MainSetPoint" || element.Name == "MainSetpoint" || element.Name == "Setpoint2" || element.Name == "Setpoint3")
                    {
                        // No need for conversion in SetPoint Read
                    }
                    else
                    {
                        //no change in the value in F by the user but saved
                        value = (float)(((value - 32) / 1.8));
                        value = RoundFloatToIncrement(element.Increment, value);
                        value = (float)(Math.Round(value, 1));
                    }
                }

                if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT && Utilities.glblnIsSummitFahrenheit == true)
                {
                    if (element.Name == "MainSetPoint" || element.Name == "MainSetpoint" || element.Name == "Setpoint2" || element.Name == "Setpoint3")
                    {
                        //convert into actual Fahrenheit
                        string valueTemp = element.Value;
                        value = ConvertTemperature(element, ref valueTemp, false);

                        //Float is result with lower precision. Hence rounding error might occur and
                        //this might cause to decrease resolution.

                        // Display a rounded up value, so that the value doesnt reduce by 1 pt (e.g. 26.6 --> 25.9)
                        float valToRround = value;
                        if (element.Increment == 1)
                            valToRround = TruncateFloat(value);

                        string maxVal = element.MaxValue;
                        float maxValue = ConvertTemperature(element, ref maxVal, false);
                        if (valToRround > maxValue)
                            valToRround -= 1;
                        value = (float)(Math.Round(valToRround, 0));
                    }
                }
            }
            if (((byte)Members.TemperatureUnit == 0))
                element.Unit = "°C";
            else
                element.Unit = "°F";

            if (element.Name == "MainSetPoint" || element.Name == "MainSetpoint" || element.Name == "Setpoint2" || element.Name == "Setpoint3")
            {
                value = (float)(Math.Round(value, 0));
            }
            else
            {
                value = (float)Math.Round(value, 1);
            }
            element.Value = value.ToString();

            // "---" does not parse as a number, so the placeholder replaces the computed 0 both in
            // the element and in the cell below.
            if (elementValue == "---")
            {
                element.Value = elementValue;
            }

            if (context.Control != null)
            {
                DataGridViewRow row = context.Control as DataGridViewRow;

                string colName = row.DataGridView.Name + this.columnValue;
                DataGridViewCell cell = row.Cells[colName];

                //These elements could have values which are out of range if the values are less than 0 or greater than 100.
                //Therefore have to check if we hold values within the range and display should not go off the view.

                if (value.ToString() == "Infinity")
                {
                    // Value given by user is greater than the accepted limit in C.
                    cell.Value = "*** " + element.Unit;
                }
                else
                {
                    cell.Value = value.ToString() + " " + element.Unit;
                }

                if (elementValue == "---")
                {
                    //Assign the value in the Value column of the data grid view
                    cell.Value = elementValue + " " + element.Unit;
                }
            }
        }

        /// <summary>
        /// Converts the given value to given UNIX temperature unit. Normally the value will be in CELCIUS.
        /// As this values are stored in database in CELCIUS the value obtained from database need to be converted 
        /// to selected unit in Zenith.
        /// </summary>
        /// <param name="element">SectionElement element</param>
        /// <param name="value">string temperature Value</param>
        /// <param name="delta">bool indicating whether delta is Set or not</param>
        /// <returns>the float value converted and rounded for increment specified</returns>
        private float ConvertTemperature(SectionElement element, ref string value, bool isDelta)
        {
            // An empty value returns 0 and leaves both the text and the unit unchanged.
            if (string.IsNullOrEmpty(value))
                return 0;

            float newValue;

            float.TryParse(value, System.Globalization.NumberStyles.Number, Utilities.culture, out newValue);

            if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT)
            {
                if (isDelta)
                {
                    // A temperature difference is only scaled. The 32 degree offset applies only
                    // to absolute temperatures. For example, a delta of 5 °C is 9 °F, but 5 °C is
                    // 41 °F.
                    newValue = (float)(1.8 * newValue);
                }
                else
                {
                    newValue = (float)(1.8 * newValue + 32);
                }
                newValue = RoundFloatToIncrement(element.Increment, newValue);
                newValue = (float)(System.Math.Round(newValue, 1));

                value = newValue.ToString();

                element.Unit = "°F";
            }
            else
            {
                element.Unit = "°C";

                // A Celsius value of 0 is not passed through the rounding, so it stays exactly 0.
                if (newValue != 0)
                {

                    newValue = RoundFloatToIncrement(element.Increment, newValue);
                }
                value = newValue.ToString();
            }

            return newValue;
        }

        /// <summary>
        /// Rounds off the value to given increment
        /// </summary>
        /// <param name="increment">float increment value</param>
        /// <param name="value">float value</param>
        /// <returns>float rounded value</returns>
        private float RoundFloatToIncrement(float increment, float value)
        {
            // The guards below for an increment near zero can never be true inside this branch,
            // because the increment has to equal 0.5 to get here.
            if (increment == 0.5)
            {
                float error = 0.0001f;
                bool isTemperatureNegative = false;
                float tempValue = 0.0f;
                if (value < 0)
                {
                    isTemperatureNegative = true;
                    tempValue = -1 * value;
                }
                else
                {
                    tempValue = value;
                }
                if (increment >= 0 && increment < error)
                {
                    return value;
                }
                else if ((increment < 0 && increment < error) && (increment > (-1 * error)))
                {
                    return value;
                }
                else
                {
                    // Only used when the increment is 0.5; it works on the magnitude so that a
                    // negative value is rounded away from zero the same way as a positive one. For
                    // example, 37.4 gives multiple 74, temp 37.0 and fraction 0.4001, which is at
                    // least half the increment, so the result is 37.5.
                    long multiple = (long)(tempValue / increment);
                    float temp = multiple * increment;
                    // The 0.0001 added here makes a value that sits just below a step, because of
                    // float error, count as being on that step instead of falling one step short.
                    float tempFraction = tempValue + error - temp;

                    float retTemp = 0.0f;
                    if (tempFraction < error && tempFraction > (-1 * error))
                    {
                        retTemp = tempValue;
                    }
                    else if (tempFraction < increment / 2)
                    {
                        retTemp = tempValue - tempFraction;
                    }
                    else
                    {
                        retTemp = tempValue - tempFraction + increment;
                    }
                    if (isTemperatureNegative)
                    {
                        retTemp = -1 * retTemp;
                    }
                    return retTemp;
                }
            }
            // Any increment other than 0.5 is not snapped to a step; the value is only rounded to
            // six decimals.
            return (float)System.Math.Round(value, 6);
        }

        /// <summary>
        /// Converts the given temperature or delta to the selected unit and rounds it to the increment
        /// </summary>
        /// <param name="element">SectionElement element</param>
        /// <param name="value">string temperature Value</param>
        /// <param name="isDelta">bool indicating whether delta is Set or not</param>
        /// <returns>float converted value</returns>
        private float ConvertTemperatureDelta(SectionElement element, ref string value, bool isDelta)
        {
            if (String.IsNullOrEmpty(value))
                return 0;

            float newValue;

            float.TryParse(value, System.Globalization.NumberStyles.Number, Utilities.culture, out newValue);

            if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT)
            {
                if (isDelta)
                    newValue = (float)(1.8 * newValue);
                else
                    newValue = (float)(1.8*newValue + 32);

                //New INC limit settings acc. PR. 4.3/MK8
                newValue = RoundFloatToIncrementDelta(  element.Increment, newValue  );
             
                newValue = (float)(System.Math.Round(newValue, 1));

                value = newValue.ToString();

                element.Unit = "°F";
            }
            else
            {
                element.Unit = "°C";
                // Unlike ConvertTemperature, a Celsius value of 0 is also passed through the
                // rounding here.
                newValue = RoundFloatToIncrementDelta( element.Increment, newValue );
                value = newValue.ToString();
            }

            return newValue;
        }



        /// <summary>
        /// Rounds off the value to given increment
        /// </summary>
        /// <param name="increment">float increment value</param>
        /// <param name="value">float value</param>
        /// <returns>float rounded value</returns>
        private float RoundFloatToIncrementDelta(float increment, float value)
        {
            // Increments of both 0.5 and 1 are snapped here, whereas RoundFloatToIncrement snaps
            // only 0.5. For example, with an increment of 1, the value 34.7 becomes 35 and 34.3
            // becomes 34.
            if(increment == 0.5 || increment == 1)
            {
                float error = 0.0001f;
                bool isTemperatureNegative = false;
                float tempValue = 0.0f;
              
                if(value < 0)
                {
                    isTemperatureNegative = true;
                    tempValue = -1 * value;
                }
                else
                {
                    tempValue = value;
                }

                if(increment >= 0 && increment < error)
                {
                    return value;
                }
                else if((increment < 0 && increment < error) && (increment > (-1*error)))
                {
                    return value;
                }
                else
                {
                    long multiple;
                    float temp = 0.0F;
					float retTemp;
					multiple = (long) ( tempValue / increment );
					temp = multiple * increment;                  
					float tempFraction = tempValue + error - temp;
                    
                    if(tempFraction < error && tempFraction > (-1*error))
                    {
                        retTemp = tempValue;
                    }
                    else if(tempFraction < increment / 2)
                    {
                        retTemp = tempValue - tempFraction;
                    }
                    else
                    {
                        retTemp = tempValue - tempFraction + increment;
                    }
                    if(isTemperatureNegative)
                    {
                        retTemp = -1*retTemp;
                    }
                    return retTemp;
                }
            }
            return (float)System.Math.Round(value, 6);
        }



        /// <summary>
        /// Rounds off the value to given increment
        /// </summary>
        /// <param name="increment">float increment value</param>
        /// <param name="value">float value</param>
        /// <returns>float rounded value</returns>
        private float RoundFloatToIncrementDeltaSaving(float increment, float value)
        {
            if(increment == 0.5)
            {
                float error = 0.0001f;
                bool isTemperatureNegative = false;
                float tempValue = 0.0f;
                if(value < 0)
                {
                    isTemperatureNegative = true;
                    tempValue = -1 * value;
                }
                else
                {
                    tempValue = value;
                }
                if(increment >= 0 && increment < error)
                {
                    return value;
                }
                else if((increment < 0 && increment < error) && (increment > (-1*error)))
                {
                    return value;
                }
                else
                {
                    // The fraction is fixed at zero, so the first branch is always taken and the
                    // magnitude is returned unchanged, with its sign put back. For an increment of
                    // 0.5 the result equals the input.
                    float retTemp;
					float tempFraction = 0.0F;
                    if(tempFraction < error && tempFraction > (-1*error))
                    {
                        retTemp = tempValue;
                    }
                    else if(tempFraction < increment / 2)
                    {
                        retTemp = tempValue - tempFraction;
                    }
                    else
                    {
                        retTemp = tempValue - tempFraction + increment;
                    }
                    if(isTemperatureNegative)
                    {
                        retTemp = -1*retTemp;
                    }
                    return retTemp;
                }
            }
            // When the increment is not 0.5, the value is only rounded to six decimals.
            return (float)System.Math.Round(value, 6);
        }

        
       
        /// <summary>
        /// float rounds the value, and takes the truncated form by value
        /// e.g. 85.6 gets rounded to 86, then truncated to 85.78 -> 85 --> Zenith 85 (not 86), val passed = 85 
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private float TruncateFloat(float val)
        {
            float returnVal = 0.0f;
            // Formatting and then parsing the value again removes float noise before the split on
            // '.'. For example, 85.78 rounds to 85.8, which becomes 86 because the digit after the
            // point is above 4.
            float.TryParse(val.ToString(), System.Globalization.NumberStyles.Number, Utilities.culture, out returnVal);
            val = (float)(System.Math.Round(returnVal, 1));
            // A value written in exponent form cannot be split at '.', so it is returned after
            // rounding to one decimal only.
            if (val.ToString().Contains("E"))
            {
                return val;
            }
            // The check uses the re-parsed value, but the split uses the rounded one. When
            // rounding removes the fraction, for example 85.97 becoming 86, the split has one part
            // and the index [1] throws.
            if (returnVal.ToString().IndexOf('.') > 0)
            {
                string[] splitNumbers = val.ToString().Split('.');
                if (splitNumbers != null || splitNumbers.Length == 2)
                {
                    int result = int.Parse(splitNumbers[0]);
                    int multiply = 0;
                    // Only the first digit after the point is left after rounding to one decimal,
                    // so ".5" and above moves the value away from zero, and ".4" and below
                    // truncates it.
                    if (int.Parse(splitNumbers[1]) > 4)
                    {
                        if (result < 0)
                            multiply = -1;
                        else
                            multiply = 1;
                    }
                    result += multiply;

                    returnVal = float.Parse(result.ToString(), Utilities.culture);
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Converts the given value to the Celcius in TundraSL(this is Zenith Unit). Normally the value will be in FAHRENHEIT or CELCIUS.
        /// As this values are stored in database in CELCIUS the value obtained from GUI needs to be coverted 
        /// to Celcius for storing into database.
        /// </summary>
        /// <param name="element">SectionElement element</param>
        /// <param name="value">string temperature Value</param>
        /// <param name="delta">bool indicating whether delta is Set or not</param>
        /// <returns>float value converted from given selected tandra unit to Celcius Media</returns>
        private float RevertTemperature(SectionElement element, ref string value, bool isDelta)
        {
            if (String.IsNullOrEmpty(value))
                return 0;

            float newValue;

            float.TryParse(value, System.Globalization.NumberStyles.Number, Utilities.culture, out newValue);
            
            // The created reader is not used in this method.
            MasterXMLReader masterXMLReader = new MasterXMLReader();

            // Only Fahrenheit input is converted back. Celsius input is returned as parsed and the
            // ref string is left unchanged.
            if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT)
            {
               
                if (isDelta)
                {
                    // A delta is only divided by 1.8, with no 32 degree offset. For example, 9 °F
                    // becomes 5 °C.
                    newValue = (float)(newValue / 1.8);
                }
                else
                {
                    newValue = (float)((newValue - 32) / 1.8);
                }
                //New INC limit settings acc. PR. 4.3/MK8
                newValue = RoundFloatToIncrement(element.Increment, newValue);
                
                //Rounded off after result, to avoid more precision, eg. 100.03, instead keep 100.0 <-- 100
                newValue = (float)(Math.Round(newValue, 6)); 
                value = newValue.ToString();
            }

            return newValue;
        }

        /// <summary>
        /// Converts the given value to the Celcius in TundraSL(this is Zenith Unit). Normally the value will be in FAHRENHEIT or CELCIUS.
        /// As this values are stored in database in CELCIUS the value obtained from GUI needs to be coverted 
        /// to Celcius for storing into database.
        /// </summary>
        /// <param name="element">SectionElement element</param>
        /// <param name="value">string temperature Value</param>
        /// <param name="delta">bool indicating whether delta is Set or not</param>
        /// <returns>float value converted from given selected tandra unit to Celcius Media</returns>
        private float RevertTemperatureDelta(SectionElement element, ref string value, bool isDelta)
        {
            if (String.IsNullOrEmpty(value))
                return 0;

            float newValue;

            float.TryParse(value, System.Globalization.NumberStyles.Number, Utilities.culture, out newValue);

            if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT)
            {

                if (isDelta)
                {
                    newValue = (float)(newValue / 1.8);
                }
                else
                {
                    newValue = (float)((newValue - 32) / 1.8);
                }
                // Both branches make the same call, so the element name does not change the
                // result.
                if(element.Name == "SupplyAirLimitCont" || element.Name == "C2SupplyAirLimitCont")
                {
                    //New INC limit settings acc. PR. 4.3/MK8
                    newValue = RoundFloatToIncrementDeltaSaving(element.Increment, newValue);
                }
                else
                {
                    //New INC limit settings acc. PR. 4.3/MK8
                    newValue = RoundFloatToIncrementDeltaSaving(element.Increment, newValue);
                }

                // Rounding to six decimals removes float noise from the conversion before the
                // value is turned into text.
                newValue = (float)(Math.Round(newValue, 6));
                value = newValue.ToString();
            }

            return newValue;
        }

        /// <summary>
        /// Gets the DataGridViewRow based on the name Tag which has the name in it.
        /// </summary>
        /// <param name="dgv">DataGridView which contains the row</param>
        /// <param name="name">Name of the Tag</param>
        /// <returns></returns>
        private DataGridViewRow GetRow(DataGridView dgv, string name)
        {
            AuditHandler.Trace("Enter: GetRow");
            // The Value column name is built from the grid's name plus this suffix.
            string valueString = "Value";// this is the name of the element that corresponds to the name in the tag in the element in the configuration.

            string colName = dgv.Name + valueString;

            foreach (DataGridViewRow row in dgv.Rows)
            {
                ControlTag controlTag = row.Cells[colName].Tag as ControlTag;
                if (controlTag != null)
                {
                    if (controlTag.Name == name)
                    {
                        // The first row whose Value cell tag has a matching name is returned. If
                        // no row matches, null is returned.
                        return row;
                    }
                }
            }
            AuditHandler.Trace("Exit: GetRow");
            return null;
        }

        /// <summary>
        /// IntValueHours accepts the format as X.X
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="element"></param>
        private bool MinMaxIntChecker(DataGridViewCell cell, SectionElement element, int min, int max)
        {
            bool result=true;
            if (cell != null)
            {    
               
                DataGridViewTextBoxCell txtBox = cell as DataGridViewTextBoxCell;

                if (txtBox != null)
                {

                    string value;

                    if (element.Name == "EngineProtectHours" || element.Name == "EngineSleepHours" || element.Name == "TotalStandByHours" || element.Name == "SwitchOnProtectHours" || element.Name == "SwitchOnSleepHours" || element.Name == "CompressorRunHours" || element.Name == "HighSpeedHours" || element.Name == "SwitchOnStandbyHours")
                    {

                        int indexOfHour = txtBox.EditedFormattedValue.ToString().IndexOf("H");
                        int indexOfMin = txtBox.EditedFormattedValue.ToString().IndexOf("M");

                        if (indexOfHour < 0 || indexOfMin < indexOfHour + 2)
                        {
                            cell.ErrorText = MessageResource.InvalidInput;
                            return false;
                        }

                        string hour = txtBox.EditedFormattedValue.ToString().Substring(0, indexOfHour);
                        // The text must have the form "<hours>H <minutes>M". The minutes start two
                        // characters after the 'H'. If there is no 'H' or 'M', the input is
                        // reported as invalid.
                        decimal min1 = Convert.ToDecimal(txtBox.EditedFormattedValue.ToString().Substring(indexOfHour + 2, indexOfMin - (indexOfHour + 2)));
                        // The minutes become a fraction of an hour, so "2H 30M" gives 2 + 0.5 =
                        // 2.5.
                        min1 = min1 > 0 ? min1 / 60 : min1;

                        value = Math.Round(Convert.ToDecimal(hour) + min1, 1).ToString();

                    }
                    else
                    {
                        value = txtBox.EditedFormattedValue.ToString();
                    }

                    if (element != null && !string.IsNullOrEmpty(element.Unit))
                    {
                        if (value.IndexOf(element.Unit) > 0)
                        {
                            value = value.ToString().Replace(" " + element.Unit, "");
                        }

                        // The unchanged text is kept so that the range test below runs on
                        // it and not on the padded ".0" form.
                        string copyValue = value;

                        // Adding ".0" to a whole number gives the split two parts, so both the
                        // integer digits and the fraction digits are checked for a digit.
                        if (value.IndexOf('.') == -1)
                            value += ".0";

                        string[] arr = value.Split('.');

                        Regex reg = new Regex("[0-9]");

                        for (int i = 0; i < arr.Length; i++)
                        {
                            // More than one '.' is reported as invalid input. A part with no digit
                            // at all is invalid as well, but any part that contains at least one
                            // digit passes this regex.
                            if (arr.Length > 2 || !reg.IsMatch(arr[i]))
                            {
                                cell.ErrorText = MessageResource.InvalidInput;
                                result = false;
                                break;
                            }
                            
                        }

                        // An integer part longer than ten characters is rejected as out of range
                        // before int.TryParse is tried, since a value that long can exceed the int
                        // range.
                        if (result && arr[0].ToCharArray().Length>10)
                        {
                            cell.ErrorText = string.Format(MessageResource.MinMaxValue, min, max, element.Unit);
                            result = false;
                        }
                        
                        value = copyValue;
                        decimal n = 0;
                        // The whole value, fraction included, is range checked here.
                        if (result && decimal.TryParse(value, System.Globalization.NumberStyles.Integer | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        {
                            if (n < min || n > max)
                            {
                                cell.ErrorText = string.Format(MessageResource.MinMaxValue, min, max, element.Unit);
                                result = false;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Checks for Decimal Point, like X.X
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="element"></param>
        private bool DecimalPointChecker(DataGridViewCell cell, SectionElement element)
        {
            bool result = true;

            if (cell != null)
            {
                // If an earlier check has already set an error on the cell, the regular expression
                // test is skipped, so the first error message stays.
                if (!string.IsNullOrEmpty(cell.ErrorText))
                {
                    result = false;
                }
            }
            if (result)
            {
                DataGridViewTextBoxCell txtBox = cell as DataGridViewTextBoxCell;

                if (txtBox != null)
                {
                    string value;

                    if (element.Name == "EngineProtectHours" || element.Name == "EngineSleepHours" || element.Name == "TotalStandByHours" || element.Name == "SwitchOnProtectHours" || element.Name == "SwitchOnSleepHours" || element.Name == "CompressorRunHours" || element.Name == "HighSpeedHours" || element.Name == "SwitchOnStandbyHours")
                    {

                        int indexOfHour = txtBox.EditedFormattedValue.ToString().IndexOf("H");
                        int indexOfMin = txtBox.EditedFormattedValue.ToString().IndexOf("M");

                        string hour = txtBox.EditedFormattedValue.ToString().Substring(0, indexOfHour);
                        decimal min1 = Convert.ToDecimal(txtBox.EditedFormattedValue.ToString().Substring(indexOfHour + 2, indexOfMin - (indexOfHour + 2)));
                        min1 = min1 > 0 ? min1 / 60 : min1;

                        value = Math.Round(Convert.ToDecimal(hour) + min1, 1).ToString();
                        // Hour-and-minute fields always pass this check; the converted value is
                        // not tested against a pattern.
                        return true;
                    }

                    value = txtBox.EditedFormattedValue.ToString();
                    if (element != null && !string.IsNullOrEmpty(element.Unit))
                    {
                        if (value.IndexOf(element.Unit) > 0)
                        {
                            value = value.ToString().Replace(" " + element.Unit, "");
                        }
                        // The element's own pattern decides whether the format is accepted. If it
                        // has no pattern, any value passes.
                        if (!string.IsNullOrEmpty(element.RegularExpression))
                        {
                            Regex regularExp = new Regex(element.RegularExpression);
                            if (!regularExp.IsMatch(value))
                            {
                                cell.ErrorText = MessageResource.RangeWholeNumber;
                                result = false;
                            }
                        }
                    }
                }
            }
            return result;
        }
        

        private bool ValidateDataInSetNewMicroHours(Dictionary<string, object> controlMapper)
        {
            bool result = true;
            foreach (KeyValuePair<string, object> element in controlMapper)
            {
                DataGridViewRow row = element.Value as DataGridViewRow;
                if (row != null)
                {
                    string colName = row.DataGridView.Name + "Value";
                    DataGridViewTextBoxCell cell = row.Cells[colName] as DataGridViewTextBoxCell;
                    if (cell != null)
                    {
                        if (!string.IsNullOrEmpty(cell.ErrorText))
                        {
                            result = false;
                            // Stops at the first cell that has an error. Only rows whose Value
                            // column is a text box cell are looked at.
                            break;
                        }
                    }
                }
            }
            return result;
        }

        private void EngineProtectHrsSwitchOnProtectHrsValidation(Dictionary<string, object> controlMapper)
        {
            string elementName1 = "EngineProtectHours";
            string elementName2 = "SwitchOnProtectHours";

            if (controlMapper.ContainsKey(elementName1) && controlMapper.ContainsKey(elementName2))
            {
                DataGridViewRow row1 = controlMapper[elementName1] as DataGridViewRow;
                DataGridViewRow row2 = controlMapper[elementName2] as DataGridViewRow;

                // row1 is used before the null check below, so a mapped object that is not a row
                // throws here.
                string colName = row1.DataGridView.Name + "Value";

                if (row1 != null && row2 != null)
                {
                    // Both cells are looked up with the column name taken from the first row's
                    // grid, so both rows have to sit in grids whose Value column has the same
                    // name.
                    DataGridViewTextBoxCell cell1 = row1.Cells[colName] as DataGridViewTextBoxCell;
                    DataGridViewTextBoxCell cell2 = row2.Cells[colName] as DataGridViewTextBoxCell;

                    if ((cell1 != null) && (cell2 != null))
                    {
                        int indexOfHour = cell1.EditedFormattedValue.ToString().IndexOf("H");
                        int indexOfMin = cell1.EditedFormattedValue.ToString().IndexOf("M");

                        if (indexOfHour < 0 || indexOfMin < indexOfHour + 2)
                        {
                            return;
                        }

                        string hour = cell1.EditedFormattedValue.ToString().Substring(0, indexOfHour);
                        decimal min = Convert.ToDecimal(cell1.EditedFormattedValue.ToString().Substring(indexOfHour + 2, indexOfMin - (indexOfHour + 2)));
                        min = min > 0 ? min / 60 : min;

                        // Hours and minutes are combined the same way as in MinMaxIntChecker, but
                        // without rounding. For example, "1H 20M" gives about 1.333.
                        string engineProtectHrsValue = (Convert.ToDecimal(hour) + min).ToString();

                        indexOfHour = cell2.EditedFormattedValue.ToString().IndexOf("H");
                        indexOfMin = cell2.EditedFormattedValue.ToString().IndexOf("M");

                        if (indexOfHour < 0 || indexOfMin < indexOfHour + 2)
                        {
                            return;
                        }

                        hour = cell2.EditedFormattedValue.ToString().Substring(0, indexOfHour);
                        min = Convert.ToDecimal(cell2.EditedFormattedValue.ToString().Substring(indexOfHour + 2, indexOfMin - (indexOfHour + 2)));
                        min = min > 0 ? min / 60 : min;

                        string switchOnProtectHrsValue = (Convert.ToDecimal(hour) + min).ToString();

                        if (engineProtectHrsValue.IndexOf(" ") > 0)
                        {
                            engineProtectHrsValue = engineProtectHrsValue.Substring(0, engineProtectHrsValue.IndexOf(" "));
                        }
                        if (switchOnProtectHrsValue.IndexOf(" ") > 0)
                        {
                            switchOnProtectHrsValue = switchOnProtectHrsValue.Substring(0, switchOnProtectHrsValue.IndexOf(" "));
                        }

                        float result1 = 0.0f, result2 = 0.0f;
                        float.TryParse(engineProtectHrsValue, System.Globalization.NumberStyles.Number, Utilities.culture, out result1);
                        float.TryParse(switchOnProtectHrsValue, System.Globalization.NumberStyles.Number, Utilities.culture, out result2);


                        // The engine protect hours must not be more than the switch-on protect
                        // hours. The error is shown only on the engine cell, and it is cleared
                        // when the rule holds.
                        if (result1 > result2)
                        {
                            cell1.ErrorText = MessageResource.EngProtectValueGrtSwitOnProtect;

                            // Returning here keeps the error text that was just set from being
                            // cleared by the line below.
                            return;
                        }

                        cell1.ErrorText = string.Empty;
                    }
                }
            }
        }
    }
}
