/*
 * Handles the link clicks on the offline storage device form's tab pages: building PC card or USB
 * cards of a chosen type, erasing card data, opening edit and view screens for card files, opening
 * the download window, and filling a tree with the .set or .bex files found on disk. The create
 * and erase handlers share one flow. They read the DeviceInfo from the selected tab page's Tag and
 * stop if ReadWriteFlag is set or the card is write protected. They pass CheckDependentWindow, set
 * cardType, and start CreateWorkerThread on a new thread with the tab page as its argument. USB
 * devices take that flow through CreateAdvanceUSBCards instead. State is shared through static
 * flags on Utilities, UIManager and MainForm and through PCCardDownload.DeviceInfo, which the
 * download window keeps and CheckDependentWindow reads to tell whether that window is open.
 */
using System;
using System.Linq;
using Renritia.Framework;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.DataLink;
using System.Windows.Forms;
using static Renritia.Common.Utilities;
using System.Threading;
using System.IO;
using System.IO.Ports;
using System.Security.AccessControl;
using Resources = Renritia.Common.Resources;
using ActiproSoftware.UIStudio.Dock;
using ActiproSoftware.UIStudio.TabStrip;
using Renritia.Document;
using Utilities = Renritia.Document.Utilities;
using static Renritia.Document.Enumerations;


