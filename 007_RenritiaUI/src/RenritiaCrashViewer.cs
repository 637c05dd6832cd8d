/*
 * Runs the error-log query against the audit SQLite connection and binds the first returned table
 * to a read-only grid. This happens when the form loads and again whenever Refresh is clicked.
 * Selecting a row copies its first cell in full into the multiline box below the grid. A failed
 * load is not rethrown: its message appears in a box titled with the form's caption, and the grid
 * keeps whatever it showed before.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.DataAccess;

namespace Renritia.UI
{
    /// <summary>
    /// Shows the errors the program has logged (the error log of the audit database), newest
    /// first. Offered only while DEBUG_ZENITH_APPLICATION is "true".
    /// </summary>
    public class RenritiaCrashViewer : Form
    {
        /// <summary>
        /// A key passed to QuerySection.ReadQueryString to obtain the query text, not SQL itself.
        /// </summary>
        private const string GetErrorLogQuery = "GetErrorLog";

        public RenritiaCrashViewer()
        {
            InitializeComponent();
        }

        private void RenritiaCrashViewer_Load(object sender, EventArgs e)
        {
            LoadErrors();
        }

        private void LoadErrors()
        {
            try
            {
                DataSet errors = SQLiteHelper.ExecuteDataset(Utilities.GetZenithAuditsConnectionString(), QuerySection.ReadQueryString(GetErrorLogQuery));
                // A data set with no tables empties the grid instead of failing on Tables[0].
                dgvErrors.DataSource = errors.Tables.Count > 0 ? errors.Tables[0] : null;
                // The detail box is emptied after every load and filled again only when the grid's
                // selection changes.
                txtError.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads column index 0, so the query must return the error text as its first column. When
        /// there is no current row the box is emptied.
        /// </summary>
        private void dgvErrors_SelectionChanged(object sender, EventArgs e)
        {
            // The whole text of the selected error, which the grid cuts short.
            txtError.Text = dgvErrors.CurrentRow == null ? string.Empty : Convert.ToString(dgvErrors.CurrentRow.Cells[0].Value);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadErrors();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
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
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvErrors;
        private System.Windows.Forms.TextBox txtError;
        private System.Windows.Forms.FlowLayoutPanel flpButtons;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnClose;

        private void InitializeComponent()
        {
            this.dgvErrors = new System.Windows.Forms.DataGridView();
            this.txtError = new System.Windows.Forms.TextBox();
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErrors)).BeginInit();
            this.flpButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvErrors
            // 
            this.dgvErrors.AllowUserToAddRows = false;
            this.dgvErrors.AllowUserToDeleteRows = false;
            this.dgvErrors.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvErrors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvErrors.MultiSelect = false;
            this.dgvErrors.Name = "dgvErrors";
            this.dgvErrors.ReadOnly = true;
            this.dgvErrors.RowHeadersVisible = false;
            this.dgvErrors.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvErrors.TabIndex = 0;
            this.dgvErrors.SelectionChanged += new System.EventHandler(this.dgvErrors_SelectionChanged);
            // 
            // txtError
            // 
            this.txtError.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtError.Multiline = true;
            this.txtError.Name = "txtError";
            this.txtError.ReadOnly = true;
            this.txtError.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtError.Size = new System.Drawing.Size(700, 140);
            this.txtError.TabIndex = 1;
            this.txtError.WordWrap = false;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 0;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // flpButtons
            // 
            this.flpButtons.AutoSize = true;
            this.flpButtons.Controls.Add(this.btnClose);
            this.flpButtons.Controls.Add(this.btnRefresh);
            this.flpButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.TabIndex = 2;
            // 
            // RenritiaCrashViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(700, 480);
            this.Controls.Add(this.dgvErrors);
            this.Controls.Add(this.txtError);
            this.Controls.Add(this.flpButtons);
            this.Name = "RenritiaCrashViewer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Crash Viewer";
            this.Load += new System.EventHandler(this.RenritiaCrashViewer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvErrors)).EndInit();
            this.flpButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
