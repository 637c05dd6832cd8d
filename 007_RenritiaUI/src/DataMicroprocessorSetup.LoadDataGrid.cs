/*
 * Builds the rows of one setup grid from a section of parameter elements, deciding which elements
 * appear, how each row looks and which kind of cell edits its value. Each element first passes a
 * setup-mode filter. It then passes a long run of model-number, region and family rules that
 * change the element object itself, and only after that gets a heading row, a parameter row or
 * nothing. Rows are tied back to elements through uiContext.ControlMapper, the ControlTag on each
 * value cell and the OnShow handlers. New elements are gathered across calls in newElementsColl.
 * Form fields carry state between calls: the sort flag and snapshots, the grouping dictionaries
 * behind the tab strips, and the remembered configuration and functional tabs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Renritia.ControlLibrary;
using Renritia.CANManager;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.DataLink;

namespace Renritia.UI
{
    public partial class DataMicroprocessorSetup : BaseForm
    {
        /// <summary>
        /// Fills dataGridView from section and returns nothing; every result lands in the grid or
        /// in form fields. The rules inside write straight into the section's element objects
        /// (Visible, Enable, Text, DefaultValue, Value, Enumeration, WriteOnCard, ReadOnly, Unit).
        /// After the call those elements no longer hold what the section first supplied, and
        /// anything that reads them later sees the changed state. With a null section no row is
        /// cleared or added, but the parameter column is still made read-only and the grid
        /// refreshed.
        /// </summary>
        private void LoadDataGrid(System.Windows.Forms.DataGridView dataGridView, Renritia.Common.ISection section)
        {
            // One try covers everything: the toolbar, sorting, the element loop and the tab sync.
            // An exception from any element rule or cell step stops the loop at that element. Rows
            // already added stay, later elements get none, the tab sync is skipped and the exit
            // trace is not written.
            try
            {
                // newElementsColl is created once and kept between calls, so new elements from
                // every grid loaded on this form end up in one collection.
                if(newElementsColl == null)
                {
                    // Nothing in this method empties newElementsColl; entries are only ever added.
                    // A display Text listed once is therefore not listed again while the
                    // collection lives, even when it comes from a different grid or a later
                    // reload.
                    newElementsColl = new SortedDictionary<string, string>();
                }
                // The enter trace is written after newElementsColl is ensured. The matching exit
                // trace is written only on the normal path, so an enter trace with no exit marks a
                // fill that ended in the catch.
                AuditHandler.Trace("Enter: LoadDataGrid");

                // Every grid names its columns with its own Name as a prefix. The same suffix
                // fields therefore find the matching column in whichever grid is passed.
                string colUseForAllIntellisets = dataGridView.Name + columnUseForAllIntellisets;
                // All five column names must exist in dataGridView once it has rows, because rows
                // address their cells with Cells[name]. The DataGridViewCellCollection string
                // indexer throws for an unknown column name, and that exception ends the fill in
                // the method's catch at the first row that touches the missing column.
                string colParameter = dataGridView.Name + columnParameter;
                // colValue names the column that each parameter row rebuilds for its value. That
                // cell is a combo, an events checkbox, a custom cell or a text cell, chosen from
                // the element's options and its Type.
                string colValue = dataGridView.Name + columnValue;
                // colIncludeOnCard gets a checkbox only on maintenance rows outside dgvMeters. In
                // every other row the column keeps its default cell, which is made read-only in
                // the use-for-all branch for dgvConfiguration and whenever neither flag applies.
                string colIncludeOnCard = dataGridView.Name + columnIncludeOnCard;
                // colFunctionLockout is built from the columnLocked suffix. It gets a checkbox
                // only when the master XML names a dependency element that has a value. Otherwise
                // its default cell stays, although a value may still be written into it further
                // down.
                string colFunctionLockout = dataGridView.Name + columnLocked;
                // isShowLinePassFail starts false on every call and is passed only through
                // HideSensorRowsBasedOnConfiguration for dgvEventsAndIntervals rows, so nothing
                // from an earlier fill reaches the first sensor row.
                bool isShowLinePassFail = false;

                // With a null section both this block and the whole fill below are skipped, so the
                // grid keeps whatever rows it already had.
                if (section != null)
                {
                    // dgvEventsAndIntervals is filled from more than one section. Its rows are
                    // cleared only when the "Events" section is loaded, and every other section
                    // appends to them. So "Events" has to be loaded first on each refresh, or the
                    // rows of the previous fill stay in place. Every other grid is cleared
                    // whenever a non-null section is passed.
                    if (dataGridView.Name != "dgvEventsAndIntervals" || section.Name == "Events")
                    {
                        // Clearing removes every row but leaves the columns and the form's
                        // grouping dictionaries as they are, so heading indexes stored by an
                        // earlier fill of this grid stay recorded.
                        dataGridView.Rows.Clear();
                    }
                }

                if (section != null)
                {
                    // One MasterXMLReader serves the whole call. It is only asked for lockout
                    // dependencies, once for each parameter row that is built.
                    MasterXMLReader masterxmlreader = new MasterXMLReader();

                    // This style object is given to every checkbox cell this call creates with a
                    // Style: include-on-card, use-for-all and lockout. The events checkbox and the
                    // custom cells are not given it.
                    DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
                    // MiddleCenter puts each of those checkboxes in the middle of its cell.
                    dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    // Either condition alone selects the split sensor buttons. String.Contains is
                    // case-sensitive, so only family text holding "Standard" with that capital
                    // letter matches. An empty cbModelFamily text falls to the other arrangement
                    // unless the message type matches.
                    if (DataLink.MessageAdapter.m_enum_MessageType == DataLink.enum_MessageType.PM_ND_Data_Recorder_CT411 || cbModelFamily.Text.Contains( "Standard"))
                    {
                        // tsbSensors is hidden while tsbContSensors and tsbRecSensors are shown,
                        // and the else branch is the mirror image. After any load with a section
                        // exactly one of the two arrangements is visible, and because the choice
                        // is made on every grid load, the last grid loaded decides.
                        tsbSensors.Visible  = false;
                        tsbContSensors.Visible = true;
                        tsbRecSensors.Visible = true;
                    }
                    else
                    {
                        tsbSensors.Visible = true;
                        tsbContSensors.Visible = false;
                        tsbRecSensors.Visible = false;
                    }
                    // isLoaded also gates which rows are added and how lockouts are set further
                    // down. PropertyHandlers.isStdIntelliset is refreshed from it on every load.
                    bool isLoaded = IsStdIntellisetLoaded();

                    if (isLoaded == true)
                    {
                        // isStdIntelliset is reached through the PropertyHandlers type, so it is
                        // shared beyond this form and holds the result of the most recent load of
                        // any grid.
                        Renritia.Common.PropertyHandlers.isStdIntelliset = true;
                    }
                    else
                    {
                        Renritia.Common.PropertyHandlers.isStdIntelliset = false;
                    }

                    // A grid with no columns gets no rows. The parameter column setting and
                    // Refresh at the end still run.
                    if (dataGridView.ColumnCount > 0)
                    {
                        // The header text is adjusted before any row is added, and only when the
                        // grid has columns. A grid without columns keeps its headers as they were.
                        ChangeParameterColoumnHeaderText(dataGridView, section);

                        if (SetupModes == Renritia.Common.Enumerations.EnumSetupModes.SingleSetMode && isActiveControllerAvailable)
                        {
                           // LoadFunctionLockoutBits runs only in SingleSetMode with a controller
                           // connected, and before any row is built.
                           LoadFunctionLockoutBits(section);
                        }

                        // The local array may be replaced by a sorted one below. A null array adds
                        // no rows, but the tab sync after the loop still runs and works from the
                        // grouping dictionaries as they stand.
                        ISectionElement[] sectionElementArray = section.GetSectionElements();
                        // blnIsElementsSorted is a field, and only the dgvFunctional load sets it.
                        // After that, neither dgvConfiguration nor dgvFunctional is sorted or
                        // snapshotted again while the flag stays set. dgvConfiguration therefore
                        // has to be loaded before dgvFunctional to be sorted on that pass.
                        if (!blnIsElementsSorted)
                        {
                            // The sort result replaces only the local variable; this method never
                            // passes the sorted order back to section.
                            if (dataGridView.Name == "dgvConfiguration")
                            {
                                // InitelementConfig is filled only while it is null. It keeps the
                                // first unsorted dgvConfiguration array seen and ignores later
                                // loads, even if those hold different elements.
                                if (InitelementConfig == null)
                                {
                                    // The unsorted list is captured once, before sorting.
                                    // Array.Clone is a shallow copy, so the order is frozen but
                                    // the items are the same objects the rules below change.
                                    InitelementConfig = (ISectionElement[])sectionElementArray.Clone();
                                }
                                // The snapshot is taken only once, but dgvConfiguration is sorted
                                // on every call for as long as blnIsElementsSorted stays clear,
                                // not only on the first call.
                                sectionElementArray = SortIsectionElement(sectionElementArray);
                            }
                            // The dgvFunctional branch is the one that ends sorting. In a call for
                            // this grid the array is still sorted before the flag is set, so this
                            // pass gets sorted rows.
                            if (dataGridView.Name == "dgvFunctional")
                            {
                                if (InitelementFunc == null) // for extracting paramter which can be available in each intelliset
                                {
                                    // Like InitelementConfig, InitelementFunc is written once and
                                    // keeps the first unsorted functional array.
                                    InitelementFunc = (ISectionElement[])sectionElementArray.Clone();
                                }
                                sectionElementArray = SortIsectionElement(sectionElementArray);
                                blnIsElementsSorted = true;
                            }
                        }
                        // dgvSensors is re-sorted on every call, independent of
                        // blnIsElementsSorted.
                        if (dataGridView.Name == "dgvSensors"&& sectionElementArray!=null)
                        {
                            // dgvSensors uses the same sort helper but has no snapshot field.
                            // Unlike the other two grids, its array is checked for null before
                            // sorting.
                            sectionElementArray = SortIsectionElement(sectionElementArray);
                        }
                        // Both variables are declared once, outside the loop, and reassigned for
                        // each row. Neither carries anything from one element to the next.
                        ISectionElementFunctionHandler[] sectionElementFunctionHandlerArray;
                        System.Windows.Forms.DataGridViewTextBoxCell dataGridViewTextBoxCell;
                        if (sectionElementArray != null)
                        {
                            // Elements are handled strictly in array order, so rows appear in that
                            // order. Form fields written by element rules, such as sC2EVap,
                            // sC3EVap and isNewElement, reflect the elements handled so far.
                            foreach (ISectionElement sectionElement in sectionElementArray)
                            {
                                
                                // Progress counts every element read, including those filtered out
                                // below. A progress maximum based on the full element count is
                                // therefore reached.
                                Progress++;
                                
                                // ProgressPerformStep receives the running total Progress, not a
                                // step size. Progress is a form field and nothing here resets it,
                                // so the total keeps growing across every grid loaded.
                                ProgressPerformStep(Progress);

                                // Each nested test down to the SingleSetMode name check filters on
                                // the setup mode. An element that fails any of them gets no row
                                // and none of the model, region or mode rules. In
                                // ReadFromSettingsFile only Maintenance elements get this far.
                                if (SetupModes != Renritia.Common.Enumerations.EnumSetupModes.ReadFromSettingsFile || sectionElement.Maintenance)
                                {
                                    // ShowInAsEnum is read as bit flags. In SingleSetMode with a
                                    // controller connected (isActiveControllerAvailable), bit
                                    // value 1 must be set. For example, ShowInAsEnum 6 has bits 2
                                    // and 4 but not 1, so that element is dropped in this case.
                                    if (SetupModes != Renritia.Common.Enumerations.EnumSetupModes.SingleSetMode || !isActiveControllerAvailable || ((int)sectionElement.ShowInAsEnum & 1) != 0)
                                    {
                                        // Bit value 2 is the counterpart for SingleSetMode with no
                                        // controller connected. Outside SingleSetMode, neither bit
                                        // 1 nor bit 2 is tested.
                                        if (SetupModes != Renritia.Common.Enumerations.EnumSetupModes.SingleSetMode || isActiveControllerAvailable || ((int)sectionElement.ShowInAsEnum & 2) != 0)
                                        {
                                            // Bit value 4 is required in AsBuilt, ModifyInterval,
                                            // ReadFromSettingsFile and EventsControll, and every
                                            // other mode ignores it. For example, ShowInAsEnum 3
                                            // passes in SingleSetMode with a controller but is
                                            // dropped in AsBuilt.
                                            if ((SetupModes != Renritia.Common.Enumerations.EnumSetupModes.AsBuilt && SetupModes != Renritia.Common.Enumerations.EnumSetupModes.ModifyInterval && SetupModes != Renritia.Common.Enumerations.EnumSetupModes.ReadFromSettingsFile && SetupModes != Renritia.Common.Enumerations.EnumSetupModes.EventsControll) || ((int)sectionElement.ShowInAsEnum & 4) != 0)
                                            {
                                                // In SingleSetMode, the Engine, Standby, SwitchOn
                                                // and PM1 to PM5 elements are dropped while
                                                // rbCurrentConfiguration is visible. Once that
                                                // option is hidden they pass again.
                                                if (SetupModes != Renritia.Common.Enumerations.EnumSetupModes.SingleSetMode || (!(sectionElement.Name == "Engine") && !(sectionElement.Name == "Standby") && !(sectionElement.Name == "SwitchOn") && !(sectionElement.Name == "PM1") && !(sectionElement.Name == "PM2") && !(sectionElement.Name == "PM3") && !(sectionElement.Name == "PM4") && !(sectionElement.Name == "PM5") || !rbCurrentConfiguration.Visible))
                                                {
                                                    if (SetupModes == Renritia.Common.Enumerations.EnumSetupModes.SingleSetMode && sectionElement.Name == "SleepMode")
                                                    {
                                                        // In SingleSetMode SleepMode is forced to
                                                        // UseForAllIntellisets "false". It then gets a row
                                                        // only through IsStdIntellisetLoaded or range
                                                        // protect.
                                                        sectionElement.UseForAllIntellisets = "false";
                                                    }
                                                    // MTMode is hidden for every model type except
                                                    // TRUTECTIP880.
                                                    if (currentModelType != enum_MessageType.TRUTECTIP880)
                                                    {
                                                        // MTMode is hidden through the element's Visible,
                                                        // which the row then carries in its Tag. On a
                                                        // TRUTECTIP880 the element keeps the section's own
                                                        // setting.
                                                        if (sectionElement.Name == "MTMode")
                                                        {
                                                            sectionElement.Visible = false;
                                                        }
                                                    }

                                                    // In SingleSetMode and AsBuilt the
                                                    // dgvConfigurationElement column is widened to 250.
                                                    // The width is set again for each element that gets
                                                    // this far.
                                                    if (SetupModes == EnumSetupModes.SingleSetMode || SetupModes == EnumSetupModes.AsBuilt)
                                                    {
                                                        // The width is set on dgvConfigurationElement
                                                        // whichever grid is being loaded, and only ever
                                                        // raised to 250 here. Other modes leave the column
                                                        // width as it was.
                                                        dgvConfigurationElement.MinimumWidth = 250;
                                                    }


                                                    // isConvertIntelliset is read for each element.
                                                    // While it is clear, htSection is not consulted at
                                                    // all.
                                                    if (isConvertIntelliset == true)
                                                    {
                                                        // During a conversion these six values are taken
                                                        // from htSection, matched on the string form of each
                                                        // key. Every key is checked, so if several match,
                                                        // the last one wins.
                                                        if (sectionElement.Name == "LoggingInterval" || sectionElement.Name == "RemoteSensor1" || sectionElement.Name == "RemoteSensor2" ||
                                                         sectionElement.Name == "RemoteSensor3" || sectionElement.Name == "EngineCoolantTemperature" || sectionElement.Name == "FuelLevelSensor")
                                                        {
                                                            // Values are cast with (string), so a value of any
                                                            // other type throws into the method's catch. A null
                                                            // value sets Value to null, which then falls back to
                                                            // DefaultValue when the row is built.
                                                            foreach (object key in htSection.Keys)
                                                            {
                                                                if (Convert.ToString(key) == sectionElement.Name)
                                                                {
                                                                    sectionElement.Value = (string)htSection[key];
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // gladenList is rebuilt for every element that
                                                    // passes the mode filter, but only the
                                                    // DFAirSwitchInstalled rules read it. List.Contains
                                                    // compares exactly and case-sensitively with
                                                    // selectedModelNumber, so only these full numbers
                                                    // match.
                                                    var gladenList = new List<string>
                                                    {
                                                        "TDS55GS63VX0",
                                                        "TDS55GS6AVX0",
                                                        "TDS56HS63VX0",
                                                        "TDS57HS63VX0",
                                                        "TDS57HS6AVX0",
                                                        "TDS58HS63VX0",
                                                        "TDS58HS6AVX0",
                                                        "TDS5AJS63VX0",
                                                        "TDS5AJS6AVX0",
                                                        "TDS5BJS6AVX0",
                                                        "TDB55GS03VX0",
                                                        "TDB55GS0AVX0",
                                                        "TDB56HS03VX0",
                                                        "TDB57HS03VX0",
                                                        "TDB57HS0AVX0",
                                                        "TDB58HS03VX0",
                                                        "TDB58HS0AVX0",
                                                        "TDB5AJS03VX0",
                                                        "TDB5AJS0AVX0",
                                                        "TDB5BJS0AVX0",
                                                        "NDK378N6LF0",
                                                        "NDK338N6LF0",
                                                        "NDK338N6LFP2",
                                                        "NDK338N6LFP3",
                                                        "NDK373N6LF0",
                                                        "NDK378P6LF0",
                                                        "NEK378N6LF0",
                                                        "NDK3B8P6LFP2",
                                                        "NDK378N6LFP2",
                                                        "NDK378P6LFP2",
                                                        "NEK378N6LFP2",
                                                        "NDK378N6LFP3",
                                                        "NEK378N6LFP3",
                                                        "NDK373N6LS0",
                                                        "NEK378N6LS0",
                                                        "NDK378L6LS0",
                                                        "NDK378P6LS0",
                                                        "NDK378N6LS0",
                                                        "NDK378P6LFP3",
                                                        "TDB56GE03F00",
                                                        "TDB56GE07F00",
                                                        "TDB57HE03F00",
                                                        "TDB58HE03F00",
                                                        "TDB58HE07F00",
                                                        "TDB59HE03F00",
                                                        "TDB59HE07F00",
                                                        "TDB5BJE0AFX0",
                                                        "TDB5BJE07F00",
                                                        "TDS5BJE63FX0",
                                                        "TDS59HE63FS0",
                                                        "TDS5BJE63F00",
                                                        "TDB5BJE03FX0",
                                                        "TDB5BJE03F00",
                                                        "TDS5BJE6AFX0",
                                                        "TDB58HE03FS0",
                                                        "TDS5BJE27F00",
                                                        "TDS58HE23FS0",
                                                        "TDS58HE63FS0",
                                                        "TDS59HE23FS0",
                                                        "TDB59HE03FS0",
                                                        "NDK3B8N6LS00",
                                                        "NDK3B8N6LFP2",
                                                        "NDK3B8N6LFP3",
                                                        "NEK3B8N6LS00",
                                                        "NEK3B8N6LFP2",
                                                        "NEK3B8N6LFP3",
                                                        "TDS5AJE63FS0",
                                                        "TDS5AJE23FS0",
                                                        "TDB5AJE03FS0",
                                                    };

                                                    // For DFAirSwitchInstalled on a model in gladenList:
                                                    // in Americas it is hidden for NDK378 numbers and
                                                    // shown for the rest. In EuropeRussia it is hidden
                                                    // for all of them. Other regions keep the element's
                                                    // own setting.
                                                    if (selectedLocation == Renritia.Common.Enumerations.Region.NAO.ToString() && gladenList.Contains(selectedModelNumber) &&
                                                        sectionElement.Name == "DFAirSwitchInstalled")
                                                    {
                                                        // Among the listed numbers, NDK378N6LF0,
                                                        // NDK378P6LF0, NDK378N6LFP2, NDK378N6LS0 and the
                                                        // other NDK378 entries are hidden. NDK373N6LF0,
                                                        // NDK338N6LF0, NEK378N6LF0 and the TDS, TDB, NDK3B8
                                                        // and NEK3B8 entries take the visible branch.
                                                        if (selectedModelNumber.StartsWith("NDK378"))
                                                        {
                                                            sectionElement.Visible = false;
                                                        }
                                                        else
                                                        {
                                                            // Visible is set true explicitly, so a
                                                            // DFAirSwitchInstalled that the section had hidden
                                                            // is shown for those NAO models.
                                                            sectionElement.Visible = true;
                                                        }
                                                    }
                                                    else if (selectedLocation == Renritia.Common.Enumerations.Region.EMEA.ToString() && gladenList.Contains(selectedModelNumber) &&
                                                             sectionElement.Name == "DFAirSwitchInstalled")
                                                    {
                                                        // In EMEA every number in gladenList hides the
                                                        // element, whether it starts with NDK378 or not.
                                                        sectionElement.Visible = false;
                                                    }


                                                    // On these seven models DoorSwitch keeps only the
                                                    // "Not installed" and "3rd Party" options, matched
                                                    // on option text.
                                                    if (selectedModelNumber == "NDVE7FN6LHN" || selectedModelNumber == "NDVE7FN6LHJ2" ||
                                                        selectedModelNumber == "NEVE70N6LH0" || selectedModelNumber == "NDVE7FN6LHJ3" ||
                                                        selectedModelNumber == "NEVE70N6LHJ3" || selectedModelNumber == "NDVE7FN6LHD2" ||
                                                        selectedModelNumber == "NDVE7FN6LHD3")
                                                    {
                                                        // Options are filtered by their text, not by their
                                                        // keys, and Where keeps the two that remain in their
                                                        // original order. If the element's non-empty Value
                                                        // names a key that was removed, the combo built
                                                        // later finds no match and shows the first remaining
                                                        // option.
                                                        if (sectionElement.Name == "DoorSwitch")
                                                        {
                                                            sectionElement.Enumeration =
                                                                sectionElement.Enumeration.Where(x => x.Value == "Not installed" || x.Value == "3rd Party").ToArray();
                                                        }
                                                    }
                                                    // Two later GlowTime blocks add a "Carb" option or
                                                    // drop "Intake Heater". This block only hides the
                                                    // element, for the two NDVE7FN6LHD numbers.
                                                    if (sectionElement.Name == "GlowTime")
                                                    {
                                                        // GlowTime, EESSystem and the MaxThrottlePosition
                                                        // changes below apply to the same two model numbers.
                                                        if (selectedModelNumber.Equals("NDVE7FN6LHD2") || selectedModelNumber.Equals("NDVE7FN6LHD3"))
                                                        {
                                                            sectionElement.Visible = false;
                                                        }
                                                    }

                                                    // Only DefaultValue changes here, so a value already
                                                    // read for the element is kept. DefaultValue is used
                                                    // only when Value is null.
                                                    if (selectedLocation == Renritia.Common.Enumerations.Region.EMEA.ToString())
                                                    {
                                                        if (sectionElement.Name == "CoolantSensorShutdown" || sectionElement.Name == "HighEngineTempShutdown")
                                                        {
                                                            sectionElement.DefaultValue = "1";
                                                        }
                                                    }
                                                    if (sectionElement.Name == "MaxThrottlePosition")
                                                    {
                                                        // These are the same two numbers as in the GlowTime
                                                        // and EESSystem rules. Equals is an exact,
                                                        // case-sensitive match, so no other NDVE7FN6LHD
                                                        // number is relabelled.
                                                        if (selectedModelNumber.Equals("NDVE7FN6LHD2") || selectedModelNumber.Equals("NDVE7FN6LHD3"))
                                                        {
                                                            // On these two models the element is relabelled "Max
                                                            // Engine Load" with default "125".
                                                            sectionElement.DefaultValue = "125";
                                                            // Text is both the label in the parameter cell and
                                                            // the key in newElementsColl. On these two models a
                                                            // new MaxThrottlePosition is therefore listed under
                                                            // "Max Engine Load", and "125" is what a null Value
                                                            // falls back to.
                                                            sectionElement.Text = "Max Engine Load";
                                                        }
                                                    }
                                                    if (sectionElement.Name == "EESSystem")
                                                    {
                                                        if (selectedModelNumber.Equals("NDVE7FN6LHD2") || selectedModelNumber.Equals("NDVE7FN6LHD3"))
                                                        {
                                                            sectionElement.Visible = false;
                                                        }
                                                    }


                                                    if (sectionElement.Name == "C2Evap")
                                                    {
                                                        // sC2EVap and sC3EVap hold the option text of the
                                                        // current value, or null when no key matches.
                                                        // Convert.ToInt32 reads a null Value as 0. A
                                                        // non-numeric Value throws into the method's catch,
                                                        // which ends the fill of this grid.
                                                        sC2EVap = sectionElement.Enumeration.Where(x => x.Key == Convert.ToInt32(sectionElement.Value)).FirstOrDefault()?.Value;

                                                    }
                                                    if (sectionElement.Name == "C3Evap")
                                                    {
                                                        // C2Evap and C3Evap are read before the TDD option
                                                        // filtering further down changes the list. sC2EVap
                                                        // and sC3EVap therefore come from Enumeration as it
                                                        // stands when the element reaches these rules. Both
                                                        // are form fields and keep the text from the last
                                                        // element of that name handled.
                                                        sC3EVap = sectionElement.Enumeration.Where(x => x.Key == Convert.ToInt32(sectionElement.Value)).FirstOrDefault()?.Value;

                                                    }

                                                    if (selectedLocation == Renritia.Common.Enumerations.Region.EMEA.ToString())
                                                    {
                                                        if (sectionElement.Name == "SolarpanelConfig")
                                                        {
                                                            // SolarpanelConfig is hidden on every EMEA model,
                                                            // with no model-number test.
                                                            sectionElement.Visible = false;
                                                        }
                                                    }

                                                    // For TDD model numbers in Americas, C1Evap to
                                                    // C3Evap keep only the four listed options and
                                                    // "0-NONE". In EuropeRussia those same four are
                                                    // removed and the rest kept. Both match on option
                                                    // text.
                                                    if (selectedLocation == Renritia.Common.Enumerations.Region.NAO.ToString() && selectedModelNumber.StartsWith("TDD"))
                                                    {
                                                        // Options are matched by their full text, such as
                                                        // "13-MSS11_224_7G10", so the options that are kept
                                                        // keep the keys the section gave them.
                                                        if (sectionElement.Name == "C1Evap" || sectionElement.Name == "C2Evap" || sectionElement.Name == "C3Evap")
                                                        {
                                                            // The options are copied into a new List before
                                                            // filtering, and the result replaces Enumeration on
                                                            // the element itself. Nothing here restores removed
                                                            // options, so after this rule the element holds only
                                                            // the five listed texts.
                                                            IEnumerable<SectionElementEnumeration> sectionElementEnum = new List<SectionElementEnumeration>(sectionElement.Enumeration).Where(x=>x.Value== "13-MSS11_224_7G10" || x.Value == "14-MSD11_224_7G10" || x.Value == "15-MSS11_212_7G10" || x.Value == "16-MSD11_212_7G10" || x.Value == "0-NONE");
                                                            sectionElement.Enumeration = sectionElementEnum.ToArray();
                                                        }
                                                    }
                                                    if (selectedLocation == Renritia.Common.Enumerations.Region.EMEA.ToString() && selectedModelNumber.StartsWith("TDD"))
                                                    {
                                                        if (sectionElement.Name == "C1Evap" || sectionElement.Name == "C2Evap" || sectionElement.Name == "C3Evap")
                                                        {
                                                            // Only the four named options are removed. Every
                                                            // other option, "0-NONE" included, is kept, and
                                                            // elements other than C1Evap to C3Evap are
                                                            // untouched.
                                                            IEnumerable<SectionElementEnumeration> sectionElementEnum = new List<SectionElementEnumeration>(sectionElement.Enumeration).Where(x =>  x.Value != "13-MSS11_224_7G10" && x.Value != "14-MSD11_224_7G10" && x.Value != "15-MSS11_212_7G10" && x.Value != "16-MSD11_212_7G10");
                                                            sectionElement.Enumeration = sectionElementEnum.ToArray();
                                                        }

                                                    }
                                                    // EcoMode is disabled, hidden and kept off the card
                                                    // for NDWB36 and NDWC36 prefixes. It is switched
                                                    // fully on for the two numbers in the next block.
                                                    // The two sets do not overlap, so the order of these
                                                    // blocks has no effect.
                                                    if (sectionElement.Name == "EcoMode" )
                                                    {
                                                        if (selectedModelNumber.StartsWith("NDWB36") || selectedModelNumber.StartsWith("NDWC36"))
                                                        {
                                                            sectionElement.Enable = false;
                                                            sectionElement.Visible = false;
                                                            sectionElement.WriteOnCard = false;
                                                        }

                                                    }

                                                    if (sectionElement.Name == "EcoMode")
                                                    {
                                                        if (selectedModelNumber == "NDUF7CN0AHN" || selectedModelNumber == "NDUG7CN0AHN")
                                                        {
                                                            sectionElement.Enable = true;
                                                            sectionElement.Visible = true;
                                                            sectionElement.WriteOnCard = true;
                                                        }

                                                    }

                                                    if(sectionElement.Name == "DoorSwitch" || sectionElement.Name=="DoorSwitchShutdown" || sectionElement.Name == "UnitShutdownBelow" || sectionElement.Name=="EngineSpeed" || sectionElement.Name== "RunLowSpeedBelow")
                                                    {
                                                        // StartsWith("NDVE7FN6LHD") covers NDVE7FN6LHD2,
                                                        // NDVE7FN6LHD3 and any other number with that
                                                        // prefix. On those models all five door and speed
                                                        // elements are hidden.
                                                        if (selectedModelNumber.StartsWith("NDVE7FN6LHD"))
                                                        {
                                                            sectionElement.Visible = false;
                                                        }
                                                    }

                                                    // All six entries are NDK378 numbers. The list is
                                                    // compared with Utilities.SelModelNumber, not
                                                    // selectedModelNumber, so the EcoMode option rule
                                                    // follows whichever number that field holds.
                                                    List<string> miniPlusPlusModels = new List<string>() { "NDK378N6LF0", "NDK378P6LF0", "NDK378N6LFP2", "NDK378P6LFP2", "NDK378N6LS0", "NDK378P6LS0"};

                                                    // Utilities.SelModelNumber is tested here, not
                                                    // selectedModelNumber. Option Key 3 is appended only
                                                    // when no Key 3 exists yet, so loading the same
                                                    // element again adds no duplicate. It is appended
                                                    // when isTest8Installed is set or the mode is not
                                                    // SingleSetMode.
                                                    if (miniPlusPlusModels.Contains(Utilities.SelModelNumber) && (sectionElement.Name == "EcoMode"))
                                                    {
                                                        // The options are copied into a list so that one can
                                                        // be appended, and the list is then written back as
                                                        // a new array.
                                                        List<SectionElementEnumeration> items = new List<SectionElementEnumeration>(sectionElement.Enumeration);
                                                        if (items.Where(x => x.Key == 3).FirstOrDefault() == null)
                                                        {
                                                            if (isTest8Installed || setupMode != EnumSetupModes.SingleSetMode)
                                                            {
                                                                // Appended at the end, "HI EFFICIENCY" is the last
                                                                // combo item. A Value of "3" still selects it,
                                                                // because selection goes by key and not by position.
                                                                items.Add(new SectionElementEnumeration() { Key = 3, Value = "HI EFFICIENCY" });
                                                            }
                                                        }
                                                        // Enumeration is reassigned even when nothing was
                                                        // appended, which gives the element a new array
                                                        // holding the same options.
                                                        sectionElement.Enumeration = items.ToArray();

                                                    }


                                                    // For the models in compressorEnum, Airflow and
                                                    // CompSpeedSkipRange are shown and
                                                    // FreshProtectContHeatC1 is hidden. GlowTime
                                                    // defaults to "0" without "Intake Heater", and
                                                    // LowSpeedStartupStartStop defaults to "15". The
                                                    // list of hidden parameters further down compares
                                                    // against selectedModelNumber instead of
                                                    // Utilities.SelModelNumber.
                                                    var compressorEnum = new List<string>() {"NDK3B1P6KE", "NEK3B0N6KE", "NDV371P6VV", "NDK371N6KE", "NEK370N6KE", "NDV371N6VV00", "NDV371P6VV00", "NDV371N0VV00" };
                                                    {
                                                        // showAirflowSetPoint is scoped to this brace block.
                                                        // Airflow is only ever switched on here, never off,
                                                        // so on other models it keeps the section's setting.
                                                        bool showAirflowSetPoint = false;

                                                        if (compressorEnum.Contains(Utilities.SelModelNumber) && (sectionElement.Name == "Airflow"))
                                                        {
                                                            showAirflowSetPoint = true;
                                                        }
                                                        if (showAirflowSetPoint)
                                                        {
                                                            sectionElement.Visible = true;
                                                        }
                                                    }
                                                    
                                                    // FreshProtectContHeatC1 is hidden for every
                                                    // compressorEnum number; every other model keeps the
                                                    // section's setting.
                                                    if (compressorEnum.Contains(Utilities.SelModelNumber) && (sectionElement.Name == "FreshProtectContHeatC1"))
                                                    {
                                                        sectionElement.Visible = false;
                                                    }

                                                    if (compressorEnum.Contains(Utilities.SelModelNumber) && (sectionElement.Name == "CompSpeedSkipRange"))
                                                    {
                                                        sectionElement.Visible = true;
                                                    }


                                                    // EngineExhaustTemperature is shown only for
                                                    // NDK373N6LF0. The same model gets the extra engine
                                                    // values below made visible.
                                                    if (sectionElement.Name == "EngineExhaustTemperature")
                                                    {
                                                        // On NDK373N6LF0 the element keeps its section
                                                        // setting. This block does not force it visible; it
                                                        // only hides it on every other number.
                                                        if(Utilities.SelModelNumber != "NDK373N6LF0")
                                                        {
                                                            sectionElement.Visible = false;
                                                        }
                                                    }
                                                    // The eight engine values in hd30xparamVisibleList
                                                    // are only ever switched on, and only for
                                                    // NDK373N6LF0. On other models they keep the
                                                    // section's setting.
                                                    var hd30xparamVisibleList = new List<string>() { "EngineLoadRPSI", "EngineFuelTemp", "EngineInjectorPressure", "EngineBarometricPressure", "EngineFuelRate", "EngineTotalFuelUsed"
                                                    , "EngineOilTemp", "EngineFuelInletPress" };
                                                    if (Utilities.SelModelNumber == "NDK373N6LF0" && hd30xparamVisibleList.Contains(sectionElement.Name))
                                                    {
                                                        sectionElement.Visible = true;
                                                    }

                                                    // Maintenance is cleared after the mode filter has
                                                    // already passed. Here it only keeps GlowTime out of
                                                    // the include-on-card branch further down.
                                                    if (Utilities.SelModelNumber == "NDK373N6LF0" && sectionElement.Name == "GlowTime")
                                                    {
                                                        sectionElement.Visible = false;
                                                        sectionElement.WriteOnCard = false;
                                                        sectionElement.Maintenance = false;
                                                    }
                                                    // Contains does an exact, case-sensitive match on
                                                    // Name, so each listed element gets DefaultValue "0"
                                                    // on NDK373N6LF0.
                                                    List<string> hd30xparamDfaultValuesHidden = new List<string>() { "DisplayTempsIn", "DisplayPressuresIn", "DateFormat", "DateFormat","EngineOilPressShutdown",
                                                       "HighEngineTempShutdown","SetPoint"};

                                                    // These NDK373N6LF0 defaults touch only
                                                    // DefaultValue. A value read from the controller or
                                                    // a file stays.
                                                    if (Utilities.SelModelNumber == "NDK373N6LF0" && hd30xparamDfaultValuesHidden.Contains(sectionElement.Name))
                                                    {
                                                        sectionElement.DefaultValue = "0";
                                                    }

                                                    // In the same way, each element listed here gets
                                                    // DefaultValue "1" on NDK373N6LF0.
                                                    List<string> hd30xparamDfaultValuesNotHidden = new List<string>() { "EcoMode", "EcoMode","SSParameters", "8HrAdditionalData", "LightBar" , "LightBar",
                                                        "Region","NumberOfComm"};
                                                    if (Utilities.SelModelNumber == "NDK373N6LF0" && hd30xparamDfaultValuesNotHidden.Contains(sectionElement.Name))
                                                    {
                                                        sectionElement.DefaultValue = "1";
                                                    }
                                                    // For NDK373N6LF0 the CAN setup has a single option,
                                                    // Key 4 "ECU", and the default matches that key.
                                                    if (Utilities.SelModelNumber == "NDK373N6LF0" && sectionElement.Name == "CommModule1CANSetup")
                                                    {
                                                        // The copy is cleared at once, so every option the
                                                        // section supplied is discarded. With only Key 4
                                                        // left, a non-empty Value that names any other key
                                                        // matches nothing in the combo, and the single "ECU"
                                                        // option is shown.
                                                        var enumList = new List<SectionElementEnumeration>(sectionElement.Enumeration);
                                                        enumList.Clear();
                                                        enumList.Add(new SectionElementEnumeration() { Key =4, Value = "ECU" });
                                                        sectionElement.DefaultValue = "4";
                                                        sectionElement.Enumeration = enumList.ToArray();
                                                    }
                                                    // models lists the NDK3B8 and NEK3B8 numbers on
                                                    // which A2lDensity elements keep their section
                                                    // visibility. It is matched against
                                                    // Utilities.SelModelNumber.
                                                    List<string> models = new List<string>() { "NDK3B8N6LS00", "NDK3B8P6LS00", "NEK3B8N6LS00", "NDK3B8N6LFP2", "NDK3B8N6LFP3", "NEK3B8N6LF00", "NEK3B8N6LFP2", "NEK3B8N6LFP3",
                                                    "NDK3B8P6LFP2", "NDK3B8P6LFP3"};
                                                    // The test is a substring match, so any element
                                                    // whose name contains "A2lDensity" is hidden outside
                                                    // the listed models.
                                                    if(sectionElement.Name.Contains("A2lDensity") && !models.Contains(Utilities.SelModelNumber))
                                                    {
                                                        sectionElement.Visible = false;
                                                    }

                                                    // a2vParams holds the boost and HV value names. They
                                                    // are only ever hidden here, and only on
                                                    // NDK537N6LH0.
                                                    var a2vParams = new List<string>() { "BoostIGBTTemp", "BoostDCTTemp", "BoostOpMode", "HVCurrent", "HVVoltage", "BatterySOC", "TotalPower" };
                                                    // On NDK537N6LH0 the listed boost and HV values are
                                                    // hidden.
                                                    if (Utilities.SelModelNumber == "NDK537N6LH0" && a2vParams.Contains(sectionElement.Name))
                                                    {
                                                        sectionElement.Visible = false;
                                                    }

                                                    // Compared with selectedModelNumber, this rule hides
                                                    // the listed elements, from LPShutdownDelay to
                                                    // VehicleID, on every compressorEnum number. For
                                                    // example, on NDK371N6KE both RailShutdownOverride
                                                    // and VehicleID are hidden.
                                                    if(compressorEnum.Contains(selectedModelNumber) && (sectionElement.Name == "LPShutdownDelay" || sectionElement.Name == "DieselMaxGenAmps"
                                                        || sectionElement.Name == "StandbyMaxGenAmps" || sectionElement.Name == "DieselOffsetMaxAmps"
                                                        || sectionElement.Name == "UnitOperation" || sectionElement.Name == "AutoFreshAirExchange"
                                                        || sectionElement.Name == "AutoFreshAirExchange" || sectionElement.Name == "AutoFreshAirDelay"
                                                        || sectionElement.Name == "NoofRestartsallowed" || sectionElement.Name == "RailShutdownOverride"
                                                        || sectionElement.Name == "VehicleID"))
                                                    {
                                                        sectionElement.Visible = false;
                                                    }

                                                    // ehModelsList holds five TEH numbers. On any other
                                                    // number, other TEH numbers included,
                                                    // UnitEquipmentConfig is hidden.
                                                    var ehModelsList = new List<string>() { "TEH5L0E07G00", "TEH5L0F07G00", "TEH5L0B07G00", "TEH5M0E07G00", "TEH5M0B07G00" };
                                                    // UnitEquipmentConfig is shown only for the model
                                                    // numbers in ehModelsList.
                                                    if (sectionElement.Name == "UnitEquipmentConfig" && !(ehModelsList.Contains(selectedModelNumber)))
                                                    {
                                                        sectionElement.Visible = false;

                                                    }

                                                    if (compressorEnum.Contains(Utilities.SelModelNumber) && sectionElement.Name == "GlowTime")
                                                    {
                                                        sectionElement.DefaultValue = "0";
                                                        // Filtering by text removes "Intake Heater" wherever
                                                        // it sits in the list. A later GlowTime block
                                                        // applies the same filter for several of these
                                                        // numbers, and on a list already filtered it removes
                                                        // nothing more.
                                                        sectionElement.Enumeration = new List<SectionElementEnumeration>(sectionElement.Enumeration).Where(x=>x.Value != "Intake Heater").ToArray();
                                                    }

                                                    if (compressorEnum.Contains(Utilities.SelModelNumber) && sectionElement.Name == "LowSpeedStartupStartStop")
                                                    {
                                                        sectionElement.DefaultValue = "15";
                                                    }


                                                    // With nothing selected in cbModelFamily the family
                                                    // is null, and none of the SUPRA or SUPRA MT rules
                                                    // match.
                                                    string sSelectedModelFamily = cbModelFamily.SelectedItem?.ToString();

                                                    // For SUPRA, S9UnloaderInstalled, and
                                                    // TempControlPrecision below, are hidden unless the
                                                    // number starts with one of the six prefixes listed.
                                                    if (sSelectedModelFamily == "SUPRA" && sectionElement.Name == "S9UnloaderInstalled" && !selectedModelNumber.StartsWith("TDB59") && !selectedModelNumber.StartsWith("TDS59")
                                                        && !selectedModelNumber.StartsWith("TDB5A") && !selectedModelNumber.StartsWith("TDS5A") && !selectedModelNumber.StartsWith("TDB5B") && !selectedModelNumber.StartsWith("TDS5B"))
                                                    {
                                                        sectionElement.Visible = false;
                                                    }

                                                    // The set is rebuilt for every element. Its three
                                                    // names must match Name exactly under the default
                                                    // case-sensitive string comparer.
                                                    var HYBRID_ELEMENT_LIST = new HashSet<string>();
                                                    HYBRID_ELEMENT_LIST.Add("CityPiekModeHEV");
                                                    HYBRID_ELEMENT_LIST.Add("CityPiekStartHEV");
                                                    HYBRID_ELEMENT_LIST.Add("CityPiekEndHEV");

                                                    // Each family has its own hybrid list: TDS5BJL67F00
                                                    // for SUPRA, and the three TDD5BJK67 numbers for
                                                    // SUPRA MT. A number checked against the wrong
                                                    // family's set does not display.
                                                    var HYBRID_MODEL_DIESEL = new HashSet<string>() { "TDS5BJL67F00" };
                                                    var HYBRID_MODEL_DIESEL_MT = new HashSet<string>() { "TDD5BJK67FJ1", "TDD5BJK67FJ2", "TDD5BJK67FJ3" };
                                                    if (HYBRID_ELEMENT_LIST.Contains(sectionElement.Name))
                                                    {
                                                        // The three hybrid elements are switched explicitly
                                                        // on or off for every model. Whatever the section
                                                        // set for Enable, Visible and WriteOnCard is
                                                        // replaced.
                                                        bool display = ((sSelectedModelFamily == "SUPRA" && HYBRID_MODEL_DIESEL.Contains(selectedModelNumber)) || 
                                                                        (sSelectedModelFamily == "SUPRA MT" && HYBRID_MODEL_DIESEL_MT.Contains(selectedModelNumber)));
                                                        // For example, family "SUPRA MT" with TDD5BJK67FJ2
                                                        // sets all three flags true, while "SUPRA" with that
                                                        // same number sets them all false.
                                                        sectionElement.Enable = display;
                                                        sectionElement.Visible = display;
                                                        sectionElement.WriteOnCard = display;
                                                    }

                                                    if (sSelectedModelFamily == "SUPRA" && sectionElement.Name == "TempControlPrecision" && !selectedModelNumber.StartsWith("TDB59") && !selectedModelNumber.StartsWith("TDS59")
                                                        && !selectedModelNumber.StartsWith("TDB5A") && !selectedModelNumber.StartsWith("TDS5A") && !selectedModelNumber.StartsWith("TDB5B") && !selectedModelNumber.StartsWith("TDS5B"))
                                                    {
                                                        sectionElement.Visible = false;
                                                    }
                                                    // SUPRA MT hides S9UnloaderInstalled on TDD58
                                                    // numbers. The three TDD59 numbers further down
                                                    // default it to "1".
                                                    if (sSelectedModelFamily == "SUPRA MT" && sectionElement.Name == "S9UnloaderInstalled" && selectedModelNumber.StartsWith("TDD58"))
                                                    {
                                                        sectionElement.Visible = false;
                                                    }

                                                    // DFAirSwitchInstalled defaults to "0" on every TEH
                                                    // model number.
                                                    if (sectionElement.Name == "DFAirSwitchInstalled" && selectedModelNumber.StartsWith("TEH"))
                                                    {
                                                        // StartsWith("TEH") covers the five ehModelsList
                                                        // numbers and any other TEH number alike.
                                                        sectionElement.DefaultValue = "0";
                                                    }

                                                    if (sSelectedModelFamily == "SUPRA MT" && sectionElement.Name == "S9UnloaderInstalled")
                                                    {
                                                        // The three TDD59 numbers do not start with TDD58,
                                                        // so the earlier SUPRA MT rule leaves their
                                                        // S9UnloaderInstalled visible, and this rule gives
                                                        // it the default "1".
                                                        if(selectedModelNumber == "TDD59HN67FJ1" || selectedModelNumber == "TDD59HN67FJ2" || selectedModelNumber == "TDD59HN67FJ3")
                                                        {
                                                            sectionElement.DefaultValue = "1";
                                                        }
                                                    }
                                                    if (sectionElement.Name == "GlowTime")
                                                    {
                                                        // On these models GlowTime gets the "Carb" option
                                                        // with Key 3, becomes read-only and defaults to it.
                                                        if (selectedModelNumber == "NDVE7FN6LHN" || selectedModelNumber == "NDVE7FN6LHJ2" || selectedModelNumber == "NEVE70N6LH0" || selectedModelNumber == "NEVE70N6LH0" || selectedModelNumber == "NDVE7FN6LHJ3" || selectedModelNumber == "NDUF7CN0AHN" || selectedModelNumber == "NDUG7CN0AHN")
                                                        {
                                                            var enumList = new List<SectionElementEnumeration>(sectionElement.Enumeration);
                                                            // The new option is appended after whatever options
                                                            // the section supplied.
                                                            enumList.Add(new SectionElementEnumeration() { Key = 3, Value = "Carb"});
                                                            sectionElement.Enumeration = enumList.ToArray();
                                                            // ReadOnly set on the element makes the row's value
                                                            // cell read-only once the cells are built.
                                                            sectionElement.ReadOnly = true;
                                                            // The default "3" matches the Key of the option just
                                                            // appended. An element with no value read therefore
                                                            // shows "Carb" in the combo, and if another Key 3
                                                            // were present, the last match, "Carb", would still
                                                            // win.
                                                            sectionElement.DefaultValue = "3";
                                                        }
                                                    }
                                                    if (sectionElement.Name == "GlowTime")
                                                    {
                                                        // This list is compared with selectedModelNumber and
                                                        // shares several numbers with compressorEnum. For
                                                        // NDV371N0VV00 both the compressorEnum rule and this
                                                        // one run, and the second filter finds no "Intake
                                                        // Heater" left to remove.
                                                        if(selectedModelNumber == "NDV371N0VV00" || selectedModelNumber == "NDK3B1P6KE" || selectedModelNumber == "NEK3B0N6KE" || selectedModelNumber == "NDV371N6VV00" || selectedModelNumber == "NDV371P6VV"
                                                            || selectedModelNumber == "NEK370N6KE")
                                                        {
                                                            sectionElement.DefaultValue = "0";
                                                            IEnumerable<SectionElementEnumeration> lstElm = new List<SectionElementEnumeration>(sectionElement.Enumeration)
                                                                .Where(x => x.Value != "Intake Heater");
                                                            sectionElement.Enumeration = lstElm.ToArray();
                                                        }
                                                    }
                                                    // In SingleSetMode the Language options follow the
                                                    // pack GetInstalledLanguagePack reports, queried for
                                                    // each Language element. Every list starts with
                                                    // English as Key 0, which the default "0" selects.
                                                    // Pack numbers outside 0 to 4 leave the section's
                                                    // own list in place.
                                                    if(sectionElement.Name == "Language" && SetupModes == EnumSetupModes.SingleSetMode)
                                                    {
                                                        // A new CANSectionMapper is created for every
                                                        // Language element, and GetInstalledLanguagePack is
                                                        // asked once for each.
                                                        int Language = new CANSectionMapper().GetInstalledLanguagePack();
                                                        // NDK378 and NEK378 models get nine languages for
                                                        // every pack.
                                                        if (selectedModelNumber.StartsWith("NDK378") || selectedModelNumber.StartsWith("NEK378"))
                                                        {
                                                            switch (Language)
                                                            {
                                                                // Pack 0 gives nine options whose Keys are not in
                                                                // ascending order. The combo lists them in array
                                                                // order while selection still matches by Key, so a
                                                                // Value of "16" selects Russian, the third item.
                                                                case 0:// LP1
                                                                
                                                                    sectionElement.DefaultValue = "0";
                                                                    sectionElement.Enumeration = new[] { new SectionElementEnumeration { Key = 0, Value = "English" }, new SectionElementEnumeration { Key = 5, Value = "German" }, new SectionElementEnumeration { Key = 16, Value = "Russian" }, new SectionElementEnumeration { Key = 1, Value = "Spanish" },
                                                                     new SectionElementEnumeration { Key = 2, Value = "French" }, new SectionElementEnumeration { Key = 3, Value = "Portuguese" }, new SectionElementEnumeration { Key = 9, Value = "Dutch" }, new SectionElementEnumeration { Key = 13, Value = "Italian" }, 
                                                                     new SectionElementEnumeration { Key = 12, Value = "Hungarian" }};
                                                                
                                                                    break;
                                                                // Pack 1 keeps English, German and Russian and
                                                                // replaces the other six with Finnish, Danish,
                                                                // Swedish, Greek, Romanian and Polish.
                                                                case 1: // LP3
                                                                
                                                                    sectionElement.DefaultValue = "0";
                                                                    sectionElement.Enumeration = new[] { new SectionElementEnumeration { Key = 0, Value = "English" }, new SectionElementEnumeration { Key = 5, Value = "German" }, new SectionElementEnumeration { Key = 16, Value = "Russian" }, new SectionElementEnumeration { Key = 10, Value = "Finnish" },
                                                                     new SectionElementEnumeration { Key = 8, Value = "Danish" }, new SectionElementEnumeration { Key = 17, Value = "Swedish" }, new SectionElementEnumeration { Key = 11, Value = "Greek" }, new SectionElementEnumeration { Key = 15, Value = "Romanian" }, 
                                                                     new SectionElementEnumeration { Key = 14, Value = "Polish" }};
                                                                
                                                                    break;
                                                                // Pack 2 matches pack 0 except for its last option,
                                                                // Turkish with Key 18 in place of Hungarian.
                                                                case 2: // LP4
                                                                
                                                                    sectionElement.DefaultValue = "0";
                                                                    sectionElement.Enumeration = new[] { new SectionElementEnumeration { Key = 0, Value = "English" }, new SectionElementEnumeration { Key = 5, Value = "German" }, new SectionElementEnumeration { Key = 16, Value = "Russian" }, new SectionElementEnumeration { Key = 1, Value = "Spanish" },
                                                                     new SectionElementEnumeration { Key = 2, Value = "French" }, new SectionElementEnumeration { Key = 3, Value = "Portuguese" }, new SectionElementEnumeration { Key = 9, Value = "Dutch" }, new SectionElementEnumeration { Key = 13, Value = "Italian" }, 
                                                                     new SectionElementEnumeration { Key = 18, Value = "Turkish" }};
                                                                
                                                                    break;
                                                                // Pack 3 keeps English, German and Russian and adds
                                                                // Croatian, Czech, Greek, Italian, Romanian and
                                                                // Turkish.
                                                                case 3: // LP5
                                                                
                                                                    sectionElement.DefaultValue = "0";
                                                                    sectionElement.Enumeration = new[] { new SectionElementEnumeration { Key = 0, Value = "English" }, new SectionElementEnumeration { Key = 5, Value = "German" }, new SectionElementEnumeration { Key = 16, Value = "Russian" }, new SectionElementEnumeration { Key = 6, Value = "Croatian" },
                                                                     new SectionElementEnumeration { Key = 7, Value = "Czech" }, new SectionElementEnumeration { Key = 11, Value = "Greek" }, new SectionElementEnumeration { Key = 13, Value = "Italian" }, new SectionElementEnumeration { Key = 15, Value = "Romanian" }, 
                                                                     new SectionElementEnumeration { Key = 18, Value = "Turkish" }};
                                                                
                                                                    break;
                                                                // Pack 4 matches pack 0 except for its last option,
                                                                // Chinese with Key 4 in place of Hungarian.
                                                                case 4: // LP2

                                                                    sectionElement.DefaultValue = "0";
                                                                    sectionElement.Enumeration = new[] { new SectionElementEnumeration { Key = 0, Value = "English" }, new SectionElementEnumeration { Key = 5, Value = "German" }, new SectionElementEnumeration { Key = 16, Value = "Russian" }, new SectionElementEnumeration { Key = 1, Value = "Spanish" },
                                                                     new SectionElementEnumeration { Key = 2, Value = "French" }, new SectionElementEnumeration { Key = 3, Value = "Portuguese" }, new SectionElementEnumeration { Key = 9, Value = "Dutch" }, new SectionElementEnumeration { Key = 13, Value = "Italian" }, 
                                                                     new SectionElementEnumeration { Key = 4, Value = "Chinese" }};

                                                                    break;
                                                            }
                                                        }
                                                        else if (!selectedModelNumber.StartsWith("NDK378"))
                                                        {
                                                            // Other models get the same four languages for packs
                                                            // 0 to 3, and nine for pack 4.
                                                            switch (Language)
                                                            {
                                                                // Packs 0 to 3 give the same four options, Keys 0 to
                                                                // 3. A stored Value such as "5" matches none of
                                                                // them, so the combo shows English, the first item.
                                                                case 0: // LP1
                                                                
                                                                    sectionElement.DefaultValue = "0";
                                                                    sectionElement.Enumeration = new[] { new SectionElementEnumeration { Key = 0, Value = "English" }, new SectionElementEnumeration { Key = 1, Value = "Spanish" }, new SectionElementEnumeration { Key = 2, Value = "French" },
                                                                    new SectionElementEnumeration { Key = 3, Value = "Portuguese" }};
                                                                
                                                                    break;
                                                                case 1: // LP3
                                                                
                                                                    sectionElement.DefaultValue = "0";
                                                                    sectionElement.Enumeration = new[] { new SectionElementEnumeration { Key = 0, Value = "English" }, new SectionElementEnumeration { Key = 1, Value = "Spanish" }, new SectionElementEnumeration { Key = 2, Value = "French" },
                                                                    new SectionElementEnumeration { Key = 3, Value = "Portuguese" }};
                                                                    break;
                                                                case 2: // LP4
                                                                
                                                                    sectionElement.DefaultValue = "0";
                                                                    sectionElement.Enumeration = new[] { new SectionElementEnumeration { Key = 0, Value = "English" }, new SectionElementEnumeration { Key = 1, Value = "Spanish" }, new SectionElementEnumeration { Key = 2, Value = "French" },
                                                                    new SectionElementEnumeration { Key = 3, Value = "Portuguese" }};
                                                                    break;
                                                                case 3: // LP5
                                                                
                                                                    sectionElement.DefaultValue = "0";
                                                                    sectionElement.Enumeration = new[] { new SectionElementEnumeration { Key = 0, Value = "English" }, new SectionElementEnumeration { Key = 1, Value = "Spanish" }, new SectionElementEnumeration { Key = 2, Value = "French" },
                                                                    new SectionElementEnumeration { Key = 3, Value = "Portuguese" }};
                                                                    break;
                                                                // Pack 4 adds German, Russian, Dutch, Italian and
                                                                // Chinese after the four, nine options in all.
                                                                case 4: // LP2
                                                            
                                                                    sectionElement.DefaultValue = "0";
                                                                    sectionElement.Enumeration = new[] { new SectionElementEnumeration { Key = 0, Value = "English" }, new SectionElementEnumeration { Key = 1, Value = "Spanish" }, new SectionElementEnumeration { Key = 2, Value = "French" },
                                                                     new SectionElementEnumeration { Key = 3, Value = "Portuguese" }, new SectionElementEnumeration { Key = 5, Value = "German" }, new SectionElementEnumeration { Key = 16, Value = "Russian" }, new SectionElementEnumeration { Key = 9, Value = "Dutch" },
                                                                     new SectionElementEnumeration { Key = 13, Value = "Italian" }, new SectionElementEnumeration { Key = 4, Value = "Chinese" }};
                                                                    break;
                                                            }
                                                        }
                                                    }

                                                    // For SUPRA MT, C1Evap defaults to key 13 in
                                                    // Americas and key 11 in EuropeRussia.
                                                    if (sSelectedModelFamily == "SUPRA MT")
                                                    {
                                                        if (selectedLocation == Renritia.Common.Enumerations.Region.NAO.ToString() && sectionElement.Name == "C1Evap")
                                                        {
                                                            sectionElement.DefaultValue = "13";
                                                        }

                                                    }
                                                    if (sSelectedModelFamily == "SUPRA MT")
                                                    {
                                                        if (selectedLocation == Renritia.Common.Enumerations.Region.EMEA.ToString() && sectionElement.Name == "C1Evap")
                                                        {
                                                            sectionElement.DefaultValue = "11";
                                                        }

                                                    }
                                                    if (selectedLocation == Renritia.Common.Enumerations.Region.NAO.ToString() &&
                                                   sectionElement.Name == "S/SCompartmentMode")
                                                    {
                                                        // The "2" may be anywhere in the number. For
                                                        // example, NDK378N6LFP2 matches and NDK378N6LF0 does
                                                        // not.
                                                        if (selectedModelNumber.StartsWith("NDK378") && selectedModelNumber.Contains("2"))
                                                        {
                                                            sectionElement.DefaultValue = "1";
                                                        }
                                                    }

                                                    // For NDK378 numbers, Americas hides OperatingMode.
                                                    // EuropeRussia instead sets OperatingMode and the
                                                    // defaults below.
                                                    if (selectedLocation == Renritia.Common.Enumerations.Region.NAO.ToString() &&
                                                   sectionElement.Name == "OperatingMode")
                                                    {
                                                        if (selectedModelNumber.StartsWith("NDK378"))
                                                        {
                                                            sectionElement.Visible = false;
                                                        }
                                                    }
                                                    if (selectedLocation == Renritia.Common.Enumerations.Region.EMEA.ToString() && sectionElement.Name == "OperatingMode")
                                                    {
                                                        if (selectedModelNumber.StartsWith("NDK378"))
                                                        {
                                                            sectionElement.DefaultValue = "0";
                                                        }
                                                    }
                                                    // Each of these EMEA rules for NDK378 numbers
                                                    // changes only DefaultValue. They therefore show
                                                    // only for elements whose Value is still null when
                                                    // the row is built.
                                                    if (selectedLocation == Renritia.Common.Enumerations.Region.EMEA.ToString() && sectionElement.Name == "Decimal")
                                                    {
                                                        if (selectedModelNumber.StartsWith("NDK378"))
                                                        {
                                                            sectionElement.DefaultValue = "1";
                                                        }
                                                    }
                                                    if (selectedLocation == Renritia.Common.Enumerations.Region.EMEA.ToString() && sectionElement.Name == "8HrAdditionalData")
                                                    {
                                                        if (selectedModelNumber.StartsWith("NDK378"))
                                                        {
                                                            sectionElement.DefaultValue = "0";
                                                        }
                                                    }
                                                    if (selectedLocation == Renritia.Common.Enumerations.Region.EMEA.ToString() && sectionElement.Name == "HighSpeedPulldown")
                                                    {
                                                        if (selectedModelNumber.StartsWith("NDK378"))
                                                        {
                                                            sectionElement.DefaultValue = "1";
                                                        }
                                                    }
                                                    if( selectedLocation == Renritia.Common.Enumerations.Region.EMEA.ToString() && sectionElement.Name == "PerishMinOffTime")
                                                    {
                                                        if(selectedModelNumber.StartsWith("NDK378"))
                                                        {
                                                            sectionElement.DefaultValue = "30";
                                                        }
                                                    }
                                                    // EcoMode defaults to key 2 on these seven model
                                                    // numbers.
                                                    if (selectedModelNumber == "NDV371N0VV00" || selectedModelNumber == "NDUF7CN0AHN" || selectedModelNumber == "NDUG7CN0AHN" || selectedModelNumber == "NDVE7FN6LHJ2" || selectedModelNumber == "NEVE70N6LHJ2"
                                                        || selectedModelNumber == "NEVE70N6LHJ3" || selectedModelNumber == "NDVE7FN6LHJ3")
                                                    {
                                                        // The seven numbers are compared exactly with
                                                        // selectedModelNumber. NDVE7FN6LHD2, for example, is
                                                        // not listed, so its EcoMode keeps the section's
                                                        // default.
                                                        if (sectionElement.Name == "EcoMode")
                                                        {
                                                            sectionElement.DefaultValue = "2";
                                                        }
                                                    }

                                                    // Both range-protect temperatures are hidden here.
                                                    // Only the blnRangeProtectActive check further down,
                                                    // on dgvFunctional, makes them visible again. That
                                                    // check has to stay after this one.
                                                    if(sectionElement.Name == "RangeProtectMinTemp")
                                                    {
                                                        sectionElement.Visible = false;
                                                    }
                                                    if (sectionElement.Name == "RangeProtectMaxTemp")
                                                    {
                                                        sectionElement.Visible = false;
                                                    }

                                                    // The restart temperatures are checked only while a
                                                    // controller is connected; otherwise their value is
                                                    // left as read.
                                                    if (sectionElement.Name == "PerishRestartTemp" || sectionElement.Name == "FrozenRestartTemp")
                                                    {
                                                        if (isActiveControllerAvailable)
                                                        {
                                                            float value = 0;
                                                            // With a controller connected, restart temperatures
                                                            // are parsed with Utilities.culture and rounded to
                                                            // one decimal before the MinValue check. For
                                                            // example, "-30.06" becomes -30.1, which is below a
                                                            // MinValue of "-30.0" and shows as not applicable.
                                                            // Text that does not parse is shown as not
                                                            // applicable too.
                                                            if (float.TryParse(sectionElement.Value, NumberStyles.Number, Utilities.culture, out value))
                                                            {
                                                                value = (float)Math.Round((float)value, 1);
                                                                // MinValue is parsed with float.Parse under
                                                                // Utilities.culture. A MinValue that does not parse
                                                                // throws into the method's catch and ends the fill.
                                                                if (value < float.Parse(sectionElement.MinValue, Utilities.culture))
                                                                {
                                                                    // Because the unit step skips the not-applicable
                                                                    // text when the text cell is built, this value is
                                                                    // shown without a unit.
                                                                    sectionElement.Value = ControlResource.NotApplicable;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                sectionElement.Value = ControlResource.NotApplicable;
                                                            }
                                                        }
                                                    }

                                                    // Both flags start false for every element.
                                                    // ValueExists selects range-protect handling, and
                                                    // isExist records whether UseForAllIntellisets is
                                                    // set.
                                                    bool ValueExists = false;
                                                    bool isExist = false;
                                                    // rangeProtectParams is fetched again for each
                                                    // element and is also read by the lock loop below.
                                                    // ValueExists is true only while IsLoadRangeProtect
                                                    // is set and the name is listed.
                                                    rangeProtectParams = SettingsManager.Setup.GetRangeProtectParams();
                                                    // IsLoadRangeProtect gates only this lookup. The
                                                    // lock loop further down tests blnRangeProtectActive
                                                    // instead, so it can lock a row whose ValueExists
                                                    // stayed false.
                                                    if (IsLoadRangeProtect && rangeProtectParams != null)
                                                    {
                                                        // A linear scan over the names, stopped by break at
                                                        // the first exact match.
                                                        foreach (string name in rangeProtectParams)
                                                        {
                                                            if (name == sectionElement.Name)
                                                            {
                                                                ValueExists = true;
                                                                break;
                                                            }
                                                        }

                                                    }

                                                    // Any UseForAllIntellisets text other than null,
                                                    // empty or exactly "false" counts as set. The
                                                    // comparison is case-sensitive, so "true", "False"
                                                    // and "0" all make isExist true.
                                                    isExist = (string.IsNullOrEmpty(sectionElement.UseForAllIntellisets) || sectionElement.UseForAllIntellisets == "false" ? false : true);

                                                    //if RHONDA is Plugged then enable and visibile parameter should be decided by remote command
                                                    if (Utilities.glblnIsRhondaConnected)
                                                    {
                                                        // These tests use Contains, so any element whose
                                                        // name includes one of the listed texts is matched,
                                                        // not only an element with exactly that name.
                                                        if (sectionElement.Name.Contains("DLOperatingMode") || sectionElement.Name.Contains("ProbeConfiguration"))
                                                        {
                                                            sectionElement.Visible = false;
                                                        }
                                                        if (sectionElement.Name.Contains("ContinuousRunStartingMode"))
                                                        {
                                                            // The new Text also changes the parameter cell label
                                                            // and, for a new element, its key in
                                                            // newElementsColl.
                                                            sectionElement.Text = "Auto/Manual Start Operation";
                                                        }
                                                        if (sectionElement.Name.Contains("DieselHours") || sectionElement.Name.Contains("StandbyHours") || sectionElement.Name.Contains("SwitchOnHours"))
                                                        {
                                                            sectionElement.Visible = false;
                                                        }
                                                    }

                                                    // rowIndex is taken before any row is added, so a
                                                    // heading's dictionary entry holds the index its own
                                                    // heading row will get. The entry is made before the
                                                    // tab button check. A heading without a matching
                                                    // button is still recorded, and its index is the one
                                                    // the next added row will take.
                                                    int rowIndex = dataGridView.Rows.Count;
                                                    if (blnRangeProtectActive && dataGridView.Name == "dgvFunctional")
                                                    {
                                                        if (sectionElement.Name == "RangeProtectMinTemp" || sectionElement.Name == "RangeProtectMaxTemp")
                                                        {
                                                            sectionElement.Visible = true;
                                                        }
                                                    }

                                                    // preVisibility carries the element's visibility
                                                    // into the row for grids other than dgvConfiguration
                                                    // and dgvFunctional. In those two grids every
                                                    // ordinary row is added hidden, because
                                                    // preVisibility is forced false just below. The row
                                                    // Tag then holds sectionElement.Visible, which is
                                                    // what the tab selection has to read to show the
                                                    // row.
                                                    bool preVisibility = sectionElement.Visible;
                                                    if (dataGridView.Name == "dgvConfiguration" || dataGridView.Name == "dgvFunctional")
                                                    {
                                                        // Only a Type of exactly "Heading" marks a heading.
                                                        // Every other element in these two grids becomes an
                                                        // ordinary row that is added hidden.
                                                        if (sectionElement.Type != null && sectionElement.Type== "Heading")
                                                        {
                                                            if(dataGridView.Name == "dgvConfiguration")
                                                            {
                                                                // Dictionary.Add throws when the name is already a
                                                                // key, and a heading already recorded then ends this
                                                                // fill in the catch. The dictionaries must be
                                                                // emptied before these grids are reloaded.
                                                                ConfigurationGroupingsDictionary.Add(sectionElement.Name, rowIndex);
                                                            }
                                                            else if (dataGridView.Name == "dgvFunctional")
                                                            {
                                                                FunctionalGroupingsDictionary.Add(sectionElement.Name, rowIndex);
                                                            }
                                                            // A heading row is added only when tabStringButtons
                                                            // has a button named "tsb" plus the heading Name.
                                                            // That button is made visible here.
                                                            string buttonName = "tsb" + sectionElement.Name;
                                                            // Buttons are only ever made visible here, never
                                                            // hidden, so a button shown by an earlier load stays
                                                            // visible through this one.
                                                            if (tabStringButtons.ContainsKey(buttonName))
                                                            {
                                                                tabStringButtons[buttonName].Visible = true;
                                                            }
                                                            else { 
                                                                // With no matching button the heading adds no row,
                                                                // and the loop moves on to the next element.
                                                                continue;
                                                                }
                                                            int rowNo = dataGridView.Rows.Add();
                                                            // Heading rows start hidden and read-only, with row
                                                            // Tag true. The parameter cell Tag "Heading" is what
                                                            // sets them apart from range-protect rows, which
                                                            // also carry Tag true.
                                                            dataGridView.Rows[rowNo].Visible = false;
                                                            dataGridView.Rows[rowNo].Tag = true;
                                                            dataGridView.Rows[rowNo].ReadOnly = true;
                                                            dataGridView.Rows[rowNo].DefaultCellStyle.BackColor = Color.LightGray;
                                                            dataGridView.Rows[rowNo].DefaultCellStyle.Font = new Font("Arial", 9.0f, FontStyle.Bold);
                                                            dataGridView.Rows[rowNo].Cells[colParameter].Value = sectionElement.Text;
                                                            dataGridView.Rows[rowNo].Cells[colParameter].Tag = "Heading";
                                                            // Continuing here skips everything below for
                                                            // headings: no ControlMapper entry, no OnShow
                                                            // handlers, no value or lockout cell, and no entry
                                                            // in newElementsColl.
                                                            continue;
                                                        }
                                                        else
                                                        {
                                                            preVisibility = false;
                                                        }
                                                    }

                                                    // A row is added only when IsStdIntellisetLoaded
                                                    // returned true, when the element's
                                                    // UseForAllIntellisets is set, or when it is a
                                                    // range-protect parameter. Elements that fail all
                                                    // three still had every rule above applied, but get
                                                    // no row.
                                                    if (isLoaded == true || isExist == true || ValueExists)

                                                    {
                                                        // A null Value means nothing was read for this
                                                        // element, so DefaultValue is used. The element is
                                                        // marked new only when the load came from Browse or
                                                        // a card edit, the mode is not ReadFromSettingsFile,
                                                        // and glblnIntellisetModelChanged is set.
                                                        if (sectionElement.Value == null)
                                                        {
                                                            // DefaultValue may itself be null, and Value then
                                                            // stays null. In that case the events checkbox and
                                                            // the custom cells are not placed, the combo gets no
                                                            // selection, and the text cell starts empty unless
                                                            // the old cell held a value.
                                                            sectionElement.Value = sectionElement.DefaultValue;
                                                            if (isBrowseClicked || Renritia.Common.Utilities.glblnEditFromPCCard || Renritia.Common.Utilities.glblnEditFromUSBPCCard)
                                                            {
                                                                if((setupMode != EnumSetupModes.ReadFromSettingsFile) && Renritia.Common.Utilities.glblnIntellisetModelChanged)
                                                                {
                                                                    // In EventsControll such an element is disabled and
                                                                    // hidden instead of being marked new. Its row is
                                                                    // still added below.
                                                                    if (this.setupMode == EnumSetupModes.EventsControll)
                                                                    {
                                                                        sectionElement.Enable = false;
                                                                        sectionElement.Visible = false;
                                                                    }
                                                                    else if (sectionElement.Name != "HighSpeedFirstPulldown" && sectionElement.Name != "ConfigurationSelectByte" && Renritia.Common.Utilities.MaintSize != 8)
                                                                    {
                                                                        // isNewElement is read and cleared only after the
                                                                        // row is fully built, where it drives the
                                                                        // newElementsColl entry and the red style.
                                                                        isNewElement = true;
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        // From here on, every cell and style change reaches
                                                        // this row through rowNo.
                                                        int rowNo = dataGridView.Rows.Add();
                                                        dataGridView.Rows[rowNo].DefaultCellStyle = this.SetForeColor(false, EnumForeColor.Red);
                                                        // DefaultCellStyle is replaced again by later steps:
                                                        // disabled or locked rows, write-on-card,
                                                        // use-for-all, REMOVEMOISTURE and new elements. The
                                                        // last assignment made for this row is the one
                                                        // shown.
                                                        dataGridView.Rows[rowNo].DefaultCellStyle = this.SetBackColor(false);

                                                        //Op Range Lockout parameters must be visible always.
                                                        if (ValueExists)
                                                        {
                                                            dataGridView.Rows[rowNo].Visible = true;
                                                            dataGridView.Rows[rowNo].Tag = true; // op range lockout params displayed must have this "true" value - it will be visible irrespective of cbshowall status
                                                            // Range-protect parameters are forced visible with
                                                            // UseForAllIntellisets "true". In the
                                                            // non-maintenance branch this gives them a checked
                                                            // "use for all" box, but not SetBackColor(true),
                                                            // which is skipped when ValueExists is true.
                                                            sectionElement.UseForAllIntellisets = "true";
                                                            if(sectionElement.Visible == false)
                                                            {
                                                                // Visible is switched on after preVisibility was
                                                                // taken, which is why this branch sets the row's
                                                                // Visible directly above rather than from
                                                                // preVisibility.
                                                                sectionElement.Visible = true;
                                                            }
                                                            // Range1 limits and lock are overwritten on every
                                                            // load, whatever was read. Range2 limits are
                                                            // overwritten only when the unit is Fahrenheit, and
                                                            // otherwise keep the value read.
                                                            if (sectionElement.Name == "Range1MinimumTemp")
                                                                sectionElement.Value = "-30.0";
                                                            if (sectionElement.Name == "Range1MaximumTemp")
                                                                sectionElement.Value = "32.0";
                                                            if (sectionElement.Name == "Range1Lock")
                                                                sectionElement.Value = "1";

                                                            if (sectionElement.Name == "Range2MinimumTemp")
                                                            {
                                                                if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
                                                                {
                                                                    sectionElement.Value = "30.0";
                                                                }
                                                            }
                                                            if (sectionElement.Name == "Range2MaximumTemp")
                                                            {
                                                                if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
                                                                {
                                                                    sectionElement.Value = "30.0";
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // For ordinary rows, Tag holds the element's
                                                            // visibility after every rule above. Visible holds
                                                            // preVisibility, which is false in dgvConfiguration
                                                            // and dgvFunctional.
                                                            dataGridView.Rows[rowNo].Tag = sectionElement.Visible;
                                                            dataGridView.Rows[rowNo].Visible = preVisibility;
                                                            // Only ordinary rows in dgvEventsAndIntervals go
                                                            // through the sensor helper; range-protect rows skip
                                                            // it.
                                                            if (dataGridView.Name == "dgvEventsAndIntervals")
                                                            {
                                                                // The translated "Not Installed" text is fetched
                                                                // once per row and passed to the helper.
                                                                string NotInstalled = Renritia.Common.LanguageElementResource.GetOtherLanguageText("Not Installed");
                                                                // isShowLinePassFail is passed back in for each
                                                                // element, so the helper's state carries from one
                                                                // sensor row to the next within this call.
                                                                isShowLinePassFail = HideSensorRowsBasedOnConfiguration(dataGridView, isShowLinePassFail, sectionElement, rowNo, NotInstalled);
                                                            }
                                                        }

                                                        if (ValueExists)
                                                        {
                                                            // A range-protect row is greyed and read-only unless
                                                            // RangeProtectEnable is set. RangeProtectMinTemp and
                                                            // RangeProtectMaxTemp are exempt. Ordinary rows
                                                            // follow Enable instead.
                                                            if (!(sectionElement.RangeProtectEnable) && sectionElement.Name != "RangeProtectMinTemp" && sectionElement.Name != "RangeProtectMaxTemp")
                                                            {
                                                                // A locked row is read-only as a whole and drawn
                                                                // with the light grey fore colour.
                                                                dataGridView.Rows[rowNo].ReadOnly = true;
                                                                dataGridView.Rows[rowNo].DefaultCellStyle = this.SetForeColor(true, EnumForeColor.LightGray);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // An ordinary row follows the element's Enable: a
                                                            // disabled element gives a read-only, light grey
                                                            // row.
                                                            if (!sectionElement.Enable)
                                                            {
                                                                dataGridView.Rows[rowNo].ReadOnly = true;
                                                                dataGridView.Rows[rowNo].DefaultCellStyle = this.SetForeColor(true, EnumForeColor.LightGray);
                                                            }
                                                        }
                                                        // While range protect is active, every listed
                                                        // parameter except the two range-protect
                                                        // temperatures is locked, whatever the checks above
                                                        // decided.
                                                        if (blnRangeProtectActive && rangeProtectParams != null)
                                                        {
                                                            // There is no break, so the scan always runs to the
                                                            // end; a repeated name only applies the same lock
                                                            // again.
                                                            foreach (string name in rangeProtectParams)
                                                            {
                                                                if (name == sectionElement.Name && sectionElement.Name != "RangeProtectMinTemp" && sectionElement.Name != "RangeProtectMaxTemp")
                                                                {
                                                                    dataGridView.Rows[rowNo].ReadOnly = true;
                                                                    dataGridView.Rows[rowNo].DefaultCellStyle = this.SetForeColor(true, EnumForeColor.LightGray);
                                                                }
                                                            }
                                                        }


                                                        // ControlMapper keeps the first row registered under
                                                        // a name. A later grid with an element of the same
                                                        // name does not replace it.
                                                        if (!uiContext.ControlMapper.ContainsKey(sectionElement.Name))
                                                        {
                                                            // The value stored is the DataGridViewRow itself, so
                                                            // later lookups by name reach this row even after
                                                            // its cells are replaced below.
                                                            uiContext.ControlMapper.Add(sectionElement.Name, dataGridView.Rows[rowNo]);
                                                        }

                                                        // GetFunctionHandlers is asked once per row; a null
                                                        // or empty result skips OnShow.
                                                        sectionElementFunctionHandlerArray = sectionElement.GetFunctionHandlers();
                                                        if (sectionElementFunctionHandlerArray != null && sectionElementFunctionHandlerArray.Length != 0)
                                                        {
                                                            // uiContext.Element and Control are set just before
                                                            // ExecuteFunction and replaced for the next element
                                                            // that has handlers. The row already exists at this
                                                            // point, so handlers receive it.
                                                            uiContext.Element = sectionElement;
                                                            // Control is the whole row, not a single cell.
                                                            uiContext.Control = dataGridView.Rows[rowNo];
                                                            // OnShow runs before the parameter, value and
                                                            // lockout cells are rebuilt below. The text and
                                                            // custom-cell branches read the value cell's current
                                                            // Value before replacing the cell, so a value
                                                            // already placed there, by a handler for example, is
                                                            // carried into the new cell.
                                                            Utilities.ExecuteFunction(EnumFunction.OnShow, uiContext);
                                                        }

                                                        // Maintenance rows outside dgvMeters get an
                                                        // include-on-card checkbox, and their "use for all"
                                                        // cell is read-only. When WriteOnCard is off and
                                                        // blnFromSelcetIntelliset is clear, the three tests
                                                        // below run in order and the last that applies wins.
                                                        // rbPreviousConfiguration sets it to true even in
                                                        // ReadFromSettingsFile.
                                                        if (sectionElement.Maintenance && !(dataGridView == dgvMeters))
                                                        {
                                                            if (!(sectionElement.WriteOnCard) && !blnFromSelcetIntelliset)
                                                            {
                                                                // For example, SingleSetMode with
                                                                // rbDefaultConfiguration checked: this test sets
                                                                // true, and the later two leave it. In
                                                                // ReadFromSettingsFile with no settings file loaded
                                                                // and only rbDefaultConfiguration checked, this test
                                                                // fails and the next one sets false.
                                                                if ((rbDefaultConfiguration.Checked && SetupModes != EnumSetupModes.ReadFromSettingsFile) || (!hasSettingsFileLoaded && (rbPreviousConfiguration.Checked || rbCardConfiguration.Checked)))
                                                                {
                                                                    sectionElement.WriteOnCard = true;
                                                                }
                                                                if (SetupModes == EnumSetupModes.ReadFromSettingsFile && !(hasSettingsFileLoaded) && !rbCardConfiguration.Checked)
                                                                {
                                                                    sectionElement.WriteOnCard = false;
                                                                }
                                                                if (rbPreviousConfiguration.Checked)
                                                                {
                                                                    sectionElement.WriteOnCard = true;
                                                                }

                                                            }
                                                            DataGridViewCheckBoxCell dgvChkBoxWriteOnCard = new DataGridViewCheckBoxCell();
                                                            dgvChkBoxWriteOnCard.Style = dataGridViewCellStyle;
                                                            if (sectionElement.WriteOnCard)
                                                            {
                                                                dgvChkBoxWriteOnCard.Value = true;
                                                            }
                                                            else
                                                            {
                                                                dgvChkBoxWriteOnCard.Value = false;
                                                                // An unchecked include-on-card box also turns the
                                                                // row's fore colour red.
                                                                dataGridView.Rows[rowNo].DefaultCellStyle = this.SetForeColor(true, EnumForeColor.Red);
                                                            }
                                                            // The checkbox replaces whatever cell the column
                                                            // held. Its Value mirrors WriteOnCard as it stands
                                                            // after the tests above.
                                                            dataGridView.Rows[rowNo].Cells[colIncludeOnCard] = dgvChkBoxWriteOnCard;
                                                            // A maintenance row's use-for-all cell is read-only
                                                            // whatever UseForAllIntellisets holds.
                                                            dataGridView.Rows[rowNo].Cells[colUseForAllIntellisets].ReadOnly = true;

                                                            if (dataGridView.Rows[rowNo].Cells[colParameter] != null)
                                                            {
                                                                dataGridView.Rows[rowNo].Cells[colParameter].ReadOnly = true;
                                                            }
                                                        }
                                                        else if (sectionElement.UseForAllIntellisets != null)
                                                        {
                                                            DataGridViewCheckBoxCell dgvChkBoxUseForAll = new DataGridViewCheckBoxCell();
                                                            dgvChkBoxUseForAll.Style = dataGridViewCellStyle;

                                                            // Only the exact text "true" checks the box. Any
                                                            // other non-null text, such as "True" or "false",
                                                            // leaves it unchecked, even though isExist above
                                                            // counts "True" as set.
                                                            if (sectionElement.UseForAllIntellisets == "true")
                                                            {
                                                                dgvChkBoxUseForAll.Value = true;
                                                                if (!(ValueExists))
                                                                {
                                                                    dataGridView.Rows[rowNo].DefaultCellStyle = this.SetBackColor(true);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                dgvChkBoxUseForAll.Value = false;                                                                   
                                                            }
                                                            dataGridView.Rows[rowNo].Cells[colUseForAllIntellisets] = dgvChkBoxUseForAll;
                                                            if (dataGridView == dgvConfiguration)
                                                            {
                                                                // In dgvConfiguration a use-for-all row cannot edit
                                                                // its include-on-card cell; other grids leave that
                                                                // cell as the column made it.
                                                                dataGridView.Rows[rowNo].Cells[colIncludeOnCard].ReadOnly = true;
                                                            }
                                                        }                                                          
                                                        else
                                                        {
                                                            // With neither kind of flag, both checkbox columns
                                                            // are read-only.
                                                            dataGridView.Rows[rowNo].Cells[colIncludeOnCard].ReadOnly = true;
                                                            dataGridView.Rows[rowNo].Cells[colUseForAllIntellisets].ReadOnly = true;
                                                        }

                                                        // The parameter cell is replaced by a fresh text
                                                        // cell showing Text. The read-only flag set on the
                                                        // old cell in the maintenance branch goes with the
                                                        // old cell, so ReadOnly is set again on the new one.
                                                        dataGridViewTextBoxCell = new DataGridViewTextBoxCell();
                                                        dataGridViewTextBoxCell.Value = sectionElement.Text;
                                                        dataGridView.Rows[rowNo].Cells[colParameter] = dataGridViewTextBoxCell;
                                                        dataGridViewTextBoxCell.ReadOnly = true;
                                                        // The options from GetEnumerations decide the value
                                                        // cell. Any option gives a combo or an events
                                                        // checkbox; with none, the element's Type string
                                                        // chooses between the custom cells and a plain text
                                                        // cell.
                                                        ISectionElementEnumeration[] sectionElementEnumeration = sectionElement.GetEnumerations();

                                                        if (sectionElementEnumeration != null && sectionElementEnumeration.Length != 0)
                                                        {
                                                            // In the events grids an option list becomes a
                                                            // checkbox: Value "0" is unchecked and any other
                                                            // value checked. With a null Value no checkbox is
                                                            // placed, and the column's default cell stays.
                                                            if(dataGridView==dgvEvents || (dataGridView== dgvEventsAndIntervals && section.Name=="Events"))
                                                            {
                                                                DataGridViewCheckBoxCell dgvChkBoxEvents = new DataGridViewCheckBoxCell();
                                                                if (sectionElement.Value != null)
                                                                {
                                                                    if (sectionElement.Value == "0")
                                                                    {

                                                                        dgvChkBoxEvents.Value = false;
                                                                    }
                                                                    else
                                                                    {
                                                                        dgvChkBoxEvents.Value = true;
                                                                    }
                                                                    dataGridView.Rows[rowNo].Cells[colValue] = dgvChkBoxEvents;
                                                                    // The ControlTag pairs the element's Name with its
                                                                    // ElementMap, and every value cell built here
                                                                    // carries one: checkbox, combo, custom or text.
                                                                    dgvChkBoxEvents.Tag = new Renritia.Common.ControlTag(sectionElement.Name, sectionElement.ElementMap);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                DataGridViewComboBoxCell dataGridViewComboBoxCell = new DataGridViewComboBoxCell();
                                                                int newValue = 0;

                                                                // Options are listed in enumeration order, and the
                                                                // selection matches each key's text against Value.
                                                                // For example, Value "3" selects the option with Key
                                                                // 3. If several keys match, the last one wins.
                                                                foreach (ISectionElementEnumeration enumeration in sectionElementEnumeration)
                                                                {
                                                                    if (enumeration.Key.ToString() == sectionElement.Value)
                                                                    {
                                                                        // Items.Count taken before Add is the index the
                                                                        // option is about to get, so newValue ends as the
                                                                        // combo position of the matching key.
                                                                        newValue = dataGridViewComboBoxCell.Items.Count;
                                                                    }
                                                                    // The combo holds only the option texts; the keys
                                                                    // are not stored in the cell.
                                                                    dataGridViewComboBoxCell.Items.Add(enumeration.Value);
                                                                }
                                                                if (!string.IsNullOrEmpty(sectionElement.Value))
                                                                {                                                                        
                                                                    // A Value that Convert.ToInt32 cannot read is logged
                                                                    // here and does not stop the selection below.
                                                                    try
                                                                    {
                                                                        if (Convert.ToInt32(sectionElement.Value) > dataGridViewComboBoxCell.Items.Count - 1 && currentModelType != Renritia.DataLink.enum_MessageType.MX && section.Name != "Sensors")
                                                                        {
                                                                            int DefaultValue = dataGridViewComboBoxCell.Items.Count;
                                                                        }
                                                                    }
                                                                    catch(Exception ex)
                                                                    {
                                                                        ZenithExceptionHandler.LogExceptions(ex);
                                                                    }

                                                                    // When no key matched, newValue is still 0 and the
                                                                    // first option is shown. Items cannot be empty here
                                                                    // because of the length check above. An empty Value
                                                                    // leaves the combo unselected.
                                                                    dataGridViewComboBoxCell.Value = dataGridViewComboBoxCell.Items[newValue].ToString();
                                                                }


                                                                dataGridViewComboBoxCell.Tag = new Renritia.Common.ControlTag(sectionElement.Name, sectionElement.ElementMap);

                                                                // The combo replaces the column's default cell even
                                                                // when Value was empty and nothing is selected.
                                                                dataGridView.Rows[rowNo].Cells[colValue] = dataGridViewComboBoxCell;
                                                            }
                                                        }
                                                        else if (sectionElement.Type == Renritia.Common.Enumerations.DataTypes.A_On_Off_Off.ToString())
                                                        {
                                                            // In this branch and the two that follow, nothing is
                                                            // placed when Value is null. myString comes from the
                                                            // value already in the new row's value cell.
                                                            // disableLock is set when that text is "Off", or the
                                                            // translated "Set to Setpoint" for I_TEH_value.
                                                            if (sectionElement.Value != null)
                                                            {
                                                                string myString = string.Empty;

                                                                if (dataGridView.Rows[rowNo].Cells[colValue].Value != null)
                                                                {
                                                                    myString = dataGridView.Rows[rowNo].Cells[colValue].Value.ToString();
                                                                }

                                                                bool disableLock = false;

                                                                if (myString.Equals("Off"))
                                                                {
                                                                    disableLock = true;
                                                                }

                                                                // The custom cell is built with Point(1, rowNo) and
                                                                // disableLock, and each cell gets its own
                                                                // subscription to ctbCell_onCheckBoxClick.
                                                                CustomDataGridViewTextBoxCell ctbCell = new CustomDataGridViewTextBoxCell(new Point(1, rowNo), disableLock);

                                                                ctbCell.onCheckBoxClick += new CustomDataGridViewTextBoxCell.CheckBoxClickHandler(ctbCell_onCheckBoxClick);
                                                                ctbCell.Tag = new Renritia.Common.ControlTag(sectionElement.Name, sectionElement.ElementMap);
                                                                // In this branch only non-empty text is copied into
                                                                // the custom cell.
                                                                if (!string.IsNullOrEmpty(myString))
                                                                {
                                                                    ctbCell.Value = myString;
                                                                }

                                                                // The custom cell replaces the value cell only when
                                                                // Value was non-null; otherwise the column's default
                                                                // cell stays.
                                                                dataGridView.Rows[rowNo].Cells[colValue] = ctbCell;
                                                            }
                                                        }
                                                        else if (sectionElement.Type == Renritia.Common.Enumerations.DataTypes.A_checked_unchecked.ToString() ||
                                                                 sectionElement.Type == Renritia.Common.Enumerations.DataTypes.I_checked_unchecked.ToString())
                                                        {
                                                            if (sectionElement.Value != null)
                                                            {
                                                                string myString = string.Empty;

                                                                if (dataGridView.Rows[rowNo].Cells[colValue].Value != null)
                                                                {
                                                                    myString = dataGridView.Rows[rowNo].Cells[colValue].Value.ToString();
                                                                }

                                                                bool disableLock = false;

                                                                if (myString.Equals("Off"))
                                                                {
                                                                    disableLock = true;
                                                                }

                                                                CustomDataGridViewTextBoxCell ctbCell = new CustomDataGridViewTextBoxCell(new Point(1, rowNo), disableLock);

                                                                ctbCell.onCheckBoxClick += new CustomDataGridViewTextBoxCell.CheckBoxClickHandler(ctbCell_onCheckBoxClick);
                                                                ctbCell.Tag = new Renritia.Common.ControlTag(sectionElement.Name, sectionElement.ElementMap);
                                                                if (myString != null)
                                                                {
                                                                    ctbCell.Value = myString;
                                                                }

                                                                dataGridView.Rows[rowNo].Cells[colValue] = ctbCell;
                                                            }
                                                        }
                                                        else if (sectionElement.Type == Renritia.Common.Enumerations.DataTypes.I_TEH_value.ToString())
                                                        {
                                                            if (sectionElement.Value != null)
                                                            {
                                                                string myString = string.Empty;

                                                                if (dataGridView.Rows[rowNo].Cells[colValue].Value != null)
                                                                {
                                                                    myString = dataGridView.Rows[rowNo].Cells[colValue].Value.ToString();
                                                                }

                                                                bool disableLock = false;

                                                                // The comparison uses the translated "Set to
                                                                // Setpoint" text, so it follows the current
                                                                // language.
                                                                if (myString.Equals(LanguageElementResource.GetOtherLanguageText("Set to Setpoint")))
                                                                {
                                                                    disableLock = true;
                                                                }

                                                                CustomDataGridViewTextBoxCell ctbCell = new CustomDataGridViewTextBoxCell(new Point(1, rowNo), disableLock);

                                                                ctbCell.onCheckBoxClick += new CustomDataGridViewTextBoxCell.CheckBoxClickHandler(ctbCell_onCheckBoxClick);
                                                                ctbCell.Tag = new Renritia.Common.ControlTag(sectionElement.Name, sectionElement.ElementMap);
                                                                if (myString != null)
                                                                {
                                                                    ctbCell.Value = myString;
                                                                }

                                                                dataGridView.Rows[rowNo].Cells[colValue] = ctbCell;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            DataGridViewTextBoxCell dataGridViewTextBoxCellColValue = new DataGridViewTextBoxCell();
                                                            // Custom message length is capped from BitLength, at
                                                            // 16 bits per character for MX and 8 otherwise.
                                                            // Integer division truncates, so BitLength 100
                                                            // allows 6 characters on MX and 12 elsewhere.
                                                            if (section.Name == "CustomMessages")
                                                            {
                                                                if (currentModelType == Renritia.DataLink.enum_MessageType.MX)
                                                                {
                                                                    dataGridViewTextBoxCellColValue.MaxInputLength = (sectionElement.BitLength / 16);
                                                                }
                                                                else
                                                                {
                                                                    dataGridViewTextBoxCellColValue.MaxInputLength = (sectionElement.BitLength / 8);
                                                                }
                                                            }

                                                            // With a null Value the text cell starts empty, and
                                                            // only a value already in the row's value cell can
                                                            // fill it.
                                                            if (sectionElement.Value != null)
                                                            {
                                                                string sectionValue = sectionElement.Value;
                                                                dataGridViewTextBoxCellColValue.Value = sectionValue;
                                                                // The unit is added once. "Off", the not-applicable
                                                                // text and any value already containing the unit are
                                                                // left as they are. For example, "-18.0" with unit
                                                                // "°C" becomes "-18.0 °C".
                                                                if (sectionElement.Unit != null && sectionElement.Value !="Off" && sectionElement.Value != Renritia.Common.Resources.ControlResource.NotApplicable && (!dataGridViewTextBoxCellColValue.Value.ToString().Contains(sectionElement.Unit)))
                                                                    {
                                                                        dataGridViewTextBoxCellColValue.Value = dataGridViewTextBoxCellColValue.Value?.ToString() + " " + sectionElement.Unit;
                                                                    }
                                                            }

                                                            dataGridViewTextBoxCellColValue.Tag = new Renritia.Common.ControlTag(sectionElement.Name, sectionElement.ElementMap);

                                                            // A value already present in the row's cell takes
                                                            // precedence over the element's value. The unit test
                                                            // that follows then applies to that value as well.
                                                            if (dataGridView.Rows[rowNo].Cells[colValue].Value != null)
                                                            {
                                                                dataGridViewTextBoxCellColValue.Value = dataGridView.Rows[rowNo].Cells[colValue].Value;
                                                            }
                                                            if (sectionElement.Unit != null && dataGridViewTextBoxCellColValue.Value != null && sectionElement.Value != "Off" && sectionElement.Value != Renritia.Common.Resources.ControlResource.NotApplicable && (!dataGridViewTextBoxCellColValue.Value.ToString().Contains(sectionElement.Unit)))
                                                            {
                                                                dataGridViewTextBoxCellColValue.Value = dataGridViewTextBoxCellColValue.Value?.ToString() + " " + sectionElement.Unit;
                                                            }
                                                            // The text cell replaces the column's default value
                                                            // cell.
                                                            dataGridView.Rows[rowNo].Cells[colValue] = dataGridViewTextBoxCellColValue;

                                                            if (dataGridView == dgvCustomMessages)
                                                            {
                                                                // For the "INTELLI-SLEEP" and "RANGE PROTECT"
                                                                // settings, the custom message values cannot be
                                                                // edited.
                                                                if (intellisetLoaded == "INTELLI-SLEEP" || intellisetLoaded == "RANGE PROTECT")
                                                                {
                                                                    if (colValue == dgvCustomMessages.Name + columnValue)
                                                                    {

                                                                        dataGridView.Rows[rowNo].Cells[colValue].ReadOnly = true;
                                                                    }
                                                                }
                                                            }

                                                        }

                                                        // GetLockoutDependency names another element that
                                                        // holds this parameter's lockout state. The checkbox
                                                        // mirrors it: "0" unchecked, anything else checked.
                                                        // It is placed only when that element has a value.
                                                        string LockoutParameter = masterxmlreader.GetLockoutDependency(sectionElement.Name);

                                                        if (!string.IsNullOrEmpty(LockoutParameter))
                                                        {
                                                            DataGridViewCheckBoxCell dgvChkBoxLockOut = new DataGridViewCheckBoxCell();
                                                            dgvChkBoxLockOut.Style = dataGridViewCellStyle;

                                                            // The dependency's state is read from
                                                            // uiContext.ElementMapper under the dependency name.
                                                            ISectionElement controlValue = uiContext.ElementMapper[LockoutParameter];

                                                            // With a null dependency value no checkbox is
                                                            // placed, and the column keeps its default cell.
                                                            if (controlValue.Value != null)
                                                            {
                                                                if (controlValue.Value == "0")
                                                                {
                                                                    dgvChkBoxLockOut.Value = false;
                                                                }
                                                                else
                                                                {
                                                                    dgvChkBoxLockOut.Value = true;
                                                                }

                                                                dataGridView.Rows[rowNo].Cells[colFunctionLockout] = dgvChkBoxLockOut;
                                                            }

                                                            // When IsStdIntellisetLoaded returned false and
                                                            // blnIsParametersLockoutEnabled is set, the lockout
                                                            // is forced on and made read-only.
                                                            if (!isLoaded && blnIsParametersLockoutEnabled)
                                                            {
                                                                // This writes into whatever cell the lockout column
                                                                // holds: the new checkbox or the column's default
                                                                // cell.
                                                                dataGridView.Rows[rowNo].Cells[colFunctionLockout].Value = true;
                                                                dataGridView.Rows[rowNo].Cells[colFunctionLockout].ReadOnly = true;
                                                            }
                                                        }

                                                        // As a range-protect parameter, FrozenShutdownOffset
                                                        // shows its lockout checked.
                                                        if (ValueExists && sectionElement.Name== "FrozenShutdownOffset")
                                                        {
                                                            // This applies even when no lockout dependency is
                                                            // named, in which case it writes into the column's
                                                            // default cell.
                                                            dataGridView.Rows[rowNo].Cells[colFunctionLockout].Value = true;
                                                        }

                                                        // sectionElement.ReadOnly locks only the value cell.
                                                        // Other cells keep the read-only state set above.
                                                        if (sectionElement.ReadOnly)
                                                        {
                                                            dataGridView.Rows[rowNo].Cells[colValue].ReadOnly = true;
                                                        }

                                                        if (dataGridView.Rows[rowNo].Cells[colParameter] != null)
                                                        {
                                                            // Reached for every row, so the parameter cell is
                                                            // read-only whichever branch built it.
                                                            dataGridView.Rows[rowNo].Cells[colParameter].ReadOnly = true;
                                                        }

                                                        // With isREMOVEMOISTURE set, only SetPoint,
                                                        // Compartment1 and CHECKATNEXTSERVICEINTERVAL keep
                                                        // an editable value. Every other row is restyled,
                                                        // and a combo in its value column loses its
                                                        // drop-down button. That column is index 3 in
                                                        // dgvConfiguration and index 2 in the other grids
                                                        // listed.
                                                        if (this.isREMOVEMOISTURE)
                                                        {
                                                            if (sectionElement.Name == "SetPoint" || sectionElement.Name == "Compartment1" || sectionElement.Name == "CHECKATNEXTSERVICEINTERVAL")
                                                            {
                                                                // These three names get ReadOnly false on their
                                                                // value cell; every other row is greyed in the else
                                                                // branch.
                                                                dataGridView.Rows[rowNo].Cells[colValue].ReadOnly = false;
                                                            }
                                                            else
                                                            {
                                                                dataGridView.Rows[rowNo].DefaultCellStyle = this.SetBackColor(false);
                                                                dataGridView.Rows[rowNo].DefaultCellStyle = this.SetForeColor(true, EnumForeColor.LightGray);
                                                                try
                                                                {
                                                                    if (dataGridView == dgvConfiguration)
                                                                    {
                                                                        if (dataGridView.Rows[rowNo].Cells.Count > 3 && dataGridView.Rows[rowNo].Cells[3] != null &&
                                                                        dataGridView.Rows[rowNo].Cells[3].EditType == typeof(System.Windows.Forms.DataGridViewComboBoxEditingControl))
                                                                        {
                                                                            (dataGridView.Rows[rowNo].Cells[3] as DataGridViewComboBoxCell).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                                                                        }
                                                                    }
                                                                    else if (dataGridView == dgvFunctional || dataGridView == dgvMeters || dataGridView == dgvSensors || dataGridView == dgvIntervals || dataGridView == dgvEventsAndIntervals)
                                                                    {
                                                                        // Cell index 2 is tested by position, not through
                                                                        // colValue. The check is on EditType, so only combo
                                                                        // cells lose their drop-down button.
                                                                        if (dataGridView.Rows[rowNo].Cells.Count > 2 && dataGridView.Rows[rowNo].Cells[2] != null &&
                                                                            dataGridView.Rows[rowNo].Cells[2].EditType == typeof(System.Windows.Forms.DataGridViewComboBoxEditingControl))
                                                                        {
                                                                            (dataGridView.Rows[rowNo].Cells[2] as DataGridViewComboBoxCell).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                                                                        }
                                                                    }
                                                                    else if (dataGridView == dgvMeters)
                                                                    {
                                                                        if (dataGridView.Rows[rowNo].Cells.Count > 1 && dataGridView.Rows[rowNo].Cells[1] != null &&
                                                                            dataGridView.Rows[rowNo].Cells[1].EditType == typeof(System.Windows.Forms.DataGridViewComboBoxEditingControl))
                                                                        {
                                                                            (dataGridView.Rows[rowNo].Cells[1] as DataGridViewComboBoxCell).DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                                                                        }
                                                                    }
                                                                }
                                                                catch(Exception ex)
                                                                {
                                                                    ZenithExceptionHandler.LogExceptions(ex);
                                                                } 
                                                                //disable the ability to select in the drop down list.
                                                            }
                                                        }
                                                        // isNewElement is a form field. It is cleared at the
                                                        // end of this block so the mark does not carry over
                                                        // to the next element.
                                                        if ((this.isNewElement))
                                                        {
                                                            // Only visible elements are listed. A new element
                                                            // hidden by the rules above still gets the red style
                                                            // below, and isNewElement is cleared either way.
                                                            if (sectionElement.Visible) {
                                                                // newElementsColl is keyed by display Text and lives
                                                                // across calls, so it collects new elements from
                                                                // every grid. An element whose Text is already
                                                                // listed is skipped. Being a SortedDictionary, it
                                                                // keeps the entries in alphabetical order of Text.
                                                                if(!newElementsColl.ContainsKey(sectionElement.Text)) 
                                                                { 
                                                                        // A null Enumeration selects the plain-value branch;
                                                                        // elements with options are listed through
                                                                        // GetEnumValue.
                                                                        if (sectionElement.Enumeration == null)
                                                                        {
                                                                            // Only a Unit of exactly "°F" or "°C" goes through
                                                                            // conversion. Other units are listed with their raw
                                                                            // default.
                                                                            if (sectionElement.Unit == "°F" || sectionElement.Unit =="°C")
                                                                            {
                                                                                string defVal = sectionElement.DefaultValue;

                                                                                // Temperature defaults are converted only when the
                                                                                // display unit is Celsius. The four FreshProtect
                                                                                // names pass true to ConvertTemperature, and every
                                                                                // other temperature passes false.
                                                                                if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.CELSIUS)
                                                                                {
                                                                                    float tempVal = 0;

                                                                                    if (sectionElement.Name == "FreshProtectCont" || sectionElement.Name == "FreshProtectStartStop"
                                                                                        || sectionElement.Name == "C2FreshProtectStartStop" || sectionElement.Name == "C2FreshProtectCont")
                                                                                    {
                                                                                        // defVal is passed by ref. Whatever the call leaves
                                                                                        // in it is then overwritten by the rounded return
                                                                                        // value.
                                                                                        tempVal = ConvertTemperature(sectionElement, ref defVal, true);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        tempVal = ConvertTemperature(sectionElement, ref defVal, false);
                                                                                    }
                                                                                    // The converted default is rounded to one decimal;
                                                                                    // for example, -12.06 becomes -12.1. float.ToString
                                                                                    // uses the current culture, so the separator can be
                                                                                    // a comma.
                                                                                    tempVal = (float)Math.Round(tempVal, 1);
                                                                                    defVal = tempVal.ToString();
                                                                                }

                                                                                // For the two FreshProtectStartStop names, a default
                                                                                // matching the listed text is shown as "Off" and the
                                                                                // element's Unit is emptied.
                                                                                if (sectionElement.Name == "FreshProtectStartStop" || sectionElement.Name == "C2FreshProtectStartStop")
                                                                                {
                                                                                    // Both the default text and the unit must match
                                                                                    // exactly for the "Off" substitution.
                                                                                    if (defVal == "-12.10" && sectionElement.Unit == "°C")
                                                                                    {
                                                                                        // The element keeps an empty Unit. Every text
                                                                                        // contains the empty string, so any later unit step
                                                                                        // on this element appends nothing.
                                                                                        defVal =  "Off" ;
                                                                                        sectionElement.Unit = string.Empty;
                                                                                    }
                                                                                }
                                                                                if (sectionElement.Name == "FreshProtectStartStop" || sectionElement.Name == "C2FreshProtectStartStop")
                                                                                {
                                                                                    if (defVal == "-21.8" && sectionElement.Unit == "°F")
                                                                                    {
                                                                                        defVal = "Off" ;
                                                                                        sectionElement.Unit = string.Empty;
                                                                                    }
                                                                                }
                                                                            // Entries read "default unit", for example "30 °F".
                                                                            // After an "Off" match the unit is empty, so the
                                                                            // entry is "Off" followed by a space.
                                                                            newElementsColl.Add(sectionElement.Text, string.Format("{0} {1}", defVal, sectionElement.Unit));
                                                                            }
                                                                            else
                                                                            {
                                                                            // Defaults without a temperature unit are listed as
                                                                            // given. With a null Unit the format leaves a
                                                                            // trailing space.
                                                                            newElementsColl.Add(sectionElement.Text, string.Format("{0} {1}", sectionElement.DefaultValue, sectionElement.Unit));
                                                                            }
                                                                        }
                                                                        else 
                                                                        {
                                                                            // Elements with an option list show the text
                                                                            // GetEnumValue returns for DefaultValue, not the raw
                                                                            // key.
                                                                            newElementsColl.Add(sectionElement.Text, string.Format("{0} {1}", ((Renritia.Common.SectionElement)sectionElement).GetEnumValue(sectionElement.DefaultValue), sectionElement.Unit));
                                                                        }

                                                                    }
                                                            }

                                                            // New rows are drawn red except when isNgenModel is
                                                            // set. The newElementsColl entry is made either way.
                                                            if(!Renritia.Common.Utilities.isNgenModel) //5536
                                                            {
                                                                dataGridView.Rows[rowNo].DefaultCellStyle = this.SetForeColor(true, EnumForeColor.Red);
                                                            }             

                                                           isNewElement = false;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        //Add the heading into Tabstring group for configuration.
                        if (setupMode == EnumSetupModes.SingleSetMode || setupMode == EnumSetupModes.AsBuilt || setupMode == EnumSetupModes.ReadFromSettingsFile || cbModelFamily.SelectedIndex == (int)FamilyConfigType.SUPRA_NGEN)
                        {
                            // Tab selection is synced in SingleSetMode, AsBuilt and
                            // ReadFromSettingsFile, or when the family is SUPRA_NGEN.
                            string strTabName = string.Empty;
                            bool IsTabDisable = false;
                            // If the tab selected before this load is no longer among the
                            // headings, the first heading is selected instead. For example, with
                            // headings A and B while tsbC was selected, strTabName takes "A",
                            // nothing matches, and tsbA is chosen. A match clears IsTabDisable and
                            // keeps the old tab. With no headings, or with tsbDisplayAllParameters
                            // selected, nothing changes.
                            if (dataGridView.Name == "dgvConfiguration" && tsbDisplayAllParameters != tstripOldConfigTabSelected)
                            {
                                foreach (KeyValuePair<string, int> element in ConfigurationGroupingsDictionary)
                                {
                                    if (!IsTabDisable)
                                    {
                                        strTabName = element.Key;
                                        IsTabDisable = true;
                                    }
                                    if ("tsb" + element.Key == tstripOldConfigTabSelected.Name)
                                    {
                                        IsTabDisable = false;
                                        break;
                                    }

                                }
                                if (IsTabDisable)
                                {
                                    // The Items indexer looks the button up by name and yields
                                    // null when no item has that name. The as cast also yields
                                    // null for an item that is not a TabStripButton.
                                    tstripOldConfigTabSelected = tsConfiguration.Items["tsb" + strTabName] as Renritia.ControlLibrary.TabStripButton;
                                }
                            }

                            if (dataGridView.Name == "dgvFunctional")
                            {
                                string strTabNameFunc = string.Empty;
                                bool IsTabDisableFunc = false;

                                // The same fallback applies to the functional tabs. Here
                                // SelectedTab is assigned every time the display-all button is not
                                // selected, and for a CT411 the functional click handler is also
                                // run as if the tab had been clicked.
                                if (tsbDisplayAllParametersFunctional != tstripOldFuncTabSelected)
                                {
                                    foreach (KeyValuePair<string, int> element in FunctionalGroupingsDictionary)
                                    {
                                        if (!IsTabDisableFunc)
                                        {
                                            strTabNameFunc = element.Key;
                                            IsTabDisableFunc = true;
                                        }
                                        // tstripOldFuncTabSelected.Name is read for each heading,
                                        // so the field has to hold a button at this point.
                                        if ("tsb" + element.Key == tstripOldFuncTabSelected.Name)
                                        {
                                            IsTabDisableFunc = false;
                                            break;
                                        }

                                    }
                                    if (IsTabDisableFunc)
                                    {
                                        tstripOldFuncTabSelected = tsFunctional.Items["tsb" + strTabNameFunc] as Renritia.ControlLibrary.TabStripButton;
                                    }
                                    // SelectedTab is assigned whether or not the fallback ran, so
                                    // a tab that was kept is selected again too.
                                    tsFunctional.SelectedTab = tstripOldFuncTabSelected;
                                    if(DataLink.MessageAdapter.m_enum_MessageType == DataLink.enum_MessageType.PM_ND_Data_Recorder_CT411)
                                    {
                                        // The click handler is called directly, with a null sender
                                        // and null event args.
                                        tsbFunctional_Click(null, null);
                                    }
                                }
                            }
                        }
                    }
                }
                // The whole parameter column is made read-only, even when section is null and no
                // rows were added.
                if (dataGridView.Columns[colParameter] != null)
                {
                    dataGridView.Columns[colParameter].ReadOnly = true;
                }
                DataGridView gridView = dataGridView;

                // Refresh repaints the grid once, after every row and cell is in place.
                gridView.Refresh();
                AuditHandler.Trace("Exit: LoadDataGrid");
            }
            catch (Exception exception)
            {
                // A failure stops the fill part-way through. Rows already added stay in the grid,
                // and the exception is logged and also written to the CAN log.
                ZenithExceptionHandler.LogExceptions(exception);
                // Exception.ToString includes the type, the message and the stack trace, so the
                // CAN log gets the full text.
                CANLogger.WriteLog(exception.ToString());
            }
        }
    }
}
