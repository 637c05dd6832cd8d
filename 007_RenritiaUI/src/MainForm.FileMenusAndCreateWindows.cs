/*
 * MainForm's handlers for the file and report menus, the recent-file list, controller status
 * events and the search box, plus helpers that host BaseForm screens in the Actipro dock manager
 * and find menu items by name. Tool windows are found again through their Key, which is either the
 * hosted form's full type name or a string the caller passes, such as "TextView_TabularZAXView".
 * The same key must therefore be used to create, look up and dispose a view. The handlers share
 * the paths strExecutablePath and strExecutablePathZAX, the CData and CDataZAX stores and the
 * search form. Opening a file sets a path and loads data, and exiting reports clears the search
 * lists and disposes both stores. Quick-link commands go through InvokeMenuClick, which finds the
 * menu item by name and performs its click.
 */
#region Using Directives

using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using ActiproSoftware.UIStudio;
using ActiproSoftware.UIStudio.Dock;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.DataLink;
using Renritia.Driver;
using Renritia.Document;
using Utilities = Renritia.Document.Utilities;
using static Renritia.Document.Enumerations;
using Renritia.UI.Properties;
using Renritia.Communication;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms;
using System.Data.SQLite;
using System.ServiceProcess;
#endregion



namespace Renritia.UI
{
    public partial class MainForm : Form
    {
        #region Recently Opened File

        /// <summary>
        /// Recent file click event handler to open the DCX files
        /// </summary>
        /// <param name="sender">Source object</param>
        /// <param name="e">Event arguments</param>
        private void OnRecentFileMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // A read-only database stops the open before the path is even looked at; the same
                // guard comes first when a ZAX file is opened.
                if (CheckWhetherDatabasesAreReadOnly())
                {
                    ShowDBReadOnlyException();
                    return;
                }

