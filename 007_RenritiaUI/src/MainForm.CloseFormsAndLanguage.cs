/*
 * Manages the main window's docked tool windows: it closes an open online screen before another
 * opens, opens the live setup page, closes single forms and all report pages, and toggles report
 * sync options. Most methods look windows up in dockManager.ToolWindows by a string key, either a
 * type's full name or a fixed name such as "ReeferSetupLive", and a null result means the window
 * is not open. The hosted form is read as Controls[0]. Shared static flags on UIManager, Members,
 * MicroprocessorMonitor and DataMicroprocessorSetup carry state between these methods and the
 * hosted forms. Language handling builds a menu from the Languages enum, stores the choice in
 * Members.PreviouslySelectedLanguage and maps it to thread cultures.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;
using Renritia.Common;
using Renritia.DataLink;
using ActiproSoftware.Drawing;
using System.Configuration;
using System.ServiceProcess;
using System.Diagnostics;
using Renritia.Document;
using Utilities = Renritia.Document.Utilities;
using System.Data.SQLite;
using System.IO;
using Renritia.Framework;
using static Renritia.Common.Enumerations;
using Renritia.Communication;
using static Renritia.Document.Enumerations;
using Renritia.Common.Resources;

namespace Renritia.UI
{
    /// <summary>
    /// Create the main HMI form.
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region Form auto-generated code

        /// <summary>
        /// Check to see if user would like to stop recording when navigating from Online Screen to Offline Screen.
        /// </summary>
        /// <param name="baseForm"></param>
        private bool OnlineOperationsON(string baseForm)
        {
            // Builds the list of candidate online screens in a fixed order. The indexer returns
            // null for windows that are not open, and those nulls stay in the list to be skipped
            // later. Returns true when the caller should abort its navigation, which happens when
            // the user cancels stopping a recording or when the live setup refresh flag is set.
            // Otherwise it returns false, including after it closes a window. At most one window
            // is closed per call, because the loop returns on the first open window whose hosted
            // control is not named baseForm.
            List<ToolWindow> lstToolWindowScreens = new List<ToolWindow>();

            lstToolWindowScreens.Add(dockManager.ToolWindows[typeof(MicroprocessorInfo).FullName]);
            lstToolWindowScreens.Add(dockManager.ToolWindows[typeof(DataRecorderDownload).FullName]);
            lstToolWindowScreens.Add(dockManager.ToolWindows[typeof(Commands).FullName]);
            lstToolWindowScreens.Add(dockManager.ToolWindows[typeof(SetNewMicroHours).FullName]);
            lstToolWindowScreens.Add(dockManager.ToolWindows[typeof(ZenithModuleVersions).FullName]);

            // The live setup window joins the list only when its form is in a mode other than
            // creating or modifying a setpoint file, so a window in either of those two modes is
            // never closed here. Its form is cast with as and used without a null check, so
            // Controls[0] must be a DataMicroprocessorSetup.
            ToolWindow twSetupLive = dockManager.ToolWindows["ReeferSetupLive"];
            if (twSetupLive != null)
            {
                DataMicroprocessorSetup frmDataMicroprocessorSetup = twSetupLive.Controls[0] as DataMicroprocessorSetup;
                if (frmDataMicroprocessorSetup.SetupModes != EnumSetupModes.CreateSetpointFile &&

                    frmDataMicroprocessorSetup.SetupModes != EnumSetupModes.ModifyPreviousSetpointFile)
                {
                    lstToolWindowScreens.Add(dockManager.ToolWindows["ReeferSetupLive"]);
                }
            }
            lstToolWindowScreens.Add(dockManager.ToolWindows[typeof(MicroprocessorMonitor).FullName]);
            lstToolWindowScreens.Add(dockManager.ToolWindows[typeof(DataRecorderMonitor).FullName]);
            lstToolWindowScreens.Add(dockManager.ToolWindows[typeof(MicroprocessorOverride).FullName]);
            // Production Line Screen
            lstToolWindowScreens.Add(dockManager.ToolWindows[typeof(ProductionLineScreen).FullName]);
            lstToolWindowScreens.Add(dockManager.ToolWindows[typeof(ComponentTestMode).FullName]);
            lstToolWindowScreens.Add(dockManager.ToolWindows[typeof(ServiceMode).FullName]);
            // Show recording messagebox only when user navigates from Online Screen to Offline Screen
            for (int i = 0; i < lstToolWindowScreens.Count; i++)
            {
                // Passing the caller's own form name as baseForm keeps that screen open. For
                // example, DisplayReeferSetupLivePage passes the DataMicroprocessorSetup name, so
                // the live setup window it is about to reuse is skipped.
                if (lstToolWindowScreens[i] != null && lstToolWindowScreens[i].Controls[0].Name != baseForm)
                {
                    if (lstToolWindowScreens[i].Controls[0].Name == typeof(MicroprocessorMonitor).Name)
                    {
                        // A monitor that is recording or paused asks the user before it closes.
                        // Cancel returns true, which stops the navigation and keeps the recording
                        // running. OK stops the recording and marks the shared status Stopped, and
                        // then the window is closed below.
                        if (MicroprocessorMonitor.recordingStatus == MicroprocessorMonitor.enumRecordingStatus.Recording
                            || (MicroprocessorMonitor.recordingStatus == MicroprocessorMonitor.enumRecordingStatus.Paused))
                        {
                            if (MessageBox.Show(MessageResource.StopRecordingOnClose, ControlResource.MicroprocessorMonitor_FrmHeader, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Cancel)
                            {
                                return true;
                            }
                            else
                            {
                                StopRecordingOnOnlineFormClick();
                                MicroprocessorMonitor.recordingStatus = MicroprocessorMonitor.enumRecordingStatus.Stopped;
                            }
                        }
                    }
                    ToolWindow tWindow = lstToolWindowScreens[i];
                    // The shared edited flag is cleared for whichever window is about to close,
                    // not only for the setup window.
                    DataMicroprocessorSetup.IsDataGridEdited = false;
                    if (tWindow != null)
                    {
                        // A live setup window whose refresh flag is set is left open, and the
                        // navigation is aborted.
                        if (tWindow.Key == "ReeferSetupLive")
                        {
                            if (DataMicroprocessorSetup.bRefreshButtonClicked)
                            {
                                return true;
                            }
                        }

                        // After one window closes the method returns false at once, so later open
                        // windows in the list stay open until a later call.
                        tWindow.Close();
                        tWindow = null;
                        return false;
                    }

                    return true;
                }
            }

            return false;
        }

        #region "Microprocessor Setup"

        #region "Live Screens"

        /// <summary>
        /// Display the reefer setup live edit tab specified in the tabName parameter
        /// in the Reefer Setup(Online) Operations toolwindow.
        /// </summary>
        /// <param name="TabName">Tetx name of the tab to display.</param>
        private void DisplayReeferSetupLivePage(string TabName)
        {
            // Opens the live setup window, or reuses the one already open, and then switches it to
            // the named tab. Any exception is caught and ignored, so a failure part way through
            // keeps the steps already done and shows no message.
            try
            {
                //Activation of Docked Window(Online Form)
                ControllerAdapter.isDontShowMessage = false;
                ToolWindow twReeferSetup;

                twReeferSetup = dockManager.ToolWindows["ReeferSetupLive"];
                tSStatus.Text = "ReeferSetupLive";

                // Another online screen has to be closed first. A result of true means the user
                // cancelled or the refresh flag blocked it, so nothing is opened.
                if (OnlineOperationsON(typeof(DataMicroprocessorSetup).Name) == true)
                {
                    return;
                }
                tmpSerialObj.ConnectToCom();
                // The flag is cleared before connecting and creating the form. The warning near
                // the end appears only if something in these steps sets the flag again, and
                // afterwards it is set back to true.
                MessageAdapter.isMessage = false;

                // A new window is created in Live mode under the fixed key. It gets a Closed
                // handler, and the matching quick link item is selected and enabled.
                if (twReeferSetup == null)
                {
                    BaseForm activeForm = new DataMicroprocessorSetup(EnumSetupModes.Live);
                    twReeferSetup = CreateToolWindow(activeForm, "ReeferSetupLive");

                    if (twReeferSetup != null)
                    {
                        ((TabbedMdiWindow)twReeferSetup).Closed += new TabbedMdiWindowEventHandler(OnReeferLiveClosing);

                        ToolWindow twQuickLink = dockManager.ToolWindows[typeof(QuickLink).FullName];
                        if (twQuickLink != null)
                        {
                            ((QuickLink)twQuickLink.Controls[0]).hToolbox_Select(TabName, ((TabbedMdiWindow)twReeferSetup).Key);
                            (twQuickLink.Controls[0] as QuickLink).EnableDisableSelbeRelQuicklinkItems(true);
                        }
                    }
                }
                else
                {
                    // Close the first window that has no key
                    foreach (ToolWindow window in this.dockManager.ToolWindows)
                    {
                        // When the live window already exists, the first tool window without a key
                        // is closed and disposed, and windows that have a key are left alone.
                        if (window.Key == null)
                        {
                            window.Close();
                            window.Dispose();
                            break;
                        }
                    }
                }
                if (twReeferSetup != null)
                {
                    DataMicroprocessorSetup frmRISLive = twReeferSetup.Controls[0] as DataMicroprocessorSetup;
                    // SelectChosenTab shows the tab and returns the text that becomes the window's
                    // tool tip.
                    twReeferSetup.ToolTipText = frmRISLive.SelectChosenTab(TabName);
                    twReeferSetup.Activate();
                    // The caption is the resource whose name equals the enum value's name, so Live
                    // looks up the resource named Live.
                    twReeferSetup.Text = ControlResource.ResourceManager.GetString(EnumSetupModes.Live.ToString());
                   
                    CloseAllButThisMenuEnabling();
                    if (Utilities.glblnAppInDemoMode == true)
                    {
                        statusLblMessage.Text = "Demo Mode";
                    }                    
                    if (MessageAdapter.isMessage)
                    {
                        MessageBox.Show(MdiParent, Renritia.Common.Resources.MessageResource.ValidationForCCNDrivers, ControllerAdapter.strAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    MessageAdapter.isMessage = true;
                }
                if (twReeferSetup != null)
                {
                    // The export and print menu items are enabled only once a live setup window
                    // exists.
                    menuItemSelbeRelExport.Enabled = true;
                    menuItemSelbeRelPrint.Enabled = true;
                }
            }
            catch (Exception)
            { }
        }

        #endregion "Live Screens"
        #endregion "Microprocessor Setup"


        /// <summary>
        /// Enables or disables the two data recorder menu items. When the quick link panel is open,
        /// the same value is passed to the panel's method and the dock and style handlers are
        /// attached to its window.
        /// </summary>
        private void SetQuickLinkForSummit(bool value)
        {
            menuItemDataRecorderMonitor.Enabled = value;
            menuItemDataRecorderDownload.Enabled = value;
            ToolWindow twQuickLink = dockManager.ToolWindows[typeof(QuickLink).FullName];
            if (twQuickLink != null)
            {
                twQuickLink.DockChanged += new EventHandler(OnToolWindowStyleChanged);
                twQuickLink.StyleChanged += new EventHandler(OnToolWindowQuickContextMenuChanged);
                (twQuickLink.Controls[0] as QuickLink).DisableQuickLinksForSummit(value);
            }
        }

        /// <summary>
        /// Enables or disables the PC setup menu item. When the quick link panel is open, the same
        /// value is passed to it in the same way as for the data recorder items.
        /// </summary>
        private void SetPCSetupForSummit(bool value)
        {
            menuItemPCSetUp.Enabled = value;
            ToolWindow twQuickLink = dockManager.ToolWindows[typeof(QuickLink).FullName];
            if (twQuickLink != null)
            {
                twQuickLink.DockChanged += new EventHandler(OnToolWindowStyleChanged);
                twQuickLink.StyleChanged += new EventHandler(OnToolWindowQuickContextMenuChanged);
                (twQuickLink.Controls[0] as QuickLink).DisablePCSetupForSummit(value);
            }
        }


        #region CAN Adapter Connection Methods

        /// <summary>
        /// Start the COM service if it is not already running.
        /// </summary>
        /// <returns>A value of 'true' if the service is running.</returns>
        private bool StartCOMServer()
        {
            // Looks up the service named COMService on the local machine, written as ".", and
            // returns true only when its status reads Running after an optional start attempt.
            try
            {
                ServiceController myServiceController = new ServiceController("COMService", ".");

                if (myServiceController == null)
                {
                    return false;
                }

                if (myServiceController.Status != ServiceControllerStatus.Running)
                {
                    try
                    {
                        // Start only sends the start request. A failure is shown to the user and
                        // traced, and the method still goes on to read the status.
                        myServiceController.Start();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        AuditHandler.Trace(ex.ToString());
                    }
                }
                // ServiceController caches Status, so Refresh is needed to see the effect of
                // Start. A service that is still starting reads StartPending, and then the method
                // returns false.
                myServiceController.Refresh();

                return (myServiceController.Status == ServiceControllerStatus.Running);
            }
            catch (InvalidOperationException ex)
            {
                // ServiceController raises InvalidOperationException when the named service does
                // not exist, so this branch reports the service as not installed.
                CANLogger.WriteLog(ex.StackTrace);

                // Major version 6 and above are the Windows versions that have User Account
                // Control, and they get a different message from older versions.
                if (Environment.OSVersion.Version.Major >= 6)
                {
                    MessageBox.Show(MessageResource.ComServiceWasNotInstalledLowerUAC, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(MessageResource.ComServiceWasNotInstalledReInstallSelbeRel, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Information);
                AuditHandler.Trace(exp.ToString());
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Update the border styles of the UI.
        /// </summary>
        private void UpdateChildControlBorderStyles()
        {
            // Under the Visual Studio 2002 renderer, text boxes, rich text boxes and list boxes
            // get 3D borders. Other renderers remove those borders and give the window a
            // single-line ControlDark border instead. For example, a window holding one TextBox
            // under another renderer gets BorderStyle.None and a FixedSingle border, while a
            // window with none of these controls is left as it is.
            bool isVS2002 = (dockManager.DockRenderer.GetType() == typeof(VisualStudio2002DockRenderer));
            foreach (ToolWindow window in dockManager.ToolWindows)
            {
                // Update child control border styles
                bool modified = false;
                foreach (Control control in window.Controls)
                {
                    if (control is TextBox)
                    {
                        ((TextBox)control).BorderStyle = (isVS2002 ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.None);
                        modified = true;
                    }
                    else if (control is RichTextBox)
                    {
                        ((RichTextBox)control).BorderStyle = (isVS2002 ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.None);
                        modified = true;
                    }
                    else if (control is ListBox)
                    {
                        ((ListBox)control).BorderStyle = (isVS2002 ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.None);
                        modified = true;
                    }
                }

                // Update tool window border
                if (modified) window.Border = (isVS2002 ? null : new SimpleBorder(SimpleBorderStyle.FixedSingle, System.Drawing.SystemColors.ControlDark));
            }
        }

        public void ShowNotifyIcon(string Message, ToolTipIcon tipicon)
        {
            // Shows a tray balloon tip titled with the trimmed application name, and 200 is the
            // timeout argument in milliseconds.
            ApexNotifyIcon.ShowBalloonTip(200, UIManager.TrimAppName(UIManager.AppName), Message, tipicon);
        }

        /// <summary>
        /// Close a specific docked window.
        /// </summary>
        /// <param name="form">Type of form to close.</param>
        public void CloseForm(BaseForm form, EnumSetupModes setup)
        {
            // The window is found by a fixed key chosen by mode: Live uses the live setup key and
            // every other mode uses the file editing key. The form is closed and disposed even
            // when no window is found.
            UpdateDefaultStatus();
            ToolWindow toolWin = null;
            if (setup == EnumSetupModes.Live)
            {
                toolWin = dockManager.ToolWindows["ReeferSetupLive"];
            }
            else
            {
                toolWin = dockManager.ToolWindows["CreateEditDotSetFile"];
            }
            if (toolWin != null)
            {
                toolWin.Close();
                toolWin.Dispose();
            }
            form.Close();
            form.Dispose();
            // A full garbage collection is forced after disposal. When no documents remain active,
            // focus returns to the main form.
            GC.Collect();

            if (dockManager.ActiveDocuments.Count == 0)
            {
                this.Focus();
            }
        }

        public void CloseForm(BaseForm form)
        {
            UpdateDefaultStatus();
            // The key is the form's full type name, which matches the typeof(...).FullName keys
            // used elsewhere. The result is used without a null check, so a window for this form
            // type must be open.
            ToolWindow twForm = dockManager.ToolWindows[form.GetType().ToString()];
            twForm.Close();
            twForm.Dispose();

            form.Close();
            form.Dispose();
            GC.Collect();

            if (dockManager.ActiveDocuments.Count == 0)
            {
                this.Focus();
            }
        }

        private void CloseForm(string baseFormName)
        {
            // Closes a window by its key and does not require the window to be open. The hosted
            // form is read before the window is disposed and is closed and disposed after it. The
            // quick link selection is refreshed in every case.
            ToolWindow twForm = dockManager.ToolWindows[baseFormName];
            BaseForm bForm = null;
            if (twForm != null && twForm.Controls != null && twForm.Controls.Count > 0)
            {
                bForm = twForm.Controls[0] as BaseForm;
            }
            if (twForm != null)
            {
                twForm.Dispose();
                twForm = null;
                if (bForm != null)
                {
                    bForm.Close();
                    bForm.Dispose();
                }
            }
            SelectQuickLinkItemOnClose();
        }

        public void CloseMicroprocessorMonitorForm(BaseForm form)
        {
            // Closes the monitor window, looked up by its type key, whenever it is open.
            ToolWindow twForm = dockManager.ToolWindows[typeof(MicroprocessorMonitor).FullName];
            if (twForm != null)
            {
                twForm.Close();
            }
        }

        /// <summary>
        /// Select the corresponding quicklink item based on the quick link name specified.
        /// </summary>
        /// <param name="quickLinkName">The name of the quick link to select.</param>
        public void SelectOrDeSelectQuicklink(String quickLinkName)
        {
            // Maps a setup tab's control name to the quick link item text. For example, "tpMeters"
            // becomes "Meters" and "tpCustomMessages" becomes "Custom Messages", and any other
            // name passes through unchanged. The item is then selected under the live setup key
            // when the quick link panel is open.
            ToolWindow twQuickLink = dockManager.ToolWindows[typeof(QuickLink).FullName];
            switch (quickLinkName)
            {
                case "tpConfiguration":
                    quickLinkName = "Configuration";
                    break;
                case "tpFunctional":
                    quickLinkName = "Functional";
                    break;
                case "tpMeters":
                    quickLinkName = "Meters";
                    break;
                case "tpCustomMessages":
                    quickLinkName = "Custom Messages";
                    break;
                case "tpPrinter":
                    quickLinkName = "Printer";
                    break;
                case "tpDataRecorder":
                    quickLinkName = "Data Recorder";
                    break;
            }
            if (twQuickLink != null)
            {
                ((QuickLink)twQuickLink.Controls[0]).hToolbox_Select(quickLinkName, "ReeferSetupLive");
            }
        }

        public void CloseEventInfoWindows(BaseForm form)
        {
            // The window key is the string form of the form's event type, so the form must be a
            // Reports_EventsInfo. The window is disposed without a separate Close call.
            ToolWindow twForm = dockManager.ToolWindows[((Reports_EventsInfo)form).GetEventType().ToString()];
            if (twForm != null)
            {
                twForm.Dispose();
            }
        }


        /// <summary>
        /// Before the window is disposed, the shared acronym list flag is set off and the button
        /// text is updated, so the toolbar matches the closed list.
        /// </summary>
        public void CloseAcronymListWindow(BaseForm form)
        {
            ToolWindow twForm = dockManager.ToolWindows[((Reports_AcronymList)form).GetEventType().ToString()];
            if (twForm != null)
            {
                UIManager.AcronymListOff = true;
                ChangeAcronymButtomText();
                twForm.Dispose();
            }
        }
        /// <summary>
        /// This only hides the reports quick link window, so it stays in the dock manager and can
        /// be shown again.
        /// </summary>
        private void CloseReportsQuickLink(BaseForm form)
        {
            ToolWindow twForm = dockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];
            if (twForm != null)
            {
                twForm.Hide();
            }
        }
        /// <summary>
        /// Kill every running SelbeRel process.
        /// </summary>
        private void CloseCurrentProcess()
        {
            // Kills, one at a time, each process whose name matches the fixed name.
            Process[] myProcess = Process.GetProcessesByName("SelbeRel");
            foreach (Process proc in myProcess)
            {
                proc.Kill();
            }
        }
        /// <summary>
        /// Exit the user from reports.
        /// </summary>
        public void ExitReports(object sender, EventArgs e)
        {
            OnMenuItemExitReportsClick(sender, e);
            // The shared scroll position is reset to zero after the exit handler has run.
            UIManager.SyncScrollDateTime = 0;
        }

        /// <summary>
        /// Tears down each reports window that is open, checking each fixed key first. Text views
        /// go through DisposeReportsTextTabScreens and graph views through
        /// DisposeReportsGraphScreens. After them, the search object, the acronym list and the two
        /// event info windows are released.
        /// </summary>
        private void CloseReportsPages()
        {
            if (dockManager.ToolWindows["TextView_SensorsAndEvents"] != null)
            {

                DisposeReportsTextTabScreens("TextView_SensorsAndEvents");
            }

            if (dockManager.ToolWindows["Temperature"] != null)
            {
                DisposeReportsGraphScreens("Temperature");
            }
            if (dockManager.ToolWindows["Pressure"] != null)
            {
                DisposeReportsGraphScreens("Pressure");
            }
            if (dockManager.ToolWindows["Voltage"] != null)
            {
                DisposeReportsGraphScreens("Voltage");
            }
            if (dockManager.ToolWindows["Percent"] != null)
            {
                DisposeReportsGraphScreens("Percent");
            }
            if (dockManager.ToolWindows["Current"] != null)
            {
                DisposeReportsGraphScreens("Current");
            }
            if (dockManager.ToolWindows["RPM"] != null)
            {
                DisposeReportsGraphScreens("RPM");
            }
            if (dockManager.ToolWindows["AllSensors"] != null)
            {
                DisposeReportsGraphScreens("AllSensors");
            }

            if (dockManager.ToolWindows["TextView_Sensors"] != null)
            {

                DisposeReportsTextTabScreens("TextView_Sensors");
            }

            if (dockManager.ToolWindows["TextView_Events"] != null)
            {

                DisposeReportsTextTabScreens("TextView_Events");
            }
            if (dockManager.ToolWindows["TextView_TabularView"] != null)
            {
                DisposeReportsTextTabScreens("TextView_TabularView");
            }
            if (dockManager.ToolWindows["TextView_TabularZAXView"] != null)
            {
                try
                {
                    // && binds tighter than ||, so the view is disposed when the path is non-empty
                    // with a .DCX extension, or when no ZAX data is loaded at all. The tabular ZAX
                    // view survives only when all of these hold: the path is non-empty and not
                    // .DCX, data is loaded, and the ZAX path equals the loaded file name. For
                    // example, a path ending in ".dcx" becomes ".DCX" after ToUpper, so its view
                    // is disposed.
                    if (!string.IsNullOrEmpty(strExecutablePath)
                        && Path.GetExtension(strExecutablePath).ToUpper() == ".DCX" || CDataZAX.xdcxData == null)
                    {
                        DisposeReportsTextTabScreens("TextView_TabularZAXView");
                    }
                    else if (string.IsNullOrEmpty(strExecutablePath))
                    {
                        DisposeReportsTextTabScreens("TextView_TabularZAXView");
                    }
                    else if (strExecutablePathZAX != CDataZAX.FileName)
                    {
                        DisposeReportsTextTabScreens("TextView_TabularZAXView");
                    }
                }
                catch
                {
                    // Any exception raised in these checks, such as one from Path.GetExtension,
                    // also disposes the view.
                    DisposeReportsTextTabScreens("TextView_TabularZAXView");
                }
            }
            if (search != null)
            {
                // The search object is disposed and the field set to null, so later code sees it
                // as gone.
                search.Dispose();
                search = null;
            }
            ToolWindow twToolWindowACL = dockManager.ToolWindows["AcronymListWindow"];
            if (twToolWindowACL != null)
            {
                // The hosted forms are cast with as and passed to the close helpers, which cast
                // them again and call into them.
                BaseForm frmAtialVehicle = twToolWindowACL.Controls[0] as Reports_AcronymList;
                CloseAcronymListWindow(frmAtialVehicle);
            }
            ToolWindow twToolWindow = dockManager.ToolWindows["EventInfoWindow"];
            if (twToolWindow != null)
            {
                BaseForm frmAtialVehicle = twToolWindow.Controls[0] as Reports_EventsInfo;
                CloseEventInfoWindows(frmAtialVehicle);
            }
            ToolWindow twToolWindowECL = dockManager.ToolWindows["CurrentConfigWindow"];
            if (twToolWindowECL != null)
            {
                // The current config window is hosted by the same event info form type, so it is
                // closed through the same helper and keyed by its event type.
                BaseForm frmAtialVehicle = twToolWindowECL.Controls[0] as Reports_EventsInfo;
                CloseEventInfoWindows(frmAtialVehicle);
            }

        }

        /// <summary>
        /// update the most recently used files
        /// </summary>
        /// <param name="new_file"></param>
        private void ShiftRecentFiles(string new_file)
        {

            // Keeps a three-slot most recently used list in strRecentFiles, which must hold at
            // least three entries. An existing entry moves to the front, and a new one pushes the
            // oldest out. With [A,B,C], adding B finds i=1, shifts to [A,A,C] and then writes
            // [B,A,C]. Adding D leaves i=3, which becomes 2, shifts to [A,A,B] and then writes
            // [D,A,B].
            int MAX_RECENTH_FILES = 3;
            // Find the file in the list.
            int i;
            for (i = 0; i < 3; i++)
            {
                // String == compares exactly and is case-sensitive, so two paths that differ only
                // in case count as different files.
                if (strRecentFiles[i] == new_file)
                {
                    break;
                }
            }
            // If we didn't find the file at the end
            // of the list, remove the last.
            if (i == 3)
            {
                i = MAX_RECENTH_FILES - 1;
            }

            // Move the other files down one entry.
            for (int j = i; j > 0; j--)
            {
                strRecentFiles[j] = strRecentFiles[j - 1];
            }

            // Enter the new file at the top.
            strRecentFiles[0] = new_file;
        }
        #region Reports Menu Events
        /// <summary>
        /// Acts only when the menu item is enabled. If the multi-temp compartment option is off
        /// globally, only the text changes. Otherwise the checked state is stored, the report
        /// screens are refreshed with DataFilter.Both, and the filter is then set to
        /// RegulatedFilter whatever it was before.
        /// </summary>
        private void menuItemShowMultiTempCompartments_Click(object sender, EventArgs e)
        {
            if (menuItemShowMultiTempCompartments.Enabled)
            {
                if (UIManager.ShowMultiTempCompOff)
                {
                    menuItemShowMultiTempCompartments.Text = ControlResource.Reports_QuickLinks_ShowMultiTempCompartmentsOn;
                }
                else
                {
                    Members.IsShowMultiTempCompartment = menuItemShowMultiTempCompartments.Checked;
                    UIManager.dataFilter = DataFilter.Both;
                    RefreshReportScreens();
                    UIManager.dataFilter = DataFilter.RegulatedFilter;
                    menuItemShowMultiTempCompartments.Text = ControlResource.Reports_QuickLinks_ShowMultiTempCompartmentsOff;
                }
                // In both branches, the reports quick link panel and the focused report, if there
                // is one, are refreshed to match.
                ToolWindow twQuickLink = dockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];
                if (twQuickLink != null)
                {
                    (twQuickLink.Controls[0] as Reports_QuickLinks).updateSyncMultiTempCompartment();
                }
                if (!String.IsNullOrEmpty(FocusedReport))
                {
                    RefreshReportScreens(FocusedReport);
                }
            }
        }

        /// <summary>
        /// Stores the checked state before branching. When the global sync flag is already on, only
        /// the text changes. When the flag is off and the item is checked, event filter entries are
        /// switched on by index for the file format (16 for APXTR; 48 and 13 for CZDCX) and then
        /// the text is set. Unchecking while the flag is off stores the state and goes straight to
        /// the refreshes below.
        /// </summary>
        private void menuItemSyncCompartmentInfo_Click(object sender, EventArgs e)
        {
            if (menuItemSyncCompartmentInfo.Enabled)
            {
                Members.IsSyncCompartmentInfo = menuItemSyncCompartmentInfo.Checked;
                if (UIManager.SyncCompartmentInfo)
                {
                    menuItemSyncCompartmentInfo.Text = ControlResource.Reports_QuickLinks_SyncCompartmentInfoOn;
                }
                else if (Members.IsSyncCompartmentInfo == true)
                {
                    if (CData.DCXFileFormat == DCXFormatType.APXTR)
                    {
                        EventFilter.UpdateEvent(16, true);
                    }
                    else if (CData.DCXFileFormat == DCXFormatType.CZDCX)
                    {
                        EventFilter.UpdateEvent(48, true);
                        EventFilter.UpdateEvent(13, true);
                    }
                    menuItemSyncCompartmentInfo.Text = ControlResource.Reports_QuickLinks_SyncCompartmentInfoOff;
                }
                ToolWindow twQuickLink = dockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];
                if (twQuickLink != null)
                {
                    (twQuickLink.Controls[0] as Reports_QuickLinks).updateSyncCompartmentInfo();
                }

                // The two text views that show events are refreshed, when open, so they pick up
                // the filter change.
                if (dockManager.ToolWindows["TextView_SensorsAndEvents"] != null)
                {
                    (dockManager.ToolWindows["TextView_SensorsAndEvents"].Controls[0] as Reports_TextView).UpdateView();
                }
                if (dockManager.ToolWindows["TextView_Events"] != null)
                {
                    (dockManager.ToolWindows["TextView_Events"].Controls[0] as Reports_TextView).UpdateView();
                }
            }

        }

        /// <summary>
        /// Works like the compartment sync handler. The checked state is stored, and when the
        /// global flag is off and the item is checked, the Return Air Temperature sensor and a set
        /// of event indices for the file format are switched on before the text changes.
        /// </summary>
        private void menuItemSyncSetpoints_Click(object sender, EventArgs e)
        {
            if (menuItemSyncSetpoints.Enabled)
            {
                Members.IsSyncSetpoints = menuItemSyncSetpoints.Checked;
                if (UIManager.SyncSetPoint)
                {
                    menuItemSyncSetpoints.Text = ControlResource.Reports_QuickLinks_SyncSetpointsOn;
                }
                else if (Members.IsSyncSetpoints == true)
                {
                    SensorFilter.UpdateSensor("Return Air Temperature", true);
                    if (CData.DCXFileFormat == DCXFormatType.APXTR)
                    {
                        EventFilter.UpdateEvent(0, true);
                        EventFilter.UpdateEvent(76, true);
                        EventFilter.UpdateEvent(5, true);
                        EventFilter.UpdateEvent(16, true);
                    }
                    else if (CData.DCXFileFormat == DCXFormatType.CZDCX)
                    {
                        EventFilter.UpdateEvent(0, true);
                        EventFilter.UpdateEvent(1, true);
                        EventFilter.UpdateEvent(19, true);
                        EventFilter.UpdateEvent(20, true);
                        EventFilter.UpdateEvent(48, true);
                        EventFilter.UpdateEvent(13, true);
                    }
                    menuItemSyncSetpoints.Text = ControlResource.Reports_QuickLinks_SyncSetpointsOff;
                }
                ToolWindow twQuickLink = dockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];
                if (twQuickLink != null)
                {

                    (twQuickLink.Controls[0] as Reports_QuickLinks).updateSyncSetPoint();
                }

                // The combined text view and the sensor-only text view are refreshed when they are
                // open.
                if (dockManager.ToolWindows["TextView_SensorsAndEvents"] != null)
                {
                    (dockManager.ToolWindows["TextView_SensorsAndEvents"].Controls[0] as Reports_TextView).UpdateView();
                }

                if (dockManager.ToolWindows["TextView_Sensors"] != null)
                {
                    (dockManager.ToolWindows["TextView_Sensors"].Controls[0] as Reports_TextView).UpdateView();
                }
            }

        }

        /// <summary>
        /// Adds one checkable item for each name in the Languages enum, using the name as both the
        /// text and the Tag. The item that matches the stored language, compared
        /// case-insensitively, starts checked, and with no stored language none is checked. The
        /// items are appended to whatever the drop-down already holds.
        /// </summary>
        private void PopulateLanguagePreferences()
        {
            string[] result = Enum.GetNames(typeof(Languages));
            List<ToolStripItem> tsi = new List<ToolStripItem>();
            foreach (string reason in result)
            {
                System.Windows.Forms.ToolStripMenuItem tsi1 = new System.Windows.Forms.ToolStripMenuItem();
                tsi1.Text = reason;
                tsi1.Click += new EventHandler(language_Click);
                tsi1.CheckOnClick = true;
                tsi1.Tag = reason;
                if (!String.IsNullOrEmpty(Members.PreviouslySelectedLanguage) && reason.ToLower() == Members.PreviouslySelectedLanguage.ToLower())
                {
                	tsi1.CheckState = System.Windows.Forms.CheckState.Checked;
                }
                tsi.Add(tsi1);
            }
            languageToolStripMenuItem.DropDownItems.AddRange(tsi.ToArray());
        }

        private void language_Click(object sender, EventArgs e)
        {
            // The Tag, not the text, is stored as the chosen language. The thread cultures are not
            // changed here, and the user is told that a restart is needed.
            Members.PreviouslySelectedLanguage = ((System.Windows.Forms.ToolStripMenuItem)sender).Tag.ToString();
            MessageBox.Show(MessageResource.SelbeRelWillNeedToRestartToApplayLanguage, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Every drop-down item is cast to ToolStripMenuItem, so the menu must hold only such
            // items. All items are unchecked and the clicked one is then checked, so it ends up
            // checked even if CheckOnClick toggled it off.
            foreach (ToolStripItem ti in languageToolStripMenuItem.DropDownItems)
            {
                ((System.Windows.Forms.ToolStripMenuItem)ti).CheckState = System.Windows.Forms.CheckState.Unchecked;
            }
            ((System.Windows.Forms.ToolStripMenuItem)sender).CheckState = System.Windows.Forms.CheckState.Checked;
        }

        /// <summary>
        /// Get language to be loaded when SelbeRel starts up.
        /// </summary>
        /// <returns></returns>
        private string GetGlobalLanguage()
        {
            // Get the default UI culture
            string language = string.Empty;
            // InstalledUICulture is the culture of the installed operating system, not the current
            // user's setting. Names are compared in lower case: "fr-FR" gives French, "ru-RU"
            // gives Russian, and anything else, Spanish cultures included, falls back to English.
            Microsoft.VisualBasic.Devices.ComputerInfo ci = new Microsoft.VisualBasic.Devices.ComputerInfo();

            switch (ci.InstalledUICulture.Name.ToLower())
            {
                case "en-us":
                    language = Languages.English.ToString();
                    break;
                case "fr-fr":
                    language = Languages.French.ToString();
                    break;
                case "ru-ru":
                    language = Languages.Russian.ToString();
                    break;
                default:
                    language = Languages.English.ToString();
                    break;
            }
            return language;
        }

        /// <summary>
        /// Change SelbeRel's language to one specified.
        /// </summary>
        /// <param name="language">i.e. English, French, etc.</param>
        private void ChangeLanguage(string language)
        {
            string culture = string.Empty;

            // Maps the language name, matched case-sensitively, to a culture and stores the
            // normalized name. An unrecognized value falls back to en-US and English. For example,
            // "Russian" gives ru-RU.
            switch (language)
            {
                case "English": culture = "en-US";
                    Members.PreviouslySelectedLanguage = Languages.English.ToString();
                    break;
                case "French": culture = "fr-fr";
                    Members.PreviouslySelectedLanguage = Languages.French.ToString();
                    break;
                case "Spanish": culture = "es-ES";
                    Members.PreviouslySelectedLanguage = Languages.Spanish.ToString();
                    break;
                case "Russian":
                    culture = "ru-RU";
                    Members.PreviouslySelectedLanguage = Languages.Russian.ToString();
                    break;
                default: culture = "en-US";
                    Members.PreviouslySelectedLanguage = Languages.English.ToString();
                    break;
            }

            System.Globalization.CultureInfo Dynamicculture = new System.Globalization.CultureInfo(culture);
            System.Globalization.CultureInfo ResourceCulture = new System.Globalization.CultureInfo("en-US");
            // The formatting culture stays en-US for every language, and only the UI culture,
            // which drives resource lookup, follows the choice. Dates and numbers therefore keep
            // en-US formats even when the interface is in French.
            System.Threading.Thread.CurrentThread.CurrentCulture = ResourceCulture;

            System.Threading.Thread.CurrentThread.CurrentUICulture = Dynamicculture;

            //For date format database query
            Utilities.culture = ResourceCulture;
            // The chosen culture is also kept in a shared field next to the fixed one, so other
            // code can read both.
            Utilities.dynamicCulture = Dynamicculture;
        }
        #endregion Reports Menu Events

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when the method is called with disposing set to
            // true.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class is disposed first, and the process kill that follows runs for both
            // values of disposing.
            base.Dispose(disposing);
            // Closing SELBEREL process closes independent processes.
            CloseCurrentProcess();
        }
        #endregion

    }
}
