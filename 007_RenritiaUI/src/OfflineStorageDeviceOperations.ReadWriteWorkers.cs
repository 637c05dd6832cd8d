using System;
using System.IO;
using System.ComponentModel;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using System.Management;
using System.Xml.Serialization;

#region User Defined NameSpaces
using Renritia.Common;
using Renritia.DataLink;
using Renritia.Common.Resources;
using ActiproSoftware.UIStudio.TabStrip;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms;

#endregion

namespace Renritia.UI
{
    /// <summary>
    /// This class is used for read/write/modifying the contents of the offline storage device.
    /// </summary>
    public partial class OfflineStorageDeviceOperations : BaseForm
    {
        /// <summary>
        /// This method is used for repairing the attribute memory of the device on the given page.
        /// </summary>
        /// <param name="o">the object of TabStrip</param>
        private void CreateWorkerThread_RepairAttribute(object o)
        {
            try
            {
                // Spins until isThrdToChkPCCardAccessingDev clears, so the repair never starts
                // while another part of the application is using the device. The body runs once
                // before the first check.
                do
                {
                    // No read or write operation runs while the device is accessed elsewhere in the application.
                } while (isThrdToChkPCCardAccessingDev);

                TabStripPage page = o as TabStripPage;
                // ReadWriteFlag stays set for the whole repair and is cleared on both the normal
                // and the failing path.
                UIManager.ReadWriteFlag = true;
                DeviceInfo deviceInfo = page.Tag as DeviceInfo;
                objOfflineDA.RepairAttributeMemory(deviceInfo);
                // The status is refreshed only when this runs off the UI thread. Called on the UI
                // thread, the repair still runs but the status is left as it was.
                if (page.InvokeRequired)
                {
                    delUpdateLabelStatus delRepairAttribute = new delUpdateLabelStatus(this.UpdateCreateStatus);
                    this.Invoke(delRepairAttribute, new object[] { page, deviceInfo });
                }
                UIManager.ReadWriteFlag = false;
                // Told once the repair has ended, on the UI thread.
                this.Invoke(new MethodInvoker(() => MessageBox.Show(MessageResource.AttributeMemoryRepairCompleted, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information)));
            }
            catch (Exception e)
            {
                // On failure the tab pages are enabled again and the read-write flag is cleared
                // before the error is handled.
                EnableTabPage(true);
                UIManager.ReadWriteFlag = false;
                HandleException(e);
            }
        }

