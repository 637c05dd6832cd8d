/*
 * Shows a dialog where the user picks which sensors appear in reports, using a grid with one check
 * box row per available sensor. Rows are filled from SensorFilter and keyed by sensor name in each
 * row's Tag, and the same key is used to write each row's state back through
 * SensorFilter.UpdateSensor. OK and Save As copy the grid into SensorFilter and write it to a .sen
 * file, and Open Saved File reloads SensorFilter and rebuilds the grid. A check box placed over
 * the first column header mirrors whether every row is checked. On closing, a prompt appears if
 * the grid no longer matches SensorFilter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.Document;
using Utilities = Renritia.Document.Utilities;
using Renritia.Communication;
using Renritia.DataAccess;
using Renritia.Driver;
using Renritia.UI;
using System.Xml.Serialization;
using System.IO;
using System.Diagnostics;
using System.Threading;
using static Renritia.Document.Enumerations;
using Document;

namespace Renritia.UI
{
    /// <summary>
    /// Summary description for ReportsSensorFilter.
    /// </summary>
    public class Reports_SensorFilter : BaseForm
    {
        // This flag is meant to select/disable all sensors and used when button clicked event is fired
        private bool checkboxHeaderFlag = true;

        /// <summary>
        /// Public sensor table whose enumerator populateGrid hands to SensorFilter before it walks
        /// the sensors.
        /// </summary>
        public Dictionary<string, strSensors> SensorDic = new Dictionary<string, strSensors>();

        /// <summary>
        /// Owner form, used by OK to refresh the report screens once the filter has been saved.
        /// </summary>
        private MainForm mainForm;
        private System.ComponentModel.IContainer components;
        private DataGridView dgvReports_SensorFilter;
        private Button btnLoad;
        private Button btnSaveAs;
        private Label labelCurrentFile;
        private Button btnOK;
        private Button btnCancel;
        private GroupBox groupBox2;
        private Button btnSelectAll;
        private Button btnClearAll;
        private GroupBox gbSelection;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewCheckBoxColumn dgvDisplayState;
        private DataGridViewTextBoxColumn dgvSensorName;
        private DataGridViewTextBoxColumn dgvGraphType;
        private DataGridViewTextBoxColumn dgvLegend;

        /// <summary>
        /// The caller supplies the main form; the grid and the header check box are built later, in
        /// Load.
        /// </summary>
        public Reports_SensorFilter(MainForm mainForm)
        {
            this.mainForm = mainForm;
            InitializeComponent();

        }
        /// <summary>
        /// populate the columns to all the data points
        /// </summary>
        /// <Date>09/16/2008</Date>
        private void populateGrid(string FileName)
        {
            // The label shows the name returned by SensorFilter.GetFileName(), not the FileName
            // argument.
            labelCurrentFile.Text = ControlResource.CurrentFile + " : " + SensorFilter.GetFileName();

            strSensors sensor;
            int nRow = 0;
            // Row index -1 addresses the header cell of column 0. The check box is placed 20 px in
            // from that cell's right edge and 3 px down; for example, a header at X=1 with
            // Width=98 gives X=79.
            Rectangle rect = dgvReports_SensorFilter.GetCellDisplayRectangle(0, -1, true);
            rect.X = rect.Location.X + rect.Width - 20;
            rect.Y += 3;
            CheckBox checkboxHeader = new CheckBox();
            checkboxHeader.Name = "checkboxHeader";
            checkboxHeader.Size = new Size(18, 18);
            checkboxHeader.Location = rect.Location;
            checkboxHeader.Click += new EventHandler(checkboxHeader_Click);
            dgvReports_SensorFilter.Controls.Add(checkboxHeader);

            // SensorFilter is given a fresh enumerator so that GetNextEnableSensorForSensorWindow
            // starts from the first sensor; the loop ends when it returns false.
            SensorFilter.SensorDicEnumerator = SensorDic.GetEnumerator();
            while (SensorFilter.GetNextEnableSensorForSensorWindow(GraphType.AllSensors, out sensor))
            {
                // Sensors that are not available get no row, so grid rows and sensors need not
                // match one to one.
                if (sensor.bAvailable)
                {
                    DataGridViewTextBoxCell cell1 = new DataGridViewTextBoxCell();
                    DataGridViewTextBoxCell cell2 = new DataGridViewTextBoxCell();
                    DataGridViewTextBoxCell cell3 = new DataGridViewTextBoxCell();


                    // Only the en-US culture uses sensorText directly; every other culture looks
                    // up localized text by sensorName.
                    if (Utilities.dynamicCulture.Name == "en-US")
                    {
                        cell1.Value = sensor.sensorText;
                    }
                    else
                    {
                        cell1.Value = LanguageReportText.GetOtherLanguageText(sensor.sensorName);
                    }

                    cell2.Value = LanguageReportText.GetOtherLanguageText(sensor.SensorType);
                    cell3.Value = sensor.Acronym;


                    // Rows.Add() returns the index of the new empty row, and the typed cells below
                    // are then set on that row by column name.
                    nRow = dgvReports_SensorFilter.Rows.Add();

                    //Check box selection
                    DataGridViewCheckBoxCell cell = new DataGridViewCheckBoxCell();
                    // Any sensor that is not visible clears checkboxHeaderFlag. Nothing in this
                    // method sets the flag back to true.
                    cell.Value = sensor.bVisible;
                    if (sensor.bVisible == false)
                    {
                        //If any sensor selection is false that means we need to reset checkboxHeaderFlag to false
                        checkboxHeaderFlag = false;
                    }

                    dgvReports_SensorFilter.Rows[nRow].Cells["dgvDisplayState"] = cell;
                    dgvReports_SensorFilter.Rows[nRow].Cells["dgvSensorName"] = cell1;
                    dgvReports_SensorFilter.Rows[nRow].Cells["dgvGraphType"] = cell2;
                    dgvReports_SensorFilter.Rows[nRow].Cells["dgvLegend"] = cell3;
                    // The Tag keeps the untranslated sensorName, which UpdateSensor and
                    // GetSensorVisibility take as the key. The shown text may be localized, so it
                    // can't serve as that key.
                    dgvReports_SensorFilter.Rows[nRow].Tag = sensor.sensorName;

                    dgvReports_SensorFilter.Refresh();
                }
            }

            //Check header check box selection 
            checkboxHeader.Checked = checkboxHeaderFlag;

            // When there are rows, the header is set again from the actual cell values, which
            // overrides the flag set just above.
            if (dgvReports_SensorFilter.Rows.Count > 0)
            {
                ChangeTheValueOfSelecAllCheckBox();
            }
        }

        /// <summary>
        /// ckeckbox event to select and deselect all rows
        /// </summary>
        /// <Date>09/16/2008</Date>
        void checkboxHeader_Click(object sender, EventArgs e)
        {
            // EndEdit commits any cell still in edit mode so that its pending value doesn't
            // overwrite the value set by the loop.
            dgvReports_SensorFilter.EndEdit();
            for (int i = 0; i < dgvReports_SensorFilter.RowCount; i++)
            {
                // By the time Click fires, the header box has already toggled, so each row takes
                // its new Checked state. Find returns the first control named checkboxHeader.
                dgvReports_SensorFilter[0, i].Value = ((CheckBox)dgvReports_SensorFilter.Controls.Find("checkboxHeader", true)[0]).Checked;
            }
            dgvReports_SensorFilter.EndEdit();
            dgvReports_SensorFilter.Refresh();
        }

        /// <summary>
        /// Load the default settings
        /// the weblink sensors and sensor names saved to the sen file will be displayed in the groupbox
        /// Resturns nothing
        /// </summary>
        /// <Date>09/16/2008</Date>
        private void ReportsSensorFilter_Load(object sender, EventArgs e)
        {
            // The IU take some time to parse the filter file, hence a wait state is added till the file is parsed.
            while (!SensorFilter.bFileLoaded)
            {
                // Load is held on this thread, rechecking every 500 ms, until SensorFilter reports
                // its file parsed. If the flag is never set, the form never finishes loading.
                System.Threading.Thread.Sleep(500);
            }

            Localize();

            int dpiValue = 0;
            using (Graphics current = this.CreateGraphics())
            {
                dpiValue = (int)current.DpiX;
            }
            // Above 96 DPI, which is the 100% scale, rows grow from the designer's 18 px to 24 px
            // and the check box column widens from 98 to 130.
            if (dpiValue > 96)
            {
                dgvReports_SensorFilter.RowTemplate.Height = 24;
                dgvReports_SensorFilter.Columns[0].Width = 130;
            }

            // With no current filter file name, populateGrid is given the default file name.
            if (SensorFilter.m_strFileName == null)
            {
                populateGrid("DefaultFilter.sen");
            }
            else
            {
                populateGrid(SensorFilter.m_strFileName);
            }

            // The handler is attached after the grid is filled, so building the rows raises no
            // header updates.
            dgvReports_SensorFilter.CellContentClick += new DataGridViewCellEventHandler(dgvReports_SensorFilter_CellContentClick);
        }

        void dgvReports_SensorFilter_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Committing at once makes the clicked check box's new value visible before the header
            // is recomputed.
            dgvReports_SensorFilter.CommitEdit(DataGridViewDataErrorContexts.Commit);
            // The check box column header is excluded; there e.RowIndex is -1.
            if (dgvReports_SensorFilter.Columns[e.ColumnIndex] == dgvReports_SensorFilter.Columns["dgvDisplayState"] && e.RowIndex != -1)
            {
                ChangeTheValueOfSelecAllCheckBox();
            }

        }

        /// <summary>
        /// Localize the entire form based on the selected language
        /// </summary>
        /// <Date>09/16/2008</Date>
        void Localize()
        {
            AuditHandler.Trace("Enter: Reports_SensorFilter_Localize");

            // These keys must match the column Name values set in InitializeComponent.
            string colDisplayState = "dgvDisplayState";
            string colSensorName = "dgvSensorName";
            string colGraphType = "dgvGraphType";
            string colLegend = "dgvLegend";

            //Resourcing the group Box 'Sensor Filter'
            this.Text = ControlResource.Reports_SensorFilter;

            //Resourcing the buttons
            btnCancel.Text = ControlResource.Cancel;
            btnOK.Text = ControlResource.OK;
            btnSaveAs.Text = ControlResource.SaveAs;
            btnLoad.Text = ControlResource.OpenSavedFile;

            //Resourcing the label
            labelCurrentFile.Text = ControlResource.CurrentFile;


            //Resourcing the column headers
            dgvReports_SensorFilter.Columns[colDisplayState].HeaderText = ControlResource.Reports_SensorFilter_DisplayState;
            dgvReports_SensorFilter.Columns[colGraphType].HeaderText = ControlResource.Reports_SensorFilter_GraphType;
            dgvReports_SensorFilter.Columns[colLegend].HeaderText = ControlResource.Reports_SensorFilter_Legend;
            dgvReports_SensorFilter.Columns[colSensorName].HeaderText = ControlResource.Reports_SensorFilter_SensorName;

            AuditHandler.Trace("Exit: Reports_SensorFilter_Localize");
        }

        /// <summary>
        /// Select all sensors in the grid
        /// Resturns nothing
        /// </summary>
        /// <Date>09/16/2008</Date>

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            (dgvReports_SensorFilter.Controls["checkboxHeader"] as CheckBox).Checked = true;
            // Setting Checked from code doesn't raise the header's Click event, so each row is set
            // here directly.
            for (Int32 i = 0; i < dgvReports_SensorFilter.RowCount; i++)
            {
                dgvReports_SensorFilter.Rows[i].Cells["dgvDisplayState"].Value = true;
            }
        }

        private void btnClearAll_Click(object sender, EventArgs e)
        {
            (dgvReports_SensorFilter.Controls["checkboxHeader"] as CheckBox).Checked = false;
            // As in Select All, every row is set directly because the header change raises no
            // Click.
            for (Int32 i = 0; i < dgvReports_SensorFilter.RowCount; i++)
            {
                dgvReports_SensorFilter.Rows[i].Cells["dgvDisplayState"].Value = false;
            }
        }

        /// <summary>
        /// Open up a dialog to enter destination file name
        /// Save the settings to the .sen file
        /// Resturns nothing
        /// </summary>
        /// <Date>09/16/2008</Date>
        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            string dstFilePath;
            // The filter string holds the display text and the pattern, separated by a pipe.
            string sFileterFilter = "Sensor File (*.sen)|*.sen";

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = sFileterFilter;
            // Both file dialogs open in the Filter folder under the common folder location.
            string path = Utilities.glCommonFolderLocationString + "\\Filter\\";
            dlg.InitialDirectory = path;
            dlg.RestoreDirectory = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                // DoEvents lets the dialog's area repaint and the wait cursor appear before the
                // rows are processed.
                Application.DoEvents();

                dstFilePath = dlg.FileName;

                //get all the selection and save it to to the new filter file
                for (Int32 i = 0; i < dgvReports_SensorFilter.RowCount; i++)
                {
                    // Column 0 is the Display State check box column. EditedFormattedValue
                    // includes a change still being edited, and a bool formats as "True" or
                    // "False".
                    DataGridViewCheckBoxCell item = dgvReports_SensorFilter.Rows[i].Cells[0] as DataGridViewCheckBoxCell;
                    string sensorName = dgvReports_SensorFilter.Rows[i].Tag as string;
                    if (item.EditedFormattedValue.ToString() == "True")
                    {
                        SensorFilter.UpdateSensor(sensorName, true);
                    }
                    else
                    {
                        SensorFilter.UpdateSensor(sensorName, false);
                    }

                }
                // The grid state is pushed into SensorFilter first, because SaveFilterToFile
                // writes what SensorFilter holds.
                SensorFilter.SaveFilterToFile(dstFilePath);
            }
        }

        /// <summary>
        /// Open up a dialog to select filter file
        /// Resturns nothing
        /// </summary>
        /// <Date>09/16/2008</Date>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            string orgFilePath;
            // Added a file filter for the dialog box
            string sFileterFilter = "Sensor File (*.sen)|*.sen";

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = sFileterFilter;
            string path = Utilities.glCommonFolderLocationString + "\\Filter\\";
            dlg.InitialDirectory = path;
            dlg.RestoreDirectory = true;


            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                Application.DoEvents();

                orgFilePath = dlg.FileName;
                // A chosen file that doesn't exist leaves the grid and SensorFilter as they were.
                FileInfo orgFile = new FileInfo(orgFilePath);

                if (!orgFile.Exists)
                {
                    return;
                }

                // Rows are cleared before the new file is loaded, because populateGrid only
                // appends rows.
                dgvReports_SensorFilter.Rows.Clear();

                SensorFilter.LoadFilterFromFile(orgFilePath);


                populateGrid(orgFilePath);
            }
        }

        /// <summary>
        /// Save the settings to the .sen file
        /// Resturns nothing
        /// </summary>
        /// <Date>09/16/2008</Date>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The cursor in use is saved so it can be restored once the reports are refreshed.
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // Reset the sensor filter selection flag.
            Utilities.isSelectSensorFilter = false;

            // Unchecked rows also set isSelectSensorFilter, so after the loop it is true only when
            // at least one row is unchecked.
            for (Int32 i = 0; i < dgvReports_SensorFilter.RowCount; i++)
            {
                DataGridViewCheckBoxCell item = dgvReports_SensorFilter.Rows[i].Cells[0] as DataGridViewCheckBoxCell;
                string sensorName = dgvReports_SensorFilter.Rows[i].Tag as string;
                if (item.EditedFormattedValue.ToString() == "True")
                {
                    SensorFilter.UpdateSensor(sensorName, true);
                }
                else
                {
                    SensorFilter.UpdateSensor(sensorName, false);
                    // if only one sensor is invisible that means don't show only Vd,Vs,Td,Ts for Est Port
                    Utilities.isSelectSensorFilter = true;
                }

            }

            // Each file format also saves the filter to its own temp file, but only when that file
            // already exists.
            if (CData.DCXFileFormat == DCXFormatType.XML)
            {
                // XML DLL's files are too big to save to Registry.
                string filterFilePath = Utilities.glCommonFolderLocationString + "\\temp\\ZenDefaultFilter.sen";
                if (File.Exists(filterFilePath))
                {
                    SensorFilter.SaveFilterToFile(filterFilePath);
                }
            }
            else if (CData.DCXFileFormat == DCXFormatType.Advanced)
            {
                string filterFilePath = Utilities.glCommonFolderLocationString + "\\temp\\defaultFilter.sen";
                if (File.Exists(filterFilePath))
                {
                    SensorFilter.SaveFilterToFile(filterFilePath);
                }
            }


            // After the temp files, the filter is always written to SensorFilter's current file
            // name.
            SensorFilter.SaveFilterToFile(SensorFilter.m_strFileName);

            UIManager.dataFilter = DataFilter.SensorFilter;

            // btnOK's DialogResult closes the form after this runs. FormClosing then finds the
            // grid equal to SensorFilter and shows no prompt.
            mainForm.RefreshReportScreens();
            Cursor.Current = currentCursor;
        }

        // Adjusts the value of the select all check box
        private void ChangeTheValueOfSelecAllCheckBox()
        {
            // The result is true only if every row is checked, and the loop stops at the first
            // unchecked row. With zero rows it stays false.
            int rows = dgvReports_SensorFilter.RowCount;
            bool allSenserSelected = false;
            for (Int32 i = 0; i < rows; i++)
            {
                DataGridViewCheckBoxCell item = dgvReports_SensorFilter.Rows[i].Cells[0] as DataGridViewCheckBoxCell;
                if (item.EditedFormattedValue.ToString() == "True")
                {
                    // If any sensor is not selected, break from the loop
                    allSenserSelected = true;
                }
                else
                {
                    allSenserSelected = false;
                    break;
                }
            }
            // The header check box is looked up by name, and it exists only after populateGrid has
            // run.
            if (dgvReports_SensorFilter.Controls.Find("checkboxHeader", true) != null)
            {
                if (dgvReports_SensorFilter.Controls.Find("checkboxHeader", true).Length > 0)
                {
                    if ((CheckBox)dgvReports_SensorFilter.Controls.Find("checkboxHeader", true)[0] != null)
                    {
                        ((CheckBox)dgvReports_SensorFilter.Controls.Find("checkboxHeader", true)[0]).Checked = allSenserSelected;
                    }
                }
            }
        }

        private void Reports_SensorFilter_FormClosing(object sender, FormClosingEventArgs e)
        {
            // i is declared outside the loop so that its final value tells whether the loop broke
            // early.
            int i = 0;

            for (i = 0; i < dgvReports_SensorFilter.RowCount; i++)
            {
                // This reads the committed Value, unlike OK and Save As, which read
                // EditedFormattedValue.
                DataGridViewCheckBoxCell item = dgvReports_SensorFilter.Rows[i].Cells["dgvDisplayState"] as DataGridViewCheckBoxCell;
                bool itemvalue = SensorFilter.GetSensorVisibility(dgvReports_SensorFilter.Rows[i].Tag as string);
                if (itemvalue != (bool)(item.Value))
                {
                    break;
                }

            }
            // Reaching the end means every row matches SensorFilter. For example, with 5 rows and
            // row 2 differing, i is 2, so the prompt appears, and answering No keeps the form
            // open.
            if (i != dgvReports_SensorFilter.RowCount)
            {
                if (MessageBox.Show(MessageResource.DiscardFilterSetting, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on explicit disposal and only when it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the form. Its grid columns are, in order, the Display State check box column and
        /// three read-only text columns, so other methods can address column 0 as the check box. OK
        /// and Cancel carry dialog results, so both close the form, and that close goes through
        /// FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.dgvReports_SensorFilter = new System.Windows.Forms.DataGridView();
            this.dgvDisplayState = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvSensorName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvGraphType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvLegend = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.labelCurrentFile = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnClearAll = new System.Windows.Forms.Button();
            this.gbSelection = new System.Windows.Forms.GroupBox();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReports_SensorFilter)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.gbSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvReports_SensorFilter
            // 
            this.dgvReports_SensorFilter.AllowUserToAddRows = false;
            this.dgvReports_SensorFilter.AllowUserToDeleteRows = false;
            this.dgvReports_SensorFilter.AllowUserToResizeRows = false;
            this.dgvReports_SensorFilter.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvReports_SensorFilter.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvReports_SensorFilter.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvReports_SensorFilter.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvDisplayState,
            this.dgvSensorName,
            this.dgvGraphType,
            this.dgvLegend});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvReports_SensorFilter.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvReports_SensorFilter.Location = new System.Drawing.Point(12, 12);
            this.dgvReports_SensorFilter.Name = "dgvReports_SensorFilter";
            this.dgvReports_SensorFilter.RowHeadersVisible = false;
            this.dgvReports_SensorFilter.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            this.dgvReports_SensorFilter.RowTemplate.Height = 18;
            this.dgvReports_SensorFilter.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvReports_SensorFilter.Size = new System.Drawing.Size(508, 425);
            this.dgvReports_SensorFilter.TabIndex = 4;
            // 
            // dgvDisplayState
            // 
            this.dgvDisplayState.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dgvDisplayState.HeaderText = "Display State";
            this.dgvDisplayState.Name = "dgvDisplayState";
            this.dgvDisplayState.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDisplayState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dgvDisplayState.Width = 98;
            // 
            // dgvSensorName
            // 
            this.dgvSensorName.FillWeight = 126.0606F;
            this.dgvSensorName.HeaderText = "Sensor Name";
            this.dgvSensorName.Name = "dgvSensorName";
            this.dgvSensorName.ReadOnly = true;
            this.dgvSensorName.Width = 211;
            // 
            // dgvGraphType
            // 
            this.dgvGraphType.FillWeight = 96.9697F;
            this.dgvGraphType.HeaderText = "Graph Type";
            this.dgvGraphType.Name = "dgvGraphType";
            this.dgvGraphType.ReadOnly = true;
            this.dgvGraphType.Width = 110;
            // 
            // dgvLegend
            // 
            this.dgvLegend.FillWeight = 96.9697F;
            this.dgvLegend.HeaderText = "Legend";
            this.dgvLegend.Name = "dgvLegend";
            this.dgvLegend.ReadOnly = true;
            this.dgvLegend.Width = 86;
            // 
            // btnLoad
            // 
            this.btnLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLoad.Location = new System.Drawing.Point(340, 14);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(99, 23);
            this.btnLoad.TabIndex = 1;
            this.btnLoad.Text = "Open Saved File";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveAs.Location = new System.Drawing.Point(230, 14);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(99, 23);
            this.btnSaveAs.TabIndex = 0;
            this.btnSaveAs.Text = "Save As";
            this.btnSaveAs.UseVisualStyleBackColor = true;
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // labelCurrentFile
            // 
            this.labelCurrentFile.AutoSize = true;
            this.labelCurrentFile.BackColor = System.Drawing.SystemColors.Control;
            this.labelCurrentFile.Location = new System.Drawing.Point(9, 452);
            this.labelCurrentFile.Name = "labelCurrentFile";
            this.labelCurrentFile.Size = new System.Drawing.Size(0, 13);
            this.labelCurrentFile.TabIndex = 7;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Location = new System.Drawing.Point(9, 14);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(99, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(120, 14);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(99, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnLoad);
            this.groupBox2.Controls.Add(this.btnSaveAs);
            this.groupBox2.Controls.Add(this.btnCancel);
            this.groupBox2.Controls.Add(this.btnOK);
            this.groupBox2.Location = new System.Drawing.Point(43, 489);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(447, 43);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectAll.Location = new System.Drawing.Point(8, 13);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(99, 23);
            this.btnSelectAll.TabIndex = 0;
            this.btnSelectAll.Text = global::Renritia.Common.Resources.ControlResource.ResourceManager.GetString("UnitInfo_btnSelectAll", System.Threading.Thread.CurrentThread.CurrentUICulture);
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnClearAll
            // 
            this.btnClearAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClearAll.Location = new System.Drawing.Point(114, 13);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(99, 23);
            this.btnClearAll.TabIndex = 1;
            this.btnClearAll.Text = global::Renritia.Common.Resources.ControlResource.ResourceManager.GetString("ClearAll", System.Threading.Thread.CurrentThread.CurrentUICulture);
            this.btnClearAll.UseVisualStyleBackColor = true;
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // gbSelection
            // 
            this.gbSelection.Controls.Add(this.btnClearAll);
            this.gbSelection.Controls.Add(this.btnSelectAll);
            this.gbSelection.Location = new System.Drawing.Point(300, 443);
            this.gbSelection.Name = "gbSelection";
            this.gbSelection.Size = new System.Drawing.Size(220, 44);
            this.gbSelection.TabIndex = 5;
            this.gbSelection.TabStop = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 126.0606F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Sensor Name";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 211;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.FillWeight = 96.9697F;
            this.dataGridViewTextBoxColumn2.HeaderText = "Graph Type";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 110;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.FillWeight = 96.9697F;
            this.dataGridViewTextBoxColumn3.HeaderText = "Legend";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Width = 86;
            // 
            // Reports_SensorFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(532, 538);
            this.Controls.Add(this.labelCurrentFile);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gbSelection);
            this.Controls.Add(this.dgvReports_SensorFilter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Reports_SensorFilter";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sensor Filter";
            this.Load += new System.EventHandler(this.ReportsSensorFilter_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Reports_SensorFilter_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReports_SensorFilter)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.gbSelection.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
