/*
 * Drives which parameter rows are visible in two setup grids, `dgvConfiguration` and
 * `dgvFunctional`, when the form loads, when a group button is clicked, or when all parameters are
 * shown. A row's own bool `Tag` is its baseline visibility. Sensor rows, looked up by name through
 * `uiContext.ControlMapper`, can override it: their value cell (index 3) hides or shows dependent
 * offset, sensor and fuel rows. The shared `IsRAT2Set` and `IsCurbRATSet` flags, set while rows
 * are evaluated, later decide whether the Temp Control combo offers "Return Air 2" or "Curb Return
 * Air". Each functional group change ends by re-syncing those combo options.
 */
#region :: USING DIRECTIVES ::

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.ControlLibrary;
using Renritia.DataLink;
using Renritia.Driver;
using Member = Renritia.Common.Members;
#endregion
namespace Renritia.UI
{
    public partial class DataMicroprocessorSetup : BaseForm
    {
        #region :: PRIVATE METHODS ::

        /// <summary>
        /// Method to Hide Sensor rows based on Sensor settings.
        /// </summary>
        private bool HideSensorRowsBasedOnConfiguration(DataGridView dataGridView, bool returnAir2Temperature, ISectionElement element, int number, string notInstalled)
        {
            // Sets the visibility of row `number` from the value cell (index 3) of the sensor row
            // that `element` depends on. Only the branches whose name matches `element.Name` act.
            // When the related row is not in `ControlMapper`, the target row keeps whatever
            // visibility it already had.
            if(element.Name == "RemoteSensor1")
            {
                if (uiContext.ControlMapper.ContainsKey("RemoteTempSensor1"))
                {
                    DataGridViewRow RemoteTempSensor1 = uiContext.ControlMapper["RemoteTempSensor1"] as DataGridViewRow;
                    // An empty sensor value shows the dependent row, so an unset sensor does not
                    // hide anything.
                    if (RemoteTempSensor1.Cells[3].Value != null)
                    {
                        // The sensor reads as absent when its value equals the caller's
                        // `notInstalled` text or is "Off".
                        if (RemoteTempSensor1.Cells[3].Value.ToString() == notInstalled || RemoteTempSensor1.Cells[3].Value.ToString() == "Off")
                        {
                            dataGridView.Rows[number].Visible = false;
                        }
                        else
                        {
                            dataGridView.Rows[number].Visible = true;
                        }
                    }
                    else
                    {
                        dataGridView.Rows[number].Visible = true;
                    }
                }
            }
            // RemoteSensor2 has four recognised values. Any other non-null value leaves the row,
            // the returned flag and `IsCurbRATSet` unchanged.
            if (element.Name == "RemoteSensor2")
            {
                if (uiContext.ControlMapper.ContainsKey("RemoteTempSensor2"))
                {
                    DataGridViewRow RemoteTempSensor2 = uiContext.ControlMapper["RemoteTempSensor2"] as DataGridViewRow;
                    if (RemoteTempSensor2.Cells[3].Value != null)
                    {
                        if (RemoteTempSensor2.Cells[3].Value.ToString() == notInstalled || RemoteTempSensor2.Cells[3].Value.ToString() == "Off")
                        {
                            dataGridView.Rows[number].Visible = false;
                            // `returnAir2Temperature` is a value parameter. A RAT-2 result found
                            // here reaches the ReturnAir2Temperature row only if the caller passes
                            // the returned value into later calls.
                            returnAir2Temperature = false;
                            IsCurbRATSet = false;
                        }
                        else if (RemoteTempSensor2.Cells[3].Value.ToString() == "On")
                        {
                            dataGridView.Rows[number].Visible = true;
                            returnAir2Temperature = false;
                            IsCurbRATSet = false;
                        }
                        else if (RemoteTempSensor2.Cells[3].Value.ToString() == "RAT-2")
                        {
                            // With RAT-2 selected, this sensor row is hidden, and the flag later
                            // shows the ReturnAir2Temperature row in its place.
                            returnAir2Temperature = true;
                            dataGridView.Rows[number].Visible = false;
                            IsCurbRATSet = false;
                        }
                        else if (RemoteTempSensor2.Cells[3].Value.ToString() == "CURB RAT")
                        {
                            // CURB RAT does not touch `returnAir2Temperature`, so a value set by
                            // an earlier call survives this one.
                            dataGridView.Rows[number].Visible = false;
                            IsCurbRATSet = true;
                        }
                    }
                    else
                    {
                        dataGridView.Rows[number].Visible = true;
                    }
                }
            }
            if (element.Name == "RemoteSensor3")
            {
                if (uiContext.ControlMapper.ContainsKey("RemoteTempSensor3"))
                {
                    DataGridViewRow RemoteTempSensor3 = uiContext.ControlMapper["RemoteTempSensor3"] as DataGridViewRow;
                    // A disabled RemoteSensor3 element returns at once, leaving the row's
                    // visibility and both flags untouched.
                    if (!(element.Enable))
                    {
                        return returnAir2Temperature;
                    }

                    if (RemoteTempSensor3.Cells[3].Value != null)
                    {
                        // Unlike RemoteSensor2, there is no "On" branch here. An "On" value leaves
                        // the row's current visibility in place.
                        if (RemoteTempSensor3.Cells[3].Value.ToString() == notInstalled || RemoteTempSensor3.Cells[3].Value.ToString() == "Off")
                        {
                            dataGridView.Rows[number].Visible = false;
                            returnAir2Temperature = false;
                            IsCurbRATSet = false;
                        }
                        else if (RemoteTempSensor3.Cells[3].Value.ToString() == "RAT-2")
                        {
                            returnAir2Temperature = true;
                            dataGridView.Rows[number].Visible = false;
                            IsCurbRATSet = false;
                        }
                        else if (RemoteTempSensor3.Cells[3].Value.ToString() == "CURB RAT")
                        {
                            IsCurbRATSet = true;
                            dataGridView.Rows[number].Visible = false;
                        }
                    }
                    else
                    {
                        dataGridView.Rows[number].Visible = true;
                    }
                }
            }
            if (element.Name == "ReturnAir2Temperature")
            {
                // For the four listed model numbers, the ReturnAir2Temperature row's visibility is
                // not changed here at all.
                if (selectedModelNumber != "NDK537N6LHD2" && selectedModelNumber != "NDK537N6LHD3" && selectedModelNumber != "NDVE7FN6LHD2" &&
                    selectedModelNumber != "NDVE7FN6LHD3")
                {
                    if (returnAir2Temperature)
                    {
                        dataGridView.Rows[number].Visible = true;
                    }
                    else
                    {
                        dataGridView.Rows[number].Visible = false;
                    }
                }
            }
            else if (element.Name == "CURBRATTEMP")
            {
                // `IsCurbRATSet` is a field, so this row reflects whatever an earlier call for
                // RemoteSensor2 or RemoteSensor3 recorded. If such a call has not run yet, it
                // reflects the field's prior state.
                if (IsCurbRATSet)
                {
                    dataGridView.Rows[number].Visible = true;
                }
                else
                {
                    dataGridView.Rows[number].Visible = false;
                }
            }
            if (element.Name == "FuelLevelSensor")
            {
                if (uiContext.ControlMapper.ContainsKey("FuelSensor"))
                {
                    DataGridViewRow FuelSensor = uiContext.ControlMapper["FuelSensor"] as DataGridViewRow;
                    if (FuelSensor.Cells[3].Value != null)
                    {
                        // This branch can only hide the FuelLevelSensor row. For any other
                        // non-null value, the row keeps its current visibility.
                        if (FuelSensor.Cells[3].Value.ToString() == notInstalled || FuelSensor.Cells[3].Value.ToString() == "No" || FuelSensor.Cells[3].Value.ToString() == "No")
                        {
                            dataGridView.Rows[number].Visible = false;
                        }
                    }
                    else
                    {
                        dataGridView.Rows[number].Visible = true;
                    }
                }
            }
            if (element.Name == "FuelFlowRate")
            {
                if (uiContext.ControlMapper.ContainsKey("FuelFlowMeter"))
                {
                    DataGridViewRow FuelFlowMeter = uiContext.ControlMapper["FuelFlowMeter"] as DataGridViewRow;
                    if (FuelFlowMeter.Cells[3].Value != null)
                    {
                        // Any value other than "No" shows the flow-rate row but locks it
                        // read-only, styled by `SetForeColor` with red. A null value leaves the
                        // row as it is.
                        if (FuelFlowMeter.Cells[3].Value.ToString() == "No")
                        {
                            dataGridView.Rows[number].Visible = false;
                        }
                        else
                        {
                            dataGridView.Rows[number].Visible = true;
                            dataGridView.Rows[number].ReadOnly = true;
                            dataGridView.Rows[number].DefaultCellStyle = SetForeColor(true, EnumForeColor.Red);
                        }
                    }
                }
            }
            // Returns the possibly updated RAT-2 flag, which the caller must carry forward for the
            // ReturnAir2Temperature row to be decided correctly.
            return returnAir2Temperature;
        }

