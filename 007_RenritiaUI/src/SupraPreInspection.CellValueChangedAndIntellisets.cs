/*
 * Reacts to edits in the setup grids, loads the standard intelliset into those grids, and sets
 * which buttons and tabs the form offers. When a checkbox or combo box cell changes, the edit is
 * copied between the combined events-and-intervals grid and the separate events, sensors and
 * intervals grids. The change also updates form flags such as IsDataGridEdited, the S/S parameter
 * value and the remote sensor flags. For rows marked for all intellisets, the element is written
 * through SettingsManager together with its lockout and child elements. IntellisetsLoad clears the
 * grids and element mappers before refilling them, so the handlers here depend on the mappers it
 * rebuilds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.DataLink;
using Renritia.UI.Dialog;

namespace Renritia.UI
{
    public partial class SupraPreInspection : BaseForm
    {
        /// <summary>
        /// Handles value changes for every grid on the form, so each grid's column names must be
        /// its own name plus a shared suffix. For example, grid "dgvSensors" with suffix "Value"
        /// gives "dgvSensorsValue". Checkbox cells and combo box cells take separate branches, and
        /// a change in any other cell type goes straight to the refresh at the end. A change in the
        /// header row also skips both branches.
        /// </summary>
        private void dgv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            AuditHandler.Trace("Enter: dgv_CellValueChanged");
            DataGridView dgv = sender as DataGridView;
            // The name lookups below use these four composed names. A grid whose columns do not
            // follow the grid-name-plus-suffix pattern cannot be handled by this method.
            string columnNameValue = dgv.Name + columnValue;
            string columnNameIncludeOnCard = dgv.Name + columnIncludeOnCard;
            string columnNameUseForAllIntellisetes = dgv.Name + columnUseForAllIntellisets;
            string columnNameLocked = dgv.Name + columnLocked;

            try
            {
                // A row index of -1 marks the header row, which holds no element data.
                if (e.RowIndex != -1)
                {
                    // The `as` cast gives null for any cell that is not a checkbox. That null
                    // sends control to the combo box test further down.
                    DataGridViewCheckBoxCell dgvc = dgv[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell;

                    if (dgvc != null)
                    {
                        // Parses the cell's text form, so the value must read as "True" or
                        // "False". The flag holds the new checked state, not whether the value
                        // differs from before. A null Value throws here, and the catch at the end
                        // handles it.
                        bool isValueChanged = Boolean.Parse(dgvc.Value.ToString());

                        // Lockout bookkeeping runs only when both the message type and the form
                        // mode are Setup. In every other mode, no FieldValueChanged flag is set by
                        // this handler.
                        if (MessageAdapter.m_enum_MessageType == enum_MessageType.Setup && setupMode == EnumSetupModes.Setup)
                        {
                            // The Value cell's ControlTag carries the element name used as the key
                            // into ElementMapper. A cell without a ControlTag makes `tag` null,
                            // and the next line then throws into the catch.
                            ControlTag tag = dgv[columnNameValue, e.RowIndex].Tag as ControlTag;
                            if (uiContext.ElementMapper.ContainsKey(tag.Name))
                            {
                                SectionElement element = (SectionElement)uiContext.ElementMapper[tag.Name];
                                // Applies only to four-column grids whose fourth column is the
                                // locked column, matched by column name or by header text.
                                if (dgv.Columns.Count == 4)
                                {
                                    if (dgv.Columns[3].Name == "dgvFunctionalLocked" || dgv.Columns[3].HeaderText == "Locked")
                                    {
                                        // Most lockout elements are named after their element plus
                                        // "Lockout". For example, "Foo" pairs with "FooLockout",
                                        // and both are flagged as changed.
                                        if (uiContext.ElementMapper.ContainsKey(element.Name + "Lockout"))
                                        {
                                            SectionElement lockoutElement = (SectionElement)uiContext.ElementMapper[element.Name + "Lockout"];
                                            element.FieldValueChanged = true;
                                            lockoutElement.FieldValueChanged = true;
                                        }
                                        else
                                        {
                                            // Elements whose lockout names do not follow the
                                            // "Lockout" suffix pattern are mapped by hand here.
                                            // Only the lockout element is flagged, not the element
                                            // itself. These indexer lookups assume each listed
                                            // lockout key is present in ElementMapper.
                                            if (element.Name == "DefrostTimerSetFor")
                                            {
                                                ((SectionElement)uiContext.ElementMapper["DefrostIntervalLockout"]).FieldValueChanged = true;
                                            }
                                            if (element.Name == "DisplayPressuresIn")
                                            {
                                                ((SectionElement)uiContext.ElementMapper["DisplayPressureInLockout"]).FieldValueChanged = true;
                                            }
                                            if (element.Name == "OutOfRangeAlarm")
                                            {
                                                ((SectionElement)uiContext.ElementMapper["OutofRangeLockout"]).FieldValueChanged = true;
                                            }
                                            if (element.Name == "C2OutOfRangeAlarm")
                                            {
                                                ((SectionElement)uiContext.ElementMapper["C2OutOfRangeLockout"]).FieldValueChanged = true;
                                            }
                                            if (element.Name == "C3OutOfRangeAlarm")
                                            {
                                                ((SectionElement)uiContext.ElementMapper["C3OutOfRangeLockout"]).FieldValueChanged = true;
                                            }
                                            if (element.Name == "RemotePanelLock")
                                            {
                                                ((SectionElement)uiContext.ElementMapper["RemotePanelLockout"]).FieldValueChanged = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (dgv == dgvConfiguration)
                        {
                            foreach (DataGridViewRow row in dgvConfiguration.Rows)
                            {
                                if ((dgv.Rows[e.RowIndex].Cells["dgvConfigurationElement"].Value != null) &&
                                    (dgv.Rows[e.RowIndex].Cells["dgvConfigurationElement"].Value.ToString() == "S/S Parameters") &&
                                    (dgv.Rows[e.RowIndex].Cells["dgvConfigurationUseForAllIntellisets"].Value != null))
                                {
                                    // The S/S Parameters row turns its text into the stored code,
                                    // with a case-insensitive match through ToUpper. For example,
                                    // "Separate" gives "0" and "together" gives "1". Any other
                                    // text leaves the previous code and flag unchanged.
                                    string sSParamValue = dgv.Rows[e.RowIndex].Cells["dgvConfigurationValue"].Value.ToString();
                                    // The all-intellisets checkbox of the S/S row is read only in
                                    // this checkbox branch. The combo box branch below sets the
                                    // S/S code without reading it.
                                    isUsedInAllIntellesetValue = Convert.ToBoolean(dgv.Rows[e.RowIndex].Cells["dgvConfigurationUseForAllIntellisets"].Value);

                                    if (sSParamValue.ToUpper() == "SEPARATE")
                                    {
                                        stdIntellesetSSParamValue = "0";
                                        isSSParamValueChanged = true;
                                    }
                                    else if (sSParamValue.ToUpper() == "TOGETHER")
                                    {
                                        stdIntellesetSSParamValue = "1";
                                        isSSParamValueChanged = true;
                                    }
                                }
                            }
                        }

                        // The whole row's style is replaced from the Include-on-card state. The
                        // negated checked state is passed together with red, so an unchecked box
                        // is the case that asks for red.
                        if (dgv.Columns[e.ColumnIndex] == dgv.Columns[columnNameIncludeOnCard])
                        {
                            dgv.Rows[e.RowIndex].DefaultCellStyle = SetForeColor(!isValueChanged, EnumForeColor.Red);
                        }
                        // The combined grid repeats elements shown in dgvEvents, dgvSensors and
                        // dgvIntervals, and rows are matched by the element text in each grid's
                        // Element column. Both the all-intellisets flag and the value are copied.
                        // The search goes Events, then Sensors, then Intervals, and stops at the
                        // first match.
                        if (dgv == dgvEventsAndIntervals)
                        {
                            IsDataGridEdited = true;
                            // Stops the search at the first grid that holds the element. If a name
                            // appears in both Events and Sensors, only the Events row is updated.
                            bool isFirstItemFound = false;
                            foreach (DataGridViewRow row in dgvEvents.Rows)
                            {
                                // Calls ToString on the Element cells of both rows, so a row with
                                // an empty Element cell throws here and ends in the catch.
                                if (dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsElement"].Value.ToString()
                                    == row.Cells["dgvEventsElement"].Value.ToString())
                                {
                                    row.Cells["dgvEventsUseForAllIntellisets"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value;
                                    row.Cells["dgvEventsValue"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsValue"].Value;
                                    isFirstItemFound = true;
                                    break;
                                }
                            }// end of dgEvents find item
                            if (!isFirstItemFound)
                            {
                                foreach (DataGridViewRow row in dgvSensors.Rows)
                                {
                                    if (dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsElement"].Value.ToString()
                                        == row.Cells["dgvSensorsElement"].Value.ToString())
                                    {
                                        row.Cells["dgvSensorsUseForAllIntellisets"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value;
                                        row.Cells["dgvSensorsValue"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsValue"].Value;
                                        isFirstItemFound = true;
                                        break;
                                    }
                                }// end of dgvSSwitches find item
                            }
                            if (!isFirstItemFound)
                            {
                                foreach (DataGridViewRow row in dgvIntervals.Rows)
                                {
                                    if (dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsElement"].Value.ToString()
                                        == row.Cells["dgvIntervalsElement"].Value.ToString())
                                    {
                                        row.Cells["dgvIntervalsUseForAllIntellisets"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value;
                                        row.Cells["dgvIntervalsValue"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsValue"].Value;
                                        break;
                                    }
                                }// end of dgvSSwitches find item
                            }

                        }
                        else
                        {
                            // Edits made in one of the separate grids are copied back to the
                            // matching row of the combined grid. Only the first row with the same
                            // element text receives the copy.
                            if (dgv == dgvEvents)
                            {
                                foreach (DataGridViewRow row in dgvEventsAndIntervals.Rows)
                                {
                                    if (dgv.Rows[e.RowIndex].Cells["dgvEventsElement"].Value.ToString()
                                        == row.Cells["dgvEventsAndIntervalsElement"].Value.ToString())
                                    {
                                        row.Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsUseForAllIntellisets"].Value;
                                        row.Cells["dgvEventsAndIntervalsValue"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsValue"].Value;
                                        break;
                                    }
                                }// end of dgEvents find item
                            }
                            else
                            {
                                if (dgv == dgvSensors)
                                {
                                    foreach (DataGridViewRow row in dgvEventsAndIntervals.Rows)
                                    {
                                        if (dgv.Rows[e.RowIndex].Cells["dgvSensorsElement"].Value.ToString()
                                            == row.Cells["dgvEventsAndIntervalsElement"].Value.ToString())
                                        {
                                            row.Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value = dgv.Rows[e.RowIndex].Cells["dgvSensorsUseForAllIntellisets"].Value;
                                            row.Cells["dgvEventsAndIntervalsValue"].Value = dgv.Rows[e.RowIndex].Cells["dgvSensorsValue"].Value;
                                            break;
                                        }
                                    }// end of dgvSSwitches find item
                                }
                                else if (dgv == dgvIntervals)
                                {
                                    foreach (DataGridViewRow row in dgvEventsAndIntervals.Rows)
                                    {
                                        if (dgv.Rows[e.RowIndex].Cells["dgvIntervalsElement"].Value.ToString()
                                            == row.Cells["dgvEventsAndIntervalsElement"].Value.ToString())
                                        {
                                            row.Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value = dgv.Rows[e.RowIndex].Cells["dgvIntervalsUseForAllIntellisets"].Value;
                                            row.Cells["dgvEventsAndIntervalsValue"].Value = dgv.Rows[e.RowIndex].Cells["dgvIntervalsValue"].Value;
                                            break;
                                        }
                                    }
                                    // end of dgEvents find item
                                }
                            }
                        }

                        // Only the all-intellisets column goes on to persist data. The row's back
                        // color follows the checked state.
                        if (dgv.Columns[e.ColumnIndex] == dgv.Columns[columnNameUseForAllIntellisetes])
                        {
                            // The old style is kept because SetBackColor supplies a whole new
                            // style. Without this, a green foreground set earlier would be lost,
                            // so green is copied back onto the new style.
                            DataGridViewCellStyle PrevColStyle = dgv.Rows[e.RowIndex].DefaultCellStyle;
                            dgv.Rows[e.RowIndex].DefaultCellStyle = SetBackColor(isValueChanged);
                            if (PrevColStyle.ForeColor == Color.Green)
                            {
                                dgv.Rows[e.RowIndex].DefaultCellStyle.ForeColor = PrevColStyle.ForeColor;
                            }

                            //
                            // Get the data from coresp. datagridview for IS and UIS.
                            //
                            DataGridViewCell cell = dgv[columnNameValue, e.RowIndex];
                            ControlTag tag = cell.Tag as ControlTag;
                            // Casts the mapped element straight to SectionElement. A tag name
                            // missing from ElementMapper throws here, and the catch handles it.
                            SectionElement element = (SectionElement)uiContext.ElementMapper[tag.Name];
                            SectionName sectionName;
                            // The section comes from the grid name with "dgv" removed. For
                            // example, "dgvSensors" gives "Sensors", which is then parsed as a
                            // SectionName member. The combined grid has no section of its own, so
                            // it borrows the dgvEvents name and gives "Events". A name that
                            // matches no member makes Enum.Parse throw.
                            if (dgv == dgvEventsAndIntervals)
                            {
                                sectionName = (SectionName)Enum.Parse(typeof(SectionName), dgvEvents.Name.Replace("dgv", String.Empty));
                            }
                            else
                            {
                                sectionName = (SectionName)Enum.Parse(typeof(SectionName), dgv.Name.Replace("dgv", String.Empty));
                            }

                            // This element receives a dedicated style that replaces the colors set
                            // just above, including any green foreground that was kept.
                            if (tag.Name == "ContinuousRunorStart")
                            {
                                DataGridViewCellStyle style = Utilities.SetBackColorForContionousRunStop();
                                dgv.Rows[e.RowIndex].DefaultCellStyle = style;
                            }

                            //
                            // If value is checked then update only to db. If intelliset checkbox is checked
                            // then overwrite data for all intellesets in the db with the same value.
                            //
                            if (!isValueChanged)
                            {
                                // Clearing the box writes nothing to the settings. This return
                                // also skips the refresh, focus and IsIntellisetGridEdited update
                                // at the end of the handler, as well as the exit trace.
                                return;
                            }
                            IsDataGridEdited = true;
                            // UpdateData runs on the edited row before element.Value is read.
                            // Whatever it updates is therefore in place before the value is handed
                            // to UpdateSectionElement.
                            UpdateData(cell.OwningRow);
                            string settingValue = element.Value;
                            SettingsManager.Setup.UpdateSectionElement(sectionName, tag.Name, settingValue);

                            // A null or empty id means the element has no lockout dependency.
                            // Otherwise the lockout element's current value is saved under the
                            // same section as its element.
                            string lockoutElementId = new MasterXMLReader().GetLockoutDependency(element.Name);
                            if (!String.IsNullOrEmpty(lockoutElementId))
                            {
                                SectionElement lockoutElement = (SectionElement)uiContext.ElementMapper[lockoutElementId];
                                SettingsManager.Setup.UpdateSectionElement(sectionName, lockoutElement.Name, lockoutElement.Value);
                            }
                            // Parent elements listed in intellisetchildMapCollection carry a
                            // comma-separated ElementMap of child names. For example, "A,B"
                            // updates and saves A and then B. The split does not trim, so the
                            // names must not have spaces around the commas.
                            if (intellisetchildMapCollection.Contains(element.Name))
                            {
                                string[] elementNames = element.ElementMap.Split(',');
                                foreach (string childElementName in elementNames)
                                {
                                    //
                                    // Update datagrid view
                                    //
                                    ISectionElement childelement = uiContext.ElementMapper[childElementName];
                                    // Each child name must be a key in both ElementMapper and
                                    // ControlMapper, and ControlMapper must hold the child's grid
                                    // row. UpdateData runs on that row before the child's value is
                                    // saved.
                                    DataGridViewRow childrow = (DataGridViewRow)uiContext.ControlMapper[childElementName];
                                    UpdateData(childrow);

                                    // For this parent, the child and the two lockout elements are
                                    // marked for all intellisets using the text "true". Only the
                                    // child's value is written in this loop. The two lockout
                                    // elements are only marked here and are not saved.
                                    if (element.Name == "CityPiekMode")
                                    {
                                        if (isValueChanged) //add for RC63
                                        {
                                            childelement.UseForAllIntellisets = "true";
                                            ISectionElement First = uiContext.ElementMapper["CityPiekStartLockout"];
                                            ISectionElement last = uiContext.ElementMapper["CityPiekEndLockout"];
                                            First.UseForAllIntellisets = "true";
                                            last.UseForAllIntellisets = "true";
                                        }
                                    }
                                    string attributeValue = childelement.Value;
                                    SettingsManager.Setup.UpdateSectionElement(sectionName, childelement.Name, attributeValue);
                                }
                            }

                        }
                        // Include-on-card and locked changes only mark the grid as edited. Nothing
                        // is written to the settings at this point.
                        if (dgv.Columns[e.ColumnIndex] == dgv.Columns[columnNameIncludeOnCard]
                            || dgv.Columns[e.ColumnIndex] == dgv.Columns[columnNameLocked])
                        {
                            IsDataGridEdited = true;
                        }
                    }
                    else if (dgv[e.ColumnIndex, e.RowIndex] is DataGridViewComboBoxCell)
                    {
                        // Combo box edits to the S/S Parameters row use the same "SEPARATE"→"0"
                        // and "TOGETHER"→"1" mapping as the checkbox branch. This branch does not
                        // read the all-intellisets value.
                        if (dgv == dgvConfiguration)
                        {
                            foreach (DataGridViewRow row in dgvConfiguration.Rows)
                            {
                                if ((dgv.Rows[e.RowIndex].Cells["dgvConfigurationElement"].Value != null) &&
                                    (dgv.Rows[e.RowIndex].Cells["dgvConfigurationElement"].Value.ToString() == "S/S Parameters") &&
                                    (dgv.Rows[e.RowIndex].Cells["dgvConfigurationUseForAllIntellisets"].Value != null))
                                {
                                    string sSParamValue = dgv.Rows[e.RowIndex].Cells["dgvConfigurationValue"].Value.ToString();
                                    if (sSParamValue.ToUpper() == "SEPARATE")
                                    {
                                        stdIntellesetSSParamValue = "0";
                                        isSSParamValueChanged = true;
                                    }
                                    else if (sSParamValue.ToUpper() == "TOGETHER")
                                    {
                                        stdIntellesetSSParamValue = "1";
                                        isSSParamValueChanged = true;
                                    }
                                }

                                if (dgv.Rows[e.RowIndex].Cells["dgvConfigurationElement"].Value != null)
                                {
                                    // The two remote temperature sensor rows share the flags set
                                    // below. The flags reflect whichever of the two rows was
                                    // edited last.
                                    if ((dgv.Rows[e.RowIndex].Cells["dgvConfigurationElement"].Value.ToString() == "Remote Temp Sensor 2") ||
                                        (dgv.Rows[e.RowIndex].Cells["dgvConfigurationElement"].Value.ToString() == "Remote Temp Sensor 3"))
                                    {
                                        string sValue = dgv.Rows[e.RowIndex].Cells["dgvConfigurationValue"].Value.ToString();
                                        // Matches are exact and case-sensitive. For example,
                                        // "RAT-2" sets IsRAT2Set and clears IsCurbRATSet, while
                                        // any other value clears IsRAT2Set.
                                        if (sValue == "RAT-2")
                                        {
                                            IsRAT2Set = true;
                                        }
                                        else
                                        {
                                            IsRAT2Set = false;
                                        }

                                        if (sValue == "CURB RAT")
                                        {
                                            IsCurbRATSet = true;
                                        }
                                        else
                                        {
                                            IsCurbRATSet = false;
                                        }
                                    }
                                }


                            }
                        }

                        // Combo box edits in the combined grid search Sensors and then Intervals
                        // only. An element that exists only in dgvEvents gets no copy from this
                        // branch.
                        if (dgv == dgvEventsAndIntervals)
                        {
                            IsDataGridEdited = true;
                            bool isFirstItemFound = false;
                            foreach (DataGridViewRow row in dgvSensors.Rows)
                            {
                                if (dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsElement"].Value.ToString()
                                        == row.Cells["dgvSensorsElement"].Value.ToString())
                                {
                                    row.Cells["dgvSensorsUseForAllIntellisets"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value;
                                    row.Cells["dgvSensorsValue"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsValue"].Value;
                                    isFirstItemFound = true;
                                    break;
                                }
                            }// end of dgvSSwitches find item
                            if (!isFirstItemFound)
                            {
                                foreach (DataGridViewRow row in dgvIntervals.Rows)
                                {
                                    if (dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsElement"].Value.ToString()
                                        == row.Cells["dgvIntervalsElement"].Value.ToString())
                                    {
                                        row.Cells["dgvIntervalsUseForAllIntellisets"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value;
                                        row.Cells["dgvIntervalsValue"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsValue"].Value;
                                        break;
                                    }
                                }// end of dgIntervals find item
                            }
                        }
                        else
                        {
                            // A combo box edit in dgvSensors or dgvIntervals is copied back to the
                            // first matching row of the combined grid. dgvEvents has no combo box
                            // handling here.
                            if (dgv == dgvSensors)
                            {
                                foreach (DataGridViewRow row in dgvEventsAndIntervals.Rows)
                                {
                                    if (dgv.Rows[e.RowIndex].Cells["dgvSensorsElement"].Value.ToString()
                                        == row.Cells["dgvEventsAndIntervalsElement"].Value.ToString())
                                    {
                                        row.Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value = dgv.Rows[e.RowIndex].Cells["dgvSensorsUseForAllIntellisets"].Value;
                                        row.Cells["dgvEventsAndIntervalsValue"].Value = dgv.Rows[e.RowIndex].Cells["dgvSensorsValue"].Value;
                                        break;
                                    }
                                }// end of dgvSSwitches find item
                            }
                            else if (dgv == dgvIntervals)
                            {
                                foreach (DataGridViewRow row in dgvEventsAndIntervals.Rows)
                                {
                                    if (dgv.Rows[e.RowIndex].Cells["dgvIntervalsElement"].Value.ToString()
                                        == row.Cells["dgvEventsAndIntervalsElement"].Value.ToString())
                                    {
                                        row.Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value = dgv.Rows[e.RowIndex].Cells["dgvIntervalsUseForAllIntellisets"].Value;
                                        row.Cells["dgvEventsAndIntervalsValue"].Value = dgv.Rows[e.RowIndex].Cells["dgvIntervalsValue"].Value;
                                        break;
                                    }
                                }// end of dgIntervals find item
                            }


                        }
                    }
                } // end of rowindex checking
                // Runs for every path except the early return above, including header-row and
                // unhandled cell-type changes.
                dgv.Refresh();
                this.Focus();
                // Keeps IsIntellisetGridEdited true only if it was already true while in
                // Intelliset mode. In every other case it becomes false, so this handler never
                // raises the flag from false.
                if (SetupModes == EnumSetupModes.Intelliset && IsIntellisetGridEdited)
                {
                    IsIntellisetGridEdited = true;
                }
                else
                {
                    IsIntellisetGridEdited = false;
                }
            }
            catch (Exception exception)
            {
                // Any failure above, such as a null cell value or a failed enum parse, is passed
                // to HandleException. The exit trace still runs afterwards.
                HandleException(exception);
            }
            AuditHandler.Trace("Exit: dgv_CellValueChanged");
        }
        /// <summary>
        /// Shows an information notice when the FreshProtect row is clicked in columns 2 or 3. This
        /// happens only while product fresh is not off and has been changed. The row is found by
        /// comparing the Element text with the resource string. The notice does not cancel or undo
        /// the click.
        /// </summary>
        private void dgvFunctional_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (!PropertyHandlers.isProductFreshOff && PropertyHandlers.isPFreshChanged)
            {
                if (e.RowIndex != -1)
                {
                    if ((e.ColumnIndex == 2 || e.ColumnIndex == 3) && ((dgvFunctional.Rows[e.RowIndex].Cells["dgvFunctionalElement"].Value.ToString()) == (ElementResource.ResourceManager.GetString("FreshProtect"))))
                    {
                        MessageBox.Show(MessageResource.ValidationForConfigParamProductShieldFresh, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }
        private void OnConfigurationTabStripClick(object sender, EventArgs e)
        {
            try
            {
                // Moving focus to the configuration grid is the only action, and any exception is
                // logged rather than shown.
                dgvConfiguration.Focus();
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
        }
        private void tsbConfiguration_Click(object sender, EventArgs e)
        {
            // Validation is turned off before the configuration group items are shown for the
            // clicked button.
            bDoValidation = false;

            MakeVisibleConfigGroupItems(sender);
        }
        /// <summary>
        /// Turns decimal text into a whole-number string by rounding down. For example, "12.7"
        /// gives "12" and "-1.5" gives "-2". Text that fails to parse leaves the value at 0, so the
        /// result is "0" rather than an error.
        /// </summary>
        private string RoundOffDecimalValue(string cellValue)
        {
            try
            {
                float value = 0.0f;
                // Parses with Utilities.culture, so that culture's decimal and group separators
                // apply. Float keeps about seven significant digits, so "16777217" parses as
                // 16777216.
                float.TryParse(cellValue, NumberStyles.Number, Utilities.culture, out value);

                int returnValue = (int)Math.Floor(Convert.ToDouble(value));
                return returnValue.ToString();
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
                // An empty string is returned only when an exception is raised. A parse failure
                // alone gives "0".
                return string.Empty;
            }
        }
        /// <summary>
        /// Reloads the form from the standard intelliset. The order is: reset the edit flags, empty
        /// the grids and mappers, load defaults if no file is loaded, read the intelliset sections,
        /// fill the grids, select the display-all tabs, and set labels, buttons and status. The
        /// mappers must be rebuilt by the load calls below before any cell handler runs again.
        /// </summary>
        private void IntellisetsLoad()
        {
            // Lets pending window messages run before the grids are cleared.
            Application.DoEvents();
            IsDataGridEdited = false;
            // In Intelliset mode the edited flag ends up false. Outside that mode it keeps its
            // current value.
            if (SetupModes == EnumSetupModes.Intelliset && IsIntellisetGridEdited)
            {
                IsIntellisetGridEdited = false;
            }
            ClearDataGrid();
            uiContext.ClearElementMapper();
            uiContext.ClearControlMapper();
            // Without a loaded settings file, defaults are loaded for the model. The model number
            // comes from EngFileDevModelsNew when it has the name, and otherwise the name itself
            // is used.
            if (!hasSettingsFileLoaded)
            {
                if (iSections != null)
                {
                    iSections.Clear();
                }

                SettingsManager.FileName = string.Empty;
                string modelName = modelforCAN;
                if (Renritia.Common.Members.EngFileDevModelsNew.ContainsKey(modelName))
                {
                    SettingsManager.ModelNumber = Renritia.Common.Members.EngFileDevModelsNew[modelName];
                }
                else
                {
                    SettingsManager.ModelNumber = modelforCAN;
                }
                // These two names override the lookup result. For example, "16 Configs" always
                // gives "Standard 16". Both branches below pass the same model number to
                // LoadDefaultData.
                if (modelforCAN == "16 Configs")
                {
                    SettingsManager.ModelNumber = "Standard 16";
                }
                if (modelforCAN == "32 Configs")
                {
                    SettingsManager.ModelNumber = "Standard 32";
                }
                if (modelforCAN == "16 Configs" || modelforCAN == "32 Configs")
                {
                    SettingsManager.Setup.LoadDefaultData(SettingsManager.ModelNumber);
                }
                else
                {
                    SettingsManager.Setup.LoadDefaultData(SettingsManager.ModelNumber);
                }
            }
            // The loaded intelliset name is kept because it is reused in the status message below.
            intellisetLoaded = SettingsManager.Setup.GetStandardIntelliset();
            iSections = SettingsManager.Setup.GetIntellisetByName(intellisetLoaded);
            // Out-of-range values are collected only outside SetupModel, and only after a browse
            // or when editing from the PC card. Any that are found are shown in a dialog near the
            // end of this method.
            if (setupMode != EnumSetupModes.SetupModel)
            {
                if (isBrowseClicked || Renritia.Common.Utilities.glblnEditFromPCCard)
                {
                    outOfRangeIntellisetValues = ProcessOutOfRangeIntellisetValues();
                }
            }
            LoadMicroprocessorInfo();
            LoadSectionValues();
            LoadDataGrid();

            // Calls the display-all click handlers directly with null sender and arguments, so
            // both handlers must work without them.
            tsFunctional.SelectedTab = tsbDisplayAllParametersFunctional;
            tsbDisplayAllParametersFunctional_Click(null, null);
            tsConfiguration.SelectedTab = tsbDisplayAllParameters;
            tsbDisplayAllParameters_Click(null, null);

            if (!string.IsNullOrEmpty(SettingsManager.FileName))
            {
                // For a previous configuration, the label shows the stored loaded-file name. For a
                // card configuration, it shows the file name taken from the full path.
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
            // Without an active controller, the label names the model defaults. For example,
            // modelforCAN "32 Configs" shows "32 Configs_Defaults" after the current-file caption.
            if (!isActiveControllerAvailable)
            {
                rbDefaultConfiguration.Enabled = true;
                if (string.IsNullOrEmpty(SettingsManager.FileName))
                {
                    lblCurrentFile.Text = string.Format("{0}: {1}{2}", ControlResource.CurrentFile, modelforCAN, "_Defaults");
                    lvstrLoadedFileName = "";
                }
            }
            else
            {
                // With an active controller, the current-configuration option is forced on but
                // cannot be changed, and the file label is emptied.
                rbCurrentConfiguration.Visible = true;
                rbCurrentConfiguration.Enabled = false;
                rbCurrentConfiguration.Checked = true;
                if (rbCurrentConfiguration.Checked) { lblCurrentFile.Text = string.Empty; }
            }

            if (SetupModes == EnumSetupModes.Intelliset || SetupModes == EnumSetupModes.SetupModel)
            {
                // The intelliset control is loaded only when this form has a parent.
                if (Parent != null)
                {
                    intelliset.LoadIntelliset(SettingsManager);
                }

            }
            else
            {
                // Outside the intelliset modes, every intelliset after the first in the list is
                // deleted. For example, names [A, B, C] leave only A. The names are read from
                // SettingsManager, but the deletion goes through settingsAdapter.
                ArrayList intellisetNames = SettingsManager.Setup.GetIntellisetNames();
                if (intellisetNames.Count > 1)
                {
                    for (int i = 1; i < intellisetNames.Count; i++)
                    {
                        settingsAdapter.Setup.DeleteIntelliset((string)intellisetNames[i]);
                    }
                }
            }

            EnableDisableButtonSetting();
            // A stand-alone connection shows "Ready". Other connections show the loaded intelliset
            // name followed by " Loaded".
            if (Members.ConnectionType == Common.Enumerations.ConnectionType.StandAlone)
            {
                ShowStatusMessage("Ready");
            }
            else
            {
                ShowStatusMessage(intellisetLoaded + " Loaded");
            }

            // Both branches remove the printer tab, so it is removed whatever the connection type.
            if (Members.ConnectionType == Common.Enumerations.ConnectionType.StandAlone && SetupModes == Common.Enumerations.EnumSetupModes.Setup)
            {
                tcSetupDetails.TabPages.Remove(tpPrinter);
            }
            else
            {
                tcSetupDetails.TabPages.Remove(tpPrinter);
            }

            if (outOfRangeIntellisetValues != null && outOfRangeIntellisetValues.Count > 0 && setupMode != EnumSetupModes.SetupModel)
            {
                // The conversion dialog is modal, so the load finishes only after the user closes
                // it.
                DotSetConversionInfo conversionInfo = new DotSetConversionInfo(outOfRangeIntellisetValues, DotSetConversionInfo.LaunchMode.OutOfRangeValueMode);
                conversionInfo.ShowDialog();
            }
            // SetupModel turns the form into a read-only view of the previous configuration, and
            // every data grid is locked.
            if (SetupModes == EnumSetupModes.SetupModel)
            {
                rbDefaultConfiguration.Enabled = false;
                rbPreviousConfiguration.Checked = true;
                txtSettingsFileName.ReadOnly = true;
                dgvConfiguration.ReadOnly = true;
                dgvFunctional.ReadOnly = true;
                dgvCustomMessages.ReadOnly = true;
                dgvMeters.ReadOnly = true;
                dgvSensors.ReadOnly = true;
                dgvEvents.ReadOnly = true;
                dgvIntervals.ReadOnly = true;
                dgvEventsAndIntervals.ReadOnly = true;
            }
        }
        /// <summary>
        /// Sets default button states first and then applies the first matching case. The cases are
        /// checked in this order: management modes, Intelliset mode, SetupModel, and finally
        /// whether a controller is available.
        /// </summary>
        private void EnableDisableButtonSetting()
        {
            AuditHandler.Trace("Enter: EnableDisableButtonSetting");

            btnRefresh.Enabled = true;
            btnIntelliset.Enabled = false;
            btnConvertZenDotSet.Enabled = false;

            if (SetupModes == EnumSetupModes.Management || SetupModes == EnumSetupModes.SetupManagement)
            {
                btnConvertZenDotSet.Enabled = false;
                // The convert button is enabled only when the "SettingsStrategy" section has a
                // provider keyed by the model name with '*' replaced by 'N'. For example, "AB*"
                // looks up "ABN". That provider's type must be AdvancedSettingsStrategy, and it
                // must carry a non-empty ConvertModel parameter.
                ControllerManagerSectionHandler sectionHandler = System.Configuration.ConfigurationManager.GetSection("SettingsStrategy") as ControllerManagerSectionHandler;
                if (modelforCAN != null)
                {
                    ProviderSettings settings = sectionHandler.Providers[modelforCAN.Replace('*', 'N')] as ProviderSettings;
                    if (settings != null && settings.Type == "Renritia.DataLink.AdvancedSettingsStrategy" && settings.Parameters["ConvertModel"] != null
                       && !string.IsNullOrEmpty(settings.Parameters["ConvertModel"].ToString()))
                    {
                        btnConvertZenDotSet.Enabled = true;
                    }
                }
                btnSend.Enabled = false;
                btnRefresh.Enabled = false;
                tpPrinter.Visible = false;
            }
            else if (SetupModes == EnumSetupModes.Intelliset)
            {
                btnIntelliset.Enabled = true;
                btnConvertZenDotSet.Enabled = false;
                ControllerManagerSectionHandler sectionHandler = System.Configuration.ConfigurationManager.GetSection("SettingsStrategy") as ControllerManagerSectionHandler;
                if (modelforCAN != null)
                {
                    ProviderSettings settings = sectionHandler.Providers[modelforCAN.Replace('*', 'N')] as ProviderSettings;
                    if (settings != null && settings.Type == "Renritia.DataLink.AdvancedSettingsStrategy" && settings.Parameters["ConvertModel"] != null
                       && !string.IsNullOrEmpty(settings.Parameters["ConvertModel"].ToString()))
                    {
                        btnConvertZenDotSet.Enabled = true;
                    }
                }
                btnSend.Enabled = false;
                btnRefresh.Enabled = false;
                tpPrinter.Visible = false;
            }
            else if (SetupModes == EnumSetupModes.SetupModel)
            {
                // SetupModel hides the controller buttons and relabels Save with the copy text
                // from the resource, leaving Save and Intelliset enabled.
                btnRefresh.Visible = false;
                btnSend.Visible = false;
                btnConvertZenDotSet.Visible = false;
                btnIntelliset.Enabled = true;
                btnSave.Enabled = true;
                btnSave.Text = Renritia.Common.Resources.ControlResource.ResourceManager.GetString("Intelliset_menuItemCopy");
            }
            else if (isActiveControllerAvailable)
            {
                btnSend.Enabled = true;
                btnRefresh.Enabled = true;
            }
            else
            {
                btnSend.Enabled = false;
                tpPrinter.Visible = false;
            }
            AuditHandler.Trace("Exit: EnableDisableButtonSetting");
        }

        private void ClearDataGrid()
        {
            AuditHandler.Trace("Enter: ClearDataGrid");
            try
            {
                ClearGridRows();
            }
            catch (InvalidOperationException)
            {
                // A grid that cannot be cleared at that moment throws InvalidOperationException,
                // so pending edits are committed and every grid is cleared again.
                CommitEditRowsForIntelliset();
                // This second attempt has no handler of its own, so a failure here reaches the
                // caller.
                ClearGridRows();
            }
            // Tab strip buttons are hidden even after the retry path, so the next load starts with
            // no group button shown.
            ClearTabStripButtons();
            AuditHandler.Trace("Exit: ClearDataGrid");
        }
        /// <summary>
        /// Empties the rows of every grid.
        /// </summary>
        private void ClearGridRows()
        {
            dgvConfiguration.Rows.Clear();
            dgvFunctional.Rows.Clear();
            dgvMeters.Rows.Clear();
            dgvSensors.Rows.Clear();
            dgvEvents.Rows.Clear();
            dgvIntervals.Rows.Clear();
            dgvEventsAndIntervals.Rows.Clear();
            dgvCustomMessages.Rows.Clear();
            dgvPrinter.Rows.Clear();
        }

        /// <summary>
        /// Hides every group button on both the configuration and functional tab strips.
        /// </summary>
        private void ClearTabStripButtons()
        {
            tsbSetPointAndRangeLock.Visible = false;
            tsbStartStopSetting.Visible = false;
            tsbIntellisetAndProductShieldSettings.Visible = false;
            tsbEngineSettings.Visible = false;
            tsbAlarmSettings.Visible = false;
            tsbOtherSettings.Visible = false;
            tsbRailSettings.Visible = false;
            tsbMeters.Visible = false;
            tsbRemoteSensorsAndSwitches.Visible = false;
            tsbAutoFreshAirSettings.Visible = false;
            tsbCapacitySettings.Visible = false;
            tsbACPowerSettings.Visible = false;
            tsbEconomySettings.Visible = false;
            tsbTemperatureControlSettings.Visible = false;

            tsbStartStopSettingsFunctional.Visible = false;
            tsbOverrides.Visible = false;
            tsbViewingPreferences.Visible = false;
            tsbResetMaintenanceHourMeters.Visible = false;
            tsbFunctionalOtherSettings.Visible = false;
        }
    }
}
