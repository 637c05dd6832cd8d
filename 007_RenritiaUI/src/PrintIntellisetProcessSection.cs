/*
 * Builds the ordered list of printable rows that describe one intelliset's settings, section by
 * section. ProcessISection gets the settings adapter from the DataMicroprocessorSetup tool window
 * and finds the standard intelliset. For each of eight sections it adds three heading rows, then
 * calls ProcessIntellisetData. That method copies the UseForAllIntellisets flags from the matching
 * standard section, registers elements in uiContext.ElementMapper, runs any OnShow handlers, and
 * has UpdateCurrentSetFile turn each element into a state-3 row. Flags such as blnIsCityMode,
 * IsSSParamTogether and ProductFreshOff are set by earlier elements and read by later ones, so
 * element and section order changes the output.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using ActiproSoftware.UIStudio.Dock;
using Renritia.DataLink;

namespace Renritia.UI
{
    /// <summary>
    /// Print source for intelliset data. Call ProcessISection before getHeader, getOnlineHeader or
    /// getFormattedValue, because it stores dockManager and settingsAdapter, and its per-section
    /// pass creates reader.
    /// </summary>
    sealed class PrintIntellisetProcessSection : PrintStructure
    {
        #region variables
        /// <summary>
        /// Set by ProcessISection. Every later lookup of the DataMicroprocessorSetup tool window
        /// goes through ToolWindows[UIManager.ToolWindowString].Controls[0] on this manager.
        /// </summary>
        private DockManager dockManager;
        private SettingsAdapter settingsAdapter;
        /// <summary>
        /// Context handed to Utilities.ExecuteFunction. Its ElementMapper is filled by
        /// AddSectionToElementMapper and read for lockout lookups in the Functional section.
        /// </summary>
        private Context uiContext;
        /// <summary>
        /// One-column, one-row grid whose row serves as the control given to OnShow function
        /// handlers, so handlers that expect a grid cell have one to write to.
        /// </summary>
        private DataGridView dgv;
        /// <summary>
        /// Compared with setUp.Maintenance only in UpdateConfigCurrentSetFile to choose the
        /// maintenance Configuration layout.
        /// </summary>
        private setUp setup;
        /// <summary>
        /// Recreated for each non-null section in ProcessIntellisetData. It supplies lockout
        /// dependencies and, in getHeader, the model family.
        /// </summary>
        private MasterXMLReader reader;
        /// <summary>
        /// Starts true, so the UseForAllIntellisets test in ProcessIntellisetData only filters
        /// elements if this becomes false.
        /// </summary>
        private bool isStandardIntelliset = true;
        /// <summary>
        /// Static, so the city-mode state set by a UnitOperation element is shared by every
        /// instance and carries over between calls until another UnitOperation element resets it.
        /// </summary>
        static bool blnIsCityMode = false;
        /// <summary>
        /// Output rows collected by AddRow and returned by ProcessISection. It is never cleared
        /// here, so a second ProcessISection call on the same instance appends to the earlier rows.
        /// </summary>
        ArrayList sectionInfo = new ArrayList();
       
        #endregion
        #region Constructor
        /// <summary>
        /// The Value column and a single row must exist before ProcessIntellisetData writes to
        /// Rows[0].Cells["Value"]. Its dgv.ColumnCount &gt; 0 checks rely on this constructor.
        /// </summary>
        public PrintIntellisetProcessSection()
        {
            dgv = new DataGridView();
            dgv.Columns.Add("Value", "Value");
            dgv.Rows.Add();
        }
        #endregion

        #region methods

        /// <summary>
        /// Order matters here: the standard flags are copied first so the UseForAllIntellisets test
        /// below sees them. The element mapper is filled before any row is built, so Functional
        /// lockout lookups can find elements from this and earlier sections.
        /// </summary>
        private void ProcessIntellisetData(ISection section, ISection stdSec)
        {
            // Returns the same section object with its elements changed in place. A null section
            // comes back null and the rest of the method is skipped.
            section = UpdateUseForAllIntelliset(section, stdSec);
            AddSectionToElementMapper(section);
            if (section != null)
            {
                reader = new MasterXMLReader();

                if (dgv.ColumnCount > 0)
                {
                    ISectionElement[] elements = section.GetSectionElements();
                    if (elements != null)
                    {
                        foreach (ISectionElement element in elements)
                        {
                            // Hidden elements and elements with a null Value produce no row and
                            // run no handlers. Downstream code such as the Messages Trim relies on
                            // Value being non-null.
                            if (element.Visible == true && element.Value != null)
                            {
                                // Null, empty or exactly "false" counts as false. Any other text,
                                // such as "true" or "True", counts as true, because only the
                                // literal lowercase "false" is rejected.
                                bool useForAllIntellisets = string.IsNullOrEmpty(element.UseForAllIntellisets) || element.UseForAllIntellisets == "false" ? false : true;
                                if (isStandardIntelliset || useForAllIntellisets)
                                {
                                    ISectionElementFunctionHandler[] functions = element.GetFunctionHandlers();
                                    // Handlers only run when the element has some. Either way
                                    // UpdateCurrentSetFile is still called, so every admitted
                                    // element can produce a row.
                                    if (functions != null && functions.Length > 0)
                                    {
                                        // Clears the shared cell and retags it with this element's
                                        // name, so a handler sees only the current element and not
                                        // data left by the previous one.
                                        dgv.Rows[0].Cells["Value"].Value = null;
                                        ControlTag controlTag = new ControlTag(element.Name, element.Name);
                                        dgv.Rows[0].Cells["Value"].Tag = controlTag;
                                        uiContext.Element = element;
                                        uiContext.Control = dgv.Rows[0];
                                        // The handlers get the element and the grid row through
                                        // uiContext, which is why Element and Control are assigned
                                        // just before this call.
                                        Utilities.ExecuteFunction(EnumFunction.OnShow, uiContext);
                                    }
                                    UpdateCurrentSetFile(element, section);
                                }
                            }
                        }
                    }
                }
                
            }
        }

        /// <summary>
        /// Copies UseForAllIntellisets from the standard section onto this section's elements by
        /// position: element 0 takes standard element 0, and so on. Both sections need the same
        /// element order. stdSec must be non-null and have at least as many elements, or the
        /// indexing fails.
        /// </summary>
        private ISection UpdateUseForAllIntelliset(ISection section, ISection stdSec)
        {
            if (section != null)
            {
                reader = new MasterXMLReader();

                if (dgv.ColumnCount > 0)
                {
                    ISectionElement[] elements = section.GetSectionElements();
                    ISectionElement[] stdElements = stdSec.GetSectionElements();
                    if (elements != null)
                    {
                        // Position index into stdElements. It advances once per element of the
                        // section being updated, not by name match.
                        int stdListCount = 0;
                        foreach (ISectionElement element in elements)
                        {

                            element.UseForAllIntellisets = stdElements[stdListCount].UseForAllIntellisets;
                            stdListCount++;

                        }
                    }
                }
                
            }
            return section;
        }

        /// <summary>
        /// Adds each element under its Name. The loop stops at the first name already in the
        /// mapper, so no elements after it in that section are added. For example, if element 0
        /// repeats a name from an earlier section, none of the section's elements are mapped.
        /// </summary>
        private void AddSectionToElementMapper(ISection section)
        {
            if (section != null)
            {
                ISectionElement[] elements = section.GetSectionElements();
                if (elements != null && elements.Length > 0)
                {
                    foreach (ISectionElement element in elements)
                    {
                        if (uiContext.ElementMapper.ContainsKey(element.Name))
                            break;
                        uiContext.ElementMapper.Add(element.Name, element);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one state-3 row for an element. Which column holds which value depends on the
        /// section name and matches the captions written by ProcessISection. Returning early
        /// anywhere skips AddRow, so that element is left out of the printout.
        /// </summary>
        private void UpdateCurrentSetFile(ISectionElement element, ISection section)
        {
            // This local row shadows the sectionInfo list field. AddRow at the end adds it to the
            // field.
            SectionInfoType2 sectionInfo = new SectionInfoType2();

            // UnitOperation and SSParameters only record shared flags and still produce rows.
            // CityPiekMode is dropped unless city mode is on, and SilentMode is dropped when it is
            // on.
            switch (element.Name)
            {
                case "UnitOperation":
                    // Only the exact value "2" turns city mode on. For example, "1", "0" or any
                    // other text turns it off.
                    if (element.Value == "2")
                    {
                        blnIsCityMode = true;
                    }
                    else
                    {
                        blnIsCityMode = false;
                    }
                    break;
                case "SSParameters":
                    // Only "1" sets IsSSParamTogether. The Functional branch reads it to merge
                    // Perish and Frozen rows.
                    if (element.Value == "1")
                    {
                        PrintDependency.IsSSParamTogether = true;
                    }
                    else
                    {
                        PrintDependency.IsSSParamTogether = false;
                    }
                    break;
                case "CityPiekMode":
                    if (!blnIsCityMode) { return; }
                    break;
                case "SilentMode":
                    if (blnIsCityMode) { return; }
                    break;
            }
            // State 3 marks a data row, as opposed to states 0 to 2 used for the title, width and
            // caption heading rows.
            sectionInfo.state = 3;
            
                // Configuration layout: col1 use-for-all flag, col2 include-on-card flag, col3
                // parameter text, col4 current setting.
                if (section.Name == ControlResource.DataMicroprocessorSetup_tsbConfiguration_Text)
                {
                    // A ProductShieldFresh value of "0" sets ProductFreshOff, and any other value
                    // clears it. The Temp and Protect elements read the flag as last set, so they
                    // must come after ProductShieldFresh to follow it.
                    if (element.Name == "ProductShieldFresh")
                    {
                        if (element.Value == "0")
                        {
                            PrintDependency.ProductFreshOff = true;
                        }
                        else
                        { PrintDependency.ProductFreshOff = false; }
                    }
                    if (PrintDependency.ProductFreshOff)
                    {
                        if ((element.Name == "ProductShieldFreshTemp") || (element.Name == "ProductShieldFreshProtect"))
                        { return; }
                    }
                    sectionInfo.col3 = element.Text;
                    // col1 is filled only for the exact strings "true" and "false". Other text
                    // leaves it empty.
                    if (element.UseForAllIntellisets != null)
                    {
                        if (element.UseForAllIntellisets == "true")
                        {
                            sectionInfo.col1 = "YES";
                        }
                        else if (element.UseForAllIntellisets == "false")
                        {
                            sectionInfo.col1 = "NO";
                        }
                    }
                    if (element.WriteOnCard || !element.WriteOnCard)
                    {
                        // The include-on-card column is only filled when no UseForAllIntellisets
                        // value was copied from the standard section. Otherwise col2 stays empty.
                        if (element.UseForAllIntellisets == null)
                        {
                            if (element.WriteOnCard)
                            {
                                sectionInfo.col2 = "YES";
                            }
                            else if (!element.WriteOnCard)
                            {
                                sectionInfo.col2 = "NO";
                            }
                        }
                    }
                    // Temperature, pressure and hour units go through their Utilities converters
                    // before display. Any other unit, or none, prints the raw Value.
                    switch (element.Unit)
                    {
                        case "°F":
                            sectionInfo.col4 = Utilities.ConvertTemp(element, element.Value);
                            break;
                        case "°C":
                            sectionInfo.col4 = Utilities.ConvertTemp(element, element.Value);
                            break;
                        case "bars":
                            sectionInfo.col4 = Utilities.ConvertPressure(element, element.Value);
                            break;
                        case "kPa":
                            sectionInfo.col4 = Utilities.ConvertPressure(element, element.Value);
                            break;
                        case "psig":
                            sectionInfo.col4 = Utilities.ConvertPressure(element, element.Value);
                            break;
                        case "Hours":
                            sectionInfo.col4 = Utilities.ConvertMinuteToHour(element, element.Value);
                            break;
                        default:
                            sectionInfo.col4 = element.Value;
                            break;
                    }
                    // Temperature units are joined without a space and other units with one. For
                    // example, a converted "35" with °F becomes "35°F", and "2.5" with bars
                    // becomes "2.5 bars".
                    if (element.Unit != null)
                    {
                        if (sectionInfo.col4 != "Set to Setpoint")
                        {
                            if (element.Unit == "°F" || element.Unit == "°C")
                            {
                                sectionInfo.col4 += element.Unit;
                            }
                            else
                            {
                                sectionInfo.col4 += " " + element.Unit;
                            }
                        }
                    }

                    // For numeric elements "Off" replaces the formatted setting, unit included.
                    // When a previous config file is loaded, a value outside MinValue..MaxValue
                    // also shows "Off". For example, Value "60" with MaxValue "50" gives "Off".
                    // Without one, only the four listed literal values do.
                    if (element.Type == DataTypes.DECIMAL.ToString() || element.Type == DataTypes.INTEGER.ToString())
                    {
                        if (((DataMicroprocessorSetup)(dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0])).getDefaultPreviousConfig() != null)
                        {
                            if (element.Value != null)
                            {
                                if (element.Value == "48.9" || element.Value == "1.5" || element.Value == "0.5" || element.Value == "49.4")
                                {
                                    sectionInfo.col4 = "Off";
                                }
                                else if (Convert.ToSingle(element.Value) > Convert.ToSingle(element.MaxValue)
                                    || Convert.ToSingle(element.Value) < Convert.ToSingle(element.MinValue))
                                {
                                    sectionInfo.col4 = "Off";
                                }
                            }
                        }
                        else if (element.Value == "48.9" || element.Value == "1.5" || element.Value == "0.5" || element.Value == "49.4")
                        {
                            sectionInfo.col4 = "Off";
                        }
                    }
                    else if (element.Type == DataTypes.SELECTION.ToString())
                    {
                        // For selection elements with a previous config loaded, any value is shown
                        // as "Set to Setpoint". Without one, only the four listed literal values
                        // are.
                        if (((DataMicroprocessorSetup)(dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0])).getDefaultPreviousConfig() != null)
                        {
                            if (element.Value != null)
                            {
                                sectionInfo.col4 = "Set to Setpoint";
                            }
                        }
                        else if (element.Value == "48.9" || element.Value == "1.5" || element.Value == "0.5" || element.Value == "49.4")
                        {
                            sectionInfo.col4 = "Set to Setpoint";
                        }
                    }
                }
                else if (section.Name == "Functional")
                {
                    // Functional layout: col1 use-for-all flag, col2 event name, col3 current
                    // setting, col4 lock state. When IsSSParamTogether is set, "Perish" is removed
                    // from the label and Frozen elements are skipped, leaving one row per merged
                    // pair.
                    string name = element.Text;
                    if (element.Name.Contains("Perish") && PrintDependency.IsSSParamTogether) { name = name.Replace("Perish", string.Empty); }
                    if (element.Name.Contains("Frozen") && PrintDependency.IsSSParamTogether) { return; }
                    sectionInfo.col2 = name;
                    if (element.UseForAllIntellisets != null)
                    {
                        if (element.UseForAllIntellisets == "true")
                        {
                            sectionInfo.col1 = "YES";
                        }
                        else if (element.UseForAllIntellisets == "false")
                        {
                            sectionInfo.col1 = "NO";
                        }
                    }

                    // The lockout element must already be in ElementMapper. That happens when its
                    // section was mapped in this or an earlier ProcessIntellisetData call. A
                    // lockout value of "0" prints NO and any other value prints YES.
                    string lockoutName = reader.GetLockoutDependency(element.Name);
                    if (!string.IsNullOrEmpty(lockoutName))
                    {
                        ISectionElement lockout = uiContext.ElementMapper[lockoutName];
                        if (lockout.Value != null)
                        {
                            if (lockout.Value == "0")
                            {
                                sectionInfo.col4 = "NO";
                            }
                            else
                            {
                                sectionInfo.col4 = "YES";
                            }
                        }
                    }

                    // Same conversion as in Configuration, but the result goes into col3 because
                    // this section's setting column is third.
                    switch (element.Unit)
                    {
                        case "°F":
                            sectionInfo.col3 = Utilities.ConvertTemp(element, element.Value);
                            break;
                        case "°C":
                            sectionInfo.col3 = Utilities.ConvertTemp(element, element.Value);
                            break;
                        case "bars":
                            sectionInfo.col3 = Utilities.ConvertPressure(element, element.Value);
                            break;
                        case "kPa":
                            sectionInfo.col3 = Utilities.ConvertPressure(element, element.Value);
                            break;
                        case "psig":
                            sectionInfo.col3 = Utilities.ConvertPressure(element, element.Value);
                            break;
                        case "Hours":
                            sectionInfo.col3 = Utilities.ConvertMinuteToHour(element, element.Value);
                            break;
                        default:
                            sectionInfo.col3 = element.Value;
                            break;
                    }
                    if (element.Unit != null)
                    {
                        if (element.Unit == "°F" || element.Unit == "°C")
                        {
                            sectionInfo.col3 += element.Unit;
                        }
                        else
                        {
                            sectionInfo.col3 += " " + element.Unit;
                        }
                    }
                    // The option whose Key text equals Value replaces the setting with its label.
                    // The unit is then appended again, whether or not a key matched.
                    if (element.Enumeration != null && element.Enumeration.Length > 0)
                    {
                        foreach (SectionElementEnumeration elemEnumeration in element.Enumeration)
                        {
                            if (elemEnumeration.Key.ToString() == element.Value)
                            {
                                sectionInfo.col3 = elemEnumeration.Value;
                                break;
                            }
                        }
                        if (element.Unit != null)
                        {
                            if (element.Unit == "°F" || element.Unit == "°C")
                            {
                                sectionInfo.col3 += element.Unit;
                            }
                            else
                            {
                                sectionInfo.col3 += " " + element.Unit;
                            }
                        }
                    }
                }
                else if (section.Name == ControlResource.DataMicroprocessorSetup_tsbMeters_Text)
                {
                    sectionInfo.col1 = element.Text;
                    // col2 is always null on this fresh row, so it starts from the raw Value plus
                    // unit.
                    if (sectionInfo.col2 == null)
                    {
                        sectionInfo.col2 = element.Value;
                        if (element.Unit != null)
                        {
                            if (element.Unit == "°F" || element.Unit == "°C")
                            {
                                sectionInfo.col2 += element.Unit;
                            }
                            else
                            {
                                sectionInfo.col2 += " " + element.Unit;
                            }
                        }
                    }
                    if (element.Enumeration != null && element.Enumeration.Length > 0)
                    {
                        foreach (SectionElementEnumeration elemEnumeration in element.Enumeration)
                        {
                            if (elemEnumeration.Key.ToString() == element.Value)
                            {
                                sectionInfo.col2 = elemEnumeration.Value;
                                break;
                            }
                        }
                        if (element.Unit != null)
                        {
                            if (element.Unit == "°F" || element.Unit == "°C")
                            {
                                sectionInfo.col2 += element.Unit;
                            }
                            else
                            {
                                sectionInfo.col2 += " " + element.Unit;
                            }
                        }
                    }
                }
                else if(section.Name == ControlResource.DataMicroprocessorSetup_tsbPrinter_Text 
                    || section.Name == ControlResource.DataMicroprocessorSetup_tsbSensors_Text 
                    || section.Name == ControlResource.DataMicroprocessorSetup_tsbEvents_Text 
                    || section.Name == ControlResource.DataMicroprocessorSetup_tsbIntervals_Text)
                {
                    sectionInfo.col2 = element.Text;
                    if (element.UseForAllIntellisets != null)
                    {
                        if (element.UseForAllIntellisets == "true")
                        {
                            sectionInfo.col1 = "YES";
                        }
                        else if (element.UseForAllIntellisets == "false")
                        {
                            sectionInfo.col1 = "NO";
                        }
                    }
                    if (sectionInfo.col3 == null)
                    {
                        sectionInfo.col3 = element.Value;
                        if (element.Unit != null)
                        {
                            if (element.Unit == "°F" || element.Unit == "°C")
                            {
                                sectionInfo.col3 += element.Unit;
                            }
                            else
                            {
                                sectionInfo.col3 += " " + element.Unit;
                            }
                        }
                    }
                    if (element.Enumeration != null && element.Enumeration.Length > 0)
                    {
                        foreach (SectionElementEnumeration elemEnumeration in element.Enumeration)
                        {
                            if (elemEnumeration.Key.ToString() == element.Value)
                            {
                                sectionInfo.col3 = elemEnumeration.Value;
                                break;
                            }
                        }
                        if (element.Unit != null)
                        {
                            if (element.Unit == "°F" || element.Unit == "°C")
                            {
                                sectionInfo.col3 += element.Unit;
                            }
                            else
                            {
                                sectionInfo.col3 += " " + element.Unit;
                            }
                        }
                    }
                }

                else if (section.Name == ControlResource.DataMicroprocessorSetup_tsbMessages_Text)
                {
                    sectionInfo.col2 = element.Text;
                    if (element.UseForAllIntellisets != null)
                    {
                        if (element.UseForAllIntellisets == "true")
                        {
                            sectionInfo.col1 = "YES";
                        }
                        else if (element.UseForAllIntellisets == "false")
                        {
                            sectionInfo.col1 = "NO";
                        }
                    }
                    if (sectionInfo.col3 == null)
                        if (element.Value.Trim() == "" || element.Value == null)
                            sectionInfo.col3 = element.DefaultValue;
                        else
                            sectionInfo.col3 = element.Value;
                }


          
            // Every element that reaches this line adds exactly one row. Early returns above are
            // the only way an admitted element is left out.
            AddRow(sectionInfo);
        }
        
        /// <summary>
        /// Alternative row builder that lists allowed values next to the current setting. The same
        /// city-mode and SSParameters rules decide which elements are skipped. In Maintenance setup
        /// the Configuration section lists only the range or options and the card flag. Other
        /// sections put the label in col1, the allowed range or options in col2 and the setting in
        /// col3.
        /// </summary>
        private void UpdateConfigCurrentSetFile(ISectionElement element, ISection section)
        {
            SectionInfoType2 sectionInfo = new SectionInfoType2();
            if (element.Name == "UnitOperation")
            {
                if (element.Value == "2")
                {
                    blnIsCityMode = true;
                }
                else
                {
                    blnIsCityMode = false;
                }
            }
            if (element.Name == "SSParameters")
            {
                if (element.Value == "1")
                {
                    PrintDependency.IsSSParamTogether = true;
                }
                else
                {
                    PrintDependency.IsSSParamTogether = false;
                }
            }
            if (element.Name == "CityPiekMode")
                if (!blnIsCityMode)
                {
                    return;
                }
            if (element.Name == "SilentMode")
                if (blnIsCityMode)
                {
                    return;
                }
            sectionInfo.state = 3;
            // Maintenance Configuration layout: col1 card flag, col2 parameter text, col3 allowed
            // options or range, with no current setting.
            if (setup == setUp.Maintenance && section.Name == ControlResource.DataMicroprocessorSetup_tsbConfiguration_Text)
            {
                sectionInfo.col2 = element.Text;
                if (element.Enumeration != null && element.Enumeration.Length > 0)
                {
                    // Joins every option label with " / ". For example, labels Off, On and Auto
                    // give "Off / On / Auto". col3 starts null, and appending null to a string
                    // adds nothing.
                    for (int index = 0; index < element.Enumeration.Length; index++)
                    {
                        sectionInfo.col3 += element.Enumeration[index].Value;
                        if (index != element.Enumeration.Length - 1)
                        {
                            sectionInfo.col3 += " / ";
                        }
                    }
                }
                else if (element.MinValue != null && element.MaxValue != null)
                {
                    string convMin, convMax;
                    if (element.Unit == "°F" || element.Unit == "°C")
                    {
                        convMin = Utilities.ConvertTemp(element, element.MinValue);
                        convMax = Utilities.ConvertTemp(element, element.MaxValue);
                        if (element.Unit != null)
                        {
                            sectionInfo.col3 = convMin + element.Unit + " To " + convMax + element.Unit;
                        }
                    }
                    else if (element.Unit == "bars" || element.Unit == "kPa" || element.Unit == "psig")
                    {
                        convMin = Utilities.ConvertPressure(element, element.MinValue);
                        convMax = Utilities.ConvertPressure(element, element.MaxValue);
                        if (element.Unit != null)
                        {
                            sectionInfo.col3 = convMin + " " + element.Unit + " To " + convMax + " " + element.Unit;
                        }
                    }
                    else if (element.Unit == "Hours")
                    {
                        convMin = Utilities.ConvertMinuteToHour(element, element.MinValue);
                        convMax = Utilities.ConvertMinuteToHour(element, element.MaxValue);
                        sectionInfo.col3 = convMin + " " + element.Unit + " To " + convMax + " " + element.Unit;
                    }
                    else if (element.Unit != null)
                    {
                        sectionInfo.col3 = element.MinValue + " " + element.Unit + " To " + element.MaxValue + " " + element.Unit;
                    }
                    else
                    {
                        sectionInfo.col3 = element.MinValue + " To " + element.MaxValue;
                    }
                }
                // Only filled when no UseForAllIntellisets value is set. Otherwise col1 stays
                // empty.
                if ((element.WriteOnCard || !element.WriteOnCard) && element.UseForAllIntellisets == null)
                {
                    if (element.WriteOnCard)
                    {
                        sectionInfo.col1 = "YES";
                    }
                    else if (!element.WriteOnCard)
                    {
                        sectionInfo.col1 = "NO";
                    }

                }
            }
            else if (section.Name == ControlResource.DataMicroprocessorSetup_tsbConfiguration_Text
                || section.Name == ControlResource.DataMicroprocessorSetup_tsbMeters_Text
                || section.Name == ControlResource.DataMicroprocessorSetup_tsbPrinter_Text
                || section.Name == ControlResource.DataMicroprocessorSetup_tsbOptions_Text
                || section.Name == ControlResource.DataMicroprocessorSetup_tsbSensors_Text
                || section.Name == ControlResource.DataMicroprocessorSetup_tsbEvents_Text||
                section.Name == ControlResource.DataMicroprocessorSetup_tsbIntervals_Text)
            {
                // Setting column (col3) is built as in UpdateCurrentSetFile. It is then replaced
                // by the matching enumeration label, and col2 gets the option list or the range.
                sectionInfo.col1 = element.Text;
                if (element.Unit == "°F" || element.Unit == "°C")
                {
                    sectionInfo.col3 = Utilities.ConvertTemp(element, element.Value);
                }
                else if (element.Unit == "bars" || element.Unit == "kPa" || element.Unit == "psig")
                {
                    sectionInfo.col3 = Utilities.ConvertPressure(element, element.Value);
                }
                else if (element.Unit == "Hours")
                {
                    sectionInfo.col3 = Utilities.ConvertMinuteToHour(element, element.Value);
                }
                else
                {
                    sectionInfo.col3 = element.Value;
                }
                if (element.Unit != null)
                {
                    if (sectionInfo.col3 != "Set to Setpoint")
                    {
                        if (element.Unit == "°F" || element.Unit == "°C")
                        {
                            sectionInfo.col3 += element.Unit;
                        }
                        else
                        {
                            sectionInfo.col3 += " " + element.Unit;
                        }
                    }
                }
                if (element.Enumeration != null && element.Enumeration.Length > 0)
                {
                    for (int index = 0; index < element.Enumeration.Length; index++)
                    {
                        sectionInfo.col2 += element.Enumeration[index].Value;
                        if (index != element.Enumeration.Length - 1)
                        {
                            sectionInfo.col2 += " / ";
                        }
                    }
                    foreach (SectionElementEnumeration elemEnumeration in element.Enumeration)
                    {
                        if (elemEnumeration.Key.ToString() == element.Value)
                        {
                            sectionInfo.col3 = elemEnumeration.Value;
                            break;
                        }
                    }
                    if (element.Unit != null)
                    {
                        if (element.Unit == "°F" || element.Unit == "°C")
                        {
                            sectionInfo.col3 += element.Unit;
                        }
                        else
                        {
                            sectionInfo.col3 += " " + element.Unit;
                        }
                    }
                }
                else if (element.MinValue != null && element.MaxValue != null)
                {
                    string convMin, convMax;
                    if (element.Unit == "°F" || element.Unit == "°C")
                    {
                        convMin = Utilities.ConvertTemp(element, element.MinValue);
                        convMax = Utilities.ConvertTemp(element, element.MaxValue);
                        if (element.Unit != null)
                        {
                            sectionInfo.col2 = convMin + element.Unit + " To " + convMax + element.Unit;
                        }
                    }
                    else if (element.Unit == "bars" || element.Unit == "kPa" || element.Unit == "psig")
                    {
                        convMin = Utilities.ConvertPressure(element, element.MinValue);
                        convMax = Utilities.ConvertPressure(element, element.MaxValue);
                        if (element.Unit != null)
                        {
                            sectionInfo.col2 = convMin + " " + element.Unit + " To " + convMax + " " + element.Unit;
                        }
                    }
                    else if (element.Unit == "Hours")
                    {
                        convMin = Utilities.ConvertMinuteToHour(element, element.MinValue);
                        convMax = Utilities.ConvertMinuteToHour(element, element.MaxValue);
                        sectionInfo.col2 = convMin + " " + element.Unit + " To " + convMax + " " + element.Unit;
                    }
                    else if (element.Unit != null)
                    {
                        sectionInfo.col2 = element.MinValue + " " + element.Unit + " To  " + element.MaxValue + element.Unit;
                    }
                    else
                    {
                        sectionInfo.col2 = element.MinValue + " To " + element.MaxValue;
                    }
                }

                // Same "Off" rules as in UpdateCurrentSetFile. Here the null check comes after the
                // Convert.ToSingle comparisons in the condition, so a previous config needs
                // numeric Value, MinValue and MaxValue.
                if (element.Type == DataTypes.DECIMAL.ToString() || element.Type == DataTypes.INTEGER.ToString())
                {
                    if (((DataMicroprocessorSetup)(dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0])).getDefaultPreviousConfig() != null)
                    {
                        if ((element.Value == "48.9" || element.Value == "1.5" || element.Value == "0.5" || element.Value == "49.4"
                            || Convert.ToSingle(element.Value) > Convert.ToSingle(element.MaxValue) || Convert.ToSingle(element.Value) < Convert.ToSingle(element.MinValue))
                            && element.Value != null)
                        {
                            sectionInfo.col3 = "Off";
                        }
                    }
                    else if (element.Value == "48.9" || element.Value == "1.5" || element.Value == "0.5" || element.Value == "49.4")
                    {
                        sectionInfo.col3 = "Off";
                    }
                }
                else if (element.Type == DataTypes.SELECTION.ToString())
                {
                    // With a previous config loaded, any non-null selection value prints "Set to
                    // Setpoint". Without one, only the four listed literal values do.
                    if ((((DataMicroprocessorSetup)(dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0])).getDefaultPreviousConfig() != null)
                        && (element.Value != null))
                    {
                        sectionInfo.col3 = "Set to Setpoint";

                    }
                    else if (element.Value == "48.9" || element.Value == "1.5" || element.Value == "0.5" || element.Value == "49.4")
                    {
                        sectionInfo.col3 = "Set to Setpoint";
                    }
                }
            }
            else if (section.Name == ControlResource.DataMicroprocessorSetup_tsbFunctional_Text)
            {
                // Functional row: col1 label with the same Perish and Frozen handling, col2 option
                // list or range, col3 setting.
                string name = element.Text;
                if (element.Name.Contains("Perish") && PrintDependency.IsSSParamTogether) { name = name.Replace("Perish", ""); }
                if (element.Name.Contains("Frozen") && PrintDependency.IsSSParamTogether) { return; }
                sectionInfo.col1 = name;
                // The result is not used below. It only matters through any effect
                // GetLockoutDependency itself may have.
                string lockoutName = reader.GetLockoutDependency(element.Name);
                switch (element.Unit)
                {
                    case "°F":
                        sectionInfo.col3 = Utilities.ConvertTemp(element, element.Value);
                        break;
                    case "°C":
                        sectionInfo.col3 = Utilities.ConvertTemp(element, element.Value);
                        break;
                    case "bars":
                        sectionInfo.col3 = Utilities.ConvertPressure(element, element.Value);
                        break;
                    case "kPa":
                        sectionInfo.col3 = Utilities.ConvertPressure(element, element.Value);
                        break;
                    case "psig":
                        sectionInfo.col3 = Utilities.ConvertPressure(element, element.Value);
                        break;
                    case "Hours":
                        sectionInfo.col3 = Utilities.ConvertMinuteToHour(element, element.Value);
                        break;
                    default:
                        sectionInfo.col3 = element.Value;
                        break;
                }
                if (element.Unit != null)
                {
                    if (element.Unit == "°F" || element.Unit == "°C")
                    {
                        sectionInfo.col3 += element.Unit;
                    }
                    else
                    {
                        sectionInfo.col3 += " " + element.Unit;
                    }
                }
                if (element.Enumeration != null && element.Enumeration.Length > 0)
                {
                    for (int index = 0; index < element.Enumeration.Length; index++)
                    {
                        sectionInfo.col2 += element.Enumeration[index].Value;
                        if (index != element.Enumeration.Length - 1)
                        {
                            sectionInfo.col2 += " / ";
                        }
                    }
                    foreach (SectionElementEnumeration elemEnumeration in element.Enumeration)
                    {
                        if (elemEnumeration.Key.ToString() == element.Value)
                        {
                            sectionInfo.col3 = elemEnumeration.Value;
                            break;
                        }
                    }
                    if (element.Unit != null)
                    {
                        if (element.Unit == "°F" || element.Unit == "°C")
                        {
                            sectionInfo.col3 += element.Unit;
                        }
                        else
                        {
                            sectionInfo.col3 += " " + element.Unit;
                        }
                    }
                }
                else if (element.MinValue != null && element.MaxValue != null)
                {
                    string convMin, convMax;
                    if (element.Unit == "°F" || element.Unit == "°C")
                    {
                        convMin = Utilities.ConvertTemp(element, element.MinValue);
                        convMax = Utilities.ConvertTemp(element, element.MaxValue);
                        if (element.Unit != null)
                        {
                            sectionInfo.col2 = convMin + element.Unit + " To " + convMax + element.Unit;
                        }
                    }
                    else if (element.Unit == "bars" || element.Unit == "kPa" || element.Unit == "psig")
                    {
                        convMin = Utilities.ConvertPressure(element, element.MinValue);
                        convMax = Utilities.ConvertPressure(element, element.MaxValue);
                        if (element.Unit != null)
                        {
                            sectionInfo.col2 = convMin + " " + element.Unit + " To " + convMax + " " + element.Unit;
                        }
                    }
                    else if (element.Unit == "Hours")
                    {
                        convMin = Utilities.ConvertMinuteToHour(element, element.MinValue);
                        convMax = Utilities.ConvertMinuteToHour(element, element.MaxValue);
                        sectionInfo.col2 = convMin + " " + element.Unit + " To " + convMax + " " + element.Unit;
                    }
                    else if (element.Unit != null)
                    {
                        sectionInfo.col2 = element.MinValue + " " + element.Unit + " To " + element.MaxValue + " " + element.Unit;
                    }
                    else
                    {
                        sectionInfo.col2 = element.MinValue + " To " + element.MaxValue;
                    }
                }
            }

            else if (section.Name == ControlResource.DataMicroprocessorSetup_tsbMessages_Text)
            {
                // Two columns: col1 parameter text, col2 message text, using DefaultValue when
                // Value is blank.
                sectionInfo.col1 = element.Text;
                if (element.Value.Trim() == "" || element.Value == null)
                    sectionInfo.col2 = element.DefaultValue;
                else
                    sectionInfo.col2 = element.Value;
            }
            AddRow(sectionInfo);

        }

        /// <summary>
        /// Appends to the list field that ProcessISection returns, so rows print in the order they
        /// are added.
        /// </summary>
        private void AddRow(SectionInfoType2 sectionInfo)
        {
            this.sectionInfo.Add(sectionInfo);
        }

        /// <summary>
        /// Fills a heading row and adds it. state 0 carries the section title, state 1 the column
        /// widths as text, and state 2 the column captions. Unused columns are passed as null.
        /// </summary>
        private void UpdateColumnWidthHeading(SectionInfoType2 secInfo, byte state, string col1, string col2, string col3,string col4)
        {
            secInfo.state = state;
            secInfo.col1 = col1;
            secInfo.col2 = col2;
            secInfo.col3 = col3;
            secInfo.col4 = col4;
            AddRow(secInfo);
        }


        /// <summary>
        /// Returns the row list for the first intelliset name. For each of eight sections in a
        /// fixed order it adds three heading rows, then the element rows. The column widths sum to
        /// about the same width: 135+100+300+110 = 645 for Configuration and 350+300 = 650 for
        /// Meters.
        /// </summary>
        public ArrayList ProcessISection(DockManager dockManager)
        {
            this.dockManager = dockManager;
            // The settings adapter is taken from the first control of the docked setup tool
            // window. The same window later supplies the previous config name and online details.
            settingsAdapter = ((DataMicroprocessorSetup)(dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0])).settingsAdapter;

            // Each standard section serves as the source of UseForAllIntellisets flags for the
            // matching section of the printed intelliset.
            Hashtable stdIntelliset = settingsAdapter.Setup.GetIntellisetByName(settingsAdapter.Setup.GetStandardIntelliset());

            SectionInfoType2 sectionInfo = new SectionInfoType2();

            ArrayList intellisetName = settingsAdapter.Setup.GetIntellisetNames();

            // The body runs once, for intellisetName[0], and the break at its end leaves the loop.
            // An empty name list throws on the index.
            for (int i = 0; i < 1; )
            {

                Hashtable hashintelliset = settingsAdapter.Setup.GetIntellisetByName(intellisetName[i].ToString());

                // as ISection yields null for a missing or non-section entry.
                // ProcessIntellisetData then adds no element rows, but the heading rows are still
                // written.
                ISection s = hashintelliset[SectionName.Configuration] as ISection;
                ISection sStd = stdIntelliset[SectionName.Configuration] as ISection;
                // Only the Configuration title row also carries the intelliset name, in col2.
                UpdateColumnWidthHeading(sectionInfo, 0, ControlResource.DataMicroprocessorSetup_tsbConfiguration_Text, intellisetName[i].ToString(), null,null);
                UpdateColumnWidthHeading(sectionInfo, 1, "135", "100", "300","110");
                UpdateColumnWidthHeading(sectionInfo, 2, ControlResource.Print_UseForAllIntellisets, ControlResource.Print_IncludeOnCard, ControlResource.Print_Parameter, ControlResource.Print_MySetting);
                ProcessIntellisetData(s, sStd);
                
                // Functional follows Configuration, so its lockout lookups and IsSSParamTogether
                // checks can use elements already mapped or read from Configuration.
                s = hashintelliset[SectionName.Functional] as ISection;
                sStd = stdIntelliset[SectionName.Functional] as ISection;
                UpdateColumnWidthHeading(sectionInfo, 0, ControlResource.DataMicroprocessorSetup_tsbFunctional_Text, null, null, null);
                UpdateColumnWidthHeading(sectionInfo, 1, "135", "200", "200", "110");
                UpdateColumnWidthHeading(sectionInfo, 2, ControlResource.Print_UseForAllIntellisets, ControlResource.Print_Events, ControlResource.Print_MySetting, ControlResource.Print_Locked);
                ProcessIntellisetData(s, sStd);

                s = hashintelliset[SectionName.Meters] as ISection;
                sStd = stdIntelliset[SectionName.Meters] as ISection;
                UpdateColumnWidthHeading(sectionInfo, 0, ControlResource.DataMicroprocessorSetup_tsbMeters_Text, null, null, null);
                UpdateColumnWidthHeading(sectionInfo, 1, "350", "300", null,null);
                UpdateColumnWidthHeading(sectionInfo, 2, ControlResource.Print_Parameter, ControlResource.Print_MySetting, null, null);
                ProcessIntellisetData(s, sStd);

                s = hashintelliset[SectionName.Printer] as ISection;
                sStd = stdIntelliset[SectionName.Printer] as ISection;
                UpdateColumnWidthHeading(sectionInfo, 0, ControlResource.DataMicroprocessorSetup_tsbPrinter_Text, null, null, null);
                UpdateColumnWidthHeading(sectionInfo, 1, "135", "270", "245", null);
                UpdateColumnWidthHeading(sectionInfo, 2, ControlResource.Print_UseForAllIntellisets, ControlResource.Print_Parameter, ControlResource.Print_MySetting, null);
                ProcessIntellisetData(s, sStd);

                s = hashintelliset[SectionName.Sensors] as ISection;
                sStd = stdIntelliset[SectionName.Sensors] as ISection;
                UpdateColumnWidthHeading(sectionInfo, 0, ControlResource.DataMicroprocessorSetup_tsbSensors_Text, null, null, null);
                UpdateColumnWidthHeading(sectionInfo, 1, "135", "270", "245", null);
                UpdateColumnWidthHeading(sectionInfo, 2, ControlResource.Print_UseForAllIntellisets, ControlResource.Print_Sensors, ControlResource.Print_MyLogging, null);
                ProcessIntellisetData(s, sStd);

                s = hashintelliset[SectionName.Events] as ISection;
                sStd = stdIntelliset[SectionName.Events] as ISection;
                UpdateColumnWidthHeading(sectionInfo, 0, ControlResource.DataMicroprocessorSetup_tsbEvents_Text, null, null, null);
                UpdateColumnWidthHeading(sectionInfo, 1, "135", "270", "245", null);
                UpdateColumnWidthHeading(sectionInfo, 2, ControlResource.Print_UseForAllIntellisets, ControlResource.Print_Events, ControlResource.Print_MyLogging, null);
                ProcessIntellisetData(s, sStd);

                s = hashintelliset[SectionName.Intervals] as ISection;
                sStd = stdIntelliset[SectionName.Intervals] as ISection;
                UpdateColumnWidthHeading(sectionInfo, 0, ControlResource.DataMicroprocessorSetup_tsbIntervals_Text, null, null, null);
                UpdateColumnWidthHeading(sectionInfo, 1, "135", "270", "245", null);
                UpdateColumnWidthHeading(sectionInfo, 2, ControlResource.Print_UseForAllIntellisets, ControlResource.Print_Parameter, ControlResource.Print_MyLogging, null);
                ProcessIntellisetData(s, sStd);

                s = hashintelliset[SectionName.CustomMessages] as ISection;
                sStd = stdIntelliset[SectionName.CustomMessages] as ISection;
                UpdateColumnWidthHeading(sectionInfo, 0, ControlResource.DataMicroprocessorSetup_tsbMessages_Text, null, null, null);
                UpdateColumnWidthHeading(sectionInfo, 1, "130", "270", "245", null);
                UpdateColumnWidthHeading(sectionInfo, 2, ControlResource.Print_UseForAllIntellisets, ControlResource.Print_Parameter, ControlResource.Print_Value, null);
                ProcessIntellisetData(s, sStd);

                // Ends the single pass. The list field holds every heading and element row added
                // above.
                break;
            }
            return this.sectionInfo;
        }

        /// <summary>
        /// Needs ProcessISection to have run. settingsAdapter and dockManager come from it, and
        /// reader is only created when at least one section was non-null. fileName is the previous
        /// config name, which may be null.
        /// </summary>
        public void getHeader(out string modelNum, out string modelFamily, out string fileName)
        {
            modelNum = settingsAdapter.ModelNumber;
            modelFamily = reader.GetModelParent("ModelFamily", "UnitModelNo", modelNum);
            fileName = ((DataMicroprocessorSetup)(dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0])).getDefaultPreviousConfig();
            
        }

        /// <summary>
        /// Returns the online details section from the docked setup tool window. Needs dockManager
        /// from ProcessISection.
        /// </summary>
        public void getOnlineHeader(out ISection microprocessorDataInfo)
        {
            microprocessorDataInfo = ((DataMicroprocessorSetup)(dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0])).getOnlineDetails();
        }

        /// <summary>
        /// Delegates the revision formatting of the element to the docked setup tool window. Needs
        /// dockManager from ProcessISection.
        /// </summary>
        public string getFormattedValue(ISectionElement Element)
        {
            return ((DataMicroprocessorSetup)(dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0])).getFormatedRevision(Element);
        }


        #endregion

    }
}
