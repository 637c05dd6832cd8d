/*
 * Scans for connected PC card and USB storage devices, lists them in a device tree with one tab
 * per opened device, and reads option data from a single USB drive. A refresh clears every node
 * and tab, asks the data layer for the device list and adds nodes, skipping USB drives that are
 * not ready or not FAT/FAT32. It then reopens the tabs that were open before and selects a lone
 * device. Selecting a node switches to its existing tab or builds a new one; for USB this reads
 * the option folders through ReadUSB and shows their counts. UIManager.ReadWriteFlag is the shared
 * guard: most handlers return while it is set, and the tree handler sets it while a tab is being
 * built. A background PC card polling thread is suspended during a user scan and resumed
 * afterwards, and calls from other threads are sent back to the UI thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Text;
using System.Timers;
using System.Windows.Forms;

using ActiproSoftware.UIStudio.Dock;
using ActiproSoftware.UIStudio.TabStrip;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms;

using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.DataLink;
using Renritia.DataAccess;
using Renritia.CANManager;
using CANManager;

using System.Threading;

namespace Renritia.UI
{
    public partial class OfflineStorageDeviceOperations : BaseForm
    {
        #region Event/Timer Handling

        /// <summary>
        /// Performs operation on 'Refresh device list' button click 
        /// </summary>
        private void OnRefreshButtonClick(object sender, EventArgs e)
        {
            // Every step of the scan runs inside this try, so a failure anywhere falls to the
            // catch below. The catch restores the button text, resumes the polling thread and
            // re-enables Close, so the form is not left stuck in its scanning state.
            try
            {
                // A scan rebuilds every tab, so it must not start while another handler is reading
                // from or writing to a device.
                if (UIManager.ReadWriteFlag)
                    return;

                // Disable event on thread to check for new PC Card
                if (this.btnClose.InvokeRequired)
                {
                    // When called from the PC card polling thread, the whole handler is re-run on
                    // the UI thread, which scans; the calling thread then ends here.
                    btnRefreshEnable refreshDelegate = new btnRefreshEnable(this.OnRefreshButtonClick);
                    // Invoke is synchronous, so the polling thread waits here until the whole scan
                    // has finished on the UI thread.
                    this.Invoke(refreshDelegate, new object[] { sender, e });
                    return;
                }
                else
                {
                    // Close stays disabled for the length of the scan and is re-enabled at the end
                    // of the try block or in the catch.
                    this.btnClose.Enabled = false;
                }

                // A call that carries both a sender and event args is dropped while
                // isRefreshFromThread is set, so such a click does not start a second scan over a
                // thread-driven one.
                if (sender != null && e != null && isRefreshFromThread)
                    return;

                // For a scan the user started, the PC card polling thread is paused so it cannot
                // scan the slot at the same time. A scan flagged as coming from that thread leaves
                // it alone.
                if ((thrdToChkPCCard != null) && (!isRefreshFromThread))
                {
                    if (thrdToChkPCCard.ThreadState == System.Threading.ThreadState.Running)
                    {
                        thrdToChkPCCard.Suspend();
                    }
                }

                // Get device list
                SetBtnRefresnTxt(MessageResource.Scanning);
                // The button and group boxes are disabled before the nodes and tabs are torn down,
                // so nothing can act on a device whose tab is about to go.
                DisableBtnGpBox(null);
                RemoveAllDeviceNodes();

                // Holds the keys of the tabs that were open before the scan, so that tabs for
                // devices that are still connected can be rebuilt afterwards.
                ArrayList tabs = new ArrayList();
                if (tabStrip1.Pages != null)
                {
                    // The loop walks from the last page to the first because DeleteTabStrip
                    // removes pages. Counting down keeps the pages not yet visited at their old
                    // indexes.
                    for (int i = tabStrip1.Pages.Count; i > 0; i--)
                    {
                        if (tabStrip1.Pages[i - 1] != null)
                        {
                            // The key is taken before the page is deleted. Later it is matched
                            // against node text, so a tab's key and its node text are expected to
                            // be the same string.
                            tabs.Add(tabStrip1.Pages[i - 1].Key);
                            DeleteTabStrip(tabStrip1.Pages[i - 1]);
                        }
                    }
                }

                // The new list replaces the old one in the field, so every later use of
                // listDeviceInfo in the form sees this scan's devices.
                listDeviceInfo = OfflineDA.GetDevicesConnected();

                // The "device not found" box appears only on the first scan after the form loads,
                // because isLoad is cleared just below. Later empty scans stay silent.
                if (ListDeviceInfo.Count <= 0 && isLoad)
                {
                    MessageBox.Show(MessageResource.DeviceNotFound, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                isLoad = false;

                // Each device becomes a node under its type's root. Devices of any other type get
                // no node.
                foreach (DeviceInfo info in listDeviceInfo)
                {
                    if (info.deviceType == enum_OfflineDevice.PCMCIA)
                    {
                        AddPCMICANode(info);
                    }
                    else if (info.deviceType == enum_OfflineDevice.USB)
                    {
                        // When a USB entry has no drive string, drive stays empty, the format
                        // check below is skipped, and the device is still added.
                        string drive = string.Empty;

                        if (!string.IsNullOrEmpty(info.USBDrive))
                        {
                            // Remove(1) keeps only the first character, so "E:\" becomes "E".
                            // DriveInfo accepts a bare drive letter.
                            drive = info.USBDrive.Remove(1);
                        }

                        if (!string.IsNullOrEmpty(drive))
                        {
                            // The drive letter is checked again here, so a drive that cannot be
                            // read now is left out even though the data layer reported it.
                            DriveInfo driverInf = new DriveInfo(drive);

                            // Drives that are not FAT or FAT32 are left out of the list.
                            // DriveFormat throws on a drive that is not ready, so such a drive is
                            // skipped first.
                            if (!driverInf.IsReady)
                            {
                                continue;
                            }
                            // DriveFormat is upper-cased first, so "fat32" and "FAT32" are both
                            // accepted. Formats such as NTFS or exFAT are skipped.
                            if (driverInf.DriveFormat.ToUpper() != "FAT" && driverInf.DriveFormat.ToUpper() != "FAT32")
                            {

								//till A1.07.0500, the 'File system type not FAT32' message was displayed when SDAT USB was inserted
								//to avoid that the if loop is added
								if (isLoadingFromMain == false)
								{
									// This warning is shown only when the form was not opened from
									// the main form's loading path. The drive is skipped in both
									// cases.
									MessageBox.Show(string.Format(MessageResource.FileSystemTypeIsNotFat32, drive), ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
                           
                                continue;
                            }
                        }

                        // The node is added only after the drive passes both checks; AddUSBNode
                        // receives the DeviceInfo unchanged.
                        AddUSBNode(info);
                    }
                }

                // The button goes back to its normal label and state before the tabs are reopened
                // and the polling thread resumes.
                SetBtnRefresnTxt(ControlResource.OfflineStorageDevice_btnScanForDevice);
                EnableRefBtn(null);

                // Runs the post-scan loading step after all nodes exist and before the earlier
                // tabs are reopened.
                LoadOnNewScan();

                // Resumes the polling thread only if it is still suspended. A thread-driven scan
                // never suspended it, so it is left running.
                if ((thrdToChkPCCard != null) && (thrdToChkPCCard.ThreadState == System.Threading.ThreadState.Suspended))
                {
                    thrdToChkPCCard.Resume();
                }

                // When no PC card is present after the scan, the PC card download tool window is
                // closed if it is open and still has its own caption. Other tool windows of that
                // type with a different caption stay open.
                if (nPCMCIACount == 0)
                {
                    if (this.ParentForm != null)
                    {
                        // The form must be docked in a MainForm; the cast throws for any other
                        // parent, and the catch below logs it.
                        dockManager = ((MainForm)this.ParentForm).MainDockManager;
                        ToolWindow usbFormToolWindow = dockManager.ToolWindows[typeof(PCCardDownload).FullName];
                        if (usbFormToolWindow != null)
                        {
                            if (usbFormToolWindow.Text == ControlResource.PCCardDownload)
                            {
                                usbFormToolWindow.Dispose();
                            }
                        }
                    }
                }

                // Each node whose text matches a key saved before the scan has its tab rebuilt by
                // calling the select handler directly. The null sender marks these calls as coming
                // from code rather than from the tree.
                if (tabs.Count > 0)
                {
                    if (this.tnPcmciaRootNode.Nodes.Count > 0)
                    {
                        foreach (TreeNode node in this.tnPcmciaRootNode.Nodes)
                        {
                            // Contains on the ArrayList is an exact string match, so a device
                            // whose node text changed between scans does not get its tab back.
                            if (tabs.Contains(node.Text))
                                this.OnDeviceTreeViewAfterSelect(null, new TreeViewEventArgs(node));
                        }
                    }

                    if (this.tnUsbRootNode.Nodes.Count > 0)
                    {
                        foreach (TreeNode node in this.tnUsbRootNode.Nodes)
                        {
                            if (tabs.Contains(node.Text))
                            {
                                this.OnDeviceTreeViewAfterSelect(null, new TreeViewEventArgs(node));
                            }
                        }
                    }
                }

                // With exactly one device in total, its node is selected so its tab opens without
                // a click. When the PC card root has no child, the single device is under the USB
                // root.
                if ((nPCMCIACount + nUSBCount) == 1)
                {
                    if (this.trvDevice.InvokeRequired)
                    {
                        // SetSelectedNode is sent through the refresh button's Invoke, which runs
                        // on the UI thread that owns the tree as well.
                        PageHandler pr = new PageHandler(this.SetSelectedNode);

                        if (this.tnPcmciaRootNode.Nodes.Count == 1)
                        {
                            this.btnRefresh.Invoke(pr, new object[] { this.tnPcmciaRootNode.Nodes[0] });
                        }
                        else
                        {
                            this.btnRefresh.Invoke(pr, new object[] { this.tnUsbRootNode.Nodes[0] });
                        }
                    }
                    else
                    {
                        if (this.tnPcmciaRootNode.Nodes.Count == 1)
                        {
                            // Setting SelectedNode raises the tree's AfterSelect event, which
                            // builds or shows the device's tab.
                            this.trvDevice.SelectedNode = tnPcmciaRootNode.Nodes[0];
                        }
                        else
                        {
                            this.trvDevice.SelectedNode = tnUsbRootNode.Nodes[0];
                        }
                    }
                }
                this.btnClose.Enabled = true;
            }
            catch (Exception ex)
            {
                // Logs the exception, then undoes the scan state: the button label, the polling
                // thread, and Close when running on the UI thread.
                ZenithExceptionHandler.LogExceptions(ex);

                SetBtnRefresnTxt(ControlResource.OfflineStorageDevice_btnScanForDevice);
                EnableRefBtn(null);

                if ((thrdToChkPCCard != null) && (thrdToChkPCCard.ThreadState == System.Threading.ThreadState.Suspended))
                {
                    thrdToChkPCCard.Resume();
                }

                // Close is only touched from the UI thread. A failure on another thread leaves it
                // as it was.
                if (!this.btnClose.InvokeRequired)
                {
                    this.btnClose.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Performs operation on 'Close' button click 
        /// </summary>
        private void OnCloseButtonClick(object sender, EventArgs e)
        {
            // The form closes only after isFormClose agrees and the device on the selected tab
            // passes the dependent-window check. Either refusal returns with nothing changed.
            try
            {
                if (isFormClose())
                {
                    TabStripPage page = tabStrip1.SelectedPage;

                    if (page != null)
                    {
                        // The selected tab's Tag carries the DeviceInfo for its device. The
                        // as-cast gives null for any other Tag, and CheckDependentWindow then
                        // receives null.
                        DeviceInfo info = page.Tag as DeviceInfo;

                        if (!this.CheckDependentWindow(info))
                            return;
                    }

                    // Clears the shared USB page-loaded flag and the USB count so the next opening
                    // of the form starts from zero.
                    Utilities.glblnPageLoadUSB = false;
                    Utilities.glbIntUSBCount = 0;
                }
                else
                {
                    return;
                }

                // The timer is closed before the form goes, so OnTimerElapsed cannot fire against
                // a closed form.
                if (this.tmrTimer != null)
                {
                    this.tmrTimer.Close();
                }
                ((MainForm)this.ParentForm).CloseForm(this);
            }
            catch (Exception ex)
            {
                // Any failure, including a parent that is not a MainForm, is passed to the base
                // form's exception handler.
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Performs operation on 'Devices select' 
        /// </summary>
        private void OnDeviceTreeViewAfterSelect(object sender, TreeViewEventArgs e)
        {
            // Also called from the refresh handler with a null sender to rebuild tabs. The node's
            // Tag must hold that device's DeviceInfo.
            try
            {
                // Nodes whose text contains the "found" or "offline" resource strings are ignored.
                // So is any selection while a read or write is running.
                if (!e.Node.Text.Contains(MessageResource.Found) && !e.Node.Text.Contains(MessageResource.Offline))
                {
                    if (UIManager.ReadWriteFlag)
                    {
                        return;
                    }

                    // The node text is used as the tab key, so a device maps to at most one page
                    // and a second selection reuses it.
                    string cardName = e.Node.Text;
                    DeviceInfo dInfo = e.Node.Tag as DeviceInfo;

                    // USB nodes are matched with Contains but PC card nodes with StartsWith, so a
                    // USB label may sit anywhere in the node text.
                    if (e.Node.Text.Contains(ControlResource.OfflineStorageDevice_tnUSB))
                    {
                        GrpBoxPCCardOperationsEnable(false);
                    }
                    else if (e.Node.Text.StartsWith(ControlResource.OfflineStorageDevice_tnPCMCIA))
                    {
                        // A card flagged as inserted in reverse keeps its card operations
                        // disabled.
                        if (dInfo != null && dInfo.IsCardInReverse)
                        {
                            GrpBoxPCCardOperationsEnable(false);
                        }
                        else
                        {
                            GrpBoxPCCardOperationsEnable(true);
                        }
                    }

                    // If the device already has a tab, that tab is selected and nothing is read
                    // from the device again.
                    foreach (TabStripPage page in tabStrip1.Pages)
                    {
                        if (page.Key == cardName)
                        {
                            tabStrip1.SelectedPage = page;
                            return;
                        }
                    }

                    if (e.Node.Text.Contains(ControlResource.OfflineStorageDevice_tnUSB))
                    {
                        GrpBoxPCCardOperationsEnable(false);

                        // The flag blocks other handlers while the USB tab is built and its
                        // options are read. It is cleared before RefreshPage runs.
                        UIManager.ReadWriteFlag = true;

                        TabStripPage newPage = CreateUSBTabStripPage(cardName, dInfo);

                        // ReadUSB reads whichever single USB drive is attached, not the drive of
                        // this node. It returns null when zero or several USB drives are present,
                        // and SetInstallOptionsValue then changes no labels.
                        List<AvailableOption> listAvailableOptions = ReadUSB();

                        SetInstallOptionsValue(listAvailableOptions);

                        // The page is added and shown by LoadUSBTabStripPage, whereas the PC card
                        // branch below adds and selects the page itself.
                        LoadUSBTabStripPage(newPage);

                        UIManager.ReadWriteFlag = false;

                        this.RefreshPage(newPage, null);
                    }
                    else if (e.Node.Text.StartsWith(ControlResource.OfflineStorageDevice_tnPCMCIA))
                    {
                        // Unlike the USB branch, this method does not clear the flag after
                        // building the PC card page.
                        UIManager.ReadWriteFlag = true;

                        TabStripPage newPage = CreateTabStripPage(cardName, dInfo);

                        // The page is added before it is selected and refreshed, because
                        // SelectedPage must be one of the strip's pages.
                        tabStrip1.Pages.Add(newPage);
                        tabStrip1.Visible = true;
                        tabStrip1.SelectedPage = newPage;

                        this.RefreshPage(newPage, null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures here are only logged. A tab that was half built stays as it is, and in
                // the USB branch the read/write flag stays set.
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Performs operation on timer event 
        /// </summary>
        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // The flag is set on every tick, even while the application is minimized, so code
                // that reads checkForPCCard sees a pending check.
                checkForPCCard = true;

                // No slot scan runs while the application is minimized; the next tick after it is
                // restored does the scan.
                if (!Utilities.glblnisAppMinimized)
                {
                    ScanPCCardSlot();
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Performs operation on tab selection change
        /// </summary>
        private void OnTabStripSelectionChanged(object sender, TabStripPageEventArgs e)
        {
            // Runs whenever the user switches device tabs. It updates the global write-protect
            // flag and sets which card operations are enabled for the new device.
            try
            {
                TabStripPage page = tabStrip1.SelectedPage;
                DeviceInfo info = null;

                // A null selection means the last page was removed, so there is nothing to update.
                if (page == null)
                {
                    return;
                }

                if (page.Tag != null)
                {
                    info = page.Tag as DeviceInfo;
                    // The global write-protect flag follows the selected tab, and the maintenance
                    // link checks it before writing to a PC card.
                    Utilities.glblnIsWriteProtected = info.isWriteProtected;
                }

                if (page.Text.Contains(ControlResource.OfflineStorageDevice_tnUSB))
                {
                    SetOperationsLinkText(enum_OfflineDevice.USB);

                    // USB tabs hold an inner tab strip named "tabStrip2". Card operations are
                    // enabled only when its "ADVANCE" page is the selected one.
                    TabStrip innerTabStrip = tabStrip1.SelectedPage.Controls["tabStrip2"] as TabStrip;

                    if (innerTabStrip != null && innerTabStrip.SelectedPage.Key == "ADVANCE")
                    {
                        GrpBoxPCCardOperationsEnable(true);
                    }
                    else
                    {
                        GrpBoxPCCardOperationsEnable(false);
                    }
                }
                else if (page.Text.StartsWith(ControlResource.OfflineStorageDevice_tnPCMCIA))
                {
                    // The link captions and visibility change to their PC card forms before the
                    // group box is enabled or disabled.
                    SetOperationsLinkText(enum_OfflineDevice.PCMCIA);

                    // A card inserted in reverse keeps the operations disabled, the same rule the
                    // tree handler uses.
                    if (info != null && info.IsCardInReverse)
                    {
                        GrpBoxPCCardOperationsEnable(false);
                    }
                    else
                    {
                        GrpBoxPCCardOperationsEnable(true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures on a tab switch go to the base form's handler, and the operation state
                // may then be left as it was for the previous tab.
                HandleException(ex);
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// When the form gains focus with a pending write request in IntellisetWriteInfo, the file
        /// is written to the tab whose device ID matches. The request is cleared after one write,
        /// so it is carried out at most once.
        /// </summary>
        private void OnOfflineStorageDeviceOperationsFormEnter(object sender, EventArgs e)
        {
            try
            {
                if (this.IntellisetWriteInfo != null)
                {
                    foreach (TabStripPage page in this.tabStrip1.Pages)
                    {
                        // Each page's Tag is read as the DeviceInfo of its device. The as-cast
                        // gives null when the Tag is something else.
                        var info = page.Tag as DeviceInfo;

                        TabStripPage advTabPage = null;
                        TabStrip ts2 = null;

                        // Advanced USB tabs are handled first because their inner tab decides the
                        // target. "ADVANCE" writes through that inner page, and "APX" is never
                        // written to.
                        if (IsAdvanceUSB(info))
                        {
                            ts2 = page.Controls["tabStrip2"] as TabStrip;

                            if (ts2 != null)
                            {
                                if (ts2.SelectedPage.Key == "ADVANCE")
                                {
                                    advTabPage = ts2.Pages["ADVANCE"];

                                    // The request matches only when its device ID equals this
                                    // tab's device and it lists at least one file; only the first
                                    // file is written.
                                    if (this.IntellisetWriteInfo != null && this.IntellisetWriteInfo.deviceID == info.deviceID && this.IntellisetWriteInfo.fileNames.Count > 0)
                                    {
                                        info.fileNames = this.IntellisetWriteInfo.fileNames;
                                        // The temp path is the common folder, then "\Temp\", then
                                        // the device ID, an underscore and the first file name.
                                        // For device ID 7 and file "a.bin" that is
                                        // "<common>\Temp\7_a.bin".
                                        string tempFileName = Utilities.glCommonFolderLocationString + "\\Temp\\" + this.IntellisetWriteInfo.deviceID + "_" + this.IntellisetWriteInfo.fileNames[0];
                                        ts2.SelectedPage = advTabPage;
                                        // The file path is passed as the sender, and the write
                                        // handler reads it from there.
                                        this.btnWriteToCard_Click(tempFileName, null);

                                        // Clearing the request stops later pages in this loop from
                                        // matching and writing it again.
                                        this.IntellisetWriteInfo = null;
                                    }
                                    // An advanced USB tab on its "ADVANCE" page never falls
                                    // through to the general write below, whether or not it
                                    // matched.
                                    continue;
                                }
                                else if (ts2.SelectedPage.Key == "APX")
                                {
                                    continue;
                                }
                            }
                        }

                        // Any other tab is selected and receives the write the same way, with the
                        // same temp file path.
                        if (this.IntellisetWriteInfo != null && this.IntellisetWriteInfo.deviceID == info.deviceID && this.IntellisetWriteInfo.fileNames.Count > 0)
                        {
                            info.fileNames = this.IntellisetWriteInfo.fileNames;
                            string tempFileName = Utilities.glCommonFolderLocationString + "\\Temp\\" + this.IntellisetWriteInfo.deviceID + "_" + this.IntellisetWriteInfo.fileNames[0];
                            tabStrip1.SelectedPage = page;
                            this.btnWriteToCard_Click(tempFileName, null);
                            this.IntellisetWriteInfo = null;
                        }
                    }
                }
                // If a USB request is still pending after the loop, no tab matched it, and the
                // current device is refreshed instead.
                if (this.IntellisetWriteInfo != null && this.IntellisetWriteInfo.deviceType == enum_OfflineDevice.USB)
                {
                    // isFromPCCard is set to false only for the length of the refresh call and
                    // then set back to true.
                    MainForm.isFromPCCard = false;
                    btnRefreshCurrDevice_Click(null, null);
                    MainForm.isFromPCCard = true;
                }
            }
            catch (InvalidOperationException ex)
            {
                // InvalidOperationException is written to the trace. Every other failure goes to
                // the exception log.
                AuditHandler.Trace(ex.ToString());
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Sets the name of Create button based on card/drive type
        /// </summary>
        /// <param name="deviceType">Drive type</param>
        private void SetOperationsLinkText(enum_OfflineDevice deviceType)
        {
            // Only the PCMCIA and USB types change anything; any other value leaves the links as
            // they are.
            if (deviceType == enum_OfflineDevice.PCMCIA)
            {
                this.grpboxPCCardOperations.Text = ControlResource.OfflineStorageDevice_grpBoxEditPCCardData;
                this.lnkProgramIntCard.Text = ControlResource.OfflineStorageDevice_CreateProgramAndIntellisetCard;
                this.lnkExtractCard.Text = ControlResource.OfflineStorageDevice_CreateExtractionCard;
                this.lnkProgramCard.Text = ControlResource.OfflineStorageDevice_CreateProgramOnlyCard;
                this.lnkConfCard.Text = ControlResource.OfflineStorageDevice_CreateConfigurationCard;
                this.lnkMaintCard.Text = ControlResource.OfflineStorageDevice_CreateMaintanaceCard;
                this.lnkCrtIntCard.Text = ControlResource.OfflineStorageDevice_CreateIntellisetCard;

                // The program links are always enabled for PC cards. For USB they depend on the
                // installed application type.
                this.lnkProgramCard.Enabled = true;
                this.lnkProgramIntCard.Enabled = true;

                // Repair and buffer links are shown for engineering mode inside the carrier
                // domain, or for one application type. Otherwise this branch leaves their
                // visibility unchanged, so a hidden link stays hidden.
                if ((Utilities.blnIsEngineeringMode && Utilities.isInCarrierDomain) || Members.InstalledApplicationType == ApplicationType.DataTrak)
                {
                    this.lnkRepairAttribute.Visible = true;
                    this.lnkCardBuf.Visible = true;
                }
                
            }
            else if (deviceType == enum_OfflineDevice.USB)
            {
                // The same group box and links are reused for USB devices, with USB captions.
                this.grpboxPCCardOperations.Text = ControlResource.OfflineStorageDevice_AdvanceUSBOperations;
                this.lnkProgramIntCard.Text = ControlResource.OfflineStorageDevice_CreateProgramAndIntellisetUSB;
                this.lnkExtractCard.Text = ControlResource.OfflineStorageDevice_CreateExtractionUSB;
                this.lnkProgramCard.Text = ControlResource.OfflineStorageDevice_CreateProgramOnlyUSB;
                this.lnkConfCard.Text = ControlResource.OfflineStorageDevice_CreateConfigurationUSB;
                this.lnkMaintCard.Text = ControlResource.OfflineStorageDevice_CreateMaintenanceUSB;
                this.lnkCrtIntCard.Text = ControlResource.OfflineStorageDevice_CreateIntellisetUSB;

                // Three application types may create program cards on USB; every other type gets
                // these two links disabled.
                if (Members.InstalledApplicationType == ApplicationType.DataTrak || Members.InstalledApplicationType == ApplicationType.FullMode || Members.InstalledApplicationType == ApplicationType.Intelliset)
                {
                    this.lnkProgramCard.Enabled = true;
                    this.lnkProgramIntCard.Enabled = true;
                }
                else
                {
                    this.lnkProgramCard.Enabled = false;
                    this.lnkProgramIntCard.Enabled = false;
                }

                // Repair and buffer links always stay hidden for USB devices.
                this.lnkRepairAttribute.Visible = false;
                this.lnkCardBuf.Visible = false;
            }
        }
        #endregion

        #region Datatrak Advanced locking

        /// <summary>
        /// Runs check disk on the selected USB drive.
        /// </summary>
        private void OntspItemRunCheckDiskClick(object sender, EventArgs e)
        {
            // Checks the drive of the USB node selected in the tree. Nothing happens if no node is
            // selected or the device has no drive string.
            try
            {

                if (tnUsbRootNode != null)
                {
                    if (tnUsbRootNode.Nodes.Count > 0 && tnUsbRootNode.TreeView.SelectedNode != null)
                    {
                        if (tnUsbRootNode.TreeView.SelectedNode.Tag != null)
                        {
                            string path = string.Empty;
                            DeviceInfo info = null;

                            // A Tag that is not a DeviceInfo makes this cast throw, and the catch
                            // below logs it.
                            info = ((DeviceInfo)tnUsbRootNode.TreeView.SelectedNode.Tag);

                            if (info != null)
                            {
                                if (!string.IsNullOrEmpty(info.USBDrive))
                                {
                                    path = info.USBDrive;
                                }

                                if (!string.IsNullOrEmpty(path))
                                {
                                    // Checks the drive with chkdsk and its /f switch, which tells
                                    // chkdsk to fix errors it finds. The method does not wait for
                                    // the process to finish or read its exit code.
                                    Process chkdsk = new Process();

                                    chkdsk.StartInfo.FileName = "chkdsk.exe";
                                    chkdsk.StartInfo.Arguments = path + " /f";
                                    chkdsk.Start();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Checks whether security files are valid. If yes, then reads list of options from USB.
        /// </summary>
        /// <returns>List of available options.</returns>
        private List<AvailableOption> ReadUSB()
        {
            // Reads option entries from the one attached USB drive. It returns null when zero or
            // several drives are found or when the option folder has no subfolders; any exception
            // ends the read and returns the entries built so far.
            List<AvailableOption> avaliableOptionsList = new List<AvailableOption>();

            try
            {
                bool blnIsUSBCarrierValid = false;
                // This local list shadows the form's listDeviceInfo field, so ReadUSB never reads
                // or changes the scan results.
                List<DriveInfo> listDeviceInfo = USBManager.GetUSBDevices();

                if (listDeviceInfo != null)
                {
                    // Exactly one USB drive must be present, so no drive has to be chosen from
                    // several.
                    if (listDeviceInfo.Count == 0 || listDeviceInfo.Count > 1)
                    {
                        return null;
                    }
                }

                //if only one device is connected then read configuration from it.
                if (listDeviceInfo.Count == 1)
                {
                    //Check whether the selected device is SelbeRel USB drive.
                    foreach (DriveInfo drive in listDeviceInfo)
                    {
                        // The drive is accepted only when its root holds a folder named "CARRIER"
                        // in any letter case.
                        DirectoryInfo[] Directories = drive.RootDirectory.GetDirectories();

                        foreach (DirectoryInfo directory in Directories)
                        {
                            if (directory.ToString().ToUpper() == "CARRIER")
                            {
                                blnIsUSBCarrierValid = true;
                                break;
                            }
                        }

                        // CurrentFolder is set to "<root>\CARRIER\" even if that folder is absent.
                        // The valid flag then stops any further reading.
                        USBManager.CurrentFolder = Path.Combine(drive.RootDirectory.FullName, @"CARRIER" + "\\");
                    }

                    if (blnIsUSBCarrierValid)
                    {
                        // This call fills the static validity flags checked next. All three must
                        // be true before any option folder is read.
                        USBManager.ReadSecurityFilesFromUSB();

                        if (Renritia.CANManager.Utility.secFile1Valid && Renritia.CANManager.Utility.secFile2Valid && Renritia.CANManager.Utility.SecureSectionValid)
                        {
                            // Each subfolder of OPTION is one option. Subfolders whose names match
                            // none of the four names below add no entry.
                            DirectoryInfo diOptionFolder = new DirectoryInfo(Path.Combine(USBManager.CurrentFolder, @"OPTION\"));

                            if (diOptionFolder.Exists)
                            {
                                OptionsInstalled installedOptions = new OptionsInstalled();
                                DirectoryInfo[] OptionFiles = diOptionFolder.GetDirectories();

                                // An OPTION folder with no subfolders returns null, not an empty
                                // list.
                                if (OptionFiles.Length == 0)
                                    return null;

                                foreach (DirectoryInfo diOptionfile in OptionFiles)
                                {
                                    FileInfo[] files = diOptionfile.GetFiles();

                                    int nFilesFound = 0;
                                    string OptionDecFile = "";
                                    bool NoDecFile = false;

                                    Dictionary<string, string> dict = new Dictionary<string, string>();

                                    foreach (FileInfo file in files)
                                    {
                                        // Each non-empty file counts as a used record. The first
                                        // empty file found becomes the option's file path.
                                        if (file.Length > 0)
                                        {
                                            byte[] fileSerialKey = new byte[12];
                                            // ReadOptionFile returns null on a read failure. The
                                            // file still counts as found, but its key is not
                                            // stored.
                                            byte[] OptionFile = ReadOptionFile(file);

                                            if (OptionFile != null)
                                            {
                                                //read serial key, ignoring first 21 bytes
                                                Array.Copy(OptionFile, 21, fileSerialKey, 0, fileSerialKey.Length);
                                                // Copies 12 bytes starting at byte 21, so the file
                                                // must hold at least 33 bytes. Shorter files throw,
                                                // and the catch below returns the list as it stands.
                                                string serialKey = Encoding.UTF8.GetString(fileSerialKey);
                                                dict[file.Name] = serialKey;
                                            }

                                            nFilesFound++;
                                        }
                                        else if (!NoDecFile)
                                        {
                                            OptionDecFile = file.FullName;
                                            NoDecFile = true;
                                        }
                                    }

                                    // A folder with no files at all counts as unlimited. Otherwise
                                    // remaining is the number of empty files: 5 files with 3
                                    // non-empty gives 5 total and 2 remaining.
                                    bool blnIsUnlimited = files.Length == 0;
                                    int TotalRecords = files.Length;
                                    int RemainingRecords = files.Length - nFilesFound;


                                    // The four branches below differ only in option type, label
                                    // text and the installed flag they check.
                                    AvailableOption avlOption = null;

                                    if (diOptionfile.Name == "iDATATRK")
                                    {
                                        avlOption = new AvailableOption();
                                        avlOption.Type = OptionType.DataTrak;
                                        avlOption.Text = "INSTALL DATATRAK";
                                        avlOption.Unlimited = blnIsUnlimited;
                                        avlOption.TotalClicks = blnIsUnlimited ? "Unlimited" : TotalRecords.ToString();
                                        avlOption.RemainingClicks = blnIsUnlimited ? "Unlimited" : RemainingRecords.ToString();

                                        // An option is available only when records remain or it is
                                        // unlimited, and it is not already marked installed. Each
                                        // available option adds one to the form's _installCount,
                                        // which keeps growing across calls.
                                        if (RemainingRecords > 0 || blnIsUnlimited)
                                        {

                                            if (installedOptions != null && !installedOptions.Datatrak)
                                            {
                                                _installCount++;
                                                avlOption.Available = true;

                                            }
                                        }
                                        // An empty string when the folder has no empty file.
                                        avlOption.File = OptionDecFile;
                                        avaliableOptionsList.Add(avlOption);
                                    }
                                    else if (diOptionfile.Name == "iINTELST")
                                    {
                                        avlOption = new AvailableOption();
                                        avlOption.Type = OptionType.Intelliset;
                                        avlOption.Text = "INSTALL INTELLISET";
                                        avlOption.Unlimited = blnIsUnlimited;
                                        avlOption.TotalClicks = blnIsUnlimited ? "Unlimited" : TotalRecords.ToString();
                                        avlOption.RemainingClicks = blnIsUnlimited ? "Unlimited" : RemainingRecords.ToString();

                                        if (RemainingRecords > 0 || blnIsUnlimited)
                                        {
                                            if (installedOptions != null && !installedOptions.Intelliset)
                                            {
                                                _installCount++;
                                                avlOption.Available = true;
                                            }
                                        }
                                        avlOption.File = OptionDecFile;
                                        avaliableOptionsList.Add(avlOption);
                                    }
                                    else if (diOptionfile.Name == "iDTRKADV")
                                    {
                                        avlOption = new AvailableOption();
                                        avlOption.Type = OptionType.DataTrakAdvanced;
                                        avlOption.Text = "INSTALL DATATRAK ADVANCED";
                                        avlOption.Unlimited = blnIsUnlimited;
                                        avlOption.TotalClicks = blnIsUnlimited ? "Unlimited" : TotalRecords.ToString();
                                        avlOption.RemainingClicks = blnIsUnlimited ? "Unlimited" : RemainingRecords.ToString();                                      

                                        if (RemainingRecords > 0 || blnIsUnlimited)
                                        {
                                            if (installedOptions != null && !installedOptions.DataTrakAdvanced)
                                            {
                                                _installCount++;
                                                avlOption.Available = true;
                                            }
                                        }
                                        avlOption.File = OptionDecFile;
                                        avaliableOptionsList.Add(avlOption);
                                    }
                                    else if (diOptionfile.Name == "iZEROMTR")
                                    {
                                        // The zero hour meter entry is added to the list, but
                                        // SetInstallOptionsValue shows no label for its type.
                                        avlOption = new AvailableOption();
                                        avlOption.Type = OptionType.ZeroHourMeter;
                                        avlOption.Text = "INSTALL ZERO HOUR METER";
                                        avlOption.Unlimited = blnIsUnlimited;
                                        avlOption.TotalClicks = blnIsUnlimited ? "Unlimited" : TotalRecords.ToString();
                                        avlOption.RemainingClicks = blnIsUnlimited ? "Unlimited" : RemainingRecords.ToString();

                                        //We should allow install if it's unlimited or clicks are left.
                                        if (RemainingRecords > 0 || blnIsUnlimited)
                                        {

                                            if (installedOptions != null && !installedOptions.ZeroHourMeter)
                                            {
                                                _installCount++;
                                                avlOption.Available = true;

                                            }
                                        }
                                        avlOption.File = OptionDecFile;
                                        avaliableOptionsList.Add(avlOption);
                                    }

                                }

                            }
                        }
                    }

                }


            }
            catch (Exception)
            {
            }

            // On a normal finish the list may be empty, for example when the security checks fail.
            return avaliableOptionsList;

        }

        /// <summary>
        /// Sets number of options for SerialKeys.
        /// </summary>
        /// <param name="avaliableOptionsList"></param>
        private void SetInstallOptionsValue(List<AvailableOption> avaliableOptionsList)
        {
            // A null list changes no labels. Each option shows its counts on its own row, and a
            // type with no case is ignored.
            if (avaliableOptionsList != null)
            {
                foreach (AvailableOption option in avaliableOptionsList)
                {
                    // The label template is two spaces, "(n) Total, (m) " and the localized
                    // "Remaining" text. The placeholders are replaced by the option's counts.
                    string optionLabel = "  (n) Total, (m) " + Renritia.Common.Resources.ControlResource.ResourceManager.GetString("Remaining", System.Threading.Thread.CurrentThread.CurrentUICulture);

                    switch (option.Type)
                    {
                        case OptionType.DataTrak:
                            this.optionsInstalled.Visible = true;

                            // With TotalClicks "5" and RemainingClicks "2" the label becomes "  5
                            // Total, 2 " followed by the localized word. An unlimited option shows
                            // "Unlimited" in both places.
                            optionLabel = optionLabel.Replace("(n)", option.TotalClicks).Replace("(m)", option.RemainingClicks);
                            this.lblDataTrakCountValue.Text = optionLabel;
                            // A row height of 25 makes the row visible. Rows 0, 1 and 2 belong to
                            // the three shown option types.
                            this.optionsInstalled.RowStyles[0].Height = 25;


                            break;
                        case OptionType.Intelliset:
                            this.optionsInstalled.Visible = true;
                            optionLabel = optionLabel.Replace("(n)", option.TotalClicks).Replace("(m)", option.RemainingClicks);
                            this.lblIntellisetCountValue.Text = optionLabel;
                            this.optionsInstalled.RowStyles[1].Height = 25;
                            break;
                        case OptionType.DataTrakAdvanced:

                            this.optionsInstalled.Visible = true;
                            optionLabel = optionLabel.Replace("(n)", option.TotalClicks).Replace("(m)", option.RemainingClicks);
                            this.lblAdvDataTrakCountValue.Text = optionLabel;
                            this.optionsInstalled.RowStyles[2].Height = 25;
                            // The advanced row also makes its caption and value labels visible,
                            // which the other two rows do not do.
                            this.lblAdvDataTrakCountValue.Visible = true;
                            this.lblAdvDataTrakCount.Visible = true;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads Option file
        /// </summary>
        /// <param name="optionFile">path of the file</param>
        /// <returns>bytes from file</returns>
        private byte[] ReadOptionFile(FileInfo optionFile)
        {
            // Returns the whole file as bytes, or null if opening or reading fails. The failure is
            // written to the log.
            byte[] optionInfo = null;
            try
            {
                using (FileStream inStream = new FileStream(optionFile.FullName, FileMode.Open, FileAccess.Read))
                {
                    // The buffer is the size of the file, and the length is cast to int for the
                    // read call.
                    optionInfo = new byte[inStream.Length];
                    inStream.Read(optionInfo, 0, (int)inStream.Length);
                    inStream.Close();
                }
            }
            catch (Exception ex)
            {
                CANLogger.WriteLog(ex.ToString());
            }

            return optionInfo;
        }

        /// <summary>
        /// Handles Maintenance Link click event
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void lnkMaintCard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // isWrite is set before the read/write check, so it stays set even when this click
                // returns without doing anything.
                isWrite = true;
                if (UIManager.ReadWriteFlag)
                {
                    return;
                }
                TabStripPage page = tabStrip1.SelectedPage;

                if (page != null)
                {
                    // The selected tab's Tag is used as the DeviceInfo; a Tag of another type ends
                    // in the catch below.
                    DeviceInfo info = page.Tag as DeviceInfo;

                    if (info.deviceType == enum_OfflineDevice.PCMCIA)
                    {
                        // The write-protect flag was set when this tab was selected, so it belongs
                        // to this card.
                        if (Renritia.Common.Utilities.glblnIsWriteProtected)
                        {
                            MessageBox.Show(MessageResource.OperationCanNotPCCardIsWriteProtected, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        if (!this.CheckDependentWindow(info))
                            return;

                        // The UI is disabled and the device info reset before the card type is
                        // set, and only then does the worker thread start.
                        DisablingUIControls();
                        InitializingDeviceInfo(info);

                        info.cardType = enum_CardType.MAINTENANCE;

                        ShowStatus(page, MessageResource.CreatingMaintenanceCard);

                        // The card is created on a new thread with the tab page as its argument,
                        // so the form stays responsive during the write.
                        Thread th = new Thread(new ParameterizedThreadStart(this.CreateWorkerThread));
                        th.Start(page);

                    }
                    else if (info.deviceType == enum_OfflineDevice.USB)
                    {
                        // For USB, the maintenance card is created through the advanced USB path,
                        // with no write-protect or dependent-window check here.
                        CreateAdvanceUSBCards(info, enum_CardType.MAINTENANCE);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
        #endregion


        /// <summary>
        /// Start Waiting window
        /// </summary>
        private void StartWaitWindow()
        {
            // Creates the wait screen and shows it as a dialog. The condition passed in stays true
            // until StopWaitWindow sets isWaitWindowStopped. Nothing here resets that flag, so it
            // must be cleared before a second wait is started.
            try
            {
                WaitWindow = new frmWaitScreen(ControlResource.PCCard_ReadingDeviceInfo);
                WaitWindow.ShowDialogWhile(() => !isWaitWindowStopped);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Stop Waiting window
        /// </summary>
        private void StopWaitWindow()
        {
            try
            {
                // A stop before the wait window has its window leaves the close to it.
                isWaitWindowStopped = true;
                // The window is touched only once its handle exists; before that, the flag set
                // above is the only signal.
                if (WaitWindow != null && WaitWindow.IsHandleCreated)
                {
                    // Check if it's coming from some other thread.
                    if (WaitWindow.InvokeRequired)
                    {
                        // A call from another thread is posted to the wait window's own thread
                        // with BeginInvoke. It returns at once, and this method then runs again
                        // there to close the window.
                        StopWaitWindowDelegate method = new StopWaitWindowDelegate(StopWaitWindow);
                        WaitWindow.BeginInvoke(method);
                    }
                    else
                    {
                        // On its own thread the window is closed and the reference cleared, so a
                        // later stop finds nothing to close.
                        WaitWindow.Close();
                        WaitWindow = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures while stopping are only logged; the stopped flag is already set by
                // then.
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
    }
}
