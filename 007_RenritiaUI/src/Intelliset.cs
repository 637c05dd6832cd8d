/*
 * Shows the intelliset list of a SettingsAdapter as a two-level tree: the first stored name is the
 * single top-level node and each later name is its child. Context-menu, toolbar, keyboard,
 * label-edit and drag handlers change that child list and copy each change into
 * settingsAdapter.Setup. After moves, sorts, drops and adds, Reorder writes the child order back;
 * paste and delete do not. The special entries (INTELLI-SLEEP, the remove-moisture preset, and RP:
 * range-protect names) are kept from being copied, renamed to reserved names, dragged or moved
 * with the up and down buttons. Clicking a node highlights it, sets the shared range-protect flag
 * in Utilities and raises SelectingIntelliset. LoadIntelliset must run first, because most
 * handlers read tvIntelliset.Nodes[0] and settingsAdapter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renritia.DataLink;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using Renritia.Common;
using Renritia.Common.Resources;
using static Renritia.Common.Enumerations;

namespace Renritia.UI
{
    /// <summary>
    /// Derives from BaseForm, whose HandleException and ShowStatusMessage the handlers use. All
    /// tree state lives in tvIntelliset, and the fields below only track drag, edit and selection
    /// progress.
    /// </summary>
    public class Intelliset : BaseForm
    {
        /// <summary>
        /// Holds the node whose text ItemDragHandler draws into the drag bitmap.
        /// </summary>
        private TreeNode dragNode;
        /// <summary>
        /// Remembers the node last highlighted during DragOver, so the selection moves only when
        /// the pointer crosses onto a different node.
        /// </summary>
        private TreeNode tempDropNode;
        /// <summary>
        /// Holds the number GetNextNode handed out last. It acts as a floor, so later calls pick a
        /// higher free number, and LoadIntelliset resets it to 0.
        /// </summary>
        private int intellisetCount;
        /// <summary>
        /// Caps the number of children of the top-level node. HasExceededMaxLimit blocks adds and
        /// pastes once the count reaches this value, and GetNextNode scans numbers from 1 up to it.
        /// </summary>
        private const int MAX_INTELLISET_COUNT = 39;
        /// <summary>
        /// Sets the longest name AfterLabelEdit accepts. Ordinary names are measured on the raw
        /// label, and range-protect edits on the upper-cased name with RP: added.
        /// </summary>
        private const int MAX_INTELLISET_NAME_LENGTH = 20;
        /// <summary>
        /// Gives the Text and the Name of the sleep entry. Lookups with Nodes.Find match on Name,
        /// so the Name must equal this value.
        /// </summary>
        private const string INTELLI_SLEEP = "INTELLI-SLEEP";
        /// <summary>
        /// Gives the base name of single-temp-control entries; OnItemMTModeMenuClick adds a counter
        /// when this name is taken.
        /// </summary>
        private const string MTMode = "SINGLE-TEMPCONTROL";
        /// <summary>
        /// Gives the Name and Tag of the remove-moisture node, and also the name of the settings
        /// element that IsRemoveMoistureIntelliset checks for a value of 1.
        /// </summary>
        private const string REMOVEMOISTURE_NAME = "REMOVEMOISTURE";
        /// <summary>
        /// Gives the display text of a newly added remove-moisture node; AfterLabelEdit refuses
        /// both this text and the name above as a label.
        /// </summary>
        private const string REMOVEMOISTURE_TEXT = "REMOVE MOISTURE";
        /// <summary>
        /// Gives a reserved name that can't be copied or used as a label; a node whose Name equals
        /// it counts as range-protect when loaded by a double click.
        /// </summary>
        private const string INTELLI_RANGEPROTECT = "RANGE PROTECT";
        /// <summary>
        /// Gives a reserved label that only the node whose Name is ROOT may take; ItemDragHandler
        /// also returns early for a drag source with this text.
        /// </summary>
        private const string INTELLI_STANDARD = "STANDARD INTELLISET";
        /// <summary>
        /// Gives a reserved label that only the node whose Name is ROOT may take.
        /// </summary>
        private const string INTELLISET_OFF = "INTELLISET-OFF";

        /// <summary>
        /// Intelliset selecting event handler
        /// </summary>
        public delegate void SelectingIntellisetHandler(string intellisetName, string intellisetTag, bool isNewIntelliset);

        /// <summary>
        /// Raised when an intelliset is selected
        /// </summary>
        public event SelectingIntellisetHandler SelectingIntelliset;

        /// <summary>
        /// Intelliset update event handler
        /// </summary>
        public delegate void UpdateIntellisetHandler();

        /// <summary>
        /// Raised before a new intelliset is added
        /// </summary>
        public event UpdateIntellisetHandler UpdateIntelliset;

        /// <summary>
        /// SettingsManager Adaptor instance
        /// </summary>
        private SettingsAdapter settingsAdapter;

        /// <summary>
        /// Has loaded intelliset
        /// </summary>
        private bool hasLoadedIntelliset = false;

        /// <summary>
        /// Is editing range protect
        /// </summary>
        private bool isEditingRangeProtect = false;
        /// <summary>
        /// _isViewCopyIntelliset
        /// </summary>
        private bool _isViewCopyIntelliset = false;

        /// <summary>
        /// The previously selected node
        /// </summary>
        private TreeNode previousNode;

        /// <summary>
        /// The node that was right clicked
        /// </summary>
        private TreeNode clickNode;

        /// <summary>
        /// Text of the copied node
        /// </summary>
        public static string strCopy;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ImageList imageListDrag;
        private System.Windows.Forms.ContextMenuStrip contextMenuTreeview;
        private System.Windows.Forms.ToolStripMenuItem menuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem menuItemPaste;
        private System.Windows.Forms.ToolStripMenuItem menuItemDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuItemRename;
        private System.Windows.Forms.ImageList imageListTreeView;
        private System.Windows.Forms.ToolStrip tsIntellisetTools;
        private System.Windows.Forms.ToolStripButton toolStripButtonAdd;
        private System.Windows.Forms.ToolStripButton toolStripButtonUp;
        private System.Windows.Forms.ToolStripButton toolStripButtonDown;
        private System.Windows.Forms.ToolStripButton toolStripButtonSortAsc;
        private System.Windows.Forms.ToolStripButton toolStripButtonSortDesc;
        private System.Windows.Forms.TreeView tvIntelliset;
        private System.Windows.Forms.ToolStripMenuItem menuItemAddIntelliset;
        private System.Windows.Forms.ToolStripMenuItem menuItemAddRangeProtect;
        public System.Windows.Forms.ToolStripMenuItem menuItemAddRemoveMoist;
        private System.Windows.Forms.ToolStripMenuItem menuItemAddIntelliSleep;
        private System.Windows.Forms.ToolStripMenuItem menuItemAddMTMode;

        /// <summary>
        /// Class constructor
        /// </summary>
        public Intelliset()
        {
            // Editable form: the toolbar, the context menu and in-place renaming keep their
            // designer settings.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Intelliset" /> class.
        /// </summary>
        /// <param name="isViewCopyIntelliset">if set to <c>true</c> [is view copy intelliset].</param>
        public Intelliset(bool isViewCopyIntelliset)
        {
            InitializeComponent();
            // The view-copy flag is also read by the drag, label-edit, rename and context-menu
            // handlers, not only by the block below.
            _isViewCopyIntelliset = isViewCopyIntelliset;
            // View-copy mode switches off the toolbar, the context menu and in-place renaming,
            // which leaves the list read-only.
            if (isViewCopyIntelliset)
            {
                this.tsIntellisetTools.Enabled = false;
                this.contextMenuTreeview.Enabled = false;
                this.tvIntelliset.LabelEdit = false;
            }
        }

        /// <summary>
        /// Raises the <see cref="E:IntellisetTreeViewMouseUp" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void OnIntellisetTreeViewMouseUp(object sender, MouseEventArgs e)
        {
            // Wired to both the tree's MouseClick and MouseUp events. On a right click it selects
            // the node under the pointer and sets up the context menu for it before showing it.
            try
            {
                // Show menu only if the right mouse button is clicked.
                if (e.Button == MouseButtons.Right)
                {
                    // Point where the mouse is clicked.
                    Point p = new Point(e.X, e.Y);
                    // Get the node that the user has clicked.
                    this.clickNode = this.tvIntelliset.GetNodeAt(p);
                    // A click on empty space, or any click in view-copy mode, shows no menu.
                    if (clickNode == null || _isViewCopyIntelliset)
                    {
                        return;
                    }

                    // Show takes screen coordinates, while e.X and e.Y are relative to the tree,
                    // so the point is converted.
                    Point ClickPoint = tvIntelliset.PointToScreen(p);
                    // Select the node the user has clicked. 
                    // The node appears selected until the menu is displayed on the screen. 
                    tvIntelliset.SelectedNode = clickNode;

                    // Check if the selected node is a parent node.
                    if (clickNode.Parent == null)
                    {
                        // Only the top-level node has no parent. It can't be deleted or copied,
                        // but it is where a copied entry is pasted.
                        this.menuItemDelete.Enabled = false;
                        this.menuItemCopy.Enabled = false;

                        // Check if the user has copied a node to paste.
                        if (strCopy == null)
                        {
                            this.menuItemPaste.Enabled = false;
                        }
                        else
                        {
                            this.menuItemPaste.Enabled = true;
                        }

                        // Adding from the menu is offered only on the top-level node. Show then
                        // raises Opening, whose handler can change the copy, rename and
                        // range-protect items again.
                        this.menuItemAddIntelliset.Enabled = true;
                        contextMenuTreeview.Show(ClickPoint);
                    }
                    else
                    {
                        // A child can be copied or deleted but can't be pasted onto.
                        this.menuItemPaste.Enabled = false;
                        this.menuItemDelete.Enabled = true;
                        this.menuItemCopy.Enabled = true;
                        this.menuItemAddIntelliset.Enabled = false;
                        //Showing context menu strip 
                        contextMenuTreeview.Show(ClickPoint);
                    }
                }
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:ButtonAddToolStripClick" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnButtonAddToolStripClick(object sender, EventArgs e)
        {
            try
            {
                // Reuses the menu handler, which ignores its sender and arguments, so nulls are
                // passed.
                this.OnAddIntellisetMenuItemClick(null, null);
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:CopyMenuItemClick" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnCopyMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Refuses to copy the sleep entry, the RANGE PROTECT entry and any name starting
                // with RP: in any case. The length guard keeps Substring(0, 3) from throwing on
                // names shorter than three characters after trimming.
                if (this.tvIntelliset.SelectedNode.Text.Trim().Length > 2)
                {
                    if (this.tvIntelliset.SelectedNode.Text.Equals(INTELLI_SLEEP) ||
                        this.tvIntelliset.SelectedNode.Text.Equals(INTELLI_RANGEPROTECT) ||
                        this.tvIntelliset.SelectedNode.Text.Trim().ToUpper().Substring(0, 3) == "RP:")
                    {
                        MessageBox.Show(
                            string.Format(
                            MessageResource.IntellisetCannotCopyMessage,
                            this.tvIntelliset.SelectedNode.Text),
                            ControlResource.Intelliset,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        return;
                    }
                }

                // The node itself is kept on the menu item for Paste. strCopy receives
                // TreeNode.ToString() and only acts as a non-null marker that enables Paste in the
                // MouseUp handler; being static, it is shared by all Intelliset forms.
                this.menuItemCopy.Tag = this.tvIntelliset.SelectedNode;
                strCopy = this.menuItemCopy.Tag.ToString();
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:PasteMenuItemClick" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void menuItemPaste_Click(object sender, EventArgs e)
        {
            try
            {
                // A paste adds a child, so it is refused once the limit is reached.
                if (this.HasExceededMaxLimit())
                {
                    return;
                }

                TreeNode currentNode = this.tvIntelliset.SelectedNode;
                TreeNode copyNode = null;
                // Nothing happens unless a node was copied on this form since the last paste,
                // because the tag is cleared after each paste. A Paste item enabled only by
                // another form's strCopy therefore does nothing here.
                if ((copyNode = (TreeNode)this.menuItemCopy.Tag) != null)
                {
                    if (currentNode != null)
                    {
                        // A clone is needed because a TreeNode can belong to only one collection.
                        // Its children are dropped and its text gets the CopyOf prefix, so a copy
                        // of A is named CopyOf followed by A.
                        TreeNode newNode = (TreeNode)copyNode.Clone();
                        newNode.Nodes.Clear();
                        newNode.Text = MessageResource.CopyOf + newNode.Text;
                        // Tag takes the cloned Name, which carries over special Names such as the
                        // remove-moisture key.
                        newNode.Tag = newNode.Name;

                        // The copy is appended as the last child, whichever node was
                        // right-clicked.
                        this.tvIntelliset.Nodes[0].Nodes.Add(newNode);
                        this.menuItemCopy.Tag = null;
                        // Settings are cloned under the prefixed name. A later rename goes through
                        // AfterLabelEdit, which calls RenameIntelliset with the new name.
                        this.settingsAdapter.Setup.CloneIntelliset(copyNode.Text, newNode.Text);
                        this.tvIntelliset.SelectedNode = newNode;
                        // Label editing starts at once so the user can replace the prefixed name.
                        this.tvIntelliset.SelectedNode.BeginEdit();
                    }
                }
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:DeleteMenuItemClick" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void menuItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode currentNode = this.tvIntelliset.SelectedNode;
                // Asks the user to confirm before removing. On Yes, the node is taken out of the
                // tree first, then its settings are deleted by its text and the delete is audited.
                if (MessageBox.Show(
                        MessageResource.IntellisetDeleteMessage + currentNode.Text,
                        ControlResource.Intelliset,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                if (currentNode != null)
                {
                    currentNode.Remove();

                    // The node's Text is still readable after Remove, so the settings are deleted
                    // under the name the node showed.
                    this.settingsAdapter.Setup.DeleteIntelliset(currentNode.Text);
                    AuditHandler.AuditLog(Privileges.DeleteIntelliSet.ToString(),(int)Privileges.DeleteIntelliSet);
                }
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:RenameMenuItemClick" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void menuItemRename_Click(object sender, EventArgs e)
        {
            try
            {
                // Guards calls that arrive from the keyboard, since in view-copy mode the menu is
                // already disabled.
                if (this._isViewCopyIntelliset)
                {
                    return;
                }

                TreeNode currentNode = this.tvIntelliset.SelectedNode;
                if (currentNode != null)
                {
                    // BeginEdit raises BeforeLabelEdit, which cancels the edit for the sleep
                    // entry; the new text is then checked in AfterLabelEdit.
                    currentNode.BeginEdit();
                }
                // The audit entry is written whenever this handler passes the view-copy check.
                AuditHandler.AuditLog(Privileges.RenameIntelliSet.ToString(),(int)Privileges.RenameIntelliSet);
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Handles the Click event of the toolStripButtonUp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void toolStripButtonUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits any open label edit first, so Reorder stores the validated text.
                this.EndEdit();
                TreeNode currentNode = this.tvIntelliset.SelectedNode;

                // A node at index 0 is already first among its siblings, so there is nothing to
                // swap with.
                if (currentNode != null && currentNode.Index > 0)
                {
                    // The sleep and remove-moisture entries stay where they are.
                    if (currentNode.Text == INTELLI_SLEEP || (currentNode.Tag != null && currentNode.Tag.ToString() == REMOVEMOISTURE_NAME))
                    {
                        return;
                    }

                    // A clone is inserted one place above the previous sibling and then the
                    // original is removed. With A, B, C and C selected, inserting at 1 gives A,
                    // C', B, C, and removing C leaves A, C', B.
                    TreeNode previousNode = (TreeNode)currentNode.Clone();
                    this.tvIntelliset.Nodes[0].Nodes.Insert(currentNode.Index - 1, previousNode);

                    //remove the current node
                    currentNode.Remove();

                    //Set the selection to the newly moved node
                    this.tvIntelliset.SelectedNode = previousNode;

                    //Reorder the record in the database
                    this.Reorder();
                }
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Handles the Click event of the toolStripButtonDown control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void toolStripButtonDown_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits any open label edit before the move, as in the up handler.
                this.EndEdit();
                TreeNode currentNode = this.tvIntelliset.SelectedNode;
                // Only children are moved; the top-level node has no parent and is skipped.
                if (currentNode != null && currentNode.Parent != null && currentNode.Index < currentNode.Parent.Nodes.Count)
                {
                    if (currentNode.Text == INTELLI_SLEEP || (currentNode.Tag != null && currentNode.Tag.ToString() == REMOVEMOISTURE_NAME))
                    {
                        return;
                    }

                    TreeNode nextNode = (TreeNode)currentNode.Clone();

                    // A node directly above the sleep entry stays put, which keeps sleep below it.
                    // Find matches on Name, which is INTELLI-SLEEP when the entry is loaded or
                    // added.
                    TreeNode[] nodes = this.tvIntelliset.Nodes.Find(INTELLI_SLEEP, true);
                    if (nodes != null && nodes.Length == 1 && (currentNode.Index + 1) == nodes[0].Index)
                    {
                        return;
                    }

                    // The same rule applies to the node directly above the remove-moisture entry,
                    // found by its Name.
                    TreeNode[] nodesRem = this.tvIntelliset.Nodes.Find(REMOVEMOISTURE_NAME, true);
                    if (nodesRem != null && nodesRem.Length == 1 && (currentNode.Index + 1) == nodesRem[0].Index)
                    {
                        return;
                    }

                    // The clone goes two places down while the original still takes up its slot.
                    // With A, B, C and A selected, inserting at 2 gives A, B, A', C, and removing
                    // A leaves B, A', C.
                    this.tvIntelliset.Nodes[0].Nodes.Insert(currentNode.Index + 2, nextNode);

                    //remove the current node
                    currentNode.Remove();

                    //Set the selection to the newly moved node
                    this.tvIntelliset.SelectedNode = nextNode;

                    //Reorder the record in the database
                    this.Reorder();
                }
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Handles the Click event of the toolStripButtonSortDesc control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void toolStripButtonSortDesc_Click(object sender, EventArgs e)
        {
            try
            {
                // InitializeComponent attaches this handler to the A-to-Z button. Setting
                // TreeViewNodeSorter sorts the tree at once, and NodeSorter(true) orders the texts
                // ascending while keeping remove-moisture and sleep at the end.
                TreeNode node = this.tvIntelliset.SelectedNode;
                this.EndEdit();
                this.tvIntelliset.TreeViewNodeSorter = new NodeSorter(true);
                // Sorted stays false and the sorter is then removed, so later inserts keep the
                // position they are given.
                this.tvIntelliset.Sorted = false;
                this.tvIntelliset.TreeViewNodeSorter = null;
                // The new order is saved, then the selection captured before the sort is restored.
                this.Reorder();
                this.tvIntelliset.SelectedNode = node;
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Handles the Click event of the toolStripButtonSortAsc control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void toolStripButtonSortAsc_Click(object sender, EventArgs e)
        {
            try
            {
                // InitializeComponent attaches this handler to the Z-to-A button.
                // NodeSorter(false) compares the second text first, which gives descending order
                // with the same fixed tail of remove-moisture then sleep.
                TreeNode node = this.tvIntelliset.SelectedNode;
                this.EndEdit();
                this.tvIntelliset.TreeViewNodeSorter = new NodeSorter(false);
                this.tvIntelliset.Sorted = false;
                this.tvIntelliset.TreeViewNodeSorter = null;
                // Saves the sorted order and then restores the earlier selection, as in the A-to-Z
                // handler.
                this.Reorder();
                this.tvIntelliset.SelectedNode = node;
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Handles the DragEnter event of the tvIntelliset control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
        private void tvIntelliset_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                // In view-copy mode the drop is refused and no drag image is shown.
                if (_isViewCopyIntelliset)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }

                // Shows the drag image over the tree, passing the pointer position less the tree's
                // Left and Top.
                this.DragEnterHandler(e);
                e.Effect = DragDropEffects.Move;
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Handles the ItemDrag event of the tvIntelliset control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.ItemDragEventArgs"/> instance containing the event data.</param>
        private void tvIntelliset_ItemDrag(object sender, ItemDragEventArgs e)
        {
            try
            {
                // The sleep and remove-moisture entries can't be dragged.
                TreeNode item = ((TreeNode)e.Item);
                if (item.Text == INTELLI_SLEEP || (item.Tag != null && item.Tag.ToString() == REMOVEMOISTURE_NAME))
                {
                    return;
                }

                // ItemDragHandler may run a drag of its own with a bitmap. DoDragDrop then carries
                // the TreeNode itself, which DragDrop reads under the type's full name.
                this.ItemDragHandler(e);
                this.DoDragDrop(e.Item, DragDropEffects.Move);
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Handles the DragDrop event of the tvIntelliset control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
        private void tvIntelliset_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // A node that has children can't be dropped; in this two-level tree that is the
                // top-level node.
                if (((TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode")).FirstNode != null)
                {
                    return;
                }

                // Ends the drag image before the tree is changed.
                this.DragDropHandler();
                if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
                {
                    // e.X and e.Y are screen coordinates, so they are mapped into the tree before
                    // the hit test.
                    Point position = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
                    TreeNode dropNode = ((TreeView)sender).GetNodeAt(position);

                    // Nothing may be dropped onto the sleep or remove-moisture entry, so those
                    // entries keep their place.
                    if (dropNode.Text == INTELLI_SLEEP || (dropNode.Tag != null && dropNode.Tag.ToString() == REMOVEMOISTURE_NAME))
                    {
                        return;
                    }

                    TreeNode dragedNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                    if (dropNode != null && dropNode != dragedNode)
                    {
                        // Dropping onto a node above the source puts the clone before it;
                        // otherwise the clone goes after it. With A, B, C, D, dropping D on B
                        // inserts at 1 and leaves A, D', B, C; dropping A on C inserts at 3 and
                        // leaves B, C, A', D.
                        if (dropNode.Index < dragedNode.Index)
                        {
                            this.tvIntelliset.Nodes[0].Nodes.Insert(dropNode.Index, (TreeNode)dragedNode.Clone());
                        }
                        else
                        {
                            this.tvIntelliset.Nodes[0].Nodes.Insert(dropNode.Index + 1, (TreeNode)dragedNode.Clone());
                        }

                        // The drop target is expanded, the original is removed and the new order
                        // is saved.
                        dropNode.Expand();
                        dragedNode.Remove();
                        this.Reorder();
                    }
                }
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Handles the DragLeave event of the tvIntelliset control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tvIntelliset_DragLeave(object sender, EventArgs e)
        {
            try
            {
                // In view-copy mode no drag image was shown, so there is nothing to hide.
                if (_isViewCopyIntelliset)
                {
                    return;
                }

                // Hides the drag image and unlocks the tree window when the pointer leaves it.
                Intelliset.DragHelper.ImageList_DragLeave(this.tvIntelliset.Handle);
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Handles the DragOver event of the tvIntelliset control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
        private void tvIntelliset_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                if (_isViewCopyIntelliset)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }

                // The screen point is converted to form coordinates and shifted by the tree's Left
                // and Top before it is passed to ImageList_DragMove.
                var formPoint = this.PointToClient(new Point(e.X, e.Y));

                Intelliset.DragHelper.ImageList_DragMove(
                        formPoint.X - this.tvIntelliset.Left,
                        formPoint.Y - this.tvIntelliset.Top);

                // Over empty space the drop is refused, and the highlighted node stays as it was.
                TreeNode node = tvIntelliset.GetNodeAt(tvIntelliset.PointToClient(new Point(e.X, e.Y)));

                if (node == null)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }

                e.Effect = DragDropEffects.Move;

                // The selection moves only when the pointer reaches a different node, which avoids
                // a repaint on every DragOver event.
                if (tempDropNode != node)
                {
                    // Unlock updates before switching highlight programmatically
                    Intelliset.DragHelper.ImageList_DragShowNolock(false);
                    this.tvIntelliset.SelectedNode = node;
                    Intelliset.DragHelper.ImageList_DragShowNolock(true);
                    tempDropNode = node;
                }
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Handles the GiveFeedback event of the tvIntelliset control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.GiveFeedbackEventArgs"/> instance containing the event data.</param>
        private void tvIntelliset_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            try
            {
                // During a move, the system drag cursor is replaced by the default arrow so that
                // the image-list drag image serves as the visual. Other effects keep the standard
                // cursors.
                if (e.Effect == DragDropEffects.Move)
                {
                    e.UseDefaultCursors = false; this.tvIntelliset.Cursor = Cursors.Default;
                }
                else
                {
                    e.UseDefaultCursors = true;
                }
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Handles the BeforeLabelEdit event of the tvIntelliset control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.NodeLabelEditEventArgs"/> instance containing the event data.</param>
        private void tvIntelliset_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            try
            {
                // In view-copy mode LabelEdit is off, so there is nothing to prepare.
                if (_isViewCopyIntelliset)
                {
                    return;
                }

                if (!string.IsNullOrEmpty(e.Node.Text))
                {
                    // The sleep entry can't be renamed.
                    if (e.Node.Text == INTELLI_SLEEP)
                    {
                        e.CancelEdit = true;
                        return;
                    }

                    // The flag is reset first, then set when the trimmed text starts with RP: in
                    // any case. AfterLabelEdit reads it to decide whether the new label keeps the
                    // RP: prefix.
                    this.isEditingRangeProtect = false;
                    if (e.Node.Text.Trim().Length > 2)
                    {
                        this.isEditingRangeProtect = e.Node.Text.Trim().ToUpper().Substring(0, 3).Equals("RP:");
                    }
                }
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:AddIntellisetMenuItemClick" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnAddIntellisetMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Adding is refused with a message once the top-level node has the maximum number
                // of children.
                if (this.HasExceededMaxLimit())
                {
                    return;
                }

                // The new name is picked before UpdateIntelliset is raised and before settings are
                // touched.
                TreeNode nextNode = this.GetNextNode();
                TreeNode currentNode = this.tvIntelliset.SelectedNode;

                // Raised before the settings add, so subscribers act on the list as it was.
                if (this.UpdateIntelliset != null)
                {
                    this.UpdateIntelliset();
                }

                // The tree changes only when the settings add succeeds.
                if (this.settingsAdapter.Setup.AddIntelliset(nextNode.Text))
                {
                    // The new node goes before remove-moisture when that entry exists, else before
                    // sleep, else at the end, so those entries stay below the user's entries. With
                    // X, REMOVE MOISTURE, INTELLI-SLEEP, the new node lands between X and REMOVE
                    // MOISTURE.
                    TreeNode[] nodes = this.tvIntelliset.Nodes.Find(INTELLI_SLEEP, true);
                    if (nodes != null && nodes.Length == 1)
                    {
                        TreeNode[] nodesRem = this.tvIntelliset.Nodes.Find(REMOVEMOISTURE_NAME, true);
                        if (nodesRem != null && nodesRem.Length == 1)
                        {
                            this.tvIntelliset.Nodes[0].Nodes.Insert(nodesRem[0].Index, nextNode);
                        }
                        else
                        {
                            this.tvIntelliset.Nodes[0].Nodes.Insert(nodes[0].Index, nextNode);
                        }
                    }
                    else
                    {
                        TreeNode[] nodesRem = this.tvIntelliset.Nodes.Find(REMOVEMOISTURE_NAME, true);
                        if (nodesRem != null && nodesRem.Length == 1)
                        {
                            this.tvIntelliset.Nodes[0].Nodes.Insert(nodesRem[0].Index, nextNode);
                        }
                        else
                        {
                            this.tvIntelliset.Nodes[0].Nodes.Add(nextNode);
                        }
                    }

                    // Tag takes the node's Name, the order is saved, and the new node is selected.
                    nextNode.Tag = nextNode.Name;
                    this.Reorder();
                    this.tvIntelliset.SelectedNode = nextNode;
                }
                // Reset the range protect flag when a new intelliset is added
                Renritia.Common.Utilities.glblnRangeProtectLoaded = false;
                // The flag reset and the audit entry happen even when the settings add returns
                // false.
                AuditHandler.AuditLog(Privileges.AddIntelliSet.ToString(), (int)Privileges.AddIntelliSet);
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:ItemMTModeMenuClick" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnItemMTModeMenuClick(object sender, EventArgs e)
        {
            try
            {
                // Adding is refused once the top-level node has the maximum number of children.
                if (this.HasExceededMaxLimit())
                {
                    return;
                }
                // Counts the children of each top-level node whose text contains the base name.
                // With none, the candidate is the base name itself; with one, it is the base name
                // plus 1.
                int iMTCount = 0;
                foreach (TreeNode tnParent in tvIntelliset.Nodes)
                {
                    foreach (TreeNode tn in tnParent.Nodes)
                    {
                        if (tn.Text.Contains(MTMode))
                        {
                            iMTCount++;
                        }
                    }
                }

                string iMTname = string.Empty;
                if (iMTCount > 0)
                {
                    iMTname = MTMode + iMTCount.ToString();
                }
                else
                {
                    iMTname = MTMode;
                }

                // Raises the counter until the name is free. With only SINGLE-TEMPCONTROL1
                // present, the count is 1, that name is taken, so the result is
                // SINGLE-TEMPCONTROL2.
                while (this.IsIntellisetNameUsed(iMTname))
                {
                    iMTCount++;
                    iMTname = MTMode + iMTCount.ToString();
                }
                {

                    // Name and Tag both carry the generated name, so Nodes.Find can locate it; the
                    // node is appended after all existing children.
                    TreeNode nextNodeSleep = new TreeNode(iMTname);
                    nextNodeSleep.Name = iMTname;
                    nextNodeSleep.Tag = iMTname;
                    int n = this.tvIntelliset.Nodes[0].Nodes.Count;
                    this.tvIntelliset.Nodes[0].Nodes.Insert(n, nextNodeSleep);

                    // Settings are updated after the tree insert and before Reorder writes the
                    // order.
                    this.settingsAdapter.Setup.AddMTModeIntelliset(nextNodeSleep.Text);

                    this.Reorder();
                    this.tvIntelliset.SelectedNode = nextNodeSleep;
                    nextNodeSleep.Tag = nextNodeSleep.Name;

                    // Clears the shared range-protect flag and audits the add, as the other add
                    // handlers do.
                    Renritia.Common.Utilities.glblnRangeProtectLoaded = false;

                    AuditHandler.AuditLog(Privileges.AddIntelliSet.ToString(), (int)Privileges.AddIntelliSet);
                }
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns true on an exact, case-sensitive match against the top-level nodes or their
        /// direct children.
        /// </summary>
        private bool IsIntellisetNameUsed(string name)
        {
            foreach (TreeNode tnParent in tvIntelliset.Nodes)
            {
                if (tnParent.Text == name)
                {
                    return true;
                }

                foreach (TreeNode tn in tnParent.Nodes)
                {
                    if (tn.Text == name)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private void OnItemAddIntelliSleepMenuClick(object sender, EventArgs e)
        {
            try
            {
                // Adding is refused once the top-level node has the maximum number of children.
                if (this.HasExceededMaxLimit())
                {
                    return;
                }

                // Only one sleep entry is allowed; Find matches on Name, which is set just below.
                TreeNode[] TreeNodes = this.tvIntelliset.Nodes.Find(INTELLI_SLEEP, true);
                if (TreeNodes == null || TreeNodes.Length < 1)
                {
                    TreeNode nextNodeSleep = new TreeNode(INTELLI_SLEEP);
                    nextNodeSleep.Name = INTELLI_SLEEP;
                    int n = this.tvIntelliset.Nodes[0].Nodes.Count;
                    // Appended as the last child, so sleep sits at the end of the list when it is
                    // added.
                    this.tvIntelliset.Nodes[0].Nodes.Insert(n, nextNodeSleep);

                    // Settings record the sleep entry before Reorder writes the order.
                    this.settingsAdapter.Setup.AddSleepIntelliset(nextNodeSleep.Text);

                    this.Reorder();
                    this.tvIntelliset.SelectedNode = nextNodeSleep;
                    nextNodeSleep.Tag = nextNodeSleep.Name;
                }
                // Reset the range protect flag when a new intelliset is added
                Renritia.Common.Utilities.glblnRangeProtectLoaded = false;
                AuditHandler.AuditLog(Privileges.AddIntelliSet.ToString(), (int)Privileges.AddIntelliSet);
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        ///  Handles the Load event of the Intelliset form.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">event arguments</param>
        private void Intelliset_Load(object sender, EventArgs e)
        {
            try
            {
                // Toolbar buttons stay off until LoadIntelliset finds at least one name.
                this.EnableIntellisetTool(false);
                // Replaces the designer's tooltip and menu texts with resource strings.
                this.Localize();
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        ///  Handles the AfterLabelEdit event of the tv_Intelliset control.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">event arguments</param>
        private void tvIntelliset_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            try
            {
                // Runs when an edit ends; e.Label is null when the edit was cancelled or the text
                // left unchanged. Each failed rule cancels the edit, shows a message and posts
                // BeginEdit through BeginInvoke, so editing reopens after this event has finished.
                if (_isViewCopyIntelliset)
                {
                    return;
                }

                // Without a node or a loaded tree there is nothing to check.
                if (e.Node == null || this.tvIntelliset.Nodes.Count < 1)
                {
                    return;
                }

                // check to see that the node name is not the same as the "Intelli-Sleep".
                if (e.Node.Text.Equals(INTELLI_SLEEP) || e.Node.Text.Equals(INTELLI_RANGEPROTECT))
                {
                    // An unchanged label on a reserved entry needs no message.
                    if (e.Label == null)
                    {
                        return;
                    }

                    MessageBox.Show(
                          string.Format(
                          MessageResource.IntellisetRenamed,
                          e.Node.Text),
                          ControlResource.Intelliset,
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Asterisk);
                    e.CancelEdit = true;
                    return;
                }

                // An ordinary name may not start with RP: in any case, so rp:x is refused; only a
                // node that already had the prefix when editing began may carry it.
                if (e.Label != null && e.Label.Trim().Length > 2 && e.Label.Trim().ToUpper().Substring(0, 3).Equals("RP:") && !this.isEditingRangeProtect)
                {
                    MessageBox.Show(
                        MessageResource.IntelliSetNameCanNotStartWithRP,
                        ControlResource.Intelliset,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    e.CancelEdit = true;
                    return;
                }

                //check for whether the text entered by the user is not already in use.  
                foreach (TreeNode node in this.tvIntelliset.Nodes[0].Nodes)
                {
                    // Range-protect edits are checked against the name as it will be stored:
                    // trimmed at the end, upper-cased and given RP: if missing, so zone becomes
                    // RP:ZONE. The branch ends with continue, skipping the ordinary checks below.
                    if (this.isEditingRangeProtect)
                    {
                        if (e.Label == null)
                        {
                            continue;
                        }

                        string intelliSetRangeProtect = e.Label.TrimEnd().ToUpper();
                        // Candidates shorter than three characters get the prefix without a
                        // Substring call, which would throw on them.
                        if (intelliSetRangeProtect.Trim().Length < 3)
                        {
                            intelliSetRangeProtect = "RP:" + intelliSetRangeProtect;
                        }
                        else
                        {
                            if (intelliSetRangeProtect.Substring(0, 3) != "RP:")
                            {
                                intelliSetRangeProtect = "RP:" + intelliSetRangeProtect;
                            }
                        }

                        if (e.Label != null && node != e.Node)
                        {
                            // The name is matched without regard to case against each other child
                            // and against the top-level node.
                            if (node.Text.TrimEnd().ToUpper() == intelliSetRangeProtect || this.tvIntelliset.Nodes[0].Text.ToUpper() == intelliSetRangeProtect)
                            {
                                e.CancelEdit = true;
                                MessageBox.Show(
                                    MessageResource.IntellisetInUse,
                                    ControlResource.Intelliset,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                                this.BeginInvoke(new MethodInvoker(delegate() { e.Node.BeginEdit(); }));
                                return;
                            }
                        }

                        if (e.Label == null)
                        {
                            continue;
                        }

                        if (this.tvIntelliset.Nodes[0].Text.ToUpper() == intelliSetRangeProtect)
                        {
                            e.CancelEdit = true;
                            MessageBox.Show(
                                MessageResource.IntellisetInUse,
                                ControlResource.Intelliset,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                            this.BeginInvoke(new MethodInvoker(delegate() { e.Node.BeginEdit(); }));
                            return;
                        }

                        // The limit applies to the prefixed name, so RP: uses three of the twenty
                        // characters.
                        if (intelliSetRangeProtect.Length < 1 || intelliSetRangeProtect.Length > MAX_INTELLISET_NAME_LENGTH)
                        {
                            e.CancelEdit = true;
                            MessageBox.Show(
                                MessageResource.IntellisetLength,
                                ControlResource.Intelliset,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                            this.BeginInvoke(new MethodInvoker(delegate() { e.Node.BeginEdit(); }));
                            return;
                        }

                        continue;
                    }

                    // For ordinary labels, another child or the top-level node with the same name,
                    // ignoring case and trailing spaces, blocks the rename.
                    if (e.Label != null && node != e.Node)
                    {
                        if (node.Text.TrimEnd().ToUpper() == e.Label.TrimEnd().ToUpper() || this.tvIntelliset.Nodes[0].Text.ToUpper() == e.Label.TrimEnd().ToUpper())
                        {
                            e.CancelEdit = true;
                            MessageBox.Show(
                                MessageResource.IntellisetInUse,
                                ControlResource.Intelliset,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                            this.BeginInvoke(new MethodInvoker(delegate() { e.Node.BeginEdit(); }));
                            return;
                        }
                    }

                    // This check runs for each child in the loop, including the edited node
                    // itself.
                    if (e.Label != null && this.tvIntelliset.Nodes[0].Text.ToUpper() == e.Label.TrimEnd().ToUpper())
                    {
                        e.CancelEdit = true;
                        MessageBox.Show(
                            MessageResource.IntellisetInUse,
                            ControlResource.Intelliset,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        this.BeginInvoke(new MethodInvoker(delegate() { e.Node.BeginEdit(); }));
                        return;
                    }
                }

                if (e.Label != null)
                {
                    // Reserved names are refused whatever their case. INTELLISET-OFF and STANDARD
                    // INTELLISET are allowed only on a node whose Name is ROOT in any case.
                    if (e.Label.Equals(INTELLI_SLEEP, StringComparison.OrdinalIgnoreCase))
                    {
                        e.CancelEdit = true;
                        MessageBox.Show(
                            string.Format(
                            MessageResource.IntellisetCanoutUse,
                            INTELLI_SLEEP),
                            ControlResource.Intelliset,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        this.BeginInvoke(new MethodInvoker(delegate() { e.Node.BeginEdit(); }));
                        return;
                    }

                    if (e.Label.Equals(REMOVEMOISTURE_TEXT, StringComparison.OrdinalIgnoreCase) || e.Label.Equals(REMOVEMOISTURE_NAME, StringComparison.OrdinalIgnoreCase))
                    {
                        e.CancelEdit = true;
                        MessageBox.Show(
                            string.Format(
                            MessageResource.IntellisetCanoutUse,
                            REMOVEMOISTURE_TEXT),
                            ControlResource.Intelliset,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        this.BeginInvoke(new MethodInvoker(delegate() { e.Node.BeginEdit(); }));
                        return;
                    }

                    if (e.Label.Equals(INTELLISET_OFF, StringComparison.OrdinalIgnoreCase))
                    {
                        if (!e.Node.Name.ToUpper().Equals("ROOT"))
                        {
                            e.CancelEdit = true;
                            MessageBox.Show(
                                string.Format(
                                MessageResource.IntellisetCanoutUse,
                                INTELLISET_OFF),
                                ControlResource.Intelliset,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                            this.BeginInvoke(new MethodInvoker(delegate() { e.Node.BeginEdit(); }));
                            return;
                        }
                    }
                    else if (e.Label.Equals(INTELLI_STANDARD, StringComparison.OrdinalIgnoreCase))
                    {
                        if (!e.Node.Name.ToUpper().Equals("ROOT"))
                        {
                            e.CancelEdit = true;
                            MessageBox.Show(
                                string.Format(
                                MessageResource.IntellisetCanoutUse,
                                INTELLI_STANDARD),
                                ControlResource.Intelliset,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                            this.BeginInvoke(new MethodInvoker(delegate() { e.Node.BeginEdit(); }));
                            return;
                        }
                    }
                    else if (e.Label.Equals(INTELLI_RANGEPROTECT, StringComparison.OrdinalIgnoreCase))
                    {
                        e.CancelEdit = true;
                        MessageBox.Show(
                            string.Format(
                            MessageResource.IntellisetCanoutUse,
                            INTELLI_RANGEPROTECT),
                            ControlResource.Intelliset,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        this.BeginInvoke(new MethodInvoker(delegate() { e.Node.BeginEdit(); }));
                        return;
                    }

                    // The label must have a non-space character and be at most twenty characters
                    // long, trailing spaces included, so a 21-character label is refused.
                    if (e.Label.TrimEnd().Length < 1 || e.Label.Length > MAX_INTELLISET_NAME_LENGTH)
                    {
                        e.CancelEdit = true;
                        MessageBox.Show(
                            MessageResource.IntellisetLength,
                            ControlResource.Intelliset,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        this.BeginInvoke(new MethodInvoker(delegate() { e.Node.BeginEdit(); }));
                        return;
                    }

                    // Stored names are upper-cased with trailing spaces removed. In a
                    // range-protect edit, RP: is added when missing, so ab becomes RP:AB.
                    string intellisetName = e.Label.TrimEnd().ToUpper();
                    if (this.isEditingRangeProtect)
                    {
                        if (intellisetName.Trim().Length > 2)
                        {
                            if (intellisetName.Substring(0, 3) != "RP:")
                            {
                                intellisetName = "RP:" + intellisetName;
                            }
                        }
                        else
                        {
                            intellisetName = "RP:" + intellisetName;
                        }
                    }
                    // Settings are renamed from the upper-cased old text to the new name.
                    settingsAdapter.Setup.RenameIntelliset(e.Node.Text.ToUpper(), intellisetName);
                    e.Node.Text = intellisetName;
                    // Cancelling keeps the tree from copying the raw label over the normalised
                    // text set just above.
                    e.CancelEdit = true;
                }
                else
                {
                    // With an unchanged label, the existing text is still checked against the
                    // length limit.
                    if (e.Node.Text.Length < 1 || e.Node.Text.Length > MAX_INTELLISET_NAME_LENGTH)
                    {
                        e.CancelEdit = true;
                        MessageBox.Show(
                            MessageResource.IntellisetLength,
                            ControlResource.Intelliset,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        this.BeginInvoke(new MethodInvoker(delegate() { e.Node.BeginEdit(); }));
                    }
                }
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:KeyDown" /> event.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void tvIntelliset_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Keyboard shortcuts apply only while a node is selected.
                TreeNode currentNode = this.tvIntelliset.SelectedNode;
                if (currentNode != null)
                {
                    // Copy works only from a child and paste only on the top-level node, following
                    // the context menu's rules.
                    if (e.Control && e.KeyCode == Keys.C && currentNode.Parent != null)
                    {
                        this.menuItemCopy.PerformClick();
                    }
                    else if (e.Control && e.KeyCode == Keys.V && currentNode.Parent == null)
                    {
                        this.menuItemPaste.PerformClick();
                    }
                    else if (e.KeyCode == Keys.F2)
                    {
                        // F2 calls the rename handler directly; the second chain below also
                        // handles Ctrl+R, Enter and the arrow keys.
                        this.menuItemRename_Click(null, null);
                    }

                    if (e.Control && e.KeyCode == Keys.R)
                    {
                        this.menuItemRename.PerformClick();
                    }
                    else if (e.KeyCode == Keys.Return)
                    {
                        // Enter loads the selected node through the double-click handler.
                        this.tvIntelliset_NodeMouseDoubleClick(null, null);
                    }
                    else if (e.KeyCode == Keys.Up)
                    {
                        // Up loads the node above. previousNode is set to the current node so the
                        // double-click guard doesn't skip it, and then the selection is put back
                        // on the starting node. e.Handled is left false, so the tree's own arrow
                        // handling still gets the key.
                        if (this.tvIntelliset.SelectedNode.PrevVisibleNode != null)
                        {
                            previousNode = this.tvIntelliset.SelectedNode;
                            this.tvIntelliset.SelectedNode = this.tvIntelliset.SelectedNode.PrevVisibleNode;
                            this.tvIntelliset_NodeMouseDoubleClick(null, null);
                            if (this.tvIntelliset.SelectedNode.NextVisibleNode != null)
                            {
                                this.tvIntelliset.SelectedNode = this.tvIntelliset.SelectedNode.NextVisibleNode;
                            }
                        }
                    }
                    else if (e.KeyCode == Keys.Down)
                    {
                        // Down does the same with the node below.
                        if (this.tvIntelliset.SelectedNode.NextVisibleNode != null)
                        {
                            previousNode = this.tvIntelliset.SelectedNode;
                            this.tvIntelliset.SelectedNode = this.tvIntelliset.SelectedNode.NextVisibleNode;
                            this.tvIntelliset_NodeMouseDoubleClick(null, null);
                            if (this.tvIntelliset.SelectedNode.PrevVisibleNode != null)
                            {
                                this.tvIntelliset.SelectedNode = this.tvIntelliset.SelectedNode.PrevVisibleNode;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Determines whether [is remove moisture added].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is remove moisture added]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsRemoveMoistureAdded()
        {
            // Only the first top-level node's children are scanned, because the outer loop breaks
            // after one pass. A child counts when its Tag is the remove-moisture key.
            bool isRemoveMoisture = false;
            foreach (TreeNode node in this.tvIntelliset.Nodes)
            {
                foreach (TreeNode childNode in node.Nodes)
                {
                    if (childNode.Tag != null && childNode.Tag.ToString() == REMOVEMOISTURE_NAME)
                    {
                        isRemoveMoisture = true;
                        break;
                    }
                }

                break;
            }

            return isRemoveMoisture;
        }

        private bool IsMTModeAdded()
        {
            // Makes the same single pass over the first top-level node, looking for a child whose
            // Tag equals the base single-temp-control name, so numbered entries such as
            // SINGLE-TEMPCONTROL1 don't count.
            bool isMTMode = false;
            foreach (TreeNode node in this.tvIntelliset.Nodes)
            {
                foreach (TreeNode childNode in node.Nodes)
                {
                    if (childNode.Tag != null && childNode.Tag.ToString() == MTMode)
                    {
                        isMTMode = true;
                        break;
                    }
                }

                break;
            }

            return isMTMode;
        }

        /// <summary>
        /// Handles the Opening event of the contextMenuTreeview object.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
        private void contextMenuTreeview_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {

                // Item states are set from the tree and the device number each time the menu
                // opens, after the MouseUp handler has set its own. Later checks here override
                // earlier ones.
                string model = DataMicroprocessorSetup.number;
                TreeNode[] nodes = this.tvIntelliset.Nodes.Find(INTELLI_SLEEP, true);

                // Sleep can be added only when no node has the INTELLI-SLEEP Name.
                this.menuItemAddIntelliSleep.Enabled = (nodes == null || nodes.Length == 0) ? true : false;

                // Range-protect conversion is switched off once a node whose Name is RANGE PROTECT
                // exists; LoadIntelliset gives that Name to such entries.
                nodes = this.tvIntelliset.Nodes.Find(INTELLI_RANGEPROTECT, true);
                {
                    if (nodes != null && nodes.Length != 0)
                    {
                        menuItemAddRangeProtect.Enabled = false;
                    }
                    else
                        menuItemAddRangeProtect.Enabled = true;
                }

                menuItemAddMTMode.Enabled = true;
                // Remove-moisture can be added only when the first top-level node has no child
                // tagged with its key.
                this.menuItemAddRemoveMoist.Enabled = !this.IsRemoveMoistureAdded();

                // A null device number leaves the visibility of both items as it was.
                if (model != null)
                {
                    // The remove-moisture item is shown only for the device numbers in this list.
                    if (model == "NDP532N0JB0" ||
                        model == "NDP532N6JB0" ||
                        model == "NEP530N6JB0" ||
                        model == "NDA93AN0AA0" ||
                        model == "NDA93EN0CA0" ||
                        model == "NDA93MN0AA0" ||
                        model == "NDA93NN0CA0" ||
                        model == "NDA93WN0CA0" ||
                        model == "NDA94AN0AA0" ||
                        model == "NDA94EN0CA0" ||
                        model == "NDA94MN0AA0" ||
                        model == "NDA94NN0CA0" ||
                        model == "NDX93MN0AA0" ||
                        model == "NDL934N0ABA" ||
                        model == "NDL934N0AB0" ||
                        model == "NDL933N0ABA" ||
                        model == "NDL934N0ABB" ||
                        model == "NDL934NAABB" ||
                        model == "NDL933N0ABB" ||
                        model == "NDL933NAABB" ||
                        model == "NDL933N0AB0" ||
                        model == "NDL93SN0ABA" ||
                        model == "NDL93UN0ABA" ||
                        model == "NDL93NN0AB0" ||
                        model == "NDL93PN0AB0" ||
                        model == "NDL93RN0AB0" ||
                        model == "NDL93SN0AB0" ||
                        model == "NDL93UN0AB0" ||
                        model == "NDL93VN0AB0" ||
                        model == "NDX933N0AA0" ||
                        model == "NDW136N0AF0" ||
                        model == "NDW236N0AF0" ||
                        model == "NDW176N0AF0" ||
                        model == "NDW276N0AF0" ||
                        model == "NDWB36N0AF0" ||
                        model == "NDWC36N0AF0" ||
                        model == "NDWB76N0AHN" ||
                        model == "NDWB76N0AH0" ||
                        model == "NDWC76N0AHN" ||
                        model == "NDWB36N0AH0" ||
                        model == "NDWC36N0AH0" ||
                        model == "NDL234N0AGA" ||
                        model == "NDL234N0AFA" ||
                        model == "NDL233N0AFA" ||
                        model == "NDL235N0CGA" ||
                        model == "NDK537N6LF0" ||
                        model == "NDK577N6LF0" ||
                        model == "NDK537N0LF0" ||
                        model == "NEK530N6LF0" ||
                        model == "NEK570N6LF0" ||
                        model == "NDKA3HN6LF0" ||
                        model == "NDKA7HN6LF0" ||
                        model == "NDK537N6LH0" ||
                        model == "NEK530N6LH0" ||
                        model == "NDK577N6LHN" ||
                        model == "NDK577N6LH0" ||
                        model == "NEK570N6LHN" ||
                        model == "NDUF7CN0AHN" ||
                        model == "NDUG7CN0AHN" ||
                        model == "NDVE7FN6LHN" ||
                        model == "NEVE70N6LH0" ||
                        model == "NDVE7FN6LH0" ||
                        model == "TEH5L0E07G00" ||
                        model == "TEH5L0B07G00" ||
                        model == "TEH5M0E07G00" ||
                        model == "TEH5M0B07G00" ||
                        model == "TEH5L0F07G00")
                    {
                        this.menuItemAddRemoveMoist.Visible = true;
                    }
                    else
                    {
                        this.menuItemAddRemoveMoist.Visible = false;
                    }

                    // The single-temp-control item is shown only for the device numbers in this
                    // list.
                    if (model == "NDK537N6LFJ2" ||
                        model == "NDK537N6LHJ2" ||
                        model == "NDK577N6LHJ2" ||
                        model == "NDK378N6LFP2" ||
                        model == "NDK3B8P6LFP2" ||
                        model == "NDK378P6LFP2" ||
                        model == "NEK378N6LFP2" ||
                        model == "NDVE7FN6LHJ2" ||
                        model == "NDK577N6LFJ2")
                    {
                        this.menuItemAddMTMode.Visible = true;
                    }
                    else
                    {
                        this.menuItemAddMTMode.Visible = false;
                    }
                }

                if (this.tvIntelliset.SelectedNode != null)
                {

                    // The sleep and RANGE PROTECT entries can be neither copied nor renamed.
                    if (this.tvIntelliset.SelectedNode.Text.Equals(INTELLI_SLEEP) ||
                        this.tvIntelliset.SelectedNode.Text.Equals(INTELLI_RANGEPROTECT))
                    {
                        this.menuItemCopy.Enabled = false;
                        this.menuItemRename.Enabled = false;

                    }
                    else
                    {
                        this.menuItemCopy.Enabled = true;
                        this.menuItemRename.Enabled = true;
                    }

                    // The base single-temp-control entry can't be copied; numbered ones can.
                    if (this.tvIntelliset.SelectedNode.Text.Equals(MTMode))
                    {
                        this.menuItemCopy.Enabled = false;
                    }

                    // The sleep and remove-moisture entries can't be converted to range-protect.
                    if (this.tvIntelliset.SelectedNode.Text.Equals(INTELLI_SLEEP) ||
                        (this.tvIntelliset.SelectedNode.Tag != null && this.tvIntelliset.SelectedNode.Tag.ToString().Equals(REMOVEMOISTURE_NAME)))
                    {
                        this.menuItemAddRangeProtect.Enabled = false;
                    }

                    // RP: names can't be copied or converted again.
                    if (this.tvIntelliset.SelectedNode.Text.Trim().Length > 2 &&
                         this.tvIntelliset.SelectedNode.Text.Trim().ToUpper().Substring(0, 3).Equals("RP:")
                        )
                    {
                        this.menuItemCopy.Enabled = false;
                        this.menuItemAddRangeProtect.Enabled = false;
                    }

                    // On the remove-moisture node, both items follow IsRemoveMoistureAdded. With
                    // that node under the first top-level node the check is true, so both items
                    // turn off.
                    if (this.tvIntelliset.SelectedNode.Tag != null && this.tvIntelliset.SelectedNode.Tag.Equals(REMOVEMOISTURE_NAME))
                    {
                        this.menuItemAddRangeProtect.Enabled = !this.IsRemoveMoistureAdded();
                        this.menuItemCopy.Enabled = !this.IsRemoveMoistureAdded();
                    }

                    // The top-level node can't be converted.
                    if (this.tvIntelliset.SelectedNode.Parent == null)
                    {
                        this.menuItemAddRangeProtect.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Handles the DoubleClick event of the tvIntelliset object.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">An <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tvIntelliset_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // A double click anywhere on the tree expands all nodes.
                tvIntelliset.ExpandAll();
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Handles the BeforeExpand event of the tvIntelliset object.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.TreeViewCancelEventArgs" /> instance containing the event data.</param>
        private void tvIntelliset_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                // Expansion is refused until LoadIntelliset has finished; it sets the flag just
                // before its own ExpandAll.
                if (!this.hasLoadedIntelliset)
                {
                    e.Cancel = true;
                    this.hasLoadedIntelliset = false;
                }
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Handles the NodeMouseDoubleClick event of the tvIntelliset object.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.TreeNodeMouseClickEventArgs" /> instance containing the event data.</param>
        private void tvIntelliset_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                // Also called by KeyDown with null arguments, so it works only from SelectedNode.
                // DoEvents first lets pending messages, such as a selection change, be processed.
                System.Windows.Forms.Application.DoEvents();
                if (this.tvIntelliset.SelectedNode != null)
                {
                    // Selecting the node that is already loaded does nothing.
                    if (previousNode != null && previousNode.Equals(this.tvIntelliset.SelectedNode))
                    {
                        return;
                    }
                    TreeNode node = this.tvIntelliset.SelectedNode;
                    previousNode = node;
                    if (!string.IsNullOrEmpty(node.Text))
                    {
                        // The shared range-protect flag becomes true for a trimmed name starting
                        // with RP: in any case, or for a node whose Name is RANGE PROTECT. Names
                        // of up to two trimmed characters leave it false.
                        Renritia.Common.Utilities.glblnRangeProtectLoaded = false;
                        if (node.Text.Trim().Length > 2)
                        {
                            if (node.Text.Trim().Substring(0, 3).ToUpper() == "RP:")
                            {
                                Renritia.Common.Utilities.glblnRangeProtectLoaded = true;
                            }
                            else if (node.Name == INTELLI_RANGEPROTECT)
                            {
                                Renritia.Common.Utilities.glblnRangeProtectLoaded = true;
                            }
                            else
                            {
                                Renritia.Common.Utilities.glblnRangeProtectLoaded = false;
                            }
                        }
                    }

                    // Each top-level node and its direct children are reset to black with image 1,
                    // then the loaded node turns red with image 0.
                    foreach (TreeNode parentNode in this.tvIntelliset.Nodes)
                    {
                        parentNode.ForeColor = System.Drawing.Color.Black;
                        parentNode.ImageIndex = 1;
                        parentNode.SelectedImageIndex = 1;

                        foreach (TreeNode childNode in parentNode.Nodes)
                        {
                            childNode.ForeColor = System.Drawing.Color.Black;
                            childNode.ImageIndex = 1;
                            childNode.SelectedImageIndex = 1;
                        }
                    }

                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;
                    node.ForeColor = System.Drawing.Color.Red;
                    // Tag falls back to the node text before it is passed to SelectingIntelliset.
                    if (node.Tag == null)
                    {
                        node.Tag = node.Text;
                    }

                    if (this.SelectingIntelliset != null)
                    {
                        // The third argument is node.Tag != null, evaluated after Tag was filled
                        // in above.
                        this.SelectingIntelliset(node.Text, node.Tag.ToString(), node.Tag != null);
                    }

                    // Reports the loaded name in the status bar and gives focus back to the tree.
                    ShowStatusMessage(string.Format(Renritia.Common.Resources.MessageResource.IntellisetLoaded, node.Text));
                    setFocusOnCurrentNode();
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Handles the NodeMouseClick event of the tvIntelliset object.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.TreeNodeMouseClickEventArgs" /> instance containing the event data.</param>
        private void tvIntelliset_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                // Also driven by both LoadIntelliSet overloads with a made-up left-click argument.
                // DoEvents first lets pending messages be processed.
                System.Windows.Forms.Application.DoEvents();
                if (e.Node != null)
                {
                    // Select the node the user has clicked.                   
                    tvIntelliset.SelectedNode = e.Node;
                }

                if (this.tvIntelliset.SelectedNode != null)
                {
                    // Selecting the node that is already loaded does nothing, which is also why
                    // previousNode is set when a node is converted or moved to.
                    if (previousNode != null && previousNode.Equals(this.tvIntelliset.SelectedNode))
                    {
                        return;
                    }
                    TreeNode node = this.tvIntelliset.SelectedNode;
                    previousNode = node;
                    if (!string.IsNullOrEmpty(node.Text))
                    {
                        // Gives the same flag result as the double-click path: true for an RP:
                        // prefix in any case or a Name of RANGE PROTECT, and false for names of up
                        // to two trimmed characters.
                        Renritia.Common.Utilities.glblnRangeProtectLoaded = false;
                        if (node.Text.Trim().Length > 2)
                        {
                            if (node.Text.Trim().Substring(0, 3).ToUpper() == "RP:")
                            {
                                Renritia.Common.Utilities.glblnRangeProtectLoaded = true;
                            }
                            else
                            {
                                Renritia.Common.Utilities.glblnRangeProtectLoaded = (node.Name == INTELLI_RANGEPROTECT);
                            }
                        }
                    }

                    //Code to highlight and unhighlight Intelliset
                    foreach (TreeNode parentNode in this.tvIntelliset.Nodes)
                    {
                        parentNode.ForeColor = System.Drawing.Color.Black;
                        parentNode.ImageIndex = 1;
                        parentNode.SelectedImageIndex = 1;

                        foreach (TreeNode childNode in parentNode.Nodes)
                        {
                            childNode.ForeColor = System.Drawing.Color.Black;
                            childNode.ImageIndex = 1;
                            childNode.SelectedImageIndex = 1;
                        }
                    }

                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;
                    node.ForeColor = System.Drawing.Color.Red;
                    //End of Code to highlight and unhighlight Intelliset

                    string intellisetName = node.Text;
                    // Unlike the double-click path, the Tag is worked out again on each load: the
                    // remove-moisture key when settings mark the entry as remove-moisture, else
                    // the node text.
                    if (IsRemoveMoistureIntelliset(intellisetName))
                    {
                        node.Tag = REMOVEMOISTURE_NAME;
                    }
                    else
                    {
                        node.Tag = node.Text;
                    }

                    if (this.SelectingIntelliset != null)
                    {
                        // Passes the node text, the Tag just computed, and true.
                        this.SelectingIntelliset(node.Text, node.Tag.ToString(), node.Tag != null);
                    }

                    ShowStatusMessage(string.Format(Renritia.Common.Resources.MessageResource.IntellisetLoaded, node.Text));
                    setFocusOnCurrentNode();
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Handles the Remove Moisture Intelliset available.
        /// </summary>
        public bool RemoveMoistureAvailable()
        {
            // Asks settings for the stored names and returns true at the first one whose settings
            // mark it as remove-moisture; a null list gives false.
            bool removeMoistureAvailable = false;
            ArrayList intellisets = this.settingsAdapter.Setup.GetIntellisetNames();

            if (intellisets != null)
            {
                foreach (object name in intellisets)
                {
                    if (IsRemoveMoistureIntelliset(name.ToString()))
                    {
                        removeMoistureAvailable = true;
                        break;
                    }
                }
            }

            return removeMoistureAvailable;
        }

        /// <summary>
        /// Is the remove moisture intelliset.
        /// </summary>
        public bool IsRemoveMoistureIntelliset(string intellisetName)
        {
            bool isRemoveMoistureIntelliset = false;

            // Returns true only when the INTELLISET section of the named entry has a
            // REMOVEMOISTURE element whose value is exactly "1". The first element with that name
            // decides, and any exception from the lookup yields false.
            try
            {
                Hashtable intellisets = null;
                intellisets = this.settingsAdapter.Setup.GetIntellisetByName(intellisetName);

                if (intellisets != null)
                {
                    ISection section = intellisets[SectionName.INTELLISET] as ISection;
                    if (section != null)
                    {
                        ISectionElement[] sectionElements = section.GetSectionElements();
                        foreach (ISectionElement element in sectionElements)
                        {
                            if (element.Name == REMOVEMOISTURE_NAME)
                            {
                                if (element.Value != null)
                                {
                                    if (element.Value == "1")
                                    {
                                        isRemoveMoistureIntelliset = true;
                                    }
                                }

                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return isRemoveMoistureIntelliset;
        }

        /// <summary>
        /// Determines whether range protect is available.
        /// </summary>
        public bool RangeProtectAvailable()
        {
            // Checks the stored names, not the tree, for a case-sensitive RP: prefix with no
            // trimming.
            bool RangeProtectAvailable = false;
            ArrayList intellisets = this.settingsAdapter.Setup.GetIntellisetNames();

            if (intellisets != null)
            {
                foreach (object name in intellisets)
                {
                    if (name.ToString().StartsWith("RP:"))
                    {
                        RangeProtectAvailable = true;
                        break;
                    }
                }
            }

            return RangeProtectAvailable;
        }

        /// <summary>
        /// Handles the Click event of the menuItemAddRangeProtect control.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">An <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void menuItemAddRangeProtect_Click(object sender, EventArgs e)
        {
            try
            {
                // Converts the selected entry rather than adding one. Settings are renamed from
                // its upper-cased text to DefaultRangeProtect plus the next number, so with
                // existing numbers 1 and 3 the new name ends in 4.
                if (this.tvIntelliset.SelectedNode != null)
                {
                    TreeNode node = this.tvIntelliset.SelectedNode;
                    int rpNumber = this.GetNextRangeProtectNumber();
                    string newName = ConstantResource.DefaultRangeProtect + rpNumber.ToString();
                    this.settingsAdapter.Setup.RenameIntelliset(node.Text.ToUpper(), newName.ToUpper());
                    node.Text = newName;
                    // previousNode is set so that a later click on this node is treated as already
                    // loaded.
                    previousNode = node;
                    // The converted entry is loaded straight away, so the range-protect flag is
                    // set without the name checks used on a click.
                    Renritia.Common.Utilities.glblnRangeProtectLoaded = true;
                    foreach (TreeNode parentNode in this.tvIntelliset.Nodes)
                    {
                        parentNode.ForeColor = System.Drawing.Color.Black;
                        parentNode.ImageIndex = 1;
                        parentNode.SelectedImageIndex = 1;

                        foreach (TreeNode childNode in parentNode.Nodes)
                        {
                            childNode.ForeColor = System.Drawing.Color.Black;
                            childNode.ImageIndex = 1;
                            childNode.SelectedImageIndex = 1;
                        }
                    }

                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;
                    node.ForeColor = System.Drawing.Color.Red;
                    if (node.Tag == null)
                    {
                        node.Tag = node.Text;
                    }

                    if (this.SelectingIntelliset != null)
                    {
                        this.SelectingIntelliset(node.Text, node.Tag.ToString(), node.Tag != null);
                    }

                    // Tag is cleared after the event, so the next load fills it in again.
                    node.Tag = null;

                    ShowStatusMessage(string.Format(Renritia.Common.Resources.MessageResource.IntellisetLoaded, node.Text));
                    setFocusOnCurrentNode();
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Localizes all resources beloging to the form
        /// </summary>
        private void Localize()
        {
            // Localize the toolstrip tooltips
            this.toolStripButtonAdd.ToolTipText = ControlResource.OfflineStorageDevice_lnkAddNewInteliset;
            // Tooltips and menu texts come from resource strings and replace the designer texts.
            this.toolStripButtonUp.ToolTipText = ControlResource.Intelliset_up;
            this.toolStripButtonDown.ToolTipText = ControlResource.Intelliset_down;
            this.toolStripButtonSortAsc.ToolTipText = ControlResource.Intelliset_SortAtoZ;
            this.toolStripButtonSortDesc.ToolTipText = ControlResource.Intelliset_SortZtoA;

            // Localize context menu menu
            this.menuItemCopy.Text = ControlResource.Intelliset_menuItemCopy;
            this.menuItemPaste.Text = ControlResource.Intelliset_menuItemPaste;
            this.menuItemDelete.Text = ControlResource.Intelliset_menuItemDelete;
            this.menuItemRename.Text = ControlResource.Intelliset_menuItemRename;

            // Localize context menu menu
            this.menuItemAddRangeProtect.Text = ControlResource.Intelliset_menuItemAddRangeProtect;
            this.menuItemAddIntelliset.Text = ControlResource.OfflineStorageDevice_lnkAddNewInteliset;
            this.menuItemAddRemoveMoist.Text = ControlResource.Intelliset_menuItemAddRemoveMoist;
            this.menuItemAddIntelliSleep.Text = ControlResource.Intelliset_menuItemAddIntelliSleep;
        }

        /// <summary>
        /// Ends the current editing of the treeview node name
        /// </summary>
        private void EndEdit()
        {
            // EndEdit(false) commits the open edit, which raises AfterLabelEdit, so the moves and
            // sorts that call this work on the checked name.
            if (this.tvIntelliset.SelectedNode != null && this.tvIntelliset.SelectedNode.IsEditing)
            {
                this.tvIntelliset.SelectedNode.EndEdit(false);
            }
        }

        /// <summary>
        /// Reorder the records of Intelliset in the database
        /// </summary>
        private void Reorder()
        {
            // Builds the names of the top-level node's children in tree order, indexed by each
            // node's Index, and hands the array to ReorderIntelliset. The top-level node itself is
            // not included.
            string[] names = new string[this.tvIntelliset.Nodes[0].Nodes.Count];
            foreach (TreeNode node in this.tvIntelliset.Nodes[0].Nodes)
            {
                names[node.Index] = node.Text;
            }

            this.settingsAdapter.Setup.ReorderIntelliset(names);
        }

        /// <summary>
        /// Handles the drag items
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Forms.ItemDragEventArgs"/> instance containing the event data.</param>
        private void ItemDragHandler(ItemDragEventArgs e)
        {
            // Returns without building an image while no drag source is held, and for the STANDARD
            // INTELLISET entry.
            if (this.dragNode == null)
            {
                return;
            }

            if (this.dragNode.Text == INTELLI_STANDARD)
            {
                return;
            }

            this.dragNode = ((TreeNode)e.Item);
            this.tvIntelliset.SelectedNode = this.dragNode;

            // Create the image while dragging node.
            this.imageListDrag.Images.Clear();
            // The drag image is as wide as the node's bounds plus one indent and as tall as the
            // node. The tree icon is drawn at the left and the text at the indent offset.
            this.imageListDrag.ImageSize = new System.Drawing.Size(this.dragNode.Bounds.Size.Width + tvIntelliset.Indent, this.dragNode.Bounds.Height);
            var bmp = new System.Drawing.Bitmap(this.dragNode.Bounds.Width + tvIntelliset.Indent, this.dragNode.Bounds.Height);
            System.Drawing.Graphics gfx = System.Drawing.Graphics.FromImage(bmp);
            gfx.DrawImage(this.imageListTreeView.Images[0], 0, 0);
            gfx.DrawString(this.dragNode.Text, this.tvIntelliset.Font, new System.Drawing.SolidBrush(this.tvIntelliset.ForeColor), (float)tvIntelliset.Indent, 1.0f);
            this.imageListDrag.Images.Add(bmp);
            var pos = this.tvIntelliset.PointToClient(Control.MousePosition);
            // The hotspot is the pointer's offset within that image, so the image keeps its place
            // under the pointer.
            int dragX = pos.X + tvIntelliset.Indent - this.dragNode.Bounds.Left;
            int dragY = pos.Y - this.dragNode.Bounds.Top;

            // When the image-list drag starts, a drag with the bitmap runs, and the image-list
            // drag is ended after DoDragDrop returns.
            if (Intelliset.DragHelper.ImageList_BeginDrag(this.imageListDrag.Handle, 0, dragX, dragY))
            {
                this.tvIntelliset.DoDragDrop(bmp, DragDropEffects.Move);
                // Cleanup
                Intelliset.DragHelper.ImageList_EndDrag();
            }
        }

        /// <summary>
        /// Handles the DragDrop event.
        /// </summary>
        private void DragDropHandler()
        {
            // Cleanup
            Intelliset.DragHelper.ImageList_DragLeave(tvIntelliset.Handle);
        }

        /// <summary>
        /// Handles the DragEnter event.
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
        private void DragEnterHandler(DragEventArgs e)
        {
            // Locks the tree window and shows the drag image at the pointer position less the
            // tree's Left and Top.
            Intelliset.DragHelper.ImageList_DragEnter(this.tvIntelliset.Handle, e.X - this.tvIntelliset.Left, e.Y - this.tvIntelliset.Top);
        }

        /// <summary>
        /// Loads the intelliset records
        /// </summary>
        /// <param name="settingsManager">SettingsManager adaptor instance</param>
        public void LoadIntelliset(SettingsAdapter settingsManager)
        {
            // Replaces the whole tree and resets the name counter. The adapter is kept for each
            // later settings call, so this must run before the other handlers.
            this.settingsAdapter = settingsManager;

            this.tvIntelliset.Nodes.Clear();
            this.intellisetCount = 0;
            ArrayList intelliSets = settingsManager.Setup.GetIntellisetNames();
            if (intelliSets != null && intelliSets.Count > 0)
            {
                // Add the first node - Will be considerd as root node
                this.tvIntelliset.Nodes.Add(ConstantResource.Root, (string)intelliSets[0]);
                // The top-level node starts red and is stored as previousNode, so a first click on
                // it doesn't reload it.
                TreeNode rootNode = this.tvIntelliset.Nodes[0];
                previousNode = rootNode;
                rootNode.ForeColor = System.Drawing.Color.Red;
                rootNode.ImageIndex = 1;
                rootNode.SelectedImageIndex = 1;

                // Each later name becomes a child in stored order.
                for (int i = 1; i < intelliSets.Count; i++)
                {
                    TreeNode currentNode = new TreeNode((string)intelliSets[i]);
                    // Special names get their Name set to their text, and the remove-moisture
                    // preset its key, so Nodes.Find, which matches on Name, can locate them later.
                    // Other children are left without a Name.
                    if (currentNode.Text.Equals(INTELLI_SLEEP) ||
                        currentNode.Text.Equals(INTELLI_RANGEPROTECT) ||
                        currentNode.Text.Equals(MTMode))
                    {
                        currentNode.Name = currentNode.Text;
                    }
                    else if (this.IsRemoveMoistureIntelliset(currentNode.Text))
                    {
                        currentNode.Name = REMOVEMOISTURE_NAME;
                        currentNode.Tag = REMOVEMOISTURE_NAME;
                    }
                    this.tvIntelliset.Nodes[0].Nodes.Add(currentNode);
                }

                // The toolbar buttons depend on at least one name being loaded. Range-protect
                // conversion is shown only when the settings data says so.
                this.EnableIntellisetTool(true);
                IntelisetData data = this.settingsAdapter.Setup.GetIntelisetData();

                this.menuItemAddRangeProtect.Visible = data != null && data.IsRangeProtect;
            }

            // Set even for an empty list, which lets BeforeExpand allow expansion.
            this.hasLoadedIntelliset = true;
            this.tvIntelliset.ExpandAll();
        }

        /// <summary>
        /// Enables the intelliset tool.
        /// </summary>
        /// <param name="enable">true if toolstrip enabled; else false</param>
        private void EnableIntellisetTool(bool enable)
        {
            // Enable the ToolStrip buttons
            foreach (ToolStripItem tsItem in this.tsIntellisetTools.Items)
            {
                // Only buttons change; other toolbar items keep their state.
                if (tsItem is ToolStripButton)
                {
                    tsItem.Enabled = enable;
                }
            }
        }

        /// <summary>
        /// Determines whether the maximum intelliset count has exceeded
        /// </summary>
        /// <returns>Returns true if the maximum intelliset count has exceeded, else false</returns>
        private bool HasExceededMaxLimit()
        {
            // Counts only the top-level node's children, so with 39 already present, adding is
            // refused with a message.
            if (this.tvIntelliset.Nodes[0].Nodes.Count >= MAX_INTELLISET_COUNT)
            {
                MessageBox.Show(
                        MessageResource.IntellisetExcceds,
                        ControlResource.Intelliset,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the next node
        /// </summary>
        /// <returns>Returns the next node to be added to the Intelliset treeview node</returns>
        private TreeNode GetNextNode()
        {
            // Collects the numbers of names made of NewIntelliset plus an integer, then takes the
            // smallest number from 1 to 39 that is unused and above intellisetCount. With names 1,
            // 2, 4 and a counter of 0 the result is 3; the counter becomes 3, so if that entry is
            // deleted the next call skips 3 and returns 5.
            ArrayList list = new ArrayList();
            this.GetNodeName(ref list, this.tvIntelliset.Nodes);
            list.Sort();
            int name = 1;
            int runIndex = 1;
            while (runIndex <= MAX_INTELLISET_COUNT)
            {
                if (!list.Contains(runIndex) && this.intellisetCount < runIndex)
                {
                    break;
                }

                runIndex++;
                name = runIndex;
            }

            // An empty list restarts at 1 even when the counter is above 0.
            if (list.Count == 0)
            {
                name = 1;
            }

            // When all of 1 to 39 are skipped, the largest existing number plus 1 is used.
            if (runIndex > MAX_INTELLISET_COUNT && list.Count > 0)
            {
                name = Convert.ToInt16(list[list.Count - 1]) + 1;
            }

            // Stores the chosen number as the new floor and builds the node from NewIntelliset
            // plus that number.
            this.intellisetCount = name;
            return new TreeNode(ConstantResource.NewIntelliset + name.ToString());
        }

        /// <summary>
        /// Gets the name of the node
        /// </summary>
        /// <param name="list">Array list instance</param>
        /// <param name="nodes">Tree nodes instance</param>
        private void GetNodeName(ref ArrayList list, TreeNodeCollection nodes)
        {
            // Walks every level of the tree. A name counts when it contains the NewIntelliset text
            // and what remains after removing that text parses as an integer.
            foreach (TreeNode node in nodes)
            {
                int number;
                if (node.Text.Contains(ConstantResource.NewIntelliset) &&
                    int.TryParse(node.Text.Replace(ConstantResource.NewIntelliset, string.Empty), out number))
                {
                    list.Add(number);
                }

                this.GetNodeName(ref list, node.Nodes);
            }
        }

        /// <summary>
        /// Gets the next range protect number
        /// </summary>
        /// <returns>Returns next range protect number</returns>
        private int GetNextRangeProtectNumber()
        {
            // Returns the largest range-protect number plus 1, or 1 when there is none, so gaps
            // are not reused.
            ArrayList list = new ArrayList();
            this.GetRangeProtectNodes(ref list, this.tvIntelliset.Nodes);
            list.Sort();
            if (list.Count == 0)
            {
                return 1;
            }
            else
            {
                return Convert.ToInt16(list[list.Count - 1]) + 1;
            }
        }

        /// <summary>
        /// Gets the range protect nodes
        /// </summary>
        /// <param name="list">Array list instance</param>
        /// <param name="nodes">Treenodes instance</param>
        private void GetRangeProtectNodes(ref ArrayList list, TreeNodeCollection nodes)
        {
            // Walks every level of the tree. A name counts when it contains DefaultRangeProtect
            // and what remains after removing it parses as an integer.
            foreach (TreeNode node in nodes)
            {
                int number;
                if (node.Text.Contains(ConstantResource.DefaultRangeProtect) &&
                    int.TryParse(node.Text.Replace(ConstantResource.DefaultRangeProtect, string.Empty), out number))
                {
                    list.Add(number);
                }

                this.GetRangeProtectNodes(ref list, node.Nodes);
            }
        }

        /// <summary>
        /// Sets the focus on current node
        /// </summary>
        public void setFocusOnCurrentNode()
        {
            // Activates the form, then focuses the tree so keyboard navigation continues there.
            this.Activate();
            this.tvIntelliset.Focus();
        }

        /// <summary>
        /// Loads the intelliset.
        /// </summary>
        /// <param name="intellisetIndex">The intelliset index.</param>
        public int LoadIntelliSet(int intellisetIndex)
        {
            // Loads a child by position and returns the next position, or -1 when the index is out
            // of range. With three children, index 2 loads the last and returns 3, and index 3
            // returns -1. DoEvents first lets pending messages be processed.
            System.Windows.Forms.Application.DoEvents();
            if (intellisetIndex >= 0 && intellisetIndex < this.tvIntelliset.Nodes[0].Nodes.Count)
            {
                TreeNode node = this.tvIntelliset.Nodes[0].Nodes[intellisetIndex];
                TreeNodeMouseClickEventArgs args = new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0);
                this.tvIntelliset_NodeMouseClick(node, args);

                //return the next intelliset index
                return intellisetIndex + 1;
            }

            return -1;
        }

        /// <summary>
        /// Loads the intelliset.
        /// </summary>
        /// <param name="intellisetName">The intelliset name.</param>
        public void LoadIntelliSet(string intellisetName)
        {
            if (!string.IsNullOrEmpty(intellisetName))
            {
                TreeNode node = null;
                // Uses an exact, case-sensitive match and checks the top-level node first. Among
                // children the last match wins, because the loop doesn't stop at the first.
                if (intellisetName == this.tvIntelliset.Nodes[0].Text)
                {
                    node = this.tvIntelliset.Nodes[0];
                }
                else if (this.tvIntelliset.Nodes[0].Nodes != null && this.tvIntelliset.Nodes[0].Nodes.Count > 0)
                {
                    for (int j = 0; j < this.tvIntelliset.Nodes[0].Nodes.Count; j++)
                    {
                        if (this.tvIntelliset.Nodes[0].Nodes[j].Text == intellisetName)
                        {
                            node = this.tvIntelliset.Nodes[0].Nodes[j];
                        }
                    }
                }

                // An unknown name loads nothing.
                if (node != null)
                {
                    TreeNodeMouseClickEventArgs args = new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0);
                    this.tvIntelliset_NodeMouseClick(node, args);
                }
            }
        }

        /// <summary>
        /// Gets the selected intelliset
        /// </summary>
        public string GetSelectedIntelliSet()
        {
            // Returns the selected node's text, or an empty string when no node is selected.
            if (this.tvIntelliset.SelectedNode != null)
            {
                return this.tvIntelliset.SelectedNode.Text;
            }

            return string.Empty;
        }

        /// <summary>
        /// Handles the Click event of the menuItemAddRemoveMoist control.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">An <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void menuItemAddRemoveMoist_Click(object sender, EventArgs e)
        {
            try
            {
                // Adding is refused once the top-level node has the maximum number of children.
                if (this.HasExceededMaxLimit())
                {
                    return;
                }

                TreeNode[] nodes = this.tvIntelliset.Nodes.Find(REMOVEMOISTURE_NAME, true);
                // Only one remove-moisture entry is allowed; Find uses the Name set below.
                if (nodes == null || nodes.Length < 1)
                {
                    TreeNode nextNode = new TreeNode(REMOVEMOISTURE_TEXT);
                    nextNode.Name = REMOVEMOISTURE_NAME;
                    nextNode.Tag = REMOVEMOISTURE_NAME;

                    // The tree changes only when settings accept the add. The entry goes just
                    // above sleep when sleep exists, else at the end.
                    if (this.settingsAdapter.Setup.AddRemoveMoisture(nextNode.Text))
                    {
                        TreeNode[] nodesSleep = this.tvIntelliset.Nodes.Find(INTELLI_SLEEP, true);
                        if (nodesSleep != null && nodesSleep.Length == 1)
                        {
                            this.tvIntelliset.Nodes[0].Nodes.Insert(nodesSleep[0].Index, nextNode);
                        }
                        else
                        {
                            int n = this.tvIntelliset.Nodes[0].Nodes.Count;
                            this.tvIntelliset.Nodes[0].Nodes.Insert(n, nextNode);
                        }

                        this.Reorder();
                        this.tvIntelliset.SelectedNode = nextNode;
                    }
                }
                // Reset the range protect flag when a new intelliset is added
                Renritia.Common.Utilities.glblnRangeProtectLoaded = false;
                AuditHandler.AuditLog(Privileges.AddIntelliSet.ToString(), (int)Privileges.AddIntelliSet);
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components, which include the image lists and the context
            // menu, then the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Intelliset));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tsIntellisetTools = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSortAsc = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSortDesc = new System.Windows.Forms.ToolStripButton();
            this.tvIntelliset = new System.Windows.Forms.TreeView();
            this.imageListTreeView = new System.Windows.Forms.ImageList(this.components);
            this.imageListDrag = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuTreeview = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemRename = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAddRangeProtect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemAddIntelliset = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAddRemoveMoist = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAddIntelliSleep = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAddMTMode = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1.SuspendLayout();
            this.tsIntellisetTools.SuspendLayout();
            this.contextMenuTreeview.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tsIntellisetTools, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tvIntelliset, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(221, 361);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tsIntellisetTools
            // 
            this.tsIntellisetTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsIntellisetTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonAdd,
            this.toolStripButtonUp,
            this.toolStripButtonDown,
            this.toolStripButtonSortAsc,
            this.toolStripButtonSortDesc});
            this.tsIntellisetTools.Location = new System.Drawing.Point(0, 330);
            this.tsIntellisetTools.Name = "tsIntellisetTools";
            this.tsIntellisetTools.Size = new System.Drawing.Size(221, 31);
            this.tsIntellisetTools.TabIndex = 2;
            // 
            // toolStripButtonAdd
            // 
            this.toolStripButtonAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAdd.Image = Renritia.UI.Properties.Resources.Add;
            this.toolStripButtonAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAdd.Name = "toolStripButtonAdd";
            this.toolStripButtonAdd.Size = new System.Drawing.Size(23, 28);
            this.toolStripButtonAdd.Text = "toolStripButton1";
            this.toolStripButtonAdd.ToolTipText = "Add IntelliSet";
            this.toolStripButtonAdd.Click += new System.EventHandler(this.OnButtonAddToolStripClick);
            // 
            // toolStripButtonUp
            // 
            this.toolStripButtonUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUp.Image = Renritia.UI.Properties.Resources.Up;
            this.toolStripButtonUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUp.Name = "toolStripButtonUp";
            this.toolStripButtonUp.Size = new System.Drawing.Size(23, 28);
            this.toolStripButtonUp.Text = "toolStripButton2";
            this.toolStripButtonUp.ToolTipText = "Up";
            this.toolStripButtonUp.Click += new System.EventHandler(this.toolStripButtonUp_Click);
            // 
            // toolStripButtonDown
            // 
            this.toolStripButtonDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDown.Image = Renritia.UI.Properties.Resources.Down;
            this.toolStripButtonDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDown.Name = "toolStripButtonDown";
            this.toolStripButtonDown.Size = new System.Drawing.Size(23, 28);
            this.toolStripButtonDown.Text = "toolStripButton3";
            this.toolStripButtonDown.ToolTipText = "Down";
            this.toolStripButtonDown.Click += new System.EventHandler(this.toolStripButtonDown_Click);
            // 
            // toolStripButtonSortAsc
            // 
            this.toolStripButtonSortAsc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSortAsc.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSortAsc.Image")));
            this.toolStripButtonSortAsc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSortAsc.Name = "toolStripButtonSortAsc";
            this.toolStripButtonSortAsc.Size = new System.Drawing.Size(23, 28);
            this.toolStripButtonSortAsc.Text = "toolStripButton3";
            this.toolStripButtonSortAsc.ToolTipText = "Sort by Name from A to Z";
            this.toolStripButtonSortAsc.Click += new System.EventHandler(this.toolStripButtonSortDesc_Click);
            // 
            // toolStripButtonSortDesc
            // 
            this.toolStripButtonSortDesc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSortDesc.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSortDesc.Image")));
            this.toolStripButtonSortDesc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSortDesc.Name = "toolStripButtonSortDesc";
            this.toolStripButtonSortDesc.Size = new System.Drawing.Size(23, 28);
            this.toolStripButtonSortDesc.Text = "toolStripButton2";
            this.toolStripButtonSortDesc.ToolTipText = "Sort by Name from Z to A";
            this.toolStripButtonSortDesc.Click += new System.EventHandler(this.toolStripButtonSortAsc_Click);
            // 
            // tvIntelliset
            // 
            this.tvIntelliset.AllowDrop = true;
            this.tvIntelliset.BackColor = System.Drawing.SystemColors.Control;
            this.tvIntelliset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvIntelliset.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvIntelliset.ImageIndex = 1;
            this.tvIntelliset.ImageList = this.imageListTreeView;
            this.tvIntelliset.Indent = 19;
            this.tvIntelliset.ItemHeight = 22;
            this.tvIntelliset.LabelEdit = true;
            this.tvIntelliset.Location = new System.Drawing.Point(3, 3);
            this.tvIntelliset.Name = "tvIntelliset";
            this.tvIntelliset.SelectedImageIndex = 1;
            this.tvIntelliset.Size = new System.Drawing.Size(215, 324);
            this.tvIntelliset.TabIndex = 1;
            this.tvIntelliset.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvIntelliset_BeforeLabelEdit);
            this.tvIntelliset.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvIntelliset_AfterLabelEdit);
            this.tvIntelliset.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvIntelliset_BeforeExpand);
            this.tvIntelliset.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvIntelliset_ItemDrag);
            this.tvIntelliset.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvIntelliset_NodeMouseClick);
            this.tvIntelliset.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvIntelliset_DragDrop);
            this.tvIntelliset.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvIntelliset_DragEnter);
            this.tvIntelliset.DragOver += new System.Windows.Forms.DragEventHandler(this.tvIntelliset_DragOver);
            this.tvIntelliset.DragLeave += new System.EventHandler(this.tvIntelliset_DragLeave);
            this.tvIntelliset.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.tvIntelliset_GiveFeedback);
            this.tvIntelliset.DoubleClick += new System.EventHandler(this.tvIntelliset_DoubleClick);
            this.tvIntelliset.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvIntelliset_KeyDown);
            this.tvIntelliset.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnIntellisetTreeViewMouseUp);
            this.tvIntelliset.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnIntellisetTreeViewMouseUp);
            // 
            // imageListTreeView
            // 
            this.imageListTreeView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTreeView.ImageStream")));
            this.imageListTreeView.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTreeView.Images.SetKeyName(0, "IntllisetOne.png");
            this.imageListTreeView.Images.SetKeyName(1, "IntllisetTwo.png");
            // 
            // imageListDrag
            // 
            this.imageListDrag.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListDrag.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListDrag.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // contextMenuTreeview
            // 
            this.contextMenuTreeview.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemCopy,
            this.menuItemPaste,
            this.menuItemDelete,
            this.menuItemRename,
            this.menuItemAddRangeProtect,
            this.toolStripSeparator1,
            this.menuItemAddIntelliset,
            this.menuItemAddRemoveMoist,
            this.menuItemAddIntelliSleep,
            this.menuItemAddMTMode});
            this.contextMenuTreeview.Name = "contextMenuStrip1";
            this.contextMenuTreeview.Size = new System.Drawing.Size(208, 186);
            this.contextMenuTreeview.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuTreeview_Opening);
            // 
            // menuItemCopy
            // 
            this.menuItemCopy.Name = "menuItemCopy";
            this.menuItemCopy.Size = new System.Drawing.Size(207, 22);
            this.menuItemCopy.Text = "Copy";
            this.menuItemCopy.Click += new System.EventHandler(this.OnCopyMenuItemClick);
            // 
            // menuItemPaste
            // 
            this.menuItemPaste.Name = "menuItemPaste";
            this.menuItemPaste.Size = new System.Drawing.Size(207, 22);
            this.menuItemPaste.Text = "Paste";
            this.menuItemPaste.Click += new System.EventHandler(this.menuItemPaste_Click);
            // 
            // menuItemDelete
            // 
            this.menuItemDelete.Name = "menuItemDelete";
            this.menuItemDelete.Size = new System.Drawing.Size(207, 22);
            this.menuItemDelete.Text = "Delete";
            this.menuItemDelete.Click += new System.EventHandler(this.menuItemDelete_Click);
            // 
            // menuItemRename
            // 
            this.menuItemRename.Name = "menuItemRename";
            this.menuItemRename.Size = new System.Drawing.Size(207, 22);
            this.menuItemRename.Text = "Rename";
            this.menuItemRename.Click += new System.EventHandler(this.menuItemRename_Click);
            // 
            // menuItemAddRangeProtect
            // 
            this.menuItemAddRangeProtect.Name = "menuItemAddRangeProtect";
            this.menuItemAddRangeProtect.Size = new System.Drawing.Size(207, 22);
            this.menuItemAddRangeProtect.Text = "Convert to Range Protect";
            this.menuItemAddRangeProtect.Visible = false;
            this.menuItemAddRangeProtect.Click += new System.EventHandler(this.menuItemAddRangeProtect_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(204, 6);
            // 
            // menuItemAddIntelliset
            // 
            this.menuItemAddIntelliset.Name = "menuItemAddIntelliset";
            this.menuItemAddIntelliset.Size = new System.Drawing.Size(207, 22);
            this.menuItemAddIntelliset.Text = "Add IntelliSet";
            this.menuItemAddIntelliset.Click += new System.EventHandler(this.OnAddIntellisetMenuItemClick);
            // 
            // menuItemAddRemoveMoist
            // 
            this.menuItemAddRemoveMoist.Name = "menuItemAddRemoveMoist";
            this.menuItemAddRemoveMoist.Size = new System.Drawing.Size(207, 22);
            this.menuItemAddRemoveMoist.Tag = "";
            this.menuItemAddRemoveMoist.Text = "Add Remove-Moisture";
            this.menuItemAddRemoveMoist.Click += new System.EventHandler(this.menuItemAddRemoveMoist_Click);
            // 
            // menuItemAddIntelliSleep
            // 
            this.menuItemAddIntelliSleep.Name = "menuItemAddIntelliSleep";
            this.menuItemAddIntelliSleep.Size = new System.Drawing.Size(207, 22);
            this.menuItemAddIntelliSleep.Text = "Add Intelli-Sleep";
            this.menuItemAddIntelliSleep.Click += new System.EventHandler(this.OnItemAddIntelliSleepMenuClick);
            // 
            // menuItemAddMTMode
            // 
            this.menuItemAddMTMode.Name = "menuItemAddMTMode";
            this.menuItemAddMTMode.Size = new System.Drawing.Size(207, 22);
            this.menuItemAddMTMode.Text = "Add Single Temp Control";
            this.menuItemAddMTMode.Click += new System.EventHandler(this.OnItemMTModeMenuClick);
            // 
            // Intelliset
            // 
            this.ClientSize = new System.Drawing.Size(221, 365);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Intelliset";
            this.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.Text = "IntelliSet";
            this.Load += new System.EventHandler(this.Intelliset_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tsIntellisetTools.ResumeLayout(false);
            this.tsIntellisetTools.PerformLayout();
            this.contextMenuTreeview.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region Drag Helper class
        /// <summary>
        /// Helper for showing the image while dragging a node.
        /// </summary>
        public class DragHelper
        {
            /// <summary>
            /// Initializes the common controls library.
            /// </summary>
            /// <returns>BOOl value</returns>
            [DllImport("comctl32.dll")]
            public static extern bool InitCommonControls();

            /// <summary>
            /// Prepares the image for dragging
            /// </summary>
            /// <param name="himlTrack">The image list instance</param>
            /// <param name="iTrack">Index value</param>
            /// <param name="dxHotspot">Index value</param>
            /// <param name="dyHotspot">Index value</param>
            /// <returns>True if the image list instance has prepared for draging, else false</returns>
            [DllImport("comctl32.dll", CharSet = CharSet.Auto)]
            public static extern bool ImageList_BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot);

            /// <summary>
            /// Displays the image being dragged in new location
            /// </summary>
            /// <param name="x">X index value</param>
            /// <param name="y">Y index value</param>
            /// <returns>True if the image being dragged is displayed in new location, else false.</returns>
            [DllImport("comctl32.dll", CharSet = CharSet.Auto)]
            public static extern bool ImageList_DragMove(int x, int y);

            /// <summary>
            /// Finishes the drag operation
            /// </summary>
            [DllImport("comctl32.dll", CharSet = CharSet.Auto)]
            public static extern void ImageList_EndDrag();

            /// <summary>
            /// Displays the drag image at the specified position within the window
            /// </summary>
            /// <param name="hwndLock">Pointer of handle instance</param>
            /// <param name="x">X index value</param>
            /// <param name="y">Y index value</param>
            /// <returns>True if the drag image is displayed at the specified position, else false</returns>
            [DllImport("comctl32.dll", CharSet = CharSet.Auto)]
            public static extern bool ImageList_DragEnter(IntPtr hwndLock, int x, int y);

            /// <summary>
            /// Ends dragging image
            /// </summary>
            /// <param name="hwndLock">Pointer of handle instance</param>
            /// <returns>True if draging is finished, else false</returns>
            [DllImport("comctl32.dll", CharSet = CharSet.Auto)]
            public static extern bool ImageList_DragLeave(IntPtr hwndLock);

            /// <summary>
            /// Shows or hides the drag image
            /// </summary>
            /// <param name="fShow">Bool value</param>
            /// <returns>True if drag image is shown or else hided</returns>
            [DllImport("comctl32.dll", CharSet = CharSet.Auto)]
            public static extern bool ImageList_DragShowNolock(bool fShow);

            /// <summary>
            /// Initializes a new instance of the DragHelper class
            /// </summary>
            static DragHelper()
            {
                //   comctl32.dll load
                InitCommonControls();
            }
        }
        #endregion
        #region Node Sorter Class
        /// <summary>
        /// NodeSort class
        /// </summary>
        public class NodeSorter : System.Collections.IComparer
        {
            /// <summary>
            /// reverse flag
            /// </summary>
            private bool reverse;

            /// <summary>
            ///  Initializes a new instance of the NodeSorter class
            /// </summary>
            /// <param name="reverse">bool value</param>
            public NodeSorter(bool reverse)
            {
                // true sorts the texts A to Z and false sorts them Z to A; see Compare.
                this.reverse = reverse;
            }

            /// <summary>
            /// Compares the specified parameter
            /// </summary>
            /// <param name="x">first object</param>
            /// <param name="y">second object</param>
            /// <returns>integer value</returns>
            public int Compare(object x, object y)
            {
                // The tree passes its own nodes, so the casts with as yield TreeNodes.
                TreeNode tx = x as TreeNode;
                TreeNode ty = y as TreeNode;

                // Sleep and remove-moisture nodes compare greater than any other node in either
                // position, with sleep last, so they stay at the end in either direction.
                int rx = GetFixedRank(tx);
                int ry = GetFixedRank(ty);
                if (rx != ry)
                {
                    // Sleep (rank 2) against an ordinary node (rank 0) gives 2, which puts sleep
                    // after it in either direction.
                    return rx - ry;
                }

                // Equal ranks fall back to String.Compare on the texts, which is
                // culture-sensitive. Without reverse the arguments are swapped, so larger texts
                // come first.
                if (!this.reverse)
                {

                    return String.Compare(ty.Text, tx.Text);
                }
                else
                {
                    return String.Compare(tx.Text, ty.Text);
                }
            }

            /// <summary>
            /// Gives rank 2 for the sleep text, 1 for a remove-moisture tag and 0 for any other
            /// node.
            /// </summary>
            private static int GetFixedRank(TreeNode node)
            {
                if (node.Text == INTELLI_SLEEP)
                {
                    return 2;
                }

                if (node.Tag != null && node.Tag.ToString() == REMOVEMOISTURE_NAME)
                {
                    return 1;
                }

                return 0;
            }
        }
        #endregion
    }
}
