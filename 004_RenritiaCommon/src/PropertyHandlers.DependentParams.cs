/*
 * Shows, hides, locks and reformats rows of a settings grid in response to edits. Each handler
 * gets a Context whose Control is the edited DataGridViewRow and whose Element describes the
 * edited setting. Most handlers read the edited text from the row's "<grid name>Value" cell, match
 * it against the element's enumerations or against fixed or localized strings, and walk the
 * comma-separated ElementMap to change the dependent rows found through ControlMapper or GetRow.
 * When a row's Visible changes, its Tag usually gets the same boolean, and often the mapped
 * ISectionElement's Visible does too. Two Convert/Revert pairs turn a stored temperature into
 * display text with a unit and back, using a fixed stored value for "Off". RemotePanelChanged sets
 * _isNumOfRemPanelsInstalled, and OnRemotePanelShow reads it, so the first must run before the
 * second for the lock row to follow the current choice.
 */
using System;


using System.ComponentModel;

using System.Windows.Forms;

using System.Text.RegularExpressions;
using System.Globalization;

using Renritia.ControlLibrary;

using Renritia.Common.Resources;

namespace Renritia.Common
{
    public sealed partial class PropertyHandlers
    {
        /// <summary>
        /// Hide/show dependent params based on element value
        /// </summary>
        /// <param name="context">Context param</param>
        public void HideDependentParams(Context context)
        {
            string columnName = "Value";
            DataGridViewRow formatter = context.Control as DataGridViewRow;
            // Column names are the grid's Name followed by a suffix, so one handler serves any
            // grid that follows this naming; e.g. a grid named "Sensors" has its value column at
            // "SensorsValue".
            string currentValueColumnName = formatter.DataGridView.Name + columnName;
            char[] splitter = new char[] { ',' };
            // The value cell is cast to a combo box. EditedFormattedValue is read below, so the
            // handler sees the text shown in the cell, including an edit that is not yet
            // committed.
            DataGridViewComboBoxCell cell = formatter.Cells[currentValueColumnName] as DataGridViewComboBoxCell;
            ISectionElementEnumeration[] enums = context.Element.GetEnumerations();
            // Only the enumeration whose display Value equals the shown text drives the logic. The
            // comparison is exact and case-sensitive, and if nothing matches, no row is touched.
            foreach (ISectionElementEnumeration element in enums)
            {
                if (cell.EditedFormattedValue.ToString() == element.Value)
                {
                    // Together the four tests mean the enumeration has two to five entries and the
                    // chosen entry's Key is positive. For example, in a two-entry list the entry
                    // with Key 1 takes this show branch, while the entry with Key 0 takes the hide
                    // branch in the else further down. Any list of one entry, or of six or more,
                    // always takes the hide branch.
                    if ((enums.Length == 2 && element.Key > 0) || (enums.Length == 3 && element.Key > 0) || (enums.Length == 4 && element.Key > 0) || (enums.Length == 5 && element.Key > 0))
                    {
                        // A null ElementMap means the setting has no dependents, so the selection
                        // changes nothing in this branch.
                        if (context.Element.ElementMap != null)
                        {
                            // ElementMap is split on commas, empty entries are dropped and each
                            // name is trimmed, so "A, ,B" yields "A" and "B".
                            foreach (string elementMapName in context.Element.ElementMap.Split(splitter, StringSplitOptions.RemoveEmptyEntries))
                            {
                                string elementName = elementMapName.Trim();

                                // Names RemoteTempSensor1, RemoteTempSensor2 and RemoteTempSensor3
                                // are skipped, so their rows keep whatever state they had even
                                // when listed in the map.
                                if (elementName != "RemoteTempSensor1" && elementName != "RemoteTempSensor2" && elementName != "RemoteTempSensor3")
                                {
                                    // Only names with a registered control are processed. Later
                                    // ElementMapper[elementName] lookups expect the same name to
                                    // exist there too.
                                    if (context.ControlMapper.ContainsKey(elementName))
                                    {
                                        DataGridViewRow dataGridViewRow = null;
                                        if (context.ControlMapper.ContainsKey(elementName))
                                        {
                                            dataGridViewRow = context.ControlMapper[elementName] as DataGridViewRow;
                                        }
                                        // Both return-air rows are fetched for each mapped name
                                        // because several branches below show or hide them. Either
                                        // may be null when the grid has no such row.
                                        DataGridViewRow ratDataGridViewRow = null;
                                        DataGridViewRow curbRatRow = null;
                                        if (context.ControlMapper.ContainsKey("ReturnAir2Temperature"))
                                        {
                                            ratDataGridViewRow = context.ControlMapper["ReturnAir2Temperature"] as DataGridViewRow;
                                        }
                                        if (context.ControlMapper.ContainsKey("CURBRATTEMP"))
                                        {
                                            curbRatRow = context.ControlMapper["CURBRATTEMP"] as DataGridViewRow;
                                        }

                                        if (curbRatRow != null)
                                        {
                                            // The CURBRATTEMP row is hidden first on every pass.
                                            // Only the "CURB RAT" branches below make it visible
                                            // again, so any other choice leaves it hidden. Its Tag
                                            // is not changed here.
                                            curbRatRow.Visible = false;
                                        }
                                        // For RemoteSensor3, choosing "RAT-2" or "CURB RAT" hides
                                        // the sensor's own row and shows one of the two return-air
                                        // rows in its place. The continue at the end then skips
                                        // every later check for this name, including the
                                        // model-number override at the bottom of the loop.
                                        if (elementName == "RemoteSensor3")
                                        {
                                            if ((cell.EditedFormattedValue.ToString() == "RAT-2" || cell.EditedFormattedValue.ToString() == "CURB RAT"))
                                            {
                                                if (dataGridViewRow != null)
                                                {
                                                    dataGridViewRow.Visible = false;
                                                }
                                                if (cell.EditedFormattedValue.ToString() == "RAT-2")
                                                {
                                                    if (ratDataGridViewRow != null)
                                                    {
                                                        ratDataGridViewRow.Visible = true;
                                                        ratDataGridViewRow.Tag = true;

                                                    }

                                                    // This ElementMapper lookup has no ContainsKey
                                                    // guard, so ElementMapper needs a
                                                    // "ReturnAir2Temperature" entry whenever
                                                    // RemoteSensor3 is set to "RAT-2". Both its Enable
                                                    // and Visible flags are set.
                                                    ISectionElement elementResult = context.ElementMapper["ReturnAir2Temperature"];
                                                    elementResult.Enable = true;
                                                    elementResult.Visible = true;
                                                }
                                                else
                                                {
                                                    // For "CURB RAT", the curb row is shown and the
                                                    // RAT-2 row hidden only when the curb row exists.
                                                    // The CURBRATTEMP element is enabled in either case.
                                                    if (curbRatRow != null)
                                                    {
                                                        curbRatRow.Visible = true;
                                                        curbRatRow.Tag = true;
                                                        if (ratDataGridViewRow != null)
                                                        {
                                                            ratDataGridViewRow.Visible = false;
                                                        }
                                                    }

                                                    context.ElementMapper["CURBRATTEMP"].Enable = true;
                                                }
                                                continue;
                                            }
                                        }
                                        // This runs only when the RAT-2/CURB RAT block above did
                                        // not continue. With RemoteSensor3 set to "On", its own
                                        // row and element are shown, and the RAT-2 row and element
                                        // are hidden.
                                        if (elementName == "RemoteSensor3" && (cell.EditedFormattedValue.ToString() == "On"))
                                        {
                                            if (dataGridViewRow != null)
                                            {
                                                dataGridViewRow.Visible = true;
                                                dataGridViewRow.Tag = true;
                                            }

                                            context.ElementMapper[elementName].Visible = true;

                                            // Hide Return Air temp 2 sensor value if installed value is On.
                                            if (ratDataGridViewRow != null)
                                            {
                                                ratDataGridViewRow.Visible = false;
                                                context.ElementMapper["ReturnAir2Temperature"].Visible = false;
                                            }
                                        }

                                        else if (elementName == "RemoteSensor2")
                                        {
                                            // RemoteSensor2 follows the RemoteSensor3 handling
                                            // above for "RAT-2" and "CURB RAT". Here, though, the
                                            // ReturnAir2Temperature element only gets Enable and
                                            // its Visible flag is left unchanged.
                                            if ((cell.EditedFormattedValue.ToString() == "RAT-2" || cell.EditedFormattedValue.ToString() == "CURB RAT"))
                                            {
                                                if (dataGridViewRow != null)
                                                {
                                                    dataGridViewRow.Visible = false;
                                                }
                                                if (cell.EditedFormattedValue.ToString() == "RAT-2")
                                                {
                                                    if (ratDataGridViewRow != null)
                                                    {
                                                        ratDataGridViewRow.Visible = true;
                                                        ratDataGridViewRow.Tag = true;

                                                    }

                                                    context.ElementMapper["ReturnAir2Temperature"].Enable = true;
                                                }
                                                else
                                                {
                                                    if (curbRatRow != null)
                                                    {
                                                        curbRatRow.Visible = true;
                                                        curbRatRow.Tag = true;
                                                        if (ratDataGridViewRow != null)
                                                        {
                                                            ratDataGridViewRow.Visible = false;
                                                        }
                                                    }

                                                    context.ElementMapper["CURBRATTEMP"].Enable = true;
                                                }
                                                continue;
                                            }
                                        }
                                        // This chain is separate from the one above. "Installed"
                                        // and "On" give the same result for RemoteSensor2: its own
                                        // row and element are shown and the RAT-2 row is hidden.
                                        // The RAT-2 element's Visible flag is not touched.
                                        if (elementName == "RemoteSensor2" && (cell.EditedFormattedValue.ToString() == "Installed"))
                                        {
                                            if (dataGridViewRow != null)
                                            {
                                                dataGridViewRow.Visible = true;
                                                dataGridViewRow.Tag = true;
                                            }

                                            context.ElementMapper[elementName].Visible = true;

                                            // Hide Return Air temp 2 sensor value if installed value is Installed.
                                            if (ratDataGridViewRow != null)
                                            {
                                                ratDataGridViewRow.Visible = false;
                                            }
                                        }
                                        else if (elementName == "RemoteSensor2" && cell.EditedFormattedValue.ToString() == "On")
                                        {
                                            if (dataGridViewRow != null)
                                            {
                                                dataGridViewRow.Visible = true;
                                                dataGridViewRow.Tag = true;
                                            }

                                            context.ElementMapper[elementName].Visible = true;

                                            // Hide Return Air temp 2 sensor value if installed value is On.
                                            if (ratDataGridViewRow != null)
                                            {
                                                ratDataGridViewRow.Visible = false;
                                            }
                                        }
                                        else
                                        {
                                            // This else takes every mapped name not caught by the
                                            // two RemoteSensor2 cases, including RemoteSensor3 set
                                            // to "On" and any other dependent. So for
                                            // RemoteSensor3 the row shown at the "On" branch is
                                            // shown again here.
                                            if (dataGridViewRow != null)
                                            {
                                                dataGridViewRow.Visible = true;
                                                dataGridViewRow.Tag = true;
                                                context.ElementMapper[elementName].Visible = true;
                                            }
                                            // For models whose number starts with "TDS" and whose
                                            // row has more than one cell, cell 1's text is set
                                            // from the chosen enumeration value. For example,
                                            // choosing "Redundant RAT" sets it to "Redundant
                                            // Return Air Temp"; other values leave it unchanged.
                                            if (Utilities.SelModelNumber.StartsWith("TDS") && dataGridViewRow.Cells.Count > 1)
                                            {
                                                if (element.Value == "Remote Sensor2")
                                                {

                                                    dataGridViewRow.Cells[1].Value = "Remote 2";
                                                }
                                                else if (element.Value == "Redundant RAT")
                                                {
                                                    dataGridViewRow.Cells[1].Value = "Redundant Return Air Temp";
                                                }
                                            }
                                        }

                                        // The three checks below show the RemoteSensor1,
                                        // RemoteSensor2 or RemoteSensor3 row when the choice is
                                        // "On" or "Installed". They run after the branches above,
                                        // so they have the last word on those rows for this pass,
                                        // apart from the model check that follows.
                                        if (elementName == "RemoteSensor1")
                                        {
                                            if (cell.EditedFormattedValue.ToString() == "On" || cell.EditedFormattedValue.ToString() == "Installed")
                                            {
                                                if (context.ControlMapper.ContainsKey("RemoteSensor1"))
                                                {
                                                    DataGridViewRow dataGridViewRow1 = context.ControlMapper["RemoteSensor1"] as DataGridViewRow;
                                                    dataGridViewRow1.Visible = true;
                                                    dataGridViewRow1.Tag = true;
                                                }
                                            }
                                        }

                                        if (elementName == "RemoteSensor2")
                                        {
                                            if (cell.EditedFormattedValue.ToString() == "On" || cell.EditedFormattedValue.ToString() == "Installed")
                                            {
                                                if (context.ControlMapper.ContainsKey("RemoteSensor2"))
                                                {
                                                    DataGridViewRow dataGridViewRow2 = context.ControlMapper["RemoteSensor2"] as DataGridViewRow;
                                                    dataGridViewRow2.Visible = true;
                                                    dataGridViewRow2.Tag = true;
                                                }
                                            }
                                        }

                                        if (elementName == "RemoteSensor3")
                                        {
                                            if (cell.EditedFormattedValue.ToString() == "On" || cell.EditedFormattedValue.ToString() == "Installed")
                                            {
                                                if (context.ControlMapper.ContainsKey("RemoteSensor3"))
                                                {
                                                    DataGridViewRow dataGridViewRow3 = context.ControlMapper["RemoteSensor3"] as DataGridViewRow;
                                                    dataGridViewRow3.Visible = true;
                                                    dataGridViewRow3.Tag = true;
                                                }
                                            }
                                        }


                                        // For the seven model numbers listed, the RAT-2 row is
                                        // forced visible at the end of every iteration that gets
                                        // this far, undoing any hide earlier in the same
                                        // iteration. Iterations that hit a continue above skip
                                        // this.
                                        if ((Utilities.SelModelNumber == "NDK537N6LHD2") || (Utilities.SelModelNumber == "NDK537N6LHD3") || (Utilities.SelModelNumber == "NDK577N6LHD2") || (Utilities.SelModelNumber == "NDK577N6LHD3") || (Utilities.SelModelNumber == "NDVE7FN6LHD2") || (Utilities.SelModelNumber == "NEVE70N6LHD2") || (Utilities.SelModelNumber == "NDVE7FN6LHD3"))
                                        {
                                            if (ratDataGridViewRow != null)
                                            {
                                                ratDataGridViewRow.Visible = true;
                                                ratDataGridViewRow.Tag = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    else
                    {
                        // This is the hide branch: the chosen entry has Key zero or below, or the
                        // enumeration count is outside two to five. The same map parsing and
                        // RemoteTempSensor filtering apply as in the show branch.
                        if (context.Element.ElementMap != null)
                        {
                            foreach (string elementMapName in context.Element.ElementMap.Split(splitter, StringSplitOptions.RemoveEmptyEntries))
                            {
                                string elementName = elementMapName.Trim();

                                if (elementName != "RemoteTempSensor1" && elementName != "RemoteTempSensor2" && elementName != "RemoteTempSensor3")
                                {
                                    if (context.ControlMapper.ContainsKey(elementName))
                                    {
                                        // LowFuelAlarmPercent and FuelLevelSensor are hidden
                                        // whatever the chosen text. Their row Visible, row Tag and
                                        // element Visible are all cleared.
                                        if (elementName == "LowFuelAlarmPercent")
                                        {
                                            DataGridViewRow dataGridViewRow = context.ControlMapper[elementName] as DataGridViewRow;
                                            dataGridViewRow.Visible = false;
                                            dataGridViewRow.Tag = false;
                                            context.ElementMapper[elementName].Visible = false;
                                        }
                                        if (elementName == "FuelLevelSensor")
                                        {
                                            DataGridViewRow dataGridViewRow = context.ControlMapper[elementName] as DataGridViewRow;
                                            dataGridViewRow.Visible = false;
                                            dataGridViewRow.Tag = false;
                                            context.ElementMapper[elementName].Visible = false;
                                        }

                                        // RemoteSensor3 with "Off", or with an "On" entry whose
                                        // Key did not qualify for the show branch, hides the
                                        // RAT-2, CURBRATTEMP and RemoteSensor3 rows. Only the
                                        // RAT-2 element's Visible flag is cleared as well.
                                        if (elementName == "RemoteSensor3")
                                        {
                                            if (cell.EditedFormattedValue.ToString() == "Off" || cell.EditedFormattedValue.ToString() == "On")
                                            {
                                                if (context.ControlMapper.ContainsKey("ReturnAir2Temperature"))
                                                {
                                                    DataGridViewRow dataGridViewRow2 = context.ControlMapper["ReturnAir2Temperature"] as DataGridViewRow;
                                                    dataGridViewRow2.Visible = false;
                                                    dataGridViewRow2.Tag = false;
                                                    context.ElementMapper["ReturnAir2Temperature"].Visible = false;
                                                }

                                                if (context.ControlMapper.ContainsKey("CURBRATTEMP"))
                                                {
                                                    DataGridViewRow dataGridViewRow1 = context.ControlMapper["CURBRATTEMP"] as DataGridViewRow;
                                                    dataGridViewRow1.Visible = false;
                                                    dataGridViewRow1.Tag = false;
                                                }

                                                if (context.ControlMapper.ContainsKey("RemoteSensor3"))
                                                {
                                                    DataGridViewRow dataGridViewRow1 = context.ControlMapper["RemoteSensor3"] as DataGridViewRow;
                                                    dataGridViewRow1.Visible = false;
                                                    dataGridViewRow1.Tag = false;
                                                }

                                            }
                                        }
                                        if (elementName == "RemoteSensor2")
                                        {
                                            // For RemoteSensor2, "Not Installed" or "Off" hides
                                            // the same three kinds of row as above for sensor 2.
                                            // Unlike the RemoteSensor3 case, no element Visible
                                            // flag is changed.
                                            if (cell.EditedFormattedValue.ToString() == "Not Installed" || cell.EditedFormattedValue.ToString() == "Off")
                                            {
                                                if (context.ControlMapper.ContainsKey("ReturnAir2Temperature"))
                                                {
                                                    DataGridViewRow dataGridViewRow2 = context.ControlMapper["ReturnAir2Temperature"] as DataGridViewRow;
                                                    dataGridViewRow2.Visible = false;
                                                    dataGridViewRow2.Tag = false;
                                                }
                                                if (context.ControlMapper.ContainsKey("CURBRATTEMP"))
                                                {
                                                    DataGridViewRow dataGridViewRow1 = context.ControlMapper["CURBRATTEMP"] as DataGridViewRow;
                                                    dataGridViewRow1.Visible = false;
                                                    dataGridViewRow1.Tag = false;
                                                }

                                                if (context.ControlMapper.ContainsKey("RemoteSensor2"))
                                                {
                                                    DataGridViewRow dataGridViewRow1 = context.ControlMapper["RemoteSensor2"] as DataGridViewRow;
                                                    dataGridViewRow1.Visible = false;
                                                    dataGridViewRow1.Tag = false;
                                                }

                                            }
                                        }
                                        if (elementName == "RemoteSensor1")
                                        {
                                            // For RemoteSensor1, only its own row is hidden. It
                                            // has no return-air rows to clear.
                                            if (cell.EditedFormattedValue.ToString() == "Not Installed" || cell.EditedFormattedValue.ToString() == "Off")
                                            {
                                                if (context.ControlMapper.ContainsKey("RemoteSensor1"))
                                                {
                                                    DataGridViewRow dataGridViewRow1 = context.ControlMapper["RemoteSensor1"] as DataGridViewRow;
                                                    dataGridViewRow1.Visible = false;
                                                    dataGridViewRow1.Tag = false;
                                                }


                                            }
                                        }
                                        // The same seven-model override as in the show branch: the
                                        // RAT-2 row is made visible again right after the hides
                                        // above, whatever the selection was.
                                        if ((Utilities.SelModelNumber == "NDK537N6LHD2") || (Utilities.SelModelNumber == "NDK537N6LHD3") || (Utilities.SelModelNumber == "NDK577N6LHD2") || (Utilities.SelModelNumber == "NDK577N6LHD3") || (Utilities.SelModelNumber == "NDVE7FN6LHD2") || (Utilities.SelModelNumber == "NEVE70N6LHD2") || (Utilities.SelModelNumber == "NDVE7FN6LHD3"))
                                        {
                                            DataGridViewRow ratDataGridViewRow = null;
                                            if (context.ControlMapper.ContainsKey("ReturnAir2Temperature"))
                                            {
                                                ratDataGridViewRow = context.ControlMapper["ReturnAir2Temperature"] as DataGridViewRow;
                                            }
                                            if (ratDataGridViewRow != null)
                                            {
                                                ratDataGridViewRow.Visible = true;
                                                ratDataGridViewRow.Tag = true;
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
        /// Locks or unlocks every row named in ElementMap, depending on whether the chosen
        /// enumeration entry has Key 0.
        /// </summary>
        public void HignAmbDieselOffsetChange(Context context)
        {
            string columnName = "Value";

            DataGridViewRow dataGridViewRow = context.Control as DataGridViewRow;
            DataGridView dataGridView = dataGridViewRow.DataGridView;

            string currentValueColumnName = dataGridView.Name + columnName;
            string currentElementColumnName = dataGridView.Name + "Element";
            string currentIncludeOnCardColumnName = dataGridView.Name + "IncludeOnCard";
            // The first grid column's name is used as the check-box column. Its cells are cast to
            // DataGridViewCheckBoxCell below.
            string currentIsLockedColumnName = dataGridView.Columns[0].Name;
            char[] splitter = new char[] { ',' };

            DataGridViewComboBoxCell currentCell = dataGridViewRow.Cells[currentValueColumnName] as DataGridViewComboBoxCell;

            ISectionElementEnumeration[] enums = context.Element.GetEnumerations();
            foreach (ISectionElementEnumeration element in enums)
            {
                if (currentCell.EditedFormattedValue.ToString() == element.Value)
                {
                    DataGridViewRow tempDataGridRow = null;
                    if (context.Element.ElementMap != null)
                    {
                        // Map names are used without trimming, so the map must list them with no
                        // spaces after the commas for the ControlMapper lookup to match.
                        foreach (string elementMapName in context.Element.ElementMap.Split(splitter, StringSplitOptions.RemoveEmptyEntries))
                        {
                            if (context.ControlMapper.ContainsKey(elementMapName))
                            {
                                tempDataGridRow = context.ControlMapper[elementMapName] as DataGridViewRow;
                            }
                            // Key 0 disables the dependent row. Its check box is cleared, the row
                            // and its element and check-box cells become read-only, and the
                            // colours from SetBackForeColor(false) are applied.
                            if (element.Key == 0)
                            {
                                if (tempDataGridRow != null)
                                {
                                    (tempDataGridRow.Cells[currentIsLockedColumnName] as DataGridViewCheckBoxCell).Value = false;
                                    tempDataGridRow.Cells[currentIsLockedColumnName].ReadOnly = true;
                                    tempDataGridRow.DefaultCellStyle = Utilities.SetBackForeColor(false);
                                    tempDataGridRow.Cells[currentElementColumnName].ReadOnly = true;
                                    tempDataGridRow.Cells[currentIsLockedColumnName].ReadOnly = true;
                                    tempDataGridRow.ReadOnly = true;
                                }
                            }
                            else
                            {
                                if (tempDataGridRow != null)
                                {
                                    // For any other Key, the check box is cleared and unlocked
                                    // here only when isNewIntelliset is false. The check-box cell
                                    // is made editable again at the last line in every case, so
                                    // isNewIntelliset only decides whether the value is reset to
                                    // false.
                                    if (!Utilities.isNewIntelliset)
                                    {
                                        (tempDataGridRow.Cells[currentIsLockedColumnName] as DataGridViewCheckBoxCell).Value = false;
                                        tempDataGridRow.Cells[currentIsLockedColumnName].ReadOnly = false;
                                    }
                                    tempDataGridRow.DefaultCellStyle = Utilities.SetBackForeColor(true);
                                    tempDataGridRow.ReadOnly = false;
                                    // Setting the row editable would also open the element-name
                                    // cell, so it is set back to read-only right after.
                                    tempDataGridRow.Cells[currentElementColumnName].ReadOnly = true;
                                    tempDataGridRow.Cells[currentIsLockedColumnName].ReadOnly = false;
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides the single row whose key is the whole ElementMap string, which is not
        /// split. It records the outcome in _isNumOfRemPanelsInstalled for OnRemotePanelShow to
        /// use.
        /// </summary>
        public void RemotePanelChanged(Context context)
        {
            string columnName = "Value";

            DataGridViewRow dataGridViewRow = context.Control as DataGridViewRow;
            string currentValueColumnName = dataGridViewRow.DataGridView.Name + columnName;

            DataGridViewComboBoxCell currentCell = dataGridViewRow.Cells[currentValueColumnName] as DataGridViewComboBoxCell;

            ISectionElementEnumeration[] enums = context.Element.GetEnumerations();
            foreach (ISectionElementEnumeration element in enums)
            {
                if (currentCell.EditedFormattedValue.ToString() == element.Value)
                {
                    // Only a two-entry enumeration with the Key 1 entry chosen shows the row. Any
                    // other choice hides it, including Key 1 in a longer list.
                    if (enums.Length == 2 && element.Key == 1)
                    {
                        string key = context.Element.ElementMap;
                        if (context.ControlMapper.ContainsKey(key))
                        {
                            DataGridViewRow dataRow = context.ControlMapper[key] as DataGridViewRow;
                            dataRow.Visible = true;
                            dataRow.Tag = true;
                            context.ElementMapper[key].Visible = true;
                            // The flag is updated only when the mapped row is found in
                            // ControlMapper. If the key is missing, the flag keeps its previous
                            // value.
                            _isNumOfRemPanelsInstalled = true;
                        }
                    }
                    else
                    {
                        string key = context.Element.ElementMap;
                        if (context.ControlMapper.ContainsKey(key))
                        {
                            DataGridViewRow dataRow = context.ControlMapper[key] as DataGridViewRow;
                            dataRow.Visible = false;
                            dataRow.Tag = false;
                            context.ElementMapper[key].Visible = false;
                            // Hiding also writes false into the row's first cell, so the dependent
                            // option is cleared as well as hidden.
                            dataRow.Cells[0].Value = false;
                            _isNumOfRemPanelsInstalled = false;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Shows or hides the RemotePanelLock row and element from the flag last set by
        /// RemotePanelChanged. Before that method has run, the field's current value decides.
        /// </summary>
        public void OnRemotePanelShow(Context context)
        {
            if (context.ControlMapper.ContainsKey("RemotePanelLock"))
            {
                DataGridViewRow dataRow = context.ControlMapper["RemotePanelLock"] as DataGridViewRow;
                if (_isNumOfRemPanelsInstalled)
                {
                    dataRow.Visible = true;
                    dataRow.Tag = true;
                    context.ElementMapper["RemotePanelLock"].Visible = true;
                }
                else
                {
                    dataRow.Visible = false;
                    dataRow.Tag = false;
                    context.ElementMapper["RemotePanelLock"].Visible = false;
                }
            }
        }

        /// <summary>
        /// Formats a stored temperature setting for display. Values that are -12.1 or fall outside
        /// MinValue..MaxValue show as "Off". Any other value is passed through ConvertTemperature,
        /// rounded to one decimal and written with the unit suffix.
        /// </summary>
        public void ConvertFreshProtectStartStopValue(Context context)
        {
            DataGridViewRow dataGridRow = context.Control as DataGridViewRow;
            string currentCellColumnName = dataGridRow.DataGridView.Name + columnValue;
            DataGridViewCell currentCell = dataGridRow.Cells[currentCellColumnName];
            SectionElement selectedElement = context.Element as SectionElement;
            if (selectedElement.Value == null)
                return;
            // Unit is reset from the global temperature setting on every call.
            // RevertFreshProtectValue strips exactly " " plus this Unit, so both must see the same
            // unit.
            selectedElement.Unit = Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT ? "°F" : "°C";
            double actualData = 0;
            double minValue = 0;
            double maxValue = 0;
            // A failed parse leaves the variable at 0. For example, if MaxValue cannot be parsed,
            // maxValue is 0 and any positive stored value then shows as "Off".
            double.TryParse(selectedElement.Value, System.Globalization.NumberStyles.Number, Utilities.culture, out actualData);
            double.TryParse(selectedElement.MinValue, System.Globalization.NumberStyles.Number, Utilities.culture, out minValue);
            double.TryParse(selectedElement.MaxValue, System.Globalization.NumberStyles.Number, Utilities.culture, out maxValue);
            // The stored "-12.10" that RevertFreshProtectValue writes for "Off" parses to -12.1,
            // so it matches here exactly and round-trips to "Off". The "-1.90" written for the two
            // ContHeat elements shows "Off" only if it lies outside that element's range.
            if (actualData == -12.1 || actualData > maxValue || actualData < minValue)
            {
                currentCell.Value = "Off";
                return;
            }
            string data = selectedElement.Value;
            // data is passed by reference and parsed afterwards, so whatever ConvertTemperature
            // leaves in it is what gets displayed.
            ConvertTemperature(selectedElement, ref data, true);
            float floatValue = 0;
            float.TryParse(data, System.Globalization.NumberStyles.Number, Utilities.culture, out floatValue);
            // Rounding is to one decimal place; for example, 35.64 becomes 35.6.
            floatValue = (float)(Math.Round(floatValue, 1));
            // In Celsius, the element's stored Value is replaced by the rounded text. In
            // Fahrenheit, the stored Value is left alone and only the cell shows the converted
            // figure.
            if (selectedElement.Unit != "°F")
            {
                selectedElement.Value = floatValue.ToString();
            }
            currentCell.Value = floatValue.ToString() + " " + context.Element.Unit;
        }

        /// <summary>
        /// Turns the edited display text back into the element's stored value. "Off" maps to a
        /// fixed stored value, and any other text has its unit suffix stripped.
        /// </summary>
        public void RevertFreshProtectValue(Context context)
        {
            SectionElement elementResult = context.Element as SectionElement;
            DataGridViewRow dataGridRow = context.Control as DataGridViewRow;
            string currentCellColumnName = dataGridRow.DataGridView.Name + columnValue;
            DataGridViewCell currentCell = dataGridRow.Cells[currentCellColumnName];
            // Nothing is written when the cell value or the element value is null.
            if (currentCell.Value == null)
                return;
            string result = string.Empty;
            string maxValue = elementResult.MaxValue;
            string minValue = elementResult.MinValue;
            if (elementResult.Value == null)
                return;
            // For FreshProtectContHeatC1 and FreshProtectContHeatC2, "off" in any letter case
            // stores "-1.90". For every other element, only the exact text "Off" stores "-12.10",
            // which ConvertFreshProtectStartStopValue shows as "Off" again.
            if ((elementResult.Name == "FreshProtectContHeatC1" && string.Equals(currentCell.Value.ToString(), "off", StringComparison.OrdinalIgnoreCase)) || (elementResult.Name == "FreshProtectContHeatC2" && string.Equals(currentCell.Value.ToString(), "off", StringComparison.OrdinalIgnoreCase)))
            {
                elementResult.Value = "-1.90";
            }
            else if (currentCell.Value.ToString().Equals("Off"))
            {
                elementResult.Value = "-12.10";
            }
            else
            {
                // The suffix " " plus Unit is removed; for example, "35.6 °F" becomes "35.6".
                // Fahrenheit text is passed to RevertTemperature and its result is stored, while
                // Celsius text is stored as it is.
                string tempValue = currentCell.Value.ToString().Replace(" " + elementResult.Unit, "");
                if (elementResult.Unit.Equals("°F"))
                {
                    elementResult.Value = RevertTemperature(elementResult, ref tempValue, true).ToString();
                }
                else
                {
                    elementResult.Value = tempValue;
                }
            }
        }

        /// <summary>
        /// Shows or hides the FuelFlowRate and FuelFlowTotal rows when the choice equals the
        /// localized "Yes" or "No". Any other text leaves them as they are. Unlike most handlers
        /// here, Tag is not changed.
        /// </summary>
        public void EnableFuelFlowSensors(Context context)
        {
            string columnName = "Value";
            DataGridViewRow formatter = context.Control as DataGridViewRow;
            string currentValueColumnName = formatter.DataGridView.Name + columnName;
            char[] splitter = new char[] { ',' };
            DataGridViewComboBoxCell cell = formatter.Cells[currentValueColumnName] as DataGridViewComboBoxCell;
            ISectionElementEnumeration[] enums = context.Element.GetEnumerations();
            foreach (ISectionElementEnumeration element in enums)
            {
                // Each enumeration whose display value equals the cell text triggers one pass over
                // the trimmed, non-empty map names.
                if (cell.EditedFormattedValue.ToString() == element.Value)
                {
                    if (context.Element.ElementMap != null)
                    {
                        string[] elementMap = context.Element.ElementMap.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                        DataGridViewRow fuelFlowRateDataGridViewRow = null;
                        DataGridViewRow fuelFlowTotalDataGridViewRow = null;
                        foreach (string elementMapName in elementMap)
                        {
                            string elementName = elementMapName.Trim();
                            if (context.ControlMapper.ContainsKey(elementName))
                            {
                                if (elementName == "FuelFlowRate")
                                {
                                    fuelFlowRateDataGridViewRow = context.ControlMapper[elementName] as DataGridViewRow;
                                }
                                else if (elementName == "FuelFlowTotal")
                                {
                                    fuelFlowTotalDataGridViewRow = context.ControlMapper[elementName] as DataGridViewRow;
                                }

                                // The choice is compared with the text returned by
                                // GetOtherLanguageText for "Yes" and "No", not with the literal
                                // English words, so the match follows the language the combo box
                                // displays.
                                if ((elementName == "FuelFlowRate") && (cell.EditedFormattedValue.ToString() == LanguageElementResource.GetOtherLanguageText("Yes")))
                                {
                                    if (fuelFlowRateDataGridViewRow != null)
                                    {
                                        fuelFlowRateDataGridViewRow.Visible = true;
                                    }
                                }
                                else if ((elementName == "FuelFlowRate") && (cell.EditedFormattedValue.ToString() == LanguageElementResource.GetOtherLanguageText("No")))
                                {
                                    if (fuelFlowRateDataGridViewRow != null)
                                    {
                                        fuelFlowRateDataGridViewRow.Visible = false;
                                    }
                                }

                                if ((elementName == "FuelFlowTotal") && (cell.EditedFormattedValue.ToString() == LanguageElementResource.GetOtherLanguageText("Yes")))
                                {
                                    if (fuelFlowTotalDataGridViewRow != null)
                                    {
                                        fuelFlowTotalDataGridViewRow.Visible = true;
                                    }
                                }
                                else if ((elementName == "FuelFlowTotal") && (cell.EditedFormattedValue.ToString() == LanguageElementResource.GetOtherLanguageText("No")))
                                {
                                    if (fuelFlowTotalDataGridViewRow != null)
                                    {
                                        fuelFlowTotalDataGridViewRow.Visible = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Greys out and locks the SetPinCode row when the choice equals the localized "No". Any
        /// other choice restores the enabled colours and makes the row editable.
        /// </summary>
        public void ProtectDataWithPinChange(Context context)
        {
            DataGridViewRow dataRow = context.Control as DataGridViewRow;
            DataGridView dataGridView = dataRow.DataGridView;
            string columnName = "Value";
            string currentValueColumnName = dataGridView.Name + columnName;
            DataGridViewCell currentValueCell = dataGridView[currentValueColumnName, dataRow.Index];
            char[] splitter = new char[] { ',' };

            // ElementMap must be non-null here, and entries are neither trimmed nor filtered, so
            // only an entry written exactly as "SetPinCode" is acted on.
            string[] elements = context.Element.ElementMap.Split(splitter);
            DataGridViewComboBoxCell currentCell = currentValueCell as DataGridViewComboBoxCell;
            DataGridViewRow pinDataGridViewRow = null;
            if (elements != null)
            {
                foreach (string element in elements)
                {
                    if (element == "SetPinCode")
                    {
                        ISectionElement _element = context.ElementMapper[element];
                        // The PIN row comes from GetRow on this grid rather than from
                        // ControlMapper. A null result means the row is left unchanged.
                        pinDataGridViewRow = GetRow(dataGridView, element);
                        if (pinDataGridViewRow != null)
                        {
                            if (currentCell.EditedFormattedValue.ToString() == LanguageElementResource.GetOtherLanguageText("No"))
                            {
                                pinDataGridViewRow.DefaultCellStyle = Utilities.SetBackForeColor(false);
                                pinDataGridViewRow.ReadOnly = true;
                            }
                            else
                            {
                                pinDataGridViewRow.DefaultCellStyle = Utilities.SetBackForeColor(true);
                                pinDataGridViewRow.ReadOnly = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks that the edited PIN has exactly four characters, each a digit from 1 to 7. For
        /// example, "1234" passes, while "1284", "123" and "12345" fail.
        /// </summary>
        public void SetPinCodeChange(Context context)
        {
            DataGridViewRow dataRow = context.Control as DataGridViewRow;
            DataGridView dataGridView = dataRow.DataGridView;
            string columnName = "Value";
            string currentValueColumnName = dataGridView.Name + columnName;
            DataGridViewCell currentValueCell = dataGridView[currentValueColumnName, dataRow.Index];

            Regex regex = new Regex("^[1-7]{4}$");

            if (!regex.IsMatch(currentValueCell.EditedFormattedValue as string))
            {
                // A failing PIN gets the resource message as the cell's ErrorText. A valid one
                // clears the error, so the message stays only while the text is invalid.
                currentValueCell.ErrorText = MessageResource.InvalidPinCode;
            }
            else
            {
                currentValueCell.ErrorText = null;
            }
        }

        /// <summary>
        /// Hides every row named in ElementMap when the choice is the literal "EES Installed", and
        /// shows them for any other choice.
        /// </summary>
        public void EESValueChange(Context context)
        {
            ISectionElement result = context.Element;
            DataGridViewRow dataRow = context.Control as DataGridViewRow;
            DataGridView dataGridView = dataRow.DataGridView;
            string columnName = "Value";
            string currentValueColumnName = dataGridView.Name + columnName;
            DataGridViewCell currentValueCell = dataGridView[currentValueColumnName, dataRow.Index];
            DataGridViewRow dataGridRow = null;
            char[] splitter = new char[] { ',' };
            string[] element = result.ElementMap.Split(splitter);
            DataGridViewComboBoxCell currentOptionCell = currentValueCell as DataGridViewComboBoxCell;
            if (element != null)
            {
                // Each map entry is used as given, untrimmed and including empty ones, both for
                // the ElementMapper lookup and for GetRow.
                foreach (string key in element)
                {
                    ISectionElement element1 = context.ElementMapper[key];
                    dataGridRow = GetRow(dataGridView, key);
                    // The comparison uses the literal text, not a localized string, so it matches
                    // only when the combo box shows exactly "EES Installed".
                    if (currentOptionCell.EditedFormattedValue.ToString() == "EES Installed")
                    {
                        dataGridRow.Visible = false;
                        dataGridRow.Tag = false;
                    }
                    else
                    {
                        dataGridRow.Visible = true;
                        dataGridRow.Tag = true;
                    }
                }
            }
        }

        /// <summary>
        /// Hides every row named in ElementMap when the choice equals the localized "Not
        /// Installed", and shows them for any other choice.
        /// </summary>
        public void CommModuleValueChange(Context context)
        {
            ISectionElement result = context.Element;
            DataGridViewRow dataRow = context.Control as DataGridViewRow;
            DataGridView dataGridView = dataRow.DataGridView;
            string columnName = "Value";
            string currentValueColumnName = dataGridView.Name + columnName;
            DataGridViewCell currentValueCell = dataGridView[currentValueColumnName, dataRow.Index];
            DataGridViewRow dataGridRow = null;
            char[] splitter = new char[] { ',' };
            string[] element = result.ElementMap.Split(splitter);
            DataGridViewComboBoxCell currentOptionCell = currentValueCell as DataGridViewComboBoxCell;
            if (element != null)
            {
                foreach (string key in element)
                {
                    ISectionElement element1 = context.ElementMapper[key];
                    dataGridRow = GetRow(dataGridView, key);
                    // The localized text is fetched again for each key, and rows get Visible and
                    // Tag set to the same boolean.
                    if (currentOptionCell.EditedFormattedValue.ToString() == LanguageElementResource.GetOtherLanguageText("Not Installed"))
                    {
                        dataGridRow.Visible = false;
                        dataGridRow.Tag = false;
                    }
                    else
                    {
                        dataGridRow.Visible = true;
                        dataGridRow.Tag = true;
                    }
                }
            }
        }

        /// <summary>
        /// Hides every mapped row when the choice is the literal "Disable", and shows them for
        /// every other choice.
        /// </summary>
        public void GatewayConfigValueChange(Context context)
        {
            ISectionElement result = context.Element;
            DataGridViewRow dataRow = context.Control as DataGridViewRow;
            DataGridView dataGridView = dataRow.DataGridView;
            string columnName = "Value";
            string currentValueColumnName = dataGridView.Name + columnName;
            DataGridViewCell currentValueCell = dataGridView[currentValueColumnName, dataRow.Index];
            DataGridViewRow dataGridRow = null;
            char[] splitter = new char[] { ',' };
            string[] element = result.ElementMap.Split(splitter);
            DataGridViewComboBoxCell currentOptionCell = currentValueCell as DataGridViewComboBoxCell;
            if (element != null)
            {
                foreach (string key in element)
                {
                    ISectionElement element1 = context.ElementMapper[key];
                    dataGridRow = GetRow(dataGridView, key);
                    if (currentOptionCell.EditedFormattedValue.ToString() == "Disable")
                    {
                        dataGridRow.Visible = false;
                        dataGridRow.Tag = false;
                    }
                    else
                    {
                        dataGridRow.Visible = true;
                        dataGridRow.Tag = true;
                    }
                }
            }
        }

        /// <summary>
        /// Works the other way round from the handlers above: mapped rows are shown only when the
        /// choice is "Center Divide" and hidden for every other choice.
        /// </summary>
        public void CompartmentIDValueChange(Context context)
        {
            ISectionElement result = context.Element;
            DataGridViewRow dataRow = context.Control as DataGridViewRow;
            DataGridView dataGridView = dataRow.DataGridView;
            string columnName = "Value";
            string currentValueColumnName = dataGridView.Name + columnName;
            DataGridViewCell currentValueCell = dataGridView[currentValueColumnName, dataRow.Index];
            DataGridViewRow dataGridRow = null;
            char[] splitter = new char[] { ',' };
            string[] element = result.ElementMap.Split(splitter);
            DataGridViewComboBoxCell currentOptionCell = currentValueCell as DataGridViewComboBoxCell;
            if (element != null)
            {
                foreach (string key in element)
                {
                    ISectionElement element1 = context.ElementMapper[key];
                    dataGridRow = GetRow(dataGridView, key);
                    // Rows that GetRow cannot find are skipped, so map names without a row in this
                    // grid do nothing here.
                    if (dataGridRow != null)
                    {
                        if (currentOptionCell.EditedFormattedValue.ToString() == "Center Divide")
                        {
                            dataGridRow.Visible = true;
                            dataGridRow.Tag = true;
                        }
                        else
                        {
                            dataGridRow.Visible = false;
                            dataGridRow.Tag = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Formats a stored temperature for display in the same way as
        /// ConvertFreshProtectStartStopValue, except that the value that shows as "Off" is 2
        /// instead of -12.1.
        /// </summary>
        public void ConvertSupplyAirHeatModeValue(Context context)
        {
            DataGridViewRow dataGridRow = context.Control as DataGridViewRow;
            string currentCellColumnName = dataGridRow.DataGridView.Name + columnValue;
            DataGridViewCell currentCell = dataGridRow.Cells[currentCellColumnName];
            SectionElement selectedElement = context.Element as SectionElement;
            if (selectedElement.Value == null)
                return;
            selectedElement.Unit = Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT ? "°F" : "°C";
            double actualData = 0;
            double minValue = 0;
            double maxValue = 0;
            double.TryParse(selectedElement.Value, System.Globalization.NumberStyles.Number, Utilities.culture, out actualData);
            double.TryParse(selectedElement.MinValue, System.Globalization.NumberStyles.Number, Utilities.culture, out minValue);
            double.TryParse(selectedElement.MaxValue, System.Globalization.NumberStyles.Number, Utilities.culture, out maxValue);
            // The "2.0" that RevertSupplyAirHeatModeValue writes for "Off" parses to 2 and so
            // shows "Off" again. The "-31.0" written for CPCActivationTemp shows "Off" only if it
            // lies outside that element's MinValue..MaxValue.
            if (actualData == 2 || actualData > maxValue || actualData < minValue)
            {
                currentCell.Value = "Off";
                return;
            }
            string data = selectedElement.Value;

            // As in the fresh-protect handler, the converted text is taken from data after the
            // call, not from the element.
            ConvertTemperature(selectedElement, ref data, true);

            float floatValue = 0;
            float.TryParse(data, System.Globalization.NumberStyles.Number, Utilities.culture, out floatValue);
            floatValue = (float)(Math.Round(floatValue, 1));
            // In Celsius, the element's stored Value is replaced by the rounded text. In
            // Fahrenheit, only the cell text reflects the conversion.
            if (selectedElement.Unit != "°F")
            {
                selectedElement.Value = floatValue.ToString();
            }
            currentCell.Value = floatValue.ToString() + " " + context.Element.Unit;
        }

        /// <summary>
        /// Turns the supply-air display text back into the stored value. "Off" stores "-31.0" for
        /// CPCActivationTemp and "2.0" for every other element; any other text has its unit suffix
        /// stripped.
        /// </summary>
        public void RevertSupplyAirHeatModeValue(Context context)
        {
            SectionElement elementResult = context.Element as SectionElement;
            DataGridViewRow dataGridRow = context.Control as DataGridViewRow;
            string currentCellColumnName = dataGridRow.DataGridView.Name + columnValue;
            DataGridViewCell currentCell = dataGridRow.Cells[currentCellColumnName];
            if (currentCell.Value == null)
                return;
            string result = string.Empty;
            string maxValue = elementResult.MaxValue;
            string minValue = elementResult.MinValue;
            if (elementResult.Value == null)
                return;
            // The match on "Off" is exact and case-sensitive here, unlike the case-insensitive
            // check used for the two ContHeat elements in RevertFreshProtectValue.
            if (elementResult.Name == "CPCActivationTemp" && currentCell.Value.ToString().Equals("Off"))
            {
                elementResult.Value = "-31.0";
            }
            else if (currentCell.Value.ToString().Equals("Off"))
            {
                elementResult.Value = "2.0";
            }
            else
            {
                // The suffix " " plus Unit is removed; for example, "12.5 °C" becomes "12.5" and
                // is stored as is. Fahrenheit text goes through RevertTemperature first.
                string tempValue = currentCell.Value.ToString().Replace(" " + elementResult.Unit, "");
                if (elementResult.Unit.Equals("°F"))
                {
                    elementResult.Value = RevertTemperature(elementResult, ref tempValue, true).ToString();
                }
                else
                {
                    elementResult.Value = tempValue;
                }
            }
        }
    }
}
