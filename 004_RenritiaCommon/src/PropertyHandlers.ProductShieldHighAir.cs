/*
 * Reacts to save, show and value-change events on rows of section grids, where each handler
 * receives a Context whose Control is the DataGridViewRow being edited and whose Element,
 * ElementMapper and ControlMapper lead to the element model and to related rows. The temperature
 * handlers convert element limits with ConvertTemp, check the typed text against range and
 * increment, and report problems through the cell's ErrorText. They also keep a number in the
 * CustomDataGridViewTextBoxCell StoredValue, so a row switched to "Off" and back still has a value
 * to show. The NoPower and SAT2 handlers show or hide one mapped row depending on the selected
 * enumeration. The door switch handlers share state through instance and static flags.
 * DoorSwitchOnShow sets doorSwitchOnShow and the next DoorSwitchValueChange clears it, while
 * UpdateRemoteSwitchInfo refreshes the remote switch flags that decide how the out-of-range alarm
 * combo items are adjusted.
 */
namespace Renritia.Common
{
    #region Namespaces

    using System;
    using System.Globalization;
    using System.Windows.Forms;
    using Renritia.Common;
    using Renritia.Common.Resources;
    using Renritia.ControlLibrary;

    #endregion Namespaces

    /// <summary>
    /// Defines methods and properties used to manipulate behavior of the sections.
    /// </summary>
    public sealed partial class PropertyHandlers
    {
        /// <summary>
        /// To update the dependency of product shield Freshpro
        /// </summary>
        /// <param name="context">Holds the Context for methods.</param>
        public void ProductShieldFreshProtectOnSave(Context context)
        {
            // The body runs only while isProductShieldShow is true, and the flag is cleared at
            // once, so a second save does nothing until other code sets the flag again.
            if (isProductShieldShow==false)
            {
                return;                
            }
            isProductShieldShow = false;

            // The context control is used as a DataGridViewRow and the value column is named by
            // the grid name plus "Value", so a grid named "Section1" gives the column
            // "Section1Value".
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView parentControl = row.DataGridView;
            string columnName = parentControl.Name + "Value";
            DataGridViewCell currentcell = parentControl[columnName, row.Index];

            // ElementMap is a comma-separated list of element names split on ',' with no trimming,
            // so each entry must match an ElementMapper key exactly, spaces included.
            string[] elementMap = context.Element.ElementMap.Split(",".ToCharArray());

            // comcell is null when the value cell is not a combo box, and both branches below read
            // its Items, so this handler expects a combo cell.
            DataGridViewComboBoxCell comcell = currentcell as DataGridViewComboBoxCell;

           MasterXMLReader xmlDependency = new MasterXMLReader();
             xmlDependency.GetProductFreshProtectDependency("Off");

            // The two modes work as a pair: with isStdIntelliset set, the combo's current items
            // are copied into the static objHash (each item as both key and value), and otherwise
            // that copy is written back into the combo.
            if (PropertyHandlers.isStdIntelliset == true)
            {
                // Clearing first means the copy holds only the items present right now, not
                // leftovers from an earlier save.
                PropertyHandlers.objHash.Clear();

                foreach (object val in comcell.Items)
                {

                         PropertyHandlers.objHash.Add(val, val);
                    
                }
            }

            else
            {
                // Every map entry is looked up in ElementMapper and by GetRow, but only the
                // "FreshProtect" entry changes the combo, so the other names still have to
                // resolve.
                foreach (string elementMapValue in elementMap)
                {
                    ISectionElement element = context.ElementMapper[elementMapValue];
                    DataGridViewRow elementRow = this.GetRow(parentControl, elementMapValue);
                    var ControlMapper = context.ControlMapper;

                    if (elementMapValue == "FreshProtect")
                    {
                        // The old selection is read before Items.Clear so it can be selected again
                        // afterwards, and comcell.Value must be non-null at this point.
                        string previousCellValue = comcell.Value.ToString();
                        comcell.Items.Clear();
                        // Items are added back in whatever order objHash.Keys yields them.
                        foreach (object val in PropertyHandlers.objHash.Keys)
                        {
                            comcell.Items.Add(val);
                        }

                        // The previous selection wins if it is still offered, and the element
                        // default is used next. If neither is in objHash, the cell's Value is not
                        // reassigned.
                        if (PropertyHandlers.objHash.Contains(previousCellValue))
                        {
                            comcell.Value = previousCellValue;
                        }
                        else if (PropertyHandlers.objHash.Contains(element.DefaultValue))
                        {
                            comcell.Value = element.DefaultValue;
                        }
                    }
                }
            }

        }

        public void ProductShieldHighAirOnSave(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView parentControl = row.DataGridView;
            string columnName = parentControl.Name + "Value";
            string nameofColumn = parentControl.Columns[0].Name;
            if (parentControl.ColumnCount == 4)
            {
                bool visibleValue = parentControl.Columns[0].Visible;               
            }
        }

