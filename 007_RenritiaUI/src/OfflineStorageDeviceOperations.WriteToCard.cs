/*
 * Writes a chosen settings or .bex file from the PC to the selected offline storage card, and
 * refreshes the current device page. The write handler finds the device and its tree, list and
 * button controls from the selected tab page. It takes a path either passed in as the sender or
 * picked through a tree node or file dialog. It then checks the file against the card type and its
 * contents, stages .set/.txt files in the temp folder and hands the path to WriteFile. The two
 * check methods compare a device's card type or subtype with an expected value and ask the user to
 * confirm a mismatch. Shared state includes strSavedFilePath, Utilities.bexFilePath,
 * device.fileNames and isWrite.
 */
#region NameSpaces

using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.TabStrip;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.DataLink;
using Renritia.Driver;
#endregion

namespace Renritia.UI
{
    public partial class OfflineStorageDeviceOperations : BaseForm
    {

        #region UI Events

        #region Private Methods
        /// <summary>
        /// This will check SmartSever subtype
        /// </summary>
        /// <returns></returns>
        private bool CheckForCurrentSmartSetSubType(DeviceInfo Device, enum_SmartSetSubType smartSetSubType)
        {
            try
            {
                bool blnResult = true;
                string operationMessage = string.Empty;
                // A matching subtype returns true without a prompt. On a mismatch the user
                // decides: OK keeps true and Cancel returns false.
                if (Device.cardSubType != smartSetSubType)
                {
                    operationMessage = MessageResource.SetUpSelectedIsDifferent;
                    // The resource text holds a literal backslash followed by n, so it is turned
                    // into a real newline for the message box to break the line.
                    if (operationMessage.Contains("\\n")) operationMessage = operationMessage.Replace("\\n", "\n");
                    if (MessageBox.Show(operationMessage, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    {
                        blnResult = false;
                    }
                }
                return blnResult;
            }
            catch (Exception e)
            {
                // Any exception is logged and treated as a refusal, so callers never go on after a
                // failure here.
                ZenithExceptionHandler.LogExceptions(e);
                return false;
            }
        }

        /// <summary> 
        /// This will check Current Card Type 
        /// </summary>
        /// <param name="Device"></param>
        /// <returns></returns>
        private bool CheckForCurrentCardType(DeviceInfo Device, enum_CardType cardType)
        {
            try
            {
                bool blnResult = true;
                string operationMessage = string.Empty;
                // Same flow as the subtype check, but compares cardType. A match returns true
                // silently, Cancel on a mismatch returns false.
                if (Device.cardType != cardType)
                {
                    operationMessage = MessageResource.SetUpSelectedIsDifferent;
                    if (operationMessage.Contains("\\n")) operationMessage = operationMessage.Replace("\\n", "\n");
                    if (MessageBox.Show(operationMessage, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    {
                        blnResult = false;
                    }
                }
                return blnResult;
            }
            catch (Exception e)
            {
                ZenithExceptionHandler.LogExceptions(e);
                return false;
            }
        }

        /// <summary>
        /// This is to open file and write it to the PC card.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnWriteToCard_Click(object sender, EventArgs e)
        {
            try
            {
                // Returns silently, with no message, while UIManager.ReadWriteFlag is set.
                if (UIManager.ReadWriteFlag)
                    return;
                string strWriteFilePath = "";
                // A write-protected card stops the write before any control lookup or file dialog.
                if (Renritia.Common.Utilities.glblnIsWriteProtected)
                {
                    MessageBox.Show(MessageResource.OperationCanNotPCCardIsWriteProtected, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                ActiproSoftware.UIStudio.TabStrip.TabStripPage tp = tabStrip1.Pages[tabStrip1.SelectedPage.Key];
                DeviceInfo device = tp.Tag as DeviceInfo;
                TreeView tvFiles = null;
                ListBox lstFiles = null;
                System.Windows.Forms.Button btnWriteToCard = null;
                // Advance USB devices use a different page, found by GetAdvanceUSBTabPage, whose
                // controls are found by name. The global advance-operation flag is set before that
                // page is taken.
                if (IsAdvanceUSB(device))
                {
                    Renritia.Common.Utilities.glblnIsAdvanceUSBOperation = true;
                    tp = GetAdvanceUSBTabPage();
                    device = tp.Tag as DeviceInfo;
                    tvFiles = tp.Controls["tableLayoutPanel5"].Controls["grpBoxSettingsFolder"].Controls["tvSetFolder"] as TreeView;
                    lstFiles = tp.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lstFiles"] as ListBox;
                    btnWriteToCard = tp.Controls["tableLayoutPanel5"].Controls["grpBoxSettingsFolder"].Controls["btnWriteToCard"] as System.Windows.Forms.Button;
                }
                else
                {
                    // Other cards locate controls by fixed child indexes. Reordering these
                    // controls in the designer changes what the casts find, and a wrong type
                    // yields null.
                    tvFiles = tp.Controls[0].Controls[2].Controls[0].Controls[1] as TreeView;
                    lstFiles = tp.Controls[0].Controls[2].Controls[1].Controls[2] as ListBox;
                    btnWriteToCard = tp.Controls[0].Controls[2].Controls[0].Controls[0] as System.Windows.Forms.Button;
                }
          // A string sender is treated as the file path itself. That path skips the dialog, the
          // tree lookup and every file check below, and goes straight to WriteFile.
          if (sender.GetType().FullName == "System.String")
                {
                    strWriteFilePath = sender as string;
                }
                else
                {
                    OpenFileDialog openFileDialog1 = new OpenFileDialog();
                    openFileDialog1.Multiselect = false;
                    openFileDialog1.RestoreDirectory = true;
                    openFileDialog1.Title = MessageResource.Open;

                    // The filter and start folder depend on the card type. SMARTSET_ONLY offers
                    // .set and .bex, EdMetric offers only .bex, and any other type offers .set and
                    // .txt.
                    if (device.cardType == enum_CardType.SMARTSET_ONLY)
                    {
                        openFileDialog1.Filter = ".SET File (*.set)|*.set|Bex files (*.bex)|*.bex";
                        // The SMARTSET_ONLY branch tests strSavedFilePath but starts in
                        // Utilities.bexFilePath when it is set.
                        if (string.IsNullOrEmpty(strSavedFilePath))
                        {
                            openFileDialog1.InitialDirectory = AppSettingsFolder;
                        }
                        else
                        {
                            openFileDialog1.InitialDirectory = Renritia.Common.Utilities.bexFilePath;
                        }
                    }
                    else if (device.cardType == enum_CardType.EdMetric)
                    {
                        openFileDialog1.Filter = "Bex files (*.bex)|*.bex";
                        if (string.IsNullOrEmpty(Renritia.Common.Utilities.bexFilePath))
                        {
                            openFileDialog1.InitialDirectory = AppBEXFolder;
                        }
                        else
                        {
                            openFileDialog1.InitialDirectory = Renritia.Common.Utilities.bexFilePath;
                        }
                    }
                    else
                    {
                        openFileDialog1.Filter = ".SET files (*.set)|*.set|Text files (*.txt)|*.txt";
                        if (string.IsNullOrEmpty(strSavedFilePath))
                        {
                            openFileDialog1.InitialDirectory = AppSettingsAdvanceFolder;
                        }
                        else
                        {
                            openFileDialog1.InitialDirectory = strSavedFilePath;
                        }
                    }

                    // A selected tree node below the root supplies the path as its parent's Tag
                    // plus the node text, and the dialog is not shown. The dialog opens only when
                    // no node is selected, and Cancel ends the click.
                    if (tvFiles.SelectedNode != null)
                    {
                        if (!string.IsNullOrEmpty(tvFiles.SelectedNode.Text))
                        {
                            if (tvFiles.SelectedNode.Level != 0)
                            {
                                openFileDialog1.InitialDirectory = tvFiles.SelectedNode.Parent.Tag.ToString();
                                openFileDialog1.FileName = (tvFiles.SelectedNode.Parent.Tag as string) + @"\" + tvFiles.SelectedNode.Text;
                            }
                        }
                    }
                    else
                    {
                        if (openFileDialog1.ShowDialog() != DialogResult.OK)
                            return;
                    }

                    // The chosen path is kept both in the form field and in the shared
                    // Utilities.bexFilePath, which the start-folder choice above reads on the next
                    // click.
                    strWriteFilePath = openFileDialog1.FileName;
                    strSavedFilePath = openFileDialog1.FileName;
                    Renritia.Common.Utilities.bexFilePath = strSavedFilePath;
                    // An empty FileName here means a node was selected but did not fill the path,
                    // so the path is rebuilt from the node. Without a usable node the user is
                    // asked to select a file.
                    if (string.IsNullOrEmpty(strWriteFilePath))
                    {
                        if (tvFiles.SelectedNode != null && !string.IsNullOrEmpty(tvFiles.SelectedNode.Text))
                        {
                            strWriteFilePath = (tvFiles.SelectedNode.Parent.Tag as string) + @"\" + tvFiles.SelectedNode.Text;
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(MessageResource.SelectAFile, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    FileInfo writeFileInfo = new FileInfo(strWriteFilePath);
                    if (!writeFileInfo.Exists)
                    {
                        System.Windows.Forms.MessageBox.Show(MessageResource.FileDoesntExist, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // Operator precedence makes this reject a .bex file on an AdvancedSet card, or
                    // a .set or .txt file on an EdMetric card. These extension tests are
                    // case-sensitive.
                    if (writeFileInfo.Extension == ".bex" && device.cardType == enum_CardType.AdvancedSet || ((writeFileInfo.Extension == ".set" || writeFileInfo.Extension == ".txt") && device.cardType == enum_CardType.EdMetric) && (writeFileInfo.Extension != ".bex" || writeFileInfo.Extension != ".set" || writeFileInfo.Extension != ".txt"))
                    {
                        System.Windows.Forms.MessageBox.Show(MessageResource.InvalidFileType, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    // Only .set and .txt files, compared in lower case, are checked by content and
                    // staged. .bex files go to the SMARTSET_ONLY branch below or straight to the
                    // write.
                    if (writeFileInfo.Extension.ToLower() == ".set" || writeFileInfo.Extension.ToLower() == ".txt")
                    {
                        int SetCompatibility = 0;
                        // If ISZenithDotSetFile reports true, the write is refused with the
                        // write-failed message. Its SetCompatibility output is not used.
                        if (ISZenithDotSetFile(writeFileInfo.FullName, out SetCompatibility))
                        {
                            MessageBox.Show(MessageResource.PCCardOpsWriteFailed, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        byte[] ConfigurationFileBytes;
                        // The whole file is read into memory so ValidateAdvancedSetFile can
                        // inspect its bytes.
                        using (FileStream inStream = new FileStream(writeFileInfo.FullName, FileMode.Open, FileAccess.Read))
                        {
                            ConfigurationFileBytes = new byte[inStream.Length];
                            inStream.Read(ConfigurationFileBytes, 0, (int)inStream.Length);
                        }
                        string fileValidationResult = string.Empty;
                        // An InvalidSettingsFile exception is swallowed, which leaves the result
                        // empty. The empty-result branch below then reports the write failure.
                        try
                        {
                            fileValidationResult = ValidateAdvancedSetFile(ConfigurationFileBytes);
                        }
                        catch (InvalidSettingsFile)
                        {
                        }
                        // A result of "13" shows the standard-set message and stops. An empty
                        // result shows the write-failed message. Any other value lets the write go
                        // on.
                        if (fileValidationResult == "13")
                        {
                            System.Windows.Forms.MessageBox.Show(MessageResource.StdSetFilesNotValidForPCCardOperations, "SelbeRel", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        else if (string.IsNullOrEmpty(fileValidationResult))
                        {
                            System.Windows.Forms.MessageBox.Show(MessageResource.PCCardOpsWriteFailed, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        // The device's file list and the visible list box are both cleared, so the
                        // new file becomes the only staged entry.
                        device.fileNames.Clear();
                        lstFiles.Items.Clear();

                        // Copy the file to the temp folder before writing it onto the PC card.
                        string strTmpDir = AppTMPFolder + device.deviceID.ToString() + "_" + writeFileInfo.Name;
                        // The copy overwrites an earlier staged copy. For example, device ID 3
                        // with a.set is copied to AppTMPFolder + "3_a.set", while only "a.set" is
                        // added to fileNames.
                        File.Copy(strWriteFilePath, strTmpDir, true);
                        device.fileNames.Add(writeFileInfo.Name);
                    }
                    else if (device.cardType == enum_CardType.SMARTSET_ONLY && device != null && lstFiles != null)
                    {
                        if (device.fileNames != null || lstFiles.Items != null)
                        {
                            device.fileNames.Clear();
                            if (lstFiles.Items.Count > 0)
                            {
                                device.fileNames.Add(lstFiles.Items[0].ToString());
                            }
                        }
                    }
                }
                // The button's Tag keeps the last written path. This runs for string senders as
                // well, where strWriteFilePath came directly from the caller.
                btnWriteToCard.Tag = strWriteFilePath;
                FileInfo fInfo = new FileInfo(strWriteFilePath);

                // The status text is shown on the page resolved above, which for advance USB is
                // the advance page.
                ShowStatus(tp, MessageResource.WrittingFileToPCCard);
                // isWrite is set before WriteFile is called. WriteFile gets the path and a null
                // second argument.
                isWrite = true;

                WriteFile(strWriteFilePath, null);
                // An audit entry is recorded only after WriteFile returns without throwing. It
                // passes privilege code 71 and its Privileges enum name.
                AuditHandler.AuditLog(((Privileges)71).ToString(), 71);
            }
            catch (Exception ex)
            {
                // Any failure is logged and the user is told the write failed.
                ZenithExceptionHandler.LogExceptions(ex);
                // The user sees a generic write-failed error, whichever step threw.
                MessageBox.Show(MessageResource.PCCardOpsWriteFailed, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Refresh the PC Card if Settings Window is open to Set UP/Save PC Card
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefreshCurrDevice_Click(object sender, EventArgs e)
        {
            try
            {
                // With no selected page the click does nothing.
                ActiproSoftware.UIStudio.TabStrip.TabStripPage tp = tabStrip1.SelectedPage;
                if (tp != null)
                {
                    DeviceInfo device = tp.Tag as DeviceInfo;
                    // For advance USB, the page to refresh becomes the inner tabStrip2 page
                    // matching its selection, "ADVANCE" or "APX". Any other key keeps the outer
                    // page, while device still comes from the outer page's Tag.
                    if (IsAdvanceUSB(device))
                    {
                        ActiproSoftware.UIStudio.TabStrip.TabStrip tabStripAdvance = (tp.Controls["tabStrip2"] as ActiproSoftware.UIStudio.TabStrip.TabStrip);
                        if (tabStripAdvance != null)
                        {
                            if (tabStripAdvance.SelectedPage.Key == "ADVANCE")
                            {
                                tp = tabStripAdvance.Pages["ADVANCE"];
                            }
                            else if (tabStripAdvance.SelectedPage.Key == "APX")
                            {
                                tp = tabStripAdvance.Pages["APX"];
                            }
                        }
                    }
                    // If CheckDependentWindow returns false, the refresh stops before the device
                    // info is reset.
                    if (!CheckDependentWindow(device))
                        return;
                    // Device info is reinitialized before the page is redrawn, so RefreshPage
                    // shows the reset state.
                    InitializingDeviceInfo(device);
                    RefreshPage(tp, null);
                }
            }
            catch (Exception ex)
            {
                // Unlike the write handler, failures here go through HandleException instead of
                // the write-failed message.
                HandleException(ex);
            }
        }
        #endregion
    }
}
#endregion