        /// <summary>
        /// Sorting the Isection element according to the Display order.
        /// </summary>
        /// <param name="tmpSection">The ISection Element </param>
        private ISectionElement[] SortIsectionElement(ISectionElement[] tmpSection)
        {
            // Sorts in place: the returned array is the same one passed in, so the caller's array
            // is reordered too. A null input is returned as null.
            ISectionElement[] tmpSectionElementArray = tmpSection;
            ISectionElement elementTmp = null;
            if (tmpSectionElementArray != null)
            {
                for (int i = 0; i < tmpSection.Length - 1; i++)
                {
                    for (int j = i + 1; j < tmpSection.Length; j++)
                    {
                        // Elements with a null or empty `DisplayOrder` are never compared or
                        // swapped, so they keep their positions.
                        if (tmpSectionElementArray[j].DisplayOrder != null && tmpSectionElementArray[j].DisplayOrder != "")
                        {
                            if (tmpSectionElementArray[i].DisplayOrder != null && tmpSectionElementArray[i].DisplayOrder != "")
                            {
                                // Each slot `i` swaps with any later, smaller order, so the
                                // smallest order reaches slot `i`. Orders 3,1,2 become 1,3,2 and
                                // then 1,2,3. A non-numeric `DisplayOrder` makes `Convert.ToInt32`
                                // throw `FormatException`.
                                if (Convert.ToInt32(tmpSectionElementArray[i].DisplayOrder) > Convert.ToInt32(tmpSectionElementArray[j].DisplayOrder))
                                {
                                    elementTmp = tmpSectionElementArray[j];
                                    tmpSectionElementArray[j] = tmpSectionElementArray[i];
                                    tmpSectionElementArray[i] = elementTmp;
                                }
                            }
                        }
                    }
                }
            }
            return tmpSectionElementArray;
        }

