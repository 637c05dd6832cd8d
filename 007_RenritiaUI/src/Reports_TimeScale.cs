/*
 * Lets the user choose how the report trend graph's time axis is scaled: automatically, by a typed
 * window of 1 to 168, or by one of five preset windows. On load it reads the mode flags and values
 * from the Reports_GraphView passed to the constructor and mirrors them into the radio buttons,
 * text box and list box. The CheckedChanged handlers then enable only the input that belongs to
 * the checked option. On OK it sets one of the three mode flags true, and the other two false, on
 * the graph view, with the matching value, then sets result to OK and closes; bad typed input
 * shows a message and keeps the dialog open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;
using static Renritia.Document.Enumerations;

namespace Renritia.UI
{
    /// <summary>
    /// class to select timescale for reports trend graph
    /// </summary>
    public class Reports_TimeScale : BaseForm
    {
        #region Data Members

        /// <summary>
        /// Result indicating user's action
        /// </summary>
        public DialogResult result;

        /// <summary>
        /// Reference to the Graph View control
        /// </summary>
        private Reports_GraphView graphView;

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for TimeScale class
        /// </summary>
        /// <param name="graphview">Graph View control</param>
        public Reports_TimeScale(Reports_GraphView graphview)
        {
            // The same graph view is read in Load and written in btnOK_Click; neither place checks
            // it for null, so a null here only ends up logged by their catch blocks.
            graphView = graphview;
            // initialize TimeScale
            InitializeComponent();
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Load event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Reports_TimeScale_Load(object sender, EventArgs e)
        {
            try
            {
                // Localize fills the five list items, so it must run before SelectedIndex is
                // assigned below, or indexes 0 to 4 would be out of range.
                Localize();

                // Load user settings to controls
                if (graphView.XAutoScale)
                {
                    // The flags are tested in the order auto, typed input, preset; if none is true
                    // the designer defaults stay, with auto checked and both inputs disabled.
                    // Setting Checked also raises the CheckedChanged handlers below.
                    radioBtnAutoScale.Checked = true;
                    textBoxUserInput.Enabled = false;
                    listBoxUserScale.Enabled = false;
                    if (graphView.XUserInputValue != null)
                    {
                        // The last typed value is kept in the disabled box, so switching to User
                        // Input later shows it instead of the default "1".
                        textBoxUserInput.Text = graphView.XUserInputValue;
                    }
                }
                else if (graphView.XUserInput)
                {
                    radioBtnUserInput.Checked = true;
                    textBoxUserInput.Enabled = true;
                    textBoxUserInput.Text = graphView.XUserInputValue;
                    listBoxUserScale.Enabled = false;
                }
                else if (graphView.XUserScale)
                {
                    radioBtnUserScale.Checked = true;
                    textBoxUserInput.Enabled = false;
                    listBoxUserScale.Enabled = true;
                    // Positions follow the order in which Localize adds the items: 12 h, 24 h, 7
                    // d, 30 d, 45 d; an unknown value falls back to the first item.
                    switch (graphView.XUserScaleValue)
                    {
                        case TimeScaleUserScale.Twelve_HrsPerWin:
                            listBoxUserScale.SelectedIndex = 0;
                            break;
                        case TimeScaleUserScale.TwentyFour_HrsPerWin:
                            listBoxUserScale.SelectedIndex = 1;
                            break;
                        case TimeScaleUserScale.Seven_DaysPerWin:
                            listBoxUserScale.SelectedIndex = 2;
                            break;
                        case TimeScaleUserScale.Thirty_DaysPerWin:
                            listBoxUserScale.SelectedIndex = 3;
                            break;
                        case TimeScaleUserScale.FortyFive_DaysPerWin:
                            listBoxUserScale.SelectedIndex = 4;
                            break;
                        default:
                            listBoxUserScale.SelectedIndex = 0;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Radio button for Auto Scale clicked event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioBtnAutoScale_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // CheckedChanged fires on uncheck as well as check, so this also runs when another
                // option takes over.
                textBoxUserInput.Enabled = false;
                listBoxUserScale.Enabled = false;
                btnOK.Focus();
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Radio button for User Scale clicked event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioBtnUserScale_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The else-if test is the exact negation, so it acts as a plain else.
                if (radioBtnUserScale.Checked == true)
                {
                    listBoxUserScale.Enabled = true;
                }
                else if (radioBtnUserScale.Checked != true)
                {
                    listBoxUserScale.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Radio button for User Input clicked event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioBtnUserInput_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (radioBtnUserInput.Checked == true)
                {
                    textBoxUserInput.Enabled = true;
                    // An empty box gets "1", the lowest value btnOK_Click accepts; the Select call
                    // after Focus puts the caret after the last character.
                    if (string.IsNullOrEmpty(textBoxUserInput.Text.ToString()))
                    {
                        textBoxUserInput.Text = "1";
                    }
                    textBoxUserInput.Focus();
                    textBoxUserInput.Select(textBoxUserInput.Text.Length, 0);
                }
                else if (radioBtnUserInput.Checked != true)
                {
                    textBoxUserInput.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Btn OK clicked event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The wait cursor is set here and not restored by this method.
                Cursor.Current = Cursors.WaitCursor;

                if (radioBtnAutoScale.Checked)
                {
                    graphView.XAutoScale = true;
                    graphView.XUserInput = false;
                    graphView.XUserScale = false;
                    result = DialogResult.OK;
                    this.Close();
                }
                else if (radioBtnUserInput.Checked)
                {
                    // An empty box is rejected with an error icon, while an out-of-range number
                    // below gets a warning icon with the same message.
                    if (textBoxUserInput.TextLength == 0)
                    {
                        MessageBox.Show(MessageResource.ReportsTimeScaleRange, MessageResource.ReportsTimeScale, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        textBoxUserInput.Clear();
                    }
                    else
                    {
                        // Parsing uses Utilities.culture, the same culture as the TextChanged
                        // filter. Text it still cannot parse throws, is logged by the catch, and
                        // leaves the dialog open. The bounds are inclusive: "168" and "1.5" pass,
                        // "0.5" and "200" are rejected. The raw text is stored, not the parsed
                        // float.
                        float i = float.Parse(textBoxUserInput.Text, Utilities.culture);
                        if (i >= 1 && i <= 168)
                        {
                            graphView.XAutoScale = false;
                            graphView.XUserInput = true;
                            graphView.XUserScale = false;
                            graphView.XUserInputValue = textBoxUserInput.Text;
                            result = DialogResult.OK;
                            this.Close();
                        }
                        else
                        {
                            MessageBox.Show(MessageResource.ReportsTimeScaleRange, MessageResource.ReportsTimeScale, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            textBoxUserInput.Clear();
                        }
                    }

                }
                else if (radioBtnUserScale.Checked)
                {
                    graphView.XAutoScale = false;
                    graphView.XUserInput = false;
                    graphView.XUserScale = true;
                    // Text is the selected item's display string, which GetTimeScaleEnum maps back
                    // to the enum; with nothing selected it matches no item and yields the
                    // twelve-hour default.
                    graphView.XUserScaleValue = GetTimeScaleEnum(listBoxUserScale.Text);
                    result = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// TextBox user input text changed event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxUserInput_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                float dummy;
                string chr;

                // Each time the text changes, anything that does not parse as a Number in
                // Utilities.culture loses its last character. Clear and AppendText raise this
                // event again, so trimming repeats until the text parses or is empty: "12a"
                // becomes "12", and "ab" becomes "a" and then "".
                if (textBoxUserInput.Text.Length != 0)
                {
                    if (!float.TryParse(textBoxUserInput.Text, System.Globalization.NumberStyles.Number, Utilities.culture, out dummy))
                    {
                        chr = textBoxUserInput.Text.Remove(textBoxUserInput.Text.Length - 1);
                        textBoxUserInput.Clear();
                        textBoxUserInput.AppendText(chr);
                    }
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        #endregion

        #region public override methods

        /// <summary>
        /// function to set the current language
        /// </summary>
        public override void Localize()
        {
            AuditHandler.Trace("Enter: _Localize");

            // Only the item suffixes come from resources; the numbers are fixed, and
            // GetTimeScaleEnum searches for those same digits and suffixes.
            this.Text = ControlResource.Reports_TimeScale;

            // populate listboxUserScale
            listBoxUserScale.Items.Add("12 " + ControlResource.Reports_TimeScale_HoursWindow);
            listBoxUserScale.Items.Add("24 " + ControlResource.Reports_TimeScale_HoursWindow);
            listBoxUserScale.Items.Add("7 " + ControlResource.Reports_TimeScale_DaysWindow);
            listBoxUserScale.Items.Add("30 " + ControlResource.Reports_TimeScale_DaysWindow);
            listBoxUserScale.Items.Add("45 " + ControlResource.Reports_TimeScale_DaysWindow);

            btnCancel.Text = ControlResource.Cancel;
            btnOK.Text = ControlResource.OK;
            labelHoursWindow.Text = ControlResource.Reports_TimeScale_HoursWindow;
            radioBtnAutoScale.Text = ControlResource.Reports_TimeScale_AutoScale;
            radioBtnUserInput.Text = ControlResource.Reports_TimeScale_UserInput;
            radioBtnUserScale.Text = ControlResource.Reports_TimeScale_UserScale;

            AuditHandler.Trace("Exit: _Localize");
        }

        #endregion

        /// <summary>
        /// Method to inverse lookup enum for timescale
        /// </summary>
        /// <param name="scale"></param>
        /// <returns></returns>
        private TimeScaleUserScale GetTimeScaleEnum(string scale)
        {
            // Twelve hours is the result when no branch matches, for example for an empty string.
            TimeScaleUserScale value = TimeScaleUserScale.Twelve_HrsPerWin;
            // An item matches only if it contains both the number and the matching unit text,
            // which keeps, for example, "7" from matching an hours item. The branches are tried in
            // order and the first match wins.
            if (scale.Contains("12") && scale.Contains(ControlResource.Reports_TimeScale_HoursWindow))
            {
                value = TimeScaleUserScale.Twelve_HrsPerWin;
            }
            else if (scale.Contains("24") && scale.Contains(ControlResource.Reports_TimeScale_HoursWindow))
            {
                value = TimeScaleUserScale.TwentyFour_HrsPerWin;
            }
            else if (scale.Contains("7") && scale.Contains(ControlResource.Reports_TimeScale_DaysWindow))
            {
                value = TimeScaleUserScale.Seven_DaysPerWin;
            }
            else if (scale.Contains("30") && scale.Contains(ControlResource.Reports_TimeScale_DaysWindow))
            {
                value = TimeScaleUserScale.Thirty_DaysPerWin;
            }
            else if (scale.Contains("45") && scale.Contains(ControlResource.Reports_TimeScale_DaysWindow))
            {
                value = TimeScaleUserScale.FortyFive_DaysPerWin;
            }

            return value;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created resources; it is disposed only on an explicit
            // Dispose, and the base form is always disposed afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initialize the components
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.radioBtnAutoScale = new System.Windows.Forms.RadioButton();
            this.radioBtnUserScale = new System.Windows.Forms.RadioButton();
            this.listBoxUserScale = new System.Windows.Forms.ListBox();
            this.radioBtnUserInput = new System.Windows.Forms.RadioButton();
            this.textBoxUserInput = new System.Windows.Forms.TextBox();
            this.labelHoursWindow = new System.Windows.Forms.Label();
            this.groupBoxXScale = new System.Windows.Forms.GroupBox();
            this.groupBoxXScale.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Location = new System.Drawing.Point(42, 217);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(71, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(144, 217);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // radioBtnAutoScale
            // 
            this.radioBtnAutoScale.AutoSize = true;
            this.radioBtnAutoScale.Checked = true;
            this.radioBtnAutoScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnAutoScale.Location = new System.Drawing.Point(5, 13);
            this.radioBtnAutoScale.Name = "radioBtnAutoScale";
            this.radioBtnAutoScale.Size = new System.Drawing.Size(87, 17);
            this.radioBtnAutoScale.TabIndex = 0;
            this.radioBtnAutoScale.TabStop = true;
            this.radioBtnAutoScale.Text = "Auto Scale";
            this.radioBtnAutoScale.UseVisualStyleBackColor = true;
            this.radioBtnAutoScale.CheckedChanged += new System.EventHandler(this.radioBtnAutoScale_CheckedChanged);
            // 
            // radioBtnUserScale
            // 
            this.radioBtnUserScale.AutoSize = true;
            this.radioBtnUserScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnUserScale.Location = new System.Drawing.Point(5, 47);
            this.radioBtnUserScale.Name = "radioBtnUserScale";
            this.radioBtnUserScale.Size = new System.Drawing.Size(87, 17);
            this.radioBtnUserScale.TabIndex = 1;
            this.radioBtnUserScale.Text = "User Scale";
            this.radioBtnUserScale.UseVisualStyleBackColor = true;
            this.radioBtnUserScale.CheckedChanged += new System.EventHandler(this.radioBtnUserScale_CheckedChanged);
            // 
            // listBoxUserScale
            // 
            this.listBoxUserScale.Enabled = false;
            this.listBoxUserScale.FormattingEnabled = true;
            this.listBoxUserScale.Location = new System.Drawing.Point(98, 53);
            this.listBoxUserScale.Name = "listBoxUserScale";
            this.listBoxUserScale.Size = new System.Drawing.Size(110, 82);
            this.listBoxUserScale.TabIndex = 2;
            // 
            // radioBtnUserInput
            // 
            this.radioBtnUserInput.AutoSize = true;
            this.radioBtnUserInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioBtnUserInput.Location = new System.Drawing.Point(5, 163);
            this.radioBtnUserInput.Name = "radioBtnUserInput";
            this.radioBtnUserInput.Size = new System.Drawing.Size(84, 17);
            this.radioBtnUserInput.TabIndex = 3;
            this.radioBtnUserInput.Text = "User Input";
            this.radioBtnUserInput.UseVisualStyleBackColor = true;
            this.radioBtnUserInput.CheckedChanged += new System.EventHandler(this.radioBtnUserInput_CheckedChanged);
            // 
            // textBoxUserInput
            // 
            this.textBoxUserInput.Enabled = false;
            this.textBoxUserInput.Location = new System.Drawing.Point(98, 160);
            this.textBoxUserInput.MaxLength = 3;
            this.textBoxUserInput.Name = "textBoxUserInput";
            this.textBoxUserInput.Size = new System.Drawing.Size(51, 20);
            this.textBoxUserInput.TabIndex = 4;
            this.textBoxUserInput.TextChanged += new System.EventHandler(this.textBoxUserInput_TextChanged);
            // 
            // labelHoursWindow
            // 
            this.labelHoursWindow.AutoSize = true;
            this.labelHoursWindow.Location = new System.Drawing.Point(155, 165);
            this.labelHoursWindow.Name = "labelHoursWindow";
            this.labelHoursWindow.Size = new System.Drawing.Size(79, 13);
            this.labelHoursWindow.TabIndex = 5;
            this.labelHoursWindow.Text = "Hours/Window";
            // 
            // groupBoxXScale
            // 
            this.groupBoxXScale.Controls.Add(this.labelHoursWindow);
            this.groupBoxXScale.Controls.Add(this.textBoxUserInput);
            this.groupBoxXScale.Controls.Add(this.radioBtnUserInput);
            this.groupBoxXScale.Controls.Add(this.listBoxUserScale);
            this.groupBoxXScale.Controls.Add(this.radioBtnUserScale);
            this.groupBoxXScale.Controls.Add(this.radioBtnAutoScale);
            this.groupBoxXScale.Location = new System.Drawing.Point(7, 2);
            this.groupBoxXScale.Name = "groupBoxXScale";
            this.groupBoxXScale.Size = new System.Drawing.Size(242, 198);
            this.groupBoxXScale.TabIndex = 9;
            this.groupBoxXScale.TabStop = false;
            // 
            // Reports_TimeScale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(256, 253);
            this.Controls.Add(this.groupBoxXScale);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Reports_TimeScale";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Time Scale";
            this.Load += new System.EventHandler(this.Reports_TimeScale_Load);
            this.groupBoxXScale.ResumeLayout(false);
            this.groupBoxXScale.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// btnCancel has no click handler; its DialogResult of Cancel is assigned to the form when
        /// clicked, and the graph view and the result field are left unchanged.
        /// </summary>
        private Button btnOK;
        private Button btnCancel;
        private RadioButton radioBtnAutoScale;
        private RadioButton radioBtnUserScale;
        private ListBox listBoxUserScale;
        private RadioButton radioBtnUserInput;
        /// <summary>
        /// The designer sets MaxLength to 3, so "168" can be typed but no four-digit value can, and
        /// the TextChanged filter only ever sees short strings.
        /// </summary>
        private TextBox textBoxUserInput;
        private Label labelHoursWindow;
        private GroupBox groupBoxXScale;
    }
}
