/*
 * Lets the user handle a removable storage device shown as a page of tabStrip1, whose Tag holds
 * the page's DeviceInfo and whose child controls are found by name chains. A tree node dragged
 * from the settings-folder tree and dropped on the USB panel becomes a full path.
 * WriteDataToUSBDevice checks that path as a .set/.txt file or an "SW" program folder before
 * writing it. Selection, double-click and link-click handlers send a valid .set file to the
 * Maintenance, Intelliset or other screens. They do this by setting static UIManager and Utilities
 * flags and then calling MainForm.InvokeMenuClick. Extraction-data readers fill DeviceInfo lists
 * from the drive, and every handler logs exceptions through ZenithExceptionHandler without
 * rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using ActiproSoftware.UIStudio.TabStrip;
using ActiproSoftware.UIStudio.Dock;
using ActiproSoftware.UIStudio;
using Renritia.DataLink;
using System.Configuration;
using Renritia.DataLink.DownloadMembers;
using Renritia.Communication;
using Renritia.Document;
using Utilities = Renritia.Document.Utilities;
using Microsoft.VisualBasic;
using Renritia.Common;
using Renritia.Common.Resources;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration;
using Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms;
using System.Management;
using System.ServiceProcess;

namespace Renritia.UI
{
    /// <summary>
    /// Class for Showing Offline Storage Device
    /// </summary>
    public partial class OfflineStorageDeviceOperations : BaseForm
    {
        /// <summary>
        /// Handles the ItemDrag event of the tvSettingsFolder control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.ItemDragEventArgs"/> instance containing the event data.</param>
        private void tvSettingsFolder_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Starts a move drag carrying the tree node itself; the drop target below looks for it
            // under the TreeNode type name.
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        /// <summary>
        /// Handles the DragEnter event of the tlpUSBMain control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
        private void tlpUSBMain_DragEnter(object sender, DragEventArgs e)
        {
            // Only a dragged TreeNode is accepted; for any other payload the effect is left
            // unchanged, so the drop is refused.
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false) == true)
            {
                e.Effect = DragDropEffects.All;
            }
        }

        /// <summary>
        /// Handles the DragDrop event of the tlpUSBMain control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
        private void tlpUSBMain_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                TabStripPage pg = tabStrip1.Pages[tabStrip1.SelectedPage.Key];
                // The payload is read back under the same type name that DragEnter tested for.
                TreeNode node1 = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                // A node with no parent (a root folder node) is ignored, so nothing is written for
                // it.
                if (node1.Parent != null && node1 != null)
                {
                    // The parent node's Tag holds the folder path and the node text holds the
                    // entry name, so together they give the full path of the dragged file or
                    // program folder.
                    string filenameToWrite = node1.Parent.Tag as string + "\\" + node1.Text;
                    WriteDataToUSBDevice(filenameToWrite);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; the user sees no message from the drop itself.
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Writes the data to USB device.
        /// </summary>
        /// <param name="filenameToWrite">The filename to write.</param>
        private void WriteDataToUSBDevice(string filenameToWrite)
        {
            try
            {
                TabStripPage pg = tabStrip1.Pages[tabStrip1.SelectedPage.Key];
                // The list of files on the device is found by walking named child controls; the
                // string indexer returns null for an unknown name, so a renamed control ends in an
                // exception that the catch below logs.
                ListView lstView = ((ListView)pg.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbIntelisetData"].Controls["lstSETFiles"]);
                // The page's Tag carries the DeviceInfo whose USBDrive, USBFileNames and
                // softwareVersion this method reads and updates.
                DeviceInfo objDeviceInfo = pg.Tag as DeviceInfo;

                Button btnPCWrite = ((Button)pg.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpSetingWritToCard"].Controls["btnWriteToDevice"]);
                // Stays true for a new file so it is added to USBFileNames; it becomes false when
                // the user agrees to overwrite, which keeps the list free of a duplicate entry.
                bool blnAdd = true;//flag to check whether adding new or over writing exisitng

                System.IO.DriveInfo di = new System.IO.DriveInfo(objDeviceInfo.USBDrive);
                // Free space is read once here and later compared with either the single file's
                // length or the program folder's total size.
                long dfreeSpace = di.AvailableFreeSpace;

                FileInfo selectedFile = new FileInfo(filenameToWrite);
                // The extension test is exact, so case matters; the 25-file cap applies only to
                // .set files, and .txt files are not counted against it.
                if (selectedFile.Extension == ".set")
                {
                    //Check whether we have reached max no of set files.
                    if (objDeviceInfo.USBFileNames.Count >= 25)
                    {
                        // The limit is passed into the message format, so the text and the check
                        // agree on 25.
                        MessageBox.Show(string.Format(MessageResource.DriveContainsMaxSetFiles, 25),
                           MessageResource.CannotAddFile);
                        return;
                    }

                }
                // Files go through the file checks; anything else is treated as a program folder
                // if it exists as a directory.
                if ((selectedFile.Extension == ".set") || (selectedFile.Extension == ".txt"))
                {
                    if (selectedFile.Exists == true)
                    {
                        #region Check for valid filename length
                        // Names longer than 30 characters, extension included, are refused before
                        // any content check.
                        if (selectedFile.Name.Length > 30)
                        {
                            MessageBox.Show(MessageResource.FIleNameLessThan31Char, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        #endregion
                        #region CheckData is Valid .Set file or not
                        int fileType = 0;
                        // Only the true/false result matters here; the file-type value is not used
                        // in this method.
                        if (ISZenithDotSetFile(selectedFile.FullName, out fileType))
                        {

                        }
                        else
                        {
                            MessageBox.Show(MessageResource.PCCardOpsWriteFailed, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        #endregion

                        #region Check for Space,Exising Files,Duplicate file
                        // Compares names with the texts already listed for the device; only the
                        // first match prompts, and break stops the scan.
                        for (int count = 0; count < lstView.Items.Count; count++)
                        {
                            //if filenames are same 
                            if (selectedFile.Name == lstView.Items[count].Text)
                            {
                                // Cancel ends the write; OK keeps going and marks this as an
                                // overwrite.
                                if (DialogResult.Cancel == MessageBox.Show(MessageResource.FileExistOverwriteConfirm, ControlResource.OfflineStorageDevice_FormName,
                                   MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                                {
                                    return;
                                }
                                else
                                {
                                    //flag to overwiting the file 
                                    blnAdd = false;
                                }
                                break;
                            }
                        }

                        // The whole file length is compared with the free space, whether or not
                        // the write replaces an existing file.
                        if (dfreeSpace < selectedFile.Length)
                        {
                            MessageBox.Show(MessageResource.WriteFailedLowDiskSpace, ControlResource.OfflineStorageDevice_FormName,
                                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        if (blnAdd == true)
                        {
                            // The file is recorded in the device's list before the write happens.
                            objDeviceInfo.USBFileNames.Add(selectedFile);
                        }
                        #endregion
                    }
                    else
                    {
                        //selected file has been removed from dir
                        MessageBox.Show(MessageResource.SelectedFileDeletedOrMoved, ControlResource.OfflineStorageDevice_FormName,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        //Refresh page
                        this.RefreshPage(pg, null);
                        // After the message, the page is refreshed, because the tree entry no
                        // longer matches the disk.
                        return;
                    }
                }
                else if (Directory.Exists(filenameToWrite))
                {
                    string prevVersion = string.Empty;
                    DirectoryInfo currDirInfo = new DirectoryInfo(filenameToWrite);
                    // Program folders must start with "SW"; a name shorter than two characters
                    // makes Substring throw, and the outer catch logs it.
                    if (currDirInfo.Name.Substring(0, 2) != "SW")
                    {
                        MessageBox.Show(MessageResource.InvalidProgramFolder, ControlResource.OfflineStorageDevice_FormName,
                          MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // The version string is taken from the folder name and compared with the
                    // version already recorded for the device.
                    string SoftwareVer = GetSoftwareVer(currDirInfo.Name);
                    // A prompt appears only when a version is already recorded and differs; no
                    // recorded version, or the same version, goes ahead silently.
                    if (!string.IsNullOrEmpty(objDeviceInfo.softwareVersion))
                    {
                        if (objDeviceInfo.softwareVersion != SoftwareVer)
                        {
                            if (DialogResult.Cancel == MessageBox.Show(MessageResource.ProgramExistWantToOverWrite, ControlResource.OfflineStorageDevice_FormName,
                              MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                            {
                                return;
                            }
                        }
                    }
                    // The shared static total is cleared right before the folder size is taken,
                    // and that size is then checked against the free space read earlier.
                    Utilities.totalDirSize = 0;
                    long selDirSize = Utilities.GetDirectorySize(filenameToWrite);
                    if (dfreeSpace < selDirSize)
                    {
                        MessageBox.Show(MessageResource.WriteFailedLowDiskSpace, ControlResource.OfflineStorageDevice_FormName,
                                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // The new version is stored on the DeviceInfo once every check passes, before
                    // the write is started.
                    objDeviceInfo.softwareVersion = SoftwareVer;

                }
                else
                {
                    //selected directory has been removed from dir
                    MessageBox.Show(MessageResource.ProgramDirDeletedOrMoved, ControlResource.OfflineStorageDevice_FormName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    //Refresh page
                    this.RefreshPage(pg, null);
                    return;
                }

                //Set the control's tag to the filename.
                btnPCWrite.Tag = filenameToWrite;
                // The button's Tag now holds the path. The status is shown and WriteFile is called
                // with the path and a null second argument. The success box appears whenever
                // WriteFile returns without throwing.
                ShowStatus(pg, MessageResource.WrittingFileToStorageDevice);
                WriteFile(filenameToWrite, null);
                MessageBox.Show(MessageResource.FileSuccessfullyWrittenToUSB, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Handles the DoubleClick event of the lstUSBSETFiles control.
        /// Selected Set file is loaded for download or intelliset purpose
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void lstUSBSETFiles_DoubleClick(object sender, EventArgs e)
        {
            // The current cursor is kept so it can be restored after the wait cursor on both the
            // normal path and the exception path.
            Cursor currCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                MainForm form = this.ParentForm as MainForm;
                dockManager = ((MainForm)this.ParentForm).MainDockManager;
                TabStripPage pg = tabStrip1.Pages[tabStrip1.SelectedPage.Key];

                #region Get selected Device
                ListView lstView = ((ListView)pg.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbIntelisetData"].Controls["lstSETFiles"]);
                // A ListView item's Tag holds the full path of its .set file, while its Text holds
                // only the name.
                DeviceInfo objDeviceInfo = pg.Tag as DeviceInfo;//we have set tag in stripage in stripage in PCCard Creator form.
                #endregion
                // Nothing happens unless an item is selected and carries a path in its Tag.
                if (lstView.SelectedItems != null && lstView.SelectedItems.Count > 0
                    && lstView.SelectedItems[0].Tag != null)
                {
                    #region Validate
                    string file = lstView.SelectedItems[0].Tag.ToString();
                    if (form != null && objDeviceInfo != null)
                    {
                        FileInfo selectedFile = new FileInfo(file);
                        if (selectedFile.Exists == true)
                        {
                            int fileType = 0;
                            // The file type comes from the check; 1 means a maintenance file, and
                            // any other valid type opens the Intelliset screen. An invalid file is
                            // ignored without a message.
                            if (ISZenithDotSetFile(file, out fileType))
                            {
                                // The path and a clone of the device are published through static
                                // UIManager state before the menu is invoked, so the opened screen
                                // can pick them up.
                                UIManager.DotSetFileName = file;
                                UIManager.CurrentDevice = objDeviceInfo.Clone() as DeviceInfo;
                                //find the type of dot set file whether intelliset, configuraiton or maintenance file.
                                if (fileType == 1)//Maintenance File
                                {
                                    UIManager.IsWriteToDevice = true;

                                    form.InvokeMenuClick("Maintenance");
                                    MainForm.isFromPCCard = true;
                                }
                                else//Configuration(Intelliset) File
                                {
                                    UIManager.IsWriteToDevice = true;

                                    form.InvokeMenuClick("Intelliset");
                                    MainForm.isFromPCCard = true;
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(MessageResource.SelectedFileDeletedOrMoved, ControlResource.OfflineStorageDevice_FormName,
                                 MessageBoxButtons.OK, MessageBoxIcon.Information);
                            //Refresh page
                            this.RefreshPage(pg, null);
                            return;
                        }
                    }

                    #endregion
                }
                Cursor.Current = currCursor;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
                Cursor.Current = currCursor;
            }
        }

        /// <summary>
        /// Handles the ItemSelectionChanged event of the lstUSBSETFiles control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.ListViewItemSelectionChangedEventArgs"/> instance containing the event data.</param>
        private void lstSETFiles_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                // The selected outer page is the starting point, and for an advance device it is
                // swapped for the inner "APX" page whose controls share the same names.
                TabStripPage pg = tabStrip1.Pages[tabStrip1.SelectedPage.Key];
                #region Find the Selected Device
                //For Advance USB
                DeviceInfo objDeviceInfo = pg.Tag as DeviceInfo;
                if (IsAdvanceUSB(objDeviceInfo))
                {
                    TabStrip tablstAdv = pg.Controls["tabStrip2"] as TabStrip;
                    if (tablstAdv != null)
                    {
                        pg = tablstAdv.Pages["APX"];
                    }
                }
                #endregion
                #region Find and Intialize Controls
                var lnkEdit = ((LinkLabel)pg.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbIntelisetData"].Controls["lnkEditIntelliset"]);
                var lnkDel = ((LinkLabel)pg.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbIntelisetData"].Controls["lnkDeleteFile"]);
                var lnkadd = ((LinkLabel)pg.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbIntelisetData"].Controls["lnkAddNewInteliset"]);
                var lstView = ((ListView)pg.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbIntelisetData"].Controls["lstSETFiles"]);
                var lnkUSBPCcard = ((LinkLabel)pg.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbIntelisetData"].Controls["lnkViewIntelliset"]);

                int fileType = 0;
                // The links start out enabled, and only a selected file that fails the .set check
                // disables the edit and view links again.
                lnkEdit.Enabled = true; // As a per vmis_2921 dont disable
                lnkDel.Enabled = true;
                lnkUSBPCcard.Enabled = true;
                // The last selected item supplies the path, while the gray highlight below goes on
                // the first selected item; with single selection these are the same item.
                int count = lstView.SelectedItems.Count;
                if (count > 0)
                {
                    FileInfo selectedFile = new FileInfo(lstView.SelectedItems[count - 1].Tag.ToString());
                    // Every row is reset to white first, so only the current selection stays
                    // highlighted.
                    for (int index = 0; index < lstView.Items.Count; index++)
                    {
                        lstView.Items[index].BackColor = Color.White;
                    }

                    if (selectedFile.Exists == true)
                    {
                        if (ISZenithDotSetFile(lstView.SelectedItems[count - 1].Tag.ToString(), out fileType))
                        {
                            lnkEdit.Enabled = true;
                            lnkUSBPCcard.Enabled = true;
                            lstView.SelectedItems[0].BackColor = Color.Gray;
                            if (fileType == 1)//Maintenance File
                            {
                                // The link text built here is what lnkUSBEdit_Click later matches
                                // against MessageResource.Edit and ElementResource.Intelliset, so
                                // changing these strings changes its routing.
                                lnkEdit.Text = MessageResource.Edit + " " + ElementResource.Maintenance;
                            }
                            else
                            {
                                lnkEdit.Text = MessageResource.Edit + " " + ElementResource.Intelliset;
                            }
                        }
                        else
                        {
                            lnkEdit.Enabled = false;
                            lnkUSBPCcard.Enabled = false;
                        }
                    }
                    else
                    {
                        // A missing file leads to a refresh of the page that holds the list, which
                        // is the APX page for advance devices.
                        MessageBox.Show(MessageResource.SelectedFileDeletedOrMoved, ControlResource.OfflineStorageDevice_FormName,
                              MessageBoxButtons.OK, MessageBoxIcon.Information);
                        //Refresh page
                        this.RefreshPage(pg, null);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Handles the Click event of the lnkUSBEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void lnkUSBEdit_Click(object sender, EventArgs e)
        {
            try
            {
                TabStripPage pg = tabStrip1.Pages[tabStrip1.SelectedPage.Key];
                #region Find the Selected Device and Selected Set File
                //For Advance USB
                DeviceInfo objDeviceInfo = pg.Tag as DeviceInfo;
                // For an advance device whose inner selected page is not "APX", this stays null.
                ListView lstView=null;
                if (IsAdvanceUSB(objDeviceInfo))
                {
                    TabStrip tablstAdv = pg.Controls["tabStrip2"] as TabStrip;
                    if (tablstAdv != null && tablstAdv.SelectedPage.Key == "APX")
                    {
                        pg = tablstAdv.Pages["APX"];
                        lstView = ((ListView)pg.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbIntelisetData"].Controls["lstSETFiles"]);
                    }
                }
                else
                {
                     lstView = ((ListView)pg.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpDevInfo"].Controls["gbIntelisetData"].Controls["lstSETFiles"]);
                }

                LinkLabel lnkUSBEdit = sender as LinkLabel;
                MainForm form = this.ParentForm as MainForm;
                // Only edit and view actions set a .set file path; every other action clears
                // UIManager.DotSetFileName to an empty string.
                if (lnkUSBEdit.Text.Contains(MessageResource.Edit) || lnkUSBEdit.Text == ElementResource.ViewIntellisetFile)
                {
                    // For this device type the file is read from a fixed config folder on the USB
                    // drive, using the list item's name.
                    if (objDeviceInfo.deviceType == enum_OfflineDevice.Miata)
                    {
                        //.SET file path 
                        string sSelectedFile = string.Empty;
                        if (lstView.SelectedItems.Count > 0)
                        {

                            sSelectedFile = objDeviceInfo.USBDrive + "\\Carrier\\Config\\" + lstView.SelectedItems[0].Text;

                            FileInfo selectedFile = new FileInfo(sSelectedFile);

                            if (selectedFile.Exists == true)
                            {
                                UIManager.DotSetFileName = sSelectedFile;
                                if (lnkUSBEdit.Text.Contains(MessageResource.Edit))
                                {
                                    // The edit flag is set only for editing, so viewing the same
                                    // file leaves it unchanged.
                                    Utilities.glblnEditFromUSBPCCard = true;
                                }
                            }
                            else
                            {
                                MessageBox.Show(MessageResource.SelectedFileDeletedOrMoved, ControlResource.OfflineStorageDevice_FormName,
                                     MessageBoxButtons.OK, MessageBoxIcon.Information);
                                //Refresh page
                                this.RefreshPage(pg, null);
                                return;
                            }
                        }

                        else
                            return;
                    }
                    else
                    {//<common folder>\Temp\<ID of the device>_<set file name>
                        // No existence check is made on this temp-folder path here.
                        UIManager.DotSetFileName = Utilities.glCommonFolderLocationString + @"\Temp\" + objDeviceInfo.deviceID + "_" + lstView.SelectedItems[0].Text;


                    }
                }
                else
                {
                    UIManager.DotSetFileName = "";
                }
                #endregion

                // These shared values are reset or set before any branch runs, so every screen
                // opened below sees USB as the source.
                IntellisetWriteInfo = null;
                Utilities.isFromUSB = true;
                dockManager = ((MainForm)this.ParentForm).MainDockManager;
                // The exact match for the view link is tested first, so it wins over the broader
                // case-insensitive Intelliset substring test below even if its text contains that
                // word.
                if (lnkUSBEdit.Text == ElementResource.ViewIntellisetFile)//if view intelliset form selected
                {
                    UIManager.CurrentDevice = objDeviceInfo.Clone() as DeviceInfo;
                    UIManager.IsWriteToDevice = true;
                    Utilities.glblnLaunchIntellisetViewMode = true;
                    form.InvokeMenuClick("ViewIntelliset");
                    MainForm.isFromPCCard = true;
                }
                else if (lnkUSBEdit.Text.IndexOf(ElementResource.Intelliset, StringComparison.OrdinalIgnoreCase) > -1)//if intelliset form selected
                {
                    UIManager.CurrentDevice = objDeviceInfo.Clone() as DeviceInfo;
                    UIManager.IsWriteToDevice = true;
                    form.InvokeMenuClick("Intelliset");
                    MainForm.isFromPCCard = true;
                }
                else if (lnkUSBEdit.Text.IndexOf(ControlResource.OfflineStorageDevice_lnkAddNewConfiguration, StringComparison.OrdinalIgnoreCase) > -1)//if New configuration form selected
                {
                    // An open CreateEditDotSetFile window titled "Configuration" is disposed
                    // before the menu is invoked; a window with another title is left in place.
                    ToolWindow log = form.DockManager.ToolWindows["CreateEditDotSetFile"];
                    if (log != null && log.Text == "Configuration")
                    {
                        log.Dispose();
                        log = null;
                    }


                    UIManager.CurrentDevice = objDeviceInfo.Clone() as DeviceInfo;
                    UIManager.IsWriteToDevice = true;
                    form.InvokeMenuClick("Configuration");
                    MainForm.isFromPCCard = true;
                }
                else if (lnkUSBEdit.Text.IndexOf(ControlResource.OfflineStorageDevice_lnkAddNewMaintenance, StringComparison.OrdinalIgnoreCase) > -1)
                {
                    // The same disposal is applied here for a window titled "Maintenance".
                    ToolWindow log = form.DockManager.ToolWindows["CreateEditDotSetFile"];
                    if (log != null && log.Text == "Maintenance")
                    {
                        log.Dispose();
                        log = null;
                    }
                    UIManager.CurrentDevice = objDeviceInfo.Clone() as DeviceInfo;

                    UIManager.IsWriteToDevice = true;
                    form.InvokeMenuClick("Maintenance");
                    MainForm.isFromPCCard = true;
                }
                else if (lnkUSBEdit.Text.IndexOf(ControlResource.OfflineStorageDevice_lnkAddProgramWithZip, StringComparison.OrdinalIgnoreCase) > -1 && lnkUSBEdit.Text.IndexOf(ControlResource.ZipFile, StringComparison.OrdinalIgnoreCase) > -1)//if add program with zip is selected
                {
                    AddMicroProgramToUSBWithZip(objDeviceInfo);
                }
                else if (lnkUSBEdit.Text.IndexOf(ControlResource.OfflineStorageDevice_lnkAddProgram, StringComparison.OrdinalIgnoreCase) > -1)//if add program form selected
                {
                    AddMicroProgramToUSB(objDeviceInfo);
                }
                else if (lnkUSBEdit.Text.IndexOf(ControlResource.OfflineStorageDevice_lnkDeleteProgram, StringComparison.OrdinalIgnoreCase) > -1)//if Delete program form selected
                {
                    // The page status is refreshed only when the deletion reports success.
                    if (DeleteMicroProgram(objDeviceInfo) == true)
                    {
                        UpdateReadUSBStatus(pg, objDeviceInfo);
                    }
                }
                else if (lnkUSBEdit.Text.IndexOf(ControlResource.OfflineStorageDevice_lnkDeleteFile, StringComparison.OrdinalIgnoreCase) > -1)//if Delete file form selected
                {
                    if (lstView.SelectedItems != null && lstView.SelectedItems.Count > 0)
                    {
                        // The item text, which is the name only, is what DeleteFileInUSB matches
                        // against USBFileNames.
                        string _selectedSetFile = lstView.SelectedItems[0].Text;
                        if (DeleteFileInUSB(_selectedSetFile) == true)
                        {

                            UpdateReadUSBStatus(pg, objDeviceInfo);
                        }
                    }
                }
                else if (lnkUSBEdit.Text.Contains(ElementResource.Download))
                {
                    // The extraction lists are rebuilt from the drive first, so the download
                    // screen is loaded with the current .ZDX files.
                    ReadUSBExtractionData(objDeviceInfo);
                    LoadPCCardDownloadScreen(objDeviceInfo);
                }
                else if (lnkUSBEdit.Text.Contains(ElementResource.Erase))
                {
                    EraseUsbExtractionData();
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Reads the advance USB extraction data.
        /// </summary>
        /// <param name="devInfo">The dev info.</param>
        public void ReadAdvanceUSBExtractionData(DeviceInfo devInfo)
        {
            try
            {
                EXTRACTION_SUMMARY_INFO asExtrSumInfo = new EXTRACTION_SUMMARY_INFO();

                PCMIADevice.struct_ExtUpLoadHeader extUpHeader = new PCMIADevice.struct_ExtUpLoadHeader();
                if (devInfo != null)
                {
                    // All three lists are replaced on every call, so earlier results are dropped
                    // even when no folder is found.
                    devInfo.AdvancePCExtractHdrs = new List<PCMIADevice.struct_ExtUpLoadHeader>();
                    devInfo.AdvancePCExtractSumm = new List<EXTRACTION_SUMMARY_INFO>();
                    devInfo.AdvanceDownloadedFileNames = new List<string>();
                    // The DOWNLOAD folder comes first; DATAEXT is searched only when DOWNLOAD does
                    // not exist, not when it is empty.
                    string EXTR_DirectoryName = devInfo.USBDrive + "\\" + "CARRIER" + "\\" + "DOWNLOAD\\";
                    if (Directory.Exists(EXTR_DirectoryName))
                    {
                        // The search covers subfolders too, and the header, summary and name lists
                        // are appended together, so index i refers to the same file in each. For
                        // example, three .DCX files give three entries in every list.
                        foreach (string file in Directory.GetFiles(EXTR_DirectoryName, "*.DCX", SearchOption.AllDirectories))
                        {
                            extUpHeader = new PCMIADevice.struct_ExtUpLoadHeader();

                            GetExtrInfo(ref extUpHeader, file);
                            devInfo.AdvancePCExtractHdrs.Add(extUpHeader);
                            asExtrSumInfo = new EXTRACTION_SUMMARY_INFO();
                            // The summary for a .DCX file comes from the device object rather than
                            // from ZAXConverter, which the .ZDX reader uses.
                            objPCMDevice.GetSummaryAdvanceUSBDcxFiles(file, out asExtrSumInfo);

                            devInfo.AdvancePCExtractSumm.Add(asExtrSumInfo);
                            devInfo.AdvanceDownloadedFileNames.Add(file);
                        }
                    }
                    else
                    {
                        EXTR_DirectoryName = devInfo.USBDrive + "\\" + "CARRIER" + "\\" + "DATAEXT\\";
                        if (Directory.Exists(EXTR_DirectoryName))
                        {
                            foreach (string file in Directory.GetFiles(EXTR_DirectoryName, "*.DCX", SearchOption.AllDirectories))
                            {
                                extUpHeader = new PCMIADevice.struct_ExtUpLoadHeader();

                                GetExtrInfo(ref extUpHeader, file);
                                devInfo.AdvancePCExtractHdrs.Add(extUpHeader);
                                asExtrSumInfo = new EXTRACTION_SUMMARY_INFO();
                                objPCMDevice.GetSummaryAdvanceUSBDcxFiles(file, out asExtrSumInfo);

                                devInfo.AdvancePCExtractSumm.Add(asExtrSumInfo);
                                devInfo.AdvanceDownloadedFileNames.Add(file);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception part-way through leaves the lists holding only the files read
                // before it.
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Reads the USB extraction data.
        /// </summary>
        /// <param name="devInfo">The dev info.</param>
        public void ReadUSBExtractionData(DeviceInfo devInfo)
        {
            try
            {
                EXTRACTION_SUMMARY_INFO asExtrSumInfo = new EXTRACTION_SUMMARY_INFO();

                PCMIADevice.struct_ExtUpLoadHeader extUpHeader = new PCMIADevice.struct_ExtUpLoadHeader();
                ZAXConverter objRenritiaDCX = new ZAXConverter();
                if (devInfo != null)
                {
                    // This mirrors the advance reader but fills the non-advance lists and looks
                    // for .ZDX files.
                    devInfo.PCExtractHdrs = new List<PCMIADevice.struct_ExtUpLoadHeader>();
                    devInfo.PCExtractSumm = new List<EXTRACTION_SUMMARY_INFO>();
                    devInfo.DownloadedFileNames = new List<string>();
                    string EXTR_DirectoryName = devInfo.USBDrive + "\\" + "CARRIER" + "\\" + "DOWNLOAD\\";
                    if (Directory.Exists(EXTR_DirectoryName))
                    {
                        foreach (string file in Directory.GetFiles(EXTR_DirectoryName, "*.ZDX", SearchOption.AllDirectories))
                        {
                            extUpHeader = new PCMIADevice.struct_ExtUpLoadHeader();

                            GetExtrInfo(ref extUpHeader, file);
                            devInfo.PCExtractHdrs.Add(extUpHeader);
                            asExtrSumInfo = new EXTRACTION_SUMMARY_INFO();
                            // Summaries come from the static ZAXConverter method, and each one is
                            // paired by index with its header and file name.
                            ZAXConverter.GetExtractSumm(file, out asExtrSumInfo);

                            devInfo.PCExtractSumm.Add(asExtrSumInfo);
                            devInfo.DownloadedFileNames.Add(file);
                        }
                    }
                    else
                    {
                        EXTR_DirectoryName = devInfo.USBDrive + "\\" + "CARRIER" + "\\" + "DATAEXT\\";
                        if (Directory.Exists(EXTR_DirectoryName))
                        {
                            foreach (string file in Directory.GetFiles(EXTR_DirectoryName, "*.ZDX", SearchOption.AllDirectories))
                            {
                                extUpHeader = new PCMIADevice.struct_ExtUpLoadHeader();

                                GetExtrInfo(ref extUpHeader, file);
                                devInfo.PCExtractHdrs.Add(extUpHeader);
                                asExtrSumInfo = new EXTRACTION_SUMMARY_INFO();
                                ZAXConverter.GetExtractSumm(file, out asExtrSumInfo);

                                devInfo.PCExtractSumm.Add(asExtrSumInfo);
                                devInfo.DownloadedFileNames.Add(file);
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
        /// Gets the extr info.
        /// </summary>
        /// <param name="extrUpHeader">The extr up header.</param>
        /// <param name="file">The file.</param>
        private void GetExtrInfo(ref PCMIADevice.struct_ExtUpLoadHeader extrUpHeader, string file)
        {
            try
            {
                // The extension is lowered before comparing, so .ZDX and .zdx are treated alike;
                // any other extension leaves the header unchanged.
                if ((Path.GetExtension(file).ToLower() == ".zdx"))
                {
                    // read date from the parent folder.
                    FileInfo fInfo = new FileInfo(file);
                    DirectoryInfo dInfo = fInfo.Directory;
                    // Characters 2–3 of the parent folder name give the year (added to 2000), 4–5
                    // the month and 6–7 the day. The name needs at least eight characters with
                    // digits there.
                    int intIndex = 2;
                    string stDate = dInfo.Name.Substring(intIndex, 2);
                    int intYear = 2000 + int.Parse(stDate);
                    intIndex = intIndex + 2;
                    stDate = dInfo.Name.Substring(intIndex, 2);
                    int intMonth = int.Parse(stDate);
                    intIndex = intIndex + 2;
                    stDate = dInfo.Name.Substring(intIndex, 2);
                    int intDate = int.Parse(stDate);
                    // A short name, non-digits or an impossible date throws in Substring,
                    // int.Parse or the DateTime constructor. The catch then leaves
                    // DateTimeInSeconds as it was.
                    DateTime dGenDate = new DateTime(intYear, intMonth, intDate);
                    extrUpHeader.DateTimeInSeconds = Utilities.UnmanagedDateTimeConvertor(dGenDate);
                }
                else if ((Path.GetExtension(file).ToLower() == ".dcx"))
                {
                    FileInfo fInfo = new FileInfo(file);

                    // .dcx files have no dated folder, so their file-system creation time is
                    // converted instead.
                    DateTime date = fInfo.CreationTime;
                    extrUpHeader.DateTimeInSeconds = Utilities.UnmanagedDateTimeConvertor(date);
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Deletes the file in USB.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        private bool DeleteFileInUSB(string fileName)
        {
            try
            {
                bool blnDelete = false;
                TabStripPage pg = tabStrip1.Pages[tabStrip1.SelectedPage.Key];
                #region Find the Selected Device
                //For Advance USB
                DeviceInfo objDeviceInfo = pg.Tag as DeviceInfo;
                #endregion

                // Only a Yes answer erases anything; No returns false with no message.
                if (DialogResult.Yes == MessageBox.Show(MessageResource.SureWantoDeleteSetFile, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    ShowStatus(pg, MessageResource.ErasingCardData);
                    // The erase is done by objUSBDevice for the page's device; the local list is
                    // only updated when it reports success.
                    if (objUSBDevice.EraseIntelisetFile(fileName, objDeviceInfo))
                    {
                        #region Display message
                        //Cleaning the file Details
                        FileInfo file = new FileInfo(fileName);
                        // The first USBFileNames entry whose name equals the given name is
                        // removed, so a later write no longer finds it as an existing file.
                        for (int index = 0; index < objDeviceInfo.USBFileNames.Count; index++)
                        {
                            if (objDeviceInfo.USBFileNames[index].Name == fileName)
                            {
                                objDeviceInfo.USBFileNames.RemoveAt(index);
                                break;
                            }
                        }
                        MessageBox.Show(MessageResource.SuccessDeletedSetFile, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        blnDelete = true;
                        #endregion
                    }
                    else
                    {
                        MessageBox.Show(MessageResource.EraseSetfilefailed, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        blnDelete = false;
                    }
                }
                // The method returns true only after a confirmed, successful erase; an exception
                // returns false after it is logged.
                return blnDelete;
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
                return false;
            }
        }
    }
}