        /// <summary>
        /// to display the rows (based on that group name) for first time on load
        /// </summary>
        private void OnLoadGrouping()
        {
            // Hides every row of both grids before revealing just the first group of each.
            for (int j = 0; j < dgvConfiguration.RowCount; j++)
            {
                dgvConfiguration.Rows[j].Visible = false;
            }
            for (int j = 0; j < dgvFunctional.RowCount; j++)
            {
                dgvFunctional.Rows[j].Visible = false;
            }
            // Dictionary values are the start row of each group. The first value that is not 0 is
            // therefore the start of the second group and the end of the first.
            if (ConfigurationGroupingsDictionary.Count > 0)
            {
                int tmp = 0;
                int temp = dgvConfiguration.RowCount;
                foreach (string tabItemName in ConfigurationGroupingsDictionary.Keys)
                {
                    temp = ConfigurationGroupingsDictionary[tabItemName];
                    // `tmp` stays 0, so with {A:0, B:5} key A is skipped and key B shows rows 0–4,
                    // which is group A. If every value is 0, no rows are shown.
                    if (tmp != temp)
                    {
                        for (int i = tmp; i < temp; i++)
                        {
                            // Every row's `Tag` must hold a bool, or this cast throws.
                            bool tag = (bool)dgvConfiguration.Rows[i].Tag;
                            dgvConfiguration.Rows[i].Visible = tag;
                        }
                        break;
                    }
                }
            }
            if (FunctionalGroupingsDictionary.Count > 0)
            {
                int tmp = 0;
                int temp = dgvFunctional.RowCount;
                foreach (string tabItemName in FunctionalGroupingsDictionary.Keys)
                {
                    temp = FunctionalGroupingsDictionary[tabItemName];
                    if (tmp != temp)
                    {
                        for (int i = tmp; i < temp; i++)
                        {
                            bool tag = (bool)dgvFunctional.Rows[i].Tag;
                            dgvFunctional.Rows[i].Visible = tag;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Click event to display the rows on clicking the grouping
        /// </summary>
        private void tsbConfiguration_Click(object sender, EventArgs e)
        {
            // Clears `bDoValidation`, then shows only the configuration group named by the clicked
            // button.
            bDoValidation = false;
            MakeVisibleConfigGroupItems(sender);  
        }

        /// <summary>
        /// Display the configuration parameters based on the selection of grouping tool items
        /// </summary>
        private void MakeVisibleConfigGroupItems(object sender)
        {
            // With no rows there is nothing to show, and the meter label keeps its current state.
            if (this.dgvConfiguration.RowCount <= 0)
            {
                return;
            }
            for (int j = 0; j < this.dgvConfiguration.RowCount; j++)
            {
                this.dgvConfiguration.Rows[j].Visible = false;
            }
            string OName;
            // Drops the first three characters of the button name, so a button named "tsbMeters"
            // selects group "Meters". A name shorter than three characters makes `Remove` throw.
            OName = ((TabStripButton)sender).Name.Remove(0, 3);
            if (OName == "Meters")
            {
                lblMeterTabText.Enabled = true;
                // The Meters label is hidden for models listed in `Member.NGTModels`. If that list
                // is null, the label is shown. `cbModelNumber` must have a selected item here.
                if (Member.NGTModels != null)
                {
                    if (Member.NGTModels.Contains(cbModelNumber.SelectedItem.ToString()))
                    {
                        lblMeterTabText.Visible = false;
                    }
                    else
                    {
                        lblMeterTabText.Visible = true;
                    }
                }
                else
                {
                    lblMeterTabText.Visible = true;
                }
            }
            else
            {
                lblMeterTabText.Enabled = false;
                lblMeterTabText.Visible = false;
            }
            // A group name that is not a dictionary key leaves every configuration row hidden.
            if (ConfigurationGroupingsDictionary.ContainsKey(OName))
            {
                // When both element lists exist, rows are matched by walking the element list.
                // Otherwise, the group's contiguous row range from the dictionary is shown.
                if (InitelementConfig != null)
                {
                    if (tmpConfig != null)
                    {
                        bool tabMatch = false;

                        foreach (ISectionElement element in InitelementConfig)
                        {

                            // A Heading element opens a group. Every following non-heading element
                            // belongs to it until the next heading resets `tabMatch`.
                            if (element.Type == "Heading")
                            {
                                if (element.Name == OName)
                                {
                                    tabMatch = true;
                                }
                                else
                                {
                                    tabMatch = false;
                                }
                            }
                            if (element.Type != "Heading" & tabMatch
                                && uiContext.ControlMapper.ContainsKey(element.Name))
                            {
                                DataGridViewRow rows = (DataGridViewRow)uiContext.ControlMapper[element.Name];
                                // An `Index` of -1 means the mapped row is not part of a grid, so
                                // it is skipped.
                                if (rows.Index != -1)
                                {
                                    bool tag = (bool)dgvConfiguration.Rows[rows.Index].Tag;
                                    // Without Intelliset installed, only the
                                    // "EnableIntellisetat=Key" row of this group may appear, and
                                    // only as its `Tag` allows.
                                    if (OName == "IntellisetAndProductShieldSettings" && !IsIntellisetInstalled)
                                    {
                                        if (element.Name != "EnableIntellisetat=Key")
                                        {
                                            dgvConfiguration.Rows[rows.Index].Visible = false;
                                        }
                                        else
                                        {
                                            dgvConfiguration.Rows[rows.Index].Visible = tag;
                                        }
                                    }
                                    else if (element.Name == "RTS1Offset" || element.Name == "RTS2Offset" || element.Name == "RTS3Offset" || element.Name == "SAT2Offset" || element.Name == "SAT3Offset")
                                    {
                                        // Each offset row is paired with the sensor row whose
                                        // value decides whether the offset applies.
                                        string tempSensor = "";
                                        if (element.Name == "RTS1Offset")
                                        {
                                            tempSensor = "RemoteTempSensor1";
                                        }
                                        else if (element.Name == "RTS2Offset")
                                        {
                                            tempSensor = "RemoteTempSensor2";
                                        }
                                        else if (element.Name == "RTS3Offset")
                                        {
                                            tempSensor = "RemoteTempSensor3";
                                        }
                                        else if (element.Name == "SAT2Offset")
                                        {
                                            tempSensor = "SAT2";
                                        }
                                        else if (element.Name == "SAT3Offset")
                                        {
                                            tempSensor = "SAT3";
                                        }
                                        DataGridViewRow RemoteTempSensor = (DataGridViewRow)uiContext.ControlMapper[tempSensor];
                                        DataGridViewRow RTSOffset = (DataGridViewRow)uiContext.ControlMapper[element.Name];
                                        // The offset row is shown only for an "On", "RRAT" or
                                        // "RSAT" sensor value, or the localized "Installed" text.
                                        // Its `Tag` is updated too, so later `Tag`-based
                                        // redisplays keep the same result.
                                        if (RemoteTempSensor != null && RemoteTempSensor.Cells[3].Value != null && (RemoteTempSensor.Cells[3].Value.ToString() == "On" ||
                                            (RemoteTempSensor.Cells[3].Value.ToString() == "RRAT" || RemoteTempSensor.Cells[3].Value.ToString() == "RSAT" || RemoteTempSensor.Cells[3].Value.ToString() == LanguageElementResource.GetOtherLanguageText("Installed"))))
                                        {
                                            dgvConfiguration.Rows[rows.Index].Visible = true;
                                            dgvConfiguration.Rows[rows.Index].Tag = true;
                                            if (RemoteTempSensor.Cells[3].Value.ToString() == "RRAT")
                                            {
                                                // The label cell (index 2) is renamed to match the
                                                // sensor's role. For "On" or Installed it keeps its
                                                // current text.
                                                RTSOffset.Cells[2].Value = LanguageElementResource.GetOtherLanguageText("RRAT Calibration Offset");
                                            }
                                            if (RemoteTempSensor.Cells[3].Value.ToString() == "RSAT")
                                            {
                                                RTSOffset.Cells[2].Value = LanguageElementResource.GetOtherLanguageText("RSAT Calibration Offset");
                                            }
                                        }
                                        else
                                        {
                                            dgvConfiguration.Rows[rows.Index].Visible = false;
                                            dgvConfiguration.Rows[rows.Index].Tag = false;
                                        }

                                    }
                                    else
                                    {
                                        // All other rows of the matching group follow their stored
                                        // `Tag`.
                                        dgvConfiguration.Rows[rows.Index].Visible = tag;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Finds the group's end as the first start index greater than its own. With
                    // {A:0, B:4, C:9} and 12 rows, B shows rows 4–8 and C shows rows 9–11. The
                    // scan relies on keys enumerating in ascending start order.
                    int selectedTabItemRowIndex = ConfigurationGroupingsDictionary[OName];
                    int temp = dgvConfiguration.RowCount;
                    bool flag = false;
                    foreach (string tabItemName in ConfigurationGroupingsDictionary.Keys)
                    {
                        temp = ConfigurationGroupingsDictionary[tabItemName];
                        if (temp < selectedTabItemRowIndex)
                        {
                            temp = dgvConfiguration.RowCount;
                            continue;
                        }
                        // When another key shares the same start index and comes after the
                        // selected one, the selected group is empty. `temp` then equals the start,
                        // and no rows are shown.
                        if (temp == selectedTabItemRowIndex)
                        {
                            if (flag)
                            {
                                break;
                            }
                            if (OName == tabItemName)
                            {
                                flag = true;
                            }
                            temp = dgvConfiguration.RowCount;
                            continue;
                        }
                        break;
                    }
                    for (int i = selectedTabItemRowIndex; i < temp; i++)
                    {
                        bool tag = (bool)dgvConfiguration.Rows[i].Tag;
                        dgvConfiguration.Rows[i].Visible = tag;
                    }
                }
            }
        }

        /// <summary>
        /// Click event for the Dsiplay All parameters
        /// </summary>
        private void tsbDisplayAllParameters_Click(object sender, EventArgs e)
        {
            // `FlagConfigTemp` holds the index of the last heading row. `FlagConfigbool` counts
            // the rows with a true `Tag` seen since that heading.
            int FlagConfigbool = 0;
            int FlagConfigTemp = 0;
            // Commits any pending cell edit first, so the value cells read below reflect what the
            // user typed.
            this.dgvConfiguration.CommitEdit(DataGridViewDataErrorContexts.Commit);
            for (int j = 0; j < dgvConfiguration.RowCount; j++)
            {
                bool tag = (bool)dgvConfiguration.Rows[j].Tag;
                 // Heading rows are always shown, since their `tag` is forced true. The previous
                 // heading is hidden, though, if none of its rows had a true `Tag`.
                 if (dgvConfiguration.Rows[j].Cells["dgvConfigurationElement"]!= null && dgvConfiguration.Rows[j].Cells["dgvConfigurationElement"].Tag!=null && dgvConfiguration.Rows[j].Cells["dgvConfigurationElement"].Tag.ToString() == "Heading")
                    {
                        // Example: a heading at row 0, rows 1–2 with `Tag` false, and a heading at
                        // row 3 hide row 0 when row 3 is reached.
                        if (j > FlagConfigTemp && FlagConfigbool == 0)
                        {
                            dgvConfiguration.Rows[FlagConfigTemp].Visible = false;
                        }
                        FlagConfigTemp = j;
                        tag = true;
                        FlagConfigbool = 0;
                    }
                    else if (tag)
                    {
                        FlagConfigbool++;
                    }
                dgvConfiguration.Rows[j].Visible = tag;
            }
            // Applies the same empty-group check to the last heading, which no later heading
            // closes. The row count check avoids indexing an empty grid.
            if (FlagConfigbool == 0 && dgvConfiguration.Rows.Count > 0)
            {
                dgvConfiguration.Rows[FlagConfigTemp].Visible = false;
            }
            // Re-derives each remote sensor's offset row after the blanket `Tag` pass, with the
            // same rules as the group view. Both rows must be mapped.
            if (uiContext.ControlMapper.ContainsKey("RemoteTempSensor1")
                                && uiContext.ControlMapper.ContainsKey("RTS1Offset"))
            {
                DataGridViewRow row1 = (DataGridViewRow)uiContext.ControlMapper["RemoteTempSensor1"];
                DataGridViewRow row2 = (DataGridViewRow)uiContext.ControlMapper["RTS1Offset"];
                if (row1 != null && row1.Cells[3].Value != null && (row1.Cells[3].Value.ToString() == "On" ||
                    (row1.Cells[3].Value.ToString() == "RRAT" || row1.Cells[3].Value.ToString() == "RSAT")))
                {
                    if (row2 != null)
                    {
                        row2.Visible = true;
                        row2.Tag = true;
                        if (row1.Cells[3].Value.ToString() == "RRAT")
                        {
                            row2.Cells[2].Value = LanguageElementResource.GetOtherLanguageText("RRAT Calibration Offset");
                        }
                        if (row1.Cells[3].Value.ToString() == "RSAT")
                        {
                            row2.Cells[2].Value = LanguageElementResource.GetOtherLanguageText("RSAT Calibration Offset");
                        }
                    }
                }
                else
                {
                    if (row2 != null)
                    {
                        row2.Visible = false;
                        row2.Tag = false;
                    }
                }
            }
            if (uiContext.ControlMapper.ContainsKey("RemoteTempSensor2")
                && uiContext.ControlMapper.ContainsKey("RTS2Offset"))
            {
                DataGridViewRow row1 = (DataGridViewRow)uiContext.ControlMapper["RemoteTempSensor2"];
                DataGridViewRow row2 = (DataGridViewRow)uiContext.ControlMapper["RTS2Offset"];
                if (row1 != null && row1.Cells[3].Value != null && (row1.Cells[3].Value.ToString() == "On" ||
                    (row1.Cells[3].Value.ToString() == "RRAT" || row1.Cells[3].Value.ToString() == "RSAT")))
                {
                    if (row2 != null)
                    {
                        row2.Visible = true;
                        row2.Tag = true;
                        if (row1.Cells[3].Value.ToString() == "RRAT")
                        {
                            row2.Cells[2].Value = LanguageElementResource.GetOtherLanguageText("RRAT Calibration Offset");
                        }
                        if (row1.Cells[3].Value.ToString() == "RSAT")
                        {
                            row2.Cells[2].Value = LanguageElementResource.GetOtherLanguageText("RSAT Calibration Offset");
                        }
                    }
                }
                else
                {
                    if (row2 != null)
                    {
                        row2.Visible = false;
                        row2.Tag = false;
                    }
                }
            }
            if (uiContext.ControlMapper.ContainsKey("RemoteTempSensor3")
                && uiContext.ControlMapper.ContainsKey("RTS3Offset"))
            {
                DataGridViewRow row1 = (DataGridViewRow)uiContext.ControlMapper["RemoteTempSensor3"];
                DataGridViewRow row2 = (DataGridViewRow)uiContext.ControlMapper["RTS3Offset"];
                // RemoteTempSensor3's offset is shown only for "On". Its label text is not
                // changed.
                if (row1 != null && row1.Cells[3].Value.ToString() == "On")
                {
                    if (row2 != null)
                    {
                        row2.Visible = true;
                        row2.Tag = true;
                    }
                }
                else
                {
                    if (row2 != null)
                    {
                        row2.Visible = false;
                        row2.Tag = false;
                    }
                }
            }
            // The Meters label belongs only to the Meters group view, so it is hidden when all
            // groups are shown.
            lblMeterTabText.Visible = false;
            // Re-hides the Intelliset group's rows, except the "EnableIntellisetat=Key" row, when
            // Intelliset is not installed. This overrides their `Tag` values from the pass above.
            if (ConfigurationGroupingsDictionary.ContainsKey("IntellisetAndProductShieldSettings"))
            {
                if (!IsIntellisetInstalled)
                {
                    if (InitelementConfig != null)
                    {
                        if (tmpConfig != null)
                        {
                            bool tabMatch = false;

                            foreach (ISectionElement element in InitelementConfig)
                            {

                                if (element.Type == "Heading")
                                {
                                    if (element.Name == "IntellisetAndProductShieldSettings")
                                    {
                                        tabMatch = true;
                                    }
                                    else
                                    {
                                        tabMatch = false;
                                    }
                                }
                                if (element.Type != "Heading" & tabMatch
                                    && uiContext.ControlMapper.ContainsKey(element.Name))
                                {
                                    DataGridViewRow rows = (DataGridViewRow)uiContext.ControlMapper[element.Name];
                                    if (element.Name != "EnableIntellisetat=Key")
                                    {
                                        dgvConfiguration.Rows[rows.Index].Visible = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Click event to display the rows on clicking the grouping
        /// </summary>
        private void tsbFunctional_Click(object sender, EventArgs e)
        {
            // A null sender has no button name to derive a group from, so the click is ignored.
            if (sender == null)
            {
                return;
            }
            bDoValidation=false;
            MakeVisibleFunctionalGroupItems(sender);
        }

        /// <summary>
        /// Shows only the functional group named by the clicked button. It applies the CNF6/CNF26
        /// air-speed rules and the reset-meter message, then re-syncs the Temp Control options.
        /// `CheckIsNewIntelliset` is always cleared on exit.
        /// </summary>
        private void MakeVisibleFunctionalGroupItems(object sender)
        {
            // The `finally` clears `CheckIsNewIntelliset` on every exit, including the early
            // return for an empty grid and any exception.
            try
            {
                if (this.dgvFunctional.RowCount <= 0)
                {
                    return;
                }
                for (int j = 0; j < this.dgvFunctional.RowCount; j++)
                {
                    this.dgvFunctional.Rows[j].Visible = false;
                }
                string OName;
                // As on the configuration side, the group key is the button name without its
                // three-character prefix.
                OName = ((TabStripButton)sender).Name.Remove(0, 3);
                if (OName == "ResetMaintenanceHourMeters")
                {
                    lblResetHourMeterTabText.Enabled = true;
                    lblResetHourMeterTabText.Visible = true;
                }
                else
                {
                    lblResetHourMeterTabText.Enabled = false;
                    lblResetHourMeterTabText.Visible = false;
                }
                if (FunctionalGroupingsDictionary.ContainsKey(OName))
                {
                    if (InitelementFunc != null)
                    {
                        if (tmpFunc != null)
                        {
                            // 2 selects the validation message. 0 means no active meters, 1 means
                            // none need a reset, and 3 means a row reads "Reset", which gives a
                            // blank label.
                            int notsetFlag = 2;
                            bool tabMatch = false;

                            foreach (ISectionElement element in InitelementFunc)
                            {
                                if (element.Type == "Heading")
                                {
                                    if (element.Name == OName)
                                    {
                                        tabMatch = true;
                                    }
                                    else
                                    {
                                        tabMatch = false;
                                    }
                                }
                                if (element.Type != "Heading" & tabMatch
                                    && uiContext.ControlMapper.ContainsKey(element.Name))
                                {
                                    DataGridViewRow rows = (DataGridViewRow)uiContext.ControlMapper[element.Name];
                                    if (rows.Index != -1)
                                    {
                                        bool tag = (bool)dgvFunctional.Rows[rows.Index].Tag;
                                        dgvFunctional.Rows[rows.Index].Visible = tag;
                                        // CNF6's edited, uncommitted value picks which air-speed
                                        // row applies: "ON" hides "AirSpeed" and "OFF" hides
                                        // "AirSpeed2".
                                        if (uiContext.ControlMapper.ContainsKey("CNF6"))
                                        {
                                            var item = ((DataGridViewRow)uiContext.ControlMapper["CNF6"]).Cells[3].EditedFormattedValue;
                                            if (item.ToString() == "ON" && element.Name == "AirSpeed")
                                            {
                                                dgvFunctional.Rows[rows.Index].Visible = false;
                                            }
                                            else if (item.ToString() == "OFF" && element.Name == "AirSpeed2")
                                            {
                                                dgvFunctional.Rows[rows.Index].Visible = false;
                                            }
                                            if (uiContext.ControlMapper.ContainsKey("CNF26"))
                                            {
                                                var cnf26 = ((DataGridViewRow)uiContext.ControlMapper["CNF26"]).Cells[3].EditedFormattedValue;
                                                // With CNF6 and CNF26 both "ON", the row whose
                                                // `Text` is "Air Flow" is locked read-only in red.
                                                // Every other row of the group is made editable with
                                                // the style `SetForeColor` returns for false.
                                                if (item.ToString() == "ON" && cnf26.ToString() == "ON" && element.Text == "Air Flow")
                                                {
                                                    dgvFunctional.Rows[rows.Index].ReadOnly = true;
                                                    dgvFunctional.Rows[rows.Index].DefaultCellStyle = SetForeColor(true, EnumForeColor.Red);
                                                }
                                                else
                                                {
                                                    dgvFunctional.Rows[rows.Index].ReadOnly = false;
                                                    dgvFunctional.Rows[rows.Index].DefaultCellStyle = SetForeColor(false, EnumForeColor.Red);
                                                }
                                            }
                                        }
                                        // Recomputed for each row while the controller is active.
                                        // Once a shown row reads "Reset", the value 3 sticks.
                                        // Otherwise it is reset to 0 per row, so the last row
                                        // decides: rows "On" then "Off" end at 0.
                                        if (OName == "ResetMaintenanceHourMeters")
                                        {
                                            if (isControllerActive)
                                            {
                                                if (notsetFlag < 3)
                                                {
                                                    notsetFlag = 0;
                                                    if (tag == true)
                                                    {
                                                        if (dgvFunctional.Rows[rows.Index].Cells[1].Value.ToString() == "Reset")
                                                        {
                                                            notsetFlag = 3;
                                                        }
                                                        else if (dgvFunctional.Rows[rows.Index].Cells[1].Value.ToString() != "Reset" && (dgvFunctional.Rows[rows.Index].Cells[1].Value.ToString() == "On" || dgvFunctional.Rows[rows.Index].Cells[1].Value.ToString() == "Resume"))
                                                        {
                                                            notsetFlag = 1;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                notsetFlag = 2;
                                            }
                                            // The label is rewritten for each row, so the text
                                            // left showing comes from the last row processed.
                                            switch (notsetFlag)
                                            {
                                                case 0:
                                                    lblResetHourMeterTabText.Text = "There Are No Active Maintenance Hour Meters Running";
                                                    break;
                                                case 1:
                                                    lblResetHourMeterTabText.Text = "There Are No Meters Requiring Reset At This Time";
                                                    break;
                                                case 2:
                                                    lblResetHourMeterTabText.Text = Renritia.Common.Resources.MessageResource.ValidationForReset;
                                                    break;
                                                default:
                                                    lblResetHourMeterTabText.Text = " ";
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Same contiguous-range search as for configuration groups: the end is the
                        // next larger start index, or the row count.
                        int selectedTabItemRowIndex = FunctionalGroupingsDictionary[OName];
                        int temp = dgvFunctional.RowCount;
                        bool flag = false;
                        foreach (string tabItemName in FunctionalGroupingsDictionary.Keys)
                        {
                            temp = FunctionalGroupingsDictionary[tabItemName];
                            if (temp < selectedTabItemRowIndex)
                            {
                                temp = dgvFunctional.RowCount;
                                continue;
                            }
                            if (temp == selectedTabItemRowIndex)
                            {
                                if (flag)
                                {
                                    break;
                                }
                                if (OName == tabItemName)
                                {
                                    flag = true;
                                }
                                temp = dgvFunctional.RowCount;
                                continue;
                            }
                            break;
                        }
                        for (int i = selectedTabItemRowIndex; i < temp; i++)
                        {
                            bool tag = (bool)dgvFunctional.Rows[i].Tag;
                            dgvFunctional.Rows[i].Visible = tag;
                        }
                    }
                    // Runs after either display path, and only when the group name was a key.
                    CheckForRAT2AndTempControlValidation();
                }
            }
            finally
            {
                // Clearing here means the "new Intelliset" path of
                // `CheckForRAT2AndTempControlValidation` runs only once after the flag is set.
                CheckIsNewIntelliset = false;
            }
        }

        /// <summary>
        /// Keeps the Temp Control combo's RAT-2 and Curb options in step with the sensor settings.
        /// Normally it re-reads the remote sensor rows. When `CheckIsNewIntelliset` is set, it
        /// reuses the stored `IsRAT2Set` and `IsCurbRATSet` flags instead.
        /// </summary>
        private void CheckForRAT2AndTempControlValidation()
        {
            if (!CheckIsNewIntelliset)
            {
                // Model checks use the base model name when `MasterXMLReader` returns one.
                // Otherwise they fall back to the selected model number.
                string aliasModelName = new MasterXMLReader().GetBaseModelNameByModelName(selectedModelNumber);
                if (string.IsNullOrEmpty(aliasModelName))
                {
                    aliasModelName = selectedModelNumber;
                }
                // For these models, RemoteTempSensor2 alone decides the options, and the
                // RemoteTempSensor3 check is skipped.
                if (selectedModelNumber == "NDW136N0AF0" || selectedModelNumber == "NDW236N0AF0" || selectedModelNumber == "NDW176N0AF0"
                    || selectedModelNumber == "NDW276N0AF0" || aliasModelName== "NDKA3HN6LFJ2" || aliasModelName== "NDKA3HN6LFJ3")
                {
                    if (uiContext.ControlMapper.ContainsKey("RemoteTempSensor2"))
                    {
                        CheckIfRemoteTempSensor2SetToRAT2();
                        return;
                    }
                }
                // For the six listed base models, RemoteTempSensor3 is not consulted.
                if (uiContext.ControlMapper.ContainsKey("RemoteTempSensor3")
                        && aliasModelName != "NDK537N6LHD2"
                        && aliasModelName != "NDK537N6LHD3"
                        && aliasModelName != "NDK577N6LHD2"
                        && aliasModelName != "NDK577N6LHD3"
                        && aliasModelName != "NDVE7FN6LHD2"
                        && aliasModelName != "NDVE7FN6LHD3")
                {
                    CheckIfRemoteTempSensor3SetToRAT2();
                }
            }
            else
            {
                if (uiContext.ControlMapper.ContainsKey("TempControl"))
                {
                    // Adds the option matching the stored flag. Curb takes priority, and "Return
                    // Air 2" is added only when neither option is present.
                    if (IsRAT2Set || IsCurbRATSet)
                    {
                        DataGridViewComboBoxCell combo = (DataGridViewComboBoxCell)((DataGridViewRow)uiContext.ControlMapper["TempControl"]).Cells[2];
                        if (IsCurbRATSet)
                        {
                            if (!combo.Items.Contains("Curb Return Air"))
                            {
                                combo.Items.Add("Curb Return Air");
                            }
                        }
                        else
                        {
                            if ((!combo.Items.Contains("Return Air 2")) && (!combo.Items.Contains("Curb Return Air")))
                            {
                                combo.Items.Add("Return Air 2");
                            }
                        }
                    }
                    else
                    {
                        DataGridViewRow RowTempControl = (DataGridViewRow)uiContext.ControlMapper["TempControl"];
                        DataGridViewComboBoxCell combo = (DataGridViewComboBoxCell)RowTempControl.Cells[2];

                        if (RowTempControl.Cells[2].EditedFormattedValue.ToString() == "Return Air 2" || RowTempControl.Cells[2].EditedFormattedValue.ToString() == "Curb Return Air")
                        {
                            // Moves the selection to the first item before removal, so the cell is
                            // not left holding a value that is no longer in its list. The combo
                            // must have at least one item.
                            combo.Value = combo.Items[0];
                        }
                        if (combo.Items.Contains("Return Air 2"))
                        {
                            combo.Items.Remove("Return Air 2");
                        }
                        if (combo.Items.Contains("Curb Return Air"))
                        {
                            combo.Items.Remove("Curb Return Air");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// If Remote Temp Sensor 2 is set to RAT2 or Curb Return Air remove Heating and Cooling sensor from Temp Control.
        /// If Remote Temp Sensor 2 is NOT set to RAT2 or Curb Return Air remove Return Air 2 and Curb Return Air from Temp Control.
        /// </summary>
        private void CheckIfRemoteTempSensor2SetToRAT2()
        {
            // The caller has already checked that "RemoteTempSensor2" is mapped.
            DataGridViewRow Row = (DataGridViewRow)uiContext.ControlMapper["RemoteTempSensor2"];
            // Uses the edited, uncommitted value so a change the user is still making takes effect
            // immediately.
            if (Row.Cells[3].EditedFormattedValue.ToString() == "RAT-2" || Row.Cells[3].EditedFormattedValue.ToString() == "CURB RAT")
            {
                if (uiContext.ControlMapper.ContainsKey("TempControl"))
                {
                    var rowMappedControl = (DataGridViewRow)uiContext.ControlMapper["TempControl"];
                    DataGridViewComboBoxCell combo = (DataGridViewComboBoxCell)rowMappedControl.Cells[2];

                    // The selected sensor decides which Temp Control option is offered. The option
                    // of the other choice, left from an earlier pass, is removed, the selection
                    // moved off it first.
                    if (Row.Cells[3].EditedFormattedValue.ToString() == "CURB RAT")
                    {
                        UIManager.RemoveComboOption(combo, "Return Air 2");
                        if (!combo.Items.Contains("Curb Return Air"))
                        {
                            combo.Items.Add("Curb Return Air");
                        }
                        IsCurbRATSet = true;
                    }
                    else
                    {
                        UIManager.RemoveComboOption(combo, "Curb Return Air");
                        if (!combo.Items.Contains("Return Air 2") && !combo.Items.Contains("Curb Return Air"))
                        {
                            combo.Items.Add("Return Air 2");
                        }
                    }

                    // `IsRAT2Set` is set for both "RAT-2" and "CURB RAT". Both flags change here
                    // only when a "TempControl" row exists.
                    IsRAT2Set = true;
                }
            }
            else
            {
                // Both flags are cleared for any other sensor value, even when no "TempControl"
                // row is mapped.
                IsRAT2Set = false;
                IsCurbRATSet = false;
                if (uiContext.ControlMapper.ContainsKey("TempControl"))
                {
                    var rowMappedControl = (DataGridViewRow)uiContext.ControlMapper["TempControl"];
                    DataGridViewComboBoxCell combo = (DataGridViewComboBoxCell)rowMappedControl.Cells[2];

                    if (rowMappedControl.Cells[2].EditedFormattedValue.ToString() == "Return Air 2" || rowMappedControl.Cells[2].EditedFormattedValue.ToString() == "Curb Return Air")
                    {
                        // Any Return Air 2 or Curb selection falls back to the first item before
                        // those options are removed.
                        combo.Value = combo.Items[0];
                    }
                    if (combo.Items.Contains("Return Air 2"))
                    {
                        combo.Items.Remove("Return Air 2");
                    }
                    if (combo.Items.Contains("Curb Return Air"))
                    {
                        combo.Items.Remove("Curb Return Air");
                    }
                }
            }
        }
        #endregion
    }
}
