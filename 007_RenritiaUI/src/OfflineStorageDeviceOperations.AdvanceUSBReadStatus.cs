/*
 * Refreshes a device tab page after an advanced USB read and builds the settings and program
 * folder trees shown beside it. UpdateReadAdvanceUSBStatus takes the page and the DeviceInfo that
 * was read. It finds controls through their nested panel names and resets the tree, list and link
 * layout. It then switches on the card type to set labels, links and list lines, appends the
 * device's file names and clears the progress display. The two Usb folder-node builders each add
 * one root node for a folder on disk, add child entries through AddFiles, and enable the write
 * button when at least one entry is added. Every method logs and swallows exceptions, so a failure
 * leaves the page partly updated.
 */
namespace Renritia.UI
{
    #region Using directives
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using ActiproSoftware.UIStudio.TabStrip;
    using Renritia.Common;
    using Renritia.Common.Resources;
    using Renritia.Controls;
    using Renritia.DataLink;
    #endregion Using directives

    /// <summary>
    /// <seealso cref="Form"/>
    /// Offline Device Read Advanced functionality
    /// </summary>
    public partial class OfflineStorageDeviceOperations : BaseForm
    {
        #region UpdateReadAdvanceUSBStatus

        /// <summary>
        /// UpdateReadAdvanceUSBStatus
        /// </summary>
        /// <param name="o">sender</param>
        /// <param name="objdev">eargs</param>
        void UpdateReadAdvanceUSBStatus(object o, object objdev)
        {
            // Any exception lands in the catch below and is only logged, so controls changed
            // before the failure keep their new state. This includes a null from a failed cast or
            // a control name that cannot be found.
            try
            {
                // Both arguments arrive as object, and the as casts give null for any other type.
                // The device is kept in page.Tag, tying the read result to its tab page.
                DeviceInfo device = objdev as DeviceInfo;
                TabStripPage page = o as TabStripPage;
                page.Tag = device;

                // Starts empty so the Count checks and the final loop still work when the device
                // has no file list. A present list replaces it by reference, not as a copy.
                List<string> lstFileHolder = new List<string>();
                // Each control is reached by walking named nested panels. ControlCollection's
                // string indexer returns null for a missing name, so a renamed intermediate panel
                // makes the chained lookup throw.
                var pbStatus = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpboxStatus"].Controls["pbStatus"] as ProgressBar;
                var lblStatusText = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpboxStatus"].Controls["lblStatusText"] as Label;
                var labelCardType = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpboxCardInfo"].Controls["ValCardType"] as Label;
                var labelVersion = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpboxCardInfo"].Controls["ValSoftwareVersion"] as Label;
                var labelVersionText = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpboxCardInfo"].Controls["lblSoftwareVersion"] as Label;
                var lblDownloads = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["gbExtractData"].Controls["lblDownloads"] as Label;
                var lblFilename = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lblFileName"] as Label;
                var grbSettingsFolder = page.Controls["tableLayoutPanel5"].Controls["grpBoxSettingsFolder"] as GroupBox;
                var grpBoxEditPCCardData = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"] as GroupBox;
                var lnkCreateConfig = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lnkCreateConfig"] as LinkLabel;
                var lnkCreateIntelliSet = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lnkCreateIntelliSet"] as LinkLabel;
                var lnkCreateMaint = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lnkCreateMaint"] as LinkLabel;
                var lnkEditFile = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lnkEditFile"] as LinkLabel;
                var lnkViewSetFile = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lnkViewSetFile"] as LinkLabel;
                var lnkEraseCard = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["gbExtractData"].Controls["lnkEraseCard"] as LinkLabel;
                var lnkDownloads = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["gbExtractData"].Controls["lnkDownloads"] as LinkLabel;
                var lnkCreateFile = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lnkCreateFile"] as LinkLabel;
                LinkLabel lnkCreateFile2 = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lnkCreateFile2"] as LinkLabel;
                var lnkEditFile2 = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lnkEditConfCard"] as LinkLabel;
                var lnkWritePrgmToCard = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lnkWritePrgmToCard"] as LinkLabel;
                var lstFiles = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lstFiles"] as ListBox;
                var treeView = page.Controls["tableLayoutPanel5"].Controls["grpBoxSettingsFolder"].Controls["tvSetFolder"] as TreeView;
                var btnWriteToCard = page.Controls["tableLayoutPanel5"].Controls["grpBoxSettingsFolder"].Controls["btnWriteToCard"] as Button;
                var refreshBtn = page.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpboxCardInfo"].Controls["btnRefreshCurrDevice"] as Button;
                // Resets the list to its default bounds (x 56, y 39, 350 by 36) on every call,
                // because the extraction and option cases below move and resize it.
                lstFiles.SetBounds(56, 39, 350, 36);
                EnablingUIControls();
                // Only a non-null device with a non-null file list replaces the empty holder.
                if (device != null && device.fileNames != null)
                {
                    lstFileHolder = device.fileNames;
                }

                // The write button starts disabled, and the tree is emptied so nodes from a
                // previous read are not kept when the nodes are rebuilt below.
                btnWriteToCard.Enabled = false;
                treeView.Nodes.Clear();
                // SMARTSET_ONLY, CONFIG_ONLY, MAINTENANCE and PROGRAM_AND_CONFIG cards get a
                // settings folder node.
                if ((device.cardType == enum_CardType.SMARTSET_ONLY || device.cardType == enum_CardType.CONFIG_ONLY || device.cardType == enum_CardType.MAINTENANCE || device.cardType == enum_CardType.PROGRAM_AND_CONFIG))
                {
                    CreateSETFolderNode(treeView, page, device);
                }

                // PROGRAM_AND_CONFIG matches both this test and the one above, so its tree shows
                // both nodes, settings first.
                if (device.cardType == enum_CardType.PROGRAM_ONLY || device.cardType == enum_CardType.PROGRAM_AND_CONFIG)
                {
                    CreateBEXFolderNode(treeView, page, device);
                }

                treeView.MouseDown += new MouseEventHandler(tvSetFolder1_Mousedown);

                // Puts the create and edit links back on their default row (y 93). The MAINTENANCE
                // case moves them down to y 143, and without this reset a page that once showed a
                // maintenance card would keep that layout.
                lnkCreateFile.Location = new Point(56, 93);
                lnkEditFile.Location = new Point(245, 93);

                // Clearing the list here, before the switch, lets the option cases write their
                // summary lines first, with the device's file names appended after them at the
                // end.
                DiableAllUIInformation();
                lstFiles.Items.Clear();

                // When the read came from a download click, every card type except EXTRACTION gets
                // its edit group and write button disabled. Links inside a disabled group box stay
                // unusable even when the switch later sets them Enabled.
                if (UIManager.FromDownloadClick && device.cardType != enum_CardType.EXTRACTION)
                {
                    grpBoxEditPCCardData.Enabled = false;
                    btnWriteToCard.Enabled = false;
                }

                if (lblDownloads != null)
                {
                    // Index {1} is the resource caption and {0} the count, so a caption C with 3
                    // extractions gives "C: 3".
                    lblDownloads.Text = string.Format("{1}: {0}", device.advanceNumberOfExtractions, ControlResource.OfflineStorageDevice_lblNoOfDwnlds);
                }

                if (lnkDownloads != null)
                {
                    // The download and erase links are shown and enabled again on every refresh.
                    // The check below turns them off when nothing has been extracted.
                    lnkDownloads.Text = ElementResource.Download;
                    lnkDownloads.Enabled = true;
                    lnkDownloads.Visible = true;
                }

                if (lnkEraseCard != null)
                {
                    lnkEraseCard.Text = ElementResource.Erase;
                    lnkEraseCard.Enabled = true;
                    lnkEraseCard.Visible = true;
                }

                // A count of zero or below disables both links, leaving them visible but greyed.
                if (device != null && device.advanceNumberOfExtractions < 1)
                {
                    if (lnkDownloads != null)
                    {
                        lnkDownloads.Enabled = false;
                    }

                    if (lnkEraseCard != null)
                    {
                        lnkEraseCard.Enabled = false;
                    }
                }

                // Each case sets the type label from a resource string with "Card" replaced by
                // "USB". Replace is ordinal and case-sensitive, so a resource text without the
                // exact word "Card" passes through unchanged.
                switch (device.cardType)
                {
                    case enum_CardType.PROGRAM_AND_CONFIG:
                        {
                            labelCardType.Text = ElementResource.ProgramAndIntellisetCard.Replace("Card", "USB");
                            labelVersionText.Visible = true;
                            // A version that is empty or only whitespace shows as "00.00.00".
                            // Otherwise its trimmed form is shown, so " 01.02.03 " becomes
                            // "01.02.03".
                            labelVersion.Text = string.IsNullOrEmpty(device.advanceSoftwareVersion.Trim()) ? "00.00.00" : device.advanceSoftwareVersion.Trim();
                            labelVersion.Visible = true;
                            lnkCreateFile.Text = MessageResource.CreateNew + " " + ElementResource.Intelliset;
                            lnkCreateFile.Visible = true;
                            lnkCreateFile.Enabled = true;
                            // The edit and view links appear only when the device reported at
                            // least one file name. With none, those two are hidden, while the
                            // second edit link keeps the state earlier calls gave it.
                            if (lstFileHolder.Count > 0)
                            {
                                lnkEditFile.Text = MessageResource.Edit + " " + ElementResource.Intelliset;
                                lnkEditFile.Visible = true;
                                lnkEditFile.Enabled = true;
                                lnkEditFile2.Visible = true;
                                lnkEditFile2.Enabled = true;

                                lnkViewSetFile.Text = ElementResource.ViewIntellisetFile;
                                lnkViewSetFile.Visible = true;
                                lnkViewSetFile.Enabled = true;
                            }
                            else
                            {
                                lnkEditFile.Visible = false;
                                lnkViewSetFile.Visible = false;
                            }

                            lnkCreateFile2.Text = MessageResource.CreateNew + " " + ElementResource.Configuration;
                            lnkCreateFile2.Enabled = true;
                            lnkCreateFile2.Visible = true;
                            // Among the shown cases, only this card type gets the program-write
                            // link. Its folder group is captioned for both settings and programs.
                            lnkWritePrgmToCard.Visible = true;
                            lnkWritePrgmToCard.Enabled = true;
                            grbSettingsFolder.Visible = true;
                            grbSettingsFolder.Text = ControlResource.PCCardOpterations_SettingsAndProgramsFolder;
                        }

                        break;
                    case enum_CardType.SMARTSET_ONLY:
                    case enum_CardType.CONFIG_ONLY:
                        {
                            // SMARTSET_ONLY and CONFIG_ONLY share this case, and the label depends
                            // only on cardSubType. A CONFIG_ONLY card whose subtype is not
                            // CONFIGURATION is therefore labelled Intelliset.
                            if (device.cardSubType == enum_SmartSetSubType.CONFIGURATION)
                            {
                                labelCardType.Text = ElementResource.Configuration + " USB";
                            }
                            else
                            {
                                labelCardType.Text = ElementResource.Intelliset + " USB";
                            }

                            lnkCreateFile.Text = MessageResource.CreateNew + " " + ElementResource.Intelliset;
                            lnkCreateFile.Visible = true;
                            lnkCreateFile.Enabled = true;

                            // The maintenance-create link is made visible for these cards, but its
                            // Enabled state is not set here.
                            lnkCreateMaint.Visible = true;
                            if (lstFileHolder.Count > 0)
                            {
                                lnkEditFile.Text = MessageResource.Edit + " " + ElementResource.Intelliset;
                                lnkEditFile.Enabled = true;
                                lnkEditFile.Visible = true;
                                lnkEditFile2.Enabled = true;
                                lnkEditFile2.Visible = true;

                                lnkViewSetFile.Text = ElementResource.ViewIntellisetFile;
                                lnkViewSetFile.Visible = true;
                                lnkViewSetFile.Enabled = true;
                            }
                            else
                            {
                                lnkEditFile.Visible = false;
                                lnkViewSetFile.Visible = false;
                            }

                            lnkCreateFile2.Text = MessageResource.CreateNew + " " + ElementResource.Configuration;
                            lnkCreateFile2.Enabled = true;
                            lnkCreateFile2.Visible = true;
                            grbSettingsFolder.Visible = true;
                            grbSettingsFolder.Text = ControlResource.OfflineStorageDevice_grbSettingsFolder;
                        }

                        break;
                    case enum_CardType.MAINTENANCE:
                        {
                            // Maintenance cards reuse the generic create and edit links for
                            // maintenance files. The Intelliset and configuration create links go
                            // above them: Intelliset at y 93, configuration at y 118, and the
                            // moved create and edit pair at y 143.
                            labelCardType.Text = ElementResource.MaintenanceCard.Replace("Card", "USB");
                            lnkCreateFile.Visible = true;
                            lnkCreateFile.Enabled = true;
                            lnkCreateFile.Text = MessageResource.CreateNew + " " + ElementResource.Maintenance;
                            lnkEditFile.Text = MessageResource.Edit + " " + ElementResource.Maintenance;
                            lnkEditFile.Enabled = true;
                            lnkViewSetFile.Text = ElementResource.ViewIntellisetFile;
                            lnkViewSetFile.Enabled = true;

                            lnkCreateIntelliSet.Location = new Point(56, 93);
                            lnkCreateConfig.Location = new Point(56, 118);
                            lnkCreateFile.Location = new Point(56, 143);
                            lnkEditFile.Location = new Point(245, 143);
                            lnkCreateConfig.Visible = true;
                            lnkCreateIntelliSet.Visible = true;
                            // Here the view link stays visible even with no files; only the edit
                            // link depends on the file count.
                            if (lstFileHolder.Count > 0)
                            {
                                lnkEditFile.Visible = true;
                                lnkViewSetFile.Visible = true;
                            }
                            else
                            {
                                lnkEditFile.Visible = false;
                                lnkViewSetFile.Visible = true;
                            }

                            grbSettingsFolder.Visible = true;
                            grbSettingsFolder.Text = ControlResource.OfflineStorageDevice_grbSettingsFolder;
                        }

                        break;
                    case enum_CardType.EXTRACTION:
                        {
                            labelCardType.Text = ElementResource.DownloadCard.Replace("Card", "USB");
                            lstFiles.Visible = true;
                            lstFiles.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                            lstFiles.Location = new Point(56, 49);
                            lstFiles.Size = new Size(300, 39);
                            // The download screen opens only when at least one extraction exists
                            // and LoadDownloadUI is true. The flag is cleared before the call, so
                            // later refreshes do not reopen the screen until the flag is set true
                            // again.
                            if (device != null && device.advanceNumberOfExtractions > 0 && LoadDownloadUI)
                            {
                                LoadDownloadUI = false;
                                LoadPCCardDownloadScreen(device);
                            }

                            // The folder group is hidden for extraction cards, and its caption is
                            // set to a literal string rather than a resource.
                            grbSettingsFolder.Visible = false;
                            grbSettingsFolder.Text = "Data Downloads Folder";
                            break;
                        }

                    case enum_CardType.PROGRAM_ONLY:
                        {
                            labelCardType.Text = ElementResource.ProgramCard.Replace("Card", "USB");
                            labelVersionText.Visible = true;
                            labelVersion.Visible = true;
                            labelVersion.Text = string.IsNullOrEmpty(device.advanceSoftwareVersion.Trim()) ? "00.00.00" : device.advanceSoftwareVersion.Trim();
                            lnkCreateFile.Text = ElementResource.AddMicroSoftware;
                            lnkCreateFile.Enabled = true;
                            lnkCreateFile.Visible = true;
                            if (lblFilename != null)
                            {
                                lblFilename.Visible = false;
                            }

                            grbSettingsFolder.Visible = true;
                            grbSettingsFolder.Text = ControlResource.PCCardOpterations_ProgramsFolder;
                        }

                        break;
                    case enum_CardType.PC_OPTION:
                        {
                            labelCardType.Text = ElementResource.OptionCard.Replace("Card", "USB");
                            lstFiles.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                            lstFiles.Location = new Point(56, 49);
                            // Option cards show a summary instead of files. With maxInstalls 5 and
                            // clicksRemaining 2, the second line reads "5 Click Card, 2
                            // Remaining", where Click, Card and Remaining are the MessageResource
                            // texts.
                            lstFiles.Items.Add(device.optionType + " " + MessageResource.Option + " :");
                            lstFiles.Items.Add(device.maxInstalls.ToString() + " " + MessageResource.Click + " " + MessageResource.Card + ", " + device.clicksRemaining.ToString() + " " + MessageResource.Remaining);
                        }

                        break;
                    case enum_CardType.PC_UNLIMITED_OPTION_UNINSTALL:
                        {
                            // Unlimited options show a single line with no install or click
                            // counts.
                            labelCardType.Text = ElementResource.OptionCard.Replace("Card", "USB");
                            lstFiles.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                            lstFiles.Location = new Point(56, 49);
                            lstFiles.Size = new Size(300, 39);
                            lstFiles.Items.Add(MessageResource.Uninstall + " " + device.optionType + " " + MessageResource.Option + " : " + MessageResource.Unlimited);
                        }

                        break;
                    case enum_CardType.PC_OPTION_UNINSTALL:
                        {
                            labelCardType.Text = ElementResource.OptionCard.Replace("Card", "USB");
                            lstFiles.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                            lstFiles.Location = new Point(56, 49);
                            lstFiles.Size = new Size(300, 39);
                            lstFiles.Items.Add(MessageResource.Uninstall + " " + device.optionType + " " + MessageResource.Option + ":");
                            lstFiles.Items.Add(device.maxInstalls.ToString() + " " + MessageResource.Click + MessageResource.Card + " " + device.clicksRemaining.ToString() + " " + MessageResource.Remaining);
                        }

                        break;
                    case enum_CardType.PC_UNLIMITED_OPTION_FOR_MFG:
                        {
                            labelCardType.Text = ElementResource.OptionCard.Replace("Card", "USB");
                            lstFiles.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                            lstFiles.Location = new Point(56, 49);
                            lstFiles.Size = new Size(300, 39);
                            lstFiles.Items.Add(device.optionType + " " + MessageResource.Option + ": " + MessageResource.Unlimited);
                        }

                        break;
                    // Unformatted devices get only the type label and a hidden file-name label.
                    // The folder group keeps whatever visibility it already had.
                    case enum_CardType.UNFORMATTED:
                        labelCardType.Text = ElementResource.UnformattedCard.Replace("Card", "USB");
                        if (lblFilename != null)
                        {
                            lblFilename.Visible = false;
                        }

                        break;
                    // Any card type not listed above shows "None" and hides the folder group.
                    default:
                        labelCardType.Text = "None";
                        if (lblFilename != null)
                        {
                            lblFilename.Visible = false;
                        }

                        grbSettingsFolder.Visible = false;
                        break;
                }

                // File names follow any option summary lines, in the order the device list holds
                // them.
                for (int i = 0; i < lstFileHolder.Count; i++)
                {
                    string file = lstFileHolder[i];
                    lstFiles.Items.Add(file);
                }

                // Ends the busy display: the progress bar is hidden, its marquee is stopped with a
                // speed of zero, and the status text is emptied. This runs only if nothing above
                // threw.
                pbStatus.Visible = false;
                pbStatus.MarqueeAnimationSpeed = 0;
                lblStatusText.Text = string.Empty;
            }
            catch (Exception ex)
            {
                // Logged and swallowed; the caller sees no error.
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        #endregion UpdateReadAdvanceUSBStatus

        #region CreateUsbSETFolderNode

        /// <summary>
        /// CreateUsbSETFolderNode
        /// </summary>
        /// <param name="tvSetFolder1">TreeView</param>
        /// <param name="page">page</param>
        /// <param name="Device">DeviceInfo</param>
        void CreateUsbSETFolderNode(TreeView tvSetFolder1, TabStripPage page, DeviceInfo Device)
        {
            try
            {
                // The APX subfolder is used only when the settings folder is exactly the common
                // location plus "\SETTINGS\". The == test is ordinal and case-sensitive, so a path
                // that differs only in letter case or in the trailing slash is used unchanged.
                string ApplicationUSBFolder = AppSettingsFolder == Utilities.glCommonFolderLocationString + @"\SETTINGS\" ? AppSettingsFolder + @"APX\" : AppSettingsFolder;

                bool programfolderFlag = false;
                DirectoryInfo directoryInfo = new DirectoryInfo(ApplicationUSBFolder);
                // If the chosen folder is missing, the method falls back to the settings folder
                // itself and sets programfolderFlag. When no APX was appended, both paths are
                // equal and the same folder is checked twice. If it is also missing, the user is
                // told and no node is added.
                if (!directoryInfo.Exists)
                {
                    directoryInfo = new DirectoryInfo(AppSettingsFolder);
                    programfolderFlag = true;
                    if (!directoryInfo.Exists)
                    {
                        MessageBox.Show(MessageResource.SettingFolderDoesntExist);
                        return;
                    }
                }

                // The write button sits under a different panel path here than in
                // UpdateReadAdvanceUSBStatus. A missing control yields null, and the first Enabled
                // assignment then throws into the catch.
                var btnWriteToCard = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpSetingWritToCard"].Controls["btnWriteToDevice"] as Button;

                TreeNode tnFileNameNode = new TreeNode();
                tnFileNameNode.Text = ControlResource.OfflineStorageDevice_tnCreateUsbSETFolderNode;
                // The tooltip names the folder actually listed: the plain settings path after a
                // fallback, the APX path otherwise.
                if (programfolderFlag)
                {
                    tnFileNameNode.ToolTipText = ".SET " + MessageResource.Files + "(" + Utilities.glCommonFolderLocationString + @"\settings)";
                }
                else
                {
                    tnFileNameNode.ToolTipText = ".SET " + MessageResource.Files + "(" + Utilities.glCommonFolderLocationString + @"\settings\APX)";
                }

                // Image index 4 is used for the normal, selected and state images, so the folder
                // icon does not change on selection.
                tnFileNameNode.ImageIndex = 4;
                tnFileNameNode.ContextMenuStrip = contextMenuStrip1;
                tnFileNameNode.SelectedImageIndex = 4;
                tnFileNameNode.StateImageIndex = 4;
                // Tag carries the listed folder path with the node. After a fallback it is built
                // from the common location with a lowercase "settings" rather than taken from
                // AppSettingsFolder.
                if (programfolderFlag)
                {
                    tnFileNameNode.Tag = Utilities.glCommonFolderLocationString + @"\settings";
                }
                else
                {
                    tnFileNameNode.Tag = ApplicationUSBFolder;
                }

                // The root node is added before the files are read, so an empty folder still shows
                // the node, with the write button disabled.
                tvSetFolder1.Nodes.Add(tnFileNameNode);
                FileInfo[] filesList = directoryInfo.GetFiles("*.set");
                if (filesList.Length == 0)
                {
                    btnWriteToCard.Enabled = false;
                    return;
                }

                // Each .set file is added by name only under the root node, and the button is
                // enabled once any file exists.
                foreach (FileInfo subDir in filesList)
                {
                    AddFiles(subDir.Name, tnFileNameNode, tvSetFolder1);
                    btnWriteToCard.Enabled = true;
                }

                tvSetFolder1.ExpandAll();
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        #endregion CreateUsbSETFolderNode

        #region CreateUsbProgramFolderNode

        /// <summary>
        /// CreateUsbProgramFolderNode
        /// </summary>
        /// <param name="tvSetFolder1">TreeView</param>
        /// <param name="page">page</param>
        /// <param name="Device">DeviceInfo</param>
        void CreateUsbProgramFolderNode(TreeView tvSetFolder1, TabStripPage page, DeviceInfo Device)
        {
            try
            {
                // A missing program folder shows an information box titled with the form name, and
                // no node is added.
                DirectoryInfo directoryInfo = new DirectoryInfo(AppPROGRAMFolder);
                if (!directoryInfo.Exists)
                {
                    MessageBox.Show(MessageResource.ProgramFolderDoesntexists, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The button is looked up on the same panel path as in the settings builder, with
                // the same null outcome if it is absent.
                var btnWriteToCard = page.Controls["tlpMain"].Controls["tlpInfoSetting"].Controls["tlpSetingWritToCard"].Controls["btnWriteToDevice"] as Button;

                TreeNode tnFileNameNode = new TreeNode();
                tnFileNameNode.Text = ControlResource.OfflineStorageDevice_tnCreateUsbProgramFolderNode;
                tnFileNameNode.ToolTipText = "PROGRAM (" + Utilities.glCommonFolderLocationString + @"\PROGRAM)";
                tnFileNameNode.ImageIndex = 4;
                tnFileNameNode.ContextMenuStrip = contextMenuStrip1;
                tnFileNameNode.SelectedImageIndex = 4;
                tnFileNameNode.StateImageIndex = 4;
                // Tag holds AppPROGRAMFolder, while the tooltip is built from the common location,
                // so the two differ if that folder points elsewhere.
                tnFileNameNode.Tag = AppPROGRAMFolder;
                tvSetFolder1.Nodes.Add(tnFileNameNode);
                // Only direct subfolders are considered. With none, the button is disabled and the
                // method returns before ExpandAll.
                DirectoryInfo[] progSubDirArray = directoryInfo.GetDirectories();
                if (progSubDirArray.Length == 0)
                {
                    btnWriteToCard.Enabled = false;
                    return;
                }

                // If subfolders exist but none qualify, the button is neither enabled nor disabled
                // here and keeps its previous state.
                foreach (DirectoryInfo progSubDir in progSubDirArray)
                {
                    // The recursive .bex search runs for every subfolder before the name test, so
                    // .bex files nested at any depth count.
                    FileInfo[] subDirFiles = progSubDir.GetFiles("*.bex", SearchOption.AllDirectories);
                    // A subfolder qualifies when its name starts with "SW" (case-sensitive), is
                    // exactly 8 characters long and holds at least one .bex file. For example,
                    // "SW010203" with a .bex inside is added, but "SW0102" and "sw010203" are not.
                    if (progSubDir.Name.StartsWith("SW") && progSubDir.Name.Length == 8 && subDirFiles.Length != 0)
                    {
                        // Only the subfolder's name is added as a child, not the files it
                        // contains.
                        AddFiles(progSubDir.Name, tnFileNameNode, tvSetFolder1);
                        btnWriteToCard.Enabled = true;
                    }
                }

                tvSetFolder1.ExpandAll();
            }
            catch (Exception ex)
            {
                // Logged and swallowed, leaving any node already added in the tree.
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        #endregion CreateUsbProgramFolderNode
    }
}
