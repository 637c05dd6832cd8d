using Microsoft.VisualBasic;
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.Framework;

namespace Renritia.UI
{
    public partial class PrivilegeList : BaseForm
    {
        /// <summary>
        /// Set while only the root node is being unchecked, so its children keep their state.
        /// </summary>
        private bool UnCheckOnlyRootNode = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="PrivilegeList"/> class.
        /// </summary>
        public PrivilegeList()
        {
            InitializeComponent();
            MainForm.LoadIcon(this);
        }

        #region Events

        /// <summary>
        /// Saves the privileges of the selected role.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Cursor currentCursor = Cursor;
            Cursor = Cursors.WaitCursor;
            try
            {
                Cursor = Cursors.WaitCursor;

                /// saving data to database
                SaveData();

                /// building the tree nodes
                BuildTree();

                /// Setting data to tree nodes.
                LoadData();

                ShowStatusMessage(MessageResource.PrivilegesModifiedSuccessfully);
            }
            catch (SQLiteException sqliteException)
            {
                HandleDatabaseException(sqliteException.Message);
            }
            catch (Exception exception)
            {
                HandleException(exception.Message);
            }
            finally
            {
                Cursor = currentCursor;
            }
        }

        /// <summary>
        /// This method is called when the Form is loaded.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Privilege_Load(object sender, EventArgs e)
        {
            Cursor currentCursor = Cursor.Current;
            Cursor = Cursors.WaitCursor;
            try
            {
                Localize();

                /// getting all roles.
                DataSet dsRoles = ProfileManager.GetAllRoles();

                // Setting the datasource of role combobox control.
                this.cmbRoles.DataSource = dsRoles.Tables[0];
                // Binding fires SelectedValueChanged. LoadData finds an empty tree and does
                // nothing until BuildTree and LoadData run below.
                this.cmbRoles.DisplayMember = ConstantResource.RoleName;
                this.cmbRoles.ValueMember = ConstantResource.RoleId;

                /// building the tree nodes
                BuildTree();

                /// Setting data to tree nodes.
                LoadData();
            }
            catch (SQLiteException sqliteException)
            {
                HandleDatabaseException(sqliteException.Message);
            }
            catch (Exception exception)
            {
                HandleException(exception.Message);
            }
            finally
            {
                Cursor = currentCursor;
            }
        }

