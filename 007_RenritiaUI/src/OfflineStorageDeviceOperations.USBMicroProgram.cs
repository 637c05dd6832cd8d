/*
 * Manages the micro program and extraction data on a USB offline storage device shown in a tab
 * page. It writes a program from a chosen folder or zip archive, deletes the program, erases
 * extraction data, and refills the page's controls from a DeviceInfo. The selected tab page
 * carries its DeviceInfo in Tag: UpdateReadUSBStatus stores it there and the other operations read
 * it back. Both add paths find a folder whose name starts with SW under PROGRAM, compare the
 * version taken from that name with device.softwareVersion, and ask before overwriting a different
 * version. They then record the folder in the shared FolderName field and call WriteFile. The zip
 * path first extracts the archive beside itself through the Windows Shell into the extractionPath
 * field, and deletes that folder on each refusal after extraction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renritia.DataLink;
using Renritia.Common;
using Renritia.Common.Resources;
using System.IO;
using ActiproSoftware.UIStudio.Dock;
using ActiproSoftware.UIStudio.TabStrip;

namespace Renritia.UI
{
    public partial class OfflineStorageDeviceOperations : BaseForm
    {
        #region Private Methods
        /// <summary>
        /// Clear the erased data
        /// </summary>
        private void EraseUsbExtractionData()
        {
            // The page is looked up by the selected page's key. Its Tag holds the DeviceInfo that
            // UpdateReadUSBStatus stored there, so device is null if the page was never refreshed
            // with a device.
            TabStripPage page = this.tabStrip1.Pages[this.tabStrip1.SelectedPage.Key];
            DeviceInfo device = page.Tag as DeviceInfo;
            // Nothing is erased or refreshed unless the user answers Yes to this confirmation.
            if (MessageBox.Show(MessageResource.DownloadFormClosedAutomatically, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // ShowStatus puts the erasing message on the page before the erase call runs.
                ShowStatus(page, MessageResource.ErasingCardData);
                // EraseExtractionData reports its outcome as a bool. Either outcome only shows a
                // message, and the cleanup below still runs.
                if (objUSBDevice.EraseExtractionData(device))
                {

                    MessageBox.Show(MessageResource.SucessfullyErasedDownloadedData, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(MessageResource.ErrorErasingDownloadedDataMakeSureFileNotOpened, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // The cleanup runs after both a successful and a failed erase, so the download
                // window is closed and the page reloaded in either case.
                try
                {
                    // The download tool window is only looked for when PCCardDownload has a
                    // DeviceInfo set.
                    if (PCCardDownload.DeviceInfo != null)
                    {
                        // The cast assumes the parent form is MainForm. Any other parent throws
                        // here, and the exception goes to HandleException, which also skips
                        // RefreshPage.
                        dockManager = (((MainForm)(this.ParentForm)).MainDockManager);
                        // Tool windows are keyed by the full type name of PCCardDownload. A null
                        // result means no such window is open, and disposing a found one removes
                        // it.
                        ToolWindow toolWindow = dockManager.ToolWindows[typeof(PCCardDownload).FullName];
                        if (toolWindow != null)
                            toolWindow.Dispose();

                    }
                    // The page is refreshed after the erase attempt, with null as the second
                    // argument.
                    RefreshPage(page, null);
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }
            }
        }


        /// <summary>
        ///  Select a Zip file from where user need to add the micro programs from Zip
        /// </summary>
        /// <param name="device"></param>
        private void AddMicroProgramToUSBWithZip(DeviceInfo device)
        {
            // Any exception from the dialog, the extraction or the write is only logged through
            // ZenithExceptionHandler, with no message to the user.
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.DefaultExt = "zip";
                // The dialog filter offers only files with a .zip extension.
                openFileDialog.Filter = "Zip Archives (*.zip)|*.zip";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // sourcePath is a field, so the chosen archive path stays available to other
                    // members after this call.
                    sourcePath = openFileDialog.FileName;
                    // UnArchive sets extractionPath, turns on the wait cursor and disables the tab
                    // pages. When it returns false, this method does nothing more.
                    if (UnArchive(sourcePath))
                    {
                        string softwareVersion = string.Empty;
                        TabStripPage page = this.tabStrip1.Pages[this.tabStrip1.SelectedPage.Key];
                        // After extraction the archive's top-level folders sit under
                        // extractionPath. For C:\Temp\Prog.zip that is C:\Temp\Prog, so a PROGRAM
                        // folder in the archive ends up as C:\Temp\Prog\PROGRAM.
                        string directoryPath = extractionPath;
                        DirectoryInfo d = new DirectoryInfo(directoryPath);
                        DirectoryInfo[] Dirs;
                        DirectoryInfo[] Dirs1 = null;
                        Dirs = d.GetDirectories();
                        foreach (DirectoryInfo dirinfo1 in Dirs)
                        {
                            // The PROGRAM match is exact and case-sensitive, unlike the SW test
                            // below, which upper-cases the name first.
                            if (dirinfo1.Name == "PROGRAM")
                            {
                                Dirs1 = dirinfo1.GetDirectories();
                                break;
                            }
                        }
                        // An empty PROGRAM folder is treated like a missing one and falls through
                        // to the else branch.
                        if (Dirs1 != null && Dirs1.Length > 0)
                        {
                            // Both branches leave the loop, so only the first subfolder listed
                            // under PROGRAM is examined. If its name starts with SW in any case it
                            // becomes the program folder; anything else refuses the write.
                            foreach (DirectoryInfo dirinfo1 in Dirs1)
                            {
                                if ((dirinfo1.Name.ToUpper().StartsWith("SW")))
                                {
                                    // FolderName is the shared field that later becomes the write
                                    // button's Tag and the source passed to WriteFile.
                                    FolderName = dirinfo1.FullName;
                                    softwareVersion = dirinfo1.Name;
                                    break;
                                }

                                else
                                {
                                    // Refusing undoes what UnArchive set up: the tab pages are
                                    // re-enabled, the wait cursor is cleared and the extracted
                                    // folder is deleted recursively.
                                    MessageBox.Show(MessageResource.WriteOperationFailedZipShouldContainSW, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    this.EnableTabPage(true);
                                    Application.UseWaitCursor = false;
                                    // Delete the Extracted folder
                                    if (Directory.Exists(Path.Combine(extractionPath)))
                                    {
                                        Directory.Delete(Path.Combine(extractionPath), true);
                                    }
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // A missing or empty PROGRAM folder is signalled by nulling Dirs, which the
                            // check below turns into the "should contain PROGRAM\SW" error.
                            Dirs = null;
                        }
                        // Dirs comes from GetDirectories and is non-null here unless the else
                        // branch above cleared it. This check therefore only catches a missing or
                        // empty PROGRAM folder.
                        if (Dirs == null)
                        {
                            MessageBox.Show(MessageResource.WriteOperationFailedZipShouldContainProgramSW, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.EnableTabPage(true);
                            Application.UseWaitCursor = false;
                            // Delete the Extracted folder
                            if (Directory.Exists(Path.Combine(extractionPath)))
                            {
                                Directory.Delete(Path.Combine(extractionPath), true);
                            }
                            return;
                        }

                        // GetSoftwareVer turns the SW folder name into the value that is compared
                        // with, and then stored in, device.softwareVersion.
                        string softwareVer = GetSoftwareVer(softwareVersion);
                        // The overwrite question is asked only when the device already reports a
                        // program and its version differs. The same version, or no version at all,
                        // is written without asking.
                        if (!string.IsNullOrEmpty(device.softwareVersion))
                        {
                            if (device.softwareVersion != softwareVer)
                            {
                                // Cancel cleans up exactly like the refusal paths above, while OK
                                // continues to the write.
                                if (DialogResult.Cancel == MessageBox.Show(MessageResource.ProgramExistWantToOverWrite, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                                {
                                    this.EnableTabPage(true);
                                    Application.UseWaitCursor = false;
                                    // Delete the Extracted folder
                                    if (Directory.Exists(Path.Combine(extractionPath)))
                                    {
                                        Directory.Delete(Path.Combine(extractionPath), true);
                                    }
                                    return;
                                }
                            }
                        }
                        // The device's version is updated before WriteFile runs, so it already
                        // holds the new value during the write.
                        device.softwareVersion = softwareVer;
                        // The write button's Tag carries the chosen SW folder path.
                        GetWriteButtonControl().Tag = FolderName;
                        ShowStatus(page, MessageResource.WritingMicroProgram);
                        WriteFile(FolderName, null);
                        // The wait cursor turned on in UnArchive is cleared once WriteFile
                        // returns.
                        Application.UseWaitCursor = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Logging is the only handling here, so the user sees no message for a failure in
                // this method.
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Extract the Zip file to extracted folder
        /// </summary>
        /// <param name="archiveFile"></param>
        /// <returns></returns>
        private bool UnArchive(string archiveFile)
        {
            try
            {
                // The wait cursor and disabled tab pages are set before any work. Callers that
                // stop after a successful extraction restore them, as AddMicroProgramToUSBWithZip
                // does.
                Application.UseWaitCursor = true;
                this.EnableTabPage(false);
                // The out argument fills the extractionPath field, and the ref argument replaces
                // archiveFile with its full path.
                if (!CheckAndGetExtractionPath(ref archiveFile, out extractionPath))
                    return false;
                // This calls the two-argument overload, which performs the Shell copy into the
                // folder just prepared.
                if (!UnArchive(archiveFile, extractionPath))
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
                return false;
            }
        }

        /// <summary>
        /// Resolves the archive to a full path and builds the folder it will be extracted into,
        /// named after the archive without its extension. Returns false when the archive does not
        /// exist or any step throws.
        /// </summary>
        private bool CheckAndGetExtractionPath(ref string fileName, out string extractionPath)
        {
            try
            {
                // The caller sees the full path through the ref parameter.
                fileName = Path.GetFullPath(fileName);
                // set the extractionPath as archive file's path
                extractionPath = Path.GetDirectoryName(fileName);
                // A missing archive returns false with extractionPath still set to the archive's
                // directory, because an out parameter must be assigned before returning.
                if (!File.Exists(fileName))
                    return false;
                // add the archive file name (without extension) to and try again,
                // which means that we always create a new folder for a new archive
                extractionPath = Path.Combine(extractionPath, Path.GetFileNameWithoutExtension(fileName));
                // An existing folder with that name is reused as it is, so its earlier contents
                // stay in place.
                if (!Directory.Exists(extractionPath))
                    Directory.CreateDirectory(extractionPath);
                return true;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
                // Any exception sets the out parameter to an empty string.
                extractionPath = "";
                return false;
            }
        }
        /// <summary>
        /// Opens the zip file as a Shell folder through the Shell32 COM object and copies its items
        /// into the destination folder. Returns false for an archive with no items or on any
        /// exception.
        /// </summary>
        private bool UnArchive(string archiveFile, string unArchiveFolder)
        {
            try
            {
                Shell32.Shell objShl = new Shell32.Shell();
                Shell32.Folder sfile = objShl.NameSpace(System.IO.Path.GetFullPath(archiveFile));
                Shell32.Folder destinationFolder = objShl.NameSpace(System.IO.Path.GetFullPath(unArchiveFolder));
                // An archive whose item list is empty is reported to the user as corrupted.
                if (sfile.Items().Count == 0)
                {
                    MessageBox.Show(MessageResource.SelectedZipCorruptedSelecValidZip, "Invalid Zip File", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Directory.Delete without the recursive flag removes only an empty folder and
                    // throws otherwise. The catch below logs any such throw and returns false.
                    if (Directory.Exists(unArchiveFolder))
                    {
                      Directory.Delete(extractionPath);
                      Application.UseWaitCursor = false;
                      this.EnableTabPage(true);
                    }
                    return false;
                }
                // Only top-level items that are folders are copied. Loose files at the archive's
                // root are skipped, so usable content must sit in a folder such as PROGRAM.
                foreach (Shell32.FolderItem itemvar in sfile.Items())
                {
                    if (itemvar.IsFolder)
                    {
                        // Copy the items without giving confirmation
                        destinationFolder.CopyHere(itemvar, 0x0010 | 0x0004);
                    }
                }

                // The caller's PROGRAM lookup is what decides whether the copied folders are
                // usable.
                return true;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
                return false;
            }
        }

        /// <summary>
        /// To Select the Program folder contents using Folder select dialog box
        /// </summary>
        /// <param name="device"></param>
        private void AddMicroProgramToUSB(DeviceInfo device)
        {
            // Exceptions are only logged through ZenithExceptionHandler.
            try
            {
                FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
                folderBrowser.Description = MessageResource.SelectFolder;
                // FolderName holds the last chosen folder, so after a first use the dialog reopens
                // there. Otherwise it starts in AppPROGRAMFolder.
                if (string.IsNullOrEmpty(FolderName))
                {
                    folderBrowser.SelectedPath = AppPROGRAMFolder;
                    DirectoryInfo[] Dirs = new DirectoryInfo(AppPROGRAMFolder).GetDirectories();
                    for (int i = 0; i < Dirs.Length; i++)
                    {
                        // Attributes must equal Directory exactly, so a subfolder that also
                        // carries flags such as Hidden or ReadOnly is skipped. The first plain
                        // subfolder becomes the starting folder.
                        if (Dirs[i].Attributes == FileAttributes.Directory)
                        {
                            folderBrowser.SelectedPath = Dirs[i].FullName;
                            break;
                        }
                    }
                }
                else
                {
                    folderBrowser.SelectedPath = FolderName;
                }

                if (folderBrowser.ShowDialog() == DialogResult.OK)
                {
                    TabStripPage page = this.tabStrip1.Pages[this.tabStrip1.SelectedPage.Key];
                    bool IsFolderAvailable = false;
                    string softwareVersion = string.Empty;
                    // FolderName is overwritten with the chosen path before it is validated, so
                    // even a refused choice becomes the next starting folder.
                    FolderName = folderBrowser.SelectedPath;
                    DirectoryInfo d = new DirectoryInfo(FolderName);
                    DirectoryInfo[] Dirs;
                    DirectoryInfo[] Dirs1 = null;
                    Dirs = d.GetDirectories();
                    // Three cases are decided by the chosen folder's upper-cased name: a parent
                    // containing PROGRAM, PROGRAM itself, or an SW folder. For example, choosing
                    // E:\Build that holds PROGRAM\SW01 ends with FolderName E:\Build\PROGRAM\SW01
                    // and softwareVersion SW01.
                    if (!(d.Name.ToUpper().Equals("PROGRAM") || d.Name.ToUpper().StartsWith("SW")))
                    {
                        foreach (DirectoryInfo dirinfo1 in Dirs)
                        {
                            // In this case the child must be named PROGRAM exactly, case included.
                            if (dirinfo1.Name == "PROGRAM")
                            {
                                Dirs1 = dirinfo1.GetDirectories();
                                break;
                            }
                        }
                        if (Dirs1 != null)
                        {
                            // The first SW-prefixed subfolder wins. Non-matching subfolders are
                            // skipped here, unlike on the zip path.
                            foreach (DirectoryInfo dirinfo1 in Dirs1)
                            {
                                if ((dirinfo1.Name.ToUpper().StartsWith("SW")))
                                {
                                    FolderName = dirinfo1.FullName;
                                    softwareVersion = dirinfo1.Name;
                                    IsFolderAvailable = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // A missing PROGRAM child clears Dirs, so the combined check below
                            // shows the PROGRAM\SW error.
                            Dirs = null;
                        }

                    }
                    else if (d.Name.ToUpper() == "PROGRAM")
                    {
                        Dirs1 = d.GetDirectories();
                        if (Dirs1 != null)
                        {
                            foreach (DirectoryInfo dirinfo1 in Dirs1)
                            {
                                if ((dirinfo1.Name.ToUpper().StartsWith("SW")))
                                {
                                    FolderName = dirinfo1.FullName;
                                    softwareVersion = dirinfo1.Name;
                                    IsFolderAvailable = true;
                                    break;
                                }
                            }
                        }
                        // The PROGRAM case shows its own message when none of its subfolders
                        // starts with SW.
                        if (!IsFolderAvailable)
                        {
                            MessageBox.Show(MessageResource.WirteOperationFiailSelectedFolderShouldContainSW, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    else if (d.Name.ToUpper().StartsWith("SW"))
                    {
                        // An SW folder picked directly is used as it is, with its own name as the
                        // version text.
                        FolderName = d.FullName;
                        softwareVersion = d.Name;
                        IsFolderAvailable = true;
                    }
                    // This catches a parent with no PROGRAM child as well as a PROGRAM child with
                    // no SW folder.
                    if (Dirs == null || !IsFolderAvailable)
                    {
                        MessageBox.Show(MessageResource.WirteOperationFiailSelectedFolderShouldContainProgramSW, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    string softwareVer = GetSoftwareVer(softwareVersion);

                    // The overwrite rule is the same as on the zip path, but Cancel has nothing to
                    // clean up.
                    if (!string.IsNullOrEmpty(device.softwareVersion))
                    {
                        if (device.softwareVersion != softwareVer)
                        {
                            if (DialogResult.Cancel == MessageBox.Show(MessageResource.AnotherProgramVerExistsYouWishToOverWrite, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                            {
                                return;
                            }
                        }
                    }

                    // From here the steps match the zip path: the version is stored, the folder
                    // goes on the write button's Tag, the status is shown and WriteFile runs.
                    device.softwareVersion = softwareVer;
                    GetWriteButtonControl().Tag = FolderName;                    
                    ShowStatus(page, MessageResource.WritingMicroProgram);
                    WriteFile(FolderName, null);
                }
            }
            catch (System.Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Erases the micro program data from the Drive
        /// </summary>
        private bool DeleteMicroProgram(DeviceInfo devinfo)
        {
            // The current cursor is saved and a wait cursor shown, and the saved cursor is
            // restored just before the final return.
            Cursor cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            bool progfolderDeleted = false;
            TabStripPage page = this.tabStrip1.Pages[this.tabStrip1.SelectedPage.Key];
     
            // With a USBDrive of E: this is E:\CARRIER\PROGRAM\, and the program folders are
            // expected directly inside it.
            string initialDir = devinfo.USBDrive + "\\CARRIER\\PROGRAM\\";

            // A missing PROGRAM folder is reported as deleted or moved, the page is refreshed and
            // false is returned.
            if (!System.IO.Directory.Exists(initialDir))
            {
                MessageBox.Show(MessageResource.ProgramFolderhasbeendeletedormoved, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                RefreshPage(page, null);
                return false;
            }

            DirectoryInfo directory = new DirectoryInfo(initialDir);
            DirectoryInfo[] version = directory.GetDirectories();

            // A PROGRAM folder with no subfolders gets the same message and refresh as a missing
            // one.
            if (version != null && version.Length < 1)
            {
                MessageBox.Show(MessageResource.ProgramFolderhasbeendeletedormoved, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                RefreshPage(page, null);
                return false;
            }
            // Deletion happens only on Yes. No leaves progfolderDeleted false without any message.
            if (DialogResult.Yes == MessageBox.Show(MessageResource.Areyousureyouwanttodeletetheprogramdata, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                ShowStatus(page, MessageResource.ErasingCardData);
                // On success the device's version is cleared, which UpdateReadUSBStatus uses to
                // disable the delete-program link.
                if (objUSBDevice.EraseProgramData(devinfo))
                {
                    devinfo.softwareVersion = string.Empty;
                    progfolderDeleted = true;
                    MessageBox.Show(MessageResource.SucessfullydeletedtheProgramFolder, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(MessageResource.Deleteoperationfailed, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    progfolderDeleted = false;
                }
            }
            Cursor.Current = cur;
            // True only when the user confirmed and EraseProgramData succeeded.
            return progfolderDeleted;
        }

        /// <summary>
        /// Update Advance USB details
        /// </summary>
        /// <param name="o"></param>
        /// <param name="objdev"></param>
        private void UpdateReadUSBStatus(object o, object objdev)
        {
            // Any exception, including one from a cast or control lookup below that yields null,
            // goes to HandleException.
            try
            {
                // The flag stays true when device is null, so in that case the write button ends
                // up enabled.
                bool isfilterincircuit = true;
                DeviceInfo device = objdev as DeviceInfo;
                TabStripPage page = o as TabStripPage;
                // Storing the device in the page's Tag is what lets EraseUsbExtractionData and the
                // other operations find it later through the selected page.
                page.Tag = device;
                this.grpboxPCCardOperations.Text = ControlResource.OfflineStorageDevice_AdvanceUSBOperations;
                // For an advanced USB the page variable is rebound to the APX page of the nested
                // tabStrip2, so the rest of the method fills that page.
                if (IsAdvanceUSB(device))
                {
                    ActiproSoftware.UIStudio.TabStrip.TabStrip tabStrip2 = (this.tabStrip1.SelectedPage.Controls["tabStrip2"] as ActiproSoftware.UIStudio.TabStrip.TabStrip);
                    if (tabStrip2 != null)
                    {
                        page = tabStrip2.Pages["APX"];
                        TabStripPage AdvancePage = tabStrip2.Pages["ADVANCE"];
                        if (AdvancePage != null)
                        {
                            // The ADVANCE page is filled by its own method. The operations group
                            // box is enabled only while ADVANCE is the selected inner page.
                            UpdateReadAdvanceUSBStatus(AdvancePage, objdev);
                            // if advance USB is selected
                            if (tabStrip2.SelectedPage.Key == "ADVANCE")
                                this.grpboxPCCardOperations.Enabled = true;
                            // if APX is selected
                            else if (tabStrip2.SelectedPage.Key == "APX")
                                this.grpboxPCCardOperations.Enabled = false;
                            // if other USB devices are selected
                            else if (page.Key.StartsWith("USB"))
                                this.grpboxPCCardOperations.Enabled = false;
                        }
                    }
                }

                // Without a tlpMain control nothing else on the page is updated.
                Control tlpMain = page.Controls["tlpMain"];
                if (tlpMain != null)
                {
                    // Every control is fetched by name through the fixed nesting of tlpMain,
                    // tlpInfoSetting and the inner panels. Renaming or moving any of them makes a
                    // lookup return null, and the next step throws into the catch.
                    Button btnWriteToDevice = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpSetingWritToCard"].Controls["btnWriteToDevice"] as Button;
                    System.Windows.Forms.GroupBox gbSet = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpSetingWritToCard"].Controls["gbSettingFiles"] as System.Windows.Forms.GroupBox;
                    System.Windows.Forms.TreeView tvSetFolder = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpSetingWritToCard"].Controls["gbSettingFiles"].Controls["tvSettingsFolder"] as System.Windows.Forms.TreeView;
                    // Removing the handler before adding it keeps a single subscription, however
                    // many times the page is refreshed.
                    tvSetFolder.MouseDown -= new MouseEventHandler(this.tvSetFolder1_Mousedown);
                    tvSetFolder.MouseDown += new MouseEventHandler(this.tvSetFolder1_Mousedown);
                    System.Windows.Forms.GroupBox gbCardInfo = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbCardInfo"] as System.Windows.Forms.GroupBox;
                    System.Windows.Forms.Label lblUSBDev = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbCardInfo"].Controls["lblUSBDev"] as System.Windows.Forms.Label;
                    System.Windows.Forms.Button btnRefreshCurrDevice = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbCardInfo"].Controls["btnRefreshCurrDevice"] as System.Windows.Forms.Button;
                    System.Windows.Forms.PictureBox pbox = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbCardInfo"].Controls["pboxUSB"] as System.Windows.Forms.PictureBox;
                    System.Windows.Forms.Label lblFreeSpaceValue = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbCardInfo"].Controls["lblFreeSpaceValue"] as System.Windows.Forms.Label;
                    System.Windows.Forms.Label lblFreeSpace = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbCardInfo"].Controls["lblFreeSpace"] as System.Windows.Forms.Label;
                    System.Windows.Forms.Label lblCurrDriveValue = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbCardInfo"].Controls["lblCurrDriveValue"] as System.Windows.Forms.Label;
                    System.Windows.Forms.Label lblCurrDrive = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbCardInfo"].Controls["lblCurrDrive"] as System.Windows.Forms.Label;
                    System.Windows.Forms.Label lblTotalSpaceValue = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbCardInfo"].Controls["lblTotalSpaceValue"] as System.Windows.Forms.Label;
                    System.Windows.Forms.Label lblTotalSpace = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbCardInfo"].Controls["lblTotalSpace"] as System.Windows.Forms.Label;
                    System.Windows.Forms.Label lblUSBDriveNameValue = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbCardInfo"].Controls["lblUSBDriveNameValue"] as System.Windows.Forms.Label;
                    System.Windows.Forms.GroupBox gbIntelisetData = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbIntelisetData"] as System.Windows.Forms.GroupBox;
                    System.Windows.Forms.LinkLabel lnkEditIntelliset = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbIntelisetData"].Controls["lnkEditIntelliset"] as System.Windows.Forms.LinkLabel;
                    System.Windows.Forms.LinkLabel lnkViewIntelliset = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbIntelisetData"].Controls["lnkViewIntelliset"] as System.Windows.Forms.LinkLabel;
                    System.Windows.Forms.LinkLabel lnkDeleteFile = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbIntelisetData"].Controls["lnkDeleteFile"] as System.Windows.Forms.LinkLabel;
                    System.Windows.Forms.LinkLabel lnkAddNewInteliset = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbIntelisetData"].Controls["lnkAddNewInteliset"] as System.Windows.Forms.LinkLabel;
                    System.Windows.Forms.ListView lstSETFiles = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbIntelisetData"].Controls["lstSETFiles"] as System.Windows.Forms.ListView;
                    System.Windows.Forms.Label lblSetFiles = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbIntelisetData"].Controls["lblSetFiles"] as System.Windows.Forms.Label;
                    System.Windows.Forms.GroupBox gbPgmData = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbPgmData"] as System.Windows.Forms.GroupBox;
                    System.Windows.Forms.Label lblCurrPgmValue = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbPgmData"].Controls["lblCurrPgmValue"] as System.Windows.Forms.Label;
                    System.Windows.Forms.Label lblCurrentPgm = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbPgmData"].Controls["lblCurrentPgm"] as System.Windows.Forms.Label;
                    System.Windows.Forms.LinkLabel lnkAddProgram = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbPgmData"].Controls["lnkAddProgram"] as System.Windows.Forms.LinkLabel;
                    System.Windows.Forms.LinkLabel lnkAddProgramWithZip = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbPgmData"].Controls["lnkAddProgramWithZip"] as System.Windows.Forms.LinkLabel;
                    System.Windows.Forms.LinkLabel lnkDeleteProgram = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbPgmData"].Controls["lnkDeleteProgram"] as System.Windows.Forms.LinkLabel;
                    System.Windows.Forms.GroupBox gbExtractData = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbExtractData"] as System.Windows.Forms.GroupBox;
                    System.Windows.Forms.LinkLabel lnlErase = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbExtractData"].Controls["lnlErase"] as System.Windows.Forms.LinkLabel;
                    System.Windows.Forms.LinkLabel lnkDownload = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbExtractData"].Controls["lnkDownload"] as System.Windows.Forms.LinkLabel;
                    System.Windows.Forms.Label lblNoOfDwnldsValue = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbExtractData"].Controls["lblNoOfDwnldsValue"] as System.Windows.Forms.Label;
                    System.Windows.Forms.Label lblNoOfDwnlds = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbExtractData"].Controls["lblNoOfDwnlds"] as System.Windows.Forms.Label;
                    System.Windows.Forms.GroupBox gbStatus = page.Controls["tlpMain"].Controls["gbStatus"] as System.Windows.Forms.GroupBox;
                    System.Windows.Forms.ProgressBar pbCurrStatus = page.Controls["tlpMain"].Controls["gbStatus"].Controls["pbCurrStatus"] as System.Windows.Forms.ProgressBar;
                    System.Windows.Forms.Label lblStatus = page.Controls["tlpMain"].Controls["gbStatus"].Controls["lblStatus"] as System.Windows.Forms.Label;

                    // The refresh button state and text are reset on every call, whether or not a
                    // device is present.
                    EnableRefBtn(null);
                    SetBtnRefresnTxt(Renritia.Common.Resources.ControlResource.OfflineStorageDevice_btnScanForDevice);
                    if (device != null)
                    {
                        // The tree is rebuilt from scratch, with SET folder nodes first and then
                        // program folder nodes.
                        tvSetFolder.Nodes.Clear();
                        CreateUsbSETFolderNode(tvSetFolder, page, device);
                        CreateUsbProgramFolderNode(tvSetFolder, page, device);
                        lblCurrDriveValue.Text = device.USBDrive;
                        lblFreeSpaceValue.Text = device.FreeSpace;
                        lblTotalSpaceValue.Text = device.TotalSpace;
                        lblUSBDriveNameValue.Text = device.USBDriveVolumeLable;
                        lstSETFiles.Items.Clear();
                        // A new image list is made on each refresh. Its image indexes line up with
                        // the list items because li only advances for files that exist.
                        System.Windows.Forms.ImageList imgListSmall = new System.Windows.Forms.ImageList();
                        lstSETFiles.SmallImageList = imgListSmall;
                        int lstSortID = 0;
                        int li = 0;
                        #region Add Setting files to list
                        if (device.USBFileNames != null)
                        {
                            for (int i = 0; i < device.USBFileNames.Count; i++)
                            {
                                FileInfo fi = new FileInfo(device.USBFileNames[i].FullName);
                                // Files the device lists that are no longer on disk are left out
                                // of the list.
                                if (fi.Exists)
                                {
                                    System.Drawing.Icon iconForFile = Icon.ExtractAssociatedIcon(device.USBFileNames[i].FullName);
                                    imgListSmall.Images.Add(iconForFile);
                                    lstSortID = 0;
                                    // The item's Tag is a path rebuilt from the drive and file
                                    // name under CARRIER\CONFIG, not the FullName used above. The
                                    // two agree only when the file lives in that folder.
                                    string carrierConfigLocation = device.USBDrive + "\\CARRIER\\CONFIG\\" + device.USBFileNames[i].Name;
                                    // Find whether the file type is Intelliset type
                                    string fileType = string.Empty;
                                    // A true result with an out value of 0 means IntelliSet, and
                                    // any other value means Maintenance. A false result marks the
                                    // file Invalid File.
                                    if (ISZenithDotSetFile(carrierConfigLocation, out lstSortID))
                                    {
                                        if (lstSortID == 0)
                                            fileType = "IntelliSet";
                                        else
                                            fileType = "Maintenance";
                                    }
                                    else fileType = "Invalid File";

                                    System.Windows.Forms.ListViewItem listViewItem = new System.Windows.Forms.ListViewItem(device.USBFileNames[i].Name, li++);
                                    // Utilities.GetSize formats the byte length for the size
                                    // column.
                                    string fileSize = Utilities.GetSize(device.USBFileNames[i].Length);
                                    listViewItem.SubItems.Add(fileSize);
                                    listViewItem.SubItems.Add(fileType);
                                    listViewItem.Tag = carrierConfigLocation;
                                    lstSETFiles.Items.Add(listViewItem);
                                }
                            }
                        }
                        #endregion
                        // Edit, delete and view start disabled because no list item is selected
                        // after the list is rebuilt.
                        lnkEditIntelliset.Enabled = false;
                        lnkDeleteFile.Enabled = false;
                        lnkViewIntelliset.Enabled = false;
                        // The limit is 25 setting files. With 24 files the add links stay enabled;
                        // with 25 or more they are disabled, the write button is disabled and a
                        // message names the limit.
                        isfilterincircuit = lstSETFiles.Items.Count < 25 ? true : false;
                        foreach (System.Windows.Forms.Control ctrl in gbIntelisetData.Controls)
                        {
                            // Only the add links are switched by name, so other controls in the
                            // group keep their state.
                            if (ctrl.Name == "lnkAddNewInteliset" || ctrl.Name == "lnkAddNewConfiguration" || ctrl.Name == "lnkAddNewMaintenance")
                            {
                                ctrl.Enabled = isfilterincircuit;
                            }
                        }

                        // An empty version means the device reports no program, so there is
                        // nothing to delete.
                        lblCurrPgmValue.Text = device.softwareVersion;
                        if (string.IsNullOrEmpty(device.softwareVersion))
                            lnkDeleteProgram.Enabled = false;
                        else
                            lnkDeleteProgram.Enabled = true;
                        lblNoOfDwnldsValue.Text = device.numberOfExtractions.ToString();
                        // With no extractions the download and erase links are disabled, and with
                        // one or more they are enabled.
                        if (device.numberOfExtractions < 1)
                        {
                            lnkDownload.Enabled = false;
                            lnlErase.Enabled = false;
                        }
                        else
                        {
                            lnkDownload.Enabled = true;
                            lnlErase.Enabled = true;
                            // LoadDownloadUI works as a one-shot request. When set, the extraction
                            // data is read, the download screen is opened and the flag is cleared,
                            // so later refreshes do not open it again.
                            if (LoadDownloadUI)
                            {
                                objUSBDevice.ReadExtractionData(device);
                                ReadUSBExtractionData(device);
                                LoadPCCardDownloadScreen(device);
                                this.LoadDownloadUI = false;
                            }
                        }

                        // The button is enabled if any top-level tree node has children. The
                        // assignment after this block then replaces that result with the
                        // setting-file limit check.
                        btnWriteToDevice.Enabled = false;
                        foreach (TreeNode node in tvSetFolder.Nodes)
                        {
                            if (node.Nodes.Count > 0)
                                btnWriteToDevice.Enabled = true;
                        }
                    }
                    btnWriteToDevice.Enabled = isfilterincircuit;
                    if (!isfilterincircuit)
                        MessageBox.Show(string.Format(MessageResource.DriveContainsMaxSetFiles, 25), MessageResource.CannotAddFile);
                    // Hiding the progress bar, stopping its marquee and clearing the status text
                    // end the busy display on the page.
                    pbCurrStatus.Visible = false;
                    pbCurrStatus.MarqueeAnimationSpeed = 0;
                    lblStatus.Text = string.Empty;
                }
            }
            catch (System.Exception ex)
            {
                HandleException(ex);
            }
        }
        #endregion
    }
}
