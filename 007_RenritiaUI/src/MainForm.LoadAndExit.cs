/*
 * Handles the main window's startup and shutdown. On load it reads configuration, applies the
 * language and imports users, setups and privileges from XML files in the common folder into the
 * profile store when an import is due. It then wires static and dock-manager events, runs login,
 * and reopens saved windows or a given file. The two exit handlers share a guard that refuses to
 * exit while a read/write is flagged unless the user agrees to kill running CSMCommand processes.
 * Both then release the USB port and watcher and call Application.Exit. Save-and-exit also stores
 * reports, layout and view settings and stops the PcCGoCls service, while exit-without-saving
 * clears the stored layout.
 */
using System;
using System.IO;
using System.Data;
using System.Xml;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Configuration;
using System.Diagnostics;
using System.Threading;
using System.Resources;
using System.Management;
using System.ServiceProcess;

using ActiproSoftware.UIStudio.Dock;
using ActiproSoftware.UIStudio;

using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.Framework;
using Renritia.DataLink;
using Renritia.DataAccess;
using Renritia.Communication;
using Renritia.Document;
using Utilities = Renritia.Document.Utilities;

namespace Renritia.UI
{
    /// <summary>
    /// This is the Main form of Zenith Application. all the other form and controls will open under this Form
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Runs when the Commands document closes. The status bar goes back to its default text,
        /// then the form registered under the Commands type name is closed. Any exception is
        /// logged, not rethrown.
        /// </summary>
        private void OnCommandClosed(object sender, TabbedMdiWindowEventArgs e)
        {
            try
            {
                UpdateDefaultStatus();
                CloseForm(typeof(Commands).FullName);
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        /// <summary>
        /// Closes every open document through the dock manager. Errors go to the audit log rather
        /// than to the user.
        /// </summary>
        private void OnCloseAllDocumentsMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                dockManager.CloseAllActiveDocuments(false);
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        /// <summary>
        /// Each toolbar button forwards its click to the menu item that shares its name suffix: the
        /// ToolButtonName prefix is stripped and the MenuItem prefix put in its place. For example,
        /// if those prefixes were "tb" and "mi", a button named "tbSave" would click "miSave".
        /// </summary>
        private void toolButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Remove assumes the name starts with the prefix, so a shorter name throws. A
                // sender that is not a ToolStripButton gives a null reference. Either error is
                // caught and logged.
                string fLvstrMenuItemtext = (sender as ToolStripButton).Name.Remove(0, ConstantResource.ToolButtonName.Length);
                ToolStripItem[] fLvMenuItem = FindMenuItems(mainMenu.Items, ConstantResource.MenuItem + fLvstrMenuItemtext);
                // Only the first match is clicked; when no item matches, the click does nothing.
                if (fLvMenuItem != null && fLvMenuItem.Length >= 1)
                {
                    (fLvMenuItem[0] as ToolStripMenuItem).PerformClick();
                }
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        /// <summary>
        /// Save-and-exit path, where order matters. The read/write guard can cancel the exit, then
        /// the monitor check can cancel it. Only after both pass are windows closed, settings saved
        /// and the application exited. Any exception in this block is traced and Application.Exit
        /// is still called.
        /// </summary>
        private void OnMenuItemExitClick(object sender, EventArgs e)
        {
            try
            {
                // While a read/write is flagged, exit is allowed only when a CSMCommand process is
                // running and the user agrees to kill it. With no such process running, the user
                // is told the exit can't go ahead.
                if (UIManager.ReadWriteFlag)
                {
                    // All running processes are scanned by name; procFound becomes true on any
                    // match.
                    Process[] Pname = Process.GetProcesses();
                    bool procFound = false;
                    for (int i = 0; i < Pname.Length; i++)
                    {
                        if (Pname[i].ProcessName == "CSMCommand")
                        {
                            procFound = true;
                        }
                    }
                    Boolean Exitflag = false;
                    if (procFound && Pname != null)
                    {
                        // OK kills every CSMCommand process and clears ReadWriteFlag. Cancel
                        // returns at once and the application keeps running.
                        if (MessageBox.Show(MessageResource.ValidationForCardMayCorrupt, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                        {
                            for (int i = 0; i < Pname.Length; i++)
                            {
                                if (Pname[i].ProcessName == "CSMCommand")
                                {
                                    Pname[i].Kill();
                                    UIManager.ReadWriteFlag = false;
                                }
                            }
                            Exitflag = true;
                        }
                        else
                        {
                            return;
                        }
                    }
                    // Exitflag is still false here only when no CSMCommand process was found, so
                    // the flagged read/write blocks the exit.
                    if (!Exitflag)
                    {
                        MessageBox.Show(MessageResource.CantCloseWhenReadWriteInProgress, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                UIManager.CurrentDevice = null;
                // Inactive tool windows are closed and disposed. The index steps back after each
                // close because the collection shrinks and the next window moves into the same
                // slot. The Count check keeps the index inside the shrinking collection. Example:
                // with A inactive and B active, index 0 closes A and drops to -1, then index 0
                // points at B, which stays.
                int WindowCount = dockManager.ToolWindows.Count;
                for (int iTmpCount = 0; iTmpCount < WindowCount; iTmpCount++)
                {
                    if (dockManager.ToolWindows.Count > iTmpCount)
                    {
                        ToolWindow lTool = dockManager.ToolWindows[iTmpCount];
                        if (!lTool.Active)
                        {
                            lTool.Close();
                            lTool.Dispose();
                            iTmpCount--;
                        }
                    }
                }
                // A new MicroprocessorMonitor instance is asked whether closing may go ahead. If
                // not, the exit stops here and closeMicroMonitorFlag records the refusal.
                MicroprocessorMonitor GlMicroprocessorMonitor = new MicroprocessorMonitor();
                if (!GlMicroprocessorMonitor.isFormClose())
                {
                    closeMicroMonitorFlag = false;
                    return;
                }
                else
                {
                    closeMicroMonitorFlag = true;
                }

                // The using block disposes the monitor tool window after it is closed, when that
                // window exists.
                using (ToolWindow tool = dockManager.ToolWindows[typeof(MicroprocessorMonitor).FullName])
                {
                    if (tool != null)
                    {
                        tool.Close();
                    }
                }

                using (ToolWindow tool = dockManager.ToolWindows[typeof(OfflineStorageDeviceOperations).FullName])
                {
                    if (tool != null)
                    {
                        // IsApplicationExiting is set only when the offline storage window exists,
                        // and before that window is closed.
                        IsApplicationExiting = true;
                        tool.Close();
                    }
                }

                // The data recorder, override and PC card windows are each looked up by their
                // type's full name, then closed and disposed if present.
                ToolWindow DataRecorderMonitor = dockManager.ToolWindows[typeof(DataRecorderMonitor).FullName];
                if (DataRecorderMonitor != null)
                {
                    DataRecorderMonitor.Close();
                    DataRecorderMonitor.Dispose();
                }

                ToolWindow DataRecorderDownload = dockManager.ToolWindows[typeof(DataRecorderDownload).FullName];
                if (DataRecorderDownload != null)
                {
                    DataRecorderDownload.Close();
                    DataRecorderDownload.Dispose();
                }

                ToolWindow toolWindow1 = dockManager.ToolWindows[typeof(MicroprocessorOverride).FullName];
                if (null != toolWindow1)
                {
                    toolWindow1.Close();
                    toolWindow1.Dispose();
                }

                ToolWindow toolWindow2 = dockManager.ToolWindows[typeof(PCCardDownload).FullName];
                if (null != toolWindow2)
                {
                    toolWindow2.Close();
                    toolWindow2.Dispose();
                }

                // Report settings are saved and report pages closed before CData and CDataZAX are
                // cleared and disposed.
                SaveReportSetting();
                CloseReportsPages();
                CData.ClearSearchFieldList();
                CData.ClearDatabaseElements();
                CData.Dispose();
                CDataZAX.Dispose();
                // The layout is stored only when the current user has at least one setup id row
                // and the layout is to be saved. Otherwise the layout is not written.
                byte[] fLvWindowLayout = Utilities.XmlToByte(dockManager.ToolWindowLayoutData);
                if (isSaveLayoutSelected && ProfileManager.GetSetUpIds(User.CurrentUserId).Tables[0].Rows.Count > 0)
                {
                    ProfileManager.UpdateSettings(UIManager.FormLayoutID, fLvWindowLayout);
                }
                // The QuickLink toolbox is saved only when its window exists and layout saving is
                // selected. Its control is found by the QuickLink type name.
                ToolWindow ltool = dockManager.ToolWindows[typeof(QuickLink).FullName];
                if ((null != ltool) && isSaveLayoutSelected)
                {

                    ((QuickLink)ltool.Controls[typeof(QuickLink).Name]).SaveToolbox();
                }
                // The view menu check states and the icons setting are written to the PC setup
                // data as "True" or "False" strings.
                if (isSaveLayoutSelected)
                {
                    ApplicationSettingsManager.UpdatePCSetupData(ApplicationSettings.Toolbox.ToString(), menuItemToolbox.Checked.ToString());
                    ApplicationSettingsManager.UpdatePCSetupData(ApplicationSettings.TVQuicklink.ToString(), menuItemTRUviewQuickLink.Checked.ToString());
                    ApplicationSettingsManager.UpdatePCSetupData(ApplicationSettings.ToolBar.ToString(), menuItemToolBar.Checked.ToString());
                    ApplicationSettingsManager.UpdatePCSetupData(ApplicationSettings.StatusBar.ToString(), menuItemStatusBar.Checked.ToString());
                    ApplicationSettingsManager.UpdatePCSetupData(ApplicationSettings.IconsOnOff.ToString(), Members.IconsOnOff.ToString());
                }

                // Stopping the PcCGoCls service is tried up to 10 times with a 200 ms wait after
                // each try, about two seconds at most plus the stop calls. The loop ends early
                // once the status reads Stopped. Errors from Stop are swallowed, and any other
                // error here is only traced, so the exit continues.
                try
                {
                    ServiceController PcCGoCllient = new ServiceController("PcCGoCls");
                    bool IsPcCGo = false;
                    for (int i = 1; i <= 10; i++)
                    {
                        if (IsPcCGo)
                            break;

                        if ((PcCGoCllient != null) && (PcCGoCllient.Status == ServiceControllerStatus.Running) && PcCGoCllient.CanStop)
                        {
                            try
                            {
                                PcCGoCllient.Stop();
                            }
                            catch (Win32Exception)
                            {
                                //Throwing Windows API exception  is ignored.
                            }
                            catch (InvalidOperationException)
                            {
                            }

                            catch (Exception)
                            {
                            }
                        }

                        Thread.Sleep(200);
                        if (PcCGoCllient.Status == ServiceControllerStatus.Stopped)
                            IsPcCGo = true;

                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Exception while Unloading the Drivers " + ex.Message);
                }

                // If the setup-file window is open, its own close logic runs first. If the user
                // cancelled there, the flag is reset and the exit stops, though the settings above
                // have already been saved and the data objects disposed by then.
                ToolWindow toolWindowSetFile = dockManager.ToolWindows["CreateEditDotSetFile"];

                if (null != toolWindowSetFile)
                {

                    (toolWindowSetFile.Controls[0] as DataMicroprocessorSetup).btnClose_Click(null, null);
                    if (DataMicroprocessorSetup.DialogResultCancel)
                    {
                        DataMicroprocessorSetup.DialogResultCancel = false;
                        return;

                    }
                }
                // The USB adapter watcher is stopped and the USB driver port closed before the
                // tray icon is hidden and the application exits.
                USBSerialAdapterChangeEvent.StopManagementWatcher();
                Driver.USBDriverContainer.GetUSBDriver().ClosePort();

                if (ApexNotifyIcon != null)
                {
                    ApexNotifyIcon.Visible = false;
                }
                ApexNotifyIcon = null;
                // isApplicationExitCalled is set before Application.Exit in both the normal path
                // and the error path.
                isApplicationExitCalled = true;
                Application.Exit();
            }
            catch (Exception ex)
            {
                // Any failure during shutdown is traced, and the application is told to exit
                // anyway.
                AuditHandler.Trace(ex.Message);
                isApplicationExitCalled = true;
                Application.Exit(); //Exit the application even if an exception occurs
            }

            //To delete the IsolateStorage memory reserved for the User whenever clicked Save and Exit.

            try
            {

                // Reached only when the block above did not return early. A failure here requests
                // exit again.
                Utilities.DeleteIsolatedStorageData();
            }
            catch (Exception ex)
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Exit without saving. It has the same read/write and monitor guards as save-and-exit. It
        /// does not close tool windows one by one or write report or view settings; it stores a
        /// null layout for the form instead.
        /// </summary>
        private void OnExitWithoutSavingLayoutMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Same guard as save-and-exit: a flagged read/write blocks the exit unless the
                // user agrees to kill CSMCommand.
                if (UIManager.ReadWriteFlag)
                {
                    Process[] Pname = Process.GetProcesses();
                    bool procFound = false;
                    for (int i = 0; i < Pname.Length; i++)
                    {
                        if (Pname[i].ProcessName == "CSMCommand")
                        {
                            procFound = true;
                        }
                    }
                    Boolean Exitflag = false;
                    if (procFound && Pname != null)
                    {
                        if (MessageBox.Show(MessageResource.ValidationForCardMayCorrupt, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                        {
                            for (int i = 0; i < Pname.Length; i++)
                            {
                                if (Pname[i].ProcessName == "CSMCommand")
                                {
                                    Pname[i].Kill();
                                    UIManager.ReadWriteFlag = false;
                                }
                            }
                            Exitflag = true;
                        }
                        else
                        {
                            return;
                        }
                    }
                    if (!Exitflag)
                    {
                        MessageBox.Show(MessageResource.CantCloseWhenReadWriteInProgress, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                UIManager.CurrentDevice = null;

                MicroprocessorMonitor GlMicroprocessorMonitor = new MicroprocessorMonitor();
                if (!GlMicroprocessorMonitor.isFormClose())
                {
                    closeMicroMonitorFlag = false;
                    return;
                }
                else
                {
                    // Layout saving is switched off for the rest of this exit. The flag is set
                    // back to true once Application.Exit has returned.
                    isSaveLayoutSelected = false;
                    closeMicroMonitorFlag = true;
                }

                ProfileManager.GetSetUpIds(User.CurrentUserId);
                // The stored layout for FormLayoutID is cleared by storing null, so no saved
                // layout remains for the next start.
                ProfileManager.UpdateSettings(UIManager.FormLayoutID, (byte[])null);
                USBSerialAdapterChangeEvent.StopManagementWatcher();
                Driver.USBDriverContainer.GetUSBDriver().ClosePort();

                // The tray icon is hidden and released only when it exists.
                if (ApexNotifyIcon != null)
                {
                    ApexNotifyIcon.Visible = false;
                    ApexNotifyIcon = null;
                }
                Application.Exit();

                isSaveLayoutSelected = true;
            }
            catch (Exception ex)
            {
                // Errors are logged. A failure in this block does not force Application.Exit.
                AuditHandler.LogError(ex.StackTrace);
            }
            // Isolated storage is cleared when the block above finished or threw, but not when a
            // guard returned.
            try
            {
                //Deleting the Isolated Storage data in order to release memory
                Utilities.DeleteIsolatedStorageData();
            }
            catch (Exception ex)
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Adds custom attributes to the saved tool window layout: the selected document's key and,
        /// if the setup-file window is open, its setup modes. Nothing is written when no document
        /// is selected, so the modes are saved only together with a key. The load handler below
        /// reads the same attribute names back.
        /// </summary>
        private void dockManager_SaveCustomToolWindowLayoutData(object sender, DockSaveCustomToolWindowLayoutDataEventArgs e)
        {
            try
            {
                if (null != dockManager.SelectedDocument)
                {
                    e.Writer.WriteAttributeString("Key", dockManager.SelectedDocument.Key.ToString());

                    //Retrieve Set/Cfg Modes during exit.
                    ToolWindow toolWindow = dockManager.ToolWindows["CreateEditDotSetFile"];
                    if (null != toolWindow)
                    {
                        DataMicroprocessorSetup dsCtrl = toolWindow.Controls[0] as DataMicroprocessorSetup;
                        // Assumes the first control of the CreateEditDotSetFile window is a
                        // DataMicroprocessorSetup. Otherwise the null reference is caught and
                        // logged.
                        e.Writer.WriteAttributeString("Modes", dsCtrl.SetupModes.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        /// <summary>
        /// Reads back what the save handler wrote. The Key attribute goes into strSeletedToolWindow
        /// and is null when absent. A non-empty Modes value is parsed case-insensitively into
        /// EnumSetupModes.
        /// </summary>
        private void dockManager_LoadCustomToolWindowLayoutData(object sender, DockLoadCustomToolWindowLayoutDataEventArgs e)
        {
            try
            {
                strSeletedToolWindow = e.Reader.GetAttribute("Key");

                if (!string.IsNullOrEmpty(e.Reader.GetAttribute("Modes")))
                {
                    // The modes are applied through the SetupModes property of a newly constructed
                    // control, not an open window. An unknown mode name makes Enum.Parse throw,
                    // which is logged.
                    DataMicroprocessorSetup dsCtrl = new DataMicroprocessorSetup(EnumSetupModes.None);

                    dsCtrl.SetupModes = (EnumSetupModes)Enum.Parse(typeof(EnumSetupModes), e.Reader.GetAttribute("Modes"), true);
                }
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        /// <summary>
        /// Closes every document except the selected one, then updates which close-all menu items
        /// are enabled.
        /// </summary>
        private void menuItemCloseAllButThisOne_Click(object sender, EventArgs e)
        {
            try
            {
                dockManager.CloseAllButSelectedActiveDocuments();
                CloseAllButThisMenuEnabling();
            }
            catch (Exception ex)
            {
                AuditHandler.LogError(ex.StackTrace);
            }
        }

        /// <summary>
        /// Finds the largest mappingId among the providers of the SettingsStrategy configuration
        /// section, skipping 255, and stores it in Members.MaxModelMappingId. Example: ids 3, 12
        /// and 255 give 12, and with no providers or only 255 the result stays 0. A missing
        /// parameter converts to 0, a non-numeric one throws, and this method has no catch.
        /// </summary>
        private void GetMaxMappingID()
        {
            ControllerManagerSectionHandler controllerSection = ConfigurationManager.GetSection("SettingsStrategy") as ControllerManagerSectionHandler;
            int Ids = 0;
            int mappingId = 0;
            foreach (ProviderSettings item in controllerSection.Providers)
            {
                mappingId = Convert.ToInt32(item.Parameters["mappingId"]);
                if (Ids < mappingId && mappingId != 255)
                    Ids = mappingId;

            }
            Members.MaxModelMappingId = Ids;
        }

        /// <summary>
        /// Startup sequence, in this order: configuration and PC data are loaded and the language
        /// applied, user data is imported or trimmed, events are wired, and then login runs. If
        /// login fails, the method returns before the window is shown or any file is opened.
        /// </summary>
        private void DockForm_Load(object sender, EventArgs e)
        {
            sUser.Text = string.Empty;

            // The handler is removed before it is added, so a repeated Load does not subscribe it
            // twice. Removing a handler that isn't there does nothing.
            MessageAdapter.eventCloseWaitWindow -= new MessageAdapter.CloseWaitWindow(DriverNotFound);
            MessageAdapter.eventCloseWaitWindow += new MessageAdapter.CloseWaitWindow(DriverNotFound);

            ControllerAdapter.strAppName = UIManager.AppName.ToString();
            GetMaxMappingID();
            LoadPCData();

            // A language chosen earlier wins; the global language is used only when none is
            // stored.
            if (string.IsNullOrEmpty(Members.PreviouslySelectedLanguage))
            {
                ChangeLanguage(GetGlobalLanguage());
            }
            else
            {
                ChangeLanguage(Members.PreviouslySelectedLanguage);
            }

            OnlineScreensCollection = GetOnlineScreensCollection();
            // CloseNotificationIconOnExit runs on any application exit, not only on exits through
            // the menu handlers.
            Application.ApplicationExit += new System.EventHandler(CloseNotificationIconOnExit);
            LoadReportSettings();  // Setting the initial values before anything gets called

            // Import is on by default and turns off only when the stored login value parses as
            // false. A value that is neither true nor false makes bool.Parse throw, with no catch
            // around it in Load.
            bool isNeedToImportData = true;
            string loginValue = ProfileManager.GetLoginValue();
            if (!string.IsNullOrEmpty(loginValue))
            {
                isNeedToImportData = bool.Parse(loginValue);
            }
            // The full import from User.xml, UserSetup.xml and PrivilegeInRole.xml runs for a new
            // version or when an import is due. Otherwise only the role 5 users are refreshed, in
            // the else branch.
            if (Utilities.glblnIsNewVersion || isNeedToImportData)
            {
                // Units and port are written to PC setup only when any of them differs from
                // lvenTempunit, lvenPressunit, lvenDateunit or strLvPortId, and Members is updated
                // to match.
                if (Members.TemperatureUnit != lvenTempunit || Members.PressureUnit != lvenPressunit || Members.DateUnit != lvenDateunit || Members.PortID != strLvPortId)
                {
                    ApplicationSettingsManager.UpdatePCSetupData(ApplicationSettings.TemperatureUnit.ToString(), lvenTempunit.ToString());
                    ApplicationSettingsManager.UpdatePCSetupData(ApplicationSettings.PressureUnit.ToString(), lvenPressunit.ToString());
                    ApplicationSettingsManager.UpdatePCSetupData(ApplicationSettings.DateUnit.ToString(), lvenDateunit.ToString());
                    ApplicationSettingsManager.UpdatePCSetupData(ApplicationSettings.COMPORT.ToString(), strLvPortId);
                    Members.TemperatureUnit = lvenTempunit;
                    Members.PressureUnit = lvenPressunit;
                    Members.DateUnit = lvenDateunit;
                    Members.PortID = strLvPortId;
                }

                FileInfo fInfoUser = new FileInfo(Utilities.glCommonFolderLocationString + "\\User.xml");
                FileInfo fInfoUserSetup = new FileInfo(Utilities.glCommonFolderLocationString + "\\UserSetup.xml");
                FileInfo fInfoPrivilege = new FileInfo(Utilities.glCommonFolderLocationString + "\\PrivilegeInRole.xml");

                // The import needs both User.xml and UserSetup.xml; the privilege file is
                // optional. Any exception in the import is written to the CAN log, and the rest of
                // Load continues.
                if (fInfoUser.Exists && fInfoUserSetup.Exists)
                {
                    try
                    {
                        User objUser = new User();
                        DataSet dsUserFrmXML = new DataSet();

                        dsUserFrmXML.ReadXml(Utilities.glCommonFolderLocationString + "\\User.xml");

                        if (dsUserFrmXML != null && dsUserFrmXML.Tables.Count > 0)
                        {
                            // For the SelbeRelLite application type, a fixed user row is appended
                            // when no user of that name exists, before the table replaces the
                            // stored users.
                            if (Members.InstalledApplicationType == ApplicationType.SelbeRelLite && !ProfileProvider.UserExists("ttlite", 0))
                            {
                                dsUserFrmXML.Tables[0].Rows.Add(94, "ttlite", "<ENCRYPTED_PASSWORD>", 5, 1, "true", 1, 3, "2014-08-12T12:00:26+05:30");
                            }

                            // Stored users are deleted only when the file has rows, so an empty
                            // User.xml leaves the existing users in place.
                            if (dsUserFrmXML.Tables[0].Rows.Count > 0)
                            {
                                ProfileManager.DeleteAllFromUser();
                                // One User object is reused for every row, and each field is
                                // overwritten before AddUserFromXML. Status is forced to true for
                                // role 5.
                                for (int i = 0; i < dsUserFrmXML.Tables[0].Rows.Count; i++)
                                {
                                    objUser.UserID = Convert.ToInt16(dsUserFrmXML.Tables[0].Rows[i]["id"]);
                                    objUser.UserName = Convert.ToString(dsUserFrmXML.Tables[0].Rows[i]["user_name"]);
                                    objUser.Password = Convert.ToString(dsUserFrmXML.Tables[0].Rows[i]["password"]);
                                    objUser.RoleID = Convert.ToInt16(dsUserFrmXML.Tables[0].Rows[i]["role_id"]);
                                    objUser.CreatedBy = Convert.ToInt16(dsUserFrmXML.Tables[0].Rows[i]["created_by"]);
                                    objUser.UpdatedOn = Convert.ToDateTime(dsUserFrmXML.Tables[0].Rows[i]["updated_on"]);
                                    objUser.Status = Convert.ToBoolean(dsUserFrmXML.Tables[0].Rows[i]["status"]);

                                    if (objUser.RoleID == 5)
                                    {
                                        objUser.Status = true;
                                    }

                                    objUser.QuickLinkId = Convert.ToInt16(dsUserFrmXML.Tables[0].Rows[i]["quicklinkSetup_id"]);
                                    objUser.LayoutId = Convert.ToInt16(dsUserFrmXML.Tables[0].Rows[i]["layout_id"]);

                                    ProfileManager.AddUserFromXML(objUser);
                                }
                            }
                        }

                        DataSet dsCustomerSetup = new DataSet();
                        // Setup rows are added only for ids not yet stored, so existing setups are
                        // never overwritten. Each id's blob comes from BlobData\<id>.xml when that
                        // file exists and is null otherwise; id 7, for example, reads
                        // BlobData\7.xml.
                        int iLvUserId = 1;
                        byte[] blobData = null;

                        dsCustomerSetup.ReadXml(Utilities.glCommonFolderLocationString + "\\UserSetup.xml");

                        if (dsCustomerSetup != null && dsCustomerSetup.Tables.Count > 0 && dsCustomerSetup.Tables[0].Rows.Count > 0)
                        {
                            for (int i = 0; i < dsCustomerSetup.Tables[0].Rows.Count; i++)
                            {
                                iLvUserId = Convert.ToInt16(dsCustomerSetup.Tables[0].Rows[i]["id"]);
                                if (ProfileManager.IdExists(iLvUserId) == false)
                                {
                                    // Writing to the Database here, if the Id is not found
                                    string blobXmlPath = Utilities.glCommonFolderLocationString + "\\BlobData\\" + iLvUserId.ToString() + ".xml";
                                    if (new FileInfo(blobXmlPath).Exists)
                                    {
                                        XmlDocument xmlDocBlob = new XmlDocument();
                                        xmlDocBlob.Load(blobXmlPath);
                                        blobData = Utilities.XmlToByte(xmlDocBlob);
                                    }
                                    else
                                    {
                                        blobData = null;
                                    }

                                    ProfileManager.AddDataToSetup(iLvUserId, blobData);
                                }
                            }
                        }

                        //Write the Privilege to DB
                        if (fInfoPrivilege.Exists)
                        {
                            DataSet ds = new DataSet();
                            ds.ReadXml(Utilities.glCommonFolderLocationString + "\\PrivilegeInRole.xml");

                            if (ds != null && ds.Tables.Count > 0)
                            {
                                // For SelbeRelLite, when the file has no role 5 rows, a fixed set
                                // of role 5 privilege rows is appended before the import.
                                if (Members.InstalledApplicationType == ApplicationType.SelbeRelLite
                                    && ds.Tables[0].Select("role_id='5'").Count() == 0)
                                {
                                    ds.Tables[0].Rows.Add(881, "5", "75");

                                    ds.Tables[0].Rows.Add(882, "5", "12");

                                    ds.Tables[0].Rows.Add(883, "5", "16");

                                    ds.Tables[0].Rows.Add(885, "5", "45");

                                    ds.Tables[0].Rows.Add(886, "5", "50");

                                    ds.Tables[0].Rows.Add(887, "5", "51");

                                    ds.Tables[0].Rows.Add(888, "5", "52");

                                    ds.Tables[0].Rows.Add(889, "5", "46");

                                    ds.Tables[0].Rows.Add(890, "5", "47");

                                    ds.Tables[0].Rows.Add(891, "5", "61");

                                    ds.Tables[0].Rows.Add(892, "5", "62");

                                    ds.Tables[0].Rows.Add(893, "5", "14");

                                    ds.Tables[0].Rows.Add(894, "5", "73");

                                    ds.Tables[0].Rows.Add(895, "5", "74");

                                    ds.Tables[0].Rows.Add(896, "5", "67");

                                    ds.Tables[0].Rows.Add(897, "5", "68");

                                    ds.Tables[0].Rows.Add(898, "5", "71");
                                }

                                // As with users, the stored privileges are replaced wholesale only
                                // when the table has rows.
                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    ProfileManager.DeleteAllFromPrivilegesInRole();

                                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                                    {
                                        short iLvPriId = Convert.ToInt16(ds.Tables[0].Rows[i]["id"]);
                                        // Convert.ToInt16 limits each value to the short range. A
                                        // value outside that range throws and ends the import
                                        // through the catch below.
                                        int roleId = Convert.ToInt16(ds.Tables[0].Rows[i]["role_id"]);
                                        int priviid = Convert.ToInt16(ds.Tables[0].Rows[i]["privilege_id"]);
                                        ProfileManager.AddPrivilegeFromXML(iLvPriId, roleId, priviid);
                                    }
                                }
                            }
                        }

                        // UpdateKeyValuePair receives "False" and "IsFirstLogin" only when an
                        // import was due, so a new-version import alone does not write it.
                        string IsFirstLogin = "False", keyName = "IsFirstLogin";
                        if (isNeedToImportData)
                        {
                            ProfileManager.UpdateKeyValuePair(IsFirstLogin, keyName);
                        }
                    }
                    catch (Exception ex)
                    {
                        CANLogger.WriteLog(ex.ToString());
                    }
                }
            }
            else
            {
                // When no import is due, the lite user is added and only role 5 users from
                // User.xml are re-added. Each such user is deleted by id and then inserted from
                // the file; other rows are read but not stored.
                ProfileManager.AddLiteUser();
                if (new FileInfo(Utilities.glCommonFolderLocationString + "\\User.xml").Exists)
                {
                    try
                    {
                        User objUser = new User();
                        DataSet dsUserFrmXML = new DataSet();

                        dsUserFrmXML.ReadXml(Utilities.glCommonFolderLocationString + "\\User.xml");

                        if (dsUserFrmXML != null && dsUserFrmXML.Tables.Count > 0 && dsUserFrmXML.Tables[0].Rows.Count > 0)
                        {
                            for (int i = 0; i < dsUserFrmXML.Tables[0].Rows.Count; i++)
                            {
                                objUser.UserID = Convert.ToInt16(dsUserFrmXML.Tables[0].Rows[i]["id"]);
                                objUser.UserName = Convert.ToString(dsUserFrmXML.Tables[0].Rows[i]["user_name"]);
                                objUser.Password = Convert.ToString(dsUserFrmXML.Tables[0].Rows[i]["password"]);
                                objUser.RoleID = Convert.ToInt16(dsUserFrmXML.Tables[0].Rows[i]["role_id"]);

                                if (objUser.RoleID == 5)
                                {
                                    ProfileManager.DeleteUser(objUser.UserID);
                                }

                                objUser.CreatedBy = Convert.ToInt16(dsUserFrmXML.Tables[0].Rows[i]["created_by"]);
                                objUser.UpdatedOn = Convert.ToDateTime(dsUserFrmXML.Tables[0].Rows[i]["updated_on"]);
                                objUser.Status = Convert.ToBoolean(dsUserFrmXML.Tables[0].Rows[i]["status"]);

                                if (objUser.RoleID == 5)
                                {
                                    objUser.Status = true;
                                }

                                objUser.QuickLinkId = Convert.ToInt16(dsUserFrmXML.Tables[0].Rows[i]["quicklinkSetup_id"]);
                                objUser.LayoutId = Convert.ToInt16(dsUserFrmXML.Tables[0].Rows[i]["layout_id"]);

                                if (objUser.RoleID == 5)
                                {
                                    ProfileManager.AddUserFromXML(objUser);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CANLogger.WriteLog(ex.ToString());
                    }
                }
            }

            UpdatePortStatus();

            // The Members handlers are removed before being re-added to avoid duplicates. The
            // ControllerAdapter, dock manager and DataMicroprocessorSetup handlers below are added
            // without that guard.
            Members.OnStatusChange -= new Members.StatusChange(OnMemberStatusChange);
            Members.OnStatusChange += new Members.StatusChange(OnMemberStatusChange);

            Members.OnStatusChangeMessage -= new Members.StatusChangeMessage(OnMemberStatusChangeMessage);
            Members.OnStatusChangeMessage += new Members.StatusChangeMessage(OnMemberStatusChangeMessage);

            ControllerAdapter.OnConnected += new ControllerAdapter.Connected(OnControllerAdapterConnected);
            ControllerAdapter.OnDisConnected += new ControllerAdapter.DisConnected(OnControllerAdapterDisConnected);

            dockManager.SelectedDocumentChanged += new TabbedMdiWindowEventHandler(OnDockManagerSelectedDocumentChanged);
            dockManager.WindowContextMenu += new TabbedMdiWindowContextMenuEventHandler(OnDockManagerContextMenuDisplay);
            dockManager.WindowClosing += new TabbedMdiWindowClosingEventHandler(OnDockManagerWindowClosing);
            dockManager.WindowClosed += new TabbedMdiWindowEventHandler(OnDockManagerWindowClosed);
            dockManager.WindowFocused += new TabbedMdiWindowEventHandler(OnToolWindowFocused);

            DataMicroprocessorSetup.OnFreshLoad += new DataMicroprocessorSetup.FreshLoadHandler(OnDataMicroprocessorSetupFreshLoad);
            DataMicroprocessorSetup.SelectQuickLinkHandler +=
                    new DataMicroprocessorSetup.SelectOrDeSelectQuickLink(SelectOrDeSelectQuicklink);
            
            // If login fails, Load stops here. The window is not maximised or shown, no saved
            // windows or files are opened, and the USB watcher is not started.
            if (!ManageLogin())
            {
               
                return;
            }

            if (!string.IsNullOrEmpty(User.CurrentUserName))
            {
                // The status bar shows the user label and name. DoEvents lets it repaint before
                // the later steps.
                sUser.Text = string.Format(" {0}: {1}", MessageResource.MainForm_StatusBar_User, User.CurrentUserName);
                Application.DoEvents();
            }

            CheckLegendProperties();

            // The form is maximised (before it is first shown: this runs in Load) and given half
            // a second, then shown.
            WindowState = FormWindowState.Maximized;
            // ZenithApplication.mainForm is set before the window becomes visible.
            ZenithApplication.mainForm = this;
            Application.DoEvents();
            Thread.Sleep(500);

            Visible = true;
            // Saved windows are restored only when no DCX file was given and gliLiteVersion is 0.
            if (UIManager.DCXFileName == "" && Utilities.gliLiteVersion == 0)
            {
                LoadSavedWindows();
            }
            // When a DCX file is given, every tool window except the two quick-link windows is
            // disposed before OpenFile runs.
            if (UIManager.DCXFileName != "")
            {
                for (int iTmpCount = 0; iTmpCount < dockManager.ToolWindows.Count; iTmpCount++)
                {
                    string keyNme = dockManager.ToolWindows[iTmpCount].Key.ToString();
                    if (keyNme != "Renritia.UI.QuickLink" && keyNme != "Renritia.UI.Reports_QuickLinks")
                    {
                        dockManager.ToolWindows[iTmpCount].Dispose();
                    }
                }
                OpenFile();
            }
            // DCXOpenInProgress is cleared whether or not a file was opened.
            UIManager.DCXOpenInProgress = false;

            // A .set file name gets the same window clean-up and is then opened with OpenSetFile.
            // This runs after any DCX file has been opened.
            if (!String.IsNullOrEmpty(UIManager.DotSetFileName))
            {
                for (int iTmpCount = 0; iTmpCount < dockManager.ToolWindows.Count; iTmpCount++)
                {
                    string keyNme = dockManager.ToolWindows[iTmpCount].Key.ToString();
                    if (keyNme != "Renritia.UI.QuickLink" && keyNme != "Renritia.UI.Reports_QuickLinks")
                    {
                        dockManager.ToolWindows[iTmpCount].Dispose();
                    }
                }

                OpenSetFile();
            }
            // IntellisetOpenInProgress is likewise cleared in either case.
            UIManager.IntellisetOpenInProgress = false;

            // The serial adapter watcher starts here; both exit handlers stop it.
            new USBSerialAdapterChangeEvent().StartSerialAdapterWatcher();

            // With a CAN connection, the override menu and quick links are disabled. The override
            // menu status is then set to false for every connection type.
            if (Members.ConnectionType == ConnectionType.CAN)
            {
                EnableCANMenuItemAndQuickLinkStatus(false);
            }
            SetOverrideMenuStatus(false);
            PopulateLanguagePreferences();

        }

        /// <summary>
        /// Enables or disables the override menu item and the quick links for CAN, then always
        /// calls SetOverrideMenuStatus(false) whatever the value of enabled. The quick-link step is
        /// skipped when that window is not open.
        /// </summary>
        public void EnableCANMenuItemAndQuickLinkStatus(bool enabled)
        {
            menuItemMicroprocessorOverride.Enabled = enabled;

            ToolWindow toolQuickLink = dockManager.ToolWindows[typeof(QuickLink).FullName];
            if (null != toolQuickLink)
            {
                (toolQuickLink.Controls[0] as QuickLink).EnableQuickLinksForCAN(enabled);
            }

            SetOverrideMenuStatus(false);
        }

    }
}
