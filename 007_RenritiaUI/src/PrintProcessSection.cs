/*
 * Builds the list of rows used to print a controller settings report. ProcessISection picks the
 * sections from the setup mode and print format, appends a title row, a row of numeric strings and
 * a heading row for each section, then walks the section's elements and appends one data row with
 * state 3 for each element it prints. Elements go through processIntellisetData on the intelliset
 * path or processSectionElements on the other setups; both filter them, run their OnShow handlers
 * against a shared one-row grid and uiContext, and hand them to one of three formatters that fill
 * col1 to col5. The formatters keep cross-element state in blnIsCityMode and PrintDependency, so
 * an element that sets a flag must come before the elements the flag hides or reshapes. setEnum
 * must run before ProcessISection, and ProcessISection before getHeader, getOnlineHeader or
 * getFormattedValue, which read the dockManager, settingsAdapter and reader it leaves behind.
 */
namespace Renritia.UI
{
    #region namespace

    #region system

    using System;
    using System.Collections;
    using System.Configuration;
    using System.Drawing.Printing;
    using System.Linq;
    using System.Windows.Forms;

    #endregion system

    #region Project

    using Renritia.Common;
    using Renritia.Common.Resources;
    using Renritia.DataLink;
    using Renritia.Driver;
    using Renritia.Framework;

    #region Controls
    using Renritia.Controls;
    #endregion Controls

    using ActiproSoftware.UIStudio.Dock;

    #endregion project

    #endregion namespace
    /// <summary>
    /// Extends PrintStructure and keeps the per-print choices (setup mode, format, kind of
    /// intelliset, controller state) in fields instead of parameters. The private formatters read
    /// those fields directly, so ProcessISection and setEnum must set them before any element is
    /// formatted.
    /// </summary>
    internal sealed class PrintProcessSection : PrintStructure
    {
        #region Private Members

        /// <summary>
        /// Output list returned by ProcessISection. addRow is its only writer and nothing ever
        /// clears it, so a second ProcessISection call on the same instance returns the rows of
        /// both runs, in the order they were added.
        /// </summary>
        private ArrayList sectionInfo = new ArrayList();
        /// <summary>
        /// Stored by ProcessISection. Every lookup of the DataMicroprocessorSetup tool window
        /// (settings, sections, previous config name, online details, controller state) goes
        /// through it, so the public getters at the end need ProcessISection to have run first.
        /// </summary>
        private DockManager dockManager;
        /// <summary>
        /// Taken from the tool window in ProcessISection; it supplies the intelliset names and
        /// tables on the intelliset path and the model number returned by getHeader.
        /// </summary>
        private SettingsAdapter settingsAdapter;
        /// <summary>
        /// Section table keyed by Enumerations.SectionName, read from the tool window for the
        /// Configuration, DataMicroprocessorSetup and Maintenance setups. The intelliset path reads
        /// per-intelliset tables from settingsAdapter instead and never touches this field.
        /// </summary>
        private Hashtable iSections;
        /// <summary>
        /// Shared context. Element and Control are overwritten before each OnShow call, and
        /// ElementMapper collects elements by name from every section mapped on this instance,
        /// which is what lets the lockout and CNF6 lookups reach elements of other sections.
        /// </summary>
        private Context uiContext;
        /// <summary>
        /// Grid with one column named "Value" and one row, built in the constructor. Its first row
        /// is handed to OnShow handlers as the control, and its column is what makes the
        /// ColumnCount &gt; 0 tests pass.
        /// </summary>
        private DataGridView dgv;
        /// <summary>
        /// Cast from the int passed to setEnum; it decides which formatter each element is passed
        /// to and which heading layouts ProcessISection writes.
        /// </summary>
        private printFormatType format;
        /// <summary>
        /// Cast from the int passed to setEnum; it selects the branch of ProcessISection and the
        /// element filters in processIntellisetData and processSectionElements.
        /// </summary>
        private setUp setup;
        /// <summary>
        /// Replaced with a new MasterXMLReader at the start of each processed section. The
        /// Functional branches use it for lockout lookups and getHeader uses it for the model
        /// family, so it stays null until at least one non-null section has been processed.
        /// </summary>
        private MasterXMLReader reader;
        /// <summary>
        /// Refreshed only by updateActiveController, which runs only for the
        /// MicroprocessorDataSetup format. With other formats processSectionElements sees the last
        /// value stored, which is false on a new instance.
        /// </summary>
        private bool isControllerActive;
        /// <summary>
        /// Starts true, so the non-intelliset setups always use the standard column choices of the
        /// formatters. The intelliset loop in ProcessISection sets it per intelliset and leaves the
        /// value of the last intelliset behind.
        /// </summary>
        private bool isStandardIntelliset = true;
        /// <summary>
        /// Static, so the city mode picked from a UnitOperation element is shared by every instance
        /// and survives between prints until the next UnitOperation element is formatted.
        /// </summary>
        static bool blnIsCityMode;
        #endregion

        #region Constructor

        /// <summary>
        /// Builds the grid with a single column named "Value" and adds a row; the processing
        /// methods later address that cell as Rows[0].Cells["Value"].
        /// </summary>
        public PrintProcessSection()
        {
            dgv = new DataGridView();
            dgv.Columns.Add("Value", "Value");
            dgv.Rows.Add();
        }
        #endregion

        #region Private Method

