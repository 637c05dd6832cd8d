/*
 * Builds and drives a docked quick-links pane: a HostToolbox whose tabs hold clickable items, each
 * carrying a command name in its Tag that a left click hands to the main form's InvokeMenuClick.
 * InitializeComponent lays out eight tabs. Localize then rewrites texts, tooltips and tags by
 * fixed index and drops tabs and items by application type and diagnostic mode. The Load handler
 * finishes with the synchronized-scroll label, removal of the Preferences tab and the icons.
 * Several later methods find items by comparing their current Text with resource strings, so they
 * depend on Localize having run and on the labels the update methods swap in. State is shared
 * through static members of MainForm, UIManager, Utilities, Members and CData, which this pane
 * both reads and writes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Document;
using Utilities = Renritia.Document.Utilities;

namespace Renritia.UI
{
    /// <summary>
    /// Pane form whose whole surface is the htToolbox control; its public methods are entry points
    /// for other code to relabel, enable, disable or select items.
    /// </summary>
    public class Reports_QuickLinks : BaseForm
    {
        #region Properties Declaration

        /// <summary>
        /// Main form reference used only by the right-click path in htToolbox_Click. The
        /// constructor does not set it, so it stays null, and a right click does nothing, until
        /// other code assigns it.
        /// </summary>
        public MainForm _mainform;
        private const String SYNC_SCROLL = "synch scrolling";
        bool bCloseForm;
        public bool FormClose
        {
            set { bCloseForm = value; }
            get { return bCloseForm; }
        }

        /// <summary>
        /// Main form passed to the constructor; left-click commands, the TrueView mode flags and
        /// auto-hide all go through this reference.
        /// </summary>
        MainForm mainForm;

        #endregion

        #region Constructors

        /// <summary>
        /// Keeps the main form for the handlers; localization and the rest of the setup wait for
        /// the Load event rather than running here.
        /// </summary>
        public Reports_QuickLinks(MainForm mainform)
        {
            mainForm = mainform;
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Event handler to load the pane with various content and their corresponding icon right after the load of the host toolbox.

        /// </summary>
        /// <param name="sender">Event Source by default parameter</param>
        /// <param name="e">Event Arguments by default parameter</param>
        private void Reports_QuickLinks_Load(object sender, EventArgs e)
        {
            // Order matters: Localize must run first because outside diagnostic mode it removes
            // the ZAX item, which moves synchronized scrolling from index 3 to 2 and is why the
            // two branches below use different indices.
            try
            {
                // Application type 03 keeps the pane hidden, but its items are still localized and
                // configured below.
                if (MainForm.appType == "03") { this.Visible = false; }
                Localize();
                // Shows every item with its icon and turns off drag-and-drop and both context
                // menus; the designer sets AllowDrop to true, so this overrides it.
                htToolbox.ShowIcons = true;
                htToolbox.ShowAll = true;
                htToolbox.AllowDrop = false;
                htToolbox.TabMenu = null;
                htToolbox.ItemMenu = null;
                // In diagnostic mode the General tab keeps its ZAX item at index 1, so
                // synchronized scrolling sits at index 3.
                if (Utilities.blnIsDiagMode)
                {
                    // Text and tooltip are set opposite to each other: with scrolling off the text
                    // is the On string and the tooltip the Off string, and the reverse when it is
                    // on. updateSyncScrollStatus uses the same mapping.
                    if (UIManager.SynchronizedScroll == false)
                    {
                        htToolbox.Categories[0].Items[3].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SynchronizedScrollingOn;
                        htToolbox.Categories[0].Items[3].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SynchronizedScrollingOff;
                    }
                    else
                    {
                        htToolbox.Categories[0].Items[3].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SynchronizedScrollingOff;
                        htToolbox.Categories[0].Items[3].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SynchronizedScrollingOn;
                    }
                }
                else
                {
                    // Outside diagnostic mode Localize has already removed the ZAX item, so
                    // synchronized scrolling is at index 2.
                    if (UIManager.SynchronizedScroll == false)
                    {
                        htToolbox.Categories[0].Items[2].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SynchronizedScrollingOn;
                        htToolbox.Categories[0].Items[2].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SynchronizedScrollingOff;
                    }
                    else
                    {
                        htToolbox.Categories[0].Items[2].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SynchronizedScrollingOff;
                        htToolbox.Categories[0].Items[2].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SynchronizedScrollingOn;
                    }
                }

                Renritia.Controls.Toolbox.TabCollection g = htToolbox.Categories;
                Renritia.Controls.Toolbox.Tab preferences = g["Preferences"];
                // The tab is found by its designer text "Preferences", which Localize never
                // changes. It is removed in every application type except 02, where Localize
                // made it visible.
                if (MainForm.appType != "02" && g.Contains(preferences))
                {
                    g.Remove(preferences);
                }
                // Icons are assigned last because ReportsQuicklinkIconOnOff picks each image by
                // the item's localized Text and by its position after the removals above.
                ReportsQuicklinkIconOnOff();
            }
            catch (Exception ex)
            { HandleException(ex); }
        }

        /// <summary>
        /// Event Handler for HostToolbox of the Quick Links Panel which handles the host menu click and right click.

        /// </summary>
        /// <param name="sender">Event Source by default parameter</param>
        /// <param name="e">Event Arguments by default parameter</param>
        private void htToolbox_Click(object sender, EventArgs e)
        {
            try
            {
                // The Click is treated as a mouse click; if it is raised with plain EventArgs the
                // cast throws and the exception reaches HandleException.
                if (((MouseEventArgs)e).Button == MouseButtons.Right)// Right click on the HostToolbox
                {
                    // Needs _mainform to be set and at least one open document with a tooltip;
                    // that tooltip is the display name SelectTheItem compares with item labels.
                    if (_mainform != null && _mainform.DockManager.ActiveDocuments.Count > 0 && _mainform.DockManager.SelectedDocument.ToolTipText != null)
                    {
                        // Select the item in the quicklink based on the Grid view selected.
                        this.SelectTheItem(_mainform.DockManager.SelectedDocument.ToolTipText, _mainform.DockManager.SelectedDocument.Key);
                    }
                }
                else
                {
                    // A left click with no selected item does nothing.
                    if (htToolbox.SelectedItem != null)
                    {
                        // Setup Units and PC Set Up both carry the PCSetUp tag, so the literal
                        // Text decides which TrueView flags are set before the shared command
                        // runs: Setup Units turns unit-setup mode on and connection mode off, and
                        // PC Set Up does the reverse.
                        if ((htToolbox.SelectedItem.Tag != null && htToolbox.SelectedItem.Tag.ToString() == "PCSetUp") && (htToolbox.SelectedItem.Text == "Setup Units"))
                        {
                            mainForm.isTrueView = true;
                            mainForm.isTrueViewSetupUnitMode = true;
                            mainForm.isTrueViewConnectionMode = false;
                        }
                        else if ((htToolbox.SelectedItem.Tag != null && htToolbox.SelectedItem.Tag.ToString() == "PCSetUp") && (htToolbox.SelectedItem.Text == "PC Set Up"))
                        {
                            mainForm.isTrueView = true;
                            mainForm.isTrueViewConnectionMode = true;
                            mainForm.isTrueViewSetupUnitMode = false;
                        }
                        // Print is recognised when both Tag and Text equal the TVPrint resource
                        // string; EnableTVPrint then runs before the menu command is invoked.
                        if (htToolbox.SelectedItem.Tag != null && htToolbox.SelectedItem.Tag.ToString() == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_TVPrint && htToolbox.SelectedItem.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_TVPrint)
                        {
                            mainForm.EnableTVPrint();
                        }
                        // The two Export checks raise a Utilities flag chosen by the key of the
                        // selected document, tabular ZAX view or tabular view. They are set before
                        // InvokeMenuClick runs, and nothing in this pane clears them.
                        if (htToolbox.SelectedItem.Tag != null && htToolbox.SelectedItem.Tag.ToString() == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Export
                            && htToolbox.SelectedItem.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Export && mainForm != null &&
                            mainForm.DockManager.ActiveDocuments.Count > 0 && mainForm.DockManager.SelectedDocument.Key == "TextView_TabularZAXView")
                        {
                            Utilities.isZAXPDForExcelExport = true;
                        }
                        if (htToolbox.SelectedItem.Tag != null && htToolbox.SelectedItem.Tag.ToString() == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Export
                            && htToolbox.SelectedItem.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Export && mainForm != null &&
                            mainForm.DockManager.ActiveDocuments.Count > 0 && mainForm.DockManager.SelectedDocument.Key == "TextView_TabularView")
                        {
                            Utilities.isSensorEventsTabExport = true;
                        }
                        // Each left click on a selected item ends here, with the Tag that Localize
                        // assigned as the command name. A null Tag throws at this call and is
                        // passed to HandleException.
                        mainForm.InvokeMenuClick(htToolbox.SelectedItem.Tag.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
        /// <summary>
        /// Method to to select the item selected in the Document.
        /// </summary>
        /// <param name="quickLinkItem">Name of the selected document</param>
        /// <param name="formName">Selected Document</param>
        public void SelectTheItem(string quickLinkItem, string formName)
        {
            // Walks every tab and first relabels it from the resource manager, using the QuickLink
            // key prefix plus the tab's current text as the key; when no resource is found the old
            // text is kept.
            Renritia.Controls.Toolbox.TabCollection tabCollection = htToolbox.Categories;
            string quicklink_item_VAL = quickLinkItem;
            foreach (Renritia.Controls.Toolbox.Tab tab in tabCollection)
            {
                string localisedtext = Renritia.Common.Resources.ControlResource.ResourceManager.GetString(Renritia.Common.Resources.ConstantResource.QuickLink + tab.Text);
                tab.Text = String.IsNullOrEmpty(localisedtext) ? tab.Text : localisedtext;
                // An empty name selects the first visible tab and returns at once, so tabs after
                // it are not relabelled.
                if (quickLinkItem == string.Empty && tab.Visible == true)
                {
                    tab.Select();
                    return;
                }
                foreach (Renritia.Controls.Toolbox.Item item in tab.Items)
                {
                    // Graph and tabular document names differ from item labels, so they are mapped
                    // first. For example, "RPM Graph" loses "Graph" to give "RPM ", and Trim
                    // leaves "RPM", the designer label of the RPM item; "Percent Graph" becomes
                    // "Percents".
                    if (quickLinkItem == "Temperature Graph" || quickLinkItem == "Voltage Graph"
                        || quickLinkItem == "Current Graph" || quickLinkItem == "Pressure Graph"
                        || quickLinkItem == "RPM Graph" || quickLinkItem == "All Sensors Graph")
                    {
                        quicklink_item_VAL = quickLinkItem.Replace("Graph", "").Trim();
                    }
                    else if (quickLinkItem == "Percent Graph")
                    {
                        quicklink_item_VAL = "Percents";
                    }
                    else if (quickLinkItem == "Sensor and Events(Tabular)")
                    {
                        quicklink_item_VAL = "Sensor and Events (Tabular)";
                    }
                    // The mapped name replaces the parameter, so later items and tabs compare
                    // against it. Mapping again does nothing, because no mapped value matches any
                    // of the conditions above.
                    quickLinkItem = quicklink_item_VAL;
                    // Comparison is exact and case-sensitive against the item's displayed Text,
                    // and there is no break, so every item with that label in any tab is selected.
                    if (item.Text == quickLinkItem)
                    {
                        item.Select();
                    }
                }
            }
        }
        /// <summary>
        /// Event Handler which when cursor moved away from the hostToolBox, this event autohides the panel.

        /// </summary>
        /// <param name="sender">Event Source by default parameter</param>
        /// <param name="e">Event Arguments by default parameter</param>
        private void htToolbox_MouseLeave(object sender, EventArgs e)
        {
            // Fetched before the try, using the form's full type name as the key into the dock
            // manager's tool windows.
            ActiproSoftware.UIStudio.Dock.ToolWindow tlWindow = this.mainForm.DockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];
            #region SCR_818
            try
            {
                // Cursor.Position is in screen coordinates. The pane auto-hides only when the
                // pointer leaves below screen Y 70 and to the right of a screen X equal to the
                // pane's own width.
                if (Cursor.Position.Y > 70)
                {
                    if (Cursor.Position.X > this.Size.Width)
                    {                    
                        // A main form that is not maximized adds a check against its own top: with
                        // the main form at Y 100 the pointer must be below 171. When maximized the
                        // two checks above suffice, so a pointer at (300, 200) beside a
                        // 224-pixel-wide pane passes.
                        if (mainForm.WindowState != FormWindowState.Maximized)
                        {
                            if (Cursor.Position.Y > this.mainForm.Location.Y + 71)
                            {
                                // Auto-hide is attempted only for a solidly docked window whose
                                // CanAutoHide is not explicitly False.
                                if (this.mainForm.DockManager != null && tlWindow != null && tlWindow.CanAutoHide != ActiproSoftware.ComponentModel.DefaultableBoolean.False
                                    && tlWindow.State == ActiproSoftware.UIStudio.Dock.ToolWindowState.DockedSolidly
                                    && tlWindow.DockManager != null)
                                {
                                    // Focus moves to the selected document before the window is
                                    // auto-hidden to the right edge.
                                    if (this.mainForm.DockManager.SelectedDocument != null)
                                    {
                                        this.mainForm.DockManager.SelectedDocument.Focus();
                                    }
                                    tlWindow.AutoHide(ActiproSoftware.Drawing.Sides.Right);
                                }
                            }
                        }
                        else
                        {
                            if (this.mainForm.DockManager != null && tlWindow != null && tlWindow.CanAutoHide != ActiproSoftware.ComponentModel.DefaultableBoolean.False
                                && tlWindow.State == ActiproSoftware.UIStudio.Dock.ToolWindowState.DockedSolidly
                                && tlWindow.DockManager != null)
                            {
                                if (this.mainForm.DockManager.SelectedDocument != null)
                                {
                                    this.mainForm.DockManager.SelectedDocument.Focus();
                                }
                                tlWindow.AutoHide(ActiproSoftware.Drawing.Sides.Right);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // If auto-hiding throws, the window is hidden outright, the global auto-hidden
                // flag is raised, and the main form's reports quick link menu handler is called
                // with null arguments.
                tlWindow.Hide();
                Utilities.glbReportsAutohidden = true;
                mainForm.menuItemReportsQuickLink_Click(null, null);
            }
            #endregion
        }
        /// <summary>
        /// Localize the Quick Links panel.
        /// </summary>
        public override void Localize()
        {
            // Rewrites designer items by fixed index, so it assumes the layout built in
            // InitializeComponent: eight tabs, with General holding eight items starting at Open
            // DCX. The Tags set here are the command names htToolbox_Click forwards.
            try
            {
                // The window title is the reports name followed by the quick link caption.
                this.Text = UIManager.ReportsName + " " + Renritia.Common.Resources.ControlResource.Reports_QuickLink;
                htToolbox.Categories[0].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_General;
                htToolbox.Categories[0].Items[0].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_OpenDcxFile;
                htToolbox.Categories[0].Items[0].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_OpenDcxFile;
                htToolbox.Categories[0].Items[0].Tag = "OpenDCXFile";
                // Diagnostic mode keeps all eight General items, with ZAX at index 1.
                if (Utilities.blnIsDiagMode)
                {
                    htToolbox.Categories[0].Items[1].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_ZAX;
                    htToolbox.Categories[0].Items[1].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_ZAX;
                    htToolbox.Categories[0].Items[1].Tag = "OpenZAX";
                    htToolbox.Categories[0].Items[2].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Search;
                    htToolbox.Categories[0].Items[2].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Search;
                    htToolbox.Categories[0].Items[2].Tag = "Search";
                    htToolbox.Categories[0].Items[3].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SynchronizedScrollingOn;
                    htToolbox.Categories[0].Items[3].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SynchronizedScrollingOn;
                    htToolbox.Categories[0].Items[3].Tag = "SynchronizedScrolling";
                    htToolbox.Categories[0].Items[4].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Units;
                    htToolbox.Categories[0].Items[4].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Units;
                    htToolbox.Categories[0].Items[4].Tag = "PCSetUp";
                    htToolbox.Categories[0].Items[5].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Export;
                    htToolbox.Categories[0].Items[5].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Export;
                    htToolbox.Categories[0].Items[5].Tag = "Export";
                    htToolbox.Categories[0].Items[6].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_TVPrint;
                    htToolbox.Categories[0].Items[6].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_TVPrint;
                    htToolbox.Categories[0].Items[6].Tag = "Print";
                    htToolbox.Categories[0].Items[7].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_ExitReports + " " + UIManager.ReportsName;
                    htToolbox.Categories[0].Items[7].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_ExitReports + " " + UIManager.ReportsName;
                    htToolbox.Categories[0].Items[7].Tag = "ExitReports";
                }
                else
                {
                    // Removing the ZAX item shifts each later General item down by one, so the
                    // same labels go to indices 1 to 6. Running this branch a second time on the
                    // same pane would remove the Search item as well.
                    htToolbox.Categories[0].Items.RemoveAt(1);
                    htToolbox.Categories[0].Items[1].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Search;
                    htToolbox.Categories[0].Items[1].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Search;
                    htToolbox.Categories[0].Items[1].Tag = "Search";
                    htToolbox.Categories[0].Items[2].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SynchronizedScrollingOn;
                    htToolbox.Categories[0].Items[2].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SynchronizedScrollingOn;
                    htToolbox.Categories[0].Items[2].Tag = "SynchronizedScrolling";
                    htToolbox.Categories[0].Items[3].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Units;
                    htToolbox.Categories[0].Items[3].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Units;
                    htToolbox.Categories[0].Items[3].Tag = "PCSetUp";
                    htToolbox.Categories[0].Items[4].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Export;
                    htToolbox.Categories[0].Items[4].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Export;
                    htToolbox.Categories[0].Items[4].Tag = "Export";
                    htToolbox.Categories[0].Items[5].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_TVPrint;
                    htToolbox.Categories[0].Items[5].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_TVPrint;
                    htToolbox.Categories[0].Items[5].Tag = "Print";
                    htToolbox.Categories[0].Items[6].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_ExitReports + " " + UIManager.ReportsName;
                    htToolbox.Categories[0].Items[6].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_ExitReports + " " + UIManager.ReportsName;
                    htToolbox.Categories[0].Items[6].Tag = "ExitReports";
                }
                // Tabs 1 to 5 have the same layout in every mode. The update methods rely on these
                // indices: Data Filter is tab 2 and Enhance Data is tab 3.
                htToolbox.Categories[1].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_View;
                htToolbox.Categories[1].Items[0].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_FileSummary;
                htToolbox.Categories[1].Items[0].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_FileSummary;
                htToolbox.Categories[1].Items[0].Tag = "FileSummary";
                htToolbox.Categories[1].Items[1].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_CurrentConfiguration;
                htToolbox.Categories[1].Items[1].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_CurrentConfiguration;
                htToolbox.Categories[1].Items[1].Tag = "CurrentConfiguration";
                htToolbox.Categories[2].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_DataFilter;
                htToolbox.Categories[2].Items[0].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_DateRange;
                htToolbox.Categories[2].Items[0].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_DateRange;
                htToolbox.Categories[2].Items[0].Tag = "DateRange";
                htToolbox.Categories[2].Items[1].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SelectSensors;
                htToolbox.Categories[2].Items[1].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SelectSensors;
                htToolbox.Categories[2].Items[1].Tag = "SelectSensors";
                htToolbox.Categories[2].Items[2].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SelectEvents;
                htToolbox.Categories[2].Items[2].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SelectEvents;
                htToolbox.Categories[2].Items[2].Tag = "SelectEvents";
                htToolbox.Categories[3].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_EnhanceData;
                htToolbox.Categories[3].Items[0].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_ShowMultiTempCompartmentsOn;
                htToolbox.Categories[3].Items[0].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_ShowMultiTempCompartmentsOn;
                htToolbox.Categories[3].Items[0].Tag = "ShowMultiTempCompartments";
                htToolbox.Categories[3].Items[1].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SyncCompartmentInfoOn;
                htToolbox.Categories[3].Items[1].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SyncCompartmentInfoOn;
                htToolbox.Categories[3].Items[1].Tag = "SyncCompartmentInfo";
                htToolbox.Categories[3].Items[2].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SyncSetpointsOn;
                htToolbox.Categories[3].Items[2].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SyncSetpointsOn;
                htToolbox.Categories[3].Items[2].Tag = "SyncSetpoints";
                htToolbox.Categories[4].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Graphs;
                htToolbox.Categories[4].Items[0].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Temperature;
                htToolbox.Categories[4].Items[0].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Temperature;
                htToolbox.Categories[4].Items[0].Tag = "Temperature";
                htToolbox.Categories[4].Items[1].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Voltage;
                htToolbox.Categories[4].Items[1].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Voltage;
                htToolbox.Categories[4].Items[1].Tag = "Voltage";
                htToolbox.Categories[4].Items[2].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Current;
                htToolbox.Categories[4].Items[2].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Current;
                htToolbox.Categories[4].Items[2].Tag = "Current";
                htToolbox.Categories[4].Items[3].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Percents;
                htToolbox.Categories[4].Items[3].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Percents;
                htToolbox.Categories[4].Items[3].Tag = "Percents";
                htToolbox.Categories[4].Items[4].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Pressure;
                htToolbox.Categories[4].Items[4].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Pressure;
                htToolbox.Categories[4].Items[4].Tag = "Pressure";
                htToolbox.Categories[4].Items[5].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_RPM;
                htToolbox.Categories[4].Items[5].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_RPM;
                htToolbox.Categories[4].Items[5].Tag = "RPM";
                htToolbox.Categories[4].Items[6].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_AllSensors;
                htToolbox.Categories[4].Items[6].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_AllSensors;
                htToolbox.Categories[4].Items[6].Tag = "AllSensors";
                htToolbox.Categories[5].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Text;
                htToolbox.Categories[5].Items[0].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SensorAndEvents;
                htToolbox.Categories[5].Items[0].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SensorAndEvents;
                htToolbox.Categories[5].Items[0].Tag = "SensorsAndEvents";
                htToolbox.Categories[5].Items[1].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_EventData;
                htToolbox.Categories[5].Items[1].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_EventData;
                htToolbox.Categories[5].Items[1].Tag = "EventData";
                htToolbox.Categories[5].Items[2].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SensorData;
                htToolbox.Categories[5].Items[2].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SensorData;
                htToolbox.Categories[5].Items[2].Tag = "SensorData";
                htToolbox.Categories[5].Items[3].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SensorAndEventsTabular;
                htToolbox.Categories[5].Items[3].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SensorAndEventsTabular;
                htToolbox.Categories[5].Items[3].Tag = "SensorsAndEventsTab";
                // Application type 02 keeps the download tab, renamed to the serial operations
                // caption with its ampersand removed, and shows Preferences. The Preferences items
                // keep their designer English texts and only get tags and enabling.
                if (MainForm.appType == "02")
                {
                    htToolbox.Categories[6].Text = Renritia.Common.Resources.ControlResource.MainForm_menuItemSerialOperations_Text.Replace("&", String.Empty);
                    htToolbox.Categories[6].Items[0].Text = Renritia.Common.Resources.ControlResource.MainForm_toolBtnDataRecordDownload_ToolTip;
                    htToolbox.Categories[6].Items[0].Tooltip = Renritia.Common.Resources.ControlResource.MainForm_toolBtnDataRecordDownload_ToolTip;
                    htToolbox.Categories[6].Items[0].Tag = "DataRecorderDownloadBrirorenView";
                    htToolbox.Categories[6].Items[0].Enabled = true;

                    htToolbox.Categories[6].Items[1].Text = Renritia.Common.Resources.ControlResource.QuickLink_DownloadUSBPCCard;
                    htToolbox.Categories[6].Items[1].Tooltip = Renritia.Common.Resources.ControlResource.QuickLink_DownloadUSBPCCard;
                    htToolbox.Categories[6].Items[1].Tag = "DownloadUSBPCCardBrirorenView";
                    htToolbox.Categories[6].Items[1].Enabled = true;

                    htToolbox.Categories[7].Visible = true;

                    htToolbox.Categories[7].Items[0].Tag = "PCSetUp";
                    htToolbox.Categories[7].Items[0].Enabled = true;

                    htToolbox.Categories[7].Items[1].Tag = "ChangePassword";
                    htToolbox.Categories[7].Items[1].Enabled = true;

                    htToolbox.Categories[7].Items[2].Tag = "UserManagement";
                    htToolbox.Categories[7].Items[2].Enabled = true;
                }
                else if (MainForm.appType == "01" || MainForm.appType == "03")
                {
                    // Types 01 and 03 remove index 6 twice. The first call drops the download tab;
                    // Preferences then moves to index 6 and the count is 7, so the second call
                    // drops it too, leaving six tabs.
                    if (this.htToolbox.Categories.Count >= 5)
                        this.htToolbox.Categories.Remove(this.htToolbox.Categories[6]);
                    if (this.htToolbox.Categories.Count >= 5)
                        this.htToolbox.Categories.Remove(this.htToolbox.Categories[6]);
                }
                else
                {
                    // Any other type drops only the download tab; Preferences, now at index 6, is
                    // removed by name in the Load handler.
                    htToolbox.Categories.Remove(htToolbox.Categories[6]);
                }
            }
            catch (Exception ex)
            {
                // A failure partway leaves the assignments made before it in place.
                HandleException(ex);
            }
        }

        /// <summary>
        /// Enable/Disable Quicklinks items
        /// </summary>
        public void EnableDisableQuicklinkItems(bool value)
        {
            // The value parameter is the requested enabled state for ordinary items; several tabs
            // and items override it, as below.
            foreach (Renritia.Controls.Toolbox.Tab tab in htToolbox.Categories)
            {
                Renritia.Controls.Toolbox.ItemCollection items = tab.Items;
                // The serial operations tab is matched by the caption Localize gives it. Its items
                // are never changed here, and outside type 02 the tab is hidden.
                if (tab.Text == Renritia.Common.Resources.ControlResource.MainForm_menuItemSerialOperations_Text.Replace("&", String.Empty))
                {
                    if (MainForm.appType != "02")
                    {
                        tab.Visible = false;
                    }
                    continue;
                }
                else if (tab.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_EnhanceData)
                {
                    // Enhance Data is visible only for modular flash DCX files and only when value
                    // is true.
                    tab.Visible = (CData.DCXFileFormat == Renritia.Document.Enumerations.DCXFormatType.MODULAR_FLASH) ? value : false;
                    foreach (Renritia.Controls.Toolbox.Item item in items)
                    {
                        // Only the On labels are matched, so an item currently showing its Off
                        // label keeps its previous Enabled state. "value ? x : value" equals value
                        // && x; for example, value true with no multi-temp download gives false.
                        if (item.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_ShowMultiTempCompartmentsOn && CData.DCXFileFormat == Renritia.Document.Enumerations.DCXFormatType.MODULAR_FLASH)
                        {
                            item.Enabled = value ? Members.IsMultiTempDownload : value;
                        }
                        else if (item.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SyncCompartmentInfoOn && CData.DCXFileFormat == Renritia.Document.Enumerations.DCXFormatType.MODULAR_FLASH)
                        {
                            item.Enabled = value ? Members.IsMultiTempDownload : value;
                        }
                        else if (item.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SyncSetpointsOn)
                        {
                            // Sync setpoints follows value for modular flash files and is disabled
                            // otherwise.
                            item.Enabled = (CData.DCXFileFormat == Renritia.Document.Enumerations.DCXFormatType.MODULAR_FLASH) ? value : false;
                        }
                    }
                    continue;
                }
                foreach (Renritia.Controls.Toolbox.Item item in items)
                {
                    // Open DCX keeps its current Enabled state.
                    if (item.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_OpenDcxFile)
                    {
                        continue;
                    }
                    else if (item.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_ZAX)
                    {
                        // ZAX follows diagnostic mode, not value.
                        item.Enabled = Utilities.blnIsDiagMode;
                        continue;
                    }
                    else if ((MainForm.appType == "02" && item.Text == "PC Set Up" && item.Tag != null && item.Tag.ToString() == "PCSetUp") ||
                           (item.Text == "Change Password" && (item.Tag != null && item.Tag.ToString() == "ChangePassword")) ||
                           (item.Text == "Manage User" && (item.Tag != null && item.Tag.ToString() == "UserManagement")))
                    {
                        item.Enabled = true;
                        continue;
                    }
                    item.Enabled = value;
                }
                // A second pass restores the plain Select Sensors and Select Events labels,
                // dropping the filter wording that updateSensorFilterStatus or
                // updateEventFilterStatus may have set.
                foreach (Renritia.Controls.Toolbox.Item item in items)
                {
                    if (item.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SelectSensors || item.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SelectSensors_Filter)
                    {
                        item.Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SelectSensors;
                    }
                    if (item.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SelectEvents || item.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SelectEvents_Filter)
                    {
                        item.Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SelectEvents;
                    }
                }
            }
            // The repaint is marshalled with Invoke, which runs it on the thread that owns the
            // form's handle and waits for it; the handle must already exist.
            this.Invoke(new MethodInvoker(() =>
            {
                this.Refresh();
                return;
            }));
        }

        /// <summary>
        /// Enable/Disable Quicklinks items for Zax file.
        /// </summary>
        public void EnableDisableQuicklinkItemsForZAX(bool value)
        {
            // Items in a fixed list, matched by exact current Text, follow value; every other item
            // is disabled whatever value is, so passing false disables the whole pane.
            foreach (Renritia.Controls.Toolbox.Tab tab in htToolbox.Categories)
            {
                foreach (Renritia.Controls.Toolbox.Item item in tab.Items)
                {
                    // Exit is matched as the exit caption plus a space plus the reports name, the
                    // same composition Localize uses. Two entries are literal strings rather than
                    // resource lookups.
                    if (item.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_OpenDcxFile || item.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_ExitReports + " " + UIManager.ReportsName || item.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Units || item.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_Export || item.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_ZAX
                        || item.Text == Renritia.Common.Resources.ControlResource.DataRecorderDownload || item.Text == "Download USB / PC Card" ||
                        item.Text == Renritia.Common.Resources.ControlResource.PCSetup_Text || item.Text == Renritia.Common.Resources.ControlResource.ChangePassword_ChangePassword
                        || item.Text == "Manage User" || item.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_TVPrint)
                    {
                        item.Enabled = value;
                    }
                    else
                    {
                        item.Enabled = false;
                    }
                }
            }
            this.Invoke(new MethodInvoker(() =>
            {
                this.Refresh();
                return;
            }));
        }

        /// <summary>
        /// Enable/Disable Quicklinks items other than Zax file.
        /// </summary>
        public void EnableDisableQuicklinkItemsApartFromZAX(bool value)
        {
            // Unlike EnableDisableQuicklinkItems, this changes no tab visibility, and it sets Open
            // DCX, ZAX and Preferences items to value like any other item.
            foreach (Renritia.Controls.Toolbox.Tab tab in htToolbox.Categories)
            {
                foreach (Renritia.Controls.Toolbox.Item item in tab.Items)
                {
                    // Both On and Off labels are matched here; for files that are not modular
                    // flash these two items keep their current state.
                    if (item.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_ShowMultiTempCompartmentsOn || item.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_ShowMultiTempCompartmentsOff)
                    {
                        if (CData.DCXFileFormat == Renritia.Document.Enumerations.DCXFormatType.MODULAR_FLASH)
                        {
                            item.Enabled = value ? Members.IsMultiTempDownload : value;
                        }
                    }
                    else if (item.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SyncCompartmentInfoOn || item.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SyncCompartmentInfoOff)
                    {
                        if (CData.DCXFileFormat == Renritia.Document.Enumerations.DCXFormatType.MODULAR_FLASH)
                        {
                            item.Enabled = value ? Members.IsMultiTempDownload : value;
                        }
                    }
                    else if (item.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SyncSetpointsOn || item.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SyncSetpointsOff)
                    {
                        // Sync setpoints is disabled for files that are not modular flash,
                        // whatever value is.
                        item.Enabled = (CData.DCXFileFormat == Renritia.Document.Enumerations.DCXFormatType.MODULAR_FLASH) ? value : false;
                    }
                    else
                    {
                        item.Enabled = value;
                    }
                }
            }
            // Same marshalled repaint as in the other enable methods.
            this.Invoke(new MethodInvoker(() =>
            {
                this.Refresh();
                return;
            }));
        }

        /// <summary>
        /// Method to handle when multiple pages having scrollbar in Report Pane were opened.
        /// </summary>
        public void updateSyncScrollStatus()
        {
            // Searches every tab for an item whose label contains the synchronized-scroll
            // constant, ignoring case. Unlike the other update methods, it reads
            // UIManager.SynchronizedScroll without changing it.
            for (int i = 0; i < htToolbox.Categories.Count; i++)
            {
                for (int j = 0; j < htToolbox.Categories[i].Items.Count; j++)
                {
                    if (htToolbox.Categories[i].Items[j].Text.ToLower().Contains(Renritia.Common.Resources.ConstantResource.SYNC_SCROLL.ToLower()))
                    {
                        if (UIManager.SynchronizedScroll)
                        {
                            htToolbox.Categories[i].Items[j].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SynchronizedScrollingOff;
                            htToolbox.Categories[i].Items[j].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SynchronizedScrollingOn;
                        }
                        else
                        {
                            htToolbox.Categories[i].Items[j].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SynchronizedScrollingOn;
                            htToolbox.Categories[i].Items[j].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SynchronizedScrollingOff;
                        }
                        htToolbox.Refresh();
                        // The break leaves only the inner loop; the remaining tabs are still
                        // searched.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Turns on/off the Icon in the Report Quick Link and also helps to change the images.
        /// </summary>
        public void ReportsQuicklinkIconOnOff()
        {
            Renritia.Controls.Toolbox.TabCollection toolBoxCollection = htToolbox.Categories;
            // Images come from two sources: numbered entries in this form's resource file for
            // designer items, and named project resources for the download and Preferences items.
            if (Members.IconsOnOff == true)
            {
                System.ComponentModel.ComponentResourceManager resource = new System.ComponentModel.ComponentResourceManager(typeof(Reports_QuickLinks));
                // itemIndex must follow the designer numbering item1 to item25, which skips ZAX
                // and Print. In General, Open DCX takes 1, ZAX moves to 2 then back to 1, Search
                // takes 2, sync 3, units 4, export 5, Print moves back to 5, and Exit takes 6;
                // View then continues at 7. Adding, removing or reordering an item shifts every
                // later image.
                int itemIndex = 0;
                foreach (Renritia.Controls.Toolbox.Tab tab in toolBoxCollection)
                {
                    // The serial operations tab takes no numbers; in type 02 its two items get
                    // fixed images.
                    if (tab.Text == Renritia.Common.Resources.ControlResource.MainForm_menuItemSerialOperations_Text.Replace("&", String.Empty))
                    {
                        if (MainForm.appType == "02")
                        {
                            tab.Items[0].Image = global::Renritia.UI.Properties.Resources.DataRecorderDownload;
                            tab.Items[1].Image = global::Renritia.UI.Properties.Resources.DownloadUSBPCCard;
                        }
                    }
                    else
                    {
                        foreach (Renritia.Controls.Toolbox.Item item in tab.Items)
                        {
                            itemIndex++;
                            // Preferences items load a project resource named after their Tag,
                            // such as PCSetUp.
                            if ((MainForm.appType == "02" && item.Text == "PC Set Up" && item.Tag != null && item.Tag.ToString() == "PCSetUp") ||
                                   (item.Text == "Change Password" && (item.Tag != null && item.Tag.ToString() == "ChangePassword"))
                                   || (item.Text == "Manage User" && (item.Tag != null && item.Tag.ToString() == "UserManagement")))
                            {
                                string image = item.Tag.ToString();
                                item.Image = (Bitmap)global::Renritia.UI.Properties.Resources.ResourceManager.GetObject(image);
                            }
                            else
                            {
                                // ZAX and Print are recognised by the labels Localize set, so this
                                // depends on Localize having run first.
                                if (item.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_ZAX)
                                {
                                    string image = "itemZAX.Image";
                                    item.Image = (System.Drawing.Image)(resource.GetObject(image));
                                    itemIndex--;
                                }
                                else if (item.Text == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_TVPrint)
                                {
                                    string image = "itemPrint.Image";
                                    item.Image = (System.Drawing.Image)(resource.GetObject(image));
                                    itemIndex--;
                                }
                                else
                                {
                                    string image = "item" + itemIndex.ToString() + ".Image";
                                    item.Image = (System.Drawing.Image)(resource.GetObject(image));
                                }
                            }
                        }
                    }
                }
            }
            else if (Members.IconsOnOff == false)
            {
                // With icons off, every item's image is cleared.
                foreach (Renritia.Controls.Toolbox.Tab tab in toolBoxCollection)
                {
                    foreach (Renritia.Controls.Toolbox.Item item in tab.Items)
                    {
                        item.Image = null;
                    }
                }
            }
            this.Refresh();
        }

        /// <summary>
        /// Method used to update which string to display whether to show/hide MultiTemp OFF Comps.
        /// </summary>
        public void updateSyncMultiTempCompartment()
        {
            // Toggles UIManager.ShowMultiTempCompOff and relabels Enhance Data item 0 to match. If
            // the flag was true, the item shows the On label with the Off tooltip and the flag
            // becomes false; otherwise the reverse happens. Calling it twice restores both the
            // flag and the label.
            if (UIManager.ShowMultiTempCompOff == true)
            {
                htToolbox.Categories[3].Items[0].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_ShowMultiTempCompartmentsOn;
                htToolbox.Categories[3].Items[0].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_ShowMultiTempCompartmentsOff;
                UIManager.ShowMultiTempCompOff = false;
            }
            else
            {
                htToolbox.Categories[3].Items[0].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_ShowMultiTempCompartmentsOff;
                htToolbox.Categories[3].Items[0].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_ShowMultiTempCompartmentsOn;
                UIManager.ShowMultiTempCompOff = true;
            }
            htToolbox.Refresh();
        }

        /// <summary>
        /// Method used to update which string to display whether to sync/unsync compartment.
        /// </summary>
        public void updateSyncCompartmentInfo()
        {
            // Same toggle as updateSyncMultiTempCompartment, applied to
            // UIManager.SyncCompartmentInfo and Enhance Data item 1.
            if (UIManager.SyncCompartmentInfo == true)
            {
                htToolbox.Categories[3].Items[1].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SyncCompartmentInfoOn;
                htToolbox.Categories[3].Items[1].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SyncCompartmentInfoOff;
                UIManager.SyncCompartmentInfo = false;
            }
            else
            {
                htToolbox.Categories[3].Items[1].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SyncCompartmentInfoOff;
                htToolbox.Categories[3].Items[1].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SyncCompartmentInfoOn;
                UIManager.SyncCompartmentInfo = true;
            }
            htToolbox.Refresh();
        }

        /// <summary>
        /// Method used to update which string to display whether to sync/unsync setpoints.
        /// </summary>
        public void updateSyncSetPoint()
        {
            // Same toggle, applied to UIManager.SyncSetPoint and Enhance Data item 2.
            if (UIManager.SyncSetPoint)
            {
                htToolbox.Categories[3].Items[2].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SyncSetpointsOn;
                htToolbox.Categories[3].Items[2].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SyncSetpointsOff;
                UIManager.SyncSetPoint = false;
            }
            else
            {
                htToolbox.Categories[3].Items[2].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SyncSetpointsOff;
                htToolbox.Categories[3].Items[2].Tooltip = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SyncSetpointsOn;
                UIManager.SyncSetPoint = true;
            }
            htToolbox.Refresh();
        }

        /// <summary>
        /// Shows the filter wording on the Select Sensors item (Data Filter tab, item 1) while
        /// Utilities.isSelectSensorFilter is set, and the plain wording otherwise.
        /// </summary>
        public void updateSensorFilterStatus()
        {
            string sensorFilterText = htToolbox.Categories[2].Items[1].Text;
            // The label changes only when it currently holds one of the two known wordings, so an
            // item in any other state is left alone.
            if (sensorFilterText == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SelectSensors || sensorFilterText == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SelectSensors_Filter)
            {
                if(Utilities.isSelectSensorFilter)
                {
                    htToolbox.Categories[2].Items[1].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SelectSensors_Filter;
                }
                else
                {
                    htToolbox.Categories[2].Items[1].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SelectSensors;
                }
            }
            // Only the repaint is marshalled to the UI thread; the Text above is assigned on the
            // calling thread.
            this.Invoke(new MethodInvoker(() =>
            {
                htToolbox.Refresh();
                return;
            }));
        }

        /// <summary>
        /// Same as updateSensorFilterStatus for the Select Events item (Data Filter tab, item 2)
        /// and Utilities.isSelectEventsFilter.
        /// </summary>
        public void updateEventFilterStatus()
        {
            string eventFilterText = htToolbox.Categories[2].Items[2].Text;
            if (eventFilterText == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SelectEvents || eventFilterText == Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SelectEvents_Filter)
            {
                if (Utilities.isSelectEventsFilter)
                {
                    htToolbox.Categories[2].Items[2].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SelectEvents_Filter;
                }
                else
                {
                    htToolbox.Categories[2].Items[2].Text = Renritia.Common.Resources.ControlResource.Reports_QuickLinks_SelectEvents;
                }
            }
            this.Invoke(new MethodInvoker(() =>
            {
                htToolbox.Refresh();
                return;
            }));
        }


        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer component container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The toolbox control that holds every tab and item of this pane.
        /// </summary>
        private Renritia.Controls.HostToolbox htToolbox;

        /// <summary>
        /// Disposes the designer container when disposing is true, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout of eight tabs in the order General, View, Data Filter, Enhance
        /// Data, Graphs, Text, download and Preferences; Localize and the update methods depend on
        /// these indices. Enhance Data items start disabled, images are numbered item1 to item25
        /// with ZAX and Print named separately, and the Load, Click and MouseLeave handlers are
        /// wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Renritia.Controls.Toolbox.Tab tabGeneral = new Renritia.Controls.Toolbox.Tab();
            Renritia.Controls.Toolbox.Item itemOpenDcxFile = new Renritia.Controls.Toolbox.Item();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Reports_QuickLinks));
            Renritia.Controls.Toolbox.Item itemSearch = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Item itemSyncScroll = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Item itemSetupUnits = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Item itemExport = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Item itemExitReports = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Tab tabView = new Renritia.Controls.Toolbox.Tab();
            Renritia.Controls.Toolbox.Item itemFileSummary = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Item itemCurrentConfiguration = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Tab tabDataFilter = new Renritia.Controls.Toolbox.Tab();
            Renritia.Controls.Toolbox.Item itemDateRange = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Item itemSelectSensors = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Item itemSelectEvents = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Tab tabEnhanceData = new Renritia.Controls.Toolbox.Tab();
            Renritia.Controls.Toolbox.Item itemShowMultiTemp = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Item itemSyncCompartmentInfo = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Item itemSyncSetpoints = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Tab tabGraphs = new Renritia.Controls.Toolbox.Tab();
            Renritia.Controls.Toolbox.Item itemTemperature = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Item itemVoltage = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Item itemCurrent = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Item itemPercents = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Item itemPressure = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Item itemRpm = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Item itemAllSensors = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Tab tabText = new Renritia.Controls.Toolbox.Tab();
            Renritia.Controls.Toolbox.Item itemSensorsAndEvents = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Item itemEventData = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Item itemSensorData = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Item itemSensorsAndEventsTabular = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Tab tabDownload = new Renritia.Controls.Toolbox.Tab();
            Renritia.Controls.Toolbox.Item itemDownloadLive = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Item itemDownloadUsbPcCard = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Tab tabPreferences = new Renritia.Controls.Toolbox.Tab();
            Renritia.Controls.Toolbox.Item itemPCSetUp = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Item itemChangePassword = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Item itemManageUser = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Item itemOpenZaxFile = new Renritia.Controls.Toolbox.Item();
            Renritia.Controls.Toolbox.Item itemPrint = new Renritia.Controls.Toolbox.Item();
            this.htToolbox = new Renritia.Controls.HostToolbox(false);
            this.SuspendLayout();
            // 
            // htToolbox
            // 
            this.htToolbox.AllowDrop = true;
            this.htToolbox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            itemOpenDcxFile.Image = ((System.Drawing.Image)(resources.GetObject("item1.Image")));
            itemOpenDcxFile.Text = "Open DCX File";
            itemOpenDcxFile.Tooltip = "OpenDCXFile";
            itemOpenZaxFile.Image = ((System.Drawing.Image)(resources.GetObject("itemZAX.Image")));
            itemOpenZaxFile.Text = "Open ZAX File";
            itemOpenZaxFile.Tooltip = "OpenZAXFile";
            itemSearch.Image = ((System.Drawing.Image)(resources.GetObject("item2.Image")));
            itemSearch.Text = "Search";
            itemSearch.Tooltip = "Search";
            itemSyncScroll.Image = ((System.Drawing.Image)(resources.GetObject("item3.Image")));
            itemSyncScroll.Text = "Synchronized Scrolling On";
            itemSyncScroll.Tooltip = "SynchronizedScrolling";
            itemSetupUnits.Image = ((System.Drawing.Image)(resources.GetObject("item4.Image")));
            itemSetupUnits.Text = "Setup Units";
            itemSetupUnits.Tooltip = "PCSetUp";
            itemExport.Image = ((System.Drawing.Image)(resources.GetObject("item5.Image")));
            itemExport.Text = "Export";
            itemExport.Tooltip = "Export";
            itemPrint.Image = ((System.Drawing.Image)(resources.GetObject("itemPrint.Image")));
            itemPrint.Text = "Print";
            itemPrint.Tooltip = "Print";
            itemExitReports.Image = ((System.Drawing.Image)(resources.GetObject("item6.Image")));
            itemExitReports.Text = "Exit TRUview";
            itemExitReports.Tooltip = "ExitReports";
            tabGeneral.Items.AddRange(new Renritia.Controls.Toolbox.Item[] {
            itemOpenDcxFile,
            itemOpenZaxFile,
            itemSearch,
            itemSyncScroll,
            itemSetupUnits,
            itemExport,
            itemPrint,
            itemExitReports});
            tabGeneral.Opened = true;
            tabGeneral.Tag = null;
            tabGeneral.Text = "General";
            itemFileSummary.Image = ((System.Drawing.Image)(resources.GetObject("item7.Image")));
            itemFileSummary.Text = "File Summary";
            itemFileSummary.Tooltip = "FileSummary";
            itemCurrentConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("item8.Image")));
            itemCurrentConfiguration.Text = "Current Configuration";
            itemCurrentConfiguration.Tooltip = "CurrentConfiguration";
            tabView.Items.AddRange(new Renritia.Controls.Toolbox.Item[] {
            itemFileSummary,
            itemCurrentConfiguration});
            tabView.Opened = true;
            tabView.Tag = null;
            tabView.Text = "View";
            itemDateRange.Image = ((System.Drawing.Image)(resources.GetObject("item9.Image")));
            itemDateRange.Text = "Date Range";
            itemDateRange.Tooltip = "DateRange";
            itemSelectSensors.Image = ((System.Drawing.Image)(resources.GetObject("item10.Image")));
            itemSelectSensors.Text = "Select Sensors";
            itemSelectSensors.Tooltip = "SelectSensors";
            itemSelectEvents.Image = ((System.Drawing.Image)(resources.GetObject("item11.Image")));
            itemSelectEvents.Text = "Select Events";
            itemSelectEvents.Tooltip = "SelectEvents";
            tabDataFilter.Items.AddRange(new Renritia.Controls.Toolbox.Item[] {
            itemDateRange,
            itemSelectSensors,
            itemSelectEvents});
            tabDataFilter.Opened = true;
            tabDataFilter.Tag = null;
            tabDataFilter.Text = "Data Filter";
            itemShowMultiTemp.Image = ((System.Drawing.Image)(resources.GetObject("item12.Image")));
            itemShowMultiTemp.Text = "Show MultiTemp OFF Comps";
            itemShowMultiTemp.Tooltip = "Show MultiTemp OFF Comps";
            itemShowMultiTemp.Enabled = false;
            itemSyncCompartmentInfo.Image = ((System.Drawing.Image)(resources.GetObject("item13.Image")));
            itemSyncCompartmentInfo.Text = "Sync Compartment Info";
            itemSyncCompartmentInfo.Tooltip = "Sync Compartment Info";
            itemSyncCompartmentInfo.Enabled = false;
            itemSyncSetpoints.Image = ((System.Drawing.Image)(resources.GetObject("item14.Image")));
            itemSyncSetpoints.Text = "Sync Setpoint(s)";
            itemSyncSetpoints.Tooltip = "Sync Setpoint(s)";
            itemSyncSetpoints.Enabled = false;
            tabEnhanceData.Items.AddRange(new Renritia.Controls.Toolbox.Item[] {
            itemShowMultiTemp,
            itemSyncCompartmentInfo,
            itemSyncSetpoints});
            tabEnhanceData.Opened = true;
            tabEnhanceData.Tag = null;
            tabEnhanceData.Text = "Enhance Data";
            itemTemperature.Image = ((System.Drawing.Image)(resources.GetObject("item15.Image")));
            itemTemperature.Text = "Temperature";
            itemTemperature.Tooltip = "Temperature";
            itemVoltage.Image = ((System.Drawing.Image)(resources.GetObject("item16.Image")));
            itemVoltage.Text = "Voltage";
            itemVoltage.Tooltip = "Voltage";
            itemCurrent.Image = ((System.Drawing.Image)(resources.GetObject("item17.Image")));
            itemCurrent.Text = "Current";
            itemCurrent.Tooltip = "Current";
            itemPercents.Image = ((System.Drawing.Image)(resources.GetObject("item18.Image")));
            itemPercents.Text = "Percents";
            itemPercents.Tooltip = "Percents";
            itemPressure.Image = ((System.Drawing.Image)(resources.GetObject("item19.Image")));
            itemPressure.Text = "Pressure";
            itemPressure.Tooltip = "Pressure";
            itemRpm.Image = ((System.Drawing.Image)(resources.GetObject("item20.Image")));
            itemRpm.Text = "RPM";
            itemRpm.Tooltip = "RPM";
            itemAllSensors.Image = ((System.Drawing.Image)(resources.GetObject("item21.Image")));
            itemAllSensors.Text = "All Sensors";
            itemAllSensors.Tooltip = "AllSensors";
            tabGraphs.Items.AddRange(new Renritia.Controls.Toolbox.Item[] {
            itemTemperature,
            itemVoltage,
            itemCurrent,
            itemPercents,
            itemPressure,
            itemRpm,
            itemAllSensors});
            tabGraphs.Opened = true;
            tabGraphs.Tag = null;
            tabGraphs.Text = "Graphs";
            itemSensorsAndEvents.Image = ((System.Drawing.Image)(resources.GetObject("item22.Image")));
            itemSensorsAndEvents.Text = "Sensors and Events";
            itemSensorsAndEvents.Tooltip = "SensorsAndEvents";
            itemEventData.Image = ((System.Drawing.Image)(resources.GetObject("item23.Image")));
            itemEventData.Text = "Event Data";
            itemEventData.Tooltip = "EventData";
            itemSensorData.Image = ((System.Drawing.Image)(resources.GetObject("item24.Image")));
            itemSensorData.Text = "Sensor Data";
            itemSensorData.Tooltip = "SensorData";
            itemSensorsAndEventsTabular.Image = ((System.Drawing.Image)(resources.GetObject("item25.Image")));
            itemSensorsAndEventsTabular.Text = "Sensors and Events (Tabular)";
            itemSensorsAndEventsTabular.Tooltip = "SensorsAndEventsTab";
            tabText.Items.AddRange(new Renritia.Controls.Toolbox.Item[] {
            itemSensorsAndEvents,
            itemEventData,
            itemSensorData,
            itemSensorsAndEventsTabular});
            tabText.Opened = true;
            tabText.Tag = null;
            tabText.Text = "Text";
            itemDownloadLive.Image = global::Renritia.UI.Properties.Resources.DataRecorderDownload;
            itemDownloadLive.Text = "Download Live";
            itemDownloadLive.Tooltip = "Download Live";
            itemDownloadUsbPcCard.Image = global::Renritia.UI.Properties.Resources.DownloadUSBPCCard;
            itemDownloadUsbPcCard.Text = "Download USB / PC Card";
            itemDownloadUsbPcCard.Tooltip = "Download USB / PC Card";
            tabDownload.Items.AddRange(new Renritia.Controls.Toolbox.Item[] {
            itemDownloadLive,
            itemDownloadUsbPcCard});
            tabDownload.Opened = true;
            tabDownload.Tag = null;
            tabDownload.Text = "DOWNLOAD / ANALYZE";
            itemPCSetUp.Image = global::Renritia.UI.Properties.Resources.PCSetUp;
            itemPCSetUp.Text = "PC Set Up";
            itemPCSetUp.Tooltip = "PCSetUp";
            itemChangePassword.Image = global::Renritia.UI.Properties.Resources.ChangePassword;
            itemChangePassword.Text = "Change Password";
            itemChangePassword.Tooltip = "Change Password";
            itemManageUser.Image = global::Renritia.UI.Properties.Resources.UserManagement;
            itemManageUser.Text = "Manage User";
            itemManageUser.Tooltip = "Manage User";
            tabPreferences.Items.AddRange(new Renritia.Controls.Toolbox.Item[] {
            itemPCSetUp,
            itemChangePassword,
            itemManageUser});
            tabPreferences.Opened = true;
            tabPreferences.Tag = null;
            tabPreferences.Text = "Preferences";
            this.htToolbox.Categories.AddRange(new Renritia.Controls.Toolbox.Tab[] {
            tabGeneral,
            tabView,
            tabDataFilter,
            tabEnhanceData,
            tabGraphs,
            tabText,
            tabDownload,
            tabPreferences});
            this.htToolbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.htToolbox.Location = new System.Drawing.Point(0, 0);
            this.htToolbox.Name = "htToolbox";
            this.htToolbox.SelectedCategory = "";
            this.htToolbox.ShowPointer = false;
            this.htToolbox.Size = new System.Drawing.Size(223, 639);
            this.htToolbox.TabColorStyle = default(Renritia.Controls.Toolbox.ColorStyle);
            this.htToolbox.TabIndex = 1;
            this.htToolbox.TabSelectColor = System.Drawing.Color.LightBlue;
            this.htToolbox.Text = "hostToolbox1";
            this.htToolbox.MouseLeave += new System.EventHandler(this.htToolbox_MouseLeave);
            this.htToolbox.Click += new System.EventHandler(this.htToolbox_Click);
            // 
            // Reports_QuickLinks
            // 
            this.ClientSize = new System.Drawing.Size(224, 639);
            this.Controls.Add(this.htToolbox);
            this.Name = "Reports_QuickLinks";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.Text = "BRIROREN-View Quicklink";
            this.Load += new System.EventHandler(this.Reports_QuickLinks_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
