/*
 * Validates the values typed into the form's setting grids and enforces naming rules in the
 * save-file dialog. The public ValidateDataGrid locks the form's buttons and runs the per-grid
 * check over the grids that apply to the current message type. When an intelliset object exists,
 * it repeats that pass for each index LoadIntelliSet hands back until the call returns -1. The
 * per-grid check maps each editable value cell to an ISectionElement through
 * uiContext.ElementMapper, parses the text according to the element's type, applies range checks
 * and OnValueChange, and stores failing row indices in a Hashtable keyed by grid.
 * HandlingSaveDialog rebuilds the saved path from the chosen filter and re-prompts while the base
 * name is longer than 25 characters. GetDataGrid passes every row of every grid through
 * UpdateData.
 */
namespace Renritia.UI
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Renritia.Common;
    using static Renritia.Common.Enumerations;
    using Renritia.Common.Resources;
    using Renritia.DataLink;

    public partial class SupraPreInspection : BaseForm
    {

        /// <summary>
        /// Sets the strSavedFilePath field from the dialog's name and filter, and returns false
        /// only when a too-long name is rejected and the user cancels the re-prompt. The out
        /// FileInfo describes the name as typed, not the rebuilt path, and after a successful
        /// re-prompt it is the one produced by the innermost recursive call.
        /// </summary>
        private bool HandlingSaveDialog(SaveFileDialog savefile, out FileInfo fiTemp)
        {
            bool flag = true;
            // Setting this here matters for the ShowDialog call in the re-prompt loop below.
            // FileInfo.Extension still returns only the suffix after the last dot.
            savefile.SupportMultiDottedExtensions = true;
            strSavedFilePath = savefile.FileName;
            fiTemp = new FileInfo(strSavedFilePath);
            // Filter 1 replaces the typed extension with the constant set-file extension and
            // filter 2 replaces it with .txt. Any other index keeps the path exactly as typed.
            // Example: C:\data\truck.cfg with filter 2 becomes C:\data\truck.txt. Replace removes
            // every occurrence of the extension text from the name, so x.cfg.cfg loses both
            // copies.
            if (savefile.FilterIndex == 1)
            {
                strSavedFilePath = fiTemp.Directory.FullName + @"\" + fiTemp.Name.Replace(fiTemp.Extension, string.Empty) + Renritia.Common.Resources.ConstantResource.DotSetFileType;
            }
            else if (savefile.FilterIndex == 2)
            {
                strSavedFilePath = fiTemp.Directory.FullName + @"\" + fiTemp.Name.Replace(fiTemp.Extension, string.Empty) + ".txt";
            }
            // The 25-character limit applies to the typed name without its last extension, not to
            // strSavedFilePath. A 26-letter name plus .txt fails, and a 25-letter one passes.
            // strSavedFilePath has already been overwritten by this point, so it holds the
            // rejected path until a later call succeeds.
            if (fiTemp.Name.Replace(fiTemp.Extension, string.Empty).Length > 25)
            {
                flag = false;
                MessageBox.Show(MessageResource.SaveFileNameLimitation, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                bool isContinue = true;
                // The dialog reopens with the rejected name filled in. The recursive call repeats
                // the filter and length checks, so a second long name shows the message again
                // inside that call. Every branch sets isContinue to false, so this loop body runs
                // at most once.
                while (isContinue)
                {                   
                    savefile.FileName = fiTemp.Name;
                    if (savefile.ShowDialog() == DialogResult.OK)
                    {
                        // On success the recursion has already refreshed strSavedFilePath and
                        // fiTemp. The flag turns true, and continue only re-tests isContinue,
                        // which ends the loop.
                        if (this.HandlingSaveDialog(savefile, out fiTemp))
                        {
                            isContinue = false;
                            flag = true;
                            CANLogger.WriteLog("User has saved the file, whose length is less tha 25");
                            continue;
                        }
                        else
                        {
                            // A rejected name that was cancelled deeper in the recursion keeps
                            // flag false here as well.
                            isContinue = false;
                            break;
                        }
                    }
                    else
                    {
                        // Cancelling the re-prompt leaves flag false, and that value is returned
                        // to the caller.
                        isContinue = false;
                        break;
                    }
                }              
                return flag;                
            }
            return flag;
        }

        /// <summary>
        /// Validate Each cell value in the DataGridView
        /// </summary>
        public bool ValidateDataGrid(out Hashtable errorTable)
        {
            AuditHandler.Trace("Enter: ValidateDataGrid");
            // IntelliSetParameters is replaced with an empty list on every call.
            // SelectedIntelliSetIndex starts at 0, and that value is passed to LoadIntelliSet
            // after the first valid pass.
            IntelliSetParameters = new List<string>(); 
            bool valid = true;
            SelectedIntelliSetIndex = 0;
            errorTable = new Hashtable();
            // Send, Refresh and Convert may already be disabled before validation, so their states
            // are saved and put back afterwards. The other five buttons are forced back to enabled
            // when the run ends.
            bool SendBTNState = btnSend.Enabled;
            bool RefreshBTNState = btnRefresh.Enabled;
            bool ConversionBTNState = btnConvertZenDotSet.Enabled;
            // Buttons are locked and PreviousIntelliSet is captured only when an intelliset object
            // exists. Only then can the loop below load other sets into the grids while
            // validating, and the captured set is what gets reloaded after a fully valid run.
            if (intelliset != null)
            {
                // keep track of selected intelliset               
                PreviousIntelliSet = intelliset.GetSelectedIntelliSet();
                btnClose.Enabled = false;
                btnSave.Enabled = false;
                btnConvertZenDotSet.Enabled = false;
                btnIntelliset.Enabled = false;
                btnRefresh.Enabled = false;
                btnBrowseSettingsFile.Enabled = false;
                btnSend.Enabled = false;
                btnWritetoDev.Enabled = false;
            } 
            do
            {
                // Each pass starts with a fresh table, so on return errorTable holds only the last
                // pass's entries: those of the first set that failed, or of the final set checked.
                errorTable = new Hashtable();
                // SCC messages check only the configuration and functional grids. The && chain
                // stops at the first grid with errors, so later grids are neither checked nor
                // entered in errorTable. dgvEventsAndIntervals is never checked here.
                if (MessageAdapter.m_enum_MessageType == enum_MessageType.SCCMessage)
                {
                    valid = ValidateDataGrid(dgvConfiguration, errorTable) && ValidateDataGrid(dgvFunctional, errorTable);
                }
                else
                {
                    valid = ValidateDataGrid(dgvConfiguration, errorTable)
                        && ValidateDataGrid(dgvFunctional, errorTable)
                        && ValidateDataGrid(dgvMeters, errorTable)
                        && ValidateDataGrid(dgvSensors, errorTable)
                        && ValidateDataGrid(dgvEvents, errorTable)
                        && ValidateDataGrid(dgvIntervals, errorTable)
                        && ValidateDataGrid(dgvCustomMessages, errorTable)
                        && ValidateDataGrid(dgvPrinter, errorTable);                       
                }

                // This exit trace sits inside the loop, so it is written once per pass rather than
                // once per call.
                AuditHandler.Trace("Exit: ValidateDataGrid");

                // With an intelliset, each valid pass passes the current index to LoadIntelliSet
                // and takes its return value as the new index; the do-while repeats until that
                // value is -1. An invalid pass ends the loop with that set's data still in the
                // grids. Without an intelliset, -1 ends the loop after a single pass.
                if (intelliset != null)
                {
                    if (valid)
                    {
                        SelectedIntelliSetIndex = intelliset.LoadIntelliSet(SelectedIntelliSetIndex);
                    }
                }
                else
                {
                    SelectedIntelliSetIndex = -1;
                }

            } while (valid && SelectedIntelliSetIndex != -1);
            if (intelliset != null)
            {
                //restore previous intelliset
                if (valid)
                {
                    // Only a fully valid run reloads the set that was selected before validation.
                    // After a failure, the failing set's data and its ErrorText markers stay in
                    // the grids.
                    intelliset.LoadIntelliSet(PreviousIntelliSet);
                }
                //restore buttons
                btnClose.Enabled = true;
                btnSave.Enabled = true;
                btnConvertZenDotSet.Enabled = ConversionBTNState;
                btnIntelliset.Enabled = true;
                btnRefresh.Enabled = RefreshBTNState;
                btnBrowseSettingsFile.Enabled = true;
                btnSend.Enabled = SendBTNState;
                btnWritetoDev.Enabled = true;

                // Reset the IntelliSet to layout
                SelectedIntelliSetIndex = 0;
            }

            // Without an intelliset, the buttons are left untouched and SelectedIntelliSetIndex
            // stays at -1 on return.
            return valid;
        }
        /// <summary>
        /// Validate each cell of the specified gridView based on Xml configuration
        /// </summary>
        /// <param name="dataGridView">Specified DataGrid</param>
        /// <param name="errorData">Hashtable that holds errors of the DataGrid's cell</param>
        private bool ValidateDataGrid(DataGridView dataGridView, Hashtable errorData)
        {
            AuditHandler.Trace("Enter: ValidateDataGrid");
            // Column names are the grid's Name followed by the columnParameter or columnValue
            // suffix field. Every grid passed in needs columns named this way, or the Cells string
            // indexer throws.
            string columnNameParameter = dataGridView.Name + columnParameter;
            string columnNameValue = dataGridView.Name + columnValue;
            // errorRows collects row indices without duplicates. It becomes this grid's entry in
            // errorData, and its count decides the result.
            List<int> errorRows = new List<int>(); 
            // mainSetpoint is local and latches. Once a Main Setpoint row whose value contains '-'
            // has been seen, it stays true for every later row of this grid.
            bool mainSetpoint = false;
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                DataGridViewCell cellValue = row.Cells[columnNameValue];
                DataGridViewCell cellParameter = row.Cells[columnNameParameter];
                //Checking for Main setpoint
                if (cellParameter.Value != null && cellParameter.Value.ToString() == "Main Setpoint" &&
                   cellValue.Value != null && cellValue.Value.ToString().ToString().Contains("-"))
                {
                    // A value such as -18 sets the flag, but so does a '-' anywhere in the text.
                    mainSetpoint = true;
                }
                //Checking for Wide temperature compressor
                if (mainSetpoint && cellParameter.Value != null && cellParameter.Value.ToString() == "CNF 27" &&
                   cellValue.Value !=null && cellValue.Value.ToString() == "ON")
                {
                    // IsCnf27ON is set only when the CNF 27 row comes after the Main Setpoint row
                    // in grid order. This method never sets it back to false.
                    this.IsCnf27ON = true;
                }

                DataGridViewCell cell = row.Cells[columnNameValue];
                // Type-based checks run only on editable text-box value cells in rows whose Tag is
                // true. The unboxing cast needs every row's Tag to hold a bool, and a null Tag
                // throws. Other cells fall through to the null checks near the end of the loop.
                if ((bool)row.Tag && cell is DataGridViewTextBoxCell && row.ReadOnly != true)
                {
                        // The cell's Tag must be a ControlTag whose Name is a key in
                        // ElementMapper. A cell whose name is missing or maps to null gets no
                        // checks and records no error.
                        ControlTag tag = cell.Tag as ControlTag;
                        if (uiContext.ElementMapper.ContainsKey(tag.Name))
                        {
                            ISectionElement element = uiContext.ElementMapper[tag.Name];
                            if (element != null)
                            {
                                //Validation checking for String datatype
                                if (element.Type == "System.String")
                                {
                                    // Strings are limited to BitLength/8 characters using integer
                                    // division: BitLength 80 allows 10 characters, and 84 still
                                    // allows 10. This test comes before the empty check, so an
                                    // empty string passes, and the string branch never runs
                                    // OnValueChange.
                                    if (cell.EditedFormattedValue.ToString().Length > element.BitLength / 8)
                                    {
                                        cell.ErrorText = string.Format(MessageResource.InvalidStringLength, element.BitLength / 8);
                                        if (!errorRows.Contains(cell.RowIndex)) 
                                        { 
                                            errorRows.Add(cell.RowIndex);
                                        }
                                    }
                                }
                                else if (string.IsNullOrEmpty(cell.EditedFormattedValue.ToString()))
                                {
                                    // Any non-string element with empty text is an error, and the
                                    // remaining type branches of this chain are skipped for it.
                                    cell.ErrorText = MessageResource.InvalidInputFormat;
                                    if (!errorRows.Contains(cell.RowIndex)) 
                                    { 
                                        errorRows.Add(cell.RowIndex);
                                    }
                                }
                                else 
                                    if (element.Type == "System.Int32")
                                {
                                    // The unit is stripped as a space followed by the unit, so '25
                                    // min' with Unit 'min' parses as 25. This int.TryParse uses
                                    // the current culture, while the float branches use
                                    // Utilities.culture.
                                    int intValue = 0;
                                    string tempInt32Value = cell.EditedFormattedValue.ToString();
                                    if (element.Unit != null)
                                    { tempInt32Value = tempInt32Value.Replace(" " + element.Unit, ""); }
                                    if (int.TryParse(tempInt32Value, out intValue))
                                    {
                                        // Range checks run only when both MinValue and MaxValue
                                        // are non-empty. int.Parse throws if either one is not an
                                        // integer.
                                        if (!string.IsNullOrEmpty(element.MinValue) && !string.IsNullOrEmpty(element.MaxValue))
                                        {
                                            int MinValue = int.Parse(element.MinValue);
                                            int MaxValue = int.Parse(element.MaxValue);
                                            this.ValidateInt32(cell, intValue, MinValue, MaxValue, element.Unit);
                                        } 
                                        // OnValueChange runs with this row and element in
                                        // uiContext even when there is no range. Afterwards the
                                        // row counts as failed whenever the cell's ErrorText is
                                        // non-empty, whichever step set it.
                                        uiContext.Control = row;
                                        uiContext.Element = element;
                                        Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                        if (!string.IsNullOrEmpty(cell.ErrorText) && !errorRows.Contains(cell.RowIndex))
                                        {
                                            errorRows.Add(cell.RowIndex);
                                        }
                                    }
                                    else if (element.Value != ControlResource.NotApplicable)
                                    {
                                        // Unparsable text is an error unless the element's Value
                                        // equals the NotApplicable marker. In that case the row is
                                        // left unmarked.
                                        cell.ErrorText = MessageResource.InvalidInputFormat;
                                        if (!errorRows.Contains(cell.RowIndex)) { errorRows.Add(cell.RowIndex); }
                                    }
                                }
                                    else if (element.Type == DataTypes.Float_Sens_CalibrLoadFactor.ToString())
                                    {
                                        float floatValue = 0;
                                        string tempFloatValue = cell.EditedFormattedValue.ToString();
                                        if (element.Unit != null)
                                        { tempFloatValue = tempFloatValue.Replace(" " + element.Unit, ""); }

                                        // This branch parses with Utilities.culture and never
                                        // calls OnValueChange.
                                        if (float.TryParse(tempFloatValue, NumberStyles.Number, Utilities.culture, out floatValue))
                                        {
                                            if (!string.IsNullOrEmpty(element.MinValue) && !string.IsNullOrEmpty(element.MaxValue))
                                            {
                                                float MinValue = float.Parse(element.MinValue, Utilities.culture);
                                                float MaxValue = float.Parse(element.MaxValue, Utilities.culture);
                                                if (element.Name == "SuctionPressure" && element.Unit == "kPa")
                                                {
                                                    // Only the maximum is scaled for SuctionPressure in
                                                    // kPa. A MaxValue of 100 becomes about 689.48, while
                                                    // MinValue stays as configured.
                                                    MaxValue *= 6.894757f;
                                                }
                                                // Here the row is recorded when ValidateFloat
                                                // returns true, instead of by reading ErrorText as
                                                // the other branches do.
                                                if (this.ValidateFloat(cell, floatValue, MinValue, MaxValue, element.Unit) && !errorRows.Contains(cell.RowIndex))
                                                {
                                                    errorRows.Add(cell.RowIndex);
                                                }
                                            }
                                        }
                                        else if (element.Value != ControlResource.NotApplicable)
                                        {
                                            cell.ErrorText = MessageResource.InvalidInputFormat;
                                            if (!errorRows.Contains(cell.RowIndex)) { errorRows.Add(cell.RowIndex); }
                                        }
                                    }
                                    else if ((element.Type == DataTypes.Int32_Hr.ToString()))
                                {
                                    // int32Hr ends up either as seconds from a CityPiek time or as
                                    // the plain parsed integer.
                                    int int32Hr = 0;
                                    string tempInt32hr = cell.EditedFormattedValue.ToString();
                                    bool isCityPiek = false;
                                    // Unit is not null-checked on this line. With a null Unit the
                                    // pattern becomes a single space, so all spaces are removed.
                                    tempInt32hr = tempInt32hr.Replace(" " + element.Unit, "");
                                    if (element.Name.Equals("CityPiekStart") || element.Name.Equals("CityPiekEnd")
                                        || element.Name.Equals("CityPiekStartHEV") || element.Name.Equals("CityPiekEndHEV"))
                                    {
                                        // For the four CityPiek elements, the text must contain
                                        // only digits and colons: removing ':' and 0-9 must leave
                                        // nothing. A bare hour gets ':00' appended, so '7' becomes
                                        // '7:00' before Utilities.ConvertTimeToSeconds produces
                                        // the value checked against the range.
                                        string strchary = tempInt32hr.Replace(":", "");
                                        for (int Count = 0; Count <= 9; Count++)
                                        {
                                            strchary = strchary.Replace(Count.ToString(), "");
                                        }

                                        if (string.IsNullOrEmpty(strchary))
                                        {
                                            if (!tempInt32hr.Contains(":"))
                                            {
                                                tempInt32hr = tempInt32hr + ":00";
                                            }
                                            int32Hr = (int)Utilities.ConvertTimeToSeconds(tempInt32hr);
                                            isCityPiek = true;
                                        }
                                        else
                                        {
                                            // The error text is set here but the row is not
                                            // recorded yet. isCityPiek stays false, so the row is
                                            // recorded below either when TryParse fails or when
                                            // ErrorText is still set after the range and
                                            // OnValueChange steps.
                                            cell.ErrorText = MessageResource.InvalidInputFormat;
                                        }
                                    }
                                    if (element.Unit != null)
                                    {
                                        tempInt32hr = tempInt32hr.Replace(" " + element.Unit, "");
                                        // With Unit 'Days', the text OFF is replaced by 10, so it
                                        // parses and goes through the range check as the number
                                        // 10.
                                        if (element.Unit == "Days" && tempInt32hr == "OFF")
                                        {
                                            tempInt32hr = "10";
                                        }
                                    }

                                    // For a CityPiek time the short-circuit skips TryParse.
                                    // Otherwise, failing on text with ':' would reset int32Hr to
                                    // 0.
                                    if (isCityPiek || int.TryParse(tempInt32hr, out int32Hr))
                                    {
                                        if (!string.IsNullOrEmpty(element.MinValue) && !string.IsNullOrEmpty(element.MaxValue))
                                        {
                                            int MinValue = int.Parse(element.MinValue);
                                            int MaxValue = int.Parse(element.MaxValue);
                                            this.ValidateInt32(cell, int32Hr, MinValue, MaxValue, element.Unit);
                                        }
                                        uiContext.Control = row;
                                        uiContext.Element = element;
                                        Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                        if (!string.IsNullOrEmpty(cell.ErrorText) && !errorRows.Contains(cell.RowIndex))
                                        {
                                            errorRows.Add(cell.RowIndex);
                                        }
                                    }
                                    else if (element.Value != ControlResource.NotApplicable)
                                    {
                                        cell.ErrorText = MessageResource.InvalidInputFormat;
                                        if (!errorRows.Contains(cell.RowIndex)) { errorRows.Add(cell.RowIndex); }
                                    }
                                }
                                else if (element.Type == DataTypes.Celcius100_Special.ToString()
                                    || element.Type == DataTypes.Float_CompressorRestartOffset_Special.ToString()
                                    || element.Type == DataTypes.Float_Generic.ToString()
                                    || element.Type == DataTypes.MikronHHmm.ToString()
                                    || element.Type == DataTypes.PressureRatio.ToString())
                                {
                                    // These five types share float parsing with Utilities.culture.
                                    // A CityPiek time is stored as whole seconds in floatValue.
                                    float floatValue = 0;
                                    // For PerishRestartTemp, FrozenRestartTemp and
                                    // CompressorRestartOffset whose Value is NotApplicable, the
                                    // continue below jumps to the next row. That skips every
                                    // remaining check for this row, including the later type
                                    // groups.
                                    string tempFloatValue = cell.EditedFormattedValue.ToString();
                                    //ignoring the following elements for validation when they are not applicable.
                                    if ((element.Name == "PerishRestartTemp"
                                        || element.Name == "FrozenRestartTemp"
                                        || element.Name == "CompressorRestartOffset")
                                        && element.Value == ControlResource.NotApplicable)
                                    { continue; }

                                    if (element.Unit != null)
                                    { tempFloatValue = tempFloatValue.Replace(" " + element.Unit, ""); }
                                    bool isCityPiek = false;

                                    if (element.Name.Equals("CityPiekStart") || element.Name.Equals("CityPiekEnd")
                                        || element.Name.Equals("CityPiekStartHEV") || element.Name.Equals("CityPiekEndHEV"))
                                    {
                                        // The unit is removed a second time here. With a null Unit
                                        // this strips all spaces, as in the Int32_Hr branch.
                                        tempFloatValue = tempFloatValue.Replace(" " + element.Unit, "");
                                        string strchary = tempFloatValue.Replace(":", "");
                                        for (int Count = 0; Count <= 9; Count++)
                                        {
                                            strchary = strchary.Replace(Count.ToString(), "");
                                        }

                                        if (string.IsNullOrEmpty(strchary))
                                        {
                                            if (!tempFloatValue.Contains(":"))
                                            {
                                                tempFloatValue = tempFloatValue + ":00";
                                            }
                                            floatValue = (int)Utilities.ConvertTimeToSeconds(tempFloatValue);
                                            isCityPiek = true;
                                        }
                                        else
                                        {
                                            cell.ErrorText = MessageResource.InvalidInputFormat;
                                        }
                                    }
                                    // As in the Int32_Hr branch, a CityPiek time skips TryParse,
                                    // so floatValue keeps its seconds value.
                                    if (isCityPiek || float.TryParse(tempFloatValue, NumberStyles.Number, Utilities.culture, out floatValue))
                                    {
                                        if (!string.IsNullOrEmpty(element.MinValue) && !string.IsNullOrEmpty(element.MaxValue))
                                        {
                                            float MinValue = float.Parse(element.MinValue, Utilities.culture);
                                            float MaxValue = float.Parse(element.MaxValue, Utilities.culture);
                                            // For a Fahrenheit unit, the configured limits are
                                            // passed through ConvertTemperature with false as its
                                            // last argument and then rounded to whole numbers.
                                            // Math.Round sends halves to the even neighbour, so
                                            // 32.5 becomes 32 and 33.5 becomes 34.
                                            if (element.Unit == "°F")
                                            {
                                                string strMinValue = MinValue.ToString();
                                                string strMaxValue = MaxValue.ToString();

                                                MinValue = ConvertTemperature(element, ref strMinValue, false);
                                                MaxValue = ConvertTemperature(element, ref strMaxValue, false);
                                                MinValue = (float)Math.Round(Convert.ToDouble(MinValue, Utilities.culture));
                                                MaxValue = (float)Math.Round(Convert.ToDouble(MaxValue, Utilities.culture));
                                            }
                                            this.ValidateFloat(cell, floatValue, MinValue, MaxValue, element.Unit);
                                        }

                                        uiContext.Control = row; 
                                        uiContext.Element = element;
                                        Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                        if (!string.IsNullOrEmpty(cell.ErrorText) && !errorRows.Contains(cell.RowIndex))
                                        {
                                            errorRows.Add(cell.RowIndex);
                                        }
                                    }
                                    else if (element.Value != ControlResource.NotApplicable)
                                    {
                                        cell.ErrorText = MessageResource.InvalidInputFormat;
                                        if (!errorRows.Contains(cell.RowIndex)) { errorRows.Add(cell.RowIndex); }
                                    }
                                }

                                // This is a separate if chain, so every mapped element is also
                                // tested against these three type groups. An empty value of these
                                // types was already marked by the empty check above and is marked
                                // again here with the same message.
                                if (element.Type == DataTypes.TirePressureException.ToString())
                                {
                                    int intValue = 0;
                                    // Off skips every check for this type. Parsing here uses
                                    // NumberStyles.Number with Utilities.culture, so group
                                    // separators are accepted.
                                    if (cell.EditedFormattedValue.ToString() != "Off")
                                    {
                                        string tempInt32Value = cell.EditedFormattedValue.ToString();
                                        if (element.Unit != null)
                                        { tempInt32Value = tempInt32Value.Replace(" " + element.Unit, ""); }
                                        if (int.TryParse(tempInt32Value, NumberStyles.Number, Utilities.culture, out intValue))
                                        {
                                            if (!string.IsNullOrEmpty(element.MinValue) && !string.IsNullOrEmpty(element.MaxValue))
                                            {
                                                int MinValue = int.Parse(element.MinValue, Utilities.culture);
                                                int MaxValue = int.Parse(element.MaxValue, Utilities.culture);
                                                this.ValidateInt32(cell, intValue, MinValue, MaxValue, element.Unit);
                                            }
                                            uiContext.Control = row;
                                            uiContext.Element = element;
                                            Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);

                                            if (!string.IsNullOrEmpty(cell.ErrorText) && !errorRows.Contains(cell.RowIndex))
                                            {
                                                errorRows.Add(cell.RowIndex);
                                            }
                                        }
                                        else if (element.Value != ControlResource.NotApplicable)
                                        {
                                            cell.ErrorText = MessageResource.InvalidInputFormat;
                                            if (!errorRows.Contains(cell.RowIndex)) { errorRows.Add(cell.RowIndex); }
                                        }
                                    }
                                }
                                else if (element.Type == DataTypes.Celcius.ToString() || element.Type == DataTypes.Float_Temp_Special.ToString())
                                {
                                    float floatValue = 0;
                                    // Off skips the checks. Float_Temp_Special limits go through
                                    // the same ConvertTemperature and rounding steps as the
                                    // Fahrenheit case, whatever the unit. Celcius limits are used
                                    // as configured.
                                    if (cell.EditedFormattedValue.ToString() != "Off")
                                    {
                                        string tempFloatValue = cell.EditedFormattedValue.ToString();
                                        if (element.Unit != null)
                                        { tempFloatValue = tempFloatValue.Replace(" " + element.Unit, ""); }

                                        if (float.TryParse(tempFloatValue, NumberStyles.Number, Utilities.culture, out floatValue))
                                        {
                                            if (!string.IsNullOrEmpty(element.MinValue) && !string.IsNullOrEmpty(element.MaxValue))
                                            {
                                                float MinValue = float.Parse(element.MinValue, Utilities.culture);
                                                float MaxValue = float.Parse(element.MaxValue, Utilities.culture);
                                                if (element.Type == "Float_Temp_Special")
                                                {
                                                    string strMinValue = MinValue.ToString();
                                                    string strMaxValue = MaxValue.ToString();

                                                    MinValue = ConvertTemperature(element, ref strMinValue, false);
                                                    MaxValue = ConvertTemperature(element, ref strMaxValue, false);
                                                    MinValue = (float)Math.Round(Convert.ToDouble(MinValue, Utilities.culture));
                                                    MaxValue = (float)Math.Round(Convert.ToDouble(MaxValue, Utilities.culture));
                                                }
                                                this.ValidateFloat(cell, floatValue, MinValue, MaxValue, element.Unit);
                                            }
                                            uiContext.Control = row;
                                            uiContext.Element = element;
                                            Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);

                                            if (!string.IsNullOrEmpty(cell.ErrorText) && !errorRows.Contains(cell.RowIndex))
                                            {
                                                errorRows.Add(cell.RowIndex);
                                            }
                                        }
                                        else if (element.Value != ControlResource.NotApplicable)
                                        {
                                            cell.ErrorText = MessageResource.InvalidInputFormat;
                                            if (!errorRows.Contains(cell.RowIndex)) { errorRows.Add(cell.RowIndex); }
                                        }
                                    }
                                }
                                else if (element.Type == DataTypes.Float.ToString())
                                {
                                    float floatValue = 0;
                                    // A value equal to the localized 'Set to Setpoint' text
                                    // returned by GetOtherLanguageText gets no numeric check.
                                    if (cell.EditedFormattedValue.ToString() != LanguageElementResource.GetOtherLanguageText("Set to Setpoint"))
                                    {
                                        string tempFloatValue = cell.EditedFormattedValue.ToString();
                                        if (element.Unit != null)
                                        { tempFloatValue = tempFloatValue.Replace(" " + element.Unit, ""); }
                                        if (float.TryParse(tempFloatValue, NumberStyles.Number, Utilities.culture, out floatValue))
                                        {
                                            if (!string.IsNullOrEmpty(element.MinValue) && !string.IsNullOrEmpty(element.MaxValue))
                                            {
                                                float MinValue = float.Parse(element.MinValue, Utilities.culture);
                                                float MaxValue = float.Parse(element.MaxValue, Utilities.culture);
                                                this.ValidateFloat(cell, floatValue, MinValue, MaxValue, element.Unit);
                                            }
                                            uiContext.Control = row;
                                            uiContext.Element = element;
                                            Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);

                                            if (!string.IsNullOrEmpty(cell.ErrorText) && !errorRows.Contains(cell.RowIndex))
                                            {
                                                errorRows.Add(cell.RowIndex);
                                            }
                                        }
                                        else if (element.Value != ControlResource.NotApplicable)
                                        {
                                            cell.ErrorText = MessageResource.InvalidInputFormat;
                                            if (!errorRows.Contains(cell.RowIndex)) { errorRows.Add(cell.RowIndex); }
                                        }
                                    }
                                }
                            }
                        }
                }
                else if (cell is DataGridViewComboBoxCell)
                {
                    // Combo-box cells reach this branch whatever the row's Tag or read-only state.
                    // A visible cell with no edited value is an error.
                    if (cell.Visible && cell.EditedFormattedValue == null)
                    {
                        cell.ErrorText = MessageResource.InvalidInputFormat;
                        if (!errorRows.Contains(cell.RowIndex)) { errorRows.Add(cell.RowIndex); }
                    }
                }
                else if (cell is DataGridViewTextBoxCell)
                {
                    // Text-box cells land here when the row's Tag is false or the row is
                    // read-only, and they get only the same null check.
                    if (cell.Visible && cell.EditedFormattedValue == null)
                    {
                        cell.ErrorText = MessageResource.InvalidInputFormat;
                        if (!errorRows.Contains(cell.RowIndex)) { errorRows.Add(cell.RowIndex); }
                    }
                }
            }
            // The first list stored for a grid is kept. A repeated grid in the same table does not
            // replace it, although this call's result still comes from the new errorRows.
            if (!errorData.Contains(dataGridView))
            {
                errorData.Add(dataGridView, errorRows);
            }
            AuditHandler.Trace("Exit: ValidateDataGrid");
            // Returns true only when no row in this grid was recorded.
            return (errorRows.Count > 0 ? false : true);
        }

        /// <summary>
        /// Get the Current Intelliset data from Zencar/Zendot file
        /// </summary>
        public void GetDataGrid()
        {
            // Covers nine grids, including dgvEventsAndIntervals, which validation never checks.
            // Unlike validation, it ignores the message type.
            AuditHandler.Trace("Enter: GetDataGrid");
            GetDataGrid(dgvConfiguration);
            GetDataGrid(dgvFunctional);
            GetDataGrid(dgvMeters);
            GetDataGrid(dgvSensors);
            GetDataGrid(dgvEvents);
            GetDataGrid(dgvIntervals);
            GetDataGrid(dgvEventsAndIntervals);
            GetDataGrid(dgvCustomMessages);
            GetDataGrid(dgvPrinter);
            AuditHandler.Trace("Exit: GetDataGrid");
        }
        /// <summary>
        /// Get the Current Intelliset data from Zencar/Zendot file and update in datagridview
        /// </summary>
        /// <param name="dataGridView">The datagridview is to load all of the current element data</param>
        private void GetDataGrid(DataGridView dataGridView)
        {
            AuditHandler.Trace("Enter: GetDataGrid");
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // Each row is refreshed through UpdateData in grid order; this method reads no
                // result back.
                this.UpdateData(row);
            }
            AuditHandler.Trace("Exit: GetDataGrid");
        }
    }
}