        /// <summary>
        /// Formats one section of an intelliset. It copies the UseForAllIntellisets flags from the
        /// matching standard-intelliset section, registers the section's elements by name, and
        /// passes each element that survives the filters to UpdateBlankWorksheet or
        /// UpdateCurrentSetFile according to format. A null section adds no data rows.
        /// </summary>
        private void processIntellisetData(ISection section, ISection stdSec)
        {
            // Must run before the flag test below, because blnUseAllIntellisets reads the values
            // copied here. The same section object comes back, so the copied flags stay on this
            // intelliset's elements after printing.
            section = UpdateUseForAllIntelliset(section, stdSec);
            // Placed before the null check because AddSectionToElementMapper returns on a null
            // section by itself.
            AddSectionToElementMapper(section);
            if (section != null)
            {
                // A fresh reader per section; UpdateCurrentSetFile's Functional branch calls
                // GetLockoutDependency on it.
                reader = new MasterXMLReader();
                if (dgv.ColumnCount > 0)
                {
                    // Elements are visited in the order the section returns them, and that order
                    // is the order of the printed rows and of the flag updates the formatters
                    // make.
                    ISectionElement[] SecElements = section.GetSectionElements();
                    if (SecElements != null)
                    {
                        foreach (ISectionElement Element in SecElements)
                        {
                            // Hidden elements are never formatted, so they add no row and cannot
                            // change city mode or the PrintDependency flags.
                            if (Element.Visible)
                            {
                                // This method only runs with setup Intelliset, so this test and
                                // the next always pass here and the deciding test is bit 4 of
                                // ShowInAsEnum: a value of 5 passes, a value of 3 is skipped.
                                if (setup != setUp.DataMicroprocessorSetup || ((int)Element.ShowInAsEnum & 1) != 0)
                                {
                                    if (setup != setUp.DataMicroprocessorSetup || ((int)Element.ShowInAsEnum & 2) != 0)
                                    {
                                        if ((setup == setUp.Configuration || setup == setUp.None || setup == setUp.Maintenance) || (((int)Element.ShowInAsEnum & 4) != 0))
                                        {
                                            // Any value other than null, empty or the exact
                                            // lowercase "false" counts as true, so "False" or "0"
                                            // also enable the element on a non-standard
                                            // intelliset.
                                            bool blnUseAllIntellisets = (string.IsNullOrEmpty(Element.UseForAllIntellisets) || Element.UseForAllIntellisets == "false") ? false : true;
                                            // The standard intelliset prints every element that
                                            // passed the filters; any other intelliset prints only
                                            // elements flagged for all intellisets.
                                            if (isStandardIntelliset || blnUseAllIntellisets)
                                            {
                                                // OnShow handlers run only for elements that have at
                                                // least one, and they run before formatting, so any
                                                // change they make to the element is what gets
                                                // printed.
                                                ISectionElementFunctionHandler[] FuncHandlers = Element.GetFunctionHandlers();
                                                if ((FuncHandlers != null) && (FuncHandlers.Length > 0))
                                                {
                                                    // The shared cell is cleared and re-tagged with this
                                                    // element's name every time, so the row never
                                                    // carries the previous element's value or tag into
                                                    // this handler run.
                                                    dgv.Rows[0].Cells["Value"].Value = null;
                                                    ControlTag TagInfo = new ControlTag(Element.Name, Element.Name);
                                                    dgv.Rows[0].Cells["Value"].Tag = TagInfo;
                                                    uiContext.Element = Element;
                                                    uiContext.Control = dgv.Rows[0];
                                                    // uiContext.Element and uiContext.Control were set
                                                    // just above; ExecuteFunction receives only the
                                                    // context, so both must be assigned before the call.
                                                    Utilities.ExecuteFunction(Enumerations.EnumFunction.OnShow, uiContext);
                                                }
                                                // Any other format adds no row on this path;
                                                // MicroprocessorDataSetup is handled only by
                                                // processSectionElements.
                                                if (this.format == printFormatType.BlankWorksheet)
                                                {
                                                    UpdateBlankWorksheet(Element, section);
                                                }
                                                else if (this.format == printFormatType.CurrentSetFile)
                                                {
                                                    UpdateCurrentSetFile(Element, section);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Copies UseForAllIntellisets onto the section by position: element i takes the flag of
        /// standard element i, so both sections must list their elements in the same order and the
        /// standard one must have at least as many. Returns the same section object; a null section
        /// comes back unchanged.
        /// </summary>
        private ISection UpdateUseForAllIntelliset(ISection section, ISection stdSec)
        {
            if (section != null)
            {
                reader = new MasterXMLReader();
                if (dgv.ColumnCount > 0)
                {
                    ISectionElement[] SecElements = section.GetSectionElements();
                    // The standard section is dereferenced without a null test, so callers must
                    // pass a standard section whenever the intelliset section is non-null.
                    ISectionElement[] StdSecElemnets = stdSec.GetSectionElements();
                    if (SecElements != null)
                    {
                        // i walks the standard elements in step with the foreach; for example the
                        // third element of the section takes the flag of StdSecElemnets[2].
                        int i = 0;
                        foreach (ISectionElement Element in SecElements)
                        {
                            Element.UseForAllIntellisets = StdSecElemnets[i].UseForAllIntellisets;
                            i++;
                        }

                    }
                }
            }
            return section;
        }
        /// <summary>
        /// Adds one row for a blank worksheet: col1 the element text, col2 the allowed values or
        /// range, col3 the default value with unit, and blank trailing cells, matching the
        /// Parameter, Setting, Default headings ProcessISection writes. Some elements only set
        /// shared flags or are skipped; an early return adds no row.
        /// </summary>
        private void UpdateBlankWorksheet(ISectionElement element, ISection section)
        {
            // A new row per element; its fields are filled below and it is appended once at the
            // end.
            SectionInfo row = new SectionInfo();
            //override default setting as they are column name in default configuration
            if (element.Name == "UnitOperation")
            {
                // UnitOperation value "2" turns city mode on and any other value turns it off; the
                // element still gets its own row. UnitOperation has to be formatted before
                // CityPiekMode and SilentMode for their filters below to reflect it.
                if (element.Value == "2")
                {
                    blnIsCityMode = true;
                }
              else{
                blnIsCityMode = false;}
            }
            if (element.Name == "SSParameters")
            {
                // SSParameters "1" sets PrintDependency.IsSSParamTogether and any other value
                // clears it; later elements whose names contain Perish or Frozen read the flag.
                if (element.Value == "1")
                {
                    PrintDependency.IsSSParamTogether = true;
                }
                else
                {
                    PrintDependency.IsSSParamTogether = false;
                }
            }
            // CityPiekMode rows print only in city mode and SilentMode rows only outside it, so
            // for any one mode value the two are never printed together.
            if (element.Name == "CityPiekMode" && !blnIsCityMode)
            {
                return;
            }
            if (element.Name == "SilentMode" && blnIsCityMode)
            {
                return;
            }
        
            // State 3 marks a data row, as opposed to the 0, 1 and 2 heading rows written by
            // updateColumnWidthHeading.
            row.state = 3;
            string strElementText = element.Text;
            // With SS parameters together, names containing Perish print with that word removed
            // from their text and names containing Frozen are dropped; a text "Perish Setpoint"
            // becomes " Setpoint", leading space kept.
            if (element.Name.Contains("Perish") && PrintDependency.IsSSParamTogether)
            {
                strElementText = strElementText.Replace("Perish", "");
            }
            if (element.Name.Contains("Frozen") && PrintDependency.IsSSParamTogether)
            {
                return;
            }
            row.col1 = strElementText;
            // Messages rows show only the default value in col2 and an empty col3; no range is
            // printed for them.
            if (section.Name == ControlResource.DataMicroprocessorSetup_tsbMessages_Text)
            {
                if (row.col2 == null)
                {
                    row.col2 = element.DefaultValue;
                }
                row.col3 = "";

            }
            else if (section.Name == ControlResource.DataMicroprocessorSetup_tsbConfiguration_Text || section.Name == ControlResource.DataMicroprocessorSetup_tsbFunctional_Text || section.Name == ControlResource.DataMicroprocessorSetup_tsbMeters_Text || section.Name == ControlResource.DataMicroprocessorSetup_tsbPrinter_Text || section.Name == ControlResource.DataMicroprocessorSetup_tsbSensors_Text || section.Name == ControlResource.DataMicroprocessorSetup_tsbEvents_Text || section.Name == ControlResource.DataMicroprocessorSetup_tsbIntervals_Text)
            {
                //add Enumeration for column 2
                if (element.Enumeration != null && element.Enumeration.Length > 0)
                {
                    // Joins all enumeration values with " / ", with no separator after the last;
                    // values "Off", "On", "Auto" give "Off / On / Auto".
                    for (int i = 0; i < element.Enumeration.Length; i++)
                    {
                        SectionElementEnumeration eNum = element.Enumeration[i];
                        row.col2 += eNum.Value;
                        if (i != element.Enumeration.Length - 1)
                        {
                            row.col2 += " / ";
                        }
                    }
                    // col3 takes the value of the first entry whose key, as a string, equals
                    // DefaultValue. If none matches, col3 stays null and the unit step below
                    // leaves it holding only the unit text.
                    foreach (SectionElementEnumeration enumer in element.Enumeration)
                    {
                        if (enumer.Key.ToString() == element.DefaultValue)
                        {
                            row.col3 = enumer.Value;
                            break;
                        }
                    }
                    if (element.Unit != null)
                    {
                        // Degree units are appended without a space and all other units with one:
                        // "5" and "°C" give "5°C", "5" and "bars" give "5 bars". The same rule is
                        // used in every formatter below.
                        if (element.Unit == "°F" || element.Unit == "°C")
                        {
                            row.col3 += element.Unit;
                        }
                        else
                        {
                            row.col3 += " " + element.Unit;
                        }
                    }

                }
                else if (element.MinValue != null && element.MaxValue != null)
                {
                    // Without an enumeration but with both bounds, col2 shows "min To max";
                    // temperature, pressure and Hours bounds go through the Utilities converters
                    // first, any other unit prints the stored bounds.
                    string min, max;
                    if (element.Unit == "°F" || element.Unit == "°C")
                    {
                        min = Utilities.ConvertTemp(element, element.MinValue);
                        max = Utilities.ConvertTemp(element, element.MaxValue);
                        if (element.Unit != null)
                        {
                            row.col2 = min + element.Unit + " To " + max + element.Unit;
                        }
                    }
                    else if ((element.Unit == "bars" || element.Unit == "kPa" || element.Unit == "psig"))
                    {
                        min = Utilities.ConvertPressure(element, element.MinValue);
                        max = Utilities.ConvertPressure(element, element.MaxValue);
                        if (element.Unit != null)
                        {
                            row.col2 = min + " " + element.Unit + " To " + max + " " + element.Unit;
                        }
                    }
                    else if (element.Unit == "Hours")
                    {
                        min = Utilities.ConvertMinuteToHour(element, element.MinValue);
                        max = Utilities.ConvertMinuteToHour(element, element.MaxValue);
                        if (element.Unit != null)
                        {
                            row.col2 = min + " " + element.Unit + " To " + max + " " + element.Unit;
                        }

                    }
                    else
                    {
                        if (element.Unit != null)
                        {
                            // MinValue "0", MaxValue "10" and Unit "min" give "0 min To 10 min";
                            // without a unit the text is "0 To 10".
                            row.col2 = element.MinValue + " " + element.Unit + " To " + element.MaxValue + " " + element.Unit;
                        }
                        else
                        {
                            row.col2 = element.MinValue + " To " + element.MaxValue;
                        }
                    }
                    // col3 is filled only when the element has a default; temperature elements can
                    // show "Off" instead of it.
                    if (element.DefaultValue != null)
                    {
                        if ((element.Unit == "°F" || element.Unit == "°C"))
                        {
                            // A temperature element prints "Off" when its Value equals one of the
                            // four listed strings or parses to a number outside
                            // MinValue..MaxValue; Min "-10", Max "30", Value "35" gives "Off".
                            // Convert.ToSingle returns 0 for null and throws FormatException for
                            // non-numeric text.
                            if ((element.Value == "48.9" || element.Value == "1.5" || element.Value == "0.5" || element.Value == "49.4") ||
                                (Convert.ToSingle(element.Value) > Convert.ToSingle(element.MaxValue) || Convert.ToSingle(element.Value) < Convert.ToSingle(element.MinValue)))
                            {
                                // A null Value reaches this point only when 0 lies outside the
                                // range; col3 then stays unset, so neither "Off" nor the default
                                // is shown.
                                if (element.Value != null)
                                    row.col3 = "Off";
                            }
                            else
                            {
                                // The default, not the current value, is what a blank worksheet
                                // shows, converted like the bounds.
                                row.col3 = Utilities.ConvertTemp(element, element.DefaultValue);
                            }
                        }
                        else if ((element.Unit == "bars" || element.Unit == "kPa" || element.Unit == "psig"))
                        {
                            row.col3 = Utilities.ConvertPressure(element, element.DefaultValue);
                        }
                        else if (element.Unit == "Hours")
                        {
                            row.col3 = Utilities.ConvertMinuteToHour(element, element.DefaultValue);
                        }
                        else
                        {
                            row.col3 = element.DefaultValue;
                        }
                    }
                    // The unit is kept off the marker texts "Set to Setpoint" and "Off" so they
                    // print as plain words.
                    if (element.Unit != null && row.col3 != "Set to Setpoint" && row.col3 != "Off")
                    {
                        if (element.Unit == "°F" || element.Unit == "°C")
                        {
                            row.col3 += element.Unit;
                        }
                        else
                        {
                            row.col3 += " " + element.Unit;
                        }
                    }
                }
                // Functional rows get two empty trailing cells and the other listed sections one,
                // matching the five- and four-column headings ProcessISection writes for blank
                // worksheets.
                if (section.Name == ControlResource.DataMicroprocessorSetup_tsbFunctional_Text)
                {
                    row.col4 = "";
                    row.col5 = "";//"Locked" column
                }
                else
                {
                    row.col4 = "";//"My Setting" column
                }
            }
            // Every path that does not return early adds exactly one row, including sections
            // outside the listed names.
            addRow(row);
        }
        /// <summary>
        /// Adds one row with an intelliset's current settings. Column positions depend on
        /// isStandardIntelliset: the standard intelliset puts use-for-all and include-on-card flags
        /// first and the other values after them, while other intellisets use text, range and
        /// value, matching the headings ProcessISection writes for each. A section matching no
        /// branch gives a row with only the state set.
        /// </summary>
        private void UpdateCurrentSetFile(ISectionElement element, ISection section)
        {
            // The UnitOperation, SSParameters, CityPiekMode and SilentMode handling below works
            // exactly as in UpdateBlankWorksheet, so the same element order matters here.
            SectionInfo row = new SectionInfo();
            //override default setting as they are column name in default configuration
            if (element.Name == "UnitOperation")
            {
                if (element.Value == "2")
                {
                    blnIsCityMode = true;
                }
            else{
                blnIsCityMode = false;}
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
            if (element.Name == "CityPiekMode" && !blnIsCityMode)
            {
                return;
            }
            if (element.Name == "SilentMode" && blnIsCityMode)
            {
                return;
            }
            
            row.state = 3;
            if (section.Name == ControlResource.DataMicroprocessorSetup_tsbConfiguration_Text)
            {
                // ProductShieldFresh "0" sets PrintDependency.ProductFreshOff and any other value
                // clears it. The flag outlives this call, so ProductShieldFresh must precede
                // ProductShieldFreshTemp and ProductShieldFreshProtect, or a value left from an
                // earlier element or print decides whether they are dropped.
                if (element.Name == "ProductShieldFresh")
                {
                    if (element.Value == "0")
                    {
                        PrintDependency.ProductFreshOff = true;
                    }
                    else
                    {
                        PrintDependency.ProductFreshOff = false;
                    }
                }
                if (PrintDependency.ProductFreshOff == true)
                {
                    if (element.Name == "ProductShieldFreshTemp" || element.Name == "ProductShieldFreshProtect")
                    {
                        return;
                    }
                }
                // Standard layout: col1 use-for-all flag, col2 include-on-card flag, col3 text,
                // col4 range, col5 value. Other intellisets: col1 text, col2 range, col3 value.
                if (isStandardIntelliset)
                {
                    row.col3 = element.Text;
                }
                else
                {
                    row.col1 = element.Text;
                }
                // Only the exact strings "true" and "false" become YES and NO; any other non-null
                // value leaves col1 empty, unlike the looser test in processIntellisetData.
                if (isStandardIntelliset && element.UseForAllIntellisets != null)
                {
                    if (element.UseForAllIntellisets == "true")
                    {
                        row.col1 = "YES";
                    }
                    else if (element.UseForAllIntellisets == "false")
                    {
                        row.col1 = "NO";
                    }
                }
                if (isStandardIntelliset)
                {
                    if (element.WriteOnCard || element.WriteOnCard == false)
                    {
                        // The include-on-card column is filled only when UseForAllIntellisets is
                        // null, so an element that carries a use-for-all flag shows that flag in
                        // col1 and nothing in col2.
                        if (element.UseForAllIntellisets == null)
                        {
                            if (element.WriteOnCard)
                            {
                                row.col2 = "YES";
                            }
                            else if (element.WriteOnCard == false)
                            {
                                row.col2 = "NO";
                            }
                        }
                    }
                }
                // The current Value is converted with the same Utilities call used for the bounds;
                // the result goes to col5 in the standard layout and col3 otherwise.
                if (element.Unit == "°F" || element.Unit == "°C")
                {
                    if (isStandardIntelliset)
                    {
                        row.col5 = Utilities.ConvertTemp(element, element.Value);
                    }
                    else
                    {
                        row.col3 = Utilities.ConvertTemp(element, element.Value);
                    }
                }
                else if ((element.Unit == "bars" || element.Unit == "kPa" || element.Unit == "psig"))
                {
                    if (isStandardIntelliset)
                    {
                        row.col5 = Utilities.ConvertPressure(element, element.Value);
                    }
                    else
                    {
                        row.col3 = Utilities.ConvertPressure(element, element.Value);
                    }
                }
                else if (element.Unit == "Hours")
                {
                    if (isStandardIntelliset)
                    {
                        row.col5 = Utilities.ConvertMinuteToHour(element, element.Value);
                    }
                    else
                    {
                        row.col3 = Utilities.ConvertMinuteToHour(element, element.Value);
                    }
                }
                else
                {
                    if (isStandardIntelliset)
                    {
                        row.col5 = element.Value;
                    }
                    else
                    {
                        row.col3 = element.Value;
                    }
                }
                // Appends the unit to whichever value column this layout uses, with the degree
                // rule described in UpdateBlankWorksheet.
                if (element.Unit != null)
                {
                    if (isStandardIntelliset)
                    {
                        if (row.col5 != "Set to Setpoint")
                        {
                            if (element.Unit == "°F" || element.Unit == "°C")
                            {
                                row.col5 += element.Unit;
                            }
                            else
                            {
                                row.col5 += " " + element.Unit;
                            }
                        }
                    }
                    else
                    {
                        if (row.col3 != "Set to Setpoint")
                        {
                            if (element.Unit == "°F" || element.Unit == "°C")
                            {
                                row.col3 += element.Unit;
                            }
                            else
                            {
                                row.col3 += " " + element.Unit;
                            }
                        }
                    }
                }
                #region range
                // With an enumeration, the range column lists every value and the value column is
                // replaced by the entry whose key equals Value, then gets the unit again; this
                // overwrites the converted value written above.
                if (element.Enumeration != null && element.Enumeration.Length > 0)
                {
                    for (int i = 0; i < element.Enumeration.Length; i++)
                    {
                        SectionElementEnumeration eNum = element.Enumeration[i];
                        if (isStandardIntelliset)
                        {
                            // Range text goes to col4 for the standard intelliset and col2
                            // otherwise, matching the Setting heading position of each layout.
                            row.col4 += eNum.Value; //ADD RANGE VALUE
                        }
                        else
                        {
                            row.col2 += eNum.Value;//ADD RANGE VALUE
                        }
                        if (i != element.Enumeration.Length - 1)
                        {
                            if (isStandardIntelliset)
                            {
                                row.col4 += " / ";
                            }
                            else
                            {
                                row.col2 += " / ";
                            }
                        }
                    }
                    if (isStandardIntelliset)
                    {
                        foreach (SectionElementEnumeration enumer in element.Enumeration)
                        {
                            if (enumer.Key.ToString() == element.Value)
                            {
                                row.col5 = enumer.Value;
                                break;
                            }
                        }
                        if (element.Unit != null && row.col5 != "Set to Setpoint")
                        {
                            if (element.Unit == "°F" || element.Unit == "°C")
                            {
                                row.col5 += element.Unit;
                            }
                            else
                            {
                                row.col5 += " " + element.Unit;
                            }

                        }
                    }
                    else
                    {
                        foreach (SectionElementEnumeration enumer in element.Enumeration)
                        {
                            if (enumer.Key.ToString() == element.Value)
                            {
                                row.col3 = enumer.Value;
                                break;
                            }
                        }
                        if (element.Unit != null && row.col3 != "Set to Setpoint")
                        {
                            if (element.Unit == "°F" || element.Unit == "°C")
                            {
                                row.col3 += element.Unit;
                            }
                            else
                            {
                                row.col3 += " " + element.Unit;
                            }
                        }
                    }
                }
                else if (element.MinValue != null && element.MaxValue != null)
                {
                    // Without an enumeration the range column shows the bounds after the same
                    // conversions used for the value.
                    string min, max;
                    if (element.Unit == "°F" || element.Unit == "°C")
                    {
                        min = Utilities.ConvertTemp(element, element.MinValue);
                        max = Utilities.ConvertTemp(element, element.MaxValue);
                        if (isStandardIntelliset)
                        {
                            row.col4 = min + element.Unit + " To " + max + element.Unit;
                        }
                        else
                        {
                            row.col2 = min + element.Unit + " To " + max + element.Unit;
                        }
                    }
                    else if ((element.Unit == "bars" || element.Unit == "kPa" || element.Unit == "psig"))
                    {
                        min = Utilities.ConvertPressure(element, element.MinValue);
                        max = Utilities.ConvertPressure(element, element.MaxValue);

                        if (isStandardIntelliset)
                        {
                            row.col4 = min + " " + element.Unit + " To " + max + " " + element.Unit;
                        }
                        else
                        {
                            row.col2 = min + " " + element.Unit + " To " + max + " " + element.Unit;
                        }
                    }
                    else if (element.Unit == "Hours")
                    {
                        min = Utilities.ConvertMinuteToHour(element, element.MinValue);
                        max = Utilities.ConvertMinuteToHour(element, element.MaxValue);
                        if (isStandardIntelliset)
                        {
                            // PadRight(1, ' ') only changes an empty bound, turning it into a
                            // single space; any bound of one or more characters is unchanged.
                            row.col4 = min.PadRight(1, ' ') + " " + element.Unit + " To " + max.PadRight(1, ' ') + " " + element.Unit;
                        }
                        else
                        {
                            row.col2 = min.PadRight(1, ' ') + " " + element.Unit + " To " + max.PadRight(1, ' ') + " " + element.Unit;
                        }
                    }
                    else
                    {
                        if (isStandardIntelliset)
                        {
                            if (element.Unit != null)
                            {
                                row.col4 = element.MinValue + " " + element.Unit + " To " + element.MaxValue + " " + element.Unit;
                            }
                            else
                            {
                                row.col4 = element.MinValue + " To " + element.MaxValue;
                            }
                        }
                        else
                        {
                            if (element.Unit != null)
                            {
                                row.col2 = element.MinValue + " " + element.Unit + " To " + element.MaxValue + " " + element.Unit;
                            }
                            else
                            {
                                row.col2 = element.MinValue + " To " + element.MaxValue;
                            }
                        }
                    }
                }
                #endregion
                // Range and FloatRange elements print "Off" when Value equals one of the four
                // listed strings; when the tool window reports a previous config name, a Value
                // outside MinValue..MaxValue also prints "Off", so Min "0", Max "10", Value "12"
                // gives "Off".
                if (element.Type == Enumerations.DataTypes.Range.ToString() || element.Type == Enumerations.DataTypes.FloatRange.ToString())
                {
                    if (((DataMicroprocessorSetup)dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0]).getDefaultPreviousConfig() != null)
                    {
                        // Value is tested for null first, so a null Value never reaches
                        // Convert.ToSingle here; a null MinValue or MaxValue converts to 0.
                        if (element.Value != null && (element.Value == "48.9" ||
                            element.Value == "1.5" || element.Value == "0.5" || element.Value == "49.4" ||
                            (Convert.ToSingle(element.Value) > Convert.ToSingle(element.MaxValue) || Convert.ToSingle(element.Value) < Convert.ToSingle(element.MinValue))))
                        {
                            if (isStandardIntelliset)
                            {
                                row.col5 = "Off";
                            }
                            else
                            {
                                row.col3 = "Off";
                            }

                        }
                    }
                    else
                    {
                        if (element.Value == "48.9" ||
                            element.Value == "1.5" || element.Value == "0.5" || element.Value == "49.4")
                        {
                            if (isStandardIntelliset)
                            {
                                row.col5 = "Off";
                            }
                            else
                            {
                                row.col3 = "Off";
                            }
                        }
                    }
                }
                else if (element.Type == Enumerations.DataTypes.SetPoint.ToString())
                {
                    if (((DataMicroprocessorSetup)dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0]).getDefaultPreviousConfig() != null)
                    {
                        if (element.Value != null)
                        {
                            if (isStandardIntelliset)
                            {
                                row.col5 = "Set to Setpoint";
                            }
                            else
                            {
                                row.col3 = "Set to Setpoint";
                            }
                        }
                    }
                    else
                    {
                        if (element.Value == "48.9" ||
                            element.Value == "1.5" || element.Value == "0.5" || element.Value == "49.4")
                        {
                            if (isStandardIntelliset)
                            {
                                row.col5 = "Set to Setpoint";
                            }
                            else
                            {
                                row.col3 = "Set to Setpoint";
                            }
                        }
                    }
                }
            }
            else if (section.Name == "Functional")
            {
                // Same Perish and Frozen handling as the blank worksheet, read from the
                // IsSSParamTogether flag set by an earlier SSParameters element.
                string strElementText = element.Text;
                if (element.Name.Contains("Perish") && PrintDependency.IsSSParamTogether)
                {
                    strElementText = strElementText.Replace("Perish", "");
                }
                if (element.Name.Contains("Frozen") && PrintDependency.IsSSParamTogether)
                {
                    return;
                }
                if (isStandardIntelliset)
                {
                    row.col2 = strElementText;
                }
                else
                {
                    row.col1 = strElementText;

                }
                if (isStandardIntelliset && element.UseForAllIntellisets != null)
                {
                    if (element.UseForAllIntellisets == "true")
                    {
                        row.col1 = "YES";
                    }
                    else if (element.UseForAllIntellisets == "false")
                    {
                        row.col1 = "NO";
                    }
                }
                if (isStandardIntelliset)
                {
                    // GetLockoutDependency gives the name of another element; its Value "0" prints
                    // NO, any other non-null value YES, and null leaves the cell empty. The lookup
                    // goes through ElementMapper, so the named element must belong to a section
                    // already mapped on this instance or to this one.
                    string strLockoutValue = reader.GetLockoutDependency(element.Name);
                    if (!string.IsNullOrEmpty(strLockoutValue))
                    {
                        ISectionElement iSection = uiContext.ElementMapper[strLockoutValue];
                        if (iSection.Value != null)
                        {
                            if (iSection.Value == "0")
                            {
                                row.col5 = "NO";
                            }
                            else
                            {
                                row.col5 = "YES";
                            }
                        }
                    }

                }
                // Current value with conversion; in this branch the unit is appended without the
                // "Set to Setpoint" exception used in Configuration.
                if (element.Unit == "°F" || element.Unit == "°C")
                {
                    if (isStandardIntelliset)
                    {
                        row.col4 = Utilities.ConvertTemp(element, element.Value);
                    }
                    else
                    {

                        row.col3 = Utilities.ConvertTemp(element, element.Value);
                    }
                }
                else if ((element.Unit == "bars" || element.Unit == "kPa" || element.Unit == "psig"))
                {

                    if (isStandardIntelliset)
                    {
                        row.col4 = Utilities.ConvertPressure(element, element.Value);
                    }
                    else
                    {

                        row.col3 = Utilities.ConvertPressure(element, element.Value);
                    }
                }
                else if (element.Unit == "Hours")
                {
                    if (isStandardIntelliset)
                    {
                        row.col4 = Utilities.ConvertMinuteToHour(element, element.Value);
                    }
                    else
                    {

                        row.col3 = Utilities.ConvertMinuteToHour(element, element.Value);
                    }
                }
                else
                {
                    if (isStandardIntelliset)
                    {
                        row.col4 = element.Value;
                    }
                    else
                    {

                        row.col3 = element.Value;
                    }
                }
                if (element.Unit != null)
                {
                    if (isStandardIntelliset)
                    {
                        if (element.Unit == "°F" || element.Unit == "°C")
                        {
                            row.col4 += element.Unit;
                        }
                        else
                        {
                            row.col4 += " " + element.Unit;
                        }
                    }
                    else
                    {
                        if (element.Unit == "°F" || element.Unit == "°C")
                        {
                            row.col3 += element.Unit;
                        }
                        else
                        {
                            row.col3 += " " + element.Unit;
                        }
                    }
                }
                #region range
                // Enumerations fill the range column (col3 standard, col2 otherwise) and the
                // matching entry replaces the value column, then the unit is appended again.
                if (element.Enumeration != null && element.Enumeration.Length > 0)
                {
                    for (int i = 0; i < element.Enumeration.Length; i++)
                    {
                        SectionElementEnumeration eNum = element.Enumeration[i];
                        if (isStandardIntelliset)
                        {
                            row.col3 += eNum.Value; //ADD RANGE VALUE
                        }
                        else
                        {
                            row.col2 += eNum.Value;//ADD RANGE VALUE
                        }
                        if (i != element.Enumeration.Length - 1)
                        {
                            if (isStandardIntelliset)
                            {
                                row.col3 += " / ";
                            }
                            else
                            {
                                row.col2 += " / ";
                            }
                        }
                    }
                    if (isStandardIntelliset)
                    {
                        foreach (SectionElementEnumeration enumer in element.Enumeration)
                        {
                            if (enumer.Key.ToString() == element.Value)
                            {
                                row.col4 = enumer.Value;
                                break;
                            }
                        }
                        if (element.Unit != null)
                        {
                            if (element.Unit == "°F" || element.Unit == "°C")
                            {
                                row.col4 += element.Unit;
                            }
                            else
                            {
                                row.col4 += " " + element.Unit;
                            }
                        }
                    }
                    else
                    {
                        foreach (SectionElementEnumeration enumer in element.Enumeration)
                        {
                            if (enumer.Key.ToString() == element.Value)
                            {
                                row.col3 = enumer.Value;
                                break;
                            }
                        }
                        if (element.Unit != null)
                        {
                            if (element.Unit == "°F" || element.Unit == "°C")
                            {
                                row.col3 += element.Unit;
                            }
                            else
                            {
                                row.col3 += " " + element.Unit;
                            }
                        }
                    }
                }
                else if (element.MinValue != null && element.MaxValue != null)
                {
                    // Bounds follow the same conversions as the value; a generic unit prints the
                    // stored bounds, with the degree spacing rule still applied.
                    string min, max;
                    if (element.Unit == "°F" || element.Unit == "°C")
                    {
                        min = Utilities.ConvertTemp(element, element.MinValue);
                        max = Utilities.ConvertTemp(element, element.MaxValue);
                        if (element.Unit != null)
                        {
                            if (isStandardIntelliset)
                            {
                                row.col3 = min + element.Unit + " To " + max + element.Unit;
                            }
                            else
                            {
                                row.col2 = min + element.Unit + " To " + max + element.Unit;
                            }
                        }
                    }
                    else if ((element.Unit == "bars" || element.Unit == "kPa" || element.Unit == "psig"))
                    {
                        min = Utilities.ConvertPressure(element, element.MinValue);
                        max = Utilities.ConvertPressure(element, element.MaxValue);
                        if (element.Unit != null)
                        {
                            if (isStandardIntelliset)
                            {
                                row.col3 = min + " " + element.Unit + " To " + max + " " + element.Unit;
                            }
                            else
                            {
                                row.col2 = min + " " + element.Unit + " To " + max + " " + element.Unit;
                            }
                        }
                    }
                    else if (element.Unit == "Hours")
                    {
                        min = Utilities.ConvertMinuteToHour(element, element.MinValue);
                        max = Utilities.ConvertMinuteToHour(element, element.MaxValue);
                        if (isStandardIntelliset)
                        {
                            row.col3 = min + " " + element.Unit + " To " + max + " " + element.Unit;
                        }
                        else
                        {
                            row.col2 = min + " " + element.Unit + " To " + max + " " + element.Unit;
                        }
                    }
                    else
                    {
                        if (isStandardIntelliset)
                        {
                            if (element.Unit != null)
                            {
                                if (element.Unit == "°F" || element.Unit == "°C")
                                {
                                    row.col3 = element.MinValue + element.Unit + " To " + element.MaxValue + element.Unit;
                                }
                                else
                                {
                                    row.col3 = element.MinValue + " " + element.Unit + " To " + element.MaxValue + " " + element.Unit;
                                }
                            }
                            else
                            {
                                row.col3 = element.MinValue + " To " + element.MaxValue;
                            }
                        }
                        else
                        {
                            if (element.Unit != null)
                            {
                                if (element.Unit == "°F" || element.Unit == "°C")
                                {
                                    row.col2 = element.MinValue + element.Unit + " To " + element.MaxValue + element.Unit;
                                }
                                else
                                {
                                    row.col2 = element.MinValue + " " + element.Unit + " To " + element.MaxValue + " " + element.Unit;
                                }
                            }
                            else
                            {
                                row.col2 = element.MinValue + " To " + element.MaxValue;
                            }
                        }
                    }
                }
                #endregion
            }
            else if (section.Name == ControlResource.DataMicroprocessorSetup_tsbMeters_Text)
            {
                // Meters ignore the intelliset layout: col1 text, col2 range, col3 value with
                // unit, matching the three Meters headings both intelliset layouts use.
                row.col1 = element.Text;
                // Fills col3 with the raw value and unit only if nothing has set it yet; an
                // enumeration match below replaces it.
                if (row.col3 == null)
                {
                    row.col3 = element.Value;
                    if (element.Unit != null)
                    {
                        if (element.Unit == "°F" || element.Unit == "°C")
                        {
                            row.col3 += element.Unit;
                        }
                        else
                        {
                            row.col3 += " " + element.Unit;
                        }
                    }
                }
                #region range
                if (element.Enumeration != null && element.Enumeration.Length > 0)
                {

                    for (int i = 0; i < element.Enumeration.Length; i++)
                    {
                        SectionElementEnumeration eNum = element.Enumeration[i];
                        row.col2 += eNum.Value; //ADD RANGE VALUE
                        if (i != element.Enumeration.Length - 1)
                        {
                            row.col2 += " / ";
                        }
                    }
                    foreach (SectionElementEnumeration enumer in element.Enumeration)
                    {
                        if (enumer.Key.ToString() == element.Value)
                        {
                            row.col3 = enumer.Value;
                            break;
                        }
                    }
                    if (element.Unit != null)
                    {
                        if (element.Unit == "°F" || element.Unit == "°C")
                        {
                            row.col3 += element.Unit;
                        }
                        else
                        {
                            row.col3 += " " + element.Unit;
                        }
                    }
                }
                else if (element.MinValue != null && element.MaxValue != null)
                {
                    // Meters bounds print as stored, without any of the Utilities conversions.
                    if (element.Unit != null)
                    {
                        if (element.Unit == "°F" || element.Unit == "°C")
                        {
                            row.col2 = element.MinValue + element.Unit + " To " + element.MaxValue + element.Unit;
                        }
                        else
                        {
                            row.col2 = element.MinValue + " " + element.Unit + " To " + element.MaxValue + " " + element.Unit;
                        }
                    }
                    else
                    {
                        row.col2 = element.MinValue + " To " + element.MaxValue;
                    }
                }
                #endregion
            }
            else if (section.Name == ControlResource.DataMicroprocessorSetup_tsbPrinter_Text || section.Name == ControlResource.DataMicroprocessorSetup_tsbSensors_Text || section.Name == ControlResource.DataMicroprocessorSetup_tsbEvents_Text || section.Name == ControlResource.DataMicroprocessorSetup_tsbIntervals_Text)
            {
                // Printer, Sensors, Events and Intervals. Standard layout: col1 use-for-all, col2
                // text, col3 range, col4 value; others: col1 text, col2 range, col3 value. Values
                // and bounds print without conversion.
                if (isStandardIntelliset)
                {

                    row.col2 = element.Text;
                }
                else
                {

                    row.col1 = element.Text;
                }
                if (isStandardIntelliset && element.UseForAllIntellisets != null)
                {
                    if (element.UseForAllIntellisets == "true")
                    {
                        row.col1 = "YES";
                    }
                    else if (element.UseForAllIntellisets == "false")
                    {
                        row.col1 = "NO";
                    }
                }
                if (isStandardIntelliset)
                {
                    if (row.col4 == null)
                    {
                        row.col4 = element.Value;
                        if (element.Unit != null)
                        {
                            if (element.Unit == "°F" || element.Unit == "°C")
                            {
                                row.col4 += element.Unit;
                            }
                            else
                            {
                                row.col4 += " " + element.Unit;
                            }
                        }
                    }
                }
                else
                {
                    if (row.col3 == null)
                    {
                        row.col3 = element.Value;
                        if (element.Unit != null)
                        {
                            if (element.Unit == "°F" || element.Unit == "°C")
                            {
                                row.col3 += element.Unit;
                            }
                            else
                            {
                                row.col3 += " " + element.Unit;
                            }
                        }
                    }
                }
                #region range
                // The range column (col3 or col2) lists every enumeration value, and the value
                // column is replaced by the entry whose key equals Value.
                if (element.Enumeration != null && element.Enumeration.Length > 0)
                {
                    for (int i = 0; i < element.Enumeration.Length; i++)
                    {
                        SectionElementEnumeration eNum = element.Enumeration[i];
                        if (isStandardIntelliset)
                        {
                            row.col3 += eNum.Value;//ADD RANGE VALUE
                        }
                        else
                        {
                            row.col2 += eNum.Value;//ADD RANGE VALUE
                        }
                        if (i != element.Enumeration.Length - 1)
                        {
                            if (isStandardIntelliset)
                            {
                                row.col3 += " / ";
                            }
                            else
                            {
                                row.col2 += " / ";
                            }
                        }
                    }
                    if (isStandardIntelliset)
                    {
                        foreach (SectionElementEnumeration enumer in element.Enumeration)
                        {
                            if (enumer.Key.ToString() == element.Value)
                            {
                                row.col4 = enumer.Value;
                                break;
                            }
                        }

                        if (element.Unit != null)
                        {
                            if (element.Unit == "°F" || element.Unit == "°C")
                            {
                                row.col4 += element.Unit;
                            }
                            else
                            {
                                row.col4 += " " + element.Unit;
                            }
                        }

                    }
                    else
                    {
                        foreach (SectionElementEnumeration enumer in element.Enumeration)
                        {
                            if (enumer.Key.ToString() == element.Value)
                            {
                                row.col3 = enumer.Value;
                                break;
                            }
                        }

                        if (element.Unit != null)
                        {
                            if (element.Unit == "°F" || element.Unit == "°C")
                            {
                                row.col3 += element.Unit;
                            }
                            else
                            {
                                row.col3 += " " + element.Unit;
                            }
                        }
                    }
                }
                else if (element.MinValue != null && element.MaxValue != null)
                {
                    if (isStandardIntelliset)
                    {
                        if (element.Unit != null)
                        {
                            if (element.Unit == "°F" || element.Unit == "°C")
                            {
                                row.col3 = element.MinValue + element.Unit + " To " + element.MaxValue + element.Unit;
                            }
                            else
                            {
                                row.col3 = element.MinValue + " " + element.Unit + " To " + element.MaxValue + " " + element.Unit;
                            }
                        }
                        else
                        {
                            row.col3 = element.MinValue + " To " + element.MaxValue;
                        }
                    }
                    else
                    {
                        if (element.Unit != null)
                        {
                            if (element.Unit == "°F" || element.Unit == "°C")
                            {
                                row.col2 = element.MinValue + element.Unit + " To " + element.MaxValue + element.Unit;
                            }
                            else
                            {
                                row.col2 = element.MinValue + " " + element.Unit + " To " + element.MaxValue + " " + element.Unit;
                            }
                        }
                        else
                        {
                            row.col2 = element.MinValue + " To " + element.MaxValue;
                        }
                    }
                }
                #endregion
            }
            else if (section.Name == ControlResource.DataMicroprocessorSetup_tsbMessages_Text)
            {
                // Standard layout: col1 use-for-all flag, col2 text, col3 value.
                if (isStandardIntelliset)
                {
                    row.col2 = element.Text;
                }
                else
                {
                    row.col1 = element.Text;
                }

                if (isStandardIntelliset && element.UseForAllIntellisets != null)
                {
                    if (element.UseForAllIntellisets == "true")
                    {
                        row.col1 = "YES";
                    }
                    else if (element.UseForAllIntellisets == "false")
                    {
                        row.col1 = "NO";
                    }
                }
                if (isStandardIntelliset)
                {
                    if (row.col3 == null)
                    {
                        // A Value that is null or only whitespace falls back to DefaultValue;
                        // other intellisets print the raw Value below, null included.
                        if (element.Value == null || element.Value.Trim() == "")
                        {
                            row.col3 = element.DefaultValue;
                        }
                        else
                        {
                            row.col3 = element.Value;
                        }
                    }
                }
                else
                {
                    if (row.col2 == null)
                    {
                        row.col2 = element.Value;
                    }
                }
            }
            // Single append point for all branches; the early returns above are the only way an
            // element gets no row.
            addRow(row);
        }
        /// <summary>
        /// Adds one row with the current setting of an element for the Configuration,
        /// DataMicroprocessorSetup and Maintenance setups, in the CurrentSetFile and
        /// MicroprocessorDataSetup formats. It has no intelliset columns: most sections print text,
        /// range and value in col1 to col3, with a separate layout for the Maintenance
        /// configuration section. Shared flags and early returns work as in the other two
        /// formatters.
        /// </summary>
        private void UpdateConfigCurrentSetFile(ISectionElement element, ISection section)
        {
            SectionInfo row = new SectionInfo();
            //override default setting as they are column name in default configuration
            if (element.Name == "UnitOperation")
            {
                if (element.Value == "2")
                {
                    blnIsCityMode = true;
                }
                else { blnIsCityMode = false; }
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
            if (element.Name == "CityPiekMode" && !blnIsCityMode)
            {
                return;
            }
            if (element.Name == "SilentMode" && blnIsCityMode)
            {
                return;
            }
           
            row.state = 3;
            // Maintenance configuration layout: col1 include-on-card YES or NO, col2 text, col3
            // range, col4 value, matching the IncludeOnCard, Parameter, Setting, My Setting
            // headings. This test comes first so the broader Configuration match below handles
            // only the other setups.
            if (this.setup == setUp.Maintenance && section.Name == ControlResource.DataMicroprocessorSetup_tsbConfiguration_Text)
            {
                row.col2 = element.Text;
                if (element.Unit == "°F" || element.Unit == "°C")
                {
                    row.col4 = Utilities.ConvertTemp(element, element.Value);
                }
                else if ((element.Unit == "bars" || element.Unit == "kPa" || element.Unit == "psig"))
                {
                    row.col4 = Utilities.ConvertPressure(element, element.Value);
                }
                else if (element.Unit == "Hours")
                {
                    row.col4 = Utilities.ConvertMinuteToHour(element, element.Value);
                }
                else
                {
                    row.col4 = element.Value;
                }
                if (element.Unit != null)
                {
                    if (element.Unit == "°F" || element.Unit == "°C")
                    {
                        row.col4 += element.Unit;
                    }
                    else
                    {
                        row.col4 += " " + element.Unit;
                    }
                }
                #region range
                // Enumerations write the range into col3 and replace col4 with the entry whose key
                // equals Value, followed by the unit.
                if (element.Enumeration != null && element.Enumeration.Length > 0)
                {
                    for (int i = 0; i < element.Enumeration.Length; i++)
                    {
                        SectionElementEnumeration eNum = element.Enumeration[i];
                        row.col3 += eNum.Value; //ADD RANGE VALUE
                        if (i != element.Enumeration.Length - 1)
                        {
                            row.col3 += " / ";
                        }
                    }
                    foreach (SectionElementEnumeration enumer in element.Enumeration)
                    {
                        if (enumer.Key.ToString() == element.Value)
                        {
                            row.col4 = enumer.Value;
                            break;
                        }
                    }
                    if (element.Unit != null)
                    {
                        if (element.Unit == "°F" || element.Unit == "°C")
                        {
                            row.col4 += element.Unit;
                        }
                        else
                        {
                            row.col4 += " " + element.Unit;
                        }
                    }
                }
                else if (element.MinValue != null && element.MaxValue != null)
                {
                    string min, max;
                    if (element.Unit == "°F" || element.Unit == "°C")
                    {
                        min = Utilities.ConvertTemp(element, element.MinValue);
                        max = Utilities.ConvertTemp(element, element.MaxValue);
                        if (element.Unit != null)
                        {
                            row.col3 = min + element.Unit + " To " + max + element.Unit;
                        }
                    }
                    else if ((element.Unit == "bars" || element.Unit == "kPa" || element.Unit == "psig"))
                    {
                        min = Utilities.ConvertPressure(element, element.MinValue);
                        max = Utilities.ConvertPressure(element, element.MaxValue);
                        if (element.Unit != null)
                        {
                            row.col3 = min + " " + element.Unit + " To " + max + " " + element.Unit;
                        }
                    }
                    else if (element.Unit == "Hours")
                    {
                        min = Utilities.ConvertMinuteToHour(element, element.MinValue);
                        max = Utilities.ConvertMinuteToHour(element, element.MaxValue);
                        row.col3 = min + " " + element.Unit + " To " + max + " " + element.Unit;
                    }
                    else
                    {
                        if (element.Unit != null)
                        {
                            row.col3 = element.MinValue + " " + element.Unit + " To " + element.MaxValue + " " + element.Unit;
                        }
                        else
                        {
                            row.col3 = element.MinValue + " To " + element.MaxValue;
                        }
                    }
                }
                #endregion
                // Include-on-card is printed only when UseForAllIntellisets is null; WriteOnCard
                // true gives YES and false NO.
                if ((element.WriteOnCard || element.WriteOnCard == false) && element.UseForAllIntellisets == null)
                {
                    if (element.WriteOnCard)
                    {
                        row.col1 = "YES";
                    }
                    else if (element.WriteOnCard == false)
                    {
                        row.col1 = "NO";
                    }
                }
            }
            else if (section.Name == ControlResource.DataMicroprocessorSetup_tsbConfiguration_Text || section.Name == ControlResource.DataMicroprocessorSetup_tsbMeters_Text || section.Name == ControlResource.DataMicroprocessorSetup_tsbPrinter_Text || section.Name == ControlResource.DataMicroprocessorSetup_tsbOptions_Text || section.Name == ControlResource.DataMicroprocessorSetup_tsbSensors_Text || section.Name == ControlResource.DataMicroprocessorSetup_tsbEvents_Text || section.Name == ControlResource.DataMicroprocessorSetup_tsbIntervals_Text)
            {
                // Configuration outside Maintenance, and Meters, Printer, Options, Sensors, Events
                // and Intervals: col1 text, col2 range, col3 value.
                row.col1 = element.Text;
                if (element.Unit == "°F" || element.Unit == "°C")
                {
                    row.col3 = Utilities.ConvertTemp(element, element.Value);
                }
                else if ((element.Unit == "bars" || element.Unit == "kPa" || element.Unit == "psig"))
                {
                    row.col3 = Utilities.ConvertPressure(element, element.Value);
                }
                else if (element.Unit == "Hours")
                {
                    // For online models "Standard 16" and "Standard 32" an Hours value prints as
                    // stored instead of through ConvertMinuteToHour; the range below is still
                    // converted.
                    if (Members.CurrOnLineModelNo == "Standard 16" || Members.CurrOnLineModelNo == "Standard 32")
                    {
                        row.col3 = element.Value;
                    }
                    else
                    {
                        row.col3 = Utilities.ConvertMinuteToHour(element, element.Value);
                    }
                }
                else
                {
                    row.col3 = element.Value;
                }
                if (element.Unit != null && row.col3 != "Set to Setpoint")
                {
                    if (element.Unit == ".")//for show defrost setpoints dependent on duty cycle switch
                    {
                        // Clearing Unit changes the element itself, so every later read of this
                        // element sees an empty unit; col3 then gets only a trailing space from
                        // the non-degree branch.
                        element.Unit = string.Empty;
                    }
                    if (element.Unit == "°F" || element.Unit == "°C")
                    {
                        row.col3 += element.Unit;
                    }
                    else
                    {
                        row.col3 += " " + element.Unit;
                    }
                }
                #region range
                if (element.Enumeration != null && element.Enumeration.Length > 0)
                {
                    for (int i = 0; i < element.Enumeration.Length; i++)
                    {
                        SectionElementEnumeration eNum = element.Enumeration[i];
                        row.col2 += eNum.Value; //ADD RANGE VALUE
                        if (i != element.Enumeration.Length - 1)
                        {
                            row.col2 += " / ";
                        }
                    }
                    // The matching enumeration entry replaces the value written above, and the
                    // unit is appended again.
                    foreach (SectionElementEnumeration enumer in element.Enumeration)
                    {
                        if (enumer.Key.ToString() == element.Value)
                        {
                            row.col3 = enumer.Value;
                            break;
                        }
                    }
                    if (element.Unit != null)
                    {
                        if (element.Unit == "°F" || element.Unit == "°C")
                        {
                            row.col3 += element.Unit;
                        }
                        else
                        {
                            row.col3 += " " + element.Unit;
                        }
                    }
                }
                else if (element.MinValue != null && element.MaxValue != null)
                {
                    string min, max;
                    if (element.Unit == "°F" || element.Unit == "°C")
                    {
                        min = Utilities.ConvertTemp(element, element.MinValue);
                        max = Utilities.ConvertTemp(element, element.MaxValue);
                        if (element.Unit != null)
                        {
                            row.col2 = min + element.Unit + " To " + max + element.Unit;
                        }
                    }
                    else if ((element.Unit == "bars" || element.Unit == "kPa" || element.Unit == "psig"))
                    {
                        min = Utilities.ConvertPressure(element, element.MinValue);
                        max = Utilities.ConvertPressure(element, element.MaxValue);
                        if (element.Unit != null)
                        {
                            row.col2 = min + " " + element.Unit + " To " + max + " " + element.Unit;
                        }
                    }
                    else if (element.Unit == "Hours")
                    {
                        min = Utilities.ConvertMinuteToHour(element, element.MinValue);
                        max = Utilities.ConvertMinuteToHour(element, element.MaxValue);
                        row.col2 = min + " " + element.Unit + " To " + max + " " + element.Unit;
                    }
                    else
                    {
                        if (element.Unit != null)
                        {
                            row.col2 = element.MinValue + " " + element.Unit + " To  " + element.MaxValue + element.Unit;
                        }
                        else
                        {
                            row.col2 = element.MinValue + " To " + element.MaxValue;
                        }
                    }
                }
                #endregion
                // "Off" rule for Range and FloatRange: with a previous config name, one of the
                // four listed values or an out-of-range number; without one, only the listed
                // values. The null test comes last here, so a null Value never prints "Off".
                if (element.Type == Enumerations.DataTypes.Range.ToString() || element.Type == Enumerations.DataTypes.FloatRange.ToString())
                {
                    if (((DataMicroprocessorSetup)dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0]).getDefaultPreviousConfig() != null)
                    {
                        if ((element.Value == "48.9" ||
                element.Value == "1.5" || element.Value == "0.5" || element.Value == "49.4" ||
                (Convert.ToSingle(element.Value) > Convert.ToSingle(element.MaxValue) || Convert.ToSingle(element.Value) < Convert.ToSingle(element.MinValue))) && element.Value != null)
                        {
                            row.col3 = "Off";
                        }
                    }
                    else if (element.Value == "48.9" ||
                element.Value == "1.5" || element.Value == "0.5" || element.Value == "49.4")
                    {
                        row.col3 = "Off";
                    }
                }
                else if (element.Type == Enumerations.DataTypes.SetPoint.ToString())
                {
                    // "Set to Setpoint" replaces col3 for any non-null Value when a previous
                    // config name exists, otherwise only for the four listed values.
                    if (((DataMicroprocessorSetup)dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0]).getDefaultPreviousConfig() != null)
                    {
                        if (element.Value != null)
                        {
                            row.col3 = "Set to Setpoint";
                        }
                    }
                    else if (element.Value == "48.9" ||
                        element.Value == "1.5" || element.Value == "0.5" || element.Value == "49.4")
                    {
                        row.col3 = "Set to Setpoint";
                    }
                }
            }
            else if (section.Name == ControlResource.DataMicroprocessorSetup_tsbFunctional_Text)
            {
                // For model "Standard 32", offline or online, the CNF6 element chooses the air
                // speed row: "0" drops AirSpeed2 and "1" drops AirSpeed. CNF6 is looked up in
                // ElementMapper, so it is found only if its section has already been mapped on
                // this instance.
                if ((Members.CurrOfflineModelNo == "Standard 32" || Members.CurrOnLineModelNo == "Standard 32"))
                {
                    if (uiContext.ElementMapper.ContainsKey("CNF6") && uiContext.ElementMapper["CNF6"].Value.ToString().Trim() == "0")
                    {
                        if (element.Name == "AirSpeed2")
                        {
                            return;
                        }
                    }
                    else if (uiContext.ElementMapper.ContainsKey("CNF6") && uiContext.ElementMapper["CNF6"].Value.ToString().Trim() == "1" && element.Name == "AirSpeed")
                    {
                        return;
                    }
                }
                // Same Perish and Frozen handling as the other formatters, driven by
                // IsSSParamTogether.
                string strElementText = element.Text;
                if (element.Name.Contains("Perish") && PrintDependency.IsSSParamTogether)
                {
                    strElementText = strElementText.Replace("Perish", "");
                }
                if (element.Name.Contains("Frozen") && PrintDependency.IsSSParamTogether)
                {
                    return;
                }
                row.col1 = strElementText;
                // Same lockout lookup as UpdateCurrentSetFile, written to col4 to match the Locked
                // heading of the four-column Functional layout; a null value on the named element
                // leaves col4 empty.
                string strLockoutValue = reader.GetLockoutDependency(element.Name);
                if (!string.IsNullOrEmpty(strLockoutValue))
                {
                    ISectionElement iSection = uiContext.ElementMapper[strLockoutValue];
                    if (iSection.Value != null)
                    {
                        if (iSection.Value == "0")
                        {
                            row.col4 = "NO";
                        }
                        else
                        {
                            row.col4 = "YES";
                        }
                    }
                }
                if (element.Unit == "°F" || element.Unit == "°C")
                {
                    row.col3 = Utilities.ConvertTemp(element, element.Value);
                }
                else if ((element.Unit == "bars" || element.Unit == "kPa" || element.Unit == "psig"))
                {
                    row.col3 = Utilities.ConvertPressure(element, element.Value);
                }
                else if (element.Unit == "Hours")
                {
                    row.col3 = Utilities.ConvertMinuteToHour(element, element.Value);
                }
                else
                {
                    row.col3 = element.Value;
                }
                if (element.Unit != null)
                {
                    // The Unit change is written into the element, so it persists after this row
                    // is built.
                    if (element.Unit == ".")//for show defrost setpoints dependent on duty cycle switch
                    {
                        element.Unit = string.Empty;
                    }
                    if (element.Unit == "°F" || element.Unit == "°C")
                    {
                        row.col3 += element.Unit;
                    }
                    else
                    {
                        row.col3 += " " + element.Unit;
                    }
                }
                #region range
                // Enumerations fill col2 with every value and replace col3 with the entry whose
                // key equals Value.
                if (element.Enumeration != null && element.Enumeration.Length > 0)
                {
                    for (int i = 0; i < element.Enumeration.Length; i++)
                    {
                        SectionElementEnumeration eNum = element.Enumeration[i];
                        row.col2 += eNum.Value; //ADD RANGE VALUE
                        if (i != element.Enumeration.Length - 1)
                        {
                            row.col2 += " / ";
                        }
                    }
                    foreach (SectionElementEnumeration enumer in element.Enumeration)
                    {
                        if (enumer.Key.ToString() == element.Value)
                        {
                            row.col3 = enumer.Value;
                            break;
                        }
                    }
                    if (element.Unit != null)
                    {
                        if (element.Unit == "°F" || element.Unit == "°C")
                        {
                            row.col3 += element.Unit;
                        }
                        else
                        {
                            row.col3 += " " + element.Unit;
                        }
                    }
                }
                else if (element.MinValue != null && element.MaxValue != null)
                {
                    string min, max;
                    if (element.Unit == "°F" || element.Unit == "°C")
                    {
                        min = Utilities.ConvertTemp(element, element.MinValue);
                        max = Utilities.ConvertTemp(element, element.MaxValue);
                        if (element.Unit != null)
                        {
                            row.col2 = min + element.Unit + " To " + max + element.Unit;
                        }
                    }
                    else if ((element.Unit == "bars" || element.Unit == "kPa" || element.Unit == "psig"))
                    {
                        min = Utilities.ConvertPressure(element, element.MinValue);
                        max = Utilities.ConvertPressure(element, element.MaxValue);
                        if (element.Unit != null)
                        {
                            row.col2 = min + " " + element.Unit + " To " + max + " " + element.Unit;
                        }
                    }
                    else if (element.Unit == "Hours")
                    {
                        min = Utilities.ConvertMinuteToHour(element, element.MinValue);
                        max = Utilities.ConvertMinuteToHour(element, element.MaxValue);
                        row.col2 = min + " " + element.Unit + " To " + max + " " + element.Unit;
                    }
                    else
                    {
                        if (element.Unit != null)
                        {
                            row.col2 = element.MinValue + " " + element.Unit + " To " + element.MaxValue + " " + element.Unit;
                        }
                        else
                        {
                            row.col2 = element.MinValue + " To " + element.MaxValue;
                        }
                    }
                }
                #endregion
            }
            else if (section.Name == ControlResource.DataMicroprocessorSetup_tsbMessages_Text)
            {
                // Messages: col1 text and col2 value, falling back to DefaultValue when Value is
                // null or only whitespace.
                row.col1 = element.Text;
                if (element.Value == null || element.Value.Trim() == "")
                {
                    row.col2 = element.DefaultValue;
                }
                else
                {
                    row.col2 = element.Value;
                }
            }
            addRow(row);
        }
        /// <summary>
        /// Only writer of the output list; rows keep insertion order, which is the order sections
        /// and elements are visited.
        /// </summary>
        private void addRow(SectionInfo sectionInfo)
        {
            this.sectionInfo.Add(sectionInfo);
        }
        /// <summary>
        /// Counterpart of processIntellisetData for the non-intelliset setups: registers the
        /// section's elements, filters them by visibility, the Maintenance flag and ShowInAsEnum
        /// bits, fills a missing Value from DefaultValue, runs OnShow handlers and formats each
        /// element. A null section adds no data rows.
        /// </summary>
        private void processSectionElements(ISection section)
        {
            AddSectionToElementMapper(section);
            if (section != null)
            {
                // A fresh reader per section, used by the Functional lockout lookup in
                // UpdateConfigCurrentSetFile and later by getHeader.
                reader = new MasterXMLReader();
                if (dgv.ColumnCount > 0)
                {
                    ISectionElement[] SecElements = section.GetSectionElements();
                    if (SecElements != null)
                    {
                        foreach (ISectionElement Element in SecElements)
                        {
                            if (Element.Visible)
                            {
                                // In the Maintenance setup only elements whose Maintenance flag is
                                // set pass; other setups ignore the flag.
                                if (setup != setUp.Maintenance || Element.Maintenance)
                                {
                                    // For DataMicroprocessorSetup an active controller requires
                                    // bit 1 of ShowInAsEnum and an inactive one bit 2; with an
                                    // active controller a value of 1 passes these two tests and 2
                                    // fails the first. Other setups skip both.
                                    if (setup != setUp.DataMicroprocessorSetup || !isControllerActive || ((int)Element.ShowInAsEnum & 1) != 0)
                                    {
                                        if (setup != setUp.DataMicroprocessorSetup || isControllerActive || ((int)Element.ShowInAsEnum & 2) != 0)
                                        {
                                            // Configuration, None and Maintenance skip the bit-4
                                            // test; DataMicroprocessorSetup needs it, so with an
                                            // active controller 1 stops here and 5 passes.
                                            if ((setup == setUp.Configuration || setup == setUp.None || setup == setUp.Maintenance) || (((int)Element.ShowInAsEnum & 4) != 0))
                                            {
                                                // The default is written into the element, not only
                                                // the row, so the change stays on the element object
                                                // after printing and the handlers and formatter
                                                // below read it.
                                                if (Element.Value == null)
                                                {
                                                    Element.Value = Element.DefaultValue;
                                                }
                                                // Same handler step as on the intelliset path: the
                                                // shared cell is cleared and tagged with the element
                                                // name, and the context carries the element and the
                                                // row.
                                                ISectionElementFunctionHandler[] FuncHandlers = Element.GetFunctionHandlers();
                                                if ((FuncHandlers != null) && (FuncHandlers.Length > 0))
                                                {
                                                    dgv.Rows[0].Cells["Value"].Value = null;
                                                    ControlTag TagInfo = new ControlTag(Element.Name, Element.Name);
                                                    dgv.Rows[0].Cells["Value"].Tag = TagInfo;
                                                    uiContext.Element = Element;
                                                    uiContext.Control = dgv.Rows[0];
                                                    Utilities.ExecuteFunction(Enumerations.EnumFunction.OnShow, uiContext);
                                                }
                                                if (this.format == printFormatType.BlankWorksheet)
                                                {
                                                    UpdateBlankWorksheet(Element, section);
                                                }
                                                else if (this.format == printFormatType.CurrentSetFile || this.format == printFormatType.MicroprocessorDataSetup)
                                                {
                                                    UpdateConfigCurrentSetFile(Element, section);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds each element of the section to uiContext.ElementMapper under its Name. The loop
        /// stops at the first name already present and skips the rest of that section, so mapping
        /// the same section twice adds nothing the second time.
        /// </summary>
        private void AddSectionToElementMapper(ISection section)
        {
            if (section != null)
            {
                ISectionElement[] iSecEmts = section.GetSectionElements();
                if (iSecEmts != null && iSecEmts.Length > 0)
                {
                    foreach (ISectionElement iSecEmt in iSecEmts)
                    {
                        if (uiContext.ElementMapper.ContainsKey(iSecEmt.Name))
                        {
                            break;
                        }
                        uiContext.ElementMapper.Add(iSecEmt.Name, iSecEmt);
                    }
                }
            }
        }
        /// <summary>
        /// Writes the given state and five column strings into secInfo and appends it.
        /// ProcessISection calls it three times before each section: state 0 with the section
        /// title, state 1 with one numeric string per column, state 2 with the column headings;
        /// null marks an unused column.
        /// </summary>
        private void updateColumnWidthHeading(SectionInfo secInfo, Byte state, string col1, string col2, string col3, string col4, string col5)
        {
            secInfo.state = state;
            secInfo.col1 = col1;
            secInfo.col2 = col2;
            secInfo.col3 = col3;
            secInfo.col4 = col4;
            secInfo.col5 = col5;
            addRow(secInfo);
        }
        /// <summary>
        /// Reads IsControllerActive from the tool window; it is called only for the
        /// MicroprocessorDataSetup format, before any of its sections are filtered.
        /// </summary>
        private void updateActiveController()
        {
            isControllerActive = ((DataMicroprocessorSetup)dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0]).IsControllerActive();
        }

        #endregion

        #region PublicMethod

        /// <summary>
        /// Casts both ints straight to setUp and printFormatType without range checks; a setup
        /// matching none of the branches makes ProcessISection return the list unchanged. Must be
        /// called before ProcessISection.
        /// </summary>
        public void setEnum(int setup, int format)
        {
            this.setup = (setUp)setup;
            this.format = (printFormatType)format;
        }
        /// <summary>
        /// Entry point: stores dockManager, reads the settings adapter from the
        /// DataMicroprocessorSetup tool window, appends rows for the sections the setup and format
        /// select, and returns the accumulated list. The first control of the ToolWindowString
        /// window must be a DataMicroprocessorSetup, or the cast throws InvalidCastException.
        /// </summary>
        public ArrayList ProcessISection(DockManager dockManager)
        {

            this.dockManager = dockManager;
            settingsAdapter = ((DataMicroprocessorSetup)dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0]).settingsAdapter;
            // The standard intelliset's sections are fetched once and passed with every intelliset
            // section so the use-for-all flags can be copied from them.
            Hashtable standIntHash = settingsAdapter.Setup.GetIntellisetByName(settingsAdapter.Setup.GetStandardIntelliset());
            // One SectionInfo object is passed to every heading call made in this run.
            SectionInfo row = new SectionInfo();

            //if intelliset
            if (setup == setUp.Intelliset)
            {
                ArrayList intelliNames = settingsAdapter.Setup.GetIntellisetNames();
                // Count is re-read from GetIntellisetNames on each pass while the names come from
                // the list fetched above, so the two must agree.
                for (int i = 0; i < settingsAdapter.Setup.GetIntellisetNames().Count; i++)
                {
                    Hashtable intelliHash = settingsAdapter.Setup.GetIntellisetByName(intelliNames[i].ToString());
                    // Comparing with the standard intelliset name sets isStandardIntelliset, which
                    // picks the column layout in UpdateCurrentSetFile and the use-for-all filter
                    // in processIntellisetData.
                    if (intelliNames[i].ToString() != settingsAdapter.Setup.GetStandardIntelliset())
                    {
                        isStandardIntelliset = false;
                    }
                    else
                    {
                        isStandardIntelliset = true;
                    }
                    // Blank worksheets print only the standard intelliset; other intellisets add
                    // no rows in this format.
                    if (this.format == printFormatType.BlankWorksheet)
                    {
                        if (this.isStandardIntelliset)
                        {
                            //for Configuration Section
                            ISection iSection = intelliHash[Enumerations.SectionName.Configuration] as ISection;
                            ISection stdiSection = standIntHash[Enumerations.SectionName.Configuration] as ISection;
                            // Each section follows the same order: title, numeric row, headings,
                            // then its elements. Configuration, Meters, Sensors, Events and
                            // Intervals use four columns, Functional five with Locked, Messages
                            // three.
                            updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbConfiguration_Text, null, null, null, null);
                            updateColumnWidthHeading(row, 1, "220", "245", "95", "90", null);
                            updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Setting, ControlResource.Print_DefaultVal, ControlResource.Print_MySetting, null);
                            processIntellisetData(iSection, stdiSection);

                            //For Functional Section
                            iSection = intelliHash[Enumerations.SectionName.Functional] as ISection;
                            stdiSection = standIntHash[Enumerations.SectionName.Functional] as ISection;
                            updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbFunctional_Text, null, null, null, null);
                            updateColumnWidthHeading(row, 1, "220", "180", "90", "80", "80");
                            updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Setting, ControlResource.Print_DefaultVal, ControlResource.Print_Locked, ControlResource.Print_MySetting);
                            processIntellisetData(iSection, stdiSection);

                            //For Meters Section
                            iSection = intelliHash[Enumerations.SectionName.Meters] as ISection;
                            stdiSection = standIntHash[Enumerations.SectionName.Meters] as ISection;
                            updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbMeters_Text, null, null, null, null);
                            updateColumnWidthHeading(row, 1, "220", "245", "95", "90", null);
                            updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Setting, ControlResource.Print_DefaultVal, ControlResource.Print_MySetting, null);
                            processIntellisetData(iSection, stdiSection);

                            //For Sensors Section
                            iSection = intelliHash[Enumerations.SectionName.Sensors] as ISection;
                            stdiSection = standIntHash[Enumerations.SectionName.Sensors] as ISection;
                            updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbSensors_Text, null, null, null, null);
                            updateColumnWidthHeading(row, 1, "220", "245", "95", "90", null);
                            updateColumnWidthHeading(row, 2, ControlResource.Print_Sensors, ControlResource.Print_Logging, ControlResource.Print_DefaultVal, ControlResource.Print_MyLogging, null);
                            processIntellisetData(iSection, stdiSection);

                            //For Log Events Section
                            iSection = intelliHash[Enumerations.SectionName.Events] as ISection;
                            stdiSection = standIntHash[Enumerations.SectionName.Events] as ISection;
                            updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbEvents_Text, null, null, null, null);
                            updateColumnWidthHeading(row, 1, "220", "245", "95", "90", null);
                            updateColumnWidthHeading(row, 2, ControlResource.Print_Events, ControlResource.Print_Logging, ControlResource.Print_DefaultVal, ControlResource.Print_MyLogging, null);
                            processIntellisetData(iSection, stdiSection);

                            //For Log Intervals Section
                            iSection = intelliHash[Enumerations.SectionName.Intervals] as ISection;
                            stdiSection = standIntHash[Enumerations.SectionName.Intervals] as ISection;
                            updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbIntervals_Text, null, null, null, null);
                            updateColumnWidthHeading(row, 1, "220", "245", "95", "90", null);
                            updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Logging, ControlResource.Print_DefaultVal, ControlResource.Print_MyLogging, null);
                            processIntellisetData(iSection, stdiSection);

                            //For Messages
                            iSection = intelliHash[Enumerations.SectionName.CustomMessages] as ISection;
                            stdiSection = standIntHash[Enumerations.SectionName.CustomMessages] as ISection;
                            updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbMessages_Text, null, null, null, null);
                            updateColumnWidthHeading(row, 1, "220", "245", "185", null, null);
                            updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Logging, ControlResource.Print_MyLogging, null, null);
                            processIntellisetData(iSection, stdiSection);
                        }
                    }
                    else if (this.format == printFormatType.CurrentSetFile)
                    {
                        if (this.isStandardIntelliset)
                        {
                            //for Configuration Section
                            ISection iSection = intelliHash[Enumerations.SectionName.Configuration] as ISection;
                            ISection stdiSection = standIntHash[Enumerations.SectionName.Configuration] as ISection;
                            // Only the Configuration title row carries the intelliset name, in
                            // col2, so one name heads all seven sections of that intelliset.
                            updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbConfiguration_Text, intelliNames[i].ToString(), null, null, null);
                            // The standard layout puts the use-for-all and include-on-card columns
                            // before the parameter, the order UpdateCurrentSetFile writes them in.
                            updateColumnWidthHeading(row, 1, "85", "80", "230", "175", "80");
                            updateColumnWidthHeading(row, 2, ControlResource.Print_UseForAllIntellisets, ControlResource.Print_IncludeOnCard, ControlResource.Print_Parameter, ControlResource.Print_Setting, ControlResource.Print_MySetting);
                            processIntellisetData(iSection, stdiSection);

                            //For Functional Section
                            iSection = intelliHash[Enumerations.SectionName.Functional] as ISection;
                            stdiSection = standIntHash[Enumerations.SectionName.Functional] as ISection;
                            updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbFunctional_Text, null, null, null, null);
                            updateColumnWidthHeading(row, 1, "85", "230", "175", "80", "80");
                            updateColumnWidthHeading(row, 2, ControlResource.Print_UseForAllIntellisets, ControlResource.Print_Events, ControlResource.Print_Setting, ControlResource.Print_MySetting, ControlResource.Print_Locked);
                            processIntellisetData(iSection, stdiSection);

                            //For Meters Section
                            iSection = intelliHash[Enumerations.SectionName.Meters] as ISection;
                            stdiSection = standIntHash[Enumerations.SectionName.Meters] as ISection;
                            updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbMeters_Text, null, null, null, null);
                            // Meters get three columns in both intelliset layouts because
                            // UpdateCurrentSetFile formats them the same way for either.
                            updateColumnWidthHeading(row, 1, "310", "260", "80", null, null);
                            updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Setting, ControlResource.Print_MySetting, null, null);

                            processIntellisetData(iSection, stdiSection);

                            //For Sensors Section
                            iSection = intelliHash[Enumerations.SectionName.Sensors] as ISection;
                            stdiSection = standIntHash[Enumerations.SectionName.Sensors] as ISection;
                            updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbSensors_Text, null, null, null, null);
                            updateColumnWidthHeading(row, 1, "85", "230", "255", "80", null);
                            updateColumnWidthHeading(row, 2, ControlResource.Print_UseForAllIntellisets, ControlResource.Print_Sensors, ControlResource.Print_Logging, ControlResource.Print_MyLogging, null);

                            processIntellisetData(iSection, stdiSection);

                            //For Log Events Section
                            iSection = intelliHash[Enumerations.SectionName.Events] as ISection;
                            stdiSection = standIntHash[Enumerations.SectionName.Events] as ISection;
                            updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbEvents_Text, null, null, null, null);
                            updateColumnWidthHeading(row, 1, "85", "230", "255", "80", null);
                            updateColumnWidthHeading(row, 2, ControlResource.Print_UseForAllIntellisets, ControlResource.Print_Events, ControlResource.Print_Logging, ControlResource.Print_MyLogging, null);
                            processIntellisetData(iSection, stdiSection);

                            //For Log Intervals Section
                            iSection = intelliHash[Enumerations.SectionName.Intervals] as ISection;
                            stdiSection = standIntHash[Enumerations.SectionName.Intervals] as ISection;
                            updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbIntervals_Text, null, null, null, null);
                            updateColumnWidthHeading(row, 1, "85", "230", "255", "80", null);
                            updateColumnWidthHeading(row, 2, ControlResource.Print_UseForAllIntellisets, ControlResource.Print_Parameter, ControlResource.Print_Logging, ControlResource.Print_MyLogging, null);
                            processIntellisetData(iSection, stdiSection);

                            //For Messages
                            iSection = intelliHash[Enumerations.SectionName.CustomMessages] as ISection;
                            stdiSection = standIntHash[Enumerations.SectionName.CustomMessages] as ISection;
                            updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbMessages_Text, null, null, null, null);
                            updateColumnWidthHeading(row, 1, "85", "295", "270", null, null);
                            updateColumnWidthHeading(row, 2, ControlResource.Print_UseForAllIntellisets, ControlResource.Print_Parameter, ControlResource.Print_Value, null, null);
                            processIntellisetData(iSection, stdiSection);
                        }
                        else
                        {
                            //for Configuration Section
                            ISection iSection = intelliHash[Enumerations.SectionName.Configuration] as ISection;
                            ISection stdiSection = standIntHash[Enumerations.SectionName.Configuration] as ISection;
                            // Non-standard intellisets get three columns in every section except
                            // Messages, and the title row carries the intelliset name and the
                            // literal "new intelliset".
                            updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbConfiguration_Text, intelliNames[i].ToString(), "new intelliset", null, null);
                            updateColumnWidthHeading(row, 1, "220", "245", "185", null, null);
                            updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Setting, ControlResource.Print_MySetting, null, null);
                            processIntellisetData(iSection, stdiSection);

                            //For Functional Section
                            iSection = intelliHash[Enumerations.SectionName.Functional] as ISection;
                            stdiSection = standIntHash[Enumerations.SectionName.Functional] as ISection;
                            updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbFunctional_Text, null, null, null, null);
                            updateColumnWidthHeading(row, 1, "220", "245", "185", null, null);
                            updateColumnWidthHeading(row, 2, ControlResource.Print_Events, ControlResource.Print_Setting, ControlResource.Print_MySetting, null, null);
                            processIntellisetData(iSection, stdiSection);

