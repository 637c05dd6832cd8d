/*
 * Shows one row per enabled report event, with a display checkbox, a localized event name and an
 * acronym, so the user can choose which events the reports show. On load it waits for EventFilter
 * to finish loading, localizes the captions, then populateGrid fills the grid and adds a header
 * checkbox that mirrors whether every row is ticked. Each row's Tag holds its event ID; OK, Save
 * As and FormClosing use it to match rows with EventFilter entries. OK pushes every row into
 * EventFilter, saves the current filter file and refreshes the main form's reports, while Save As
 * and Open Saved File write or read other .evt files. AlphanumComparator orders strings by the
 * number in front of their first hyphen.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Renritia.Common;
using Renritia.Document;
using Utilities = Renritia.Document.Utilities;
using Renritia.Common.Resources;
using Resources = Renritia.Common.Resources.ControlResource;
using LanguageReportText = Document.LanguageReportText;
using System.Collections.Generic;

using static Renritia.Document.Enumerations;


namespace Renritia.UI
{
    /// <summary>
    /// Sort Comparer for Alpha Numeric (string) data
    /// </summary>
    public class AlphanumComparator : IComparer
    {
        /// <summary>
        ///	Compare two objects
        /// </summary>
        public int Compare(object x, object y)
        {
            // Zero means equal, and it is also the result whenever anything below throws, so
            // malformed input sorts as equal to everything.
            int retValue = 0;

            try
            {

                string s1 = x as string;
                string s2 = y as string;


                // If either operand is not a string, the two compare as equal instead of throwing.
                if (s1 == null || s2 == null)
                {
                    return 0;
                }

                int val1 = 0;
                int val2 = 0;


                // The key is the text before the first hyphen. Without a hyphen IndexOf gives -1,
                // Substring throws, and the catch leaves the result at 0.
                string str1 = s1.Substring(0, s1.IndexOf('-'));
                string str2 = s2.Substring(0, s2.IndexOf('-'));

                // One leading "P" is dropped, so "P12-x" has key "12". Compared with "3-y", that
                // is 12 against 3, which returns 1.
                if (str1.StartsWith("P"))
                {
                    str1 = str1.Remove(0, 1);
                }

                if (str2.StartsWith("P"))
                {
                    str2 = str2.Remove(0, 1);
                }


                // A key that does not parse leaves the value at 0, so it sorts as if it were
                // numbered 0.
                int.TryParse(str1, out val1);

                int.TryParse(str2, out val2);



                // Only the numbers decide the order. Text after the hyphen is ignored, so "5-a"
                // and "5-b" compare equal.
                if (val1 < val2)
                    retValue = -1;


                if (val1 > val2)
                {
                    retValue = 1;
                }
            }
            catch
            {
                ;
            }

            return retValue;


        }
    }

    public class Reports_EventsFilter : BaseForm
    {
        #region "Declaration"
        private MainForm mainForm;
        /// <summary>
        /// Starts true and is cleared by populateGrid when a loaded event is not visible. Nothing
        /// in this class sets it back to true; the recount at the end of populateGrid sets the
        /// final header state when rows exist.
        /// </summary>
        Boolean checkboxHeaderFlag = true;
        private bool isformclose = true;
        private System.ComponentModel.IContainer components;
        private DataGridView dgvReports_EventsFilter;
        /// <summary>
        /// Only its enumerator is used: populateGrid assigns it to EventFilter.enumarator before
        /// walking the enabled events.
        /// </summary>
        Dictionary<int, strEvents> EventDict = new Dictionary<int, strEvents>();
        #endregion

        #region "Init"
        /// <summary>
        /// The main form is kept so that OK can call RefreshReportScreens.
        /// </summary>
        public Reports_EventsFilter(MainForm mainForm)
        {
            this.mainForm = mainForm;
            InitializeComponent();
        }
        #endregion

        #region "Private Method"

        /// <summary>
        /// Copies the header checkbox state into column 0 of every row. EndEdit before and after
        /// keeps any cell out of edit mode around the bulk assignment.
        /// </summary>
        private void checkboxHeader_Click(object sender, EventArgs e)
        {
            try
            {
                dgvReports_EventsFilter.EndEdit();
                for (int rowId = 0; rowId < dgvReports_EventsFilter.RowCount; rowId++)
                {
                    // The header checkbox is found by name on each pass, searching the grid's
                    // child controls recursively.
                    dgvReports_EventsFilter[0, rowId].Value = ((CheckBox)dgvReports_EventsFilter.Controls.Find("checkboxHeader", true)[0]).Checked;
                }
                dgvReports_EventsFilter.EndEdit();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Committing first makes the clicked checkbox's new value visible to the recount. Only
        /// data rows of the display column trigger it, because row index -1 is the header.
        /// </summary>
        private void dgvReports_EventsFilter_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            dgvReports_EventsFilter.CommitEdit(DataGridViewDataErrorContexts.Commit);
            if (dgvReports_EventsFilter.Columns[e.ColumnIndex] == dgvReports_EventsFilter.Columns["dgvDisplayState"] && e.RowIndex != -1)
            {
                ChangeTheValueOfSelecAllCheckBox();
            }
        }

        /// <summary>
        /// The header ends up checked only when every row reads "True". The first unticked row
        /// stops the scan, and with no rows the flag stays false. EditedFormattedValue is read so
        /// that a tick not yet committed still counts.
        /// </summary>
        private void ChangeTheValueOfSelecAllCheckBox()
        {
            int rowCount = dgvReports_EventsFilter.RowCount;
            bool flag = false;
            for (int cnt = 0; cnt < rowCount; cnt++)
            {
                if ((dgvReports_EventsFilter.Rows[cnt].Cells[0] as DataGridViewCheckBoxCell).EditedFormattedValue.ToString() == "True")
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                    break;
                }

            }
            // The header is only touched when a control named checkboxHeader has been created,
            // which populateGrid does.
            if (dgvReports_EventsFilter.Controls.Find("checkboxHeader", true) != null
                && dgvReports_EventsFilter.Controls.Find("checkboxHeader", true).Length != 0
                && ((CheckBox)dgvReports_EventsFilter.Controls.Find("checkboxHeader", true)[0]) != null)
            {
                ((CheckBox)dgvReports_EventsFilter.Controls.Find("checkboxHeader", true)[0]).Checked = flag;
            }
        }

        /// <summary>
        /// Writes each row's tick back to EventFilter, saves it to the current file and refreshes
        /// the main form's report screens.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor oCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                // Starts false and becomes true as soon as any row is unticked, so it records
                // whether at least one event is hidden.
                Utilities.isSelectEventsFilter = false;
                for (int cntRow = 0; cntRow < dgvReports_EventsFilter.RowCount; cntRow++)
                {
                    DataGridViewCheckBoxCell cell = dgvReports_EventsFilter.Rows[cntRow].Cells[0] as DataGridViewCheckBoxCell;
                    // The Tag is the event ID that populateGrid stored when it built the row.
                    int ctrlBoxID = (int)dgvReports_EventsFilter.Rows[cntRow].Tag;
                    bool m_bDisplay = (cell.EditedFormattedValue.ToString() == "True");
                    EventFilter.UpdateEvent(ctrlBoxID, m_bDisplay);
                    // For ASR format data, event 76 takes event 0's setting. This pairs with
                    // populateGrid, which hides row 76 whenever event 0 is enabled.
                    if ((ctrlBoxID == 0) && (CData.DCXFileFormat == DCXFormatType.ASR))
                    {
                        EventFilter.UpdateEvent(76, m_bDisplay);
                    }
                    if (cell.EditedFormattedValue.ToString() == "False")
                    {
                        Utilities.isSelectEventsFilter = true;
                    }
                }
                // The file is saved and UIManager.dataFilter is set before the main form refreshes
                // its report screens.
                EventFilter.SaveFilterToFile(EventFilter.m_strFileName);
                UIManager.dataFilter = DataFilter.EventFilter;
                mainForm.RefreshReportScreens();
                Cursor.Current = oCursor;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Polls every 500 ms on the UI thread until EventFilter reports its file loaded, so the
        /// form cannot appear before that happens.
        /// </summary>
        private void Reports_EventsFilter_Load(object sender, EventArgs e)
        {
            try
            {
                while (!EventFilter.bFileLoaded)
                {
                    System.Threading.Thread.Sleep(500);
                }
                Localize();

                int DPI = 0;
                using (Graphics g = this.CreateGraphics())
                {
                    DPI = (int)g.DpiX;
                }

                // Above 96 DPI, rows grow from the designer's 18 to 24 pixels and the check column
                // from 98 to 130.
                if (DPI > 96)
                {
                    dgvReports_EventsFilter.RowTemplate.Height = 24;
                    dgvReports_EventsFilter.Columns[0].Width = 130;
                }
                // With no current file name, "DefaultFilter.evt" is passed. populateGrid shows the
                // name from EventFilter.GetFileName and takes its rows from EventFilter, not from
                // this argument.
                if (EventFilter.m_strFileName == null)
                {
                    populateGrid("DefaultFilter.evt");
                }
                else
                {
                    populateGrid(EventFilter.m_strFileName);
                }
                // The click handler is attached in code here, after the grid has been filled,
                // instead of in InitializeComponent.
                dgvReports_EventsFilter.CellContentClick += new DataGridViewCellEventHandler(dgvReports_EventsFilter_CellContentClick);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Ticks the header and every row in the grid only. EventFilter is untouched until OK or
        /// Save As reads the grid.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                ((CheckBox)dgvReports_EventsFilter.Controls["checkboxHeader"]).Checked = true;
                for (int rowId = 0; rowId < dgvReports_EventsFilter.RowCount; rowId++)
                {
                    dgvReports_EventsFilter.Rows[rowId].Cells["dgvDisplayState"].Value = true;
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Clears the header and every row in the grid only, mirroring Select All.
        /// </summary>
        private void btnClearAll_Click(object sender, EventArgs e)
        {
            try
            {
                ((CheckBox)dgvReports_EventsFilter.Controls["checkboxHeader"]).Checked = false;
                for (int rowId = 0; rowId < dgvReports_EventsFilter.RowCount; rowId++)
                {
                    dgvReports_EventsFilter.Rows[rowId].Cells["dgvDisplayState"].Value = false;
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Pushes the grid's ticks into EventFilter and writes them to the chosen file. Cancelling
        /// the dialog changes nothing.
        /// </summary>
        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            try
            {
                string filename;
                string filter = "Events File (*.evt)|*.evt";
                SaveFileDialog dlgFileSave = new SaveFileDialog();
                dlgFileSave.Filter = filter;
                // The dialog opens in the Filter subfolder of the common folder location.
                string OpenFolder = Utilities.glCommonFolderLocationString + @"\" + @"Filter\";
                dlgFileSave.InitialDirectory = OpenFolder;
                dlgFileSave.RestoreDirectory = true;
                if (dlgFileSave.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    Application.DoEvents();
                    filename = dlgFileSave.FileName;
                    for (int cntRow = 0; cntRow < dgvReports_EventsFilter.RowCount; cntRow++)
                    {
                        DataGridViewCheckBoxCell cell = dgvReports_EventsFilter.Rows[cntRow].Cells[0] as DataGridViewCheckBoxCell;
                        EventFilter.UpdateEvent((int)dgvReports_EventsFilter.Rows[cntRow].Tag, (cell.EditedFormattedValue.ToString() == "True"));
                    }
                    EventFilter.SaveFilterToFile(filename);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Replaces the grid with the events of a chosen .evt file, loading it into EventFilter
        /// first.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            try
            {
                string filename;
                string filter;

                // Configure open file dialog box

                filter = "Events File (*.evt)|*.evt";
                OpenFileDialog dlgFileOpen = new OpenFileDialog();

                dlgFileOpen.Filter = filter;
                string OpenFolder = Utilities.glCommonFolderLocationString + @"\" + @"Filter\"; ;
                dlgFileOpen.InitialDirectory = OpenFolder;
                dlgFileOpen.RestoreDirectory = true;
                if (dlgFileOpen.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    Application.DoEvents();
                    filename = dlgFileOpen.FileName;
                    FileInfo fi = new FileInfo(filename);
                    // A file that does not exist returns before anything is cleared, so the
                    // current rows stay.
                    if (!fi.Exists)
                    {
                        return;
                    }

                    // Rows are cleared before loading so that populateGrid does not add the new
                    // events below the old ones.
                    dgvReports_EventsFilter.Rows.Clear();
                    EventFilter.LoadFilterFromFile(filename);
                    populateGrid(filename);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

        }

        /// <summary>
        /// Adds a header checkbox over column 0, then one row per enabled event from EventFilter,
        /// and finally sets the header from the rows.
        /// </summary>
        private void populateGrid(string FileName)
        {
            labelCurEventFile.Text = ControlResource.CurrentFile + " : " + EventFilter.GetFileName();
            strEvents eventData;
            int rowCnt = 0;
            // Row -1 is the column header, so this is column 0's header rectangle. The checkbox
            // goes 20 pixels in from its right edge and 3 pixels down; a header at X 1 and width
            // 98 puts it at X 79.
            System.Drawing.Rectangle r = dgvReports_EventsFilter.GetCellDisplayRectangle(0, -1, true);

            r.X = r.Location.X + r.Width - 20;
            r.Y += 3;
            CheckBox checkboxHeader = new CheckBox();
            checkboxHeader.Name = "checkboxHeader";
            checkboxHeader.Size = new System.Drawing.Size(18, 18);
            checkboxHeader.Location = r.Location;
            checkboxHeader.Click += new EventHandler(checkboxHeader_Click);
            dgvReports_EventsFilter.Controls.Add(checkboxHeader);

            EventFilter.enumarator = EventDict.GetEnumerator();
            // One row is added for each event that GetNextEnableEvent yields; the loop ends when
            // it returns false.
            while (EventFilter.GetNextEnableEvent(out eventData))
            {
                // For ASR data, event 76 is skipped while event 0 is enabled. Otherwise it is
                // shown under the localized "CIG" and "Controller Information General" texts.
                if (eventData.ID == 76) // Controller Information General
                {
                    if (CData.DCXFileFormat == DCXFormatType.ASR)
                    {
                        if (EventFilter.GetEvent(0).bEnable)
                        {
                            continue;
                        }
                        else
                        {
                            eventData.Acronym = LanguageReportText.GetOtherLanguageText("CIG");
                            eventData.EventName = LanguageReportText.GetOtherLanguageText("Controller Information General");
                        }
                    }
                }
                DataGridViewTextBoxCell cellName = new DataGridViewTextBoxCell();
                DataGridViewTextBoxCell cellDescription = new DataGridViewTextBoxCell();

                // Both texts go through the language lookup. The name goes into the dgvEventName
                // cell and the acronym into the dgvAcronym cell.
                cellName.Value = LanguageReportText.GetOtherLanguageText(eventData.EventName);
                cellDescription.Value = LanguageReportText.GetOtherLanguageText(eventData.Acronym);
                // Add returns the new row's index, and its default cells are then replaced by the
                // cells built here.
                rowCnt = dgvReports_EventsFilter.Rows.Add();
                DataGridViewCheckBoxCell cellFilter = new DataGridViewCheckBoxCell();

                cellFilter.Value = eventData.bVisible;
                if (!eventData.bVisible)
                {
                    checkboxHeaderFlag = false;
                }


                dgvReports_EventsFilter.Rows[rowCnt].Cells["dgvDisplayState"] = cellFilter;
                dgvReports_EventsFilter.Rows[rowCnt].Cells["dgvEventName"] = cellName;
                dgvReports_EventsFilter.Rows[rowCnt].Cells["dgvAcronym"] = cellDescription;
                // The event ID stored here is what OK, Save As and FormClosing read back.
                dgvReports_EventsFilter.Rows[rowCnt].Tag = eventData.ID;
                dgvReports_EventsFilter.Refresh();

            }
            // The header first reflects whether every loaded event was visible, and is then
            // recounted from the cells when rows exist.
            checkboxHeader.Checked = checkboxHeaderFlag;

            if (dgvReports_EventsFilter.Rows.Count > 0)
            {
                ChangeTheValueOfSelecAllCheckBox();
            }

        }
        /// <summary>
        /// Localize Method
        /// </summary>

        private void Localize()
        {
            AuditHandler.Trace("Enter: Reports_EventsFilter_Localize");
            // These names must match the Name values the designer gives the three grid columns.
            string dgvDisplayState = "dgvDisplayState";
            string dgvEventName = "dgvEventName";
            string dgvAcronym = "dgvAcronym";

            this.Text = ControlResource.Reports_EventsFilter;
            btnCancel.Text = Resources.Cancel;
            btnOK.Text = Resources.OK;
            btnSaveAs.Text = Resources.SaveAs;
            btnLoad.Text = Resources.OpenSavedFile;
            labelCurrentFile.Text = Resources.CurrentFile;
            dgvReports_EventsFilter.Columns[dgvDisplayState].HeaderText = Resources.Reports_EventsFilter_DisplayState;
            dgvReports_EventsFilter.Columns[dgvEventName].HeaderText = Resources.Reports_EventsFilter_EventName;
            dgvReports_EventsFilter.Columns[dgvAcronym].HeaderText = Resources.Reports_EventsFilter_Acronym;
            AuditHandler.Trace("Exit: Reports_EventsFilter_Localize");
        }

        /// <summary>
        /// Compares each row's committed cell value with EventFilter's visibility for its ID. On
        /// the first difference it asks the user, and answering No cancels the close. Value is read
        /// instead of EditedFormattedValue, so a tick still being edited is not compared.
        /// </summary>
        private void Reports_EventsFilter_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {

            int rowCnt = 0;
            for (rowCnt = 0; rowCnt < dgvReports_EventsFilter.RowCount; rowCnt++)
            {
                DataGridViewCheckBoxCell cell = dgvReports_EventsFilter.Rows[rowCnt].Cells["dgvDisplayState"] as DataGridViewCheckBoxCell;
                if (EventFilter.GetEventVisibility((int)dgvReports_EventsFilter.Rows[rowCnt].Tag) != (bool)cell.Value)
                    break;
            }
            // rowCnt reaches RowCount only when the loop ends without a mismatch, so no prompt
            // appears.
            if (rowCnt != dgvReports_EventsFilter.RowCount)
            {
                if (MessageBox.Show(MessageResource.DiscardFilterSetting, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.YesNo) == DialogResult.No)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Left empty. The designer gives the button DialogResult.Cancel, which closes the form
        /// when it is shown modally, and FormClosing then checks for unsaved changes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvReports_EventsFilter = new System.Windows.Forms.DataGridView();
            this.dgvDisplayState = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvEventName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvAcronym = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelCurEventFile = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnClearAll = new System.Windows.Forms.Button();
            this.labelCurrentFile = new System.Windows.Forms.Label();
            this.gbSelection = new System.Windows.Forms.GroupBox();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReports_EventsFilter)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.gbSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvReports_EventsFilter
            // 
            this.dgvReports_EventsFilter.AllowUserToAddRows = false;
            this.dgvReports_EventsFilter.AllowUserToDeleteRows = false;
            this.dgvReports_EventsFilter.AllowUserToResizeRows = false;
            this.dgvReports_EventsFilter.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvReports_EventsFilter.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvReports_EventsFilter.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvReports_EventsFilter.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvReports_EventsFilter.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvDisplayState,
            this.dgvEventName,
            this.dgvAcronym});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvReports_EventsFilter.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvReports_EventsFilter.Location = new System.Drawing.Point(12, 12);
            this.dgvReports_EventsFilter.Name = "dgvReports_EventsFilter";
            this.dgvReports_EventsFilter.RowHeadersVisible = false;
            this.dgvReports_EventsFilter.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            this.dgvReports_EventsFilter.RowTemplate.Height = 18;
            this.dgvReports_EventsFilter.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvReports_EventsFilter.Size = new System.Drawing.Size(508, 425);
            this.dgvReports_EventsFilter.TabIndex = 3;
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
            // dgvEventName
            // 
            this.dgvEventName.HeaderText = "Event Name";
            this.dgvEventName.Name = "dgvEventName";
            this.dgvEventName.ReadOnly = true;
            // 
            // dgvAcronym
            // 
            this.dgvAcronym.HeaderText = "Acronym";
            this.dgvAcronym.Name = "dgvAcronym";
            this.dgvAcronym.ReadOnly = true;
            // 
            // labelCurEventFile
            // 
            this.labelCurEventFile.AutoSize = true;
            this.labelCurEventFile.Location = new System.Drawing.Point(9, 452);
            this.labelCurEventFile.Name = "labelCurEventFile";
            this.labelCurEventFile.Size = new System.Drawing.Size(63, 13);
            this.labelCurEventFile.TabIndex = 1;
            this.labelCurEventFile.Text = "Current File:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnLoad);
            this.groupBox2.Controls.Add(this.btnSaveAs);
            this.groupBox2.Controls.Add(this.btnCancel);
            this.groupBox2.Controls.Add(this.btnOK);
            this.groupBox2.Location = new System.Drawing.Point(43, 489);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(459, 43);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            // 
            // btnLoad
            // 
            this.btnLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLoad.Location = new System.Drawing.Point(344, 14);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(99, 23);
            this.btnLoad.TabIndex = 2;
            this.btnLoad.Text = "Open Saved File";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveAs.Location = new System.Drawing.Point(233, 14);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(99, 23);
            this.btnSaveAs.TabIndex = 3;
            this.btnSaveAs.Text = "Save As";
            this.btnSaveAs.UseVisualStyleBackColor = true;
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(122, 14);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(99, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Location = new System.Drawing.Point(11, 14);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(99, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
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
            // labelCurrentFile
            // 
            this.labelCurrentFile.AutoSize = true;
            this.labelCurrentFile.BackColor = System.Drawing.SystemColors.Control;
            this.labelCurrentFile.Location = new System.Drawing.Point(9, 426);
            this.labelCurrentFile.Name = "labelCurrentFile";
            this.labelCurrentFile.Size = new System.Drawing.Size(0, 13);
            this.labelCurrentFile.TabIndex = 8;
            // 
            // gbSelection
            // 
            this.gbSelection.Controls.Add(this.labelCurrentFile);
            this.gbSelection.Controls.Add(this.btnClearAll);
            this.gbSelection.Controls.Add(this.btnSelectAll);
            this.gbSelection.Location = new System.Drawing.Point(299, 443);
            this.gbSelection.Name = "gbSelection";
            this.gbSelection.Size = new System.Drawing.Size(221, 44);
            this.gbSelection.TabIndex = 6;
            this.gbSelection.TabStop = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Event Name";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 204;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Acronym";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 203;
            // 
            // Reports_EventsFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(532, 538);
            this.Controls.Add(this.gbSelection);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.labelCurEventFile);
            this.Controls.Add(this.dgvReports_EventsFilter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Reports_EventsFilter";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Events Filter";
            this.Load += new System.EventHandler(this.Reports_EventsFilter_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Reports_EventsFilter_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReports_EventsFilter)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.gbSelection.ResumeLayout(false);
            this.gbSelection.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.Label labelCurEventFile;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnSaveAs;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnClearAll;
        private System.Windows.Forms.Label labelCurrentFile;
        private System.Windows.Forms.GroupBox gbSelection;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvDisplayState;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvEventName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvAcronym;
        #endregion

    }
}
