/*
 * Tracks the main form's document layout and keeps menus, quick links, title bar and status text
 * in step with it, driven by events from the docking manager and a few menus. The docking handlers
 * share three key collections: lstHiddenScreens, lstOnlineScreens and lstPopUpScreens. They also
 * share the flags dockManager.TabbedMdiDragDropEnabled and FocusedReport. The context-menu handler
 * chooses whether tab-group splitting and drag-and-drop are allowed, and hooks MainForm_Click to
 * recompute that state after a split. Selection changes run under objLock and may start threads
 * that sync a scroll position read from ZenithCache. Closing runs in two steps: WindowClosing
 * prunes per-window state, then WindowClosed restores hidden screens, leaves report mode when
 * nothing is open and refreshes quick links.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using ActiproSoftware.Drawing;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.Document;
using System.ServiceProcess;

namespace Renritia.UI
{  
    #region Class : Zenith MainForm
    /// <summary>
    /// The application's main form.
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {       
        #region Event : NotificationIcon OnExit
        /// <summary>
        /// Closing the icon on exit.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void CloseNotificationIconOnExit(object sender, EventArgs e)
        {
            // Hiding the tray icon first takes it out of the notification area. Clearing the field
            // afterwards makes any later call skip the block.
            try
            {
                if (ApexNotifyIcon != null)
                {
                    ApexNotifyIcon.Visible = false;
                    ApexNotifyIcon = null;
                }
            }
            catch (Exception Ex)
            {
                // Only the stack trace is logged, so the exception's type and message are not
                // recorded.
                AuditHandler.LogError(Ex.StackTrace);
            }
        }
        #endregion

        #region Event : DockManagerContextMenuDisplay
        /// <summary>
        /// Handles the ContextMenuDisplay event of the dockManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ActiproSoftware.UIStudio.Dock.TabbedMdiWindowContextMenuEventArgs"/> instance containing the event data.</param>
        private void OnDockManagerContextMenuDisplay(object sender, ActiproSoftware.UIStudio.Dock.TabbedMdiWindowContextMenuEventArgs e)
        {

            // The counts declared here decide whether the tab-group commands and tab drag-and-drop
            // are allowed while this menu is open. They are rebuilt from scratch on every menu
            // display.
            int iMoveRightCount;
            int iCountActiveDocCount;
            bool bEnableFloating;
            int iMenuCountHiddenScreen;

            try
            { 
                // iMoveRightCount counts open documents whose tool window can take focus.
                // iCountActiveDocCount counts open documents that are not online screens.
                iMoveRightCount = 0;
                iCountActiveDocCount = 0;
                //Determines the number of Reports in SplitScreen
                for (int iActiveDoc = 0; iActiveDoc < dockManager.ActiveDocuments.Count; iActiveDoc++)
                {
                    // Each document's key is used to look up its tool window. Windows Forms
                    // reports CanFocus only for a visible, enabled control, so documents that
                    // cannot currently take focus are left out of this count.
                    if (dockManager.ToolWindows[dockManager.ActiveDocuments[iActiveDoc].Key].CanFocus)
                    {
                        iMoveRightCount++;
                    }
                    // Online screens are left out of the second count, which feeds the
                    // fewest-documents test below.
                    if (!lstOnlineScreens.Contains(dockManager.ActiveDocuments[iActiveDoc].Key))
                    {
                        iCountActiveDocCount++;
                    }
                }

                // Splitting is allowed by default. Only the conditions below switch it off.
                bEnableFloating = true;

                // Only entries whose value is true count toward this limit.
                // OnDockManagerWindowClosed re-adds restored screens with false, so those keys
                // stay in the list but are not counted here.
                iMenuCountHiddenScreen = 0;
                for (int iCount = 0; iCount < lstHiddenScreens.Count; iCount++)
                {
                    if (lstHiddenScreens.Values[iCount])
                    {
                        iMenuCountHiddenScreen += 1;
                    }
                }

                // With no selected document the default of true stands, and the items below are
                // enabled.
                if (dockManager.SelectedDocument != null)
                {
                    // Any one condition disables splitting: two or more true-valued hidden
                    // screens, three or more focusable documents, a selected online screen, or at
                    // most two non-online documents while the hidden list has any entry. Example:
                    // three focusable reports give iMoveRightCount 3 and disable splitting even
                    // with an empty hidden list. Two open reports plus one hidden entry give
                    // iCountActiveDocCount 2 and disable it as well.
                    if (iMenuCountHiddenScreen >= 2 || iMoveRightCount >= 3 || lstOnlineScreens.Contains(dockManager.SelectedDocument.Key) || (iCountActiveDocCount <= 2 && lstHiddenScreens.Count != 0))
                    {
                        bEnableFloating = false;
                    }
                }

                // Menu items are matched by their displayed caption, so every test below depends
                // on the exact text the docking library puts in its default menu.
                for (int MenuIndex = 0; MenuIndex < e.DefaultContextMenu.MenuItems.Count; MenuIndex++)
                {
                    if (e.DefaultContextMenu.MenuItems[MenuIndex].Text.Equals("New Horizontal Tab Group"))
                    {
                        // The same flag sets both this menu item and drag-and-drop for the whole
                        // docking manager. Opening the menu can therefore turn tab dragging off
                        // until MainForm_Click or a later menu display sets it again.
                        e.DefaultContextMenu.MenuItems[MenuIndex].Enabled = bEnableFloating;
                        dockManager.TabbedMdiDragDropEnabled = bEnableFloating;
                        // With MainForm_Click hooked here, the hidden list, the drag-and-drop flag
                        // and the focused report are recomputed when this item is clicked.
                        e.DefaultContextMenu.MenuItems[MenuIndex].Click += new EventHandler(MainForm_Click);
                    }
                    if (e.DefaultContextMenu.MenuItems[MenuIndex].Text.Equals("Move to Previous Tab Group"))
                    {
                        // Moving a tab back to the previous group also changes the layout, so this
                        // item gets the same recomputation.
                        e.DefaultContextMenu.MenuItems[MenuIndex].Click += new EventHandler(MainForm_Click);
                    }
                    if (e.DefaultContextMenu.MenuItems[MenuIndex].Text.Equals("New Vertical Tab Group") || e.DefaultContextMenu.MenuItems[MenuIndex].Text.Equals("Move to Next Tab Group"))
                    {
                        // These two commands are hidden rather than disabled, leaving the two
                        // horizontal-group commands as the visible ones among these four captions.
                        e.DefaultContextMenu.MenuItems[MenuIndex].Visible = false;
                    }

                }
            }
            catch (Exception ex)
            {
                // ToString keeps the exception type, message and stack trace together in the log.
                AuditHandler.LogError(ex.ToString());

            }
        }
        #endregion        
        #region Event : OnMainFormResize
        /// <summary>
        /// Called when [mainformresize].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnMainformResize(object sender, EventArgs e)
        {
            // The flag in Utilities is global, so code outside this form can read whether the
            // application is minimized.
            try
            {
                //on Minimizing Application
                if (this.WindowState == FormWindowState.Minimized)
                {
                    // Any state other than Minimized, Maximized included, takes the else branch
                    // and clears the flag.
                    Renritia.Common.Utilities.glblnisAppMinimized = true;
                }
                //on Normalizing Application
                else
                {
                    Renritia.Common.Utilities.glblnisAppMinimized = false;
                }
            }
            catch (Exception EX)
            {
                // Only the exception message is logged here, without the stack trace.
                AuditHandler.LogError(EX.Message);
            }
        }
        #endregion

        #region Event : MainForm click
        /// <summary>
        /// Mains the form click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void MainForm_Click(object sender, EventArgs e)
        {
            // Runs after a tab-group menu command. It drops the selected document from the hidden
            // list if it now sits in the top group, recomputes drag-and-drop, then activates the
            // topmost focusable document.
            try
            {
                //Update the hidden screen collection for the selected document
                if (lstHiddenScreens.ContainsKey(dockManager.SelectedDocument.Key))
                {
                    // A tab container at Y 0 is treated as the top tab group, so a hidden document
                    // that ends up there is no longer tracked as hidden.
                    if (dockManager.SelectedDocument.TabbedMdiContainer.Location.Y == 0)
                    {
                        lstHiddenScreens.Remove(dockManager.SelectedDocument.Key);

                    }
                }
                // Unlike the context-menu handler, this loop stops as soon as the count reaches
                // three, because only reaching that threshold matters below.
                int iMoveRightCount = 0;
                int iAboveTabCount;
                string strSelectedKey;
                for (int iActiveDoc = 0; iActiveDoc < dockManager.ActiveDocuments.Count; iActiveDoc++)
                {
                    if (dockManager.ToolWindows[dockManager.ActiveDocuments[iActiveDoc].Key].CanFocus)
                    {
                        iMoveRightCount++;
                        if (iMoveRightCount >= 3)
                        {
                            break;
                        }
                    }
                }

                // This test uses the raw entry count of lstHiddenScreens, so entries whose value
                // is false also count toward the limit of two. The context-menu handler counts
                // only true values.
                if (lstHiddenScreens.Count >= 2 || iMoveRightCount >= 3)
                {
                    dockManager.TabbedMdiDragDropEnabled = false;
                }
                else
                {
                    dockManager.TabbedMdiDragDropEnabled = true;
                }


                // Starting from the selected document's container Y, the loop finds the focusable
                // document with the smallest Y. Because the test is <=, the last document in
                // ActiveDocuments wins among equal values. Example: a selected Y of 250 and
                // focusable documents at Y 0, 250 and 0 pick the third document.
                iAboveTabCount = dockManager.SelectedDocument.TabbedMdiContainer.Location.Y;
                strSelectedKey = string.Empty;

                for (int iCount = 0; iCount < dockManager.ActiveDocuments.Count; iCount++)
                {
                    if (dockManager.ToolWindows[dockManager.ActiveDocuments[iCount].Key].CanFocus)
                    {
                        if (dockManager.ToolWindows[dockManager.ActiveDocuments[iCount].Key].TabbedMdiContainer.Location.Y <= iAboveTabCount)
                        {
                            iAboveTabCount = dockManager.ToolWindows[dockManager.ActiveDocuments[iCount].Key].TabbedMdiContainer.Location.Y;
                            strSelectedKey = dockManager.ActiveDocuments[iCount].Key;
                            // FocusedReport is overwritten at every candidate, so after the loop
                            // it equals the final strSelectedKey.
                            FocusedReport = strSelectedKey.ToString();
                        }
                    }
                }

                // If no focusable document has a Y at or above the selected one's, the key stays
                // empty and nothing is activated.
                if (!string.IsNullOrEmpty(strSelectedKey))
                {
                    // Activate and then Select are called on the chosen window, making it the one
                    // the user works in after the split.
                    dockManager.ToolWindows[strSelectedKey].Activate();
                    dockManager.ToolWindows[strSelectedKey].Select();
                }
            }
            catch (Exception ex)
            {
                // Errors here go to ZenithExceptionHandler rather than AuditHandler.
                ZenithExceptionHandler.LogExceptions(ex);
            }

        }
        #endregion

        
        
        #region Event handler : DockManager OnChildSelectedIndexChanged
        /// <summary>
        /// Handles the OnChildSelectedIndexChanged event of the dockManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventArgs"/> instance containing the event data.</param>
        private void OnDockManagerSelectedDocumentChanged(object sender, ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventArgs e)
        {
            // Each selection change runs in three stages. First it sets report menus and the
            // window title, then quick-link items, the Intelliset window and the status text. Last
            // it handles scroll sync, the focus border and the search box.
            try
            {
                // objLock makes this whole body exclusive with any other code that locks the same
                // object.
                lock (objLock)
                {
                    if (e.TabbedMdiWindow != null)
                    {
                        if (e.TabbedMdiWindow.Key != null)
                        {
                            // The ZAX tabular view gets its own setup: ZAX quick links on and
                            // general report menu items off. Export, exit, units and print are
                            // then switched back on for it.
                            if (e.TabbedMdiWindow.Key == "TextView_TabularZAXView")
                            {
                                ActiproSoftware.UIStudio.Dock.ToolWindow TxtReports = dockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];
                                if (TxtReports != null)
                                {
                                    Reports_QuickLinks Report = (Reports_QuickLinks)TxtReports.Controls[0];
                                    Report.EnableDisableQuicklinkItemsForZAX(true);
                                    EnableDisableReportsMenuItems(false);
                                    menuItemExport.Enabled = true;
                                    menuItemExitReports.Enabled = true;
                                    menuReportsUnits.Enabled = true;
                                    menuItemTRUviewPrintReports.Enabled = true;
                                    // When isZAXZDXExit is set, the general quick-link items are
                                    // switched off again after the ZAX items have been enabled.
                                    if (isZAXZDXExit)
                                    {
                                        Report.EnableDisableQuicklinkItems(false);
                                    }
                                    // Viewer-type installs show only the application name and path
                                    // in the title, while other installs also show BuildVersion.
                                    // Example: AppName "A", BuildVersion "2.1" and path "p" give
                                    // "A (v 2.1): p".
                                    if (Members.InstalledApplicationType == ApplicationType.APEX_ZDXViewer || Members.InstalledApplicationType == ApplicationType.APEX_ZAXViewer || Members.InstalledApplicationType == ApplicationType.APEXSTU2)
                                    {
                                        // The ZAX branch titles the form with
                                        // strExecutablePathZAX, while the other report keys use
                                        // strExecutablePath.
                                        this.Text = string.Format("{0}: {1}", UIManager.AppName, strExecutablePathZAX);
                                    }
                                    else
                                    {
                                        this.Text = string.Format("{0} (v {1}): {2}", UIManager.AppName, BuildVersion, strExecutablePathZAX);
                                    }
                                }
                            }
                            else
                            {
                                ActiproSoftware.UIStudio.Dock.ToolWindow TxtReports = dockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];
                                if (TxtReports != null)
                                {
                                    // Only these sensor, event and text-view keys re-enable the
                                    // non-ZAX quick links and report menu items. Any other key, or
                                    // a missing quick-links panel, leaves them as they were.
                                    if (e.TabbedMdiWindow.Key == "Temperature" || e.TabbedMdiWindow.Key == "Voltage" || e.TabbedMdiWindow.Key == "Current"
                                        || e.TabbedMdiWindow.Key == "Percent" || e.TabbedMdiWindow.Key == "Pressure" || e.TabbedMdiWindow.Key == "RPM"
                                        || e.TabbedMdiWindow.Key == "AllSensors" || e.TabbedMdiWindow.Key == "TextView_SensorsAndEvents"
                                        || e.TabbedMdiWindow.Key == "TextView_Events" || e.TabbedMdiWindow.Key == "TextView_Sensors" || e.TabbedMdiWindow.Key == "TextView_TabularView")
                                    {
                                        ((Reports_QuickLinks)TxtReports.Controls[0]).EnableDisableQuicklinkItemsApartFromZAX(true);
                                        // The report menu items are enabled first. Then the
                                        // quick-link entry matching this window's text and key is
                                        // selected.
                                        EnableDisableReportsMenuItems(true);
                                        ((Reports_QuickLinks)TxtReports.Controls[0]).SelectTheItem(e.TabbedMdiWindow.Text, e.TabbedMdiWindow.Key);

                                        if (Members.InstalledApplicationType == ApplicationType.APEX_ZDXViewer || Members.InstalledApplicationType == ApplicationType.APEX_ZAXViewer || Members.InstalledApplicationType == ApplicationType.APEXSTU2)
                                        {
                                            this.Text = string.Format("{0}: {1}", UIManager.AppName, strExecutablePath);
                                        }
                                        else
                                        {
                                            this.Text = string.Format("{0} (v {1}): {2}", UIManager.AppName, BuildVersion, strExecutablePath);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The second stage runs for any window with a key, report or not.
                    if (e.TabbedMdiWindow != null)
                    {
                        if (!string.IsNullOrEmpty(e.TabbedMdiWindow.Key))
                        {
                            // FocusedReport holds the last selected key. The scroll sync below and
                            // MainForm_Click both use it.
                            FocusedReport = e.TabbedMdiWindow.Key.ToString();
                            // The tool window for the selected key decides the Intelliset
                            // visibility call further down.
                            ActiproSoftware.UIStudio.Dock.ToolWindow tbWindow = dockManager.ToolWindows[e.TabbedMdiWindow.Key];
                            ActiproSoftware.UIStudio.Dock.ToolWindow tbWindowQuicklink = dockManager.ToolWindows[typeof(QuickLink).FullName];
                            if (tbWindowQuicklink != null)
                            {
                                if (tbWindowQuicklink.Controls.Count > 0)
                                {
                                    QuickLink tbQuicklink = tbWindowQuicklink.Controls[0] as QuickLink;
                                    // The set-file editor and live setup are the two keys that
                                    // turn on the SelbeRel quick-link items and their export and
                                    // print menu items. Any other key turns them off here.
                                    if (e.TabbedMdiWindow.Key == "CreateEditDotSetFile" || e.TabbedMdiWindow.Key == "ReeferSetupLive" )
                                    {
                                        tbQuicklink.EnableDisableSelbeRelQuicklinkItems(true);
                                        menuItemSelbeRelExport.Enabled = true;
                                        menuItemSelbeRelPrint.Enabled = true;
                                    }
                                    else
                                    {
                                        tbQuicklink.EnableDisableSelbeRelQuicklinkItems(false);
                                        menuItemSelbeRelExport.Enabled = false;
                                        menuItemSelbeRelPrint.Enabled = false;
                                    }

                                    ((QuickLink)tbWindowQuicklink.Controls[0]).hToolbox_Select(e.TabbedMdiWindow.ToolTipText, e.TabbedMdiWindow.Key);
                                    // For the set-file editor, one pending click flag picks a more
                                    // specific quick-link entry, checked in the order View
                                    // IntelliSet, IntelliSet, Maintenance, Configuration. Only the
                                    // first set flag is used, and it is reset so it affects a
                                    // single selection.
                                    if (e.TabbedMdiWindow.Key == "CreateEditDotSetFile")
                                    {
                                        if (IsViewIntellisetClick)
                                        {
                                            ((QuickLink)tbWindowQuicklink.Controls[0]).hToolbox_Select("View IntelliSet Files", e.TabbedMdiWindow.Key);
                                            IsViewIntellisetClick = false;
                                        }
                                        else if (IsIntellisetClick)
                                        {
                                            ((QuickLink)tbWindowQuicklink.Controls[0]).hToolbox_Select("IntelliSet Files", e.TabbedMdiWindow.Key);
                                            IsIntellisetClick = false;
                                        }
                                        else if (IsMaintaClick)
                                        {
                                            ((QuickLink)tbWindowQuicklink.Controls[0]).hToolbox_Select("Maintenance Files", e.TabbedMdiWindow.Key);
                                            IsMaintaClick = false;
                                        }
                                        else if (ISConfigClick)
                                        {
                                            ((QuickLink)tbWindowQuicklink.Controls[0]).hToolbox_Select("Configuration Files", e.TabbedMdiWindow.Key);
                                            ISConfigClick = false;
                                        }
                                    }
                                    else if (e.TabbedMdiWindow.Key == "Renritia.UI.OfflineStorageDeviceOperations")
                                    {
                                        ((QuickLink)tbWindowQuicklink.Controls[0]).hToolbox_Select("PC Card / USB Operations", e.TabbedMdiWindow.Key);
                                    }
                                }
                            }
                            // When any other window is selected, ShowIntellisetWindow gets true
                            // for the set-file editor and false for everything else. Selecting the
                            // Intelliset window itself leaves it untouched.
                            if (!tbWindow.Key.Equals(typeof(Intelliset).FullName))
                            {
                                ActiproSoftware.UIStudio.Dock.ToolWindow tb = dockManager.ToolWindows[typeof(Intelliset).FullName];

                                if (tbWindow.Key.Equals("CreateEditDotSetFile"))
                                {
                                    this.ShowIntellisetWindow(tb, true);
                                }
                                else
                                {
                                    this.ShowIntellisetWindow(tb, false);
                                }
                            }
                            // ProcessSplitWindow receives every non-empty selected key before the
                            // status bar is updated.
                            ProcessSplitWindow(e.TabbedMdiWindow.Key);

                            // The status bar has three cases. Online screens refresh the online
                            // status and clear the text. The Intelliset and set-file windows hide
                            // the online status and show the current setup mode. Everything else
                            // gets the default status.
                            if (OnlineScreensCollection != null && OnlineScreensCollection.Contains(e.TabbedMdiWindow.Key))
                            {
                                UpdateOnlineStatus();
                                UpdateStatusText("", false);
                            }
                            else if (e.TabbedMdiWindow.Key == "Renritia.UI.Intelliset" ||
                                e.TabbedMdiWindow.Key == "CreateEditDotSetFile")
                            {
                                this.HideOnlineStatus();
                                // The mode flags are checked in a fixed order, and if none is set
                                // the status text is not touched. OnDockManagerWindowClosing
                                // clears all three when the Intelliset window closes.
                                if (IsIntelliset)
                                {
                                    // The status text is looked up in ControlResource by the name
                                    // of the enum member.
                                    UpdateStatusText(ControlResource.ResourceManager.GetString(EnumSetupModes.Intelliset.ToString()), true);
                                }
                                else if (IsMaintanance)
                                {
                                    UpdateStatusText(ControlResource.ResourceManager.GetString(EnumSetupModes.Maintenance.ToString()), true);
                                }
                                else if (IsConfiguration)
                                {
                                    UpdateStatusText(ControlResource.ResourceManager.GetString(EnumSetupModes.Configuration.ToString()), true);
                                }
                            }
                            else
                            {
                                this.UpdateDefaultStatus();
                            }
                        }
                        // With synchronized scrolling on and a stored ScrollPostion, the focused
                        // report is scrolled to that position. A missing FocusedReport cache entry
                        // is first seeded with an empty string, because UpdateScrollforLoadedGraph
                        // calls ToString on it.
                        if (UIManager.SynchronizedScroll)
                        {
                            ZenithCache zCache = new ZenithCache();
                            if (zCache.GetCache("ScrollPostion") != null)
                            {
                                if (zCache.GetCache("FocusedReport")==null)
                                {
                                  zCache.InsertToCache("FocusedReport", "");
                                }
                                // The cached object is unboxed straight to double, so the
                                // ScrollPostion entry has to hold a boxed double or the cast
                                // throws and lands in the catch.
                                UpdateScrollforLoadedGraph(FocusedReport, (double)zCache.GetCache("ScrollPostion"));
                            }

                        }
                        //To clear focused window around border first
                        for (int nDocCount = 0; nDocCount < dockManager.ToolWindows.Count; nDocCount++)
                        {
                            // Every tool window's border is cleared by index before the selected
                            // one is marked, so after this loop at most the selected document
                            // carries the highlight.
                            dockManager.ToolWindows[nDocCount].Border = null;
                        }
                        //To separate Windows if it is in focus
                        if (!lstOnlineScreens.Contains(dockManager.SelectedDocument.Key) && !lstPopUpScreens.Contains(dockManager.SelectedDocument.Key))
                        {
                            // Online and pop-up screens are left without the border. Any other
                            // selected document gets an etched blue one.
                            dockManager.SelectedDocument.Border = (new SimpleBorder(SimpleBorderStyle.Etched, System.Drawing.Color.Blue));
                        }
                        // Search box visibility is refreshed after every selection that carries a
                        // window.
                        ShowHideSearchBox();
                    }

                    //  Focus the form when no documents are open
                    if (dockManager.ActiveDocuments.Count == 0)
                    {
                        // This check sits outside the window tests, so it runs even when the event
                        // has no window, returning focus to the form once every document is
                        // closed.
                        this.Focus();
                    }
                }
            }
            catch (Exception ex)
            { AuditHandler.LogError(ex.ToString()); }
        }

        /// <summary>
        /// Updates the scrollfor loaded graph.
        /// </summary>
        /// <param name="FocusedReport">The focused report.</param>
        /// <param name="scrollPosition">The scroll position.</param>
        private void UpdateScrollforLoadedGraph(string FocusedReport, double scrollPosition)
        {

            // Adds the key to a comma-joined FocusedReport list in the cache, then starts a thread
            // that scrolls to scrollPosition. Graph reports use this form's SyncScrollWithThread,
            // and the four text views use the method on their own control.
            ZenithCache zCache = new ZenithCache();
            // Membership is a Contains test on the joined string. Example: a seeded empty string
            // becomes ",Temperature" after the first call, and a second call with Temperature
            // leaves it unchanged.
            if (!zCache.GetCache("FocusedReport").ToString().Contains(FocusedReport))
            {
                zCache.InsertToCache("FocusedReport",  (zCache.GetCache("FocusedReport"))?.ToString() + "," + FocusedReport);    
            }
            // The four text-view keys go to the text view's own scroll method. Every other key,
            // graph keys included, uses the form's method with both key and position.
            if (FocusedReport != "TextView_TabularView" && FocusedReport != "TextView_Events" && FocusedReport != "TextView_Sensors" && FocusedReport != "TextView_SensorsAndEvents")
            {
                object[] param1 = { FocusedReport, scrollPosition };
                // Thread.Start(object) passes the array as the thread's single argument, so
                // SyncScrollWithThread has to unpack it in the order key, then position.
                Thread _Thread = new Thread(SyncScrollWithThread);
                _Thread.Start(param1);
                
            }
            else
            {
                // The text view is taken as the first child control of the report's tool window.
                // The as cast yields null if that child is some other control.
                Reports_TextView TextReport = ((ActiproSoftware.UIStudio.Dock.ToolWindow)dockManager.ToolWindows[FocusedReport]).Controls[0] as Reports_TextView;
                // Only the position is passed, because the text view instance already identifies
                // the report.
                object[] param1 = { scrollPosition };
                Thread _Thread = new Thread(TextReport.SyncScrollWithThread);
                _Thread.Start(param1);
            }
            
        }
        #endregion

        #region Event : Onclose Event
        /// <summary>
        /// Handles the WindowClosing event of the dockManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ActiproSoftware.UIStudio.Dock.TabbedMdiWindowClosingEventArgs"/> instance containing the event data.</param>
        private void OnDockManagerWindowClosing(object sender, ActiproSoftware.UIStudio.Dock.TabbedMdiWindowClosingEventArgs e)
        {
            // Runs before a window closes. It takes the window out of the hidden list and resets
            // the state tied to the Intelliset and ZAX tabular windows.
            try
            {
                if (e.TabbedMdiWindow != null)
                {
                    if (e.TabbedMdiWindow.Key != null)
                    {
                        if (lstHiddenScreens != null)
                        {
                            if (lstHiddenScreens.ContainsKey(e.TabbedMdiWindow.Key))
                            {
                                // When this runs before OnDockManagerWindowClosed, that handler no
                                // longer finds the key, so its blnactiveScreenHidden stays false
                                // for this window.
                                lstHiddenScreens.Remove(e.TabbedMdiWindow.Key);
                            }
                        }
                        if (e.TabbedMdiWindow.Key == "Renritia.UI.Intelliset")
                        {
                            // Closing the Intelliset window clears all three setup-mode flags, so
                            // the status-text branch in the selection handler writes no mode text
                            // until one is set again.
                            IsIntelliset = false;
                            IsMaintanance = false;
                            IsConfiguration = false;
                        }
                        if ((e.TabbedMdiWindow.Key == "TextView_TabularZAXView"))
                        {
                            // Only the ZAX flag is reset here. The matching CData flag for the
                            // other reports is reset in OnDockManagerWindowClosed.
                            CDataZAX.DCXFileOpened = false;
                        }
                    }
                }
            }
            catch (Exception EX)
            {
                // Only the stack trace is logged for failures during closing.
                AuditHandler.LogError(EX.StackTrace);
            }
        }
        /// <summary>
        /// Handles the WindowClosed event of the dockManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventArgs"/> instance containing the event data.</param>
        private void OnDockManagerWindowClosed(object sender, ActiproSoftware.UIStudio.Dock.TabbedMdiWindowEventArgs e)
        {

            // Runs after a window closes. It restores hidden screens when no document is left,
            // disposes a closed report view or exits report mode, and reactivates a window if the
            // closed one was hidden. Finally it refreshes the quick links and closes the search
            // box.
            try
            {
                if (ApexNotifyIcon != null)
                {
                    // Removing a handler with -= and a new delegate detaches a matching
                    // subscription. If none is attached, nothing happens, so this is harmless on
                    // repeated closes.
                    ApexNotifyIcon.BalloonTipShown -= new EventHandler(ApexNotifyIcon_BalloonTipShown);
                    ApexNotifyIcon.BalloonTipClosed -= new EventHandler(ApexNotifyIcon_BalloonTipClosed);

                }
                bool blnactiveScreenHidden = false;
                // A window without a key ends processing here and skips all the cleanup below.
                if (e.TabbedMdiWindow.Key == null)
                {
                    return;
                }
                else
                {
                    // blnactiveScreenHidden records whether the closed window was still in the
                    // hidden list at this point. It decides whether ActivateLastToolWindow runs at
                    // the end.
                    if (lstHiddenScreens.ContainsKey(e.TabbedMdiWindow.Key))
                    {
                        blnactiveScreenHidden = true;
                    }
                }

                if (dockManager.ActiveDocuments != null)
                {
                    // When the last document has closed, each hidden screen that still has a tool
                    // window is docked back as a document in its own new horizontal tab group. Its
                    // entry is re-added with false, and keys with no tool window are removed.
                    if (dockManager.ActiveDocuments.Count <= 0)
                    {
                        if (lstHiddenScreens != null)
                        {
                            if (lstHiddenScreens.Count >= 1)
                            {
                                for (int nHiddenScreens = 0; nHiddenScreens < lstHiddenScreens.Count; nHiddenScreens++)
                                {
                                    if (dockManager.ToolWindows[lstHiddenScreens.Keys[nHiddenScreens]] != null)
                                    {
                                        string hTemp = lstHiddenScreens.Keys[nHiddenScreens];
                                        // The window is made a document first and then moved into
                                        // a new horizontal tab container of its own.
                                        dockManager.ToolWindows[lstHiddenScreens.Keys[nHiddenScreens]].State = ActiproSoftware.UIStudio.Dock.ToolWindowState.Document;
                                        dockManager.ToolWindows[lstHiddenScreens.Keys[nHiddenScreens]].MoveToNewHorizontalTabbedMdiContainer();
                                        if (lstHiddenScreens.ContainsKey(hTemp))
                                        {
                                            lstHiddenScreens.Remove(hTemp);
                                        }
                                        // Removing and re-adding the same key replaces its value
                                        // with false. The key stays listed, but the true-valued
                                        // count in OnDockManagerContextMenuDisplay no longer
                                        // includes it.
                                        lstHiddenScreens.Add(hTemp, false);
                                    }
                                    else if (lstHiddenScreens.ContainsKey(lstHiddenScreens.Keys[nHiddenScreens]))
                                    {
                                        lstHiddenScreens.Remove(lstHiddenScreens.Keys[nHiddenScreens]);
                                        // Stepping the index back after a removal makes the next
                                        // pass examine the entry that moved into this position.
                                        nHiddenScreens--;
                                    }
                                }
                            }
                        }

                    }
                }

                if (e.TabbedMdiWindow != null)
                {
                    if (e.TabbedMdiWindow.Key != null)
                    {
                        if (e.TabbedMdiWindow.Key.Length > 0)
                        {
                            // Closing any graph, text or ZAX report view leads to one of two
                            // outcomes: dispose just that view, or leave report mode altogether.
                            if (e.TabbedMdiWindow.Key == "Temperature"
                                    || e.TabbedMdiWindow.Key == "Pressure"
                                    || e.TabbedMdiWindow.Key == "Voltage"
                                    || e.TabbedMdiWindow.Key == "Percent"
                                    || e.TabbedMdiWindow.Key == "Current"
                                    || e.TabbedMdiWindow.Key == "RPM"
                                    || e.TabbedMdiWindow.Key == "AllSensors"
                                    || e.TabbedMdiWindow.Key == "TextView_SensorsAndEvents"
                                    || e.TabbedMdiWindow.Key == "TextView_Sensors"
                                    || e.TabbedMdiWindow.Key == "TextView_Events"
                                    || e.TabbedMdiWindow.Key == "TextView_TabularView"
                                    || e.TabbedMdiWindow.Key == "TextView_TabularZAXView")
                            {
                                if (dockManager.ActiveDocuments != null)
                                {
                                    // If any non-ZAX report key is still open, only the closed
                                    // view is disposed. Otherwise CData.DCXFileOpened is cleared
                                    // and reports are exited. Example: closing Voltage while
                                    // Temperature stays open only disposes Voltage.
                                    if (dockManager.ActiveDocuments.Count > 0)
                                    {
                                        //Disposing the closed text view tab if other report views are still open
                                        if (dockManager.ActiveDocuments.Contains("Temperature")
                                            || dockManager.ActiveDocuments.Contains("Pressure")
                                            || dockManager.ActiveDocuments.Contains("Voltage")
                                            || dockManager.ActiveDocuments.Contains("Percent")
                                            || dockManager.ActiveDocuments.Contains("Current")
                                            || dockManager.ActiveDocuments.Contains("RPM")
                                            || dockManager.ActiveDocuments.Contains("AllSensors")
                                            || dockManager.ActiveDocuments.Contains("TextView_SensorsAndEvents")
                                            || dockManager.ActiveDocuments.Contains("TextView_Sensors")
                                            || dockManager.ActiveDocuments.Contains("TextView_Events")
                                            || dockManager.ActiveDocuments.Contains("TextView_TabularView"))
                                        {
                                            DisposeReportsTextTabScreens(e.TabbedMdiWindow.Key);
                                        }
                                        else
                                        {
                                            CData.DCXFileOpened = false;
                                            ExitReports(sender, e);
                                        }
                                    }
                                    else
                                    {
                                        // With no documents left, reports are exited without
                                        // clearing CData.DCXFileOpened in this branch.
                                        ExitReports(sender, e);
                                    }
                                }

                            }
                        }
                    }
                }

                if (dockManager.ActiveDocuments != null)
                {
                    if (dockManager.ActiveDocuments.Count == 0)
                    {
                        // ExitReports runs whenever no document remains, whatever window closed.
                        // Closing the last report view therefore reaches it both here and in the
                        // branch above.
                        this.ExitReports(sender, e);
                    }
                }

                if (blnactiveScreenHidden)
                {
                    // ActivateLastToolWindow runs only when the closed window was still listed as
                    // hidden after the closing handler.
                    ActivateLastToolWindow();
                }
                if (e.TabbedMdiWindow.Key == "Renritia.UI.QuickLink")
                {                  
                   // Closing the QuickLink window unchecks the Toolbox menu item that toggles it.
                   menuItemToolbox.Checked = false;                
                }
                
                // The quick-link selection and the search box are refreshed after every keyed
                // close, once all the other cleanup is done.
                SelectQuickLinkItemOnClose();
                CloseSearchBox();
            }
            catch (Exception Ex)
            {
                AuditHandler.LogError(Ex.StackTrace);
            }
        }

        /// <summary>
        /// Selects the quick link item on close.
        /// </summary>
        private void SelectQuickLinkItemOnClose()
        {
            // Re-syncs the quick-link panel with the current selection. With no documents it
            // clears the selection and disables the SelbeRel items. Otherwise it selects the entry
            // matching the selected document's tooltip and enables SelbeRel items for the set-file
            // editor or live setup.
            ActiproSoftware.UIStudio.Dock.ToolWindow tbWindowQuicklink = dockManager.ToolWindows[typeof(QuickLink).FullName];

            try
            {
                if (dockManager.ActiveDocuments.Count == 0)
                {
                    // With nothing open, focus returns to the form, as in the selection-changed
                    // handler.
                    Focus();
                    if (tbWindowQuicklink != null)
                    {
                        if (tbWindowQuicklink.Controls.Count > 0)
                        {
                            ((QuickLink)tbWindowQuicklink.Controls[0]).hToolbox_Select(string.Empty, string.Empty);
                            (tbWindowQuicklink.Controls[0] as QuickLink).EnableDisableSelbeRelQuicklinkItems(false);
                            menuItemSelbeRelExport.Enabled = false;
                            menuItemSelbeRelPrint.Enabled = false;
                        }
                    }
                }
                else
                {
                    // The selected document's tooltip is passed as the title with an empty key, so
                    // hToolbox_Select works from the title alone here.
                    string hTitle = dockManager.SelectedDocument.ToolTipText;
                    if (tbWindowQuicklink != null)
                    {
                        if (tbWindowQuicklink.Controls.Count > 0)
                        {
                            ((QuickLink)tbWindowQuicklink.Controls[0]).hToolbox_Select(hTitle, string.Empty);
                        }
                    }
                    if (tbWindowQuicklink != null)
                    {
                        if (tbWindowQuicklink.Controls.Count > 0)
                        {
                            QuickLink tbQuicklink = tbWindowQuicklink.Controls[0] as QuickLink;
                            // These are the same two keys that turn on the SelbeRel items in the
                            // selection-changed handler. Each is also checked against
                            // ActiveDocuments before the selected key is compared.
                            if ((dockManager.ActiveDocuments.Contains("CreateEditDotSetFile") && dockManager.SelectedDocument.Key == "CreateEditDotSetFile") || (dockManager.ActiveDocuments.Contains("ReeferSetupLive") && dockManager.SelectedDocument.Key == "ReeferSetupLive"))
                            {
                                tbQuicklink.EnableDisableSelbeRelQuicklinkItems(true);
                                menuItemSelbeRelExport.Enabled = true;
                                menuItemSelbeRelPrint.Enabled = true;
                            }
                            else
                            {
                                tbQuicklink.EnableDisableSelbeRelQuicklinkItems(false);
                                menuItemSelbeRelExport.Enabled = false;
                                menuItemSelbeRelPrint.Enabled = false;
                            }           
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Failures here go to ZenithExceptionHandler.
                ZenithExceptionHandler.LogExceptions(Ex);
            }
        }
        #endregion
        #region Event : menuItemClose_Click
        /// <summary>
        /// Menu to Fire On Close Event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void menuItemClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the selected document is closed, and nothing happens when none is selected.
                if (dockManager.SelectedDocument != null)
                {
                    dockManager.SelectedDocument.Close();
                }
                // The count is read after the close. With one or zero documents left, the
                // close-all-but-this-one item is disabled, and this handler never re-enables it.
                if (dockManager.ActiveDocuments.Count <= 1)
                {
                    menuItemCloseAllButThisOne.Enabled = false;


                }
            }
            catch (Exception EX)
            {
                AuditHandler.LogError(EX.StackTrace);
            }
        }
        #endregion

        #region Event : menuItemCloseAll_Click
        /// <summary>
        /// Handles the Click event of the menuItemCloseAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void menuItemCloseAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes every open document in one call.
                dockManager.CloseAllActiveDocuments(true);
                // The count is checked after the closing call, so if all documents closed, the
                // close-all-but-this-one item is disabled.
                if (dockManager.ActiveDocuments.Count <= 1)
                {
                    menuItemCloseAllButThisOne.Enabled = false;
                }
            }
            catch (Exception EX)
            {
                AuditHandler.LogError(EX.StackTrace);
            }
        }
        #endregion

        #region Event : menuItemHelpSearch_Click
        /// <summary>
        /// Handles the Click event of the menuItemHelpSearch control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void menuItemHelpSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // The three help handlers differ only in which HelpUtility method they call, each
                // receiving this form.
                HelpUtility.ShowHelpSearch(this);
            }
            catch (Exception EX)
            {
                AuditHandler.LogError(EX.StackTrace);
            }
        }
        #endregion

        #region Event : menuItemHelpContents_Click
        /// <summary>
        /// Handles the Click event of the menuItemHelpContents control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void menuItemHelpContents_Click(object sender, EventArgs e)
        {
            try
            {
                HelpUtility.ShowHelpContents(this);
            }
            catch (Exception EX)
            {
                AuditHandler.LogError(EX.StackTrace);
            }
        }
        #endregion

        #region Event : menuItemHelpIndex_Click
        /// <summary>
        /// Handles the Click event of the menuItemHelpIndex control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void menuItemHelpIndex_Click(object sender, EventArgs e)
        {
            try
            {
                HelpUtility.ShowHelpIndex(this);
            }
            catch (Exception EX)
            {
                AuditHandler.LogError(EX.StackTrace);
            }
        }
        #endregion
        #region Event : menuItemVisualStudio2005_Click
        /// <summary>
        /// Handles the Click event of the menuItemVisualStudio2005 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void menuItemVisualStudio2005_Click(object sender, EventArgs e)
        {
            try
            {
                // The dock renderer and both tab strip renderers are replaced together so they
                // draw in one style. Child control borders are then updated to match the new
                // renderers.
                dockManager.DockRenderer = new ActiproSoftware.UIStudio.Dock.VisualStudio2005DockRenderer();
                dockManager.TabbedMdiContainerTabStripRenderer = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005DocumentWindowTabStripRenderer();
                dockManager.ToolWindowContainerTabStripRenderer = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer();

                UpdateChildControlBorderStyles();
            }
            catch (Exception EX)
            {
                AuditHandler.LogError(EX.StackTrace);
            }
        }
        #endregion

        #region Event : menuItemVisualStudio2005Beta2_Click
        /// <summary>
        /// Handles the Click event of the menuItemVisualStudio2005Beta2 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void menuItemVisualStudio2005Beta2_Click(object sender, EventArgs e)
        {
            try
            {
                // This handler sets exactly the same three renderers as
                // menuItemVisualStudio2005_Click, so both menu items give an identical look.
                dockManager.DockRenderer = new ActiproSoftware.UIStudio.Dock.VisualStudio2005DockRenderer();
                dockManager.TabbedMdiContainerTabStripRenderer = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005DocumentWindowTabStripRenderer();
                dockManager.ToolWindowContainerTabStripRenderer = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer();

                UpdateChildControlBorderStyles();
            }
            catch (Exception EX)
            {
                AuditHandler.LogError(EX.StackTrace);
            }
        }
        #endregion

        #region Event : menuItemVisualStudio2002_Click
        /// <summary>
        /// Handles the Click event of the menuItemVisualStudio2002 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void menuItemVisualStudio2002_Click(object sender, EventArgs e)
        {
            try
            {
                // The three renderers named here replace the current set, followed by the same
                // border update.
                dockManager.DockRenderer = new ActiproSoftware.UIStudio.Dock.VisualStudio2002DockRenderer();
                dockManager.TabbedMdiContainerTabStripRenderer = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2002DocumentWindowTabStripRenderer();
                dockManager.ToolWindowContainerTabStripRenderer = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2002ToolWindowTabStripRenderer();

                UpdateChildControlBorderStyles();
            }
            catch (Exception EX)
            {
                AuditHandler.LogError(EX.StackTrace);
            }
        }
        #endregion
        #region Event : menuItemOffice2003_Click
        /// <summary>
        /// Handles the Click event of the menuItemOffice2003 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void menuItemOffice2003_Click(object sender, EventArgs e)
        {
            try
            {
                // A complete set of matching dock and tab strip renderers is applied before
                // borders are refreshed.
                dockManager.DockRenderer = new ActiproSoftware.UIStudio.Dock.Office2003DockRenderer();
                dockManager.TabbedMdiContainerTabStripRenderer = new ActiproSoftware.UIStudio.TabStrip.Office2003DocumentWindowTabStripRenderer();
                dockManager.ToolWindowContainerTabStripRenderer = new ActiproSoftware.UIStudio.TabStrip.Office2003ToolWindowTabStripRenderer();

                UpdateChildControlBorderStyles();
            }
            catch (Exception EX)
            {
                AuditHandler.LogError(EX.StackTrace);
            }
        }
        #endregion

        #region Event : menuItemOffice2003RoundedVisualStudio2005Beta2Tabs_Click
        /// <summary>
        /// Handles the Click event of the menuItemOffice2003RoundedVisualStudio2005Beta2Tabs control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void menuItemOffice2003RoundedVisualStudio2005Beta2Tabs_Click(object sender, EventArgs e)
        {
            try
            {
                // The document tab strip uses the same renderer as menuItemOffice2003_Click, while
                // the dock and tool window renderers are the combined ones named here.
                dockManager.DockRenderer = new ActiproSoftware.UIStudio.Dock.Office2003VisualStudio2005Beta2DockRenderer();
                dockManager.TabbedMdiContainerTabStripRenderer = new ActiproSoftware.UIStudio.TabStrip.Office2003DocumentWindowTabStripRenderer();
                dockManager.ToolWindowContainerTabStripRenderer = new ActiproSoftware.UIStudio.TabStrip.Office2003VisualStudio2005Beta2ToolWindowTabStripRenderer();

                UpdateChildControlBorderStyles();
            }
            catch (Exception EX)
            {
                AuditHandler.LogError(EX.StackTrace);
            }
        }
        #endregion

        #region Event : menuItemNone_Click
        /// <summary>
        /// Handles the Click event of the menuItemNone control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void menuItemNone_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the dock guide style changes. The renderers and borders set by the other
                // handlers are left as they are.
                dockManager.DockGuideStyle = ActiproSoftware.UIStudio.Dock.DockGuideStyle.Flat;
            }
            catch (Exception EX)
            {
                AuditHandler.LogError(EX.StackTrace);
            }
        }
        #endregion

        #region Event : menuItemSunken_Click
        /// <summary>
        /// Handles the Click event of the menuItemSunken control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void menuItemSunken_Click(object sender, EventArgs e)
        {
            try
            {
                // The Sunken guide style replaces whatever style is current, including the Flat
                // style set by the None item.
                dockManager.DockGuideStyle = ActiproSoftware.UIStudio.Dock.DockGuideStyle.Sunken;
            }
            catch (Exception EX)
            {
                AuditHandler.LogError(EX.StackTrace);
            }
        }
        #endregion
    }
    #endregion
}
