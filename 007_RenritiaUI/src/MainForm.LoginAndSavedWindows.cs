/*
 * Drives the main form's start-up. ManageLogin hides the splash screen, starts the COM server, and
 * runs the logon dialog for installations that need one. It then adjusts the thread culture for
 * some application types and reads the user's layout and quick-link IDs into UIManager. Next it
 * fills the quick-link tool windows of the saved dock layout and sets up those two windows from
 * privileges and stored Members flags. LoadSavedWindows walks the tool windows dockManager holds
 * and puts freshly built forms into them, disposing windows the user lacks privilege for. It reads
 * the same UIManager.FormLayoutID that ManageLogin assigns. CheckLegendProperties copies filter
 * files from a temp folder over the database-filter copies when their lines differ.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ActiproSoftware.ComponentModel;
using ActiproSoftware.Drawing;
using ActiproSoftware.UIStudio.Dock;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.DataAccess;
using static Renritia.Document.Enumerations;
using Renritia.Framework;

namespace Renritia.UI
{
    /// <summary>
    /// The MainForm whill be start-up dialog of the SelbeRel application 
    /// </summary>
    public partial class MainForm : Form
    {
        #region CheckLogin
        /// <summary>
        /// Verifies whether the user is a valid user or not
        /// </summary>
        /// <returns>True/False</returns>
        private bool ManageLogin()
        {
            // Only one of the two splash screens is used, picked by whether appType is "02". It is
            // hidden here and shown again after logon in the matching branch below, then closed
            // for good near the end of the method.
            if (appType == "02")
            {
                ZenithApplication.SplashBRIRORENView.Hide();
            }
            else
            {
                ZenithApplication.SplashSelbeRel.Hide();
            }
            StartCOMServer();

            DataSet dsSetUpIds;
            ToolWindow tw;
            ToolWindow twReports;

            // The logon dialog runs only for installed application types other than the three
            // listed. Those three skip straight to localisation, with no credential check in this
            // block.
            if (Members.InstalledApplicationType != ApplicationType.REEFERLOGGER && Members.InstalledApplicationType != ApplicationType.THERMOGUARD && Members.InstalledApplicationType != ApplicationType.SelbeRelLite)
            {
                LogOn logon = new LogOn();
                // ShowDialog blocks until the dialog closes, so LoginStatus is read only after the
                // user has finished with it.
                logon.ShowDialog();
                logon.Refresh();
                // On a failed login the form closes and disposes itself, asks the application to
                // exit, and returns false. None of the layout or quick-link work below runs in
                // that case.
                if (!(logon.LoginStatus))
                {
                    logon.Close();
                    logon.Dispose();
                    Close();
                    this.Dispose();
                    Application.Exit();
                    return false;
                }
                logon.Close();
                logon.Dispose();
            }
            // Localize and CheckRegistry run only after a successful login, or when the installed
            // type needs no login.
            Localize();
            CheckRegistry();
            // The same appType test picks both the splash to show again and the caption of the
            // data-folder menu item.
            if (appType == "02")
            {
                ZenithApplication.SplashBRIRORENView.Show();
				this.menuItemDataFolder.Text = ControlResource.Explore_BRIRORENView_Files;
            }
            else
            {
                ZenithApplication.SplashSelbeRel.Show();
                this.menuItemDataFolder.Text = ControlResource.Explore_SelbeRel_Files;
            }
            // For appType "04", a missing User.xml in the common folder is first recreated by
            // backing up the user table. Then the current culture is given en-US separators and
            // date format, and a fixed account is signed in.
            if (appType == "04")
            {
                FileInfo fi = new FileInfo(Utilities.glCommonFolderLocationString + "\\User.xml");
                if (!(fi.Exists))
                {
                    CreatePassword createPassword = new CreatePassword();
                    createPassword.BackupUserTable();
                }
                // CurrentCulture is cloned because the cloned copy is writable, while the current
                // instance may be read-only. Only the decimal separator, group separator and date
                // format are replaced, so the rest of the user's culture stays. Example: under a
                // culture whose decimal separator is ",", the thread then formats one and a half
                // as "1.5".
                CultureInfo culture = new CultureInfo("en-US");
                CultureInfo c = (CultureInfo)CultureInfo.CurrentCulture.Clone();
                c.NumberFormat.NumberDecimalSeparator = culture.NumberFormat.NumberDecimalSeparator;
                c.NumberFormat.NumberGroupSeparator = culture.NumberFormat.NumberGroupSeparator;
                c.DateTimeFormat = culture.DateTimeFormat;
                //Errors occured during write-unique meter functionality . Hence for reefer loggers culture change is implemented.
                Thread.CurrentThread.CurrentCulture = c;
                // Utilities.culture holds the same culture object, so code that formats through it
                // agrees with this thread.
                Utilities.culture = c;
                ProfileProvider.appType = appType;
                // The fixed account is tried first with its lowercase name. If that fails, or
                // leaves User.CurrentUserId at 0, it is tried again with the mixed-case name. The
                // result of the second attempt is not checked.
                if (!(ProfileManager.AuthenticateUser("ttlite", "<TTLITE_PASSWORD>")) || User.CurrentUserId == 0)
                {
                    ProfileManager.AuthenticateUser("TTLite", "<TTLITE_PASSWORD>");
                }
            }
            else if (appType == "05" || appType == "06")
            {
                // Types "05" and "06" get the same culture change as "04", but no User.xml check
                // and no fixed-account sign-in.
                CultureInfo culture = new CultureInfo("en-US");
                CultureInfo c = (CultureInfo)CultureInfo.CurrentCulture.Clone();
                c.NumberFormat.NumberDecimalSeparator = culture.NumberFormat.NumberDecimalSeparator;
                c.NumberFormat.NumberGroupSeparator = culture.NumberFormat.NumberGroupSeparator;
                c.DateTimeFormat = culture.DateTimeFormat;
                //Errors occured during write-unique meter functionality . Hence for reefer loggers culture change is implemented.
                Thread.CurrentThread.CurrentCulture = c;
                Utilities.culture = c;
            }
            // The setup IDs are read for whoever is now the current user: the person who logged
            // on, or the fixed account for appType "04".
            dsSetUpIds = ProfileManager.GetSetUpIds(User.CurrentUserId);
            //If user is logging for the first time, then there will not be any record related with that user in the database.
            if (dsSetUpIds.Tables[0].Rows.Count > 0)
            {
                // Only the first row is read. Its column 1 is taken as the form layout ID and its
                // column 0 as the quick-link ID; any further rows are ignored.
                UIManager.FormLayoutID = Convert.ToInt32(dsSetUpIds.Tables[0].Rows[0].ItemArray[1]);
                UIManager.QuickLinkId = Convert.ToInt32(dsSetUpIds.Tables[0].Rows[0].ItemArray[0]);
            }
            else
            {
                //Set the default values as 9 for Form.
                UIManager.FormLayoutID = 9;
                // The quick-link ID falls back to 8, alongside the layout ID 9 noted above.
                UIManager.QuickLinkId = 8;
            }
            // The saved layout is restored only when GetPrivileges returns true. Otherwise a
            // no-privileges status message is shown and the tool windows are left as they are.
            if (GetPrivileges())
            {
                //Get Layout settings for Formlayout
                DataSet dsSettings = ProfileManager.GetSettings(UIManager.FormLayoutID);
                //Load last saved Layout.
                if (dsSettings != null && dsSettings.Tables[0].Rows.Count > 0 && !(string.IsNullOrEmpty(dsSettings.Tables[0].Rows[0].ItemArray[1].ToString())))
                {

                    XmlDocument d;
                    // The Data column of the settings row holds the layout as bytes. These are
                    // turned into XML and handed to dockManager. The loop below then walks
                    // dockManager.ToolWindows.
                    d = Utilities.ByteToXml((Byte[])dsSettings.Tables[0].Rows[0][Renritia.Common.Resources.ConstantResource.Data]);
                    //Assigning the latest ToolWindow Layout Data
                    dockManager.ToolWindowLayoutData = d;

                    // Count is read again on every pass because windows are disposed inside the
                    // loop. Each disposal is paired with i-- so that the window moving into index
                    // i is examined next. Example: disposing index 2 of 5 sets i back to 1, the
                    // loop moves it to 2, and the window formerly at 3 is checked.
                    for (int i = 0; i < dockManager.ToolWindows.Count; i++)
                    {
                        // onLoadToolwindowNum holds the index now being processed, and DoEvents
                        // lets queued window messages run between windows.
                        onLoadToolwindowNum = i;

                        //similar to doevents of the mainform
                        Application.DoEvents();
                        //Get key of the ToolWindow
                        string keyType = ((TabbedMdiWindow)dockManager.ToolWindows[i]).Key.ToString();
                        //If the ToolWindow is quicklink , then instantiate the relevent user control and add it to the mainform.
                        if (keyType == "Renritia.UI.QuickLink" || keyType == "Renritia.UI.Reports_QuickLinks")
                        {
                            ToolWindow tool = dockManager.ToolWindows[i];
                            //Get the key of the ToolWindow
                            string strKey = ((TabbedMdiWindow)tool).Key.ToString();
                            BaseForm bf = null;
                            Type currentFormType = null;
                            //If it is quicklink get its type
                            if ((strKey == "Renritia.UI.QuickLink" & appType != "02") || (strKey == "Renritia.UI.Reports_QuickLinks" && appType != "03"))
                            {
                                currentFormType = Type.GetType(strKey);
                                //Instantiate the quicklink control.
                                bf = (BaseForm)Activator.CreateInstance(currentFormType, new object[] { this });
                                //Add the controls to the toolwindow
                                tool.CanBecomeDocument = DefaultableBoolean.False;
                                tool.CanFloat = DefaultableBoolean.False;
                            }
                            else
                            {
                                // A quick link that this appType does not use has its window
                                // disposed. i-- keeps the next window from being skipped.
                                if (appType == "03" || (strKey == "Renritia.UI.QuickLink" & appType == "02"))
                                {
                                    tool.Dispose();
                                    i--;
                                    continue;
                                }
                                currentFormType = Type.GetType(strKey);
                                bf = (BaseForm)Activator.CreateInstance(currentFormType);
                            }
                            // A Form can only be added to another control's Controls when TopLevel
                            // is false. Otherwise WinForms throws an ArgumentException. Without a
                            // border and docked to Fill, the form looks like part of the tool
                            // window.
                            bf.TopLevel = false;
                            bf.FormBorderStyle = FormBorderStyle.None;
                            bf.Dock = DockStyle.Fill;
                            //quicklink code
                            tool.AutoScroll = true;
                            // Using the form's size as AutoScrollMinSize makes the tool window
                            // scroll rather than squeeze the form below its designed size.
                            tool.AutoScrollMinSize = bf.Size;
                            
                            //Add quicklink to toolwindow
                            tool.Controls.Add(bf);
                            // UIManager is told that the window keyed "ReeferSetupLive" was
                            // created during start-up loading.
                            if (((TabbedMdiWindow)tool).Key == "ReeferSetupLive")
                            {
                                UIManager.IsCreatedWhileLoading = true;
                            }
                            // The window whose key matches strSeletedToolWindow is activated.
                            if (((TabbedMdiWindow)tool).Key == strSeletedToolWindow)
                            {
                                ((TabbedMdiWindow)tool).Activate();
                            }
                            // The privilege is checked by the hosted form's type name, not the
                            // window key. Example: key "Renritia.UI.QuickLink" gives the name
                            // "QuickLink".
                            string form = bf.GetType().Name;
                            //Hide the ToolWindow, which are not documents and do not have appropriate privileges.
                            if (tool.CanBecomeDocument != DefaultableBoolean.True)
                            {
                                // Without the privilege, both the hosted form and its tool window
                                // are closed and disposed. i-- keeps the index in step.
                                if (!(ProfileManager.HasPrivilege(form)))
                                {
                                    bf.Close();
                                    bf.Dispose();
                                    ((TabbedMdiWindow)tool).Close();
                                    tool.Dispose();
                                    i--;
                                }
                                else
                                {

                                    // With the privilege, the caption comes from the resource
                                    // entry named after the form. Commands, MicroprocessorInfo and
                                    // AuditManagement keep the caption they already had.
                                    bf.Visible = true;
                                    //update the tool window caption inside the layout
                                    if (form.Equals(EnumSetupModes.ReeferSetupLive.ToString()))
                                    {
                                        DataMicroprocessorSetup dataMicro = tool.Controls[0] as DataMicroprocessorSetup;
                                        tool.Text = ControlResource.ResourceManager.GetString(dataMicro.SetupModes.ToString());
                                        if (strKey == "CreateEditDotSetFile")
                                        {
                                            ((TabbedMdiWindow)tool).Closed += new TabbedMdiWindowEventHandler(this.CreateEditDotSetFileClosing);
                                        }
                                        else if (strKey == "ReeferSetupLive")
                                        {
                                            ((TabbedMdiWindow)tool).Closed += new TabbedMdiWindowEventHandler(this.OnReeferLiveClosing);
                                        }
                                    }
                                    else if (!(form == "Commands") && !(form == "MicroprocessorInfo") && !(form == "AuditManagement"))
                                    {
                                        tool.Text = ControlResource.ResourceManager.GetString(form);
                                    }
                                }
                            }
                            else if (tool.CanBecomeDocument == DefaultableBoolean.True)
                            {
                                // Windows allowed to become documents skip the privilege check and
                                // take the hosted form's own Text as their caption.
                                bf.Visible = true;
                                tool.Text = bf.Text;
                            }
                        }
                        else
                        {
                            ((TabbedMdiWindow)dockManager.ToolWindows[i]).Close();
                        }
                    }
                }
                CloseAllButThisMenuEnabling();
            }
            else
            {
                ShowStatusMessage(MessageResource.NoPrivileges);
            }

            // This flag records whether the Reports quick link had to be created after the
            // restore. A freshly created one is later hidden instead of being activated.
            bool reportsQuicklinkwasNull = false;
            // After the restore, a missing QuickLink window is loaded unless appType is "02". A
            // missing Reports_QuickLinks window is loaded for every appType.
            if (!(dockManager.ToolWindows.Contains("Renritia.UI.QuickLink")) && appType != "02")
            {
                //Always Quicklink is the first ToolWindow that will load in the Mainform
                LoadQuickLinks("Renritia.UI.QuickLink");
            }
            if (!(dockManager.ToolWindows.Contains("Renritia.UI.Reports_QuickLinks")))
            {
                //If Reports Quicklink is closed
                LoadQuickLinks("Renritia.UI.Reports_QuickLinks");
                reportsQuicklinkwasNull = true;
            }
            // Loading is done, so the splash picked by appType is hidden, closed and disposed.
            if (appType == "02")
            {
                ZenithApplication.SplashBRIRORENView.Hide();
                ZenithApplication.SplashBRIRORENView.Close();
                ZenithApplication.SplashBRIRORENView.Dispose();
            }
            else
            {
                ZenithApplication.SplashSelbeRel.Hide();
                ZenithApplication.SplashSelbeRel.Close();
                ZenithApplication.SplashSelbeRel.Dispose();
            }
            // The windows are looked up by type full name, which matches the keys used above.
            // Either lookup can yield null when that window was closed or never loaded, which is
            // why each use below checks for null first.
            tw = dockManager.ToolWindows[typeof(QuickLink).FullName];
            twReports = dockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];
            if (twReports != null)
            {
                twReports.Closed += new TabbedMdiWindowEventHandler(OnQuickLinkReportsClosed);
            }
            if (tw != null)
            {
                tw.DockChanged += new EventHandler(OnToolWindowStyleChanged);
                tw.StyleChanged += new EventHandler(OnToolWindowQuickContextMenuChanged);
            }
            // This builds a DataTable.Select filter on the privilege-name column of the current
            // role's privileges. prively is true only when exactly one row matches, so zero rows
            // and duplicate rows both give false.
            string strpriFilter = ConstantResource.PrivilegeName + "='TRUviewQuickLink'";
            bool prively = ProfileManager.GetPrivilegesByRole(User.CurrentRoleId).Tables[0].Select(strpriFilter).Length == 1;
            if (prively)
            {
                // The open-file menu item is made visible only with that privilege. It is never
                // hidden here.
                menuItemOpenDCXFile.Visible = true;
            }
            if (IsTableblockEnabled)
                menuItemLog.Visible = true;
            else
                menuItemLog.Visible = false;

            //check if have privileges for Reports_QuickLinks
            if (prively)
            {
                if (twReports != null)
                {
                    // A Reports window created just above is hidden. One restored from the layout
                    // is activated and then auto-hidden on the right side.
                    if (reportsQuicklinkwasNull)
                    {
                        twReports.Hide();
                    }
                    else
                    {
                        twReports.Activate();
                        twReports.AutoHide(ActiproSoftware.Drawing.Sides.Right);
                    }
                    
                    // Controls[0] is the hosted Reports_QuickLinks form. Its items are disabled in
                    // both of the cases above.
                    Reports_QuickLinks rlq = twReports.Controls[0] as Reports_QuickLinks;
                    rlq.EnableDisableQuicklinkItems(false);
                }
            }
            else
            {
                // Without the privilege, the Reports window is hidden and closed.
                if (twReports != null)
                {
                    twReports.Hide();
                    twReports.Close();
                }
            }
            

            if (tw != null)
            {
                // The QuickLink window is pinned in place: it cannot be dragged, floated or
                // resized, but it can still auto-hide, close and attach.
                tw.CanDrag = DefaultableBoolean.False;
                tw.CanFloat = DefaultableBoolean.False;
                tw.CanResize = DefaultableBoolean.False;
                tw.CanAutoHide = DefaultableBoolean.True;
                tw.CanClose = DefaultableBoolean.True;
                tw.CanAttach = DefaultableBoolean.True;
            }


            // The toolbar follows Members.ToolBar only in advanced windows mode. Otherwise the
            // toolbar and its menu item are both hidden and unchecked.
            if (AdvancedWindowsMode)
            {
                toolBar.Visible  = Members.ToolBar;
                menuItemToolBar.Visible = true;
                menuItemToolBar.Checked = Members.ToolBar;
            }
            else
            {
                toolBar.Visible  = false;
                menuItemToolBar.Visible = false;
                menuItemToolBar.Checked = false;
            }

            //Autohide on startup
            if (prively)
            {
                // The Reports window's auto-hidden or docked state follows
                // Utilities.glbReportsAutohidden. It applies only with the privilege and only when
                // the window allows auto-hide.
                if (Utilities.glbReportsAutohidden)
                {
                    if (twReports != null && twReports.CanAutoHide != DefaultableBoolean.False)
                    {
                        twReports.State = ToolWindowState.AutoHide;
                    }
                }
                else
                {
                    if (twReports != null && twReports.CanAutoHide != DefaultableBoolean.False)
                    {
                        twReports.State = ToolWindowState.Docked;
                    }
                }
            }
            // The QuickLink window's state follows Utilities.glbQuicklinkAutohidden in the same
            // way. Only the docked case also sets isDock.
            if (Utilities.glbQuicklinkAutohidden)
            {
                if (tw != null && tw.CanAutoHide != DefaultableBoolean.False)
                {
                    tw.State = ToolWindowState.AutoHide;
                }
            }
            else
            {
                if (tw != null && tw.CanAutoHide != DefaultableBoolean.False)
                {

                    tw.State = ToolWindowState.Docked;

                    isDock = true;  //To update in XML file as 'Docked'
                }

            }
            //Status bar property
            statusBar.Visible = menuItemStatusBar.Checked = Members.StatusBar;
            // The two menu check marks mirror the Members flags. The steps below then close each
            // quick-link window whose flag is false. Because they run after the state settings
            // above, a false flag wins over the stored auto-hide or docked state.
            menuItemToolbox.Checked = Members.TTQuicklink;
            menuItemTRUviewQuickLink.Checked = Members.TVQuicklink;

            if (twReports != null && Members.TVQuicklink == false)
            {
                twReports.Hide();
                twReports.Close();
            }
            if (tw != null && Members.TTQuicklink == false)
            {
                tw.Hide();
                tw.Close();
            }

            // Every path that gets past the logon returns true, including the one where
            // GetPrivileges failed.
            return true;
        }

        private void CheckLegendProperties()
        {
            try
            {
                // Each filter file has a temp copy and a database-filter copy under the common
                // folder. The copies are compared only when the temp copy exists.
                string sourceFilePath = Utilities.glCommonFolderLocationString + "\\Database-Filter\\ZenDefaultFilter.sen";
                string tempFilePath = Utilities.glCommonFolderLocationString + "\\temp\\ZenDefaultFilter.sen";
                //It will use only for first installer of 4.1. otherwise no need to execute.
                if (System.IO.File.Exists(tempFilePath))
                {
                    CompareLegendPropFiles(tempFilePath, sourceFilePath);
                }

                sourceFilePath = Utilities.glCommonFolderLocationString + "\\Database-Filter\\DefaultFilter.sen"; ;
                tempFilePath = Utilities.glCommonFolderLocationString + "\\temp\\defaultFilter.sen";
                //It will use only for first installer of 4.1. otherwise no need to execute.
                if (System.IO.File.Exists(tempFilePath))
                {
                    CompareLegendPropFiles(tempFilePath, sourceFilePath);
                }

            }
            catch (FileNotFoundException fe)
            {
                // A missing database-filter file raises FileNotFoundException, because it is
                // opened with FileMode.Open. Both handlers only log the error, so start-up goes
                // on.
                AuditHandler.LogError(fe.ToString());
            }
            catch (Exception e)
            {
                AuditHandler.LogError(e.ToString());
            }
        }

        /// <summary>
        /// Both files are read into lists line by line. Except yields the distinct temp lines that
        /// are absent from the actual file. If there is at least one, the actual file is rewritten
        /// with the temp file's full contents. Example: temp A,B,C against actual A,B,D gives C,
        /// and the actual file becomes A,B,C, losing D. Temp A,B against actual A,B,C gives
        /// nothing, and the file is kept. Order-only changes never cause a rewrite.
        /// </summary>
        private void CompareLegendPropFiles(string tempFilePath, string actualFilePath)
        {
            List<string> fileData = new List<string>(); //From loaded layout file
            List<string> tempFileData = new List<string>();
            // FileMode.Open throws FileNotFoundException when the file is missing.
            using (System.IO.FileStream fs = new System.IO.FileStream(tempFilePath, System.IO.FileMode.Open))
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(fs))
                    while (!sr.EndOfStream)
                    {
                        tempFileData.Add(sr.ReadLine());
                    }
            }

            using (System.IO.FileStream fs = new System.IO.FileStream(actualFilePath, System.IO.FileMode.Open))
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(fs))
                    while (!sr.EndOfStream)
                    {
                        fileData.Add(sr.ReadLine());
                    }
            }
            //always fileData length is greater than temp data
            List<string> diffdata = tempFileData.Except(fileData).ToList();
            if (diffdata.Count > 0)
            {
                //writing to actual file
                using (System.IO.FileStream fs = new System.IO.FileStream(actualFilePath, System.IO.FileMode.Create))
                {
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fs))
                    {
                        foreach (string rowData in tempFileData)
                        {
                            sw.WriteLine(rowData);
                        }
                    }
                }
            }
        }
        #endregion

        #region LoadSavedWindows
        /// <summary>
        /// Load the previously saved Toolwindows
        /// </summary>
        /// <returns></returns>
        private bool LoadSavedWindows()
        {
            // This uses the same privilege gate and layout-row test as ManageLogin. It works on
            // the tool windows dockManager already holds, in two passes: the first rebuilds
            // live-setup, command, micro-hours and microprocessor-info windows, and the second
            // handles every other key except the two quick links.
            if (GetPrivileges())
            {
                //Get Layout settings for Formlayout
                DataSet dsSettings = ProfileManager.GetSettings(UIManager.FormLayoutID);
                //Load last saved Layout.
                if (dsSettings != null && dsSettings.Tables[0].Rows.Count > 0 && !(string.IsNullOrEmpty(dsSettings.Tables[0].Rows[0].ItemArray[1].ToString())))
                {
                    XmlDocument d;
                    d = Utilities.ByteToXml((Byte[])dsSettings.Tables[0].Rows[0][Renritia.Common.Resources.ConstantResource.Data]);
                    // dockOne holds the window being refilled. It is set only when a key matches
                    // one of the branches below. For every other key, bf stays null and the first
                    // pass leaves the window alone.
                    ToolWindow dockOne = null;
                    for (int i = 0; i < dockManager.ToolWindows.Count; i++)
                    {
                        onLoadToolwindowNum = i;
                        //similar to doevents of the mainform
                        Application.DoEvents();
                        //Get key of the ToolWindow
                        string keyType = ((TabbedMdiWindow)dockManager.ToolWindows[i]).Key.ToString();
                        BaseForm bf = null;
                        // Add sub COntrols
                        if (keyType == "ReeferSetupLive")
                        {
                            //Re-Create MicroProcessors
                            dockOne = dockManager.ToolWindows[i];
                            dockOne.Close();
                            bf = new DataMicroprocessorSetup(EnumSetupModes.ReeferSetupLive); ;
                        }
                        else if (keyType == "Renritia.UI.Commands")
                        {
                            dockOne = dockManager.ToolWindows[i];
                            dockOne.Close();
                            // The window's caption decides which command screen is built. A
                            // separate Commands instance then shows its dialog. If that returns
                            // false, the window is disposed and the index steps back.
                            if (dockManager.ToolWindows[i].Text == "Set Date / Time")
                            {
                                bf = new Commands(CommandWindow.SetDateTime);
                                dockOne.Text = ControlResource.SetDateTime_Text;
                                Commands comm1 = new Commands(CommandWindow.SetDateTime);
                                if (comm1.ShowCommandsDialog() == false)
                                {
                                    dockOne.Close();
                                    dockOne.Dispose();
                                    i--;
                                    continue;
                                }

                            }
                            else
                            {
                                // Any Commands window whose caption is not "Set Date / Time" is
                                // rebuilt as the datalog-operations screen, with its caption reset
                                // to match.
                                bf = new Commands(CommandWindow.DatalogOperationsAlgorithm); //OperationAlgoritham
                                dockOne.Text = ControlResource.EnterTripStartComment_Text;

                                Commands comm = new Commands(CommandWindow.DatalogOperationsAlgorithm);
                                if (comm.ShowCommandsDialog() == false)
                                {
                                    dockOne.Close();
                                    dockOne.Dispose();
                                    i--;
                                    continue;
                                }
                            }
                        }
                        else if (keyType == "Renritia.UI.SetNewMicroHours")
                        {
                            dockOne = dockManager.ToolWindows[i];
                            dockOne.Close();
                            SetNewMicroHours sn = new SetNewMicroHours();
                            // If CheckIfDataLinkDisconnected returns false, the micro-hours window
                            // is disposed instead of being rebuilt.
                            if (sn.CheckIfDataLinkDisconnected() == false)
                            {
                                dockOne.Close();
                                dockOne.Dispose();
                                i--;
                                continue;
                            }
                            bf = (BaseForm)System.Activator.CreateInstance(Type.GetType(keyType));
                            
                        }
                        else if (keyType == "Renritia.UI.MicroprocessorInfo")
                        {
                            dockOne = dockManager.ToolWindows[i];
                            dockOne.Close();
                            bf = (BaseForm)System.Activator.CreateInstance(Type.GetType(keyType));
                        }
                        else if ((keyType == "Renritia.UI.AuditManagement") && !Utilities.blnIsAuditEnabled)
                        {
                            dockOne = dockManager.ToolWindows[i];
                            dockOne.Close();
                            dockOne.Dispose();
                            i--;
                            continue;
                        }

                        // bf is null for every key not handled above, so those windows are left
                        // for the second pass.
                        if (bf != null)
                        {
                            string form = bf.GetType().Name;

                            // As in ManageLogin, non-document windows need a privilege named after
                            // the form's type. Without it, both the form and the window are
                            // disposed and the index steps back.
                            if (dockOne.CanBecomeDocument != DefaultableBoolean.True)
                            {
                                if (!(ProfileManager.HasPrivilege(form)))
                                {
                                    bf.Close();
                                    bf.Dispose();
                                    ((TabbedMdiWindow)dockOne).Close();
                                    dockOne.Dispose();
                                    i--;
                                }
                                else
                                {
                                    bf.Visible = true;
                                    bf.TopLevel = false;
                                    bf.FormBorderStyle = FormBorderStyle.None;
                                    bf.Dock = DockStyle.Fill;
                                    //quicklink code
                                    dockOne.AutoScroll = true;
                                    dockOne.AutoScrollMinSize = bf.Size;
                                    dockOne.Controls.Add(bf);
                                    //update the tool window caption inside the layout
                                    if (keyType.Equals(EnumSetupModes.ReeferSetupLive.ToString()))
                                    {
                                        // The caption that the menu gives the live window; the
                                        // screen's mode here has no caption of its own.
                                        dockOne.Text = ControlResource.ResourceManager.GetString(EnumSetupModes.Live.ToString());
                                        if (keyType == "CreateEditDotSetFile")
                                        {
                                            ((TabbedMdiWindow)dockOne).Closed += new TabbedMdiWindowEventHandler(this.CreateEditDotSetFileClosing);
                                        }
                                        else if (keyType == "ReeferSetupLive")
                                        {
                                            ((TabbedMdiWindow)dockOne).Closed += new TabbedMdiWindowEventHandler(this.OnReeferLiveClosing);
                                        }
                                    }
                                    else if (!(form == "Commands") && !(form == "MicroprocessorInfo") && !(form == "AuditManagement"))
                                    {
                                        dockOne.Text = ControlResource.ResourceManager.GetString(form);
                                    }
                                }
                            }
                            else if (dockOne.CanBecomeDocument == DefaultableBoolean.True)
                            {
                                bf.TopLevel = false;
                                dockOne.Controls.Add(bf);
                                bf.Visible = true;
                                bf.FormBorderStyle = FormBorderStyle.None;
                                bf.Dock = DockStyle.Fill;
                                dockOne.AutoScroll = true;
                                dockOne.AutoScrollMinSize = bf.Size;
                                dockOne.Text = bf.Text;
                                if (keyType == "ReeferSetupLive")
                                {
                                    ((TabbedMdiWindow)dockOne).Closed += new TabbedMdiWindowEventHandler(this.OnReeferLiveClosing);
                                }
                                else if (keyType == "Renritia.UI.MicroprocessorInfo")
                                {
                                    ((TabbedMdiWindow)dockOne).Closed += new TabbedMdiWindowEventHandler(this.OnMicroprocessorInfoClosed);
                                }
                                else if (keyType == "Renritia.UI.SetNewMicroHours")
                                {
                                    ((TabbedMdiWindow)dockOne).Closed += new TabbedMdiWindowEventHandler(this.OnSetNewMicroClosed);
                                }
                                else if (keyType == "Renritia.UI.Commands")
                                {
                                    ((TabbedMdiWindow)dockOne).Closed += new TabbedMdiWindowEventHandler(this.OnCommandClosed);
                                }
                            }
                            ((TabbedMdiWindow)dockOne).Activate();
                            // After each rebuilt window is activated, the port status display is
                            // refreshed.
                            this.UpdatePortStatus();
                        }
                    }

                    // The second pass skips the four keys rebuilt above and both quick links.
                    // Every other key is either resolved to a setup screen from its caption or
                    // created from its key as a type name.
                    for (int i = 0; i < dockManager.ToolWindows.Count; i++)
                    {
                        onLoadToolwindowNum = i;
                        //similar to doevents of the mainform
                        Application.DoEvents();
                        //Get key of the ToolWindow
                        string keyType = ((TabbedMdiWindow)dockManager.ToolWindows[i]).Key.ToString();
                        if ((keyType == "ReeferSetupLive") 
                            ||  (keyType == "Renritia.UI.Commands") 
                            ||  (keyType == "Renritia.UI.SetNewMicroHours") 
                            ||  (keyType == "Renritia.UI.MicroprocessorInfo") 
                            ||  (keyType == "Renritia.UI.QuickLink") 
                            ||  (keyType == "Renritia.UI.Reports_QuickLinks"))
                        {
                            continue;
                        }
                        BaseForm bf = null;
                        dockOne = dockManager.ToolWindows[i];

                        if (keyType == "CreateEditDotSetFile")
                        {
                            // isFromPCCard is cleared before a setup screen is rebuilt from the
                            // saved layout.
                            isFromPCCard = false;
                            // The setup mode is chosen from the caption, case-insensitively.
                            // Example: a caption containing "Maintenance" builds the Maintenance
                            // mode. A caption containing none of the three words leaves bf null,
                            // and the window is left untouched.
                            if (dockOne.Text.ToLower().Contains("intelliset"))
                            {
                                bf = new DataMicroprocessorSetup(EnumSetupModes.Intelliset);
                            }
                            else if (dockOne.Text.ToLower().Contains("maintenance"))
                            {
                                bf = new DataMicroprocessorSetup(EnumSetupModes.Maintenance);
                            }
                            else if (dockOne.Text.ToLower().Contains("configuration"))
                            {
                                bf = new DataMicroprocessorSetup(EnumSetupModes.Configuration);
                            }
                        }
                        else
                        {
                            // Type.GetType resolves a namespace-qualified name only from the
                            // calling assembly and the core library. A key it cannot resolve gives
                            // null.
                            bf = (BaseForm)System.Activator.CreateInstance(Type.GetType(keyType));
                        }
                        if (bf != null)
                        {
                            
                            string form = bf.GetType().Name;
                            // The shared setup class would give the same type name for every mode,
                            // so the privilege name is taken from the caption instead. Example:
                            // key CreateEditDotSetFile with caption "Maintenance" is checked as
                            // "Maintenance", not as DataMicroprocessorSetup. The Intelliset key
                            // maps to "IntelliSet" in the same way.
                            if (keyType == "CreateEditDotSetFile")
                            {
                                if (dockOne.Text.ToLower().Contains("intelliset"))
                                {
                                    form = "IntelliSet";
                                }
                                else if (dockOne.Text.ToLower().Contains("maintenance"))
                                {
                                    form = "Maintenance";
                                }
                                else if (dockOne.Text.ToLower().Contains("configuration"))
                                {
                                    form = "Configuration";
                                }
                            }
                            else if (keyType == "Renritia.UI.Intelliset")
                            {
                                form = "IntelliSet";
                            }

                            // Non-document windows without the privilege are disposed with their
                            // forms, and i-- keeps the index in step.
                            if (dockOne.CanBecomeDocument != DefaultableBoolean.True)
                            {
                                if (!(ProfileManager.HasPrivilege(form)))
                                {
                                    bf.Close();
                                    bf.Dispose();
                                    ((TabbedMdiWindow)dockOne).Close();
                                    dockOne.Dispose();
                                    i--;
                                }
                                else
                                {
                                    bf.TopLevel = false;
                                    dockOne.Controls.Add(bf);
                                    bf.Visible = true;
                                    bf.FormBorderStyle = FormBorderStyle.None;
                                    bf.Dock = DockStyle.Fill;
                                    dockOne.AutoScroll = true;
                                    dockOne.AutoScrollMinSize = bf.Size;
                                    //update the tool window caption inside the layout
                                    if (form.Equals(EnumSetupModes.ReeferSetupLive.ToString()))
                                    {
                                        DataMicroprocessorSetup dataMicro = dockOne.Controls[0] as DataMicroprocessorSetup;
                                        dockOne.Text = ControlResource.ResourceManager.GetString(dataMicro.SetupModes.ToString());
                                        if (keyType == "CreateEditDotSetFile")
                                        {
                                            ((TabbedMdiWindow)dockOne).Closed += new TabbedMdiWindowEventHandler(this.CreateEditDotSetFileClosing);
                                        }
                                    }
                                    else if (!(form == "Commands") && !(form == "MicroprocessorInfo") && !(form == "AuditManagement"))
                                    {
                                        dockOne.Text = ControlResource.ResourceManager.GetString(form);
                                    }
                                }
                            }
                            else if (dockOne.CanBecomeDocument == DefaultableBoolean.True)
                            {
                                // Unlike the first pass, document windows in this pass also need
                                // the privilege. When they have it, they are filled, given the
                                // form's caption and activated.
                                if (!(ProfileManager.HasPrivilege(form)))
                                {
                                    bf.Close();
                                    bf.Dispose();
                                    ((TabbedMdiWindow)dockOne).Close();
                                    dockOne.Dispose();
                                    i--;
                                }
                                else
                                {
                                    bf.TopLevel = false;
                                    dockOne.Controls.Add(bf);
                                    bf.Visible = true;
                                    bf.TopLevel = false;
                                    bf.FormBorderStyle = FormBorderStyle.None;
                                    bf.Dock = DockStyle.Fill;
                                    //quicklink code
                                    dockOne.AutoScroll = true;
                                    dockOne.AutoScrollMinSize = bf.Size;
                                    //update the tool window caption inside the layout
                                    dockOne.Text = bf.Text;
                                    ((TabbedMdiWindow)dockOne).Activate();
                                }
                            }
                        }
                    }
                }
                // A final DoEvents lets queued messages run before the menu state that depends on
                // the open windows is updated.
                Application.DoEvents();
                CloseAllButThisMenuEnabling();
            }
            else
            {
                ShowStatusMessage(MessageResource.NoPrivileges);
            }
            // The method returns true whether or not the privileges allowed a restore.
            return true;
        }
        #endregion

    }
}
