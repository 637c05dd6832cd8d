/*
 * Event handlers for a settings grid in which each DataGridViewRow is one configuration element.
 * Each handler gets a Context that carries the row, its element, and the ElementMapper and
 * ControlMapper lookups. Most handlers read the edited value of the row's combo or text cell,
 * using column names built from the grid's Name plus "Value", "Element" or "IncludeOnCard". They
 * then walk the comma-separated ElementMap to show, hide, lock or unlock the dependent rows that
 * GetRow finds. Others validate or convert temperature and time entries, writing them back to the
 * cell, to Element.Value, or to ErrorText. Show and hide always set row.Tag to the same value as
 * row.Visible. Some calls come in pairs: the Show/Save timer handlers convert stored seconds to a
 * colon time and back, and Convert/Revert do the same for the warm-produce temperature.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;

namespace Renritia.Common
{
    public sealed partial class PropertyHandlers
    {
        /// <summary>
        /// Reacts to a change of the UnitOperation combo. "Rail" unlocks the vehicle-related rows,
        /// while "Standard" and "60 DB mode" reset them to defaults and lock them. It then applies
        /// the XML-driven visibility and label rules for the chosen mode, and finally recomputes
        /// the DoorOpenOverride row.
        /// </summary>
        public void UnitOperationValueChange(Context context)
        {
            DataGridViewRow currentRow = context.Control as DataGridViewRow;
            DataGridView dataGridView = currentRow.DataGridView;
            string columnValue = "Value";
            string columnElement = "Element";
            // Column names are the grid name plus a suffix, so a grid named "Sms" gives
            // "SmsValue", "SmsElement" and "SmsIncludeOnCard", while column1Read is whatever the
            // first column is called.
            string column2 = dataGridView.Name + columnValue;
            string column3 = dataGridView.Name + columnElement;
            string column1Read = dataGridView.Columns[0].Name;
            string column4 = dataGridView.Name + "IncludeOnCard";
            DataGridViewCell cell = dataGridView[column2, currentRow.Index];
            // Names are not trimmed after the split, so "A, B" yields " B", which must match a row
            // name exactly for GetRow to find it.
            string[] splitElements = context.Element.ElementMap.Split(",".ToCharArray());


            DataGridViewComboBoxCell value = cell as DataGridViewComboBoxCell;
            // Each mode test compares EditedFormattedValue, so the handler acts on the text
            // currently shown in the combo, even before the edit is committed.
            if (value.EditedFormattedValue.ToString() == "Rail")
            {
                DataGridViewComboBoxCell cell19 = null;
                foreach (string element in splitElements)
                {
                    DataGridViewRow dtRow = GetRow(dataGridView, element);
                    if (dtRow != null)
                    {

                        // Only these two rows get their value cell and IncludeOnCard box unlocked
                        // in Rail mode; their Element and first-column cells stay read-only.
                        if (element == "VehicleID" || element == "RailShutdownOverride")
                        {
                            // The enabled colours are applied only when the second cell is true or
                            // empty, so a row whose second cell is false keeps its current style.
                            if (Convert.ToBoolean(dtRow.Cells[1].Value) || dtRow.Cells[1].Value == null)
                            {
                                dtRow.DefaultCellStyle = Utilities.SetBackForeColor(true);
                            }
                            dtRow.Cells[column2].ReadOnly = false;
                            DataGridViewCheckBoxCell cellDisableChkBox = dtRow.Cells[column4] as DataGridViewCheckBoxCell;
                            if (cellDisableChkBox != null)
                            {
                                cellDisableChkBox.ReadOnly = false;
                                cellDisableChkBox.FlatStyle = FlatStyle.Standard;
                            }
                            if (element == "RailShutdownOverride")
                            {
                                // Keeps the RailShutdownOverride combo so that the
                                // NoofRestartsallowed check below can read it. This depends on
                                // RailShutdownOverride coming before NoofRestartsallowed in
                                // ElementMap.
                                cell19 = dtRow.Cells[column2] as DataGridViewComboBoxCell;
                            }
                            dtRow.Cells[column3].ReadOnly = true;
                            dtRow.Cells[column1Read].ReadOnly = true;
                        }
                        // The restart count is unlocked only while the override already reads
                        // "Yes". The row is locked as a whole, and then only its value cell is
                        // reopened for editing.
                        if (element == "NoofRestartsallowed" && cell19.Value.ToString() == "Yes")
                        {
                            dtRow.DefaultCellStyle = Utilities.SetBackForeColor(true);
                            dtRow.ReadOnly = true;
                            dtRow.Cells[column2].ReadOnly = false;
                        }

                    }
                }
            }
            // "Standard" and "60 DB mode" run identical bodies: each restores VehicleID, the
            // restart count and IncludeOnCard to fixed values, then locks every mapped row GetRow
            // finds.
            if (value.EditedFormattedValue.ToString() == "Standard")
            {
                foreach (string element in splitElements)
                {
                    DataGridViewRow dtRow = GetRow(dataGridView, element);

                    if (dtRow != null)
                    {

                        // The VehicleID combo is reset to the localized text for "Trailer ID",
                        // which must be one of the combo's items.
                        if (element == "VehicleID")
                        {
                            (dtRow.Cells[column2] as DataGridViewComboBoxCell).Value = LanguageElementResource.GetOtherLanguageText("Trailer ID");

                        }
                        if (element == "RailShutdownOverride")
                        {
                            DataGridViewCell cell11 = dtRow.Cells[column2];
                        }
                        // The restart count is reset to the literal string "3" through the text
                        // cell.
                        if (element == "NoofRestartsallowed")
                        {
                            (dtRow.Cells[column2] as DataGridViewTextBoxCell).Value = "3";
                        }
                        // The IncludeOnCard box is forced to checked and locked, and drawn flat so
                        // it looks disabled. Rows without such a checkbox cell are skipped.
                        DataGridViewCheckBoxCell cellDisableChkBox = dtRow.Cells[column4] as DataGridViewCheckBoxCell;
                        if (cellDisableChkBox != null)
                        {
                            cellDisableChkBox.Value = true;
                            cellDisableChkBox.ReadOnly = true;
                            cellDisableChkBox.FlatStyle = FlatStyle.Flat;
                        }
                        // The greyed style is applied under the same second-cell condition as the
                        // enabling style, so both directions leave a false-flagged row's colours
                        // alone.
                        if (Convert.ToBoolean(dtRow.Cells[1].Value) || (dtRow.Cells[1].Value == null))
                        {
                            dtRow.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        }
                        dtRow.ReadOnly = true;
                    }
                }
            }

            // Same reset-and-lock body as the "Standard" branch above.
            if (value.EditedFormattedValue.ToString() == "60 DB mode")
            {
                foreach (string element in splitElements)
                {
                    DataGridViewRow dtRow = GetRow(dataGridView, element);

                    if (dtRow != null)
                    {

                        if (element == "VehicleID")
                        {
                            (dtRow.Cells[column2] as DataGridViewComboBoxCell).Value = LanguageElementResource.GetOtherLanguageText("Trailer ID");

                        }
                        if (element == "RailShutdownOverride")
                        {
                            DataGridViewCell cell11 = dtRow.Cells[column2];
                        }
                        if (element == "NoofRestartsallowed")
                        {
                            (dtRow.Cells[column2] as DataGridViewTextBoxCell).Value = "3";
                        }
                        DataGridViewCheckBoxCell cellDisableChkBox = dtRow.Cells[column4] as DataGridViewCheckBoxCell;
                        if (cellDisableChkBox != null)
                        {
                            cellDisableChkBox.Value = true;
                            cellDisableChkBox.ReadOnly = true;
                            cellDisableChkBox.FlatStyle = FlatStyle.Flat;
                        }
                        if (Convert.ToBoolean(dtRow.Cells[1].Value) || (dtRow.Cells[1].Value == null))
                        {
                            dtRow.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        }
                        dtRow.ReadOnly = true;
                    }
                }
            }
            // Dependency rows for the selected unit operation come from the master XML. Each gives
            // an Element name, a Visible flag and a label Text to apply to that element's row.
            MasterXMLReader xmlReader = new MasterXMLReader();
            List<DataRow> smsDependecy = xmlReader.GetUnitOperationDependeny(cell.EditedFormattedValue.ToString());
            Dictionary<string, Object> controlMapper = context.ControlMapper;

            for (int index = 0; index < smsDependecy.Count; index++)
            {
                // An entry is applied only if it names an element and ControlMapper holds a
                // control for that name. Other entries are silently ignored.
                if (smsDependecy[index]["Element"] != null && controlMapper.ContainsKey(smsDependecy[index]["Element"].ToString()))
                {
                    DataGridViewRow dataRow = controlMapper[smsDependecy[index]["Element"].ToString()] as DataGridViewRow;
                    column3 = dataRow.DataGridView.Name + columnElement;

                    if (dataRow != null)
                    {
                      // Skips only the case where the element is SilentMode and its row is already
                      // read-only; every other entry is applied.
                      if(!(smsDependecy[index]["Element"].ToString()=="SilentMode") || !dataRow.ReadOnly)
                      {
                        // Only the exact lowercase string "true" shows the row; "True", "1" or
                        // anything else hides it. Tag is then set to match Visible.
                        dataRow.Visible = smsDependecy[index]["Visible"].ToString().Equals("true") ? true : false;
                        dataRow.Cells[column3].Value = smsDependecy[index]["Text"].ToString();
                        dataRow.Tag = dataRow.Visible;

                        // When the CityPiekMode row is hidden for this unit operation, its third
                        // cell is set to the localized "Auto" value.
                        if (smsDependecy[index]["Element"].ToString().Equals("CityPiekMode") && !dataRow.Visible)
                        
                            {
                            dataRow.Cells[2].Value = LanguageElementResource.GetOtherLanguageText("Auto");
                        }
                      }
                    }
                }
            }

            // Runs last because it reads the UnitOperation combo, and it must see the visibility
            // changes made above before deciding on DoorOpenOverride.
            EnableDoorOpenOverrideValue(context);
           
        }

        /// <summary>
        /// Shows and unlocks the DoorOpenOverride row only in Rail mode with a door switch
        /// installed and a shutdown action of "Unit Shutdown" or "Low Engine Speed". Otherwise it
        /// hides and locks the row and sets the element's Enable flag to false.
        /// </summary>
        private void EnableDoorOpenOverrideValue(Context context)
        {
            DataGridView dataGridView = (context.Control as DataGridViewRow).DataGridView;
            string columnValue = "Value";
            string columnElement = "Element";
            string columnValueStr = dataGridView.Name + columnValue;
            string columnElementStr = dataGridView.Name + columnElement;

            // If the grid has no DoorOpenOverride row, this is null and both branches below change
            // nothing on the grid.
            DataGridViewRow doorOverrideRow = GetRow(dataGridView, "DoorOpenOverride");
            DataGridViewRow doorCheckSwitchShutDownRow = null;
            DataGridViewRow doorCheckSwitchRow = null;
            DataGridViewRow unitOperationRow = null;
            DataGridViewComboBoxCell cellCheckDoorSwitchShutDownValue = null;
            DataGridViewComboBoxCell cellCheckDoorSwitchValue = null;
            DataGridViewComboBoxCell unitOperationValue = null;

            if (context.ControlMapper.ContainsKey("DoorSwitchShutdown"))
            {
                doorCheckSwitchShutDownRow = context.ControlMapper["DoorSwitchShutdown"] as DataGridViewRow;
                // The fourth cell is read positionally as the value combo. A row with three or
                // fewer cells, or a non-combo fourth cell, leaves the variable null, and the row
                // is then hidden below.
                if (doorCheckSwitchShutDownRow.Cells != null && doorCheckSwitchShutDownRow.Cells.Count > 3)
                {
                    cellCheckDoorSwitchShutDownValue = doorCheckSwitchShutDownRow.Cells[3] as DataGridViewComboBoxCell;
                }
            }

            if (context.ControlMapper.ContainsKey("DoorSwitch"))
            {
                doorCheckSwitchRow = context.ControlMapper["DoorSwitch"] as DataGridViewRow;
                if (doorCheckSwitchRow.Cells != null && doorCheckSwitchRow.Cells.Count > 3)
                {
                    cellCheckDoorSwitchValue = doorCheckSwitchRow.Cells[3] as DataGridViewComboBoxCell;
                }
            }

            if (context.ControlMapper.ContainsKey("UnitOperation"))
            {
                unitOperationRow = context.ControlMapper["UnitOperation"] as DataGridViewRow;
                if (unitOperationRow.Cells != null && unitOperationRow.Cells.Count > 3)
                {
                    unitOperationValue = unitOperationRow.Cells[3] as DataGridViewComboBoxCell;
                }
            }

            // All three combos must exist. For example, UnitOperation "Rail" with DoorSwitch
            // "Installed" and shutdown "Unit Shutdown" shows the row, while DoorSwitch "Not
            // installed" hides it.
            if (cellCheckDoorSwitchShutDownValue != null && unitOperationValue != null && cellCheckDoorSwitchValue != null &&
                unitOperationValue.EditedFormattedValue.ToString() == "Rail" &&
                cellCheckDoorSwitchValue.EditedFormattedValue.ToString() != "Not installed")
            {
                if (cellCheckDoorSwitchShutDownValue.EditedFormattedValue.ToString() == "Unit Shutdown" ||
                    cellCheckDoorSwitchShutDownValue.EditedFormattedValue.ToString() == "Low Engine Speed")
                {
                    if (doorOverrideRow != null)
                    {
                        doorOverrideRow.Visible = true;
                        doorOverrideRow.Tag = true;
                        doorOverrideRow.DefaultCellStyle = Utilities.SetBackForeColor(true);
                        doorOverrideRow.ReadOnly = false;
                        context.ElementMapper["DoorOpenOverride"].Enable = true;
                    }
                    // Returns so that the hide block below does not undo the enabling just done.
                    return;
                }
            }
                // Reached when any condition fails, including when one of the three rows is
                // missing from ControlMapper.
                if (doorOverrideRow != null)
                {
                    doorOverrideRow.Visible = false;
                    doorOverrideRow.Tag = false;
                    doorOverrideRow.DefaultCellStyle = Utilities.SetBackForeColor(false);
                    doorOverrideRow.ReadOnly = true;
                    context.ElementMapper["DoorOpenOverride"].Enable = false;

                }

            }

        /// <summary>
        /// Reacts to the warm-produce On/Off combo. "On" unlocks only the WarmProduceMinTemp row.
        /// "Off" writes a fixed minimum temperature and locks every mapped row.
        /// </summary>
        public void WarmProduceValueChange(Context context)
        {
            DataGridViewRow currentRow = context.Control as DataGridViewRow;
            DataGridView dataGridView = currentRow.DataGridView;
            string columnValue = "Value";
            string columnElement = "Element";
            string column2 = dataGridView.Name + columnValue;
            string column3 = dataGridView.Name + columnElement;
            string column1Read = dataGridView.Columns[0].Name;
            string column4 = dataGridView.Name + "IncludeOnCard";
            DataGridViewCell cell = dataGridView[column2, currentRow.Index];
            string[] splitElements = context.Element.ElementMap.Split(",".ToCharArray());


            DataGridViewComboBoxCell value = cell as DataGridViewComboBoxCell;
            // In the "On" branch, mapped rows other than WarmProduceMinTemp are not touched, so
            // they keep whatever state they had before.
            if (value.EditedFormattedValue.ToString() == "On")
            {
                foreach (string element in splitElements)
                {
                    DataGridViewRow dtRow = GetRow(dataGridView, element);
                    if (dtRow != null)
                    {
                        if (element == "WarmProduceMinTemp")
                        {
                            if (Convert.ToBoolean(dtRow.Cells[1].Value) || dtRow.Cells[1].Value == null)
                            {
                                dtRow.DefaultCellStyle = Utilities.SetBackForeColor(true);
                            }
                            dtRow.Cells[column2].ReadOnly = false;
                            // Unlike the Rail branch above, the first-column cell is also made
                            // editable here.
                            dtRow.Cells[column1Read].ReadOnly = false;
                            DataGridViewCheckBoxCell cellDisableChkBox = dtRow.Cells[column4] as DataGridViewCheckBoxCell;
                            if (cellDisableChkBox != null)
                            {
                                cellDisableChkBox.ReadOnly = false;
                                cellDisableChkBox.FlatStyle = FlatStyle.Standard;
                            }
                            dtRow.Cells[column3].ReadOnly = true;
                            // If the switching row is drawn in green, the minimum-temperature row
                            // takes the same green text colour.
                            if (currentRow.DefaultCellStyle.ForeColor == Color.Green)
                            {
                                dtRow.DefaultCellStyle.ForeColor = currentRow.DefaultCellStyle.ForeColor;
                            }
                        }
                    }
                }
            }

            // Any value other than "On" or "Off" changes nothing.
            if (value.EditedFormattedValue.ToString() == "Off")
            {
                foreach (string element in splitElements)
                {
                    DataGridViewRow dtRow = GetRow(dataGridView, element);

                    if (dtRow != null)
                    {

                        if (element == "WarmProduceMinTemp")
                        {
                            DataGridViewTextBoxCell cellMinTemp = dtRow.Cells[column2] as DataGridViewTextBoxCell;
                            // The default is held in Celsius and converted when the display unit
                            // is Fahrenheit: -1.7 × 1.8 + 32 = 28.94, which rounds to 28.9.
                            float value1 = -1.7f;
                            string tempUnit = "°C";
                            if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT)
                            {
                                value1 = (float)Math.Round((value1 * 1.8) + 32.00, 1);
                                // The single value 28.9 is then rounded to a whole 29, so the cell
                                // shows "29.0 °F" under the n1 format. In Celsius it shows "-1.7
                                // °C".
                                if (value1 == 28.9f)
                                {
                                    value1 = (float)Math.Round(value1, 0);
                                }
                                tempUnit = "°F";
                            }
                            cellMinTemp.Value = string.Format("{0:n1} {1}", value1, tempUnit);

                        }

                        // Every mapped row found, not only the temperature row, gets a checked,
                        // locked, flat IncludeOnCard box and is made read-only.
                        DataGridViewCheckBoxCell cellDisableChkBox = dtRow.Cells[column4] as DataGridViewCheckBoxCell;
                        if (cellDisableChkBox != null)
                        {
                            cellDisableChkBox.Value = true;
                            cellDisableChkBox.ReadOnly = true;
                            cellDisableChkBox.FlatStyle = FlatStyle.Flat;
                        }
                        if (Convert.ToBoolean(dtRow.Cells[1].Value) || (dtRow.Cells[1].Value == null))
                        {
                            dtRow.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        }
                        dtRow.ReadOnly = true;
                    }
                }

            }

        }

        /// <summary>
        /// Shows or hides every row named in ElementMap according to the condenser-pressure combo:
        /// "No" hides them, and any other value, empty included, shows them. Tag is kept equal to
        /// Visible.
        /// </summary>
        public void CondensorPressValueChange(Context context)
        {
            ISectionElement element = context.Element;
            DataGridViewRow currentRow = context.Control as DataGridViewRow;
            DataGridView dataGridView = currentRow.DataGridView;
            string columnValue = "Value";
            string column2 = dataGridView.Name + columnValue;
            DataGridViewComboBoxCell value = dataGridView[column2, currentRow.Index] as DataGridViewComboBoxCell;
            DataGridViewRow dtRow = null;
            string[] splitElements = element.ElementMap.Split(",".ToCharArray());
            if (splitElements != null)
            {
                foreach (string elementMapStr in splitElements)
                {
                    // Reading ElementMapper with the indexer needs each mapped name to be a key
                    // there, even though the result is not used further.
                    ISectionElement VermopActiveSetptElement = context.ElementMapper[elementMapStr];
                    dtRow = GetRow(dataGridView, elementMapStr);

                    if (dtRow != null)
                    {
                        if (value.EditedFormattedValue.ToString() == "No")
                        {
                            dtRow.Visible = false;

                            dtRow.Tag = false;
                        }
                        else
                        {
                            dtRow.Visible = true;
                            dtRow.Tag = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same On/Off behaviour as WarmProduceValueChange, but with a different default and
        /// formatting for the minimum temperature. The temperature cell is also kept in the class
        /// field txtWarmtemp.
        /// </summary>
        public void WarmProduceValueChangeForApex(Context context)
        {
            DataGridViewRow currentRow = context.Control as DataGridViewRow;
            DataGridView dataGridView = currentRow.DataGridView;
            string columnValue = "Value";
            string columnElement = "Element";
            string column2 = dataGridView.Name + columnValue;
            string column3 = dataGridView.Name + columnElement;
            string column1Read = dataGridView.Columns[0].Name;
            string column4 = dataGridView.Name + "IncludeOnCard";
            DataGridViewCell cell = dataGridView[column2, currentRow.Index];
            string[] splitElements = context.Element.ElementMap.Split(",".ToCharArray());


            DataGridViewComboBoxCell value = cell as DataGridViewComboBoxCell;
            if (value.EditedFormattedValue.ToString() == "On")
            {
                foreach (string element in splitElements)
                {
                    DataGridViewRow dtRow = GetRow(dataGridView, element);
                    if (dtRow != null)
                    {
                        if (element == "WarmProduceMinTemp")
                        {
                            if (Convert.ToBoolean(dtRow.Cells[1].Value) || dtRow.Cells[1].Value == null)
                            {
                                dtRow.DefaultCellStyle = Utilities.SetBackForeColor(true);
                            }
                            dtRow.Cells[column2].ReadOnly = false;
                            dtRow.Cells[column1Read].ReadOnly = false;
                            DataGridViewCheckBoxCell cellDisableChkBox = dtRow.Cells[column4] as DataGridViewCheckBoxCell;
                            if (cellDisableChkBox != null)
                            {
                                cellDisableChkBox.ReadOnly = false;
                                cellDisableChkBox.FlatStyle = FlatStyle.Standard;
                            }
                            dtRow.Cells[column3].ReadOnly = true;
                            if (currentRow.DefaultCellStyle.ForeColor == Color.Green)
                            {
                                dtRow.DefaultCellStyle.ForeColor = currentRow.DefaultCellStyle.ForeColor;
                            }
                        }
                    }
                }
            }

            if (value.EditedFormattedValue.ToString() == "Off")
            {
                foreach (string element in splitElements)
                {
                    DataGridViewRow dtRow = GetRow(dataGridView, element);

                    if (dtRow != null)
                    {

                        if (element == "WarmProduceMinTemp")
                        {
                            txtWarmtemp = dtRow.Cells[column2] as DataGridViewTextBoxCell;
                            // For Fahrenheit: -1.66 × 1.8 + 32 = 29.012, which rounds to 29.0, and
                            // the plain "{0}" format prints "29 °F". In Celsius the cell reads
                            // "-1.66 °C".
                            float value1 = -1.66f;
                            string tempUnit = "°C";
                            if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT)
                            {
                                value1 = (float)Math.Round((value1 * 1.8) + 32.00, 1);
                                tempUnit = "°F";
                            }
                            txtWarmtemp.Value = string.Format("{0} {1}", value1, tempUnit);

                        }

                        DataGridViewCheckBoxCell cellDisableChkBox = dtRow.Cells[column4] as DataGridViewCheckBoxCell;
                        if (cellDisableChkBox != null)
                        {
                            cellDisableChkBox.Value = true;
                            cellDisableChkBox.ReadOnly = true;
                            cellDisableChkBox.FlatStyle = FlatStyle.Flat;
                        }
                        if (Convert.ToBoolean(dtRow.Cells[1].Value) || (dtRow.Cells[1].Value == null))
                        {
                            dtRow.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        }
                        dtRow.ReadOnly = true;
                    }
                }
            }
        }

        /// <summary>
        /// Validates an edited warm-produce temperature. The unit suffix is stripped, the number is
        /// parsed with Utilities.culture and checked against the element's converted range. A valid
        /// entry is rewritten as "number unit" with normalized decimals; an invalid one gets an
        /// ErrorText message instead.
        /// </summary>
        public void ValidationForWarmProduceForApex(Context context)
        {
            DataGridViewCell cellValue;
            DataGridView dataGridView = (context.Control as DataGridViewRow).DataGridView;
            string columnValue = "Value";
            string fullColumnValue = dataGridView.Name + columnValue;
            DataGridViewRow dataRow = GetRow(dataGridView, context.Element.Name);
            string unit = context.Element.Unit;

            cellValue = dataRow.Cells[fullColumnValue] as DataGridViewTextBoxCell;

            // Clears any earlier error first, so a value that now passes validation no longer
            // shows the old message.
            cellValue.ErrorText = string.Empty;

            string cellValueStr = cellValue.EditedFormattedValue.ToString();
            
            if (unit != null)
            {
                // Removes " °C" or " °F" so that only the number is parsed. Text without that
                // exact suffix is parsed as it stands.
                cellValueStr = cellValueStr.Replace(" " + unit, "");
                float valueAssigned;
                // The TryParse result is ignored. Unparsable text leaves valueAssigned at 0, which
                // is then range-checked like any other value.
                float.TryParse(cellValueStr, System.Globalization.NumberStyles.Number, Utilities.culture, out valueAssigned);

                // The local names are crossed, but the pairing is crossed again below: maxValue
                // ends up converted from Element.MaxValue, and minValue from Element.MinValue.
                string maxvalueStr = context.Element.MinValue;
                string minvalueStr = context.Element.MaxValue;

                float maxValue = ConvertTemp(context.Element, ref minvalueStr, false);
                float minValue = ConvertTemp(context.Element, ref maxvalueStr, false);

                // In Fahrenheit the lower bound is rounded to a whole degree, so a converted
                // minimum such as 29.01 becomes 29.
                if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT && unit == "°F")
                {
                    minValue = (float)Math.Round(minValue, 0);
                }

                // Range errors format the message with min, max and unit; the cell value is left
                // as typed.
                if (valueAssigned > maxValue || valueAssigned < minValue)
                {
                    cellValue.ErrorText = string.Format(MessageResource.RangeMessage, minValue.ToString(), maxValue.ToString(), context.Element.Unit);

                }
                else
                {
                    int index = 0;
                    // Checks only the first digit after the decimal point. For example, "5.05"
                    // passes because that digit is '0', while "5.5" fails for any element other
                    // than WarmProduceMinTemp.
                    if ((index = cellValueStr.ToString().IndexOf('.')) != -1)
                    {
                        if (index + 1 < cellValueStr.Length && !(cellValueStr[index + 1] == '0') && context.Element.Name != "WarmProduceMinTemp")
                        {
                            cellValue.ErrorText = string.Format(MessageResource.ValidationForIncrementsOfOne);
                        }
                        else
                        {
                            // Fahrenheit values are rounded to one decimal. In Celsius they are
                            // rounded to two decimals, except a value exactly equal to the
                            // minimum, which keeps its full precision.
                            if (Members.TemperatureUnit==Enumerations.Temperature.FAHRENHEIT && unit == "°F")
                            {                                
                                valueAssigned = (float)Math.Round(valueAssigned, 1);
                            }
                            else if (!(valueAssigned == minValue))
                            {
                                valueAssigned = (float)Math.Round(valueAssigned, 2);
                            }
                                 
                               cellValue.Value = string.Format("{0} {1}", valueAssigned, unit);
                               cellValue.DataGridView.RefreshEdit();
                        }
                    }
                    else
                    {
                        // Whole numbers get an explicit ".0", so "5" becomes "5.0 °C". RefreshEdit
                        // pushes the rewritten value into the active editor.
                        cellValue.Value = valueAssigned.ToString() + ".0" + " " + unit;
                        cellValue.DataGridView.RefreshEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Fills the row's value cell from Element.Value through ConvertTemperature. If the result
        /// exceeds the converted Element.MaxValue, it is lowered by exactly one before "value unit"
        /// is written.
        /// </summary>
        public void ConvertWarmProduceTemperature(Context context)
        {
            SectionElement element = context.Element as SectionElement;
            DataGridViewRow dataRow = context.Control as DataGridViewRow;
            string columncValue = dataRow.DataGridView.Name + this.columnValue;
            DataGridViewCell cellValue = dataRow.Cells[columncValue];
            string value = element.Value;
            float valueStr = ConvertTemperature(element, ref value, false);
            string value1 = element.MaxValue;
            float valueStr1 = ConvertTemperature(element, ref value1, false);

            if (valueStr > valueStr1)
            {
                valueStr--;
            }
            cellValue.Value = valueStr + " " + element.Unit;
        }

        /// <summary>
        /// Converts the displayed warm-produce temperature back into Element.Value. Fahrenheit is
        /// converted to Celsius, and a Fahrenheit display of exactly 29 maps to the fixed "-1.66".
        /// </summary>
        public void RevertWarmProduceTemperature(Context context)
        {
            SectionElement element = context.Element as SectionElement;
            DataGridViewRow dataRow = context.Control as DataGridViewRow;
                string columncValue = dataRow.DataGridView.Name + this.columnValue;
                DataGridViewCell cellValue = dataRow.Cells[columncValue];
                // An empty cell leaves Element.Value unchanged.
                if (cellValue.Value == null)
                {
                    return;
                }
                float previousValue;
                // If parsing fails, previousValue stays 0, and that 0 is what gets stored (or
                // converted to -17.78 in Fahrenheit).
                float.TryParse(cellValue.Value.ToString().Replace(" " + element.Unit, ""), System.Globalization.NumberStyles.Number, Utilities.culture, out previousValue);
                if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT)
                {
                    if (previousValue == 29)
                    {
                        element.Value = "-1.66";
                    }
                    else
                    {
                        // Fahrenheit to Celsius, for example (41 - 32) / 1.8 = 5.
                        previousValue = (float)((previousValue - 32) / 1.8);
                    }
                }
                // In either unit, a parsed value of exactly 29 is not written here. In Fahrenheit
                // this keeps the "-1.66" set just above.
                if (previousValue != 29)
                {
                    element.Value = previousValue.ToString();
                }
        }

        /// <summary>
        /// Applies the City Piek mode selection. It recolours the row when it is shared across
        /// Intellisets, then sets the visibility, label and Tag of each dependent row listed in the
        /// master XML for the chosen mode.
        /// </summary>
        public void ValidationForCityPiekMode(Context context)
        {
            string columnvalue = "Value";
            ISectionElement element = context.Element;
            DataGridViewRow currentRow = context.Control as DataGridViewRow;
            string columnValue = currentRow.DataGridView.Name + columnvalue;
            string columnIntellisetDropdownValue = "UseForAllIntellisets";
            string column3 = currentRow.DataGridView.Name + columnIntellisetDropdownValue;
            // The cell value is compared to the string "true", so a boolean true stored in the
            // cell does not match. The row then keeps the enabled colours with a white background.
            if (currentRow.Cells[column3].Value.Equals("true"))
            {
                DataGridViewCellStyle style = Utilities.SetBackForeColor(true);
                style.BackColor = Color.White;
                currentRow.DefaultCellStyle = style;
            }
            DataGridViewComboBoxCell value = currentRow.Cells[columnValue] as DataGridViewComboBoxCell;
            MasterXMLReader xmlReader = new MasterXMLReader();
            List<DataRow> cityPiekModeDependency = xmlReader.GetCityPiekModeDependency(value.EditedFormattedValue.ToString());
            Dictionary<string, Object> controlMapper = context.ControlMapper;
            string columnElement = "Element";


            for (int index = 0; index < cityPiekModeDependency.Count; index++)
            {
                if (cityPiekModeDependency[index]["Element"] != null && controlMapper.ContainsKey(cityPiekModeDependency[index]["Element"].ToString()))
                {
                    DataGridViewRow dataRow = controlMapper[cityPiekModeDependency[index]["Element"].ToString()] as DataGridViewRow;
                    string columnElementStr = dataRow.DataGridView.Name + columnElement;
                    if (dataRow != null)
                    {
                        // As in the unit-operation dependencies, only the exact text "true" makes
                        // a row visible.
                        dataRow.Visible = cityPiekModeDependency[index]["Visible"].ToString().Equals("true") ? true : false;
                        dataRow.Cells[columnElementStr].Value = cityPiekModeDependency[index]["Text"].ToString();


                        dataRow.Tag = dataRow.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// When CityPiekStart or CityPiekEnd is marked for all Intellisets, this element is marked
        /// the same way and its row is drawn with the enabled colours on white.
        /// </summary>
        public void OnCiekPiekModeShow(Context context)
        {
            SectionElement element = context.Element as SectionElement;
            DataGridViewRow currentRow = context.Control as DataGridViewRow;
            bool cityPiekModeCheck = false;
            if (context.ElementMapper.ContainsKey("CityPiekStart") && context.ElementMapper["CityPiekStart"].UseForAllIntellisets.Equals("true"))
            {
                cityPiekModeCheck = true;
            }
            if (context.ElementMapper.ContainsKey("CityPiekEnd") && context.ElementMapper["CityPiekEnd"].UseForAllIntellisets.Equals("true"))
            {
                cityPiekModeCheck = true;
            }
            if (cityPiekModeCheck)
            {
                element.UseForAllIntellisets = "true";
                DataGridViewCellStyle style = Utilities.SetBackForeColor(true);
                style.BackColor = Color.White;
                currentRow.DefaultCellStyle = style;
            }
        }

        /// <summary>
        /// Prepares a City Piek timer element for display. A stored value without a colon is
        /// treated as whole seconds and turned into an hours text through ConvertSecondsToHours.
        /// </summary>
        public void OnCiekPiekTimerShow(Context context)
        {
            string columnvalue = "Value";
            SectionElement element = context.Element as SectionElement;
            DataGridViewRow currentRow = context.Control as DataGridViewRow;
            string columnValue = currentRow.DataGridView.Name + columnvalue;
            string elementValue = element.Value;
            DataGridViewTextBoxCell value = currentRow.Cells[columnValue] as DataGridViewTextBoxCell;
            // int.Parse throws on a stored value that is neither colon-formatted nor an integer.
            if (!elementValue.Contains(":"))
            {
                elementValue = Utilities.ConvertSecondsToHours(int.Parse(elementValue));
            }
            element.Value = elementValue;
        }

        /// <summary>
        /// Turns the edited timer text back into seconds for Element.Value, after completing
        /// partial entries with zero hours or minutes.
        /// </summary>
        public void OnCiekPiekTimerSave(Context context)
        {
            SectionElement element = context.Element as SectionElement;
            DataGridViewRow currentRow = context.Control as DataGridViewRow;
            string columnValueStr = currentRow.DataGridView.Name + this.columnValue;
            DataGridViewCell cell = currentRow.Cells[columnValueStr];
            string elementValue = cell.EditedFormattedValue.ToString().Replace(" " + element.Unit, "");
            if (elementValue.Contains(":"))
            {
                char[] delimiter = { ':' };
                String[] splitTime = elementValue.Split(delimiter);
                // For example, ":30" becomes "00:30", "7:" becomes "7:00", and a bare "7" becomes
                // "7:00" in the else branch below.
                if (splitTime.Length >= 2 && string.IsNullOrEmpty(splitTime[0]))
                {
                    elementValue = "00" + elementValue;
                }
                if (splitTime.Length >= 2 && string.IsNullOrEmpty(splitTime[1]))
                {

                    elementValue = elementValue + "00";
                }
            }
            else
            {
                elementValue += ":00";
            }
            // The stored form is the seconds count returned by ConvertTimeToSeconds, as text.
            element.Value = Utilities.ConvertTimeToSeconds(elementValue).ToString();

        }

        /// <summary>
        /// Validates an edited City Piek time. Minutes must be a multiple of ten, and the time in
        /// seconds must fall within the element's MinValue and MaxValue. A valid time is normalized
        /// into both the cell and Element.Value, while failures set ErrorText.
        /// </summary>
        public void ValidationForCityPiekTimer(Context context)
        {
            DataGridViewRow currentRow = context.Control as DataGridViewRow;
            DataGridView dataGridView = currentRow.DataGridView;
            string columnValue = "Value";
            string fullColumnValue = dataGridView.Name + columnValue;
            DataGridViewCell test;
            string unit = context.Element.Unit;
            DataGridViewRow dataRow = GetRow(dataGridView, context.Element.Name);
            test = dataRow.Cells[fullColumnValue];
            DataGridViewTextBoxCell cellValue = dataRow.Cells[fullColumnValue] as DataGridViewTextBoxCell;

            // Strips the unit suffix, and a bare number such as "5" is completed to "5:00" just
            // below.
            string cellValueStr = cellValue.EditedFormattedValue.ToString().Replace(" " + unit, "");

            if (!cellValueStr.Contains(":"))
            {
                cellValueStr += ":00";
            }

            double valueAssigned = TimeSpan.MaxValue.TotalHours + 1, minValue, maxValue;
            // Bounds are parsed as integers and compared with ConvertTimeToSeconds output. The
            // error message shows the maximum through ConvertSecondsToHours and the minimum as the
            // raw number.
            minValue = int.Parse(context.Element.MinValue.ToString());
            maxValue = int.Parse(context.Element.MaxValue.ToString());

            bool incrementTenValidator = false;
            try
            {
                if (cellValueStr.Contains(":"))
                {
                    char[] delimiter = { ':' };
                    String[] splitTime = cellValueStr.Split(delimiter);
                    // A leading colon gets "00" hours, but the minute check below still reads the
                    // split made before that change.
                    if (splitTime.Length >= 2 && string.IsNullOrEmpty(splitTime[0]))
                    {
                        cellValueStr = "00" + cellValueStr;
                    }

                    // For example, "1:25" fails because 25 % 10 = 5, while "1:20" passes. An empty
                    // or non-numeric minute part makes double.Parse throw, which leads to the
                    // range message in the catch.
                    if (double.Parse(splitTime[1], Utilities.culture) % 10 != 0)
                    {
                        // A visible row reports the increment error through the catch. A hidden
                        // row silently falls back to the element's default, converting it from
                        // seconds when it has no colon.
                        if (currentRow.Visible)
                        {
                            incrementTenValidator = true;
                            throw new Exception();
                        }
                        else
                        {
                            string defaultValue = context.Element.DefaultValue;
                            if (!defaultValue.Contains(":"))
                            {
                                cellValueStr = Utilities.ConvertSecondsToHours(int.Parse(defaultValue));
                            }
                            else
                            {
                                cellValueStr = defaultValue;
                            }
                        }
                    }
                }

                // Normalizes through TimeSpan. For example, "1:30" gives 90 minutes, which is 5400
                // seconds and is formatted back with ConvertSecondsToHours. A text TimeSpan.Parse
                // rejects lands in the catch.
                string elementValue = Utilities.ConvertSecondsToHours((int)(Math.Round(System.TimeSpan.Parse(cellValueStr).TotalMinutes, 10) * 60));
                valueAssigned = Utilities.ConvertTimeToSeconds(cellValueStr);
                // Element.Value and the cell are written before the range check below, so an
                // out-of-range time is stored and only marked by ErrorText.
                context.Element.Value = elementValue;

                cellValue.Value = elementValue + " " + unit;
                cellValue.DataGridView.RefreshEdit();
            }
            catch (Exception)
            {
                // The flag separates the minutes-increment failure from parse failures, which
                // share the range-style message.
                if (incrementTenValidator)
                {
                    cellValue.ErrorText = string.Format(MessageResource.ValidationForIncrementsOf10ValueChange);
                }
                else
                {
                    string max = Utilities.ConvertSecondsToHours((int)maxValue);
                    cellValue.ErrorText = string.Format(MessageResource.SetPointValueChangeMessage, Utilities.ConvertSecondsToHours((int)maxValue), minValue.ToString(), unit);
                }
                return;
            }

            // Compares the seconds count against the integer bounds; a value equal to a bound is
            // accepted.
            if (valueAssigned > maxValue || valueAssigned < minValue)
            {
                string max = Utilities.ConvertSecondsToHours((int)maxValue);
                cellValue.ErrorText = string.Format(MessageResource.SetPointValueChangeMessage, Utilities.ConvertSecondsToHours((int)maxValue), minValue.ToString(), unit);
                return;
            }
            // ErrorText is cleared only on full success.
            cellValue.ErrorText = "";
        }

        /// <summary>
        /// Locks or unlocks the single row named by ElementMap, taken as one name and not split,
        /// according to RailShutdownOverride and the current UnitOperation combo.
        /// </summary>
        public void RailShutdownOverrideValueChange(Context context)
        {
            DataGridViewRow currentRow = context.Control as DataGridViewRow;
            DataGridView dataGridView = currentRow.DataGridView;
            string columnValue = "Value";
            string columnElement = "Element";
            string column2 = dataGridView.Name + columnValue;
            string column3 = dataGridView.Name + columnElement;
            string column1Read = dataGridView.Columns[0].Name;
            string column4 = dataGridView.Name + "IncludeOnCard";
            DataGridViewCell cell = dataGridView[column2, currentRow.Index];

            ISectionElement UnitOperationElement = context.ElementMapper["UnitOperation"];
            DataGridViewRow UnitOperationRow = context.ControlMapper["UnitOperation"] as DataGridViewRow;
            DataGridViewComboBoxCell unitOperation = UnitOperationRow.Cells[column2] as DataGridViewComboBoxCell;
            string element = context.Element.ElementMap;
            DataGridViewComboBoxCell value = cell as DataGridViewComboBoxCell;

            // Outside "Standard", "No" greys and locks the target row and "Yes" unlocks it. Any
            // other text leaves the row as it is.
            if (unitOperation.EditedFormattedValue.ToString() != "Standard")
            {

                if (value.EditedFormattedValue.ToString() == "No")
                {
                    DataGridViewRow vehicleIDRow = GetRow(dataGridView, element);
                    vehicleIDRow.DefaultCellStyle = Utilities.SetBackForeColor(false);
                    vehicleIDRow.ReadOnly = true;
                    vehicleIDRow.Cells[column3].ReadOnly = true;
                }
                if (value.EditedFormattedValue.ToString() == "Yes")
                {
                    // Even when unlocked, the first-column, Element and IncludeOnCard cells stay
                    // read-only, so only the value cell can be edited.
                    DataGridViewRow vehicleIDRow = GetRow(dataGridView, element);
                    vehicleIDRow.DefaultCellStyle = Utilities.SetBackForeColor(true);
                    vehicleIDRow.ReadOnly = false;
                    vehicleIDRow.Cells[column1Read].ReadOnly = true;
                    vehicleIDRow.Cells[column3].ReadOnly = true;
                    vehicleIDRow.Cells[column4].ReadOnly = true;

                }
            }
            // In "Standard" the target row is always greyed and locked, whatever this row's value.
            if (unitOperation.EditedFormattedValue.ToString() == "Standard")
            {
                DataGridViewRow vehicleIDRow = GetRow(dataGridView, element);
                vehicleIDRow.DefaultCellStyle = Utilities.SetBackForeColor(false);
                vehicleIDRow.ReadOnly = true;
                vehicleIDRow.Cells[column3].ReadOnly = true;
            }
        }

        /// <summary>
        /// Reacts to the frozen-compartment priority combo. "Off" greys and locks every mapped row.
        /// Any other value colours them as enabled and leaves only their value and
        /// UseForAllIntellisets cells editable.
        /// </summary>
        public void FroznCompPriorityValueChange(Context context)
        {
            DataGridViewRow currentRow = context.Control as DataGridViewRow;
            DataGridView dataGridView = currentRow.DataGridView;
            string columnValue = "Value";
            string columnElement = dataGridView.Name + columnValue;
            string columnIntellisetDropdownValue = "UseForAllIntellisets";
            string columnInterIntellisetDropdownValue = dataGridView.Name + columnIntellisetDropdownValue;
            DataGridViewCell cell = dataGridView[columnElement, currentRow.Index];
            string[] splitElements = context.Element.ElementMap.Split(",".ToCharArray());
            DataGridViewComboBoxCell value = cell as DataGridViewComboBoxCell;
            if (value.EditedFormattedValue.ToString() == "Off")
            {
                foreach (string element in splitElements)
                {
                    DataGridViewRow vehicleIDRow = GetRow(dataGridView, element);
                    if (vehicleIDRow != null)
                    {
                        vehicleIDRow.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        vehicleIDRow.ReadOnly = true;
                    }

                }
            }
            else
            {
                foreach (string element in splitElements)
                {
                    DataGridViewRow row = GetRow(dataGridView, element);
                    // A new style object is created for each element, so changing one row's
                    // background does not affect the others.
                    DataGridViewCellStyle style = Utilities.SetBackForeColor(true);
                    if (row != null)
                    {
                        row.DefaultCellStyle = style;
                        row.ReadOnly = true;
                        DataGridViewCheckBoxCell datagridCheckBox = row.Cells[columnInterIntellisetDropdownValue] as DataGridViewCheckBoxCell;
                        // A mapped row whose UseForAllIntellisets box is checked is drawn on a
                        // white background. The cast expects the checkbox value to be a bool.
                        if ((datagridCheckBox != null) && (bool)datagridCheckBox.Value)
                        {
                            style.BackColor = Color.White;
                        }
                        // The row is locked first, and then these two cells are reopened, so they
                        // are the only editable ones.
                        row.Cells[columnInterIntellisetDropdownValue].ReadOnly = false;
                        row.Cells[columnElement].ReadOnly = false;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the continuous run/stop colour scheme from Utilities to the element's own row
        /// when it is loaded.
        /// </summary>
        public void ContionousRunStopLoad(Context context)
        {
            DataGridView dtGrid = (context.Control as DataGridViewRow).DataGridView;
            string element = context.Element.Name;
            DataGridViewRow dataRow = GetRow(dtGrid, context.Element.Name);
            dataRow.DefaultCellStyle = Utilities.SetBackColorForContionousRunStop();
        }
    }
}
