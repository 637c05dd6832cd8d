/*
 * Loads a model's default or file settings into the setup form, scans the loaded intelisets for
 * values outside their ranges, and writes the edited settings to an offline storage device.
 * LoadSettings sets hasSettingsFileLoaded to true while it reads a whole settings file and moves
 * the model family and model combo boxes to that file's model, then sets it back to false.
 * IntellisetsLoad reads that flag to choose between reloading the model's defaults and keeping the
 * loaded file. It then runs ProcessOutOfRangeIntellisetValues before filling the grids, and shows
 * the collected report in a dialog. btnWritetoDev_Click validates the grid, copies it back and
 * hands the result to a PCMCIA or USB writer.
 */
using System;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;
using Renritia.DataLink;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.ControlLibrary;
using Renritia.Document;
using System.Collections.Generic;
using System.Collections;
using Utilities = Renritia.Common.Utilities;
using PropertyHandlers = Renritia.Common.PropertyHandlers;
using MessageResource = Renritia.Common.Resources.MessageResource;
using ControlResource = Renritia.Common.Resources.ControlResource;
using System.IO;
using System.Linq;
using Renritia.UI.Dialog;

namespace Renritia.UI
{
    public partial class DataMicroprocessorSetup : BaseForm
    {
        /// <summary>
        /// To find out whether an Intelliset has got any out of range values
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, Dictionary<string, string>> ProcessOutOfRangeIntellisetValues()
        {
            // Builds a report keyed by intelliset name, where each inner dictionary maps an
            // element's display text to a pipe-separated string of value, range and default with
            // units. Elements whose Enumeration is null are checked as numbers, while elements
            // with an Enumeration are only looked at for SSParameters. Any exception lands in the
            // empty catch and ends the scan. The dictionary is then returned holding only the
            // intelisets that were completed and added before the failure.
            Dictionary<string, Dictionary<string, string>> outOfRangeIntellisetValues = null;

            Dictionary<string, string> modifiedValues = null;
            string intellisetName = "";
            // These live outside both loops. loadedIntelliset keeps an SSParameters value from one
            // section, and even from one intelliset, for every element read after it until another
            // SSParameters element replaces it.
            string loadedIntelliset = "";

            try
            {
                outOfRangeIntellisetValues = new Dictionary<string, Dictionary<string, string>>();
                Dictionary<string, Hashtable> intelliSetCollection;

                // Each entry pairs an intelliset name with a Hashtable of its sections. A null or
                // empty collection skips the scan and an empty report is returned.
                intelliSetCollection = SettingsManager.Setup.GetCurrentIntelisets();

                if (intelliSetCollection != null && intelliSetCollection.Count > 0)
                {
                    foreach (KeyValuePair<string, Hashtable> kvpair in intelliSetCollection)
                    {
                        // Copying the Hashtable into a SortedDictionary makes the sections run in
                        // key order instead of hash order. That fixes the order in which an
                        // SSParameters value is met relative to the elements it renames further
                        // down.
                        SortedDictionary<string, object> sortedList = new SortedDictionary<string, object>();

                        foreach (DictionaryEntry dictionaryEntry in kvpair.Value)
                        {
                            sortedList.Add(dictionaryEntry.Key.ToString(), dictionaryEntry.Value);
                        }

                        // The SortedDictionary enumerator is used through IDictionaryEnumerator so
                        // that e.Value yields each section directly. The cast of that value to
                        // ISection throws for a stored value of any other type, and that ends the
                        // scan.
                        IDictionaryEnumerator e = (IDictionaryEnumerator)sortedList.GetEnumerator();

                        // The name is set before the elements are read, so the report entry added
                        // after the loop uses this intelliset's key.
                        intellisetName = kvpair.Key;

                        // A fresh dictionary is made per intelliset and added to the report after
                        // the loop only when it holds at least one entry.
                        modifiedValues = new Dictionary<string, string>();
                        while (e.MoveNext())
                        {
                            ISection section = null;

                            section = (ISection)e.Value;


                            if (section != null)
                            {
                                // Custom message sections are skipped, so only sections of
                                // parameter elements are range-checked.
                                if (section.Name != "CustomMessages")
                                {
                                    ISectionElement[] sectionElements = section.GetSectionElements();

                                    if (sectionElements != null)
                                    {
                                        if (section.Name != "CustomMessages")
                                        {
                                            for (int i = 0; i < sectionElements.Length; i++)
                                             {
                                                 ISectionElement sectionelement = sectionElements[i];

                                                // Elements with an Enumeration get no numeric range
                                                // check. They go to the else branch, which only
                                                // records SSParameters.
                                                if (sectionelement.Enumeration == null)
                                                {
                                                    double actualvalue = 0;
                                                    double minimumValue = 0;
                                                    double maximumValue = 0;
                                                    double defaultValue = 0;
                                                    string Valuestring = string.Empty;
                                                    string minString = string.Empty;
                                                    string maxString = string.Empty;
                                                    string defaultString=string.Empty;
                                                    // minutesPerUnit stays 0 except for the reset
                                                    // interval elements whose Value is held in minutes.
                                                    // When it is non-zero, the clamp below multiplies
                                                    // the limit back into minutes before writing it.
                                                    double minutesPerUnit = 0;

                                                    // An element with a null Value is not checked and is
                                                    // never reported.
                                                    if (sectionelement.Value != null)
                                                    {
                                                        // For the range protect temperatures,
                                                        // ConvertRangeProtectTemperature converts the value
                                                        // and default in either display unit. Only in
                                                        // Fahrenheit are the limits converted too and the
                                                        // Unit set to °F. If the display unit is neither,
                                                        // all four numbers stay 0. The value then equals the
                                                        // default, so the element is never reported.
                                                        if ((sectionelement.Name == "RangeProtectMinTemp") | (sectionelement.Name == "RangeProtectMaxTemp"))
                                                        {
                                                            if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.CELSIUS)
                                                            {
                                                                ConvertRangeProtectTemperature(sectionelement.Value, ref Valuestring);
                                                                ConvertRangeProtectTemperature(sectionelement.DefaultValue, ref defaultString);

                                                                minString = sectionelement.MinValue;
                                                                maxString = sectionelement.MaxValue;
                                                                // TryParse leaves 0 in any number whose string does
                                                                // not parse, so a failed conversion reads as 0 in
                                                                // the compare below.
                                                                double.TryParse(Valuestring, out actualvalue);
                                                                double.TryParse(minString, out minimumValue);
                                                                double.TryParse(maxString, out maximumValue);
                                                                double.TryParse(defaultString, out defaultValue);
                                                            }
                                                            else if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
                                                            {
                                                                // This Unit change stays on the element, so the
                                                                // report and later readers of the element see °F.
                                                                sectionelement.Unit = "°F";
                                                                ConvertRangeProtectTemperature(sectionelement.Value, ref Valuestring);
                                                                ConvertRangeProtectTemperature(sectionelement.DefaultValue, ref defaultString);
                                                                ConvertRangeProtectMinMaxTemp(sectionelement.MinValue, ref minString);
                                                                ConvertRangeProtectMinMaxTemp(sectionelement.MaxValue, ref maxString);

                                                                double.TryParse(Valuestring, out actualvalue);
                                                                double.TryParse(minString, out minimumValue);
                                                                double.TryParse(maxString, out maximumValue);
                                                                double.TryParse(defaultString, out defaultValue);
                                                            }
                                                        }
                                                        else if ((sectionelement.Name == "DieselResetValue")
                                                            || (sectionelement.Name == "StandbyResetValue")
                                                                || (sectionelement.Name == "SwitchOnResetValue")
                                                                    || (sectionelement.Name == "PM1ResetInterval")
                                                                        || (sectionelement.Name == "PM2ResetInterval")
                                                                            || (sectionelement.Name == "PM3ResetInterval")
                                                                                || (sectionelement.Name == "PM4ResetInterval")
                                                                                    || (sectionelement.Name == "PM5ResetInterval"))
                                                        {
                                                            // The reset intervals hold minutes in Value but give
                                                            // their limits and default in the unit named by
                                                            // Unit, so Value is divided before the compare.
                                                            // Example: Value "900" with Unit "Hours" gives 900 /
                                                            // 60 = 15 and minutesPerUnit 60, and "2880" with
                                                            // Unit "Days" gives 2. double.Parse throws on text
                                                            // it cannot read, which ends the whole scan. A Unit
                                                            // other than Hours or Days leaves convertedValue and
                                                            // minutesPerUnit at 0.
                                                            double value = double.Parse(sectionelement.Value.ToString());
                                                            double convertedValue = 0;
                                                            if (sectionelement.Unit == "Hours")
                                                            {
                                                                convertedValue = value / 60;
                                                                minutesPerUnit = 60;
                                                            }
                                                            else if (sectionelement.Unit == "Days")
                                                            {
                                                                convertedValue = value / 1440;
                                                                minutesPerUnit = 1440;
                                                            }

                                                            actualvalue = convertedValue;
                                                            double.TryParse(sectionelement.MinValue.ToString(), out minimumValue);
                                                            double.TryParse(sectionelement.MaxValue.ToString(), out maximumValue);
                                                            double.TryParse(sectionelement.DefaultValue.ToString(), out defaultValue);

                                                            // Valuestring carries the converted figure, so the
                                                            // report shows it in the element's own unit and not
                                                            // in minutes.
                                                            Valuestring = convertedValue.ToString();
                                                            minString = sectionelement.MinValue.ToString();
                                                            maxString = sectionelement.MaxValue.ToString();
                                                            defaultString = sectionelement.DefaultValue.ToString();
                                                        }
                                                        else
                                                        {
                                                            // All other elements compare Value directly with
                                                            // their limits and default. Each is parsed with
                                                            // TryParse, so unreadable text counts as 0.
                                                            double.TryParse(sectionelement.Value.ToString(), out actualvalue);

                                                            double.TryParse(sectionelement.MinValue.ToString(), out minimumValue);
                                                            double.TryParse(sectionelement.MaxValue.ToString(), out maximumValue);
                                                            double.TryParse(sectionelement.DefaultValue.ToString(), out defaultValue);

                                                            Valuestring = sectionelement.Value;
                                                            minString = sectionelement.MinValue.ToString();
                                                            maxString = sectionelement.MaxValue.ToString();
                                                            defaultString = sectionelement.DefaultValue.ToString();
                                                        }
                                                        // Values are rounded to one decimal before the
                                                        // compare. The one exception is the element whose
                                                        // Name and Abbrevation both match these strings,
                                                        // which is compared unrounded. Example: 30.04
                                                        // becomes 30.0 and passes a maximum of 30.
                                                        if (!(sectionelement.Name == "WarmProduceMinTemp"
                                                                    && sectionelement.Abbrevation == "302"))
                                                        {
                                                            actualvalue = System.Math.Round(actualvalue, 1);
                                                        }
                                                        // A value is reported only when it differs from the
                                                        // default and falls outside the inclusive range, so
                                                        // a default lying outside the range is still
                                                        // accepted. Example: with min -30, max 30 and
                                                        // default 35, a value of 35 passes, 31 is reported
                                                        // and 30 passes.
                                                        if (actualvalue != defaultValue && (actualvalue < minimumValue || actualvalue > maximumValue))
                                                        {
                                                            if (sectionelement.Name == "FreshProtectCont")
                                                            {
                                                                // A FreshProtectCont value of exactly -12.1 counts
                                                                // as accepted even outside its range, and continue then
                                                                // skips only this element, so the remaining elements
                                                                // of this section are still checked.
                                                                if (actualvalue == System.Math.Round(-12.1, 1))
                                                                    continue;
                                                            }
                                                            else if (sectionelement.Name == "CPCActivationTemp")
                                                            {
                                                                // A CPCActivationTemp value of exactly -31 is
                                                                // accepted the same way, and continue also skips
                                                                // only this element.
                                                                if (actualvalue == System.Math.Round(-31d, 1))
                                                                    continue;
                                                            }

                                                            // The clamp writes the MinValue or MaxValue back into
                                                            // the element, in minutes for reset intervals, but the report below
                                                            // keeps the value as read, so the dialog shows what
                                                            // the file held and not the corrected figure.
                                                            if (actualvalue < minimumValue)
                                                            {
                                                                // With minutesPerUnit set, the limit is multiplied
                                                                // back into minutes. For example, a minimum of 1
                                                                // with Unit "Days" writes "1440". Otherwise the
                                                                // MinValue string is copied unchanged.
                                                                sectionelement.Value = minutesPerUnit > 0 ? (minimumValue * minutesPerUnit).ToString() : sectionelement.MinValue;

                                                            }
                                                            if (actualvalue > maximumValue)
                                                            {
                                                                // Example: 15 Hours against a maximum of 10 writes
                                                                // 10 * 60 = "600". If a minimum lay above the
                                                                // maximum, both checks would fire and the maximum,
                                                                // written last, would stay.
                                                                sectionelement.Value = minutesPerUnit > 0 ? (maximumValue * minutesPerUnit).ToString() : sectionelement.MaxValue;
                                                            }



                                                            // For a Fahrenheit display the report strings are
                                                            // converted and re-parsed after the clamp. The clamp
                                                            // above therefore works on the stored figures, and
                                                            // only the reported numbers change unit.
                                                            if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
                                                            {
                                                                if (sectionelement.Name == "CompressorRestartOffset")
                                                                {
                                                                    // CompressorRestartOffset converts all four strings
                                                                    // through PropertyHandlers and not through
                                                                    // ConvertTemperature. Each string goes through the
                                                                    // same element, so value, limits and default stay in
                                                                    // one unit.
                                                                    PropertyHandlers handlers = new PropertyHandlers();
                                                                    handlers.ConvertCompRestartOffset((Renritia.Common.SectionElement)sectionelement, ref Valuestring);
                                                                    handlers.ConvertCompRestartOffset((Renritia.Common.SectionElement)sectionelement, ref minString);
                                                                    handlers.ConvertCompRestartOffset((Renritia.Common.SectionElement)sectionelement, ref maxString);
                                                                    handlers.ConvertCompRestartOffset((Renritia.Common.SectionElement)sectionelement, ref defaultString);
                                                                }
                                                                else if (((sectionelement.Unit != null) && sectionelement.Unit == "°C") || (((sectionelement.Name == "SetPoint")
                                                                    || (sectionelement.Name == "Compartment2SetPoint")
                                                                        || (sectionelement.Name == "Compartment3SetPoint")
                                                                            || (sectionelement.Name == "Range1MinimumTemp")
                                                                                || (sectionelement.Name == "Range1MaximumTemp")
                                                                                    || (sectionelement.Name == "Range2MinimumTemp")
                                                                                        || (sectionelement.Name == "Range2MaximumTemp")
                                                                                            || (sectionelement.Name == "EngTempForSSRestart")
                                                                                                || (sectionelement.Name == "MinSetpoint")
                                                                                                    || (sectionelement.Name == "MaxSetpoint")
                                                                                                         || (sectionelement.Name == "C2MinSetpoint")
                                                                                                             || (sectionelement.Name == "C2MaxSetpoint")
                                                                                                                  || (sectionelement.Name == "C3MinSetpoint")
                                                                                                                       || (sectionelement.Name == "C3MaxSetpoint")
                                                                                                                           || (sectionelement.Name == "SupplyAirLimitS/S")
                                                                                                                               || (sectionelement.Name == "SupplyAirLimitCont")
                                                                                                                                   || (sectionelement.Name == "C2SupplyAirLimitS/S")
                                                                                                                                       || (sectionelement.Name == "C2SupplyAirLimitCont")
                                                                                                                                           || (sectionelement.Name == "PerishRestartTemp")
                                                                                                                                               || (sectionelement.Name == "PerishOverrideTemp")
                                                                                                                                                   || (sectionelement.Name == "FrozenRestartTemp")
                                                                                                                                                       || (sectionelement.Name == "FrozenOverrideTemp")
                                                                                                                                                           || (sectionelement.Name == "FrozenShutdownOffset"))
                                                                                                                                                               && sectionelement.Unit == "°F"))
                                                                    {
                                                                        // This branch is reached for any element whose Unit
                                                                        // is °C, or for a named temperature element that
                                                                        // already carries °F. The elements listed here pass
                                                                        // true as the last argument of ConvertTemperature
                                                                        // and all others pass false. One element uses the
                                                                        // same flag for all four of its strings, so they
                                                                        // stay comparable.
                                                                        if (sectionelement.Name == "SupplyAirLimitS/S"
                                                                                    || sectionelement.Name == "SupplyAirLimitCont"
                                                                                        || sectionelement.Name == "C2SupplyAirLimitS/S"
                                                                                            || sectionelement.Name == "C2SupplyAirLimitCont"
                                                                                                || sectionelement.Name == "PerishRestartTemp"
                                                                                                    || sectionelement.Name == "PerishOverrideTemp"
                                                                                                        || sectionelement.Name == "FrozenRestartTemp"
                                                                                                            || sectionelement.Name == "FrozenOverrideTemp"
                                                                                                                || sectionelement.Name == "FrozenShutdownOffset"
                                                                                                                     || sectionelement.Name == "FreshProtectCont"
                                                                                                                            || sectionelement.Name == "FreshProtectStartStop"
                                                                                                                                || sectionelement.Name == "C2FreshProtectCont"
                                                                                                                                     || sectionelement.Name == "C2FreshProtectStartStop"
                                                                                       )
                                                                        {
                                                                            ConvertTemperature(sectionelement, ref Valuestring, true);
                                                                            ConvertTemperature(sectionelement, ref minString, true);
                                                                            ConvertTemperature(sectionelement, ref maxString, true);
                                                                            ConvertTemperature(sectionelement, ref defaultString, true);
                                                                        }
                                                                        else
                                                                        {
                                                                            ConvertTemperature(sectionelement, ref Valuestring, false);
                                                                            ConvertTemperature(sectionelement, ref minString, false);
                                                                            ConvertTemperature(sectionelement, ref maxString, false);
                                                                            ConvertTemperature(sectionelement, ref defaultString, false);
                                                                        }
                                                                    }
                                                                    // The four numbers are re-read from the converted
                                                                    // strings for the report. An element matching
                                                                    // neither branch above is re-read unchanged. Any
                                                                    // string that fails to parse turns into 0 here.
                                                                    double.TryParse(Valuestring, out actualvalue);
                                                                    double.TryParse(minString, out minimumValue);
                                                                    double.TryParse(maxString, out maximumValue);
                                                                    double.TryParse(defaultString, out defaultValue);

                                                                    // The element's Unit is set to match the display
                                                                    // unit. The change stays on the element, so later
                                                                    // readers of it see that unit and not the stored
                                                                    // one.
                                                                    if (sectionelement.Unit == "°F" || sectionelement.Unit == "°C")
                                                                    {
                                                                        if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
                                                                            sectionelement.Unit = "°F";
                                                                        else
                                                                            sectionelement.Unit = "°C";
                                                                    }
                                                            }

                                                            // The report is keyed by the element's display Text.
                                                            // Two reported elements of one intelliset with the
                                                            // same Text make Add throw, which ends the scan.
                                                            string attributeName = sectionelement.Text;

                                                            // When the last SSParameters value met is "1", the
                                                            // Frozen timing and temperature elements are left
                                                            // out of the report, although the clamp above has
                                                            // already changed them. The Perish elements are then
                                                            // reported under generic names.
                                                            if (loadedIntelliset == "1")
                                                            {
                                                                if ((sectionelement.Name == "FrozenRestartTemp")
                                                                                        || (sectionelement.Name == "FrozenOverrideTemp")
                                                                                        || (sectionelement.Name == "FrozenMinRunTime")
                                                                                        || (sectionelement.Name == "FrozenMinOffTime")
                                                                                        || (sectionelement.Name == "FrozenMaxOffTime"))
                                                                    continue;
                                                                if (sectionelement.Name == "PerishMinRunTime")
                                                                    attributeName = "Min Run Time";
                                                                else if (sectionelement.Name == "PerishMinOffTime")
                                                                    attributeName = "Min Off Time";
                                                                else if (sectionelement.Name == "PerishMaxOffTime")
                                                                    attributeName = "Max Off Time";
                                                                else if (sectionelement.Name == "PerishRestartTemp")
                                                                    attributeName = "Restart Temp";
                                                                else if (sectionelement.Name == "PerishOverrideTemp")
                                                                    attributeName = "Override Temp";
                                                            }
                                                            // Builds "value unit|min - max unit|default unit"
                                                            // from the numbers after rounding and any
                                                            // conversion. Example: 15, 1, 10, 2 and "Hours" give
                                                            // "15 Hours|1 - 10 Hours|2 Hours".
                                                            string parsedString = string.Format("{0} {4}|{1} - {2} {4}|{3} {4}", actualvalue, minimumValue, maximumValue, defaultValue,sectionelement.Unit);

                                                            modifiedValues.Add(attributeName, parsedString);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // An SSParameters value sets the mode that the
                                                    // naming rules above apply to every element read
                                                    // after it, including elements in later sections and
                                                    // intelisets.
                                                    if (sectionelement.Name == "SSParameters")
                                                        loadedIntelliset = sectionelement.Value;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Intelisets with nothing reported are left out, so an empty report means
                        // no element was reported in any intelliset.
                        if (modifiedValues != null && modifiedValues.Count > 0)
                        {
                            outOfRangeIntellisetValues.Add(intellisetName, modifiedValues);
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
            // This return is also reached after the empty catch. The caller tests Count > 0 before
            // showing a dialog.
            return outOfRangeIntellisetValues;

        }

        /// <summary>
        /// Load data in Microprocessor System and Setup data form.
        /// </summary>
        private void IntellisetsLoad()
        {

            // Lets pending window messages run first. The edit flags are reset because the grid
            // content is about to be replaced, so earlier edits no longer apply.
            Application.DoEvents();
            IsDataGridEdited = false;

            if (SetupModes == EnumSetupModes.USB && IsIntellisetGridEdited)
                IsIntellisetGridEdited = false;

            // Clearing the grid and both mappers drops the links between grid cells and section
            // elements that were built for the previous content.
            ClearDataGrid();
            uiContext.ClearElementMapper();
            uiContext.ClearControlMapper();

            // hasSettingsFileLoaded is true only while LoadSettings is applying a settings file.
            // Otherwise the current sections are dropped, the file name is emptied and the model's
            // defaults are loaded in their place.
            if (!hasSettingsFileLoaded)
            {
                if (iSections != null)
                {
                    iSections.Clear();
                }
                SettingsManager.FileName = string.Empty;
                string modelnumber = cbModelNumber.SelectedItem.ToString();

                // The selected display name is mapped through EngFileDevModelsNew when it has an
                // entry there. The two generic "Configs" entries are then rewritten to the
                // Standard names, overriding the mapping. For example, "32 Configs" becomes
                // "Standard 32".
                if (Members.EngFileDevModelsNew.ContainsKey(modelnumber))
                {
                    SettingsManager.ModelNumber = Members.EngFileDevModelsNew[modelnumber];
                }
                else
                {
                    SettingsManager.ModelNumber = cbModelNumber.SelectedItem.ToString();
                }
                if (cbModelNumber.SelectedItem.ToString() == "16 Configs")
                {
                    SettingsManager.ModelNumber = "Standard 16";
                }
                if (cbModelNumber.SelectedItem.ToString() == "32 Configs")
                {
                    SettingsManager.ModelNumber = "Standard 32";
                }
                if (cbModelNumber.SelectedItem.ToString() == "16 Configs" ||
                    cbModelNumber.SelectedItem.ToString() == "32 Configs")
                {
                    SettingsManager.Setup.LoadDefaultData(SettingsManager.ModelNumber);
                }

                else
                {
                    SettingsManager.Setup.LoadDefaultData(SettingsManager.ModelNumber);
                }

                // tmpSettings is cleared, so on its next run LoadSettings finds no earlier
                // settings to fall back to.
                tmpSettings = null;
            }
            // The standard intelliset becomes the loaded one, and iSections holds its sections for
            // the loads below.
            intellisetLoaded = SettingsManager.Setup.GetStandardIntelliset();
            iSections = SettingsManager.Setup.GetIntellisetByName(intellisetLoaded);

            // The range scan runs only when a file was browsed to or is being edited from a PC
            // card, and never in dev file manager mode. The field is not reset when the scan is
            // skipped. The dialog check below then sees the last report assigned to it.
            if (setupMode != EnumSetupModes.DevFileManager)
            {
                if (isBrowseClicked || Utilities.glblnEditFromPCCard)
                {
                    outOfRangeIntellisetValues = ProcessOutOfRangeIntellisetValues();
                }
            }

            // The microprocessor info, section values and grid are loaded only after the scan has
            // written its clamped values.
            LoadMicroprocessorInfo();
            LoadSectionValues();

            LoadDataGrid();

            // With a file name set, the label names the file. A previous configuration shows the
            // stored loaded name, and a card configuration shows the file part of the full path.
            if (!string.IsNullOrEmpty(SettingsManager.FileName))
            {
                if (rbPreviousConfiguration.Checked)
                {
                    lblCurrentFile.Text = string.Format("{0}: {1}", ControlResource.CurrentFile, lvstrLoadedFileName);
                    txtSettingsFileName.Text = SettingsManager.FileName;

                }
                if (rbCardConfiguration.Checked)
                {

                    lblCurrentFile.Text = string.Format("{0}: {1}", ControlResource.CurrentFile, GetFileNameFromPath(SettingsManager.FileName));
                    txtSettingsFileName.Text = SettingsManager.FileName;

                }
            }
            // Without an active controller the default option stays available. With no file, the
            // label reads the model name plus "_Defaults", and that text is also kept as the
            // default label. With a controller, the current configuration option is shown checked
            // but disabled, and the label is emptied.
            if (isActiveControllerAvailable == false)
            {
                rbDefaultConfiguration.Enabled = true;
                if (string.IsNullOrEmpty(SettingsManager.FileName))
                {
                    lblCurrentFile.Text = string.Format("{0}: {1}{2}", ControlResource.CurrentFile, cbModelNumber.SelectedItem, "_Defaults");
                    
                    lvstrLoadedFileName = "";
                    lvstrDefaultFileName = lblCurrentFile.Text;
                }
            }
            else
            {
                rbCurrentConfiguration.Visible = true;
                rbCurrentConfiguration.Enabled = false;
                rbCurrentConfiguration.Checked = true;
                if (rbCurrentConfiguration.Checked)
                {
                    lblCurrentFile.Text = string.Empty;
                }

            }

            // In USB and dev file manager modes, the intelliset window is created and filled from
            // SettingsManager only when the form is hosted in a parent.
            if (SetupModes == EnumSetupModes.USB || SetupModes == EnumSetupModes.DevFileManager)
            {
                if (this.Parent != null)
                {
                    intelliset = LoadIntellisetWindow();
                    intelliset.LoadIntelliset(SettingsManager);
                }
            }
            else
            {
                // Delete all the intelliset loaded into User Interface
                ArrayList arrayList = SettingsManager.Setup.GetIntellisetNames();
                // Deletion starts at index 1, so the first name in the list is kept. The names
                // come from SettingsManager.Setup, while the deletion goes through
                // settingsAdapter.Setup.
                if (arrayList.Count > 1)
                {
                    for (int i = 1; i < arrayList.Count; i++)
                    {
                        this.settingsAdapter.Setup.DeleteIntelliset((string)arrayList[i]);
                    }
                }
            }
            // The buttons are updated for the new content. The status then names the loaded
            // intelliset, or reads "Ready" on an Ethernet connection.
            EnableDisableButtonSetting();
            if (Members.ConnectionType == ConnectionType.Ethernet)
            {
                ShowStatusMessage("Ready");
            }
            else
            {
                ShowStatusMessage(intellisetLoaded + " Loaded");
            }
            // Both branches remove the printer tab, so it is gone after every load whatever the
            // connection.
            if (Members.ConnectionType == ConnectionType.Ethernet && setupMode == EnumSetupModes.Ethernet)
            {
                this.tcSetupDetails.TabPages.Remove(this.tpPrinter);
            }
            else
            {
                this.tcSetupDetails.TabPages.Remove(this.tpPrinter);
            }

            // The report dialog opens modally after the grids are filled and the status is set. It
            // is not shown in dev file manager mode.
            if (outOfRangeIntellisetValues != null && outOfRangeIntellisetValues.Count > 0 && setupMode != EnumSetupModes.DevFileManager)
            {
                DotSetConversionInfo varDotsetInfo = new DotSetConversionInfo(outOfRangeIntellisetValues, DotSetConversionInfo.LaunchMode.OutOfRangeValueMode);
                varDotsetInfo.ShowDialog();
            }

            // Dev file manager mode makes the form view-only. Model selection, the default option,
            // the file name box and every grid are locked, and the previous configuration option
            // is checked.
            if (SetupModes == EnumSetupModes.DevFileManager)
            {
                cbModelFamily.Enabled = false;
                cbModelNumber.Enabled = false;
                rbDefaultConfiguration.Enabled = false;
                rbPreviousConfiguration.Checked = true;
                txtSettingsFileName.ReadOnly = true;
                dgvConfiguration.ReadOnly = true;
                dgvFunctional.ReadOnly = true;
                this.dgvCustomMessages.ReadOnly = true;
                dgvMeters.ReadOnly = true;
                dgvSensors.ReadOnly = true;
                dgvEvents.ReadOnly = true;
                dgvIntervals.ReadOnly = true;
                dgvEventsAndIntervals.ReadOnly = true;
            }
        }

        /// <summary>
        /// Loads the settings currently held by the settings adapter
        /// </summary>
        private  void LoadSettings()
        {
            // Pumps pending messages, then loads the dependency parameters before any settings are
            // examined.
            Application.DoEvents();


            LoadDependencyParametersToCollection();
            // In live Ethernet mode outside demo mode, a missing active controller is recorded on
            // the form and in Utilities and disables Send. Later steps read
            // isActiveControllerAvailable.
            if (setupMode == EnumSetupModes.Ethernet && Utilities.glblnAppInDemoMode == false)
            {
                if (null == ControllerAdapter.ActiveController)
                {
                    isActiveControllerAvailable = false;
                    Utilities.glIsControllerAvailable = isActiveControllerAvailable;
                    btnSend.Enabled = false;
                }
            }


            // The local tmpSettings shadows the field of the same name. The field's old value is
            // kept in tmpPreviousSettings before the field takes SettingsManager.Setup.
            tmpPreviousSettings = this.tmpSettings;
            Settings tmpSettings = SettingsManager.Setup;
            this.tmpSettings = tmpSettings;

            // Settings without a FileBuffer hold no file, so the form empties the file labels and
            // falls back to the previous settings, which also become the adapter's Setup. With no
            // previous settings, or previous ones also without a file, USB mode reloads defaults
            // and the method returns. Otherwise it goes on with the previous settings.
            if (null != tmpSettings && null == tmpSettings.FileBuffer)
            {
                lvstrLoadedFileName = lvstrPreviousLoadedFileName;
                lblCurrentFile.Text = string.Empty;
                txtSettingsFileName.Text = string.Empty;
                DotSetFileName = txtSettingsFileName.Text;
                tmpSettings = tmpPreviousSettings != null ? tmpPreviousSettings : tmpSettings;
                this.tmpSettings = tmpSettings;
                tmpSettingsAdapter.Setup = tmpSettings;
                settingsAdapter = tmpSettingsAdapter;
                if (tmpPreviousSettings == null)
                {
                    if (SetupModes == EnumSetupModes.USB)
                    {
                        IntellisetsLoad();
                    }
                    return;
                }


                if (null == tmpSettings.FileBuffer)
                {
                    if (SetupModes == EnumSetupModes.USB)
                    {
                        IntellisetsLoad();
                    }
                    return;
                }

            }

            if (null != tmpSettings)
            {
                // The whole file is read before the flag is set. The flag stays true while the
                // combo boxes are moved below, and is cleared at the end and on each early return
                // path.
                tmpSettings.LoadEntireSettingFile();
                hasSettingsFileLoaded = true;
                Common.MasterXMLReader xmlReader = new Common.MasterXMLReader();
                // The master XML gives the model's family and display name. In the display name,
                // '*' is replaced by 'N' to form the key used for the control type and region
                // lookups.
                string strModelParent = xmlReader.GetModelParent("ModelFamily", "UnitModelNo", SettingsManager.ModelNumber);
                string actualModelNumber = string.Empty;
                actualModelNumber = xmlReader.GetDisplayModelName(SettingsManager.ModelNumber.Trim(), strModelParent);
                string modifiedModelNo = actualModelNumber.Replace("*", "N");
                SetControlTypeAndRegionOnModel(modifiedModelNo);

                // IndexOf gives -1 when the file's family is not among the combo box items, and
                // the branches below handle that case.
                int iModelFamilyIndex = cbModelFamily.Items.IndexOf(strModelParent);

                // When connected to a controller, a file for another family or model is refused.
                // The model combo text, with '*' replaced by 'N', is compared with
                // SettingsManager.ModelNumber, and the form goes back to the default
                // configuration.
                if (SetupModes == EnumSetupModes.Ethernet && isActiveControllerAvailable == true)
                {
                    if(cbModelFamily.SelectedIndex != iModelFamilyIndex || (cbModelNumber.Text.Replace('*', 'N') != SettingsManager.ModelNumber))
                    {
                        hasSettingsFileLoaded = false;
                        MessageBox.Show(string.Format(MessageResource.ErroLoadingSETFileWhenConnected, cbModelNumber.Text.Replace('*', 'N'), SettingsManager.ModelNumber), UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        lvstrLoadedFileName = "";
                        lblCurrentFile.Text = "";

                        rbDefaultConfiguration.Checked = true;
                        return;
                    }
                }
                if(cbModelFamily.SelectedIndex != iModelFamilyIndex)
                {
                    // A family index of -1 means the family is not in the list. The form shows a
                    // message, clears the sorted element caches and sets the message type to a
                    // standard model read. It then restores the family and model indexes held in
                    // Utilities and checks the default configuration.
                    if (iModelFamilyIndex == -1)
                    {
                        MessageBox.Show(MessageResource.ValidationForPCCardForStandardMicro, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        blnIsElementsSorted = false;
                        InitelementConfig = null;
                        InitelementFunc = null;
                        MessageAdapter.m_enum_MessageType = Renritia.DataLink.enum_MessageType.STANDARDMODELREAD;
                        cbModelFamily.SelectedIndex = Utilities.gliCurrModelFamily;
                        cbModelNumber.SelectedIndex = Utilities.gliCurrModelNumber;
                        txtSettingsFileName.Text = string.Empty;
                        DotSetFileName = txtSettingsFileName.Text;
                        lvstrLoadedFileName = "";
                        lblCurrentFile.Text = "";
                        hasSettingsFileLoaded = false;
                        rbDefaultConfiguration.Checked = true;
                    }
                    else
                    {
                        // selectionModelHandle is false only while the family index is set here. A
                        // Windows Forms ComboBox raises no SelectedIndexChanged when assigned its
                        // current index. So when the model already sits at the file's model, the
                        // handler is called directly before the assignment.
                        selectionModelHandle = false;
                        cbModelFamily.SelectedIndex = iModelFamilyIndex;
                        selectionModelHandle = true;
                        actualModelNumber = xmlReader.GetDisplayModelName(SettingsManager.ModelNumber.Trim(), strModelParent);
                        if (cbModelNumber.SelectedIndex == cbModelNumber.Items.IndexOf(actualModelNumber))
                        {
                            cbModelNumber_SelectedIndexChanged(null, null);
                        }
                        cbModelNumber.SelectedIndex = cbModelNumber.Items.IndexOf(actualModelNumber);
                    }
                }
                else
                {
                    // In the same family, the handler is called directly when the model is already
                    // selected, since assignment would not raise it, unless the load came from the
                    // Edit File button. A display name missing from the list leaves the model
                    // selection unchanged.
                    if (cbModelNumber.SelectedIndex == cbModelNumber.Items.IndexOf(actualModelNumber) && !UIManager.FromEditFileBtnClick)
                    {
                        cbModelNumber_SelectedIndexChanged(null, null);
                    }

                    if (cbModelNumber.Items.Contains(actualModelNumber))
                    {
                        cbModelNumber.SelectedIndex = cbModelNumber.Items.IndexOf(actualModelNumber);
                    }
                }


                // Clearing the flag ends the file load, so later runs of IntellisetsLoad reload
                // model defaults.
                hasSettingsFileLoaded = false;
                EnableDisableButtonSetting();
            }
        }

        private void SetControlTypeAndRegionOnModel(string actualModelNumber) 
        {
            // Picks the location shown in cbLocations for the given model key. A dictionary lookup
            // throws for an unknown model. The exception is then logged and the location list is
            // left as it was, because the list is only cleared after the lookups.
            try
            {
                string locationValue = string.Empty;
                string controlType = string.Empty;

                // On an Ethernet connection in Ethernet setup mode, a model listed for both
                // regions asks the connected controller for its region instead.
                if (Members.ConnectionType == Renritia.Common.Enumerations.ConnectionType.Ethernet && setupMode == EnumSetupModes.Ethernet)
                {
                    controlType = this.ModelToControlTypeDictionary[actualModelNumber];
                    locationValue = this.ModelToLocationDictionary[actualModelNumber];
                    //Get Region from GTW_AUX1_CONTROLLER_ELEMENT to check whether UnitSystem is MMSS or NACA
                    if (locationValue == "NAO&EMEA")
                    {
                        locationValue = ControllerAdapter.GetRegionInformation();
                    }
                }
                else
                {
                    // The two generic "Configs" entries are looked up under their Standard names,
                    // for the location only. controlType stays empty for them.
                    if (actualModelNumber.Equals("16 Configs") || actualModelNumber.Equals("32 Configs"))
                    {
                        if (actualModelNumber.Equals("16 Configs"))
                            locationValue = ModelToLocationDictionary["Standard 16"];

                        if (actualModelNumber.Equals("32 Configs"))
                            locationValue = ModelToLocationDictionary["Standard 32"];
                    }
                    else
                    {
                        locationValue = this.ModelToLocationDictionary[actualModelNumber];
                        controlType = this.ModelToControlTypeDictionary[actualModelNumber];
                    }
                }

                // The model key is stored on the form before the location list is rebuilt.
                this.modifiedModelNumber = actualModelNumber;

                cbLocations.Items.Clear();

                // LocationCollection is set to null before GetLocationInformation builds the list
                // for the combo box.
                LocationCollection = null;

                List<string> locationCollection = GetLocationInformation();

                cbLocations.Items.AddRange(locationCollection.ToArray());


                // A combined value that is still present, whether from this path or returned by
                // the controller, is settled by Utilities.RegionData. EMEA gives "EMEA" and any
                // other value gives "NAO".
                if (locationValue == "NAO&EMEA")
                {
                    if (Utilities.RegionData == (int)Renritia.Common.Enumerations.Region.EMEA)
                        locationValue = "EMEA";
                    else
                        locationValue = "NAO";
                }

                // IndexOf returns -1 for a location not in the list, which leaves the combo box
                // with no selection.
                cbLocations.SelectedIndex = cbLocations.Items.IndexOf(locationValue);
            }
            catch (Exception ex)
            {
                AuditHandler.LogError("Exception occured at SetControlTypeAndRegionOnModel" + ex.ToString());
            }
        }

        #region DataGrid Events

        private void dgvConfiguration_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Acts only on clicks in the value column, whose name is the grid name plus
            // columnValue, and never on the header row, which has RowIndex -1.
            DataGridView dataGridView = sender as DataGridView;
            string comboBoxName = dataGridView.Name + columnValue;
            try
            {
                if (dataGridView.Columns[e.ColumnIndex] == dataGridView.Columns[comboBoxName] && e.RowIndex != -1)
                {
                    DataGridViewCell changedCell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];

                    // Clearing ErrorText removes any validation mark from the clicked cell before
                    // it is edited.
                    changedCell.ErrorText = string.Empty;

                    if (changedCell is DataGridViewComboBoxCell)
                    {
                        ControlTag controltag = changedCell.Tag as ControlTag;
                        // The cell's ControlTag name is the key into the element mapper filled
                        // when the grid was loaded.
                        ISectionElement element = uiContext.ElementMapper[controltag.Name];
                        // The unit suffix is stripped from the shown text. For example, "12 Hours"
                        // with Unit "Hours" becomes "12".
                        string newValue = changedCell.EditedFormattedValue.ToString();
                        if (element.Unit != null && newValue.Contains(" " + element.Unit))
                        {
                            newValue = newValue.Replace(" " + element.Unit, "");
                        }
                        if (element.Name == "SSParameters")
                        {
                            isUsedInAllIntellesetChanged = true;
                        }

                        // For Int32 elements, uiContext is given the clicked row and the element
                        // before the OnClick function is executed with it.
                        if (element != null && element.Type == "System.Int32")
                        {
                            uiContext.Control = dataGridView.Rows[e.RowIndex];
                            uiContext.Element = element;
                            Utilities.ExecuteFunction(EnumFunction.OnClick, uiContext);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a cell without a ControlTag, goes to HandleException.
                HandleException(ex);
            }

        }
        #endregion DataGrid Events

        public void getDataGridItems()
        {
            int colDataGrid = dgvConfiguration.ColumnCount;
            DataGridViewColumnCollection collUiFeildCol = dgvConfiguration.Columns;
            int rowDataGrid = dgvConfiguration.RowCount;
            DataGridViewRowCollection rowsUiFeildCol = dgvConfiguration.Rows;
        }

        private void btnWritetoDev_Click(object sender, EventArgs e)
        {
            try
            {
                // Does nothing while a read or write is already in progress.
                if (UIManager.ReadWriteFlag==true)
                {
                    return;
                }
                // A previous configuration needs a file name, and that file must exist on disk,
                // before anything is written.
                if (rbPreviousConfiguration.Checked && this.txtSettingsFileName.Text == string.Empty)
                {
                    MessageBox.Show(MessageResource.InvalidFileName1, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                if (rbPreviousConfiguration.Checked &&  this.txtSettingsFileName.Text != string.Empty && !System.IO.File.Exists(txtSettingsFileName.Text))
                {
                    MessageBox.Show(MessageResource.FileNotPresent, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // A closed offline storage operations form stops the write with a message.
                if (UIManager.IsOfflineStorageDeviceFormClosed)
                {
                    MessageBox.Show(MessageResource.OfflineStorageOperationClosed, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // The current device must still be in the list of offline devices. When the list
                // is null, this check is skipped.
                List<DeviceInfo> listDeviceInfo = OfflineStorageDeviceOperations.ListDeviceInfo;

                bool isDeviceExist = false;

                if (listDeviceInfo != null)
                {
                    for (int i = 0; i < listDeviceInfo.Count; i++)
                    {
                        if (listDeviceInfo[i].deviceID == UIManager.CurrentDevice.deviceID)
                        {
                            isDeviceExist = true;
                            break;
                        }
                    }

                    if (!isDeviceExist)
                    {
                        MessageBox.Show(MessageResource.OfflineStorageDeviceRemoved, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                }

                Hashtable formValidationErrors = null;

                // Validation fills formValidationErrors. Only a valid grid is copied back with
                // GetDataGrid and written.
                if (ValidateDataGrid(out formValidationErrors))
                {
                    GetDataGrid();

                    // PCMCIA writing reports failure as false and USB writing as -1. Either stops
                    // the method before the tool window is updated. Other device types write
                    // nothing and go on.
                    if (UIManager.CurrentDevice.deviceType == enum_OfflineDevice.PCMCIA)
                    {
                        bool success = WriteFileToPCMCIADevice();

                        if (!success)
                            return;
                    }

                    else if (UIManager.CurrentDevice.deviceType == enum_OfflineDevice.USB)
                    {
                        if (WriteFileToUSBDevice() == -1)
                            return;
                    }

                    // The OfflineStorageDeviceOperations tool window is found by its key on the
                    // main form's dock manager. It is given the current device before it is
                    // activated.
                    ToolWindow offlineStorageDeviceOperations = ((MainForm)this.ParentForm).MainDockManager.ToolWindows["Renritia.UI.OfflineStorageDeviceOperations"];

                    (offlineStorageDeviceOperations.Controls[0] as OfflineStorageDeviceOperations).IntellisetWriteInfo = UIManager.CurrentDevice;

                    offlineStorageDeviceOperations.Activate(true);

                    // The edit flags are cleared only after a successful write.
                    IsDataGridEdited = false;

                    if (SetupModes == EnumSetupModes.USB && IsIntellisetGridEdited)
                        IsIntellisetGridEdited = false;

                    //Must clear the Selected Dev File to avoid Repeated update of device
                    txtSettingsFileName.Text = string.Empty;
                    DotSetFileName = txtSettingsFileName.Text;
                }
                else
                {
                    // IndicateErrors marks the failing cells before the message is shown.
                    IndicateErrors(formValidationErrors);
                    MessageBox.Show(MessageResource.ValidateErrorMessage, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        public string getDefaultPreviousConfig()
        {
            // Returns null for the default configuration or when neither option is checked, and
            // the file name text for a previous configuration.
            string configType = null;

            if (rbDefaultConfiguration.Checked) configType = null;
            else if (rbPreviousConfiguration.Checked)
            {
                if (txtSettingsFileName.Text != null || txtSettingsFileName.Text != "")
                    configType = txtSettingsFileName.Text;
            }

            return configType;
        }

        /// <summary>
        /// To gain access to microprocessor info from outside
        /// </summary>
        public ISection getOnlineDetails()
        {
            // Returns the form's microprocessorDataInfo section itself, so callers work with the
            // same object the form holds.
            return microprocessorDataInfo;

        }

        public bool IsControllerActive()
        {
            return isControllerActive;
        }

        /// <summary>
        /// Returns the formatted value of a microprocessor info element
        /// </summary>
        public string getFormatedRevision(ISectionElement element)
        {
            // Formats the element's value against the same microprocessorDataInfo section that
            // getOnlineDetails returns.
            return Utilities.GetFormattedValue(microprocessorDataInfo, element);
        }
    }
}
