/*
 * Decides which rows, columns and tab pages of the setup form's grids are shown, and prepares the
 * element data the grids validate against. Each row's Tag holds a bool visibility flag that
 * SetRowVisibility writes and that the grouping methods and the display-all handler read back, so
 * that flag must be set before any grouping pass runs or the bool casts fail.
 * AddSectionToElementMapper fills uiContext.ElementMapper by element name, and PerformValidation
 * looks rows up there to run each element's value-change function. GridViewColumns and
 * CheckVisibilityOfDataGrids adjust columns and tabs by setup mode and by whether the standard
 * intelliset is loaded. ReLoadDisplayAllDataRecorder copies values from the events, sensors and
 * intervals grids into the combined grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Management;
using System.Security;
using System.ServiceProcess;
using System.Windows.Forms;

using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms;

using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.ControlLibrary;
using static Renritia.Common.PropertyHandlers;
using Renritia.Common.Resources;
using Renritia.DataAccess;
using Renritia.DataLink;

using NodeElement = System.Xml.XmlNode;
using Renritia.Driver;
namespace Renritia.UI
{
    public partial class SupraPreInspection : BaseForm
    {
        /// <summary>
        /// Shows only the functional rows of the group whose tab button was clicked, and sets the
        /// hour-meter label. The sender must be a TabStripButton, and its name minus the first
        /// three characters is the group key; for example, a button named "abcCooling" selects
        /// group "Cooling". Any exception inside is caught and dropped, so a bad cast or null cell
        /// value just stops the pass.
        /// </summary>
        private void MakeVisibleFunctionalGroupItems(object sender)
        {
            try
            {
                // An empty grid returns at once, but the finally block still clears
                // CheckIsNewIntelliset.
                if (dgvFunctional.RowCount <= 0)
                    return;
                // Every row is hidden first, so only the rows re-shown below stay visible; an
                // unknown group leaves the grid empty.
                for (int i = 0; i < dgvFunctional.RowCount; i++)
                {
                    dgvFunctional.Rows[i].Visible = false;
                }
                // Remove(0, 3) throws on a name shorter than three characters, which lands in the
                // catch below.
                string selectedGroup = ((TabStripButton)sender).Name.Remove(0, 3);
                //Added code for RHM Tab
                if (selectedGroup == "ResetMaintenanceHourMeters")
                {
                    // The label is shown only while the "ResetMaintenanceHourMeters" group is
                    // selected and is hidden for every other group.
                    lblResetHourMeterTabText.Enabled = true;
                    lblResetHourMeterTabText.Visible = true;
                }
                else
                {
                    lblResetHourMeterTabText.Enabled = false;
                    lblResetHourMeterTabText.Visible = false;
                }

                // Rows are re-shown only when the group key is in FunctionalGroupingsDictionary;
                // otherwise all rows stay hidden.
                if (FunctionalGroupingsDictionary.ContainsKey(selectedGroup))
                {
                    // With the element list available, group membership comes from heading order
                    // in InitelementFunc; without it, the else branch falls back to row-index
                    // ranges from the dictionary.
                    if (InitelementFunc != null)
                    {                        
                        if (tmpFunc != null)
                        {
                            // Starts at 2, the value the label switch maps to
                            // MessageResource.ValidationForReset, so an inactive controller and a
                            // first pass both begin from that message.
                            int visibleRowCount = 2;
                            bool GroupFlag = false;
                            // Elements arrive in display order: GroupFlag turns on at the heading
                            // named after the group and off at the next heading, so only the
                            // elements between them are handled.
                            foreach (ISectionElement element in InitelementFunc)
                            {
                                if (element.Type == "Heading")
                                {
                                    if (element.Name == selectedGroup)
                                    {
                                        GroupFlag = true;
                                    }
                                    else
                                    {
                                        GroupFlag = false;
                                    }
                                }
                                // The single & evaluates both bool operands, but the result is the
                                // same as &&.
                                if (element.Type != "Heading" & GroupFlag)
                                {
                                    if (uiContext.ControlMapper.ContainsKey(element.Name))
                                    {
                                        DataGridViewRow dgRow = (DataGridViewRow)uiContext.ControlMapper[element.Name];
                                        // An index of -1 means the mapped row is not in a grid, so
                                        // it is skipped.
                                        if (dgRow.Index != -1)
                                        {
                                            // Check the visibility flag for this row
                                            bool visible = (bool)dgvFunctional.Rows[dgRow.Index].Tag;
                                            // Visibility is restored from the Tag flag, so rows
                                            // SetRowVisibility hid stay hidden even inside the
                                            // selected group.
                                            dgvFunctional.Rows[dgRow.Index].Visible = visible;

                                            // The fourth cell (index 3) of the CNF6 row chooses
                                            // which air-speed row shows: "ON" hides AirSpeed and
                                            // "OFF" hides AirSpeed2, and any other value leaves
                                            // both as the Tag set them.
                                            if (uiContext.ControlMapper.ContainsKey("CNF6"))
                                            {
                                                object _cnf6 = ((DataGridViewRow)uiContext.ControlMapper["CNF6"]).Cells[3].EditedFormattedValue;
                                                if (_cnf6.ToString() == "ON" && element.Name == "AirSpeed")
                                                {
                                                    dgvFunctional.Rows[dgRow.Index].Visible = false;
                                                }
                                                else if (_cnf6.ToString() == "OFF" && element.Name == "AirSpeed2")
                                                {
                                                    dgvFunctional.Rows[dgRow.Index].Visible = false;
                                                }

                                                // The CNF26 check is nested inside the CNF6 check,
                                                // so it only runs when both rows are mapped.
                                                if (uiContext.ControlMapper.ContainsKey("CNF26"))
                                                {
                                                    object _cnf26 = ((DataGridViewRow)uiContext.ControlMapper["CNF26"]).Cells[3].EditedFormattedValue;
                                                    // This matches on element.Text, not Name. When CNF6
                                                    // and CNF26 are both "ON" the Air Flow row is locked
                                                    // and greyed, and every other combination unlocks it
                                                    // and clears the grey, so toggling either switch
                                                    // undoes the lock.
                                                    if (_cnf6.ToString() == "ON" && _cnf26.ToString() == "ON" && element.Text == "Air Flow")
                                                    {
                                                        dgvFunctional.Rows[dgRow.Index].ReadOnly = true;
                                                        dgvFunctional.Rows[dgRow.Index].DefaultCellStyle = SetForeColor(true, EnumForeColor.LightGray);
                                                    }
                                                    else
                                                    {
                                                        dgvFunctional.Rows[dgRow.Index].ReadOnly = false;
                                                        dgvFunctional.Rows[dgRow.Index].DefaultCellStyle = SetForeColor(false, EnumForeColor.LightGray);
                                                    }
                                                }
                                            }

                                            //Added code for RHM tab
                                            if (selectedGroup == "ResetMaintenanceHourMeters")
                                            {
                                                // The label message comes from visibleRowCount. With
                                                // an active controller, a value below 3 is reset to
                                                // 0 for each row and then set to 3 for a visible
                                                // "Reset" row or to 1 for a visible "On"/"Resume"
                                                // row. Once 3 is reached it sticks for the rest of
                                                // the group; otherwise the last row decides.
                                                // Example: rows On then Off give 1 and then 0, so
                                                // the "No Active" text is shown.
                                                if (isControllerActive)
                                                {
                                                    if (visibleRowCount < 3)
                                                    {
                                                        visibleRowCount = 0;


                                                        if (visible)
                                                        {
                                                            if (dgvFunctional.Rows[dgRow.Index].Cells[1].Value.ToString() == "Reset")
                                                            {
                                                                visibleRowCount = 3;
                                                            }
                                                            else if (dgvFunctional.Rows[dgRow.Index].Cells[1].Value.ToString() != "Reset" && (dgvFunctional.Rows[dgRow.Index].Cells[1].Value.ToString() == "On" || dgvFunctional.Rows[dgRow.Index].Cells[1].Value.ToString() == "Resume"))
                                                            {
                                                                visibleRowCount = 1;
                                                            }
                                                        }
                                                    }


                                                }
                                                else
                                                {
                                                    // With no active controller the count is forced back
                                                    // to 2, so the validation message from
                                                    // MessageResource is shown.
                                                    visibleRowCount = 2;
                                                }
                                                // The label is rewritten for every row handled, so
                                                // the text left at the end comes from the last row
                                                // of the group; the value 3 blanks it to a single
                                                // space.
                                                switch (visibleRowCount)
                                                {
                                                    case 0: lblResetHourMeterTabText.Text = "There Are No Active Maintenance Hour Meters Running"; break;
                                                    case 1: lblResetHourMeterTabText.Text = "There Are No Meters Requiring Reset At This Time"; break;
                                                    case 2: lblResetHourMeterTabText.Text = MessageResource.ValidationForReset; break;
                                                    default: lblResetHourMeterTabText.Text = " "; break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }                      

                    }
                    else
                    {
                        // The dictionary maps each group name to its first row index, and the loop
                        // looks for where the selected group ends. It assumes keys come out in
                        // ascending start order. Example: A=0, B=5, C=9 with B selected: A (0<5)
                        // leaves the end at RowCount, B (equal) sets flag, and C (9) breaks, so
                        // rows 5 to 8 are shown.
                        int startRowIndex = FunctionalGroupingsDictionary[selectedGroup];
                        int endRowIndex = dgvFunctional.RowCount;
                        bool flag = false;
                        foreach (string str in FunctionalGroupingsDictionary.Keys)
                        {
                            endRowIndex = FunctionalGroupingsDictionary[str];
                            // A group that starts earlier is passed over, and the end stays at
                            // RowCount in case no later group follows.
                            if (endRowIndex < startRowIndex)
                                endRowIndex = dgvFunctional.RowCount;
                            else if (endRowIndex == startRowIndex && !flag)
                            {
                                // A group that shares the selected start index is passed over
                                // until the selected key itself is seen; after that, the next
                                // group with an equal or larger start ends the range.
                                if (selectedGroup == str)
                                    flag = true;
                                endRowIndex = dgvFunctional.RowCount;
                            }
                            else
                                break;
                        }
                        // If the selected group is the last one, the range runs to the final row
                        // of the grid.
                        for (int i = startRowIndex; i < endRowIndex; i++)
                        {
                            bool visible = (bool)dgvFunctional.Rows[i].Tag;
                            dgvFunctional.Rows[i].Visible = visible;
                        }
                    }
                    // This check runs after either path, whenever the group key is known.
                    CheckForRAT2AndTempControlValidation();
                }
            }
            catch (System.Exception ex)
            { }
            finally
            {
                // The flag is cleared on every exit, including the early return and a caught
                // exception.
                CheckIsNewIntelliset = false;
            }
        }

        /// <summary>
        /// For each row of the combined events-and-intervals grid, finds the same element text in
        /// the events grid, then sensors, then intervals, and copies the use-for-all and value
        /// cells from the first match. A row with no match keeps its current values, and an
        /// exception is logged and ends the pass for the rows that remain.
        /// </summary>
        public void ReLoadDisplayAllDataRecorder()
        {
            try
            {
            foreach (DataGridViewRow DgvRowEvents in dgvEventsAndIntervals.Rows)
            {
                // This mirrors the events grid's first column visibility. It runs once per row but
                // always assigns the same value, and it does not run at all when the combined grid
                // is empty.
                dgvEventsAndIntervals.Columns[0].Visible = dgvEvents.Columns[0].Visible; //Display checkbox1 if enabled
                bool found = false;
                foreach (DataGridViewRow DgvRowEvents1 in dgvEvents.Rows)
                {
                    // Rows are matched on the text of their element cells; a null element value
                    // throws on ToString and is logged by the catch below.
                    if (DgvRowEvents.Cells["dgvEventsAndIntervalsElement"].Value.ToString() == DgvRowEvents1.Cells["dgvEventsElement"].Value.ToString()) //Check the same element in another grid
                    {
                        DgvRowEvents.Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value = DgvRowEvents1.Cells["dgvEventsUseForAllIntellisets"].Value;
                        DgvRowEvents.Cells["dgvEventsAndIntervalsValue"].Value = DgvRowEvents1.Cells["dgvEventsValue"].Value;
                        found = true;
                        break;
                    }
                }
                //Check for all parents
                if (!found)
                {
                    // The sensors grid is searched only when the events grid had no match, so
                    // events take precedence when an element appears in both.
                    foreach (DataGridViewRow DgvRowEvents1 in dgvSensors.Rows)
                    {
                        if (DgvRowEvents.Cells["dgvEventsAndIntervalsElement"].Value.ToString() == DgvRowEvents1.Cells["dgvSensorsElement"].Value.ToString()) //Check the same element in another grid
                        {
                            DgvRowEvents.Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value = DgvRowEvents1.Cells["dgvSensorsUseForAllIntellisets"].Value;
                            DgvRowEvents.Cells["dgvEventsAndIntervalsValue"].Value = DgvRowEvents1.Cells["dgvSensorsValue"].Value;
                            found = true;
                            break;
                        }
                    }
                }
                if (!found)
                {
                    // Intervals are the last place searched, so found is not set here because
                    // nothing after this uses it.
                    foreach (DataGridViewRow DgvRowEvents1 in dgvIntervals.Rows)
                    {
                        if (DgvRowEvents.Cells["dgvEventsAndIntervalsElement"].Value.ToString() == DgvRowEvents1.Cells["dgvIntervalsElement"].Value.ToString()) //Check the same element in another grid
                        {
                            DgvRowEvents.Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value = DgvRowEvents1.Cells["dgvIntervalsUseForAllIntellisets"].Value;
                            DgvRowEvents.Cells["dgvEventsAndIntervalsValue"].Value = DgvRowEvents1.Cells["dgvIntervalsValue"].Value;
                            break;
                        }
                    }
                }
            }
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
        }

        /// <summary>
        /// Registers every element of the section in uiContext.ElementMapper under its name, after
        /// normalising some values. A null section or an empty element array only writes the trace
        /// lines.
        /// </summary>
        private void AddSectionToElementMapper(ISection section)
        {
            AuditHandler.Trace("Enter: AddSectionToElementMapper");
            if (section != null)
            {
                ISectionElement[] elements = section.GetSectionElements();
                if (elements != null && elements.Length != 0)
                {
                    foreach (ISectionElement element in elements)
                    {
                        // This is a break, not a continue: the first element whose name is already
                        // mapped stops the loop, so the rest of that section is not added either.
                        // It also keeps Add below from throwing on a duplicate key.
                        if (uiContext.ElementMapper.ContainsKey(element.Name))
                            break;

                        // Custom messages that are empty, equal to DefMessage or one of the listed
                        // all-space strings get the element's default value. The GuardianV2
                        // message type accepts more blank variants than the other types.
                        if (section.Name == "CustomMessages")
                            {
                            if (MessageAdapter.m_enum_MessageType == enum_MessageType.GuardianV2)
                            {
                                if (string.IsNullOrEmpty(element.Value) || element.Value == DefMessage || element.Value == "                             " || element.Value == "                    " || element.Value == "                         ")
                                {
                                    element.Value = element.DefaultValue;
                                }
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(element.Value) || element.Value == DefMessage || element.Value == "                             ")
                                {
                                    element.Value = element.DefaultValue;
                                }
                            }
                        }
                        if (section.Name == "Functional")
                        {
                            if (element.Name == "PerishRestartTemp" || 
                                element.Name == "FrozenRestartTemp" || 
                                element.Name == "PerishOverrideTemp" ||
                                element.Name == "FrozenOverrideTemp" ||
                                element.Name == "CompressorRestartOffset")
                            {
                                // For these five temperature elements, when the unit is "°F" and
                                // both Value and ActualValue are non-empty, Value takes
                                // ActualValue; any other unit keeps Value as it is.
                                if (!string.IsNullOrEmpty(element.Value) && !string.IsNullOrEmpty(element.ActualValue) && element.Unit.Equals("°F"))
                                {
                                    element.Value = element.ActualValue;
                                }
                            }
                        }
                        // The element is added after normalisation, so lookups through the mapper
                        // see the adjusted Value.
                        uiContext.ElementMapper.Add(element.Name, element);
                    }
                }
            }
            AuditHandler.Trace("Exit: AddSectionToElementMapper");
        }

        /// <summary>
        /// Removes tab pages by setup mode: DIAGNOSTIC drops the functional, printer, custom
        /// messages and data recorder pages, and NO_FUNCTIONAL_CHANGE drops only the printer page.
        /// Other modes keep every page.
        /// </summary>
        private void CheckVisibilityOfDataGrids()
        {
            if (SetupModes == EnumSetupModes.DIAGNOSTIC)
            {
                tcSetupDetails.TabPages.Remove(tpFunctional);
                tcSetupDetails.TabPages.Remove(tpPrinter);
                tcSetupDetails.TabPages.Remove(tpCustomMessages);
                tcSetupDetails.TabPages.Remove(tpDataRecorder);
            }

            if (SetupModes == EnumSetupModes.NO_FUNCTIONAL_CHANGE)
            {
                tcSetupDetails.TabPages.Remove(tpPrinter);
            }
        }

        /// <summary>
        /// Sets which grid columns are visible from the setup mode and from whether the standard
        /// intelliset is loaded (flag). Later blocks override earlier ones, so the use-for-all
        /// column ends up visible only when flag is true and the mode is not DIAGNOSTIC, Default or
        /// NO_FUNCTIONAL_CHANGE. In NO_FUNCTIONAL_CHANGE the printer grid keeps the flag value.
        /// </summary>
        private void GridViewColumns()
        {
            AuditHandler.Trace("Enter: GridViewColumns");
            bool flag = IsStdIntellisetLoaded();
            if (!flag)
            {
                // When another intelliset is loaded, the include-on-card column of the
                // configuration grid is hidden.
                dgvConfiguration.Columns[dgvConfiguration.Name + columnIncludeOnCard].Visible = false;
            }
            else
            {
                //Only for configuration the items should not be visible or hidden based loaded intelliset
                if (dgvConfiguration.ColumnCount > 0)
                {
                    // With the standard intelliset loaded, include-on-card shows in every mode
                    // except Default, which is checked here through setupMode rather than
                    // SetupModes.
                    dgvConfiguration.Columns[dgvConfiguration.Name + columnIncludeOnCard].Visible = setupMode != EnumSetupModes.Default;
                    dgvConfiguration.Columns[dgvConfiguration.Name + columnUseForAllIntellisets].Visible = true;
                }

                // The functional grid's locked column is shown only when the standard intelliset
                // is loaded; it is not hidden again in the other case.
                if (dgvFunctional.ColumnCount > 0)
                    dgvFunctional.Columns[dgvFunctional.Name + columnLocked].Visible = true;

            }
            // This sets every grid's use-for-all column to the flag first; the mode blocks below
            // may then hide it.
            if (dgvConfiguration.Columns.Count > 0)
                dgvConfiguration.Columns[dgvConfiguration.Name + columnUseForAllIntellisets].Visible = flag;

            if (dgvFunctional.Columns.Count > 0)
                dgvFunctional.Columns[dgvFunctional.Name + columnUseForAllIntellisets].Visible = flag;


            if (dgvMeters.Columns.Count > 0)
                dgvMeters.Columns[dgvMeters.Name + columnUseForAllIntellisets].Visible = flag;

            // The meters column is hidden right after being set, so it is never visible when this
            // method ends.
            if (dgvMeters.Columns.Count > 0)
            {
                dgvMeters.Columns[dgvMeters.Name + columnUseForAllIntellisets].Visible = false;
            }

            if (dgvPrinter.Columns.Count > 0)
                dgvPrinter.Columns[dgvPrinter.Name + columnUseForAllIntellisets].Visible = flag;

            if (dgvSensors.Columns.Count > 0)
                dgvSensors.Columns[dgvSensors.Name + columnUseForAllIntellisets].Visible = flag;

            if (dgvEvents.Columns.Count > 0)
                dgvEvents.Columns[dgvEvents.Name + columnUseForAllIntellisets].Visible = flag;

            if (dgvIntervals.Columns.Count > 0)
                dgvIntervals.Columns[dgvIntervals.Name + columnUseForAllIntellisets].Visible = flag;

            if (dgvEventsAndIntervals.Columns.Count > 0)
                dgvEventsAndIntervals.Columns[dgvEventsAndIntervals.Name + columnUseForAllIntellisets].Visible = flag;

            if (dgvCustomMessages.Columns.Count > 0)
                dgvCustomMessages.Columns[dgvCustomMessages.Name + columnUseForAllIntellisets].Visible = flag;

            // DIAGNOSTIC hides the use-for-all column on every grid listed here, whatever the
            // intelliset.
            if (SetupModes == EnumSetupModes.DIAGNOSTIC)
            {
                if (dgvConfiguration.Columns.Count > 0)
                    dgvConfiguration.Columns[dgvConfiguration.Name + columnUseForAllIntellisets].Visible = false;

                if (dgvFunctional.Columns.Count > 0)
                    dgvFunctional.Columns[dgvFunctional.Name + columnUseForAllIntellisets].Visible = false;

                if (dgvCustomMessages.Columns.Count > 0)
                    dgvCustomMessages.Columns[dgvCustomMessages.Name + columnUseForAllIntellisets].Visible = false;


                if (dgvSensors.Columns.Count > 0)
                    dgvSensors.Columns[dgvSensors.Name + columnUseForAllIntellisets].Visible = false;

                if (dgvPrinter.Columns.Count > 0)
                    dgvPrinter.Columns[dgvPrinter.Name + columnUseForAllIntellisets].Visible = false;

                if (dgvIntervals.Columns.Count > 0)
                    dgvIntervals.Columns[dgvIntervals.Name + columnUseForAllIntellisets].Visible = false;

                if (dgvEvents.Columns.Count > 0)
                    dgvEvents.Columns[dgvEvents.Name + columnUseForAllIntellisets].Visible = false;

                if (dgvEventsAndIntervals.Columns.Count > 0)
                    dgvEventsAndIntervals.Columns[dgvEventsAndIntervals.Name + columnUseForAllIntellisets].Visible = false;
                // The data recorder page is set invisible in both branches, so it is hidden in
                // every mode once this method has run.
                if (tpDataRecorder != null)
                {
                    tpDataRecorder.Visible = false;
                }

            }
            else
            {
                if (tpDataRecorder != null)
                {
                    tpDataRecorder.Visible = false;
                }
            }

            // Default mode hides the use-for-all column on all the listed grids, overriding the
            // flag.
            if (SetupModes == EnumSetupModes.Default)
            {
                if (dgvConfiguration.Columns.Count > 0)
                    dgvConfiguration.Columns[dgvConfiguration.Name + columnUseForAllIntellisets].Visible = false;

                if (dgvFunctional.Columns.Count > 0)
                    dgvFunctional.Columns[dgvFunctional.Name + columnUseForAllIntellisets].Visible = false;

                if (dgvCustomMessages.Columns.Count > 0)
                    dgvCustomMessages.Columns[dgvCustomMessages.Name + columnUseForAllIntellisets].Visible = false;

                if (dgvSensors.Columns.Count > 0)
                    dgvSensors.Columns[dgvSensors.Name + columnUseForAllIntellisets].Visible = false;

                if (dgvPrinter.Columns.Count > 0)
                    dgvPrinter.Columns[dgvPrinter.Name + columnUseForAllIntellisets].Visible = false;

                if (dgvIntervals.Columns.Count > 0)
                    dgvIntervals.Columns[dgvIntervals.Name + columnUseForAllIntellisets].Visible = false;

                if (dgvEvents.Columns.Count > 0)
                    dgvEvents.Columns[dgvEvents.Name + columnUseForAllIntellisets].Visible = false;

                if (dgvEventsAndIntervals.Columns.Count > 0)
                    dgvEventsAndIntervals.Columns[dgvEventsAndIntervals.Name + columnUseForAllIntellisets].Visible = false;
            }

            // NO_FUNCTIONAL_CHANGE also hides include-on-card on the configuration grid, but it
            // leaves the printer grid's use-for-all column at the flag value.
            if (SetupModes == EnumSetupModes.NO_FUNCTIONAL_CHANGE)
            {
                if (dgvConfiguration.Columns.Count > 0)
                {
                    dgvConfiguration.Columns[dgvConfiguration.Name + columnUseForAllIntellisets].Visible = false;
                    dgvConfiguration.Columns[dgvConfiguration.Name + columnIncludeOnCard].Visible = false;
                }

                if (dgvFunctional.Columns.Count > 0)
                    dgvFunctional.Columns[dgvFunctional.Name + columnUseForAllIntellisets].Visible = false;

                if (dgvCustomMessages.Columns.Count > 0)
                    dgvCustomMessages.Columns[dgvCustomMessages.Name + columnUseForAllIntellisets].Visible = false;

                if (dgvSensors.Columns.Count > 0)
                    dgvSensors.Columns[dgvSensors.Name + columnUseForAllIntellisets].Visible = false;

                if (dgvIntervals.Columns.Count > 0)
                    dgvIntervals.Columns[dgvIntervals.Name + columnUseForAllIntellisets].Visible = false;

                if (dgvEvents.Columns.Count > 0)
                    dgvEvents.Columns[dgvEvents.Name + columnUseForAllIntellisets].Visible = false;

                if (dgvEventsAndIntervals.Columns.Count > 0)
                    dgvEventsAndIntervals.Columns[dgvEventsAndIntervals.Name + columnUseForAllIntellisets].Visible = false;
            }
            AuditHandler.Trace("Exit: GridViewColumns");
        }

        /// <summary>
        /// Runs each row's value-change function and colours rows whose value is listed as out of
        /// range. A row whose value cell has no ControlTag, or whose tag name is not in
        /// ElementMapper, is skipped for validation but still passes through the moisture lock
        /// below. Any exception is logged and ends the loop.
        /// </summary>
        private void PerformValidation(DataGridView dgv)
        {
            #region Validate Function
            try
            {
                // CleanContext is true only for the first function run and is cleared after it, so
                // later rows reuse the context.
                uiContext.CleanContext = true;
                // The static setup mode is set before any function runs, so those functions see
                // the current mode.
                Renritia.Common.PropertyHandlers.SetupMode = setupMode;
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    string dgvColumn = dgv.Name + columnValue;
                    ControlTag ct = dgv[dgvColumn, i].Tag as ControlTag;
                    // uiContext.Control and Element are set per row before ExecuteFunction, which
                    // reads them from the context.
                    uiContext.Control = dgv.Rows[i];
                    if (ct != null && uiContext.ElementMapper.ContainsKey(ct.Name))
                    {
                        uiContext.Element = uiContext.ElementMapper[ct.Name];
                        Renritia.Common.Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                        uiContext.CleanContext = false;
                        // Out-of-range highlighting is skipped in DBM_SUPRA mode and when there
                        // are no out-of-range entries.
                        if (outOfRangeIntellisetValues != null && outOfRangeIntellisetValues.Count > 0 && setupMode != EnumSetupModes.DBM_SUPRA)
                        {
                            string intellisetSpecified = "";
                            string currentIntelliset = intelliset.GetSelectedIntelliSet();

                            IDictionaryEnumerator enumerator;

                            foreach (KeyValuePair<string, Dictionary<string, string>> outerEnumerator in outOfRangeIntellisetValues)
                            {
                                enumerator = outerEnumerator.Value.GetEnumerator();
                                intellisetSpecified = outerEnumerator.Key;
                                // When no intelliset is selected (an empty string), the first
                                // outer entry is used and the break below stops after it;
                                // otherwise only the entry whose key equals the selected
                                // intelliset is checked.
                                if (currentIntelliset == "" || currentIntelliset == intellisetSpecified)
                                {
                                    while (enumerator.MoveNext())
                                    {
                                        // Entries are keyed by the element's display Text, not its
                                        // Name, and the first match turns the row's text red.
                                        if (enumerator.Key.ToString() == uiContext.Element.Text)
                                        {
                                            ((DataGridViewRow)uiContext.Control).DefaultCellStyle = SetForeColor(true, EnumForeColor.Red);
                                            break;
                                        }
                                    }
                                }
                                if (currentIntelliset == "")
                                {
                                    break;
                                }
                            }
                        }
                    }
                    // The moisture lock runs for every row whether or not validation ran above.
                    // Errors are logged here and do not stop the row loop.
                    if (isREMOVEMOISTURE)
                    {
                        try
                        {
                            // Rows are matched on display text, with a null check first, and the
                            // matching rows become read-only.
                            if (dgv.Name == dgvConfiguration.Name && dgvConfiguration.Rows[i].Cells["dgvConfigurationElement"].Value != null && dgvConfiguration.Rows[i].Cells["dgvConfigurationElement"].Value.ToString() == "Product Shield Fresh")
                            {
                                dgvConfiguration.Rows[i].ReadOnly = true;
                            }
                            if (dgv.Name == dgvFunctional.Name && dgvFunctional.Rows[i].Cells["dgvFunctionalElement"].Value != null && dgvFunctional.Rows[i].Cells["dgvFunctionalElement"].Value.ToString() == "Fresh Protect")
                            {
                                dgvFunctional.Rows[i].ReadOnly = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            //Do Nothing - Element may not exist for some intelliset..
                            ZenithExceptionHandler.LogExceptions(ex);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
        }
        #endregion

        /// <summary>
        /// Applies visibility and text overrides read through MasterXMLReader for the current SS
        /// parameter value. A value of "1" selects "Together", and "0", null or anything else
        /// selects "separate". Only rows present in uiContext.ControlMapper are changed.
        /// </summary>
        private void SetRowVisibility(DataGridView dgv)
        {
            string tempValue = "";
            if (stdIntellesetSSParamValue == "0")
            {
                tempValue = "separate";
            }
            else if (stdIntellesetSSParamValue == "1")
            {
                tempValue = "Together";
            }
            else
            {
                tempValue = "separate";
            }
            List<DataRow> dr = new MasterXMLReader().GetSSParameterDependeny(tempValue);
            string elementSuffix = "Element";
            Dictionary<string, object> controlMapper = uiContext.ControlMapper;
            for (int i = 0; i < dr.Count; i++)
            {
                if (controlMapper.ContainsKey(dr[i]["Element"].ToString()))
                {
                    DataGridViewRow dgRow = controlMapper[dr[i]["Element"].ToString()] as DataGridViewRow;
                    if (dgRow != null)
                    {
                        string elementColumn = dgRow.DataGridView.Name + elementSuffix;
                        // Only the exact string "true" makes the row visible, so "True" or an
                        // empty value hides it.
                        dgRow.Visible = dr[i]["Visible"].ToString().Equals("true") ? true : false;
                        // The element cell is found by joining the owning grid's name with
                        // "Element", so the row must belong to a grid.
                        dgRow.Cells[elementColumn].Value = dr[i]["Text"].ToString();
                        // The resulting bool goes into Tag, the flag that the grouping methods and
                        // the display-all handler cast back to decide visibility.
                        dgRow.Tag = dgRow.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Hides every row of the configuration and functional grids, then shows, in each grid, the
        /// rows from 0 up to the first group whose start index is not 0, filtered by each row's
        /// Tag. Example: groups A=0 and B=6 show rows 0 to 5. If every group starts at 0, such as a
        /// single group, no row is shown.
        /// </summary>
        private void OnLoadGrouping()
        {
            for (int i = 0; i < dgvConfiguration.RowCount; i++)
            {
                dgvConfiguration.Rows[i].Visible = false;
            }
            for (int i = 0; i < dgvFunctional.RowCount; i++)
            {
                dgvFunctional.Rows[i].Visible = false;
            }

            // The extra "== true" does not change the test; the block runs when the dictionary has
            // any entry.
            if (ConfigurationGroupingsDictionary.Count > 0 == true)
            {
                int startRowIndex = 0;
                int endRowIndex = dgvConfiguration.RowCount;
                foreach (string instanceKey in ConfigurationGroupingsDictionary.Keys)
                {
                    endRowIndex = ConfigurationGroupingsDictionary[instanceKey];
                    if (startRowIndex != endRowIndex)
                    {
                        for (int i = startRowIndex; i < endRowIndex; i++)
                        {
                            bool visible = (bool)dgvConfiguration.Rows[i].Tag;
                            dgvConfiguration.Rows[i].Visible = visible;
                        }
                        break;
                    }
                }

            }

            if (FunctionalGroupingsDictionary.Count > 0 == true)
            {
                int startRowIndex = 0;
                int endRowIndex = dgvFunctional.RowCount;
                foreach (string instanceKey in FunctionalGroupingsDictionary.Keys)
                {
                    endRowIndex = FunctionalGroupingsDictionary[instanceKey];
                    if (startRowIndex != endRowIndex)
                    {
                        for (int i = startRowIndex; i < endRowIndex; i++)
                        {
                            bool visible = (bool)dgvFunctional.Rows[i].Tag;
                            dgvFunctional.Rows[i].Visible = visible;
                        }
                        break;
                    }
                }

            } 
        }

        /// <summary>
        /// Shows every configuration row whose Tag is true. Headings are always shown unless no
        /// visible row follows them before the next heading or the end of the grid. Example: rows
        /// H0, a (hidden), H2, b (shown): at i=2 the count is 0, so H0 is hidden, and H2 stays
        /// because b follows it.
        /// </summary>
        private void tsbDisplayAllParameters_Click(object sender, EventArgs e)
        {
            int visibleCount = 0;
            int lastHeading = 0;

            // The pending edit is committed first so the cell values read below reflect what the
            // user typed.
            dgvConfiguration.CommitEdit(DataGridViewDataErrorContexts.Commit);
            for (int i = 0; i < dgvConfiguration.RowCount; i++)
            {
                bool visible = (bool)dgvConfiguration.Rows[i].Tag;

                if (dgvConfiguration.Rows[i].Cells["dgvConfigurationElement"] != null &&
                    dgvConfiguration.Rows[i].Cells["dgvConfigurationElement"].Tag != null && dgvConfiguration.Rows[i].Cells["dgvConfigurationElement"].Tag.ToString() == "Heading")
                {
                    // The i > lastHeading test keeps a heading at row 0 from judging itself before
                    // any rows follow it.
                    if (i > lastHeading && visibleCount == 0)
                    {
                        dgvConfiguration.Rows[lastHeading].Visible = false;
                    }
                    lastHeading = i;
                    visible = true;
                    visibleCount = 0;
                }
                else if (visible)
                {
                    visibleCount = visibleCount + 1;
                }
                dgvConfiguration.Rows[i].Visible = visible;
            }
            // This handles the last heading; the row-count check keeps an empty grid from indexing
            // row 0.
            if (visibleCount == 0 && dgvConfiguration.Rows.Count > 0)
            {
                dgvConfiguration.Rows[lastHeading].Visible = false;
            }
            // ProductShieldFresh is always hidden here, and its Tag is cleared too, so later
            // Tag-driven passes keep it hidden.
            if (uiContext.ControlMapper.ContainsKey("ProductShieldFresh"))
            {
                DataGridViewRow dgRow1 = (DataGridViewRow)uiContext.ControlMapper["ProductShieldFresh"];
                if (dgRow1 != null)
                {
                    dgRow1.Visible = false;
                    dgRow1.Tag = false;
                }
            }

            if (uiContext.ControlMapper.ContainsKey("RemoteTempSensor1") &&
                uiContext.ControlMapper.ContainsKey("RTS1Offset"))
            {
                DataGridViewRow dgRow1 = (DataGridViewRow)uiContext.ControlMapper["RemoteTempSensor1"];
                DataGridViewRow dgRow2 = (DataGridViewRow)uiContext.ControlMapper["RTS1Offset"];
                // The offset row shows when the sensor's fourth cell is "On", "RRAT" or "RSAT",
                // and its Tag follows the same value. For RRAT and RSAT, the third cell of the
                // offset row becomes the translated calibration-offset label.
                if (dgRow1 != null && dgRow1.Cells[3].Value.ToString() == "On" ||
                    dgRow1.Cells[3].Value.ToString() == "RRAT" ||
                    dgRow1.Cells[3].Value.ToString() == "RSAT")
                {
                    if (dgRow2 != null)
                    {
                        dgRow2.Visible = true;
                        dgRow2.Tag = true;
                        if (dgRow1.Cells[3].Value.ToString() == "RRAT")
                        {
                            dgRow2.Cells[2].Value = LanguageElementResource.GetOtherLanguageText("RRAT Calibration Offset");
                        }
                        if (dgRow1.Cells[3].Value.ToString() == "RSAT")
                        {
                            dgRow2.Cells[2].Value = LanguageElementResource.GetOtherLanguageText("RSAT Calibration Offset");
                        }
                    }
                }
                else
                {
                    if (dgRow2 != null)
                    {
                        dgRow2.Visible = false;
                        dgRow2.Tag = false;
                    }
                }
            }

            if (uiContext.ControlMapper.ContainsKey("RemoteTempSensor2") &&
                uiContext.ControlMapper.ContainsKey("RTS2Offset"))
            {
                DataGridViewRow dgRow1 = (DataGridViewRow)uiContext.ControlMapper["RemoteTempSensor2"];
                DataGridViewRow dgRow2 = (DataGridViewRow)uiContext.ControlMapper["RTS2Offset"];
                if (dgRow1 != null && dgRow1.Cells[3].Value.ToString() == "On" ||
                    dgRow1.Cells[3].Value.ToString() == "RRAT" ||
                    dgRow1.Cells[3].Value.ToString() == "RSAT")
                {
                    if (dgRow2 != null)
                    {
                        dgRow2.Visible = true;
                        dgRow2.Tag = true;
                        if (dgRow1.Cells[3].Value.ToString() == "RRAT")
                        {
                            dgRow2.Cells[2].Value = LanguageElementResource.GetOtherLanguageText("RRAT Calibration Offset");
                        }
                        if (dgRow1.Cells[3].Value.ToString() == "RSAT")
                        {
                            dgRow2.Cells[2].Value = LanguageElementResource.GetOtherLanguageText("RSAT Calibration Offset");
                        }
                    }
                }
                else
                {
                    if (dgRow2 != null)
                    {
                        dgRow2.Visible = false;
                        dgRow2.Tag = false;
                    }
                }
            }

            if (uiContext.ControlMapper.ContainsKey("RemoteTempSensor3") &&
                uiContext.ControlMapper.ContainsKey("RTS3Offset"))
            {
                DataGridViewRow dgRow1 = (DataGridViewRow)uiContext.ControlMapper["RemoteTempSensor3"];
                DataGridViewRow dgRow2 = (DataGridViewRow)uiContext.ControlMapper["RTS3Offset"];
                // Sensor 3 differs from sensors 1 and 2: only "On" shows its offset row, and the
                // label is never changed.
                if (dgRow1 != null && dgRow1.Cells[3].Value.ToString() == "On")
                {
                    if (dgRow2 != null)
                    {
                        dgRow2.Visible = true;
                        dgRow2.Tag = true;
                    }
                }
                else
                {
                    if (dgRow2 != null)
                    {
                        dgRow2.Visible = false;
                        dgRow2.Tag = false;
                    }
                }
            }

            //setting visibility as per checkbox because this part of code executed after selecting group dropdown everytimes
            if (ConfigurationGroupingsDictionary.ContainsKey("IntellisetAndProductShieldSettings") && !IsIntellisetInstalled)
            {
                // With no intelliset installed, every row under the
                // IntellisetAndProductShieldSettings heading except "EnableIntellisetat=Key" is
                // hidden. Only Visible changes and Tag does not, so a later Tag-driven grouping
                // pass would show these rows again.
                if (InitelementConfig != null && tmpConfig != null)
                {
                    bool GroupFlag = false;
                    foreach (ISectionElement element in InitelementConfig)
                    {
                        if (element.Type == "Heading")
                        {
                            if (element.Name == "IntellisetAndProductShieldSettings")
                            {
                                GroupFlag = true;
                            }
                            else
                            {
                                GroupFlag = false;
                            }
                        }
                        if (element.Type != "Heading" & GroupFlag)
                        {
                            if (uiContext.ControlMapper.ContainsKey(element.Name))
                            {
                                DataGridViewRow dgRow = (DataGridViewRow)uiContext.ControlMapper[element.Name];
                                if (element.Name != "EnableIntellisetat=Key")
                                {
                                    dgvConfiguration.Rows[dgRow.Index].Visible = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        #region Easily Finish/ Quick Links Instantiate/ Clear Work..

        /// <summary>
        /// Disposes the tab page that matches the given display name, and does nothing for any
        /// other name. After this call the matching page field refers to a disposed control, and
        /// any exception is logged.
        /// </summary>
        private void reeferQuickLink_LoadStatus(string tabName)
        {
            try
            {
                switch (tabName)
                {
                    case "Configuration":
                        tpConfiguration.Dispose();
                        break;
                    case "Functional":
                        tpFunctional.Dispose();
                        break;
                    case "Meters":
                        tpMeters.Dispose();
                        break;
                    case "Custom Messages":
                        tpCustomMessages.Dispose();
                        break;
                    case "Printer":
                        tpPrinter.Dispose();
                        break;
                    case "Data Recorder":
                        tpDataRecorder.Dispose();
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception exception)
            {
                Renritia.Common.ZenithExceptionHandler.LogExceptions(exception);
            }
        }
        #endregion
        #region helper functions
        /// <summary>
        /// Returns true when no intelliset name is loaded (null or empty), and otherwise returns
        /// whether the loaded name equals the standard one from SettingsManager. Example: an empty
        /// intellisetLoaded returns true without reading the settings.
        /// </summary>
        private bool IsStdIntellisetLoaded()
        {
            AuditHandler.Trace("Enter: IsStdIntellisetLoaded");
            bool result = !String.IsNullOrEmpty(intellisetLoaded) ? intellisetLoaded == SettingsManager.Setup.GetStandardIntelliset() : true;
            AuditHandler.Trace("Exit: IsStdIntellisetLoaded");
            return result;
        }

        /// <summary>
        /// Renames the parameter column header to "Events" or "Sensors" to match the section. The
        /// combined events-and-intervals grid is excluded and keeps its header, and any other
        /// section leaves the header unchanged.
        /// </summary>
        private void ChangeParameterColoumnHeaderText(DataGridView dataGridView, ISection section)
        {
            string columnHeader = dataGridView.Name + columnParameter;
            if (dataGridView.Name != "dgvEventsAndIntervals") // To set the text of the "parameter" column of the dgvEventsAndIntervals dataGridView
            {
                if (section.Name == SectionName.Events.ToString())
                {
                    dataGridView.Columns[columnHeader].HeaderText = "Events";
                }
                if (section.Name == SectionName.Sensors.ToString())
                {
                    dataGridView.Columns[columnHeader].HeaderText = "Sensors";
                }
            }
        }
        #endregion
    }
}
