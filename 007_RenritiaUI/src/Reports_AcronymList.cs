/*
 * Fills a two-column grid with one row for each enabled sensor in SensorFilter.SensorDic that has
 * an acronym, then sorts the rows by acronym. For en-US the sensor column shows the sensor's
 * stored text; for other cultures LanguageReportText supplies the text by sensor name.
 * UIManager.AcronymListOff becomes false only after a load succeeds and true whenever the form
 * closes. An exception during loading is logged, leaves the flag unchanged and may leave the grid
 * partly filled.
 */
using System;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.Document;
using Utilities = Renritia.Document.Utilities;
using Document;

namespace Renritia.UI
{
    /// <summary>
    /// Lists the acronyms the graphs and tables of the open data file use, with the sensor each
    /// one stands for.
    /// </summary>
    public class Reports_AcronymList : BaseForm
    {
        /// <summary>
        /// The key of the acronym list window in the main form.
        /// </summary>
        private const string AcronymListWindowKey = "AcronymListWindow";

        private MainForm mainForm;

        public Reports_AcronymList(MainForm mainForm)
        {
            this.mainForm = mainForm;
            InitializeComponent();
        }

        /// <summary>
        /// The key the main form keeps this window under.
        /// </summary>
        public string GetEventType()
        {
            return AcronymListWindowKey;
        }

        private void Reports_AcronymList_Load(object sender, EventArgs e)
        {
            try
            {
                Localize();
                // Cleared first so rows are never appended to an earlier fill.
                dgvAcronyms.Rows.Clear();
                foreach (strSensors sensor in SensorFilter.SensorDic.Values)
                {
                    // Disabled sensors are skipped, and so are sensors whose acronym is null or
                    // empty. For example, an enabled sensor with acronym "" is not listed.
                    if (!sensor.bEnable || string.IsNullOrEmpty(sensor.Acronym))
                    {
                        continue;
                    }
                    // Only en-US shows the sensor text as stored; other cultures look the name up.
                    string text = Utilities.dynamicCulture.Name == "en-US" ? sensor.sensorText : LanguageReportText.GetOtherLanguageText(sensor.sensorName);
                    dgvAcronyms.Rows.Add(sensor.Acronym, text);
                }
                // Sorting happens after every row is added, so the dictionary's order does not
                // decide the order shown.
                dgvAcronyms.Sort(dgvAcronyms.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
                // Reached only when the list was filled without an exception.
                UIManager.AcronymListOff = false;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Reports_AcronymList_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every way of closing, including the Close button and Escape through
            // CancelButton.
            UIManager.AcronymListOff = true;
        }

        /// <summary>
        /// Called at the start of Load, so the designer texts are replaced before the form is
        /// shown.
        /// </summary>
        public override void Localize()
        {
            this.Text = ControlResource.Reports_AcronymList;
            btnClose.Text = ControlResource.Reports_EventInfo_btnClose;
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
        /// <summary>
        /// Never assigned in InitializeComponent, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dgvAcronyms;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAcronym;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSensor;
        private System.Windows.Forms.Button btnClose;

        private void InitializeComponent()
        {
            this.dgvAcronyms = new System.Windows.Forms.DataGridView();
            this.colAcronym = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSensor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAcronyms)).BeginInit();
            this.SuspendLayout();
            this.colAcronym.HeaderText = "Acronym";
            this.colAcronym.Name = "colAcronym";
            this.colAcronym.ReadOnly = true;
            this.colAcronym.FillWeight = 30F;
            this.colSensor.HeaderText = "Sensor";
            this.colSensor.Name = "colSensor";
            this.colSensor.ReadOnly = true;
            this.dgvAcronyms.AllowUserToAddRows = false;
            this.dgvAcronyms.AllowUserToDeleteRows = false;
            this.dgvAcronyms.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvAcronyms.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAcronyms.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvAcronyms.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAcronym,
            this.colSensor});
            this.dgvAcronyms.Location = new System.Drawing.Point(8, 8);
            this.dgvAcronyms.Name = "dgvAcronyms";
            this.dgvAcronyms.ReadOnly = true;
            this.dgvAcronyms.RowHeadersVisible = false;
            this.dgvAcronyms.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAcronyms.Size = new System.Drawing.Size(360, 380);
            this.dgvAcronyms.TabIndex = 0;
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(293, 396);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(376, 427);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dgvAcronyms);
            this.Name = "Reports_AcronymList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Acronym List";
            this.Load += new System.EventHandler(this.Reports_AcronymList_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Reports_AcronymList_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAcronyms)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
