/*
 * Runs as a dialog that shows the current model number and family and lists the models it may
 * convert to. It reads that list from the SettingsStrategy configuration section, under the
 * provider keyed by the current model number. OK asks for a target file through a save dialog,
 * stores the choice in the static fields, and closes the form with DialogResult.OK. The static
 * fields are written only on that path, so a caller can read them after the dialog returns OK.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.DataLink;
using static Renritia.Common.Enumerations;

namespace Renritia.UI
{
    /// <summary>
    /// Chooses the model a settings file is converted to, from the models its provider names in
    /// the ConvertModel setting (comma separated), and the file the converted settings are saved
    /// to. The choice is kept in ConvertModelNumber, ConvertSaveFileName (full path) and
    /// ConvertSaveActualFileName (name only).
    /// </summary>
    public class ConvertToZenDotSet : BaseForm
    {
        /// <summary>
        /// Static, so the values are shared by every instance. Neither Load nor a cancelled save
        /// dialog resets them, and they keep the values from the last accepted conversion.
        /// </summary>
        public static string ConvertModelNumber = string.Empty;
        public static string ConvertSaveFileName = string.Empty;
        public static string ConvertSaveActualFileName = string.Empty;

        private string currentModelNumber;
        private string currentModelFamily;
        private EnumSetupModes setupMode;

        public ConvertToZenDotSet(string modelNumber, string modelFamily, EnumSetupModes setupMode)
        {
            this.currentModelNumber = modelNumber;
            this.currentModelFamily = modelFamily;
            this.setupMode = setupMode;
            InitializeComponent();
        }

        private void ConvertToZenDotSet_Load(object sender, EventArgs e)
        {
            try
            {
                Localize();
                lblCurModelNoValue.Text = currentModelNumber;
                lblCurrModelFlyValue.Text = currentModelFamily;
                cbConvertTo.Items.Clear();
                // The as cast gives null when the section is missing or is of another type. In
                // that case no provider is looked up and the list stays empty.
                ControllerManagerSectionHandler section = ConfigurationManager.GetSection("SettingsStrategy") as ControllerManagerSectionHandler;
                ProviderSettings provider = section == null ? null : section.Providers[currentModelNumber];
                if (provider != null && provider.Parameters["ConvertModel"] != null)
                {
                    // Splits on commas, trims each part and skips empty parts. For example, "A, B
                    // ,,C" adds A, B and C.
                    foreach (string model in provider.Parameters["ConvertModel"].Split(','))
                    {
                        if (model.Trim().Length > 0)
                        {
                            cbConvertTo.Items.Add(model.Trim());
                        }
                    }
                }
                if (cbConvertTo.Items.Count > 0)
                {
                    cbConvertTo.SelectedIndex = 0;
                }
                // OK stays disabled when no model was found. With at least one model,
                // SelectedIndex 0 above gives btnOk_Click a selected item.
                btnOk.Enabled = cbConvertTo.Items.Count > 0;
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the form still opens with whatever was filled in
                // before the failure.
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog saveFile = new SaveFileDialog();
                saveFile.Title = ControlResource.ConvertToZenDotSet_FormName;
                // Offers only files of the setup file type, and the default file name is the
                // chosen model.
                saveFile.Filter = "Setup Files (*" + ConstantResource.DotSetFileType + ")|*" + ConstantResource.DotSetFileType;
                saveFile.RestoreDirectory = true;
                saveFile.AddExtension = true;
                saveFile.FileName = cbConvertTo.SelectedItem.ToString();
                // A cancelled save dialog returns with the form still open and the static fields
                // left as they were.
                if (saveFile.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                ConvertModelNumber = cbConvertTo.SelectedItem.ToString();
                ConvertSaveFileName = saveFile.FileName;
                // Keeps only the name part of the chosen path. For example, a path of C:\dir\A
                // plus the extension gives A plus the extension.
                ConvertSaveActualFileName = Path.GetFileName(saveFile.FileName);
                // Setting DialogResult ends ShowDialog for a caller that opened this form modally.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Called from Load, it replaces the designer's fixed texts with resource strings.
        /// </summary>
        public override void Localize()
        {
            this.Text = ControlResource.ConvertToZenDotSet_FormName;
            lblCurModelNo.Text = ControlResource.ConvertToZenDotSet_lblCurModelNo_Text;
            lblCurrModelFly.Text = ControlResource.ConvertToZenDotSet_lblCurrModelFly_Text;
            lblCovertTo.Text = ControlResource.ConvertToZenDotSet_lblCovertTo_Text;
            btnOk.Text = ControlResource.ConvertToZenDotSet_btnOk_Text;
            btnCancel.Text = ControlResource.ConvertToZenDotSet_btnCancel_Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblCurModelNo;
        private System.Windows.Forms.Label lblCurModelNoValue;
        private System.Windows.Forms.Label lblCurrModelFly;
        private System.Windows.Forms.Label lblCurrModelFlyValue;
        private System.Windows.Forms.Label lblCovertTo;
        private System.Windows.Forms.ComboBox cbConvertTo;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.lblCurModelNo = new System.Windows.Forms.Label();
            this.lblCurModelNoValue = new System.Windows.Forms.Label();
            this.lblCurrModelFly = new System.Windows.Forms.Label();
            this.lblCurrModelFlyValue = new System.Windows.Forms.Label();
            this.lblCovertTo = new System.Windows.Forms.Label();
            this.cbConvertTo = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblCurModelNo.AutoSize = true;
            this.lblCurModelNo.Location = new System.Drawing.Point(12, 15);
            this.lblCurModelNo.Name = "lblCurModelNo";
            this.lblCurModelNo.Text = "Current Model Number";
            this.lblCurModelNoValue.AutoSize = true;
            this.lblCurModelNoValue.Location = new System.Drawing.Point(150, 15);
            this.lblCurModelNoValue.Name = "lblCurModelNoValue";
            this.lblCurrModelFly.AutoSize = true;
            this.lblCurrModelFly.Location = new System.Drawing.Point(12, 40);
            this.lblCurrModelFly.Name = "lblCurrModelFly";
            this.lblCurrModelFly.Text = "Current Model Family";
            this.lblCurrModelFlyValue.AutoSize = true;
            this.lblCurrModelFlyValue.Location = new System.Drawing.Point(150, 40);
            this.lblCurrModelFlyValue.Name = "lblCurrModelFlyValue";
            this.lblCovertTo.AutoSize = true;
            this.lblCovertTo.Location = new System.Drawing.Point(12, 68);
            this.lblCovertTo.Name = "lblCovertTo";
            this.lblCovertTo.Text = "Convert To";
            this.cbConvertTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbConvertTo.FormattingEnabled = true;
            this.cbConvertTo.Location = new System.Drawing.Point(150, 65);
            this.cbConvertTo.Name = "cbConvertTo";
            this.cbConvertTo.Size = new System.Drawing.Size(160, 21);
            this.cbConvertTo.TabIndex = 0;
            this.btnOk.Location = new System.Drawing.Point(154, 100);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(235, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 135);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cbConvertTo);
            this.Controls.Add(this.lblCovertTo);
            this.Controls.Add(this.lblCurrModelFlyValue);
            this.Controls.Add(this.lblCurrModelFly);
            this.Controls.Add(this.lblCurModelNoValue);
            this.Controls.Add(this.lblCurModelNo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConvertToZenDotSet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Convert";
            this.Load += new System.EventHandler(this.ConvertToZenDotSet_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
