/*
 * Hosts a docked toolbox of quick-link items that open forms in the main window, and decides which
 * items are shown, enabled, labelled and given icons. On load it restores the user's saved layout
 * from profile settings, or a default layout if none is saved. It then applies the current role's
 * privileges, which walk the nested tab categories recursively to localize text, set icons and
 * hide or disable items. Clicking an item passes its Tag to the main form as a menu command, while
 * a right-click re-syncs the selection with the active document. The many public toggle methods
 * find items by their localized display text and end with a thread-aware refresh.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Framework;
using Renritia.Controls;
using System.Xml;
using System.Resources;
using Renritia.Common.Resources;
using Renritia.UI;
using static Renritia.Common.Enumerations;
using ActiproSoftware.ComponentModel;
using ActiproSoftware.Drawing;
using ActiproSoftware.UIStudio.Dock;
using Renritia.DataLink;

namespace Renritia.UI
{
    /// <summary>
    /// Quick Link class
    /// </summary>
    public partial class QuickLink : BaseForm
    {
        /// <summary>
        /// Main form
        /// </summary>
        public MainForm _mainform;

        /// <summary>
        /// Initializes a new instance of the <see cref="QuickLink"/> class.
        /// </summary>
        /// <param name="mainform">The mainform.</param>
        public QuickLink(MainForm mainform)
        {
            // The Click and MouseLeave handlers and SelectTheItem reach the dock manager through
            // this reference.
            _mainform = mainform;
            // Builds the toolbox and wires Load, Click, MouseLeave and ResetToolbox to the
            // handlers below.
            InitializeComponent();
        }

        #region Delegate

        /// <summary>
        /// Carries an item's display text. ReeferPrivilege raises LoadStatus once for each hidden
        /// item in the tab whose text equals ReeferSetUpLive.
        /// </summary>
        public delegate void LoadStatusForMPTabs(string tabName);
        public event LoadStatusForMPTabs LoadStatus;
      
        #endregion

        #region QuickLink Constants & Variables

        #endregion

        #region QuickLink Element Events

        /// <summary>
        /// Handles the Load event of the QuickLink control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void QuickLink_Load(object sender, EventArgs e)
        {
            // The order of steps matters. The layout must exist before privileges are applied, and
            // the privilege pass rewrites item text from resources, which the later text
            // comparisons rely on. Any exception is logged, and every step after the failing one
            // is skipped.
            try
            {

                // Loads items from the saved XML, or from the default layout when the user's
                // record is empty.
                LoadPersistedToolBox();
                // Also switches off drag-drop and the tab and item menus once privileges are
                // applied.
                GetPrivileges();
                Text = ConstantResource.AppNameSelbeRel.ToString() + " " + ControlResource.QuickLink_QucikcLInk_Text;

                // The lookup is by localized tab text. The OnlinePrinter item is hidden only
                // inside that tab.
                if (htToolbox.Categories[ControlResource.MainForm_qlItemReeferSetupLive] != null)
                {
                    foreach (var item in htToolbox.Categories[ControlResource.MainForm_qlItemReeferSetupLive].Items)
                    {
                        if (item.Text == ControlResource.QuickLink_OnlinePrinter)
                        {
                            item.Visible = false;
                        }
                    }
                }

                //Remove the PREFERENCES tab from the quicklinks
                Controls.Toolbox.TabCollection tabs = this.htToolbox.Categories;
                // The tab is looked up by its literal text, and Remove runs only when the
                // collection contains the tab that was found.
                Controls.Toolbox.Tab removedTab = tabs["PREFERENCES"];
                if (tabs.Contains(removedTab))
                {
                    tabs.Remove(removedTab);
                }

                // In SelbeRel message mode the items listed in DisableCategories start out
                // disabled. DataLink-only items stay enabled when DataLink is active.
                if (MessageAdapter.m_enum_MessageType == enum_MessageType.MESSAGE_TYPE_SELBEREL)
                {
                    // Passing false disables the listed items, but when glblnIsDataLink is true
                    // DisableCategories forces the DataLink group enabled.
                    DisableCategories(false);
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        

        /// <summary>
        /// Used to disable dragging quicklink items to new tabs and
        /// Disable the context menu on the tabs and items
        /// </summary>
        private void DisableDragDropAndMenu()
        {
            // Runs at the end of every GetPrivileges pass, after load and after a reset. This
            // overrides the designer's AllowDrop = true, so users cannot rearrange items or open
            // tab and item context menus.
            try
            {
                htToolbox.AllowDrop = false;
                htToolbox.TabMenu = null;
                htToolbox.ItemMenu = null;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Handles the ResetToolbox event of the htToolbox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void htToolbox_ResetToolbox(object sender, EventArgs e)
        {
            // Replaces the current items with the default layout and then reapplies privileges,
            // icons and localization to the new items. The user's saved profile is not rewritten
            // here; only SaveToolbox does that.
            try
            {
                LoadDefaultToolBox();
                GetPrivileges();
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Handles the click event for the Quick Link tool box
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void htToolbox_Click(object sender, EventArgs e)
        {
            try
            {
                // A right-click opens nothing. Instead it reselects the item whose text matches
                // the selected document's tooltip, and passes the document key as the form name.
                if (((MouseEventArgs)e).Button == MouseButtons.Right)
                {
                    // Needs at least one open document with a tooltip. SelectTheItem sets that
                    // tooltip to the quick-link text.
                    if (_mainform.DockManager.ActiveDocuments.Count > 0 && _mainform.DockManager.SelectedDocument.ToolTipText != null)
                    {
                        SelectTheItem(htToolbox.Categories, _mainform.DockManager.SelectedDocument.ToolTipText, _mainform.DockManager.SelectedDocument.Key);
                    }
                    return;
                }
                if (htToolbox.SelectedItem != null)
                {
                    // The Tag is the command name handed to the main form. LoadPrivilege uses the
                    // same tag as the privilege name, the icon resource key and the text resource
                    // suffix.
                    string form = htToolbox.SelectedItem.Tag.ToString();
                    _mainform.InvokeMenuClick(form);
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Handles the quick links selection process
        /// </summary>
        /// <param name="quickLinkName">tool box item name</param>
        /// <param name="formName">form which is to be opened</param>
        public void hToolbox_Select(string quickLinkName, string formName)
        {
            // Starts the recursive search at the top-level tabs.
            SelectTheItem(htToolbox.Categories, quickLinkName, formName);
        }

        /// <summary>
        /// Saves the toolbox.
        /// </summary>
        public void SaveToolbox()
        {
            ////*** Save and Load ***
            XmlDocument doc = new XmlDocument();
            // The root element name must match the one LoadPersistedToolBox and LoadDefaultToolBox
            // look up when reading back.
            XmlElement root = doc.CreateElement(ConstantResource.Root, ConstantResource.Root, null);
            // A serialization failure is swallowed, so a root with partial or no content is still
            // stored.
            try
            {
                htToolbox.SaveXml(root);
            }
            catch { }
            doc.AppendChild(root);
            // The XML document is converted to bytes for the profile store.
            byte[] docs = Utilities.XmlToByte(doc);
            // Settings are written only when the current user already has setup-id rows. Otherwise
            // the layout is silently not saved.
            if (Renritia.Framework.ProfileManager.GetSetUpIds(User.CurrentUserId).Tables[0].Rows.Count > 0)
            {
                Renritia.Framework.ProfileManager.UpdateSettings(UIManager.QuickLinkId, docs);
            }
        }

        /// <summary>
        /// Loads the default tool box.
        /// </summary>
        private void LoadDefaultToolBox()
        {
            // Reads the shared DefaultToolBox setting and takes the Data column of the first row.
            // If there are no rows, the toolbox keeps whatever items it already has.
            DataSet dsData = Renritia.Framework.ProfileManager.GetSetting(SerializeType.DefaultToolBox);
            if (dsData != null && dsData.Tables[0].Rows.Count > 0)
            {
                XmlDocument helpDocument1 = Utilities.ByteToXml((byte[])dsData.Tables[0].Rows[0][ConstantResource.Data]);
                // Loads the items from the child element named Root.
                this.htToolbox.LoadXml(helpDocument1[ConstantResource.Root]);
            }
        }
      
        
        /// <summary>
        /// Loads the persisted tool box.
        /// </summary>
         private void LoadPersistedToolBox()
        {
            // Reads the per-user record stored under QuickLinkId. Column index 1 holds the
            // serialized layout bytes.
            DataSet quickLinkSetting = Renritia.Framework.ProfileManager.GetSettings(UIManager.QuickLinkId);
            // A DBNull value means the user exists but has never saved a layout, so the default
            // layout is used instead.
            if (quickLinkSetting != null && quickLinkSetting.Tables[0].Rows.Count > 0 && !(quickLinkSetting.Tables[0].Rows[0].ItemArray[1] is DBNull))
            {
                XmlDocument helpDocument2 = Utilities.ByteToXml((byte[])quickLinkSetting.Tables[0].Rows[0].ItemArray[1]);
                this.htToolbox.LoadXml(helpDocument2[ConstantResource.Root]);
            }
            else
            {
                // A user added later has an empty record until the toolbox is first saved.
                LoadDefaultToolBox();
            }
        }

       

        /// <summary>
        /// Saves the toolbox to file.
        /// </summary>
        /// <param name="configFile">The config file.</param>
        public void SaveToolboxToFile(string configFile)
        {
            // Writes the current layout straight to the given path.
            htToolbox.Save(configFile);
        }

        /// <summary>
        /// Loads the tool box from file.
        /// </summary>
        /// <param name="configFile">The config file.</param>
        public void LoadToolBoxFromFile(string configFile)
        {
            // Replaces the current items with those stored in the file at the given path.
            htToolbox.Load(configFile);
        }

        /// <summary>
        /// Saves the default toolbox.
        /// </summary>
        public void SaveDefaultToolbox()
        {
            // Loads from a fixed relative file name, which resolves against the process working
            // directory. The layout read from it is then stored as the QuickLinkId setting.
            LoadToolBoxFromFile("xx.config");
            ////*** Save and Load ***
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement(ConstantResource.Root, ConstantResource.Root, null);
            // Unlike SaveToolbox, there is no try here, so a serialization failure propagates to
            // the caller.
            htToolbox.SaveXml(root);
            doc.AppendChild(root);
            byte[] docs = Utilities.XmlToByte(doc);
            DataSet dsData = Renritia.Framework.ProfileManager.GetSettings(UIManager.QuickLinkId);
            // Written unconditionally, with no check for setup-id rows, unlike SaveToolbox.
            Renritia.Framework.ProfileManager.UpdateSettings(UIManager.QuickLinkId, docs);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Get the privileges for current role.
        /// </summary>
        private void GetPrivileges()
        {
            try
            {
                // Fetches the privilege rows for the current role. Each row's PrivilegeName column
                // is matched against item tags.
                DataSet dsPrivileges = Renritia.Framework.ProfileManager.GetPrivilegesByRole(User.CurrentRoleId);
                //Assign to module assign to quicklink
                if (dsPrivileges != null && dsPrivileges.Tables[0].Rows.Count > 0)
                {
                    // When rows exist, each item's visibility and enabled state follow whether its
                    // tag appears among them.
                    LoadPrivilege(htToolbox.Categories, dsPrivileges);
                }
                else if (dsPrivileges.Tables[0].Rows.Count == 0)
                {
                    // When the role has no rows, every item is disabled, but visibility and item
                    // text are left as loaded.
                    LoadPrivilegeEnabled(htToolbox.Categories);
                }

                string filteredQuery = ConstantResource.PrivilegeName + "='" + "AdvancedWindowsMode" + "'";
                var dataRow = dsPrivileges.Tables[0].Select(filteredQuery);
                var checkPrivilege = dataRow.Length > 0;
                // Runs after either branch, so the menus are also disabled for a role with no
                // privileges.
                DisableDragDropAndMenu();
            }
            catch (Exception ex)
            {
                // Errors here go to the audit log rather than the exception handler. An exception
                // before the previous line also leaves drag-drop and the menus enabled.
                AuditHandler.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// IfPrivilege not assigned show label
        /// </summary>
        /// <param name="tabColl">collection</param>
        /// <param name="dsPrivileges">privilege string</param>
        public void LoadPrivilege(Controls.Toolbox.TabCollection tabColl, DataSet dsPrivileges)
        {
            // Visits every tab, then recurses into its nested Categories, so items at any depth
            // are processed.
            foreach (Controls.Toolbox.Tab tab in tabColl)
            {
                // Stays true only while no item in the tab has a matching privilege, and a true
                // value after the loop hides the tab. Example: for items A (granted) and B (not
                // granted), true && !true gives false after A, so the tab stays visible. A tab
                // with no items stays true and is hidden.
                var isTabVisible = true;
                // The resource key is the QuickLink prefix plus the current tab text. When no
                // resource is found, the existing text is kept.
                string localizedTabName = ControlResource.ResourceManager.GetString(ConstantResource.QuickLink + tab.Text);
                tab.Text = string.IsNullOrEmpty(localizedTabName) ? tab.Text : localizedTabName;

                foreach (Renritia.Controls.Toolbox.Item item in tab.Items)
                {
                    // Every item must carry a non-null Tag. It serves as the privilege name, the
                    // icon resource name and the text resource suffix.
                    var tag = item.Tag.ToString();
                    ////Load Image for Toolbox Items
                    if (Members.IconsOnOff)
                    {
                        // The icon is the bitmap resource with the same name as the tag.
                        item.Image = (Bitmap)Renritia.UI.Properties.Resources.ResourceManager.GetObject(tag);
                    }
                    else
                    {
                        item.Image = null;
                    }

                    // Builds a DataTable.Select expression by wrapping the tag in single quotes.
                    string filteredQuery = ConstantResource.PrivilegeName + "='" + tag + "'";
                    var dataRow = dsPrivileges.Tables[0].Select(filteredQuery);
                    // Exactly one matching row grants access. Example: a tag with two privilege
                    // rows gives Length 2, so the item ends up disabled and hidden.
                    var checkPrivilege = dataRow.Length == 1;
                    item.Enabled = checkPrivilege;
                    // Sets the text for known tags first, so that the Export and TVPrint
                    // comparison on the next check can match.
                    LocalizeForToolBoxItem(item);
                    // Export and TV Print always start disabled after a privilege pass. Only
                    // EnableDisableSelbeRelQuicklinkItems turns them back on, and the next
                    // GetPrivileges turns them off again.
                    if (item.Text == ControlResource.Reports_QuickLinks_Export || item.Text == ControlResource.Reports_QuickLinks_TVPrint)
                    {
                        item.Enabled = false;
                    }
                    // Visibility follows the privilege even for Export and TVPrint, which stay
                    // visible but disabled.
                    item.Visible = checkPrivilege;
                    if (item.Tag.ToString() == "AuditManagement")
                    {
                        // Shown only when auditing is enabled and the machine is in the carrier
                        // domain; either flag being false hides the item.
                        if (!Utilities.blnIsAuditEnabled || !Utilities.isInCarrierDomain)
                        {
                            item.Enabled = false;
                            item.Visible = false;
                        }
                    }
                    // Once any item is granted, the value stays false for the rest of the tab.
                    isTabVisible = isTabVisible && !checkPrivilege;

                    // Overwrites the text and the tooltip with the resource keyed by the QuickLink
                    // prefix plus the tag. This replaces what LocalizeForToolBoxItem set. If the
                    // resource is missing, GetString returns null, and the comparisons below then
                    // fail.
                    item.Text = item.Tooltip = ControlResource.ResourceManager.GetString(ConstantResource.QuickLink + tag);

                    /////USB validation is not visible for Non-Spectrum
                    if ((Members.InstalledApplicationType != ApplicationType.Spectrum) && (item.Text == ControlResource.CarrierUSBValidation))
                    {
                        // Non-Spectrum installations hide and disable these items whatever the
                        // privilege says. The check compares against the text set just above.
                        item.Visible = false;
                        item.Enabled = false;
                    }

                    /////Microprocessor is not visible for Non-Spectrum
                   if ((Members.InstalledApplicationType != ApplicationType.Spectrum) && (item.Text == ControlResource.Program_Advance_Micro))
                    {
                        item.Visible = false;
                        item.Enabled = false;
                    }


                    if ((Members.InstalledApplicationType != ApplicationType.Spectrum) && (item.Text == ControlResource.Production_Line_Screen))
                    {
                        item.Visible = false;
                        item.Enabled = false;
                    }
                }
                if (isTabVisible)
                {
                    // This only ever hides a tab. A tab hidden in an earlier pass is never made
                    // visible again here.
                    tab.Visible = false;
                }
                // Nested tabs decide their own visibility, independently of the parent's items.
                LoadPrivilege(tab.Categories, dsPrivileges);
                // Runs last, so a tag-based tab name overrides the resource lookup made at the top
                // of the loop.
                LocalizeForToolBoxTab(tab);
            }
        }

        /// <summary>
        /// Maps known item tags to fixed resource strings. A null tag or an unlisted tag leaves the
        /// text unchanged.
        /// </summary>
        private void LocalizeForToolBoxItem(Controls.Toolbox.Item item)
        {
            if (item.Tag != null)
            {
                switch (item.Tag.ToString())
                {
                    case "Reports":
                        item.Text = ControlResource.QuickLink_AnalyzeDownload;
                        break;
                    case "SelbeRelPrint":
                        item.Text = ControlResource.Reports_QuickLinks_TVPrint;
                        break;
                    case "SelbeRelExport":
                        item.Text = ControlResource.Reports_QuickLinks_Export;
                        break;
                    case "DataRecorderMonitor":
                        item.Text = ControlResource.QuickLink_DataRecorderMonitor;
                        break;
                    case "GetModuleVersion":
                        item.Text = ControlResource.GetModuleVersion;
                        break;
                    case "SupraPreInspection":
                        item.Text = ControlResource.SupraPreInspection;
                        break;
                    case "ValidateCarrierUSB":
                        item.Text = ControlResource.CarrierUSBValidation;
                        break;
                    case "ProductionLineScreen":
                        item.Text = ControlResource.Production_Line_Screen;
                        break;
                    case "ComponentTestMode":
                        item.Text = ControlResource.ComponentTestMode;
                        break;
                    case "ServiceMode":
                        item.Text = ControlResource.ServiceMode;
                        break;
                }
            }
        }

        /// <summary>
        /// Tab tags map to the texts that other methods look tabs up by. For example, UI_OPERATIONS
        /// maps to the General text used by EnableDisableSelbeRelQuicklinkItems, and SECURITY maps
        /// to the MonitorLive text used by SetOverrideQuicklinkStatus.
        /// </summary>
        private void LocalizeForToolBoxTab(Controls.Toolbox.Tab item)
        {
            if (item.Tag != null)
            {
                switch (item.Tag.ToString())
                {
                    case "UI_OPERATIONS":
                        item.Text = ControlResource.MainForm_qlItemGeneral_Text;
                        break;
                    case "MICROPROCESSOR_INFO":
                        item.Text = ControlResource.MainForm_qlItemService_Text;
                        break;
                    case "VIEW_SETFILES":
                        item.Text = ControlResource.MainForm_qlItemViewCopyDotSetFiles_Text;
                        break;
                    case "MONITOR_AND_OVERRIDE":
                        item.Text = ControlResource.MainForm_qlItemCreateEditDotSetFiles_Text;
                        break;
                    case "SERIAL_OPERATIONS":
                        item.Text = ControlResource.MainForm_qlItemSerialOperations_Text;
                        break;
                    case "PC_CARD_OPERATIONS":
                        item.Text = ControlResource.MainForm_qlItemReadWritePCCard;
                        break;
                    case "SERVICE":
                        item.Text = ControlResource.MainForm_qlItemReeferSetupLive;
                        break;
                    case "SECURITY":
                        item.Text = ControlResource.MainForm_qlItemMonitorLive_Text;
                        break;
                }
            }
        }

        /// <summary>
        /// if enabled is false disable all the quicklink function
        /// </summary>
        /// <param name="tabColl">collection</param>
        public void LoadPrivilegeEnabled(Controls.Toolbox.TabCollection tabColl)
        {
            // Disables every item at every depth. Visibility and item text are left unchanged, and
            // only the tab text is localized.
            foreach (Controls.Toolbox.Tab tab in tabColl)
            {
                string localizedTabName = ControlResource.ResourceManager.GetString(ConstantResource.QuickLink + tab.Text);
                tab.Text = string.IsNullOrEmpty(localizedTabName) ? tab.Text : localizedTabName;
                foreach (Renritia.Controls.Toolbox.Item item in tab.Items)
                {
                    if (Members.IconsOnOff)
                    {
                        var tag = item.Tag.ToString();
                        item.Image = (Bitmap)Renritia.UI.Properties.Resources.ResourceManager.GetObject(tag);
                    }
                    else
                    {
                        item.Image = null;
                    }
                    // Applied even to items that already had a Tag-based icon set.
                    item.Enabled = false;
                }
                LoadPrivilegeEnabled(tab.Categories);
            }
        }

        /// <summary>
        /// Select the item in toolbox
        /// </summary>
        /// <param name="tabColl">Tab collection</param>
        /// <param name="quickLinkItem">quicklink item name</param>
        /// <param name="formName">form which is to be opened</param>
        public void SelectTheItem(Controls.Toolbox.TabCollection tabColl, string quickLinkItem, string formName)
        {
            // A depth-first search that, as a side effect, also re-localizes each tab's text it
            // visits.
            foreach (Controls.Toolbox.Tab tab in tabColl)
            {
                string localizedTabName = ControlResource.ResourceManager.GetString(ConstantResource.QuickLink + tab.Text);
                tab.Text = string.IsNullOrEmpty(localizedTabName) ? tab.Text : localizedTabName;

                // An empty item name selects the first visible tab at this level. The return ends
                // only this level of recursion, so a parent call carries on with its remaining
                // tabs.
                if (quickLinkItem == string.Empty && tab.Visible)
                {
                    tab.Select();
                    return;
                }

                foreach (Renritia.Controls.Toolbox.Item item in tab.Items)
                {
                    // Matches on displayed text, so callers must pass the localized item name.
                    if (item.Text == quickLinkItem)
                    {
                        // The tool window keyed by formName then gets the item text as its
                        // tooltip, which a later right-click uses to find this item again.
                        item.Select();
                        ////Set Tool tip for all windows.

                        TabbedMdiWindow window = _mainform.DockManager.ToolWindows[formName];
                        if (window != null)
                        {
                            window.ToolTipText = quickLinkItem;
                        }
                        // Stops searching this tab's items, but nested categories and later tabs
                        // are still searched.
                        break;
                    }
                }
                SelectTheItem(tab.Categories, quickLinkItem, formName);
            }
        }


        /// <summary>
        /// Selects the privilege of tabs.
        /// </summary>
        public void SelectThePrivilegeOfTabs()
        {
            // Starts the descent from the top-level tabs.
            ReeferPrivilege(htToolbox.Categories);
        }

        /// <summary>
        /// Shows the reefer.
        /// </summary>
        /// <param name="tabColl">The tab coll.</param>
        private void ReeferPrivilege(Controls.Toolbox.TabCollection tabColl)
        {
            // Descends through tabs until one's text equals ReeferSetUpLive. That tab's nested
            // categories are not searched.
            foreach (Controls.Toolbox.Tab tab in tabColl)
            {
                string localizedTabName = ControlResource.ResourceManager.GetString(ConstantResource.QuickLink + tab.Text);
                tab.Text = string.IsNullOrEmpty(localizedTabName) ? tab.Text : localizedTabName;

                if (tab.Text != ConstantResource.ReeferSetUpLive)
                {
                    ReeferPrivilege(tab.Categories);
                }
                else
                {
                    foreach (Renritia.Controls.Toolbox.Item item in tab.Items)
                    {
                        if (!item.Visible)
                        {
                            // Without a subscriber, nothing is raised.
                            if (LoadStatus != null)
                                LoadStatus(item.Text);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// quicklinkIcons ON/OFF 
        /// </summary>
        public void QuicklinkIconOnOff()
        {
            // Only the items of top-level tabs are updated; nested categories keep their current
            // images.
            Controls.Toolbox.TabCollection tabColl = htToolbox.Categories;
            if (Members.IconsOnOff)
            {
                foreach (Controls.Toolbox.Tab tab in tabColl)
                {
                    foreach (Renritia.Controls.Toolbox.Item item in tab.Items)
                    {
                        var tag = item.Tag.ToString();
                        item.Image = (Bitmap)Renritia.UI.Properties.Resources.ResourceManager.GetObject(tag);
                    }
                }
            }
            else
            {
                foreach (Controls.Toolbox.Tab tab in tabColl)
                {
                    foreach (Renritia.Controls.Toolbox.Item item in tab.Items)
                    {
                        item.Image = null;
                    }
                }
            }
            // Calls Refresh directly instead of going through RefreshQuickLink's BeginInvoke path.
            this.Refresh();
        }

        /// <summary>
        /// Handles the MouseLeave event of the htToolbox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void htToolbox_MouseLeave(object sender, EventArgs e)
        {
            // Fetched before the try so the catch block can dispose it.
            ToolWindow window = _mainform.DockManager.ToolWindows[typeof(QuickLink).FullName];
            try
            {
                ////When the cursor moving in the title bar & inside row count is less (0-70)
                if (System.Windows.Forms.Cursor.Position.Y > 70)
                {
                    ////When the cursor move inside the form , delfault minimized & un resized condition.
                    if (System.Windows.Forms.Cursor.Position.X > Size.Width)
                    {
                        ////When the cursor moving in the title bar &  inside row count 0-70
                        if (_mainform.WindowState != FormWindowState.Maximized)
                        {
                            // When the main form is not maximized, points within 71 pixels below
                            // its top edge are ignored. Example: with the main form at Y = 100, a
                            // cursor at Y of 171 or less returns early.
                            if (System.Windows.Forms.Cursor.Position.Y <= _mainform.Location.Y + 71)
                                return;
                        }

                        // The window auto-hides only when it is docked, auto-hiding is not
                        // switched off, and it belongs to a dock manager.
                        if (_mainform.DockManager != null && window != null && window.CanAutoHide != DefaultableBoolean.False
                               && window.State == ToolWindowState.Docked && ((TabbedMdiWindow)window).DockManager != null)
                        {
                            window.AutoHide(Sides.Right);

                            //// Hide the reports quicklinks tab after closing the window.
                            ToolWindow reportsQuickLinks = _mainform.DockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];
                            // The Reports quick-links form is taken to be the tool window's first
                            // child control. The cast yields null if it is a different type.
                            Reports_QuickLinks frmReports = reportsQuickLinks != null ? reportsQuickLinks.Controls[0] as Reports_QuickLinks : null;

                            // That window is hidden only while it is docked and its form has not
                            // flagged itself closed. The selected document gets focus first.
                            if (reportsQuickLinks != null &&
                                (reportsQuickLinks.State == ToolWindowState.Docked && frmReports != null && !frmReports.FormClose))
                            {
                                if (_mainform.DockManager.SelectedDocument != null)
                                {
                                    _mainform.DockManager.SelectedDocument.Focus();
                                }
                                reportsQuickLinks.AutoHide(Sides.Right);
                            }
                        }

                    }
                }
            }
            catch (Exception)
            {
                // Recovers by disposing the window and having the main form recreate it through
                // its toolbox menu handler. It then re-docks the new window on the left, locks
                // dragging, floating, resizing and attaching, and auto-hides it on the right. An
                // exception thrown here is not caught.
                window.Dispose();
                _mainform.OnToolboxMenuItemClick(null, null);
                ToolWindow quickLink = _mainform.DockManager.ToolWindows[typeof(QuickLink).FullName];
                quickLink.Dock = DockStyle.Fill;
                quickLink.DockTo(_mainform.DockManager, DockOperationType.DockableSplitLeftHostMajor);
                quickLink.CanDrag = DefaultableBoolean.False;
                quickLink.CanFloat = DefaultableBoolean.False;
                quickLink.CanResize = DefaultableBoolean.False;
                quickLink.CanAttach = DefaultableBoolean.False;
                if (_mainform.DockManager.SelectedDocument != null)
                {
                    _mainform.DockManager.SelectedDocument.Focus();
                }
                quickLink.AutoHide(Sides.Right);
            }
        }
        #endregion

        /// <summary>
        /// Disable ot Enabling quicklink items
        /// </summary>
        /// <param name="value"></param>
        public void DisableCategories(bool value)
        {
            // Matches items by localized text and covers only the items of top-level tabs.
            foreach (Controls.Toolbox.Tab tab in htToolbox.Categories)
            {
                foreach (Renritia.Controls.Toolbox.Item item in tab.Items)
                {
                    if ((item.Text == ControlResource.QuickLink_DownloadUSBPCCard) || (item.Text == ControlResource.QuickLink_Intelliset) ||
                        (item.Text == ControlResource.QuickLink_Maintenance) || (item.Text == ControlResource.QuickLink_OfflineStorageOperations)
                        || (item.Text == ControlResource.QuickLink_CustomMessages) || (item.Text == ControlResource.QuickLink_ViewIntelliset))
                    {
                        // The first group of items simply follows the value.
                        item.Enabled = value;
                    }

                    //SelbeRel items are disabled if Non-Data Link Connectivity is kept.
                    if ((item.Text == ControlResource.QuickLink_Commands) || (item.Text == ControlResource.QuickLink_OnlineDataRecorder) ||
                        (item.Text == ControlResource.QuickLink_DataRecorderMonitor) || (item.Text == ControlResource.QuickLink_CommandTripStart))
                    {
                        // The DataLink group follows the value only when DataLink is off. Example:
                        // DisableCategories(false) with glblnIsDataLink true leaves Commands
                        // enabled but Maintenance disabled.
                        if (!Renritia.Common.Utilities.glblnIsDataLink)
                        {
                            item.Enabled = value;
                        }
                        else
                        {
                            item.Enabled = true;
                        }
                    }
                }

            }
            // Repaints so the new enabled states show.
            RefreshQuickLink();
        }

        /// <summary>
        /// DisableAndEnableMicroProQuickLink
        /// </summary>
        /// <param name="enabled"></param>
        public void EnableQuickLinksForCAN(bool enabled)
        {
            // Every top-level item whose text equals MicroprocessorOverride follows the flag.
            foreach (Controls.Toolbox.Tab tab in htToolbox.Categories)
            {
                foreach (Renritia.Controls.Toolbox.Item item in tab.Items)
                {
                    if(item.Text == ControlResource.QuickLink_MicroprocessorOverride)
                        item.Enabled = enabled;
                }
            }
            RefreshQuickLink();
        }

        /// <summary>
        /// Enabling and disabling SelbeRel quicklinks.
        /// </summary>
        /// <param name="value"></param>
        public void EnableDisableSelbeRelQuicklinkItems(bool value)
        {
            // Touches only the Export and TVPrint items in the tab titled with the General text.
            // LoadPrivilege disables those items on every privilege pass.
            Controls.Toolbox.TabCollection tabColl = htToolbox.Categories;
            if (tabColl != null)
            {
                Controls.Toolbox.Tab tab = tabColl[ControlResource.MainForm_qlItemGeneral_Text];
                if (tab != null)
                {
                    foreach (var item in tab.Items)
                    {
                        if (item.Text == ControlResource.Reports_QuickLinks_Export || item.Text == ControlResource.Reports_QuickLinks_TVPrint)
                        {
                            item.Enabled = value;
                        }
                    }
                }

            }
            RefreshQuickLink();
        }

        /// <summary>
        /// Enable/Disable the Override quicklink items.
        /// </summary>
        /// <param name="value"></param>
        public void SetOverrideQuicklinkStatus(bool value)
        {
            Controls.Toolbox.TabCollection tabColl = htToolbox.Categories;
            if (tabColl != null)
            {
                // Looks only in the tab titled with the MonitorLive text and stops at the first
                // matching item.
                Controls.Toolbox.Tab tab = tabColl[ControlResource.MainForm_qlItemMonitorLive_Text];
                if (tab != null)
                {
                    foreach (var item in tab.Items)
                    {
                        if (item.Text == ControlResource.QuickLink_MicroprocessorOverride)
                        {
                            item.Enabled = value;
                            break;
                        }
                    }
                }

            }
            RefreshQuickLink();
        }

        /// <summary>
        /// Enabling and disabling the data recorder quicklinks.
        /// </summary>
        /// <param name="value"></param>
        public void DisableQuickLinksForSummit(bool value)
        {
            // Enables or disables the data recorder download and monitor items in top-level tabs.
            foreach (Controls.Toolbox.Tab tab in htToolbox.Categories)
            {
                foreach (Renritia.Controls.Toolbox.Item item in tab.Items)
                {
                    if ((item.Text == ControlResource.QuickLink_DataRecorderDownload) || (item.Text == ControlResource.QuickLink_DataRecorderMonitor))
                    {
                        item.Enabled = value;
                    }
                }

            }
            RefreshQuickLink();
        }

        public void DisablePCSetupForSummit(bool value)
        {
            // Every top-level item whose text equals PCSetup_Text follows the flag.
            foreach (Controls.Toolbox.Tab tab in htToolbox.Categories)
            {
                foreach (Renritia.Controls.Toolbox.Item item in tab.Items)
                {
                    if ((item.Text == ControlResource.PCSetup_Text))
                        item.Enabled = value;
                }
            }
            RefreshQuickLink();
        }


        /// <summary>
        /// Showing and hiding the analyze download quicklink.
        /// </summary>
        /// <param name="value"></param>
        public void DisableAnalyseDownLoad(bool value)
        {
            // Changes visibility, not enabled state, of the AnalyzeDownload item.
            foreach (Controls.Toolbox.Tab tab in htToolbox.Categories)
            {
                foreach (Renritia.Controls.Toolbox.Item item in tab.Items)
                {
                    if ((item.Text == ControlResource.QuickLink_AnalyzeDownload))
                    {
                        // Passing false hides the item.
                        item.Visible = value;
                    }
                }

            }

            RefreshQuickLink();
        }

        /// <summary>
        /// Refreshes the quick link.
        /// </summary>
        public delegate void RefreshQLHandler();
        /// <summary>
        /// Called at the end of each toggle method to repaint.
        /// </summary>
        public void RefreshQuickLink()
        {
            // Off the UI thread, the method re-posts itself with BeginInvoke and returns without
            // waiting, so the repaint happens later on the UI thread.
            if (InvokeRequired)
            {
                RefreshQLHandler mi = new RefreshQLHandler(RefreshQuickLink);
                BeginInvoke(mi);
                return;
            }
            Refresh();
        }
    }
}
