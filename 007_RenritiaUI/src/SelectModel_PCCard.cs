/*
 * Fills a list with the model families read from the master XML, leaving out Standard Micro. When
 * the user confirms a choice, it stores that entry's position in Utilities.gliCurrModelFamily and
 * sets selectModeldialog to OK. The caller reads selectModeldialog after the form closes, because
 * neither button sets the form's own DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;

namespace Renritia.UI
{
    /// <summary>
    /// Asks which model family a settings card is set up for when the current family (Standard
    /// Micro) is not offered by the setup screen. The choice becomes Utilities.gliCurrModelFamily,
    /// the index of the family in the setup screen's list (which leaves Standard Micro out);
    /// selectModeldialog tells whether the user chose one.
    /// </summary>
    public class SelectModel_PCCard : Form
    {
        /// <summary>
        /// Compared exactly and case-sensitively against each family name read from the master XML.
        /// </summary>
        private const string StandardMicroFamily = "Standard Micro";

        /// <summary>
        /// Stays Cancel unless OK is confirmed with a family selected.
        /// </summary>
        public DialogResult selectModeldialog = DialogResult.Cancel;

        public SelectModel_PCCard()
        {
            InitializeComponent();
        }

        private void SelectModel_PCCard_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = ControlResource.LabelFamily;
                lblFamily.Text = ControlResource.LabelFamily;
                lstFamilies.Items.Clear();
                // The stored index is the position in this filtered list: from [A, Standard Micro,
                // B], choosing B stores 1.
                foreach (string family in new MasterXMLReader().GetComboBoxValues("ModelFamily"))
                {
                    if (family != StandardMicroFamily)
                    {
                        lstFamilies.Items.Add(family);
                    }
                }
                if (lstFamilies.Items.Count > 0)
                {
                    lstFamilies.SelectedIndex = 0;
                }
                // With no families, nothing is selected and OK is disabled.
                btnOK.Enabled = lstFamilies.Items.Count > 0;
            }
            catch (Exception ex)
            {
                // Load failures are only logged, leaving the dialog in whatever state it reached.
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Also wired to a double-click on the list; it does nothing when no entry is selected.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lstFamilies.SelectedIndex < 0)
            {
                return;
            }
            Utilities.gliCurrModelFamily = lstFamilies.SelectedIndex;
            selectModeldialog = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            selectModeldialog = DialogResult.Cancel;
            this.Close();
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
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblFamily;
        private System.Windows.Forms.ListBox lstFamilies;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.lblFamily = new System.Windows.Forms.Label();
            this.lstFamilies = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblFamily.AutoSize = true;
            this.lblFamily.Location = new System.Drawing.Point(12, 12);
            this.lblFamily.Name = "lblFamily";
            this.lblFamily.Text = "Model Family";
            this.lstFamilies.FormattingEnabled = true;
            this.lstFamilies.Location = new System.Drawing.Point(12, 32);
            this.lstFamilies.Name = "lstFamilies";
            this.lstFamilies.Size = new System.Drawing.Size(240, 108);
            this.lstFamilies.TabIndex = 0;
            this.lstFamilies.DoubleClick += new System.EventHandler(this.btnOK_Click);
            this.btnOK.Location = new System.Drawing.Point(96, 150);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new System.Drawing.Point(177, 150);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(264, 185);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lstFamilies);
            this.Controls.Add(this.lblFamily);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectModel_PCCard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Model";
            this.Load += new System.EventHandler(this.SelectModel_PCCard_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