                            //For Meters Section
                            iSection = intelliHash[Enumerations.SectionName.Meters] as ISection;
                            stdiSection = standIntHash[Enumerations.SectionName.Meters] as ISection;
                            updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbMeters_Text, null, null, null, null);
                            updateColumnWidthHeading(row, 1, "220", "245", "185", null, null);
                            updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Setting, ControlResource.Print_MySetting, null, null);
                            processIntellisetData(iSection, stdiSection);

                            //For Sensors Section
                            iSection = intelliHash[Enumerations.SectionName.Sensors] as ISection;
                            stdiSection = standIntHash[Enumerations.SectionName.Sensors] as ISection;
                            updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbSensors_Text, null, null, null, null);
                            updateColumnWidthHeading(row, 1, "220", "245", "185", null, null);
                            updateColumnWidthHeading(row, 2, ControlResource.Print_Sensors, ControlResource.Print_Logging, ControlResource.Print_MyLogging, null, null);
                            processIntellisetData(iSection, stdiSection);

                            //For Log Events Section
                            iSection = intelliHash[Enumerations.SectionName.Events] as ISection;
                            stdiSection = standIntHash[Enumerations.SectionName.Events] as ISection;
                            updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbEvents_Text, null, null, null, null);
                            updateColumnWidthHeading(row, 1, "220", "245", "185", null, null);
                            updateColumnWidthHeading(row, 2, ControlResource.Print_Events, ControlResource.Print_Logging, ControlResource.Print_MyLogging, null, null);
                            processIntellisetData(iSection, stdiSection);

                            //For Log Intervals Section
                            iSection = intelliHash[Enumerations.SectionName.Intervals] as ISection;
                            stdiSection = standIntHash[Enumerations.SectionName.Intervals] as ISection;
                            updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbIntervals_Text, null, null, null, null);
                            updateColumnWidthHeading(row, 1, "220", "245", "185", null, null);
                            updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Logging, ControlResource.Print_MyLogging, null, null);
                            processIntellisetData(iSection, stdiSection);

                            //For Messages
                            iSection = intelliHash[Enumerations.SectionName.CustomMessages] as ISection;
                            stdiSection = standIntHash[Enumerations.SectionName.CustomMessages] as ISection;
                            updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbMessages_Text, null, null, null, null);
                            // Messages of a non-standard intelliset get two columns, text and
                            // value, matching col1 and col2 of UpdateCurrentSetFile.
                            updateColumnWidthHeading(row, 1, "315", "335", null, null, null);
                            updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Value, null, null, null);
                            processIntellisetData(iSection, stdiSection);
                        }
                    }
                }
            }
            else if (setup == setUp.Configuration || setup == setUp.DataMicroprocessorSetup)
            {
                // Configuration and DataMicroprocessorSetup print from the tool window's current
                // section table rather than from an intelliset.
                this.iSections = ((DataMicroprocessorSetup)dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0]).iSections;
                if (this.format == printFormatType.BlankWorksheet)
                {
                    //for Configuration Section
                    ISection iSection = iSections[Enumerations.SectionName.Configuration] as ISection;
                    updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbConfiguration_Text, null, null, null, null);
                    updateColumnWidthHeading(row, 1, "220", "245", "95", "90", null);
                    updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Setting, ControlResource.Print_DefaultVal, ControlResource.Print_MySetting, null);
                    // A missing section yields null from the as cast; its three heading rows are
                    // still appended, but processSectionElements adds no data rows.
                    processSectionElements(iSection);

                    //For Functional Section
                    iSection = iSections[Enumerations.SectionName.Functional] as ISection;
                    updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbFunctional_Text, null, null, null, null);
                    updateColumnWidthHeading(row, 1, "220", "180", "90", "80", "80");
                    updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Setting, ControlResource.Print_DefaultVal, ControlResource.Print_Locked, ControlResource.Print_MySetting);
                    processSectionElements(iSection);

                    //For Meters Section
                    iSection = iSections[Enumerations.SectionName.Meters] as ISection;
                    updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbMeters_Text, null, null, null, null);
                    updateColumnWidthHeading(row, 1, "220", "245", "95", "90", null);
                    updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Setting, ControlResource.Print_DefaultVal, ControlResource.Print_MySetting, null);
                    processSectionElements(iSection);

                    //For Sensors Section
                    iSection = iSections[Enumerations.SectionName.Sensors] as ISection;
                    updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbSensors_Text, null, null, null, null);
                    updateColumnWidthHeading(row, 1, "220", "245", "95", "90", null);
                    updateColumnWidthHeading(row, 2, ControlResource.Print_Sensors, ControlResource.Print_Logging, ControlResource.Print_DefaultVal, ControlResource.Print_MyLogging, null);
                    processSectionElements(iSection);

                    //For Log Events Section
                    iSection = iSections[Enumerations.SectionName.Events] as ISection;
                    updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbEvents_Text, null, null, null, null);
                    updateColumnWidthHeading(row, 1, "220", "245", "95", "90", null);
                    updateColumnWidthHeading(row, 2, ControlResource.Print_Events, ControlResource.Print_Logging, ControlResource.Print_DefaultVal, ControlResource.Print_MyLogging, null);
                    processSectionElements(iSection);

                    //For Log Intervals Section
                    iSection = iSections[Enumerations.SectionName.Intervals] as ISection;
                    updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbIntervals_Text, null, null, null, null);
                    updateColumnWidthHeading(row, 1, "220", "245", "95", "90", null);
                    updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Logging, ControlResource.Print_DefaultVal, ControlResource.Print_MyLogging, null);
                    processSectionElements(iSection);

                    //For Messages
                    iSection = iSections[Enumerations.SectionName.CustomMessages] as ISection;
                    updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbMessages_Text, null, null, null, null);
                    updateColumnWidthHeading(row, 1, "220", "245", "185", null, null);
                    updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Logging, ControlResource.Print_MyLogging, null, null);
                    processSectionElements(iSection);
                }
                else if (this.format == printFormatType.CurrentSetFile)
                {
                    //for Configuration Section
                    ISection iSection = iSections[Enumerations.SectionName.Configuration] as ISection;
                    // Three-column layout for every section except Functional, which adds Locked
                    // as a fourth column to match col4 of UpdateConfigCurrentSetFile.
                    updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbConfiguration_Text, null, null, null, null);
                    updateColumnWidthHeading(row, 1, "220", "245", "185", null, null);
                    updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Setting, ControlResource.Print_MySetting, null, null);
                    processSectionElements(iSection);

                    //For Functional Section
                    iSection = iSections[Enumerations.SectionName.Functional] as ISection;
                    updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbFunctional_Text, null, null, null, null);
                    updateColumnWidthHeading(row, 1, "230", "245", "100", "75", null);
                    updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Setting, ControlResource.Print_MySetting, ControlResource.Print_Locked, null);
                    processSectionElements(iSection);

                    //For Meters Section
                    iSection = iSections[Enumerations.SectionName.Meters] as ISection;
                    updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbMeters_Text, null, null, null, null);
                    updateColumnWidthHeading(row, 1, "220", "245", "185", null, null);
                    updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Setting, ControlResource.Print_MySetting, null, null);
                    processSectionElements(iSection);

                    //For Sensors Section
                    iSection = iSections[Enumerations.SectionName.Sensors] as ISection;
                    updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbSensors_Text, null, null, null, null);
                    updateColumnWidthHeading(row, 1, "220", "245", "185", null, null);
                    updateColumnWidthHeading(row, 2, ControlResource.Print_Sensors, ControlResource.Print_Logging, ControlResource.Print_MyLogging, null, null);
                    processSectionElements(iSection);

                    //For Log Events Section
                    iSection = iSections[Enumerations.SectionName.Events] as ISection;
                    updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbEvents_Text, null, null, null, null);
                    updateColumnWidthHeading(row, 1, "220", "245", "185", null, null);
                    updateColumnWidthHeading(row, 2, ControlResource.Print_Events, ControlResource.Print_Logging, ControlResource.Print_MyLogging, null, null);
                    processSectionElements(iSection);

                    //For Log Intervals Section
                    iSection = iSections[Enumerations.SectionName.Intervals] as ISection;
                    updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbIntervals_Text, null, null, null, null);
                    updateColumnWidthHeading(row, 1, "220", "245", "185", null, null);
                    updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Logging, ControlResource.Print_MyLogging, null, null);
                    processSectionElements(iSection);

                    //For Messages
                    if (!(Members.CurrOfflineModelNo == "Standard 32" || Members.CurrOfflineModelNo == "Standard 16" || Members.CurrOnLineModelNo == "Standard 32" || Members.CurrOnLineModelNo == "Standard 16"))
                    {
                        // Custom messages are left out when either the offline or the online model
                        // is "Standard 16" or "Standard 32".
                        iSection = iSections[Enumerations.SectionName.CustomMessages] as ISection;
                        updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbMessages_Text, null, null, null, null);
                        updateColumnWidthHeading(row, 1, "315", "345", null, null, null);
                        updateColumnWidthHeading(row, 2, ControlResource.Print_Sensors, ControlResource.Print_Logging, null, null, null);
                        processSectionElements(iSection);
                    }
                }
                else if (this.format == printFormatType.MicroprocessorDataSetup)
                {
                    // Refreshed before any section is filtered, since processSectionElements reads
                    // the flag for every element.
                    updateActiveController();
                    //for Configuration Section
                    ISection iSection = iSections[Enumerations.SectionName.Configuration] as ISection;
                    updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbConfiguration_Text, null, null, null, null);
                    updateColumnWidthHeading(row, 1, "220", "245", "185", null, null);
                    updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Setting, ControlResource.Print_MySetting, null, null);
                    processSectionElements(iSection);

                    //For Functional Section
                    iSection = iSections[Enumerations.SectionName.Functional] as ISection;
                    updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbFunctional_Text, null, null, null, null);
                    updateColumnWidthHeading(row, 1, "230", "245", "100", "75", null);
                    updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Setting, ControlResource.Print_MySetting, ControlResource.Print_Locked, null);
                    processSectionElements(iSection);

                    //For Meters Section
                    iSection = iSections[Enumerations.SectionName.Meters] as ISection;
                    updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbMeters_Text, null, null, null, null);
                    updateColumnWidthHeading(row, 1, "220", "245", "185", null, null);
                    updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Setting, ControlResource.Print_MySetting, null, null);
                    processSectionElements(iSection);

                    //For Options Section
                    iSection = iSections[Enumerations.SectionName.Options] as ISection;

                    // The Options section is printed only when the table has one; the other
                    // sections here are fetched without this test and get heading rows even when
                    // missing.
                    if (iSection != null)
                    {
                        updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbOptions_Text, null, null, null, null);
                        updateColumnWidthHeading(row, 1, "220", "245", "185", null, null);
                        updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Setting, ControlResource.Print_CurrentSetting, null, null);
                        processSectionElements(iSection);
                    }

                    //For Sensors Section
                    if (((Members.CurrOnLineModelNo == "Standard 16" || Members.CurrOnLineModelNo == "Standard 32") && Members.IsDataLinkConnected) || DataLink.MessageAdapter.m_enum_MessageType == DataLink.enum_MessageType.Cond_Probe || DataLink.MessageAdapter.m_enum_MessageType == DataLink.enum_MessageType.IO_Messages)
                    {
                        // Sensors, Events and Intervals print only when an online "Standard 16" or
                        // "Standard 32" model is connected through the data link, or the message
                        // adapter's type is Cond_Probe or IO_Messages.
                        iSection = iSections[Enumerations.SectionName.Sensors] as ISection;
                        updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbSensors_Text, null, null, null, null);
                        updateColumnWidthHeading(row, 1, "220", "245", "185", null, null);
                        updateColumnWidthHeading(row, 2, ControlResource.Print_Sensors, ControlResource.Print_Logging, ControlResource.Print_MyLogging, null, null);
                        processSectionElements(iSection);

                        //For Log Events Section
                        iSection = iSections[Enumerations.SectionName.Events] as ISection;
                        updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbEvents_Text, null, null, null, null);
                        updateColumnWidthHeading(row, 1, "220", "245", "185", null, null);
                        updateColumnWidthHeading(row, 2, ControlResource.Print_Events, ControlResource.Print_Logging, ControlResource.Print_MyLogging, null, null);
                        processSectionElements(iSection);

                        //For Log Intervals Section
                        iSection = iSections[Enumerations.SectionName.Intervals] as ISection;
                        updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbIntervals_Text, null, null, null, null);
                        updateColumnWidthHeading(row, 1, "220", "245", "185", null, null);
                        updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Logging, ControlResource.Print_MyLogging, null, null);
                        processSectionElements(iSection);
                    }

                    //For Messages
                    if (!(Members.CurrOnLineModelNo == "Standard 32" || Members.CurrOnLineModelNo == "Standard 16" || Members.CurrOfflineModelNo == "Standard 32" || Members.CurrOfflineModelNo == "Standard 16"))
                    {
                        // Messages need a model other than "Standard 16"/"Standard 32" and an
                        // existing section, so no heading rows are written for a missing one.
                        iSection = iSections[Enumerations.SectionName.CustomMessages] as ISection;

                        if (iSection != null)
                        {
                            updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbMessages_Text, null, null, null, null);
                            updateColumnWidthHeading(row, 1, "315", "345", null, null, null);
                            updateColumnWidthHeading(row, 2, ControlResource.Print_Sensors, ControlResource.Print_Logging, null, null, null);
                            processSectionElements(iSection);
                        }
                    }
                }
            }
            else if (setup == setUp.Maintenance)
            {
                // Maintenance prints only Configuration, Functional and Meters;
                // processSectionElements also keeps only elements marked for maintenance.
                this.iSections = ((DataMicroprocessorSetup)dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0]).iSections;
                if (this.format == printFormatType.BlankWorksheet)
                {
                    //for Configuration Section
                    ISection iSection = iSections[Enumerations.SectionName.Configuration] as ISection;
                    updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbConfiguration_Text, null, null, null, null);
                    updateColumnWidthHeading(row, 1, "220", "245", "95", "90", null);
                    updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Setting, ControlResource.Print_DefaultVal, ControlResource.Print_MySetting, null);
                    processSectionElements(iSection);

                    //For Functional Section
                    iSection = iSections[Enumerations.SectionName.Functional] as ISection;
                    updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbFunctional_Text, null, null, null, null);
                    updateColumnWidthHeading(row, 1, "220", "180", "90", "80", "80");
                    updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Setting, ControlResource.Print_DefaultVal, ControlResource.Print_Locked, ControlResource.Print_MySetting);
                    processSectionElements(iSection);

                    //For Meters Section
                    iSection = iSections[Enumerations.SectionName.Meters] as ISection;
                    updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbMeters_Text, null, null, null, null);
                    updateColumnWidthHeading(row, 1, "220", "245", "95", "90", null);
                    updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Setting, ControlResource.Print_DefaultVal, ControlResource.Print_MySetting, null);
                    processSectionElements(iSection);
                }
                else if (this.format == printFormatType.CurrentSetFile)
                {
                    //for Configuration Section
                    ISection iSection = iSections[Enumerations.SectionName.Configuration] as ISection;
                    updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbConfiguration_Text, null, null, null, null);
                    // The include-on-card column comes first, matching the Maintenance branch of
                    // UpdateConfigCurrentSetFile.
                    updateColumnWidthHeading(row, 1, "75", "230", "245", "100", null);
                    updateColumnWidthHeading(row, 2, ControlResource.Print_IncludeOnCard, ControlResource.Print_Parameter, ControlResource.Print_Setting, ControlResource.Print_MySetting, null);
                    processSectionElements(iSection);

                    //For Functional Section
                    iSection = iSections[Enumerations.SectionName.Functional] as ISection;
                    updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbFunctional_Text, null, null, null, null);
                    updateColumnWidthHeading(row, 1, "280", "295", "75", null, null);
                    updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Setting, ControlResource.Print_Locked, null, null);
                    processSectionElements(iSection);

                    //For Meters Section
                    iSection = iSections[Enumerations.SectionName.Meters] as ISection;
                    updateColumnWidthHeading(row, 0, ControlResource.DataMicroprocessorSetup_tsbMeters_Text, null, null, null, null);
                    updateColumnWidthHeading(row, 1, "220", "245", "185", null, null);
                    updateColumnWidthHeading(row, 2, ControlResource.Print_Parameter, ControlResource.Print_Setting, ControlResource.Print_MySetting, null, null);
                    processSectionElements(iSection);
                }
            }
            // Returns the instance's own list, not a copy, so later calls keep appending to the
            // object the caller already holds.
            return sectionInfo;
        }
        /// <summary>
        /// Model number from the settings adapter, model family looked up by the reader under
        /// ModelFamily and UnitModelNo, file name from the tool window's previous config. Needs
        /// ProcessISection to have stored settingsAdapter and dockManager and processed at least
        /// one section so reader exists.
        /// </summary>
        public void getHeader(out string modelNum, out string modelFamily, out string fileName)
        {
            modelNum = settingsAdapter.ModelNumber;
            modelFamily = reader.GetModelParent("ModelFamily", "UnitModelNo", modelNum);
            fileName = ((DataMicroprocessorSetup)dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0]).getDefaultPreviousConfig();
        }
        /// <summary>
        /// Passes the tool window's online details section straight through; uses the dockManager
        /// stored by ProcessISection.
        /// </summary>
        public void getOnlineHeader(out ISection microprocessorDataInfo)
        {
            microprocessorDataInfo = (((DataMicroprocessorSetup)dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0]).getOnlineDetails());
        }

        /// <summary>
        /// Delegates formatting of one element's revision to the tool window; same dockManager
        /// precondition as the other getters.
        /// </summary>
        public string getFormattedValue(ISectionElement Element)
        {
            return ((DataMicroprocessorSetup)dockManager.ToolWindows[UIManager.ToolWindowString].Controls[0]).getFormatedRevision(Element);
        }
        #endregion


    }
}
