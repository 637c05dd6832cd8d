/*
 * Builds and maintains a device tree for offline storage devices: a top node holding a PCMCIA root
 * and a USB root, with one child per connected device and a count in each root's label.
 * LoadDownloadUIForm runs a scan: it shows a wait window, clears the tree, fetches the connected
 * devices into listDeviceInfo, screens USB drives by file system and by two carrier files, adds
 * nodes, and selects the first device found. LoadOnNewScan then matches tab pages, keyed by device
 * name, against that same list, disposing stale pages and re-reading a page whose device ID
 * changed. Many small helpers check InvokeRequired and re-invoke themselves so that worker threads
 * can update controls on the UI thread. RefreshPage starts a background read, and the create and
 * buffer-write workers raise UIManager.ReadWriteFlag and disable the tab strip while they talk to
 * the device.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.DataLink;
using Renritia.ControlLibrary;
using ActiproSoftware.UIStudio.TabStrip;
using TabStrip = ActiproSoftware.UIStudio.TabStrip.TabStrip;
using System.Text;
using Renritia.Framework;
using System.Xml.Serialization;

namespace Renritia.UI
{
    public partial class OfflineStorageDeviceOperations : BaseForm
    {
        #region Universal USB Indentification
        /// <summary>
        /// Runs one full device scan and rebuilds the tree from its result; when the scan came from
        /// a download request it also ticks download checkboxes and fires the PC card change event
        /// at the end.
        /// </summary>
        private void LoadDownloadUIForm()
        {
            try
            {
                // The wait window runs on its own thread with the application's dynamic UI
                // culture, so its localized text matches the rest of the UI while this thread does
                // the scan.
                Thread th = new Thread(new ThreadStart(StartWaitWindow))
                {
                    CurrentUICulture = Utilities.dynamicCulture
                };
                th.Start();
                SetBtnRefresnTxt(MessageResource.Scanning);
                // The argument is ignored; this disables the refresh button and the PC card group
                // box until the scan ends.
                DisableBtnGpBox(null);
                // Clears both device lists and zeroes the counters first, so nodes and labelled
                // counts reflect only this scan.
                RemoveAllDeviceNodes();
                // listDeviceInfo is shared state that LoadOnNewScan and RefreshPage read after the
                // scan.
                listDeviceInfo = OfflineDA.GetDevicesConnected();

                // Collects the drive strings of USB devices that lack either carrier file, so they
                // can be reported in one combined warning after the loop.
                ArrayList listOfInvalidDrive = new ArrayList();

                foreach (DeviceInfo devInfo in listDeviceInfo)
                {
                    // PCMCIA devices are added with no file system or file checks.
                    if (devInfo.deviceType == enum_OfflineDevice.PCMCIA)
                    {
                        this.AddPCMICANode(devInfo);
                    }
                    else if (devInfo.deviceType == enum_OfflineDevice.USB)
                    {
                        // If USBDrive is null or empty, drvName stays empty, the file system check
                        // is skipped, and the device goes straight to the carrier file checks.
                        string drvName = string.Empty;
                        if (!string.IsNullOrEmpty(devInfo.USBDrive))
                        {
                            // Keeps only the first character, the drive letter; for example a
                            // USBDrive of "E:" gives "E", which DriveInfo accepts as a drive name.
                            drvName = devInfo.USBDrive.Remove(1);
                        }
                        if (!string.IsNullOrEmpty(drvName))
                        {
                            DriveInfo drv = new DriveInfo(drvName);
                            // The format is compared case-insensitively against FAT and FAT32. Any
                            // other drive is warned about and skipped entirely, so it gets no tree
                            // node and is not in the invalid-drive list. Reading DriveFormat
                            // throws for a drive that is not ready, so such a drive is skipped
                            // first.
                            if (!drv.IsReady)
                            {
                                continue;
                            }
                            if (drv.DriveFormat.ToUpper() != "FAT" && drv.DriveFormat.ToUpper() != "FAT32")
                            {
                                // The drive letter is prefixed to the resource text and the result
                                // is used as the format string, so the file system message fills a
                                // placeholder only if that resource text contains one.
                                MessageBox.Show(string.Format(drvName + MessageResource.USBNotUsedToDownloadData, MessageResource.FileSystemTypeIsNotFat32),
                                                                                    ControlResource.OfflineStorageDevice_FormName,
                                                                                    MessageBoxButtons.OK,
                                                                                    MessageBoxIcon.Warning);
                                continue;
                            }
                        }

                        // For a USBDrive of "E:" these give E:\Carrier\READ_1.DAT and
                        // E:\Carrier\READ_2.DAT.
                        string strFilePath1 = string.Format("{0}\\Carrier\\READ_1.DAT", devInfo.USBDrive);
                        string strFilePath2 = string.Format("{0}\\Carrier\\READ_2.DAT", devInfo.USBDrive);
                        // A drive missing either file is recorded as invalid, but it is still
                        // added to the tree below.
                        if (!File.Exists(strFilePath1) || !File.Exists(strFilePath2))
                        {
                            listOfInvalidDrive.Add(devInfo.USBDrive);
                        }

                        // Only drives that were not ready or failed the FAT check were skipped
                        // above; every other USB device gets a node here.
                        this.AddUSBNode(devInfo);
                    }
                }

                if (listOfInvalidDrive.Count > 0)
                {
                    StringBuilder message = new StringBuilder();
                    message.Append("USB Drive(s) ").Append(Environment.NewLine).Append(Environment.NewLine);

                    foreach (string usbDrv in listOfInvalidDrive)
                    {
                        message.Append("\tUSB --> ").Append(usbDrv).Append(Environment.NewLine);
                    }

                    // The sentence wording changes with the count: one invalid drive uses the
                    // singular form, two or more use the plural.
                    string label = listOfInvalidDrive.Count == 1 ? "The above USB flash drive is not a" : "The above USB flash drive(s) are not the";
                    label = label + " " + MessageResource.ValidationForCarrierUniversalFlashDrive;


                    message.Append(Environment.NewLine).Append(label);
                    MessageBox.Show(message.ToString(),
                                        ControlResource.OfflineStorageDevice_FormName,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                }


                // UIManager.FromDownloadClick marks a scan started from a download action; only
                // then are the download checkboxes updated.
                if (UIManager.FromDownloadClick)
                {
                    this.CheckBoxIfDownloadAvailable();
                }

                // A PCMCIA device is preferred: the first PCMCIA child is selected if any exist,
                // otherwise the first USB child; LoadDownloadUI is raised just before the
                // selection is made.
                if (tnPcmciaRootNode != null && tnPcmciaRootNode.Nodes.Count > 0)
                {
                    LoadDownloadUI = true;
                    TreeNode tn = tnPcmciaRootNode.Nodes[0];
                    this.SetSelectedTreeNode(tn);
                }
                else if (tnUsbRootNode != null && tnUsbRootNode.Nodes.Count > 0)
                {
                    LoadDownloadUI = true;
                    TreeNode tn = tnUsbRootNode.Nodes[0];
                    this.SetSelectedTreeNode(tn);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the finally block still runs.
                ZenithExceptionHandler.LogExceptions(ex);
            }
            finally
            {
                // Runs in finally so the change event fires and the wait window closes even when
                // the scan throws.
                if (UIManager.FromDownloadClick)
                {
                    this.PCCardChangeEventTrigger();
                }
                this.StopWaitWindow();
            }
        }
        /// <summary>
        /// Selects a tree node, re-invoking itself on the tree's UI thread when called from another
        /// thread; a non-TreeNode input clears the selection.
        /// </summary>
        private void SetSelectedTreeNode(object input)
        {
            try
            {
                if (this.trvDevice.InvokeRequired)
                {
                    PageHandler callback = SetSelectedTreeNode;
                    this.trvDevice.Invoke(callback, new object[] { input });
                }
                else
                {
                    TreeNode tnInput = input as TreeNode;
                    this.trvDevice.SelectedNode = tnInput;
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        #endregion

        /// <summary>
        /// Shows the PC card operations group only when the current role's privileges hold exactly
        /// one row named PCCardServices; zero or several matching rows hide it.
        /// </summary>
        private void CheckPCCardServicesPrevillages()
        {
            try
            {
                DataSet dsPrvlg = ProfileManager.GetPrivilegesByRole(User.CurrentRoleId);
                // When the privilege set is null or its first table has no rows, the group's
                // visibility is left as it was.
                if (dsPrvlg != null && dsPrvlg.Tables[0].Rows.Count > 0)
                {
                    string strFilterLocomotive = ConstantResource.PrivilegeName + "='PCCardServices'";
                    DataRow[] drLocomotive = dsPrvlg.Tables[0].Select(strFilterLocomotive);

                    if (drLocomotive.Length == 1)
                    {
                        grpboxPCCardOperations.Visible = true;
                    }
                    else
                    {
                        grpboxPCCardOperations.Visible = false;
                    }
                }

            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        /// <summary>
        /// Brings tab pages in line with the latest scan: pages whose key matches no device name
        /// are disposed, and the selected page is re-read if its device now reports a new ID.
        /// </summary>
        private void LoadOnNewScan()
        {
            try
            {
                if (tabStrip1.Pages.Count > 0)
                {
                    // With no devices found, every page is disposed.
                    if (listDeviceInfo.Count < 1)
                    {
                        // Counting down from the last index keeps lower indexes valid if disposing
                        // a page removes it from Pages.
                        for (int count = tabStrip1.Pages.Count; count > 0; count--)
                        {
                            if (tabStrip1.Pages[count - 1] != null)
                            {
                                this.DeleteTabStrip(tabStrip1.Pages[count - 1]);
                            }
                        }
                    }
                    else
                    {
                        for (int count = tabStrip1.Pages.Count; count > 0; count--)
                        {
                            bool isRemoved = true;
                            // A page survives when any device's name equals its key, so matching
                            // is by name and not by ID.
                            for (int count1 = 0; count1 < listDeviceInfo.Count; count1++)
                            {
                                if (listDeviceInfo[count1].deviceName == tabStrip1.Pages[count - 1].Key)
                                {
                                    isRemoved = false;
                                }
                            }
                            if (isRemoved)
                            {
                                if (tabStrip1.Pages[count - 1] != null)
                                {
                                    this.DeleteTabStrip(tabStrip1.Pages[count - 1]);
                                }

                            }


                        }
                    }
                    TabStripPage tbsPage = tabStrip1.SelectedPage;
                    // For an advanced USB device the page holds a nested tab strip named
                    // tabStrip2, and its selected inner page is the one checked below.
                    if (tbsPage != null && tbsPage.Tag != null && IsAdvanceUSB(tbsPage.Tag as DeviceInfo))
                    {
                        TabStrip subTabStrip = this.tabStrip1.SelectedPage.Controls["tabStrip2"] as TabStrip;
                        if (subTabStrip != null)
                        {
                            tbsPage = subTabStrip.SelectedPage;
                        }
                    }
                    if (tbsPage != null)
                    {

                        for (int count = 0; count < listDeviceInfo.Count; count++)
                        {
                            if (tbsPage.Key == listDeviceInfo[count].deviceName)
                            {

                                DeviceInfo tabPageDevInfo = ((tbsPage) as TabStripPage).Tag as DeviceInfo;
                                // Same name but a different ID means the device reappeared under a
                                // new ID, so the page's device data is updated and re-read.
                                if (tabPageDevInfo.deviceID != listDeviceInfo[count].deviceID)
                                {
                                    if (UIManager.ExtractDevice != null)
                                    {
                                        // If the pending extract device is the one with the old
                                        // ID, it is cleared and any open download tool window is
                                        // disposed.
                                        if (UIManager.ExtractDevice.deviceID == tabPageDevInfo.deviceID)
                                        {
                                            UIManager.ExtractDevice = null;
                                            ToolWindow toolWindowDownload = this.dockManager.ToolWindows[typeof(Renritia.UI.PCCardDownload).FullName];
                                            if (toolWindowDownload != null)
                                            {
                                                toolWindowDownload.Dispose();
                                            }
                                        }
                                    }

                                    // The ID is written into the DeviceInfo already held in the
                                    // page's Tag, so the page keeps the same object.
                                    tabPageDevInfo.deviceID = listDeviceInfo[count].deviceID;
                                    this.tabStrip1.SelectedPage = tbsPage;
                                    // RefreshPage starts a background read for this page.
                                    this.RefreshPage(tbsPage, null);
                                }

                            }
                        }


                    }

                }
                // With no pages left, the tab strip is hidden and the PC card operations are
                // disabled.
                if (tabStrip1.Pages.Count < 1)
                {
                    DisableTStripVisiblity(tabStrip1);
                    grpboxPCCardOperations.Enabled = false;
                }

            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        /// <summary>
        /// Hides the given tab strip, re-invoking itself on the UI thread when needed; a
        /// non-TabStrip input throws and is logged.
        /// </summary>
        private void DisableTStripVisiblity(object input)
        {
            try
            {
                TabStrip tbSTrip = input as TabStrip;
                if (tbSTrip.InvokeRequired)
                {
                    PageHandler callback = DisableTStripVisiblity;
                    tbSTrip.Invoke(callback, new object[] { input });
                }
                else
                {
                    tbSTrip.Visible = false;
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        /// <summary>
        /// Disposes the given tab page on its UI thread.
        /// </summary>
        private void DeleteTabStrip(object input)
        {
            try
            {
                TabStripPage tbSTrip = input as TabStripPage;
                if (tbSTrip.InvokeRequired)
                {
                    PageHandler callback = DeleteTabStrip;
                    tbSTrip.Invoke(callback, new object[] { input });
                }
                else
                {
                    tbSTrip.Dispose();
                }
            }

            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        /// <summary>
        /// Hides the progress bar and stops its marquee; this does not marshal, so the caller must
        /// be on the UI thread, and a non-ProgressBar argument throws and is logged.
        /// </summary>
        private void SetAnnimationSpeed(object o)
        {
            try
            {
                (o as ProgressBar).Visible = false;
                (o as ProgressBar).MarqueeAnimationSpeed = 0;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        /// <summary>
        /// Sets a label's text without marshalling, so it must be called on the UI thread.
        /// </summary>
        private void SetStatusText(object o, string strText)
        {
            try
            {
                (o as Label).Text = strText;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        /// <summary>
        /// Finds the settings folder tree view inside the selected device page, or returns null
        /// when it cannot be found.
        /// </summary>
        private TreeView GetTreeViewControl()
        {

            TreeView tvSettingsFolder = null;

            // The page and its tag are read before the try, so a missing selected page throws to
            // the caller instead of returning null.
            TabStripPage tabPage = this.tabStrip1.Pages[tabStrip1.SelectedPage.Key];
            DeviceInfo devInfo = (tabPage.Tag as DeviceInfo);
            try
            {
                if (devInfo.deviceType == enum_OfflineDevice.PCMCIA)
                {
                    // PCMCIA pages are walked by child index, so this depends on the order in
                    // which the page's controls were added.
                    tvSettingsFolder = tabPage.Controls[0].Controls[2].Controls[0].Controls[1] as TreeView;
                }
                else if (devInfo.deviceType == enum_OfflineDevice.USB)
                {
                    // Advanced USB pages hold an ADVANCE and an APX inner page, and the tree comes
                    // from whichever of them is selected; if neither is selected the result is
                    // null.
                    if (IsAdvanceUSB(devInfo))
                    {
                        TabStrip tabStripSubPage = this.tabStrip1.SelectedPage.Controls["tabStrip2"] as TabStrip;
                        if (tabStripSubPage != null)
                        {
                            tabPage = tabStripSubPage.Pages["ADVANCE"];
                            if (tabPage != null && tabPage.IsSelected)
                            {
                                tvSettingsFolder = tabPage.Controls["tableLayoutPanel5"].Controls["grpBoxSettingsFolder"].Controls["tvSetFolder"] as TreeView;
                            }
                            else
                            {
                                tabPage = tabStripSubPage.Pages["APX"];
                                if (tabPage != null && tabPage.IsSelected)
                                {
                                    tvSettingsFolder = tabPage.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpSetingWritToCard"].Controls["gbSettingFiles"].Controls["tvSettingsFolder"] as TreeView;
                                }
                            }
                        }
                    }
                    else
                    {
                        tvSettingsFolder = tabPage.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpSetingWritToCard"].Controls["gbSettingFiles"].Controls["tvSettingsFolder"] as TreeView;
                    }
                }
                return tvSettingsFolder;
            }
            catch (Exception)
            {

                // A missing named control makes the chain throw, and whatever was found so far,
                // normally null, is returned.
                return tvSettingsFolder;
            }

        }

        /// <summary>
        /// Finds the write button of the selected device page by the same control paths as
        /// GetWriteButtonControl's counterpart for tree views, returning null on failure.
        /// </summary>
        private Button GetWriteButtonControl()
        {
            Button btnWriteToCard = null;
            TabStripPage tabPage = this.tabStrip1.Pages[tabStrip1.SelectedPage.Key];
            DeviceInfo devInfo = (tabPage.Tag as DeviceInfo);

            try
            {
                if (devInfo.deviceType == enum_OfflineDevice.PCMCIA)
                {
                    btnWriteToCard = tabPage.Controls[0].Controls[2].Controls[0].Controls[0] as Button;
                }
                else if (devInfo.deviceType == enum_OfflineDevice.USB)
                {
                    if (IsAdvanceUSB(devInfo))
                    {
                        TabStrip tabStripSubPage = tabPage.Controls["tabStrip2"] as TabStrip;
                        if (tabStripSubPage != null)
                        {
                            // The button comes from the inner page whose key matches the nested
                            // strip's selected page; a null selection throws and yields null.
                            if (tabStripSubPage.SelectedPage.Key == "ADVANCE")
                            {
                                tabPage = tabStripSubPage.Pages["ADVANCE"];
                                btnWriteToCard = tabPage.Controls["tableLayoutPanel5"].Controls["grpBoxSettingsFolder"].Controls["btnWriteToCard"] as Button;
                            }
                            if (tabStripSubPage.SelectedPage.Key == "APX")
                            {
                                tabPage = tabStripSubPage.Pages["APX"];
                                btnWriteToCard = tabPage.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpSetingWritToCard"].Controls["btnWriteToDevice"] as Button;
                            }
                        }
                    }
                    else
                    {
                        btnWriteToCard = tabPage.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpSetingWritToCard"].Controls["btnWriteToDevice"] as Button;
                    }

                }
                return btnWriteToCard;

            }
            catch
            {
                return btnWriteToCard;

            }

        }
        /// <summary>
        /// Selects a node without marshalling, unlike SetSelectedTreeNode, so callers must already
        /// be on the UI thread.
        /// </summary>
        private void SetSelectedNode(object input)
        {
            try
            {
                TreeNode tnInput = input as TreeNode;
                this.trvDevice.SelectedNode = tnInput;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        /// <summary>
        /// Re-enables the refresh button on its UI thread; the argument only satisfies the
        /// delegate's signature.
        /// </summary>
        private void EnableRefBtn(object input)
        {
            try
            {
                if (this.btnRefresh.InvokeRequired)
                {
                    PageHandler callback = EnableRefBtn;
                    this.btnRefresh.Invoke(callback, new object[] { input });
                }
                else
                {
                    this.btnRefresh.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Disables the refresh button and the PC card group box together, marshalling to the UI
        /// thread when needed; the argument is unused.
        /// </summary>
        private void DisableBtnGpBox(object input)
        {
            try
            {
                if (this.btnRefresh.InvokeRequired)
                {
                    PageHandler callback = DisableBtnGpBox;
                    this.btnRefresh.Invoke(callback, new object[] { input });
                }
                else
                {
                    this.btnRefresh.Enabled = false;
                    this.grpboxPCCardOperations.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Sets the refresh button's caption from a string argument; a non-string argument leaves
        /// the caption null.
        /// </summary>
        private void SetBtnRefresnTxt(object input)
        {
            try
            {
                string strBtnRefreskTxt = input as string;
                if (this.btnRefresh.InvokeRequired)
                {
                    PageHandler callback = SetBtnRefresnTxt;
                    this.btnRefresh.Invoke(callback, new object[] { input });
                }
                else
                {
                    this.btnRefresh.Text = strBtnRefreskTxt;
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        /// <summary>
        /// Enables or disables the PC card group box on its UI thread, through a delegate that
        /// takes a bool.
        /// </summary>
        private void GrpBoxPCCardOperationsEnable(bool input)
        {
            try
            {
                if (this.grpboxPCCardOperations.InvokeRequired)
                {
                    GroupBoxHandler callback = GrpBoxPCCardOperationsEnable;
                    this.grpboxPCCardOperations.Invoke(callback, new object[] { input });
                }
                else
                {
                    this.grpboxPCCardOperations.Enabled = input;
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        /// <summary>
        /// Builds the three root nodes once and adds them to the device tree; the add, update and
        /// remove helpers depend on tnPcmciaRootNode and tnUsbRootNode existing, and each call adds
        /// another top node.
        /// </summary>
        private void CreateRootNodes()
        {
            try
            {
                this.tnDevicesNode = new TreeNode();
                this.tnDevicesNode.Text = ControlResource.OfflineStorageDevice_tnOfflineStorageDevices;
                // Image indexes 2, 0 and 1 select the top, PCMCIA and USB icons from the tree's
                // image list; device nodes reuse 0 and 1.
                this.tnDevicesNode.ImageIndex = 2;
                this.tnDevicesNode.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.tnDevicesNode.SelectedImageIndex = 2;
                this.tnDevicesNode.StateImageIndex = 2;

                this.tnPcmciaRootNode = new TreeNode();
                this.tnPcmciaRootNode.Text = ControlResource.OfflineStorageDevice_tnPCMCIA + "(0 " + MessageResource.Found + ")";
                this.tnPcmciaRootNode.ImageIndex = 0;
                this.tnPcmciaRootNode.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.tnPcmciaRootNode.SelectedImageIndex = 0;
                this.tnPcmciaRootNode.StateImageIndex = 0;

                this.tnUsbRootNode = new TreeNode();
                this.tnUsbRootNode.Text = ControlResource.OfflineStorageDevice_tnUSB + "(0 " + MessageResource.Found + ")";
                this.tnUsbRootNode.ImageIndex = 1;
                this.tnUsbRootNode.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.tnUsbRootNode.StateImageIndex = 1;
                this.tnUsbRootNode.SelectedImageIndex = 1;

                this.tnDevicesNode.Nodes.Add(this.tnPcmciaRootNode);
                this.tnDevicesNode.Nodes.Add(this.tnUsbRootNode);
                this.trvDevice.Nodes.Add(this.tnDevicesNode);
                this.trvDevice.ExpandAll();

            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        /// <summary>
        /// Creates a PCMCIA device node tagged with its DeviceInfo and hands it to
        /// UpdatePCMCIATreeNode.
        /// </summary>
        private void AddPCMICANode(DeviceInfo devinfo)
        {
            try
            {
                TreeNode tnPCMCIANode = new TreeNode();
                tnPCMCIANode.ImageIndex = 0;
                tnPCMCIANode.Tag = devinfo;
                tnPCMCIANode.SelectedImageIndex = 0;
                tnPCMCIANode.StateImageIndex = 0;
                tnPCMCIANode.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                tnPCMCIANode.Text = devinfo.deviceName;
                // The counter is raised before the update so the root label shows the new total.
                nPCMCIACount++;
                this.UpdatePCMCIATreeNode(tnPCMCIANode);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        /// <summary>
        /// Creates a USB device node tagged with its DeviceInfo; only USB nodes get the context
        /// menu.
        /// </summary>
        private void AddUSBNode(DeviceInfo devinfo)
        {
            try
            {
                TreeNode tnUSBNode = new TreeNode();
                tnUSBNode.ImageIndex = 1;
                tnUSBNode.SelectedImageIndex = 1;
                tnUSBNode.ContextMenuStrip = this.contextMenuStrip2;
                tnUSBNode.Tag = devinfo;
                tnUSBNode.StateImageIndex = 1;
                tnUSBNode.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                tnUSBNode.Text = devinfo.deviceName;
                // nUSBCount rises even when UpdateUSBTreeNode drops a duplicate; the USB label
                // itself is built from the node count.
                nUSBCount++;
                this.UpdateUSBTreeNode(tnUSBNode);
            }

            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        /// <summary>
        /// Adds a USB node on the UI thread unless one with the same text exists, then shows the
        /// child count in the root label; for example two devices both named X give one node and
        /// the label shows 1.
        /// </summary>
        private void UpdateUSBTreeNode(TreeNode input)
        {
            try
            {
                if (this.trvDevice.InvokeRequired)
                {
                    UIUpdateTextHandler callback = UpdateUSBTreeNode;
                    this.trvDevice.Invoke(callback, new object[] { input });
                }
                else
                {
                    foreach (TreeNode tn in this.tnUsbRootNode.Nodes)
                    {
                        if (string.Equals(tn.Text, input.Text))
                        {
                            return;
                        }
                    }
                    this.tnUsbRootNode.Nodes.Add(input);
                    this.trvDevice.ExpandAll();
                    this.tnUsbRootNode.Text = ControlResource.OfflineStorageDevice_tnUSB + " (" + this.tnUsbRootNode.Nodes.Count.ToString() + " " + MessageResource.Found + ")";

                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        /// <summary>
        /// Adds a PCMCIA node on the UI thread with no duplicate check and labels the root from
        /// nPCMCIACount.
        /// </summary>
        private void UpdatePCMCIATreeNode(TreeNode input)
        {
            try
            {
                if (this.trvDevice.InvokeRequired)
                {
                    UIUpdateTextHandler callback = UpdatePCMCIATreeNode;
                    this.trvDevice.Invoke(callback, new object[] { input });
                }
                else
                {
                    this.tnPcmciaRootNode.Text = ControlResource.OfflineStorageDevice_tnPCMCIA + " (" + nPCMCIACount.ToString() + " " + MessageResource.Found + ")";
                    this.tnPcmciaRootNode.Nodes.Add(input);
                    this.trvDevice.ExpandAll();

                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        /// <summary>
        /// Counters are reset before the nodes are cleared so the rewritten labels read 0.
        /// </summary>
        private void RemoveAllDeviceNodes()
        {
            try
            {
                nPCMCIACount = 0;
                nUSBCount = 0;
                RemoveDeviceNodes(this.trvDevice);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        /// <summary>
        /// Clears both device lists and rewrites their labels from the counters; a non-TreeView
        /// input throws and is logged.
        /// </summary>
        private void RemoveDeviceNodes(object input)
        {
            try
            {
                TreeView tv = input as TreeView;
                if (tv.InvokeRequired)
                {
                    PageHandler callback = RemoveDeviceNodes;
                    this.trvDevice.Invoke(callback, new object[] { input });
                }
                else
                {
                    // The selections that clearing the nodes makes are ignored, as during a read.
                    UIManager.ReadWriteFlag = true;
                    this.tnPcmciaRootNode.Nodes.Clear();
                    this.tnPcmciaRootNode.Text = ControlResource.OfflineStorageDevice_tnPCMCIA + " (" + nPCMCIACount.ToString() + " " + MessageResource.Found + ")";
                    this.tnUsbRootNode.Nodes.Clear();
                    UIManager.ReadWriteFlag = false;
                    this.tnUsbRootNode.Text = ControlResource.OfflineStorageDevice_tnUSB + " (" + nUSBCount.ToString() + " " + MessageResource.Found + ")";
                    this.trvDevice.Refresh();
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Removes the first USB node whose text matches, returning 0 after a removal and -1 when
        /// the last node is passed without a match or on any error.
        /// </summary>
        private int RemoveUSBNode(string strUSBNodeName)
        {
            try
            {
                foreach (TreeNode tn in this.tnUsbRootNode.Nodes)
                {
                    if (tn.Text == strUSBNodeName)
                    {
                        tn.Remove();
                        // Leaving right after the removal stops enumeration of a collection that
                        // has just changed.
                        break;
                    }
                    else if (tn == this.tnUsbRootNode.LastNode)
                    {
                        return -1;
                    }
                }
                nUSBCount--;
                this.tnUsbRootNode.Text = ControlResource.OfflineStorageDevice_tnUSB + " (" + nUSBCount.ToString() + MessageResource.Found + ")";
                this.trvDevice.ExpandAll();
                return 0;

            }
            catch (Exception)
            {
                return -1;
            }
        }
        /// <summary>
        /// PCMCIA counterpart of RemoveUSBNode, with the same return codes.
        /// </summary>
        private int RemovePCMICANode(string strPCMCIANodeName)
        {
            try
            {

                foreach (TreeNode tn in this.tnPcmciaRootNode.Nodes)
                {
                    if (tn.Text == strPCMCIANodeName)
                    {
                        tn.Remove();
                        break;
                    }
                    else if (tn == this.tnPcmciaRootNode.LastNode)
                    {
                        return -1;
                    }
                }
                nPCMCIACount--;
                this.tnPcmciaRootNode.Text = ControlResource.OfflineStorageDevice_tnPCMCIA + " (" + nPCMCIACount.ToString() + MessageResource.Found + ")";
                this.trvDevice.ExpandAll();
                return 0;

            }
            catch (Exception)
            {
                return -1;
            }
        }
        /// <summary>
        /// Adds a file node, using image index 5, under a folder node and expands the whole tree
        /// view.
        /// </summary>
        private void AddFiles(string FileName, TreeNode tnFolderNode, TreeView tvSetFolder)
        {
            try
            {
                TreeNode tnFileNode = new TreeNode();
                tnFileNode.ImageIndex = 5;
                tnFileNode.SelectedImageIndex = 5;
                tnFileNode.StateImageIndex = 5;
                tnFileNode.Text = FileName;
                tnFileNode.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                tnFolderNode.Nodes.Add(tnFileNode);
                tvSetFolder.ExpandAll();
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        /// <summary>
        /// Builds a dotted version from two-character pairs starting at index 2, at most three
        /// pairs; for example "P0010203" gives "01.02.03" and a six-character input gives two
        /// pairs.
        /// </summary>
        private string GetSoftwareVer(string ProgramDir)
        {
            string strVersion = string.Empty;
            try
            {
                string strTempVersion = ProgramDir;
                for (int count = 2; count < 8; count = count + 2)
                {
                    // Stops before a pair would run past the end, so shorter inputs yield fewer
                    // parts.
                    if (count + 2 > strTempVersion.Length)
                    {
                        break;
                    }
                    strVersion = (strVersion + strTempVersion.Substring(count, 2)) + ".";

                }

                // Drops the trailing dot; with fewer than four characters no pair was taken, this
                // throws, and the empty string is returned.
                strVersion = strVersion.Substring(0, strVersion.Length - 1);
                return strVersion;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
                return strVersion;
            }
        }

        #region Tool Windows Closing
        /// <summary>
        /// Disposes the download tool window only when its caption is the USB download text; the
        /// dock manager is taken from the parent MainForm each time.
        /// </summary>
        private void USBClosing()
        {
            try
            {
                this.dockManager = ((this.ParentForm) as MainForm).MainDockManager;
                ToolWindow toolWindow = dockManager.ToolWindows[typeof(Renritia.UI.PCCardDownload).FullName];
                if (toolWindow != null && toolWindow.Text == ControlResource.PCCardOperations_USBDownload)
                {
                    toolWindow.Dispose();
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        #endregion

        #region On Screen Control Success
        /// <summary>
        /// Starts a background read of the given page's device after updating its status; sender
        /// must be a TabStripPage whose Tag is a DeviceInfo.
        /// </summary>
        private void RefreshPage(object sender, EventArgs e)
        {
            try
            {
                TabStripPage tbCurrentPage = sender as TabStripPage;
                DeviceInfo devInfo = (tbCurrentPage.Tag as DeviceInfo);


                if (devInfo.deviceType == enum_OfflineDevice.PCMCIA)
                {
                    this.UpdateReadStatus(tbCurrentPage, devInfo);

                    // The slot label is set only when this DeviceInfo is in the latest scan list.
                    if (listDeviceInfo.Contains(devInfo))
                    {
                        Label lblDevPos = (tbCurrentPage.Controls[0].Controls[1].Controls[2] as Label);

                        // Slots are shown one-based, so slot 0 shows 1; a device whose name
                        // contains the Omni PCMCIA text always shows 1.
                        int nPos = devInfo.slotNo + 1;
                        if (devInfo.deviceName.Contains(ControlResource.OfflineStorageDevice_tnOmniPCMCIA))
                            lblDevPos.Text = "1";
                        else
                            lblDevPos.Text = nPos.ToString();
                    }

                }
                DisablingUIControls();
                // The status text differs for advanced USB devices and for cards.
                if (IsAdvanceUSB(devInfo))
                {
                    ShowStatus(tbCurrentPage, MessageResource.ReadingDatafromUSB);
                }
                else
                {
                    ShowStatus(tbCurrentPage, MessageResource.ReadingDataFromCard);

                }

                if (UIManager.FromDownloadClick)
                {
                    LoadDownloadUI = true;
                }
                // The read runs on a worker with the dynamic UI culture and receives the page as
                // its parameter.
                Thread workerThead = new Thread(new ParameterizedThreadStart(ReadWorkerThread))
                {
                    CurrentUICulture = Utilities.dynamicCulture
                };
                workerThead.Start(tbCurrentPage);

            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }


        /// <summary>
        /// Worker that creates the card for the page's device while UIManager.ReadWriteFlag is
        /// raised and the tab strip is disabled.
        /// </summary>
        private void CreateWorkerThread(object o)
        {
            try
            {
                // Spins until isThrdToChkPCCardAccessingDev is false, so creation does not overlap
                // the device access check.
                do
                {

                } while (isThrdToChkPCCardAccessingDev);
                TabStripPage tbSTrip = o as TabStripPage;
                UIManager.ReadWriteFlag = true;
                Renritia.DataLink.DeviceInfo o1 = (tbSTrip.Tag as Renritia.DataLink.DeviceInfo);
                // File names from the previous read are cleared before the card is created.
                o1.fileNames.Clear();
                EnableTabPage(false); // Disable TabPage
                objOfflineDA.CreateCard(o1, o1.cardType);
                Utilities.glblnIsAdvanceUSBOperation = false; // Reset the Advance USB operation flag.
                // The status update is sent to the UI thread only when this runs off it.
                if (tbSTrip.InvokeRequired)
                {
                    delUpdateLabelStatus UILabelUpdate1 = new delUpdateLabelStatus(UpdateCreateStatus);
                    this.Invoke(UILabelUpdate1, new object[] { tbSTrip, o1 });
                }
                EnableTabPage(true); // Enable TabPage
                UIManager.ReadWriteFlag = false;
            }
            catch (Exception ex)
            {
                // The tab strip and flag are restored on failure too, before the exception is
                // handled.
                EnableTabPage(true); // Enable TabPage
                UIManager.ReadWriteFlag = false;
                HandleException(ex);
            }
        }
        /// <summary>
        /// Sets the tab strip's Enabled state through Invoke; it acts only when called off the UI
        /// thread and does nothing on it.
        /// </summary>
        private void EnableTabPage(bool enabled)
        {
            if (this.InvokeRequired)
            {

                this.Invoke(new MethodInvoker(() =>
                    {
                        this.tabStrip1.Enabled = enabled;
                    }));
            }
        }
        /// <summary>
        /// Worker that writes the card buffer directly, following the same wait, flag and tab strip
        /// steps as CreateWorkerThread.
        /// </summary>
        private void CreateWorkerThreadforCardBuf(object o)
        {
            try
            {

                do
                {

                } while (isThrdToChkPCCardAccessingDev);
                TabStripPage tbSTrip = o as TabStripPage;

                UIManager.ReadWriteFlag = true;
                Renritia.DataLink.DeviceInfo o1 = (tbSTrip.Tag as Renritia.DataLink.DeviceInfo);

                o1.fileNames.Clear();
                EnableTabPage(false); // Disable TabPage
                objOfflineDA.WriteCardBufDirectly(o1);

                if (tbSTrip.InvokeRequired)
                {
                    delUpdateLabelStatus UILabelUpdate1 = new delUpdateLabelStatus(UpdateCreateStatus);
                    this.Invoke(UILabelUpdate1, new object[] { tbSTrip, o1 });
                }
                EnableTabPage(true); // Enable TabPage
                UIManager.ReadWriteFlag = false;

                // After the write, the refresh-current-device click handler runs with null
                // arguments, still on this worker thread.
                btnRefreshCurrDevice_Click(null, null);
            }
            catch (Exception ex)
            {
                EnableTabPage(true); // Enable TabPage
                UIManager.ReadWriteFlag = false;
                HandleException(ex);
            }
        }
        #endregion
    }
}
