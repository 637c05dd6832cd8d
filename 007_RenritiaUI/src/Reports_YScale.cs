/*
 * A modal dialog that lets the user choose between automatic Y scaling and fixed limits for a
 * reports graph, and writes that choice back into the Reports_GraphView passed to the constructor.
 * On load it fills the limit boxes from the graph's stored user limits or, under auto scale, from
 * the range the graph currently shows. The right-axis group appears only for the all-sensors
 * graph. OK either switches the graph to auto scale, or checks every visible pair of limits
 * through ReadLimits before writing any of them, so a failed check leaves the graph unchanged and
 * the dialog open.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;
using static Renritia.Document.Enumerations;

namespace Renritia.UI
{
    /// <summary>
    /// class to select the Y axis scale of a reports trend graph: automatic, or between limits
    /// the user gives (for the right axis as well on the all sensors graph)
    /// </summary>
    public class Reports_YScale : BaseForm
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
        /// Constructor for YScale class
        /// </summary>
        /// <param name="graphview">Graph View control</param>
        public Reports_YScale(Reports_GraphView graphview)
        {
            // The Load and OK handlers read and write this view's scale properties directly, so it
            // must not be null.
            graphView = graphview;
            InitializeComponent();
        }
        #endregion

        #region Event Handler

        private void Reports_YScale_Load(object sender, EventArgs e)
        {
            try
            {
                Localize();
                // The visibility set here also decides, in btnOK_Click, whether the right-axis
                // limits are read and stored at all.
                bool hasRightAxis = graphView.graphType == GraphType.AllSensors;
                groupBoxRight.Visible = hasRightAxis;
                if (graphView.YUserScale)
                {
                    radioBtnUserScale.Checked = true;
                    // Limits are formatted with the same culture that ReadLimits parses with, so
                    // an unedited value reads back as the same number.
                    textBoxUpper.Text = graphView.YUpperLimit.ToString(Utilities.culture);
                    textBoxLower.Text = graphView.YLowerLimit.ToString(Utilities.culture);
                    textBoxRightUpper.Text = graphView.RightYUpperLimit.ToString(Utilities.culture);
                    textBoxRightLower.Text = graphView.RightYLowerLimit.ToString(Utilities.culture);
                }
                else
                {
                    // The limits start from the range the graph shows now.
                    radioBtnAutoScale.Checked = true;
                    textBoxUpper.Text = graphView.MaxYVal.ToString(Utilities.culture);
                    textBoxLower.Text = graphView.MinYVal.ToString(Utilities.culture);
                    textBoxRightUpper.Text = graphView.RightMaxYVal.ToString(Utilities.culture);
                    textBoxRightLower.Text = graphView.RightMinYVal.ToString(Utilities.culture);
                }
                // The designer already checks auto scale, so setting it again raises no
                // CheckedChanged; this explicit call is what disables the boxes in that case.
                EnableLimits(radioBtnUserScale.Checked);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the dialog can still open with some fields
                // left unfilled.
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        private void radioBtnUserScale_CheckedChanged(object sender, EventArgs e)
        {
            EnableLimits(radioBtnUserScale.Checked);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (radioBtnAutoScale.Checked)
                {
                    // Only the mode flags change here; the stored user limits are kept and can be
                    // reloaded the next time the dialog opens.
                    graphView.YAutoScale = true;
                    graphView.YUserScale = false;
                    result = DialogResult.OK;
                    this.Close();
                    return;
                }

                // The right-axis values need initial values because they are assigned only when
                // the right group is visible, yet they are still read further down.
                double upper, lower, rightUpper = 0, rightLower = 0;
                if (!ReadLimits(textBoxUpper, textBoxLower, MessageResource.ReportsYScaleUpperLimitValidation,
                    MessageResource.ReportsYScaleLowerLimitValidation, MessageResource.ReportsYScaleLowerandUpperLimitValidation, out upper, out lower))
                {
                    return;
                }
                // The && short-circuits, so hidden right-axis boxes are never parsed and their
                // text cannot block OK.
                if (groupBoxRight.Visible && !ReadLimits(textBoxRightUpper, textBoxRightLower, MessageResource.ReportsYScaleRightUpperLimitValidation,
                    MessageResource.ReportsYScaleRightLowerLimitValidation, MessageResource.ReportsYScaleRightLowerandUpperLimitValidation, out rightUpper, out rightLower))
                {
                    return;
                }

                // Nothing is written until every shown pair has passed, so the graph never ends up
                // holding only half of a new scale.
                graphView.YAutoScale = false;
                graphView.YUserScale = true;
                graphView.YUpperLimit = upper;
                graphView.YLowerLimit = lower;
                if (groupBoxRight.Visible)
                {
                    graphView.RightYUpperLimit = rightUpper;
                    graphView.RightYLowerLimit = rightLower;
                }
                result = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Besides this handler, the designer sets the button's DialogResult and makes it the
            // form's CancelButton, so Esc also leads here.
            result = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region Helpers

        private void EnableLimits(bool enabled)
        {
            // The right-axis boxes are toggled even while their group is hidden, which is harmless
            // because OK ignores them then.
            textBoxUpper.Enabled = textBoxLower.Enabled = enabled;
            textBoxRightUpper.Enabled = textBoxRightLower.Enabled = enabled;
        }

        /// <summary>
        /// Reads an upper and a lower limit; a missing or unreadable limit, or a lower limit not
        /// below the upper one, is reported and gives false.
        /// </summary>
        private bool ReadLimits(TextBox upperBox, TextBox lowerBox, string upperMessage, string lowerMessage, string orderMessage, out double upper, out double lower)
        {
            // Set first so the out parameter has a value when the upper parse fails and returns
            // early.
            lower = 0;
            // NumberStyles.Number accepts a sign, group separators and a decimal point but no
            // exponent, so "1e3" is rejected and reported as an upper-limit error.
            if (!double.TryParse(upperBox.Text, NumberStyles.Number, Utilities.culture, out upper))
            {
                MessageBox.Show(upperMessage, MessageResource.ReportsYScale, MessageBoxButtons.OK, MessageBoxIcon.Error);
                upperBox.Focus();
                return false;
            }
            if (!double.TryParse(lowerBox.Text, NumberStyles.Number, Utilities.culture, out lower))
            {
                MessageBox.Show(lowerMessage, MessageResource.ReportsYScale, MessageBoxButtons.OK, MessageBoxIcon.Error);
                lowerBox.Focus();
                return false;
            }
            // Equal limits are rejected too: lower 5 with upper 5 fails, while lower 0 with upper
            // 10 passes.
            if (lower >= upper)
            {
                MessageBox.Show(orderMessage, MessageResource.ReportsYScale, MessageBoxButtons.OK, MessageBoxIcon.Error);
                lowerBox.Focus();
                return false;
            }
            return true;
        }

        #endregion

        #region public override methods

        public override void Localize()
        {
            AuditHandler.Trace("Enter: _Localize");
            this.Text = MessageResource.ReportsYScale;
            btnCancel.Text = ControlResource.Cancel;
            btnOK.Text = ControlResource.OK;
            radioBtnAutoScale.Text = ControlResource.Reports_YScale_AutoScale;
            radioBtnUserScale.Text = ControlResource.Reports_YScale_UserScale;
            // The left-axis and right-axis labels share the same resource strings.
            labelUpper.Text = labelRightUpper.Text = ControlResource.Reports_YScale_UpperLimit;
            labelLower.Text = labelRightLower.Text = ControlResource.Reports_YScale_LowerLimit;
            AuditHandler.Trace("Exit: _Localize");
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposes only managed designer components, and only on an explicit Dispose call, not
            // from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton radioBtnAutoScale;
        private System.Windows.Forms.RadioButton radioBtnUserScale;
        private System.Windows.Forms.GroupBox groupBoxYScale;
        private System.Windows.Forms.GroupBox groupBoxRight;
        private System.Windows.Forms.Label labelUpper;
        private System.Windows.Forms.Label labelLower;
        private System.Windows.Forms.Label labelRightUpper;
        private System.Windows.Forms.Label labelRightLower;
        private System.Windows.Forms.TextBox textBoxUpper;
        private System.Windows.Forms.TextBox textBoxLower;
        private System.Windows.Forms.TextBox textBoxRightUpper;
        private System.Windows.Forms.TextBox textBoxRightLower;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// AcceptButton makes Enter run btnOK_Click, and the right-axis group's tab indexes restart
        /// at 0 because they are counted within that group.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxYScale = new System.Windows.Forms.GroupBox();
            this.radioBtnAutoScale = new System.Windows.Forms.RadioButton();
            this.radioBtnUserScale = new System.Windows.Forms.RadioButton();
            this.labelUpper = new System.Windows.Forms.Label();
            this.textBoxUpper = new System.Windows.Forms.TextBox();
            this.labelLower = new System.Windows.Forms.Label();
            this.textBoxLower = new System.Windows.Forms.TextBox();
            this.groupBoxRight = new System.Windows.Forms.GroupBox();
            this.labelRightUpper = new System.Windows.Forms.Label();
            this.textBoxRightUpper = new System.Windows.Forms.TextBox();
            this.labelRightLower = new System.Windows.Forms.Label();
            this.textBoxRightLower = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBoxYScale.SuspendLayout();
            this.groupBoxRight.SuspendLayout();
            this.SuspendLayout();
            this.radioBtnAutoScale.AutoSize = true;
            this.radioBtnAutoScale.Checked = true;
            this.radioBtnAutoScale.Location = new System.Drawing.Point(8, 16);
            this.radioBtnAutoScale.Name = "radioBtnAutoScale";
            this.radioBtnAutoScale.TabIndex = 0;
            this.radioBtnAutoScale.TabStop = true;
            this.radioBtnAutoScale.Text = "Auto Scale";
            this.radioBtnAutoScale.UseVisualStyleBackColor = true;
            this.radioBtnUserScale.AutoSize = true;
            this.radioBtnUserScale.Location = new System.Drawing.Point(8, 40);
            this.radioBtnUserScale.Name = "radioBtnUserScale";
            this.radioBtnUserScale.TabIndex = 1;
            this.radioBtnUserScale.Text = "User Scale";
            this.radioBtnUserScale.UseVisualStyleBackColor = true;
            this.radioBtnUserScale.CheckedChanged += new System.EventHandler(this.radioBtnUserScale_CheckedChanged);
            this.labelUpper.AutoSize = true;
            this.labelUpper.Location = new System.Drawing.Point(24, 68);
            this.labelUpper.Name = "labelUpper";
            this.labelUpper.Text = "Upper Limit";
            this.textBoxUpper.Location = new System.Drawing.Point(110, 65);
            this.textBoxUpper.Name = "textBoxUpper";
            this.textBoxUpper.Size = new System.Drawing.Size(80, 20);
            this.textBoxUpper.TabIndex = 2;
            this.labelLower.AutoSize = true;
            this.labelLower.Location = new System.Drawing.Point(24, 96);
            this.labelLower.Name = "labelLower";
            this.labelLower.Text = "Lower Limit";
            this.textBoxLower.Location = new System.Drawing.Point(110, 93);
            this.textBoxLower.Name = "textBoxLower";
            this.textBoxLower.Size = new System.Drawing.Size(80, 20);
            this.textBoxLower.TabIndex = 3;
            this.groupBoxYScale.Controls.Add(this.radioBtnAutoScale);
            this.groupBoxYScale.Controls.Add(this.radioBtnUserScale);
            this.groupBoxYScale.Controls.Add(this.labelUpper);
            this.groupBoxYScale.Controls.Add(this.textBoxUpper);
            this.groupBoxYScale.Controls.Add(this.labelLower);
            this.groupBoxYScale.Controls.Add(this.textBoxLower);
            this.groupBoxYScale.Location = new System.Drawing.Point(7, 2);
            this.groupBoxYScale.Name = "groupBoxYScale";
            this.groupBoxYScale.Size = new System.Drawing.Size(242, 124);
            this.groupBoxYScale.TabIndex = 0;
            this.groupBoxYScale.TabStop = false;
            this.labelRightUpper.AutoSize = true;
            this.labelRightUpper.Location = new System.Drawing.Point(24, 22);
            this.labelRightUpper.Name = "labelRightUpper";
            this.labelRightUpper.Text = "Upper Limit";
            this.textBoxRightUpper.Location = new System.Drawing.Point(110, 19);
            this.textBoxRightUpper.Name = "textBoxRightUpper";
            this.textBoxRightUpper.Size = new System.Drawing.Size(80, 20);
            this.textBoxRightUpper.TabIndex = 0;
            this.labelRightLower.AutoSize = true;
            this.labelRightLower.Location = new System.Drawing.Point(24, 50);
            this.labelRightLower.Name = "labelRightLower";
            this.labelRightLower.Text = "Lower Limit";
            this.textBoxRightLower.Location = new System.Drawing.Point(110, 47);
            this.textBoxRightLower.Name = "textBoxRightLower";
            this.textBoxRightLower.Size = new System.Drawing.Size(80, 20);
            this.textBoxRightLower.TabIndex = 1;
            this.groupBoxRight.Controls.Add(this.labelRightUpper);
            this.groupBoxRight.Controls.Add(this.textBoxRightUpper);
            this.groupBoxRight.Controls.Add(this.labelRightLower);
            this.groupBoxRight.Controls.Add(this.textBoxRightLower);
            this.groupBoxRight.Location = new System.Drawing.Point(7, 130);
            this.groupBoxRight.Name = "groupBoxRight";
            this.groupBoxRight.Size = new System.Drawing.Size(242, 78);
            this.groupBoxRight.TabIndex = 1;
            this.groupBoxRight.TabStop = false;
            this.groupBoxRight.Text = "Right Axis";
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Location = new System.Drawing.Point(42, 217);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(71, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(144, 217);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(256, 253);
            this.Controls.Add(this.groupBoxRight);
            this.Controls.Add(this.groupBoxYScale);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Reports_YScale";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Y Scale";
            this.Load += new System.EventHandler(this.Reports_YScale_Load);
            this.groupBoxYScale.ResumeLayout(false);
            this.groupBoxYScale.PerformLayout();
            this.groupBoxRight.ResumeLayout(false);
            this.groupBoxRight.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