        /// <summary>
        /// This method is used to read the contents of the device.
        /// </summary>
        /// <param name="o">the object of TabStrip</param>
        private void ReadWorkerThread(object o)
        {
            TabStripPage page = o as TabStripPage;
            // Declared outside the try so both catch blocks can clear IsCardInReverse.
            DeviceInfo device = null;
            // Reset before every read, so the flag from an earlier read does not suppress the
            // write success message in WriteWorkerThread.
            PCMIADevice.IsIntellisetSizeMore32K = false;
            try
            {
                // Same wait as in the repair: no read starts while the device is being accessed
                // elsewhere.
                do
                {
                    // No read or write operation runs while the device is accessed elsewhere in the application.
                } while (isThrdToChkPCCardAccessingDev);
                UIManager.ReadWriteFlag = true;
                device = page.Tag as DeviceInfo;

                OfflineDA.ReadFilesFromDevice(device);

                // A reversed PC card ends the read here. The user is warned, the progress display
                // is cleared, Refresh and Close are enabled again, and no status update follows.
                if (device.deviceType == enum_OfflineDevice.PCMCIA && device.IsCardInReverse)
                {
                    CANLogger.WriteLog("User has inserted the card in reverse"); ;
                    // The controls belong to the UI thread, so the warning and the reset run
                    // through Invoke.
                    this.Invoke(new MethodInvoker(() =>
                        {
                            MessageBox.Show(this, MessageResource.PCCardInsertedinReverse, Renritia.Common.Resources.ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            // On a non-advance page these controls are found by position:
                            // Controls[0].Controls[0] holds the status label at index 0 and the
                            // progress bar at index 1. Reordering those children in the designer
                            // breaks this lookup here and in ShowStatus and UpdateCreateStatus.
                            var pb = page.Controls[0].Controls[0].Controls[1] as ProgressBar;
                            var lblStatus = page.Controls[0].Controls[0].Controls[0] as Label;
                            /////// Offline device is not responding if error status shows after clicking
                            ///  advance button under refresh traffic download folder.
                            btnRefresh.Enabled = true;
                            pb.Visible = false;
                            pb.MarqueeAnimationSpeed = 0;
                            lblStatus.Text = string.Empty;
                            (page.Controls[0].Controls[1].Controls[2] as Label).Text = string.Empty;
                            btnClose.Enabled = true;
                        }
                    ));
                    UIManager.ReadWriteFlag = false;
                    return;
                }

                if (page.InvokeRequired)
                {
                    delUpdateLabelStatus readDeviceStatus = null;
                    if (device.deviceType == enum_OfflineDevice.PCMCIA)
                    {
                        readDeviceStatus = new delUpdateLabelStatus(this.UpdateReadStatus);

                        // Card not extracted traffic when insert completely reverse and done message is shown when
                        // Check Fault and download is clicked from Service Monitor or Driver Panel without selecting the traffic folder.
                        if (UIManager.FromDownloadClick && device.cardType != enum_CardType.EXTRACTION)
                        {
                            // Offline device is not opening, after clicking check fault on VIM
                            StopWaitWindow();
                            // Reached when a download was requested but the PC card is not an
                            // extraction card.
                            MessageBox.Show(MessageResource.CardisnotanExtractioncard, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            // When this is the only device found, PC card and USB together, the
                            // form is closed instead of showing a status. With more devices the
                            // status is still shown.
                            if (nPCMCIACount + nUSBCount == 1)
                            {
                                UIManager.FromDownloadClick = false;
                                UIManager.ReadWriteFlag = false;
                                delCloseForm delCloseForm = new delCloseForm(CloseForm);
                                this.Invoke(delCloseForm);
                                return;
                            }
                        }
                    }
                    else if (device.deviceType == enum_OfflineDevice.USB)
                    {
                        readDeviceStatus = new delUpdateLabelStatus(this.UpdateReadUSBStatus);
                    }

                    this.Invoke(readDeviceStatus, new object[] { page, device });
                }


                // Handles reading the device after a Carte extract.
                if (LoadDownloadUI)
                {
                    // May clear LoadDownloadUI and tell the user there is nothing to download.
                    CheckBoxIfDownloadAvailable(device);
                }

                UIManager.ReadWriteFlag = false;
            }
            // Without this catch, RenritiaDocks.exe stopped working
            // if used card for other device which is not IBC100A or TMS-DL
            catch (ParseInputFileFailed)
            {
                // On ParseInputFileFailed the progress display is reset, Close is enabled again
                // and the reversed flag is cleared. No message is shown.
                UIManager.ReadWriteFlag = false;
                this.Invoke(new MethodInvoker(() =>
                {
                    var pb = page.Controls[0].Controls[0].Controls[1] as ProgressBar;
                    var lblStatus = page.Controls[0].Controls[0].Controls[0] as Label;
                    pb.Visible = false;
                    pb.MarqueeAnimationSpeed = 0;
                    lblStatus.Text = string.Empty;
                    btnClose.Enabled = true;
                }));
                device.IsCardInReverse = false;
            }

            catch (Exception e)
            {
                UIManager.ReadWriteFlag = false;
                device.IsCardInReverse = false;
                ZenithExceptionHandler.LogExceptions(e);
            }
        }


        /// <summary>
        /// Used when reading the device after a Carte extract.
        /// </summary>
        /// <param name="device"></param>
        private void CheckBoxIfDownloadAvailable(DeviceInfo device)
        {
            try
            {
                // Starts as available. Only an extraction PC card with advanceNumberOfExtractions
                // below 1, or a USB device with numberOfExtractions below 1, turns it off. Other
                // PC card types and other device types always count as available.
                bool IsExtractionAvailable = true;
                if (device.deviceType == enum_OfflineDevice.PCMCIA)
                {
                    if (device.cardType != enum_CardType.EXTRACTION)
                    {
                        IsExtractionAvailable = true;
                    }
                    else if (device.advanceNumberOfExtractions < 1)
                    {
                        IsExtractionAvailable = false;
                    }
                }
                else if (device.deviceType == enum_OfflineDevice.USB)
                {
                    if (device.numberOfExtractions < 1)
                        IsExtractionAvailable = false;
                }

                if (!IsExtractionAvailable)
                {
                    // Clearing LoadDownloadUI stops later reads from checking again, so the
                    // message is shown once.
                    LoadDownloadUI = false;
                    MessageBox.Show(MessageResource.NoDownloads, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception e)
            {
                ZenithExceptionHandler.LogExceptions(e);
            }
        }

        private void CloseForm()
        {
            // Passes null sender and arguments, so OnCloseButtonClick must not rely on them.
            OnCloseButtonClick(null, null);
        }

        /// <summary>
        /// Used when reading the device after a Carte extract.
        /// </summary>
        private void CheckBoxIfDownloadAvailable()
        {
            try
            {
                bool IsExtractionAvailable = true;

                // Download is unavailable only when both the USB and the PC card root nodes are
                // empty.
                if ((tnUsbRootNode.Nodes.Count < 1) && (tnPcmciaRootNode.Nodes.Count < 1))
                {
                    IsExtractionAvailable = false;
                }

                if (!IsExtractionAvailable)
                {
                    // Before the not found message, the refresh button is re-enabled with the scan
                    // text and the wait window is stopped.
                    LoadDownloadUI = false;
                    EnableRefBtn(null);
                    SetBtnRefresnTxt(ControlResource.OfflineStorageDevice_btnScanForDevice);
                    StopWaitWindow();
                    MessageBox.Show(MessageResource.DeviceNotFound, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception e)
            {
                ZenithExceptionHandler.LogExceptions(e);
            }
        }

        /// <summary>
        /// This method is used to write the contents of the device.
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event arguments</param>
        private void WriteFile(object sender, EventArgs e)
        {
            try
            {
                // Avoids an invalid window handle exception when a read is retried after the bex file is modified.
                TabStripPage page = null;
                // On a USB tab that hosts the nested tabStrip2, the write goes to its selected
                // inner page. Otherwise it goes to the selected top-level page.
                if (tabStrip1.SelectedPage.Key.StartsWith("USB"))
                {
                    TabStrip TabAdvance = tabStrip1.SelectedPage.Controls["tabStrip2"] as TabStrip;
                    if (TabAdvance != null)
                    {
                        page = TabAdvance.SelectedPage;
                    }
                    else
                    {
                        page = tabStrip1.Pages[tabStrip1.SelectedPage.Key];
                    }
                }
                else
                {
                    page = tabStrip1.Pages[tabStrip1.SelectedPage.Key];
                }

                if (page != null)
                {
                    /// Should not make readonly fields to be enable/disable in
                    /// the datadownload screen and Edit Device Prg History screen for Modify Attribute operation.
                    DisablingUIControls();
                    // The write runs on its own thread. WriteWorkerThread enables the tab pages
                    // again when it ends.
                    Thread workerThread = new Thread(new ParameterizedThreadStart(WriteWorkerThread));
                    workerThread.Start(page);
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// This method is used to write the contents of the device.
        /// </summary>
        /// <param name="o">the object of TabStrip</param>
        private void WriteWorkerThread(object o)
        {
            try
            {
                // Same wait as for read and repair.
                do
                {
                    // No read or write operation runs while the device is accessed elsewhere in the application.
                } while (isThrdToChkPCCardAccessingDev);

                TabStripPage page = o as TabStripPage;
                UIManager.ReadWriteFlag = true;
                DeviceInfo device = page.Tag as DeviceInfo;

                // The file to write is kept in the Tag of the write button. A null or empty Tag
                // writes nothing, but the status of the page is still refreshed below.
                string fileName = GetWriteButtonControl().Tag as string;
                if (!string.IsNullOrEmpty(fileName))
                {
                    FileInfo fi = new FileInfo(fileName);

                    // Extensions are compared case-sensitively and only in all-upper or all-lower
                    // form, so ".Set" falls through. Any other extension, and a path that is
                    // neither such a file nor an existing folder, is written as Ford. The
                    // extension tests run before Directory.Exists, so a folder named like "x.bex"
                    // is typed by its extension.
                    enum_FileType fileType = enum_FileType.BEX;

                    // The Browse button in the "Edit Device Program Configuration" screen, allows to select files other than
                    // .set files,  the scope of .set file is only intellicode files.
                    // So here also the check for '.Set' extension is included along with 'txt' extension.
                    if (fi.Extension == ".SET" || fi.Extension == ".set"
                        || fi.Extension == ".TXT" || fi.Extension == ".txt")
                    {
                        fileType = enum_FileType.SET;
                    }
                    else if (fi.Extension == ".BEX" || fi.Extension == ".bex")
                    {
                        fileType = enum_FileType.BEX;
                    }
                    else if (Directory.Exists(fileName))
                    {
                        fileType = enum_FileType.PROGRAM;
                    }
                    // Tab pages stay disabled from here until the thread ends, on either path.
                    EnableTabPage(false);
                    objOfflineDA.WriteFileToDevice(device, fileName, fileType);
                }

                // Status is updated through Invoke only off the UI thread, which holds whenever
                // this was started from WriteFile.
                if (page.InvokeRequired)
                {
                    delUpdateLabelStatus readDeviceStatus = null;
                    if (device.deviceType == enum_OfflineDevice.PCMCIA)
                    {
                        readDeviceStatus = new delUpdateLabelStatus(this.UpdateReadStatus);
                    }
                    else
                    {
                        // Device should not be checked when updating the status of read from card of usb device
                        //and the count is reset to zero always in end of thread.
                        readDeviceStatus = new delUpdateLabelStatus(this.UpdateReadUSBStatus);
                    }

                    this.Invoke(readDeviceStatus, new object[] { page, device });

                    // isPCCardWriteThreadCompleted is true only between the status update and the
                    // end of this thread. It is cleared again on both the normal and the failing
                    // path.
                    isPCCardWriteThreadCompleted = true;
                    // The success message is skipped while PCMIADevice.IsIntellisetSizeMore32K is
                    // set. After a failed write the current device is read again.
                    if (Members.isWriteSuccessful)
                    {
                        // Write success message should be shown when clicking OK button.
                        if (PCMIADevice.IsIntellisetSizeMore32K == false)
                        {
                            MessageBox.Show(MessageResource.Writeoperationsucceeded, Renritia.Common.Resources.ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        // Selected device should not required to Click WRite button second time
                        // after clicking Refresh button first time to write .dbx file in USB.
                        // When clicking Refresh button second time, for this we need page for USB device.
                        // Page can be used to get the selected device to display the file contents, 
                        // Write operation after refresh button clicked twice also does not require page.
                        if (page != null && IsAdvanceUSB(device))
                        {
                            // Only an advance USB device is re-read after a successful write, so
                            // its page shows the new contents.
                            RefreshPage(page, null);
                        }

                        // isWrite is cleared only after a successful write.
                        isWrite = false;
                    }
                    else
                    {
                        // After refresh, few block of data missing in the file browse -
                        // The modified folders cannot be written into PCCard device and hence retry is shown.
                        // The same type reading has to be done after close and reopen.
                        btnRefreshCurrDevice_Click(null, null);
                    }
                }
                EnableTabPage(true);
                UIManager.ReadWriteFlag = false;

                isPCCardWriteThreadCompleted = false;
            }
            catch (Exception e)
            {
                EnableTabPage(true);
                UIManager.ReadWriteFlag = false;
                isPCCardWriteThreadCompleted = false;
                ZenithExceptionHandler.LogExceptions(e);
            }
            finally
            {
                // Runs after success and failure alike. When sourcePath is a file, the folder
                // beside it named after the file without its extension is deleted with its
                // contents; e.g. "data\prog.bex" removes "data\prog".
                if (File.Exists(sourcePath))
                {
                    string dirName = Path.GetDirectoryName(sourcePath);
                    dirName = Path.Combine(dirName, Path.GetFileNameWithoutExtension(sourcePath));
                    if(Directory.Exists(dirName))
                    {
                        try
                        {
                            Directory.Delete(dirName, true);
                        }
                        catch (Exception ex)
                        {
                            ZenithExceptionHandler.LogExceptions(ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the model number from the configuration header at the start of a settings buffer.
        /// A null or empty buffer gives an empty string. A buffer shorter than the header is logged
        /// and also gives an empty string. Bytes after the header are ignored.
        /// </summary>
        private string GetModelIdFromSetFile(byte[] dataBuffer)
        {
            string modelId = string.Empty;
            try
            {
                if (dataBuffer != null && dataBuffer.Length != 0)
                {
                    ConfigurationFileHeader cfgHeader = new ConfigurationFileHeader();
                    // idx is the header size as given by Members.GetSize, and exactly that many
                    // bytes are copied and unpacked.
                    int idx = Members.GetSize(cfgHeader);
                    byte[] configHeader = new byte[idx];

                    if (dataBuffer.Length < idx)
                    {
                        throw new InvalidSettingsFile("Invalid Settings File");
                    }
                    Buffer.BlockCopy(dataBuffer, 0, configHeader, 0, idx);
                    cfgHeader = (ConfigurationFileHeader)Members.Pack(configHeader, typeof(ConfigurationFileHeader));
                    modelId = cfgHeader.nModelNumber.ToString();
                }
                return modelId;
            }
            catch (Exception e)
            {
                ZenithExceptionHandler.LogExceptions(e);
                return modelId;
            }
        }

        /// <summary>
        /// Shows the marquee and message in the page's status area. Nothing is shown on the APX
        /// page of a USB device, or when the bar or label cannot be found.
        /// </summary>
        private void ShowStatus(TabStripPage page, string Message)
        {
            try
            {
                if (page != null && page.Tag != null)
                {
                    DeviceInfo deviceInfo = page.Tag as DeviceInfo;
                    if (page.Key == "APX" && deviceInfo.deviceName.Contains(ControlResource.OfflineStorageDevice_tnUSB))
                    {
                        return;
                    }
                }

                BackgroundWorker worker = new BackgroundWorker();
                worker.WorkerReportsProgress = true;
                worker.WorkerSupportsCancellation = true;
                ProgressBar pb = null;
                Label lblStatus = null;
                // The ADVANCE page finds its controls by name; other pages find them by position.
                if (page != null && page.Key == "ADVANCE")
                {
                    pb = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpboxStatus"].Controls["pbStatus"] as ProgressBar;
                    lblStatus = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpboxStatus"].Controls["lblStatusText"] as Label;
                }
                else
                {
                    pb = page.Controls[0].Controls[0].Controls[1] as ProgressBar;
                    lblStatus = page.Controls[0].Controls[0].Controls[0] as Label;
                }


                if (pb == null || lblStatus == null)
                {
                    return;
                }
                /// Card not extracted traffic when insert completely reverse and done message is shown when
                /// Check Fault and download is clicked from Service Monitor or Driver Panel without selecting the traffic folder.
                pb.Visible = true;
                // DoWork runs on a pool thread, so the bar and label are changed through Invoke.
                // Marquee speed 25 starts the animation; the status updates stop it by setting the
                // speed to 0.
                worker.DoWork += (o, args) =>
                {
                    if (page.Tag is DeviceInfo)
                    {
                        /// Invoke avoids a cross thread exception in both Serice Monitor and Driver Panel
                        if (InvokeRequired)
                        {
                            Invoke(new MethodInvoker(() =>
                            {
                                pb.Value = 0;
                                pb.MarqueeAnimationSpeed = 25;
                                lblStatus.Text = Message;
                            }));
                        }
                    }
                    else
                    {
                        // When the page carries no DeviceInfo, the bar shown above is hidden
                        // again.
                        pb.Visible = false;
                    }
                }; worker.RunWorkerAsync();
            }
            catch (Exception e)
            {
                ZenithExceptionHandler.LogExceptions(e);
            }
        }

        /// <summary>
        /// Stops the marquee and clears the status text, then shows the device status: advance USB
        /// status on the ADVANCE page, PC card read status on any other page.
        /// </summary>
        private void UpdateCreateStatus(object o, object ob)
        {
            try
            {
                TabStripPage page = o as TabStripPage;
                if (page != null && page.Key == "ADVANCE")
                {
                    var pb = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpboxStatus"].Controls["pbStatus"] as ProgressBar;
                    var stat = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpboxStatus"].Controls["lblStatusText"] as Label;
                    pb.Visible = false;
                    pb.MarqueeAnimationSpeed = 0;
                    stat.Text = "";

                    UpdateReadAdvanceUSBStatus(page, page.Tag as DeviceInfo);
                }
                else
                {
                    var pb = page.Controls[0].Controls[0].Controls[1] as ProgressBar;
                    var lblStatus = page.Controls[0].Controls[0].Controls[0] as Label;
                    pb.Visible = false;
                    pb.MarqueeAnimationSpeed = 0;
                    lblStatus.Text = "";

                    UpdateReadStatus(page, page.Tag as DeviceInfo);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Hides the device information and the editing links of the selected page.
        /// </summary>
        private void DiableAllUIInformation()
        {
            try
            {
                // Only the selected top-level page is touched. For an advance USB device the inner
                // ADVANCE page is used, whatever inner page is selected.
                TabStripPage page = tabStrip1.SelectedPage;
                DeviceInfo device = page.Tag as DeviceInfo;
                if (device != null)
                {
                    if (device.deviceType == enum_OfflineDevice.PCMCIA)
                    {
                        //Assigning each control to local variable for readability
                        var lnkCreateIntelliSetFile = page.Controls[0].Controls[2].Controls[1].Controls[1] as LinkLabel;
                        // The PC card links are found partly by position in the link group: index
                        // 0 edit data, 1 create settings file, 4 verify, 5 repair. Reordering that
                        // group breaks these lookups.
                        var lnkEditPCCardData = page.Controls[0].Controls[2].Controls[1].Controls[0] as LinkLabel;
                        var lnkVerifyAttr = page.Controls[0].Controls[2].Controls[1].Controls[4] as LinkLabel;
                        var lnkRepairPCCardData = page.Controls[0].Controls[2].Controls[1].Controls[5] as LinkLabel;
                        var lnkWritePrgmToCard = page.Controls[0].Controls[2].Controls[1].Controls["lnkWritePrgmToCard"] as LinkLabel;
                        var lnkViewSetFile = page.Controls[0].Controls[2].Controls[1].Controls["lnkViewSetFile"] as LinkLabel;
                        var lblFilePath = page.Controls[0].Controls[1].Controls[4] as Label;
                        var lblSoftwarVer = page.Controls[0].Controls[1].Controls["lblSoftwareVersion"] as Label;

                        //Hiding the Editing PC Card Data links
                        lnkRepairPCCardData.Visible = false;
                        lnkRepairPCCardData.Enabled = false;
                        lnkCreateIntelliSetFile.Visible = false;
                        lnkCreateIntelliSetFile.Enabled = false;
                        lnkViewSetFile.Visible = false;
                        lnkViewSetFile.Enabled = false;
                        lnkVerifyAttr.Visible = false;
                        lnkVerifyAttr.Enabled = false;

                        // These three are form fields, not controls of this page, and are only
                        // hidden, not disabled.
                        lnkCreateMaint.Visible = false;
                        lnkCreateConfig.Visible = false;
                        lnkCreateIntelliSet.Visible = false;

                        lnkWritePrgmToCard.Visible = false;
                        lnkWritePrgmToCard.Enabled = false;
                        lnkEditPCCardData.Visible = false;
                        lnkEditPCCardData.Enabled = false;

                        lblFilePath.Visible = false;
                        lblSoftwarVer.Visible = false;
                    }
                    else if (device.deviceType == enum_OfflineDevice.USB && IsAdvanceUSB(device))
                    {
                        TabStrip tabAdvance = page.Controls["tabStrip2"] as TabStrip;
                        if (tabAdvance != null)
                        {
                            TabStripPage page2 = tabAdvance.Pages["ADVANCE"];
                            if (page2 != null)
                            {
                                //Assigning each control to local variable for readability
                                var lnkCreateConfig = page2.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lnkCreateConfig"] as LinkLabel;
                                var lnkCreateIntelliSet = page2.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lnkCreateIntelliSet"] as LinkLabel;
                                var lnkCreateMaint = page2.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lnkCreateMaint"] as LinkLabel;
                                var lnkEditFile = page2.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lnkEditFile"] as LinkLabel;
                                var lnkEditSetFile = page2.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lnkViewSetFile"] as LinkLabel;
                                var lnkCreateIntelliSetFile2 = page2.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lnkCreateFile2"] as LinkLabel;
                                var lnkCreateHexFile = page2.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lnkCreateFile"] as LinkLabel;
                                var lnkEditConfFile = page2.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lnkEditConfCard"] as LinkLabel;
                                var lnkWritePrgmToCard = page2.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lnkWritePrgmToCard"] as LinkLabel;
                                var lblName = page2.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpboxCardInfo"].Controls["ValSoftwareVersion"] as Label;
                                var lblSoftVersion = page2.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpboxCardInfo"].Controls["lblSoftwareVersion"] as Label;

                                //Hiding the Editing PC Card Data links
                                if (lnkEditConfFile != null)
                                {
                                    // Each lookup on the ADVANCE page can yield null when a
                                    // control is missing, so every control is checked before it is
                                    // hidden.
                                    lnkEditConfFile.Visible = false;
                                    lnkEditConfFile.Enabled = false;
                                }

                                if (lnkEditFile != null)
                                {
                                    lnkEditFile.Visible = false;
                                    lnkEditFile.Enabled = false;
                                }

                                if (lnkEditSetFile != null)
                                {
                                    lnkEditSetFile.Visible = false;
                                    lnkEditSetFile.Enabled = false;
                                }

                                if (lnkCreateHexFile != null)
                                {
                                    lnkCreateHexFile.Visible = false;
                                    lnkCreateHexFile.Enabled = false;
                                }

                                if (lnkCreateMaint != null)
                                {
                                    // The create links are only hidden here, not disabled.
                                    lnkCreateMaint.Visible = false;
                                }
                                if (lnkCreateConfig != null)
                                {
                                    lnkCreateConfig.Visible = false;
                                }
                                if (lnkCreateIntelliSet != null)
                                {
                                    lnkCreateIntelliSet.Visible = false;
                                }
                                if (lnkWritePrgmToCard != null)
                                {
                                    lnkWritePrgmToCard.Visible = false;
                                    lnkWritePrgmToCard.Enabled = false;
                                }

                                if (lnkCreateIntelliSetFile2 != null)
                                {
                                    lnkCreateIntelliSetFile2.Visible = false;
                                    lnkCreateIntelliSetFile2.Enabled = false;
                                }

                                if (lblName != null)
                                {
                                    lblName.Visible = false;
                                }

                                if (lblSoftVersion != null)
                                {
                                    lblSoftVersion.Visible = false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
