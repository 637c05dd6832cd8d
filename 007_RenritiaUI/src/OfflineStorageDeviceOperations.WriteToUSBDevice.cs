/*
 * Writes a chosen settings file or program folder to the USB drive of the device shown in the
 * selected tab. The click handler finds the device and the page's controls and validates the
 * selection. Settings files are checked through ISZenithDotSetFile, and program folders by their
 * name and version. It then checks the drive's free space, passes the path to WriteFile and
 * records an audit entry. A mouse-down handler on the folder tree enables and relabels the Browse
 * menu item for the top-level node under the pointer, and Dispose releases the form's components.
 */
#region Using Directives
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

using ActiproSoftware.UIStudio.TabStrip;
using Renritia.DataLink;
using Renritia.Common.Resources;
using Renritia.Common;
using Renritia.Driver;
using static Renritia.Common.Enumerations;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System.Management;

#endregion

namespace Renritia.UI
{
    public partial class OfflineStorageDeviceOperations : BaseForm
    {

        #region Event Handler
        /// <summary>
        /// Validates the selection in stages and returns after a message at the first failed check,
        /// so WriteFile runs only once every check for the chosen kind of item has passed.
        /// </summary>
        private void btnWriteToUSBDev_Click(object sender, EventArgs e)
        {
            try
            {

                string FileName = "";
                bool IsListFile = true;
                FileSystemInfo[] dirInfo = null;
                bool dirFound = false;
                string folderName = string.Empty;

                // The device is read from the outer tab's Tag even when the controls below come
                // from a page of the nested tab strip.
                TabStripPage selPage = tabStrip1.Pages[tabStrip1.SelectedPage.Key];
                DeviceInfo currentDevice = selPage.Tag as DeviceInfo;

                // Some device pages hold a second tab strip, and when one exists its selected page
                // is the one whose controls are searched.
                TabStrip tabStrip2 = ((Control)tabStrip1.SelectedPage).Controls["tabStrip2"] as TabStrip;
                if (tabStrip2 != null)
                {
                    selPage = tabStrip2.SelectedPage;
                }
                // The Controls indexer yields null for a missing name, so a page laid out
                // differently makes these chains throw, and the catch below reports that.
                TreeView treeViewSetFolder = ((Control)selPage).Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpSetingWritToCard"].Controls["gbSettingFiles"].Controls["tvSettingsFolder"] as TreeView;
                ListView lstSetFiles = ((Control)selPage).Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbIntelisetData"].Controls["lstSETFiles"] as ListView;
                Button btnWriteToDevice = ((Control)selPage).Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpSetingWritToCard"].Controls["btnWriteToDevice"] as Button;
                DriveInfo downloadUsbDriveInfo = new DriveInfo(currentDevice.USBDrive);
                // Free space is read once, before any prompt, and serves the size checks for both
                // files and folders.
                long freeSpace = downloadUsbDriveInfo.AvailableFreeSpace;

                // When another method calls this handler with a path string as the sender, every
                // check below is skipped and that path goes straight to WriteFile.
                if (sender.GetType().FullName == "System.String")
                {
                    FileName = sender as string;
                }
                else
                {
                    if (treeViewSetFolder.SelectedNode == null || String.IsNullOrEmpty(treeViewSetFolder.SelectedNode.Text))
                    {
                        MessageBox.Show(MessageResource.SelectAFile, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    else
                    {
                        if (treeViewSetFolder.SelectedNode.Parent == null)
                        {
                            MessageBox.Show(MessageResource.WriteoperationfailedPleaseselectvalidfile, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        // The parent node's Tag holds its folder path, so a node "A.SET" under a
                        // parent tagged "C:\Sets" gives "C:\Sets\A.SET".
                        FileName = (treeViewSetFolder.SelectedNode.Parent.Tag as string) + "\\" + treeViewSetFolder.SelectedNode.Text;
                        FileInfo NewfileInfo = new FileInfo(FileName);
                        // Extension includes the dot and is compared without regard to case, so
                        // "A.SET" is handled as a settings file.
                        if (string.Equals(NewfileInfo.Extension, ".set", StringComparison.OrdinalIgnoreCase) || string.Equals(NewfileInfo.Extension, ".txt", StringComparison.OrdinalIgnoreCase))
                        {
                            if (NewfileInfo.Exists)
                            {
                                // The limit counts the extension, so a 27-character stem plus
                                // ".SET" (31 characters) is rejected.
                                if (NewfileInfo.Name.Length > 30)
                                {
                                    MessageBox.Show(MessageResource.FIleNameLessThan31Char, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }

                                int FileType = 0;

                                //check for valid set File
                                if (!ISZenithDotSetFile(NewfileInfo.FullName, out FileType))
                                {
                                    MessageBox.Show(MessageResource.WriteoperationfailedInvalidSettingsfile, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }



                                string sAppTmpFile;

                                //Check if settings file already exists and overwrite is disabled

                                for (int i = 0; i < lstSetFiles.Items.Count; i++)
                                {
                                    // The comparison is exact and case-sensitive, so "a.set" does
                                    // not match a listed "A.SET" and no overwrite prompt appears.
                                    if (NewfileInfo.Name == lstSetFiles.Items[i].Text)
                                    {
                                        if (DialogResult.Cancel == MessageBox.Show(MessageResource.FileAlreadyExistsDoyouwishtooverwrite, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                                            return;
                                        // Confirming an overwrite keeps the file out of
                                        // USBFileNames, so an existing entry is not added a second
                                        // time.
                                        IsListFile = false;
                                        break;

                                    }
                                }


                                if (freeSpace < NewfileInfo.Length)
                                {
                                    MessageBox.Show(MessageResource.WriteFailedLowDiskSpace, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }


                                // For device ID 7 and file "A.SET", the copy goes to AppTMPFolder
                                // followed by "7_A.SET", replacing any earlier copy of that name.
                                sAppTmpFile = AppTMPFolder + currentDevice.deviceID.ToString() + "_" + NewfileInfo.Name;

                                //Copy file to app folder and write to USB
                                File.Copy(FileName, sAppTmpFile, true);
                                if (IsListFile)
                                {
                                    currentDevice.USBFileNames.Add(NewfileInfo);
                                }




                            }
                            else
                            {
                                MessageBox.Show(MessageResource.WriteoperationfailedFilehasbeendeletedormoved, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                RefreshPage(selPage, null);
                                return;
                            }
                        }
                        else if (Directory.Exists(FileName))
                        {
                            DirectoryInfo NewDirInfo = new DirectoryInfo(FileName);
                            folderName = NewDirInfo.Name;
                            string FolderInitChars = string.Empty;


                            // Only the first two characters are kept, for the "SW" prefix test
                            // below.
                            FolderInitChars = folderName.Substring(0, 2);

                            // ToUpper makes the match case-insensitive, so "program" and "Program"
                            // both take this branch.
                            if (folderName.ToUpper() == "PROGRAM")
                            {
                                dirInfo = NewDirInfo.GetDirectories();
                                if (dirInfo != null)
                                {
                                    foreach (DirectoryInfo dir in dirInfo)
                                    {
                                        // The first subfolder whose name starts with "SW" in any
                                        // case wins, and the rest are ignored.
                                        if (dir.Name.ToUpper().StartsWith("SW"))
                                        {
                                            // FileName still points at the PROGRAM folder, so the
                                            // size check and the write below use that whole
                                            // folder, while the subfolder's name supplies the
                                            // version.
                                            FolderName = dir.FullName;
                                            folderName = dir.Name;
                                            dirFound = true;
                                            FolderInitChars = folderName.Substring(0, 2);
                                            break;
                                        }
                                    }
                                }
                                if (!dirFound)
                                {
                                    MessageBox.Show(MessageResource.WirteOperationFiailSelectedFolderShouldContainSW, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                            }
                            else if (FolderInitChars != "SW" || folderName.Length != 8)
                            {
                                // Outside the PROGRAM case, a folder passes only if its name
                                // starts with uppercase "SW" and has exactly 8 characters, so
                                // "SW123456" passes but "sw123456" and "SW12345" fail.
                                MessageBox.Show(MessageResource.WriteOperationFailedInvalidProgramFolder, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }

                            string newSoftwareVer = GetSoftwareVer(folderName);


                            // The overwrite prompt appears only when the device already reports a
                            // version and it differs from the new one, so a device with no version
                            // is written without asking.
                            if (!string.IsNullOrEmpty(currentDevice.softwareVersion)
                                && currentDevice.softwareVersion != newSoftwareVer
                                && DialogResult.Cancel == MessageBox.Show(MessageResource.AnotherProgramVerExistsYouWishToOverWrite, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                            {
                                return;
                            }


                            // The shared total is reset before the folder is measured.
                            Utilities.totalDirSize = 0;
                            long imageDirectorySize = Utilities.GetDirectorySize(FileName);

                            if (freeSpace < imageDirectorySize)
                            {
                                MessageBox.Show(MessageResource.WriteFailedLowDiskSpace, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            // The device's version is recorded here, before WriteFile runs.
                            currentDevice.softwareVersion = newSoftwareVer;



                        }
                        else
                        {

                            // A file whose extension is neither .set nor .txt also ends up here,
                            // because it is not a directory either.
                            MessageBox.Show(MessageResource.WriteoperationfailedTheDirectoryhasbeendeletedormoved, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            RefreshPage(selPage, null);
                            return;
                        }
                    }
                }


                // The button's Tag keeps the path being written.
                btnWriteToDevice.Tag = FileName;
                ShowStatus(selPage, MessageResource.WrittingFileToUSBDevice);
                WriteFile(FileName as string, null);
                AuditHandler.AuditLog(Privileges.OfflineStorageDeviceOperationsSave.ToString(), (int)Privileges.OfflineStorageDeviceOperationsSave);
            }
            catch (Exception ex)
            {
                // The cursor is restored in case an earlier step set a wait cursor before the
                // exception.
                Cursor.Current = Cursors.Arrow;

                HandleException(ex);
            }


        }
        
        /// <summary>
        /// Checks for Valid set File
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="FileType"></param>
        /// <returns></returns>
        public bool ISZenithDotSetFile(string FileName, out int FileType)
        {
            try
            {
                AuditHandler.Trace("Enter: OfflineStorageOperations.ISZenithDotSetFile");
                // FileType is set at the start, so every return path gives the caller a value, 0
                // unless a valid header was read.
                FileType = 0;
                byte[] arrByteSetFile = null;
                if (!String.IsNullOrEmpty(FileName) && File.Exists(FileName))
                {
                    // The file's read-only attribute is cleared on disk before opening, and it is
                    // not restored afterwards.
                    Utilities.RemoveReadOnlyAttribute(FileName);
                    using (FileStream fs = File.Open(FileName, FileMode.Open))
                    {
                        // The whole file is loaded with a single Read call, and its length is cast
                        // to int for that call.
                        arrByteSetFile = new byte[fs.Length];
                        //Read all data
                        fs.Read(arrByteSetFile, 0, (int)fs.Length);
                        fs.Close();

                        ZenithConfigurationFileHeader structZenithSetFileHeader = new ZenithConfigurationFileHeader();
                        int hearderSize = Members.GetSize(structZenithSetFileHeader);
                        byte[] byteDotSetHeader = new byte[hearderSize];

                        // A file shorter than the header struct cannot hold the marker, so it is
                        // rejected before any bytes are copied.
                        if (arrByteSetFile.Length < hearderSize)
                        {
                            return false;
                        }

                        System.Buffer.BlockCopy(arrByteSetFile, 0, byteDotSetHeader, 0, hearderSize);
                        // Members.Pack turns the leading header bytes into the header struct,
                        // whose dotset field holds the marker text.
                        structZenithSetFileHeader = (ZenithConfigurationFileHeader)Members.Pack(byteDotSetHeader, structZenithSetFileHeader.GetType());

                        // The marker is compared in lower case, so a .txt file passes only if its
                        // header carries the ".set" marker. The click handler ignores the FileType
                        // result.
                        if (Utilities.ByteToString(structZenithSetFileHeader.dotset).ToLower() == ".set")
                        {
                            FileType = structZenithSetFileHeader.FileType;
                            return true;
                        }
                    }
                }

                // Only this path writes the exit trace, because the early returns above leave the
                // method before reaching it.
                AuditHandler.Trace("Exit: OfflineStorageOperations.ISZenithDotSetFile");
                return false;
            }
            catch (Exception ex)
            {
                // Any read or parse error is logged and treated as an invalid file instead of
                // being passed to the caller.
                ZenithExceptionHandler.LogExceptions(ex);
                FileType = 0;
                return false;
            }
        }
        #endregion

        #region Tree View MouseDown Event
        /// <summary>
        /// Tree View MouseDown Event for Browse operations
        /// </summary>
        private void tvSetFolder1_Mousedown(object o, MouseEventArgs e)
        {
            // Hit-tests the click against the tree's nodes by hand, selects the node that was hit
            // and sets up the Browse item for it.
            TreeView treeView = GetTreeViewControl();
            int Noofnodes = treeView.Nodes.Count;
            bool nodediscovered = false;
            // Only top-level nodes are tested, so clicking a child node disables Browse.
            for (int i = 0; i < Noofnodes; i++)
            {
                // The left edge is fixed at 0, so anything left of a node's right edge counts. For
                // a node at X=19, width 80, Y=16, height 16, a click at (5, 20) is a hit because 5
                // ≤ 99 and 16 ≤ 20 ≤ 32.
                int nodeLeftxposition = 0;
                int nodeRightxposition = treeView.Nodes[i].Bounds.Location.X + treeView.Nodes[i].Bounds.Width;
                int nodeUpyposition = treeView.Nodes[i].Bounds.Location.Y;
                int nodeDownyposition = treeView.Nodes[i].Bounds.Location.Y + treeView.Nodes[i].Bounds.Height;
                if (e.Location.X >= nodeLeftxposition && e.Location.X <= nodeRightxposition && e.Location.Y >= nodeUpyposition && e.Location.Y <= nodeDownyposition)
                {
                    nodediscovered = true;
                    treeView.SelectedNode = treeView.Nodes[i];
                }
            }
            // A click that hits no top-level node disables Browse even when a node was already
            // selected before.
            if (nodediscovered && treeView.SelectedNode != null)
            {
                tspItem_Browse.Enabled = true;
                // Checked first and without regard to case, so a node whose text contains "bex"
                // gets the BEX label even if it would match a later case.
                if (treeView.SelectedNode.Text.ToLower().Contains("bex"))
                {
                    tspItem_Browse.Text = ControlResource.OfflineStorageDevice_BrowseBEXFiles;
                }
                else if (treeView.SelectedNode.Text == ".SET " + MessageResource.Files
                         || treeView.SelectedNode.Text == ControlResource.OfflineStorageDevice_tnCreateUsbSETFolderNode)
                {
                    tspItem_Browse.Text = MessageResource.BrowseSettingsFiles;
                }
                else if (treeView.SelectedNode.Text == ControlResource.OfflineStorageDevice_tnCreateUsbProgramFolderNode)
                {
                    tspItem_Browse.Text = ControlResource.OfflineStorageDevice_BrowseProgramFolders;
                }
            }
            else
            {
                // When the node text matches none of the cases above, the item stays enabled and
                // keeps its previous label.
                tspItem_Browse.Enabled = false;
            }
        }
        #endregion

        #region Old

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only during explicit disposal, then lets the base
            // form release its own resources.
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }



        #endregion

    }
}
