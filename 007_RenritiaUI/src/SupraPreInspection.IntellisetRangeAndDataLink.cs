/*
 * Reads, checks and writes controller settings for a pre-inspection form.
 * ProcessOutOfRangeIntellisetValues walks every section of each current intelliset. It converts
 * range-protect, reset-interval and temperature values to the display unit, clamps each
 * out-of-range element to its limit and builds a report keyed by intelliset name.
 * LoadSectionValues picks which sections to fetch from the message type and connection type. On a
 * DataLink connection it first reads the header and sensor blocks into DLHeader and DLSensor,
 * because the sensor, event and interval loaders decode their values from those two fields.
 * SendDLSensorSections goes the other way: it packs sensor logging status, event bits and the log
 * interval into a copy of DLHeader and writes it to the controller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.Resources;
using System.ServiceProcess;
using System.Threading;


using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms;


using Renritia.Common;
using Renritia.Common.Resources;
using static Renritia.Common.Enumerations;
using Renritia.DataLink;

namespace Renritia.UI
{
    /// <summary>
    /// Operator tool is a GUI driven mechanism by which
    /// users can run diagnostics, create custom loggings,
    /// and can change the configuration settings of the microprocessor.
    /// This would be a tool for Pre Trip Inspectors to use during
    /// a pre-inspection of the Unit.
    /// <returns>No value</returns>
    /// </summary>
    public partial class SupraPreInspection : BaseForm
    {



        /// <summary>
        /// Commits the edit rows of grid view for intellisets.
        /// </summary>
        private void CommitEditRowsForIntelliset()
        {
            // CommitEdit moves each grid's pending cell edit into the cell value, so text still
            // being typed counts when the nine grids are read afterwards.
            dgvConfiguration.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dgvFunctional.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dgvMeters.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dgvEvents.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dgvSensors.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dgvIntervals.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dgvCustomMessages.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dgvEventsAndIntervals.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dgvPrinter.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }


        /// <summary>
        /// Converts the range protect temperature.
        /// </summary>
        /// <param name="eleValue">The ele value.</param>
        /// <param name="convertedValue">The converted value.</param>
        private void ConvertRangeProtectTemperature(string eleValue, ref string convertedValue)
        {
            float tempInCelcius = 0;
            // A null input leaves convertedValue untouched, so the caller keeps whatever it passed
            // in.
            if (eleValue != null)
            {
                // The stored value is read as raw/3 - 40 in Celsius, and Fahrenheit mode then
                // applies 1.8 * x + 32 without rounding. For example, raw 120 gives 40 - 40 = 0
                // °C, which becomes 32 °F.
                if (Members.TemperatureUnit == Temperature.FAHRENHEIT)
                {
                    float tempInFarneheit = 0;
                    // TryParse with Utilities.culture means text that does not parse leaves
                    // convertedValue unchanged instead of throwing.
                    if (float.TryParse(eleValue, NumberStyles.Number, Utilities.culture, out tempInFarneheit))
                    {
                        tempInFarneheit = (tempInFarneheit / (float)3) - 40;
                        tempInFarneheit = (float)(1.8 * tempInFarneheit + 32);
                        // ToString without a culture formats with the thread's current culture,
                        // while the parse above used Utilities.culture.
                        convertedValue = tempInFarneheit.ToString();
                    }
                }
                else
                {
                    // Any unit other than Fahrenheit lands here, and float.Parse throws on text
                    // that is not a number. For example, raw 150 gives 50 - 40 = 10, which is
                    // rounded to one decimal and becomes "10".
                    tempInCelcius = float.Parse(eleValue, Utilities.culture);
                    tempInCelcius = (tempInCelcius / 3f) - 40;
                    tempInCelcius = (float)Math.Round(tempInCelcius, 1);
                    convertedValue = tempInCelcius.ToString();
                }
            }
        }


        /// <summary>
        /// Converts the range protect min max temp.
        /// </summary>
        /// <param name="eleMinMaxValue">The ele min max value.</param>
        /// <param name="convertedValue">The converted value.</param>
        private void ConvertRangeProtectMinMaxTemp(string eleMinMaxValue, ref string convertedValue)
        {
            float farenheitValue;
            // Min and max are treated as already in Celsius, so only the °C→°F step is applied;
            // for example, -10 becomes 14. In Celsius mode, or when the text does not parse,
            // convertedValue keeps its incoming value, which is why the Celsius caller copies
            // MinValue and MaxValue itself.
            if (eleMinMaxValue != null)
            {
                if (Members.TemperatureUnit == Temperature.FAHRENHEIT)
                {
                    if (float.TryParse(eleMinMaxValue, NumberStyles.Number, Utilities.culture, out farenheitValue))
                    {
                        farenheitValue = (float)(1.8 * farenheitValue + 32);
                        convertedValue = farenheitValue.ToString();
                    }
                }
            }
        }

        //Create a out-of-range dictionary.
        /// <summary>
        /// Processes the out of range intelliset values.
        /// </summary>
        /// <returns>System.Collections.Generic.Dictionary&lt;System.String,                                 System.Collections.Generic.Dictionary&lt;System.String,                                 System.String&gt;&gt;.</returns>
        private Dictionary<string, Dictionary<string, string>> ProcessOutOfRangeIntellisetValues()
        {
            // The result maps each intelliset name to a dictionary of display name → "value
            // unit|min - max unit|default unit". An element is listed only when its value lies
            // outside [min, max] and differs from the default. An intelliset with no such element
            // is left out.
            Dictionary<string, Dictionary<string, string>> outOfRangeOuter = null;
            Dictionary<string, string> sectionValues = null;
            string intellisetName = "";
            // isPerishableFrozen is declared outside all loops. A value read from an SSParameters
            // element therefore stays in effect for every element processed after it, in this and
            // later intellisets, until another SSParameters element replaces it.
            string isPerishableFrozen = "";
            try
            {
                outOfRangeOuter = new Dictionary<string, Dictionary<string, string>>();
                //Get the SSParameters value.
                Dictionary<string, Hashtable> CurrentIntelliSet = SettingsManager.Setup.GetCurrentIntelisets();
                if (CurrentIntelliSet != null && CurrentIntelliSet.Count > 0)
                {
                    //loop thro' the intellisets
                    foreach (KeyValuePair<string, Hashtable> intellisets in CurrentIntelliSet)
                    {
                        // Sections are copied into a SortedDictionary so they are visited in key
                        // order rather than Hashtable order. That order decides whether an
                        // SSParameters element is read before the Perish and Frozen elements it
                        // affects.
                        SortedDictionary<string, object> sorter = new SortedDictionary<string, object>();
                        foreach (DictionaryEntry sections in intellisets.Value)
                        {
                            // SortedDictionary.Add throws on a repeated key, which would end the
                            // scan through the catch below.
                            sorter.Add(sections.Key.ToString(), sections.Value);
                        }
                        IDictionaryEnumerator id = sorter.GetEnumerator();
                        intellisetName = intellisets.Key;
                        // A fresh dictionary is made for each intelliset and is stored in the
                        // result only if something is added to it.
                        sectionValues = new Dictionary<string, string>();
                        while (id.MoveNext())
                        {
                            ISection currentElement = null;
                            currentElement = (ISection)id.Value;
                            if (currentElement != null)
                            {
                                // CustomMessages sections are excluded from the range check.
                                if (currentElement.Name == "CustomMessages")
                                {
                                    continue;
                                }

                                ISectionElement[] elements = currentElement.GetSectionElements();
                                if (currentElement.Name != "CustomMessages")
                                {
                                    for (int i = 0; i < elements.Length; ++i)
                                    {
                                        ISectionElement ele = elements[i];
                                        // Only elements without an Enumeration are compared
                                        // numerically. Enumerated elements are skipped, except
                                        // SSParameters, whose value is kept in isPerishableFrozen.
                                        if (ele.Enumeration == null)
                                        {
                                            // minutesPerUnit stays 0 except for the reset-interval
                                            // elements, and later it decides whether clamping
                                            // writes the limit back in minutes.
                                            double val = 0, min = 0, max = 0, def = 0, minutesPerUnit = 0;
                                            string valStr = string.Empty, minStr = string.Empty, maxStr = string.Empty, defStr = string.Empty;
                                            // Elements with a null Value are not checked at all.
                                            if (ele.Value != null)
                                            {
                                                // Range-protect temperatures pass through
                                                // ConvertRangeProtectTemperature. In Celsius mode
                                                // only value and default are converted; min and max
                                                // are used as they stand. If the unit is neither
                                                // Celsius nor Fahrenheit, all four numbers stay 0,
                                                // so val equals def and nothing is reported.
                                                if (ele.Name == "RangeProtectMinTemp" || ele.Name == "RangeProtectMaxTemp")
                                                {
                                                    if (Members.TemperatureUnit == Temperature.CELSIUS)
                                                    {
                                                        ConvertRangeProtectTemperature(ele.Value, ref valStr);

                                                        ConvertRangeProtectTemperature(ele.DefaultValue, ref defStr);

                                                        minStr = ele.MinValue;
                                                        maxStr = ele.MaxValue;
                                                        // double.TryParse here uses the current culture and
                                                        // leaves 0 when parsing fails.
                                                        double.TryParse(valStr, out val);
                                                        double.TryParse(minStr, out min);
                                                        double.TryParse(maxStr, out max);
                                                        double.TryParse(defStr, out def);
                                                    }
                                                    else if (Members.TemperatureUnit == Temperature.FAHRENHEIT)
                                                    {
                                                        // Unit is changed on the element itself. The later
                                                        // Fahrenheit display block neither lists these names
                                                        // nor matches "°F" for them, so these already
                                                        // converted strings are not converted a second time.
                                                        ele.Unit = "°F";


                                                        ConvertRangeProtectTemperature(ele.Value, ref valStr);

                                                        ConvertRangeProtectTemperature(ele.DefaultValue, ref defStr);

                                                        // In Fahrenheit mode min and max are converted too,
                                                        // but without the raw/3 - 40 step applied to value
                                                        // and default.
                                                        ConvertRangeProtectMinMaxTemp(ele.MinValue, ref minStr);

                                                        ConvertRangeProtectMinMaxTemp(ele.MaxValue, ref maxStr);

                                                        double.TryParse(valStr, out val);
                                                        double.TryParse(minStr, out min);
                                                        double.TryParse(maxStr, out max);
                                                        double.TryParse(defStr, out def);
                                                    }
                                                }
                                                else if (ele.Name == "DieselResetValue" || ele.Name == "StandbyResetValue" ||
                                                    ele.Name == "SwitchOnResetValue" || ele.Name == "PM1ResetInterval" ||
                                                    ele.Name == "PM2ResetInterval" || ele.Name == "PM3ResetInterval" ||
                                                    ele.Name == "PM4ResetInterval" || ele.Name == "PM5ResetInterval")
                                                {
                                                    // Reset values are divided by the element's Unit: by
                                                    // 60 for "Hours" and by 1440 for "Days". For
                                                    // example, 6000 with Unit "Hours" becomes 100. Any
                                                    // other Unit leaves val at 0. Min, max and default
                                                    // are used without conversion. double.Parse throws
                                                    // on non-numeric text, which ends the whole scan
                                                    // through the catch.
                                                    double hoursValue = double.Parse(ele.Value.ToString()), valToConvert = 0;
                                                    if (ele.Unit == "Hours")
                                                        minutesPerUnit = 60;
                                                    else if (ele.Unit == "Days")
                                                        minutesPerUnit = 24 * 60;
                                                    if (minutesPerUnit > 0)
                                                        valToConvert = hoursValue / minutesPerUnit;

                                                    val = valToConvert;
                                                    double.TryParse(ele.MinValue.ToString(), out min);
                                                    double.TryParse(ele.MaxValue.ToString(), out max);
                                                    double.TryParse(ele.DefaultValue.ToString(), out def);
                                                    valStr = valToConvert.ToString();
                                                    minStr = ele.MinValue.ToString();
                                                    maxStr = ele.MaxValue.ToString();
                                                    defStr = ele.DefaultValue.ToString();
                                                }
                                                else
                                                {
                                                    // All other numeric elements are compared as stored;
                                                    // a field that fails to parse counts as 0.
                                                    double.TryParse(ele.Value.ToString(), out val);
                                                    double.TryParse(ele.MinValue.ToString(), out min);
                                                    double.TryParse(ele.MaxValue.ToString(), out max);
                                                    double.TryParse(ele.DefaultValue.ToString(), out def);

                                                    valStr = ele.Value;
                                                    minStr = ele.MinValue.ToString();
                                                    maxStr = ele.MaxValue.ToString();
                                                    defStr = ele.DefaultValue.ToString();
                                                }
                                                // Every value is rounded to one decimal before the
                                                // comparison, except WarmProduceMinTemp with
                                                // Abbrevation "302", which is compared unrounded.
                                                if (!(ele.Name == "WarmProduceMinTemp" && ele.Abbrevation == "302"))
                                                {
                                                    val = Math.Round(val, 1);
                                                }
                                                // A value equal to its default is never reported or
                                                // clamped, even when the default itself lies outside
                                                // [min, max].
                                                if (val != def)
                                                {
                                                    // In-range values need no action; only the else
                                                    // branch records anything.
                                                    if ((val >= min) && (val <= max))
                                                    {

                                                    }
                                                    else
                                                    {
                                                        // continue skips only this element, so the remaining
                                                        // elements of this section are still examined for this
                                                        // intelliset.
                                                        if (ele.Name == "FreshProtectCont" && val == Math.Round(-12.1, 1))
                                                        {
                                                            // FreshProtectCont at exactly -12.1 after rounding
                                                            // is neither clamped nor reported.
                                                            continue;
                                                        }

                                                        if (val < min)
                                                        {
                                                            // The element is clamped to its limit, in minutes for
                                                            // reset intervals. The report still shows the value
                                                            // read before clamping, because valStr and val were
                                                            // taken earlier.
                                                            ele.Value = minutesPerUnit > 0 ? (min * minutesPerUnit).ToString() : ele.MinValue;
                                                        }
                                                        // If min exceeds max, both checks can pass and the
                                                        // max write is the one that stays. For example, max
                                                        // 500 with Unit "Hours" writes back "30000".
                                                        if (val > max)
                                                        {
                                                            ele.Value = minutesPerUnit > 0 ? (max * minutesPerUnit).ToString() : ele.MaxValue;
                                                        }

                                                        // From here on only the report changes. In
                                                        // Fahrenheit mode the four strings may be converted
                                                        // and are then re-parsed, which replaces val, min,
                                                        // max and def. The reported value is therefore taken
                                                        // from valStr, not from the rounded val.
                                                        if (Members.TemperatureUnit == Temperature.FAHRENHEIT)
                                                        {
                                                            if (ele.Name == "CompressorRestartOffset")
                                                            {
                                                                // CompressorRestartOffset gets its own conversion of
                                                                // all four strings through PropertyHandlers. The
                                                                // cast to SectionElement throws, ending the scan, if
                                                                // the element is another ISectionElement type.
                                                                PropertyHandlers objProperty = new PropertyHandlers();

                                                                objProperty.ConvertCompRestartOffset((SectionElement)ele, ref valStr);
                                                                objProperty.ConvertCompRestartOffset((SectionElement)ele, ref minStr);
                                                                objProperty.ConvertCompRestartOffset((SectionElement)ele, ref maxStr);
                                                                objProperty.ConvertCompRestartOffset((SectionElement)ele, ref defStr);
                                                            }


                                                            else if ((ele.Unit != null && ele.Unit == "°C") || ((ele.Name == "SetPoint" ||
                                                                ele.Name == "Compartment2SetPoint" ||
                                                                ele.Name == "Compartment3SetPoint" ||
                                                                ele.Name == "Range1MinimumTemp" ||
                                                                ele.Name == "Range1MaximumTemp" ||
                                                                ele.Name == "Range2MinimumTemp" ||
                                                                ele.Name == "Range2MaximumTemp" ||
                                                                ele.Name == "EngTempForSSRestart" ||
                                                                ele.Name == "MinSetpoint" ||
                                                                ele.Name == "MaxSetpoint" ||
                                                                ele.Name == "C2MinSetpoint" ||
                                                                ele.Name == "C2MaxSetpoint" ||
                                                                ele.Name == "C3MinSetpoint" ||
                                                                ele.Name == "C3MaxSetpoint" ||
                                                                ele.Name == "SupplyAirLimitS/S" ||
                                                                ele.Name == "SupplyAirLimitCont" ||
                                                                ele.Name == "C2SupplyAirLimitS/S" ||
                                                                ele.Name == "C2SupplyAirLimitCont" ||
                                                                ele.Name == "PerishRestartTemp" ||
                                                                ele.Name == "PerishOverrideTemp" ||
                                                                ele.Name == "FrozenRestartTemp" ||
                                                                ele.Name == "FrozenOverrideTemp" ||
                                                                ele.Name == "FrozenShutdownOffset") && ele.Unit == "°F"))
                                                            {

                                                                // Names in this list call ConvertTemperature with
                                                                // true, and every other element reaching this point
                                                                // calls it with false. FreshProtectCont and
                                                                // FreshProtectStartStop are not in the outer list,
                                                                // so they get here only when their Unit is "°C".
                                                                if (ele.Name == "SupplyAirLimitS/S" ||
                                                                     ele.Name == "SupplyAirLimitCont" ||
                                                                     ele.Name == "C2SupplyAirLimitS/S" ||
                                                                     ele.Name == "C2SupplyAirLimitCont" ||
                                                                     ele.Name == "PerishRestartTemp" ||
                                                                     ele.Name == "PerishOverrideTemp" ||
                                                                     ele.Name == "FrozenRestartTemp" ||
                                                                     ele.Name == "FrozenOverrideTemp" ||
                                                                     ele.Name == "FrozenShutdownOffset" ||
                                                                     ele.Name == "FreshProtectCont" ||
                                                                     ele.Name == "FreshProtectStartStop")
                                                                {
                                                                    ConvertTemperature(ele, ref valStr, true);
                                                                    ConvertTemperature(ele, ref minStr, true);
                                                                    ConvertTemperature(ele, ref maxStr, true);
                                                                    ConvertTemperature(ele, ref defStr, true);
                                                                }
                                                                else
                                                                {
                                                                    ConvertTemperature(ele, ref valStr, false);
                                                                    ConvertTemperature(ele, ref minStr, false);
                                                                    ConvertTemperature(ele, ref maxStr, false);
                                                                    ConvertTemperature(ele, ref defStr, false);
                                                                }


                                                            }

                                                            // A string that does not parse with the current
                                                            // culture becomes 0 in the report.
                                                            double.TryParse(valStr, out val);
                                                            double.TryParse(minStr, out min);
                                                            double.TryParse(maxStr, out max);
                                                            double.TryParse(defStr, out def);
                                                            // Inside the Fahrenheit branch this sets any "°C" or
                                                            // "°F" unit to "°F", so the report's unit matches
                                                            // the converted numbers. The change stays on the
                                                            // element.
                                                            if (ele.Unit == "°F" || ele.Unit == "°C")
                                                            {
                                                                if (Members.TemperatureUnit == Temperature.FAHRENHEIT)
                                                                {
                                                                    ele.Unit = "°F";
                                                                }
                                                                else
                                                                {
                                                                    ele.Unit = "°C";
                                                                }
                                                            }
                                                        }
                                                        // The report key defaults to the element's Text.
                                                        string displayValue = ele.Text;
                                                        // When SSParameters is "1", Frozen timing and
                                                        // temperature elements are left out of the report,
                                                        // though they were already clamped above. Perish
                                                        // elements get generic labels instead. Since labels
                                                        // are keys, a label equal to another element's Text
                                                        // makes Add throw.
                                                        if (isPerishableFrozen == "1")
                                                        {
                                                            if (ele.Name == "FrozenMinRunTime" ||
                                                                ele.Name == "FrozenMinOffTime" ||
                                                                ele.Name == "FrozenMaxOffTime" ||
                                                                ele.Name == "FrozenRestartTemp" ||
                                                                ele.Name == "FrozenOverrideTemp")
                                                                continue;
                                                            else if (ele.Name == "PerishMinRunTime")
                                                                displayValue = "Min Run Time";
                                                            else if (ele.Name == "PerishMinOffTime")
                                                                displayValue = "Min Off Time";
                                                            else if (ele.Name == "PerishMaxOffTime")
                                                                displayValue = "Max Off Time";
                                                            else if (ele.Name == "PerishRestartTemp")
                                                                displayValue = "Restart Temp";
                                                            else if (ele.Name == "PerishOverrideTemp")
                                                                displayValue = "Override Temp";
                                                        }
                                                        // For example, val -25, min -20, max 30, def 2 and
                                                        // Unit "°C" give "-25 °C|-20 - 30 °C|2 °C". A null
                                                        // Unit only leaves a trailing space.
                                                        string outText = string.Format("{0} {4}|{1} - {2} {4}|{3} {4}", val, min, max, def, ele.Unit);
                                                        // Dictionary.Add throws on a repeated display name.
                                                        // The catch then stops the scan, and this
                                                        // intelliset's partial results are not added.
                                                        sectionValues.Add(displayValue, outText);
                                                    }

                                                }
                                            }
                                        }
                                        else if (ele.Name == "SSParameters")
                                        {
                                            isPerishableFrozen = ele.Value;
                                        }
                                    }
                                }
                            }
                        }


                        if (sectionValues != null && sectionValues.Count > 0)
                        {
                            outOfRangeOuter.Add(intellisetName, sectionValues);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Any exception is swallowed, and the caller receives the intellisets completed before
            // the failure. Elements clamped up to that point stay clamped. The result is never
            // null, because it is created before anything that can throw.
            return outOfRangeOuter;
        }


        /// <summary>
        /// Loads the microprocessor information.
        /// </summary>
        private void LoadMicroprocessorInfo()
        {
            // Controller info is read only in actual setup mode with an active controller.
            // Otherwise microprocessorDataInfo is cleared and isControllerActive reset, so no
            // earlier controller data remains.
            if (this.SetupModes == EnumSetupModes.actual && isActiveControllerAvailable)
            {
                microprocessorDataInfo = Renritia.DataLink.ControllerAdapter.ActiveController.GetInfo(Common.Enumerations.SectionName.Unit, true);
                isControllerActive = true;
            }
            else
            {
                microprocessorDataInfo = null;
                isControllerActive = false;
            }
        }


        /// <summary>
        /// Loads the section values.
        /// </summary>
        private void LoadSectionValues()
        {
          
            // There are three load paths. With standard messages in actual mode, the DataLink
            // sections load only when the probe succeeds, and Configuration and Functional always
            // load. A COM server in actual mode skips Events and AlarmPrint. Every other case
            // loads all eight sections.
            if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD &&
                this.SetupModes == EnumSetupModes.actual)
            {
                //In the case of Datalink, sensor section is different from other finction.
                //incase of other functions the data could be fetched directly from appropraite xml.
                //but in case of Sensor the settings has to be calculated after mapping and sent back 
                //to datalink as it has to be sent through datalink protocol to controller
                if (IsDataLinkConnected())
                {
                    // GetHeaderAndSensorInfo must run first, because the next three calls decode
                    // DLHeader and DLSensor, which it refreshes.
                    GetHeaderAndSensorInfo();
                    GetDLSensorSectionValues(SectionName.DataLinkSensor);
                    GetDLEventsSectionValues(SectionName.Events);
                    GetDLIntervalValue(SectionName.Intervals);
                }
                GetSectionValues(SectionName.Configuration);
                GetSectionValues(SectionName.Functional);
            }
            else if(Members.ConnectionType==Renritia.Common.Enumerations.ConnectionType.COM_Server
                 && this.SetupModes == EnumSetupModes.actual)
            {
                GetSectionValues(SectionName.Configuration);
                //Wait for 1 second, otherwise the GetSectionValues will send request to controller 
                //but get response for it from before executed GetSectionValues(SectionName.Configuration);

                System.Threading.Thread.Sleep(1000);

                // The remaining COM-server reads run back to back without a pause.
                GetSectionValues(SectionName.Functional);
                GetSectionValues(SectionName.Meters);
                GetSectionValues(SectionName.DataLinkSensor);
                GetSectionValues(SectionName.Intervals);
                GetSectionValues(SectionName.CustomMessages);
            }
            else
            {
                // Events and AlarmPrint are loaded only on this path.
                GetSectionValues(SectionName.Configuration);
                GetSectionValues(SectionName.Functional);
                GetSectionValues(SectionName.Meters);
                GetSectionValues(SectionName.DataLinkSensor);
                GetSectionValues(SectionName.Events);
                GetSectionValues(SectionName.Intervals);
                GetSectionValues(SectionName.CustomMessages);
                GetSectionValues(SectionName.AlarmPrint);
            }

        }
        #region DataLink
        /// <summary>
        /// To get Datalink interval value with respect to server and controller settings
        /// </summary>
        /// <param name="Interval"></param>
        private void GetDLIntervalValue(SectionName Interval)
        {
            AuditHandler.Trace("Exit: GetDLSectionValues");

            //Check if the controller is connected.
            if (isActiveControllerAvailable && hasSettingsFileLoaded == false)
            {
                // Populate the values from the controller.
                m_IntervalSection = SectionReader.GetSection(Common.Enumerations.SectionName.Intervals, ControllerAdapter.ActiveController.FileName, true);

                // Every Intervals element gets the same value: the position of
                // DLHeader.logInterval in the list 2, 15, 30, 60, 120, so 30 gives "2". Any other
                // interval, including 0, gives 4, the same as 120. SendDLSensorSections applies
                // the reverse table, where an unknown index gives 15.
                foreach (ISectionElement setting in m_IntervalSection.GetSectionElements())
                {
                    int readval = Convert.ToInt32(DLHeader.logInterval);
                    int conversion = 4;
                    switch (readval)
                    {
                        case 2:
                            conversion = 0;
                            break;
                        case 15:
                            conversion = 1;
                            break;
                        case 30:
                            conversion = 2;
                            break;
                        case 60:
                            conversion = 3;
                            break;
                        case 120:
                            conversion = 4;
                            break;
                        default:
                            conversion = 4;
                            break;
                    }
                    setting.Value = conversion.ToString();
                }

                // The copy just read from the controller replaces any cached entry, so a later
                // save works from it.
                if (iSections.ContainsKey(Interval))
                {
                    iSections.Remove(Interval);
                }
                iSections.Add(Interval, m_IntervalSection);
            }
            else
            {
                // Without an active controller, or once a settings file has been loaded, the
                // section cached in iSections is reused.
                m_IntervalSection = iSections[Interval] as ISection;
            }
            // Whichever section was chosen is registered with the element mapper in both cases.
            AddSectionToElementMapper(m_IntervalSection);
            AuditHandler.Trace("Exit: GetDLSectionValues");
        }
        /// <summary>
        /// To check whether the Datalink is Connected
        /// </summary>
        /// <returns></returns>
        private bool IsDataLinkConnected()
        {
            // A DataLink read of table 5, block 1, 0x2A (42) bytes works only as a probe: its data
            // are discarded and only success matters. The result is stored both in
            // isDataLinkConnected and in Members.IsDataLinkConnected.
            isDataLinkConnected = false;
            CMessage message = new CMessage();
            message.table = 5;
            message.block = 1;
            message.messageLength = 0x2A;
            byte[] readPacket = new byte[0x2A];
            if (StandardMessageType.DLRead(message, out readPacket))
            {
                isDataLinkConnected = true;
            }
            Members.IsDataLinkConnected = isDataLinkConnected;
            return isDataLinkConnected;
        }
        /// <summary>
        /// To get Datalink events section  value with respect to server and controller settings
        /// </summary>
        /// <param name="Events"></param>
        private void GetDLEventsSectionValues(SectionName Events)
        {
            AuditHandler.Trace("Exit: GetDLSectionValues");

            //CheckifControllerisactiveandifsettingshasalreadyloaded
            if ((isActiveControllerAvailable && hasSettingsFileLoaded == false))
            {
                // Populate the values from the controller
                m_eventsSection = SectionReader.GetSection(Common.Enumerations.SectionName.Events, ControllerAdapter.ActiveController.FileName, true);

                //Get all elements from the event section
                int[] bitMask = new int[] { 0x00, 0x01, 0x03, 0x07, 0x0F, 0x1F, 0x3F, 0x7F, 0xFF };
                foreach (ISectionElement setting in m_eventsSection.GetSectionElements())
                {
                    // DLHeader is unpacked anew for every element; it does not change inside this
                    // loop.
                    byte[] headerStream = (byte[])Members.Unpack(DLHeader);
                    char readVal = Convert.ToChar(headerStream[setting.ByteOffset]);
                    if (setting.ByteOffset < headerStream.Length)
                    {
                        // Each event is a bit field: the header byte at ByteOffset is shifted
                        // right by BitOffset, and the low BitLength bits are kept, since
                        // bitMask[n] has n low bits set. For example, byte 0x2C with BitOffset 2
                        // and BitLength 3 gives 0x0B & 0x07 = 3. BitLength must be 0 to 8.
                        int conversion = Convert.ToInt32((char)((readVal >> setting.BitOffset) & (char)bitMask[setting.BitLength]));
                        setting.Value = conversion.ToString();
                    }

                }
                // The same caching rule as the interval loader applies: the controller copy
                // replaces the cached one.
                if (iSections.ContainsKey(Events))
                {
                    iSections.Remove(Events);
                }
                iSections.Add(Events, m_eventsSection);
            }
            else
            {
                m_eventsSection = iSections[Events] as ISection;
            }

            AddSectionToElementMapper(m_eventsSection);
            AuditHandler.Trace("Exit: GetDLSectionValues");
        }
        /// <summary>
        /// To get Datalink headersection  value with respect to server and controller settings
        /// </summary>
        private void GetHeaderAndSensorInfo()
        {
            //HeaderRead
            CMessage message = new CMessage();
            // Block 2 is the 30-byte header that SendDLSensorSections later writes back to the
            // same table and block. If the read fails, DLHeader keeps its previous content.
            message.table = 5;
            message.block = 2;
            message.messageLength = 30;
            byte[] readPacket = new byte[30];
            if (StandardMessageType.DLRead(message, out readPacket))
            {
                DLHeader = (DL_DATACORDER_HEADER)Members.Pack(readPacket, DLHeader.GetType());
            }

            //Sensor read
            CMessage message1 = new CMessage();
            // Block 4 holds 72 bytes that are packed into DLSensor; if this read fails, DLSensor
            // is left as it was.
            message1.table = 5;
            message1.block = 4;
            message1.messageLength = 72;
            byte[] readPacket1 = new byte[72];
            if (StandardMessageType.DLRead(message1, out readPacket1))
            {
                DLSensor = (DL_CURRENT_SENSORS)Members.Pack(readPacket1, DLSensor.GetType());
            }
        }
        /// <summary>
        /// To get Datalink sensor section value with respect to server and controller settings
        /// </summary>
        /// <param name="Sensors"></param>
        private void GetDLSensorSectionValues(SectionName Sensors)
        {
            AuditHandler.Trace("Enter: GetDLSectionValues");

            //CheckifControllerisactiveandifsettingshasalreadyloaded
            if (isActiveControllerAvailable && hasSettingsFileLoaded == false)
            {
                // The section named by Sensors holds the logging settings, which are indexed by
                // Name below. A repeated Name makes Add throw.
                m_SensorsSection = SectionReader.GetSection(Sensors, ControllerAdapter.ActiveController.FileName, true);
                //Sensor elements from controller get loaded into the Dictionary  
                Dictionary<string, ISectionElement> sensorSectionElement = new Dictionary<string, ISectionElement>(); ;

                if (m_SensorsSection != null)
                {
                    foreach (ISectionElement element in m_SensorsSection.GetSectionElements())
                    {
                        sensorSectionElement.Add(element.Name, element);
                    }
                }
                //To map with datarecord section 
                m_DataRecSection = SectionReader.GetSection(SectionName.Sensors, ControllerAdapter.ActiveController.FileName, true);

                //Loop through every elements in data record section and check the sensor mapping
                ISectionElement[] settings = m_DataRecSection.GetSectionElements();
                // Data-record elements are filled by position only. Positions 0 to 4 come from
                // DLSensor.localSensors and 7 to 14 from networkSensors[plc - 7]. Positions 5, 6
                // and 15 onward get "0.0". m_DataRecSection stays in its field so
                // SendDLSensorSections can pair names when saving.
                for (int plc = 0; plc < settings.Length; plc++)
                {
                    if (plc < 5)
                    {
                        settings[plc].Value = DLSensor.localSensors[plc].ToString();
                    }
                    else if (plc > 6 && plc < 15)
                    {
                        settings[plc].Value = DLSensor.networkSensors[plc - 7].ToString();
                    }
                    else
                    {
                        settings[plc].Value = "0.0";
                    }
                }
                //sensor values loaded from controller are sent for status calculation
                foreach (ISectionElement element in settings)
                {
                    // Only data-record elements whose Name also exists in the sensor section are
                    // processed. GetLoggingStatus overwrites the sensor element's Value with a
                    // status code worked out from DLHeader, the element's Abbrevation and its
                    // Table, not from the readings written above.
                    ISectionElement match;
                    if (sensorSectionElement.TryGetValue(element.Name.ToString(), out match))
                    {
                        GetLoggingStatus(match);
                        // The status is then copied onto the element that
                        // Utilities.GetSectionElement finds under the same name in
                        // m_SensorsSection.
                        ISectionElement temp = Utilities.GetSectionElement(m_SensorsSection, element.Name);
                        temp.Value = match.Value;
                    }
                }
                if (iSections.ContainsKey(Sensors))
                {
                    iSections.Remove(Sensors);
                }
                iSections.Add(Sensors, m_SensorsSection);
            }
            else
            {
                m_SensorsSection = iSections[Sensors] as ISection;
            }

            AddSectionToElementMapper(m_SensorsSection);
            AuditHandler.Trace("Exit: GetDLSectionValues");
        }
        /// <summary>
        /// Logging status calculation
        /// </summary>
        /// <param name="SensorElement"></param>
        private void GetLoggingStatus(ISectionElement SensorElement)
        {
            // Network type code t (1 to 15) is compared through SensorCode[t - 1]. 0x99, 0x9A,
            // 0x9E and 0x9F each appear twice, so two type codes can match the same Abbrevation.
            int[] SensorCode = { 0x97, 0x98, 0x99, 0x9A, 0x9B, 0x9C, 0x9D, 0x9E, 0x9F, 0xA0, 0xA1, 0x99, 0x9A, 0x9E, 0x9F};

            //Check if Sensor is Null or not
            if (SensorElement != null)
            {

                char BitShift;
                int loggingStatus, LogValue, SelectedSensorType, vSensorType;
                // Int32.Parse reads Abbrevation as decimal text and throws if it is not a number.
                int Abbrevation = Int32.Parse(SensorElement.Abbrevation);
                int Table = SensorElement.Table;
                char isSensorEnabled = Convert.ToChar(DLHeader.localSensorLoggingType);

                //Local
                if (Abbrevation > 0xA1)
                {
                    // An Abbrevation above 0xA1, the largest code in SensorCode, is handled with
                    // Table as its slot. Bit Table of localSensorLoggingType gives the logged
                    // flag; for example, Table 2 tests the mask 0x04.
                    BitShift = (char)(1 << Table);
                    ////Determine Selected Sensor
                    if ((isSensorEnabled & BitShift) != 0)
                    {
                        LogValue = 1;
                    }
                    else
                    {
                        LogValue = 0;
                    }

                    // The status follows localSensorConfig[Table]. A config of 0 gives 0; 1 or 3
                    // give 4 when logged, else 3; 2 or 4 give 2 when logged, else 1; 5, 6 and 9
                    // give 1 whatever the bit says. Any other value gives 0.
                    switch (Convert.ToInt32(DLHeader.localSensorConfig[Table]))
                    {
                        //Anything else then cont we keep at disable
                        case 0:
                            loggingStatus = 0;
                            break;
                        //Analog and Digital Sensor
                        case 1:
                        case 3:
                            if (LogValue == 1)
                            {
                                loggingStatus = 4;

                            }
                            else
                            {
                                loggingStatus = 3;

                            }
                            break;
                        //Lead lag supple 
                        case 2:
                        case 4:
                            if (LogValue == 1)
                            {
                                loggingStatus = 2;

                            }
                            else
                            {
                                loggingStatus = 1;

                            }
                            break;
                        case 0x09:
                            loggingStatus = 1;
                            break;
                        //Defrost Twin
                        case 6:
                            loggingStatus = 1;
                            break;
                        //Defrost
                        case 5:
                            loggingStatus = 1;
                            break;
                        default:
                            loggingStatus = 0;
                            break;
                    }

                }

                //Network
                else
                {
                    // All 8 networkSensorConfig slots are scanned for a type whose SensorCode
                    // equals Abbrevation, and an empty slot compares as 0. The loop does not stop
                    // at a match, so the last matching slot sets Table and slotID.
                    Boolean verifySensorExistence = false;
                    int slotID = -1;
                    for (int currentTableIndex = 0; currentTableIndex < 8; ++currentTableIndex)
                    {
                        vSensorType = DLHeader.networkSensorConfig[currentTableIndex];
                        SelectedSensorType = 0;
                        if (vSensorType > 0)
                        {
                            SelectedSensorType = SensorCode[vSensorType - 1];
                        }


                        if (SelectedSensorType == Abbrevation)
                        {
                            verifySensorExistence = true;
                            Table = currentTableIndex;
                            slotID = vSensorType;

                        }

                    }
                    // When no slot matches, the status is 0.
                    if (!verifySensorExistence)
                    {
                        loggingStatus = 0;
                    }
                    else
                    {
                        // Bit Table, now the matching slot, of networkSensorLoggingType gives the
                        // logged flag.
                        BitShift = (char)(1 << Table);
                        ////Determine Selected Sensor
                        if ((DLHeader.networkSensorLoggingType & BitShift) != 0)
                        {
                            LogValue = 1;
                        }
                        else
                        {
                            LogValue = 0;

                        }
                        // slotID holds the type code: codes 1 to 11 give 2 when logged, else 1,
                        // and codes 12 to 15 give 4 or 3. For example, type 12 maps to
                        // SensorCode[11] = 0x99; since 12 - 1 = 11 is not below 11, a logged
                        // sensor gets 4, while type 3 for the same 0x99 would give 2.
                        if ((slotID - 1) < 11)
                        {
                            if (LogValue == 1)
                            {
                                loggingStatus = 2;
                            }
                            else
                            {
                                loggingStatus = 1;
                            }
                        }
                        else
                        {
                            if (LogValue == 1)
                            {
                                loggingStatus = 4;
                            }
                            else
                            {
                                loggingStatus = 3;
                            }

                        }
                    }
                }

                //We Set The Value The only time we need the module ID is while adding the Network sensor. 
                //This time no need to store up the module ID.
                SensorElement.Value = (loggingStatus).ToString();
            }
        }
        #endregion
        /// <summary>
        /// To Save the Previous selected tabs of the form
        /// </summary>
        private void SavePrevTabInfo()
        {
            // Records the main tab index, the selected configuration and functional strip tabs,
            // and the Name of the data recorder strip tab.
            iOldMainTabIndex = tcSetupDetails.SelectedIndex;
            tstripOldConfigTabSelected = tsConfiguration.SelectedTab;
            tstripOldFuncTabSelected = tsFunctional.SelectedTab;
            tstripOldDataRecTabSelected = tsDataRecorder.SelectedTab.Name;

            // The strip tab name picks the tcDataRecorder page: Events gives page 0, any of the
            // three sensor buttons page 1, and Intervals page 2. Any other name leaves
            // tpageDataRec at its previous value.
            if (tstripOldDataRecTabSelected == tsbEvents.Name)
                tpageDataRec = tcDataRecorder.TabPages[0].Name;
            else if (tstripOldDataRecTabSelected == tsbIntervals.Name)
                tpageDataRec = tcDataRecorder.TabPages[2].Name;
            else if (tstripOldDataRecTabSelected == tsbSensors.Name || tstripOldDataRecTabSelected == "tsbRecSensors" || tstripOldDataRecTabSelected == "tsbContSensors")
                tpageDataRec = tcDataRecorder.TabPages[1].Name;
        }
        /// <summary>
        /// To load the Tabs of Truck Temp Lite
        /// </summary>
        private void LoadTabsforTTLite()
        {
            // Buttons are stored under their Name. This method and LoadTabStringButtonsToDic both
            // add tsbResetMaintenanceHourMeters and tsbFunctionalOtherSettings, so if
            // tabStringButtons rejects repeated keys, only one of the two can fill it.
            tabStringButtons.Add(tsbSetPointAndRangeLock.Name, tsbSetPointAndRangeLock);
            tabStringButtons.Add(tsbMeters.Name, tsbMeters);
            tabStringButtons.Add(tsbEconomySettings.Name, tsbEconomySettings);
            tabStringButtons.Add(tsbTemperatureControlSettings.Name, tsbTemperatureControlSettings);
            tabStringButtons.Add(tsbStartStopSettingsFunctional.Name, tsbStartStopSettingsFunctional);
            tabStringButtons.Add(tsbOverrides.Name, tsbOverrides);
            tabStringButtons.Add(tsbViewingPreferences.Name, tsbViewingPreferences);
            // The reset-meters button is added only in actual setup mode.
            if (this.SetupModes == EnumSetupModes.actual)
                tabStringButtons.Add(tsbResetMaintenanceHourMeters.Name, tsbResetMaintenanceHourMeters);
            tabStringButtons.Add(tsbFunctionalOtherSettings.Name, tsbFunctionalOtherSettings);
            // The display-all button is hidden, and Meters starts selected.
            tsbDisplayAllParameters.Visible = false;
            tsbMeters.IsSelected = true;
        }
        /// <summary>
        /// To Load Tab buttons to Dictionary
        /// </summary>
        private void LoadTabStringButtonsToDic()
        {
            // This follows the same pattern as LoadTabsforTTLite but with engine, rail, remote
            // sensor, AC power and capacity buttons. It neither hides tsbDisplayAllParameters nor
            // changes the selection.
            tabStringButtons.Add(tsbEngineSettings.Name, tsbEngineSettings);
            tabStringButtons.Add(tsbOtherSettings.Name, tsbOtherSettings);
            tabStringButtons.Add(tsbRailSettings.Name, tsbRailSettings);
            tabStringButtons.Add(tsbRemoteSensorsAndSwitches.Name, tsbRemoteSensorsAndSwitches);
            tabStringButtons.Add(tsbACPowerSettings.Name, tsbACPowerSettings);
            tabStringButtons.Add(tsbCapacitySettings.Name, tsbCapacitySettings);
            if (this.SetupModes == EnumSetupModes.actual)
                tabStringButtons.Add(tsbResetMaintenanceHourMeters.Name, tsbResetMaintenanceHourMeters);
            tabStringButtons.Add(tsbFunctionalOtherSettings.Name, tsbFunctionalOtherSettings);
        }
        #region DataLink

        /// <summary>
        /// Updation of Datalink Sensors while saving
        /// </summary>
        private void SendDLSensorSections()
        {
            //Sensor elements from controller get loaded into the Dictionary  
            Dictionary<string, ISectionElement> sensorSectionElement = new Dictionary<string, ISectionElement>(); ;
            // The current sensor section is indexed by Name so data-record elements can be paired
            // with their settings. When m_SensorsSection is null nothing is paired, and the header
            // is sent with zeroed sensor config and logging bits.
            if (m_SensorsSection != null)
            {
                foreach (ISectionElement element in m_SensorsSection.GetSectionElements())
                {
                    sensorSectionElement.Add(element.Name, element);
                }
            }
            // The header last read from the DataLink is the base. Both sensor config arrays and
            // both logging-type masks are rebuilt from zero, so only what is paired below is sent.
            DL_DATACORDER_HEADER tempDataLinkSensor = DLHeader;
            int plc = 0;
            tempDataLinkSensor.networkSensorConfig = new byte[8];
            tempDataLinkSensor.localSensorConfig = new byte[8];
            tempDataLinkSensor.localSensorLoggingType = 0;
            tempDataLinkSensor.networkSensorLoggingType = 0;

            plc = 0;
            // The expression ++plc - 1 writes indices 0 through 7.
            for (; plc < 8; )
                tempDataLinkSensor.networkSensorConfig[++plc - 1] = 0;
            plc = 0;
            for (; plc < 8; )
                tempDataLinkSensor.localSensorConfig[++plc - 1] = 0;
            plc = 0;

            //Map with datarecord section 
            if (m_DataRecSection != null)
            {
                ISectionElement[] settings = m_DataRecSection.GetSectionElements();
                if (settings != null)
                {
                    //To get the selected sensors from the sensor setting
                    foreach (ISectionElement drElement in settings)
                    {
                        ISectionElement senElement;
                        // SetLoggingStatus and SetNetworkLoggingStatus fill the header from each
                        // paired element. plc is threaded through, each call receiving the value
                        // returned by the previous one.
                        if (sensorSectionElement.TryGetValue(drElement.Name.ToString(), out senElement))
                        {
                            SetLoggingStatus(drElement, senElement, ref tempDataLinkSensor);
                            plc = SetNetworkLoggingStatus(drElement, senElement, ref tempDataLinkSensor, plc);
                        }
                    }
                }
            }

            // Event bits are packed in from the cached Events section, and qualCommConfig is
            // cleared.
            SetEventsStatus(iSections[SectionName.Events] as Section, ref tempDataLinkSensor);
            tempDataLinkSensor.qualCommConfig = Convert.ToByte(0);

            //To Update the interval based on the selection
            ISection IntervalEle = (iSections[SectionName.Intervals] as ISection);
            if (IntervalEle != null)
            {
                // This is the reverse of the interval loader: index 0 to 4 gives 2, 15, 30, 60 or
                // 120, and any other index gives 15. Each element overwrites logInterval, so the
                // last one wins. Convert.ToInt32 throws on a non-numeric Value.
                foreach (ISectionElement setting in IntervalEle.GetSectionElements())
                {
                    int readval = Convert.ToInt32(setting.Value);
                    int conversion = 15;
                    switch (readval)
                    {
                        case 0:
                            conversion = 2;
                            break;
                        case 1:
                            conversion = 15;
                            break;
                        case 2:
                            conversion = 30;
                            break;
                        case 3:
                            conversion = 60;
                            break;
                        case 4:
                            conversion = 120;
                            break;
                        default:
                            conversion = 15;
                            break;
                    }
                    tempDataLinkSensor.logInterval = Convert.ToByte(conversion);
                }
            }
            // The 30-byte header goes back to table 5, block 2, offset 0, the block
            // GetHeaderAndSensorInfo reads. A failed write only shows a message box; nothing is
            // retried or restored.
            CMessage message = new CMessage();
            message.table = 5;
            message.block = 2;
            message.offset = 0;
            message.messageLength = 30;
            //Writing to the Controller
            if (StandardMessageType.DLWriteSensor(message, (byte[])Members.Unpack(tempDataLinkSensor)) == false)
            {
                //display  message
                MessageBox.Show(MessageResource.ValidationForDataRecorderSettings);
            }
        }
        /// <summary>
        /// To Check mapping between sensor and data recorder and update.
        /// </summary>
        /// <param name="Events"></param>
        /// <param name="DLSendHeader"></param>
        private void SetEventsStatus(Section Events, ref DL_DATACORDER_HEADER DLSendHeader)
        {
            int[] bitMask = new int[] { 0x00, 0x01, 0x03, 0x07, 0x0F, 0x1F, 0x3F, 0x7F, 0xFF };
            byte[] avlConfig = new byte[30];
            byte value, hdrValue = 0;

            // Only the first 30 bytes of the unpacked header are edited.
            byte[] DLSendStream = (byte[])Members.Unpack(DLSendHeader);
            Array.Copy(DLSendStream, avlConfig, 30);
            // Bytes 0x18, 0x19, 0x1A and 29 are cleared before the event bits are OR-ed in. Event
            // fields at any other offset are OR-ed onto the header's existing bits, so a 0 there
            // cannot clear a bit already set.
            avlConfig[0x18] = 0;
            avlConfig[0x19] = 0;
            avlConfig[0x1A] = 0;
            avlConfig[29] = 0;

            //To check the selected the events and Send as Byte array
            foreach (ISectionElement setting in Events.GetSectionElements())
            {
                // Byte.Parse throws on text outside 0 to 255. The value is shifted to BitOffset
                // and cut to a byte, so 3 at BitOffset 2 gives 0x0C, which is OR-ed into
                // avlConfig[ByteOffset]. Bits pushed past bit 7 are lost, and ByteOffset must be
                // below 30.
                value = Byte.Parse(setting.Value);
                value = (byte)(value << setting.BitOffset);
                hdrValue = avlConfig[setting.ByteOffset];
                hdrValue |= value; ;
                avlConfig[setting.ByteOffset] = hdrValue;
            }
            // The 30 edited bytes are copied back over the stream, and any bytes beyond 30 keep
            // their unpacked values. The stream is then repacked into DLSendHeader through the ref
            // parameter.
            for (int plc = 0; plc < 30; plc++)
            {
                DLSendStream[plc] = avlConfig[plc];
            }
            DLSendHeader = (DL_DATACORDER_HEADER)Members.Pack(DLSendStream, DLSendHeader.GetType());
        }
        #endregion


    }
}