                // The clicked item's caption is the full file path, so the text serves as the path
                // after surrounding spaces are trimmed.
                string fileName = sender.ToString().Trim();
                if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                {
                    // Only a file that exists is checked for format; a path that is missing or
                    // empty goes to the removal prompt instead.
                    if (!IsValidFileFormat(fileName))
                    {
                        MessageBox.Show(MessageResource.InvalidFileFormat, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK);
                        return;
                    }

                    OpenRecentReports(fileName, sender, e);
                }
                else
                {
                    // Answering Yes removes the path from the recent list; answering No leaves the
                    // list unchanged.
                    if (MessageBox.Show("\"" + Path.GetFileName(fileName) + "\" " + MessageResource.FileNotFound, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        for (int i = 0; i < strRecentFiles.Length; i++)
                        {
                            if (strRecentFiles[i] == fileName)
                            {
                                // The filter runs completely inside ToArray before the field is
                                // reassigned, so it compares against the old array and removes
                                // every entry equal to the path, duplicates included; the break
                                // then ends the loop over indices that no longer match.
                                strRecentFiles = strRecentFiles.Where(f => f != strRecentFiles[i]).ToArray();
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Failures here are written to the audit log as a stack trace only; nothing is
                // shown to the user.
                AuditHandler.LogError(exception.StackTrace);
            }
        }
        #endregion

        #region MemberEventHandler

        private void OnMemberStatusChange(Status status)
        {
            try
            {
                // The resource key is the Status member's name, so each Status value needs a
                // resource entry with that same name to show text.
                string item = MessageResource.ResourceManager.GetString(status.ToString());
                ShowStatusMessage(item);
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
        }

        private void OnMemberStatusChangeMessage(string status)
        {
            try
            {
                ShowStatusMessage(status);
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
        }

        /// <summary>
        /// Closes the Intelliset window when the "CreateEditDotSetFile" setup window exists and its
        /// mode is anything other than AutoLoad.
        /// </summary>
        private void OnDataMicroprocessorSetupFreshLoad()
        {
            ToolWindow firstToolWindow = dockManager.ToolWindows[typeof(Intelliset).FullName];
            try
            {
                if (firstToolWindow != null)
                {
                    // When a window index was recorded at load (not -1) and that window is not the
                    // setup window, nothing is closed.
                    if (onLoadToolwindowNum != -1 && dockManager.ToolWindows[onLoadToolwindowNum].Key != "CreateEditDotSetFile")
                        return;
                    ToolWindow tWindow = dockManager.ToolWindows["CreateEditDotSetFile"];
                    if (tWindow != null)
                    {
                        // The setup window's first control is taken to be the
                        // DataMicroprocessorSetup form, since that is how CreateToolWindow hosts a
                        // form.
                        if (!(tWindow.Controls[0] as DataMicroprocessorSetup).SetupModes.Equals(EnumSetupModes.AutoLoad))
                            firstToolWindow.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
        }

        private void OnControllerAdapterDisConnected()
        {
            try
            {
                // Only the disconnected handler makes the label visible; the connected handler
                // changes just its text and image.
                statusLblMessage.Visible = true;
                statusLblMessage.Text = MessageResource.Disconnected;
                statusLblMessage.Image = Resources.Disconnected;
                tSStatus.Text = MessageResource.StatusBarText;
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
        }

        private void OnControllerAdapterConnected()
        {
            try
            {
                statusLblMessage.Text = MessageResource.Connected;
                statusLblMessage.Image = Resources.ConnectedInMainform;
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
        }
        #endregion


        #region FileMenuItems

        private void menuItemFileSummary_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The summary is built by a Reports_EventsInfo in FileSummary mode, which is given
                // this form as its owner.
                Reports_EventsInfo eventInfo = new Reports_EventsInfo(EventInfoWindow.FileSummary, this);
                eventInfo.ShowFileSummary();
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
        }

        #endregion

        #region Reports MenuItems

        /// <summary>
        /// MenuItemSearch Click Event Handler to Show the SearchBox
        /// </summary>
        /// <param name="sender">The Source Object</param>
        /// <param name="e">Event Arguments</param>
        private void menuItemSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // The search box opens only while a reports view is open. A visible instance is
                // left alone, while a closed or hidden one is replaced by a new form.
                if (IsReportsFormOpen())
                {
                    Cursor.Current = Cursors.WaitCursor;
                    if (search == null || !search.Visible)
                    {
                        search = new Reports_Search(this);
                        // Closing the search form clears the search fields through
                        // OnSearchFormClosed.
                        search.FormClosed += OnSearchFormClosed;

                        // Centres the box by fixed offsets: a form at (100, 50) sized 1000×800
                        // places the search at (100+500−75, 50+400−115) = (525, 335).
                        int x = this.Location.X + this.Width / 2 - 75;
                        int y = this.Location.Y + this.Height / 2 - 115;
                        search.Location = new Point(x, y);

                        search.Show(this);
                    }
                }
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
        }

        private void menuItemZAXTab_Click(object sender, EventArgs e)
        {
            ToolWindow tWindow = dockManager.ToolWindows["TextView_TabularZAXView"];
            try
            {
                // The ZAX tab view is built only in diagnostic mode; outside it the click does
                // nothing.
                if (Utilities.blnIsDiagMode)
                {
                    if (tWindow == null)
                    {
                        // When no ZAX file has been chosen, the last DCX path is reused, and the
                        // extension check below decides whether it can be shown.
                        if (strExecutablePathZAX == null && strExecutablePath != null)
                        {
                            strExecutablePathZAX = strExecutablePath;
                        }

                        if (Path.GetExtension(strExecutablePathZAX).ToLower() == ".zax")
                        {
                            BaseForm currentForm = new Reports_ZAX(this);
                            // The key "TextView_TabularZAXView" is the one the ZAX open handler
                            // looks for when it disposes this view.
                            tWindow = CreateToolWindow(currentForm, "TextView_TabularZAXView");
                            tWindow.Text = "ZAX File View";
                        }
                    }

                    tWindow.Activate();

                    // Menu states are refreshed once a report view has become the active window.
                    CloseAllButThisMenuEnabling();
                }
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
        }

        private void menuItemSensorsAndEventsTab_Click(object sender, EventArgs e)
        {
            ToolWindow tWindow = dockManager.ToolWindows["TextView_TabularView"];
            try
            {
                if (tWindow == null)
                {
                    if (strExecutablePath == null)
                    {
                        // A default folder path such as "...\Dcx\" has an empty extension, so the
                        // tabular view is built only once a .DCX or .ZDX file path is stored.
                        strExecutablePath = Utilities.glCommonFolderLocationString + "\\Dcx\\";
                    }

                    if (Path.GetExtension(strExecutablePath).ToUpper() == ".DCX" || Path.GetExtension(strExecutablePath).ToUpper() == ".ZDX")
                    {
                        // The tabular view is created once under "TextView_TabularView"; later
                        // clicks only activate the existing window.
                        BaseForm currentForm = new Reports_TabularEventsSensors(this);
                        tWindow = CreateToolWindow(currentForm, "TextView_TabularView");
                        tWindow.Text = "Sensor and Events(Tabular)";
                    }
                }

                tWindow.Activate();

                CloseAllButThisMenuEnabling();
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
        }

        //"Exit BRIROREN-View"
        private void OnMenuItemExitReportsClick(object sender, EventArgs e)
        {
            // The caption, ampersand included, decides this. Only the Exit BRIROREN-View item forgets
            // the open path; other callers keep it.
            if (sender != null && sender.ToString() == "&Exit BRIROREN-View")
                strExecutablePath = "";

            // App types "01" and "02" show the build version in the title and others show the name
            // only; the ZAX open handler uses the same rule.
            if (appType == "01" || appType == "02") // Changes to set Title when closing
                this.Text = string.Format("{0} (v {1})", UIManager.AppName, BuildVersion);
            else
                this.Text = UIManager.AppName;

            // isZAXZDXExit is true only while this teardown runs; the finally block resets it even
            // when a step throws.
            isZAXZDXExit = true;
            isReportsControlsDisabled = true;
            EnableDisableReportsMenuItems(false);

            // The quick links window, keyed by its type's full name, has its report items disabled
            // to match the menus.
            ToolWindow tWindow = dockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];
            try
            {
                if (tWindow != null)
                {
                    (tWindow.Controls[0] as Reports_QuickLinks).EnableDisableQuicklinkItems(false);
                }
                // The data filter is reset before the report pages close, so a later file opens
                // unfiltered.
                UIManager.dataFilter = DataFilter.NoFilter;
                CloseReportsPages();
                // The search and element lists are cleared before CData and CDataZAX are disposed,
                // and GC.Collect then runs once both stores have been released.
                CData.ClearSearchFieldList();
                CData.ClearSensorSearchFieldList();
                CData.ClearDatabaseElements();
                Refresh();
                CData.Dispose();
                CDataZAX.Dispose();
                GC.Collect();
                CloseAllButThisMenuEnabling();
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
            finally
            {
                isZAXZDXExit = false;
            }
        }

        private void OnMenuItemTRUviewPrintReportsClick(object sender, EventArgs e)
        {
            try
            {
                // Printing goes through the shared print handler, and any exception it throws is
                // discarded without logging.
                OnPrintMenuItemClick(sender, e);
            }
            catch
            {
            }
        }
        #endregion

        #region ShowHideSearchBox

        private void OnSearchFormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Closing the search box clears its field list, so the next search starts with no
                // fields.
                CData.ClearSearchFieldList();
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
        }

        /// <summary>
        /// To close main form (ON Closing All opened forms and Disconnect Com Ports and 
        /// Disable Adapters in case of connect)
        /// </summary>
        /// <param name="e">Event Arguments</param>
        private bool isApplicationExitCalled;

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // The Closing event handlers run first. The exit routine then runs with null
                // sender and args, whatever e.Cancel holds, unless it is already ending the
                // application (Mono's Application.Exit raises the closing again).
                base.OnClosing(e);
                if (!isApplicationExitCalled)
                {
                    // Passing null for sender tells the exit routine that it was started by a
                    // window close rather than by the menu.
                    OnMenuItemExitClick(null, null);
                }
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
        }

        private void menuItemOpenZAX_Click(object sender, EventArgs e)
        {
            try
            {
                if(CheckWhetherDatabasesAreReadOnly())
                {
                    ShowDBReadOnlyException();
                    return;
                }
                OpenFileDialog openZAXFile = new OpenFileDialog();
                openZAXFile.Filter = ZAX_FILTER_TYPE;
                // Without an earlier ZAX path, the dialog opens in the Dcx folder under the common
                // data folder.
                if (strExecutablePathZAX == null)
                {
                    strExecutablePathZAX = Utilities.glCommonFolderLocationString + "\\Dcx\\";
                }
                openZAXFile.InitialDirectory = strExecutablePathZAX;
                openZAXFile.RestoreDirectory = true;

                if (openZAXFile.ShowDialog() == DialogResult.OK)
                {
                    // The comparison uses the path stored before this pick, so choosing the ZAX
                    // file that is already loaded only shows a notice and keeps the current data.
                    if (strExecutablePathZAX == openZAXFile.FileName && CDataZAX.DCXFileOpened)
                    {
                        MessageBox.Show(openZAXFile.FileName + MessageResource.ValidationForFileOpen, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // When IsFileInUse reports true, the handler stops without changing the stored
                    // path.
                    if (IsFileInUse(openZAXFile.FileName))
                    {
                        return;
                    }

                    // The path is stored before the existence check below, so a picked file that
                    // has since vanished still becomes the remembered path.
                    strExecutablePathZAX = openZAXFile.FileName;
                    Cursor.Current = Cursors.WaitCursor;
                    // Pending messages are processed so the wait cursor takes effect before
                    // loading begins.
                    Application.DoEvents();

                    string fileName = openZAXFile.FileName;
                    FileInfo fInfo = new FileInfo(fileName);

                    if (!fInfo.Exists)
                        return;

                    if (appType == "01" || appType == "02") // Changes to set Title when closing
                        this.Text = string.Format("{0} (v {1})", UIManager.AppName, BuildVersion);
                    else
                        this.Text = UIManager.AppName;

                    // An open DCX in Renritia or Advanced format is closed through ExitReports.
                    // Otherwise an open ZAX file is released: its tab view is disposed, its flag
                    // cleared and its store disposed before the new file loads.
                    if (CData.DCXFileOpened && (CData.DCXFileFormat == DCXFormatType.Renritia || CData.DCXFileFormat == DCXFormatType.Advanced))
                    {
                        ExitReports(sender, e);
                    }
                    else if (CDataZAX.DCXFileOpened)
                    {
                        if (dockManager.ToolWindows["TextView_TabularZAXView"] != null)
                            DisposeReportsTextTabScreens("TextView_TabularZAXView");

                        CDataZAX.DCXFileOpened = false;
                        CDataZAX.Dispose();
                        GC.Collect();
                    }


                    // Report controls are marked enabled and the ZAX-specific menu items switched
                    // on ahead of the load.
                    isReportsControlsDisabled = false;
                    EnableDisableReportsMenuItemsForZAX(true);

                    ToolWindow tWindow = dockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];
                    if (tWindow != null)
                    {
                        (tWindow.Controls[0] as Reports_QuickLinks).EnableDisableQuicklinkItemsForZAX(true);
                    }

                    // Only one Reports_OpenDCX window exists at a time; if one is already present,
                    // no new load starts.
                    if (dockManager.ToolWindows[typeof(Reports_OpenDCX).FullName] == null)
                    {
                        Reports_OpenDCX ZAX = new Reports_OpenDCX(this, fileName);
                        // ShowOpenDCX runs on the UI thread once this returns; this handler does
                        // not wait for it. On a thread of its own, its dialog's message loop would
                        // take the X11 events that the UI thread waits for.
                        if (appType == "01" || appType == "02")
                            this.Text = string.Format("{0} (v {1}): {2}", UIManager.AppName, BuildVersion, fileName); //changes to display file name in Main Form Title
                        else
                            this.Text = string.Format("{0}: {1}", UIManager.AppName, fileName); //changes to display file name in Main Form Title
                        BeginInvoke(new MethodInvoker(ZAX.ShowOpenDCX));
                    }

                    // On the first load only, a saved synchronized-scroll setting is applied
                    // through the menu handler, and the report settings are copied from the saved
                    // globals. isFirstLoad is then cleared, so later opens keep whatever the user
                    // has changed.
                    if (isFirstLoad && Utilities.glbReportsSyncScrollState)
                    {
                        menuItemSynchronizedScrolling_Click(null, null);
                    }

                    if (isFirstLoad)
                    {
                        UIManager.SynchronizedScroll = Utilities.glbReportsSyncScrollState;
                        UIManager.ReportSettingsEvents = Utilities.glbReportsEventsOn;
                        UIManager.ReportSettingsCrossHair = Utilities.glbReportsCrossHairOn;
                        UIManager.ReportSettingsAcronym = Utilities.glbReportsAcronymOn;
                        UIManager.ReportSettingsLegends = Utilities.glbReportsLegendsOn;
                        UIManager.ReportSettingsBreaks = Utilities.glbReportsBreakOn;
                    }

                    isFirstLoad = false;
                    CloseAllButThisMenuEnabling();
                }
            }
            catch (System.Threading.ThreadAbortException threadEx)
            {
                // ResetAbort cancels the pending abort so the thread carries on after this
                // handler; only the stack trace is logged.
                System.Threading.Thread.ResetAbort();
                AuditHandler.LogError(threadEx.StackTrace);
            }
            catch (Exception exception)
            {
                AuditHandler.LogError(exception.StackTrace);
            }
        }


        private void menuItemDataRecorderDownloadBrirorenView_Click(object sender, EventArgs e)
        {
            try
            {
                // The BRIROREN-View menu entries reuse the main download and reports handlers with
                // the same sender and arguments.
                menuItemDataRecorderDownload_Click(sender, e);
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
                return;
            }
        }

        private void menuItemDownloadUSBPCCardBrirorenView_Click(object sender, EventArgs e)
        {
            try
            {
                menuItemDownloadUSBPCCard_Click(sender, e);
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
                return;
            }
        }

        private void menuItemAnalyzeDownloadBrirorenView_Click(object sender, EventArgs e)
        {
            try
            {
                menuItemReports_Click(sender, e);
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
                return;
            }
        }
        #endregion


        #region Table and Block Diagram
        private void OnMenuItemTableandBlockClick(object sender, EventArgs e)
        {
            try
            {
                // While an online operation is running, the table and block dialog is not opened.
                if(OnlineOperationsON("TableAndBlock"))
                {
                    return;
                }
                TableAndBlock tableAndBlock = new TableAndBlock();
                tableAndBlock.ShowDialog();

                // The dialog is modal, so the quick link selection is restored only after it
                // closes, and the dialog is disposed afterwards.
                SelectQuickLinkItemOnClose();
                tableAndBlock.Dispose();
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
        }
        #endregion

        #region Tools MenuItems
        private void menuItemDataFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // Explorer is opened on the common data folder; on failure, the exception text is
                // appended to the validation message.
                System.Diagnostics.Process.Start("explorer.exe", Utilities.glCommonFolderLocationString);
            }
            catch (Exception ex)
            {
                MessageBox.Show(MessageResource.ValidationForCommonFolder + ex.Message, "SelbeRel");
            }
        }

        #endregion

        /// <summary>
        /// Helper Method to create an window for each individual
        /// </summary>
        /// <param name="form">Form whose Window will be created</param>
        /// <returns>The Newly Created Window</returns>

        #region UIManager
        private ToolWindow CreateToolWindow(BaseForm form)
        {
            // Hosts the form in a tabbed document window keyed by the form's type name, so a
            // second form of the same type gets the same key.
            ToolWindow window = null;
            try
            {
                ActivateLastToolWindow();

                // A form must stop being top-level before it can be added to a control's
                // collection; WinForms throws otherwise.
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
                form.Dock = DockStyle.Fill;
                form.StartPosition = FormStartPosition.CenterParent;

                window = new ToolWindow();
                window.Controls.Add(form);
                window.DockManager = dockManager;
                form.Visible = true;
                // An unsupported form is closed, the status bar shows disconnected, and null is
                // returned; the window created above is never docked.
                if (form.isNotSupported)
                {
                    form.Close();
                    OnControllerAdapterDisConnected();
                    return null;
                }
                window.Text = form.Text;
                window.Dock = DockStyle.Fill;

                window.Key = form.GetType().ToString();

                // Every docking option and floating is switched off after docking, so the window
                // stays a tabbed document.
                window.DockTo(dockManager, DockOperationType.FloatAsTabbedDocument);
                window.State = ToolWindowState.OriginalState;
                window.CanDockHostLeft = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
                window.CanDockHostRight = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
                window.CanDockHostTop = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
                window.CanDockHostBottom = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
                window.CanAutoHide = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
                window.CanBecomeDocument = ActiproSoftware.ComponentModel.DefaultableBoolean.False;

                // The floating size is 80% of the main form: a 1000×800 form gives 800×640,
                // centred with a 15-pixel downward offset.
                window.FloatingSize = new Size((int)(0.8 * this.Width), (int)(0.8 * this.Height));
                window.FloatingLocation = new Point(this.Location.X + this.Width / 2 - window.Width / 2, this.Location.Y + this.Height / 2 - window.Height / 2 + 15);
                window.AutoScroll = true;
                window.AutoScrollMinSize = form.Size;
                window.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;

                // The status bar port shows the CAN channel for CAN links and the port ID for
                // serial links and for MicroBridgeR3, and the related menu and quick-link states
                // are set to match.
                if (MessageAdapter.m_enum_MessageType != enum_MessageType.MicroBridgeR3)
                {
                    if (Members.ConnectionType == ConnectionType.CAN)
                    {
                        sBPort.Text = Members.CANChannel;
                        EnableCANMenuItemAndQuickLinkStatus(false);
                    }
                    else if (Members.ConnectionType == ConnectionType.Serial)
                    {
                        sBPort.Text = Members.PortID;
                        EnableCANMenuItemAndQuickLinkStatus(true);
                    }
                }
                if (MessageAdapter.m_enum_MessageType == enum_MessageType.MicroBridgeR3)
                {
                    sBPort.Text = Members.PortID;
                    SetOverrideMenuStatus(true);
                }
            }
            catch (Exception)
            {
                // On an exception, a window that was already created is closed and the same
                // reference is still returned; null comes back only when the failure happened
                // before the window existed.
                if (window != null)
                {
                    window.Close();
                }
            }

            return window;
        }

        /// <summary>
        /// Same hosting as the overload above, but keyed by formText, and it returns the window
        /// already registered under that key instead of docking a second one.
        /// </summary>
        private ToolWindow CreateToolWindow(BaseForm form, string formText)
        {
            ActivateLastToolWindow();
            ToolWindow window = new ToolWindow();


            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            form.StartPosition = FormStartPosition.CenterParent;

            window.Controls.Add(form);
            window.DockManager = dockManager;

            form.Visible = true;
            if (form.isNotSupported)
            {
                form.Close();
                OnControllerAdapterDisConnected();
                return null;
            }
            // A cancelled wait window hides and closes the form, resets the global flag so the
            // next creation is unaffected, and returns a window that is neither docked nor keyed.
            if (Utilities.glblnIsWaitWindowCancelled)
            {
                form.Visible = false;
                form.Close();
                Utilities.glblnIsWaitWindowCancelled = false;
                UpdateDefaultStatus();
                return window;
            }
            window.Text = form.Text;
            window.Dock = DockStyle.Fill;


            // Only a new key gets docked and configured. When formText already exists, the
            // registered window is returned and the ToolWindow built above is left undocked.
            if (!dockManager.ToolWindows.Contains(formText))
            {
                window.Key = formText;

                window.DockTo(dockManager, DockOperationType.FloatAsTabbedDocument);
                window.State = ToolWindowState.OriginalState;
                window.CanDockHostLeft = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
                window.CanDockHostRight = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
                window.CanDockHostTop = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
                window.CanDockHostBottom = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
                window.CanAutoHide = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
                window.CanBecomeDocument = ActiproSoftware.ComponentModel.DefaultableBoolean.False;

                window.FloatingSize = new Size((int)(0.8 * this.Width), (int)(0.8 * this.Height));
                window.FloatingLocation = new Point(this.Location.X + this.Width / 2 - window.Width / 2, this.Location.Y + this.Height / 2 - window.Height / 2 + 15);
                window.AutoScroll = true;
                window.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            }
            else
            {
                window = dockManager.ToolWindows[formText];
            }

            if (MessageAdapter.m_enum_MessageType != enum_MessageType.MicroBridgeR3)
            {
                if (Members.ConnectionType == ConnectionType.CAN)
                {
                    sBPort.Text = Members.CANChannel;
                    EnableCANMenuItemAndQuickLinkStatus(false);
                }
                else if (Members.ConnectionType == ConnectionType.Serial)
                {
                    sBPort.Text = Members.PortID;
                    EnableCANMenuItemAndQuickLinkStatus(true);
                }
            }
            if (MessageAdapter.m_enum_MessageType == enum_MessageType.MicroBridgeR3)
            {
                sBPort.Text = Members.PortID;
                SetOverrideMenuStatus(true);
            }

            return window;
        }

        /// <summary>
        /// Docks the form on the left outer edge under its type name. Unlike CreateToolWindow, it
        /// does not size the window or update the port status.
        /// </summary>
        private ToolWindow CreateQuickWindow(Form form)
        {
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;

            ToolWindow window = new ToolWindow { Controls = { form }, Dock = DockStyle.Fill };

            window.DockManager = dockManager;

            window.Key = form.GetType().ToString();

            window.DockTo(dockManager, DockOperationType.LeftOuter);
            window.CanBecomeDocument = ActiproSoftware.ComponentModel.DefaultableBoolean.False;

            form.Visible = true;

            window.Text = form.Text;
            window.AutoScroll = true;
            window.AutoScrollMinSize = form.Size;

            return window;
        }

        /// <summary>
        /// Floats the form as an MDI child under the caller's key, without scroll or size settings.
        /// </summary>
        private ToolWindow CreateQuickBottomWindow(BaseForm form, string strWindowName)
        {
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;

            ToolWindow window = new ToolWindow { Controls = { form }, Dock = DockStyle.Fill };

            window.DockManager = dockManager;

            window.Key = strWindowName;
            window.DockTo(dockManager, DockOperationType.FloatAsMdiChildWindow);
            window.CanBecomeDocument = ActiproSoftware.ComponentModel.DefaultableBoolean.False;

            form.Visible = true;

            window.Text = form.Text;

            return window;
        }
        #endregion

        #region KeyDown Event Implementation

        public void InvokeMenuClick(string privilege)
        {
            // The reports flag is set before the lookup, even when no matching menu item is found.
            if (privilege == "Reports" || privilege == "TRUview")
                isReportsQuickLinkClicked = true;

            ToolStripItem[] findTest;
            // Menu items are named with the ConstantResource.MenuItem prefix followed by the
            // privilege text.
            findTest = FindMenuItems(mainMenu.Items, ConstantResource.MenuItem + privilege);
            if (findTest != null && findTest.Length >= 1)
            {
                ToolStripMenuItem findItem = findTest[0] as ToolStripMenuItem;
                // For Reports and TRUview, an existing quick links window is activated and
                // floated, and no menu click is performed, even when that window is absent.
                if (privilege == "Reports" || privilege == "TRUview")
                {
                    ToolWindow tWindow = dockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];
                    if (tWindow != null)
                    {
                        tWindow.Activate();
                        tWindow.State = ToolWindowState.FreeFloating;
                        return;
                    }
                }
                else
                {
                    QuickLink qLink = null;
                    try
                    {
                        ToolWindow tWindow2 = dockManager.ToolWindows[typeof(QuickLink).FullName];

                        if (tWindow2 != null)
                        {

                            qLink = tWindow2.Controls[0] as QuickLink;
                            if (qLink != null)
                            {
                                // The QuickLink panel is disabled while the menu command runs, so
                                // it cannot start another command until the click returns, and it
                                // is re-enabled on both the normal and the exception path.
                                qLink.Enabled = false;
                            }
                        }
                        findItem.PerformClick();
                        if (qLink != null)
                        {
                            qLink.Enabled = true;
                        }
                    }
                    catch (Exception) // To avoid disabling the Quicklink if user cancels save prompt.
                    {
                        if (qLink != null)
                        {
                            qLink.Enabled = true;
                        }
                        return;
                    }
                }
            }
            return;
        }

        #endregion

        /// <summary>
        /// Method to Show / Hide the Search Window depending
        /// upon the active window
        /// </summary>
        private void ShowHideSearchBox()
        {
            // Nothing happens when the search box was never created.
            if (search != null)
            {
                if (IsReportsFormOpen())
                {
                    // A disposed search form is never shown again; menuItemSearch_Click builds a
                    // new one instead.
                    if (!search.IsDisposed && !search.Visible)
                    {
                        search.Visible = true;
                    }
                }
                else
                {
                    search.Visible = false;
                }
            }
        }

        /// <summary>
        /// Helper Method to Close the Search box
        /// </summary>
        private void CloseSearchBox()
        {
            // Because of the break, count is only 0 or 1: the search box is closed only when no
            // open document has one of the sensor or event keys listed below.
            int count = 0;
            if (dockManager.ActiveDocuments.Count > 0)
            {
                foreach (ToolWindow form in dockManager.ActiveDocuments)
                {
                    if (form != null)
                    {
                        if (form.Key == "Temperature" || form.Key == "Pressure" ||
                            form.Key == "Voltage" || form.Key == "Percent" ||
                            form.Key == "Current" || form.Key == "RPM" ||
                            form.Key == "AllSensors" || form.Key == "TextView_SensorsAndEvents" ||
                            form.Key == "TextView_Sensors" || form.Key == "TextView_Events" ||
                            form.Key == "TextView_TabularView")
                        {
                            count++;
                            break;
                        }
                    }
                }
            }


            if (count == 0)
            {
                if (search != null && !search.IsDisposed)
                {
                    // Close, Dispose and null together make the next search click build a fresh
                    // form.
                    search.Close();
                    search.Dispose();
                    search = null;
                }
            }
        }

        /// <summary>
        /// Invoking the Menu Item Click  based on the privilege
        /// for Profession Cal mode Key Pressed
        /// </summary>
        /// <param name="privilege">privilege of the menu item</param>
        /// <returns>Found of not</returns>
        public bool InvokeMenuClickForPC(string privilege)
        {
            // Only checks whether a menu item exists for the privilege; unlike InvokeMenuClick, no
            // click is performed.
            ToolStripItem[] findTest;
            findTest = FindMenuItems(mainMenu.Items, ConstantResource.MenuItem + privilege);
            return findTest != null && findTest.Length >= 1;
        }

        /// <summary>
        /// The items of the name in the menu and all its submenus (under Mono, Find with
        /// searchAllChildren does not look into the submenus).
        /// </summary>
        private static ToolStripItem[] FindMenuItems(ToolStripItemCollection items, string name)
        {
            // Direct matches come first, followed by matches from each drop-down in item order,
            // searched depth-first; InvokeMenuClick uses the first entry, so a top-level item wins
            // over a same-named submenu item.
            List<ToolStripItem> found = new List<ToolStripItem>(items.Find(name, false));
            foreach (ToolStripItem item in items)
            {
                if (item is ToolStripDropDownItem)
                {
                    found.AddRange(FindMenuItems(((ToolStripDropDownItem)item).DropDownItems, name));
                }
            }
            return found.ToArray();
        }
	}
}
