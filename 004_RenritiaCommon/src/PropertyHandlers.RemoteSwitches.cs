/*
 * Reacts to value edits in the settings grids by adjusting related rows. Remote switch settings
 * lock or unlock a single mapped row, or add and remove the "Door Switch Delay" choice in up to
 * three out-of-range alarm combo cells. The two remote temperature sensors keep their RRAT and
 * RSAT choices exclusive, and door switch control locks or unlocks the door open alarm, override
 * and delay rows. Each public handler gets a Context whose Control is the edited DataGridViewRow,
 * whose Element describes the setting, and whose ControlMapper and ElementMapper find other rows
 * and elements by key. The remote switch handlers share installed flags with a door switch flag,
 * so the delay choice stays while any of them is on, and the two shutdown handlers pair with Show
 * handlers through flags that silence one warning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renritia.Common.Resources;
using Enumeration = Renritia.Common.Enumerations.Enumeration;
using Temperature = Renritia.Common.Enumerations.Temperature;
using ControlLibrary = Renritia.ControlLibrary;
namespace Renritia.Common
{
    /// <summary>
    /// PropertyHandlers
    /// </summary>
    public sealed partial class PropertyHandlers
    {
        /// <summary>
        /// RemoteSwitch1ValChange
        /// </summary>
        /// <param name="context">Context</param>
        public void RemoteSwitch1ValChange(Context context)
        {
            // Context.Control must be the grid row whose value changed; the row's grid supplies
            // the prefix for every column name used below.
            DataGridViewRow selectedRow = context.Control as DataGridViewRow;
            DataGridView dataGridView = selectedRow.DataGridView;
            // Column names are the grid's name plus a fixed suffix, so a grid named "X" has value
            // column "XValue" and element column "XElement"; the first column's name is used as it
            // stands.
            string columnUseForAllIntellisetsValue = dataGridView.Name + "Value";
            string columnUseForAllIntellisetsElement = dataGridView.Name + "Element";
            string columnIncludeOnCard = dataGridView.Name + "IncludeOnCard";
            string columnUseForAllIntellisets = dataGridView.Columns[0].Name;
            // The value cell must be a combo box, since its displayed text is compared with the
            // enumeration values.
            DataGridViewComboBoxCell selectedRowCell = selectedRow.Cells[columnUseForAllIntellisetsValue] as DataGridViewComboBoxCell;
            ISectionElementEnumeration[] enumerations = context.Element.GetEnumerations();
            // Each enumeration whose Value text equals the displayed text is acted on; if none
            // matches, nothing changes, and two enumerations with the same text would run the
            // branch twice.
            foreach (ISectionElementEnumeration enumeration in enumerations)
            {
                // EditedFormattedValue is the text the cell shows, including an edit not yet
                // committed, so the handler reacts to the new choice while the cell is still being
                // edited.
                if (selectedRowCell.EditedFormattedValue.ToString() == enumeration.Value)
                {
                    // An ElementMap without a comma names one dependent row, which is locked or
                    // unlocked; a comma-separated map selects the alarm-option path instead, and
                    // the installed flag is only updated on that path.
                    if (!context.Element.ElementMap.Contains(","))
                    {
                        DisableRemoteSwitchMappedRow(context, enumeration, columnUseForAllIntellisets, columnUseForAllIntellisetsElement);
                    }
                    else
                    {
                        DataGridViewComboBoxCell outOfRangeAlarmComboCell;
                        DataGridViewComboBoxCell c2OutOfRangeAlarmRowComboCell;
                        DataGridViewComboBoxCell c3OutOfRangeAlarmRowComboCell;
                        // Any of the three alarm cells comes back null when its row key is not
                        // registered; the add and remove helpers skip null cells.
                        GetOutOfRangeAlarmRows(out outOfRangeAlarmComboCell, context, out c2OutOfRangeAlarmRowComboCell, out c3OutOfRangeAlarmRowComboCell);

                        // Every key other than Off counts as the switch being installed.
                        if (enumeration.Key != (int)Enumeration.OffOn.Off)
                        {
                            // This flag is read by the other three remote switch handlers when one
                            // of them is turned off.
                            isRemoteSwitch1Installed = true;
                            AddDoorSwitchDelayToOutofRangeItems(outOfRangeAlarmComboCell, c2OutOfRangeAlarmRowComboCell, c3OutOfRangeAlarmRowComboCell);
                        }
                        else
                        {
                            // The flag is cleared before the check below so this switch no longer
                            // counts toward keeping the option.
                            isRemoteSwitch1Installed = false;
                            // The option stays while any other switch is on; for example with
                            // switch 3 still on, turning switch 1 off runs the add again, which
                            // does nothing because the item is already listed.
                            if (isDoorSwitchInstalled || isRemoteSwitch2Installed || isRemoteSwitch3Installed || isRemoteSwitch4Installed)
                            {
                                AddDoorSwitchDelayToOutofRangeItems(outOfRangeAlarmComboCell, c2OutOfRangeAlarmRowComboCell, c3OutOfRangeAlarmRowComboCell);
                            }
                            else
                            {
                                // Only when no door or remote switch is left on is the option
                                // removed, resetting any alarm cell that currently shows it.
                                RemoveDoorSwitchDelayFromOutofRageItems(context, outOfRangeAlarmComboCell, c2OutOfRangeAlarmRowComboCell, c3OutOfRangeAlarmRowComboCell);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// DisableRemoteSwitchMappedRow
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="enumeration">ISectionElementEnumeration</param>
        /// <param name="columnUseForAllIntellisets">string</param>
        /// <param name="columnElementName">string</param>
        private void DisableRemoteSwitchMappedRow(Context context, ISectionElementEnumeration enumeration, string columnUseForAllIntellisets, string columnElementName)
        {
            // Finds the row named by the element's ElementMap and either greys and locks it
            // (switch Off) or restores and unlocks it.
            DataGridViewRow mappedRow;
            string elementMap = context.Element.ElementMap;
            // When the map key has no registered control the method returns without touching any
            // row.
            if (context.ControlMapper.ContainsKey(elementMap))
            {
                mappedRow = context.ControlMapper[elementMap] as DataGridViewRow;
            }
            else
            {
                return;
            }

            // Turning off clears the first-column check box, which must be a
            // DataGridViewCheckBoxCell for the cast to succeed, then greys the row and locks the
            // row, its element cell and that check box.
            if (enumeration.Key == (int)Enumeration.OffOn.Off)
            {
                ((DataGridViewCheckBoxCell)mappedRow.Cells[columnUseForAllIntellisets]).Value = false;
                mappedRow.DefaultCellStyle = Utilities.SetBackForeColor(false);
                mappedRow.ReadOnly = true;
                mappedRow.Cells[columnElementName].ReadOnly = true;
                mappedRow.Cells[columnUseForAllIntellisets].ReadOnly = true;
            }
            else
            {
                // Turning on restores the enabled style and makes the row editable, but keeps the
                // element name cell read-only while the first-column check box becomes editable;
                // the cell settings come after the row setting so they apply on top of it.
                mappedRow.DefaultCellStyle = Utilities.SetBackForeColor(true);
                mappedRow.ReadOnly = false;
                mappedRow.Cells[columnElementName].ReadOnly = true;
                mappedRow.Cells[columnUseForAllIntellisets].ReadOnly = false;
            }
        }

        /// <summary>
        /// RemoveDoorSwitchDelayFromOutofRageItems
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="outOfRangeAlarmComboCell">outOfRangeAlarmComboCell</param>
        /// <param name="c2OutOfRangeAlarmRowComboCell">c2OutOfRangeAlarmRowComboCell</param>
        /// <param name="c3OutOfRangeAlarmRowComboCell">c3OutOfRangeAlarmRowComboCell</param>
        private void RemoveDoorSwitchDelayFromOutofRageItems(Context context, DataGridViewComboBoxCell outOfRangeAlarmComboCell,
            DataGridViewComboBoxCell c2OutOfRangeAlarmRowComboCell,
            DataGridViewComboBoxCell c3OutOfRangeAlarmRowComboCell)
        {
            // Each of the three cells is handled alike: it is skipped when null or when the option
            // is absent, which makes repeated calls harmless.
            if (outOfRangeAlarmComboCell != null && outOfRangeAlarmComboCell.Items.Contains("Door Switch Delay"))
            {
                // A cell still showing the option is first switched to the item at the index given
                // by its element's DefaultValue, so it does not keep a value that is leaving its
                // list; for example a DefaultValue of "0" selects the first item. The index is
                // applied while the option is still in the list.
                if (outOfRangeAlarmComboCell.EditedFormattedValue.ToString() == "Door Switch Delay")
                {
                    // ElementMapper must hold an "OutOfRangeAlarm" entry whose DefaultValue
                    // converts to an integer within the cell's item range.
                    int doorSwitchDelayIndex = Convert.ToInt32(context.ElementMapper["OutOfRangeAlarm"].DefaultValue);
                    outOfRangeAlarmComboCell.Value = outOfRangeAlarmComboCell.Items[doorSwitchDelayIndex];
                }
                // Removal comes after the reset because a combo cell whose value is missing from
                // its items reports a data error.
                outOfRangeAlarmComboCell.Items.Remove("Door Switch Delay");
            }
            // Same steps for the second alarm cell, using the "C2OutOfRangeAlarm" element's
            // default.
            if (c2OutOfRangeAlarmRowComboCell != null && c2OutOfRangeAlarmRowComboCell.Items.Contains("Door Switch Delay"))
            {
                if (c2OutOfRangeAlarmRowComboCell.EditedFormattedValue.ToString() == "Door Switch Delay")
                {
                    int doorSwitchDelayIndex = Convert.ToInt32(context.ElementMapper["C2OutOfRangeAlarm"].DefaultValue);
                    c2OutOfRangeAlarmRowComboCell.Value = c2OutOfRangeAlarmRowComboCell.Items[doorSwitchDelayIndex];
                }
                c2OutOfRangeAlarmRowComboCell.Items.Remove("Door Switch Delay");
            }
            // Same steps for the third alarm cell, using the "C3OutOfRangeAlarm" element's
            // default.
            if (c3OutOfRangeAlarmRowComboCell != null && c3OutOfRangeAlarmRowComboCell.Items.Contains("Door Switch Delay"))
            {
                if (c3OutOfRangeAlarmRowComboCell.EditedFormattedValue.ToString() == "Door Switch Delay")
                {
                    int doorSwitchDelayIndex = Convert.ToInt32(context.ElementMapper["C3OutOfRangeAlarm"].DefaultValue);
                    c3OutOfRangeAlarmRowComboCell.Value = c3OutOfRangeAlarmRowComboCell.Items[doorSwitchDelayIndex];
                }
                c3OutOfRangeAlarmRowComboCell.Items.Remove("Door Switch Delay");
            }
        }

        /// <summary>
        /// AddDoorSwitchDelayToOutofRangeItems
        /// </summary>
        /// <param name="outOfRangeAlarmComboCell">outOfRangeAlarmComboCell</param>
        /// <param name="c2OutOfRangeAlarmRowComboCell">c2OutOfRangeAlarmRowComboCell</param>
        /// <param name="c3OutOfRangeAlarmRowComboCell">c3OutOfRangeAlarmRowComboCell</param>
        private void AddDoorSwitchDelayToOutofRangeItems(DataGridViewComboBoxCell outOfRangeAlarmComboCell, DataGridViewComboBoxCell c2OutOfRangeAlarmRowComboCell, DataGridViewComboBoxCell c3OutOfRangeAlarmRowComboCell)
        {
            // The Contains check keeps the add idempotent, so the remote switch handlers can call
            // this repeatedly without duplicating the option; Items.Add appends it after the
            // existing choices.
            if (outOfRangeAlarmComboCell != null && !outOfRangeAlarmComboCell.Items.Contains("Door Switch Delay"))
            {
                outOfRangeAlarmComboCell.Items.Add("Door Switch Delay");
            }

            // Same add for the second alarm cell, skipped when that row is not registered.
            if (c2OutOfRangeAlarmRowComboCell != null && !c2OutOfRangeAlarmRowComboCell.Items.Contains("Door Switch Delay"))
            {
                c2OutOfRangeAlarmRowComboCell.Items.Add("Door Switch Delay");
            }

            // Same add for the third alarm cell, skipped when that row is not registered.
            if (c3OutOfRangeAlarmRowComboCell != null && !c3OutOfRangeAlarmRowComboCell.Items.Contains("Door Switch Delay"))
            {
                c3OutOfRangeAlarmRowComboCell.Items.Add("Door Switch Delay");
            }
        }

        /// <summary>
        /// RemoteSwitch2ValChange
        /// </summary>
        /// <param name="context">Context</param>
        public void RemoteSwitch2ValChange(Context context)
        {
            // Same flow as the first remote switch handler; it writes isRemoteSwitch2Installed
            // and, when turned off, checks the door switch and switches 1, 3 and 4.
            DataGridViewRow selectedRow = context.Control as DataGridViewRow;
            DataGridView dataGridView = selectedRow.DataGridView;
            string columnUseForAllIntellisetsValue = dataGridView.Name + "Value";
            string columnUseForAllIntellisetsElement = dataGridView.Name + "Element";
            string columnIncludeOnCard = dataGridView.Name + "IncludeOnCard";
            string columnUseForAllIntellisets = dataGridView.Columns[0].Name;
            DataGridViewComboBoxCell selectedRowCell = selectedRow.Cells[columnUseForAllIntellisetsValue] as DataGridViewComboBoxCell;
            ISectionElementEnumeration[] enumerations = context.Element.GetEnumerations();
            foreach (ISectionElementEnumeration enumeration in enumerations)
            {
                if (selectedRowCell.EditedFormattedValue.ToString() == enumeration.Value)
                {
                    // A single mapped row is locked or unlocked; a comma-separated map goes to the
                    // alarm-option path.
                    if (!context.Element.ElementMap.Contains(","))
                    {
                        DisableRemoteSwitchMappedRow(context, enumeration, columnUseForAllIntellisets, columnUseForAllIntellisetsElement);
                    }
                    else
                    {
                        DataGridViewComboBoxCell outOfRangeAlarmComboCell;
                        DataGridViewComboBoxCell c2OutOfRangeAlarmRowComboCell;
                        DataGridViewComboBoxCell c3OutOfRangeAlarmRowComboCell;
                        GetOutOfRangeAlarmRows(out outOfRangeAlarmComboCell, context, out c2OutOfRangeAlarmRowComboCell, out c3OutOfRangeAlarmRowComboCell);

                        if (enumeration.Key != (int)Enumeration.OffOn.Off)
                        {
                            // Setting this flag keeps the delay option alive when another switch
                            // is later turned off.
                            isRemoteSwitch2Installed = true;
                            AddDoorSwitchDelayToOutofRangeItems(outOfRangeAlarmComboCell, c2OutOfRangeAlarmRowComboCell, c3OutOfRangeAlarmRowComboCell);
                        }
                        else
                        {
                            // Cleared first so switch 2 does not count toward the check on the
                            // next line.
                            isRemoteSwitch2Installed = false;
                            // Any remaining installed switch keeps the option; with none left, the
                            // option is removed and cells showing it fall back to their default
                            // item.
                            if (isDoorSwitchInstalled || isRemoteSwitch1Installed|| isRemoteSwitch3Installed || isRemoteSwitch4Installed)
                            {
                                AddDoorSwitchDelayToOutofRangeItems(outOfRangeAlarmComboCell, c2OutOfRangeAlarmRowComboCell, c3OutOfRangeAlarmRowComboCell);
                            }
                            else
                            {
                                RemoveDoorSwitchDelayFromOutofRageItems(context, outOfRangeAlarmComboCell, c2OutOfRangeAlarmRowComboCell, c3OutOfRangeAlarmRowComboCell);
                            }                            
                        }
                    }
                }
            }
        }
         
        /// <summary>
        /// RemoteSwitch3ValChange
        /// </summary>
        /// <param name="context">Context</param>
        public void RemoteSwitch3ValChange(Context context)
        {
            // Same flow as the first remote switch handler; it writes isRemoteSwitch3Installed
            // and, when turned off, checks the door switch and switches 1, 2 and 4.
            DataGridViewRow selectedRow = context.Control as DataGridViewRow;
            DataGridView dataGridView = selectedRow.DataGridView;
            string columnUseForAllIntellisetsValue = dataGridView.Name + "Value";
            string columnUseForAllIntellisetsElement = dataGridView.Name + "Element";
            string columnIncludeOnCard = dataGridView.Name + "IncludeOnCard";
            string columnUseForAllIntellisets = dataGridView.Columns[0].Name;
            DataGridViewComboBoxCell selectedRowCell = selectedRow.Cells[columnUseForAllIntellisetsValue] as DataGridViewComboBoxCell;
            ISectionElementEnumeration[] enumerations = context.Element.GetEnumerations();
            foreach (ISectionElementEnumeration enumeration in enumerations)
            {
                if (selectedRowCell.EditedFormattedValue.ToString() == enumeration.Value)
                {
                    if (!context.Element.ElementMap.Contains(","))
                    {
                        DisableRemoteSwitchMappedRow(context, enumeration, columnUseForAllIntellisets, columnUseForAllIntellisetsElement);
                    }
                    else
                    {
                        DataGridViewComboBoxCell outOfRangeAlarmComboCell;
                        DataGridViewComboBoxCell c2OutOfRangeAlarmRowComboCell;
                        DataGridViewComboBoxCell c3OutOfRangeAlarmRowComboCell;
                        GetOutOfRangeAlarmRows(out outOfRangeAlarmComboCell, context, out c2OutOfRangeAlarmRowComboCell, out c3OutOfRangeAlarmRowComboCell);

                        if (enumeration.Key != (int)Enumeration.OffOn.Off)
                        {
                            // Setting this flag keeps the delay option alive when another switch
                            // is later turned off.
                            isRemoteSwitch3Installed = true;
                            AddDoorSwitchDelayToOutofRangeItems(outOfRangeAlarmComboCell, c2OutOfRangeAlarmRowComboCell, c3OutOfRangeAlarmRowComboCell);
                        }
                        else
                        {
                            // Cleared before the check so switch 3 no longer holds the option.
                            isRemoteSwitch3Installed = false;
                            // The option is removed only when the door switch and switches 1, 2
                            // and 4 are all off.
                            if (isDoorSwitchInstalled || isRemoteSwitch1Installed || isRemoteSwitch2Installed || isRemoteSwitch4Installed)
                            {
                                AddDoorSwitchDelayToOutofRangeItems(outOfRangeAlarmComboCell, c2OutOfRangeAlarmRowComboCell, c3OutOfRangeAlarmRowComboCell);
                            }
                            else
                            {
                                RemoveDoorSwitchDelayFromOutofRageItems(context, outOfRangeAlarmComboCell, c2OutOfRangeAlarmRowComboCell, c3OutOfRangeAlarmRowComboCell);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// RemoteSwitch4ValChange
        /// </summary>
        /// <param name="context">Context</param>
        public void RemoteSwitch4ValChange(Context context)
        {
            // Same flow as the first remote switch handler; it writes isRemoteSwitch4Installed
            // and, when turned off, checks the door switch and switches 1, 2 and 3.
            DataGridViewRow selectedRow = context.Control as DataGridViewRow;
            DataGridView dataGridView = selectedRow.DataGridView;
            string columnUseForAllIntellisetsValue = dataGridView.Name + "Value";
            string columnUseForAllIntellisetsElement = dataGridView.Name + "Element";
            string columnIncludeOnCard = dataGridView.Name + "IncludeOnCard";
            string columnUseForAllIntellisets = dataGridView.Columns[0].Name;
            DataGridViewComboBoxCell selectedRowCell = selectedRow.Cells[columnUseForAllIntellisetsValue] as DataGridViewComboBoxCell;
            ISectionElementEnumeration[] enumerations = context.Element.GetEnumerations();
            foreach (ISectionElementEnumeration enumeration in enumerations)
            {
                if (selectedRowCell.EditedFormattedValue.ToString() == enumeration.Value)
                {
                    // Unlike the other three, a null ElementMap is accepted here and falls to the
                    // else branch, so the switch then updates its flag and the alarm options.
                    if (context.Element.ElementMap != null && !context.Element.ElementMap.Contains(","))
                    {
                        DisableRemoteSwitchMappedRow(context, enumeration, columnUseForAllIntellisets, columnUseForAllIntellisetsElement);
                    }
                    else
                    {
                        DataGridViewComboBoxCell outOfRangeAlarmComboCell;
                        DataGridViewComboBoxCell c2OutOfRangeAlarmRowComboCell;
                        DataGridViewComboBoxCell c3OutOfRangeAlarmRowComboCell;
                        GetOutOfRangeAlarmRows(out outOfRangeAlarmComboCell, context, out c2OutOfRangeAlarmRowComboCell, out c3OutOfRangeAlarmRowComboCell);

                        if (enumeration.Key != (int)Enumeration.OffOn.Off)
                        {
                            // Setting this flag keeps the delay option alive when another switch
                            // is later turned off.
                            isRemoteSwitch4Installed = true;
                            AddDoorSwitchDelayToOutofRangeItems(outOfRangeAlarmComboCell, c2OutOfRangeAlarmRowComboCell, c3OutOfRangeAlarmRowComboCell);
                        }
                        else
                        {
                            isRemoteSwitch4Installed = false;
                            // The option is removed only when the door switch and switches 1, 2
                            // and 3 are all off.
                            if (isDoorSwitchInstalled || isRemoteSwitch1Installed || isRemoteSwitch2Installed || isRemoteSwitch3Installed)
                            {
                                AddDoorSwitchDelayToOutofRangeItems(outOfRangeAlarmComboCell, c2OutOfRangeAlarmRowComboCell, c3OutOfRangeAlarmRowComboCell);
                            }
                            else
                            {
                                RemoveDoorSwitchDelayFromOutofRageItems(context, outOfRangeAlarmComboCell, c2OutOfRangeAlarmRowComboCell, c3OutOfRangeAlarmRowComboCell);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// GetOutOfRangeAlarmRows
        /// </summary>
        /// <param name="outOfRangeAlarmComboCell">outOfRangeAlarmComboCell</param>
        /// <param name="context">Context</param>
        /// <param name="c2OutOfRangeAlarmRowComboCell">c2OutOfRangeAlarmRowComboCell</param>
        /// <param name="c3OutOfRangeAlarmRowComboCell">c3OutOfRangeAlarmRowComboCell</param>
        private void GetOutOfRangeAlarmRows(out DataGridViewComboBoxCell outOfRangeAlarmComboCell, Context context,
            out DataGridViewComboBoxCell c2OutOfRangeAlarmRowComboCell, out DataGridViewComboBoxCell c3OutOfRangeAlarmRowComboCell)
        {
            // Every output starts as null so a missing row key yields a null cell that callers can
            // test.
            DataGridViewRow outOfRangeAlarmRow = null;
            outOfRangeAlarmComboCell = null;
            DataGridViewRow c2OutOfRangeAlarmRow = null;
            c2OutOfRangeAlarmRowComboCell = null;
            DataGridViewRow c3OutOfRangeAlarmRow = null;
            c3OutOfRangeAlarmRowComboCell = null;
            // Each alarm row is looked up by a fixed key; its third cell (index 2) is taken as the
            // combo box, and the "as" cast yields null if that cell is of another type.
            if (context.ControlMapper.ContainsKey("OutOfRangeAlarm"))
            {
                outOfRangeAlarmRow = context.ControlMapper["OutOfRangeAlarm"] as DataGridViewRow;
                outOfRangeAlarmComboCell = outOfRangeAlarmRow.Cells[2] as DataGridViewComboBoxCell;
            }
            // Second alarm row, read the same way.
            if (context.ControlMapper.ContainsKey("C2OutOfRangeAlarm"))
            {
                c2OutOfRangeAlarmRow = context.ControlMapper["C2OutOfRangeAlarm"] as DataGridViewRow;
                c2OutOfRangeAlarmRowComboCell = c2OutOfRangeAlarmRow.Cells[2] as DataGridViewComboBoxCell;
            }
            // Third alarm row, read the same way.
            if (context.ControlMapper.ContainsKey("C3OutOfRangeAlarm"))
            {
                c3OutOfRangeAlarmRow = context.ControlMapper["C3OutOfRangeAlarm"] as DataGridViewRow;
                c3OutOfRangeAlarmRowComboCell = c3OutOfRangeAlarmRow.Cells[2] as DataGridViewComboBoxCell;
            }
        }

        /// <summary>
        /// RemoteTemp1ValueChange
        /// </summary>
        /// <param name="context">Context</param>
        public void RemoteTemp1ValueChange(Context context)
        {
            // Keeps RemoteTempSensor2's choices consistent with this sensor: picking RRAT or RSAT
            // here removes that same choice from sensor 2, while Off or On gives sensor 2 all
            // four.
            DataGridViewRow selectedRow = context.Control as DataGridViewRow;
            DataGridView dataGridView = selectedRow.DataGridView;
            string columnValue = "Value";
            string columnElement = "Element";
            string columnValueName = dataGridView.Name + columnValue;
            string columnElementName = dataGridView.Name + columnElement;
            string columnUseForAllIntellisets = dataGridView.Columns[0].Name;
            string columnIncludeOnCard = dataGridView.Name + "IncludeOnCard";
            // The value cell is read through the grid indexer with the row index, which gives the
            // same cell as the row's value column.
            DataGridViewCell selectedCell = dataGridView[columnValueName, selectedRow.Index];
            // ElementMap must be set; it is split on commas without trimming, so an entry matches
            // "RemoteTempSensor2" only when written without spaces.
            string[] elementMaps = context.Element.ElementMap.Split(",".ToCharArray());
            DataGridViewComboBoxCell selectedCell1 = selectedCell as DataGridViewComboBoxCell;
            // The four text checks are separate ifs, but the text can equal only one of them, so
            // at most one list rebuild runs; any other text leaves sensor 2's list as it is.
            if (selectedCell1.EditedFormattedValue.ToString() == "RRAT")
            {
                foreach (string element in elementMaps)
                {
                    // GetRow is asked for each mapped name in the same grid; a null result means
                    // that name has no row here and it is skipped.
                    DataGridViewRow row = GetRow(dataGridView, element);
                    if (row != null)
                    {
                        // Sensor 2's fourth cell (index 3) is cleared and refilled with Off, On
                        // and RSAT only, so the two sensors cannot both be RRAT; the list is
                        // rebuilt in a fixed order each time.
                        if (element == "RemoteTempSensor2")
                        {
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Clear();
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("Off");
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("On");
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("RSAT");
                        }
                    }
                }
            }
            // The mirror case: with this sensor on RSAT, sensor 2 is offered Off, On and RRAT.
            if (selectedCell1.EditedFormattedValue.ToString() == "RSAT")
            {
                foreach (string element in elementMaps)
                {
                    DataGridViewRow row = GetRow(dataGridView, element);
                    if (row != null)
                    {
                        if (element == "RemoteTempSensor2")
                        {
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Clear();
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("Off");
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("On");
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("RRAT");
                        }
                    }
                }
            }

            // Off frees both choices, so sensor 2 gets the full list of four in a fixed order.
            if (selectedCell1.EditedFormattedValue.ToString() == "Off")
            {
                foreach (string element in elementMaps)
                {
                    DataGridViewRow row = GetRow(dataGridView, element);
                    if (row != null)
                    {
                        if (element == "RemoteTempSensor2")
                        {
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Clear();
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("Off");
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("On");
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("RRAT");
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("RSAT");
                        }
                    }
                }
            }


            // On also frees both choices and rebuilds the same full list.
            if (selectedCell1.EditedFormattedValue.ToString() == "On")
            {
                foreach (string element in elementMaps)
                {
                    DataGridViewRow row = GetRow(dataGridView, element);
                    if (row != null)
                    {
                        if (element == "RemoteTempSensor2")
                        {
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Clear();
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("Off");
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("On");
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("RRAT");
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("RSAT");
                        }
                    }
                }
            }
            // HideDependentParams runs after the list handling whatever text was selected,
            // including text that matched none of the four checks.
            HideDependentParams(context);
        }

        /// <summary>
        /// RemoteTemp2ValueChange
        /// </summary>
        /// <param name="context">Context</param>
        public void RemoteTemp2ValueChange(Context context)
        {
            // Mirror of the sensor 1 handler: the choice made here shapes the list in
            // RemoteTempSensor1's fourth cell.
            DataGridViewRow selectedRow = context.Control as DataGridViewRow;
            DataGridView dataGridView = selectedRow.DataGridView;
            string columnValue = "Value";
            string columnValueName = dataGridView.Name + columnValue;
            DataGridViewCell selectedCell = dataGridView[columnValueName, selectedRow.Index];
            // ElementMap must be set; entries are split on commas without trimming and compared
            // exactly with "RemoteTempSensor1".
            string[] elementMaps = context.Element.ElementMap.Split(",".ToCharArray());
            DataGridViewComboBoxCell selectedCell1 = selectedCell as DataGridViewComboBoxCell;
            if (selectedCell1.EditedFormattedValue.ToString() == "RRAT")
            {
                foreach (string element in elementMaps)
                {
                    DataGridViewRow row = GetRow(dataGridView, element);
                    if (row != null)
                    {
                        // With this sensor on RRAT, sensor 1 is offered Off, On and RSAT only.
                        if (element == "RemoteTempSensor1")
                        {
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Clear();
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("Off");
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("On");
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("RSAT");
                        }
                    }
                }
            }
            if (selectedCell1.EditedFormattedValue.ToString() == "RSAT")
            {
                foreach (string element in elementMaps)
                {
                    DataGridViewRow row = GetRow(dataGridView, element);
                    if (row != null)
                    {
                        // With this sensor on RSAT, sensor 1 is offered Off, On and RRAT only.
                        if (element == "RemoteTempSensor1")
                        {
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Clear();
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("Off");
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("On");
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("RRAT");
                        }
                    }
                }
            }
            if (selectedCell1.EditedFormattedValue.ToString() == "Off")
            {
                foreach (string element in elementMaps)
                {
                    DataGridViewRow row = GetRow(dataGridView, element);
                    if (row != null)
                    {
                        // Off frees both choices, so sensor 1 gets all four items.
                        if (element == "RemoteTempSensor1")
                        {
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Clear();
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("Off");
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("On");
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("RRAT");
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("RSAT");
                        }
                    }
                }
            }
            if (selectedCell1.EditedFormattedValue.ToString() == "On")
            {
                foreach (string element in elementMaps)
                {
                    DataGridViewRow row = GetRow(dataGridView, element);
                    if (row != null)
                    {
                        // On also gives sensor 1 all four items.
                        if (element == "RemoteTempSensor1")
                        {
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Clear();
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("Off");
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("On");
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("RRAT");
                            ((DataGridViewComboBoxCell)row.Cells[3]).Items.Add("RSAT");
                        }
                    }
                }
            }
            // HideDependentParams runs after the list handling whatever text was selected.
            HideDependentParams(context);
        }

        /// <summary>
        /// DoowSwitchControlValueChange
        /// </summary>
        /// <param name="context">Context</param>
        public void DoowSwitchControlValueChange(Context context)
        {
            // Applies the door switch control choice to three related rows named by the first
            // three ElementMap entries, which the variable names call door open alarm, door open
            // override and alarm delay.
            DataGridViewRow selectedRow = context.Control as DataGridViewRow;
            DataGridView dataGridView = selectedRow.DataGridView;
            string columnUseForAllIntellisetsValue = dataGridView.Name + "Value";
            string columnUseForAllIntellisetsElement = dataGridView.Name + "Element";
            string columnUseForAllIntellisets = dataGridView.Columns[0].Name;
            // The include-on-card column is taken from the grid's second column here rather than
            // built from the grid name.
            string columnIncludeOnCard = dataGridView.Columns[1].Name;
            DataGridViewComboBoxCell selectedRowCell = selectedRow.Cells[columnUseForAllIntellisetsValue] as DataGridViewComboBoxCell;
            ISectionElementEnumeration[] enumerations = context.Element.GetEnumerations();
            // ElementMap must list at least three comma-separated keys, since indexes 0 to 2 are
            // read.
            string[] elementMaps = context.Element.ElementMap.Split(",".ToCharArray());

            foreach (ISectionElementEnumeration enumeration in enumerations)
            {
                // Only the enumeration whose Value equals the displayed text is applied; the row
                // references are rebuilt for each match.
                if (selectedRowCell.EditedFormattedValue.ToString() == enumeration.Value)
                {
                    DataGridViewRow doorOpenAlarmRow = null;
                    DataGridViewRow doorOpenOverRideRow = null;
                    DataGridViewRow doorOpenAlarmDelayRow = null;
                    ControlLibrary.CustomDataGridViewTextBoxCell doorOpenAlarmRowCheckCell = null;
                    ControlLibrary.CustomDataGridViewTextBoxCell doorOpenOverRideRowCheckCell = null;
                    // The alarm row's value cell is cast to the custom text box cell and its error
                    // text cleared, so a range error from an earlier value does not remain after
                    // the row is reset.
                    if (context.ControlMapper.ContainsKey(elementMaps[0]))
                    {
                        doorOpenAlarmRow = context.ControlMapper[elementMaps[0]] as DataGridViewRow;
                        doorOpenAlarmRowCheckCell = doorOpenAlarmRow.Cells[columnUseForAllIntellisetsValue] as ControlLibrary.CustomDataGridViewTextBoxCell;
                        doorOpenAlarmRowCheckCell.ErrorText = string.Empty;

                    }
                    // The override row's value cell is fetched and cleared the same way.
                    if (context.ControlMapper.ContainsKey(elementMaps[1]))
                    {
                        doorOpenOverRideRow = context.ControlMapper[elementMaps[1]] as DataGridViewRow;
                        doorOpenOverRideRowCheckCell = doorOpenOverRideRow.Cells[columnUseForAllIntellisetsValue] as ControlLibrary.CustomDataGridViewTextBoxCell;
                        doorOpenOverRideRowCheckCell.ErrorText = string.Empty;
                    }
                    if (context.ControlMapper.ContainsKey(elementMaps[2]))
                    {
                        // Only the delay row's style and read-only state change below, so its
                        // value cell is not fetched.
                        doorOpenAlarmDelayRow = context.ControlMapper[elementMaps[2]] as DataGridViewRow;
                    }

                    // Both cells get StoredValue "-28.9", replaced by "-20.0" when the temperature
                    // unit is Fahrenheit; this runs for every matched key before the branches
                    // below.
                    doorOpenAlarmRowCheckCell.StoredValue = "-28.9";
                    doorOpenOverRideRowCheckCell.StoredValue = "-28.9";
                    if (Members.TemperatureUnit == Temperature.FAHRENHEIT)
                    {
                        doorOpenAlarmRowCheckCell.StoredValue = "-20.0";
                        doorOpenOverRideRowCheckCell.StoredValue = "-20.0";
                    }


                    // Five keys turn off both door features: the alarm and override cells are
                    // checked, set to "Off", greyed and locked, and the delay row is greyed and
                    // locked with them. A key outside these branches gets only the error text and
                    // StoredValue changes above.
                    if (enumeration.Key == (int)Enumeration.DoorSwitchControl.NotPresent || enumeration.Key == (int)Enumeration.DoorSwitchControl.DoorSwitch || enumeration.Key == (int)Enumeration.DoorSwitchControl.Maglock || enumeration.Key == (int)Enumeration.DoorSwitchControl.Mag4D || enumeration.Key == (int)Enumeration.DoorSwitchControl.RemoteSwitch)
                    {
                        doorOpenAlarmRowCheckCell.Checked = true;
                        doorOpenAlarmRow.Cells[columnUseForAllIntellisetsValue].Value = "Off";
                        doorOpenAlarmRow.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        doorOpenAlarmRow.ReadOnly = true;
                        doorOpenAlarmRow.Cells[columnUseForAllIntellisetsElement].ReadOnly = true;
                        doorOpenAlarmDelayRow.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        doorOpenAlarmDelayRow.ReadOnly = true;
                        doorOpenAlarmDelayRow.Cells[columnUseForAllIntellisetsElement].ReadOnly = true;
                        doorOpenOverRideRowCheckCell.Checked = true;
                        doorOpenOverRideRow.Cells[columnUseForAllIntellisetsValue].Value = "Off";
                        doorOpenOverRideRow.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        doorOpenOverRideRow.ReadOnly = true;
                        doorOpenOverRideRow.Cells[columnUseForAllIntellisetsElement].ReadOnly = true;
                    }
                    else if (enumeration.Key == (int)Enumeration.DoorSwitchControl.Enable)
                    {
                        // Enable unlocks the door open alarm row except its element, first-column
                        // and include-on-card cells, which are set after the row so they stay
                        // locked, and forces the override row to Off and locks it.
                        doorOpenAlarmRow.DefaultCellStyle = Utilities.SetBackForeColor(true);
                        doorOpenAlarmRow.ReadOnly = false;
                        doorOpenAlarmRow.Cells[columnUseForAllIntellisetsElement].ReadOnly = true;
                        doorOpenAlarmRow.Cells[columnUseForAllIntellisets].ReadOnly = true;
                        doorOpenAlarmRow.Cells[columnIncludeOnCard].ReadOnly = true;
                        doorOpenOverRideRowCheckCell.Checked = true;
                        doorOpenOverRideRow.Cells[columnUseForAllIntellisetsValue].Value = "Off";
                        doorOpenOverRideRow.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        doorOpenOverRideRow.ReadOnly = true;
                        doorOpenOverRideRow.Cells[columnUseForAllIntellisetsElement].ReadOnly = true;
                    }
                    else if (enumeration.Key == (int)Enumeration.DoorSwitchControl.ByPass)
                    {
                        // ByPass is the reverse of Enable: the override row is unlocked except its
                        // element, first-column and include-on-card cells, while the alarm and
                        // delay rows are set Off, greyed and locked.
                        doorOpenOverRideRow.DefaultCellStyle = Utilities.SetBackForeColor(true);
                        doorOpenOverRideRow.ReadOnly = false;
                        doorOpenOverRideRow.Cells[columnUseForAllIntellisetsElement].ReadOnly = true;
                        doorOpenOverRideRow.Cells[columnUseForAllIntellisets].ReadOnly = true;
                        doorOpenOverRideRow.Cells[columnIncludeOnCard].ReadOnly = true;
                        doorOpenAlarmRowCheckCell.Checked = true;
                        doorOpenAlarmRow.Cells[columnUseForAllIntellisetsValue].Value = "Off";
                        doorOpenAlarmRow.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        doorOpenAlarmRow.ReadOnly = true;
                        doorOpenAlarmRow.Cells[columnUseForAllIntellisetsElement].ReadOnly = true;
                        doorOpenAlarmDelayRow.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        doorOpenAlarmDelayRow.ReadOnly = true;
                        doorOpenAlarmDelayRow.Cells[columnUseForAllIntellisetsElement].ReadOnly = true;
                    }
                }
            }
            // EnableDoorOpenOverrideValue runs once after the loop, even when no enumeration
            // matched the displayed text.
            EnableDoorOpenOverrideValue(context);
        }

        /// <summary>
        /// DoorSwitchControlDependentValueChange
        /// </summary>
        /// <param name="context">Context</param>
        public void DoorSwitchControlDependentValueChange(Context context)
        {
            // Checks the edited value against the element's limits and, for UnitShutdownBelow,
            // locks or unlocks the row named by its ElementMap according to the value cell's check
            // state.
            DataGridViewRow selectedRow = context.Control as DataGridViewRow;
            DataGridView dataGridView = selectedRow.DataGridView;
            string columnValue = "Value";
            string columnValueName = dataGridView.Name + columnValue;
            string columnElementName = dataGridView.Name + "Element";
            DataGridViewCell selectedCell = dataGridView[columnValueName, selectedRow.Index];
            Renritia.Common.SectionElement selectedRowElement = context.Element as Renritia.Common.SectionElement;
            // The error is cleared first so a value that now passes, or reads Off, leaves no
            // earlier message behind.
            selectedCell.ErrorText = string.Empty;
            float currentValue;
            // The range check runs only when neither the displayed text nor the committed value is
            // "Off" and the text, with a space and the unit removed, parses using
            // Utilities.culture; for example "5.5 °C" with unit "°C" parses as 5.5. Text that does
            // not parse gets no error.
            if (selectedCell.EditedFormattedValue.ToString() != "Off" && selectedCell.Value.ToString() != "Off" && float.TryParse(selectedCell.EditedFormattedValue.ToString().Replace(" " + context.Element.Unit, ""), System.Globalization.NumberStyles.Number, Utilities.culture, out currentValue))
            {
                string minValue = context.Element.MinValue;
                string maxValue = context.Element.MaxValue;
                // MinValue and MaxValue go through ConvertTemperature with false before comparing;
                // its float results are the bounds and appear in the message as they are.
                float min = ConvertTemperature(selectedRowElement, ref minValue, false);
                float max = ConvertTemperature(selectedRowElement, ref maxValue, false);

                // Both bounds are inclusive: with converted limits -10 and 10, a value of 10
                // passes and 10.1 sets the error.
                if (currentValue < min || currentValue > max)
                {
                    selectedCell.ErrorText = String.Format(MessageResource.MinMaxValue, min, max, context.Element.Unit);
                }
            }

            // Only the UnitShutdownBelow element drives a linked row; for every other element the
            // handler ends after the range check.
            if (context.Element.Name == "UnitShutdownBelow")
            {
                // if the check box is checked, the linked row is disabled
                if (((ControlLibrary.CustomDataGridViewTextBoxCell)selectedRow.Cells[columnValueName]).Checked)
                {
                    // When checked, the row named by ElementMap is greyed and locked along with
                    // its element cell, and the handler returns; an unregistered key leaves
                    // everything as it is.
                    if (context.ControlMapper.ContainsKey(context.Element.ElementMap))
                    {
                        DataGridViewRow linkedRow = context.ControlMapper[context.Element.ElementMap] as DataGridViewRow;
                        linkedRow.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        linkedRow.ReadOnly = true;
                        linkedRow.Cells[columnElementName].ReadOnly = true;
                    }
                    return;
                }
                else
                {
                    // When unchecked, the linked row gets the enabled style but stays read-only as
                    // a whole; its value cell is unlocked after the row lock so that only that
                    // cell can be edited.
                    if (context.ControlMapper.ContainsKey(context.Element.ElementMap))
                    {
                        DataGridViewRow linkedRow = context.ControlMapper[context.Element.ElementMap] as DataGridViewRow;
                        linkedRow.DefaultCellStyle = Utilities.SetBackForeColor(true);
                        linkedRow.ReadOnly = true;
                        linkedRow.Cells[columnValueName].ReadOnly = false;

                    }
                }
            }

        }

        /// <summary>
        /// DoorSwitchDependentValueOnShow
        /// </summary>
        /// <param name="context">Context</param>
        public void DoorSwitchDependentValueOnShow(Context context)
        {
            // Formats the element's stored value for the value cell as a converted temperature
            // with one decimal and the current unit, or as "Off" for one particular stored value.
            DataGridViewRow selectedRow = context.Control as DataGridViewRow;
            // columnValue here is a class-level string, not a local, appended to the grid name to
            // find the value column.
            string columnValueName = selectedRow.DataGridView.Name + columnValue;
            DataGridViewCell cell = selectedRow.Cells[columnValueName];
            Renritia.Common.SectionElement element = context.Element as Renritia.Common.SectionElement;
            // A null stored value leaves the cell and the element's unit unchanged.
            if (element.Value == null)
            {
                return;
            }
            // The element's Unit is overwritten on every show with the symbol for the current
            // temperature unit, and the displayed text below ends with it.
            element.Unit = Members.TemperatureUnit == Temperature.FAHRENHEIT ? "°F" : "°C";
            double doubleValue;
            if (double.TryParse(element.Value, System.Globalization.NumberStyles.Number, Utilities.culture, out doubleValue))
            {
                // The raw stored value, before any conversion, is compared exactly with 49.4; a
                // match shows "Off" with no unit and skips the conversion.
                if (doubleValue == 49.4)
                {
                    cell.Value = "Off";
                    return;
                }
            }
            string temperature = element.Value;
            // ConvertTemperature changes the string through ref; its return value is not needed
            // because the converted text is parsed next.
            ConvertTemperature(element, ref temperature, false);
            float temp;
            // If the converted text does not parse, temp stays 0 and the cell shows "0" followed
            // by the unit.
            float.TryParse(temperature, System.Globalization.NumberStyles.Number, Utilities.culture, out temp);
            // Math.Round uses its default to-even rule at midpoints; for example a converted
            // "12.34" becomes 12.3 and shows as "12.3 °F" in Fahrenheit.
            temp = (float)Math.Round(temp, 1);
            temperature = Convert.ToString(temp);
            cell.Value = temperature + " " + element.Unit;

        }

        /// <summary>
        /// EngineOilPressShutdownValueChange
        /// </summary>
        /// <param name="context">Context</param>
        public void EngineOilPressShutdownValueChange(Context context)
        {
            // The warning is skipped for the first value change after EngineOilPressShutdownShow
            // has set the flag; later changes are checked normally.
            if (!isEngineOilPressShutdownShow)
            {
                DataGridViewRow selectedRow = context.Control as DataGridViewRow;
                DataGridView dataGridView = selectedRow.DataGridView;
                string columnValue = "Value";
                string columnValueName = dataGridView.Name + columnValue;
                DataGridViewCell selectedCell = dataGridView[columnValueName, selectedRow.Index];
                DataGridViewComboBoxCell selectedCell1 = selectedCell as DataGridViewComboBoxCell;
                // Only the displayed text "Yes" raises the warning box, which is modal and blocks
                // until dismissed.
                if (selectedCell1.EditedFormattedValue.ToString() == "Yes")
                {
                    MessageBox.Show(MessageResource.EngineOilPressShutdownMessage, ControlResource.Intelliset, MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                }
            }
            // The flag is reset on every call, so one Show call silences exactly one following
            // change.
            isEngineOilPressShutdownShow = false;
        }
        /// <summary>
        /// EngineOilPressShutdownShow
        /// </summary>
        /// <param name="context">Context</param>
        public void EngineOilPressShutdownShow(Context context)
        {
            // Must run before the value change it is meant to silence, since that change clears
            // the flag.
            isEngineOilPressShutdownShow = true;
        }
        
        /// <summary>
        /// HighEngineTempShutdownValueChange
        /// </summary>
        /// <param name="context">Context</param>
        public void HighEngineTempShutdownValueChange(Context context)
        {
            // Same pattern as the oil pressure handler: the first change after
            // HighEngineTempShutdownShow raises no warning.
            if (!isHighEngineTempShutdownShow)
            {
                DataGridViewRow selectedRow = context.Control as DataGridViewRow;
                DataGridView dataGridView = selectedRow.DataGridView;
                string columnValue = "Value";
                string columnValueName = dataGridView.Name + columnValue;
                DataGridViewCell selectedCell = dataGridView[columnValueName, selectedRow.Index];
                DataGridViewComboBoxCell selectedCell1 = selectedCell as DataGridViewComboBoxCell;
                // Only the displayed text "Yes" raises the modal warning box.
                if (selectedCell1.EditedFormattedValue.ToString() == "Yes")
                {
                    MessageBox.Show(MessageResource.HighEngineTempShutdownMessage, ControlResource.Intelliset, MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                }
            }

            // Reset on every call, whether or not the warning was skipped, so suppression lasts
            // for one change.
            isHighEngineTempShutdownShow = false;
        }
        /// <summary>
        /// HighEngineTempShutdownShow
        /// </summary>
        /// <param name="context">Context</param>
        public void HighEngineTempShutdownShow(Context context)
        {
            // Must run before the value change it is meant to silence, since that change clears
            // the flag.
            isHighEngineTempShutdownShow = true;
        }
    }
}
