/*
 * Shows the open ZAX data as a read-only grid bound to CDataZAX.TabularViewTable and tracks one
 * current record. That record's index points both at a grid row and at the same position in
 * CDataZAX.ActualDateList. UpdateView reloads the table and goes back to record 0. Every
 * navigation handler moves m_CurrentDateIndex and then calls ShowCurrentRecord, which clamps the
 * index, selects and scrolls to the row, shows its date and sets which tool bar buttons are
 * enabled. Print, preview and the report export hand the grid, index and date to
 * TabularDataViewer; ExportTabular writes delimited text itself using the same row-to-date
 * pairing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.Document;
using Renritia.UI.Reports;

namespace Renritia.UI
{
    /// <summary>
    /// The tabular view of an open ZAX file: one row per record (date, time and the sensors), with
    /// the current record's day stepped through from the tool bar. It is printed, previewed and
    /// exported whole or for the current day.
    /// </summary>
    public class Reports_ZAX : BaseForm
    {
        /// <summary>
        /// Kept only to read ExportEntireFile when exporting through the report viewer.
        /// </summary>
        private MainForm mainForm;
        /// <summary>
        /// Index of the current record, used both as a grid row index and as an index into
        /// CDataZAX.ActualDateList, so the two must stay in the same order.
        /// </summary>
        private int m_CurrentDateIndex;

        public Reports_ZAX(MainForm mainForm)
        {
            this.mainForm = mainForm;
            InitializeComponent();
        }

        /// <summary>
        /// The date of the current record.
        /// </summary>
        public DateTime currentDate
        {
            get
            {
                // Falls back to ActualStartDate when there is no date list or the index is past
                // its end, for example while the table is still empty.
                return CDataZAX.ActualDateList != null && m_CurrentDateIndex < CDataZAX.ActualDateList.Count
                    ? CDataZAX.ActualDateList[m_CurrentDateIndex] : CDataZAX.ActualStartDate;
            }
        }

        private void Reports_ZAX_Load(object sender, EventArgs e)
        {
            try
            {
                Localize();
                // Localize runs first so the tool tips are set before the data is shown; any
                // failure in either goes to HandleException.
                UpdateView();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Reloads the table of the open ZAX file and shows it from its first record.
        /// </summary>
        public void UpdateView()
        {
            CDataZAX.LoadDataTableForTabularZAX();
            dgvZAX.DataSource = CDataZAX.TabularViewTable;
            foreach (DataGridViewColumn column in dgvZAX.Columns)
            {
                // Sorting is switched off because row i must keep matching ActualDateList[i]; a
                // sorted grid would pair rows with the wrong dates in navigation and export.
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            m_CurrentDateIndex = 0;
            ShowCurrentRecord();
        }

        private void ShowCurrentRecord()
        {
            // An empty table blanks the label and returns before any row is indexed, leaving the
            // buttons as they were.
            if (dgvZAX.Rows.Count == 0)
            {
                lblCurrentDate.Text = string.Empty;
                return;
            }
            // Clamps the index to 0..Count-1, so 12 with 10 rows becomes 9.
            m_CurrentDateIndex = Math.Max(0, Math.Min(m_CurrentDateIndex, dgvZAX.Rows.Count - 1));
            dgvZAX.ClearSelection();
            dgvZAX.Rows[m_CurrentDateIndex].Selected = true;
            dgvZAX.FirstDisplayedScrollingRowIndex = m_CurrentDateIndex;
            lblCurrentDate.Text = currentDate.ToShortDateString();
            // The start and previous buttons work only past the first row, and the end and next
            // buttons only before the last.
            tsbLeft.Enabled = tsbStartDate.Enabled = m_CurrentDateIndex > 0;
            tsbRight.Enabled = tsbEndDate.Enabled = m_CurrentDateIndex < dgvZAX.Rows.Count - 1;
        }

        #region Navigation

        private void tsbStartDate_Click(object sender, EventArgs e)
        {
            m_CurrentDateIndex = 0;
            ShowCurrentRecord();
        }

        private void tsbEndDate_Click(object sender, EventArgs e)
        {
            m_CurrentDateIndex = dgvZAX.Rows.Count - 1;
            ShowCurrentRecord();
        }

        /// <summary>
        /// The first record of the previous day.
        /// </summary>
        private void tsbLeft_Click(object sender, EventArgs e)
        {
            DateTime day = currentDate.Date;
            int index = m_CurrentDateIndex;
            // Assuming the dates run in ascending order, the first loop walks back past every
            // record of the current day, and the second walks back to the first record of the
            // earlier day it reached. With days [D1, D1, D2, D2] and index 3, the first loop stops
            // at 1 (D1) and the second moves to 0. On the first day, it lands on record 0.
            while (index > 0 && CDataZAX.ActualDateList[index].Date >= day)
            {
                index--;
            }
            DateTime previousDay = CDataZAX.ActualDateList[index].Date;
            while (index > 0 && CDataZAX.ActualDateList[index - 1].Date == previousDay)
            {
                index--;
            }
            m_CurrentDateIndex = index;
            ShowCurrentRecord();
        }

        /// <summary>
        /// The first record of the next day.
        /// </summary>
        private void tsbRight_Click(object sender, EventArgs e)
        {
            DateTime day = currentDate.Date;
            int index = m_CurrentDateIndex;
            // Moves forward until the first record whose day is later than the current one; with
            // [D1, D1, D2] and index 0 it stops at 2. On the last day it stops on the last record.
            while (index < CDataZAX.ActualDateList.Count - 1 && CDataZAX.ActualDateList[index].Date <= day)
            {
                index++;
            }
            m_CurrentDateIndex = index;
            ShowCurrentRecord();
        }

        private void dgvZAX_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // Only the index and the label change here; the grid's full-row select already
                // highlights the clicked row, and header clicks (row -1) are ignored.
                m_CurrentDateIndex = e.RowIndex;
                lblCurrentDate.Text = currentDate.ToShortDateString();
            }
        }

        #endregion

        #region Print and export

        public void ShowPrintPreview(bool printEntireFile)
        {
            new TabularDataViewer(printEntireFile, m_CurrentDateIndex, currentDate, dgvZAX).ShowDialog();
        }

        public void PrintEntireTabularFile(bool printEntireFile)
        {
            new TabularDataViewer(printEntireFile, m_CurrentDateIndex, currentDate, dgvZAX).ShowDialog();
        }

        /// <summary>
        /// Exports through the report viewer (PDF or Excel), for the range chosen before.
        /// </summary>
        public void ExportZAXTabular()
        {
            new TabularDataViewer(mainForm.ExportEntireFile, m_CurrentDateIndex, currentDate, dgvZAX).ShowDialog();
        }

        /// <summary>
        /// Writes the table, whole or the current day only, as delimited text: comma separated for
        /// ".csv", tab separated otherwise. The first line holds the column names.
        /// </summary>
        public void ExportTabular(string exportFile, string extention, bool exportEntireFile)
        {
            // The extension match ignores case, so ".CSV" also gives commas; any other extension,
            // such as ".txt", gives tabs.
            string delimiter = string.Equals(extention, ".csv", StringComparison.OrdinalIgnoreCase) ? "," : "\t";
            DateTime day = currentDate.Date;
            // Overwrites any existing file. The header line is written even when no row passes the
            // filter.
            using (StreamWriter writer = new StreamWriter(exportFile, false, Encoding.UTF8))
            {
                List<string> cells = new List<string>();
                foreach (DataGridViewColumn column in dgvZAX.Columns)
                {
                    cells.Add(column.HeaderText);
                }
                writer.WriteLine(string.Join(delimiter, cells.ToArray()));
                for (int i = 0; i < dgvZAX.Rows.Count; i++)
                {
                    // Row i is filtered by ActualDateList[i]; only rows on the current record's
                    // calendar day are kept when not exporting the whole file.
                    if (!exportEntireFile && CDataZAX.ActualDateList[i].Date != day)
                    {
                        continue;
                    }
                    cells.Clear();
                    foreach (DataGridViewCell cell in dgvZAX.Rows[i].Cells)
                    {
                        // Cell values are written as their string form with no quoting;
                        // Convert.ToString turns a null cell into an empty string.
                        cells.Add(Convert.ToString(cell.Value));
                    }
                    writer.WriteLine(string.Join(delimiter, cells.ToArray()));
                }
            }
        }

        #endregion

        public override void Localize()
        {
            tsbStartDate.ToolTipText = MessageResource.Reports_TabularEventsSensors_ToolTipStartDate;
            tsbEndDate.ToolTipText = MessageResource.Reports_TabularEventsSensors_ToolTipEndDate;
            tsbLeft.ToolTipText = MessageResource.Reports_TabularEventsSensors_ToolTipPreviousDate;
            tsbRight.ToolTipText = MessageResource.Reports_TabularEventsSensors_ToolTipNextDate;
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
        private System.Windows.Forms.ToolStrip tsNavigation;
        private System.Windows.Forms.ToolStripButton tsbStartDate;
        private System.Windows.Forms.ToolStripButton tsbLeft;
        private System.Windows.Forms.ToolStripLabel lblCurrentDate;
        private System.Windows.Forms.ToolStripButton tsbRight;
        private System.Windows.Forms.ToolStripButton tsbEndDate;
        private System.Windows.Forms.DataGridView dgvZAX;

        /// <summary>
        /// Builds the tool bar and grid and wires the navigation, cell click and Load handlers used
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            this.tsNavigation = new System.Windows.Forms.ToolStrip();
            this.tsbStartDate = new System.Windows.Forms.ToolStripButton();
            this.tsbLeft = new System.Windows.Forms.ToolStripButton();
            this.lblCurrentDate = new System.Windows.Forms.ToolStripLabel();
            this.tsbRight = new System.Windows.Forms.ToolStripButton();
            this.tsbEndDate = new System.Windows.Forms.ToolStripButton();
            this.dgvZAX = new System.Windows.Forms.DataGridView();
            this.tsNavigation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvZAX)).BeginInit();
            this.SuspendLayout();
            // 
            // tsNavigation
            // 
            this.tsNavigation.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsNavigation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbStartDate,
            this.tsbLeft,
            this.lblCurrentDate,
            this.tsbRight,
            this.tsbEndDate});
            this.tsNavigation.Name = "tsNavigation";
            this.tsbStartDate.Name = "tsbStartDate";
            this.tsbStartDate.Text = "|<";
            this.tsbStartDate.Click += new System.EventHandler(this.tsbStartDate_Click);
            this.tsbLeft.Name = "tsbLeft";
            this.tsbLeft.Text = "<";
            this.tsbLeft.Click += new System.EventHandler(this.tsbLeft_Click);
            this.lblCurrentDate.Name = "lblCurrentDate";
            this.tsbRight.Name = "tsbRight";
            this.tsbRight.Text = ">";
            this.tsbRight.Click += new System.EventHandler(this.tsbRight_Click);
            this.tsbEndDate.Name = "tsbEndDate";
            this.tsbEndDate.Text = ">|";
            this.tsbEndDate.Click += new System.EventHandler(this.tsbEndDate_Click);
            // 
            // dgvZAX
            // 
            this.dgvZAX.AllowUserToAddRows = false;
            this.dgvZAX.AllowUserToDeleteRows = false;
            this.dgvZAX.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvZAX.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvZAX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvZAX.Name = "dgvZAX";
            this.dgvZAX.ReadOnly = true;
            this.dgvZAX.RowHeadersVisible = false;
            this.dgvZAX.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvZAX.TabIndex = 1;
            this.dgvZAX.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvZAX_CellClick);
            // 
            // Reports_ZAX
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.dgvZAX);
            this.Controls.Add(this.tsNavigation);
            this.Name = "Reports_ZAX";
            this.Text = "ZAX File View";
            this.Load += new System.EventHandler(this.Reports_ZAX_Load);
            this.tsNavigation.ResumeLayout(false);
            this.tsNavigation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvZAX)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
