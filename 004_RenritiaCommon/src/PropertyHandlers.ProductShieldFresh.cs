/*
 * Handles value changes in the settings grid for the product-shield economy and fresh features.
 * Each handler takes the Context of the changed row, reads the selection from that row's cell in
 * the column named after the grid plus "Value", and walks the comma-separated ElementMap to
 * restyle, show, hide, refill or lock the dependent rows. Economy changes move the min
 * temperature, max temperature and DeltaT rows between "Off", editable and read-only states, using
 * each cell's StoredValue to remember a converted limit between calls. Fresh changes show or hide
 * dependent rows, narrow the letter choices of the protect combo, and lock or unlock the rows
 * named by MasterXMLReader's dependency lists through LockFreshProtect. The handlers share class
 * fields such as isProductFreshOff, isPFreshChanged, isFreshProtectOff, isFreshProtectA,
 * isStdIntellisetPLockout and objHash, so what a handler does depends on which handlers ran before
 * it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Renritia.ControlLibrary;

namespace Renritia.Common
{
    /// <summary>
    /// PropertyHandlers contain common methods used by ElementMapper
    /// </summary>
    public sealed partial class PropertyHandlers
    {
        /// <summary>
        /// To handling EconoValue change event
        /// Products:CTF,CTV,PPD
        /// </summary>
        /// <param name="context"></param>
        public void ProductShieldEconoValueChange(Context context)
        {
            // The changed row arrives as context.Control and is cast to DataGridViewRow; every
            // dependent row touched below is looked up in that same grid.
            DataGridViewRow dRow = context.Control as DataGridViewRow;
            DataGridView dgvView = dRow.DataGridView;
            string columnValue = "Value";
            // The value column is named by prefixing the grid's Name to "Value", so the same
            // handler works for any grid that follows that naming, and the same column name is
            // used for every dependent row.
            string columnName = dgvView.Name + columnValue;
            DataGridViewCell activeCell = dgvView[columnName, dRow.Index];
            // ElementMap is split on commas; each name is both the key into context.ElementMapper
            // and the name passed to GetRow to find the matching row in this grid.
            string[] arrElementMaps = context.Element.ElementMap.Split(",".ToCharArray());
            DataGridViewComboBoxCell comboCelltemp = activeCell as DataGridViewComboBoxCell;
            // The edited text of the combo, not its committed Value, chooses the branch: "Off",
            // "Go to S/S" or "Go to Cont. Run". Any other text leaves every dependent row
            // unchanged.
            if (comboCelltemp.EditedFormattedValue.ToString() == "Off")
            {
                //Go through the each elements, setup value and visibility                
                foreach (string element in arrElementMaps)
                {
                    ISectionElement isection = context.ElementMapper[element];
                    DataGridViewRow RowControl = GetRow(dgvView, element);
                    CustomDataGridViewTextBoxCell txtCell = RowControl.Cells[columnName] as CustomDataGridViewTextBoxCell;
                    // The error text is cleared first so a validation message left by an earlier
                    // value does not stay on a cell that this branch rewrites.
                    txtCell.ErrorText = string.Empty;
                    // minValue and maxValue are local copies of the element's limits, so when
                    // ConvertTemp reassigns its ref argument only the local changes, not the
                    // element's MinValue or MaxValue property.
                    string minValue = isection.MinValue;
                    string maxValue = isection.MaxValue;
                    // The min and max temperature rows keep their converted limit in StoredValue
                    // here; both then fall through to the final else of the DeltaT test below,
                    // which checks them, makes them read-only and shows "Off".
                    if (element == "ProductShieldEconoMinTemp")
                    {
                        // The min and max temperature rows call ConvertTemp with false as the last
                        // argument, while every DeltaT call in this file passes true.
                        float dConvertMinTempoffValue = ConvertTemp(isection, ref minValue, false);
                        txtCell.StoredValue = dConvertMinTempoffValue.ToString();
                    }
                    else if (element == "ProductShieldEconoMaxTemp")
                    {
                        float dConvertMaxTempoffValue = ConvertTemp(isection, ref maxValue, false);
                        txtCell.StoredValue = dConvertMaxTempoffValue.ToString();
                    }
                    #region Display the DeltaT cell value
                    // This if starts a new chain rather than continuing the one above, so its else
                    // catches every element that is not DeltaT, including the min and max
                    // temperature rows just handled.
                    if (element == "ProductShieldEconoDeltaT")
                    {
                        // DeltaT converts its minimum with the true flag; this result becomes the
                        // cell's StoredValue when the block ends.
                        float dConvertoffValue = ConvertTemp(isection, ref minValue, true);
                        // An empty StoredValue means no limit has been remembered for this cell
                        // yet, so the element's own value is converted and shown with its unit
                        // unless the cell already reads "Off"; a remembered StoredValue instead
                        // checks the cell and shows "Off".
                        if (string.IsNullOrEmpty(txtCell.StoredValue))
                        {
                            if (RowControl.Cells[columnName].EditedFormattedValue.ToString() != "Off")
                            {
                                // DelTmin is a local copy of the element's current value,
                                // converted with the DeltaT flag before display.
                                string DelTmin = isection.Value;
                                float dConvertDeltTOff = ConvertTemp(isection, ref DelTmin, true);                                
                                RowControl.Cells[columnName].Value = dConvertDeltTOff.ToString() + " " + isection.Unit;
                            }
                        }
                        else
                        {
                            txtCell.Checked = true;
                            RowControl.Cells[columnName].Value = "Off";
                        }
                        if (!dRow.ReadOnly)
                        {
                            txtCell.ReadOnly = false;
                            RowControl.DefaultCellStyle = Utilities.SetBackForeColor(true);
                        }
                        // Whatever the lines above set, the DeltaT cell leaves this branch
                        // read-only, styled with SetBackForeColor(false), and holding the
                        // converted minimum as StoredValue.
                        txtCell.ReadOnly = true;
                        txtCell.StoredValue = dConvertoffValue.ToString();
                        RowControl.DefaultCellStyle = Utilities.SetBackForeColor(false);
                    }
                    #endregion
                    else
                    {
                        // Every element that is not DeltaT ends here in the "Off" branch:
                        // read-only, checked, and showing the literal text "Off".
                        txtCell.ReadOnly = true;
                        txtCell.Checked = true;
                        RowControl.Cells[columnName].Value = "Off";
                    }
                }
            }
            else if (comboCelltemp.EditedFormattedValue.ToString() == "Go to S/S")
            {
                //Go through the each elements, setup value and visibility                
                foreach (string element in arrElementMaps)
                {
                    // Same per-element setup as the "Off" branch: look up the element, find its
                    // row, cast the value cell and clear its error.
                    ISectionElement isection = context.ElementMapper[element];
                    DataGridViewRow RowControl = GetRow(dgvView, element);
                    CustomDataGridViewTextBoxCell txtCell = RowControl.Cells[columnName] as CustomDataGridViewTextBoxCell;
                    txtCell.ErrorText = string.Empty;
                    string minValue = isection.MinValue;
                    string maxValue = isection.MaxValue;
                    // value holds the element's current setting; it is converted along with the
                    // limits so the row can show either the setting or a limit.
                    string value = isection.Value;

                    // In "Go to S/S" the min temperature row is unchecked and made editable; with
                    // an empty StoredValue it shows the converted current value, otherwise the
                    // converted minimum is written back into isection.Value and shown, so the row
                    // restarts at its lower limit.
                    if (element == "ProductShieldEconoMinTemp")
                    {
                        float dConvertMinTempoffValue = ConvertTemp(isection, ref minValue, false);
                        float dConvertMinofValue = ConvertTemp(isection, ref value, false);
                        txtCell.Checked = false;
                        txtCell.ReadOnly = false;
                        if (string.IsNullOrEmpty(txtCell.StoredValue))
                        {
                            // IsOff receives the element's own Value, MinValue and MaxValue
                            // strings, not the converted locals; when it reports off, the cell's
                            // existing text is left as it is.
                            if (!IsOff(isection.Value, isection.MinValue, isection.MaxValue))
                                RowControl.Cells[columnName].Value = dConvertMinofValue.ToString() + " " + isection.Unit;
                            txtCell.StoredValue = dConvertMinTempoffValue.ToString();

                        }
                        else
                        {
                            // isection.Value is overwritten with the converted minimum as a
                            // string, so the element itself, and not only the cell, changes here.
                            isection.Value = dConvertMinTempoffValue.ToString();
                            RowControl.Cells[columnName].Value = dConvertMinTempoffValue.ToString() + " " + isection.Unit;
                        }
                        // If the cell's edited text reads "Off" at this point, the cell is checked
                        // and that text is written back as its value, keeping the row off.
                        if (txtCell.EditedFormattedValue.ToString().Equals("Off"))
                        {
                            txtCell.Checked = true;
                            RowControl.Cells[columnName].Value = txtCell.EditedFormattedValue.ToString();
                        }
                        // StoredValue ends as the converted minimum on every path, so the next "Go
                        // to S/S" or "Go to Cont. Run" pass finds it non-empty and takes its
                        // second path.
                        txtCell.StoredValue = dConvertMinTempoffValue.ToString();
                    }
                    else if (element == "ProductShieldEconoMaxTemp")
                    {
                        // The max temperature row mirrors the min row, using the converted maximum
                        // as its remembered limit.
                        txtCell.Checked = false;
                        txtCell.ReadOnly = false;
                        float dConvertMaxTempoffValue = ConvertTemp(isection, ref maxValue, false);
                        float dConvertMinTempValue = ConvertTemp(isection, ref minValue, false);
                        float dConvertMaxTempValue = ConvertTemp(isection, ref value, false);
                        if (string.IsNullOrEmpty(txtCell.StoredValue))
                        {
                            if (!IsOff(isection.Value, isection.MinValue, isection.MaxValue))
                                RowControl.Cells[columnName].Value = dConvertMaxTempValue.ToString() + " " + isection.Unit;
                            txtCell.StoredValue = dConvertMaxTempoffValue.ToString();

                        }
                        else
                        {
                            // As for the min row, the converted maximum replaces the element's
                            // Value and is shown with the unit.
                            isection.Value = dConvertMaxTempoffValue.ToString();
                            RowControl.Cells[columnName].Value = dConvertMaxTempoffValue.ToString() + " " + isection.Unit;
                        }
                        if (txtCell.EditedFormattedValue.ToString() == "Off")
                        {
                            txtCell.Checked = true;
                            RowControl.Cells[columnName].Value = txtCell.EditedFormattedValue.ToString();
                        }
                        // StoredValue ends as the converted maximum on every path, whichever
                        // display branch ran.
                        txtCell.StoredValue = dConvertMaxTempoffValue.ToString();
                    }
                        #region Diplsy DeltaT cell value
                    else if (element == "ProductShieldEconoDeltaT")
                    {
                        // DeltaT is unchecked, made editable and given SetBackForeColor(true)
                        // styling; unlike the temperature rows, a non-empty StoredValue here turns
                        // the cell to "Off" rather than restoring a limit.
                        txtCell.Checked = false;
                        txtCell.ReadOnly = false;
                        RowControl.DefaultCellStyle = Utilities.SetBackForeColor(true);
                        float dConvertoffValue = ConvertTemp(isection, ref minValue, true);
                        float dConvertodValue = ConvertTemp(isection, ref value, true);
                        // With no remembered limit the converted current value is shown unless
                        // IsOff reports the element's value as off.
                        if (string.IsNullOrEmpty(txtCell.StoredValue))
                        {
                            if (!IsOff(isection.Value, isection.MinValue, isection.MaxValue))
                                RowControl.Cells[columnName].Value = dConvertodValue.ToString() + " " + isection.Unit;
                            txtCell.StoredValue = dConvertoffValue.ToString();
                        }
                        else
                        {
                            txtCell.Checked = true;
                            RowControl.Cells[columnName].Value = "Off";
                        }
                        if (txtCell.EditedFormattedValue.ToString() == "Off")
                        {
                            txtCell.Checked = true;
                            RowControl.Cells[columnName].Value = txtCell.EditedFormattedValue.ToString();
                        }
                        // The converted minimum is remembered, matching what the "Off" branch
                        // stores for DeltaT.
                        txtCell.StoredValue = dConvertoffValue.ToString();
                    }
                        #endregion
                }
            }
            else if (comboCelltemp.EditedFormattedValue.ToString() == "Go to Cont. Run")
            {
                //Go through the each elements, setup value and visibility                
                foreach (string element in arrElementMaps)
                {
                    ISectionElement isection = context.ElementMapper[element];
                    DataGridViewRow RowControl = GetRow(dgvView, element);
                    CustomDataGridViewTextBoxCell txtCell = RowControl.Cells[columnName] as CustomDataGridViewTextBoxCell;
                    string minValue = isection.MinValue;
                    string maxValue = isection.MaxValue;
                    string value = isection.Value;
                    // Clearing the error after the locals are read has the same effect as in the
                    // other branches; nothing between reads the error text.
                    txtCell.ErrorText = string.Empty;
                    // In "Go to Cont. Run" a min row with no StoredValue shows its converted
                    // current value unless IsOff, while a row that already has one is checked and
                    // shows "Off". Example: choosing "Go to S/S" stores the converted minimum, so
                    // a following "Go to Cont. Run" finds StoredValue set and shows "Off".
                    if (element == "ProductShieldEconoMinTemp")
                    {
                        txtCell.Checked = false;
                        txtCell.ReadOnly = false;
                        float dConvertMinTempoffValue = ConvertTemp(isection, ref minValue, false);
                        float dConvertMinofValue = ConvertTemp(isection, ref value, false);
                        if (string.IsNullOrEmpty(txtCell.StoredValue))
                        {
                            if (!IsOff(isection.Value, isection.MinValue, isection.MaxValue))
                                RowControl.Cells[columnName].Value = dConvertMinofValue.ToString() + " " + isection.Unit;
                            txtCell.StoredValue = dConvertMinTempoffValue.ToString();

                        }
                        else
                        {
                            txtCell.Checked = true;
                            RowControl.Cells[columnName].Value = "Off";
                        }
                        // An "Off" edited text is kept as "Off" with the cell checked, regardless
                        // of which display path ran above.
                        if (txtCell.EditedFormattedValue.ToString() == "Off")
                        {
                            txtCell.Checked = true;
                            RowControl.Cells[columnName].Value = "Off";
                        }
                        // StoredValue again ends as the converted minimum, so repeated selections
                        // keep the row on its second path.
                        txtCell.StoredValue = dConvertMinTempoffValue.ToString();
                    }
                    else if (element == "ProductShieldEconoMaxTemp")
                    {
                        // The max temperature row follows the same rules as the min row, with the
                        // converted maximum as its remembered limit.
                        txtCell.Checked = false;
                        txtCell.ReadOnly = false;
                        float dConvertMaxTempoffValue = ConvertTemp(isection, ref maxValue, false);
                        float dConvertMaxTempValue = ConvertTemp(isection, ref value, false);
                        if (string.IsNullOrEmpty(txtCell.StoredValue))
                        {
                            if (!IsOff(isection.Value, isection.MinValue, isection.MaxValue))
                                RowControl.Cells[columnName].Value = dConvertMaxTempValue.ToString() + " " + isection.Unit;
                            txtCell.StoredValue = dConvertMaxTempoffValue.ToString();

                        }
                        else
                        {
                            txtCell.Checked = true;
                            RowControl.Cells[columnName].Value = "Off";
                        }
                        if (txtCell.EditedFormattedValue.ToString() == "Off")
                        {
                            txtCell.Checked = true;
                            RowControl.Cells[columnName].Value = "Off";
                        }
                        txtCell.StoredValue = dConvertMaxTempoffValue.ToString();
                    }
                    else if (element == "ProductShieldEconoDeltaT")
                    {
                        // DeltaT is always forced to a checked, read-only "Off" with
                        // SetBackForeColor(false) styling in this mode; its StoredValue takes the
                        // converted maximum, whereas the "Off" and "Go to S/S" branches store the
                        // converted minimum.
                        float dConvertoffValue = ConvertTemp(isection, ref maxValue, true);
                        float dConvertodValue = ConvertTemp(isection, ref value, true);
                        txtCell.ReadOnly = true;
                        txtCell.Checked = true;
                        RowControl.Cells[columnName].Value = "Off";
                        RowControl.DefaultCellStyle = Utilities.SetBackForeColor(false);
                        txtCell.StoredValue = dConvertoffValue.ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Show/Hide Product Shield Fresh
        /// </summary>
        public void ProductShieldFreshOnValueChange(Context context)
        {
            // Same setup as the economy handler: the changed row, its grid's value column, and the
            // comma-separated list of rows to update.
            DataGridViewRow dRow = context.Control as DataGridViewRow;
            DataGridView dgvView = dRow.DataGridView;
            string columnValue = "Value";
            string columnName = dgvView.Name + columnValue;
            DataGridViewCell activeCell = dgvView[columnName, dRow.Index];
            string[] arrElementMaps = context.Element.ElementMap.Split(",".ToCharArray());
            DataGridViewComboBoxCell comboCell = activeCell as DataGridViewComboBoxCell;
            // Set when a parameters lockout applies during this call; it stops the unlocking call
            // after the loop from running.
            bool blnParameteroutValue = false;
            #region Element Match Off
            // The "Off" branch hides every mapped row except ParametersLockout; any other text,
            // compared exactly, goes to the second branch.
            if (comboCell.EditedFormattedValue.ToString() == "Off")
            {
                //Go through the each elements, setup value and visibility                
                foreach (string element in arrElementMaps)
                {
                    // ParametersLockout is never hidden; its row only decides whether the fresh
                    // dependents stay locked.
                    if (element == "ParametersLockout")
                    {
                        DataGridViewRow checkRow = GetRow(dgvView, element);
                        if (checkRow != null)
                        {
                            string columnvalue = ((DataGridViewRow)checkRow).DataGridView.Name + columnValue;
                            // The lockout combo's Value is lowercased and compared with "yes"; a
                            // yes locks the dependents through LockFreshProtect with "On" and
                            // true, which checks and freezes their lock boxes but leaves their
                            // value cells editable.
                            if ((((DataGridViewRow)checkRow).Cells[columnvalue] as DataGridViewComboBoxCell).Value.ToString().ToLower() == "yes")
                            {
                                blnParameteroutValue = true;
                                this.LockFreshProtect(context, "On", true);
                                // In Standard Intelliset mode isStdIntellisetPLockout remembers
                                // the lockout answer, so a later call whose grid has no
                                // ParametersLockout row can still apply it.
                                if (isStdIntelliset)
                                {
                                    isStdIntellisetPLockout = true;
                                }
                            }
                            else if (isStdIntelliset)
                            {
                                isStdIntellisetPLockout = false;
                            }
                        }
                        else if (isStdIntellisetPLockout)
                        {
                            // With no ParametersLockout row in this grid, a remembered Standard
                            // Intelliset lockout is applied in its place, with the same
                            // LockFreshProtect call as a "yes" answer.
                            blnParameteroutValue = true;
                            this.LockFreshProtect(context, "On", true);
                        }
                    }
                    else
                    {
                        ISectionElement isection = context.ElementMapper[element];
                        DataGridViewRow RowControl = GetRow(dgvView, element);
                        // Hidden rows get Tag false; everywhere in this file Tag is set together
                        // with Visible and to the same value.
                        RowControl.Visible = false;
                        RowControl.Tag = false;
                    }
                }

                // Dependents are unlocked only when the previous state in isProductFreshOff was
                // not off, blnLoadIntelliset is false and no lockout applied above, so choosing
                // "Off" twice in a row unlocks once.
                if (!isProductFreshOff && !blnLoadIntelliset && !blnParameteroutValue)
                {
                    this.LockFreshProtect(context, "Off", false);
                }
                // These flags record the off state: isProductFreshOff makes a repeated "Off" skip
                // the unlock and makes the next non-off selection reset the fresh temperature;
                // isPFreshChanged is cleared.
                isProductFreshOff = true;
                isPFreshChanged = false;
            }
            #endregion
            else if (comboCell.EditedFormattedValue.ToString() != "Off")
            {
                //Go through the each elements, setup value and visibility                         
                foreach (string element in arrElementMaps)
                {
                    ISectionElement isection = context.ElementMapper[element];
                    DataGridViewRow RowControl = GetRow(dgvView, element);
                    DataGridViewCell cell = null;
                    // Each row that is found is shown and tagged true before its value cell is
                    // read for the element-specific handling below.
                    if(RowControl !=null)
                    { 
                    RowControl.Visible = true;
                    RowControl.Tag = true;
                    
                    // The value column name is rebuilt from the row's own grid, which is the same
                    // grid here because GetRow searched dgvView.
                    string columnValue1 = ((DataGridViewRow)RowControl).DataGridView.Name + columnValue;
                    cell = RowControl.Cells[columnValue1];
                    }
                    if (element == "ProductShieldFreshTemp")
                    {

                        // The fresh temperature is reset to its converted default only when the
                        // previous state was off, so switching between two non-off values keeps
                        // whatever temperature is already in the cell.
                        if (isProductFreshOff)
                        {
                            (cell as DataGridViewTextBoxCell).ErrorText = string.Empty;
                            DataGridViewTextBoxCell txt = cell as DataGridViewTextBoxCell;
                            string sConvertedDefaultTemp = isection.DefaultValue;
                            ConvertTemperature((SectionElement)isection, ref sConvertedDefaultTemp, false);
                            // The converted default is parsed with Utilities.culture and printed
                            // again with float.ToString, which uses the current culture, before
                            // the unit is appended.
                            sConvertedDefaultTemp = float.Parse(sConvertedDefaultTemp, Utilities.culture).ToString();
                            txt.Value = sConvertedDefaultTemp + " " + isection.Unit;
                        }
                    }
                    else if (element == "ProductShieldFreshProtect")
                    {
                        // The protect combo's choices follow the separate "FreshProtect" control
                        // found through context.ControlMapper, which may sit in another grid; its
                        // letter sets the upper bound of the allowed choices.
                        DataGridViewComboBoxCell freshProtectCell = cell as DataGridViewComboBoxCell;
                        freshProtectCell.ReadOnly = false;
                        DataGridViewRow FreshProtectDenendantRow = context.ControlMapper["FreshProtect"] as DataGridViewRow;
                        DataGridView dgvFreshProtectRow = FreshProtectDenendantRow.DataGridView;
                        string columnFreshProtectValue = dgvFreshProtectRow.Name + columnValue;
                        DataGridViewComboBoxCell FreshProtCell = dgvFreshProtectRow[columnFreshProtectValue, FreshProtectDenendantRow.Index] as DataGridViewComboBoxCell;
                        if (FreshProtCell != null)
                        {
                            // A FreshProtect of "A" or "Off", compared case-insensitively, leaves
                            // the protect combo with only an "Off" item, set and read-only;
                            // continue skips the rest of this element but not the lock call after
                            // the loop.
                            if (string.Equals(FreshProtCell.EditedFormattedValue.ToString(), "A", StringComparison.OrdinalIgnoreCase)
                                || string.Equals(FreshProtCell.EditedFormattedValue.ToString(), "Off", StringComparison.OrdinalIgnoreCase))
                            {
                                freshProtectCell.Items.Clear();
                                freshProtectCell.Items.Add("Off");
                                freshProtectCell.Value = "Off";
                                freshProtectCell.ReadOnly = true;
                                continue;
                            }
                        }
                        // For B to E the choices are the letters below the FreshProtect letter: B
                        // gives A; C gives A and B; D gives A, B and C; E gives A to D.
                        if (FreshProtCell != null && string.Equals(FreshProtCell.EditedFormattedValue.ToString(), "B", StringComparison.OrdinalIgnoreCase))
                        {
                            freshProtectCell.Items.Clear();
                            freshProtectCell.Items.Add("A");
                            // With B the only item is "A", so outside DataMicroprocessorSetup the
                            // value is forced to "A"; in that mode the loaded value is kept unless
                            // it is "Off".
                            if (SetupMode != Enumerations.EnumSetupModes.DataMicroprocessorSetup)
                            {
                                freshProtectCell.Value = "A";
                            }
                            //Validating for Standard Intelliset
                            if (string.Equals(freshProtectCell.Value.ToString(), "Off", StringComparison.OrdinalIgnoreCase))
                            {
                                // An "Off" left from an earlier state is replaced by "A", since
                                // the item list rebuilt above no longer contains "Off".
                                freshProtectCell.Value = "A";
                            }

                        }
                        else if (FreshProtCell != null && string.Equals(FreshProtCell.EditedFormattedValue.ToString(), "C", StringComparison.OrdinalIgnoreCase))
                        {
                            freshProtectCell.Items.Clear();
                            freshProtectCell.Items.Add("A");
                            freshProtectCell.Items.Add("B");
                            if (SetupMode != Enumerations.EnumSetupModes.DataMicroprocessorSetup)
                            {
                                // For C, D and E an existing value is kept and only an empty or
                                // "Off" value becomes "A" outside DataMicroprocessorSetup; for
                                // example FreshProtect "D" with protect at "B" gives items A, B
                                // and C with B still selected.
                                if (freshProtectCell.Value == null || freshProtectCell.Value.ToString() == "Off")
                                {
                                    freshProtectCell.Value = "A";
                                }
                            }
                            //Validating for Standard Intelliset
                            if (string.Equals(freshProtectCell.Value.ToString(), "Off", StringComparison.OrdinalIgnoreCase))
                            {
                                freshProtectCell.Value = "A";
                            }
                        }
                        else if (FreshProtCell != null && string.Equals(FreshProtCell.EditedFormattedValue.ToString(), "D", StringComparison.OrdinalIgnoreCase))
                        {
                            freshProtectCell.Items.Clear();
                            freshProtectCell.Items.Add("A");
                            freshProtectCell.Items.Add("B");
                            freshProtectCell.Items.Add("C");
                            if (SetupMode != Enumerations.EnumSetupModes.DataMicroprocessorSetup)
                            {
                                if (freshProtectCell.Value == null || freshProtectCell.Value.ToString() == "Off")
                                {
                                    freshProtectCell.Value = "A";
                                }
                            }
                            //Validating for Standard Intelliset
                            if (string.Equals(freshProtectCell.Value.ToString(), "Off", StringComparison.OrdinalIgnoreCase))
                            {
                                freshProtectCell.Value = "A";
                            }
                        }
                        else if (FreshProtCell != null && string.Equals(FreshProtCell.EditedFormattedValue.ToString(), "E", StringComparison.OrdinalIgnoreCase))
                        {
                            freshProtectCell.Items.Clear();
                            freshProtectCell.Items.Add("A");
                            freshProtectCell.Items.Add("B");
                            freshProtectCell.Items.Add("C");
                            freshProtectCell.Items.Add("D");
                            if (SetupMode != Enumerations.EnumSetupModes.DataMicroprocessorSetup)
                            {
                                if (freshProtectCell.Value == null || freshProtectCell.Value.ToString() == "Off")
                                {
                                    freshProtectCell.Value = "A";
                                }
                            }
                            //Validating for Standard Intelliset
                            if (string.Equals(freshProtectCell.Value.ToString(), "Off", StringComparison.OrdinalIgnoreCase))
                            {
                                freshProtectCell.Value = "A";
                            }
                        }
                    }
                    else if (element != "ParametersLockout")
                    {
                        // Any other mapped element except ParametersLockout whose value cell is a
                        // combo is reset to "A" with its error cleared; cells of other types are
                        // left unchanged.
                        DataGridViewComboBoxCell combCell = cell as DataGridViewComboBoxCell;
                        if (combCell != null)
                        {
                            combCell.ErrorText = string.Empty;
                            combCell.Value = "A";
                        }
                    }
                }
                // After the loop the dependents are locked with LockFreshProtect("On", false):
                // lock boxes checked and read-only, and value cells read-only as well.
                this.LockFreshProtect(context, "On", false);
                // These flags record the non-off state, so a later "Off" selection runs the unlock
                // and a later non-off selection keeps the current temperature.
                isPFreshChanged = true;
                isProductFreshOff = false;
            }

        }

        /// <summary>
        /// For update the ProductShield fresh Value with tempcelcius or fahrenheit on the basis of Celcius and Fahrenheit
        /// </summary>
        /// <param name="context"></param>
        public void ConvertProductShieldFreshTempValue(Context context)
        {
            DataGridViewRow dRow = context.Control as DataGridViewRow;
            // columnValue is not declared in this method, so it refers to the class member of that
            // name, not to the locals of the same name in the other handlers.
            string columnName = dRow.DataGridView.Name + columnValue;
            DataGridViewCell CellTemp = dRow.Cells[columnName];
            SectionElement isection = context.Element as SectionElement;
            // A null value returns early, leaving both the cell and the element's Unit unchanged.
            if (isection.Value == null)
            {
                return;
            }
            // The element's unit follows Members.TemperatureUnit: "°F" for FAHRENHEIT and "°C" for
            // any other setting.
            isection.Unit = Members.TemperatureUnit == Enumerations.Temperature.FAHRENHEIT ? "°F" : "°C";

            string convertTemp = isection.Value;
            // The stored value is passed through ConvertTemperature with the false flag, the same
            // call this file uses for default temperatures, before it is parsed.
            ConvertTemperature(isection, ref convertTemp, false);
            float nTemp = float.Parse(convertTemp, Utilities.culture);
            // The parsed value is rounded to one decimal; for example a converted "72.46" becomes
            // 72.5 and, with Fahrenheit selected, the cell shows "72.5 °F".
            nTemp = (float)Math.Round(nTemp, 1);
            convertTemp = nTemp.ToString();
            // context.Element.Unit is the unit just set above, because isection is the same object
            // cast to SectionElement.
            CellTemp.Value = convertTemp + " " + context.Element.Unit;
        }
        /// <summary>
        /// Used to Show/Hide Product Shield Fresh Temprature
        /// </summary>
        /// <param name="context"></param>
        public void FreshProtectValueChange(Context context)
        {
            // Any exception in the body is caught and discarded, so a failure part-way ends the
            // handler and leaves the changes already made in place.
            try
            {
                DataGridViewRow dRow = context.Control as DataGridViewRow;
                DataGridView dgvView = dRow.DataGridView;
                string columnValue = "Value";
                string columnName = dgvView.Name + columnValue;
                DataGridViewCell activeCell = dgvView[columnName, dRow.Index];
                string[] arrElementMaps = context.Element.ElementMap.Split(",".ToCharArray());
                DataGridViewComboBoxCell comboCell = activeCell as DataGridViewComboBoxCell;
                MasterXMLReader mXml = new MasterXMLReader();
                // The selected FreshProtect text is passed to GetFreshProtectDependency, which
                // returns DataRows whose "Element" column names the controls to update; those
                // controls are found through context.ControlMapper rather than the current grid.
                List<DataRow> freshProtectDependency = mXml.GetFreshProtectDependency(comboCell.EditedFormattedValue.ToString());

                Dictionary<string, object> conMapper = context.ControlMapper;
                //Go through the each elements, setup value and visibility  
                foreach (string element in arrElementMaps)
                {
                    ISectionElement isection = context.ElementMapper[element];
                    DataGridViewRow RowControl = GetRow(dgvView, element);
                    // The ProductShieldFresh row is shown and its error cleared for any selection,
                    // while isFreshProtectOff and isFreshProtectA record whether the selection was
                    // "Off", "A" or something else.
                    if (element == "ProductShieldFresh")
                    {
                        if (freshProtectDependency.Count > 0)
                        {
                            // isPFreshChanged ends true only when a matching dependency row is
                            // also in the mapper, because that path breaks out of the loop; every
                            // other row scanned sets it false, and an empty list leaves it as it
                            // was.
                            for (int i = 0; i < freshProtectDependency.Count; i++)
                            {
                                if (freshProtectDependency[i]["Element"].ToString() == "ProductShieldFresh")
                                {
                                    if (conMapper.ContainsKey(freshProtectDependency[i]["Element"].ToString()))
                                    {
                                        DataGridViewRow dDepRow = conMapper[freshProtectDependency[i]["Element"].ToString()] as DataGridViewRow;
                                        DataGridView Dgv = dDepRow.DataGridView;
                                        string Value = Dgv.Name + columnValue;
                                        (Dgv[Value, dDepRow.Index] as DataGridViewComboBoxCell).ErrorText = string.Empty;
                                        // "Off" and "A" are compared case-insensitively here; all
                                        // three outcomes show the row, and they differ only in the
                                        // two flags.
                                        if (string.Equals(comboCell.EditedFormattedValue.ToString(), "Off", StringComparison.OrdinalIgnoreCase))
                                        {
                                            dDepRow.Visible = true;
                                            dDepRow.Tag = true;
                                            isFreshProtectOff = true;
                                            isFreshProtectA = false;
                                        }
                                        else if (string.Equals(comboCell.EditedFormattedValue.ToString(), "A", StringComparison.OrdinalIgnoreCase))
                                        {
                                            dDepRow.Visible = true;
                                            dDepRow.Tag = true;
                                            isFreshProtectOff = false;
                                            isFreshProtectA = true;
                                        }
                                        else
                                        {
                                            dDepRow.Visible = true;
                                            dDepRow.Tag = true;
                                            isFreshProtectOff = false;
                                            isFreshProtectA = false;
                                        }
                                        isPFreshChanged = true;
                                        break;
                                    }
                                    else
                                    {
                                        isPFreshChanged = false;
                                    }
                                }
                                else
                                {
                                    isPFreshChanged = false;
                                }
                            }
                        }

                    }
                    else if (element == "ProductShieldFreshProtect")
                    {
                        // The protect row is updated only from the first dependency row that names
                        // ProductShieldFreshProtect and is present in the mapper.
                        if (freshProtectDependency.Count > 0)
                        {
                            for (int i = 0; i < freshProtectDependency.Count; i++)
                            {
                                if (freshProtectDependency[i]["Element"].ToString() == "ProductShieldFreshProtect")
                                {
                                    if (conMapper.ContainsKey(freshProtectDependency[i]["Element"].ToString()))
                                    {
                                        DataGridViewRow dDepRow = conMapper[freshProtectDependency[i]["Element"].ToString()] as DataGridViewRow;
                                        DataGridView Dgv = dDepRow.DataGridView;
                                        string Value = Dgv.Name + columnValue;

                                        // The ProductShieldFresh value cell is read from the
                                        // protect row's grid at the fresh row's index, so both
                                        // rows are expected to be in the same grid.
                                        DataGridViewRow dFreshDepRow = conMapper["ProductShieldFresh"] as DataGridViewRow;
                                        DataGridViewComboBoxCell dCellValue = Dgv[Value, dFreshDepRow.Index] as DataGridViewComboBoxCell;

                                        //Set the Value in second row from Load Settings
                                        DataGridViewCell dCell = Dgv[Value, dDepRow.Index];
                                        // "Off" leaves protect with only an "Off" item, read-only;
                                        // the row is hidden when ProductShieldFresh reads "Off",
                                        // and otherwise shown with ProductShieldFresh made
                                        // editable.
                                        if (comboCell.EditedFormattedValue.ToString().ToLower() == "off")
                                        {
                                            var protectCell = dCell as DataGridViewComboBoxCell;
                                            protectCell.ErrorText = string.Empty;
                                            protectCell.Items.Clear();
                                            protectCell.Items.Add("Off");
                                            if (string.Equals(dCellValue.EditedFormattedValue.ToString(), "Off", StringComparison.OrdinalIgnoreCase))
                                            {
                                                protectCell.Value = "Off";
                                                protectCell.ReadOnly = true;

                                                dDepRow.Visible = false; dDepRow.Tag = false;
                                            }
                                            else
                                            {
                                                protectCell.Value = "Off";
                                                protectCell.ReadOnly = true;
                                                dDepRow.Visible = true;
                                                dDepRow.Tag = true;
                                                dCellValue.ReadOnly = false;
                                            }
                                        }
                                        else if (comboCell.EditedFormattedValue.ToString() == "A")
                                        {
                                            // "A" keeps the existing items, sets protect to a
                                            // read-only "Off" and makes ProductShieldFresh
                                            // editable; visibility again follows whether
                                            // ProductShieldFresh reads "Off".
                                            var protectCell = dCell as DataGridViewComboBoxCell;
                                            protectCell.ErrorText = string.Empty;
                                            dCellValue.ReadOnly = false;
                                            if (string.Equals(dCellValue.EditedFormattedValue.ToString(), "Off", StringComparison.OrdinalIgnoreCase))
                                            {
                                                protectCell.Value = "Off";
                                                protectCell.ReadOnly = true;

                                                dDepRow.Visible = false; dDepRow.Tag = false;
                                            }
                                            else
                                            {
                                                protectCell.Value = "Off";
                                                protectCell.ReadOnly = true;
                                                dDepRow.Visible = true;
                                                dDepRow.Tag = true;
                                            }
                                        }
                                        else if (comboCell.EditedFormattedValue.ToString() == "B")
                                        {
                                            var protectCell = dCell as DataGridViewComboBoxCell;
                                            protectCell.ErrorText = string.Empty;
                                            // Before the list is narrowed, a current value at or
                                            // above the selected letter falls back to "A"; for B
                                            // that covers B through E, leaving only "A" as a
                                            // possible value.
                                            if (protectCell.Value.ToString() == "B" || protectCell.Value.ToString() == "C" || protectCell.Value.ToString() == "D"
                                                || protectCell.Value.ToString() == "E")
                                            {
                                                protectCell.Value = "A";
                                            }
                                            // Items are replaced after the value check, so the
                                            // value has already been brought into the new range
                                            // when the list shrinks.
                                            protectCell.Items.Clear();
                                            protectCell.Items.Add("A");
                                            // If ProductShieldFresh reads "Off", protect is forced
                                            // to a read-only "Off" and its row hidden; otherwise
                                            // the row is shown and protect is editable.
                                            if (string.Equals(dCellValue.EditedFormattedValue.ToString(), "Off", StringComparison.OrdinalIgnoreCase))
                                            {
                                                protectCell.Value = "Off";
                                                protectCell.ReadOnly = true;

                                                dDepRow.Visible = false; dDepRow.Tag = false;
                                            }
                                            else
                                            {
                                                dDepRow.Visible = true;
                                                dDepRow.Tag = true;
                                                protectCell.ReadOnly = false;
                                            }
                                        }
                                        else if (comboCell.EditedFormattedValue.ToString() == "C")
                                        {
                                            var protectCell = dCell as DataGridViewComboBoxCell;
                                            protectCell.ErrorText = string.Empty;
                                            // Example for C: a protect value of "B" is kept while
                                            // "D" becomes "A", and the choices become A and B.
                                            if (protectCell.Value.ToString() == "C" || protectCell.Value.ToString() == "D" || protectCell.Value.ToString() == "E")
                                            {
                                                protectCell.Value = "A";
                                            }
                                            protectCell.Items.Clear();
                                            protectCell.Items.Add("A");
                                            protectCell.Items.Add("B");
                                            if (string.Equals(dCellValue.EditedFormattedValue.ToString(), "Off", StringComparison.OrdinalIgnoreCase))
                                            {
                                                protectCell.Value = "Off";
                                                protectCell.ReadOnly = true;
                                                dDepRow.Visible = false; dDepRow.Tag = false;
                                            }
                                            else
                                            {
                                                dDepRow.Visible = true;
                                                dDepRow.Tag = true;
                                                protectCell.ReadOnly = false;
                                            }

                                        }
                                        else if (comboCell.EditedFormattedValue.ToString() == "D")
                                        {
                                            var protectCell = dCell as DataGridViewComboBoxCell;
                                            protectCell.ErrorText = string.Empty;
                                            // For D the values D and E fall back to "A", and the
                                            // choices become A, B and C.
                                            if (protectCell.Value.ToString() == "D" || protectCell.Value.ToString() == "E")
                                            {
                                                protectCell.Value = "A";
                                            }
                                            protectCell.Items.Clear();
                                            protectCell.Items.Add("A");
                                            protectCell.Items.Add("B");
                                            protectCell.Items.Add("C");
                                            if (string.Equals(dCellValue.EditedFormattedValue.ToString(), "Off", StringComparison.OrdinalIgnoreCase))
                                            {
                                                protectCell.Value = "Off";
                                                protectCell.ReadOnly = true;

                                                dDepRow.Visible = false; dDepRow.Tag = false;
                                            }
                                            else
                                            {
                                                dDepRow.Visible = true;
                                                dDepRow.Tag = true;
                                                protectCell.ReadOnly = false;
                                            }
                                        }
                                        else if (comboCell.EditedFormattedValue.ToString() == "E")
                                        {
                                            var protectCell = dCell as DataGridViewComboBoxCell;
                                            protectCell.ErrorText = string.Empty;
                                            // For E only the value E falls back to "A", and the
                                            // choices become A to D.
                                            if (protectCell.Value.ToString() == "E")
                                            {
                                                protectCell.Value = "A";
                                            }
                                            protectCell.Items.Clear();
                                            protectCell.Items.Add("A");
                                            protectCell.Items.Add("B");
                                            protectCell.Items.Add("C");
                                            protectCell.Items.Add("D");
                                            if (string.Equals(dCellValue.EditedFormattedValue.ToString(), "Off", StringComparison.OrdinalIgnoreCase))
                                            {
                                                protectCell.Value = "Off";
                                                protectCell.ReadOnly = true;

                                                dDepRow.Visible = false; dDepRow.Tag = false;
                                            }
                                            else
                                            {
                                                dDepRow.Visible = true;
                                                dDepRow.Tag = true;
                                                protectCell.ReadOnly = false;
                                            }
                                        }

                                        // In Standard Intelliset mode objHash is cleared and
                                        // refilled with the protect cell's current items, each
                                        // stored as both key and value, recording the choices now
                                        // allowed.
                                        if (isStdIntelliset)
                                        {
                                            //Standard product issue - onclick of C option and L page and unlockout
                                            objHash.Clear();
                                            foreach (var obj in (dCell as DataGridViewComboBoxCell).Items)
                                            {
                                                objHash.Add(obj, obj);
                                            }
                                        }

                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else if (element == "ProductShieldFreshTemp")
                    {
                        // The temperature row's visibility is not changed here; only its error
                        // text and, in some cases, its value are.
                        if (freshProtectDependency.Count > 0)
                        {
                            for (int i = 0; i < freshProtectDependency.Count; i++)
                            {
                                if (freshProtectDependency[i]["Element"].ToString() == "ProductShieldFreshTemp")
                                {
                                    if (conMapper.ContainsKey(freshProtectDependency[i]["Element"].ToString()))
                                    {
                                        DataGridViewRow dDepRow = conMapper[freshProtectDependency[i]["Element"].ToString()] as DataGridViewRow;

                                        DataGridView Dgv = dDepRow.DataGridView;
                                        string Value = Dgv.Name + columnValue;

                                        DataGridViewCell dCell = Dgv[Value, dDepRow.Index];
                                        // "Off" and "A" only clear the temperature error; any
                                        // other selection resets the temperature to its converted
                                        // default, but only while the row is hidden, so a visible
                                        // temperature keeps its value.
                                        if (comboCell.EditedFormattedValue.ToString().ToLower() == "off" || (comboCell.EditedFormattedValue.ToString().ToLower() == "a"))
                                        {
                                            var tempCell = dCell as DataGridViewTextBoxCell;
                                            tempCell.ErrorText = string.Empty;
                                        }
                                        else
                                        {
                                            if (!dDepRow.Visible)
                                            {
                                                var tempCell = dCell as DataGridViewTextBoxCell;
                                                tempCell.ErrorText = string.Empty;
                                                DataGridViewTextBoxCell txt = dCell as DataGridViewTextBoxCell;
                                                string sConvertedDefaultTemp = isection.DefaultValue;
                                                // The default is converted, parsed with
                                                // Utilities.culture and printed again in the current
                                                // culture, as in ProductShieldFreshOnValueChange.
                                                ConvertTemperature((SectionElement)isection, ref sConvertedDefaultTemp, false);
                                                sConvertedDefaultTemp = float.Parse(sConvertedDefaultTemp, Utilities.culture).ToString();
                                                txt.Value = sConvertedDefaultTemp + " " + isection.Unit;
                                            }
                                        }
                                        break;
                                    }
                                }
                            }

                        }


                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Checks whether none of the product fresh dependent rows holds the given value
        /// </summary>
        /// <param name="context"></param>
        /// <param name="cmbCell"></param>
        /// <param name="strDependency"></param>
        /// <returns></returns>
        public bool IsFreshProtectOn(Context context, DataGridViewComboBoxCell cmbCell, string strDependency)
        {
            MasterXMLReader mXml = new MasterXMLReader();
            // The dependency list is always fetched for "Off"; the method returns false as soon as
            // a mapped row's value text equals strDependency exactly and case-sensitively, and
            // true otherwise, including for an empty list or when no element is in the mapper.
            List<DataRow> freshProtDependency = mXml.GetProductFreshDependency("Off");
            Dictionary<string, object> conMapper = context.ControlMapper;
            for (int i = 0; i < freshProtDependency.Count; i++)
            {
                if (conMapper.ContainsKey(freshProtDependency[i]["Element"].ToString()))
                {
                    DataGridViewRow freshProtRow = conMapper[freshProtDependency[i]["Element"].ToString()] as DataGridViewRow;
                    // The value column name is rebuilt from each row's own grid, because the
                    // dependent rows may belong to different grids.
                    string columnValue = freshProtRow.DataGridView.Name + "Value";
                    if (freshProtRow.Cells[columnValue].Value.ToString() == strDependency)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// To lock / unlock the fresh protect
        /// </summary>
        /// <param name="context"></param>
        /// <param name="strDependency"></param>
        /// <param name="blnParamterLockOut"></param>
        /// <returns></returns>
        public bool LockFreshProtect(Context context, string strDependency, bool blnParamterLockOut)
        {
            MasterXMLReader mXml = new MasterXMLReader();
            // Uses the same "Off" dependency list as IsFreshProtectOn and applies one lock state
            // to every listed row that the mapper holds.
            List<DataRow> freshProtDependency = mXml.GetProductFreshDependency("Off");
            Dictionary<string, object> conMapper = context.ControlMapper;
            for (int i = 0; i < freshProtDependency.Count; i++)
            {
                if (freshProtDependency[i]["Element"] != null && conMapper.ContainsKey(freshProtDependency[i]["Element"].ToString()))
                {
                    DataGridViewRow freshProtRow = conMapper[freshProtDependency[i]["Element"].ToString()] as DataGridViewRow;
                    // Each row is handled in its own try, so an exception on one row is swallowed
                    // and the loop continues with the next.
                    try
                    {
                        // The lock check box column is named by prefixing the grid's Name to
                        // "Locked", just as the value column uses "Value".
                        string value = freshProtRow.DataGridView.Name + "Locked";
                        // "On" checks the lock box and makes it read-only; the value cell becomes
                        // read-only unless blnParamterLockOut is true, in which case it is left
                        // editable. Any other strDependency unlocks.
                        if (strDependency == "On")
                        {
                            DataGridViewCheckBoxCell lockCell = freshProtRow.Cells[value] as DataGridViewCheckBoxCell;
                            if (lockCell != null)
                            {
                                lockCell.Value = true;
                            }
                            lockCell.ReadOnly = true;
                            string columnValue = freshProtRow.DataGridView.Name + "Value";

                            if (!blnParamterLockOut)
                            {
                                freshProtRow.Cells[columnValue].ReadOnly = true;
                            }
                            else
                            {
                                freshProtRow.Cells[columnValue].ReadOnly = false;
                            }
                        }
                        else
                        {
                            // Unlocking unchecks the box and makes both the box and the value cell
                            // editable; with blnParamterLockOut the box is made read-only again
                            // while the value cell stays editable.
                            var lockCell = freshProtRow.Cells[value];
                            DataGridViewCheckBoxCell checkBox = freshProtRow.Cells[value] as DataGridViewCheckBoxCell;
                            if (checkBox != null)
                            {
                                checkBox.Value = false;
                            }
                            try
                            {
                                checkBox.ReadOnly = false;
                                string columnValue = freshProtRow.DataGridView.Name + "Value";
                                freshProtRow.Cells[columnValue].ReadOnly = false;
                            }
                            catch { }
                            if (blnParamterLockOut)
                            {
                                checkBox.ReadOnly = true;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // Always returns true; the callers in this file do not use the result.
            return true;
        }
        /// <summary>
        /// Marks that the product shield fresh temperature is shown.
        /// </summary>
        /// <param name="context"></param>
        public void ProductShieldFreshShow(Context context)
        {
            // Only sets the shared isProductShieldShow field to true; nothing here depends on the
            // context argument.
            isProductShieldShow = true;
        }
    }
}