namespace Renritia.UI
{
    public partial class OfflineStorageDeviceOperations : BaseForm        
    {
        /// <summary>
        /// Decides whether a card operation may go ahead while a window built from card data is
        /// still open, and returns true to proceed. For PCMCIA cards, a CONFIG_ONLY card is never
        /// blocked. An EXTRACTION card is checked only against the download window, and any other
        /// type only against the config window. Other device types test the config window first and
        /// then the download window. Any exception is logged and gives false, so callers simply
        /// stop.
        /// </summary>
        private Boolean CheckDependentWindow(DeviceInfo devinfo)
        {
            string strMsg = string.Empty;
            // Starts as true, so a null device, a CONFIG_ONLY card, or no open window lets the
            // caller continue.
            bool blnCanProceed = true;
            try
            {
                if (devinfo != null)
                {
                    if (devinfo.deviceType == enum_OfflineDevice.PCMCIA)
                    {
                        if (devinfo.cardType != enum_CardType.CONFIG_ONLY)
                        {
                            if (devinfo.cardType != enum_CardType.EXTRACTION)
                            {
                                // A "CreateEditDotSetFile" tool window counts as blocking only
                                // when MainForm.isFromPCCard is set, which the edit handlers below
                                // set after opening a screen from the card. The user can only
                                // acknowledge this message, and the result is false.
                                if ((((MainForm)ParentForm).DockManager.ToolWindows["CreateEditDotSetFile"] != null) && MainForm.isFromPCCard)
                                {
                                    strMsg = MessageResource.CloseCorrespondingConfigWindow;
                                    // The resource text may hold a literal backslash followed by n
                                    // instead of a line break, so that pair of characters is
                                    // turned into a real newline before display.
                                    if (strMsg.Contains("\\n"))
                                    {
                                        strMsg = strMsg.Replace("\\n", "\n");
                                    }

                                    MessageBox.Show(strMsg, Resources.ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    blnCanProceed = false;
                                }
                            }
                            else if (PCCardDownload.DeviceInfo != null)
                            {
                                // PCCardDownload.DeviceInfo is set by LoadPCCardDownloadScreen, so
                                // a non-null value is taken to mean the download window is open.
                                // Cancel refuses the operation, and OK closes that window and
                                // allows it.
                                strMsg = MessageResource.CloseCorrespondingExtractionWindow;
                                if (MessageBox.Show(strMsg, Resources.ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                                {
                                    blnCanProceed = false;
                                }
                                else
                                {
                                    // The config check above looks windows up through DockManager,
                                    // while closing the download window uses MainDockManager,
                                    // which is also stored in the form's dockManager field.
                                    dockManager = ((MainForm)ParentForm).MainDockManager;
                                    ToolWindow toolWindow = dockManager.ToolWindows[typeof(PCCardDownload).FullName];
                                    if (toolWindow != null)
                                    {
                                        // Close the window
                                        toolWindow.Dispose();
                                    }
                                    blnCanProceed = true;
                                }
                            }
                        }
                    }
                    else if ((((MainForm)ParentForm).DockManager.ToolWindows["CreateEditDotSetFile"] != null) && MainForm.isFromPCCard)
                    {
                        // Same config window rule as the PCMCIA branch, checked before the
                        // download window for non-PCMCIA devices, so with both open only the
                        // config message is shown.
                        strMsg = MessageResource.CloseCorrespondingConfigWindow;
                        if (strMsg.Contains("\\n"))
                        {
                            strMsg = strMsg.Replace("\\n", "\n");
                        }

                        MessageBox.Show(strMsg, Resources.ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        blnCanProceed = false;
                    }
                    else if (PCCardDownload.DeviceInfo != null)
                    {
                        // Same download window rule as the PCMCIA EXTRACTION branch: OK disposes
                        // the PCCardDownload tool window, found by its type's full name, and
                        // returns true.
                        strMsg = MessageResource.CloseCorrespondingExtractionWindow;                            
                        if (MessageBox.Show(strMsg, Resources.ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                        {
                            blnCanProceed = false;
                        }
                        else
                        {
                            dockManager = ((MainForm)ParentForm).MainDockManager;

                            ToolWindow toolWindow = dockManager.ToolWindows[typeof(PCCardDownload).FullName];
                            if (toolWindow != null)
                            {
                                // Close the window
                                toolWindow.Dispose();
                            }

                            blnCanProceed = true;
                        }
                    }
                }

                return blnCanProceed;
            }
            catch (Exception ee)
            {
                // An exception is logged and treated as a refusal, so the calling handler returns
                // without touching the card.
                ZenithExceptionHandler.LogExceptions(ee);
                return false;
            }
        }
            
        // Event Handler for creating a .Set File.
        private void lnkCreateConfig_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // isWrite is set before the ReadWriteFlag check, so it stays true even when the click
            // is ignored because another read or write is running.
            isWrite = true;
            if (UIManager.ReadWriteFlag)
            {
                return;
            }
            // The DeviceInfo comes from the Tag of the selected page, looked up again by its key.
            DeviceInfo devInfo = tabStrip1.Pages[tabStrip1.SelectedPage.Key].Tag as DeviceInfo;
            // When CheckForCurrentCardType returns false, the edit flags are cleared so that a
            // later screen does not treat its load as an edit started from the card.
            if (!CheckForCurrentCardType(devInfo, enum_CardType.SMARTSET_ONLY))
            {
                // Edit File Button Click
                UIManager.FromEditFileBtnClick = false;
                Utilities.glblnEditFromPCCard = false;
                return;
            }

            // The Intelliset create handler runs only when the card is not already SMARTSET_ONLY.
            // It gets null arguments, which it does not read.
            if (devInfo.cardType != enum_CardType.SMARTSET_ONLY)
            {
                // Create Intelliset Option.
                lnkCrtIntCard_LinkClicked(null, null);
            }
        }

        // Program Config and Maint
        private void lnkCreateMaint_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Mirrors lnkCreateConfig, but for PROGRAM_AND_CONFIG cards, and it hands off to
            // lnkMaintCard_LinkClicked.
            isWrite = true;
            if (UIManager.ReadWriteFlag)
            {
                return;
            }
            DeviceInfo devInfo = tabStrip1.Pages[tabStrip1.SelectedPage.Key].Tag as DeviceInfo;
            if (!CheckForCurrentCardType(devInfo, enum_CardType.PROGRAM_AND_CONFIG))
            {
                // Edit File Button Click
                UIManager.FromEditFileBtnClick = false;
                Utilities.glblnEditFromPCCard = false;
                return;
            }

            if (devInfo.cardType != enum_CardType.PROGRAM_AND_CONFIG)
            {
                // Create Maintenance Option.
                lnkMaintCard_LinkClicked(null, null);
            }
        }

        // Event Handler for creating Intelliset data.        
        private void lnkCrtIntCard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {            
            try
            {
                // A failure anywhere in this handler, including a page whose Tag is not a
                // DeviceInfo, is passed to HandleException rather than only logged.
                isWrite = true;
                if (UIManager.ReadWriteFlag)
                {
                    return;
                }

                TabStripPage tabPage = tabStrip1.SelectedPage;
                if (tabPage != null)
                {
                    Renritia.DataLink.DeviceInfo devInfo = tabPage.Tag as Renritia.DataLink.DeviceInfo;

                    if ((devInfo.deviceType == enum_OfflineDevice.PCMCIA))
                    {
                        // glblnIsWriteProtected is a global flag and is read here, not queried
                        // from the card, so it reflects whatever state was last recorded.
                        if (Utilities.glblnIsWriteProtected)
                        {
                            MessageBox.Show(MessageResource.OperationCanNotPCCardIsWriteProtected, Resources.ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        // Runs only after the write protect check, so the user is not asked to
                        // close windows for a card that cannot be written.
                        if (!CheckDependentWindow(devInfo))
                        {
                            return;
                        }
                        // Order matters here. Controls are disabled first, then
                        // InitializingDeviceInfo runs, and only then is cardType set.
                        // CreateWorkerThread reads the page's DeviceInfo from the Tag, so the type
                        // must be in place before the thread starts.
                        this.DisablingUIControls();
                        this.InitializingDeviceInfo(devInfo);
                        devInfo.cardType = enum_CardType.SMARTSET_ONLY;
                        // Show Status
                        this.ShowStatus(tabPage, Resources.MessageResource.CreatingIntellisetCard);
                        // The work runs on a separate thread that receives the TabStripPage as its
                        // parameter. This handler does not wait for it, and the UI stays disabled
                        // until the worker re-enables it.
                        Thread thread = new Thread(CreateWorkerThread);
                        thread.Start(tabPage);
                    }
                    else if (devInfo.deviceType == enum_OfflineDevice.USB)
                    {
                        // USB devices skip the PCMCIA write protect check and go through
                        // CreateAdvanceUSBCards, which runs its own confirmation and dependent
                        // window check.
                        CreateAdvanceUSBCards(devInfo, enum_CardType.SMARTSET_ONLY);                        
                    }
                }                
            }
            catch (Exception ee)
            {
                HandleException(ee);
            }
        }

        /// <summary>
        /// Builds a USB card of the requested type. The type comparison uses the devinfo argument,
        /// while the work itself uses the DeviceInfo taken from GetAdvanceUSBTabPage. Requesting
        /// the type the drive already holds only shows an information message. Otherwise an
        /// existing advance bin file on the drive must be confirmed for deletion, and with none
        /// present the card is built without asking.
        /// </summary>
        private void CreateAdvanceUSBCards(DeviceInfo devinfo, enum_CardType cardType)
        {
            bool blnProceedCreatingCard = false;
            string strbinName = "";
            if (devinfo.cardType != cardType)
            {
                // GetAdvanceBinFilename returns the path of the current bin file on the USB drive.
                // An empty result means there is none, so no prompt is needed.
                strbinName = new USBDevice().GetAdvanceBinFilename(devinfo.USBDrive);
                if (strbinName.Length > 0)
                {
                    // Only Yes proceeds. No leaves the drive and all flags untouched.
                    blnProceedCreatingCard = (MessageBox.Show(MessageResource.WillDeleteExistingFileWantoToContinue, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
                }
                else
                {
                    blnProceedCreatingCard = true;
                }
            }
            else
            {
                MessageBox.Show(MessageResource.USBDriveHasSameBin, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (blnProceedCreatingCard)
            {
                // Set before the tab page lookup and the window check, so it stays true even if
                // either of them stops the operation.
                Utilities.glblnIsAdvanceUSBOperation = true;

                TabStripPage tabPage = GetAdvanceUSBTabPage();
                if (tabPage != null)
                {
                    Renritia.DataLink.DeviceInfo devInfo = tabPage.Tag as Renritia.DataLink.DeviceInfo;

                    // This runs after the user agreed to delete, so answering Cancel here keeps
                    // the old bin file.
                    if (!CheckDependentWindow(devInfo))
                    {
                        return;
                    }
                    //delete the existing advance bin
                    if (File.Exists(strbinName))
                    {
                        // The old bin is deleted only after every check has passed and just before
                        // the worker starts. File.Exists also covers the case where strbinName
                        // stayed empty.
                        File.Delete(strbinName);
                    }
                    this.DisablingUIControls();
                    this.InitializingDeviceInfo(devInfo);
                    // cardType is written to the tab page's DeviceInfo, which is the object
                    // CreateWorkerThread receives through the page.
                    devInfo.cardType = cardType;
                    // Show Status
                    this.ShowStatus(tabPage, Resources.MessageResource.CreatingIntellisetCard);
                    Thread thread = new Thread(CreateWorkerThread);
                    thread.Start(tabPage);
                }
            }
        }
        // On Program card is clicked.
        private void OnProgramCardLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same flow as the Intelliset handler with CONFIG_ONLY as the type, but failures here
            // are only logged and not passed to HandleException.
            try
            {
                isWrite = true;
                if (UIManager.ReadWriteFlag)
                {
                    return;
                }
                TabStripPage tabPage = tabStrip1.SelectedPage;
                if (tabPage != null)
                {
                    Renritia.DataLink.DeviceInfo devInfo = tabPage.Tag as Renritia.DataLink.DeviceInfo;

                    if (devInfo.deviceType == enum_OfflineDevice.PCMCIA)
                    {
                        if (Utilities.glblnIsWriteProtected)
                        {
                            MessageBox.Show(MessageResource.OperationCanNotPCCardIsWriteProtected, Resources.ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        if (!CheckDependentWindow(devInfo))
                        {
                            return;
                        }
                        this.DisablingUIControls();
                        this.InitializingDeviceInfo(devInfo);
                        // CONFIG_ONLY is also the type that CheckDependentWindow never blocks,
                        // although that check ran earlier, against the card's previous type.
                        devInfo.cardType = enum_CardType.CONFIG_ONLY;
                        // Show Status
                        this.ShowStatus(tabPage, Resources.MessageResource.CreatingProgramCard);
                        Thread thread = new Thread(CreateWorkerThread);
                        thread.Start(tabPage);
                    }
                    else if (devInfo.deviceType == enum_OfflineDevice.USB)
                    {
                        CreateAdvanceUSBCards(devInfo, enum_CardType.CONFIG_ONLY);
                    }                                       
                }
            }            
            catch (Exception ee)
            {
                ZenithExceptionHandler.LogExceptions(ee);
            }
        }


        // Event Handler for Extractor Card
        private void lnkExtractCard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Same create flow with EXTRACTION as the type. Its failures go through
                // HandleException, like the Intelliset handler.
                isWrite = true;
                if (UIManager.ReadWriteFlag)
                {
                    return;
                }
                TabStripPage tabPage = tabStrip1.SelectedPage;
                if (tabPage != null)
                {
                    Renritia.DataLink.DeviceInfo devInfo = tabPage.Tag as Renritia.DataLink.DeviceInfo;
                    if (devInfo.deviceType == enum_OfflineDevice.PCMCIA)
                    {
                        if (Utilities.glblnIsWriteProtected)
                        {
                            MessageBox.Show(MessageResource.OperationCanNotPCCardIsWriteProtected, Resources.ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        if (!CheckDependentWindow(devInfo))
                        {
                            return;
                        }
                        this.DisablingUIControls();
                        this.InitializingDeviceInfo(devInfo);
                        // CheckDependentWindow ran before this assignment, so it judged the card
                        // by the type it had before this click.
                        devInfo.cardType = enum_CardType.EXTRACTION;
                        // Show Status
                        this.ShowStatus(tabPage, Resources.MessageResource.CreatingExtractionCard);
                        Thread thread = new Thread(CreateWorkerThread);
                        thread.Start(tabPage);
                    }
                    else if (devInfo.deviceType == enum_OfflineDevice.USB)
                    {
                        CreateAdvanceUSBCards(devInfo, enum_CardType.EXTRACTION);
                    }
                }
            }
            catch (Exception ee)
            {
                HandleException(ee);
            }
        }

        // Event handler for Program IntelliSet Card
        private void lnkProgramIntCard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Same create flow with CreateSetAndIntelliSetData as the type, which makes the
                // worker write both set and Intelliset data.
                isWrite = true;
                if (UIManager.ReadWriteFlag)
                {
                    return;
                }
                TabStripPage tabPage = tabStrip1.SelectedPage;
                if (tabPage != null)
                {
                    DeviceInfo devInfo = tabPage.Tag as DeviceInfo;                    

                    if (devInfo.deviceType == enum_OfflineDevice.PCMCIA)
                    {
                        if (Utilities.glblnIsWriteProtected)
                        {
                            MessageBox.Show(MessageResource.OperationCanNotPCCardIsWriteProtected, Resources.ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        if (!CheckDependentWindow(devInfo))
                        {
                            return;
                        }
                        this.DisablingUIControls();
                        this.InitializingDeviceInfo(devInfo);
                        devInfo.cardType = enum_CardType.CreateSetAndIntelliSetData;
                        // Show Status
                        this.ShowStatus(tabPage, Resources.MessageResource.CreatingProgramAndIntellisetCard);
                        Thread thread = new Thread(CreateWorkerThread);
                        thread.Start(tabPage);
                    }
                    else if (devInfo.deviceType == enum_OfflineDevice.USB)
                    {
                        CreateAdvanceUSBCards(devInfo, enum_CardType.CreateSetAndIntelliSetData);
                    }
                }                
            }
            catch (Exception ee)
            {
                HandleException(ee);
            }
        }

        // Create Set Node.
        private void CreateSETFolderNode(System.Windows.Forms.TreeView tvSetFolder1, TabStripPage page, DeviceInfo Device)
        {
            try
            {
                // Uses an Advance subfolder only when the configured folder is exactly the common
                // SETTINGS folder. If the common folder is D, a setting of D\SETTINGS\ becomes
                // D\SETTINGS\Advance\, and any other setting is used as is. The == test is case
                // sensitive, so D\settings\ would not match.
                string strAdvanceFolderLocation = AppSettingsAdvanceFolder == Utilities.glCommonFolderLocationString + "\\SETTINGS\\" ? AppSettingsAdvanceFolder + "Advance\\" : AppSettingsAdvanceFolder;
                bool blncommonDir = false;
                DirectoryInfo dirInfo = new DirectoryInfo(strAdvanceFolderLocation);
                // If the chosen folder is missing, it falls back to AppSettingsAdvanceFolder
                // itself and marks blncommonDir. If that folder is missing as well, an error is
                // shown and no root node is added.
                if (!dirInfo.Exists)
                {
                    dirInfo = new DirectoryInfo(AppSettingsAdvanceFolder);
                    blncommonDir = true;
                    if (!dirInfo.Exists)
                    {
                        MessageBox.Show(MessageResource.SettingFolderDoesntExist, Resources.ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                System.Windows.Forms.Button btnWriteToCard = null;
                // On the ADVANCE page the button is found through named child controls. Other
                // pages use fixed positions in the control tree, so changing the layout of those
                // pages changes which control is found here.
                if (page.Key != null && page.Key == "ADVANCE")
                {
                    btnWriteToCard = page.Controls["tableLayoutPanel5"].Controls["grpBoxSettingsFolder"].Controls["btnWriteToCard"] as System.Windows.Forms.Button;
                }
                else
                {
                    btnWriteToCard = page.Controls[0].Controls[2].Controls[0].Controls[0] as System.Windows.Forms.Button;
                }

                TreeNode rootnode = new TreeNode();
                rootnode.Text = ".SET " + MessageResource.Files;
                // The tooltip names the folder in use. The Tag set below holds the actual path the
                // files were read from.
                if (blncommonDir)
                {
                    rootnode.ToolTipText = ".SET " + MessageResource.Files + "(" + Utilities.glCommonFolderLocationString + "\\settings)";
                }
                else
                {
                    rootnode.ToolTipText = ".SET " + MessageResource.Files + "(" + Utilities.glCommonFolderLocationString + "\\settings\\Advance)";
                }
                rootnode.ImageIndex = 4;
                rootnode.ContextMenuStrip = contextMenuStrip1;
                rootnode.SelectedImageIndex = 4;
                rootnode.StateImageIndex = 4;
                // The root's Tag stores the folder that was listed, so code that reads the node
                // later, such as handlers for the attached context menu, gets the real path and
                // not the tooltip text.
                if (blncommonDir)
                {
                    rootnode.Tag = AppSettingsAdvanceFolder;
                }
                else
                {
                    rootnode.Tag = strAdvanceFolderLocation;
                }
                tvSetFolder1.Nodes.Add(rootnode);
                // GetFiles with "*.set" returns only the top level of the folder. Each file
                // becomes a child through AddFiles.
                foreach (FileInfo file in dirInfo.GetFiles("*.set"))
                {
                    AddFiles(file.Name, rootnode, tvSetFolder1);
                    // The write button is enabled once per file, so it ends enabled only when at
                    // least one file was found. With no files it keeps whatever state it already
                    // had, because nothing here disables it.
                    btnWriteToCard.Enabled = true;
                }
                tvSetFolder1.ExpandAll();
            }
            catch (Exception ee)
            {
                ZenithExceptionHandler.LogExceptions(ee);
            }
        }

        // Create BEX Node.
        private void CreateBEXFolderNode(System.Windows.Forms.TreeView tvSetFolder1, TabStripPage page, DeviceInfo Device)
        {
            try
            {                
                // Works like CreateSETFolderNode but reads AppBEXFolder directly, with no Advance
                // subfolder and no fallback. A missing folder shows an error and adds nothing.
                DirectoryInfo dirInfo = new DirectoryInfo(AppBEXFolder);
                if (!dirInfo.Exists)
                {
                    MessageBox.Show(MessageResource.BexFolderDoesntExist, Resources.ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                System.Windows.Forms.Button btnWriteToCard = null;
                if (page.Key != null && page.Key == "ADVANCE")
                {
                    btnWriteToCard = page.Controls["tableLayoutPanel5"].Controls["grpBoxSettingsFolder"].Controls["btnWriteToCard"] as System.Windows.Forms.Button;
                }
                else
                {
                    btnWriteToCard = page.Controls[0].Controls[2].Controls[0].Controls[0] as System.Windows.Forms.Button;
                }
                
                TreeNode rootnode = new TreeNode();
                rootnode.Text = ".BEX " + MessageResource.Files;
                rootnode.ToolTipText = ".BEX " + MessageResource.Files + "(" + Utilities.glCommonFolderLocationString + "\\BEX)";
                rootnode.ImageIndex = 4;
                rootnode.ContextMenuStrip = contextMenuStrip1;
                rootnode.SelectedImageIndex = 4;
                rootnode.StateImageIndex = 4;
                rootnode.Tag = AppBEXFolder;
                
                tvSetFolder1.Nodes.Add(rootnode);
                // Only *.bex files in the top level of the folder are listed, and the write button
                // is enabled if at least one is found.
                foreach (FileInfo file in dirInfo.GetFiles("*.bex"))
                {
                    AddFiles(file.Name, rootnode, tvSetFolder1);
                    btnWriteToCard.Enabled = true;
                }
                tvSetFolder1.ExpandAll();
            }
            catch (Exception ee)
            {
                ZenithExceptionHandler.LogExceptions(ee);
            }
        }
        // Event Handler for ERASE CARD            
        private void lnkEraseCard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Erasing does not check ReadWriteFlag or set isWrite, unlike the create handlers.
                // lnkEditFile_LinkClicked also calls it with null arguments.
                TabStripPage tabPage = tabStrip1.SelectedPage;
                Renritia.DataLink.DeviceInfo devinfo = tabPage.Tag as Renritia.DataLink.DeviceInfo;
                // A null device skips the write protect and window checks, and its null is then
                // passed on to IsAdvanceUSB below.
                if (devinfo != null)
                {
                    if(Utilities.glblnIsWriteProtected)
                    {
                        MessageBox.Show(MessageResource.OperationCanNotPCCardIsWriteProtected, Resources.ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    if (!CheckDependentWindow(devinfo))
                    {
                        return;
                    }
                }
                // Advance USB devices are erased by EraseUsbExtractionData with no prompt here.
                // Every other device needs a Yes first.
                if (IsAdvanceUSB(devinfo))
                {
                    EraseUsbExtractionData();
                }
                else
                {
                    if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show(MessageResource.DataWouldBeErased, Resources.ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        // The extraction count is reset and the type set to EXTRACTION so the
                        // worker thread runs its erase on the card. InitializingDeviceInfo is not
                        // called on this path.
                        devinfo.advanceNumberOfExtractions = 0;
                        this.DisablingUIControls();
                        devinfo.cardType = enum_CardType.EXTRACTION;

                        // Show Status
                        this.ShowStatus(tabPage, Resources.MessageResource.ErasingCardData);
                        // As with creation, the worker runs on its own thread with the tab page as
                        // its argument, and this handler returns at once.
                        Thread thread = new Thread(CreateWorkerThread);
                        thread.Start(tabPage);
                    }
                }
            }
            catch (Exception ee)
            {
                ZenithExceptionHandler.LogExceptions(ee);
            }
        }

        // Event Handler for EDIT FILE.                        
        private void lnkEditFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                MainForm mdiMain;
                System.Windows.Forms.LinkLabel lblMenu;                
                // Utilities.isFromUSB is reset on every click, before the page is chosen.
                isWrite = true;
                Utilities.isFromUSB = false;
                DeviceInfo deviceInfo = null;
                // A selected page that contains a nested "tabStrip2" with its ADVANCE page chosen
                // is handled as an advance USB operation. Any other page is read from the outer
                // tab strip.
                TabStrip typeTabStrip = tabStrip1.SelectedPage.Controls["tabStrip2"] as TabStrip;
                if (typeTabStrip != null && typeTabStrip.SelectedPage.Key == "ADVANCE")
                {
                    System.Windows.Forms.Control cntrlPage = (System.Windows.Forms.Control)typeTabStrip.Pages[typeTabStrip.SelectedPage.Key];
                    System.Windows.Forms.Control lstfiles = cntrlPage.Controls["tableLayoutPanel5"].Controls["tableLayoutPanel4"].Controls["grpBoxEditPCCardData"].Controls["lstFiles"];
                    deviceInfo = cntrlPage.Tag as DeviceInfo;
                    Utilities.glblnIsAdvanceUSBOperation = true;
                }
                else
                {
                    System.Windows.Forms.Control cntrlPage = (System.Windows.Forms.Control)tabStrip1.Pages[tabStrip1.SelectedPage.Key];
                    // Non-advance pages are read by fixed control positions, so the layout of
                    // those pages must keep this nesting.
                    System.Windows.Forms.Control lstfiles = cntrlPage.Controls[0].Controls[2].Controls[1].Controls[2];
                    deviceInfo = cntrlPage.Tag as DeviceInfo;
                    Utilities.glblnIsAdvanceUSBOperation = false;
                }
                // Every character Path.GetInvalidFileNameChars reports is replaced with an
                // underscore, so a name such as "a:b.set" becomes "a_b.set". The change is written
                // back into the shared DeviceInfo's list, and fileNames[0] is later used to build
                // a temp file path.
                for (int i = 0; i < deviceInfo.fileNames.Count; i++)
                {
                    foreach (char c in Path.GetInvalidFileNameChars())
                    {
                        deviceInfo.fileNames[i] = deviceInfo.fileNames[i].Replace(c, '_');
                    }
                }
                lblMenu = sender as System.Windows.Forms.LinkLabel;
                mdiMain = ((MainForm)ParentForm);
                // Edit links and the view link get a temp path built from the common folder, the
                // device ID and the first file name, such as Temp\7_a_b.set for device 7. An empty
                // fileNames list makes this throw, which the catch below logs.
                if (lblMenu.Text.Contains(MessageResource.Edit) || lblMenu.Text == ElementResource.ViewIntellisetFile)
                {
                    UIManager.DotSetFileName = Utilities.glCommonFolderLocationString + "\\Temp\\" + deviceInfo.deviceID + "_" + deviceInfo.fileNames[0];
                    if (lblMenu.Text.ToLower() == ElementResource.EditIntelliset.ToLower())
                    {
                        Utilities.glblnEditFromUSBPCCard = true;
                    }
                }
                else
                {
                    UIManager.DotSetFileName = string.Empty;
                }

                IntellisetWriteInfo = null;
                // The text is compared without regard to case against three exact edit labels. A
                // match marks the screen about to open as an edit started from the card.
                if (lblMenu.Text.ToLower() == ControlResource.OfflineStorageDevice_lnkEditIntelliset.ToLower()
                    || lblMenu.Text.ToLower() == (MessageResource.Edit + ' ' + ElementResource.Configuration).ToLower()
                    || lblMenu.Text.ToLower() == (MessageResource.Edit + ' ' + ElementResource.Maintenance).ToLower())
                {
                    UIManager.FromEditFileBtnClick = true;
                    Utilities.glblnEditFromPCCard = true;
                }
                // The view link is tested before the plain Intelliset branch, so a view label that
                // also contains the Intelliset text still opens the view screen.
                if (lblMenu.Text.Contains(ElementResource.ViewIntellisetFile))
                {
                    if (mdiMain.InvokeMenuClickForPC("ViewIntelliset"))
                    {
                        // Each branch follows the same pattern. InvokeMenuClickForPC returning
                        // true lets the device be cloned into UIManager.CurrentDevice before the
                        // menu opens. MainForm.isFromPCCard is then set, which
                        // CheckDependentWindow later reads to block card writes while that window
                        // is open. A false result shows NoPrivilege instead.
                        UIManager.CurrentDevice = (DeviceInfo)deviceInfo.Clone();
                        UIManager.IsWriteToDevice = true;
                        Utilities.glblnLaunchIntellisetViewMode = true;
                        mdiMain.InvokeMenuClick("ViewIntelliset");
                        MainForm.isFromPCCard = true;
                    }
                    else
                    { MessageBox.Show(MessageResource.NoPrivilege, Resources.ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information); }
                }
                else if (lblMenu.Text.Contains(ElementResource.Intelliset))
                {
                    // If CheckForCurrentSmartSetSubType returns false for INTELLISET, the edit
                    // flags are cleared here, because this return skips the reset at the end of
                    // the method.
                    if (!CheckForCurrentSmartSetSubType(deviceInfo, enum_SmartSetSubType.INTELLISET))
                    {
                        // Edit File Button Click
                        UIManager.FromEditFileBtnClick = false;
                        Utilities.glblnEditFromPCCard = false;
                        return;
                    }
                    if (mdiMain.InvokeMenuClickForPC("Intelliset"))
                    {
                        UIManager.CurrentDevice = (DeviceInfo)deviceInfo.Clone();
                        UIManager.IsWriteToDevice = true;
                        mdiMain.InvokeMenuClick("Intelliset");
                        MainForm.isFromPCCard = true;
                    }
                    else { MessageBox.Show(MessageResource.NoPrivilege, Resources.ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information); }
                }
                else if (lblMenu.Text.Contains(ElementResource.Configuration))
                {
                    if (!CheckForCurrentSmartSetSubType(deviceInfo, enum_SmartSetSubType.CONFIGURATION))
                    {
                        // Edit File Button Click
                        UIManager.FromEditFileBtnClick = false;
                        Utilities.glblnEditFromPCCard = false;
                        return;
                    }
                    if (mdiMain.InvokeMenuClickForPC("Configuration"))
                    {
                        UIManager.CurrentDevice = (DeviceInfo)deviceInfo.Clone();
                        UIManager.IsWriteToDevice = true;
                        // LoadConfigFromPCCard is set only on the Configuration path, before the
                        // menu is invoked.
                        UIManager.LoadConfigFromPCCard = true;
                        mdiMain.InvokeMenuClick("Configuration");
                        MainForm.isFromPCCard = true;
                    }
                    else { MessageBox.Show(MessageResource.NoPrivilege, Resources.ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information); }
                }
                else if (lblMenu.Text.Contains(ElementResource.Maintenance))
                {
                    if (mdiMain.InvokeMenuClickForPC("Maintenance"))
                    {
                        UIManager.CurrentDevice = (DeviceInfo)deviceInfo.Clone();
                        UIManager.IsWriteToDevice = true;
                        mdiMain.InvokeMenuClick("Maintenance");
                        MainForm.isFromPCCard = true;
                    }
                    else { MessageBox.Show(MessageResource.NoPrivilege, Resources.ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Information); }
                }
                else if (lblMenu.Text.Contains(ElementResource.AddMicroSoftware))
                {
                    // Adding micro software skips the DeviceInfo clone and the isFromPCCard flag
                    // that the screen branches set.
                    AddMicroProgramToCard();
                }
                else if (lblMenu.Text.Contains(ElementResource.Download))
                {
                    // For advance USB devices the extraction data is read from the drive before
                    // the download window opens.
                    if(IsAdvanceUSB(deviceInfo))
                    {
                        ReadAdvanceUSBExtractionData(deviceInfo);
                        Utilities.glblnIsAdvanceUSBOperation = true;
                    }
                    // The converter's file format is set globally before the window opens. The
                    // call always passes true, so the overload sets glblnIsAdvanceUSBOperation to
                    // true whatever the device type.
                    XDCXConverter.FileFormat = DCXFormatType.Advanced;
                    LoadPCCardDownloadScreen(deviceInfo, true);
                }
                else if (lblMenu.Text.Contains(ElementResource.Erase))
                {
                    if(IsAdvanceUSB(deviceInfo))
                    {
                        Utilities.glblnIsAdvanceUSBOperation = true;
                    }
                    // The erase handler gets null arguments. It reads only the selected tab page,
                    // so it runs its own write protect, window and prompt checks.
                    lnkEraseCard_LinkClicked(null, null);
                }

                // Edit File Button Click
                UIManager.FromEditFileBtnClick = false;
                // These flags are cleared after every branch returns, so they stay true only while
                // the InvokeMenuClick call above is running.
                Utilities.glblnEditFromPCCard = false;

            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        #region USB Download 
        private void LoadPCCardDownloadScreen(DeviceInfo devinfo,bool isAdvanceUSB)
        {
            try
            {
                // Any existing download window is disposed first, so there is at most one, and it
                // always shows the device passed in here.
                dockManager = ((MainForm)ParentForm).MainDockManager;
                ToolWindow toolWindow = dockManager.ToolWindows[typeof(PCCardDownload).FullName];
                if (toolWindow != null)
                {
                    // Close the window
                    toolWindow.Dispose();
                }
                // Both the advance USB flag and the static PCCardDownload.DeviceInfo are set
                // before the form is built, because the new form is created after them.
                // CheckDependentWindow treats a non-null DeviceInfo as meaning this window is
                // open.
                Utilities.glblnIsAdvanceUSBOperation = isAdvanceUSB;
                PCCardDownload.DeviceInfo = devinfo;
                // objMainForm is handed to the new form, and CreateToolWindow wraps it in a dock
                // tool window.
                BaseForm newForm = new PCCardDownload(objMainForm);
                toolWindow = CreateToolWindow(newForm);


                // The title depends only on device type. PCMCIA gets the PC card title and every
                // other type gets the USB download title.
                if (devinfo.deviceType == enum_OfflineDevice.PCMCIA)
                {
                    toolWindow.Text = ControlResource.PCCardDownload;
                }
                else
                {
                    toolWindow.Text = ControlResource.PCCardOperations_USBDownload;
                }

                ((TabbedMdiWindow)toolWindow).Closing += new TabbedMdiWindowClosingEventHandler(((PCCardDownload)newForm).PCCardDownload_Closing);
                // The form's Closing handler is attached before activation, so it is in place even
                // if the window is closed right away.
                toolWindow.Activate();
            }
            catch (Exception ee)
            {
                ZenithExceptionHandler.LogExceptions(ee);
            }
        }

        /// <summary>
        /// Loads PC Card Download when UI Element is clicked.
        /// </summary>
        /// <param name="devinfo">Device whose data is downloaded.</param>
        private void LoadPCCardDownloadScreen(DeviceInfo devinfo)
        {
            // Opens the download window for a non-advance operation by passing false for the
            // advance USB flag.
            LoadPCCardDownloadScreen(devinfo , false);
        }
        #endregion
    }
}
