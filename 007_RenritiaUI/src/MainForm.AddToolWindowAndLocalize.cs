/*
 * Docks the reports quick-link tool window, reactivates an earlier document window, shows or hides
 * a tool window, and applies localized text to the main form. AddNewToolWindow finds the
 * quick-link window by the full type name of Reports_QuickLinks and reuses it if dockManager
 * already has it; otherwise it sets up and docks the window it was given. It then matches the
 * window's enabled items and auto-hide state to the form's flag and a global flag.
 * ActivateLastToolWindow scans dockManager.ActiveDocuments from newest to oldest and passes the
 * key of the document it picks to ProcessSplitWindow. ShowIntellisetWindow toggles a tool window
 * together with the container that belongs to its current dock state. Localize sets captions,
 * tooltips and some visibility according to Members.InstalledApplicationType and ends by calling
 * UpdatePortStatus.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;
using Microsoft.Office.Interop.Excel;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using ActiproSoftware.UIStudio;
using Renritia.Common.Resources;
using Microsoft.Win32;

namespace Renritia.UI
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Adds a new Tool Window
        /// </summary>
        public void AddNewToolWindow(ToolWindow toolTemp)
        {
            // A null result means no quick-link window is docked yet, and only then is toolTemp
            // set up and docked. When a window is found, toolTemp is ignored and the existing
            // window is refreshed by the steps after this block.
            ToolWindow toolWindow = dockManager.ToolWindows[typeof(Reports_QuickLinks).FullName];
            if (toolWindow == null)
            {
                new Reports_QuickLinks(this);
                // toolTemp must be non-null whenever no window with this key exists, because the
                // event hookup on the next line dereferences it.
                toolWindow = toolTemp;
                // The Closed handler is attached only during first setup, so this method never
                // adds a second handler to a window it reuses.
                toolWindow.Closed += new TabbedMdiWindowEventHandler(OnQuickLinkReportsClosed);
                toolWindow.Dock = DockStyle.Fill;
                toolWindow.DockManager = dockManager;
                // The window is docked to fill the dock manager. The four Can* flags that follow
                // lock it in place, so the user cannot drag, float, resize or attach it elsewhere.
                toolWindow.DockTo(dockManager, DockOperationType.FillDockingManager);
                toolWindow.CanDrag  = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
                toolWindow.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
                toolWindow.CanResize = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
                toolWindow.CanAttach = ActiproSoftware.ComponentModel.DefaultableBoolean.False;


            }

            // This runs for both a new and a reused window, so each call brings the quick-link
            // window to the front.
            toolWindow.Activate();
            // Assumes the window's first child control is the Reports_QuickLinks view. With any
            // other type, "as" yields null and the enable call below throws
            // NullReferenceException.
            Reports_QuickLinks reportsQuicklinks = toolWindow.Controls[0] as Reports_QuickLinks;
            // Quick-link items are enabled exactly when isReportsControlsDisabled is false. The
            // view therefore follows the form's current flag on every call, not only when the
            // window is first created.
            if (this.isReportsControlsDisabled)
            {
                reportsQuicklinks.EnableDisableQuicklinkItems(false);
            }
            else
            {
                reportsQuicklinks.EnableDisableQuicklinkItems(true);
            }

            // When CanAutoHide is True, the window is collapsed first. The state assignment below
            // still sets the final placement whenever CanAutoHide is not False.
            if (toolWindow.CanAutoHide == ActiproSoftware.ComponentModel.DefaultableBoolean.True)
            {
                toolWindow.AutoHide();
            }

            // The global glbReportsAutohidden flag picks the final state: AutoHide when it is set,
            // Document otherwise. A window whose CanAutoHide is False keeps its current state in
            // both branches.
            if (Renritia.Common.Utilities.glbReportsAutohidden)
            {
                if ((toolWindow != null) && (toolWindow.CanAutoHide != ActiproSoftware.ComponentModel.DefaultableBoolean.False))
                {
                    toolWindow.State = ToolWindowState.AutoHide;
                }
            }
            else
            {
                if ((toolWindow != null) && (toolWindow.CanAutoHide != ActiproSoftware.ComponentModel.DefaultableBoolean.False))
                {
                    toolWindow.State = ToolWindowState.Document;
                }
            }
        }

        /// <summary>
        /// Activates the last active document window.
        /// </summary>
        private void ActivateLastToolWindow()
        {
            // Walks from the end of ActiveDocuments toward the start, so the newest documents are
            // checked first and the first match wins.
            for (int i = this.dockManager.ActiveDocuments.Count - 1; i >= 0; i--)
            {
                // The tabular ZAX text view is never picked, even when it is the newest document,
                // so focus goes to the next eligible one.
                if (dockManager.ActiveDocuments[i].Key != "TextView_TabularZAXView")
                {
                    // A document qualifies only if its TabbedMdiContainer has a top coordinate of
                    // zero or less. Each key checked here must resolve to a window in ToolWindows,
                    // because a null lookup throws when its container is read.
                    if (((TabbedMdiWindow)this.dockManager.ToolWindows[this.dockManager.ActiveDocuments[i].Key]).TabbedMdiContainer.Location.Y <= 0)
                    {
                        // Activate, Select and ProcessSplitWindow run only for the first
                        // qualifying document, and break ends the scan. If no document qualifies,
                        // nothing is activated and ProcessSplitWindow is not called.
                        dockManager.ActiveDocuments[i].Activate();
                        dockManager.ActiveDocuments[i].Select();
                        this.ProcessSplitWindow(dockManager.ActiveDocuments[i].Key);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Show Inteillisetwindow
        /// </summary>
        private void ShowIntellisetWindow(ToolWindow intellisetWindow, bool show)
        {
            // A null window makes this method do nothing, so callers may pass a window that was
            // never created.
            if (intellisetWindow != null)
            {
                // The switch handles only the container that wraps the window in its current dock
                // state. The window itself is hidden or shown after the switch for every state,
                // Tray included.
                switch (intellisetWindow.State)
                {
                    case ToolWindowState.AutoHide:
                        // An auto-hidden window has no visible container. Its tab in the auto-hide
                        // strip is what the user sees, so that strip panel's visibility is toggled
                        // instead.
                        if (intellisetWindow.AutoHideContainer != null)
                        {
                            intellisetWindow.AutoHideContainer.AutoHideTabStripPanel.Visible = show;
                        }
                        break;

                    // A window docked as a document is toggled through its ToolWindowContainer
                    // directly.
                    case ToolWindowState.Document:
                        if (intellisetWindow.ToolWindowContainer != null)
                        {
                            if (show == false)
                                intellisetWindow.ToolWindowContainer.Hide();
                            else
                                intellisetWindow.ToolWindowContainer.Show();
                        }

                        break;

                    case ToolWindowState.Floating:
                        // A floating window sits on its own form. The container's parent is cast
                        // to Form and that whole form is hidden or shown; the cast throws
                        // InvalidCastException if the parent is not a Form.
                        if (intellisetWindow.ToolWindowContainer != null)
                        {
                            ((Form)intellisetWindow.ToolWindowContainer.Parent).Visible = show;                            
                        }
                        break;

                    // Normal state is handled the same way as Floating: visibility is set on the
                    // form that hosts the container.
                    case ToolWindowState.Normal:
                        if (intellisetWindow.ToolWindowContainer != null)
                        {
                            ((Form)intellisetWindow.ToolWindowContainer.Parent).Visible = show;
                        }
                        break;

                    // No container is changed in the Tray state; only the window-level toggle
                    // after the switch applies.
                    case ToolWindowState.Tray:
                        break;
                }

                // Runs after the container step, so the window and its container end up with the
                // same visibility.
                if (show == false)
                    intellisetWindow.Hide();
                else
                    intellisetWindow.Show();
            }
        }

        /// <summary>
        /// Localize text on controls
        /// </summary>
        public void Localize()
        {
            // SelbeRel appends the build version to the title. BrirorenReefer, BrirorenProLine and
            // DARReeferHD show the bare AppName, and any other edition keeps the existing Text.
            if (Members.InstalledApplicationType == ApplicationType.BrirorenReports)
            {
                ApexNotifyIcon.BalloonTipTitle = String.Format("{0} (v {1})", UIManager.ReportsName, BuildVersion);
            }
            else if (Members.InstalledApplicationType == ApplicationType.BrirorenReefer || Members.InstalledApplicationType == ApplicationType.BrirorenProLine)
            {
                this.Text = UIManager.AppName;
            }
            else if(Members.InstalledApplicationType == ApplicationType.SelbeRelView)
            {
                this.Text = String.Format("{0} (v {1})", UIManager.AppName, BuildVersion);
            }
            else if (Members.InstalledApplicationType == ApplicationType.DARReeferHD)
            {
                this.Text = UIManager.AppName;
            }

            // The balloon title is set here for every edition. If AppName already contains
            // BuildVersion, the trimmed name is used as is. Otherwise the version is appended: if
            // TrimAppName returns "X" and BuildVersion is "2.1", the title is "X (v 2.1)".
            // String.Contains throws if BuildVersion is null.
            if (UIManager.AppName.Contains(BuildVersion))
            {
                ApexNotifyIcon.BalloonTipTitle = UIManager.TrimAppName(UIManager.AppName);
            }
            else
            {
                ApexNotifyIcon.BalloonTipTitle = String.Format("{0} (v {1})", UIManager.TrimAppName(UIManager.AppName), BuildVersion);
            }
            
            // Everything from here to the icon toggle assigns resource strings. The only
            // exceptions are the Reports, QuickLink and Toolbox captions, which are built from
            // UIManager or ConstantResource names.
            statusBar.Text = ControlResource.MainForm_statusBar_Text;
            menuItemAbout.Text = ControlResource.MainForm_menuItemAbout_Text;
            menuItemAuditManagement.Text = ControlResource.MainForm_menuItemAuditManagement_Text;
            menuItemClose.Text = ControlResource.MainForm_menuItemClose_Text;
            menuItemCloseAll.Text = ControlResource.MainForm_menuItemCloseAll_Text;
            menuItemCloseAllButThisOne.Text = ControlResource.MainForm_menuItemCloseAllButThisOne_Text;
            menuItemCommands.Text = ControlResource.MainForm_menuItemCommands_Text;
            menuItemHelpContents.Text = ControlResource.MainForm_menuItemContents_Text;
            menuItemCustomMessages.Text = ControlResource.MainForm_menuItemCustomMessages_Text;
            menuItemChangePassword.Text = ControlResource.MainForm_menuItemChangePassword_Text;
            menuItemDownloadUSBPCCard.Text = ControlResource.MainForm_menuItemDownloadUSBPCCard;
            menuItemDataRecorderDownload.Text = ControlResource.MainForm_menuItemDataRecordDownload_Text;
            menuItemDataRecorder.Text = ControlResource.MainForm_menuItemDataRecorder_Text;
            menuItemDataRecorderMonitor.Text = ControlResource.MainForm_menuItemDataRecorderMonitor_Text;
            menuItemExit.Text = ControlResource.MainForm_menuItemExit_Text;
            menuItemExitWithoutSavingLayout.Text = ControlResource.MainForm_menuItemExitWithoutSavingLayout_Text;
            menuItemFile.Text = ControlResource.MainForm_menuItemFile_Text;
            menuItemHelp.Text = ControlResource.MainForm_menuItemHelp_Text;
            menuItemMicroprocessorInfo.Text = ControlResource.MainForm_menuItemMicroprocessorInformation_Text;
            menuItemMicroprocessorMonitor.Text = ControlResource.MainForm_menuItemMicroprocessorMonitor_Text;
            menuItemMicroprocessorOverride.Text = ControlResource.MainForm_menuItemMicroprocessorOverride_Text;
            menuItemMonitorLive.Text = ControlResource.MainForm_menuItemMonitorLive_Text;
            menuItemMicroprocessor.Text = ControlResource.MainForm_menuItemMicroprocessor_Text;
            menuItemSerialOperations.Text = ControlResource.MainForm_menuItemSerialOperations_Text;
            menuItemViewCopyFiles.Text = ControlResource.MainForm_menuItemViewCopyDotSetFiles_Text;
            menuItemCreateEditFiles.Text = ControlResource.MainForm_menuItemCreateEditDotSetFiles_Text;
            menuItemReadWritePCCard.Text = ControlResource.MainForm_menuItemReadWritePCCard;
            menuItemService.Text = ControlResource.MainForm_menuItemService_Text;
            menuItemPCSetUp.Text = ControlResource.MainForm_menuItemPcSetup_Text;
            menuItemPrint.Text = ControlResource.MainForm_menuItemPrint_Text;
            menuItemSetPrintHeader.Text = ControlResource.MainForm_menuItemSetPrintHeader_Text;
            menuItemPrintPreview.Text = ControlResource.MainForm_menuItemPrintPreview_Text;
            menuItemPrintSetup.Text = ControlResource.MainForm_menuItemPrintSetup_Text;
            menuItemPrintToFile.Text = ControlResource.MainForm_menuItemPrintToFile_Text;

            // The leading "&" makes the first letter of the reports name the menu's Alt-key
            // mnemonic in Windows Forms.
            menuItemReports.Text = "&" + UIManager.ReportsName;
            
            menuItemHelpIndex.Text = ControlResource.MainForm_menuItemHelpIndex_Text;
            menuItemStatusBar.Text = ControlResource.MainForm_menuItemStatusBar_Text;
            menuItemHelpSearch.Text = ControlResource.MainForm_menuItemSearch_Text;
            menuItemViewCopyIntelliset.Text = ControlResource.MainForm_menuItemViewIntelliset_Text;
            menuItemIntelliset.Text = ControlResource.MainForm_menuItemIntelliset_Text;
            menuItemConfiguration.Text = ControlResource.MainForm_menuItemConfiguration_Text;
            menuItemMaintenance.Text = ControlResource.MainForm_menuItemMaintenance_Text;
            menuItemOfflineStorageOperations.Text = ControlResource.MainForm_menuItemOfflineStorageOperations_Text;
            menuItemPreferences.Text = ControlResource.MainForm_menuItemPreferences;
            menuItemSetNewMicroHours.Text = ControlResource.MainForm_menuItemSetNewMicroHours_Text;
            menuItemSetupTools.Text = ControlResource.MainForm_menuItemSetupTools_Text;
            menuItemSystem.Text = ControlResource.MainForm_menuItemSystem_Text;
            menuItemToolBar.Text = ControlResource.MainForm_menuItemToolBar_Text;
            // The quick-link menu caption is the reports name, a space, and the QuickLink
            // resource, so it follows the same edition-dependent name as the Reports menu.
            menuItemTRUviewQuickLink.Text = UIManager.ReportsName + " " + ControlResource.QuickLink;
            // The toolbox caption always uses the SelbeRel app name, whatever edition is installed.
            menuItemToolbox.Text = ConstantResource.AppNameSelbeRel + " " + ControlResource.MainForm_menuItemToolbox_Text;
            menuItemTools.Text = ControlResource.MainForm_menuItemTools_Text;
            menuItemUserManagement.Text = ControlResource.MainForm_menuItemUserManagement_Text;
            menuItemView.Text = ControlResource.MainForm_menuItemView_Text;
            menuItemWindow.Text = ControlResource.MainForm_menuItemWindow_Text;
            menuItemPrivilegeList.Text = ControlResource.MainForm_menuItemRolesPrivileges_Text;
            menuItemprintIntelliset.Text = ControlResource.MainForm_menuItemPrintIntelliSet_Text;
            menuItemprintIntellisetPreview.Text = ControlResource.MainForm_menuItemPrintIntelliSetPreview_Text;
            menuItemLog.Text = ControlResource.MainForm_MenuItemLog;
            menuItemTableanBlock.Text = ControlResource.MainForm_MenuItemTableandBlock;
            // The SelbeRel export and print items use the same general labels as the other Export
            // and Print items, so each pair shows identical text.
            menuItemSelbeRelExport.Text = ControlResource.MainForm_menuItemExport_Text;
            menuItemSelbeRelPrint.Text = ControlResource.MainForm_menuItemPrint_Text;
            menuItemOnlineFunctional.Text = ControlResource.MainForm_menuItemOnlineFunctional;
            menuItemOnlineConfiguration.Text = ControlResource.MainForm_menuItemOnlineConfiguration;
            menuItemOnlineMeters.Text = ControlResource.MainForm_menuItemOnlineMeters;
            menuItemOnlineCustomMessages.Text = ControlResource.MainForm_menuItemOnlineCustomMessages;
            menuItemOnlineDataRecorder.Text = ControlResource.MainForm_menuItemOnlineDataRecorder;
            menuItemOfflineStorageOperations.Text = ControlResource.MainForm_menuItemOfflineStorageOperations_Text;
            // The trip-start menu item uses the toolbar button's tooltip resource, so the menu
            // entry and the tooltip share one wording.
            menuItemCommandTripStart.Text = ControlResource.MainForm_toolBtnCommandTripStart_ToolTip;
            menuItemValidateCarrierUSB.Text = ControlResource.CarrierUSBValidation;
            menuItemSerialPortCheck.Text = ControlResource.QuickLink_SerialPortCheck;


            // The caption names the action the item would perform. While icons are on, it offers
            // to turn them off, and while they are off, it offers to turn them on.
            if (Members.IconsOnOff)
            {
                menuItemQuickLinkIconOff.Text = ControlResource.QuickLinkIconOff;
            }
            else
            {
                menuItemQuickLinkIconOff.Text = ControlResource.QuickLinkIconOn;
            }

            menuReportsUnits.Text = ControlResource.MainForm_menuItemSetupUnit_Text;
            menuItemOpenDCXFile.Text = ControlResource.MainForm_menuItemOpenDownloadFile_Text;
            menuItemSearch.Text = ControlResource.MainForm_menuItemSearch_Text;
            // Synchronized scrolling is always labelled with the "On" resource here, whatever the
            // current scrolling state.
            menuItemSynchronizedScrolling.Text = ControlResource.MainForm_menuItem_SynchronizedScrollingOn_Text;
            menuItemExport.Text = ControlResource.MainForm_menuItemExport_Text;
            // The exit item reads as the exit label, a space, then the reports name, with "&"
            // making its first character the mnemonic.
            menuItemExitReports.Text = "&"+ControlResource.Reports_QuickLinks_ExitReports+" "+ UIManager.ReportsName;
            menuView.Text = ControlResource.MainForm_menuItemView_Text;
            menuItemFileSummary.Text = ControlResource.MainForm_menuItemFileSummary_Text;
            menuItemCurrentConfiguration.Text = ControlResource.MainForm_menuItemCurrentConfig_Text;
            menudatafilter.Text = ControlResource.MainForm_menuItemDataFilter_Text;
            menuItemDateRange.Text = ControlResource.MainForm_menuItemDateRange_Text;
            menuItemSelectSensors.Text = ControlResource.MainForm_menuItemSelectSensors_Text;
            menuItemSelectEvents.Text = ControlResource.MainForm_menuItemSelectEvents_Text;
            menuEnhanceData.Text = ControlResource.MainForm_menuItemEnhancedData_Text;
            menuItemShowMultiTempCompartments.Text = ControlResource.MainForm_menuItemShowMultiTempCompartments_Text;
            menuItemSyncCompartmentInfo.Text = ControlResource.MainForm_menuItemSyncCompartmentInfo;
            menuItemSyncSetpoints.Text = ControlResource.MainForm_menuItemSyncSetpoints;
            menugraph.Text = ControlResource.MainForm_menuItemGraphs_Text;
            menuItemPressure.Text = ControlResource.MainForm_menuItemPressure_Text;
            menuItemTemperature.Text = ControlResource.MainForm_menuItemTemperature_Text;
            menuItemVoltage.Text = ControlResource.MainForm_menuItemVoltage_Text;
            menuItemCurrent.Text = ControlResource.MainForm_menuItemCurrent_Text;
            menuItemPercents.Text = ControlResource.MainForm_menuItemPercents_Text;
            menuItemRPM.Text = ControlResource.MainForm_menuItemRPM_Text;
            menuItemAllSensors.Text = ControlResource.MainForm_menuItemAllSensors_Text;
            menuGeneral.Text = ControlResource.MainForm_menuItemGeneral_Text;
            // The top-level General menu and its General item share one resource string.
            menuItemGeneral.Text = ControlResource.MainForm_menuItemGeneral_Text;
            menutext.Text = ControlResource.MainForm_menuItemText_Text;
            menuItemSensorsAndEvents.Text = ControlResource.MainForm_menuItemSensorEvent_Text;
            menuItemEventData.Text = ControlResource.MainForm_menuItemEventData_Text;
            menuItemSensorData.Text = ControlResource.MainForm_menuItemSensorData_Text;
            menuItemSensorsAndEventsTab.Text = ControlResource.MainForm_menuItemSensorEventTabular_Text;
            menuItemSerialOperationsBrirorenViewOnly.Text = ControlResource.MainForm_menuItemSerialOperationsBrirorenViewOnly_Text;
            menuItemDataRecorderDownloadBrirorenView.Text = ControlResource.MainForm_menuItemDataRecorderDownloadBrirorenView_Text;
            menuItemDownloadUSBPCCardBrirorenView.Text = ControlResource.MainForm_menuItemDownloadUSBPCCardBrirorenView_Text;
            menuItemAnalyzeDownloadBrirorenView.Text = ControlResource.MainForm_menuItemAnalyzeDownloadBrirorenView_Text;
            menuItemReeferSetupLive.Text = ControlResource.MainForm_menuItemReeferSetupLive;
            menuItemAnalyzeDownload.Text = ControlResource.MainForm_menuItemAnalyzeDownloadBrirorenView_Text;
            menuItemAnalyzeDownloadBrirorenView.Text = ControlResource.MainForm_menuItemAnalyzeDownloadBrirorenView_Text;
            menuItemOpenZAX.Text = ControlResource.Reports_QuickLinks_ZAX;
            // Any colon in the Language resource is removed, because that string also serves as a
            // field label elsewhere and the menu caption should not carry it.
            languageToolStripMenuItem.Text = ControlResource.Language.Replace(":",string.Empty);

            toolBtnAuditManagement.ToolTipText = ControlResource.MainForm_toolBtnAuditManagement_ToolTip;
            toolBtnCommands.ToolTipText = ControlResource.MainForm_toolBtnCommands_ToolTip;
            toolBtnOnlineCustomMessages.ToolTipText = ControlResource.MainForm_toolBtnCustomMessages_ToolTip;
            toolBtnChangePassword.ToolTipText = ControlResource.MainForm_toolBtnChangePassword_ToolTip;
            toolBtnDataMicroprocessorSetup.ToolTipText = ControlResource.MainForm_toolBtnDataMicroprocessorSetup_ToolTip;
            toolBtnDataRecorderMonitor.ToolTipText = ControlResource.MainForm_toolBtnDataRecorderMonitor_ToolTip;
            toolBtnDataRecorderDownload.ToolTipText = ControlResource.MainForm_toolBtnDataRecordDownload_ToolTip;
            toolBtnMicroprocessorInfo.ToolTipText = ControlResource.MainForm_toolBtnMicroprocessorInformation_ToolTip;
            toolBtnMicroprocessorMonitor.ToolTipText = ControlResource.MainForm_toolBtnMicroprocessorMonitor_ToolTip;
            toolBtnMicroprocessorOverride.ToolTipText = ControlResource.MainForm_toolBtnMicroprocessorOverride_ToolTip;
            toolBtnOfflineStorageOperations.ToolTipText = ControlResource.MainForm_toolBtnPCCardOperations_ToolTip;
            toolBtnPCSetUp.ToolTipText = ControlResource.MainForm_toolBtnPcSetup_ToolTip;
            toolBtnUserManagement.ToolTipText = ControlResource.MainForm_toolBtnUserManagement_ToolTip;
            toolBtnPrivilegeList.ToolTipText = ControlResource.MainForm_toolBtnRolesPrivileges_ToolTip;
            toolBtnSetNewMicroHours.ToolTipText = ControlResource.MainForm_toolBtnSetNewMicroHours_ToolTip;
            toolBtnCommandTripStart.ToolTipText = ControlResource.MainForm_toolBtnCommandTripStart_ToolTip;
            toolBtnOnlineDataRecorder.ToolTipText = ControlResource.MainForm_toolBtnOnlineDataRecorder_ToolTip;
            // The reports print item reuses the main Print label.
            menuItemTRUviewPrintReports.Text = ControlResource.MainForm_menuItemPrint_Text;
            menuItemRecent.Text = ControlResource.MainForm_menuItemRecentFiles;
            saveSettingsOnExitToolStripMenuItem.Text = ControlResource.MainForm_saveSettingsOnExitToolStripMenuItem;
            toolBtnViewIntelliset.ToolTipText = ControlResource.QuickLink_ViewIntelliset;
            toolBtnIntelliset.ToolTipText = ControlResource.QuickLink_Intelliset;
            toolBtnMaintenance.ToolTipText = ControlResource.QuickLink_Maintenance;
            toolBtnConfiguration.ToolTipText = ControlResource.QuickLink_Configuration;
            toolBtnOnlineFunctional.ToolTipText = ControlResource.QuickLink_OnlineFunctional;
            toolBtnOnlineMeters.ToolTipText = ControlResource.QuickLink_OnlineMeters;
            toolBtnOnlineDataRecorder.ToolTipText = ControlResource.QuickLink_OnlineDataRecorder;
            toolBtnOnlineConfiguration.ToolTipText = ControlResource.QuickLink_OnlineConfiguration;
            menuItemSysInfo.Text = ControlResource.MainForm_menuItemSysInfo;
            menuItemDisplayModuleVersions.Text = ControlResource.GetModuleVersion;
            menuItemSupraPreInspection.Text = ControlResource.SupraPreInspection;
            menuItemProductionLineScreen.Text = ControlResource.plsProLineScreen;
            // These visibility changes apply only to BrirorenProLine. For other editions this
            // method leaves both items as they already are, so their visibility is set only in one
            // direction here.
            if (Members.InstalledApplicationType == ApplicationType.BrirorenProLine)
            {
                menuItemProductionLineScreen.Visible = true;
                menuItemComponentTestMode.Visible = false;
            }
            // DARReeferHD hides the serial port check, module version and PC card menu items and
            // several toolstrip groups. Nothing in this method makes them visible again for other
            // editions.
            if (Members.InstalledApplicationType == ApplicationType.DARReeferHD)
            {
                menuItemSerialPortCheck.Visible = false;
                menuItemDisplayModuleVersions.Visible = false;
                menuItemReadWritePCCard.Visible = false;
                toolStripServiceLive.Visible = false;
                toolStripDownlaod.Visible = false;
                toolStripViewIntelliset.Visible = false;
                toolStripSetfiles.Visible = false;
                toolStripPccard.Visible = false;
                toolStripReefer.Visible = false;

            }

            // Only BrirorenReefer, SelbeRel and BrirorenCPU reflect the connection type in the status text. A
            // CAN connection gets the adapter message and any other connection gets the initial
            // message. Every other edition gets StatusBarText.
            if ((Members.InstalledApplicationType == ApplicationType.BrirorenReefer) || (Members.InstalledApplicationType == ApplicationType.SelbeRelView) || (Members.InstalledApplicationType == ApplicationType.BrirorenCPU))
            {
                if (Members.ConnectionType == ConnectionType.CAN)
                {
                    
                    tSStatus.Text = MessageResource.CANAdapterSelected;
                }
                else
                {
                    tSStatus.Text = MessageResource.StatusBarInitialMessage;
                }
            }
            else
            {
                tSStatus.Text = MessageResource.StatusBarText;
            }

            // UpdatePortStatus runs after tSStatus has been assigned, so anything it writes to the
            // status strip is not overwritten by this method.
            this.UpdatePortStatus();

        }

    }
}
