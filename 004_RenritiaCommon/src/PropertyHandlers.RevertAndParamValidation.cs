namespace Renritia.Common
{
  #region: Using

  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Windows.Forms;
  using Renritia.Common.Resources;

  #endregion End Of Using

  /// <summary>
  /// Contains property handlers that perform advanced functionality,
  /// on requested parameters when they are saved or loaded.
  /// </summary>
  public sealed partial class PropertyHandlers
  {
    #region Public Methods

    /// <summary>
    /// Method RevertDaysToMin is to revert value in days into minutes
    /// </summary>
    /// <param name="context">To take values from file</param>
    public void RevertDaysToMin(Context context)
    {
      SectionElement element = context.Element as SectionElement;
      DataGridViewRow gridRow = context.Control as DataGridViewRow;

      // get the combo box control
      string columnName = gridRow.DataGridView.Name + this.columnValue;
      DataGridViewCell controlReference = gridRow.Cells[columnName];

      // get the value from combobox in string format
      int valueInMin = 0;

      // to assure value is not null
      if (controlReference.Value == null)
      {
        return;
      }

      // The unit suffix is removed before parsing, so "3 Days" becomes "3" when the unit is
      // "Days".
      string value = controlReference.Value.ToString().Replace(" " + element.Unit, string.Empty);

      int output = 0;

      // if value is not null
      if (int.TryParse(value, out output))
      {
        // A whole number of days becomes minutes at 1440 per day, so 3 days is stored as 4320;
        // unparsable text stores 0.
        valueInMin = output * 1440;
      }

      // set value to context
      element.Value = valueInMin.ToString();
    }

    /// <summary>
    /// Method RevertTemperatureValue is to revert value in ° F
    /// </summary>
    /// <param name="context">To take values from file</param>
    public void RevertTemperatureValue(Context context)
    {
      SectionElement element = context.Element as SectionElement;
      DataGridViewRow gridRow = context.Control as DataGridViewRow;

      // get the combo box control
      string columnName = gridRow.DataGridView.Name + this.columnValue;
      DataGridViewCell controlReference = gridRow.Cells[columnName];

      // get the value from combobox in string format
      if (controlReference.Value == null)
      {
        return;
      }

      string valueInFahren;
      string minValue = string.Empty;
      valueInFahren = element.MaxValue;
      minValue = element.MinValue;
      if (element.Value == null)
      {
        return;
      }

      // if value is Off
      if (controlReference.Value.ToString().Equals("Off"))
      {
        // When the cell shows "Off", no number is parsed; the stored value comes from the
        // element's MinValue/MaxValue pair, each pair mapping to a fixed value.
        if (minValue == "-28.9" && valueInFahren == "48.4")
        {
          element.Value = "48.9";
        }

        if (minValue == "2" && valueInFahren == "15")
        {
          element.Value = "1.5";
        }

        if (minValue == "-28.9" && valueInFahren == "0")
        {
          element.Value = "0.5";
        }

        if (minValue == "-28.9" && valueInFahren == "48.9")
        {
          element.Value = "49.4";
        }

        // Fresh shield temperature
        if (element.Name == "ProductShieldFreshTemp")
        {
          element.Value = "20.5";
        }
      }
      else
      {
        // to revert the value stored in cache to value in Fahrenheit
        string value = controlReference.Value.ToString().Replace(" " + element.Unit, string.Empty);
        // Only a °F display is converted back; any other unit stores the text with its unit suffix
        // removed.
        if (element.Unit.Equals("°F"))
        {
          // The 2..15 range takes the other RevertTemperature mode, the same pair that maps "Off"
          // to "1.5" above.
          if (minValue == "2" && valueInFahren == "15")
          {
            element.Value = this.RevertTemperature(element, ref value, true).ToString();
          }
          else
          {
            element.Value = this.RevertTemperature(element, ref value, false).ToString();
          }
        }
        else
        {
          element.Value = value;
        }
      }
    }

    /// <summary>
    /// Method RevertPressure is to revert value if value is in bars
    /// </summary>
    /// <param name="context">To take values from file</param>
    public void RevertPressure(Context context)
    {
      SectionElement element = context.Element as SectionElement;
      DataGridViewRow gridRow = context.Control as DataGridViewRow;

      // get the combo box control
      string columnName = gridRow.DataGridView.Name + this.columnValue;
      DataGridViewCell controlReference = gridRow.Cells[columnName];

      // get the value from combobox in string format
      if (controlReference.Value == null)
      {
        return;
      }

      // convert it to  bars
      if (element.Type == Enumerations.DataTypes.Pressure.ToString())
      {
        // Pressure is stored as a whole number; bar is scaled by 14.503, so 2 bar becomes 29.006
        // and is rounded to 29.
        if (Members.PressureUnit == Enumerations.Pressure.BARS)
        {
          float output = 0;
          if (float.TryParse(controlReference.Value.ToString().Replace(" " + element.Unit, string.Empty), System.Globalization.NumberStyles.Number, Utilities.culture, out output))
          {
            output = (float)(output * 14.503);
            element.Value = Convert.ToString(Math.Round(output));
          }
        }
        else if (Members.PressureUnit == Enumerations.Pressure.KPa)
        {
          float output1 = 0;
          if (float.TryParse(controlReference.Value.ToString().Replace(" " + element.Unit, string.Empty), System.Globalization.NumberStyles.Number, Utilities.culture, out output1))
          {
            // kPa is divided by 6.894757, so 100 kPa becomes 14.5 and is rounded to 14; an
            // unparsable value leaves the stored value as it was.
            output1 = (float)(output1 / 6.894757);
            element.Value = Convert.ToString(Math.Round(output1));
          }
        }
      }
    }

    /// <summary>
    /// Method RevertTemperatureWithFloatingPointRoundOff is to revert value in ° F with floating point at 0.6
    /// </summary>
    /// <param name="context">To take values from file</param>
    public void RevertTemperatureWithFloatingPointRoundOff(Context context)
    {
      SectionElement element = context.Element as SectionElement;
      DataGridViewRow gridRow = context.Control as DataGridViewRow;

      // get the combo box control
      string columnName = gridRow.DataGridView.Name + this.columnValue;
      DataGridViewCell controlReference = gridRow.Cells[columnName];

      // get the value from combobox in string format
      float output = 0;
      if (controlReference.Value != null)
      {
        if (element.Unit.Equals("°F"))
        {
          if (float.TryParse(controlReference.Value.ToString().Replace(" " + element.Unit, string.Empty), System.Globalization.NumberStyles.Number, Utilities.culture, out output))
          {
            // Fahrenheit to Celsius, then rounded with a 0.4 threshold rather than 0.5: 33.6 °F
            // gives 0.89 °C and stores 1, while 33.4 °F gives 0.78 °C and also stores 1.
            output = (float)((output - 32) / 1.8);
            int temp = (int)output;
            float tempFloat = output - temp;
            // Casting to int truncates toward zero, so for negative results the fraction is
            // negative, never above 0.4, and the value simply truncates: -10.7 becomes -10.
            if (tempFloat > 0.4)
            {
              tempFloat = temp + 1;
            }
            else
            {
              tempFloat = temp;
            }

            element.Value = tempFloat.ToString();
          }
        }
      }
    }

    /// <summary>
    /// Method RevertDeltaTemperature to revert delta temperature value in ° F
    /// </summary>
    /// <param name="context">To take values from file</param>
    public void RevertDeltaTemperature(Context context)
    {
      SectionElement element = context.Element as SectionElement;
      DataGridViewRow gridRow = context.Control as DataGridViewRow;

      // get the combo box control
      string columnName = gridRow.DataGridView.Name + this.columnValue;
      DataGridViewCell controlReference = gridRow.Cells[columnName];

      // to assure value is not null
      if (controlReference.Value == null)
      {
        return;
      }

      // get the value from combobox in string format
      string value = controlReference.Value.ToString().Replace(" " + element.Unit, string.Empty);

      // The true flag selects the delta mode used for delta temperatures; the high-ambient offset
      // below passes false. The converted text comes back through the ref argument.
      this.RevertTemperatureDelta(element, ref value, true);

      element.Value = value;
    }

    /// <summary>
    /// Method RevertHAOffsetTemperature to revert high ambient mode delta temperature value in ° F
    /// </summary>
    /// <param name="context">To take values from file</param>
    public void RevertHAOffsetTemperature(Context context)
    {
      SectionElement element = context.Element as SectionElement;
      DataGridViewRow gridRow = context.Control as DataGridViewRow;

      // get the combo box control
      string columnName = gridRow.DataGridView.Name + this.columnValue;
      DataGridViewCell controlReference = gridRow.Cells[columnName];

      if (controlReference.Value == null)
      {
        return;
      }

      string value = controlReference.Value.ToString().Replace(" " + element.Unit, string.Empty);

      this.RevertTemperatureDelta(element, ref value, false);

      element.Value = value;
    }

    /// <summary>
    /// Method RevertSetPointTemperature to revert value in ° F
    /// </summary>
    /// <param name="context">To take values from file</param>
    public void RevertSetPointTemperature(Context context)
    {
      SectionElement element = context.Element as SectionElement;
      DataGridViewRow gridRow = context.Control as DataGridViewRow;

      // get the combo box control
      string columnName = gridRow.DataGridView.Name + this.columnValue;
      DataGridViewCell controlReference = gridRow.Cells[columnName];

      // get the value from combobox in string format
      if (controlReference.Value == null)
      {
        return;
      }

      string value = controlReference.Value.ToString().Replace(" " + element.Unit, string.Empty);

      float output = this.RevertTemperature(element, ref value, false);
      element.Value = output.ToString();
    }

    /// <summary>
    /// Method RevertRangeProtectTemperature to revert value in ° C
    /// </summary>
    /// <param name="context">To take values from file</param>
    public void RevertRangeProtectTemperature(Context context)
    {
      SectionElement element = context.Element as SectionElement;
      DataGridViewRow gridRow = context.Control as DataGridViewRow;
      string columnName = gridRow.DataGridView.Name + this.columnValue;
      DataGridViewCell controlReference = gridRow.Cells[columnName];

      // get the value from combobox in string format
      if (controlReference.Value == null)
      {
        return;
      }

      float output = 0;

      // The parse result is ignored; unparsable text leaves output at 0, which is then encoded
      // like a real 0 °C.
      float.TryParse(controlReference.Value.ToString().Replace(" " + element.Unit, string.Empty), System.Globalization.NumberStyles.Number, Utilities.culture, out output);

      if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT)
      {
        output = (float)((output - 32) / 1.8);

        // to encode value in celsius
        output = (float)((output + 40) * 3);

        output = (float)(output % 256);
        output.ToString();
      }
      else
      {
        // to encode value in celsius
        output = (float)((output + 40) * 3) % 256;
      }

      // Rounding happens after the modulo, so a fractional encoded value is stored as the nearest
      // whole number.
      output = (float)(Math.Round(output));
      element.Value = output.ToString();
    }

    /// <summary>
    /// When comp restart offset is set to N/A from RCU, the COP has a hard time figuring out what the value should be.
    /// The values sent to it do not contain N/A as an allowable value, since the allowed values for this parameter are in
    /// degrees C, and N/A is not a valid temperature. The RCU must convert the actual N/A value to a degree value that the
    /// COP can understand.
    /// </summary>
    /// <param name="context">To take values from file</param>
    public void RevertCompRestartOffset(Context context)
    {
      // "N/A" and "0" are both stored as N/A; every other value is converted and clamped.
      if (context.Element.Value != ControlResource.NotApplicable && context.Element.Value != "0")
      {
        SectionElement element = context.Element as SectionElement;
        DataGridViewRow gridRow = context.Control as DataGridViewRow;

        // get the combo box control
        string columnName = gridRow.DataGridView.Name + this.columnValue;
        DataGridViewCell controlReference = gridRow.Cells[columnName];

        if (controlReference.Value == null)
        {
          return;
        }

        float output = 0;

        // To get the value in celsius
        float.TryParse(controlReference.Value.ToString().Replace(" " + element.Unit, string.Empty), System.Globalization.NumberStyles.Number, Utilities.culture, out output);
        if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT)
        {
          // The offset is a temperature difference, so Fahrenheit is only divided by 1.8, with no
          // 32 subtracted: 9 °F becomes 5 °C.
          output = (float)(output / 1.8);
        }

        // Clamp to MinValue and MaxValue when present; an empty bound is not checked.
        if (!string.IsNullOrEmpty(element.MinValue))
        {
          float minimumValue = float.Parse(element.MinValue, Utilities.culture);

          if (output < minimumValue)
          {
            output = minimumValue;
          }
        }

        if (!string.IsNullOrEmpty(element.MaxValue))
        {
          float maximumValue = float.Parse(element.MaxValue, Utilities.culture);

          if (output > maximumValue)
          {
            output = maximumValue;
          }
        }

        // set value in element
        element.Value = output.ToString();
      }
      else
      {
        context.Element.Value = ControlResource.NotApplicable;
      }
    }

    /// <summary>
    /// Method Validation for Locked Out cell to disable.
    /// </summary>
    /// <param name="context">To take values from file</param>
    public void ValidationForLockOutCellDisable(Context context)
    {
      DataGridViewRow gridRow = context.Control as DataGridViewRow;
      if (gridRow != null)
      {
        string columnName = "Locked";
        string queryColumnName = gridRow.DataGridView.Name + columnName;
        DataGridViewTextBoxCell refCell = gridRow.DataGridView[queryColumnName, gridRow.Index] as DataGridViewTextBoxCell;
        if (refCell != null)
        {
          // The Locked cell is made read-only only when it is a text box cell; for a check box
          // cell the cast yields null and nothing changes.
          refCell.ReadOnly = true;
        }
      }
    }

    /// <summary>
    /// Method Validation for PM Parameter value increments and ranges.
    /// </summary>
    /// <param name="context">To take values from file</param>
    public void ValidationForPMParam(Context context)
    {
      DataGridViewRow gridRow = context.Control as DataGridViewRow;
      SectionElement element = context.Element as SectionElement;

      if (gridRow != null)
      {
        DataGridView gridView = gridRow.DataGridView as DataGridView;
        string columnName = "Value";
        string queryColumnName = gridView.Name + columnName;
        DataGridViewCell refCell = gridView[queryColumnName, gridRow.Index];

        if (element != null && !string.IsNullOrEmpty(element.Unit))
        {
          // Each interval unit has its own step and range: hours step 50 within 0..30000, days
          // step 10 within 10..990, cycles step 1000 within 0..90000.
          if (element.Unit.ToLower().Equals("hours"))
          {
            this.IncrementCheckForPMIntervalParams(50, refCell, element);
            this.MinMaxCheckPMIntervalParams(refCell, element, 0, 30000);
          }
          else if (element.Unit.ToLower().Equals("days"))
          {
            string cellValue = string.Empty;
            DataGridViewTextBoxCell refCellTestForOff = refCell as DataGridViewTextBoxCell;
            if (refCellTestForOff != null)
            {
              cellValue = refCellTestForOff.EditedFormattedValue.ToString();
            }

            // "OFF" in the days unit is exempt from the step and range checks, since it falls
            // below the 10-day minimum.
            if (cellValue != "OFF")
            {
              this.IncrementCheckForPMIntervalParams(10, refCell, element);
              this.MinMaxCheckPMIntervalParams(refCell, element, 10, 990);
            }
          }
          else if (element.Unit.ToLower().Equals("cycles"))
          {
            this.IncrementCheckForPMIntervalParams(1000, refCell, element);
            this.MinMaxCheckPMIntervalParams(refCell, element, 0, 90000);
          }
        }
      }
    }

    /// <summary>
    /// This method will verify that any change in value for the cells of the given data grid view row
    /// comply to the increment by 50 factor.
    /// </summary>
    /// <param name="context">The context parameter to fetch the row and the data grid view information</param>
    public void ValidateIncrementsOf50ValueChanged(Context context)
    {
      DataGridViewRow gridRow = context.Control as DataGridViewRow;
      SectionElement element = context.Element as SectionElement;

      if (gridRow != null)
      {
        DataGridView gridView = gridRow.DataGridView as DataGridView;
        string columnName = "Value";
        string queryColumnName = gridView.Name + columnName;
        DataGridViewCell refCell = gridView[queryColumnName, gridRow.Index];
        this.IncrementCheckForPMIntervalParams(50, refCell, element);
        // MinValue and MaxValue must parse as integers here; int.Parse throws on empty or decimal
        // text.
        this.MinMaxCheckPMIntervalParams(refCell, element, int.Parse(element.MinValue), int.Parse(element.MaxValue));
      }
    }

    /// <summary>
    /// Method Validation for HourMeter Parameter Combobox value change.
    /// </summary>
    /// <param name="context">To take controls from UI Context</param>
    public void ValidationForHourMeterParam(Context context)
    {
      string columnName = "Value";
      // Naming is crossed: elementCycleName holds the localized "days" and elementHoursName holds
      // "cycles". The checks below depend on this pairing.
      string elementCycleName = LanguageElementResource.GetOtherLanguageText("days").ToLower();
      string elementHoursName = LanguageElementResource.GetOtherLanguageText("cycles").ToLower();
      DataGridViewRow gridRow = context.Control as DataGridViewRow;

      string queryColumnName = gridRow.DataGridView.Name + columnName;
      DataGridViewComboBoxCell refCell = gridRow.Cells[queryColumnName] as DataGridViewComboBoxCell;
      Dictionary<string, object> controlMapper = context.ControlMapper;
      Dictionary<string, ISectionElement> sectionMapper = context.ElementMapper;
      ControlTag refCellTag = refCell.Tag as ControlTag;

      if (controlMapper.ContainsKey(refCellTag.ElementMap) && sectionMapper.ContainsKey(refCellTag.ElementMap))
      {
        DataGridViewRow refCellHourRow = controlMapper[refCellTag.ElementMap] as DataGridViewRow;
        SectionElement modifyElement = sectionMapper[refCellTag.ElementMap] as SectionElement;
        // On a clean context, the cached values for each unit are cleared and every row's unit is
        // rebuilt from its combo text, so stale values from an earlier load are not restored.
        if (context.CleanContext)
        {
          hourTable.Clear();
          cycleTable.Clear();
          daysTable.Clear();
          for (int i = 0; i < refCell.DataGridView.Rows.Count; i++)
          {
            DataGridViewComboBoxCell comboRow = refCell.DataGridView.Rows[i].Cells[queryColumnName] as DataGridViewComboBoxCell;
            if (comboRow != null)
            {
              ControlTag cellTag = comboRow.Tag as ControlTag;
              if (cellTag != null)
              {
                SectionElement modify1Element = sectionMapper[cellTag.ElementMap] as SectionElement;
                if (modify1Element != null)
                {
                  if (refCell.DataGridView.Rows[i].Cells[queryColumnName].Value.ToString().ToLower().Contains(elementHoursName))
                  {
                    modify1Element.Unit = "Cycles";
                  }
                  else if (refCell.DataGridView.Rows[i].Cells[queryColumnName].Value.ToString().ToLower().Contains(elementCycleName))
                  {
                    modify1Element.Unit = "Days";
                  }
                  else
                  {
                    modify1Element.Unit = "Hours";
                  }
                }
              }
            }
          }
        }

        if (refCellHourRow != null && refCellHourRow.DataGridView != null)
        {
          string valueQueryColumnName = refCellHourRow.DataGridView.Name + columnName;
          DataGridViewTextBoxCell currentValueCell = refCellHourRow.Cells[valueQueryColumnName] as DataGridViewTextBoxCell;
          if (currentValueCell != null)
          {
            // While clicking the storage configurations set the last saved values 
            if (currentValueCell.Value.ToString().Trim().IndexOf(" ") > 0)
            {
              currentValueCell.Value = currentValueCell.Value.ToString().Trim().Substring(0, currentValueCell.Value.ToString().Trim().IndexOf(" "));
            }

            // The current number is cached under the unit it was entered in, keyed by element map,
            // so switching back to that unit restores it.
            if (modifyElement.Unit == "Cycles")
            {
              if (cycleTable.ContainsKey(refCellTag.ElementMap))
              {
                // An existing entry takes EditedFormattedValue, while a new entry takes Value;
                // both hold the trimmed number here.
                cycleTable[refCellTag.ElementMap] = currentValueCell.EditedFormattedValue;
              }
              else
              {
                cycleTable.Add(refCellTag.ElementMap, currentValueCell.Value);
              }
            }
            else if (modifyElement.Unit == "Days")
            {
              if (daysTable.ContainsKey(refCellTag.ElementMap))
              {
                daysTable[refCellTag.ElementMap] = currentValueCell.EditedFormattedValue;
              }
              else
              {
                daysTable.Add(refCellTag.ElementMap, currentValueCell.Value);
              }
            }
            else
            {
              if (hourTable.ContainsKey(refCellTag.ElementMap))
              {
                hourTable[refCellTag.ElementMap] = currentValueCell.EditedFormattedValue;
              }
              else
              {
                hourTable.Add(refCellTag.ElementMap, currentValueCell.Value);
              }
            }

            // A unit with no cached value starts at 0.
            string valueToBeInserted = "0";
            if (refCell.EditedFormattedValue.ToString().ToLower().Contains(elementHoursName))
            {
              if (cycleTable.Contains(refCellTag.ElementMap))
              {
                valueToBeInserted = cycleTable[refCellTag.ElementMap].ToString();
              }

              modifyElement.Unit = "Cycles";
            }
            else if (refCell.EditedFormattedValue.ToString().ToLower().Contains(elementCycleName))
            {
              if (daysTable.Contains(refCellTag.ElementMap))
              {
                valueToBeInserted = daysTable[refCellTag.ElementMap].ToString();
              }

              modifyElement.Unit = "Days";
            }
            else
            {
              if (hourTable.Contains(refCellTag.ElementMap))
              {
                valueToBeInserted = hourTable[refCellTag.ElementMap].ToString();
              }

              modifyElement.Unit = "Hours";
            }

            // A days value of 0 or OFF is shown as "OFF", without the unit suffix.
            if (modifyElement.Unit == "Days" && (valueToBeInserted == "0" || valueToBeInserted.Contains("OFF")))
            {
              currentValueCell.Value = "OFF";
            }
            else
            {
              currentValueCell.Value = valueToBeInserted + " " + modifyElement.Unit;
            }

            currentValueCell.ErrorText = string.Empty;
          }
        }
      }
    }

    /// <summary>
    /// Method Validation for Lock Out Parameter Combobox value change.
    /// </summary>
    /// <param name="context">To take controls from UI Context</param>
    public void ValidationForLockOutParam(Context context)
    {
      string columnName = "Value";
      string columnCheckName = "Locked";
      DataGridViewRow gridRow = context.Control as DataGridViewRow;
      string queryColumnName = gridRow.DataGridView.Name + columnName;
      DataGridViewComboBoxCell refCell1 = gridRow.Cells[queryColumnName] as DataGridViewComboBoxCell;
      Dictionary<string, object> controlMapper = context.ControlMapper;

      MasterXMLReader reader = new MasterXMLReader();
      DataRow[] lockoutDependency = reader.GetLockoutDependencyParameters();

      // Choosing "No" restores each dependent Locked checkbox to false and makes it editable, then
      // forgets the snapshot.
      if (refCell1.EditedFormattedValue.ToString().Equals(ControlResource.No))
      {
        foreach (object key in trueTable.Keys)
        {
          // to dis-able the Lockout Param if the PropertyLocked is set to Yes for any of the parameter
          if (controlMapper.ContainsKey(key.ToString()))
          {
            DataGridViewRow disableRow = controlMapper[key.ToString()] as DataGridViewRow;
            string queryCheckColumnName = disableRow.DataGridView.Name + columnCheckName;
            string query1ColumnName = disableRow.DataGridView.Name + columnName;
            DataGridViewComboBoxCell refCell = disableRow.Cells[query1ColumnName] as DataGridViewComboBoxCell;
            DataGridViewCheckBoxCell refCell2 = disableRow.Cells[queryCheckColumnName] as DataGridViewCheckBoxCell;
            // FreshProtect is unlocked only while its value cell is still editable, so it stays
            // locked when another rule has made it read-only.
            if (string.Equals(key.ToString(), "FreshProtect"))
            {
              if (refCell != null && !refCell.ReadOnly)
              {
                refCell2.Value = false;
                refCell2.ReadOnly = false;
              }
            }
            else
            {
              refCell2.Value = false;
              refCell2.ReadOnly = false;
            }
          }
        }

        foreach (object key in falTable.Keys)
        {
          // to dis-able the Lockout Param if the PropertyLocked is set to Yes for any of the parameter
          if (controlMapper.ContainsKey(key.ToString()))
          {
            DataGridViewRow disableRow = controlMapper[key.ToString()] as DataGridViewRow;
            string queryCheckColumnName = disableRow.DataGridView.Name + columnCheckName;
            string query1ColumnName = disableRow.DataGridView.Name + columnName;
            DataGridViewComboBoxCell refCell = disableRow.Cells[query1ColumnName] as DataGridViewComboBoxCell;
            DataGridViewCheckBoxCell refCell2 = disableRow.Cells[queryCheckColumnName] as DataGridViewCheckBoxCell;
            if (string.Equals(key.ToString(), "FreshProtect"))
            {
              if (refCell != null && !refCell.ReadOnly)
              {
                refCell2.Value = false;
                refCell2.ReadOnly = false;
              }
            }
            else if (string.Equals(key.ToString(), "Language"))
            {
              refCell2.Value = false;
            }
            else
            {
              refCell2.Value = false;
              refCell2.ReadOnly = false;
            }
          }
        }

        for (int i = 0; i < lockoutDependency.Length; i++)
        {
          if (!trueTable.ContainsKey(lockoutDependency[i]["Name"].ToString()) && !falTable.ContainsKey(lockoutDependency[i]["Name"].ToString()))
          {
            // Dependents missing from both snapshots are unlocked only when a snapshot existed, so
            // they are not cleared before any lock has been applied.
            if (trueTable.Count > 0 || falTable.Count > 0)
            {
              if (controlMapper.ContainsKey(lockoutDependency[i]["Name"].ToString()))
              {
                DataGridViewRow disableRow = controlMapper[lockoutDependency[i]["Name"].ToString()] as DataGridViewRow;
                string queryCheckColumnName = disableRow.DataGridView.Name + columnCheckName;
                DataGridViewCheckBoxCell refCell = disableRow.Cells[queryCheckColumnName] as DataGridViewCheckBoxCell;
                refCell.Value = false;
                refCell.ReadOnly = false;
              }
            }
          }
        }

        trueTable.Clear();
        falTable.Clear();
      }
      else
      {
        // to enable the Lockout Params
        for (int i = 0; i < lockoutDependency.Length; i++)
        {
          if (controlMapper.ContainsKey(lockoutDependency[i]["Name"].ToString()))
          {
            DataGridViewRow disableRow = controlMapper[lockoutDependency[i]["Name"].ToString()] as DataGridViewRow;
            string queryCheckColumnName = disableRow.DataGridView.Name + columnCheckName;
            DataGridViewCheckBoxCell refCell = disableRow.Cells[queryCheckColumnName] as DataGridViewCheckBoxCell;
            if (refCell.Value != null && refCell.Value.Equals(true))
            {
              // Each dependent's checkbox state is recorded only the first time, when the
              // selection differs from the previous one, so a repeated "Yes" does not overwrite the
              // original states with the forced true values.
              if (!trueTable.ContainsValue(refCell) && !trueTable.ContainsKey(lockoutDependency[i]["Name"].ToString()) && !preVal.Equals(refCell1.EditedFormattedValue.ToString()))
              {
                trueTable.Add(lockoutDependency[i]["Name"].ToString(), refCell);
              }
            }

            if (refCell.Value != null && refCell.Value.Equals(false))
            {
              if (!falTable.ContainsValue(refCell) && !falTable.ContainsKey(lockoutDependency[i]["Name"].ToString()) && !preVal.Equals(refCell1.EditedFormattedValue.ToString()))
              {
                falTable.Add(lockoutDependency[i]["Name"].ToString(), refCell);
              }
            }

            // While the lock is on, every dependent is forced checked and read-only.
            refCell.Value = true;
            refCell.ReadOnly = true;
          }
        }
      }

      // Remembering the last selection lets the next call tell a repeated value from a change.
      preVal = refCell1.EditedFormattedValue.ToString();
    }

    /// <summary>
    /// Method Validation for SSParameter Combobox value change.
    /// </summary>
    /// <param name="context">To take controls from UI Context</param>
    public void ValidationForSSParameter(Context context)
    {
      string columnName = "Value";
      string columnElementName = "Element";

      DataGridViewRow gridRow = context.Control as DataGridViewRow;
      string queryColumnName = gridRow.DataGridView.Name + columnName;
      DataGridViewComboBoxCell sourceCellRefToBeMapped = gridRow.Cells[queryColumnName] as DataGridViewComboBoxCell;
      MasterXMLReader reader = new MasterXMLReader();
      List<DataRow> ssDependency = reader.GetSSParameterDependeny(sourceCellRefToBeMapped.EditedFormattedValue.ToString());
      Dictionary<string, object> controlMapper = context.ControlMapper;

      for (int i = 0; i < ssDependency.Count; i++)
      {
        // To get the properties ID mapper
        if (controlMapper.ContainsKey(ssDependency[i]["Element"].ToString()))
        {
          DataGridViewRow destinationRow = controlMapper[ssDependency[i]["Element"].ToString()] as DataGridViewRow;
          // The row is used before the null check below, so a mapped entry that is not a
          // DataGridViewRow fails on this line.
          string queryElementColumnName = destinationRow.DataGridView.Name + columnElementName;

          if (destinationRow != null)
          {
            // Visibility is copied into Tag, so other code can read the preset's intended
            // visibility from the row.
            destinationRow.Visible = ssDependency[i]["Visible"].ToString().Equals("true") ? true : false;
            destinationRow.Cells[queryElementColumnName].Value = ssDependency[i]["Text"].ToString();

            destinationRow.Tag = destinationRow.Visible;
          }
        }
      }
    }

    /// <summary>
    /// Method ValidationForZeroAcceptance.
    /// </summary>
    /// <param name="context">To take controls from UI Context</param>
    public void ValidationForZeroAcceptance(Context context)
    {
      SectionElement element = context.Element as SectionElement;
      DataGridViewRow gridRow = context.Control as DataGridViewRow;
      if (gridRow != null)
      {
        DataGridView gridView = gridRow.DataGridView as DataGridView;
        string columnName = "Value";
        string queryColumnName = gridView.Name + columnName;
        DataGridViewCell refCell = gridView[queryColumnName, gridRow.Index];

        if (refCell is DataGridViewTextBoxCell)
        {
          int outvalue = 0;

          // while reading from xml we donnot get the unit in string so concatenated with some string from UT
          string elementValue = refCell.EditedFormattedValue.ToString();
          if (element.Unit != null)
          {
            elementValue = elementValue.Replace(" " + element.Unit, string.Empty);
          }

          // "Off" counts as 0 for this type, so it passes only through the default-value
          // exception.
          if (element.Type == Enumerations.DataTypes.Int32_Off_Time_Special.ToString())
          {
            if (elementValue == "Off")
            {
              elementValue = "0";
            }
          }

          if (int.TryParse(elementValue, out outvalue) == true)
          {
            int minvalue = int.Parse(element.MinValue);
            int maxvalue = int.Parse(element.MaxValue);
            int defaultValue = int.Parse(element.DefaultValue);
            // A value outside MinValue..MaxValue is still accepted when it equals DefaultValue,
            // which lets a default such as 0 stand outside the range.
            if ((outvalue > maxvalue || outvalue < minvalue) && outvalue != defaultValue)
            {
              refCell.ErrorText = string.Format(MessageResource.ValidationForZeroAcceptanceMessage, defaultValue, minvalue, maxvalue, element.Unit);
            }
            else
            {
              refCell.ErrorText = string.Empty;
            }
          }
          else
          {
            refCell.ErrorText = MessageResource.InvalidInputFormat;
          }
        }
      }
    }

    /// <summary>
    /// Method ShowPerishAndFrozenMaxOffTimeValue is to convert the value from 5 minutes steps as stored
    /// </summary>
    /// <param name="context">To take values from file</param>
    public void ShowPerishAndFrozenMaxOffTimeValue(Context context)
    {
      SectionElement element = context.Element as SectionElement;

      int maxValue = 0;
      if (element.Name == "PerishMaxOffTime" || element.Name == "FrozenMaxOffTime")
      {
        // Stored in 5-minute steps: a stored 12 is shown as 60 minutes.
        maxValue = Convert.ToInt32(element.Value) * 5;
        element.Value = maxValue.ToString();
      }

      // A result above 720 is divided back to the raw step count, so a value that was already in
      // minutes and is loaded a second time is not multiplied twice.
      if (maxValue > 720)
      {
        int maxVal1 = Convert.ToInt32(element.Value) / 5;
        element.Value = maxVal1.ToString();
      }
    }

    /// <summary>
    /// Method ValidationForIncrementsOf5ValueChange will validate the incremental value value according to
    /// spec sheet.
    /// </summary>
    /// <param name="context">current context.</param>
    public void ValidationForIncrementsOf5ValueChange(Context context)
    {
      DataGridView gridView = (context.Control as DataGridViewRow).DataGridView;
      string columnName = "Value";
      string queryColumnName = gridView.Name + columnName;
      string unitName = context.Element.Unit;

      SectionElement element = context.Element as SectionElement;

      float minValue = float.Parse(context.Element.MinValue.ToString(), Utilities.culture);
      float maxValue = float.Parse(context.Element.MaxValue.ToString(), Utilities.culture);

      DataGridViewTextBoxCell cell = GetRow(gridView, context.Element.Name).Cells[queryColumnName] as DataGridViewTextBoxCell;
      cell.ErrorText = string.Empty;

      double output;
      double.TryParse(cell.EditedFormattedValue.ToString().Replace(" " + unitName, string.Empty), System.Globalization.NumberStyles.Number, Utilities.culture, out output);
      // The value is rounded to one decimal and written back with its unit before the checks run;
      // unparsable text becomes 0.
      output = Math.Round(output, 1);
      cell.Value = output.ToString() + " " + unitName;
      cell.DataGridView.RefreshEdit();
      if (output < minValue || output > maxValue)
      {
        cell.ErrorText = string.Format(MessageResource.MinMaxValue, minValue, maxValue, context.Element.Unit);
      }

      // The step is measured from the minimum using absolute values: with min -5 and value -3.5,
      // the offset is 3.5 - 5 = -1.5.
      float offset = (float)Math.Abs(output) - Math.Abs(minValue);
      // A step failure replaces any range message set above.
      if (!this.isFloatIncrement(element.Increment, offset))
      {
        cell.ErrorText = MessageResource.ValidationForIncrementsOf5ValueChange;
      }
    }

    /// <summary>
    /// Method SavePerishAndFrozenMaxOffTimeValue is to save the value in cache in steps of 5 mins
    /// </summary>
    /// <param name="context">To take values from file</param>
    public void SavePerishAndFrozenMaxOffTimeValue(Context context)
    {
      SectionElement element = context.Element as SectionElement;

      if (element.Name == "PerishMaxOffTime" || element.Name == "FrozenMaxOffTime")
      {
        // Minutes are stored in 5-minute steps with integer division, so 62 minutes is stored as
        // 12 (60 minutes).
        int maxValue = Convert.ToInt32(element.Value) / 5;
        element.Value = maxValue.ToString();
      }

      // When SSParameters is "1", the frozen max off time follows this value.
      if (context.ElementMapper["SSParameters"].Value == "1")
      {
        context.ElementMapper["FrozenMaxOffTime"].Value = element.Value;
      }
    }

    /// <summary>
    /// Method validation for one byte float UI values.
    /// </summary>
    /// <param name="context">To take controls from UI Context</param>
    public void ValidationForOneByteFloat(Context context)
    {
      DataGridViewRow gridRow = context.Control as DataGridViewRow;
      SectionElement element = context.Element as SectionElement;

      if (gridRow != null)
      {
        DataGridView gridView = gridRow.DataGridView as DataGridView;
        float valueTobeValidated = 0;
        string columnName = "Value";
        string queryColumnName = gridView.Name + columnName;
        string unitName = context.Element.Unit;
        DataGridViewCell refCell = gridView[queryColumnName, gridRow.Index];
        if (refCell is DataGridViewTextBoxCell)
        {
          if (float.TryParse(refCell.EditedFormattedValue.ToString().Replace(" " + unitName, string.Empty), System.Globalization.NumberStyles.Number, Utilities.culture, out valueTobeValidated) == true)
          {
            refCell.Value = valueTobeValidated.ToString() + " " + unitName;
            refCell.DataGridView.RefreshEdit();
            refCell.ErrorText = string.Empty;
            if (string.IsNullOrEmpty(refCell.ErrorText) && element.BitLength == 8)
            {
              // An 8-bit value keeps one decimal; 2.37 is rounded to 2.4 and the cell is re-read
              // so later checks use the shown value.
              string tempFloatValue = valueTobeValidated.ToString().IndexOf('.') > 0 ? valueTobeValidated.ToString() : valueTobeValidated.ToString() + ".0";
              if (tempFloatValue.Substring(tempFloatValue.IndexOf('.') + 1).Trim().Length > 1)
              {
                refCell.Value = Math.Round(valueTobeValidated, 1).ToString() + " " + unitName;
                refCell.DataGridView.RefreshEdit();
                float.TryParse(refCell.EditedFormattedValue.ToString().Replace(" " + unitName, string.Empty), System.Globalization.NumberStyles.Number, Utilities.culture, out valueTobeValidated);
              }
            }

            float parameterDefaultValue = float.Parse(context.Element.DefaultValue, Utilities.culture);
            float parameterMaxValue = float.Parse(context.Element.MaxValue, Utilities.culture);
            float parameterMinValue = float.Parse(context.Element.MinValue, Utilities.culture);

            if (Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT && unitName == "°F")
            {
              // In Fahrenheit display, the stored °C limits and default are converted before they
              // are compared with the entered value.
              parameterDefaultValue = this.ConvertTempValueForSpecilaCaseFunctionalParameters(parameterDefaultValue);
              parameterMaxValue = this.ConvertTempValueForSpecilaCaseFunctionalParameters(parameterMaxValue);
              parameterMinValue = this.ConvertTempValueForSpecilaCaseFunctionalParameters(parameterMinValue);
            }

            if (string.IsNullOrEmpty(refCell.ErrorText) && element.BitLength == 8)
            {
              string tempValue = valueTobeValidated.ToString().IndexOf('.') > 0 ? valueTobeValidated.ToString() : valueTobeValidated.ToString() + ".0";
              float dividendValue = float.Parse(tempValue.Substring(0, tempValue.IndexOf('.') + 2), Utilities.culture);

              // Pull the incremental floating value from the XML only the incremental floating value exists.
              float minIncrement = 0.1f;
              if (!string.IsNullOrEmpty(element.Increment.ToString()))
              {
                minIncrement = element.Increment;
              }

              // With a 0.5 step, 2.3 fails while 2.5 passes; values exactly at the limits pass
              // whatever the step.
              if (minIncrement == 0.5 && dividendValue % 0.5 != 0 && dividendValue != parameterMinValue && dividendValue != parameterMaxValue)
              {
                refCell.ErrorText = string.Format(MessageResource.ValidationForOneByteFloat);
              }
            }

            if (valueTobeValidated > parameterMaxValue || valueTobeValidated < parameterMinValue)
            {
              refCell.ErrorText = string.Format(MessageResource.SetPointValueChangeMessage, parameterMaxValue.ToString(), parameterMinValue.ToString(), unitName);
              // For a hidden row, an out-of-range value is silently reset to the default and the
              // error is cleared.
              if (!refCell.Visible)
              {
                refCell.Value = parameterDefaultValue;
                element.Value = element.DefaultValue;
                refCell.ErrorText = string.Empty;
              }
            }
          }
        }
      }
    }

    #endregion Public Methods
  }
}
