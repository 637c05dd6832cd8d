using System;
using System.IO;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Security.Principal;
using ActiproSoftware.UIStudio.Dock;
using ActiproSoftware.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using Renritia.Framework;
using Renritia.Document;
using static Renritia.Document.Enumerations;
using Common = Renritia.Common;
using System.Linq;
using Renritia.Common.Resources;
using Document = Renritia.Document;

namespace Renritia.UI
{
    /// <summary>
    /// Main container of the application.
    /// Menu events are handled here and the report screens are displayed through the Dock Manager.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Used to open the DCX file through the file path given
        /// </summary>
        /// <param name="sender">File Open menu</param>
        /// <param name="e">Click event</param>
        private void menuItemOpenDCXFile_Click(object sender, EventArgs e)
        {
            try
            {
                // Checked before the dialog is shown, so no file is picked while the databases are
                // read-only.
                if (CheckWhetherDatabasesAreReadOnly())
                {
                    ShowDBReadOnlyException();
                    return;
                }
                OpenFileDialog openFileDialog = new OpenFileDialog();
                //Filter for dcx and zdx files
                openFileDialog.Filter = DCX_FILTER_TYPE;

                // The default folder is applied only while no path is stored. After that, the
                // stored value is used as the starting directory.
                if (strExecutablePath == null)
                {
                    //captures the path where App is installed
                    strExecutablePath = Common.Utilities.glCommonFolderLocationString + "\\Dcx\\";
                }
                //Files are been taken from App installed Directory if no previous directory info is available
                openFileDialog.InitialDirectory = strExecutablePath;
                // Restores the process current directory after the dialog closes, so browsing does
                // not change how relative paths are resolved elsewhere.
                openFileDialog.RestoreDirectory = true;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    //New file and old file path
                    if (strExecutablePath == openFileDialog.FileName && Document.CData.DCXFileOpened)
                    {
                        //Already opened file, give error
                        MessageBox.Show(openFileDialog.FileName + MessageResource.ValidationForFileOpen, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // Files without a .dcx or .zdx ending are rejected here even if the dialog
                    // filter was bypassed by typing a name.
                    if (!IsValidFileFormat(openFileDialog.FileName))
                    {
                        MessageBox.Show(MessageResource.InvalidFileFormat, UIManager.TrimAppName(UIManager.AppName), System.Windows.Forms.MessageBoxButtons.OK);
                        return;
                    }
                    string fileName = openFileDialog.FileName;
                    FileInfo filePath = new FileInfo(fileName);
                    // A file that no longer exists is ignored silently, with no message to the
                    // user.
                    if (!filePath.Exists)
                    {
                        return;
                    }
                    else
                    {
                        // Order matters: the file is loaded first, then the stored report settings
                        // are applied on the first load, and only then are the menus re-enabled
                        // for the new state.
                        OpenDownloadFile(fileName, sender, e);
                        UpdateReportSettingsIfFirstLoad();

                        CloseAllButThisMenuEnabling();
                    }
                }
            }
            catch (ThreadAbortException exception)
            {
                // Without ResetAbort the runtime raises the ThreadAbortException again at the end
                // of this catch block. Cancelling it lets the UI thread keep running after the
                // error is logged.
                Thread.ResetAbort();
                Common.AuditHandler.LogError(exception.StackTrace);
            }
            catch (Exception exception)
            {
                // Any other failure while opening is only logged. The user sees no message, and
                // the previous file state is left as it was.
                Common.AuditHandler.LogError(exception.StackTrace);
            }
        }

        private void UpdateReportSettingsIfFirstLoad()
        {
            //Apply the Synchroscroll setting from the settings
            if (isFirstLoad && Common.Utilities.glbReportsSyncScrollState)
            {
                // The handler is called with null sender and args, so it must not depend on them.
                // It runs before the UIManager flags are copied, and the assignment just below
                // then writes the stored sync-scroll value whatever the handler left there.
                menuItemSynchronizedScrolling_Click(null, null);
            }
            if (isFirstLoad)
            {
                UIManager.SynchronizedScroll = Common.Utilities.glbReportsSyncScrollState;
                UIManager.ReportSettingsEvents = Common.Utilities.glbReportsEventsOn;
                UIManager.ReportSettingsCrossHair = Common.Utilities.glbReportsCrossHairOn;
                UIManager.ReportSettingsAcronym = Common.Utilities.glbReportsAcronymOn;
                UIManager.ReportSettingsLegends = Common.Utilities.glbReportsLegendsOn;
                UIManager.ReportSettingsBreaks = Common.Utilities.glbReportsBreakOn;
            }
            // Cleared whether or not the block above ran, so the stored report settings are
            // applied at most once in the form's lifetime. Later file opens keep whatever the user
            // has changed since.
            isFirstLoad = false;
        }
        //End of Method

        private bool IsValidFileFormat(string fileName)
        {
            string ext = string.Empty;
            // The last four characters are taken as the extension, e.g. "trip.dcx" gives ".dcx".
            // ToUpper makes the check case-insensitive, so "TRIP.Zdx" passes too. A name shorter
            // than four characters makes Substring throw, and the caller's catch only logs it.
            ext = fileName.Substring((fileName.Length) - 4, 4);
            if (ext.ToUpper() == ".DCX" || ext.ToUpper() == ".ZDX")
            {
                return true;
            }
            return false;
        }
        //End of Method

        /// <summary>
        /// Menu Event handler for Graph View temperature screen for selective sensors
        /// </summary>
        /// <param name="sender">Temperature Menu under Graph</param>
        /// <param name="e">Click event</param>
        private void menuItemTemperature_Click(object sender, EventArgs e)
        {
            try
            {
                // The string key ties this window to the key lists in the File menu and
                // print-header handlers. Renaming it in one place only drops the screen from those
                // menu rules.
                ToolWindow toolWindow = dockManager.ToolWindows["Temperature"];
                if (toolWindow == null)
                {
                    BaseForm temp = new Reports_GraphView(this, GraphType.Temperature);
                    toolWindow = CreateToolWindow(temp, "Temperature");
                }
                // The first control of the window must be a Reports_GraphView. Otherwise the "as"
                // cast yields null, the call throws, and the catch below only logs it.
                if (UIManager.SynchronizedScroll)
                {
                    (toolWindow.Controls[0] as Reports_GraphView).SwitchOnCrossHair();
                }
                toolWindow.Activate();                    //Bring it to focus
                // Only the temperature screen forces the tabbed-document state here. The other
                // graph screens keep whatever state the dock manager gives them.
                toolWindow.State = ToolWindowState.TabbedDocument;
                // The ContainsKey guard keeps Add from throwing on a duplicate key, so each screen
                // is recorded as hidden only once.
                if (toolWindow.State == ToolWindowState.Hidden && !lstHiddenScreens.ContainsKey(toolWindow.Key))
                {
                    lstHiddenScreens.Add(toolWindow.Key, true);
                    ActivateLastToolWindow();
                }

                CloseAllButThisMenuEnabling();
            }
            catch (Exception exception)
            {
                Common.AuditHandler.LogError(exception.StackTrace);
            }
        }
        //End of Method

        /// <summary>
        /// Menu Event handler for Graph View pressure screen for selective sensors
        /// </summary>
        /// <param name="sender">Pressure menu item</param>
        /// <param name="e">Click event</param>
        private void menuItemPressure_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs on every call, before the lookup, so the documents already open are
                // re-tiled even when the pressure window already exists.
                dockManager.TileDocumentsHorizontally();    //Allows multiple rendering Options
                ToolWindow toolWindow = dockManager.ToolWindows["Pressure"];
                if (toolWindow == null)
                {
                    BaseForm pressure = new Reports_GraphView(this, GraphType.Pressure);
                    toolWindow = CreateToolWindow(pressure, "Pressure");
                }
                if (UIManager.SynchronizedScroll)
                {
                    (toolWindow.Controls[0] as Reports_GraphView).SwitchOnCrossHair();
                }
                toolWindow.Activate();
                if (toolWindow.State == ToolWindowState.Hidden && !lstHiddenScreens.ContainsKey(toolWindow.Key))
                {
                    lstHiddenScreens.Add(toolWindow.Key, true);
                    ActivateLastToolWindow();
                }

                CloseAllButThisMenuEnabling();
            }
            catch (Exception exception)
            {
                Common.AuditHandler.LogError(exception.StackTrace);
            }
        }
        //End of Method

        /// <summary>
        /// Menu Event handler for displaying the Quick Link Toolbox
        /// </summary>
        /// <param name="sender">ToolBox menu item</param>
        /// <param name="e">Click event</param>
        private void menuItemToolbox_CheckedChanged(Object sender, EventArgs e)
        {
            ToolWindow toolWindow = dockManager.ToolWindows[typeof(QuickLink).FullName];
            if (toolWindow == null)
            {
                return;
            }
            // The check state is read from the menu item, not from the sender, so this handler can
            // also be called directly with null arguments.
            if (menuItemToolbox.CheckState == CheckState.Checked)       //State of the tool box
            {
                toolWindow.Show();      //DockManager Instance
            }
            else
            {
                toolWindow.Close();     // Closes ToolBox
            }
        }
        //End of Method

        /// <summary>
        /// Menu Event handler for displaying the Quick Link Reports
        /// </summary>
        /// <param name="sender">ToolBox menu item</param>
        /// <param name="e">CheckedChanged event</param>
        private void menuItemTRUviewQuickLink_CheckedChanged(Object sender, EventArgs e)
        {
            ToolWindow toolWindow = dockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];
            if (toolWindow == null)
            {
                return;
            }
            // The menu check state decides between showing and closing. A direct call with null
            // arguments relies on the state having been toggled first.
            if (menuItemTRUviewQuickLink.CheckState == CheckState.Checked)       //Quick link reports
            {
                toolWindow.Show();
            }
            else
            {
                toolWindow.Close();     // Closes ToolBox
            }
        }
        //End of Method

        /// <summary>
        /// Event handler for Quick link menu Trview displays Quick link report bar
        /// </summary>
        /// <param name="sender">Reports Quick link Menu item</param>
        /// <param name="e">Click event</param>
        public void menuItemReportsQuickLink_Click(object sender, EventArgs e)
        {
            ToolWindow toolWindow = dockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];  // True view's quick link 
            try
            {
                // The check is toggled and the handler is called explicitly, so the quick link
                // window is shown or closed before its docking is adjusted below.
                menuItemTRUviewQuickLink.Checked = !menuItemTRUviewQuickLink.Checked;      //Quick link under Menu
                menuItemTRUviewQuickLink_CheckedChanged(null, null);                //quick link changed event
                // When the window already exists, this path repositions it and returns early. It
                // skips the item enabling, auto-hide handling and event wiring further down.
                if (toolWindow != null)
                {
                    // When reports are set to auto-hide and the menu is now checked, a window that
                    // is not docked is auto-hidden and a docked one is docked left again. When the
                    // menu is unchecked, nothing here moves the window.
                    if (Common.Utilities.glbReportsAutohidden == true)
                    {
                        if (menuItemTRUviewQuickLink.Checked == true)
                        {
                            if (toolWindow.State != ToolWindowState.Docked)
                            {
                                toolWindow.AutoHide();                                        //autohide the view
                            }
                            else
                            {
                                toolWindow.DockTo(dockManager, DockOperationType.DockLeft);    //Left dock
                            }
                        }
                    }
                    else
                    {
                        //ToolWindow defaulted as floating initialized in Dockmanager
                        if (menuItemTRUviewQuickLink.Checked == true)
                        {
                            toolWindow.DockTo(dockManager, DockOperationType.DockLeft);    // to left dock
                        }
                    }
                    ((toolWindow.Controls[0]) as Reports_QuickLinks).FormClose = false;
                    return;
                }
                // Creation path: the window is docked left first and then locked against dragging,
                // floating, resizing and unpinning. Setting these after DockTo keeps the first
                // placement from being blocked by the locks.
                if (toolWindow == null)
                {
                    //init tool bar with dockmanager docked.
                    Form reports = new Reports_QuickLinks(this);
                    toolWindow = CreateQuickWindow(reports);
                    toolWindow.Closed += new TabbedMdiWindowEventHandler(OnQuickLinkReportsClosed);
                    toolWindow.DockTo(dockManager, DockOperationType.DockLeft);     //Docked To Left
                    //To synchronize the DockChangedEvent with the Reports QuickLink MenuItem's CheckedChanged
                    toolWindow.DockChanged += new EventHandler(OnToolWindowStyleChanged);
                    toolWindow.StyleChanged += new EventHandler(OnToolWindowQuickContextMenuChanged);
                    //Not allow dragging tool window
                    toolWindow.CanDrag = DefaultableBoolean.False;
                    //not to be floated
                    toolWindow.CanFloat = DefaultableBoolean.False;
                    //not to be resized
                    toolWindow.CanResize = DefaultableBoolean.False;
                    //will not be unpinned
                    toolWindow.CanAttach = DefaultableBoolean.False;
                }
                toolWindow.Activate();
                Reports_QuickLinks isReportsControlsDisable = ((toolWindow.Controls[0]) as Reports_QuickLinks);
                // Quick link items are enabled exactly when isReportsControlsDisabled is false.
                if (isReportsControlsDisabled)
                {
                    isReportsControlsDisable.EnableDisableQuicklinkItems(false);
                }
                else
                {
                    isReportsControlsDisable.EnableDisableQuicklinkItems(true);
                }
                // DefaultableBoolean has a third, default value. The checks below use "!= False",
                // so they also run when CanAutoHide is left at its default, while this call needs
                // an explicit True.
                if (toolWindow.CanAutoHide == DefaultableBoolean.True)
                {
                    toolWindow.AutoHide();
                }

                if (Common.Utilities.glbReportsAutohidden == true)
                {
                    if (toolWindow != null && toolWindow.CanAutoHide != DefaultableBoolean.False)
                    {
                        toolWindow.State = ToolWindowState.Hidden;      //Hide the window
                    }
                }
                else
                {
                    if (toolWindow != null && toolWindow.CanAutoHide != DefaultableBoolean.False)
                    {
                        toolWindow.State = ToolWindowState.Docked;      //Keeps it docked tools
                        // isDock is set only when the window is kept docked. It is left unchanged
                        // on the hidden path.
                        isDock = true;
                    }
                }
                // Both handlers are also attached in the creation branch above, so after the first
                // creation each is subscribed twice. Every call that reaches this point adds one
                // more subscription.
                toolWindow.DockChanged += new EventHandler(OnToolWindowStyleChanged);
                toolWindow.StyleChanged += new EventHandler(OnToolWindowQuickContextMenuChanged);
                isReportsControlsDisable.FormClose = false;
            }
            catch (Exception exception)
            {
                // This handler logs the whole exception through ZenithExceptionHandler, not just
                // the stack trace as most handlers in this form do.
                Common.ZenithExceptionHandler.LogExceptions(exception);
            }
        }
        //End of Method

        /// <summary>
        /// Menu Event handler for Graph View voltage screen for selective sensors
        /// </summary>
        /// <param name="sender">Voltage menu item</param>
        /// <param name="e">Click event</param>
        private void menuItemVoltage_Click(object sender, EventArgs e)
        {
            try
            {
                ToolWindow toolWindow = dockManager.ToolWindows["Voltage"];
                if (toolWindow == null)
                {
                    BaseForm voltage = new Reports_GraphView(this, GraphType.Voltage);
                    toolWindow = CreateToolWindow(voltage, "Voltage");
                }
                if (UIManager.SynchronizedScroll)
                {
                    (toolWindow.Controls[0] as Reports_GraphView).SwitchOnCrossHair();
                }
                toolWindow.Activate();                    //Bring it to focus
                if (toolWindow.State == ToolWindowState.Hidden && !lstHiddenScreens.ContainsKey(toolWindow.Key))
                {
                    lstHiddenScreens.Add(toolWindow.Key, true);
                    ActivateLastToolWindow();
                }

                CloseAllButThisMenuEnabling();
            }
            catch (Exception exception)
            {
                Common.AuditHandler.LogError(exception.StackTrace);
            }
        }
        //End of Method

        /// <summary>
        /// Menu Event handler for Graph View percentages screen for selective sensors
        /// </summary>
        /// <param name="sender">Percentages menu item</param>
        /// <param name="e">Click event</param>
        private void menuItemPercents_Click(object sender, EventArgs e)
        {
            try
            {
                ToolWindow toolWindow = dockManager.ToolWindows["Percent"];
                if (toolWindow == null)
                {
                    BaseForm percent = new Reports_GraphView(this, GraphType.Percent);
                    toolWindow = CreateToolWindow(percent, "Percent");
                }
                if (UIManager.SynchronizedScroll)
                {
                    (toolWindow.Controls[0] as Reports_GraphView).SwitchOnCrossHair();
                }
                toolWindow.Activate();                    //Bring it to focus
                if (toolWindow.State == ToolWindowState.Hidden && !lstHiddenScreens.ContainsKey(toolWindow.Key))
                {
                    lstHiddenScreens.Add(toolWindow.Key, true);
                    ActivateLastToolWindow();
                }

                CloseAllButThisMenuEnabling();
            }
            catch (Exception exception)
            {
                Common.AuditHandler.LogError(exception.StackTrace);
            }
        }
        //End of Method

        /// <summary>
        /// Menu Event handler for Graph View current screen for selective sensors
        /// </summary>
        /// <param name="sender">current menu item</param>
        /// <param name="e">Click event</param>
        private void menuItemCurrent_Click(object sender, EventArgs e)
        {
            try
            {
                ToolWindow toolWindow = dockManager.ToolWindows["Current"];
                if (toolWindow == null)
                {
                    BaseForm current = new Reports_GraphView(this, GraphType.Current);
                    toolWindow = CreateToolWindow(current, "Current");
                }
                if (UIManager.SynchronizedScroll)
                {
                    (toolWindow.Controls[0] as Reports_GraphView).SwitchOnCrossHair();
                }
                toolWindow.Activate();
                if (toolWindow.State == ToolWindowState.Hidden && !lstHiddenScreens.ContainsKey(toolWindow.Key))
                {
                    lstHiddenScreens.Add(toolWindow.Key, true);
                    ActivateLastToolWindow();
                }

                CloseAllButThisMenuEnabling();
            }
            catch (Exception exception)
            {
                Common.AuditHandler.LogError(exception.StackTrace);
            }
        }
        //End of Method

        /// <summary>
        /// Menu Event handler for Graph View RPM screen for selective sensors
        /// </summary>
        /// <param name="sender">RPM menu item</param>
        /// <param name="e">Click event</param>
        private void menuItemRPM_Click(object sender, EventArgs e)
        {
            try
            {
                ToolWindow toolWindow = dockManager.ToolWindows["RPM"];
                if (toolWindow == null)
                {
                    BaseForm temp = new Reports_GraphView(this, GraphType.RPM);
                    toolWindow = CreateToolWindow(temp, "RPM");
                }
                if (UIManager.SynchronizedScroll)
                {
                    (toolWindow.Controls[0] as Reports_GraphView).SwitchOnCrossHair();
                }
                toolWindow.Activate();                    //Bring it to focus
                if (toolWindow.State == ToolWindowState.Hidden && !lstHiddenScreens.ContainsKey(toolWindow.Key))
                {
                    lstHiddenScreens.Add(toolWindow.Key, true);
                    ActivateLastToolWindow();
                }

                CloseAllButThisMenuEnabling();
            }
            catch (Exception exception)
            {
                Common.AuditHandler.LogError(exception.StackTrace);
            }
        }
        //End of Method

        /// <summary>
        /// Menu Event handler for Graph View AllSensors screen for selective sensors
        /// </summary>
        /// <param name="sender">all sensors menu item</param>
        /// <param name="e">Click event</param>
        private void menuItemAllSensors_Click(object sender, EventArgs e)
        {
            try
            {
                ToolWindow toolWindow = dockManager.ToolWindows["AllSensors"];
                if (toolWindow == null)
                {
                    BaseForm temp = new Reports_GraphView(this, GraphType.AllSensors);
                    toolWindow = CreateToolWindow(temp, "AllSensors");
                }
                if (UIManager.SynchronizedScroll)
                {
                    (toolWindow.Controls[0] as Reports_GraphView).SwitchOnCrossHair();
                }
                toolWindow.Activate();                    //Bring it to focus
                if (toolWindow.State == ToolWindowState.Hidden && !lstHiddenScreens.ContainsKey(toolWindow.Key))
                {
                    lstHiddenScreens.Add(toolWindow.Key, true);
                    ActivateLastToolWindow();
                }

                CloseAllButThisMenuEnabling();
            }
            catch (Exception exception)
            {
                Common.AuditHandler.LogError(exception.StackTrace);
            }
        }
        //End of Method

        /// <summary>
        /// Select SensorsFilter form conformation whether to select Sensors
        /// </summary>
        /// <param name="sender">Select Sensors Menu item under Reports</param>
        /// <param name="e">Click event</param>
        private void menuItemSelectSensors_Click(object sender, EventArgs e)
        {
            try
            {
                Form reports = new Reports_SensorFilter(this);
                reports.Activate();
                // ShowDialog blocks until the filter dialog closes, so the status update and menu
                // text below read the filter flag as the dialog left it.
                reports.ShowDialog();
                ToolWindow qlinkWindow = dockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];     // request for navigate qlink tab only.
                if (qlinkWindow != null)
                {
                    (qlinkWindow.Controls[0] as Reports_QuickLinks).updateSensorFilterStatus();
                }
                if (Common.Utilities.isSelectSensorFilter)
                {
                    // The menu text shows whether a sensor filter is active, so it has to be
                    // refreshed after each dialog.
                    menuItemSelectSensors.Text = ControlResource.Reports_QuickLinks_SelectSensors_Filter;
                }
                else
                {
                    menuItemSelectSensors.Text = ControlResource.Reports_QuickLinks_SelectSensors;
                }
            }
            catch (Exception exception)
            {
                Common.AuditHandler.LogError(exception.StackTrace);
            }
        }
        //End of Method

        /// <summary>
        /// Tabular view for both sensors and events
        /// </summary>
        /// <param name="sender">sensors and events menu item</param>
        /// <param name="e">Click event</param>
        private void menuItemSensorsAndEvents_Click(object sender, EventArgs e)
        {
            try
            {
                ToolWindow toolWindow = dockManager.ToolWindows["TextView_SensorsAndEvents"];
                if (toolWindow == null)
                {
                    BaseForm temp = new Reports_TextView(TextViewType.SensorAndEvents, this);
                    toolWindow = CreateToolWindow(temp, "TextView_SensorsAndEvents");           //move to new TabWindow container, when ToolWindow doesn't exist.
                    // Only on creation is this view moved into its own horizontal tab group.
                    // Reopening an existing window leaves it where the user put it.
                    toolWindow.MoveToNewHorizontalTabbedMdiContainer();
                }
                // The caption is reset on every call, not only when the window is created.
                toolWindow.Text = ControlResource.Reports_QuickLinks_SensorAndEvents;
                toolWindow.Activate();                    //Bring it to focus
                if (toolWindow.State == ToolWindowState.Hidden && !lstHiddenScreens.ContainsKey(toolWindow.Key))
                {
                    lstHiddenScreens.Add(toolWindow.Key, true);
                    ActivateLastToolWindow();
                }

                CloseAllButThisMenuEnabling();
            }
            catch (Exception exception)
            {
                Common.AuditHandler.LogError(exception.StackTrace);
            }
        }
        //End of Method

        /// <summary>
        /// Tabular view for sensors
        /// </summary>
        /// <param name="sender">sensor data menu item</param>
        /// <param name="e">Click event</param>
        private void menuItemSensorData_Click(object sender, EventArgs e)
        {
            try
            {
                ToolWindow toolWindow = dockManager.ToolWindows["TextView_Sensors"];
                if (toolWindow == null)
                {
                    BaseForm temp = new Reports_TextView(TextViewType.Sensors, this);
                    toolWindow = CreateToolWindow(temp, "TextView_Sensors");
                }
                toolWindow.Text = ControlResource.Reports_QuickLinks_SensorData;
                toolWindow.Activate();                    //Bring it to focus
                if (toolWindow.State == ToolWindowState.Hidden && !lstHiddenScreens.ContainsKey(toolWindow.Key))
                {
                    lstHiddenScreens.Add(toolWindow.Key, true);
                    ActivateLastToolWindow();
                }

                CloseAllButThisMenuEnabling();
            }
            catch (Exception exception)
            {
                Common.AuditHandler.LogError(exception.StackTrace);
            }
        }
        //End of Method

        /// <summary>
        /// Enables the file format in the QuickLink toolbar
        /// </summary>
        /// <param name="sender">Reports</param>
        /// <param name="e">Click event</param>
        private void menuItemReports_Click(object sender, EventArgs e)
        {
            try
            {
                ToolWindow quickLink = dockManager.ToolWindows[typeof(QuickLink).FullName];
                ToolWindow qlinkWindow = dockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];
                // Only calls that come from something other than menuItemReports itself touch the
                // quick link windows. Opening the Reports menu directly just refreshes the
                // recent-file entries below. A null sender casts to null and takes the quick link
                // path.
                if ((ToolStripMenuItem)sender != menuItemReports)
                {
                    //Don't move from report view to quick link if open from menu link.
                    Control qlink = qlinkWindow != null ? qlinkWindow.Controls[0] : null;
                    if (isReportsQuickLinkClicked)
                    {
                        if (quickLink != null)
                        {
                            if (qlinkWindow != null)
                            {
                                // The window is auto-hidden and then hidden before being activated
                                // again, so the report view keeps focus until the quick link
                                // window is reactivated.
                                qlinkWindow.AutoHide();
                                qlinkWindow.Hide();
                            }
                            if (qlinkWindow == null)
                            {
                                Form reports = new Reports_QuickLinks(this);
                                qlinkWindow = CreateQuickWindow(reports);
                                qlinkWindow.Activate();
                            }
                            qlinkWindow.Activate();
                            Reports_QuickLinks reportQuick = qlinkWindow.Controls[0] as Reports_QuickLinks;
                            // With no DCX file open, the quick link items are disabled so no
                            // report can be started without data.
                            if (!CData.DCXFileOpened)
                            {
                                reportQuick.EnableDisableQuicklinkItems(false);
                            }
                            reportQuick.FormClose = false;
                        }
                        // Reset so the hide-and-reactivate sequence runs only once per setting of
                        // isReportsQuickLinkClicked. Later calls only reactivate the window.
                        isReportsQuickLinkClicked = false;
                    }
                    else if (qlinkWindow != null)
                    {
                        qlinkWindow.Activate();
                    }
                }
                // Each recent-file item is shown only when its index exists and the entry is not
                // null or empty. For example, { "a.dcx", "" } shows only the first item, and an
                // empty array hides all three.
                if (strRecentFiles.Length > 2)
                {
                    if (string.IsNullOrEmpty(strRecentFiles[2]))
                    {
                        menuItemRecentFile3.Visible = false;
                    }
                    else
                    {
                        menuItemRecentFile3.Visible = true;
                        menuItemRecentFile3.Text = strRecentFiles[2];
                    }
                }
                else
                {
                    menuItemRecentFile3.Visible = false;
                }
                if (strRecentFiles.Length > 1)
                {
                    if (string.IsNullOrEmpty(strRecentFiles[1]))
                    {
                        menuItemRecentFile2.Visible = false;
                    }
                    else
                    {
                        menuItemRecentFile2.Visible = true;
                        menuItemRecentFile2.Text = strRecentFiles[1];
                    }
                }
                else
                {
                    menuItemRecentFile2.Visible = false;
                }
                if (strRecentFiles.Length > 0)
                {
                    if (string.IsNullOrEmpty(strRecentFiles[0]))
                    {
                        menuItemRecentFile1.Visible = false;
                    }
                    else
                    {
                        menuItemRecentFile1.Visible = true;
                        menuItemRecentFile1.Text = strRecentFiles[0];
                    }
                }
                else
                {
                    menuItemRecentFile1.Visible = false;
                }
            }
            catch (Exception exception)
            {
                Common.ZenithExceptionHandler.LogExceptions(exception);
            }
        }
        //End of Method

        /// <summary>
        /// Tabular view for events
        /// </summary>
        /// <param name="sender">Event data menu item</param>
        /// <param name="e">Click event</param>
        private void menuItemEventData_Click(object sender, EventArgs e)
        {
            try
            {
                ToolWindow toolWindow = dockManager.ToolWindows["TextView_Events"];
                if (toolWindow == null)
                {
                    BaseForm temp = new Reports_TextView(TextViewType.Events, this);
                    toolWindow = CreateToolWindow(temp, "TextView_Events");
                }
                toolWindow.Text = ControlResource.Reports_QuickLinks_EventData;
                toolWindow.Activate();                    //Bring it to focus
                if (toolWindow.State == ToolWindowState.Hidden && !lstHiddenScreens.ContainsKey(toolWindow.Key))
                {
                    lstHiddenScreens.Add(toolWindow.Key, true);
                    ActivateLastToolWindow();
                }
                CloseAllButThisMenuEnabling();
            }
            catch (Exception exception)
            {
                Common.AuditHandler.LogError(exception.StackTrace);
            }
        }
        //End of Method

        /// <summary>
        /// Menu Event handler used to Include Reefer Header in the Print Screen
        /// </summary>
        /// <param name="sender">Print Header context menu item</param>
        /// <param name="e">Click event</param>
        private void menuItemSetPrintHeader_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts true and stays true for every window except the seven graph keys and
                // TextView_TabularView. It also stays true when no document is selected.
                bool isTabularview = true;
                TabbedMdiWindow toolWindow = dockManager.SelectedDocument;
                if (toolWindow != null)
                {
                    if (toolWindow.Key == "TextView_TabularView" || toolWindow.Key == "Current" || toolWindow.Key == "Percent" || toolWindow.Key == "Voltage" || toolWindow.Key == "Temperature" || toolWindow.Key == "Pressure" || toolWindow.Key == "RPM" || toolWindow.Key == "AllSensors")
                    {
                        isTabularview = false;
                    }
                }
                PrintHeaderLine header = new PrintHeaderLine(isTabularview);
                header.ShowDialog();
            }
            catch (Exception exception)
            {
                Common.AuditHandler.LogError(exception.StackTrace);
            }
        }

        /// <summary>
        /// File menu event handler to enable/disable submenu options
        /// </summary>
        /// <param name="sender">File menu</param>
        /// <param name="e">Click event</param>
        private void menuItemFile_Click(object sender, EventArgs e)
        {
            try
            {
                bool isReeferView = false;
                // Hidden at the start of every refresh so the IntelliSet print items stay visible
                // only while a reefer screen is selected.
                menuItemprintIntelliset.Visible = false;
                menuItemprintIntellisetPreview.Visible = false;
                TabbedMdiWindow toolWindow = dockManager.SelectedDocument;
                // Close-menu rules: with no open documents all three close items are off. With
                // one, only Close is on. With two or more, all three are on.
                if (dockManager.ActiveDocuments.Count == 0)
                {
                    menuItemClose.Enabled = false;
                    menuItemCloseAll.Enabled = false;
                    menuItemCloseAllButThisOne.Enabled = false;
                }
                else if (dockManager.ActiveDocuments.Count == 1)
                {
                    menuItemClose.Enabled = true;
                    menuItemCloseAll.Enabled = false;
                    menuItemCloseAllButThisOne.Enabled = false;
                }
                else
                {
                    menuItemClose.Enabled = true;
                    menuItemCloseAll.Enabled = true;
                    menuItemCloseAllButThisOne.Enabled = true;
                }

                if (toolWindow != null)     //Reports have a different ToolBox window
                {
                    // These keys must match the keys passed to CreateToolWindow by the screen
                    // handlers. A screen whose key is missing here gets page header, print and
                    // preview disabled.
                    if (toolWindow.Key == "Temperature" || toolWindow.Key == "Pressure" || toolWindow.Key == "Voltage" || toolWindow.Key == "Percent" || toolWindow.Key == "Current"
                        || toolWindow.Key == "RPM" || toolWindow.Key == "AllSensors" || toolWindow.Key == "TextView_SensorsAndEvents" || toolWindow.Key == "TextView_Sensors" || toolWindow.Key == "TextView_Events"
                        || toolWindow.Key == "TextView_TabularView" || toolWindow.Key == "ReeferSetupLive" || toolWindow.Key == "CreateEditDotSetFile"
                        || toolWindow.Key == "TextView_TabularZAXView"
                        )
                    {
                        // The reefer setup screens print through the IntelliSet items instead of
                        // the page header, so those items are shown only for these two keys.
                        if (toolWindow.Key == "ReeferSetupLive" || toolWindow.Key == "CreateEditDotSetFile")
                        {
                            isReeferView = true;
                            //No need page header for Printer InteliSet/Preview menu
                            menuItemSetPrintHeader.Enabled = false;
                            //Add show logic for Print Intelliset Menu and Print Intelliset Preview Menu.
                            menuItemprintIntelliset.Visible = true;
                            menuItemprintIntellisetPreview.Visible = true;
                            menuItemprintIntellisetPreview.Enabled = true;

                            //Change the text of Print Intelliset Menu and Print Intelliset Preview Menu depends on pages
                            menuItemPrint.Enabled = false;
                            menuItemPrintPreview.Enabled = false;
                            // The match on the caption is exact and case-sensitive, so both
                            // "IntelliSet" and "Intelliset" are listed. Every branch re-enables
                            // Print and Print Preview, so they end enabled for any caption. The
                            // switch only chooses the menu texts.
                            switch (toolWindow.Text)
                            {
                                case "Maintenance":
                                    menuItemPrint.Enabled = true;
                                    menuItemPrintPreview.Enabled = true;
                                    menuItemprintIntelliset.Text = ControlResource.MainForm_menuItemPrintIntelliSet_Maint_Text;
                                    menuItemprintIntellisetPreview.Text = ControlResource.MainForm_menuItemPrintIntelliSetPreview_Maint_Text;
                                    break;
                                case "View IntelliSet":
                                case "IntelliSet":
                                case "Intelliset":
                                    menuItemPrint.Enabled = true;
                                    menuItemPrintPreview.Enabled = true;
                                    menuItemprintIntelliset.Text = ControlResource.MainForm_menuItemPrintIntelliSet_Text;
                                    menuItemprintIntellisetPreview.Text = ControlResource.MainForm_menuItemPrintIntelliSetPreview_Text;
                                    break;
                                case "Configuration":
                                    menuItemPrint.Enabled = true;
                                    menuItemPrintPreview.Enabled = true;
                                    menuItemprintIntelliset.Text = ControlResource.MainForm_menuItemPrintIntelliSet_Config_Text;
                                    menuItemprintIntellisetPreview.Text = ControlResource.MainForm_menuItemPrintIntelliSetPreview_Config_Text;
                                    break;
                                default:
                                    menuItemPrint.Enabled = true;
                                    menuItemPrintPreview.Enabled = true;
                                    menuItemprintIntelliset.Text = ControlResource.MainForm_menuItemPrintIntelliSet_ReeferLive_Text;
                                    menuItemprintIntellisetPreview.Text = ControlResource.MainForm_menuItemPrintIntelliSetPreview_ReeferLive_Text;
                                    break;
                            }
                        }
                        else
                        {
                            menuItemSetPrintHeader.Enabled = true;
                            //Hid print Intelliset Menu and Print Intelliset Preview Menu.
                            menuItemprintIntelliset.Visible = false;
                            menuItemprintIntellisetPreview.Visible = false;
                        }
                        //To check whether the print screen valid for report views only
                        if (!isReeferView)
                        {
                            // Tabular views keep Print Preview but never the IntelliSet preview,
                            // which applies only to reefer screens.
                            if (toolWindow.Key == "TextView_TabularView" || toolWindow.Key == "TextView_TabularZAXView")
                            {
                                menuItemPrintPreview.Enabled = true;
                                menuItemprintIntellisetPreview.Enabled = false;
                            }
                            else
                            {
                                menuItemPrintPreview.Enabled = true;
                            }
                            menuItemPrint.Enabled = true;
                        }
                    }
                    else
                    {
                        //To disable the Page Header Menu
                        menuItemSetPrintHeader.Enabled = false;
                        menuItemPrintPreview.Enabled = false;
                        menuItemPrint.Enabled = false;
                    }
                }
                else
                {
                    //To disable the Page Header Menu
                    menuItemSetPrintHeader.Enabled = false;
                    menuItemPrintPreview.Enabled = false;
                    menuItemPrint.Enabled = false;
                }
            }
            catch (Exception exception)
            {
                Common.AuditHandler.LogError(exception.StackTrace);
            }
        }
        //End of Method

        /// <summary>
        /// Mouse hover on file menu refresh the menu states
        /// </summary>
        /// <param name="sender">File Menu</param>
        /// <param name="e">Mouse Hover</param>
        private void menuItemFile_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // Hovering runs the same enable/disable logic as clicking, so the submenu states
                // are current before the user opens the menu.
                menuItemFile_Click(sender, e);
            }
            catch (Exception exception)
            {
                Common.AuditHandler.LogError(exception.StackTrace);
            }
        }
        //End of Method

        /// <summary>
        /// Menu Event handler for selective events from the events filter list  
        /// </summary>
        /// <param name="sender">Selective Events Menu item</param>
        /// <param name="e">Click event</param>
        private void OnSelectEventsMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                Form reports = new Reports_EventsFilter(this);
                reports.Activate();
                reports.ShowDialog();
                ToolWindow qlinkWindow = dockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];     // request for navigate qlink tab only.
                if (qlinkWindow != null)
                {
                    (qlinkWindow.Controls[0] as Reports_QuickLinks).updateEventFilterStatus();
                }
                // The menu text shows whether an events filter is active, using the flag as the
                // dialog left it.
                if (Common.Utilities.isSelectEventsFilter)
                {
                    menuItemSelectEvents.Text = ControlResource.Reports_QuickLinks_SelectEvents_Filter;
                }
                else
                {
                    menuItemSelectEvents.Text = ControlResource.Reports_QuickLinks_SelectEvents;
                }
            }
            catch (Exception exception)
            {
                Common.AuditHandler.LogError(exception.StackTrace);
            }
        }
        //End of Method

        /// <summary>
        /// Menu Event handler for Date Filter 
        /// </summary>
        /// <param name="sender">Selective Events Menu item</param>
        /// <param name="e">Click event</param>
        private void OnDateRangeMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                Form reports = new Reports_DateFilter(this);
                reports.Activate();
                // Unlike the sensor and events filters, nothing on the quick link panel or menu is
                // refreshed after the date dialog closes.
                reports.ShowDialog();
            }
            catch (Exception exception)
            {
                Common.AuditHandler.LogError(exception.StackTrace);
            }
        }
        //End of Method
    }
}