        /// <summary>
        /// To make the values in the element valuechange transferrable
        /// </summary>
        /// <param name="context">Holds the context of the element in Section</param>
        public void ProductShieldHighAirValueChange(Context context)
        {
            // The switch row's value cell is read through an as-cast to DataGridViewComboBoxCell
            // below, so this handler expects the switch to be a combo box.
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView parentControl = row.DataGridView;
            string columnName = parentControl.Name + "Value";
            DataGridViewCell currentcell = parentControl[columnName, row.Index];

            // Each name in ElementMap is a dependent row, and the min temp, max temp and DeltaT
            // rows are each treated by name below.
            string[] elementMap = context.Element.ElementMap.Split(",".ToCharArray());

            // element to be hidden or visible
            if ((currentcell as DataGridViewComboBoxCell).EditedFormattedValue.ToString() == "Off")
            {
                // Off branch: every mapped row, DeltaT included, gets Checked set, the text "Off",
                // read-only status and the disabled colours from SetBackForeColor(false).
                foreach (string elementMapValue in elementMap)
                {
                    ISectionElement element = context.ElementMapper[elementMapValue];
                    DataGridViewRow elementRow = this.GetRow(parentControl, elementMapValue);
                    CustomDataGridViewTextBoxCell checkedCell = elementRow.Cells[columnName] as CustomDataGridViewTextBoxCell;
                    string minValue = element.MinValue;
                    string maxValue = element.MaxValue;
                    string currentValue = element.Value;

                    // All three values go through ConvertTemp with false, as in the winter
                    // handlers, while the DeltaT and perishable override handlers pass true. Only
                    // the returned number is used for display and storage.
                    var minTempInFahrenheit = this.ConvertTemp(element, ref minValue, false);
                    var maxTempInFahrenheit = this.ConvertTemp(element, ref maxValue, false);
                    var currentTempInFahrenheit = this.ConvertTemp(element, ref currentValue, false);

                    // Only the min and max rows keep a stored limit, so a DeltaT row is turned Off
                    // with its StoredValue left as it was.
                    if (elementMapValue == "ProductShieldHighAirMinTemp")
                    {
                        checkedCell.StoredValue = minTempInFahrenheit.ToString();
                    }
                    else if (elementMapValue == "ProductShieldHighAirMaxTemp")
                    {
                        checkedCell.StoredValue = maxTempInFahrenheit.ToString();
                    }

                    checkedCell.Checked = true;
                    elementRow.Cells[columnName].Value = "Off";
                    checkedCell.ReadOnly = true;
                    elementRow.DefaultCellStyle = Utilities.SetBackForeColor(false);
                }
            }
            else
            {
                // On branch: min and max rows are unchecked, made editable, recoloured and given a
                // number to show, while the current "on" values are left alone where they exist.
                foreach (string elementMapValue in elementMap)
                {
                    ISectionElement element = context.ElementMapper[elementMapValue];
                    DataGridViewRow elementRow = this.GetRow(parentControl, elementMapValue);
                    CustomDataGridViewTextBoxCell checkedCell = elementRow.Cells[columnName] as CustomDataGridViewTextBoxCell;

                    string minValue = element.MinValue;
                    string maxValue = element.MaxValue;
                    string currentValue = element.Value;

                    var minTempInFahrenheit = this.ConvertTemp(element, ref minValue, false);
                    var maxTempInFahrenheit = this.ConvertTemp(element, ref maxValue, false);
                    var currentTempInFahrenheit = this.ConvertTemp(element, ref currentValue, false);

                    if (elementMapValue == "ProductShieldHighAirMinTemp")
                    {
                        // uncheck the cells with out damaging the "on" values
                        checkedCell.Checked = false;
                        checkedCell.ReadOnly = false;
                        elementRow.DefaultCellStyle = Utilities.SetBackForeColor(true);
                        // An empty StoredValue means this row has not been toggled before. In that
                        // case it shows the element's own value unless IsOff rejects it, then
                        // stores the min limit. Otherwise it shows the min limit; for example, a
                        // limit of 10 with Unit "°C" gives "10 °C".
                        if (string.IsNullOrEmpty(checkedCell.StoredValue))
                        {
                            if (!this.IsOff(element.Value, element.MinValue, element.MaxValue))
                            {
                                elementRow.Cells[columnName].Value = currentTempInFahrenheit.ToString() + " " + element.Unit;
                            }

                            checkedCell.StoredValue = minTempInFahrenheit.ToString();
                        }
                        else
                        {
                            elementRow.Cells[columnName].Value = minTempInFahrenheit.ToString() + " " + element.Unit;
                        }

                        // if the cells were off before, restore the off
                        if ((checkedCell as DataGridViewCell).EditedFormattedValue.ToString() == "Off")
                        {
                            // When IsOff rejected the value, the cell text was not replaced and
                            // may still read "Off", so the row is checked and set to "Off" again
                            // instead of showing a number.
                            checkedCell.Checked = true;
                            elementRow.Cells[columnName].Value = "Off";
                        }

                        // Every path through this branch ends with the converted min limit as
                        // StoredValue.
                        checkedCell.StoredValue = minTempInFahrenheit.ToString();
                    }
                    else if (elementMapValue == "ProductShieldHighAirMaxTemp")
                    {
                        // Mirrors the min temp branch, but shows and stores the converted max
                        // limit.
                        checkedCell.Checked = false;
                        checkedCell.ReadOnly = false;
                        elementRow.DefaultCellStyle = Utilities.SetBackForeColor(true);
                        if (string.IsNullOrEmpty(checkedCell.StoredValue))
                        {
                            if (!this.IsOff(element.Value, element.MinValue, element.MaxValue))
                            {
                                elementRow.Cells[columnName].Value = currentTempInFahrenheit.ToString() + " " + element.Unit;
                            }

                            checkedCell.StoredValue = maxTempInFahrenheit.ToString();
                        }
                        else
                        {
                            elementRow.Cells[columnName].Value = maxTempInFahrenheit.ToString() + " " + element.Unit;
                        }

                        // if the cells were off before, restore the off
                        if ((checkedCell as DataGridViewCell).EditedFormattedValue.ToString() == "Off")
                        {
                            checkedCell.Checked = true;
                            elementRow.Cells[columnName].Value = "Off";
                        }

                        checkedCell.StoredValue = maxTempInFahrenheit.ToString();
                    }
                    else if (elementMapValue == "ProductShieldHighAirDeltaT")
                    {
                        // DeltaT is only made editable and recoloured; its Checked state, text and
                        // StoredValue stay as they were.
                        checkedCell.ReadOnly = false;
                        elementRow.DefaultCellStyle = Utilities.SetBackForeColor(true);
                    }
                }
            }
        }