        /// <summary>
        /// Closes the form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                    ((MainForm)this.ParentForm).CloseForm(this);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Occurs when value changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbRoles_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                /// Setting data to tree nodes.
                LoadData();

            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// occurs when node checked/unchecked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvPrivilege_AfterCheck(object sender, TreeViewEventArgs e)
        {
            TreeNode currentNode = e.Node;

            try
            {
                // Only the root node cascades its state to every descendant. A stale flag would
                // turn one root toggle into a no-op.
                if ((currentNode != null) && (currentNode.Text == ConstantResource.Privileges) && (UnCheckOnlyRootNode == false))
                {
                    CheckCheckbox(currentNode.Nodes, currentNode.Checked);
                }
                // The flag is cleared on the nested call it was set for, so a later root toggle by
                // the user still cascades.
                UnCheckOnlyRootNode = false;
                // When a child is unticked, the root may no longer claim that all privileges are
                // held.
                if ((currentNode != null) && (currentNode.Checked == false) && (currentNode.Text != ConstantResource.Privileges))
                {
                    if (tvPrivilege.Nodes[0].Checked == true)
                    {
                        UnCheckOnlyRootNode = true;
                        // Setting Checked raises AfterCheck again at once. The flag makes that
                        // nested call skip the cascade, so unticking one child unticks the root
                        // without unticking its siblings.
                        tvPrivilege.Nodes[0].Checked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Occurs when [btncheckall click].
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCheckAll_Click(object sender, EventArgs e)
        {
            try
            {
                /// checks all children
                tvPrivilege.Nodes[0].Checked = true;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Occurs when [btnuncheckall click].
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUncheckAll_Click(object sender, EventArgs e)
        {

            try
            {
                /// unchecks all children
                tvPrivilege.Nodes[0].Checked = false;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the tree view which displays the list of privileges.
        /// </summary>
        private void BuildTree()
        {
            /// getting available privileges from DB.
            DataSet dataSetPrivileges = ProfileManager.GetAllPrivileges();

            if ((dataSetPrivileges != null) && (dataSetPrivileges.Tables.Count > 0))
            {
                /// Clearing nodes to rebuild the tree.
                tvPrivilege.Nodes.Clear();

                /// Adding 'privileges' as a root node to tree view which will hold the rest of the nodes.
                tvPrivilege.Nodes.Add(ConstantResource.Root, ConstantResource.Privileges);

                tvPrivilege.BeginUpdate();

                /// Setting values to each nodes.
                SetDefaultNodeData(dataSetPrivileges.Tables[0].Select(), tvPrivilege.Nodes[0].Nodes);
                tvPrivilege.ExpandAll();
                tvPrivilege.EndUpdate();
                tvPrivilege.Refresh();

            }
        }

        /// <summary>
        /// Sets the default node data.
        /// </summary>
        /// <param name="rows">The rows.</param>
        /// <param name="nodes">The nodes.</param>
        private void SetDefaultNodeData(DataRow[] rows, TreeNodeCollection nodes)
        {
            foreach (DataRow dr in rows)
            {
                ///storing privilege id in a variable by converting it to text(string).
                string privilegeId = dr[ConstantResource.ColoumnPrivilegeId].ToString();

                /// Adding node for each privilege.
                TreeNode child = nodes.Add(privilegeId, dr[ConstantResource.ColoumnPrivilegeText].ToString());

                if (child != null)
                {
                    // The stored text is used as a resource key, while the node key and Tag keep
                    // the raw id.
                    child.Text = LanguageElementResource.GetLanguageTextFromControlResource(child.Text);
                }
                // SaveNodeData reads the privilege id back from Tag when building rows.
                child.Tag = privilegeId;
            }
        }

        /// <summary>
        /// Checks the checkbox.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <param name="check">if set to <c>true</c> [check].</param>
        private void CheckCheckbox(TreeNodeCollection nodes, bool check)
        {
            foreach (TreeNode node in nodes)
            {
                node.Checked = check;
                CheckCheckbox(node.Nodes, check);
            }
        }

        /// <summary>
        /// Loads the data.
        /// </summary>
        private void LoadData()
        {
            /// getting privileges for corresponding role.

            DataSet dataSetPrivileges = GetPrivilegesByRole();

            if ((dataSetPrivileges != null) && (dataSetPrivileges.Tables.Count > 0))
            {
                // firsting unchecking all the nodes.
                CheckCheckbox(this.tvPrivilege.Nodes[0].Nodes, false);

                foreach (DataRow dr in dataSetPrivileges.Tables[0].Rows)
                {
                    /// to fetch nodes having same privilege id as privlege obtained from DB.
                    TreeNode[] treeNode = this.tvPrivilege.Nodes.Find(dr[ConstantResource.ColoumnPrivilegeId].ToString(), true);

                    if ((treeNode != null) && (treeNode.Length != 0))
                    {
                        treeNode[0].Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the privileges by role.
        /// </summary>
        /// <returns></returns>
        private DataSet GetPrivilegesByRole()
        {
             // On load the combo is bound before the tree exists. SelectedValueChanged then fires
             // with no nodes, and this returns null instead of querying.
             if ((cmbRoles.SelectedIndex != -1) && (tvPrivilege.Nodes.Count > 0) && !(cmbRoles.SelectedValue is DataRow))
            {
                return ProfileManager.GetPrivilegesByRole(Int32.Parse(cmbRoles.SelectedValue.ToString()));
            }
            return null;
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        private void SaveData()
        {

            DataSet dataSetPrivileges = GetPrivilegesByRole();

            ///First clears the rows
            if ((dataSetPrivileges != null) && (dataSetPrivileges.Tables.Count > 0))
            {
                DataTable privilegeTable = dataSetPrivileges.Tables[0];

                /// Getting the selected role value.
                string roleId = cmbRoles.SelectedValue.ToString();
              
                /// Delete all previous privilege as per the selected role id.
                foreach (DataRow dataRow in privilegeTable.Select("role_id =" + roleId))
                {
                    dataRow.Delete();
                }
                /// Adding privileges by checking box as per tree node.
                SaveNodeData(tvPrivilege.Nodes[0].Nodes, dataSetPrivileges);
            }

            /// Saving the privileges.
            ProfileManager.UpdatePrivileges(dataSetPrivileges);

            BackupUserTable();

            // The audit entry is written only if the update did not throw. Backup failures are
            // caught inside BackupUserTable and do not prevent it.
            AuditHandler.AuditLog(Privileges.PrivilegeList.ToString(), (int)Privileges.PrivilegeList);
            
        }

        /// <summary>
        /// Make the backup of the complete privilege in role table.
        /// </summary>
        private void BackupUserTable()
        {
            try
            {
                DataSet dset = ProfileManager.SelectAllPrivilegesInRole();
                if (dset != null && dset.Tables.Count > 0)
                {
                    // Each save overwrites the same file with the whole role-privilege table, not
                    // just this role's rows.
                    dset.WriteXml(Utilities.glCommonFolderLocationString + "\\PrivilegeInRole.xml");
                }
            }
            catch (SQLiteException sqlEx)
            {
                HandleDatabaseException(sqlEx.Message);
            }
            catch (Exception ex)
            {
                HandleException(ex.Message);
            }
        }

        private void SaveNodeData(TreeNodeCollection nodes, DataSet dsPrivileges)
        {
            // Dependent ids from GetChildPrivilegeIds can repeat rows already added for ticked
            // nodes. With constraints off, such repeats do not raise a constraint error while rows
            // are added.
            dsPrivileges.EnforceConstraints = false;
            DataTable dtPrivileges = dsPrivileges.Tables[0];
            DataSet child = null;

            // Because SaveNodeData recurses, this runs at every level. The search covers all
            // descendants, so it takes effect wherever the two keyed nodes sit.
            TreeNode[] diagnostics = nodes.Find("56", true);
            TreeNode[] diagnosticsTab = nodes.Find("57", true);
            // If node "56" is ticked and node "57" is not, node "57" is ticked here. This happens
            // before the loop below, so "57" is also written as a row.
            if (diagnostics.Length != 0 && diagnosticsTab.Length != 0 && diagnostics[0].Checked == true && diagnosticsTab[0].Checked == false)
            {
                diagnosticsTab[0].Checked = true;
            }

            foreach (TreeNode node in nodes)
            {

                if (node.Checked)
                {
                    /// Adding a new rows.
                    DataRow drPrivilege = dtPrivileges.NewRow();
                    drPrivilege[ConstantResource.ColoumnRoleId] = cmbRoles.SelectedValue.ToString();
                    drPrivilege[ConstantResource.ColoumnPrivilegeId] = node.Tag.ToString();
                    dtPrivileges.Rows.Add(drPrivilege);

                    // Each ticked privilege pulls in its dependents as extra rows for the same
                    // role. This goes one level deep: dependents of dependents are not fetched.
                    child = ProfileManager.GetChildPrivilegeIds(Convert.ToInt32(node.Tag));

                    if (child != null)
                    {
                        for (int i = 0; i < child.Tables[0].Rows.Count; i++)
                        {
                            // Only the first column of each dependent row is used as the privilege
                            // id.
                            AddRowToTable(child.Tables[0].Rows[i].ItemArray[0], dtPrivileges);
                        }
                    }
                }
                // The method recurses even under an unticked parent, so ticked children are still
                // saved.
                SaveNodeData(node.Nodes, dsPrivileges);
            }
        }

        private void AddRowToTable(object onlineOpId, DataTable privilegeTable)
        {
            int i = Convert.ToInt32(onlineOpId);
            DataRow drPrivilege = null;

            drPrivilege = privilegeTable.NewRow();
            drPrivilege[ConstantResource.ColoumnRoleId] = cmbRoles.SelectedValue.ToString();
            drPrivilege[ConstantResource.ColoumnPrivilegeId]= i.ToString();
            privilegeTable.Rows.Add(drPrivilege);
            
        }

        /// <summary>
        /// Localize the user interface.
        /// </summary>
        public override void Localize()
        {
            lblRoles.Text = ControlResource.Privilege_lblRoles_Text;
            btnCheckAll.Text = ControlResource.Privilege_btnCheckAll_Text;
            btnSave.Text = ControlResource.Privilege_btnSave_Text;
            btnUncheckAll.Text = ControlResource.Privilege_btnUncheckAll_Text;
            btnClose.Text = ControlResource.Privilege_btnClose_Text;
            this.Text = ControlResource.Privilege_Privilege_Text;
        }

        #endregion
    }
}
