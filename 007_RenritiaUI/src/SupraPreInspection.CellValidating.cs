/*
 * Validates and then formats the value cell of a data grid row for the form's editable settings,
 * with one handler for the grid's CellValidating event and one for CellValidated. WinForms raises
 * CellValidating first, while the typed text is still uncommitted, and CellValidated after the
 * value has been accepted. Each handler works only on the cell in the grid's value column, named
 * from the grid's Name plus columnValue, and only in rows that are not read-only. The cell's
 * ControlTag name is used to look up a section element in uiContext.ElementMapper, and that
 * element supplies the type, unit and min/max bounds. The handlers share form state: uiContext is
 * passed to the OnValueChange function, mOriginalValue is the text restored when an edit is
 * rejected, and bDoValidation and bSetTheOriginalValue are flags.
 */
#region Using Directives
using System;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.ControlLibrary;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms;
using Microsoft.Office.Interop.Excel;

using System.Globalization;
#endregion

namespace Renritia.UI
{
    public partial class SupraPreInspection : BaseForm
    {
        #region Private variable

        /// <summary>
        /// Checks the uncommitted text against the element's declared type and bounds and records
        /// any problem in the cell's ErrorText. At the end, a non-empty ErrorText decides what
        /// happens: the edit is cancelled and reset, or it is reset without cancelling, or it is
        /// accepted and remembered as the new original value. Every type branch that accepts the
        /// input also runs the OnValueChange function with uiContext.
        /// </summary>
        private void dgv_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridView ReferenceDataGridView;
            //
            ReferenceDataGridView = ((DataGridView)(sender));
            // The value column is found by name. For a grid named dgvX, the column must be named
            // dgvX followed by the text in columnValue.
            string ColToLookFor = ReferenceDataGridView.Name + columnValue;




