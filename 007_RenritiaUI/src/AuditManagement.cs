/*
 * Shows audit records in a paged grid and deletes them one selection at a time or all that match
 * the current filter. Data moves through one loop: CallGetAuditCount sets totalRecords from either
 * the unfiltered or the filtered count, GetAuditRecords fetches one page at offset with the page
 * size read from cmbNoOfRecords and caches it in dsGeneral, and UpdateDataGrid copies that cache
 * into the grid. The paging buttons share offset, currentIndex, totalRecords and
 * currentPageEndRecord; each one adjusts offset before fetching and currentIndex after. The search
 * flag is set just before a recount and cleared at the end of every fetch, so it lasts for a
 * single count-and-fetch.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.Framework;

namespace Renritia.UI
{
    /// <summary>
    /// Manages the UI to view and delete Audits.
    /// </summary>
    public partial class AuditManagement : BaseForm
    {
        #region Class Level Declarations

        //Holds the Current Page Start Index
        int currentIndex = 0;
        //Holds the Total Page No
        int noIndex = 0;
        //Holds the Total Record in DATABASE
        int totalRecords = 0;
        //Holds the Current Page Start Index
        int offset = 0;
        //Holds the Search Criteria
        bool search = false;
        //Holds the Current Page Start Record count
        private int currentPageStartRecord = 0;
        //Holds the Current Page End Record count
        private int currentPageEndRecord = 0;
        //Holds the Audit Data
        DataSet dsGeneral;
        //Holds the Audit Load status
        bool Is_Audit_Load = false;

        #endregion Class Level Declarations

        #region Constructor

        /// <summary>
        /// Initializes the instance of Audit Management
        /// </summary>
        public AuditManagement()
        {
            InitializeComponent();
            MainForm.LoadIcon(this);
        }

        #endregion Constructor

        #region Events

        /// <summary>
        /// Loads the audit operations into the combobox
        /// and shows the first page of audits
        /// </summary>
        /// <param name="sender">Object that raises the event</param>
        /// <param name="e">Event arguments</param>
        private void AuditList_Load(object sender, EventArgs e)
        {
            // The old cursor is kept so the finally block can restore it even when loading throws.
            Cursor oldCursor = Cursor.Current;
            Cursor = Cursors.WaitCursor;
            try
            {
                // Set before SetDefaultControlData because selecting the first page size raises
                // cmbNoOfRecords_SelectedIndexChanged, which sees this flag, clears it and skips a
                // fetch while the operation list is still unbound.
                Is_Audit_Load = true;
                //Loads the Default Data
                SetDefaultControlData();

                //Localizes the Controls
                Localize();

                // Must run before the count and fetch: it binds the combo and selects the
                // all-operations row, whose text CallGetAuditCount checks and whose value
                // GetAuditRecords sends.
                LoadAuditsOperations();

                //Gets the Total Number of Audits To be shown
                CallGetAuditCount();
                //Gets the Table and populates the Audit DateGridView
                GetAuditRecords();

                // GetAuditCount reset currentIndex to zero, so it is set here to the number of
                // rows now shown; Next uses it as the following page's offset, e.g. 15 rows shown
                // gives a next offset of 15.
                currentIndex = dgAudits.Rows.Count;
            }
            catch (SQLiteException sqlExp)
            {
                // Database errors and other errors go to separate base-form handlers, which
                // receive only the message text.
                HandleDatabaseException(sqlExp.Message);
            }
            catch (Exception exp)
            {
                HandleException(exp.Message);
            }
            finally
            {
                Cursor = oldCursor;
            }
        }

        /// <summary>
        /// captures a mouse down operation
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">the event arguments</param>
        private void dgAudits_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Only right-clicks that land on a data cell are handled; clicks on headers or
                // empty space fail the hit-test check and do nothing.
                if (e.Button == MouseButtons.Right)
                {
                    DataGridView.HitTestInfo loc = dgAudits.HitTest(e.X, e.Y);
                    if (loc.Type == DataGridViewHitTestType.Cell)
                    {
                        // The selection is replaced by the clicked row so the context menu's
                        // Delete acts on that row alone.
                        dgAudits.ClearSelection();
                        dgAudits.Rows[loc.RowIndex].Selected = true;
                        Point p = new Point(e.X, e.Y);
                        Point location = PointToScreen(p);
                        conMenuAudit.Show(location);
                    }
                }
            }
            catch (Exception exp)
            {
                // Errors here are only logged and no message reaches the user.
                ZenithExceptionHandler.LogExceptions(exp);
            }
        }

        /// <summary>
        /// Delete the selected audits
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event arguments</param>
        private void btnDeleteAudits_Click(object sender, EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor = Cursors.WaitCursor;
            try
            {
                // With no row selected the click does nothing, not even a prompt.
                if (dgAudits.SelectedRows.Count > 0)
                {
                    DeleteAudits();
                }
            }
            catch (SQLiteException sqlExp)
            {
                HandleDatabaseException(sqlExp.Message);
            }
            catch (Exception exp)
            {
                HandleException(exp.Message);
            }
            finally
            {
                Cursor = oldCursor;
            }
        }

        /// <summary>
        /// Search Audits
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event arguments</param>
        private void btnSearchAudits_Click(object sender, EventArgs e)
        {
            // An invalid range shows a message and skips the fetch, leaving the grid and all
            // paging state as they were.
            if (IsSearchParametersValid())
            {
                Cursor oldCursor = Cursor.Current;
                Cursor = Cursors.WaitCursor;

                try
                {
                    // Set so CallGetAuditCount uses the filtered count when a specific operation
                    // is chosen; GetAuditRecords clears it again at its end.
                    search = true;
                    CallGetAuditCount();
                    // offset is not reset here, so the search fetches at whatever page offset was
                    // current before the click.
                    GetAuditRecords();
                    
                    currentIndex = dgAudits.Rows.Count;
                }
                catch (SQLiteException sqlExp)
                {
                    HandleDatabaseException(sqlExp.Message);
                }
                catch (Exception exp)
                {
                    HandleException(exp.Message);
                }
                finally
                {
                    Cursor = oldCursor;
                }
            }
        }

        /// <summary>
        /// Deletes the audits currently in database
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event arguments</param>
        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            int result = 0;
            // Runs only when the current page shows at least one row.
            if (dgAudits.Rows.Count > 0)
            {
                if (MessageBox.Show(MessageResource.DeleteAllAuditsConfirmation, ControlResource.AuditManagement_AuditList_Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Cursor oldCursor = Cursor.Current;
                    Cursor = Cursors.WaitCursor;

                    try
                    {
                        // Fetches up to totalRecords matching rows, starting at the first
                        // row, with the same filter the grid uses.
                        DataSet dsAuditList = AuditManager.GetAuditsBySearch(dtpAuditFromDate.Value.ToString(ConstantResource.DateFormat), dtpAuditToDate.Value.ToString(ConstantResource.DateFormat), cmbAuditOperation.SelectedValue.ToString().Trim(), totalRecords, 0);
                        if (dsAuditList.Tables.Count >= 1 && dsAuditList != null)
                        {
                            foreach (DataRow dr in dsAuditList.Tables[ConstantResource.ZeroValue].Rows)
                            {
                                // The id is read from the first column of each fetched row, so the
                                // search query's first column must be the audit id.
                                result = AuditManager.DeleteAudits(int.Parse(dr.ItemArray[ConstantResource.ZeroValue].ToString()));
                                // Stops at the first row whose delete does not return one, leaving
                                // later rows in place; result then holds that value for the
                                // message below.
                                if (result != ConstantResource.OneValue)
                                {
                                    break;
                                }
                            }
                            // All navigation is disabled before the recount; GetAuditRecords turns
                            // Next and Last back on if more than one page remains.
                            btnFirst.Enabled = btnLast.Enabled = btnNext.Enabled = btnPrevious.Enabled = false;
                            // Set so the recount uses the filtered count when a specific operation
                            // is selected.
                            search = true;
                            CallGetAuditCount();
                            GetAuditRecords();
                        }
                        else
                        {
                            return;
                        }

                        // The message follows the last delete result: one means every fetched row
                        // was deleted; if the table had no rows, result stays zero and the failure
                        // message shows.
                        if (result != ConstantResource.OneValue)
                        {
                            ShowStatusMessage(MessageResource.AuditsDeletedFailure);
                        }
                        else
                        {
                            ShowStatusMessage(MessageResource.AuditsDeletedScuccess);
                        }
                    }
                    catch (SQLiteException sqlExp)
                    {
                        HandleDatabaseException(sqlExp.Message);
                    }
                    catch (Exception exp)
                    {
                        HandleException(exp.Message);
                    }
                    finally
                    {
                        Cursor = oldCursor;
                    }
                }
            }
        }

        /// <summary>
        /// Closes the Audit List form.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event arguments</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The cast assumes the form is hosted by MainForm; otherwise the exception is logged
            // and the form stays open.
            try
            {
                ((MainForm)ParentForm).CloseForm(this);
            }
            catch (Exception exp)
            {
                ZenithExceptionHandler.LogExceptions(exp);
            }
        }

        /// <summary>
        /// delete the selected audits
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">the event arguments</param>
        private void conMenuDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Reuses the Delete button path, which never reads its arguments, so null sender
                // and args are acceptable.
                btnDeleteAudits_Click(null, null);
            }
            catch (Exception exp)
            {
                ZenithExceptionHandler.LogExceptions(exp);
            }
        }

        /// <summary>
        /// this event occurs clicked on Jump to first page
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">the event arguments</param>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor = Cursors.WaitCursor;
            try
            {
                // Offset zero is the first page; after the fetch currentIndex equals the page size
                // so Next starts at the second page, e.g. size 25 gives a next offset of 25.
                offset = 0;
                GetAuditRecords();
                currentIndex = int.Parse(cmbNoOfRecords.Text);
                // Next and Last are enabled here regardless of what GetAuditRecords just set.
                btnPrevious.Enabled = btnFirst.Enabled = false;
                btnNext.Enabled = true;
                btnLast.Enabled = true;
            }
            catch (SQLiteException sqlExp)
            {
                HandleDatabaseException(sqlExp.Message);
            }
            catch (Exception exp)
            {
                HandleException(exp.Message);
            }
            finally
            {
                Cursor = oldCursor;
            }
        }

        /// <summary>
        /// this event occurs clicked on Previous Page
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">the event arguments</param>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor = Cursors.WaitCursor;

            try
            {

                // Already at the first page: the buttons are disabled and no fetch is made.
                if (offset == ConstantResource.ZeroValue)
                {
                    currentIndex = int.Parse(cmbNoOfRecords.Text);
                    btnPrevious.Enabled = btnFirst.Enabled = false; ;
                    return;
                }

                // Steps back a whole page only when offset is at least one page size; e.g. size
                // 15, offset 30, currentIndex 45 becomes currentIndex 30, offset 15, showing rows
                // 16 to 30. Otherwise, such as offset 10 after the page size grew to 15, it jumps
                // to offset zero.
                if ((currentIndex - offset) > 0 && offset >= int.Parse(cmbNoOfRecords.Text))
                {
                    currentIndex = offset;
                    offset = offset - int.Parse(cmbNoOfRecords.Text);
                }
                else
                {
                    offset = ConstantResource.ZeroValue;
                    currentIndex = int.Parse(cmbNoOfRecords.Text);
                    btnPrevious.Enabled = btnFirst.Enabled = false;
                }
                GetAuditRecords();
                btnNext.Enabled = true;
                btnLast.Enabled = true;

                // After stepping back to the first page, First and Previous are disabled and
                // currentIndex is set to one page.
                if (offset == ConstantResource.ZeroValue)
                {
                    currentIndex = int.Parse(cmbNoOfRecords.Text);
                    btnPrevious.Enabled = btnFirst.Enabled = false; ;
                    return;
                }
            }
            catch (SQLiteException sqlExp)
            {
                HandleDatabaseException(sqlExp.Message);
            }
            catch (Exception exp)
            {
                HandleException(exp.Message);
            }
            finally
            {
                Cursor = oldCursor;
            }
        }

        /// <summary>
        /// this event occurs clicked on Jump to next page 
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">the event arguments</param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor = Cursors.WaitCursor;

            try
            {
                // The next page starts where the current one ended: currentIndex 15 gives offset
                // 15 and rows 16 to 30, then currentIndex becomes 30.
                offset = currentIndex;
                GetAuditRecords();
                currentIndex = currentIndex + int.Parse(cmbNoOfRecords.Text);

                // currentPageEndRecord comes from the fetch just made; once the page reaches the
                // last record, Next and Last are disabled.
                if (currentPageEndRecord == totalRecords)
                {
                    btnNext.Enabled = btnLast.Enabled = false; ;
                }
                btnPrevious.Enabled = btnFirst.Enabled = true;

            }
            catch (SQLiteException sqlExp)
            {
                HandleDatabaseException(sqlExp.Message);
            }
            catch (Exception exp)
            {
                HandleException(exp.Message);
            }
            finally
            {
                Cursor = oldCursor;
            }
        }

        /// <summary>
        /// this event occurs clicked on Jump to last page
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">the event arguments</param>
        private void btnLast_Click(object sender, EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor = Cursors.WaitCursor;
            try
            {
                // The last page holds the final full page: total 40 with size 15 gives offset 25,
                // rows 26 to 40, and currentIndex 40.
                offset = totalRecords - int.Parse(cmbNoOfRecords.Text);
                GetAuditRecords();
                currentIndex = offset + int.Parse(cmbNoOfRecords.Text);
                btnPrevious.Enabled = btnFirst.Enabled = true;
                btnNext.Enabled = btnLast.Enabled = false;
            }
            catch (SQLiteException sqlExp)
            {
                HandleDatabaseException(sqlExp.Message);
            }
            catch (Exception exp)
            {
                HandleException(exp.Message);
            }
            finally
            {
                Cursor = oldCursor;
            }
        }

        /// <summary>
        /// captures the combobox selected index changed
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">the event arguments</param>
        private void cmbAuditOperation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Choosing all operations disables the date pickers and any other choice
                // re-enables them; their values are still sent with every fetch.
                if (cmbAuditOperation.Text.ToString() == ConstantResource.AllOperationsName)
                {
                    dtpAuditFromDate.Enabled = dtpAuditToDate.Enabled = false;
                }
                else
                {
                    dtpAuditFromDate.Enabled = dtpAuditToDate.Enabled = true;
                }
            }
            catch (Exception exp)
            {
                ZenithExceptionHandler.LogExceptions(exp);
            }
        }

        /// <summary>
        /// captures Number of Page Entries Changed event
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">the event arguments</param>
        private void cmbNoOfRecords_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The first change, made during load, only clears the flag; every later change
                // refetches.
                if (!Is_Audit_Load)
                {
                    // Keeps the offset and changes only the page size: offset 15 with a new size
                    // of 25 gives currentIndex 40 and a fetch of rows 16 to 40.
                    currentIndex = offset + int.Parse(cmbNoOfRecords.Text);
                    GetAuditRecords();

                    // If the resized page now reaches the last record, Next and Last are disabled
                    // and First and Previous enabled.
                    if (currentPageEndRecord == totalRecords)
                    {
                        btnNext.Enabled = btnLast.Enabled = false; ;
                        btnPrevious.Enabled = btnFirst.Enabled = true;
                    }

                    // When currentIndex passes the total, all navigation is disabled; e.g. total
                    // 30, offset 15, size 25 gives currentIndex 40, which is over 30.
                    if (currentIndex > totalRecords)
                    {
                        btnNext.Enabled = btnLast.Enabled = false;
                        btnPrevious.Enabled = btnFirst.Enabled = false;
                    }
                }
                else
                {
                    Is_Audit_Load = false;
                }
            }
            catch (Exception exp)
            {
                ZenithExceptionHandler.LogExceptions(exp);
            }
        }

        /// <summary>
        /// captures DataGridView key down event
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">the event arguments</param>
        private void dgAudits_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            int result = 0;
            try
            {
                // The Delete key follows the same confirm-and-delete steps as DeleteAudits, using
                // the hidden AuditID cell of each selected row.
                if (e.KeyCode == Keys.Delete)
                {
                    DialogResult userResponse = MessageBox.Show(MessageResource.DeleteAuditsConfirmation, ControlResource.AuditManagement_AuditList_Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    ((DataGridView)sender).AllowUserToDeleteRows = false;
                    if (userResponse == DialogResult.Yes)
                    {
                        ((DataGridView)sender).AllowUserToDeleteRows = true;
                        foreach (DataGridViewRow delRow in dgAudits.SelectedRows)
                        {
                            // result keeps only the return value of the last delete in the loop.
                            result = AuditManager.DeleteAudits(int.Parse(delRow.Cells[ConstantResource.AuditID].Value.ToString()));
                        }
                        // The grid reloads only when the last delete returned one; the status
                        // message shows either way once the user confirmed.
                        if (result == 1)
                        {
                            btnFirst.Enabled = btnLast.Enabled = btnNext.Enabled = btnPrevious.Enabled = false;
                            CallGetAuditCount();
                            GetAuditRecords();
                        }
                        ShowStatusMessage(MessageResource.AuditsDeletedScuccess);
                    }
                }
            }
            catch (Exception exp)
            {
                ZenithExceptionHandler.LogExceptions(exp);
            }
        }

        #endregion Events

        #region Methods

        /// <summary>
        /// Deletes the selected audits.
        /// </summary>
        private void DeleteAudits()
        {
            int result = 0;
            // Same confirmation text as the Delete key path.
            DialogResult userResponse = MessageBox.Show(MessageResource.DeleteAuditsConfirmation, ControlResource.AuditManagement_AuditList_Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (userResponse == DialogResult.Yes)
            {
                foreach (DataGridViewRow deleteRow in dgAudits.SelectedRows)
                {
                    // Each id comes from the hidden AuditID column that UpdateDataGrid fills.
                    result = AuditManager.DeleteAudits(int.Parse(deleteRow.Cells[ConstantResource.AuditID].Value.ToString()));
                }
                // Only the last row's result decides whether the grid is reloaded; the success
                // message shows whenever the user answered Yes.
                if (result == 1)
                {
                    btnFirst.Enabled = btnLast.Enabled = btnNext.Enabled = btnPrevious.Enabled = false;
                    // GetAuditRecords left search false, so CallGetAuditCount here recounts only
                    // when all operations is selected; with a specific operation, totalRecords
                    // keeps its previous value.
                    CallGetAuditCount();
                    GetAuditRecords();
                }
                ShowStatusMessage(MessageResource.AuditsDeletedScuccess);
            }
        }

        /// <summary>
        /// Sets the default values of the filter and paging controls
        /// </summary>
        private void SetDefaultControlData()
        {
            // Selects the first page size, 15, before anything parses cmbNoOfRecords.Text;
            // int.Parse throws on empty text.
            cmbNoOfRecords.SelectedIndex = 0;
            dtpAuditFromDate.Enabled = dtpAuditToDate.Enabled = false;
            // Replaces the designer's fixed format with the current UI culture's short date
            // pattern for display only; queries format the values with
            // ConstantResource.DateFormat.
            dtpAuditFromDate.CustomFormat = dtpAuditToDate.CustomFormat = System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.ShortDatePattern;
            // Both pickers get the same instant, so the range check passes until the user changes
            // one.
            dtpAuditFromDate.Value = dtpAuditToDate.Value = System.DateTime.Now;
        }

        /// <summary>
        /// Validates search parameters
        /// </summary>
        /// <returns>Result</returns>
        private bool IsSearchParametersValid()
        {
            // to date should be greater than or equal to from date
            if (this.dtpAuditFromDate.Value > this.dtpAuditToDate.Value)
            {
                // The check compares full DateTime values, so the time of day counts as well as
                // the date.
                MessageBox.Show(MessageResource.AuditInvalidDate, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Localize the Audit Management UI Items
        /// </summary>
        public override void Localize()
        {
            grpAuditFilter.Text = ControlResource.AuditManagement_grpAuditFilter_Text;
            grpAudit.Text = ControlResource.AuditManagement_grpAudit_Text;
            // Columns are looked up by ConstantResource names, which must match the column names
            // set in the designer.
            dgAudits.Columns[ConstantResource.AuditID].HeaderText = ControlResource.AuditManagement_dgAudits_AuditID_HeaderText;
            dgAudits.Columns[ConstantResource.AuditUserName].HeaderText = ControlResource.AuditManagement_dgAudits_AuditUserName_HeaderText;
            dgAudits.Columns[ConstantResource.AuditOperation].HeaderText = ControlResource.AuditManagement_dgAudits_AuditOperation_HeaderText;
            dgAudits.Columns[ConstantResource.UpdatedOn].HeaderText = ControlResource.AuditManagement_dgAudits_UpdatedOn_HeaderText;
            btnSearchAudits.Text = ControlResource.AuditManagement_btnSearchAudits_Text;
            btnDeleteAudits.Text = ControlResource.AuditManagement_btnDeleteAudits_Text;
            btnDeleteAll.Text = ControlResource.AuditManagement_btnDeleteAllAudits_Text;
            btnClose.Text = ControlResource.UserManagement_btnClose_Text;
            conMenuDelete.Text = ControlResource.AuditManagement_btnDeleteAudits_Text;
            lblAuditFromDate.Text = ControlResource.AuditManagement_lblAuditFromDate_Text;
            lblAuditToDate.Text = ControlResource.AuditManagement_lblAuditToDate_Text;
            lblAuditOperations.Text = ControlResource.AuditManagement_lblAuditOperations_Text;
            this.Text = ControlResource.AuditManagement_AuditList_Text;
        }

        /// <summary>
        /// Adds the all operations row to the datatable to be used during audit searches
        /// </summary>
        /// <param name="dtTable">Reference to the table to add the row</param>
        private void AddRowtoDatable(DataTable dtTable)
        {
            DataRow dr = dtTable.NewRow();
            dr[ConstantResource.ColoumnPrivilegeText] = ConstantResource.AllOperationsName;
            dr[ConstantResource.ColoumnPrivilegeName] = ConstantResource.AllOperationsName;
            // Inserted at index zero so it becomes the first, default entry; both columns hold the
            // same constant, so the display text equals SelectedValue and that name is sent to the
            // queries as the operation filter.
            dtTable.Rows.InsertAt(dr, 0);
        }

        /// <summary>
        /// load the audit operation values
        /// </summary>
        private void LoadAuditsOperations()
        {
            DataSet dsAuditOperations = AuditManager.GetAuditOperations();
            // If no operations come back, the combo stays unbound.
            if (dsAuditOperations != null && dsAuditOperations.Tables.Count > 0)
            {
                AddRowtoDatable(dsAuditOperations.Tables[ConstantResource.ZeroValue]);
                cmbAuditOperation.DataSource = dsAuditOperations.Tables[ConstantResource.ZeroValue];
                cmbAuditOperation.DisplayMember = ConstantResource.ColoumnPrivilegeText;
                cmbAuditOperation.ValueMember = ConstantResource.ColoumnPrivilegeName;
                // Selecting index zero picks the all-operations row and raises
                // cmbAuditOperation_SelectedIndexChanged, which disables the date pickers.
                cmbAuditOperation.SelectedIndex = ConstantResource.ZeroValue;
            }
        }

        /// <summary>
        /// Gets the Max No of Audits based on the selected filter
        /// </summary>
        private void GetAuditCount()
        {
            // Unfiltered total that ignores dates and operation.
            totalRecords = AuditManager.GetAuditCount();
            // Whole number of full pages by integer division: 40 records at size 15 gives 2.
            noIndex = totalRecords / int.Parse(cmbNoOfRecords.Text);
            // Page tracking restarts at zero; callers set currentIndex again after fetching.
            currentIndex = ConstantResource.ZeroValue;
            // With no records both delete buttons are disabled, otherwise enabled.
            if (totalRecords == ConstantResource.ZeroValue)
            {
                btnDeleteAll.Enabled = false;
                btnDeleteAudits.Enabled = false;
            }
            else
            {
                btnDeleteAll.Enabled = true;
                btnDeleteAudits.Enabled = true;
            }
        }

        /// <summary>
        /// Gets the No of Audits matching the search dates and operation
        /// </summary>
        private void GetSearchAuditCount()
        {
            // Uses the same three filter arguments as GetAuditsBySearch, so totalRecords matches
            // the rows that paging can reach.
            totalRecords = AuditManager.GetSearchAuditCount(dtpAuditFromDate.Value.ToString(ConstantResource.DateFormat), dtpAuditToDate.Value.ToString(ConstantResource.DateFormat), cmbAuditOperation.SelectedValue.ToString().Trim());
            noIndex = totalRecords / int.Parse(cmbNoOfRecords.Text);
            currentIndex = ConstantResource.ZeroValue;
            if (totalRecords == ConstantResource.ZeroValue)
            {
                btnDeleteAll.Enabled = false;
                btnDeleteAudits.Enabled = false;
            }
            else
            {
                btnDeleteAll.Enabled = true;
                btnDeleteAudits.Enabled = true;
            }
        }

        /// <summary>
        /// calls get audit count method
        /// </summary>
        private void CallGetAuditCount()
        {
            // Reduces to: all operations selected uses the unfiltered count whatever search is;
            // otherwise the filtered count is used only when search is true, and with search false
            // totalRecords is left unchanged.
            if ((search && cmbAuditOperation.Text.ToString().Trim() == ConstantResource.AllOperationsName) || (!search && cmbAuditOperation.Text.ToString().Trim() == ConstantResource.AllOperationsName))
            {
                GetAuditCount();
            }
            else if (search && cmbAuditOperation.Text.ToString().Trim() != ConstantResource.AllOperationsName)
            {
                GetSearchAuditCount();
            }
        }

        /// <summary>
        /// Gets the list of Audits based on the filter
        /// Load the Data to the Datagridview from the Audit list
        /// </summary>
        private void GetAuditRecords()
        {
            // An offset equal to the total would start past the last record, e.g. after the rows
            // of the last page were deleted; total 30 with size 15 moves offset back to 15.
            if ((offset == totalRecords) && (totalRecords != 0))
            {
                offset = totalRecords - int.Parse(cmbNoOfRecords.Text);
                currentIndex = currentIndex - 1;
            }
            // The date range and operation are always sent, even while the date pickers are
            // disabled.
            var result = AuditManager.GetAuditsBySearch(dtpAuditFromDate.Value.ToString(ConstantResource.DateFormat), dtpAuditToDate.Value.ToString(ConstantResource.DateFormat), cmbAuditOperation.SelectedValue.ToString().Trim(), int.Parse(cmbNoOfRecords.Text), offset);
            if (result != null && result.Tables.Count > 0)
            {
                // Cached so RefreshAuditRecords can redraw without another query.
                dsGeneral = result;
                UpdateDataGrid();
                dgAudits.Refresh();

                //Enables the first, previous, next, Last buttons if needed
                if (totalRecords > int.Parse(cmbNoOfRecords.Text))
                {
                    // With more than one page, Next and Last are enabled; First and Previous are
                    // left to the calling handlers.
                    btnNext.Enabled = btnLast.Enabled = true;
                }
                else
                {
                    btnPrevious.Enabled = btnNext.Enabled = btnLast.Enabled = btnFirst.Enabled = false;
                }

                // With records present the label reads from one, so offset 0 shows record 1; an
                // empty result shows a start of zero.
                if (totalRecords == 0)
                {
                    currentPageStartRecord = offset;
                }
                else
                {
                    currentPageStartRecord = offset + 1;
                }
                // The end counts rows actually returned, so a short last page ends at the total:
                // offset 30 with 10 rows gives 31 to 40.
                currentPageEndRecord = offset + dgAudits.Rows.Count;
                // set the record label text
                lblRecord.Text = string.Format(MessageResource.AuditLabelRecord, currentPageStartRecord, currentPageEndRecord, totalRecords);
            }
            // Clears search so a later recount without a Search click follows the non-search
            // branch of CallGetAuditCount.
            search = false;
        }

        /// <summary>
        /// Gets the Audit List and updates the Audit List
        /// </summary>
        public void RefreshAuditRecords()
        {
            // Redraws from dsGeneral without a query, so GetAuditRecords must have run once to set
            // it.
            UpdateDataGrid();
            dgAudits.Refresh();
        }

        /// <summary>
        /// Update the Audit List
        /// </summary>
        private void UpdateDataGrid()
        {
            // The grid is rebuilt from scratch for every page.
            dgAudits.Rows.Clear();
            foreach (DataRow dr in dsGeneral.Tables[0].Rows)
            {
                // Adds an empty row from the column layout; its cells are then replaced by column
                // name.
                int rowCount = dgAudits.Rows.Add();

                // audit id
                DataGridViewTextBoxCell cellAuditId = new DataGridViewTextBoxCell();
                cellAuditId.Value = dr["audit_id"].ToString();
                dgAudits.Rows[rowCount].Cells["AuditId"] = cellAuditId;

                // user name
                DataGridViewTextBoxCell cellAuditUserName = new DataGridViewTextBoxCell();
                cellAuditUserName.Value = dr["audit_username"].ToString();
                dgAudits.Rows[rowCount].Cells["AuditUserName"] = cellAuditUserName;

                // audit operation
                DataGridViewTextBoxCell cellAuditOperation = new DataGridViewTextBoxCell();
                // An operation stored as the name of the DownloadUSBPCCard privilege is shown with
                // display text from ConstantResource; all others are shown as stored.
                if (dr["audit_operation"].ToString() == Privileges.DownloadUSBPCCard.ToString())
                {
                    cellAuditOperation.Value = ConstantResource.DownloadUSBPCCard;
                }
                else
                {
                    cellAuditOperation.Value = dr["audit_operation"].ToString();
                }

                dgAudits.Rows[rowCount].Cells["AuditOperation"] = cellAuditOperation;

                // Fill the Time Stamp
                DataGridViewTextBoxCell cellUpdatedOn = new DataGridViewTextBoxCell();
                // DateTime.Parse reads the stored timestamp text using the current culture.
                DateTime time = DateTime.Parse(dr["updated_on"].ToString());
                string dateTime = "";
                // Day-first or month-first according to Members.DateUnit; "hh" is a 12-hour clock
                // with no AM/PM marker, so hour 14 prints as 02.
                if (Members.DateUnit == Date.DD_MM_YYYY)
                {
                    dateTime = time.ToString("dd/MM/yyyy hh:mm");
                    cellUpdatedOn.Value = dateTime;
                }
                else
                {
                    dateTime = time.ToString("MM/dd/yyyy hh:mm");
                    cellUpdatedOn.Value = dateTime;
                }
                dgAudits.Rows[rowCount].Cells["UpdatedOn"] = cellUpdatedOn;
            }
        }

        #endregion Methods
    }
}
