/*
 * Fills one of the form's parameter grids from a section of setup elements. Each element passes a
 * chain of mode filters, may have its value and visibility adjusted, and then becomes a row whose
 * value cell is a combo box, a checkbox, a custom checkbox text cell or a plain text cell. The
 * method shares form-level state with other partial files: the grouping dictionaries and tab
 * buttons that map headings to rows, uiContext's ControlMapper and ElementMapper, the sorted-once
 * flag, the progress counter and newElementsColl of newly added defaults. Column lookups rely on
 * each grid's columns being named as the grid's Name followed by the shared column suffixes. After
 * the rows are built, the remembered configuration and functional tab selections are checked
 * against the headings just registered. Any exception is logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.ControlLibrary;
using Renritia.DataLink;

namespace Renritia.UI
{
    public partial class SupraPreInspection : BaseForm
    {
        /// <summary>
        /// Builds the rows of dataGridView from section. The grid is identified by its Name
        /// throughout, so the same method serves the configuration, functional, sensor, events,
        /// meter and custom message grids. A null section adds nothing and clears nothing, but the
        /// parameter column is still made read-only and the grid refreshed.
        /// </summary>
        private void LoadDataGrid(DataGridView dataGridView, ISection section)
		{
            try
            {
                // newElementsColl collects the text and default value of elements flagged as new
                // further down. It is created on first use and is not cleared here, so entries
                // from earlier loads stay. The ContainsKey test below keeps each text to one
                // entry.
                if (newElementsColl == null)
                {
                    newElementsColl = new SortedDictionary<string, string>();
                }
                Renritia.Common.AuditHandler.Trace("Enter: LoadDataGrid");
                // Cells are addressed by name, built as the grid's Name plus a shared suffix
                // field, so every grid passed in must have columns named that way. A name that
                // does not exist makes the Cells indexer throw, and the whole load then stops in
                // the outer catch.
                string columnUseForAllIntellisetsName = dataGridView.Name + columnUseForAllIntellisets;
                string columnParameterName = dataGridView.Name + columnParameter;
                string columnValueName = dataGridView.Name + columnValue;
                string columnIncludeOnCardName = dataGridView.Name + columnIncludeOnCard;
                string columnLockedName = dataGridView.Name + columnLocked;
                // This flag is carried across loop iterations and passed back into
                // HideSensorRowsBasedOnConfiguration. A decision made for one element can
                // therefore affect the rows that follow in the events and intervals grid.
                bool isConfigElementHide = false;
                // The combined events-and-intervals grid is cleared only when the Events section
                // is loaded, and any other section is appended after the rows already there. For
                // example, loading Events and then another section into dgvEventsAndIntervals
                // leaves both sets of rows, while every other grid is emptied before each non-null
                // load.
                if (section != null && (dataGridView.Name != "dgvEventsAndIntervals" || section.Name == "Events"))
                {
                    dataGridView.Rows.Clear();
                }
                if (section != null)
                {
                    // The reader is used only to look up each element's lockout dependency. The
                    // centred style is shared by every checkbox cell created below.
                    MasterXMLReader reader = new MasterXMLReader();
                    DataGridViewCellStyle style = new DataGridViewCellStyle();
                    style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    // Resets the sensor toolbar so only tsbSensors shows, whichever grid is being
                    // loaded.
                    tsbSensors.Visible = true;
                    tsbContSensors.Visible = false;
                    tsbRecSensors.Visible = false;
                    // The result is copied into PropertyHandlers.isStdIntelliset for other code
                    // and also kept locally. Locally it decides whether every element gets a row
                    // and whether lockout cells are forced on.
                    bool isStdAvailable = IsStdIntellisetLoaded();
                    if (isStdAvailable)
                    {
                        PropertyHandlers.isStdIntelliset = true;
                    }
                    else
                    {
                        PropertyHandlers.isStdIntelliset = false;
                    }
                    // A grid with no columns gets no rows. The header text, the lockout bits, the
                    // element list and the tab restore all run only once columns exist.
                    if (dataGridView.ColumnCount > 0)
                    {
                        // Header text is adjusted per section before any row is added.
                        this.ChangeParameterColoumnHeaderText(dataGridView, section);
                        if (this.SetupModes == EnumSetupModes.SensorCalibration && this.isActiveControllerAvailable)
                        {
                            // Lockout bits are read only in sensor calibration with an active
                            // controller, and before any lockout cell below is built.
                            this.LoadFunctionLockoutBits(section);
                        }
                        ISectionElement[] elements = section.GetSectionElements();
                        // The configuration and functional grids are sorted only while
                        // blnIsElementsSorted is false. Before the first sort, the unsorted order
                        // is kept in InitelementConfig and InitelementFunc; Array.Clone copies
                        // only the references, so those arrays share the element objects changed
                        // below. Only the functional branch sets the flag, so the configuration
                        // grid is sorted on each call until the functional grid has been loaded.
                        if (!this.blnIsElementsSorted)
                        {
                            if (dataGridView.Name == "dgvConfiguration")
                            {
                                if (this.InitelementConfig == null)
                                {
                                    this.InitelementConfig = (ISectionElement[])elements.Clone();
                                }
                                elements = this.SortIsectionElement(elements);
                            }
                            if (dataGridView.Name == "dgvFunctional")
                            {
                                if (this.InitelementFunc == null)
                                {
                                    this.InitelementFunc = (ISectionElement[])elements.Clone();
                                }
                                elements = this.SortIsectionElement(elements);
                                this.blnIsElementsSorted = true;
                            }
                        }
                        // The sensors grid is sorted on every load, regardless of
                        // blnIsElementsSorted.
                        if (elements != null && dataGridView.Name == "dgvSensors")
                        {
                            elements = this.SortIsectionElement(elements);
                        }
                        if (elements != null)
                        {
                            ISectionElement[] array = elements;
                            // Each element is visited once. A rejected element leaves no row, and
                            // a heading adds either one hidden heading row or nothing.
                            foreach (ISectionElement element in array)
                            {
                                // Progress advances for every element before any filter is
                                // applied, so the progress count includes filtered and skipped
                                // elements too.
                                this.Progress++;
                                this.ProgressPerformStep(this.Progress);
                                // The nested conditions below form the mode filter, and each
                                // ShowIn test is a bit-flag check that passes only when that bit
                                // is set. In PMAndSensor mode only maintenance elements pass this
                                // first test; every other mode passes it.
                                if (this.SetupModes != EnumSetupModes.PMAndSensor || element.Maintenance)
                                {
                                    // In sensor calibration with an active controller, an element
                                    // must carry the SensorCalibration bit.
                                    if (this.SetupModes != EnumSetupModes.SensorCalibration || !this.isActiveControllerAvailable || ((element.ShowInAsEnum & ShowIn.SensorCalibration) == ShowIn.SensorCalibration))
                                    {
                                        // In sensor calibration without an active controller, an
                                        // element must carry the ReceiverCalibration bit instead.
                                        if (this.SetupModes != EnumSetupModes.SensorCalibration || this.isActiveControllerAvailable || ((element.ShowInAsEnum & ShowIn.ReceiverCalibration) == ShowIn.ReceiverCalibration))
                                        {
                                            // PreInspection, Logging, PMAndSensor and Programmer
                                            // modes also require the PreInspection bit, while the
                                            // other modes skip this test.
                                            if ((this.SetupModes != EnumSetupModes.PreInspection && this.SetupModes != EnumSetupModes.Logging && this.SetupModes != EnumSetupModes.PMAndSensor && this.SetupModes != EnumSetupModes.Programmer) || (element.ShowInAsEnum & ShowIn.PreInspection) == ShowIn.PreInspection)
                                            {
                                                // In sensor calibration with the current
                                                // configuration option visible, the Engine, Standby,
                                                // SwitchOn and PM1 to PM5 elements are dropped. The
                                                // names are matched exactly.
                                                if (!(this.SetupModes == EnumSetupModes.SensorCalibration) || !rbCurrentConfiguration.Visible || (!(element.Name == "Engine") && !(element.Name == "Standby") && !(element.Name == "SwitchOn") && !(element.Name == "PM1") && !(element.Name == "PM2") && !(element.Name == "PM3") && !(element.Name == "PM4") && !(element.Name == "PM5")))
                                                {
                                                    // Forcing "false" here makes
                                                    // isStdAvailableForElement false for SleepMode
                                                    // below, and gives it an unchecked use-for-all
                                                    // checkbox if it gets a row.
                                                    if (this.SetupModes == EnumSetupModes.SensorCalibration && element.Name == "SleepMode")
                                                    {
                                                        element.UseForAllIntellisets = "false";
                                                    }
                                                    if (this.SetupModes == EnumSetupModes.SensorCalibration || this.SetupModes == EnumSetupModes.PreInspection)
                                                    {
                                                        // dgvConfigurationElement gets a minimum width of
                                                        // 250 in these two modes. Setting it again for each
                                                        // element has the same effect as setting it once.
                                                        dgvConfigurationElement.MinimumWidth = 250;
                                                    }
                                                    // When an intelliset is being converted, the listed
                                                    // elements take their value from htSection by
                                                    // comparing each key's string form with the element
                                                    // name. An element with no matching key keeps its
                                                    // value.
                                                    if (isConvertIntelliset)
                                                    {
                                                        if (element.Name == "LoggingInterval" || element.Name == "RemoteSensor1" || element.Name == "RemoteSensor2" || element.Name == "RemoteSensor3" || element.Name == "EngineCoolantTemperature" || element.Name == "FuelLevelSensor")
                                                        {
                                                            foreach (object temp in htSection.Keys)
                                                            {
                                                                if (Convert.ToString(temp) == element.Name)
                                                                {
                                                                    element.Value = (string)htSection[temp];
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // Both range protect temperature limits start
                                                    // hidden. They are shown again further down, but
                                                    // only on the functional grid and only while range
                                                    // protect is active.
                                                    if (element.Name == "RangeProtectMinTemp") 
                                                    {
                                                        element.Visible = false;
                                                    }
                                                    if (element.Name == "RangeProtectMaxTemp")
                                                    {
                                                        element.Visible = false;
                                                    }
                                                    // With an active controller, a restart temperature
                                                    // is shown as not applicable when it is not a
                                                    // number, or when, after rounding to one decimal, it
                                                    // is below the element's MinValue. For example, with
                                                    // MinValue "-40.0", "-40.04" rounds to -40.0 and is
                                                    // kept, while "-45" becomes not applicable.
                                                    if (element.Name == "PerishRestartTemp" || element.Name == "FrozenRestartTemp")
                                                    {
                                                        if (isActiveControllerAvailable)
                                                        {
                                                            float value2 = 0f;
                                                            if (float.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out value2))
                                                            {
                                                                value2 = (float)Math.Round(value2, 1);
                                                                // MinValue is parsed with Utilities.culture and no
                                                                // fallback. A MinValue that does not parse throws,
                                                                // which ends the whole load in the outer catch.
                                                                if (value2 < float.Parse(element.MinValue, Utilities.culture))
                                                                {
                                                                    element.Value = string.Format("{0}", ControlResource.NotApplicable);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                element.Value = string.Format("{0}", ControlResource.NotApplicable);
                                                            }
                                                        }
                                                    }
                                                    bool isStdAvailableForElement = false;
                                                    bool isRangeProtectParam = false;
                                                    // The range protect parameter names are read from
                                                    // the setup settings for every element. The
                                                    // membership test below runs only when
                                                    // IsLoadRangeProtect is on and the list is not null.
                                                    rangeProtectParams = SettingsManager.Setup.GetRangeProtectParams();
                                                    if (this.IsLoadRangeProtect && this.rangeProtectParams != null)
                                                    {
                                                        string[] array2 = this.rangeProtectParams;
                                                        foreach (string value3 in array2)
                                                        {
                                                            if (value3 == element.Name)
                                                            {
                                                                isRangeProtectParam = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    // An element counts as standard unless its
                                                    // UseForAllIntellisets is null, empty or exactly
                                                    // "false". The comparison is case-sensitive, so any
                                                    // other text counts as standard.
                                                    isStdAvailableForElement = ((!(string.IsNullOrEmpty(element.UseForAllIntellisets) || element.UseForAllIntellisets == "false")) ? true : false);
                                                    // Visibility is limited to the Supra parameter list.
                                                    // Any non-heading element not on that list is
                                                    // hidden, and headings named in SupraHeadingToHide
                                                    // are hidden as well. A hidden element can still get
                                                    // a row: the flag then sets the row's Tag and,
                                                    // outside the configuration and functional grids,
                                                    // whether the row shows.
                                                    if (!SupraParameters.Contains(element.Name) && element.Type != "Heading")
                                                    {
                                                        element.Visible = false;
                                                    }
                                                    else if (element.Type == "Heading" && SupraHeadingToHide.Contains(element.Name))
                                                    {
                                                        element.Visible = false;
                                                    }
                                                    // These overrides run after the Supra list check, so
                                                    // the hours meters are shown even when that list hid
                                                    // them. The operating mode and probe configuration
                                                    // elements are hidden regardless. Matching is by
                                                    // substring, so any name containing these words is
                                                    // affected.
                                                    if (Utilities.glblnIsRhondaConnected)
                                                    {
                                                        if (element.Name.Contains("DLOperatingMode") || element.Name.Contains("ProbeConfiguration"))
                                                        {
                                                            element.Visible = false;
                                                        }
                                                        if (element.Name.Contains("ContinuousRunStartingMode"))
                                                        {
                                                            element.Text = "Auto/Manual Start Operation";
                                                        }
                                                        if (element.Name.Contains("DieselHours") || element.Name.Contains("StandbyHours") || element.Name.Contains("SwitchOnHours"))
                                                        {
                                                            element.Visible = true;
                                                        }
                                                    }
                                                    // This is the row count before anything is added,
                                                    // which is the index the next added row will get.
                                                    // Heading groupings store it as the first row of
                                                    // their group.
                                                    int rowIndex = dataGridView.Rows.Count;
                                                    // Undoes the hiding at the start of the loop for the
                                                    // two range protect limits, but only on the
                                                    // functional grid.
                                                    if (this.blnRangeProtectActive && dataGridView.Name == "dgvFunctional")
                                                    {
                                                        if (element.Name == "RangeProtectMinTemp" || element.Name == "RangeProtectMaxTemp")
                                                        {
                                                            element.Visible = true;
                                                        }
                                                    }
                                                    // Read after all the visibility changes above. On
                                                    // the configuration and functional grids it is then
                                                    // forced to false so their rows start hidden, while
                                                    // the row's Tag still keeps element.Visible.
                                                    bool isElementVisible = element.Visible;
                                                    if (dataGridView.Name == "dgvConfiguration" || dataGridView.Name == "dgvFunctional")
                                                    {
                                                        // A heading becomes a group marker instead of a data
                                                        // row. Its name is mapped to the index the next row
                                                        // will get. Dictionary.Add throws on a name already
                                                        // present, which ends the load in the outer catch.
                                                        if (element.Type != null && element.Type == "Heading")
                                                        {
                                                            if (dataGridView.Name == "dgvConfiguration")
                                                            {
                                                                ConfigurationGroupingsDictionary.Add(element.Name, rowIndex);
                                                            }
                                                            else if (dataGridView.Name == "dgvFunctional")
                                                            {
                                                                FunctionalGroupingsDictionary.Add(element.Name, rowIndex);
                                                            }
                                                            // When no tab button named "tsb" plus the heading
                                                            // exists, no row is added, so the mapped index
                                                            // belongs to the next data row instead.
                                                            string name = "tsb" + element.Name;
                                                            if (!tabStringButtons.ContainsKey(name))
                                                            {
                                                                continue;
                                                            }
                                                            // The matching tab button is shown. The heading row
                                                            // is added hidden, read-only, grey and bold with the
                                                            // heading text, and its Tag of true and its cell Tag
                                                            // of "Heading" mark it apart from data rows.
                                                            tabStringButtons[name].Visible = true;
                                                            int rowindexHeading = dataGridView.Rows.Add();
                                                            dataGridView.Rows[rowindexHeading].Visible = false;
                                                            dataGridView.Rows[rowindexHeading].Tag = (object)true;
                                                            dataGridView.Rows[rowindexHeading].ReadOnly = true;
                                                            dataGridView.Rows[rowindexHeading].DefaultCellStyle.BackColor = Color.LightGray;
                                                            dataGridView.Rows[rowindexHeading].DefaultCellStyle.Font = new Font("Arial", 9f, FontStyle.Bold);
                                                            dataGridView.Rows[rowindexHeading].Cells[columnParameterName].Value = element.Text;
                                                            dataGridView.Rows[rowindexHeading].Cells[columnParameterName].Tag = "Heading";
                                                            continue;
                                                        }
                                                        // Non-heading rows of these two grids are added
                                                        // hidden whatever element.Visible says.
                                                        isElementVisible = false;
                                                    }
                                                    // A row is created only when a standard intelliset
                                                    // is loaded, the element itself is marked standard,
                                                    // or it is a range protect parameter. Any other
                                                    // element is skipped with no row at all.
                                                    if (isStdAvailable || isStdAvailableForElement || isRangeProtectParam)
                                                    {
                                                        // A missing value falls back to DefaultValue. This
                                                        // happens when settings came from browsing or a PC
                                                        // or USB card, the model changed, and the mode is
                                                        // not PMAndSensor. In Programmer mode such a
                                                        // defaulted element is then hidden and disabled;
                                                        // otherwise it is marked as new, unless it is
                                                        // HighSpeedFirstPulldown or ConfigurationSelectByte,
                                                        // or MaintSize is 8.
                                                        if (element.Value == null)
                                                        {
                                                            element.Value = element.DefaultValue;
                                                            if ((isBrowseClicked || Utilities.glblnEditFromPCCard || Utilities.glblnEditFromUSBPCCard) && setupMode != EnumSetupModes.PMAndSensor && Utilities.glblnIntellisetModelChanged)
                                                            {
                                                                if (setupMode == EnumSetupModes.Programmer)
                                                                {
                                                                    element.Enable = false;
                                                                    element.Visible = false;
                                                                }
                                                                else
                                                                {
                                                                    if (element.Name != "HighSpeedFirstPulldown" && element.Name != "ConfigurationSelectByte" && Utilities.MaintSize != 8)
                                                                    {
                                                                        // isNewElement is read at the end of this element's
                                                                        // handling, where the element is recorded in
                                                                        // newElementsColl and its row turned green, and the
                                                                        // flag is reset there.
                                                                        this.isNewElement = true;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        // The steps below assign DefaultCellStyle several
                                                        // times. Each assignment replaces the previous style
                                                        // object, so the last rule that applies decides how
                                                        // the row looks.
                                                        int rowindex = dataGridView.Rows.Add();
                                                        dataGridView.Rows[rowindex].DefaultCellStyle = this.SetForeColor(false, EnumForeColor.Red);
                                                        dataGridView.Rows[rowindex].DefaultCellStyle = this.SetBackColor(false);
                                                        // A range protect parameter is always shown, tagged
                                                        // true, ticked for all intellisets and made visible,
                                                        // and some get fixed starting values. The Range2
                                                        // limits are set only when the temperature unit is
                                                        // Celsius; in Fahrenheit they keep their current
                                                        // value.
                                                        if (isRangeProtectParam)
                                                        {
                                                            dataGridView.Rows[rowindex].Visible = true;
                                                            dataGridView.Rows[rowindex].Tag = (object)true;
                                                            element.UseForAllIntellisets = "true";
                                                            if (!element.Visible)
                                                            {
                                                                element.Visible = true;
                                                            }
                                                            if (element.Name == "Range1MinimumTemp")
                                                            {
                                                                element.Value = "-30.0";
                                                            }
                                                            if (element.Name == "Range1MaximumTemp")
                                                            {
                                                                element.Value = "32.0";
                                                            }
                                                            if (element.Name == "Range1Lock")
                                                            {
                                                                element.Value = "1";
                                                            }
                                                            if (element.Name == "Range2MinimumTemp" && Members.TemperatureUnit == Temperature.CELSIUS)
                                                            {
                                                                element.Value = "30.0";
                                                            }
                                                            if (element.Name == "Range2MaximumTemp" && Members.TemperatureUnit == Temperature.CELSIUS)
                                                            {
                                                                element.Value = "30.0";
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Tag stores the element's own visibility, while
                                                            // Visible uses isElementVisible. The two differ on
                                                            // the configuration and functional grids, where rows
                                                            // start hidden.
                                                            dataGridView.Rows[rowindex].Tag = (object)element.Visible;
                                                            dataGridView.Rows[rowindex].Visible = isElementVisible;
                                                            // On the events and intervals grid, the localized
                                                            // "Not Installed" text and the running
                                                            // isConfigElementHide flag are passed to
                                                            // HideSensorRowsBasedOnConfiguration. Its result is
                                                            // carried on to the next element.
                                                            if (dataGridView.Name == "dgvEventsAndIntervals")
                                                            {
                                                                string value4 = Renritia.Common.LanguageElementResource.GetOtherLanguageText("Not Installed");
                                                                isConfigElementHide = HideSensorRowsBasedOnConfiguration(dataGridView, isConfigElementHide, element, rowindex, value4);
                                                            }
                                                        }
                                                        // Greying rules: a range protect parameter is
                                                        // read-only unless range protect is enabled for it,
                                                        // except for the two limit elements. Any other
                                                        // element is read-only when it is disabled.
                                                        if (isRangeProtectParam)
                                                        {
                                                            if (!element.RangeProtectEnable && element.Name != "RangeProtectMinTemp" && element.Name != "RangeProtectMaxTemp")
                                                            {
                                                                dataGridView.Rows[rowindex].ReadOnly = true;
                                                                dataGridView.Rows[rowindex].DefaultCellStyle = this.SetForeColor(true, EnumForeColor.LightGray);
                                                            }
                                                        }
                                                        else if (!element.Enable)
                                                        {
                                                            dataGridView.Rows[rowindex].ReadOnly = true;
                                                            dataGridView.Rows[rowindex].DefaultCellStyle = this.SetForeColor(true, EnumForeColor.LightGray);
                                                        }
                                                        //Rang Protect
                                                        if (this.blnRangeProtectActive && rangeProtectParams != null)
                                                        {
                                                            string[] array2 = this.rangeProtectParams;
                                                            foreach (string value3 in array2)
                                                            {
                                                                if (value3 == element.Name && element.Name != "RangeProtectMinTemp" && element.Name != "RangeProtectMaxTemp")
                                                                {
                                                                    dataGridView.Rows[rowindex].ReadOnly = true;
                                                                    dataGridView.Rows[rowindex].DefaultCellStyle = this.SetForeColor(true, EnumForeColor.LightGray);
                                                                }
                                                            }
                                                        }
                                                        // ControlMapper keeps the first row created for each
                                                        // element name. A later load of the same name leaves
                                                        // the earlier row mapped.
                                                        if (!uiContext.ControlMapper.ContainsKey(element.Name))
                                                        {
                                                            uiContext.ControlMapper.Add(element.Name, dataGridView.Rows[rowindex]);
                                                        }
                                                            
                                                        // uiContext is shared state. Its Element and Control
                                                        // are set to this element and row just before the
                                                        // OnShow functions run, and are left pointing at
                                                        // them afterwards.
                                                        ISectionElementFunctionHandler[] handlers = element.GetFunctionHandlers();
                                                        if (handlers != null && handlers.Length != 0)
                                                        {
                                                            uiContext.Element = element;
                                                            uiContext.Control = dataGridView.Rows[rowindex];
                                                            Utilities.ExecuteFunction(EnumFunction.OnShow, uiContext);
                                                        }
                                                        // A maintenance element outside the meters grid gets
                                                        // an include-on-card checkbox. WriteOnCard is
                                                        // recomputed only when it is not already set and the
                                                        // load does not come from selecting an intelliset.
                                                        // The rules run in order and later ones win: in
                                                        // PMAndSensor with no settings file and the previous
                                                        // configuration option checked, the first rule sets
                                                        // true, the second sets false and the third sets
                                                        // true again.
                                                        if (element.Maintenance && dataGridView != dgvMeters)
                                                        {
                                                            if (!element.WriteOnCard && !blnFromSelcetIntelliset)
                                                            {
                                                                if ((rbDefaultConfiguration.Checked && SetupModes != EnumSetupModes.PMAndSensor) || (!hasSettingsFileLoaded && (rbPreviousConfiguration.Checked || rbCardConfiguration.Checked)))
                                                                {
                                                                    element.WriteOnCard = true;
                                                                }
                                                                if (this.SetupModes == EnumSetupModes.PMAndSensor)
                                                                {
                                                                    if (!this.hasSettingsFileLoaded && !this.rbCardConfiguration.Checked)
                                                                    {
                                                                        element.WriteOnCard = false;
                                                                    }
                                                                }
                                                                if (rbPreviousConfiguration.Checked)
                                                                {
                                                                    element.WriteOnCard = true;
                                                                }
                                                            }
                                                            DataGridViewCheckBoxCell writeOnCardCheckBoxCell = new DataGridViewCheckBoxCell();
                                                            writeOnCardCheckBoxCell.Style = style;
                                                            // An unchecked include-on-card box turns the whole
                                                            // row red. The use-for-all and parameter cells are
                                                            // locked either way.
                                                            if (element.WriteOnCard)
                                                            {
                                                                writeOnCardCheckBoxCell.Value = true;
                                                            }
                                                            else
                                                            {
                                                                writeOnCardCheckBoxCell.Value = false;
                                                                dataGridView.Rows[rowindex].DefaultCellStyle = this.SetForeColor(true, EnumForeColor.Red);
                                                            }
                                                            dataGridView.Rows[rowindex].Cells[columnIncludeOnCardName] = writeOnCardCheckBoxCell;
                                                            dataGridView.Rows[rowindex].Cells[columnUseForAllIntellisetsName].ReadOnly = true;
                                                            if (dataGridView.Rows[rowindex].Cells[columnParameterName] != null)
                                                            {
                                                                dataGridView.Rows[rowindex].Cells[columnParameterName].ReadOnly = true;
                                                            }
                                                        }
                                                        else if (element.UseForAllIntellisets != null)
                                                                {
                                                                    // A non-maintenance element with a
                                                                    // UseForAllIntellisets value gets that checkbox
                                                                    // instead. It is ticked only for exactly "true", and
                                                                    // a ticked box also highlights the row background
                                                                    // unless the element is a range protect parameter.
                                                                    // On the configuration grid the include-on-card cell
                                                                    // is locked.
                                                                    DataGridViewCheckBoxCell useIntellisetCheckBoxCell = new DataGridViewCheckBoxCell();
                                                                    useIntellisetCheckBoxCell.Style = style;
                                                                    if (element.UseForAllIntellisets == "true")
                                                                    {
                                                                        useIntellisetCheckBoxCell.Value = true;
                                                                        if (!isRangeProtectParam)
                                                                        {
                                                                            dataGridView.Rows[rowindex].DefaultCellStyle = this.SetBackColor(true);
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        useIntellisetCheckBoxCell.Value = false;
                                                                    }
                                                                    dataGridView.Rows[rowindex].Cells[columnUseForAllIntellisetsName] = useIntellisetCheckBoxCell;
                                                                    if (dataGridView == dgvConfiguration)
                                                                    {
                                                                        dataGridView.Rows[rowindex].Cells[columnIncludeOnCardName].ReadOnly = true;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // An element with neither kind of checkbox gets both
                                                                    // checkbox cells locked.
                                                                    dataGridView.Rows[rowindex].Cells[columnIncludeOnCardName].ReadOnly = true;
                                                                    dataGridView.Rows[rowindex].Cells[columnUseForAllIntellisetsName].ReadOnly = true;
                                                                }
                                                        // The parameter cell is replaced with a new
                                                        // read-only text cell holding the element text. This
                                                        // is why the parameter cell is locked again further
                                                        // down.
                                                        DataGridViewTextBoxCell parameterTextBoxCell = new DataGridViewTextBoxCell();
                                                        parameterTextBoxCell.Value = element.Text;
                                                        dataGridView.Rows[rowindex].Cells[columnParameterName] = parameterTextBoxCell;
                                                        parameterTextBoxCell.ReadOnly = true;
                                                        // An element with enumerations gets a choice cell.
                                                        // In the events grid, or in the combined grid while
                                                        // loading the Events section, the value becomes a
                                                        // checkbox: "0" is unchecked and any other value
                                                        // checked. A null value leaves the default cell in
                                                        // place.
                                                        ISectionElementEnumeration[] enumerations = element.GetEnumerations();
                                                        if (enumerations != null && enumerations.Length != 0)
                                                        {
                                                            if (dataGridView == dgvEvents || (dataGridView == dgvEventsAndIntervals && section.Name == "Events"))
                                                            {
                                                                DataGridViewCheckBoxCell enumerationCheckBoxCell = new DataGridViewCheckBoxCell();
                                                                if (element.Value != null)
                                                                {
                                                                    if (element.Value == "0")
                                                                    {
                                                                        enumerationCheckBoxCell.Value = false;
                                                                    }
                                                                    else
                                                                    {
                                                                        enumerationCheckBoxCell.Value = true;
                                                                    }
                                                                    dataGridView.Rows[rowindex].Cells[columnValueName] = enumerationCheckBoxCell;
                                                                    enumerationCheckBoxCell.Tag = new ControlTag(element.Name, element.ElementMap);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // The combo box lists the enumeration values in
                                                                // order. selectItemIndex is the position of the last
                                                                // key whose text equals element.Value, and it
                                                                // defaults to 0. For keys 0, 1 and 2 with value "2"
                                                                // the third item is selected, while a value matching
                                                                // no key selects the first item.
                                                                DataGridViewComboBoxCell enumerationsComboBoxCell = new DataGridViewComboBoxCell();
                                                                int selectItemIndex = 0;
                                                                ISectionElementEnumeration[] array2 = enumerations;
                                                                foreach (ISectionElementEnumeration enumeration in array2)
                                                                {
                                                                    if (enumeration.Key.ToString() == element.Value)
                                                                    {
                                                                        selectItemIndex = enumerationsComboBoxCell.Items.Count;
                                                                    }
                                                                    enumerationsComboBoxCell.Items.Add(enumeration.Value);
                                                                }
                                                                // An empty value leaves the combo box with no
                                                                // selection. The number conversion has its own try,
                                                                // so a non-numeric value is only logged and the item
                                                                // is still selected afterwards.
                                                                if (!string.IsNullOrEmpty(element.Value))
                                                                {
                                                                    try
                                                                    {
                                                                        if (Convert.ToInt32(element.Value) > enumerationsComboBoxCell.Items.Count - 1 && currentModelType != enum_MessageType.ElectricOrbit8 && section.Name != "Sensors")
                                                                        {
                                                                            int selectItem = enumerationsComboBoxCell.Items.Count;
                                                                        }
                                                                    }
                                                                    catch (Exception ex)
                                                                    {
                                                                        ZenithExceptionHandler.LogExceptions(ex);
                                                                    }
                                                                    enumerationsComboBoxCell.Value = enumerationsComboBoxCell.Items[selectItemIndex].ToString();
                                                                }
                                                                // ControlTag ties the cell back to the element name
                                                                // and map. The value cells built below carry one as
                                                                // well.
                                                                enumerationsComboBoxCell.Tag = new ControlTag(element.Name, element.ElementMap);
                                                                dataGridView.Rows[rowindex].Cells[columnValueName] = enumerationsComboBoxCell;
                                                            }
                                                        }
                                                        else if (element.Type == DataTypes.Turbo.ToString())
                                                        {
                                                            // Turbo values use CustomDataGridViewTextBoxCell, a
                                                            // text cell with a checkbox, built for column 1 of
                                                            // this row. The box starts checked when the row's
                                                            // current value text is "Off"; that text is read
                                                            // from the row just added, before its cell is
                                                            // replaced. Clicks go to ctbCell_onCheckBoxClick,
                                                            // and a null element value means no custom cell is
                                                            // made.
                                                            if (element.Value != null)
                                                            {
                                                                string DisplayValue = string.Empty;
                                                                if (dataGridView.Rows[rowindex].Cells[columnValueName].Value != null)
                                                                {
                                                                    DisplayValue = dataGridView.Rows[rowindex].Cells[columnValueName].Value.ToString();
                                                                }
                                                                bool chkchecked = false;
                                                                if (DisplayValue.Equals("Off")) 
                                                                {
                                                                    chkchecked = true;
                                                                }

                                                                CustomDataGridViewTextBoxCell auxChkBoxCell = new CustomDataGridViewTextBoxCell(new Point(1, rowindex), chkchecked);
                                                                auxChkBoxCell.onCheckBoxClick += new CustomDataGridViewTextBoxCell.CheckBoxClickHandler(this.ctbCell_onCheckBoxClick);
                                                                auxChkBoxCell.Tag = new ControlTag(element.Name, element.ElementMap);
                                                                // Here the text is copied only when it is non-empty,
                                                                // so an empty value leaves the new cell with no
                                                                // value.
                                                                if (!string.IsNullOrEmpty(DisplayValue))
                                                                {
                                                                    auxChkBoxCell.Value = DisplayValue;
                                                                }                                                          
                                                                dataGridView.Rows[rowindex].Cells[columnValueName] = auxChkBoxCell;
                                                            }
                                                        }
                                                        else if (element.Type == DataTypes.Temperature.ToString() || element.Type == DataTypes.TemperatureCFWO.ToString())
                                                        {
                                                            // Temperature values use the same custom checkbox
                                                            // cell as turbo values, with "Off" again meaning
                                                            // checked.
                                                            if (element.Value != null)
                                                            {
                                                                string DisplayValue = string.Empty;
                                                                if (dataGridView.Rows[rowindex].Cells[columnValueName].Value != null)
                                                                {
                                                                    DisplayValue = dataGridView.Rows[rowindex].Cells[columnValueName].Value.ToString();
                                                                }
                                                                bool chkchecked = false;
                                                                if (DisplayValue.Equals("Off"))
                                                                {
                                                                    chkchecked = true;
                                                                }

                                                                CustomDataGridViewTextBoxCell auxChkBoxCell = new CustomDataGridViewTextBoxCell(new Point(1, rowindex), chkchecked);
                                                                auxChkBoxCell.onCheckBoxClick += new CustomDataGridViewTextBoxCell.CheckBoxClickHandler(this.ctbCell_onCheckBoxClick);
                                                                auxChkBoxCell.Tag = new ControlTag(element.Name, element.ElementMap);
                                                                // DisplayValue starts as an empty string and is
                                                                // never null, so this test always passes and the
                                                                // cell's value is set even when the text is empty.
                                                                if (DisplayValue != null)
                                                                {
                                                                    auxChkBoxCell.Value = DisplayValue;
                                                                }

                                                                dataGridView.Rows[rowindex].Cells[columnValueName] = auxChkBoxCell;

                                                            }
                                                        }
                                                        else if (element.Type == DataTypes.Engine.ToString())
                                                        {
                                                            // Engine values use the same custom cell. The box
                                                            // starts checked when the current text equals the
                                                            // localized "Set to Setpoint".
                                                            if (element.Value != null)
                                                            {
                                                                string DisplayValue = string.Empty;
                                                                if (dataGridView.Rows[rowindex].Cells[columnValueName].Value != null)
                                                                {
                                                                    DisplayValue = dataGridView.Rows[rowindex].Cells[columnValueName].Value.ToString();
                                                                }

                                                                bool chkchecked = false;

                                                                if (DisplayValue.Equals(LanguageElementResource.GetOtherLanguageText("Set to Setpoint")))
                                                                {
                                                                    chkchecked = true;
                                                                }
                                                                CustomDataGridViewTextBoxCell auxChkBoxCell = new CustomDataGridViewTextBoxCell(new Point(1, rowindex), chkchecked);
                                                                auxChkBoxCell.onCheckBoxClick += new CustomDataGridViewTextBoxCell.CheckBoxClickHandler(this.ctbCell_onCheckBoxClick);
                                                                auxChkBoxCell.Tag = new ControlTag(element.Name, element.ElementMap);
                                                                if (DisplayValue != null)
                                                                {
                                                                    auxChkBoxCell.Value = DisplayValue;
                                                                }
                                                                dataGridView.Rows[rowindex].Cells[columnValueName] = auxChkBoxCell;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Any other type uses a plain text cell. For the
                                                            // CustomMessages section the input length is the bit
                                                            // length divided by 16 on ElectricOrbit8 and by 8
                                                            // otherwise, so 128 bits allow 8 or 16 characters.
                                                            DataGridViewTextBoxCell valueCell = new DataGridViewTextBoxCell();
                                                            if (section.Name == "CustomMessages")
                                                            {
                                                                if (currentModelType == enum_MessageType.ElectricOrbit8)
                                                                {
                                                                    valueCell.MaxInputLength = element.BitLength / 16;
                                                                }
                                                                else
                                                                {
                                                                    valueCell.MaxInputLength = element.BitLength / 8;
                                                                }
                                                            }
                                                            if (element.Value != null)
                                                            {
                                                                string value3 = element.Value;
                                                                valueCell.Value = value3;
                                                                // The unit is appended once, unless the value is
                                                                // "Off", is not applicable, or already contains the
                                                                // unit: "35" with unit "°F" becomes "35 °F".
                                                                if (element.Unit != null && element.Value != "Off" && element.Value != ControlResource.NotApplicable && !valueCell.Value.ToString().Contains(element.Unit))
                                                                {
                                                                    valueCell.Value += " " + element.Unit;
                                                                }
                                                            }
                                                            valueCell.Tag = new ControlTag(element.Name, element.ElementMap);
                                                            //Code For Updation
                                                            if (dataGridView.Rows[rowindex].Cells[columnValueName].Value != null)
                                                            {
                                                                // If the row's existing value cell already holds a
                                                                // value, that value replaces the one built from the
                                                                // element. The unit test below then runs on it
                                                                // again, and the Contains check keeps a unit that is
                                                                // already present from being added twice.
                                                                valueCell.Value = dataGridView.Rows[rowindex].Cells[columnValueName].Value;
                                                            }
                                                            if (element.Unit != null && element.Value != "Off" && element.Value != ControlResource.NotApplicable && !valueCell.Value.ToString().Contains(element.Unit))
                                                            {
                                                                valueCell.Value += " " + element.Unit;
                                                            }
                                                            dataGridView.Rows[rowindex].Cells[columnValueName] = valueCell;
                                                            // Custom message values are locked when the loaded
                                                            // intelliset is INTELLI-SLEEP or RANGE PROTECT.
                                                            if (dataGridView == dgvCustomMessages)
                                                            {
                                                                if (this.intellisetLoaded == "INTELLI-SLEEP" || this.intellisetLoaded == "RANGE PROTECT")
                                                                {
                                                                    if (columnValueName == dgvCustomMessages.Name + columnValue)
                                                                    {
                                                                        dataGridView.Rows[rowindex].Cells[columnValueName].ReadOnly = true;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        // When the master XML names a lockout dependency for
                                                        // this element, a lock checkbox shows the
                                                        // dependency's value: "0" is unchecked and anything
                                                        // else checked. The dependency is looked up by name
                                                        // in uiContext.ElementMapper. A null dependency
                                                        // value keeps the default lock cell.
                                                        string lockoutDependency = reader.GetLockoutDependency(element.Name);
                                                        if (!string.IsNullOrEmpty(lockoutDependency))
                                                        {
                                                            DataGridViewCheckBoxCell lockOutCell = new DataGridViewCheckBoxCell();
                                                            lockOutCell.Style = style;
                                                            ISectionElement dependencyElement = (ISectionElement)this.uiContext.ElementMapper[lockoutDependency];
                                                            if (dependencyElement.Value != null)
                                                            {
                                                                if (dependencyElement.Value == "0")
                                                                {
                                                                    lockOutCell.Value = false;
                                                                }
                                                                else
                                                                {
                                                                    lockOutCell.Value = true;
                                                                }
                                                                dataGridView.Rows[rowindex].Cells[columnLockedName] = lockOutCell;
                                                            }
                                                            // Without a standard intelliset and with parameter
                                                            // lockout enabled, the lock is forced on and made
                                                            // read-only.
                                                            if (!isStdAvailable && this.blnIsParametersLockoutEnabled)
                                                            {
                                                                dataGridView.Rows[rowindex].Cells[columnLockedName].Value = true;
                                                                dataGridView.Rows[rowindex].Cells[columnLockedName].ReadOnly = true;
                                                            }
                                                        }

                                                        // FrozenShutdownOffset is shown locked whenever it
                                                        // is a range protect parameter, whether or not it
                                                        // has a lockout dependency.
                                                        if (isRangeProtectParam && element.Name == "FrozenShutdownOffset")
                                                        {
                                                            dataGridView.Rows[rowindex].Cells[columnLockedName].Value = true;
                                                        }
                                                        
                                                        // Element-level read-only applies to the value cell
                                                        // only. The parameter cell is locked again because
                                                        // it was replaced above.
                                                        if (element.ReadOnly)
                                                        {
                                                            dataGridView.Rows[rowindex].Cells[columnValueName].ReadOnly = true;
                                                        }
                                                        if (dataGridView.Rows[rowindex].Cells[columnParameterName] != null)
                                                        {
                                                            dataGridView.Rows[rowindex].Cells[columnParameterName].ReadOnly = true;
                                                        }
                                                        // In the remove-moisture case only SetPoint,
                                                        // Compartment1 and CHECKATNEXTSERVICEINTERVAL have
                                                        // their value unlocked. Every other row gets a plain
                                                        // background and grey text, and a combo cell is
                                                        // drawn without its drop-down button. The combo
                                                        // check uses cell index 3 on the configuration grid
                                                        // and index 2 on the other listed grids, and the
                                                        // EditType test keeps a non-combo cell from being
                                                        // cast. Errors here are logged and the row carries
                                                        // on.
                                                        if (isREMOVEMOISTURE)
                                                        {
                                                            if (element.Name == "SetPoint" || element.Name == "Compartment1" || element.Name == "CHECKATNEXTSERVICEINTERVAL")
                                                            {
                                                                dataGridView.Rows[rowindex].Cells[columnValueName].ReadOnly = false;
                                                            }
                                                            else
                                                            {
                                                                dataGridView.Rows[rowindex].DefaultCellStyle = this.SetBackColor(false);
                                                                dataGridView.Rows[rowindex].DefaultCellStyle = this.SetForeColor(true, EnumForeColor.LightGray);
                                                                try
                                                                {
                                                                    if (dataGridView == dgvConfiguration)
                                                                    {
                                                                        if (dataGridView.Rows[rowindex].Cells.Count > 3 && dataGridView.Rows[rowindex].Cells[3] != null && dataGridView.Rows[rowindex].Cells[3].EditType == typeof(DataGridViewComboBoxEditingControl))
                                                                        {
                                                                            (dataGridView.Rows[rowindex].Cells[3] as DataGridViewComboBoxCell).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                                                                        }
                                                                    }
                                                                    else if (dataGridView == dgvFunctional || dataGridView == dgvMeters || dataGridView == dgvSensors || dataGridView == dgvIntervals || dataGridView == dgvEventsAndIntervals)
                                                                    {
                                                                        if (dataGridView.Rows[rowindex].Cells.Count > 2 && dataGridView.Rows[rowindex].Cells[2] != null && dataGridView.Rows[rowindex].Cells[2].EditType == typeof(DataGridViewComboBoxEditingControl))
                                                                        {
                                                                            (dataGridView.Rows[rowindex].Cells[2] as DataGridViewComboBoxCell).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                                                                        }
                                                                    }
                                                                    else if (dataGridView == dgvMeters && dataGridView.Rows[rowindex].Cells.Count > 1 && dataGridView.Rows[rowindex].Cells[1] != null && dataGridView.Rows[rowindex].Cells[1].EditType == typeof(DataGridViewComboBoxEditingControl))
                                                                    {
                                                                        (dataGridView.Rows[rowindex].Cells[1] as DataGridViewComboBoxCell).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                                                                    }
                                                                }
                                                                catch (Exception ex)
                                                                {
                                                                    ZenithExceptionHandler.LogExceptions(ex);
                                                                }
                                                            }
                                                        }
                                                        // Records a newly added element once, by its display
                                                        // text, with its default value and unit. Enumerated
                                                        // elements use the enumeration text of the default.
                                                        if (this.isNewElement)
                                                        {
                                                            if (element.Visible && !this.newElementsColl.ContainsKey(element.Text))
                                                            {
                                                                if (element.Enumeration == null)
                                                                {
                                                                    // A temperature default is converted when the unit
                                                                    // setting is Fahrenheit and rounded to one decimal.
                                                                    // FreshProtectCont and FreshProtectStartStop pass
                                                                    // true to ConvertTemperature and the others pass
                                                                    // false.
                                                                    if (element.Unit == "°F" || element.Unit == "°C")
                                                                    {
                                                                        string temp2 = element.DefaultValue;
                                                                        if (Members.TemperatureUnit == Temperature.FAHRENHEIT)
                                                                        {
                                                                            float tempVal = 0f;
                                                                            tempVal = ((!(element.Name == "FreshProtectCont") && !(element.Name == "FreshProtectStartStop")) ? ConvertTemperature(element, ref temp2, false) : ConvertTemperature(element, ref temp2, true));
                                                                            tempVal = (float)Math.Round(tempVal, 1);
                                                                            temp2 = tempVal.ToString();
                                                                        }
                                                                        // A FreshProtectStartStop default that equals one of
                                                                        // these exact strings is recorded as "Off", and the
                                                                        // unit is cleared on the element itself, not only in
                                                                        // the record. The comparison is on text, so "-12.1"
                                                                        // would not match.
                                                                        if (element.Name == "FreshProtectStartStop" && temp2 == "-12.10" && element.Unit == "°C")
                                                                        {
                                                                            temp2 = "Off";
                                                                            element.Unit = string.Empty;
                                                                        }
                                                                        else if (element.Name == "FreshProtectStartStop" && temp2 == "-21.8" && element.Unit == "°F")
                                                                        {
                                                                            temp2 = "Off";
                                                                            element.Unit = string.Empty;
                                                                        }
                                                                        this.newElementsColl.Add(element.Text, $"{temp2} {element.Unit}");
                                                                    }
                                                                    else
                                                                    {
                                                                        this.newElementsColl.Add(element.Text, $"{element.DefaultValue} {element.Unit}");
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    this.newElementsColl.Add(element.Text, $"{((SectionElement)element).GetEnumValue(element.DefaultValue)} {element.Unit}");
                                                                }
                                                            }
                                                            // Except on Ngen models, a new element's row turns
                                                            // green. The flag is then reset so the next element
                                                            // starts unmarked.
                                                            if (!Utilities.isNgenModel)//for ngen 6 Property elements would not be highlighted 
                                                            {
                                                                dataGridView.Rows[rowindex].DefaultCellStyle = this.SetForeColor(true, EnumForeColor.Green);
                                                            }
                                                            this.isNewElement = false;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Every '*' in modelforCAN is replaced with 'N' before the lookup, so
                        // "A*B" is looked up as "ANB". A key missing from
                        // ModelToFamilyNameDictionary throws and ends the load in the outer catch,
                        // after the rows have been built.
                        modelInfo = ModelToFamilyNameDictionary[modelforCAN.Replace('*', 'N')];
                        // Tab selection is checked only in these three modes or for the
                        // Ultra/Ultima family.
                        if (setupMode == EnumSetupModes.PreInspection || setupMode == EnumSetupModes.PMAndSensor || setupMode == EnumSetupModes.SensorCalibration || "Ultra/Ultima" == modelInfo)
                        {
                            string initialTabSeleted = string.Empty;
                            bool isGreaterThan3 = false;
                            // When the configuration grid is not on its show-all tab, the previous
                            // tab is kept if a heading grouping with its name exists, and
                            // otherwise the first grouping's tab is chosen. With groupings A and B
                            // and an old tab of tsbC, the loop records A, finds no match and
                            // selects tsbA. With tsbB it breaks with the flag cleared, and with no
                            // groupings nothing changes.
                            if (dataGridView.Name == "dgvConfiguration" && this.tsbDisplayAllParameters != tstripOldConfigTabSelected)
                            {
                                foreach (KeyValuePair<string, int> grouping in ConfigurationGroupingsDictionary)
                                {
                                    if (!isGreaterThan3)
                                    {
                                        initialTabSeleted = grouping.Key;
                                        isGreaterThan3 = true;
                                    }
                                    if ("tsb" + grouping.Key == tstripOldConfigTabSelected.Name)
                                    {
                                        isGreaterThan3 = false;
                                        break;
                                    }
                                }
                                if (isGreaterThan3)
                                {
                                    tstripOldConfigTabSelected = (TabStripButton)tsConfiguration.Items["tsb" + initialTabSeleted];
                                }
                            }
                            // The functional grid uses the same fallback rule on
                            // FunctionalGroupingsDictionary and then also sets
                            // tsFunctional.SelectedTab to the result. On ElectricOrbit3 it
                            // additionally runs the functional tab click handler with null
                            // arguments.
                            if (dataGridView.Name == "dgvFunctional")
                            {
                                string initialTabSeletedFunc = string.Empty;
                                bool isGreaterThan3Func = false;
                                if (this.tsbDisplayAllParametersFunctional != tstripOldFuncTabSelected)
                                {
                                    foreach (KeyValuePair<string, int> grouping2 in FunctionalGroupingsDictionary)
                                    {
                                        if (!isGreaterThan3Func)
                                        {
                                            initialTabSeletedFunc = grouping2.Key;
                                            isGreaterThan3Func = true;
                                        }
                                        if ("tsb" + grouping2.Key == tstripOldFuncTabSelected.Name)
                                        {
                                            isGreaterThan3Func = false;
                                            break;
                                        }
                                    }
                                    if (isGreaterThan3Func)
                                    {
                                        tstripOldFuncTabSelected = (TabStripButton)tsFunctional.Items["tsb" + initialTabSeletedFunc];
                                    }
                                    tsFunctional.SelectedTab = tstripOldFuncTabSelected;
                                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.ElectricOrbit3)
                                    {
                                        tsbFunctional_Click(null, null);
                                    }
                                }
                            }
                        }
                    }
                }
                // This runs on every call, including a null section, so the whole parameter column
                // stays read-only.
                if (dataGridView.Columns[columnParameterName] != null)
                {
                    dataGridView.Columns[columnParameterName].ReadOnly = true;
                }
                dataGridView.Refresh();
                Renritia.Common.AuditHandler.Trace("Exit: LoadDataGrid");
            }
            catch (Exception ex)
            {
                // Any exception, including the lookups noted above, is written to both logs and
                // then swallowed. Rows added before the failure stay in the grid.
                ZenithExceptionHandler.LogExceptions(ex);
                CANLogger.WriteLog(ex.ToString());
            }
        }
    }
}