            // Any exception thrown below, including one from int.Parse or float.Parse on malformed
            // bound text or from a failed cast, is passed to HandleException. Execution then
            // continues to the exit trace.
            try
            {
                // Columns[name] gives null when no column has that name, so a grid without a value
                // column never matches and its edits pass with no checks.
                if (((DataGridView)(sender)).Columns[e.ColumnIndex] == ((DataGridView)(sender)).Columns[ColToLookFor])
                {
                    // Rows that are read-only are skipped completely, so mOriginalValue and the
                    // flags stay as they were.
                    if (!((DataGridView)(sender)).Rows[e.RowIndex].ReadOnly)
                    {
                        DataGridViewCell editingDataGridViewCell;
                        editingDataGridViewCell = ((DataGridView)(sender)).Rows[e.RowIndex].Cells[e.ColumnIndex];
                        // ErrorText is cleared first because each branch below signals failure
                        // only by setting it, and the decision at the end reads it. An error left
                        // over from an earlier edit would otherwise block a valid value.
                        editingDataGridViewCell.ErrorText = string.Empty;

                        if (editingDataGridViewCell is DataGridViewTextBoxCell)
                        {
                            ControlTag tag = editingDataGridViewCell.Tag as ControlTag;

                            if (tag == null)
                            {
                                // In case the column header was clicked.
                                return;
                            }

                            // The tag name is the key into ElementMapper, and the element it
                            // returns supplies Type, Unit, MinValue, MaxValue and BitLength for
                            // every branch below.
                            ISectionElement element = (ISectionElement)uiContext.ElementMapper[tag.Name];
                            // EditedFormattedValue is the text in the editor now. The cell's Value
                            // still holds the previously committed value at this stage.
                            string changedValue = editingDataGridViewCell.EditedFormattedValue.ToString();

                            //update the field value changed flag if value is changing
                            if (element.Value != changedValue)
                            {
                                // The flag is only ever set here, never cleared, so once any edit
                                // differs from element.Value it stays true.
                                element.FieldValueChanged = true;
                            }

                            // to handle circumstance for time where value may contain space
                            // and we need to validate only the acctual value
                            if (element.Unit != null && changedValue.Contains(" " + element.Unit) && changedValue.Contains(element.Unit))
                                changedValue = changedValue.Replace(" " + element.Unit, "");

                            if (element != null)
                            {
                                // For a string element the limit is BitLength / 8 characters. With
                                // BitLength 64 the limit is 8, so a 9-character entry gets
                                // InvalidStringLength formatted with 8. This is the only branch
                                // that writes element.Value.
                                if (element.Type == "System.String")
                                {
                                    if (changedValue.Length > (element.BitLength / 8))
                                    {
                                        editingDataGridViewCell.ErrorText = string.Format(Renritia.Common.Resources.MessageResource.InvalidStringLength, element.BitLength / 8);
                                    }
                                    else
                                    {
                                        element.Value = changedValue;
                                    }
                                }
                                else if ((string.IsNullOrEmpty(changedValue)))
                                {
                                    // Every non-string type treats empty input as
                                    // InvalidInputFormat, which later leads to the dialog with the
                                    // ValueReset text.
                                    editingDataGridViewCell.ErrorText = Renritia.Common.Resources.MessageResource.InvalidInputFormat;

                                }

                                else if (element.Type == "System.Int32")
                                {
                                    // An Int32 value is parsed as a float first so that decimal
                                    // input is accepted. It is then rounded by
                                    // RoundOffDecimalValue, and the rounded text is written into
                                    // the cell and the open editor before the integer parse and
                                    // the range check.
                                    int Int32ValueChanged = 0;
                                    float floatValueChanged = 0;

                                    if (float.TryParse(changedValue, NumberStyles.Number, Renritia.Common.Utilities.culture, out floatValueChanged))
                                    {
                                        changedValue = RoundOffDecimalValue(changedValue);
                                        editingDataGridViewCell.Value = changedValue;
                                        editingDataGridViewCell.DataGridView.RefreshEdit();

                                        // When the rounded text does not parse as an int, this
                                        // branch sets no error and does not run OnValueChange.
                                        if (int.TryParse(changedValue, NumberStyles.Number, Renritia.Common.Utilities.culture, out Int32ValueChanged))
                                        {
                                            // The range check runs only when both bounds are
                                            // present. If either bound is empty, any parsed number
                                            // is accepted.
                                            if (!string.IsNullOrEmpty(element.MinValue) && !string.IsNullOrEmpty(element.MaxValue))
                                            {

                                                // These two bounds are parsed with Int32.Parse
                                                // without the Utilities.culture argument that the
                                                // float branches pass.
                                                Int32 minValue = Int32.Parse(element.MinValue);
                                                Int32 maxValue = Int32.Parse(element.MaxValue);

                                                // Afterwards, whether the edit is rejected is read
                                                // only from the cell's ErrorText, not from any
                                                // return value.
                                                ValidateInt32(editingDataGridViewCell, Int32ValueChanged, minValue, maxValue, element.Unit);
                                            }
                                            // Control and Element are set on the shared uiContext
                                            // just before ExecuteFunction so that the
                                            // OnValueChange function sees this row and element.
                                            // Moving the call above these assignments would hand
                                            // it whatever the previous validation left there.
                                            uiContext.Control = ((DataGridView)(sender)).Rows[e.RowIndex];
                                            uiContext.Element = element;

                                            Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                        }
                                    }
                                    else if (element.Value != ControlResource.NotApplicable)
                                    {
                                        // Unparsable input is rejected only when the element's
                                        // current value is not the NotApplicable text. Otherwise
                                        // the edit passes silently.
                                        editingDataGridViewCell.ErrorText = Renritia.Common.Resources.MessageResource.InvalidInputFormat;
                                    }
                                }
                                else if (element.Type == DataTypes.Float.ToString())
                                {
                                    float floatValueChanged = 0;

                                    if (float.TryParse(changedValue, NumberStyles.Number, Renritia.Common.Utilities.culture, out floatValueChanged))
                                    {
                                        if (!string.IsNullOrEmpty(element.MinValue) && !string.IsNullOrEmpty(element.MaxValue))
                                        {
                                            float minValue = float.Parse(element.MinValue, Renritia.Common.Utilities.culture);
                                            float maxValue = float.Parse(element.MaxValue, Renritia.Common.Utilities.culture);

                                            // Only the upper bound is scaled for this element and
                                            // unit. A MaxValue of "100" becomes about 689.48,
                                            // while MinValue is left as parsed.
                                            if (element.Name == "SuctionPressure" && element.Unit == "kPa")
                                                maxValue = maxValue * (float)(6.894757);  // 6.894757 is convertion factor

                                            ValidateFloat(editingDataGridViewCell, floatValueChanged, minValue, maxValue, element.Unit);
                                        }

                                        uiContext.Control = ((DataGridView)(sender)).Rows[e.RowIndex];
                                        uiContext.Element = element;

                                        Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                    }
                                    else
                                    {
                                        // The offending text is echoed in the message. For input
                                        // "abc" the text is InvalidInput followed by "(abc)".
                                        // Because this is not InvalidInputFormat, the later dialog
                                        // shows it without the ValueReset line.
                                        editingDataGridViewCell.ErrorText = Renritia.Common.Resources.MessageResource.InvalidInput + "(" + changedValue + (")");
                                    }
                                }
                                else if (element.Type == DataTypes.Time.ToString())
                                {
                                    // For a Days element, "OFF" is treated as 10 and then
                                    // range-checked like any other number.
                                    if (element.Unit == "Days" && changedValue == "OFF")
                                        changedValue = "10";

                                    int timeValue = 0;
                                    bool ptstauto = false;
                                    // to handle circumstance for time where value may contain space
                                    // and we need to validate only the acctual value
                                    changedValue = changedValue.Replace(" " + element.Unit, "");

                                    // These four elements take a clock time. Removing colons and
                                    // then every digit leaves an empty string only for input made
                                    // of digits and colons, so "7:30" passes and "7h30" leaves "h"
                                    // and gets InvalidInputFormat.
                                    if (element.Name.Equals("CityPiekStart") || element.Name.Equals("CityPiekEnd") || element.Name.Equals("CityPiekStartHEV") || element.Name.Equals("CityPiekEndHEV"))
                                    {
                                        string citypiek = changedValue.Replace(":", "");
                                        // Remove also digits
                                        for (int ii = 0; ii <= 9; ii++)
                                        {
                                            citypiek = citypiek.Replace(ii.ToString(), "");
                                        }

                                        if (string.IsNullOrEmpty(citypiek))
                                        {
                                            if (changedValue.Contains(":") == false)
                                            {
                                                // A bare hour gets minutes appended, so "7" becomes
                                                // "7:00" before it is converted to seconds.
                                                changedValue = changedValue + ":00";
                                            }

                                            timeValue = (int)Renritia.Common.Utilities.ConvertTimeToSeconds(changedValue);
                                            // The flag makes the next condition short-circuit, so
                                            // int.TryParse is not run and the converted seconds in
                                            // timeValue are kept.
                                            ptstauto = true;
                                        }
                                        else
                                        {
                                            editingDataGridViewCell.ErrorText = Renritia.Common.Resources.MessageResource.InvalidInputFormat;
                                        }
                                    }
                                    // Every other Time element must be a plain integer after its
                                    // unit is stripped, and that integer is range-checked with
                                    // ValidateInt32.
                                    if (ptstauto || int.TryParse(changedValue, out timeValue))
                                    {
                                        if (!string.IsNullOrEmpty(element.MinValue) && !string.IsNullOrEmpty(element.MaxValue))
                                        {
                                            Int32 minValue = Int32.Parse(element.MinValue);
                                            Int32 maxValue = Int32.Parse(element.MaxValue);

                                            ValidateInt32(editingDataGridViewCell, timeValue, minValue, maxValue, element.Unit);
                                        }

                                        uiContext.Control = ((DataGridView)(sender)).Rows[e.RowIndex];
                                        uiContext.Element = element;

                                        Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                    }
                                    else if ((!(element.Name.Equals("CityPiekStart") || element.Name.Equals("CityPiekEnd") || element.Name.Equals("CityPiekStartHEV") || element.Name.Equals("CityPiekEndHEV"))))
                                    {
                                        editingDataGridViewCell.ErrorText = Renritia.Common.Resources.MessageResource.InvalidInput + "(" + changedValue + (")");
                                    }
                                }
                                else if (element.Type == DataTypes.Long.ToString() || element.Type == DataTypes.ReverseLong.ToString())
                                {
                                    // Long and ReverseLong values are parsed and range-checked as
                                    // floats, not as integers.
                                    float floatValueChanged = 0;

                                    if (float.TryParse(changedValue, NumberStyles.Number, Renritia.Common.Utilities.culture, out floatValueChanged))
                                    {
                                        if (!string.IsNullOrEmpty(element.MinValue) && !string.IsNullOrEmpty(element.MaxValue))
                                        {
                                            float minValue = float.Parse(element.MinValue, Renritia.Common.Utilities.culture);
                                            float maxValue = float.Parse(element.MaxValue, Renritia.Common.Utilities.culture);
                                            ValidateFloat(editingDataGridViewCell, floatValueChanged, minValue, maxValue, element.Unit);
                                        }

                                        uiContext.Control = ((DataGridView)(sender)).Rows[e.RowIndex];
                                        uiContext.Element = element;

                                        Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                    }
                                    else if (element.Value != ControlResource.NotApplicable)
                                    {
                                        editingDataGridViewCell.ErrorText = Renritia.Common.Resources.MessageResource.InvalidInputFormat;
                                    }
                                }
                                else if (element.Type == DataTypes.IntegerReverse.ToString())
                                {
                                    Int32 Int32ValueChanged = 0;

                                    // A custom cell that is Checked skips every check, with no
                                    // error and no OnValueChange call. The cast throws for any
                                    // other cell class, and HandleException catches it.
                                    if (!((ControlLibrary.CustomDataGridViewTextBoxCell)editingDataGridViewCell).Checked)
                                    {
                                        // Only the text before the first space is parsed, so "12
                                        // min" yields 12 whatever the unit.
                                        if (int.TryParse(changedValue.Split(' ')[0], NumberStyles.Number, Renritia.Common.Utilities.culture, out Int32ValueChanged))
                                        {
                                            if (!string.IsNullOrEmpty(element.MinValue) && !string.IsNullOrEmpty(element.MaxValue))
                                            {
                                                Int32 minValue = Int32.Parse(element.MinValue, Renritia.Common.Utilities.culture);
                                                Int32 maxValue = Int32.Parse(element.MaxValue, Renritia.Common.Utilities.culture);

                                                ValidateInt32(editingDataGridViewCell, Int32ValueChanged, minValue, maxValue, element.Unit);
                                            }

                                            uiContext.Control = ((DataGridView)(sender)).Rows[e.RowIndex];
                                            uiContext.Element = element;

                                            Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                        }
                                        else if (element.Value != ControlResource.NotApplicable)
                                        {
                                            editingDataGridViewCell.ErrorText = Renritia.Common.Resources.MessageResource.InvalidInputFormat;
                                        }
                                    }
                                }

                                else if (element.Type == DataTypes.Float_1.ToString() || element.Type == DataTypes.Float_10.ToString() || element.Type == DataTypes.Float_100.ToString())
                                {
                                    float floatValueChanged = 0;

                                    if (!((ControlLibrary.CustomDataGridViewTextBoxCell)editingDataGridViewCell).Checked)
                                    {
                                        if (float.TryParse(changedValue.Split(' ')[0], NumberStyles.Number, Renritia.Common.Utilities.culture, out floatValueChanged))
                                        {
                                            if (!string.IsNullOrEmpty(element.MinValue) && !string.IsNullOrEmpty(element.MaxValue))
                                            {
                                                float minValue = float.Parse(element.MinValue, Renritia.Common.Utilities.culture);
                                                float maxValue = float.Parse(element.MaxValue, Renritia.Common.Utilities.culture);

                                                // For this type, both bounds are passed through
                                                // ConvertTemperature and rounded to whole numbers
                                                // before the check. Math.Round rounds halves to
                                                // even, so 12.6 becomes 13 and 12.5 becomes 12.
                                                if (element.Type == "Float_Temp_Special")
                                                {
                                                    string strTmp = element.MinValue;

                                                    //need to do special convertion without taking any consideration of units
                                                    ConvertTemperature(element, ref strTmp, false);
                                                    minValue = float.Parse(strTmp, Renritia.Common.Utilities.culture);
                                                    minValue = (float)(Math.Round((double)(minValue)));


                                                    strTmp = element.MaxValue;
                                                    //need to do special convertion without taking any consideration of units
                                                    ConvertTemperature(element, ref strTmp, false);
                                                    maxValue = float.Parse(strTmp, Renritia.Common.Utilities.culture);
                                                    maxValue = (float)(Math.Round((double)(maxValue)));
                                                }
                                                ValidateFloat(editingDataGridViewCell, floatValueChanged, minValue, maxValue, element.Unit);
                                            }

                                            uiContext.Control = ((DataGridView)(sender)).Rows[e.RowIndex];
                                            uiContext.Element = element;

                                            Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                        }
                                        else if (element.Value != ControlResource.NotApplicable)
                                        {
                                            editingDataGridViewCell.ErrorText = Renritia.Common.Resources.MessageResource.InvalidInputFormat;
                                        }
                                    }
                                }
                                else if (element.Type == DataTypes.Byte.ToString() || element.Type == DataTypes.Int.ToString() || element.Type == DataTypes.SIntPPSstatus.ToString() || element.Type == DataTypes.TIngritch.ToString())
                                {
                                    float floatValueChanged = 0;
                                    // As in the Time branch, ptsactauto lets a clock-time entry
                                    // bypass the float parse and keep its converted seconds.
                                    bool ptsactauto = false;

                                    // The unit is stripped again here without the Contains guard
                                    // used earlier, and doing so has no effect when the suffix is
                                    // absent.
                                    changedValue = changedValue.Replace(" " + element.Unit, "");

                                    if (element.Name.Equals("CityPiekStart") || element.Name.Equals("CityPiekEnd") || element.Name.Equals("CityPiekStartHEV") || element.Name.Equals("CityPiekEndHEV"))
                                    {
                                        string citypiek = changedValue.Replace(":", "");
                                        // Remove also digits
                                        for (int ii = 0; ii <= 9; ii++)
                                        {
                                            citypiek = citypiek.Replace(ii.ToString(), "");
                                        }

                                        if (string.IsNullOrEmpty(citypiek))
                                        {
                                            if (changedValue.Contains(":") == false)
                                            {
                                                changedValue = changedValue + ":00";
                                            }

                                            // The seconds from the clock-time conversion are
                                            // stored in the float that is later range-checked.
                                            floatValueChanged = (int)Renritia.Common.Utilities.ConvertTimeToSeconds(changedValue);
                                            ptsactauto = true;
                                        }
                                        else
                                        {
                                            editingDataGridViewCell.ErrorText = Renritia.Common.Resources.MessageResource.InvalidInputFormat;
                                        }
                                    }
                                    if (ptsactauto || float.TryParse(changedValue, NumberStyles.Number, Renritia.Common.Utilities.culture, out floatValueChanged))
                                    {
                                        if (!string.IsNullOrEmpty(element.MinValue) && !string.IsNullOrEmpty(element.MaxValue))
                                        {
                                            // The bounds parsed here are replaced by the converted
                                            // ones below, but a malformed MinValue or MaxValue
                                            // still throws at this point.
                                            float minValue = float.Parse(element.MinValue, Renritia.Common.Utilities.culture);
                                            float maxValue = float.Parse(element.MaxValue, Renritia.Common.Utilities.culture);

                                            // For these types, both bounds always go through
                                            // ConvertTemperature, whatever the element's name, and
                                            // the lower bound is then rounded to a whole number.
                                            string strTmp = element.MinValue;

                                            //need to do special convertion without taking any consideration of units
                                            ConvertTemperature(element, ref strTmp, false);
                                            minValue = float.Parse(strTmp, Renritia.Common.Utilities.culture);
                                            minValue = (float)(Math.Round((double)(minValue)));


                                            strTmp = element.MaxValue;
                                            //need to do special convertion without taking any consideration of units
                                            ConvertTemperature(element, ref strTmp, false);
                                            maxValue = float.Parse(strTmp, Renritia.Common.Utilities.culture);

                                            // PpsPressureStraight Actual is float but Calibration is byte(round off value)
                                            // In order to send to proper value array calibration will be array element 2 has to have roundoff value,
                                            // so that convertion will create proper array falls under proper calibrartion 
                                            if (string.Compare(element.Name, "ProductShieldFreshTemp") != 0)// ProductShieldFresh is not rounded off.
                                                maxValue = (float)(Math.Round((double)(maxValue)));

                                            ValidateFloat(editingDataGridViewCell, floatValueChanged, minValue, maxValue, element.Unit);
                                        }

                                        uiContext.Control = ((DataGridView)(sender)).Rows[e.RowIndex];
                                        uiContext.Element = element;

                                        Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                    }
                                    else if (element.Value != ControlResource.NotApplicable)
                                    {
                                        editingDataGridViewCell.ErrorText = Renritia.Common.Resources.MessageResource.InvalidInputFormat;
                                    }
                                }

                            }


                            // An edit is cancelled only while bDoValidation is true. Cancelling
                            // keeps the focus in the cell, and the flag is then cleared, so while
                            // it stays false a later error takes the non-cancelling reset path in
                            // the else branch instead.
                            if (!string.IsNullOrEmpty(editingDataGridViewCell.ErrorText) && bDoValidation)
                            {
                                e.Cancel = true;
                                // A format error gets the ValueReset line appended to the message.
                                // In both cases the cell is set back to mOriginalValue and
                                // RefreshEdit pushes that text into the open editor.
                                if (editingDataGridViewCell.ErrorText == Renritia.Common.Resources.MessageResource.InvalidInputFormat)
                                {
                                    MessageBox.Show(editingDataGridViewCell.ErrorText + "\n" + Renritia.Common.Resources.MessageResource.ValueReset, "Warning",
                                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    editingDataGridViewCell.Value = mOriginalValue;
                                    editingDataGridViewCell.DataGridView.RefreshEdit();
                                }
                                else
                                {
                                    MessageBox.Show(editingDataGridViewCell.ErrorText, "Warning",
                                                                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    editingDataGridViewCell.Value = mOriginalValue;
                                    editingDataGridViewCell.DataGridView.RefreshEdit();

                                }
                                bDoValidation = false;
                                this.Focus();
                            }
                            else
                            {
                                // In dgvCustomMessages, a cell whose committed Value is null
                                // clears mOriginalValue instead of calling ToString on null.
                                if (ReferenceDataGridView.Name == "dgvCustomMessages" && editingDataGridViewCell.Value == null)
                                {
                                    mOriginalValue = null;

                                }
                                else if (string.IsNullOrEmpty(editingDataGridViewCell.ErrorText))
                                {
                                    // On success the remembered value is the cell's committed
                                    // Value. At this stage WinForms has not yet replaced it with
                                    // the edited text, except where the Int32 branch already wrote
                                    // the rounded text into it.
                                    mOriginalValue = editingDataGridViewCell.Value.ToString();
                                }
                                else
                                {
                                    // An error with bDoValidation false is reset without
                                    // cancelling. ErrorText is cleared so that the grid shows no
                                    // error marker, and OnValueChange then runs with whatever
                                    // Control and Element uiContext currently holds.
                                    MessageBox.Show(editingDataGridViewCell.ErrorText + "\n" + Renritia.Common.Resources.MessageResource.ValueReset, "Warning",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    editingDataGridViewCell.Value = mOriginalValue;
                                    editingDataGridViewCell.ErrorText = string.Empty;
                                    editingDataGridViewCell.DataGridView.RefreshEdit();

                                    Utilities.ExecuteFunction(EnumFunction.OnValueChange, uiContext);
                                }
                                // This flag is set on every path that does not cancel the edit,
                                // whether or not the value was reset.
                                bSetTheOriginalValue = true;
                                this.Focus();
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }
            // The early return for a cell without a tag leaves the method before this line, so
            // that path writes no exit trace. The catch path does reach it.
            AuditHandler.Trace("Exit: dgv_CellValidating");
        }


        /// <summary>
        /// Runs after an accepted edit and puts the unit suffix back on the displayed value so that
        /// the cell reads like "30 min". A checkable custom cell instead switches to Checked when
        /// its text is "off" in any letter case.
        /// </summary>
        private void dgv_CellValidated(object sender, DataGridViewCellEventArgs e)
        {

            AuditHandler.Trace("Enter: dgv_CellValidated");
            DataGridView ReferenceDataGridView;
            //
            ReferenceDataGridView = ((DataGridView)(sender));

            // The value column is found by the same grid name plus columnValue rule used in
            // dgv_CellValidating.
            string ColToLookFor = ReferenceDataGridView.Name + columnValue;

            try
            {
                if (((DataGridView)(sender)).Columns[e.ColumnIndex] == ((DataGridView)(sender)).Columns[ColToLookFor])
                {
                    if (!((DataGridView)(sender)).Rows[e.RowIndex].ReadOnly)
                    {
                        DataGridViewCell dataGridViewCell;
                        dataGridViewCell = ((DataGridView)(sender)).Rows[e.RowIndex].Cells[e.ColumnIndex];

                        if (dataGridViewCell is DataGridViewTextBoxCell)
                        {
                            ControlTag tag = dataGridViewCell.Tag as ControlTag;

                            if (tag == null)
                            {
                                // In case the column header was clicked.
                                return;
                            }

                            // Here the mapper result is assigned without the explicit cast used in
                            // dgv_CellValidating.
                            ISectionElement element = uiContext.ElementMapper[tag.Name];


                            if (!(dataGridViewCell is ControlLibrary.CustomDataGridViewTextBoxCell))
                            {
                                // The unit is appended only when it is not already shown and the
                                // text is not Off, OFF or the NotApplicable text, so those markers
                                // stay bare.
                                if (element.Unit != null && !dataGridViewCell.EditedFormattedValue.ToString().Contains(" " + element.Unit) &&
                                   dataGridViewCell.EditedFormattedValue.ToString() != "Off" &&
                                   dataGridViewCell.EditedFormattedValue.ToString() != "OFF" &&
                                    dataGridViewCell.EditedFormattedValue.ToString() != ControlResource.NotApplicable)
                                {
                                    //take all three types of pression values (psig,bars,kpa)
                                    if (element.Unit == "psig" || element.Unit == "bars" || element.Unit == "kPa")
                                    {
                                        float floatValue;
                                        // Each pressure suffix is tried in turn, and a later
                                        // attempt runs only while the result is still 0, because a
                                        // failed TryParse also gives 0. With Unit "bars", "12.5"
                                        // parses on the first try and becomes "12.5 bars". An
                                        // entry of 0 runs all three attempts and becomes "0 bars".
                                        float.TryParse(dataGridViewCell.EditedFormattedValue.ToString().Replace(" psig", ""), NumberStyles.Number, Renritia.Common.Utilities.culture, out floatValue);

                                        if (floatValue == 0)
                                            float.TryParse(dataGridViewCell.EditedFormattedValue.ToString().Replace(" bars", ""), NumberStyles.Number, Renritia.Common.Utilities.culture, out floatValue);

                                        if (floatValue == 0)
                                            float.TryParse(dataGridViewCell.EditedFormattedValue.ToString().Replace(" kPa", ""), NumberStyles.Number, Renritia.Common.Utilities.culture, out floatValue);

                                        dataGridViewCell.Value = floatValue.ToString() + " " + element.Unit;
                                    }
                                    else
                                        dataGridViewCell.Value = dataGridViewCell.EditedFormattedValue?.ToString() + " " + element.Unit;
                                }
                            }

                            else if (dataGridViewCell is ControlLibrary.CustomDataGridViewTextBoxCell)
                            {
                                // A custom cell is reformatted only when it is unchecked, its unit
                                // is missing from the text, and its StoredValue is not "Off".
                                CustomDataGridViewTextBoxCell cellType = (CustomDataGridViewTextBoxCell)dataGridViewCell;
                                // Enable End Time after checkbox got off
                                if (!cellType.Checked && element.Unit != null && !dataGridViewCell.EditedFormattedValue.ToString().Contains(" " + element.Unit) && cellType.StoredValue != "Off")
                                {
                                    // Any letter case of "off" keeps the typed text, ticks the
                                    // cell's Checked state and clears its error, so no unit is
                                    // added.
                                    if (dataGridViewCell.EditedFormattedValue.ToString().ToUpper().Equals("OFF"))
                                    {
                                        dataGridViewCell.Value = dataGridViewCell.EditedFormattedValue;
                                        cellType.Checked = true;
                                        cellType.ErrorText = string.Empty;
                                    }
                                    else
                                    {
                                        float floatValue;
                                        // This branch parses the cell's Value rather than the
                                        // editor text, and rounds to one decimal place. "12.345"
                                        // with Unit "min" becomes "12.3 min", and text that cannot
                                        // be parsed becomes "0 min".
                                        float.TryParse(dataGridViewCell.Value.ToString().Replace(" " + element.Unit, ""), NumberStyles.Number, Renritia.Common.Utilities.culture, out floatValue);
                                        floatValue = (float)Math.Round((double)floatValue, 1);
                                        dataGridViewCell.Value = floatValue.ToString() + " " + element.Unit;
                                    }
                                }
                            }
                        }
                    }
                    // The grid is repainted and the form takes focus for every cell in the value
                    // column, including cells in read-only rows and cells of other classes.
                    ReferenceDataGridView.Refresh();

                    this.Focus();
                }
            }
            catch (Exception exception)
            {
                HandleException(exception);
            }

            AuditHandler.Trace("Exit: dgv_CellValidated");
        }
        #endregion

    }
}
