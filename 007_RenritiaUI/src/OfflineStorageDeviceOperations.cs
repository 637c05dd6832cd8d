/*
 * Lists the connected USB and PC card storage devices in a tree and runs card operations on the
 * device shown in the selected tab page. On load it localizes the texts, builds the root nodes and
 * registers for USB changes. Unless it was opened from a download click, it then enumerates USB
 * drives, warns about drives that are not FAT or lack the two marker files, adds nodes and runs
 * the refresh handler; otherwise it starts a background thread that loads the download UI. The
 * write links check the shared UIManager.ReadWriteFlag and the write-protect flag, disable the UI
 * and pass the selected tab page to a worker thread. Closing goes through isFormClose and a
 * dependent-window check, then empties the temp folder and stops the watcher, the threads and the
 * timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;
using ActiproSoftware.UIStudio.TabStrip;
using Microsoft.VisualBasic;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.Communication;
using Renritia.DataLink;
using Renritia.Driver;
using Renritia.UI;
using Timer = System.Timers.Timer;
using System.Linq;

namespace Renritia.UI
{
    public partial class OfflineStorageDeviceOperations : BaseForm
    {
        #region Private Fields
        private bool isLoad;
        /// <summary>
        /// Static, so every instance of this form shares one list. Each constructor replaces it
        /// with a new empty list, and load replaces it again with the connected devices.
        /// </summary>
        private static List<DeviceInfo> listDeviceInfo;
        private List<DeviceInfo> lstCurrentUIDevice = new List<DeviceInfo>();
        /// <summary>
        /// Supplies the device list at load through GetConnectedDevices.
        /// </summary>
        private USBDevice objUSBDevice = new USBDevice();
        private PCMIADevice objPCMDevice = new PCMIADevice();
        private LinkLabel lnkCreateMaint;
        private LinkLabel lnkCreateConfig;
        private LinkLabel lnkCreateIntelliSet;
        /// <summary>
        /// Root nodes of trvDevice; load reads tnUsbRootNode and treats null as having no USB
        /// devices.
        /// </summary>
        private TreeNode tnDevicesNode;
        private TreeNode tnPcmciaRootNode;
        private TreeNode tnUsbRootNode;
        /// <summary>
        /// Both counters are reset to zero in each constructor.
        /// </summary>
        private int nUSBCount;
        private int nPCMCIACount;
        /// <summary>
        /// Ten slots are allocated in each constructor.
        /// </summary>
        private TabStripPage[] tabPages;
        private OfflineDA objOfflineDA;
        public DeviceInfo IntellisetWriteInfo;
        /// <summary>
        /// These folder paths all start under the common folder. AppSettingsFolder and
        /// AppSettingsAdvanceFolder start out equal, but the browse handler can overwrite either
        /// one on its own.
        /// </summary>
        private string AppSettingsFolder;
        private string AppSettingsAdvanceFolder;
        private string AppDCXFolder;
        private string AppBEXFolder;
        private string AppTMPFolder;
        private string AppPROGRAMFolder;
        private string extractionPath = string.Empty;
        private string sourcePath = string.Empty;
        private const string SPACE = " ";
        /// <summary>
        /// System.Timers.Timer, through the alias in the using list; the closing handler closes it.
        /// </summary>
        private Timer tmrTimer;
        private bool checkForPCCard;
        private Thread thrdToChkPCCard;
        private bool isThrdToChkPCCardAccessingDev;
        /// <summary>
        /// True only while load calls the refresh handler, and false at all other times.
        /// </summary>
        private bool isRefreshFromThread;
        private bool isLoadingFromMain;
        private bool isPCCardWriteThreadCompleted;
        private bool LoadDownloadUI;
        /// <summary>
        /// Created and started by load on the download-click path; the closing handler aborts it if
        /// it exists.
        /// </summary>
        private Thread thrdDownldUI;
        /// <summary>
        /// Set to true at the start of both write-link handlers, even when they return early.
        /// </summary>
        private bool isWrite;
        /// <summary>
        /// Set only by the constructor that takes the main form. The closing handler reads
        /// IsApplicationExiting from it and calls UpdateDefaultStatus on it.
        /// </summary>
        private MainForm objMainForm;
        /// <summary>
        /// Relative folder with a trailing backslash, so a file name can be appended directly.
        /// </summary>
        private const string USB_INTELLISET_FOLDER = @"CARRIER\CONFIG\";
        /// <summary>
        /// A search pattern that matches files with the .zdx extension.
        /// </summary>
        private const string DCX_EXTENSION = "*.zdx";
        /// <summary>
        /// Taken from the parent MainForm when the form closes; it is used to find the PC card
        /// download tool window.
        /// </summary>
        private DockManager dockManager;
        #endregion
        private Renritia.UI.frmWaitScreen WaitWindow;
        /// <summary>
        /// Raised by StopWaitWindow: the wait window closes itself (StartWaitWindow).
        /// </summary>
        private bool isWaitWindowStopped;

        #region Designer Fields
        private TableLayoutPanel optionsInstalled;
        private Label lblDataTrakCountValue;
        private Label lblIntellisetCountValue;
        private Label lblAdvDataTrakCountValue;
        private Label lblDataTrakCount;
        private Label lblIntellisetCount;
        private Label lblAdvDataTrakCount;
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Each page's Tag holds the DeviceInfo of that page's device. Pages for USB devices have a
        /// Key that starts with "USB", which decides whether the card buffer link is shown.
        /// </summary>
        private TabStrip tabStrip1;
        private TableLayoutPanel tableLayoutPanel3;
        private TreeView trvDevice;
        private ImageList imageListDevice;
        private TableLayoutPanel tableLayoutPanel6;
        private Button btnRefresh;
        private LinkLabel linkLabel8;
        private ListBox listBox2;
        private Label label23;
        private TreeView treeView3;
        private GroupBox groupBox5;
        private Label label24;
        private ProgressBar progressBar3;
        private Label label25;
        private Label label26;
        private Label label27;
        private Label label28;
        private Label label29;
        private Label label30;
        private Label label31;
        private Label label32;
        private Label label33;
        private Label label34;
        private Label label35;
        private PictureBox pictureBox4;
        private Label label36;
        private TreeView treeView4;
        private LinkLabel linkLabel9;
        private GroupBox groupBox7;
        private Label label37;
        private ProgressBar progressBar4;
        private ListBox listBox3;
        private Label label38;
        private Label label39;
        private Label label40;
        private Label label41;
        private Label label42;
        private Label label43;
        private Label label44;
        private Label label45;
        private Label label46;
        private Label label47;
        private Label label48;
        private Label lblDownloads;
        private PictureBox pictureBox5;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem tspitem_folder;
        private ToolStripMenuItem tspitem_Refresh;
        private TableLayoutPanel tableLayoutPanel4;
        /// <summary>
        /// Visible only in engineering mode inside the domain, or in a supervisory install.
        /// </summary>
        private GroupBox grpboxPCCardOperations;
        private LinkLabel lnkProgramIntCard;
        private LinkLabel lnkExtractCard;
        private LinkLabel lnkProgramCard;
        private LinkLabel lnkConfCard;
        private LinkLabel lnkMaintCard;
        private LinkLabel lnkCrtIntCard;
        private Button btnClose;
        private LinkLabel lnkCardBuf;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem tspItem_RunCheckDisk;
        private LinkLabel lnkRepairAttribute;
        private ToolStripMenuItem tspItem_Browse;
        private TableLayoutPanel tableLayoutPanel5;
        #endregion

        /// <summary>
        /// The setter replaces the list for every instance, because the backing field is static.
        /// </summary>
        public static List<DeviceInfo> ListDeviceInfo
        {
            get
            {
                return listDeviceInfo;
            }
            set
            {
                listDeviceInfo = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public OfflineStorageDeviceOperations(object mainFrm)
        {
            // Must run first: Localize and the load handler use the controls it creates.
            InitializeComponent();
            // The cast throws InvalidCastException if the argument is not a MainForm.
            objMainForm = (MainForm)mainFrm;
            listDeviceInfo = new List<DeviceInfo>();
            objOfflineDA = new OfflineDA();
            this.nUSBCount = 0;
            this.nPCMCIACount = 0;
            // Marks the form as open and clears the read/write flag, which isFormClose checks
            // before it allows a close.
            UIManager.IsOfflineStorageDeviceFormClosed = false;
            UIManager.ReadWriteFlag = false;
            this.tabPages = new TabStripPage[10];

            // Each path is the common folder plus a fixed subfolder and a trailing backslash. For
            // a common folder R, AppTMPFolder becomes R\temp\.
            this.AppSettingsFolder = Renritia.Common.Utilities.glCommonFolderLocationString + "\\SETTINGS\\";
            this.AppSettingsAdvanceFolder = Renritia.Common.Utilities.glCommonFolderLocationString + "\\SETTINGS\\";
            this.AppTMPFolder = Common.Utilities.glCommonFolderLocationString + "\\temp\\";
            this.AppDCXFolder = Common.Utilities.glCommonFolderLocationString + "\\Dcx\\";
            this.AppBEXFolder = Common.Utilities.glCommonFolderLocationString + "\\BEX\\";
            this.AppPROGRAMFolder = Common.Utilities.glCommonFolderLocationString + "\\PROGRAM\\";
            // Only this constructor sets isLoad; the parameterless one leaves it false.
            isLoad = true;

        }

        /// <summary>
        /// Constructor
        /// </summary>
        public OfflineStorageDeviceOperations()
        {
            // Does the same setup as the constructor that takes the main form, but objMainForm
            // stays null and isLoad stays false.
            InitializeComponent();
            listDeviceInfo = new List<DeviceInfo>();
            objOfflineDA = new OfflineDA();
            this.nUSBCount = 0;
            this.nPCMCIACount = 0;
            UIManager.IsOfflineStorageDeviceFormClosed = false;
            UIManager.ReadWriteFlag = false;
            this.tabPages = new TabStripPage[10];

            this.AppSettingsFolder = Common.Utilities.glCommonFolderLocationString + "\\SETTINGS\\";
            this.AppSettingsAdvanceFolder = Common.Utilities.glCommonFolderLocationString + "\\SETTINGS\\";
            this.AppTMPFolder = Common.Utilities.glCommonFolderLocationString + "\\temp\\";
            this.AppDCXFolder = Common.Utilities.glCommonFolderLocationString + "\\Dcx\\";
            this.AppBEXFolder = Common.Utilities.glCommonFolderLocationString + "\\BEX\\";
            this.AppPROGRAMFolder = Common.Utilities.glCommonFolderLocationString + "\\PROGRAM\\";
        }

        /// <summary>
        /// Localize
        /// </summary>
        public override void Localize()
        {
            // Called by the load handler before the tree is built, so every caption comes from the
            // current culture's resources.
            this.Text = ControlResource.OfflineStorageDevice_FormName;
            this.btnRefresh.Text = ControlResource.OfflineStorageDevice_btnScanForDevice;
            this.lnkCrtIntCard.Text = ControlResource.OfflineStorageDevice_CreateIntellisetCard;
            this.lnkMaintCard.Text = ControlResource.OfflineStorageDevice_CreateMaintanaceCard;
            this.lnkProgramCard.Text = ControlResource.OfflineStorageDevice_CreateProgramOnlyCard;
            this.lnkExtractCard.Text = ControlResource.OfflineStorageDevice_CreateExtractionCard;
            this.lnkProgramIntCard.Text = ControlResource.OfflineStorageDevice_CreateProgramAndIntellisetCard;
            this.lnkRepairAttribute.Text = ControlResource.OfflineStorageDevice_RepairAttribute;
            this.btnClose.Text = ControlResource.OfflineStorageDevice_btnClose;
            this.tspitem_folder.Text = MessageResource.OpenFolder;
            this.tspitem_Refresh.Text = MessageResource.RefreshFolder;
            this.tspItem_Browse.Text = MessageResource.BrowseSettingsFiles;
        }

        /// <summary>
        /// Event Handler On form Closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OfflineStorageDeviceOperations_Closed(object sender, TabbedMdiWindowClosingEventArgs e)
        {
            try
            {
                // While the main form reports that the application is exiting, this tab's close is
                // cancelled and none of the cleanup below runs.
                if (objMainForm.IsApplicationExiting)
                {
                    e.Cancel = true;
                    return;
                }

                // isFormClose returns false while a read or write is still in progress and the
                // user did not agree to end it. The window then stays open.
                if (!isFormClose())
                {
                    e.Cancel = true;
                }
                else
                {
                    TabStripPage objTabPage = this.tabStrip1.SelectedPage; //Get the selected tab page
                    if (objTabPage != null)
                    {
                        // The as cast yields null if the Tag holds no DeviceInfo, and that null is
                        // still passed to CheckDependentWindow.
                        DeviceInfo objDeviceInfo = objTabPage.Tag as DeviceInfo;
                        if (!CheckDependentWindow(objDeviceInfo))
                        {
                            e.Cancel = true;
                            return;
                        }
                    }

                    //Dispose the PC card download tool window if it is open.
                    dockManager = ((MainForm)this.ParentForm).MainDockManager;
                    // Tool windows are keyed by the full type name of PCCardDownload. The window
                    // is disposed only when its caption also matches the localized PCCardDownload
                    // text.
                    ToolWindow toolWindow = dockManager.ToolWindows[typeof(Renritia.UI.PCCardDownload).FullName];
                    if (toolWindow != null)
                    {
                        if (toolWindow.Text == ControlResource.PCCardDownload)
                        {
                            toolWindow.Dispose();
                        }
                    }
                    UIManager.CurrentDevice = null;
                    //remove the temporary file extracted (PCcard operations)
                    DirectoryInfo di = new DirectoryInfo(this.AppTMPFolder);
                    // GetFiles throws if the temp folder does not exist. That happens outside the
                    // inner try, so the outer catch handles it and the steps after this one do not
                    // run.
                    FileInfo[] files = di.GetFiles("*.*");
                    try
                    {
                        // The first file that fails to delete ends the loop through the empty
                        // catch, and the remaining files stay in place.
                        foreach (var file in files)
                        {
                            file.Delete();
                        }
                    }
                    catch (Exception) { }

                    // The closed flag is set before the watcher is stopped and the threads and
                    // timer are ended. Null checks cover threads that were never created.
                    UIManager.IsOfflineStorageDeviceFormClosed = true;
                    USBMassStorageDeviceChangeEvent.StopManagementWatcher();
                    if (thrdDownldUI != null)
                        thrdDownldUI.Abort();
                    if (thrdToChkPCCard != null)
                        thrdToChkPCCard.Abort();
                    if (tmrTimer != null)
                        tmrTimer.Close();
                    objMainForm.UpdateDefaultStatus();
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Returns true at once when no read or write is flagged. Otherwise it looks for a running
        /// process by exact name (ProcessName has no .exe suffix). If one is found and the user
        /// picks OK, every matching process is killed, the flag is cleared and the method returns
        /// true. Cancel returns false. No match shows a message and returns false. Any exception
        /// also returns false.
        /// </summary>
        public bool isFormClose()
        {
            try
            {
                if (UIManager.ReadWriteFlag)
                {
                    Process[] processList = Process.GetProcesses();
                    bool isCSMCommandFound = false;
                    for (int i = 0; i < processList.Length; i++)
                    {
                        if (processList[i].ProcessName == "CSMCommand")
                        {
                            isCSMCommandFound = true;
                        }
                    }

                    if (isCSMCommandFound && processList != null)
                    {
                        DialogResult dr = MessageBox.Show(MessageResource.CloseAppWhileReadMayCurrupCardWantTo, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                        if (dr == DialogResult.OK)
                        {
                            for (int i = 0; i < processList.Length; i++)
                            {
                                if (processList[i].ProcessName == "CSMCommand")
                                {
                                    // With two matching processes, both are killed. If Kill
                                    // throws, for example because the process has already exited,
                                    // the catch returns false and the flag may stay set.
                                    processList[i].Kill();
                                    UIManager.ReadWriteFlag = false;
                                }
                            }
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        MessageBox.Show(MessageResource.CantCloseWhenReadWriteInProgress, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
                else
                    return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Event Handler For Loading of OfflineStorageDevice Operations Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOfflineStorageDeviceOperationsLoad(object sender, System.EventArgs e)
        {
            try
            {
                // Gathers the drives that lack either marker file, so that one message can list
                // them all after the loop.
                ArrayList arUsb = new ArrayList();
                Localize();
                CreateRootNodes();

                CheckPCCardServicesPrevillages();
                RegisterUSBChangeEventTrigger();
                // The global USB flag and count are reset before the tree is filled; they are set
                // again only if USB nodes exist.
                Utilities.glblnPageLoadUSB = false;
                Utilities.glbIntUSBCount = 0;
                int i = 0;
                if (!UIManager.FromDownloadClick)
                {
                    // Replaces the shared static list. Only entries of the USB type are handled in
                    // this loop, and all others are skipped.
                    listDeviceInfo = objUSBDevice.GetConnectedDevices();
                    for (i = 0; i < listDeviceInfo.Count; i++)
                    {
                        DeviceInfo objDeviceInfo = listDeviceInfo[i];
                        if (objDeviceInfo.deviceType == enum_OfflineDevice.USB)
                        {
                            string driveLetter = string.Empty;
                            if (!String.IsNullOrEmpty(objDeviceInfo.USBDrive))
                            driveLetter = objDeviceInfo.USBDrive.Remove(1);
                            
                            // A device with an empty drive string skips the ready and format
                            // checks, yet still gets the marker-file check and a tree node.
                            if (!string.IsNullOrEmpty(driveLetter))
                            {
                            System.IO.DriveInfo drive = new System.IO.DriveInfo(driveLetter);
                            // DriveFormat reports names such as "FAT", "FAT32", "NTFS" or "exFAT";
                            // only the first two pass, so exFAT ("EXFAT" after ToUpper) is
                            // rejected. A drive that is not ready is skipped, because DriveFormat
                            // would throw IOException for it.
                            if (!drive.IsReady)
                            {
                                continue;
                            }
                            if (drive.DriveFormat.ToUpper() != "FAT" && drive.DriveFormat.ToUpper() != "FAT32")
                            {
                                // A rejected drive gets neither a node nor an entry in arUsb.
                                MessageBox.Show(string.Format(MessageResource.FileSystemTypeIsNotFat32, driveLetter), ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                
                                continue;
                            }
                            }
                            
                            // Builds each path from the drive string plus a fixed relative path.
                            string USBSettingsCardInfo = string.Format(@"{0}\Carrier\READ_1.DAT", objDeviceInfo.USBDrive);
                            string USBProgSettingsCardInfo = string.Format(@"{0}\Carrier\READ_2.DAT", objDeviceInfo.USBDrive);
                            // A missing marker file only adds the drive to the warning list. The
                            // device is still added to the tree on the next line.
                            if (!File.Exists(USBSettingsCardInfo) || !File.Exists(USBProgSettingsCardInfo))
                            {
                                arUsb.Add(objDeviceInfo.USBDrive);
                            }
                            AddUSBNode(objDeviceInfo);
                        }
                    }

                    if (arUsb.Count > 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append("USB Drive(s) ").Append(Environment.NewLine).Append(Environment.NewLine);
                        foreach (string item in arUsb)
                        {
                            sb.Append("\tUSB --> ").Append(item).Append(Environment.NewLine);

                        }
                        // The wording depends on the count: exactly one drive gets the singular
                        // sentence, and two or more get the plural.
                        string strMsg = ((arUsb.Count == 1) ? "The above USB flash drive is not a" : "The above USB flash drive(s) are not the") + " " + MessageResource.ValidationForCarrierUniversalFlashDrive;
                        sb.Append(Environment.NewLine).Append(strMsg);

                        DialogResult dr = MessageBox.Show(sb.ToString(), ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }

                    // Records the USB node count in the globals and selects the first USB node.
                    // Setting SelectedNode raises the tree view's selection events.
                    if (this.tnUsbRootNode != null && this.tnUsbRootNode.Nodes.Count > 0)
                    {
                        Utilities.glblnPageLoadUSB = true;
                        Utilities.glbIntUSBCount = tnUsbRootNode.Nodes.Count;
                        TreeNode usbNode = tnUsbRootNode.Nodes[0];
                        trvDevice.SelectedNode = usbNode;
                    }
                    isLoadingFromMain = true;
                    // Called with null sender and args; isLoadingFromMain is true only for the
                    // length of this call.
                    OnRefreshButtonClick(null, null);
                    isLoadingFromMain = false;
                }
                else
                {
                    thrdDownldUI = new Thread(new ThreadStart(LoadDownloadUIForm));
                    // Copies the dynamic culture to the thread, so resource lookups on that thread
                    // use the same language as the UI.
                    thrdDownldUI.CurrentUICulture = Utilities.dynamicCulture;
                    // Started once the UI thread is back in its message loop, after the window is
                    // placed.
                    BeginInvoke(new MethodInvoker(thrdDownldUI.Start));
                }
                // In any other install the PC card group keeps its designer visibility, and both
                // the card buffer and repair links are hidden.
                if ((Renritia.Common.Utilities.blnIsEngineeringMode && Renritia.Common.Utilities.isInCarrierDomain) || Renritia.Common.Members.InstalledApplicationType == ApplicationType.Supervisory)
                {
                    grpboxPCCardOperations.Visible = true;

                    if (tabStrip1.SelectedPage != null)
                    {
                        // Example: a selected page with Key "USB1" hides the link even when audit
                        // is enabled.
                        lnkCardBuf.Visible = (!tabStrip1.SelectedPage.Key.StartsWith("USB") && Renritia.Common.Utilities.blnIsAuditEnabled);
                    }
                    else
                    {
                        lnkCardBuf.Visible = Renritia.Common.Utilities.blnIsAuditEnabled;
                    }
                }
                else
                {
                    lnkCardBuf.Visible = false;
                    lnkRepairAttribute.Visible = false;
                }
                // PC card change tracking starts only on the normal load path, not when the form
                // was opened from a download click.
                if (!UIManager.FromDownloadClick)
                {
                    PCCardChangeEventTrigger();
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Handles Card buffer link clicked event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCardBufLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The write requires cardbuf.bin in the common folder, a selected PCMCIA page, a card
            // that is not write-protected and a passing dependent-window check. Only then does it
            // disable the UI and hand the tab page to a worker thread.
            try
            {
                isWrite = true;

                // Returns without any message while another read or write is flagged.
                if (UIManager.ReadWriteFlag)
                {
                    return;
                }

                FileInfo fileInfo = new FileInfo(String.Concat(Common.Utilities.glCommonFolderLocationString, "\\cardbuf.bin"));
                if (!fileInfo.Exists)
                {
                    MessageBox.Show(MessageResource.WriteOperationFailedFileIsNotPresentInAppFolder, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                TabStripPage objTabPage = this.tabStrip1.SelectedPage;
                if (objTabPage != null)
                {
                    DeviceInfo objDeviceInfo = objTabPage.Tag as DeviceInfo;
                    if (objDeviceInfo.deviceType == enum_OfflineDevice.PCMCIA)
                    {
                        if (Common.Utilities.glblnIsWriteProtected)
                        {
                            MessageBox.Show(MessageResource.OperationCanNotPCCardIsWriteProtected, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        if (!CheckDependentWindow(objDeviceInfo))
                        {
                            return;
                        }
                        // The UI is disabled on the UI thread before the worker starts.
                        // Re-enabling is left to code outside this handler.
                        DisablingUIControls();

                        InitializingDeviceInfo(objDeviceInfo);
                        ShowStatus(objTabPage, "Writing cardbuf.bin");
                        // The worker receives the tab page object itself, not the DeviceInfo.
                        Thread thrdWorkerThread = new Thread(new ParameterizedThreadStart(this.CreateWorkerThreadforCardBuf));
                        thrdWorkerThread.Start(objTabPage); //Start worker thread for writing the card buffer
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Handles Repair Attribute link clicked event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRepairAttributeLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passes the same flag, PCMCIA and write-protect checks as the card buffer handler.
            // Unlike that handler, it calls neither CheckDependentWindow nor
            // InitializingDeviceInfo and needs no file.
            try
            {
                isWrite = true;

                if (UIManager.ReadWriteFlag)
                {
                    return;
                }

                TabStripPage objTabPage = this.tabStrip1.SelectedPage;
                if (objTabPage != null)
                {
                    DeviceInfo objDeviceInfo = objTabPage.Tag as DeviceInfo;
                    if (objDeviceInfo.deviceType == enum_OfflineDevice.PCMCIA)
                    {
                        if (Common.Utilities.glblnIsWriteProtected)
                        {
                            MessageBox.Show(MessageResource.OperationCanNotPCCardIsWriteProtected, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        DisablingUIControls();

                        ShowStatus(objTabPage, "Repairing Attribute Memory");
                        Thread thrdWorkerThread = new Thread(new ParameterizedThreadStart(this.CreateWorkerThread_RepairAttribute));
                        thrdWorkerThread.Start(objTabPage); //Start worker thread for attribute memory repair
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Event Handler on open folder toolstrip click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOpenFolderToolStripMenuItemClick(object sender, System.EventArgs e)
        {

            // Opens the folder for the selected node in Windows Explorer. Exceptions are logged
            // only, with no message to the user.
            try
            {
                TabStripPage selectedTabstrip = this.tabStrip1.Pages[this.tabStrip1.SelectedPage.Key]; //Get the selected tab page
                TreeView tvSource = GetTreeViewControl();
                if (tvSource == null) return;

                //Build path for Windows Explorer
                string explorerPath = String.Format(@"{0}\explorer.exe",
                                   Environment.GetEnvironmentVariable("windir"));

                // A node without a Tag is used only when its parent has the same trimmed text as
                // the top node. Otherwise the handler does nothing.
                if (tvSource.SelectedNode.Tag == null && tvSource.TopNode.Text.Trim() != tvSource.SelectedNode.Parent.Text.Trim())
                {
                    return;
                }
                string folderPath = string.Empty;

                //Considering folders from individual usb node
                if (tvSource.SelectedNode.Tag != null)
                {
                    // The node's own Tag wins. The top node's Tag is the fallback shared by its
                    // child nodes.
                    folderPath = tvSource.SelectedNode.Tag.ToString();
                }
                //Considering common folder path from USB RootNode
                else if (tvSource.TopNode.Tag != null)
                {
                    folderPath = tvSource.TopNode.Tag.ToString();
                }

                if (string.IsNullOrEmpty(folderPath)) return;

                DirectoryInfo d = new DirectoryInfo(folderPath);
                if (!d.Exists)
                {
                    MessageBox.Show(MessageResource.FolderDoesNotExist, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                ProcessStartInfo fileProcessinfo = new ProcessStartInfo(explorerPath);
                // The path is quoted, so a folder with spaces reaches Explorer as one argument.
                fileProcessinfo.Arguments = "\"" + folderPath + "\"";
                Process.Start(fileProcessinfo);
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Event Handler on refresh toolstrip click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRefreshToolStripMenuItemClick(object sender, System.EventArgs e)
        {
            // Rebuilds the children of the selected node from the folder in its Tag. The listing
            // depends on the folder and node names: BEX gives .bex files, a SET node gives .set
            // files and PROGRAM gives revision folders.
            try
            {
                TabStripPage selectedTabstrip = this.tabStrip1.Pages[this.tabStrip1.SelectedPage.Key]; //Get the selected tab page
                DeviceInfo objDeviceInfo = selectedTabstrip.Tag as DeviceInfo;
                TreeView tvSource = GetTreeViewControl();
                if (tvSource == null) return;

                Button btnWrite = GetWriteButtonControl();
                TreeNode selectedNode = tvSource.SelectedNode;
                // Children are cleared before the Tag check, so a node without a Tag is left
                // empty.
                selectedNode.Nodes.Clear();

                if (tvSource.SelectedNode.Tag == null) return;

                DirectoryInfo d = new DirectoryInfo(tvSource.SelectedNode.Tag as string);
                if (!d.Exists)
                {
                    MessageBox.Show(MessageResource.FolderDoesNotExist, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                FileInfo[] fileName = null;
                DirectoryInfo[] directoryInfo = null;
                // d.Name is matched case-sensitively, while the node text is upper-cased first. A
                // node named "bex files" therefore still matches.
                if ((d.Name.Contains(@"BEX")) || (selectedNode.Text.ToUpper().Contains(@"BEX")))
                {
                    fileName = d.GetFiles("*.bex");
                }
                else if ((tvSource.SelectedNode.Text.Contains(@".SET " + MessageResource.Files)) || (tvSource.SelectedNode.Text.Contains(ControlResource.OfflineStorageDevice_tnCreateUsbSETFolderNode)))
                {
                    fileName = d.GetFiles("*.set");
                }
                else if ((d.Name.Contains(@"PROGRAM")) || (selectedNode.Text == ControlResource.OfflineStorageDevice_tnCreateUsbProgramFolderNode))
                {
                    directoryInfo = d.GetDirectories();
                }

                // The write button starts disabled and is enabled once any entry is added.
                btnWrite.Enabled = false;
                if ((d.Name.Contains(@"PROGRAM")) || (selectedNode.Text == ControlResource.OfflineStorageDevice_tnCreateUsbProgramFolderNode))
                {
                    foreach (DirectoryInfo diRevisionDir in directoryInfo)
                    {
                        FileInfo[] fileRevision = diRevisionDir.GetFiles("*.bex", SearchOption.AllDirectories);
                        // A revision folder counts only if its name starts with "SW", is exactly 8
                        // characters long and has at least one .bex file somewhere below it.
                        // "SW010203" with a .bex file in a subfolder passes, while "SW01020" fails
                        // on length.
                        if (diRevisionDir.Name.StartsWith("SW") && diRevisionDir.Name.Length == 8 && fileRevision.Length != 0)
                        {
                            AddFiles(diRevisionDir.Name, selectedNode, tvSource);
                            btnWrite.Enabled = true;
                        }
                    }
                }
                else if (fileName != null)
                {
                    foreach (FileInfo file in fileName)
                    {
                        AddFiles(file.Name, selectedNode, tvSource);
                        btnWrite.Enabled = true;
                    }

                }
                // The button is also enabled if any top-level node of the tree has children, so
                // entries under another node keep it enabled.
                foreach (TreeNode nodeFile in tvSource.Nodes)
                {
                    if (nodeFile.Nodes.Count > 0)
                    {
                        btnWrite.Enabled = true;
                    }
                }


            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Lets the user pick a folder for the selected node, stores it in the node's Tag, lists
        /// the node's files again and saves the folder in the matching App*Folder field for later
        /// use.
        /// </summary>
        private void OnBrowseSettingsFileClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                TabStripPage selectedTabstrip = this.tabStrip1.Pages[this.tabStrip1.SelectedPage.Key]; //Get the selected tab page
                string sFolder = "";
                TreeView tvSource = GetTreeViewControl();
                if (tvSource == null)
                    return;

                Button btnWrite = GetWriteButtonControl();

                TreeNode selectedNode = tvSource.SelectedNode;
                if (tvSource.SelectedNode.Tag == null)
                    return;

                DirectoryInfo d = new DirectoryInfo(tvSource.SelectedNode.Tag as string);

                OpenFileDialog fileDialog = new OpenFileDialog();
                FolderBrowserDialog folderDlg = new FolderBrowserDialog();

                // Cancelling the dialog leaves the Tag, the child nodes and the folder fields
                // unchanged.
                if (folderDlg.ShowDialog() == DialogResult.OK)
                {
                    sFolder = folderDlg.SelectedPath;
                    tvSource.SelectedNode.Tag = sFolder;
                    selectedNode.Nodes.Clear();

                    btnWrite.Enabled = false;
                    d = new DirectoryInfo(sFolder);
                    // Unlike the refresh handler, SET nodes must match the node text exactly here,
                    // not by Contains.
                    if ((selectedNode.Text.ToUpper().Contains(@"BEX"))
                        || (tvSource.SelectedNode.Text == @".SET " + MessageResource.Files)
                        || (tvSource.SelectedNode.Text == ControlResource.OfflineStorageDevice_tnCreateUsbSETFolderNode))
                    {
                        FileInfo[] fileName;
                        if (selectedNode.Text.ToUpper().Contains(@"BEX"))
                        {
                            fileName = d.GetFiles("*.bex");
                        }
                        else
                        {
                            fileName = d.GetFiles("*.set");
                        }
                        foreach (FileInfo file in fileName)
                        {
                            AddFiles(file.Name, selectedNode, tvSource);
                            btnWrite.Enabled = true;
                        }
                        // BEX nodes update AppBEXFolder, the ".SET Files" node updates
                        // AppSettingsAdvanceFolder, and the USB SET folder node updates
                        // AppSettingsFolder.
                        if (selectedNode.Text.ToUpper().Contains(@"BEX"))
                        {
                            AppBEXFolder = sFolder;
                        }
                        else if (tvSource.SelectedNode.Text == @".SET " + MessageResource.Files)
                        {
                            AppSettingsAdvanceFolder = sFolder;
                        }
                        else
                        { AppSettingsFolder = sFolder; }
                    }

                    else if (selectedNode.Text == ControlResource.OfflineStorageDevice_tnCreateUsbProgramFolderNode)
                    {
                        // The chosen folder becomes the program folder before its revision folders
                        // are filtered by the same SW rule as in refresh.
                        AppPROGRAMFolder = sFolder;
                        DirectoryInfo[] directroyInfo;
                        directroyInfo = d.GetDirectories();
                        foreach (DirectoryInfo diRevisionDir in directroyInfo)
                        {
                            FileInfo[] fileRevision = diRevisionDir.GetFiles("*.bex", SearchOption.AllDirectories);
                            if (diRevisionDir.Name.StartsWith("SW") && diRevisionDir.Name.Length == 8 && fileRevision.Length != 0)
                            {
                                AddFiles(diRevisionDir.Name, selectedNode, tvSource);
                                btnWrite.Enabled = true;
                            }
                        }
                    }
                    // The Tag is set to the chosen folder even for a node that matched no branch;
                    // such a node ends up with no children.
                    selectedNode.Tag = sFolder;
                    // Uses the same rule as refresh: any top-level node with children enables the
                    // write button.
                    foreach (TreeNode nodeFile in tvSource.Nodes)
                    {
                        if (nodeFile.Nodes.Count > 0)
                        {
                            btnWrite.Enabled = true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }
        private int _installCount;
    }
}