        /// <summary>
        /// To make the values in the element valuechange transferrable
        /// </summary>
        /// <param name="context">Holds the context of the element in Section</param>
        public void ProductShieldHighAirMinTempValueChange(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView parentControl = row.DataGridView;
            // The column suffix comes from the columnValue field here, while several other
            // handlers use the literal "Value".
            string columnName = parentControl.Name + this.columnValue;

            DataGridViewCell datacell = row.Cells[columnName];
            var tag = datacell.Tag;
            ISectionElement element = context.Element;
            // The cell being validated is found again through GetRow by the element's name, and
            // must be a CustomDataGridViewTextBoxCell.
            CustomDataGridViewTextBoxCell checkedCell = this.GetRow(parentControl, element.Name).Cells[columnName] as CustomDataGridViewTextBoxCell;

            string minValue = context.Element.MinValue;
            string maxValue = context.Element.MaxValue;

            // The limits are converted with false, so the range check and the error message use
            // the same converted numbers the user sees.
            var minTempInFahrenheit = this.ConvertTemp(context.Element, ref minValue, false);
            var maxTempInFahrenheit = this.ConvertTemp(context.Element, ref maxValue, false);

            // The old message is cleared first so a corrected entry loses its error. The checks
            // below set at most one message and return.
            checkedCell.ErrorText = string.Empty;
            if (checkedCell.EditedFormattedValue.ToString() != "Off"
                && checkedCell.Value.ToString() != "Off")
            {
                //To get the increment value from the XML file
                float increment;
                // Validation runs only when both the edited text and the committed value differ
                // from "Off". The element's Increment is used when its text is non-empty, and 0.5
                // otherwise.
                if (!string.IsNullOrEmpty(context.Element.Increment.ToString()))
                {
                    increment = context.Element.Increment;
                }
                else
                {
                    increment = 0.5f;
                }

                float minValueTxt;

                // The " unit" suffix is removed before parsing with Utilities.culture, so "12.5
                // °F" parses as 12.5. Text that fails to parse is not flagged at all.
                if (float.TryParse(checkedCell.EditedFormattedValue.ToString().Replace(" " + context.Element.Unit, string.Empty), NumberStyles.Number, Utilities.culture, out minValueTxt))
                {
                    // The increment test uses the difference of absolute values: an entry of 12.5
                    // with a min of 10 gives 2.5, and an entry of -5 with a min of -10 gives -5.
                    float minusDiffVal = Math.Abs(minValueTxt) - Math.Abs(minTempInFahrenheit);
                    // The range check comes first. An entry of 40 with limits 10 to 35 gets the
                    // MinMaxValue message formatted with both limits and the unit.
                    if ((minValueTxt < minTempInFahrenheit || minValueTxt > maxTempInFahrenheit))
                    {
                        checkedCell.ErrorText = string.Format(MessageResource.MinMaxValue, minTempInFahrenheit, maxTempInFahrenheit, context.Element.Unit);
                        return;
                    }
                    // totally dependence on increment 
                    else if (minusDiffVal != minTempInFahrenheit && !isFloatIncrement(increment, minusDiffVal))
                    {
                        // The increment check is skipped when the difference equals the min limit
                        // itself; for example, an entry of 20 with a min of 10 gives a difference
                        // of 10.
                        checkedCell.ErrorText = MessageResource.ValidationForIncrementsOfPoint5ValueChange;
                        return;
                    }

                    //To validate comparting the values
                    string elementToBeCompared = context.Element.ElementMap;
                    // For this element ElementMap names a single partner row (the max
                    // temperature), read from the same value column.
                    CustomDataGridViewTextBoxCell maxtempcell = this.GetRow(parentControl, elementToBeCompared).Cells[columnName] as CustomDataGridViewTextBoxCell;

                    if (maxtempcell.EditedFormattedValue.ToString() != "Off")
                    {
                        // Any old message on the partner cell is removed before the two cells are
                        // compared, but only while the partner is not "Off".
                        maxtempcell.ErrorText = string.Empty;

                        float maxValueTxt;
                        if (float.TryParse(maxtempcell.EditedFormattedValue.ToString().Replace(" " + context.Element.Unit, string.Empty), NumberStyles.Number, Utilities.culture, out maxValueTxt))
                        {
                            // Only the min cell is flagged when the order is wrong; for example, a
                            // min of 30 with a max of 25 gets ProductShieldHighAirMinMaxMessage.
                            if (minValueTxt > maxValueTxt)
                            {
                                checkedCell.ErrorText = string.Format(MessageResource.ProductShieldHighAirMinMaxMessage);
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// To find which is off value
        /// </summary>
        /// <param name="value">holds the value to be compared within the bounds</param>
        /// <param name="minValue">holds the lower bound</param>
        /// <param name="maxValue">holds the upper bound</param>
        private bool IsOff(string value, string minValue, string maxValue)
        {
            // Each string that fails to parse leaves its number at 0. For example, with
            // unparseable limits both become 0, so any value other than 0 counts as Off.
            double valconverted = 0;
            double minvalueconverted = 0;
            double maxvalueconverted = 0;
            double.TryParse(value, NumberStyles.Number, Utilities.culture, out valconverted);
            double.TryParse(minValue, NumberStyles.Number, Utilities.culture, out minvalueconverted);
            double.TryParse(maxValue, NumberStyles.Number, Utilities.culture, out maxvalueconverted);
            // The value counts as Off when it exactly equals one of three fixed numbers or lies
            // outside [min, max]. With min 0 and max 10, "5" is not Off, while "12" and "1.5" are.
            if (valconverted == 48.9 || valconverted == 1.5 || valconverted == 0.5 || valconverted > maxvalueconverted || valconverted < minvalueconverted)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// To convert the shield winter values in required format
        /// </summary>
        /// <param name="context">Holds the current context of the element</param>
        public void ConvertProductShieldWinterValue(Context context)
        {
            // Formats the element's stored value into its grid cell, either as "Off" or as a
            // converted number with its unit.
            DataGridViewRow row = context.Control as DataGridViewRow;
            string columnName = row.DataGridView.Name + this.columnValue;
            DataGridViewCell cell = row.Cells[columnName];
            SectionElement element = context.Element as SectionElement;
            // A null element value leaves the cell untouched, and the element's Unit is not
            // refreshed either.
            if (element.Value == null)
            {
                return;
            }

            // The element's Unit is rewritten from the global temperature setting. The
            // value-change handlers strip exactly this " unit" text before parsing, so they rely
            // on it.
            element.Unit = Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT ? "°F" : "°C";

            // The Off test runs on the raw stored strings, before any conversion.
            if (this.IsOff(element.Value, element.MinValue, element.MaxValue))
            {
                cell.Value = "Off";
                return;
            }

            string value = element.Value;
            // ConvertTemperature rewrites value in place through the ref parameter, here with
            // false.
            this.ConvertTemperature(element, ref value, false);

            // float.Parse throws if the converted text is not a number in Utilities.culture.
            float finalValue = float.Parse(value, Utilities.culture);
            // Truncation toward zero to one decimal: 12.37 becomes 12.3 and -12.37 becomes -12.3.
            finalValue = (float)Math.Truncate(finalValue * 10) / 10;
            // float.ToString() with no arguments formats with the thread's current culture.
            value = finalValue.ToString();

            cell.Value = value + " " + context.Element.Unit;
        }



        /// <summary>
        /// To convert the shield deltat values in required format
        /// </summary>
        /// <param name="context">Holds the current context of the element</param>
        public void ConvertProductShieldHighAirDeltaT(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            string columnName = row.DataGridView.Name + this.columnValue;
            DataGridViewCell cell = row.Cells[columnName];
            SectionElement element = context.Element as SectionElement;

            // As in the winter converter, a null value leaves both the cell and the Unit as they
            // were.
            if (element.Value == null)
            {
                return;
            }

            element.Unit = Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT ? "°F" : "°C";

            double valconverted = 0;
            double.TryParse(element.Value, NumberStyles.Number, Utilities.culture, out valconverted);

            // Only the three fixed numbers mean Off here; unlike IsOff there is no range test.
            if (valconverted == 48.9 || valconverted == 1.5 || valconverted == 0.5)
            {
                cell.Value = "Off";
                return;
            }

            string value = element.Value;
            // The true flag is passed here, unlike the winter converter, which passes false.
            this.ConvertTemperature(element, ref value, true);

            float finalValue = float.Parse(value, Utilities.culture);
            // The value is rounded rather than truncated, using Math.Round's default to-even rule
            // on the double: 12.37 becomes 12.4.
            finalValue = (float)Math.Round(finalValue, 1);
            value = finalValue.ToString();

            cell.Value = value + " " + context.Element.Unit;
        }

        /// <summary>
        /// To make the values in the deltat element valuechange transferrable
        /// </summary>
        /// <param name="context">Holds the context of the element in Section</param>
        public void ProductShieldHighAirDeltaTValueChange(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView parentControl = row.DataGridView;
            string columnName = parentControl.Name + this.columnValue;

            DataGridViewCell datacell = row.Cells[columnName];
            var tag = datacell.Tag;
            ISectionElement element = context.Element;
            CustomDataGridViewTextBoxCell checkedCell = this.GetRow(parentControl, element.Name).Cells[columnName] as CustomDataGridViewTextBoxCell;

            string minValue = context.Element.MinValue;
            string maxValue = context.Element.MaxValue;
            string value = context.Element.Value;

            // The limits are converted with true, matching the DeltaT display formatting.
            var minTempInFahrenheit = this.ConvertTemp(context.Element, ref minValue, true);
            var maxTempInFahrenheit = this.ConvertTemp(context.Element, ref maxValue, true);
            var valueInFahrenheit = this.ConvertTemp(context.Element, ref value, true);

            // Same range and increment checks as the min temp handler, but a failed check does not
            // return early and there is no partner row comparison.
            checkedCell.ErrorText = string.Empty;
            if (checkedCell.EditedFormattedValue.ToString() != "Off"
                && checkedCell.Value.ToString() != "Off")
            {
                //To get the increment value from the XML file
                float increment;
                if (!string.IsNullOrEmpty(context.Element.Increment.ToString()))
                {
                    increment = context.Element.Increment;
                }
                else
                {
                    increment = 0.5f;
                }

                float minValueTxt;

                if (float.TryParse(checkedCell.EditedFormattedValue.ToString().Replace(" " + context.Element.Unit, string.Empty), NumberStyles.Number, Utilities.culture, out minValueTxt))
                {
                    float minusDiffVal = Math.Abs(minValueTxt) - Math.Abs(minTempInFahrenheit);
                    if ((minValueTxt < minTempInFahrenheit || minValueTxt > maxTempInFahrenheit))
                    {
                        checkedCell.ErrorText = string.Format(MessageResource.MinMaxValue, minTempInFahrenheit, maxTempInFahrenheit, context.Element.Unit);
                    }

                    // totally dependence on increment 
                    else if (minusDiffVal != minTempInFahrenheit && !isFloatIncrement(increment, minusDiffVal))
                    {
                        checkedCell.ErrorText = MessageResource.ValidationForIncrementsOfPoint5ValueChange;
                    }
                }
            }

            // A checked cell is set back to "Off" after validation, so an Off row keeps showing
            // "Off" whatever was typed.
            if (checkedCell.Checked)
            {
                checkedCell.Value = "Off";
            }

            // StoredValue is overwritten with the converted min limit on every call.
            checkedCell.StoredValue = minTempInFahrenheit.ToString();
        }

        /// <summary>
        /// To make the values in the winter element valuechange transferrable
        /// </summary>
        /// <param name="context">Holds the context of the element in Section</param>
        public void ProductShieldWinterValueChange(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView parentControl = row.DataGridView;
            string columnName = parentControl.Name + "Value";

            DataGridViewCell datacell = row.Cells[columnName];
            var tag = datacell.Tag;
            ISectionElement element = context.Element;
            CustomDataGridViewTextBoxCell checkedCell = this.GetRow(parentControl, element.Name).Cells[columnName] as CustomDataGridViewTextBoxCell;

            string minValue = context.Element.MinValue;
            string maxValue = context.Element.MaxValue;

            // Same flow as the DeltaT handler, but the limits are converted with false, as in
            // ConvertProductShieldWinterValue.
            var minTempInFahrenheit = this.ConvertTemp(context.Element, ref minValue, false);
            var maxTempInFahrenheit = this.ConvertTemp(context.Element, ref maxValue, false);

            checkedCell.ErrorText = string.Empty;
            // Validation is skipped while the edited or committed text reads "Off".
            if (checkedCell.EditedFormattedValue.ToString() != "Off"
                && checkedCell.Value.ToString() != "Off")
            {
                //To get the increment value from the XML file
                float increment;
                if (!string.IsNullOrEmpty(context.Element.Increment.ToString()))
                {
                    increment = context.Element.Increment;
                }
                else
                {
                    increment = 0.5f;
                }

                float minValueTxt;

                if (float.TryParse(checkedCell.EditedFormattedValue.ToString().Replace(" " + context.Element.Unit, string.Empty), NumberStyles.Number, Utilities.culture, out minValueTxt))
                {
                    float minusDiffVal = Math.Abs(minValueTxt) - Math.Abs(minTempInFahrenheit);
                    if ((minValueTxt < minTempInFahrenheit || minValueTxt > maxTempInFahrenheit))
                    {
                        checkedCell.ErrorText = string.Format(MessageResource.MinMaxValue, minTempInFahrenheit, maxTempInFahrenheit, context.Element.Unit);
                    }
                    else if (minusDiffVal != minTempInFahrenheit && !isFloatIncrement(increment, minusDiffVal))
                    {
                        checkedCell.ErrorText = MessageResource.ValidationForIncrementsOfPoint5ValueChange;
                    }
                }
            }

            // As in the DeltaT handler, a checked row is forced back to "Off" and StoredValue
            // becomes the min limit.
            if (checkedCell.Checked)
            {
                checkedCell.Value = "Off";
            }

            checkedCell.StoredValue = minTempInFahrenheit.ToString();
        }

        /// <summary>
        /// To make the values in the perishable override element valuechange transferrable
        /// </summary>
        /// <param name="context">Holds the context of the element in Section</param>
        public void PerishableOverrideTempValueChange(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView parentControl = row.DataGridView;
            // columnName here holds only the suffix, and tmp is the full column name.
            string columnName = "Value";
            string tmp = parentControl.Name + columnName;

            DataGridViewCell datacell = row.Cells[tmp];
            var tag = datacell.Tag;
            ISectionElement element = context.Element;
            DataGridViewRow currentRow = this.GetRow(parentControl, element.Name);
            CustomDataGridViewTextBoxCell checkedCell = currentRow.Cells[tmp] as CustomDataGridViewTextBoxCell;
            // cellbackValue and checkedCell are the same cell; the range message is written
            // through one reference and the increment message through the other.
            DataGridViewCell cellbackValue = currentRow.Cells[tmp];

            string minValue = context.Element.MinValue;
            string maxValue = context.Element.MaxValue;

            // The limits are converted with true, like the DeltaT handler.
            var minTempInFahrenheit = this.ConvertTemp(element, ref minValue, true);
            var maxTempInFahrenheit = this.ConvertTemp(element, ref maxValue, true);
            float increment = 0;
            // The increment is parsed from its text; if parsing fails it stays 0, and the
            // increment check below is skipped.
            float.TryParse(context.Element.Increment.ToString(), NumberStyles.Number, Utilities.culture, out increment);

            cellbackValue.ErrorText = string.Empty;
            if (cellbackValue.EditedFormattedValue.ToString() != "Off"
                && cellbackValue.Value.ToString() != "Off")
            {
                float minValueTxt;
                // If parsing fails, minValueTxt stays 0 and that 0 is range-checked; for example,
                // "abc" with a min of 2 gets the range message.
                float.TryParse(cellbackValue.EditedFormattedValue.ToString().Replace(" " + context.Element.Unit, string.Empty), NumberStyles.Number, Utilities.culture, out minValueTxt);
                if (minValueTxt < minTempInFahrenheit || minValueTxt > maxTempInFahrenheit)
                {
                    cellbackValue.ErrorText = string.Format(MessageResource.MinMaxValue, minTempInFahrenheit, maxTempInFahrenheit, context.Element.Unit);
                }
                else if (increment == 0.5 || increment == 0.5f) //totally dependence on increment 
                {
                    // Unlike the other handlers, this checks the entered value itself against 0.5
                    // steps rather than its distance from the min. For example, 3.5 passes and 3.3
                    // fails unless it equals the min limit.
                    if (minValueTxt != minTempInFahrenheit && !isFloatIncrement(0.5f, minValueTxt))
                    {
                        checkedCell.ErrorText = MessageResource.ValidationForIncrementsOfPoint5ValueChange;
                    }
                }
            }

            // A checked row is reset to "Off" and StoredValue becomes the converted min limit, as
            // in the handlers above.
            if (checkedCell.Checked)
            {
                checkedCell.Value = "Off";
            }

            checkedCell.StoredValue = minTempInFahrenheit.ToString();
        }

        /// <summary>
        /// To make the values in the element valuechange transferrable
        /// </summary>
        /// <param name="context">Holds the context of the element in Section</param>
        public void NoPowerValueChange(Context context)
        {
            string columnValue = "Value";
            DataGridViewRow row = context.Control as DataGridViewRow;
            string columnName = row.DataGridView.Name + columnValue;
            DataGridViewComboBoxCell cell = row.Cells[columnName] as DataGridViewComboBoxCell;

            // Only an enumeration whose Value equals the combo's displayed text acts; if none
            // match, nothing changes.
            foreach (ISectionElementEnumeration enumeration in context.Element.GetEnumerations())
            {
                if (cell.EditedFormattedValue.ToString() == enumeration.Value)
                {
                    // Any of these three spellings shows the mapped row, and any other matching
                    // choice hides it.
                    if (enumeration.Value == "Alarm & Switch to engine" || enumeration.Value == "Switch to engine" || enumeration.Value == "Alarm and Switch to engine")
                    {
                        string elementMap = context.Element.ElementMap;
                        // ElementMap is used as a single ControlMapper key here; if the key is
                        // absent, nothing happens.
                        if (context.ControlMapper.ContainsKey(elementMap))
                        {
                            DataGridViewRow elementRow = context.ControlMapper[elementMap] as DataGridViewRow;
                            elementRow.Visible = true;
                            // The row Tag and the element's Visible property follow the row's
                            // visibility, so the grid row and the model stay in step.
                            elementRow.Tag = true;
                            context.ElementMapper[elementMap].Visible = true;
                        }
                    }
                    else
                    {
                        string elementMap = context.Element.ElementMap;
                        if (context.ControlMapper.ContainsKey(elementMap))
                        {
                            DataGridViewRow elementRow = context.ControlMapper[elementMap] as DataGridViewRow;
                            elementRow.Visible = false;
                            elementRow.Tag = false;
                            context.ElementMapper[elementMap].Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// To make the values in the element valuechange transferrable
        /// </summary>
        /// <param name="context">Holds the context of the element in Section</param>
        public void SAT2ValueChange(Context context)
        {
            string columnValue = "Value";
            DataGridViewRow row = context.Control as DataGridViewRow;
            string columnName = row.DataGridView.Name + columnValue;
            DataGridViewComboBoxCell cell = row.Cells[columnName] as DataGridViewComboBoxCell;
            // The enumeration array is kept so its length can be checked for each match.
            ISectionElementEnumeration[] enumCollection = context.Element.GetEnumerations();
            foreach (ISectionElementEnumeration enumeration in enumCollection)
            {
                if (cell.EditedFormattedValue.ToString() == enumeration.Value)
                {
                    // The mapped row is shown only when there are exactly two choices and the one
                    // picked has Key 1. With any other count, every choice hides it.
                    if (enumCollection.Length == 2 && enumeration.Key == 1)
                    {
                        string elementMap = context.Element.ElementMap;
                        if (context.ControlMapper.ContainsKey(elementMap))
                        {
                            DataGridViewRow elementRow = context.ControlMapper[elementMap] as DataGridViewRow;
                            elementRow.Visible = true;
                            elementRow.Tag = true;
                            context.ElementMapper[elementMap].Visible = true;
                        }
                    }
                    else
                    {
                        string elementMap = context.Element.ElementMap;
                        if (context.ControlMapper.ContainsKey(elementMap))
                        {
                            DataGridViewRow elementRow = context.ControlMapper[elementMap] as DataGridViewRow;
                            elementRow.Visible = false;
                            elementRow.Tag = false;
                            context.ElementMapper[elementMap].Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Before showing the door switch section, set the checkbox values
        /// If this is done in the ValueChange event, then some of the values chages when the elements appear in the screen.
        /// </summary>
        /// <param name="context">Holds the context of the element in Section</param>
        public void DoorSwitchOnShow(Context context)
        {
            // The flag is read and then cleared by DoorSwitchValueChange. On the first value
            // change after show, that handler skips copying IncludeOnCard into the enabled boxes
            // and keeps threshold rows that already hold a non-Off value.
            doorSwitchOnShow = true;
        }

        /// <summary>
        /// Door switch value change event handler
        /// </summary>
        /// <param name="context">Holds the context of the element in Section</param>
        public void DoorSwitchValueChange(Context context)
        {
            DataGridViewRow row = context.Control as DataGridViewRow;
            DataGridView parentControl = row.DataGridView;
            string columnName = parentControl.Name + "Value";
            string columnNameforElement = parentControl.Name + "Element";
            string columnNameforIncludeOnCard = parentControl.Name + "IncludeOnCard";
            // The "enabled" checkbox column is whatever column 0 of the grid is called.
            string columnNameforEnabled = parentControl.Columns[0].Name;
            DataGridViewComboBoxCell cell = row.Cells[columnName] as DataGridViewComboBoxCell;
            // shutdownSet and runlowSpeedSet are set only while processing the DoorSwitchShutdown
            // entry. ElementMap must therefore list DoorSwitchShutdown before UnitShutdownBelow
            // and RunLowSpeedBelow for those rows to be enabled.
            bool shutdownSet = false;
            bool runlowSpeedSet = false;
            // The remote switch flags are reset on every call and set again only in the
            // multi-element branch, through UpdateRemoteSwitchInfo.
            isRemoteSwitch1Installed = false;
            isRemoteSwitch2Installed = false;
            isRemoteSwitch3Installed = false;
            isRemoteSwitch4Installed = false;
            bool OutOfRangeAlarmInstalled = false;
            foreach (ISectionElementEnumeration enumeration in context.Element.GetEnumerations())
            {
                if (cell.EditedFormattedValue.ToString() == enumeration.Value)
                {
                    DataGridViewRow elementRow = null;

                    // An ElementMap without a comma names a single dependent row; a list takes the
                    // multi-row path below.
                    if (!context.Element.ElementMap.Contains(","))
                    {
                        string elementMap = context.Element.ElementMap;
                        if (context.ControlMapper.ContainsKey(elementMap))
                        {
                            elementRow = context.ControlMapper[elementMap] as DataGridViewRow;
                            // Not installed: the dependent row's enabled box is unchecked and the
                            // whole row is greyed and made read-only.
                            if (enumeration.Key == 0)//if not installed
                            {
                                (elementRow.Cells[columnNameforEnabled] as DataGridViewCheckBoxCell).Value = false;
                                elementRow.DefaultCellStyle = Utilities.SetBackForeColor(false);
                                elementRow.Cells[columnNameforElement].ReadOnly = true;
                                elementRow.Cells[columnNameforEnabled].ReadOnly = true;
                                elementRow.ReadOnly = true;
                            }
                            else//installed
                            {
                                // Installed: unless the call follows DoorSwitchOnShow, the switch
                                // row's IncludeOnCard value is copied to the dependent enabled
                                // box. Values other than "True" or "False" leave the box
                                // unchanged, and a null Value would throw.
                                if (!doorSwitchOnShow)
                                {
                                    DataGridViewCheckBoxCell isIncludedInCard = row.Cells[columnNameforIncludeOnCard] as DataGridViewCheckBoxCell;
                                    DataGridViewCheckBoxCell elementEnabled = elementRow.Cells[columnNameforEnabled] as DataGridViewCheckBoxCell;
                                    if (isIncludedInCard.Value.ToString() == "True")
                                    {
                                        elementEnabled.Value = true;
                                    }
                                    else if (isIncludedInCard.Value.ToString() == "False")
                                    {
                                        elementEnabled.Value = false;
                                    }
                                }

                                // The row is made editable, but its element-name cell stays
                                // read-only.
                                elementRow.DefaultCellStyle = Utilities.SetBackForeColor(true);
                                elementRow.ReadOnly = false;
                                elementRow.Cells[columnNameforElement].ReadOnly = true;
                                elementRow.Cells[columnNameforEnabled].ReadOnly = false;
                            }
                        }
                    }
                    else
                    {
                        // The installed state is kept in isDoorSwitchInstalled so it can be
                        // combined with the remote switch flags below.
                        if (enumeration.Key == 0)
                        {
                            isDoorSwitchInstalled = false;
                        }
                        else
                        {
                            isDoorSwitchInstalled = true;
                        }

                        // The remote switch flags are refreshed before the rows are processed, so
                        // the alarm item decision further down uses their current state.
                        UpdateRemoteSwitchInfo(context);

                        // A first pass only checks whether OutOfRangeAlarm is listed; the second
                        // pass skips that row because its combos are handled separately.
                        string[] elementMap = context.Element.ElementMap.Split(",".ToCharArray());
                        foreach(string elementMapValue in elementMap)
                        {
                            if(elementMapValue == "OutOfRangeAlarm")
                            {
                                OutOfRangeAlarmInstalled = true;
                                break;
                            }
                        }
                        foreach (string elementMapValue in elementMap)
                        {
                            if (context.ControlMapper.ContainsKey(elementMapValue))
                            {
                                elementRow = context.ControlMapper[elementMapValue] as DataGridViewRow;
                                if(elementMapValue == "OutOfRangeAlarm")
                                {
                                    continue;
                                }
                                if (enumeration.Key == 0)//if not installed
                                {
                                    // Only the DoorSwitchShutdown row has its enabled box
                                    // unchecked; the other rows just become grey and read-only.
                                    if (elementMapValue == "DoorSwitchShutdown")
                                    {
                                        (elementRow.Cells[columnNameforEnabled] as DataGridViewCheckBoxCell).Value = false;
                                    }
                                    elementRow.DefaultCellStyle = Utilities.SetBackForeColor(false);
                                    elementRow.ReadOnly = true;
                                    elementRow.Cells[columnNameforElement].ReadOnly = true;
                                    elementRow.Cells[columnNameforEnabled].ReadOnly = true;
                                    if (elementMapValue == "UnitShutdownBelow")
                                    {
                                        // A threshold row is forced to "Off" with a fixed
                                        // StoredValue, unless this call follows DoorSwitchOnShow
                                        // and the row already holds a non-Off value, in which case
                                        // that value is kept.
                                        if ((doorSwitchOnShow && elementRow.Cells[columnName].Value.ToString() == "Off") || !doorSwitchOnShow)
                                        {
                                            CustomDataGridViewTextBoxCell checkedCell = elementRow.Cells[columnName] as CustomDataGridViewTextBoxCell;
                                            checkedCell.ErrorText = string.Empty;
                                            checkedCell.StoredValue = "-28.9";
                                            checkedCell.Checked = true;
                                            elementRow.Cells[columnName].Value = "Off";
                                        }
                                    }
                                    else if (elementMapValue == "RunLowSpeedBelow")
                                    {
                                        if ((doorSwitchOnShow && elementRow.Cells[columnName].Value.ToString() == "Off") || !doorSwitchOnShow)
                                        {
                                            CustomDataGridViewTextBoxCell checkedCell = elementRow.Cells[columnName] as CustomDataGridViewTextBoxCell;
                                            checkedCell.ErrorText = string.Empty;
                                            checkedCell.StoredValue = "-28.9";
                                            checkedCell.Checked = true;
                                            elementRow.Cells[columnName].Value = "Off";
                                        }
                                    }
                                }
                                else//installed
                                {
                                    // The shutdown row copies IncludeOnCard like the single-row
                                    // case, then its own combo text decides which threshold row
                                    // may be enabled.
                                    if (elementMapValue == "DoorSwitchShutdown")
                                    {
                                        if (!doorSwitchOnShow)
                                        {
                                            DataGridViewCheckBoxCell isIncludedInCard = row.Cells[columnNameforIncludeOnCard] as DataGridViewCheckBoxCell;
                                            DataGridViewCheckBoxCell elementEnabled = elementRow.Cells[columnNameforEnabled] as DataGridViewCheckBoxCell;
                                            if (isIncludedInCard.Value.ToString() == "True")
                                            {
                                                elementEnabled.Value = true;
                                            }
                                            else if (isIncludedInCard.Value.ToString() == "False")
                                            {
                                                elementEnabled.Value = false;
                                            }
                                        }

                                        elementRow.DefaultCellStyle = Utilities.SetBackForeColor(true);
                                        elementRow.ReadOnly = false;
                                        elementRow.Cells[columnNameforElement].ReadOnly = true;
                                        elementRow.Cells[columnNameforEnabled].ReadOnly = false;
                                        elementRow.Cells[columnNameforIncludeOnCard].ReadOnly = true;
                                        DataGridViewComboBoxCell valuecell = elementRow.Cells[columnName] as DataGridViewComboBoxCell;
                                        var individualelementMap = context.ControlMapper[elementMapValue];
                                        // "Unit Shutdown" enables UnitShutdownBelow and "Low
                                        // Engine Speed" enables RunLowSpeedBelow; any other text
                                        // enables neither.
                                        if (valuecell.EditedFormattedValue.ToString() == "Unit Shutdown")
                                        {
                                            shutdownSet = true;
                                        }
                                        else if (valuecell.EditedFormattedValue.ToString() == "Low Engine Speed")
                                        {
                                            runlowSpeedSet = true;
                                        }
                                    }
                                    // A threshold row whose flag is not set is left as it was in
                                    // this call; it is not greyed here.
                                    if (shutdownSet && elementMapValue == "UnitShutdownBelow")
                                    {
                                        elementRow.DefaultCellStyle = Utilities.SetBackForeColor(true);
                                        elementRow.ReadOnly = false;
                                        elementRow.Cells[columnNameforElement].ReadOnly = true;
                                        elementRow.Cells[columnNameforEnabled].ReadOnly = false;
                                    }
                                    if (runlowSpeedSet && elementMapValue == "RunLowSpeedBelow")
                                    {
                                        elementRow.DefaultCellStyle = Utilities.SetBackForeColor(true);
                                        elementRow.ReadOnly = false;
                                        elementRow.Cells[columnNameforElement].ReadOnly = true;
                                        elementRow.Cells[columnNameforEnabled].ReadOnly = false;
                                    }
                                }
                            }
                        }
                        // The control type is compared without regard to case, and only APX
                        // controls have their out-of-range alarm items adjusted.
                        if(Utilities.SelectedControlType.ToLowerInvariant() == Enumerations.ControlType.APX.ToString().ToLowerInvariant())
                        {
                            if(OutOfRangeAlarmInstalled)
                            {
                                DataGridViewComboBoxCell comboCell1;
                                DataGridViewComboBoxCell comboCell2;
                                DataGridViewComboBoxCell comboCell3;
                                GetOutOfRangeAlarmRows(out comboCell1, context, out comboCell2, out comboCell3);
                                // If the door switch or any remote switch is installed, the door
                                // switch delay item is added to the three out-of-range combos;
                                // otherwise it is removed.
                                if(isDoorSwitchInstalled || isRemoteSwitch1Installed || isRemoteSwitch2Installed || isRemoteSwitch3Installed || isRemoteSwitch4Installed)
                                {
                                    AddDoorSwitchDelayToOutofRangeItems(comboCell1, comboCell2, comboCell3);
                                }
                                else
                                {
                                    RemoveDoorSwitchDelayFromOutofRageItems(context, comboCell1, comboCell2, comboCell3);
                                }
                            }
                        }
                    }
                }
            }

            // The on-show flag is cleared after every call, whichever branch ran, and then
            // EnableDoorOpenOverrideValue runs.
            doorSwitchOnShow = false;
            EnableDoorOpenOverrideValue(context);
        }

        private void UpdateRemoteSwitchInfo(Context context)
        {
            // Each of REMS1 to REMS4 counts as installed only if its row exists, the cell is a
            // combo box, and its text is not "Not Installed", compared without regard to case.
            if (context.ControlMapper.ContainsKey("REMS1"))
            {
                DataGridViewRow remote1Row = context.ControlMapper["REMS1"] as DataGridViewRow;
                // REMS1 and REMS2 read cell index 3, while REMS3 and REMS4 below read index 2.
                DataGridViewComboBoxCell remote1Cell = remote1Row.Cells[3] as DataGridViewComboBoxCell;
                if (remote1Cell != null && remote1Cell.EditedFormattedValue.ToString().ToLower() != ("Not Installed").ToLower())
                {
                    isRemoteSwitch1Installed = true;
                }
                else
                {
                    isRemoteSwitch1Installed = false;
                }
            }
            else
            {
                // A missing REMS1 row counts as not installed, and the same holds for each remote
                // switch below.
                isRemoteSwitch1Installed = false;
            }
            if (context.ControlMapper.ContainsKey("REMS2"))
            {
                DataGridViewRow remote2Row = context.ControlMapper["REMS2"] as DataGridViewRow;
                DataGridViewComboBoxCell remote2Cell = remote2Row.Cells[3] as DataGridViewComboBoxCell;
                if (remote2Cell != null && remote2Cell.EditedFormattedValue.ToString().ToLower() != ("Not Installed").ToLower())
                {
                    isRemoteSwitch2Installed = true;
                }
                else
                {
                    isRemoteSwitch2Installed = false;
                }
            }
            else
            {
                isRemoteSwitch2Installed = false;
            }

            if (context.ControlMapper.ContainsKey("REMS3"))
            {
                DataGridViewRow remote3Row = context.ControlMapper["REMS3"] as DataGridViewRow;
                // A cell at this index that is not a combo box makes the as-cast return null,
                // which also counts as not installed.
                DataGridViewComboBoxCell remote3Cell = remote3Row.Cells[2] as DataGridViewComboBoxCell;
                if (remote3Cell != null && remote3Cell.EditedFormattedValue.ToString().ToLower() != ("Not Installed").ToLower())
                {
                    isRemoteSwitch3Installed = true;
                }
                else
                {
                    isRemoteSwitch3Installed = false;
                }
            }
            else
            {
                isRemoteSwitch3Installed = false;
            }
            if (context.ControlMapper.ContainsKey("REMS4"))
            {
                DataGridViewRow remote4Row = context.ControlMapper["REMS4"] as DataGridViewRow;
                DataGridViewComboBoxCell remote4Cell = remote4Row.Cells[2] as DataGridViewComboBoxCell;
                if (remote4Cell != null && remote4Cell.EditedFormattedValue.ToString().ToLower() != ("Not Installed").ToLower())
                {
                    isRemoteSwitch4Installed = true;
                }
                else
                {
                    isRemoteSwitch4Installed = false;
                }
            }
            else
            {
                isRemoteSwitch4Installed = false;
            }
        }

    }
}
