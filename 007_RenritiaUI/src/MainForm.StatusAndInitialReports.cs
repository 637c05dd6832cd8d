/*
 * Reads the installed product type and shared folder from the registry, decides domain membership,
 * loads role privileges and saved report settings, and keeps the status and progress bars current.
 * ProcessSplitWindow moves other split-pane documents in and out of auto-hide as the active screen
 * switches between the name lists CreateScreensList builds. Report files go through
 * OpenDownloadFile, which closes any previously open file, refreshes menus and queues the open
 * dialog, while ShowInitialReportForms opens each saved report view on its own thread and waits
 * for all of them. LoadIconFromDataSource must run before CheckMachineDomainName, which reads the
 * shared folder path it sets.
 */
namespace Renritia.UI
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds a docked tool window around a quick-links form created by reflection from its
        /// namespace-qualified class name, with this main window passed to the form's constructor,
        /// for the two quick-link class names tested below.
        /// </summary>
        private void LoadQuickLinks(string className)
        {
            BaseForm baseForm = null;
            var toolWindowObj = new ActiproSoftware.UIStudio.Dock.ToolWindow();

            // Type.GetType with a name that carries no assembly part searches only the calling
            // assembly and the core library, so the named form has to live in this assembly.
            var type = System.Type.GetType(className);
            if (className == "Renritia.UI.QuickLink" || className == "Renritia.UI.Reports_QuickLinks")
            {
                baseForm = (BaseForm)System.Activator.CreateInstance(type, this);
            }

            // A form hosted inside another control must stop being top-level; borderless and
            // filling makes it appear as the tool window's own content.
            baseForm.TopLevel = false;
            baseForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            baseForm.Dock = System.Windows.Forms.DockStyle.Fill;
            toolWindowObj.AutoScroll = true;
            // The scroll minimum equals the form's designed size, so a smaller tool window shows
            // scroll bars instead of squeezing the form.
            toolWindowObj.AutoScrollMinSize = baseForm.Size;
            toolWindowObj.Controls.Add(baseForm);
            toolWindowObj.DockManager = this.dockManager;
            // The key is the class name, which lets later code find this window again through
            // dockManager.ToolWindows[className].
            toolWindowObj.Key = className;
            string name = baseForm.GetType().Name;
            baseForm.Visible = true;
            // Starts collapsed to an auto-hide tab, and the two flags below keep it from floating
            // or turning into a document.
            toolWindowObj.AutoHide();
            toolWindowObj.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            toolWindowObj.CanBecomeDocument = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            toolWindowObj.Text = baseForm.Text;
            CloseAllButThisMenuEnabling();
        }

        /// <summary>
        /// Sets the shared domain flag in Utilities from WMI: the first Win32_ComputerSystem entry
        /// that reports partofdomain supplies the domain name, and that name decides the flag.
        /// </summary>
        private void CheckMachineDomainName()
        {
            var DOMAIN_NAME = string.Empty;
            // A WMI failure, such as the management service not running, is shown to the user and
            // leaves the name empty, so the flag is cleared below.
            try
            {
                var queryMachine = new System.Management.SelectQuery("Win32_ComputerSystem");
                using (var searcher = new System.Management.ManagementObjectSearcher(queryMachine))
                {
                    foreach (System.Management.ManagementObject envVar in searcher.Get())
                    {
                        if ((bool)envVar["partofdomain"])
                        {
                            DOMAIN_NAME = envVar["domain"].ToString();
                            break;
                        }
                    }
                }
            }
            catch (System.Exception exwin_domain)
            {
                System.Windows.Forms.MessageBox.Show(Renritia.Common.Resources.MessageResource.WindowsManagementServiceNotRunning + exwin_domain.Message, "System Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }

            // Three outcomes: a matching domain sets the flag, no domain clears it, and a
            // non-matching domain leaves whatever value the flag already had.
            if (!string.IsNullOrEmpty(DOMAIN_NAME))
            {
                // Substring match on the upper-cased name: any domain whose upper-case form
                // contains either expected constant counts, including longer names that merely
                // contain it.
                if (DOMAIN_NAME.ToUpper().Contains(EXPECTED_DOMAIN_NAME) || DOMAIN_NAME.ToUpper().Contains(EXPECTED_OLD_DOMAIN_NAME))
                {
                    Renritia.Common.Utilities.isInCarrierDomain = true;
                }
            }
            else
            {
                Renritia.Common.Utilities.isInCarrierDomain = false;
            }
            // A file named magic.testing in the shared folder forces the flag on whatever the
            // domain result; the folder path comes from glCommonFolderLocationString, which
            // LoadIconFromDataSource fills from the registry.
            var tempInfo = new System.IO.FileInfo(Renritia.Common.Utilities.glCommonFolderLocationString + "\\magic.testing");
            if (tempInfo.Exists)
            {
                Renritia.Common.Utilities.isInCarrierDomain = true;
            }
        }

        /// <summary>
        /// Reads the product code and shared folder location from the application's registry key
        /// under HKLM, maps the two-digit code to InstalledApplicationType, then picks the form and
        /// tray icons from that type.
        /// </summary>
        private void LoadIconFromDataSource()
        {
            var keyName = "SOFTWARE\\Carrier\\Application";
            // ProgramFiles(x86) exists only on 64-bit Windows, where the key is looked up under
            // Wow6432Node, the branch that holds HKLM\SOFTWARE keys written by 32-bit
            // installations.
            if (!(System.Environment.GetEnvironmentVariable("ProgramFiles(x86)") is null))
            {
                keyName = "SOFTWARE\\Wow6432Node\\Carrier\\Application";
            }

            {
                using (var regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyName))
                {
                    // A missing key means the product is not installed: the user is told and the
                    // product type keeps its prior value, but the icons are still set below.
                    if (regKey is object)
                    {
                        appType = regKey.GetValue("ProductType").ToString();
                        // Codes 01 to 06 each pick a product type, and any other text falls back
                        // to SelbeRelView, the same as 01. Codes 05 and 06 also preset the current
                        // user and role; for example, 06 gives user 121 with role 6.
                        switch (appType ?? "")
                        {
                            case "01":
                                {
                                    Renritia.Common.Members.InstalledApplicationType = Renritia.Common.Enumerations.ApplicationType.SelbeRelView;
                                    break;
                                }

                            case "02":
                                {
                                    Renritia.Common.Members.InstalledApplicationType = Renritia.Common.Enumerations.ApplicationType.BRIRORENView;
                                    break;
                                }

                            case "03":
                                {
                                    Renritia.Common.Members.InstalledApplicationType = Renritia.Common.Enumerations.ApplicationType.SelbeRelDealer;
                                    break;
                                }

                            case "04":
                                {
                                    Renritia.Common.Members.InstalledApplicationType = Renritia.Common.Enumerations.ApplicationType.SelbeRelLite;
                                    break;
                                }

                            case "05":
                                {
                                    Renritia.Common.Members.InstalledApplicationType = Renritia.Common.Enumerations.ApplicationType.SelbeRelEngineering;
                                    Renritia.Common.User.CurrentUserId = 121; // set default user id to demo user
                                    Renritia.Common.User.CurrentRoleId = 1;
                                    break;
                                }

                            case "06":
                                {
                                    Renritia.Common.Members.InstalledApplicationType = Renritia.Common.Enumerations.ApplicationType.SelbeRelSupraPreInspection;
                                    Renritia.Common.User.CurrentUserId = 121; // set default user id to demo user
                                    Renritia.Common.User.CurrentRoleId = 6;
                                    break;
                                }

                            default:
                                {
                                    Renritia.Common.Members.InstalledApplicationType = Renritia.Common.Enumerations.ApplicationType.SelbeRelView;
                                    break;
                                }
                        }

                        // The raw code also goes to the profile provider, and the shared folder
                        // path stored here is what the marker-file check in CheckMachineDomainName
                        // builds on.
                        Renritia.DataAccess.ProfileProvider.appType = appType;
                        Renritia.Common.Utilities.glCommonFolderLocationString = System.Convert.ToString(regKey.GetValue("UserSharedFolderLocation"));
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(Renritia.Common.Resources.MessageResource.ApplicationNotInstalled, UIManager.TrimAppName(UIManager.AppName), System.Windows.Forms.MessageBoxButtons.OK);
                    }
                }
            }

            // The window icon and the tray icon follow the same rule: the TV resource for
            // SelbeRelView and the TT resource for every other type.
            LoadIcon(this);
            if (Renritia.Common.Members.InstalledApplicationType == Renritia.Common.Enumerations.ApplicationType.SelbeRelView)
            {
                ApexNotifyIcon.Icon = new System.Drawing.Icon(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Zenith.UI.TV.ico"));
            }
            else
            {
                ApexNotifyIcon.Icon = new System.Drawing.Icon(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Zenith.UI.TT.ico"));
            }
        }

        /// <summary>
        /// Static so other forms can take the product icon too; the argument is cast to Form, so
        /// anything that is not a Form throws InvalidCastException.
        /// </summary>
        public static void LoadIcon(object obj)
        {
            if (Renritia.Common.Members.InstalledApplicationType == Renritia.Common.Enumerations.ApplicationType.SelbeRelView)
            {
                ((System.Windows.Forms.Form)obj).Icon = new System.Drawing.Icon(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Zenith.UI.TV.ico"));
            }
            else
            {
                ((System.Windows.Forms.Form)obj).Icon = new System.Drawing.Icon(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Zenith.UI.TT.ico"));
            }
        }

        /// <summary>
        /// Loads the privilege rows for the current role, sets AdvancedWindowsMode, lets
        /// EnableMenuItems switch the main menu items on or off, and reports whether the role has
        /// any privileges at all. Any exception is logged and counts as no privileges.
        /// </summary>
        private bool GetPrivileges()
        {
            try
            {
                var privilegeList = Renritia.Framework.ProfileManager.GetPrivilegesByRole(Renritia.Common.User.CurrentRoleId);

                const string advancedWindowsModePrivilege = "AdvancedWindowsMode";
                // Builds a DataTable.Select filter of the form <column>='AdvancedWindowsMode',
                // where the column name comes from ConstantResource.PrivilegeName.
                var selectFilter = Renritia.Common.Resources.ConstantResource.PrivilegeName + "='" + advancedWindowsModePrivilege + "'";
                var rowArrray = privilegeList.Tables[0].Select(selectFilter);
                // Exactly one matching row turns the mode on; zero rows, or a duplicate entry that
                // gives two, leaves it off.
                AdvancedWindowsMode = rowArrray.Length == 1;

                // Get the privileges from the User Management for the logged in user to Enable/Disable mainForm Menu controls
                EnableMenuItems(mainMenu.Items, privilegeList);

                // This condition will be hit when there are zero mapping of roles to privileges
                if (privilegeList is null || privilegeList.Tables[0].Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                Renritia.Common.AuditHandler.LogError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// From a worker thread this runs CData.LoadDataTableForTabularView synchronously on the UI
        /// thread; when called on the UI thread it does nothing.
        /// </summary>
        public void LoadDataTable()
        {
            if (this.InvokeRequired)
            {
                LoadTableDelegate dr = Renritia.Document.CData.LoadDataTableForTabularView;
                this.Invoke(dr);
            }
        }

        /// <summary>
        /// Fills the two name lists that tool window keys are compared against. Entries mix short
        /// names and full type names because windows are keyed either way, so one screen can appear
        /// in both forms, as MicroprocessorInfo does.
        /// </summary>
        private void CreateScreensList()
        {
            // Get the online screen names list to check if the currentscreen is online related to activate the toggle button
            lstOnlineScreens = new System.Collections.Generic.List<string>();
            lstOnlineScreens.Add("CreateEditDotSetFile");
            lstOnlineScreens.Add("ReeferSetupLive");
            lstOnlineScreens.Add("MicroprocessorInfo");
            lstOnlineScreens.Add(typeof(MicroprocessorInfo).FullName);
            lstOnlineScreens.Add(typeof(SetNewMicroHours).FullName);
            lstOnlineScreens.Add(typeof(Commands).FullName);
            lstOnlineScreens.Add(typeof(DataRecorderDownload).FullName);
            lstOnlineScreens.Add(typeof(OfflineStorageDeviceOperations).FullName);
            lstOnlineScreens.Add(typeof(MicroprocessorMonitor).FullName);
            lstOnlineScreens.Add(typeof(DataRecorderMonitor).FullName);
            lstOnlineScreens.Add(typeof(MicroprocessorOverride).FullName);
            lstOnlineScreens.Add(typeof(UserManagement).FullName);
            lstOnlineScreens.Add(typeof(PrivilegeList).FullName);
            lstOnlineScreens.Add(typeof(PCCardDownload).FullName);
            lstOnlineScreens.Add(typeof(SupraPreInspection).FullName);
            lstOnlineScreens.Add(typeof(ComponentTestMode).FullName);
            lstOnlineScreens.Add(typeof(ServiceMode).FullName);
            lstOnlineScreens.Add("Renritia.UI.AuditManagement");

            // Get the list of popup screen names list to check and not process when popup screen is focused after processing the views
            lstPopUpScreens = new System.Collections.Generic.List<string>();
            lstPopUpScreens.Add("Export");
            lstPopUpScreens.Add("EventInfoWindow");
            lstPopUpScreens.Add("SynchronizedScrolling");
            lstPopUpScreens.Add("FileSummary");
            lstPopUpScreens.Add("CurrentConfiguration");
            lstPopUpScreens.Add("DateRange");
            lstPopUpScreens.Add("SelectSensors");
            lstPopUpScreens.Add("SelectEvents");
            lstPopUpScreens.Add("Search");
            lstPopUpScreens.Add("PCSetUp");
            lstPopUpScreens.Add("SelbeRelExport");
        }

        /// <summary>
        /// Builds a new list on every call holding a subset of lstOnlineScreens, without entries
        /// such as CreateEditDotSetFile, UserManagement or ServiceMode; since each call returns a
        /// fresh list, callers may change it freely.
        /// </summary>
        private System.Collections.Generic.List<string> GetOnlineScreensCollection()
        {
            // Get the online screen names list to check if the currentscreen is online related to activate the toggle button
            var lstOnlineScreenNames = new System.Collections.Generic.List<string>() { "ReeferSetupLive", typeof(MicroprocessorInfo).FullName, typeof(DataRecorderDownload).FullName, typeof(Commands).FullName, typeof(SetNewMicroHours).FullName, typeof(MicroprocessorMonitor).FullName, typeof(DataRecorderMonitor).FullName, typeof(MicroprocessorOverride).FullName };
            return lstOnlineScreenNames;
        }

        /// <summary>
        /// Callable from any thread: off the UI thread it re-invokes itself through the status bar
        /// with Invoke, which blocks until the UI thread has set the text.
        /// </summary>
        public void ShowStatusMessage(string message)
        {
            if (statusBar.InvokeRequired)
            {
                var p = new UpdateStatusBar(ShowStatusMessage);
                statusBar.Invoke(p, new object[] { message });
            }
            else
            {
                statusBar.Items["tSStatus"].Text = message;
            }
        }

        public void UpdateDefaultStatus()
        {
            tSStatus.Text = Renritia.Common.Resources.MessageResource.StatusBarText;
            statusLblMessage.Visible = false;
        }

        public void UpdateOfflineStatus(string status)
        {
            // Joins the status and the MainFor_StatusBar_File resource text with one space, so a
            // status "X" gives "X " followed by that text, and hides the online label.
            tSStatus.Text = string.Format("{0} {1}", status, Renritia.Common.Resources.MessageResource.MainFor_StatusBar_File);
            statusLblMessage.Visible = false;
        }

        public void UpdateOnlineStatus()
        {
            statusLblMessage.Visible = true;
        }

        public void HideOnlineStatus()
        {
            statusLblMessage.Visible = false;
        }

        /// <summary>
        /// With isOffline false the status argument is ignored and the default text comes back;
        /// with true, a status such as "Downloaded" shows as "Downloaded File".
        /// </summary>
        public void UpdateStatusText(string status, bool isOffline)
        {
            if (isOffline == false)
            {
                tSStatus.Text = Renritia.Common.Resources.MessageResource.StatusBarText;
            }
            else
            {
                tSStatus.Text = status + " File";
            }
        }

        public void UpdatePortStatus()
        {
            // CAN connections show the channel name; any other connection type shows the port ID.
            if (Renritia.Common.Members.ConnectionType == Renritia.Common.Enumerations.ConnectionType.CAN)
            {
                sBPort.Text = Renritia.Common.Members.CANChannel;
            }
            else
            {
                sBPort.Text = Renritia.Common.Members.PortID;
            }
        }

        /// <summary>
        /// Only sets the text; visibility and display style are left to UpdateDemoStatusNew and the
        /// online status methods.
        /// </summary>
        public void UpdateDemoStatus()
        {
            if (Renritia.Common.Utilities.glblnAppInDemoMode == true)
                statusLblMessage.Text = "Demo Mode";
        }

        // Updates the label to display "Demo Mode" when the current screen is set up or IntelliSet or SRT Report or
        // hides or sets the text to empty string when we are in any other screen
        private void UpdateDemoStatusNew(bool clear)
        {
            // Outside demo mode this does nothing. In demo mode, true shows the text "Demo Mode"
            // and false hides the label.
            if (Renritia.Common.Utilities.glblnAppInDemoMode == true)
            {
                // The text-only style drops any image that the online status may have shown on the
                // same label.
                statusLblMessage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                if (clear)
                {
                    statusLblMessage.Text = "Demo Mode";
                    statusLblMessage.Visible = true;
                }
                else
                {
                    statusLblMessage.Visible = false;
                }
            }
        }

        /// <summary>
        /// Value is reset before the new Maximum is set, so each run starts empty; the bar stays
        /// visible until ProgressComplete.
        /// </summary>
        public void ProgressInit(int value)
        {
            toolStripMainProgressBar.Value = 0;
            toolStripMainProgressBar.Maximum = value;
            toolStripMainProgressBar.Visible = true;
        }

        public void ProgressPerformStep(int percent)
        {
            // Advances by the bar's Step setting, so the Maximum passed to ProgressInit has to
            // count in steps of that size; for example, Maximum 10 with Step 1 fills after ten
            // calls.
            toolStripMainProgressBar.PerformStep();
        }

        public void ProgressComplete()
        {
            // Jumps to full before hiding, so the last state shown is complete even if fewer steps
            // ran.
            toolStripMainProgressBar.Value = toolStripMainProgressBar.Maximum;
            toolStripMainProgressBar.Visible = false;
        }

        /// <summary>
        /// Reads saved report settings by row position, not by name: rows 0 to 4 go to UIManager
        /// report flags, rows 5 to 14 and 16 say which report views open at start, and row 15 sets
        /// the save-on-exit menu check. The table must hold at least 17 rows in exactly this order,
        /// and each value must parse as True or False (case ignored), or bool.Parse throws.
        /// </summary>
        public void LoadReportSettings()
        {
            var reportSettingDS = Renritia.Framework.ApplicationSettingsManager.GetReportSettings();
            if (reportSettingDS is object && reportSettingDS.Tables.Count > 0 && reportSettingDS.Tables[0].Rows.Count > 0)
            {
                var dtSettings = reportSettingDS.Tables[0];
                UIManager.ReportSettingsAcronym = bool.Parse(dtSettings.Rows[0][Renritia.Common.Resources.ConstantResource.ReportFieldSettingsValue].ToString());
                UIManager.ReportSettingsBreaks = bool.Parse(dtSettings.Rows[1][Renritia.Common.Resources.ConstantResource.ReportFieldSettingsValue].ToString());
                UIManager.ReportSettingsCrossHair = bool.Parse(dtSettings.Rows[2][Renritia.Common.Resources.ConstantResource.ReportFieldSettingsValue].ToString());
                UIManager.ReportSettingsLegends = bool.Parse(dtSettings.Rows[3][Renritia.Common.Resources.ConstantResource.ReportFieldSettingsValue].ToString());
                UIManager.ReportSettingsEvents = bool.Parse(dtSettings.Rows[4][Renritia.Common.Resources.ConstantResource.ReportFieldSettingsValue].ToString());
                isAllSensorsGraphOpen = bool.Parse(dtSettings.Rows[5][Renritia.Common.Resources.ConstantResource.ReportFieldSettingsValue].ToString());
                isSensorsOpen = bool.Parse(dtSettings.Rows[6][Renritia.Common.Resources.ConstantResource.ReportFieldSettingsValue].ToString());
                isEventsOpen = bool.Parse(dtSettings.Rows[7][Renritia.Common.Resources.ConstantResource.ReportFieldSettingsValue].ToString());
                isTempGraphOpen = bool.Parse(dtSettings.Rows[8][Renritia.Common.Resources.ConstantResource.ReportFieldSettingsValue].ToString());
                isPressureGraphOpen = bool.Parse(dtSettings.Rows[9][Renritia.Common.Resources.ConstantResource.ReportFieldSettingsValue].ToString());
                isVoltageGraphOpen = bool.Parse(dtSettings.Rows[10][Renritia.Common.Resources.ConstantResource.ReportFieldSettingsValue].ToString());
                isPercentGraphOpen = bool.Parse(dtSettings.Rows[11][Renritia.Common.Resources.ConstantResource.ReportFieldSettingsValue].ToString());
                isCurrentGraphOpen = bool.Parse(dtSettings.Rows[12][Renritia.Common.Resources.ConstantResource.ReportFieldSettingsValue].ToString());
                isRPMGraphOpen = bool.Parse(dtSettings.Rows[13][Renritia.Common.Resources.ConstantResource.ReportFieldSettingsValue].ToString());
                isSensorsAndEventsOpen = bool.Parse(dtSettings.Rows[14][Renritia.Common.Resources.ConstantResource.ReportFieldSettingsValue].ToString());
                saveSettingsOnExitToolStripMenuItem.Checked = bool.Parse(dtSettings.Rows[15][Renritia.Common.Resources.ConstantResource.ReportFieldSettingsValue].ToString());
                isSensorsAndEventsTabularOpen = bool.Parse(dtSettings.Rows[16][Renritia.Common.Resources.ConstantResource.ReportFieldSettingsValue].ToString());
            }
        }

        /// <summary>
        /// Keeps online screens and report screens from sharing the split document area.
        /// lstHiddenScreens maps a document key to whether this method has auto-hidden it: false
        /// means noted but still docked, true means moved to the bottom auto-hide strip.
        /// </summary>
        private void ProcessSplitWindow(string key)
        {
            // Looked up first because the Intelliset window's visibility is set at the end from
            // the key alone.
            var intelliset = this.dockManager.ToolWindows[typeof(Intelliset).FullName];
            if (lstOnlineScreens.Contains(key))
            {
                // Only documents in a lower pane of a split (container Y above 0) that are not the
                // new screen are collected; the top pane is left alone.
                for (int i = 0, loopTo = this.dockManager.ActiveDocuments.Count - 1; i <= loopTo; i++)
                {
                    // Check if the window is not null and if its visible before checking and processing its location
                    if (this.dockManager.ToolWindows[this.dockManager.ActiveDocuments[i].Key].CanFocus && this.dockManager.ToolWindows[this.dockManager.ActiveDocuments[i].Key].TabbedMdiContainer is object)
                    {
                        if (this.dockManager.ToolWindows[this.dockManager.ActiveDocuments[i].Key].TabbedMdiContainer.Location.Y > 0 && key.Equals(this.dockManager.ActiveDocuments[i].Key) == false)
                        {
                            if (this.lstHiddenScreens.ContainsKey(this.dockManager.ActiveDocuments[i].Key) == false)
                            {
                                this.lstHiddenScreens.Add(this.dockManager.ActiveDocuments[i].Key, false);
                            }
                        }
                    }
                }

                if (lstHiddenScreens is object && lstHiddenScreens.Count > 0)
                {
                    // Detached while windows are auto-hidden, so the selection changes this causes
                    // do not reach OnDockManagerSelectedDocumentChanged; it is reattached right
                    // after the loop.
                    this.dockManager.SelectedDocumentChanged -= OnDockManagerSelectedDocumentChanged;
                    for (int i = 0, loopTo1 = lstHiddenScreens.Count - 1; i <= loopTo1; i++)
                    {
                        if (lstHiddenScreens.Values[i] == false)
                        {
                            string keyValue = lstHiddenScreens.Keys[i];
                            if (this.dockManager.ToolWindows[lstHiddenScreens.Keys[i]].State != ActiproSoftware.UIStudio.Dock.ToolWindowState.AutoHide)
                            {
                                this.dockManager.ToolWindows[lstHiddenScreens.Keys[i]].AutoHide(ActiproSoftware.Drawing.Sides.Bottom);
                            }

                            // Replacing the entry under the same key leaves it at the same
                            // position in key order, so flipping its value to true does not shift
                            // the indices the loop walks.
                            lstHiddenScreens.Remove(keyValue);
                            lstHiddenScreens.Add(keyValue, true);
                        }
                    }

                    this.dockManager.SelectedDocumentChanged += OnDockManagerSelectedDocumentChanged;
                }

                // In demo mode, an online screen shows "Demo Mode" unless it is Intelliset or
                // CreateEditDotSetFile, for which the label is hidden.
                if (Renritia.Common.Utilities.glblnAppInDemoMode == true)
                {
                    // Update the demo mode only for SetupOffline and IntelliSet form else hide the demo status text
                    if (key == "Renritia.UI.Intelliset" || key == "CreateEditDotSetFile")
                    {
                        UpdateDemoStatusNew(false);
                    }
                    else
                    {
                        UpdateDemoStatusNew(true);
                    }
                }
                else
                {
                    // Remove the online data recorder image from status bar for reports screens
                    statusLblMessage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
                    // Report keys hide the online indicator, live screens listed in
                    // OnlineScreensCollection show it, and any other online screen leaves the
                    // label as it was.
                    if (key == "Temperature" || key == "Pressure" || key == "Voltage" || key == "Percent" || key == "Current" || key == "RPM" || key == "AllSensors" || key == "TextView_SensorsAndEvents" || key == "TextView_Sensors" || key == "TextView_Events" || key == "TextView_TabularView")
                    {
                        HideOnlineStatus();
                    }
                    // If the current screen is online then update the statusbar to show the online status
                    else if (this.OnlineScreensCollection is object && this.OnlineScreensCollection.Contains(key))
                    {
                        UpdateOnlineStatus();
                    }
                }
            }
            else
            {
                // Leaving the online screens puts every window this method auto-hid back as a
                // document in its own new horizontal split and resets its entry to false.
                if (!(lstHiddenScreens is null) && lstHiddenScreens.Count > 0 && this.dockManager.ActiveDocuments.Count > 0)
                {
                    this.dockManager.SelectedDocumentChanged -= OnDockManagerSelectedDocumentChanged;
                    for (int i = 0, loopTo2 = lstHiddenScreens.Count - 1; i <= loopTo2; i++)
                    {
                        if (this.dockManager.ToolWindows[lstHiddenScreens.Keys[i]] is object && lstHiddenScreens.Values[i] == true)
                        {
                            string keyValue = lstHiddenScreens.Keys[i];
                            this.dockManager.ToolWindows[lstHiddenScreens.Keys[i]].State = ActiproSoftware.UIStudio.Dock.ToolWindowState.Document;
                            this.dockManager.ToolWindows[lstHiddenScreens.Keys[i]].MoveToNewHorizontalTabbedMdiContainer();
                            lstHiddenScreens.Remove(keyValue);
                            lstHiddenScreens.Add(keyValue, false);
                        }
                        else
                        {
                            // Entries whose window is gone, or that were never hidden, are
                            // dropped; i and the bound both step back so the entry that slides
                            // into this index is checked next. For example, with three entries and
                            // index 1 removed, the old index 2 becomes 1 and the loop now ends at
                            // 1.
                            lstHiddenScreens.Remove(lstHiddenScreens.Keys[i]);
                            i--;
                            loopTo2--;
                        }
                    }

                    this.dockManager.SelectedDocumentChanged += OnDockManagerSelectedDocumentChanged;
                }

                // Update the demo mode only if the screen is demo else hide the demo status text
                if (Renritia.Common.Utilities.glblnAppInDemoMode == true)
                {
                    // In demo mode the label is always hidden on screens that are not online.
                    UpdateDemoStatusNew(false);
                }
                // Removing the online data recorder image from status bar for reports screens
                else
                {
                    statusLblMessage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
                    // Remove the online device not connected status when reports ar eloaded
                    if (key == "Temperature" || key == "Pressure" || key == "Voltage" || key == "Percent" || key == "Current" || key == "RPM" || key == "AllSensors" || key == "TextView_SensorsAndEvents" || key == "TextView_Sensors" || key == "TextView_Events" || key == "TextView_TabularView")
                    {
                        HideOnlineStatus();
                        // Update the start and end time for all cached visible text based reports
                        if (lstHiddenScreens.Count > 0)
                        {
                            // Only windows whose first control is a Reports_TextView get
                            // UpdateVerticalScroll; other window types in the list, and keys with
                            // no window, are skipped.
                            for (int i = 0, loopTo3 = lstHiddenScreens.Count - 1; i <= loopTo3; i++)
                            {
                                var tw = dockManager.ToolWindows[lstHiddenScreens.Keys[i]];
                                if (tw is object)
                                {
                                    if (tw.Controls[0] is Reports_TextView report)
                                    {
                                        report.UpdateVerticalScroll();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The Intelliset window is shown only alongside CreateEditDotSetFile and hidden for
            // every other key, whichever branch ran above.
            if (key.Equals("CreateEditDotSetFile"))
            {
                ShowIntellisetWindow(intelliset, true);
            }
            else
            {
                ShowIntellisetWindow(intelliset, false);
            }
        }

        /// <summary>
        /// Opens each report view enabled in the saved settings on its own thread, then blocks
        /// until every thread has finished before updating the close-all menu state. Threads for
        /// disabled views are created but never started; IsAlive is false for an unstarted thread,
        /// so their wait loops end at once.
        /// </summary>
        public void ShowInitialReportForms()
        {
            var temperatureViewThread = new System.Threading.ThreadStart(ShowTemperatureView);
            var pressureViewThread = new System.Threading.ThreadStart(ShowPressureView);
            var voltageViewThread = new System.Threading.ThreadStart(ShowVoltageView);
            var currentViewThread = new System.Threading.ThreadStart(ShowCurrentView);
            var percentViewThread = new System.Threading.ThreadStart(ShowPercentView);
            var RPMViewThread = new System.Threading.ThreadStart(ShowRPMView);
            var allSensorsViewThread = new System.Threading.ThreadStart(ShowAllSensorsView);
            var sensorsAndEventsViewThread = new System.Threading.ThreadStart(ShowSensorsAndEventsView);
            var sensorsViewThread = new System.Threading.ThreadStart(ShowSensorsView);
            var eventsViewThread = new System.Threading.ThreadStart(ShowEventsView);
            var sensorsAndEventsTabularViewThread = new System.Threading.ThreadStart(ShowSensorsAndEventsTabularView);

            var temperatureThread = new System.Threading.Thread(temperatureViewThread);
            var pressureThread = new System.Threading.Thread(pressureViewThread);
            var voltageThread = new System.Threading.Thread(voltageViewThread);
            var currentThread = new System.Threading.Thread(currentViewThread);
            var percentThread = new System.Threading.Thread(percentViewThread);
            var RPMThread = new System.Threading.Thread(RPMViewThread);
            var allSensorsThread = new System.Threading.Thread(allSensorsViewThread);
            var sensorsAndEventsThread = new System.Threading.Thread(sensorsAndEventsViewThread);
            var sensorsThread = new System.Threading.Thread(sensorsViewThread);
            var eventsThread = new System.Threading.Thread(eventsViewThread);
            var sensorsAndEventsTabularViewThread1 = new System.Threading.Thread(sensorsAndEventsTabularViewThread);

            // Added for hiding the progressDialog since removed the loaddisplaydata from thread start up and added here.
            int win = FindWindow(null, "File Loading");
            // FindWindow returns zero when no window has that title, so nothing is posted in that
            // case.
            if (win > 0)
            {
                PostMessage(win, 1040u, -2, 0); // To hide the progressdialog
            }

            // The temperature, all-sensors and sensors-and-events threads get highest priority and
            // the rest normal priority; all of them start before any wait, so the views open in
            // parallel.
            if (isTempGraphOpen == true)
            {
                temperatureThread.Priority = System.Threading.ThreadPriority.Highest;
                temperatureThread.Start();
            }

            if (isPressureGraphOpen == true)
            {
                pressureThread.Priority = System.Threading.ThreadPriority.Normal;
                pressureThread.Start();
            }

            if (isVoltageGraphOpen == true)
            {
                voltageThread.Priority = System.Threading.ThreadPriority.Normal;
                voltageThread.Start();
            }

            if (isCurrentGraphOpen == true)
            {
                currentThread.Priority = System.Threading.ThreadPriority.Normal;
                currentThread.Start();
            }

            if (isPercentGraphOpen == true)
            {
                percentThread.Priority = System.Threading.ThreadPriority.Normal;
                percentThread.Start();
            }

            if (isRPMGraphOpen == true)
            {
                RPMThread.Priority = System.Threading.ThreadPriority.Normal;
                RPMThread.Start();
            }

            if (isAllSensorsGraphOpen == true)
            {
                allSensorsThread.Priority = System.Threading.ThreadPriority.Highest;
                allSensorsThread.Start();
            }

            if (isSensorsAndEventsOpen == true)
            {
                sensorsAndEventsThread.Priority = System.Threading.ThreadPriority.Highest;
                sensorsAndEventsThread.Start();
            }

            if (isSensorsOpen == true)
            {
                sensorsThread.Priority = System.Threading.ThreadPriority.Normal;
                sensorsThread.Start();
            }

            if (isEventsOpen == true)
            {
                eventsThread.Priority = System.Threading.ThreadPriority.Normal;
                eventsThread.Start();
            }

            if (isSensorsAndEventsTabularOpen == true)
            {
                sensorsAndEventsTabularViewThread1.Priority = System.Threading.ThreadPriority.Normal;
                sensorsAndEventsTabularViewThread1.Start();
            }

            // Each loop spins without sleeping until its thread ends. Waiting in this fixed order
            // works because the method needs all of them done, and a thread that has already
            // finished passes at once.
            do
            {
            }
            while (temperatureThread.IsAlive == true);
            do
            {
            }
            while (pressureThread.IsAlive == true);
            do
            {
            }
            while (voltageThread.IsAlive == true);
            do
            {
            }
            while (currentThread.IsAlive == true);
            do
            {
            }
            while (percentThread.IsAlive == true);
            do
            {
            }
            while (RPMThread.IsAlive == true);
            do
            {
            }
            while (allSensorsThread.IsAlive == true);
            do
            {
            }
            while (sensorsAndEventsThread.IsAlive == true);
            do
            {
            }
            while (sensorsThread.IsAlive == true);
            do
            {
            }
            while (eventsThread.IsAlive == true);
            do
            {
            }
            while (sensorsAndEventsTabularViewThread1.IsAlive == true);

            CloseAllButThisMenuEnabling();
        }

        /// <summary>
        /// Opens a file from the recent list: a path that no longer exists is ignored without a
        /// message; otherwise the file is loaded, report settings are applied on first load and the
        /// close-all menu state is refreshed. Errors are logged, not shown.
        /// </summary>
        private void OpenRecentReports(string downloadFileName, object sender, System.EventArgs e)
        {
            try
            {
                var downloadFileInfo = new System.IO.FileInfo(downloadFileName);
                if (downloadFileInfo.Exists == false)
                {
                    return;
                }

                OpenDownloadFile(downloadFileName, sender, e);
                UpdateReportSettingsIfFirstLoad();
                CloseAllButThisMenuEnabling();
            }
            catch (System.Threading.ThreadAbortException tbex)
            {
                // ResetAbort cancels the pending abort, so the thread keeps running after this
                // handler instead of ending at the catch.
                System.Threading.Thread.ResetAbort();
                Renritia.Common.AuditHandler.LogError(tbex.StackTrace);
            }
            catch (System.Exception ex)
            {
                {
                    Renritia.Common.AuditHandler.LogError(ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Tests whether the file can be opened for reading. Any IOException, including a missing
        /// file or a sharing lock, shows the FileCorrupt message with the bare file name and
        /// returns true; other exception types pass to the caller.
        /// </summary>
        private static bool IsFileInUse(string fileName)
        {
            try
            {
                var fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                fileStream.Close();
                fileStream.Dispose();
            }
            catch (System.IO.IOException ioEx)
            {
                System.Windows.Forms.MessageBox.Show(string.Format(Renritia.Common.Resources.MessageResource.FileCorrupt, System.IO.Path.GetFileName(fileName)), UIManager.TrimAppName(UIManager.AppName), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Entry point for loading a report file. It rejects empty or unreadable files, records the
        /// path, resets the title and compartment menus, closes the previously open file when the
        /// new one requires it, re-enables the report menus, updates the recent list and queues the
        /// open dialog.
        /// </summary>
        private void OpenDownloadFile(string downloadFileName, object sender, System.EventArgs e)
        {
            // FileInfo.Length throws FileNotFoundException for a missing file, so callers check
            // that the file exists first, as OpenRecentReports does.
            if (new System.IO.FileInfo(downloadFileName).Length == 0L)
            {
                System.Windows.Forms.MessageBox.Show(Renritia.Common.Resources.MessageResource.FileIsEmpty, Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return;
            }

            if (IsFileInUse(downloadFileName))
            {
                return;
            }

            // The path is kept in strExecutablePath, which the extension checks below read;
            // CData's current data object, if there is one, is pointed at it too.
            strExecutablePath = downloadFileName;
            if (!(Renritia.Document.CData.xdcxData is null))
            {
                Renritia.Document.CData.xdcxData.FileName = strExecutablePath;
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // DoEvents lets the wait cursor and pending paints appear before the slower work that
            // follows.
            System.Windows.Forms.Application.DoEvents();

            // Clear the title bar text and make it show the application name only
            if (Renritia.Common.Members.InstalledApplicationType == Renritia.Common.Enumerations.ApplicationType.SelbeRelDealer || Renritia.Common.Members.InstalledApplicationType == Renritia.Common.Enumerations.ApplicationType.SelbeRelLite || Renritia.Common.Members.InstalledApplicationType == Renritia.Common.Enumerations.ApplicationType.SelbeRelEngineering)
            {
                // Dealer, Lite and Engineering titles leave out the build version; other types
                // show it in parentheses as "AppName (v BuildVersion)".
                Text = UIManager.AppName;
            }
            else
            {
                Text = string.Format("{0} (v {1})", UIManager.AppName, BuildVersion);
            }

            // Hide the Multi temp compartment menu and reset to the default value for ZDX and PPR files
            if (Renritia.Document.CData.DCXFileFormat == Renritia.Document.Enumerations.DCXFormatType.Renritia || Renritia.Document.CData.DCXFileFormat == Renritia.Document.Enumerations.DCXFormatType.PPR)
            {
                // Applies only when the format CData reports is Renritia or PPR: multi-temp
                // download is turned off, compartments are shown, and both sync options are
                // cleared in the menu and in Members alike so the two stay in step.
                Renritia.Common.Members.IsMultiTempDownload = false;
                menuItemShowMultiTempCompartments.Checked = true;
                Renritia.Common.Members.IsShowMultiTempCompartment = true;
                // Reset the compartment menu values to its default vaues
                menuItemSyncCompartmentInfo.Checked = false;
                Renritia.Common.Members.IsSyncCompartmentInfo = false;
                menuItemSyncSetpoints.Checked = false;
                Renritia.Common.Members.IsSyncSetpoints = false;
            }

            // Automatically Close If any file is open and want to open new file at the same instance
            if (Renritia.Document.CData.DCXFileOpened == true || Renritia.Document.CDataZAX.DCXFileOpened == true)
            {
                // Whether the open file closes depends on the new extension and the format already
                // loaded: a .DCX always closes it; a .ZDX closes it for the Renritia, MPZDX,
                // Advanced or DataLink formats; a .ZAX, or a .ZDX in any other format, closes it
                // only when the format is PPR. The format rules also need CData itself open, so a
                // file open only in CDataZAX is closed only by the .DCX rule.
                if (System.IO.Path.GetExtension(strExecutablePath).ToUpper() == ".DCX")
                {
                    ExitReports(sender, e); // Closing the old file,  When you open another file
                }
                else if (System.IO.Path.GetExtension(strExecutablePath).ToUpper() == ".ZDX" && Renritia.Document.CData.DCXFileFormat == Renritia.Document.Enumerations.DCXFormatType.Renritia && Renritia.Document.CData.DCXFileOpened == true)
                {
                    ExitReports(sender, e); // Closing the old file,  When you open another file
                }
                else if (System.IO.Path.GetExtension(strExecutablePath).ToUpper() == ".ZDX" && (Renritia.Document.CData.DCXFileFormat == Renritia.Document.Enumerations.DCXFormatType.MPZDX || Renritia.Document.CData.DCXFileFormat == Renritia.Document.Enumerations.DCXFormatType.Advanced || Renritia.Document.CData.DCXFileFormat == Renritia.Document.Enumerations.DCXFormatType.DataLink) && Renritia.Document.CData.DCXFileOpened == true)
                {
                    ExitReports(sender, e); // Closing the old file,  When you open another file
                }
                else if (System.IO.Path.GetExtension(strExecutablePath).ToUpper() == ".ZAX" || System.IO.Path.GetExtension(strExecutablePath).ToUpper() == ".ZDX")
                {
                    if (Renritia.Document.CData.DCXFileFormat == Renritia.Document.Enumerations.DCXFormatType.PPR && Renritia.Document.CData.DCXFileOpened == true)
                    {
                        ExitReports(sender, e); // Closing the old file,  When you open another file
                    }
                }

                // Runs whenever a file was open, whether or not it was closed above.
                SetOpenedReportScreens();
            }

            // Enable the Generate/Next Set of Reports control after the very first file is loaded
            isReportsControlsDisabled = false;
            EnableDisableReportsMenuItems(true);

            // Update the recentfiles list when a new file is opened
            ShiftRecentFiles(downloadFileName);

            // Enable the controls in the quicklinks window when a new file is the very first time opened
            var quickLinks = dockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];
            // The quick-links form is taken to be the tool window's first control, since
            // LoadQuickLinks adds it as the window's only control.
            if (quickLinks is object)
            {
                (quickLinks.Controls[0] as Reports_QuickLinks).EnableDisableQuicklinkItems(true);
            }

            // No dialog is created and the title keeps its version-only form while a window keyed
            // by the full name of Reports_OpenDCX exists.
            if (dockManager.ToolWindows[typeof(Reports_OpenDCX).FullName] is null)
            {
                // Downloadfile pop up
                var obj = new Reports_OpenDCX(this, downloadFileName);

                if (Renritia.Common.Members.InstalledApplicationType == Renritia.Common.Enumerations.ApplicationType.SelbeRelDealer || Renritia.Common.Members.InstalledApplicationType == Renritia.Common.Enumerations.ApplicationType.SelbeRelLite || Renritia.Common.Members.InstalledApplicationType == Renritia.Common.Enumerations.ApplicationType.SelbeRelEngineering)
                {
                    // The title with the file name, "AppName : file path", follows the same
                    // version rule as the reset above.
                    Text = string.Format("{0} : {1}", UIManager.AppName, downloadFileName);
                }
                else
                {
                    Text = string.Format("{0} (v {1}): {2}", UIManager.AppName, BuildVersion, downloadFileName);
                }

                // The dialog runs on the UI thread once this returns (see OpenFile).
                BeginInvoke(new System.Windows.Forms.MethodInvoker(obj.ShowOpenDCX));
            }

            // BeginInvoke returns without waiting, so this flag may be cleared before the queued
            // ShowOpenDCX has run.
            UIManager.DCXOpenInProgress = false;
        }
    }
}
