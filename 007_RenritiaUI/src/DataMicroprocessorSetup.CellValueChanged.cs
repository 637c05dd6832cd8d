/*
 * Reacts to a value change in any of the setup grids that share this handler. It tells them apart
 * by the sender and builds each grid's column names from the grid's own name. Combo box edits on
 * the C2 Evap and C3 Evap rows are kept from both holding an AUX output at once, and the last
 * accepted value is remembered so a blocked change can be rolled back. Checkbox edits mark changed
 * section elements and their lockout partners, record the S/S parameter choice, recolor rows, and
 * copy values between the combined events-and-intervals grid and the separate Events, Sensors and
 * Intervals grids. Ticking a use-for-all-intellisets box pushes the element, its lockout
 * dependency and any child elements into SettingsManager.Setup. Configuration combo edits also
 * update the S/S parameter fields and the RAT-2 and CURB RAT flags, and the static
 * IsDataGridEdited and IsIntellisetGridEdited flags carry the edit state to the rest of the form.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.DataLink;

#endregion NameSpaces

namespace Renritia.UI
{
    /// <summary>
    /// Data Microprocessor Setup
    /// </summary>
    public partial class DataMicroprocessorSetup : BaseForm
    {
        #region OtherEvents

        /// <summary>
        /// Validates the Data grid View column values on cell value changed event.
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">Event Args</param>
        private void dgv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Entry and exit traces bracket the handler. The early return taken when a use-for-all
            // box is cleared leaves the method before the exit trace, the refresh and focus calls,
            // and the IsIntellisetGridEdited update.
            AuditHandler.Trace("Enter: dgv_CellValueChanged");
            // One handler serves several grids, so every lookup below goes through the grid that
            // raised the event rather than a fixed control.
            DataGridView dgv = sender as DataGridView;
            // Each column name is the grid's name followed by a suffix held in a form field. The
            // same four names therefore resolve to the matching columns in whichever grid raised
            // the event.
            string FirstColumnName = dgv.Name + columnValue;
            string SecondColumnName = dgv.Name + columnIncludeOnCard;
            string thirdColumnName = dgv.Name + columnUseForAllIntellisets;
            string fourthColumnName = dgv.Name + columnLocked;

            try
            {               
               
                // A row index of -1 is the column header row, which holds no setting. For it only
                // the refresh, focus and IsIntellisetGridEdited steps at the end run.
                if (e.RowIndex != -1)
                {
                    
                    // Column index 2 holds the row's element label, which decides whether the AUX
                    // exclusion below applies to this combo edit.
                    if (dgv[e.ColumnIndex, e.RowIndex] is DataGridViewComboBoxCell && dgv.Rows[e.RowIndex].Cells[2] != null)
                    {
                        // Only the C2 Evap and C3 Evap rows take part in the AUX exclusion; combo
                        // edits on other rows skip straight to the per-grid handling further down.
                        if (dgv.Rows[e.RowIndex].Cells[2].Value.ToString().Equals("C2 Evap") || dgv.Rows[e.RowIndex].Cells[2].Value.ToString().Equals("C3 Evap"))
                        {
                            //Prevents C2 Evap and C3 Evap from both being set to an AUX output.
                            if (dgv.Rows[e.RowIndex].Cells[2].Value.ToString().Equals("C2 Evap"))
                            {
                                // Example: the C2 Evap row is set to a value containing AUX while
                                // the C3 Evap row already holds an AUX value in the same column. A
                                // message is shown and the C2 cell is put back to the value
                                // remembered in sC2EVap.
                                if (dgv[e.ColumnIndex, e.RowIndex].Value.ToString().Contains("AUX"))
                                {
                                    // GetRow finds the partner row, and its Index is used to read
                                    // the same column that was just edited.
                                    DataGridViewRow c3Row = GetRow(dgv, "C3Evap");
                                    if (dgv[e.ColumnIndex, c3Row.Index].Value.ToString().Contains("AUX"))
                                    {
                                        MessageBox.Show(Renritia.Common.Resources.MessageResource.C2C3Evap, "SelbeRel", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        // Writing Value here raises CellValueChanged again for
                                        // this cell before the remembered value below is updated,
                                        // so the handler runs once more with the restored value.
                                        dgv[e.ColumnIndex, e.RowIndex].Value = sC2EVap;
                                    }
                                }

                                // The value in the cell after the check, whether newly accepted or
                                // restored, becomes the rollback target for the next change to
                                // this row.
                                sC2EVap = dgv[e.ColumnIndex, e.RowIndex].Value.ToString();
                            }
                            else if (dgv.Rows[e.RowIndex].Cells[2].Value.ToString().Equals("C3 Evap"))
                            {
                                // Mirror of the C2 case: an AUX choice on C3 Evap is rejected when
                                // C2 Evap already holds AUX in the same column.
                                if (dgv[e.ColumnIndex, e.RowIndex].Value.ToString().Contains("AUX"))
                                {
                                    DataGridViewRow c2Row = GetRow(dgv, "C2Evap");
                                    if (dgv[e.ColumnIndex, c2Row.Index].Value.ToString().Contains("AUX"))
                                    {
                                        MessageBox.Show(Renritia.Common.Resources.MessageResource.C2C3Evap, "SelbeRel", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        dgv[e.ColumnIndex, e.RowIndex].Value = sC3EVap;
                                    }
                                }
                                // Stores the current C3 Evap value as the rollback target for the
                                // next change to that row.
                                sC3EVap = dgv[e.ColumnIndex, e.RowIndex].Value.ToString();
                            }
                        }
                        
                    }
                   
                    // Checkbox cells drive edit tracking, row styling, cross-grid copying and, for
                    // the use-for-all column, the push into the stored setup.
                    if (dgv[e.ColumnIndex, e.RowIndex] is DataGridViewCheckBoxCell)
                    {
                        // The tick state is read by parsing the cell value's text, so "True" and
                        // "False" both work. A value whose text is anything else throws and ends
                        // in the catch below.
                        bool currentEditedCellValue = bool.Parse((dgv[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell).Value.ToString());
                        // Only while a configuration update is being edited are the element and
                        // its lockout partner flagged with FieldValueChanged, so both are treated
                        // as changed together.
                        if (DataLink.MessageAdapter.m_enum_MessageType == enum_MessageType.ConfigurationUpdate && this.setupMode == EnumSetupModes.Edit)
                        {
                            // The value column cell carries a ControlTag whose Name is the key
                            // into uiContext.ElementMapper for the row's element.
                            ControlTag controlTagValue = dgv[FirstColumnName, e.RowIndex].Tag as ControlTag;
                            if (uiContext.ElementMapper.ContainsKey(controlTagValue.Name))
                            {
                                SectionElement tElement = uiContext.ElementMapper[controlTagValue.Name] as SectionElement;
                                // The lockout pairing applies only to four-column grids whose
                                // fourth column is the Locked column, matched either by column
                                // name or by header text.
                                if (dgv.Columns.Count == 4)
                                {
                                    if (dgv.Columns[3].Name == "dgvFunctionalLocked" || dgv.Columns[3].HeaderText == "Locked")
                                    {
                                        // Most lockout partners are named as the element name
                                        // followed by "Lockout". When that key exists, both the
                                        // element and its lockout are flagged.
                                        if (uiContext.ElementMapper.ContainsKey(tElement.Name + "Lockout"))
                                        {
                                            SectionElement lockElement = uiContext.ElementMapper[tElement.Name + "Lockout"] as SectionElement;
                                            tElement.FieldValueChanged = true;
                                            lockElement.FieldValueChanged = true;
                                        }
                                        else
                                        {
                                            // In this branch the lockout partners are named
                                            // irregularly, so each is mapped by hand. For example,
                                            // DefrostTimerSetFor pairs with
                                            // DefrostIntervalLockout. Here only the lockout
                                            // element is flagged, and an element name not listed
                                            // flags nothing.
                                            if (tElement.Name == "DefrostTimerSetFor")
                                            {
                                                (uiContext.ElementMapper["DefrostIntervalLockout"] as SectionElement).FieldValueChanged = true;
                                            }
                                            if (tElement.Name == "DisplayPressuresIn")
                                            {
                                                (uiContext.ElementMapper["DisplayPressureInLockout"] as SectionElement).FieldValueChanged = true;
                                            }
                                            if (tElement.Name == "OutOfRangeAlarm")
                                            {
                                                (uiContext.ElementMapper["OutofRangeLockout"] as SectionElement).FieldValueChanged = true;
                                            }
                                            if (tElement.Name == "C2OutOfRangeAlarm")
                                            {
                                                (uiContext.ElementMapper["C2OutOfRangeLockout"] as SectionElement).FieldValueChanged = true;
                                            }
                                            if (tElement.Name == "C3OutOfRangeAlarm")
                                            {
                                                (uiContext.ElementMapper["C3OutOfRangeLockout"] as SectionElement).FieldValueChanged = true;
                                            }
                                            if (tElement.Name == "RemotePanelLock")
                                            {
                                                (uiContext.ElementMapper["RemotePanelLockout"] as SectionElement).FieldValueChanged = true;
                                            }
                                            
                                        }
                                    }
                                }                               
                            }
                        }
                        // For the Configuration grid, a tick on the S/S Parameter row records
                        // whether the value applies to all intellisets. It also records the
                        // Separate or Together choice as "0" or "1".
                        if (dgv == dgvConfiguration)
                        {
                            foreach (DataGridViewRow dgvConfigRow in dgvConfiguration.Rows)
                            {
                                if (dgv.Rows[e.RowIndex].Cells["dgvConfigurationElement"].Value != null)
                                {
                                    // The row label is compared with a resource string, so the
                                    // match follows whatever text the resources supply for the S/S
                                    // Parameter row.
                                    if ((dgv.Rows[e.RowIndex].Cells["dgvConfigurationElement"].Value.ToString() == Renritia.Common.Resources.ElementResource.ResourceManager.GetString("S/S Parameter")) &&
                                        (dgv.Rows[e.RowIndex].Cells["dgvConfigurationUseForAllIntellisets"].Value != null))
                                    {
                                        string sSSParamValue = dgv.Rows[e.RowIndex].Cells["dgvConfigurationValue"].Value.ToString();
                                        // Only this checkbox path stores
                                        // isUsedInAllIntellesetValue; the matching combo path
                                        // further down leaves it alone.
                                        isUsedInAllIntellesetValue = (Convert.ToBoolean(dgv.Rows[e.RowIndex].Cells["dgvConfigurationUseForAllIntellisets"].Value));
                                        // Example: a value equal to the Together resource string
                                        // sets stdIntellesetSSParamValue to "1" and
                                        // isSSParamValueChanged to true. A value matching neither
                                        // resource string leaves both fields unchanged.
                                        if (sSSParamValue.Equals(Renritia.Common.Resources.ElementResource.ResourceManager.GetString("Separate")))
                                        {
                                            stdIntellesetSSParamValue = "0";
                                            isSSParamValueChanged = true;
                                        }
                                        else if (sSSParamValue.Equals(Renritia.Common.Resources.ElementResource.ResourceManager.GetString("Together")))
                                        {
                                            stdIntellesetSSParamValue = "1";
                                            isSSParamValueChanged = true;
                                        }
                                    }                                    
                                }
                            }
                        }
                        // For the include-on-card column, the row's whole style is replaced with
                        // one from SetForeColor. It is given the inverse of the new tick state and
                        // Red, so clearing the box passes true.
                        if (dgv.Columns[e.ColumnIndex] == dgv.Columns[SecondColumnName])
                        {
                            dgv.Rows[e.RowIndex].DefaultCellStyle = SetForeColor(!currentEditedCellValue, EnumForeColor.Red);
                        }
                        // The combined grid repeats rows that also appear in Events, Sensors or
                        // Intervals, matched by element label. An edit in the combined grid copies
                        // its value and use-for-all flag to the first matching row, searching
                        // Events, then Sensors, then Intervals.
                        if (dgv == dgvEventsAndIntervals)
                        {
                            // Any checkbox change in the combined grid counts as an edit of the
                            // setup data.
                            IsDataGridEdited = true;
                            bool isFoundEventsElement = false;
                            foreach (DataGridViewRow dgvRow in dgvEvents.Rows)
                            {
                                if (dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsElement"].Value.ToString() == dgvRow.Cells["dgvEventsElement"].Value.ToString())
                                {
                                    dgvRow.Cells["dgvEventsUseForAllIntellisets"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value;
                                    dgvRow.Cells["dgvEventsValue"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsValue"].Value;
                                    isFoundEventsElement = true;
                                    break;
                                }
                            }
                            // The Sensors grid is searched only when no Events row carried the
                            // same label.
                            if (!isFoundEventsElement)
                            {
                                foreach (DataGridViewRow dgvRow in dgvSensors.Rows)
                                {
                                    if (dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsElement"].Value.ToString() == dgvRow.Cells["dgvSensorsElement"].Value.ToString())
                                    {
                                        dgvRow.Cells["dgvSensorsUseForAllIntellisets"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value;
                                        dgvRow.Cells["dgvSensorsValue"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsValue"].Value;
                                        isFoundEventsElement = true;
                                        break;
                                    }
                                }
                            }
                            // Intervals is the last grid searched, so no found flag is needed
                            // after it.
                            if (!isFoundEventsElement)
                            {
                                foreach (DataGridViewRow dgvRow in dgvIntervals.Rows)
                                {
                                    if (dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsElement"].Value.ToString() == dgvRow.Cells["dgvIntervalsElement"].Value.ToString())
                                    {
                                        dgvRow.Cells["dgvIntervalsUseForAllIntellisets"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value;
                                        dgvRow.Cells["dgvIntervalsValue"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsValue"].Value;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Edits made in one of the separate grids are copied back into the
                            // first combined-grid row with the same element label, keeping both
                            // views in step.
                            if (dgv == dgvEvents)
                            {
                                foreach (DataGridViewRow dgvRow in dgvEventsAndIntervals.Rows)
                                {
                                    if (dgv.Rows[e.RowIndex].Cells["dgvEventsElement"].Value.ToString() == dgvRow.Cells["dgvEventsAndIntervalsElement"].Value.ToString())
                                    {
                                        dgvRow.Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsUseForAllIntellisets"].Value;
                                        dgvRow.Cells["dgvEventsAndIntervalsValue"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsValue"].Value;
                                        break;
                                    }
                                }
                            }
                            else if (dgv == dgvSensors)
                            {
                                foreach (DataGridViewRow dgvRow in dgvEventsAndIntervals.Rows)
                                {
                                    if (dgv.Rows[e.RowIndex].Cells["dgvSensorsElement"].Value.ToString() == dgvRow.Cells["dgvEventsAndIntervalsElement"].Value.ToString())
                                    {
                                        dgvRow.Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value = dgv.Rows[e.RowIndex].Cells["dgvSensorsUseForAllIntellisets"].Value;
                                        dgvRow.Cells["dgvEventsAndIntervalsValue"].Value = dgv.Rows[e.RowIndex].Cells["dgvSensorsValue"].Value;
                                        break;
                                    }
                                }
                            }
                            else if (dgv == dgvIntervals)
                            {
                                foreach (DataGridViewRow dgvRow in dgvEventsAndIntervals.Rows)
                                {
                                    if (dgv.Rows[e.RowIndex].Cells["dgvIntervalsElement"].Value.ToString() == dgvRow.Cells["dgvEventsAndIntervalsElement"].Value.ToString())
                                    {
                                        dgvRow.Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value = dgv.Rows[e.RowIndex].Cells["dgvIntervalsUseForAllIntellisets"].Value;
                                        dgvRow.Cells["dgvEventsAndIntervalsValue"].Value = dgv.Rows[e.RowIndex].Cells["dgvIntervalsValue"].Value;
                                        break;
                                    }
                                }
                            }
                        }
                       
                        // For the use-for-all column, the row style is rebuilt from SetBackColor
                        // for the new tick state. A green fore color from the old style is carried
                        // over, because replacing the style would otherwise drop it.
                        if (dgv.Columns[e.ColumnIndex] == dgv.Columns[thirdColumnName])
                        {
                            DataGridViewCellStyle tStyle = dgv.Rows[e.RowIndex].DefaultCellStyle;
                            dgv.Rows[e.RowIndex].DefaultCellStyle = SetBackColor(currentEditedCellValue);
                            if (tStyle.ForeColor == Color.Green)
                            {
                                dgv.Rows[e.RowIndex].DefaultCellStyle.ForeColor = tStyle.ForeColor;
                            }
                            DataGridViewCell cell = dgv[FirstColumnName, e.RowIndex] as DataGridViewCell;
                            ControlTag tag = cell.Tag as ControlTag;
                            SectionElement element = uiContext.ElementMapper[tag.Name] as SectionElement;
                            // The settings section is parsed from the grid name with "dgv"
                            // removed; for example, dgvSensors gives Sensors. The combined grid
                            // borrows dgvEvents' name, so its rows are written to the Events
                            // section. A name with no matching SectionName member throws into the
                            // catch.
                            SectionName sectionName;
                            if (dgv == dgvEventsAndIntervals)
                            {
                                sectionName = (SectionName)Enum.Parse(typeof(SectionName), dgvEvents.Name.Replace("dgv", string.Empty));
                            }
                            else
                            {
                                sectionName = (SectionName)Enum.Parse(typeof(SectionName), dgv.Name.Replace("dgv", string.Empty));
                            }
                            string value;                            
                            // The ContinuousRunorStart row gets its own style from Utilities,
                            // which replaces the background style just applied.
                            if (tag.Name == "ContinuousRunorStart")
                            {
                                DataGridViewCellStyle runStopStyle = Utilities.SetBackColorForContionousRunStop();
                                dgv.Rows[e.RowIndex].DefaultCellStyle = runStopStyle;                                
                            }
                            // Clearing the use-for-all box stops here, after the recoloring.
                            // Nothing is pushed to SettingsManager.Setup, and the end-of-handler
                            // steps are skipped.
                            if (currentEditedCellValue == false)
                            {
                                return;
                            }
                            DataMicroprocessorSetup.IsDataGridEdited = true;
                            // UpdateData refreshes the element from its row before element.Value
                            // is read. Reading the value first would push the value the element
                            // held before the edit.
                            UpdateData(cell.OwningRow);
                            value = element.Value;
                            SettingsManager.Setup.UpdateSectionElement(sectionName, tag.Name, value);
                            // The master XML names a lockout element that depends on this one, if
                            // any. Its current value is written to the same section so the pair
                            // stays consistent in the stored setup.
                            string dependentElement = new MasterXMLReader().GetLockoutDependency(element.Name);
                            if (!string.IsNullOrEmpty(dependentElement))
                            {
                                SectionElement lockoutElement = uiContext.ElementMapper[dependentElement] as SectionElement;
                                SettingsManager.Setup.UpdateSectionElement(sectionName, lockoutElement.Name, lockoutElement.Value);
                            }

                            // Elements listed in intellisetchildMapCollection carry a
                            // comma-separated ElementMap of child names. Example: an ElementMap of
                            // "A,B" refreshes and writes both A and B. Each child's row is found
                            // through ControlMapper and refreshed before its value is written.
                            if (intellisetchildMapCollection.Contains(element.Name))
                            {
                                string[] childElements = element.ElementMap.Split(',');
                                foreach (string childElementName in childElements)
                                {
                                    
                                    ISectionElement childelement = uiContext.ElementMapper[childElementName];
                                    DataGridViewRow row = (DataGridViewRow)((Dictionary<string, object>)uiContext.ControlMapper)[childElementName];
                                    UpdateData(row);

                                    // Under CityPiekMode, each child and the CityPiekStartLockout
                                    // and CityPiekEndLockout elements are marked for use on all
                                    // intellisets. The tick state is always true at this point,
                                    // since a cleared box returned earlier.
                                    if (element.Name == "CityPiekMode")
                                    {
                                        if (currentEditedCellValue)
                                        {
                                            childelement.UseForAllIntellisets = "true";
                                            ISectionElement CityPiekStartLockout = uiContext.ElementMapper["CityPiekStartLockout"];
                                            ISectionElement CityPiekEndLockout = uiContext.ElementMapper["CityPiekEndLockout"];
                                            CityPiekStartLockout.UseForAllIntellisets = "true";
                                            CityPiekEndLockout.UseForAllIntellisets = "true";
                                        }
                                    }

                                    string childelementValue = childelement.Value;                                    
                                    SettingsManager.Setup.UpdateSectionElement(sectionName, childelement.Name, childelementValue);
                                }
                            }
                        }

                        // Changes to the include-on-card or Locked columns only mark the grid as
                        // edited; their values are not pushed to the stored setup here.
                        if (dgv.Columns[e.ColumnIndex] == dgv.Columns[SecondColumnName] || dgv.Columns[e.ColumnIndex] == dgv.Columns[fourthColumnName])
                        {
                            DataMicroprocessorSetup.IsDataGridEdited = true;
                        }                        
                    }
                    else if (dgv[e.ColumnIndex, e.RowIndex] is DataGridViewComboBoxCell)
                    {
                        // Combo edits in the Configuration grid repeat the S/S parameter mapping,
                        // "0" for Separate and "1" for Together, without touching
                        // isUsedInAllIntellesetValue.
                        if (dgv == dgvConfiguration)
                        {
                            foreach (DataGridViewRow dgvConfigRow in dgvConfiguration.Rows)
                            {
                                if (dgv.Rows[e.RowIndex].Cells["dgvConfigurationElement"].Value != null)
                                {
                                    if ((dgv.Rows[e.RowIndex].Cells["dgvConfigurationElement"].Value.ToString() == Renritia.Common.Resources.ElementResource.ResourceManager.GetString("SSParameters")) &&
                                        (dgv.Rows[e.RowIndex].Cells["dgvConfigurationUseForAllIntellisets"].Value != null))
                                    {
                                        string sSSParamValue = dgv.Rows[e.RowIndex].Cells["dgvConfigurationValue"].Value.ToString();
                                        if (sSSParamValue.Equals(Renritia.Common.Resources.ElementResource.ResourceManager.GetString("Separate")))
                                        {
                                            stdIntellesetSSParamValue = "0";
                                            isSSParamValueChanged = true;
                                        }
                                        else if (sSSParamValue.Equals(Renritia.Common.Resources.ElementResource.ResourceManager.GetString("Together")))
                                        {
                                            stdIntellesetSSParamValue = "1";
                                            isSSParamValueChanged = true;
                                        }
                                    }

                                    if (dgv.Rows[e.RowIndex].Cells["dgvConfigurationElement"].Value != null)
                                    {
                                        // Remote Temp Sensor 2 and 3 share the RAT-2 and CURB RAT
                                        // flags, so each flag stays set while either of those
                                        // rows holds its value.
                                        if (dgv.Rows[e.RowIndex].Cells["dgvConfigurationElement"].Value.ToString() ==
                                            "Remote Temp Sensor 2"  ||
                                            dgv.Rows[e.RowIndex].Cells["dgvConfigurationElement"].Value.ToString() == 
                                            "Remote Temp Sensor 3")
                                        {
                                            //Sets the RAT-2 flag on combobox selection of RAT-2.
                                            string strSelectedvalue = (string)dgv.Rows[e.RowIndex].Cells["dgvConfigurationValue"].Value.ToString();
                                            // The partner row is the other remote temp sensor, so
                                            // each flag reflects both rows together rather than
                                            // only the one just changed.
                                            string strOtherSensor = dgv.Rows[e.RowIndex].Cells["dgvConfigurationElement"].Value.ToString() == "Remote Temp Sensor 2" ? "Remote Temp Sensor 3" : "Remote Temp Sensor 2";
                                            // The partner's value comes from the first row with
                                            // the other sensor's label. It is null when no such
                                            // row exists, and empty when that row's value is null.
                                            string strOthervalue = dgv.Rows.Cast<DataGridViewRow>()
                                                .Where(r => r.Cells["dgvConfigurationElement"].Value != null && r.Cells["dgvConfigurationElement"].Value.ToString() == strOtherSensor)
                                                .Select(r => Convert.ToString(r.Cells["dgvConfigurationValue"].Value))
                                                .FirstOrDefault();
                                            // Example: Sensor 2 changes to another value while
                                            // Sensor 3 still holds RAT-2, so IsRAT2Set stays true.
                                            // If neither row holds RAT-2, the flag is cleared.
                                            if (strSelectedvalue == "RAT-2" || strOthervalue == "RAT-2")
                                            {
                                                IsRAT2Set = true;
                                            }
                                            else
                                            {
                                                IsRAT2Set= false;
                                            }

                                            //Sets the CURB RAT flag on combobox selection of CURB RAT (Remote temperature sensor 2 or 3).
                                            if (strSelectedvalue == "CURB RAT" || strOthervalue == "CURB RAT")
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
                        }
                        // Combo edits in the combined grid are copied to the first matching row in
                        // Sensors, then Intervals. Events is not searched on this path, unlike the
                        // checkbox path.
                        if (dgv == dgvEventsAndIntervals)
                        {
                            IsDataGridEdited = true;
                            bool isFoundSensorsElement = false;
                            foreach (DataGridViewRow dgvRow in dgvSensors.Rows)
                            {
                                if (dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsElement"].Value.ToString() == dgvRow.Cells["dgvSensorsElement"].Value.ToString())
                                {
                                    dgvRow.Cells["dgvSensorsUseForAllIntellisets"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value;
                                    dgvRow.Cells["dgvSensorsValue"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsValue"].Value;
                                    isFoundSensorsElement = true;
                                    break;
                                }
                            }
                            if (!isFoundSensorsElement)
                            {
                                foreach (DataGridViewRow dgvRow in dgvIntervals.Rows)
                                {
                                    if (dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsElement"].Value.ToString() == dgvRow.Cells["dgvIntervalsElement"].Value.ToString())
                                    {
                                        dgvRow.Cells["dgvIntervalsUseForAllIntellisets"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value;
                                        dgvRow.Cells["dgvIntervalsValue"].Value = dgv.Rows[e.RowIndex].Cells["dgvEventsAndIntervalsValue"].Value;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Combo edits in Sensors or Intervals are copied back to the first
                            // combined-grid row with the same label. Events combo edits are not
                            // copied on this path.
                            if (dgv == dgvSensors)
                            {
                                foreach (DataGridViewRow dgvRow in dgvEventsAndIntervals.Rows)
                                {
                                    if (dgv.Rows[e.RowIndex].Cells["dgvSensorsElement"].Value.ToString() == dgvRow.Cells["dgvEventsAndIntervalsElement"].Value.ToString())
                                    {
                                        dgvRow.Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value = dgv.Rows[e.RowIndex].Cells["dgvSensorsUseForAllIntellisets"].Value;
                                        dgvRow.Cells["dgvEventsAndIntervalsValue"].Value = dgv.Rows[e.RowIndex].Cells["dgvSensorsValue"].Value;
                                        break;
                                    }
                                }
                            }
                            else if (dgv == dgvIntervals)
                            {
                                foreach (DataGridViewRow dgvRow in dgvEventsAndIntervals.Rows)
                                {
                                    if (dgv.Rows[e.RowIndex].Cells["dgvIntervalsElement"].Value.ToString() == dgvRow.Cells["dgvEventsAndIntervalsElement"].Value.ToString())
                                    {
                                        dgvRow.Cells["dgvEventsAndIntervalsUseForAllIntellisets"].Value = dgv.Rows[e.RowIndex].Cells["dgvIntervalsUseForAllIntellisets"].Value;
                                        dgvRow.Cells["dgvEventsAndIntervalsValue"].Value = dgv.Rows[e.RowIndex].Cells["dgvIntervalsValue"].Value;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // Refresh redraws any rows whose style or values changed above. Focus then returns
                // focus to the form itself.
                dgv.Refresh();
                this.Focus();

                // IsIntellisetGridEdited survives only in ConfigurationSync mode when it was
                // already set. In every other case, including a header-row event, it is cleared.
                if (this.SetupModes == EnumSetupModes.ConfigurationSync && DataMicroprocessorSetup.IsIntellisetGridEdited)
                {
                    DataMicroprocessorSetup.IsIntellisetGridEdited = true;
                }
                else
                {
                    DataMicroprocessorSetup.IsIntellisetGridEdited = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a missing cell value, an unmapped element name or a
                // failed parse, goes to HandleException. Values already written to the grids
                // before the failure are kept.
                HandleException(ex);
            }
            // Reached on normal completion and after a handled exception, but not after the early
            // return for a cleared use-for-all box.
            AuditHandler.Trace("Exit: dgv_CellValueChanged");
        }

        #endregion
    }
}
