/*
 * Lists users in a read-only grid and lets the operator add, edit, delete, print or export them.
 * The Load handler sets captions, fills the grid through LoadUsers and sets button states, and
 * later changes feed back into LoadUsers, which clears the grid and rebuilds every row from
 * ProfileManager.GetAllUser. Edit and delete work on the first selected row and refuse the
 * logged-in user and the System Administrator role before any ProfileManager call. The context
 * menu and double-click reuse the button handlers. The Delete key repeats the delete checks
 * inline. Only the button path writes the XML backups afterwards.
 */
namespace Renritia.UI
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Renritia.Common;
    using Renritia.Common.Resources;
    using static Renritia.Common.Enumerations;
    using Renritia.Framework;

    /// <summary>
    /// UI form to manage the users. 
    /// </summary>
    public partial class UserManagement : BaseForm
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the UserManagement class.
        /// </summary>
        public UserManagement()
        {
            // Builds the controls and wires the handlers declared in the designer partial, so
            // every member below can assume the grid, columns and buttons exist.
            InitializeComponent();
            MainForm.LoadIcon(this);
        }
        #endregion


        #region Events

        #region Form events
        /// <summary>
        /// Event triggered while loading the form.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Contains the event data.</param>
        private void OnUsersListFormLoad(object sender, EventArgs e)
        {
            // The cursor that was current before loading is kept in cs and put back in finally, so
            // the wait cursor is cleared even when loading throws.
            Cursor cs = Cursor.Current;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The order matters: captions first, then rows, then button states, because
                // EnableDisableButtons reads the selection that LoadUsers leaves behind.
                this.Localize();
                this.LoadUsers();
                this.EnableDisableButtons();
            }
            catch (SQLiteException sqlException)
            {
                // SQLite errors are caught before the general case so they reach
                // HandleDatabaseException. Any other failure goes to HandleException, and only its
                // message is passed on.
                this.HandleDatabaseException(sqlException.Message);
            }
            catch (Exception exception)
            {
                this.HandleException(exception.Message);
            }
            finally
            {
                this.Cursor = cs;
            }


        }
        #endregion

        #region UserGridViewEvents

        /// <summary>
        /// datagrid's mouse down event
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Contains the event data</param>
        private void OnUsersDataGridMouseDown(object sender, MouseEventArgs e)
        {
            // Left-clicks outside any cell, such as on a column header, clear the selection, and
            // through SelectionChanged that disables Edit and Delete.
            try
            {
                // A right-click on a row that is already selected changes nothing here and opens
                // no menu. On an unselected row, that row becomes the only selection and the menu
                // opens. Header or blank-area hits are not of type Cell and are ignored.
                if (e.Button == MouseButtons.Right)
                {
                    // When the user right clicks the datagrid, select the row under the right click
                    //and display the context menu on the datagrid with only 'Delete' item
                    DataGridView.HitTestInfo hitTestInfo = this.dgUsers.HitTest(e.X, e.Y);

                    // Get the row index of the cell being right-clicked
                    if (hitTestInfo.Type == DataGridViewHitTestType.Cell)
                        if (this.dgUsers != null && dgUsers.Rows[hitTestInfo.RowIndex].Selected == false)
                        {
                            // Unselect all the other rows and select the row right clicked
                            this.dgUsers.ClearSelection();

                            // Set the row right clicked as current row to be aware of it while cliking to delete
                            this.dgUsers.Rows[hitTestInfo.RowIndex].Selected = true;

                            // Point object for showing context menu at the specified point on the datagrid
                            Point hitPoint = new Point(e.X, e.Y);
                            // Show(Point) takes screen coordinates, so the mouse position is
                            // converted with the form's PointToScreen before the menu opens.
                            Point p = PointToScreen(hitPoint);
                            this.conMenuUsersList.Show(p);
                        }
                }

                // Check whether left mouse has been made on the header row.
                // In that case deselect the row
                if (e.Button == MouseButtons.Left)
                    if (dgUsers.HitTest(e.X, e.Y).Type != DataGridViewHitTestType.Cell)
                        this.dgUsers.ClearSelection();
            }
            catch (Exception ex)
            {
                // Failures while handling the mouse are logged through
                // ZenithExceptionHandler.LogExceptions and swallowed, so a click never raises an
                // error dialog.
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        #endregion

        #region Button Clicks

        /// <summary>
        ///  To save the users details into a text file
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Button event args</param>
        private void OnPrintUsersButtonClick(object sender, EventArgs e)
        {
            // Same cursor save-and-restore pattern as in Load. The finally block restores it on
            // cancel, success or failure alike.
            Cursor cs = Cursor.Current;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                SaveFileDialog saveFile = new SaveFileDialog();
                // The file filter comes from ConstantResource.UserFilesUsr. RestoreDirectory puts
                // the working directory back once the dialog closes.
                saveFile.Filter = ConstantResource.UserFilesUsr;
                saveFile.RestoreDirectory = true;
                // Cancelling the dialog writes no file and logs no audit entry.
                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    // The using block flushes and closes the file even if PrintToFile throws. The
                    // audit entry is written only after PrintToFile returns normally.
                    using (StreamWriter streamWriter = new StreamWriter(saveFile.FileName))
                    {
                        this.PrintToFile(streamWriter);

                        // Logs the export under the PrintUsersToFile privilege, passing both its
                        // name and its numeric value.
                        AuditHandler.AuditLog(Privileges.PrintUsersToFile.ToString(), (int)Privileges.PrintUsersToFile);
                    }
                }
            }
            catch (SQLiteException sqlException)
            {
                this.HandleDatabaseException(sqlException.Message);
            }
            catch (Exception exception)
            {
                this.HandleException(exception.Message);
            }
            finally
            {
                this.Cursor = cs;
            }
        }

        /// <summary>
        /// To print users list in a report format.
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">Button event args</param>
        private void OnPrintButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Opens a ReportViewer as a modal dialog. This form does nothing with the dialog's
                // result.
                new ReportViewer().ShowDialog();
            }
            catch (SQLiteException sqlException)
            {
                this.HandleDatabaseException(sqlException.Message);
            }
            catch (Exception exception)
            {
                this.HandleException(exception.Message);
            }
        }

        /// <summary>
        /// To close the form
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">event args</param>
        private void OnCloseButtonClick(object sender, EventArgs e)
        {
            // The cast expects ParentForm to be the MainForm. If it is null or another type, the
            // exception is only logged and the form stays open.
            try
            {
                ((MainForm)this.ParentForm).CloseForm(this);
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
        }

        /// <summary>
        /// To add new user
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">button event args</param>
        private void OnAddButtonClick(object sender, EventArgs e)
        {
            // AddUser is created before the try so that finally can always dispose it.
            Cursor cs = Cursor.Current;
            AddUser addUser = new AddUser();
            try
            {
                // The wait cursor is set only after the modal dialog closes, so it is not shown
                // while the user types. The grid reloads and the status message appears only when
                // both TxtUserName and TxtPassword read back non-empty from the dialog.
                addUser.ShowDialog(this);
                this.Cursor = Cursors.WaitCursor;
                if (addUser.TxtUserName != string.Empty && addUser.TxtPassword != string.Empty)
                {
                    this.LoadUsers();
                    this.ShowStatusMessage(User.SuccessMessage);
                }
            }
            catch (SQLiteException sqlException)
            {
                this.HandleDatabaseException(sqlException.Message);
            }
            catch (Exception exception)
            {
                this.HandleException(exception.Message);
            }
            finally
            {
                // Disposing in finally releases the dialog on every path, including when LoadUsers
                // throws.
                addUser.Dispose();
                this.Cursor = cs;
            }
        }

        /// <summary>
        /// To modify a user
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">button event args</param>
        private void OnEditButtonClick(object sender, EventArgs e)
        {
            try
            {
                // With no row selected, Edit does nothing. Double-click reaches this handler from
                // anywhere in the grid, including a header, so the guard applies there too.
                if (this.dgUsers.SelectedRows.Count == 0)
                {
                    return;
                }

                this.ModifyUser();
            }
            catch (SQLiteException sqlException)
            {
                this.HandleDatabaseException(sqlException.Message);
            }
            catch (Exception exception)
            {
                this.HandleException(exception.Message);
            }
        }

        /// <summary>
        /// To delete user from the users list
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">button event args</param>
        private void OnDeleteButtonClick(object sender, EventArgs e)
        {
            // The early return below still passes through finally, so the cursor is restored even
            // when nothing is deleted.
            Cursor cs = Cursor.Current;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (this.dgUsers.SelectedRows.Count == 0)
                {
                    return;
                }

                // DeleteUser does its own checks and confirmation. This handler only guarantees
                // that SelectedRows[0] exists.
                this.DeleteUser();
            }
            catch (SQLiteException sqlException)
            {
                this.HandleDatabaseException(sqlException.Message);
            }
            catch (Exception exception)
            {
                this.HandleException(exception.Message);
            }
            finally
            {
                this.Cursor = cs;
            }
        }
        #endregion
        #region Menu Item Click(Context Menu Event)
        /// <summary>
        /// Event triggered when delete menu button within context menu is clicked
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Contains the event data.</param>
        private void OnDeleteContextMenuClick(object sender, EventArgs e)
        {
            // Reuses the Delete button's path, so the menu gets the same selection guard,
            // refusals, confirmation, reload and backup. That handler never reads sender or e, so
            // null for both is fine.
            try
            {
                // Fire the click event of delete button
                this.OnDeleteButtonClick(null, null);
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
        }

        #endregion

        #region Grid Events

        /// <summary>
        ///		Should edit the user whenever he double clicks a cell.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        private void OnUsersDataGridDoubleClick(object sender, EventArgs e)
        {
            // Double-clicking routes into the Edit button's handler, so its selection guard and
            // ModifyUser's checks apply unchanged.
            try
            {
                // Fire the click event of Edit button
                this.OnEditButtonClick(null, null);
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
        }

        /// <summary>
        /// event for read the delete key
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">PreviewKeyDownEventArgs pressed key</param>
        private void OnUsersDataGridPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Before anything else, the grid's AllowUserToDeleteRows is switched off so the grid's
            // own Delete handling cannot remove the row before the checks run. It is switched back
            // on only after the user confirms.
            Cursor cs = Cursor.Current;
            this.Cursor = Cursors.WaitCursor;
            ((DataGridView)sender).AllowUserToDeleteRows = false;
            try
            {
                // Only the Delete key acts. Any other key falls through to finally, which restores
                // the cursor.
                if (e.KeyCode == Keys.Delete)
                {
                    if (this.dgUsers.SelectedRows.Count == 0)
                    {
                        return;
                    }

                    // The checks run in this order: the logged-in user, then the System
                    // Administrator role, then confirmation. Any refusal returns before
                    // ProfileManager is called.
                    if (User.CurrentUserName == this.dgUsers.SelectedRows[0].Cells["UserName"].Value.ToString())
                    {
                        MessageBox.Show(MessageResource.ValidationForUserDeletion, MessageResource.UserManagement, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    // The ID cell is taken once here and read again later for the setup lookup and
                    // for the user delete.
                    DataGridViewCell dataGridViewCell = this.dgUsers.SelectedRows[0].Cells[ConstantResource.ID];
                    if (this.dgUsers.SelectedRows[0].Cells[ConstantResource.DataGridHeaderRoleName].Value.ToString().Trim() == ConstantResource.SystemAdministrator)
                    {
                        MessageBox.Show(MessageResource.AdmindDelete, MessageResource.UserManagement, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    if (MessageBox.Show(MessageResource.DeleteUserConfirmation, MessageResource.UserManagement, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        ((DataGridView)sender).AllowUserToDeleteRows = true;
                        // GetSetUpIds returns the user's setup ids. Columns 1 and 0 of its first
                        // row are each deleted as setup records before the user row. For example,
                        // a row holding (7, 9) deletes setup 9, then setup 7, then the user.
                        DataSet ds = ProfileManager.GetSetUpIds(Convert.ToInt32(dataGridViewCell.Value.ToString()));
                        ProfileManager.DeleteSetupRecord(Convert.ToInt32(ds.Tables[0].Rows[0].ItemArray[1]));
                        ProfileManager.DeleteSetupRecord(Convert.ToInt32(ds.Tables[0].Rows[0].ItemArray[0]));

                        // The audit entry and success message appear only when
                        // ProfileManager.DeleteUser returns exactly 1.
                        if (ProfileManager.DeleteUser(Int32.Parse(dataGridViewCell.Value.ToString())) == 1)
                        {
                            AuditHandler.AuditLog(Privileges.DeleteUser.ToString(), (int)Privileges.DeleteUser);
                            ShowStatusMessage(MessageResource.UserDeletedSuccess);
                        }
                    }
                    // The cursor is restored here on the Delete-key path and again in finally for
                    // every other path.
                    this.Cursor = cs;
                }
            }
            catch (SQLiteException sqlException)
            {
                this.HandleDatabaseException(sqlException.Message);
            }
            catch (Exception exception)
            {
                this.HandleException(exception.Message);
            }
            finally
            {
                this.Cursor = cs;
            }
        }

        #endregion
        #region Other Events

        #region Set/Reset Buttons States
        /// <summary>
        /// Event triggerd on datagridview  mouse click
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Contains the event data.</param>
        private void OnUsersDataGridMouseClick(object sender, MouseEventArgs e)
        {
            // A click can land without changing the selection, so button state is refreshed here
            // as well as on SelectionChanged.
            this.EnableDisableButtons();
        }
        /// <summary>
        /// Event triggerd on datagridview selectio change
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Contains the event data.</param>
        private void dgUsers_SelectionChanged(object sender, EventArgs e)
        {
            // Fires whenever the grid's selection changes, including the ClearSelection calls in
            // the mouse-down handler, which keeps Edit and Delete in step.
            this.EnableDisableButtons();
        }
        #endregion
        #endregion
        #endregion
        #region Methods

        /// <summary>
        ///     Apply localization settings to the Users List Form.
        /// </summary>
        public override void Localize()
        {
            // Columns are looked up by ConstantResource names, which must match the designer's
            // column Name values. An unmatched name makes this line throw, and Load then reports
            // it through HandleException.
            this.Text = ControlResource.UserManagement;
            this.grpUserList.Text = ControlResource.UserManagement_grpUserList_Text;
            this.dgUsers.Columns[ConstantResource.ID].HeaderText = ControlResource.UserManagement_dgUsers_Id_HeadText;
            this.dgUsers.Columns[ConstantResource.Password].HeaderText = ControlResource.UserManagement_dgUsers_Password_HeadText;
            this.dgUsers.Columns[ConstantResource.DataGridHeaderRoleId].HeaderText = ControlResource.UserManagement_dgUsers_RoleId_HeadText;
            this.dgUsers.Columns[ConstantResource.DataGridHeaderUserName].HeaderText = ControlResource.UserManagement_dgUsers_UserName_HeadText;
            this.dgUsers.Columns[ConstantResource.DataGridHeaderRoleName].HeaderText = ControlResource.UserManagement_dgUsers_RoleName_HeadText;
            this.dgUsers.Columns[ConstantResource.DataGridHeaderUpdatedOn].HeaderText = ControlResource.UserManagement_dgUsers_UpdatedOn_HeadText;
            this.dgUsers.Columns[ConstantResource.Status].HeaderText = ControlResource.UserManagement_dgUsers_Status_HeadText;

            this.btnAddUser.Text = ControlResource.UserManagement_btnAddUser_Text;
            this.btnEditUser.Text = ControlResource.UserManagement_btnEditUser_Text;
            this.btnDeleteUser.Text = ControlResource.UserManagement_btnDeleteUser_Text;
            this.btnPrintUsers.Text = ControlResource.UserManagement_btnPrintUsers_Text;
            this.btnPrintUsersToFile.Text = ControlResource.UserManagement_btnPrintUsersToFile_Text;
            this.btnClose.Text = ControlResource.UserManagement_btnClose_Text;

            // The context-menu item reuses the Delete button's caption, so both always read the
            // same.
            this.conMenuDelete.Text = ControlResource.UserManagement_btnDeleteUser_Text;
        }

        /// <summary>
        /// To Print the user list into the given StreamWriter
        /// </summary>
        /// <param name="objStreamWriter">StreamWriter of the text file printing.</param>
        private void PrintToFile(StreamWriter objStreamWriter)
        {
            // Writes the captions of the visible columns in column order, each followed by a tab.
            // With ID, Password and RoleId hidden in the designer, that is the user name, role
            // name, status and updated-date captions.
            foreach (DataGridViewColumn dataGridViewColumn in this.dgUsers.Columns)
            {
                // Only the visible columns are written
                if (dataGridViewColumn.Visible)
                {
                    objStreamWriter.Write(dataGridViewColumn.HeaderText);                    
                    objStreamWriter.Write("\t");
                }
            }

            // Each row writes its visible cells in the same column order, a tab after each. The C#
            // literal "\\" then writes one backslash after the row.
            foreach (DataGridViewRow dataGridRow in this.dgUsers.Rows)
            {
                foreach (DataGridViewColumn dataGridColumn in this.dgUsers.Columns)
                {
                    if (dataGridColumn.Visible)
                    {
                        // Cells are looked up by column Name and written as their string value. A
                        // null cell value throws here, and the export handler reports it.
                        string sValue = dataGridRow.Cells[dataGridColumn.Name.ToString()].Value.ToString();
                        objStreamWriter.Write(sValue);
                        objStreamWriter.Write("\t");
                    }
                }

                objStreamWriter.Write("\\");
            }
        }

        /// <summary>
        /// Loads users.
        /// </summary>
        private void LoadUsers()
        {
            // Rows are rebuilt only when a table comes back. A null DataSet, or one with no
            // tables, leaves the current rows as they are.
            DataSet current = ProfileManager.GetAllUser();
            if (current != null && current.Tables.Count > 0)
            {
                // Clearing first makes every call replace the grid's contents rather than append
                // to them.
                this.dgUsers.Rows.Clear();
                foreach (DataRow dataRow in current.Tables[0].Rows)
                {
                    // Rows.Add() with no values appends an empty row from the template and returns
                    // its index. Its cells are then replaced one by one by column name.
                    int index = this.dgUsers.Rows.Add();

                    //IDcell
                    DataGridViewTextBoxCell idCell = new DataGridViewTextBoxCell();
                    // DataRow lookups by name fall back to a case-insensitive match in DataTable,
                    // so "role_Id" and "user_name" resolve whatever casing the query used. Every
                    // value is stored in the grid as a string.
                    idCell.Value = dataRow["ID"].ToString();
                    this.dgUsers.Rows[index].Cells["ID"] = idCell;

                    // Password 
                    DataGridViewTextBoxCell passwordCell = new DataGridViewTextBoxCell();
                    passwordCell.Value = dataRow["Password"].ToString();
                    this.dgUsers.Rows[index].Cells["Password"] = passwordCell;

                    DataGridViewTextBoxCell roleIdCell = new DataGridViewTextBoxCell();
                    roleIdCell.Value = dataRow["role_Id"].ToString();
                    this.dgUsers.Rows[index].Cells["RoleId"] = roleIdCell;

                    // User Name 
                    DataGridViewTextBoxCell userNameCell = new DataGridViewTextBoxCell();
                    userNameCell.Value = dataRow["user_name"].ToString();
                    this.dgUsers.Rows[index].Cells["UserName"] = userNameCell;

                    DataGridViewTextBoxCell roleNameCell = new DataGridViewTextBoxCell();
                    roleNameCell.Value = dataRow["role_name"].ToString();
                    this.dgUsers.Rows[index].Cells["RoleName"] = roleNameCell;

                    DataGridViewTextBoxCell statusCell = new DataGridViewTextBoxCell();
                    statusCell.Value = dataRow["status"].ToString();
                    this.dgUsers.Rows[index].Cells["Status"] = statusCell;

                    //Updated on Date
                    DataGridViewTextBoxCell dateCell = new DataGridViewTextBoxCell();
                    // DateTime.Parse uses the current culture. A value that cannot be parsed
                    // throws and aborts the whole load partway through.
                    DateTime dt = DateTime.Parse(dataRow["updated_on"].ToString());
                    
                    string sDate = "";
                    // Members.DateUnit chooses day-first or month-first output. Day 5, month 3 at
                    // 14:30 gives 05/03/yyyy 02:30 PM or 03/05/yyyy 02:30 PM. The "/" and AM/PM
                    // follow the current culture, and hh is a 12-hour clock.
                    if (Members.DateUnit == Date.DDMMYYYY)
                    {
                        sDate = dt.ToString("dd/MM/yyyy hh:mm tt");
                    }
                    else
                    {
                        sDate = dt.ToString("MM/dd/yyyy hh:mm tt");
                    }

                    dateCell.Value = sDate;
                    this.dgUsers.Rows[index].Cells["UpdatedOn"] = dateCell;
                }
            }

            // Repaints the grid after the rows have been rebuilt, whether or not any were
            // replaced.
            this.dgUsers.Refresh();
        }

        /// <summary>
        /// Refreshing the users list
        /// </summary>
        public void RefreshLoadUsers()
        {
            // Public wrapper around LoadUsers for callers outside this form.
            this.LoadUsers();
        }

        /// <summary>
        /// Edit User Details.
        /// </summary>
        private void ModifyUser()
        {
            bool userStatus = false;

            // ModifyUser is reached only after a selection check, so SelectedRows[0] exists here.
            DataGridViewCell idCell = this.dgUsers.SelectedRows[0].Cells[ConstantResource.ID];

            // while updating the data after refreshing
            // cell value null causes a exception to occur so this condition has been added
            if (idCell.Value == null)
            {
                // A row whose ID cell is empty stops here with the InvalidRow message, before
                // anything is parsed.
                MessageBox.Show(MessageResource.InvalidRow, MessageResource.UserManagement, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Rows whose trimmed role name equals ConstantResource.SystemAdministrator cannot be
            // edited from this form.
            if (this.dgUsers.SelectedRows[0].Cells[ConstantResource.DataGridHeaderRoleName].Value.ToString().Trim() == ConstantResource.SystemAdministrator)
            {
                MessageBox.Show(MessageResource.AdminEdit, MessageResource.UserManagement, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The logged-in user cannot edit their own row here. The grid's user name is compared
            // exactly with User.CurrentUserName.
            if (User.CurrentUserName == this.dgUsers.SelectedRows[0].Cells["UserName"].Value.ToString())
            {
                MessageBox.Show(MessageResource.ValidationForLoggedInUser, MessageResource.UserManagement, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            User user = new User();

            // Active status is initially or default set user in Active status.
            if (this.dgUsers.SelectedRows[0].Cells[ConstantResource.Status].Value.ToString() == ConstantResource.UserActive)
            {
                // Only status text exactly equal to ConstantResource.UserActive maps to true. Any
                // other text, including a different case, leaves the user inactive.
                userStatus = true;
            }

            user.UserID = Int32.Parse(idCell.Value.ToString());
            user.UserName = this.dgUsers.SelectedRows[0].Cells[ConstantResource.DataGridHeaderUserName].Value.ToString();
            // The hidden Password cell holds the stored value. It is passed through
            // Encryption.Decrypt before the user object goes to the edit dialog.
            string password = Encryption.Decrypt(this.dgUsers.SelectedRows[0].Cells[ConstantResource.Password].Value.ToString());
            user.Password = password;
            user.Status = userStatus;

            user.RoleID = Int32.Parse(this.dgUsers.SelectedRows[0].Cells[ConstantResource.DataGridHeaderRoleId].Value.ToString());

            // User.IsEditMode is static and is set before AddUser(user) is built, so the dialog
            // sees edit mode. This method does not reset it.
            User.IsEditMode = true;
            AddUser frmAddUser = new AddUser(user);
            frmAddUser.ShowDialog(this);

            // The selected index is read after the dialog closes and reused after LoadUsers
            // rebuilds the rows, so the same position is reselected. The current cell then becomes
            // SelectedCells[3].
            int currentIndex = this.dgUsers.SelectedRows[0].Index;
            this.LoadUsers();
            this.dgUsers.Rows[currentIndex].Selected = true;
            this.dgUsers.CurrentCell = this.dgUsers.SelectedCells[3];
            // The status message is shown after every dialog close, whatever the dialog's outcome.
            this.ShowStatusMessage(User.SuccessMessage);
        }

        /// <summary>
        /// Delete User
        /// </summary>
        private void DeleteUser()
        {
            // The logged-in user is refused first, before the role check and before any
            // confirmation is shown.
            if (User.CurrentUserName == this.dgUsers.SelectedRows[0].Cells["UserName"].Value.ToString())
            {
                MessageBox.Show(MessageResource.ValidationForUserDeletion, MessageResource.UserManagement, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            DialogResult dialogResult;
            DataGridViewCell dataGridViewCell = this.dgUsers.SelectedRows[0].Cells[ConstantResource.ID];
            if (this.dgUsers.SelectedRows[0].Cells[ConstantResource.DataGridHeaderRoleName].Value.ToString().Trim() == ConstantResource.SystemAdministrator)
            {
                MessageBox.Show(MessageResource.AdmindDelete, MessageResource.UserManagement, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The confirmation is the last gate. Only Yes reaches ProfileManager, and No returns
            // focus to the grid.
            dialogResult = MessageBox.Show(MessageResource.DeleteUserConfirmation, MessageResource.UserManagement, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.Yes)
            {
                // Setup records go before the user row, in the order column 1, then column 0, as
                // in the Delete-key handler. A row of (7, 9) removes 9, then 7.
                DataSet ds = ProfileManager.GetSetUpIds(Convert.ToInt32(dataGridViewCell.Value.ToString()));
                ProfileManager.DeleteSetupRecord(Convert.ToInt32(ds.Tables[0].Rows[0].ItemArray[1]));
                ProfileManager.DeleteSetupRecord(Convert.ToInt32(ds.Tables[0].Rows[0].ItemArray[0]));
                // The reload, audit entry and success message all depend on DeleteUser returning
                // exactly 1.
                if (ProfileManager.DeleteUser(Int32.Parse(dataGridViewCell.Value.ToString())) == 1)
                {
                    this.LoadUsers();

                    AuditHandler.AuditLog(Privileges.DeleteUser.ToString(), (int)Privileges.DeleteUser);
                    ShowStatusMessage(MessageResource.UserDeletedSuccess);
                }
            }
            else if (dialogResult == DialogResult.No)
            {
                dgUsers.Focus();
            }

            // The backup runs after a confirmed, a declined or an unsuccessful delete alike, but
            // not after the two early refusals, which return above.
            this.BackupUserTable();
        }

        /// <summary>
        /// Backup user table and user setup table
        /// </summary>
        private void BackupUserTable()
        {
            // Errors are handled inside this method, so a backup failure is reported without
            // undoing a deletion that has already happened.
            try
            {
                DataSet dsUser = ProfileManager.SelectAllFromUser();
                if (dsUser != null && dsUser.Tables.Count > 0)
                {
                    // The user table is written as User.xml under
                    // Utilities.glCommonFolderLocationString, replacing any earlier file of that
                    // name.
                    dsUser.WriteXml(Utilities.glCommonFolderLocationString + "\\User.xml");
                }

                DataSet dsSetup = ProfileManager.SelectAllFromSetup();
                if (dsSetup != null && dsSetup.Tables.Count > 0)
                {
                    // The setup table is written the same way to UserSetup.xml. Its blob column is
                    // also saved per row below.
                    dsSetup.WriteXml(Utilities.glCommonFolderLocationString + "\\UserSetup.xml");
                    if (dsSetup.Tables[0].Rows.Count > 0)
                    {
                        int nId = 1;
                        // CreateDirectory does nothing if BlobData already exists, so repeated
                        // backups reuse the folder.
                        Directory.CreateDirectory(Utilities.glCommonFolderLocationString + "\\BlobData");
                        for (int nCount = 0; nCount < dsSetup.Tables[0].Rows.Count; nCount++)
                        {
                            // Convert.ToInt16 reads each row's id. An id above 32767 throws
                            // OverflowException, which ends the loop and is reported by
                            // HandleException.
                            nId = Convert.ToInt16(dsSetup.Tables[0].Rows[nCount]["id"]);
                            // Column 1 is tested through ToString, so DBNull, which prints as
                            // empty, is skipped. Other values are cast to byte[], converted with
                            // Utilities.ByteToXml and saved as BlobData\<id>.xml, so id 12 gives
                            // BlobData\12.xml.
                            if (!string.IsNullOrEmpty(dsSetup.Tables[0].Rows[nCount].ItemArray[1].ToString()))
                            {
                                Utilities.ByteToXml((byte[])dsSetup.Tables[0].Rows[nCount].ItemArray[1]).Save(Utilities.glCommonFolderLocationString + "\\BlobData\\" + nId.ToString() + ".xml");
                            }
                        }
                    }
                }
            }
            catch (SQLiteException sqlException)
            {
                this.HandleDatabaseException(sqlException.Message);
            }
            catch (Exception exception)
            {
                this.HandleException(exception.Message);
            }
        }
        /// <summary>
        /// To enable related buttons
        /// </summary>
        private void EnableDisableButtons()
        {
            try
            {
                // Edit and Delete always share one state: both on when any row is selected, both
                // off otherwise. Add, Print and Close are never changed here.
                if (this.dgUsers.SelectedRows.Count > 0)
                {
                    this.btnDeleteUser.Enabled = true;
                    this.btnEditUser.Enabled = true;                    
                }
                else
                {
                    this.btnEditUser.Enabled = false;
                    this.btnDeleteUser.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Errors while setting button state are only logged, so a selection change never
                // shows an error dialog.
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        #endregion

    }
}
