/*
 * Reacts to removable-drive change notifications for the offline storage device form. It keeps
 * only reported drives that hold a Carrier folder and counts the FAT/FAT32 ones, then compares
 * that count with the stored nUSBCount, and the connected PCMCIA list with nPCMCIACount, to decide
 * whether a device was inserted or removed. It then updates the device tree, counters, tray
 * notifications and warnings. The helpers marshal tree selection and tab page loading onto the UI
 * thread through Invoke. A tab page whose drive has a Carrier\ADVANCE folder is wrapped in a
 * nested tab strip, and that strip's selection toggles the PC card operations group.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

using Renritia.Common;
using Renritia.DataLink;
using Renritia.Common.Properties;
using Renritia.UI;
using Renritia.Common.Resources;

using ActiproSoftware.UIStudio.TabStrip;
using ActiproSoftware.Drawing;

using ActiproSoftware.UIStudio.Dock;

using Renritia.Communication;

namespace Renritia.UI
{
    public partial class OfflineStorageDeviceOperations : BaseForm
    {

        #region EventHandler

        /// <summary>
        /// Handles event if device changes
        /// If any USB device/ of FAT type partition is connected or detected or disconnected this method is fired;
        /// </summary>
        /// <param name="sender">the notifier raising the event</param>
        /// <param name="e">arguments holding the names of the connected disks</param>
        private void OnUSBDeviceChangeEvent(object sender, USBMassStorageDeviceArgs e)
        {
            // Any exception in the handler is logged in the outer catch instead of propagating
            // back to the notifier.
            try
            {
                List<DeviceInfo> listPCs = null;
                // Collects the paths of inserted drives that lack READ_1.DAT or READ_2.DAT, so one
                // combined warning can be shown.
                ArrayList list = new ArrayList();
                int nNewUSBCount = 0;

                // result holds the identifier returned by the removal lookups and is later matched
                // against tree node text.
                string result = string.Empty;
                // On removal this receives the removed drive's name; on insertion it is reused to
                // hold the inserted drive's name.
                string deletedUSB = string.Empty;

                // Starts as true and every removal branch clears it. So when the new count is
                // nonzero, equals nUSBCount and PCMCIA is unchanged, the insertion path runs with
                // an empty name and does nothing.
                bool isAdded = true;

                if (e != null && e.DiskName != null)
                {
                    List<string> listpaths = new List<string>();
                    for (int i = 0; i < e.DiskName.Count; i++)
                    {
                        string strPath = e.DiskName[i].ToString();
                        // Only disks with a Carrier folder are kept. For example, with disks E:\
                        // and F:\ where only E:\Carrier exists, listpaths holds just E:\.
                        if (Directory.Exists(string.Format("{0}\\Carrier", strPath)))
                        {
                            listpaths.Add(strPath);
                        }
                    }

                    for (int i = 0; i < listpaths.Count; i++)
                    {
                        try
                        {
                            // Remove(1) keeps only the first character, the drive letter, so "E:\"
                            // becomes "E".
                            DriveInfo drive = new DriveInfo(listpaths[i].Remove(1));
                            // Only FAT and FAT32 drives raise the count; drives in other formats
                            // stay in listpaths but are not counted.
                            if (drive.DriveFormat.ToUpper() == "FAT" || drive.DriveFormat.ToUpper() == "FAT32")
                            {
                                nNewUSBCount++;
                            }
                        }
                        catch (Exception)
                        {
                            // If reading the drive fails, the entry at index i of e.DiskName is
                            // dropped. The guard only stops removal past the end of that list.
                            if (e.DiskName.Count > i)
                            {
                                e.DiskName.RemoveAt(i);
                            }
                        }
                    }

                    // Fetched so that a drop below nPCMCIACount can be detected further down.
                    listPCs = objPCMDevice.GetConnectedDevices();

                    // The new count is compared with the previous one. Zero means removal looked
                    // up with null, fewer means removal looked up among the remaining names, and
                    // more means insertion. For example, nUSBCount 2 with one counted drive takes
                    // the middle branch.
                    if (nNewUSBCount == 0)
                    {
                        isAdded = false;
                        result = GetDeletedUSBDevice(null, out deletedUSB);
                    }
                    else if (nNewUSBCount < nUSBCount)
                    {
                        isAdded = false;
                        result = GetDeletedUSBDevice(e.DiskName, out deletedUSB);
                    }
                    else if (nNewUSBCount > nUSBCount)
                    {
                        deletedUSB = GetInsertedDevice(e.DiskName);
                        isAdded = true;
                    }
                    // The PCMCIA removal check runs only while isWrite is false, and its result
                    // replaces any USB result found above.
                    if (!isWrite)
                    {
                        if (listPCs != null && listPCs.Count < nPCMCIACount)
                        {
                            isAdded = false;
                            result = GetDeletedPCMIADevice(null);
                        }
                    }
                }
                else
                {
                    // A null argument or null disk list is treated as a removal and looked up with
                    // null.
                    isAdded = false;
                    result = GetDeletedUSBDevice(null, out deletedUSB);
                }
                if (isAdded)
                {
                    // Proceeds only when GetInsertedDevice returned a non-empty drive name.
                    if (!string.IsNullOrEmpty(deletedUSB))
                    {
                        ((MainForm)this.ParentForm).ShowNotifyIcon("USB ThumbDrive " + deletedUSB + " Inserted", ToolTipIcon.Info);
                        DeviceInfo objDeviceInfo = objUSBDevice.CreateDeviceInfo(deletedUSB);
                        // The device is recorded in listDeviceInfo before the format check, so it
                        // is kept even if no tree node is added for it.
                        listDeviceInfo.Add(objDeviceInfo);

                        string thumbDriveDrive = string.Empty;
                        if (!string.IsNullOrEmpty(objDeviceInfo.USBDrive))
                        {
                            // Takes the drive letter from USBDrive, the same way as the counting
                            // step does.
                            thumbDriveDrive = objDeviceInfo.USBDrive.Remove(1);
                        }

                        if (!string.IsNullOrEmpty(thumbDriveDrive))
                        {
                            DriveInfo dr = new DriveInfo(thumbDriveDrive);
                            // A non-FAT drive gets a warning and no tree node, but the READ file
                            // check below still runs for it.
                            if (dr.DriveFormat.ToUpper() != "FAT" && dr.DriveFormat.ToUpper() != "FAT32")
                            {
                                MessageBox.Show(string.Format(MessageResource.FileSystemTypeIsNotFat32, thumbDriveDrive), ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                AddUSBNode(objDeviceInfo);
                            }
                            string advanceRead1 = string.Format(@"{0}\Carrier\READ_1.DAT", objDeviceInfo.USBDrive);
                            string advanceRead2 = string.Format(@"{0}\Carrier\READ_2.DAT", objDeviceInfo.USBDrive);

                            // Missing either data file under Carrier puts the drive into the
                            // combined warning list.
                            if (!File.Exists(advanceRead1) || !File.Exists(advanceRead2))
                            {
                                list.Add(objDeviceInfo.USBDrive);
                            }
                        }

                        if (list.Count > 0)
                        {
                            StringBuilder strBuilder = new StringBuilder();
                            strBuilder.Append("USB Drive(s) ").Append(System.Environment.NewLine).Append(System.Environment.NewLine);

                            foreach (string strDrivePath in list)
                            {
                                strBuilder.Append("\tUSB --> ").Append(strDrivePath).Append(System.Environment.NewLine);
                            }

                            // The wording depends on the count: singular for one drive, plural
                            // otherwise. The resource text completes the sentence.
                            string strLastPart = (list.Count == 1 ? "The above USB flash drive is not a" : "The above USB flash drive(s) are not the") + " "
                                + MessageResource.ValidationForCarrierUniversalFlashDrive;
                            strBuilder.Append(Environment.NewLine).Append(strLastPart);
                            MessageBox.Show(strBuilder.ToString(), ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        // After an insertion the first USB node is selected, through a helper that
                        // moves the call to the UI thread if needed.
                        if (tnUsbRootNode.Nodes.Count > 0) SetUSBSelectedNode(tnUsbRootNode.Nodes[0]);
                    }
                }
                else
                {
                    // A single variable is shared by both removal blocks below.
                    TreeNode tnTemp = null;
                    // The content of the result string picks the branch, so a result containing
                    // both "PCMCIA" and "USB" runs both blocks.
                    if (result.Contains("PCMCIA"))
                    {
                        DeletePCMIADevice(result);
                        foreach (TreeNode tn in tnPcmciaRootNode.Nodes)
                        {
                            // PCMCIA nodes are matched by substring, while USB nodes below are
                            // matched by exact text.
                            if (tn.Text.Contains(result))
                            {
                                tnTemp = tn;
                                break;
                            }
                        }
                        if (tnTemp != null)
                        {
                            DeleteUSBNode(tnTemp);
                            nPCMCIACount--;

                            // BeginInvoke queues USBClosing on the form's thread and returns
                            // without waiting for it.
                            BeginInvoke(new delUSBClosing(USBClosing));
                            UpdatePCMCIACount(tnPcmciaRootNode);
                        }
                    }
                    if (result.Contains("USB"))
                    {
                        DeleteUSBDevice(result);
                        foreach (TreeNode tn in tnUsbRootNode.Nodes)
                        {
                            if (tn.Text == result)
                            {
                                tnTemp = tn;
                                break;
                            }
                        }
                        if (tnTemp != null)
                        {
                            ((MainForm)this.ParentForm).ShowNotifyIcon("USB ThumbDrive " + deletedUSB + " Removed", ToolTipIcon.Info);
                            DeleteUSBNode(tnTemp);
                            nUSBCount--;

                            BeginInvoke(new delUSBClosing(USBClosing));
                            UpdateUSBCount(tnUsbRootNode);
                        }
                    }
                    // Runs after every removal path, even when no tree node matched.
                    LoadOnNewScan();
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Takes object so it fits PageHandler. When called off the UI thread, it re-invokes itself
        /// through trvDevice.Invoke, which blocks until the selection is set.
        /// </summary>
        private void SetUSBSelectedNode(object input)
        {
            try
            {
                TreeNode objTreeNode = input as TreeNode;
                if (trvDevice.InvokeRequired)
                {
                    PageHandler handler = new PageHandler(SetUSBSelectedNode);
                    trvDevice.Invoke(handler, new object[] { input });
                }
                else
                {
                    trvDevice.SelectedNode = objTreeNode;
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// A drive counts as advance when a CARRIER\ADVANCE folder exists under USBDrive; a null
        /// device gives false.
        /// </summary>
        private bool IsAdvanceUSB(DeviceInfo devInfo)
        {
            bool result = false;
            if (devInfo != null)
            {
                string carrierfolder = devInfo.USBDrive + "\\CARRIER\\ADVANCE";
                result = System.IO.Directory.Exists(carrierfolder);
            }
            return result;
        }

        /// <summary>
        /// Uses the same self-marshalling pattern as SetUSBSelectedNode, but on tabStrip1. Pages
        /// whose Tag is null are ignored.
        /// </summary>
        private void LoadUSBTabStripPage(object input)
        {
            try
            {
                TabStripPage tabStripPage = input as TabStripPage;
                if (tabStrip1.InvokeRequired)
                {
                    PageHandler handler = new PageHandler(LoadUSBTabStripPage);
                    tabStrip1.Invoke(handler, new object[] { input });
                }
                else
                {
                    if (tabStripPage.Tag != null)
                    {
                        DeviceInfo di = tabStripPage.Tag as DeviceInfo;
                        if (IsAdvanceUSB(di))
                        {
                            // The renderer gets two flat gradients, each with the same start,
                            // middle and end colour, for the hot and hot-pressed tab button
                            // backgrounds.
                            VisualStudio2005ToolWindowTabStripRenderer renderer = new VisualStudio2005DocumentWindowTabStripRenderer();
                            MultiColorLinearGradient objColor = new MultiColorLinearGradient();
                            MultiColorLinearGradient objColor1 = new MultiColorLinearGradient();

                            objColor.Angle = 90f;
                            objColor.EndColor = Color.FromArgb(193, 224, 255);
                            objColor.IntermediateColors = new LinearGradientColorPosition[] { new LinearGradientColorPosition(Color.FromArgb(193, 224, 255), 0.5f) };
                            objColor.StartColor = Color.FromArgb(193, 224, 255);
                            renderer.TabStripButtonHotBackgroundFill = objColor;

                            objColor1.Angle = 90f;
                            objColor1.EndColor = Color.FromArgb(163, 209, 255);
                            objColor1.IntermediateColors = new LinearGradientColorPosition[] { new LinearGradientColorPosition(Color.FromArgb(163, 209, 255), 0.5f) };
                            objColor1.StartColor = Color.FromArgb(163, 209, 255);
                            renderer.TabStripButtonHotPressedBackgroundFill = objColor1;
                            // For advance drives, the original page and a new ADVANCE page go into
                            // a nested strip. That strip is hosted in a new outer page that copies
                            // the original's Key, Tag and Text.
                            TabStripPage Childpage = CreateTabStripPage("ADVANCE", di);
                            TabStrip childTabStrip = new TabStrip();
                            childTabStrip.Pages.Add(tabStripPage);
                            childTabStrip.Pages.Add(Childpage);
                            childTabStrip.Dock = System.Windows.Forms.DockStyle.Fill;
                            childTabStrip.Location = new System.Drawing.Point(0, 0);
                            childTabStrip.Name = "tabStrip2";
                            childTabStrip.Renderer = renderer;
                            childTabStrip.TabIndex = 0;
                            childTabStrip.Text = "tabStrip2";
                            // This handler decides when PC card operations are enabled while the
                            // nested strip is shown.
                            childTabStrip.SelectionChanged += new TabStripPageEventHandler(tabStrip2_SelectionChanged);

                            TabStripPage page = new TabStripPage();
                            page.Key = tabStripPage.Key;
                            page.Tag = tabStripPage.Tag;
                            page.Text = tabStripPage.Text;
                            page.Name = "usbTabStripPage";
                            page.TabIndex = 0;
                            page.Controls.Add(childTabStrip);
                            tabStrip1.Pages.Add(page);
                            tabStrip1.SelectedPage = page;
                            tabStrip1.Visible = true;
                            // The original page is relabelled only after its Key and Text were
                            // copied, so the outer tab keeps the original label and the inner one
                            // reads APX.
                            tabStripPage.Key = "APX";
                            tabStripPage.Text = "APX";
                        }
                        else
                        {
                            // Non-advance drives skip the nesting: the page itself is relabelled
                            // APX and added straight to tabStrip1.
                            tabStripPage.Key = "APX";
                            tabStripPage.Text = "APX";
                            tabStrip1.Pages.Add(tabStripPage);
                            tabStrip1.SelectedPage = tabStripPage;
                            tabStrip1.Visible = true;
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
        /// The group is enabled only while the ADVANCE page of the nested strip is selected;
        /// selecting any other page disables it.
        /// </summary>
        private void tabStrip2_SelectionChanged(object sender, TabStripPageEventArgs e)
        {
            if (e.TabStripPage.Key == "ADVANCE")
            {
                grpboxPCCardOperations.Enabled = true;
            }
            else
            {
                grpboxPCCardOperations.Enabled = false;
            }
        }

        #endregion

    }

}
