/*
 * Builds and configures the application's main window before it is shown. The constructor first
 * creates the designer controls. It then builds four marker-file paths from the common folder and
 * app settings, and reads the ini file to settle the application type and window title. Flags for
 * diagnostic mode, table-block and blank models follow from whether those files exist, and dealer
 * installs force all three on. After that it loads dev-model pairs and subscribes to
 * MessageAdapter's static events and the notify icon's balloon events. Most results are written to
 * shared static state (Renritia.Common.Utilities, Members, UIManager) rather than kept on the
 * form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;
using Microsoft.VisualBasic;
using Renritia.Common;
using static Renritia.Common.Constants;
using static Renritia.Common.Enumerations;
using Renritia.DataLink;
using static Renritia.Common.Audit;
using Renritia.Framework;
using System.Configuration;
using Renritia.Controls;
using Renritia.Communication;
using Renritia.DataAccess;
using Renritia.Common.Resources;
using System.ServiceProcess;
using System.Management;
using System.Globalization;

namespace Renritia.UI
{
    /// <summary>
    /// Zenith main form
    /// </summary>
    public partial class MainForm : Form
    {
        #region Class constants

        /// <summary>
        /// Sizes strRecentFiles, giving three recent-file slots that line up with the three
        /// menuItemRecentFile items.
        /// </summary>
        private const int NO_OF_RECENT_FILES = 3;

        private const string EXPECTED_DOMAIN_NAME = "CORPDOMAIN.EXAMPLE";
        private const string EXPECTED_OLD_DOMAIN_NAME = "OLDCORPDOMAIN.EXAMPLE";
        /// <summary>
        /// Tracks whether the tray balloon tip is up: the BalloonTipShown handler sets it true and
        /// the BalloonTipClosed handler sets it false.
        /// </summary>
        private bool isNotifyiconShown = false;
        #endregion

        #region Variables


        /// <summary>
        /// File dialog filters use the "description|pattern" pair format, with several patterns for
        /// one entry joined by semicolons; this one offers a single entry that matches both
        /// extensions.
        /// </summary>
        private readonly string DCX_FILTER_TYPE = "DCX and ZDX Files (*.dcx;*.zdx)|*.dcx;*.zdx";
        private readonly string ZAX_FILTER_TYPE = "Zenith Alarm Extraction Files (*.ZAX)|*.zax";
        /// <summary>
        /// Five description/pattern pairs; a dialog's 1-based FilterIndex maps 1 to JPEG, 2 to PDF,
        /// 3 to GIF, 4 to PNG and 5 to TIFF.
        /// </summary>
        private readonly string EXPORT_GRAPH_FILTER_TYPE = "JPEG File (*.jpeg)|*.jpeg|PDF File (*.pdf)|*.pdf|GIF File (*.gif)|*.gif|PNG File (*.png)|*.png|TIFF File (*.tiff)|*.tiff";
        /// <summary>
        /// Two entries, so FilterIndex 1 selects PDF and 2 selects Excel.
        /// </summary>
        readonly private string EXPORT_TEXT_FILTER_TYPE = "Pdf File (*.pdf)|*.pdf|Excel File (*.xls)|*.xls";
        /// <summary>
        /// Same entries and order as the text export filter, so a FilterIndex of 1 or 2 means the
        /// same format in both.
        /// </summary>
        readonly private string EXPORT_TAB_FILTER_TYPE = "Pdf File (*.pdf)|*.pdf|Excel File (*.xls)|*.xls";
        /// <summary>
        /// All of these open/clicked flags start false, while the temperature graph and the
        /// combined sensors-and-events flags are declared separately and start true.
        /// </summary>
        private bool isReportsQuickLinkClicked = false, isIntelliSetItemClicked = false, isSensorsOpen = false, isEventsOpen = false, isPressureGraphOpen = false, isVoltageGraphOpen = false, isPercentGraphOpen = false, isCurrentGraphOpen = false, isRPMGraphOpen = false, isAllSensorsGraphOpen = false, isSensorsAndEventsTabularOpen = false;
        private bool isSaveLayoutSelected = true;
        private bool isReportsControlsDisabled = true;
        private bool isSensorsAndEventsOpen = true;
        private bool isTempGraphOpen = true;
        private bool isFirstLoad = true;
        private int onLoadToolwindowNum = -1;
        private string strSeletedToolWindow = string.Empty;
        private string strLvPortId = "1";
        public int intToolWindow = -1;
        /// <summary>
        /// Starts as three null entries until recent paths are stored.
        /// </summary>
        private string[] strRecentFiles = new string[NO_OF_RECENT_FILES];
        public bool ExportEntireFile = false;
        private string strExecutablePath;
        private string strExecutablePathZAX;
        private string strExportPath;
        public bool isTrueView = false;
        public bool AdvancedWindowsMode = false;
        private bool IsIntelliset = false;
        private bool IsMaintanance = false;
        private bool IsConfiguration = false;
        private bool IsTableblockEnabled = false;
        private List<string> OnlineScreensCollection;
        private bool isDock;
        private bool isZAXZDXExit = false;
        public bool isTrueViewConnectionMode = false;
        public bool isTrueViewSetupUnitMode = false;
        private bool IsViewIntellisetClick = false;
        private bool IsIntellisetClick = false;
        private bool IsMaintaClick = false;
        private bool ISConfigClick = false;
        private List<string> lstPopUpScreens;
        private List<string> lstOnlineScreens;
        public string[] Args;
        private string _currentFocusedWindowdKey = null;
        private object objLock = new object();
        /// <summary>
        /// Keys are unique; Add with an existing key throws, while the indexer overwrites, and
        /// enumeration comes back in key order.
        /// </summary>
        private SortedList<string, bool> lstHiddenScreens = new SortedList<string, bool>();
        /// <summary>
        /// Default display units for reports: Celsius, kPa and month-day-year dates.
        /// </summary>
        private Temperature lvenTempunit = Temperature.CELSIUS;
        private Pressure lvenPressunit = Pressure.KPa;
        private Date lvenDateunit = Date.MMDDYYYY;
        /// <summary>
        /// Replaced in the constructor with a Print bound to this form; search stays null until
        /// assigned elsewhere.
        /// </summary>
        private Print print = null;
        private Reports_Search search = null;
        /// <summary>
        /// Set in the constructor to a fixed path under the common folder; there only its Exists
        /// value is read, which switches diagnostic mode.
        /// </summary>
        public FileInfo fiDiagfile;
        /// <summary>
        /// Its existence enables the table-block flag in the constructor.
        /// </summary>
        public FileInfo fiTableBlockfile;
        /// <summary>
        /// Its existence sets Members.EnableBlankModel.
        /// </summary>
        public FileInfo fiBlankModelfile;
        /// <summary>
        /// When this file exists its lines are parsed into Members.EngFileDevModelsNew.
        /// </summary>
        public FileInfo fiDevModelfile;
        public bool IsApplicationExiting = false;
        /// <summary>
        /// Created when the form object is created, before the constructor body runs.
        /// </summary>
        public SerialConnection tmpSerialObj = new SerialConnection();
        #endregion

        #region Designer fields

        private System.ComponentModel.IContainer components;
        private DockManager dockManager;
        private ActiproSoftware.MarkupLabel.MarkupLabel markupLabel;
        private PropertyGrid dockManagerPropertyGrid;
        private ComboBox dockManagerPropertyGridComboBox;
        private PropertyGrid toolWindowPropertyGrid;
        private ComboBox toolWindowPropertyGridComboBox;
        private ListBox eventsListBox;
        private ToolStrip toolBar;
        private ImageList imageList;
        private ToolStripButton toolBtnMicroprocessorInfo;
        private ToolStripButton toolBtnDataMicroprocessorSetup;
        private ToolStripButton toolBtnDataRecorderDownload;
        private ToolStripButton toolBtnMicroprocessorOverride;
        private ToolStripButton toolBtnDataRecorderMonitor;
        private ToolStripButton toolBtnMicroprocessorMonitor;
        private ToolStripButton toolBtnOfflineStorageOperations;
        private ToolStripButton toolBtnUserManagement;
        private ToolStripButton toolBtnAuditManagement;
        private ToolStripButton toolBtnPrivilegeList;
        private ToolStripButton toolBtnPCSetUp;
        private ToolStripButton toolBtnChangePassword;
        private ToolStripButton toolBtnOnlineCustomMessages;
        private ToolStripButton toolBtnCommands;
        private StatusStrip statusBar;
        private ToolStripStatusLabel statusLblMessage;
        private MenuStrip mainMenu;
        private ToolStripMenuItem menuItemFile;
        private ToolStripMenuItem menuItemNew;
        private ToolStripMenuItem menuItemOpen;
        private ToolStripMenuItem menuItemClose;
        private ToolStripMenuItem menuItemCloseAll;
        private ToolStripMenuItem menuItemCloseAllButThisOne;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem menuItemPrintSetup;
        private ToolStripMenuItem menuItemPrintPreview;
        private ToolStripMenuItem menuItemPrintToFile;
        private ToolStripMenuItem menuItemPrint;
        private ToolStripSeparator menuItem4;
        private ToolStripMenuItem menuItemExit;
        private ToolStripMenuItem menuItemExitWithoutSavingLayout;
        private ToolStripMenuItem menuItemView;
        private ToolStripMenuItem menuItemSolutionExplorer;
        private ToolStripMenuItem menuItemPropertyWindow;
        private ToolStripMenuItem menuItemToolbox;
        private ToolStripMenuItem menuItemOutputWindow;
        private ToolStripMenuItem menuItemTaskList;
        private ToolStripMenuItem menuItemToolBar;
        private ToolStripMenuItem menuItemStatusBar;
        private ToolStripMenuItem menuItemSystem;
        private ToolStripMenuItem menuItemViewCopyFiles;
        private ToolStripMenuItem menuItemCreateEditFiles;
        private ToolStripMenuItem menuItemMonitorLive;
        private ToolStripMenuItem menuItemMicroprocessorOverride;
        private ToolStripMenuItem menuItemDataRecorderMonitor;
        private ToolStripMenuItem menuItemMicroprocessorMonitor;
        private ToolStripMenuItem menuItemTools;
        private ToolStripMenuItem menuItemReports;
        private ToolStripMenuItem menuView;
        private ToolStripMenuItem menuItemFileSummary;
        private ToolStripMenuItem menuItemCurrentConfiguration;
        private ToolStripMenuItem menugraph;
        private ToolStripMenuItem menuItemTemperature;
        private ToolStripMenuItem menuItemPressure;
        private ToolStripMenuItem menuItemVoltage;
        private ToolStripMenuItem menuItemPercents;
        private ToolStripMenuItem menuItemCurrent;
        private ToolStripMenuItem menuItemRPM;
        private ToolStripMenuItem menuItemAllSensors;
        private ToolStripMenuItem menutext;
        private ToolStripMenuItem menuItemSensorsAndEvents;
        private ToolStripMenuItem menuItemEventData;
        private ToolStripMenuItem menuItemSensorData;
        private ToolStripMenuItem menuItemSensorsAndEventsTab;
        private ToolStripMenuItem menudatafilter;
        private ToolStripMenuItem menuItemDateRange;
        private ToolStripMenuItem menuItemSelectSensors;
        private ToolStripMenuItem menuItemSelectEvents;
        private ToolStripMenuItem menuGeneral;
        private ToolStripMenuItem menuItemSearch;
        private ToolStripMenuItem menuItemSynchronizedScrolling;
        private ToolStripMenuItem menupreferences;
        private ToolStripMenuItem acronymnToolStripMenuItem;
        private ToolStripMenuItem horizontalToolStripMenuItem;
        private ToolStripMenuItem verticalToolStripMenuItem;
        private ToolStripMenuItem menuItemHelp;
        private ToolStripMenuItem menuItemHelpSearch;
        private ToolStripMenuItem menuItemHelpContents;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem menuItemAbout;
        private ToolStripMenuItem menuItemWindow;
        private ToolStripMenuItem menuItemRenderer;
        private ToolStripMenuItem menuItemVisualStudio2005;
        private ToolStripMenuItem menuItemVisualStudio2005Beta2;
        private ToolStripMenuItem menuItemVisualStudio2002;
        private ToolStripMenuItem menuItemOffice2003;
        private ToolStripMenuItem menuItemOffice2003RoundedVisualStudio2005Beta2Tabs;
        private ToolStripMenuItem menItemDockGuideStyle;
        private ToolStripMenuItem menuItemNone;
        private ToolStripMenuItem menuItemSunken;
        private ToolStripMenuItem menuItemRaised;
        private ToolStripMenuItem menuItemDockHintStyle;
        private ToolStripMenuItem menuItemRubberBandHatched;
        private ToolStripMenuItem menuItemRubberBandSolid;
        private ToolStripMenuItem menuItemTranslucent;
        private ToolStripMenuItem menuItemSplitterExtent;
        private ToolStripMenuItem menuItem3Pixels;
        private ToolStripMenuItem menuItem4Pixels;
        private ToolStripMenuItem menuItem5Pixels;
        private ToolStripMenuItem menuItemMagnetism;
        private ToolStripMenuItem menuItemOff;
        private ToolStripMenuItem menuItem5PixelSnapDistance;
        private ToolStripMenuItem menuItem10PixelSnapDistance;
        private ToolStripMenuItem menuItemNoGap;
        private ToolStripMenuItem menuItem1PixelGap;
        private ToolStripMenuItem menuItem2PixelGap;
        private ToolStripMenuItem menuItemTabbedMDITabImagesVisible;
        private ToolStripMenuItem menuItemNextWindowNavigationEnabled;
        private ToolStripMenuItem menuItemNextWindowNavigationType;
        private ToolStripMenuItem menuItemToolAndDocumentWindow;
        private ToolStripMenuItem menuItemmenuItemToolWindow;
        private ToolStripMenuItem menuItemDocumentWindowOnly;
        private ToolStripMenuItem menuItemMdiStyle;
        private ToolStripMenuItem menuItemNoneMdiStyle;
        private ToolStripMenuItem menuItemStandard;
        private ToolStripMenuItem menuItemTabbed;
        private ToolStripMenuItem menuItemToolWindowInnerFill;
        private ToolStripMenuItem menuItemTabbedMDIButtons;
        private ToolStripMenuItem noneToolStripMenuItem2;
        private ToolStripMenuItem dropDownButtonToolStripMenuItem;
        private ToolStripMenuItem scrollButtonsToolStripMenuItem;
        private ToolStripMenuItem menuItemFloating;
        private ToolStripMenuItem menuItemDockable;
        private ToolStripMenuItem menuItemTabbedDocument;
        private ToolStripMenuItem menuItemAutoHide;
        private ToolStripMenuItem menuItemHide;
        private ToolStripMenuItem menuItemAutoHideAll;
        private ToolStripMenuItem menuItemNewHorizontalTabGroup;
        private ToolStripMenuItem menuItemNewVerticalTabGroup;
        private ToolStripMenuItem menuItemMoveToNextTabGroup;
        private ToolStripMenuItem menuItemMoveToPreviousTabGroup;
        private ToolStripMenuItem menuItemCascade;
        private ToolStripMenuItem menuItemTileHorizontally;
        private ToolStripMenuItem menuItemTileVertically;
        private ToolStripMenuItem menuItemCloseAllDocuments;
        private ToolStripMenuItem menuItemHelpIndex;
        private ToolStripMenuItem menuItemViewCopyIntelliset;
        private ToolStripMenuItem menuItemIntelliset;
        private ToolStripMenuItem menuItemConfiguration;
        private ToolStripMenuItem menuItemMaintenance;
        private ToolStripSeparator toolStripViewIntelliset;
        private ToolStripButton toolBtnViewIntelliset;
        private ToolStripButton toolBtnIntelliset;
        private ToolStripButton toolBtnConfiguration;
        private ToolStripButton toolBtnMaintenance;
        private ToolStripProgressBar toolStripMainProgressBar;
        private ToolStripSeparator toolStripServiceLive;
        private ToolStripSeparator toolStripDownlaod;
        private ToolStripMenuItem menuItemSetupTools;
        private ToolStripMenuItem menuItemDataRecorder;
        private ToolStripMenuItem menuItemMicroprocessor;
        private ToolStripMenuItem menuItemCustomMessages;
        private ToolStripMenuItem menuItemSerialOperations;
        private ToolStripMenuItem menuItemDownloadUSBPCCard;
        private ToolStripMenuItem menuItemDataRecorderDownload;
        private ToolStripMenuItem menuItemTRUviewQuickLink;
        private ToolStripMenuItem menuItemExitReports;
        private ToolStripMenuItem menuItemTRUviewPrintReports;
        private ToolStripMenuItem menuItemExport;
        private ToolStripMenuItem menuItemGeneral;
        private ToolStripMenuItem menuItemSelbeRelExport;
        private ToolStripMenuItem menuItemSelbeRelPrint;
        private ToolStripMenuItem menuItemSetPrintHeader;
        private ToolStripMenuItem zenithCrashViewerToolStripMenuItem;
        private NotifyIcon ApexNotifyIcon;
        private ToolStripMenuItem menuReportsUnits;
        private ToolStripMenuItem menuItemQuickLinkIconOff;
        private ToolStripMenuItem menuItemService;
        private ToolStripMenuItem menuItemSetNewMicroHours;
        private ToolStripMenuItem menuItemSerialPortCheck;
        private ToolStripMenuItem menuItemDisplayModuleVersions;
        private ToolStripMenuItem menuItemSupraPreInspection;
        private ToolStripMenuItem menuItemProductionLineScreen;
        private ToolStripMenuItem menuItemComponentTestMode;
        private ToolStripMenuItem menuItemServiceMode;
        private ToolStripMenuItem menuItemMicroprocessorInfo;
        private ToolStripMenuItem menuItemCommands;
        private ToolStripMenuItem menuItemCommandTripStart;
        private ToolStripMenuItem menuItemAnalyzeDownload;
        private ToolStripMenuItem menuItemReadWritePCCard;
        private ToolStripMenuItem menuItemOfflineStorageOperations;
        private ToolStripMenuItem menuItemValidateCarrierUSB;
        private ToolStripMenuItem menuItemReeferSetupLive;
        private ToolStripMenuItem menuItemOnlineConfiguration;
        private ToolStripMenuItem menuItemOnlineFunctional;
        private ToolStripMenuItem menuItemOnlineMeters;
        private ToolStripMenuItem menuItemOnlineCustomMessages;
        private ToolStripMenuItem menuItemOnlineDataRecorder;
        private ToolStripStatusLabel sBPort;
        private ToolStripStatusLabel tSStatus;
        private ToolStripMenuItem menuItemRecent;
        private ToolStripMenuItem menuItemRecentFile1;
        private ToolStripMenuItem menuItemRecentFile2;
        private ToolStripMenuItem menuItemRecentFile3;
        private ToolStripMenuItem exitMenuItemExitSaveReport;
        private ToolStripMenuItem saveSettingsOnExitToolStripMenuItem;
        private ToolStripMenuItem menuItemprintIntelliset;
        private ToolStripMenuItem menuItemprintIntellisetPreview;
        private ToolStripMenuItem menuItemOpenZAX;
        private ToolStripMenuItem menuItemSerialOperationsBrirorenViewOnly;
        private ToolStripMenuItem menuItemDataRecorderDownloadBrirorenView;
        private ToolStripMenuItem menuItemDownloadUSBPCCardBrirorenView;
        private ToolStripMenuItem menuItemAnalyzeDownloadBrirorenView;
        private ToolStripMenuItem menuItemLog;
        private ToolStripMenuItem menuItemTableanBlock;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem menuItemDataFolder;
        private ToolStripButton toolBtnCommandTripStart;
        private ToolStripButton toolBtnOnlineDataRecorder;
        private ToolStripButton toolBtnSetNewMicroHours;
        private ToolStripSeparator toolStripSetfiles;
        private ToolStripSeparator toolStripPccard;
        private ToolStripSeparator toolStripReefer;
        private ToolStripSeparator toolStripMonitorLive;
        private ToolStripButton toolBtnOnlineConfiguration;
        private ToolStripButton toolBtnOnlineFunctional;
        private ToolStripButton toolBtnOnlineMeters;
        private ToolStripStatusLabel sUser;
        private ToolStripMenuItem menuItemPreferences;
        private ToolStripMenuItem menuItemPCSetUp;
        private ToolStripMenuItem menuItemChangePassword;
        private ToolStripMenuItem menuItemUserManagement;
        private ToolStripMenuItem menuItemPrivilegeList;
        private ToolStripMenuItem menuItemAuditManagement;
        private ToolStripMenuItem menuItemOpenDCXFile;
        private ToolStripMenuItem menuEnhanceData;
        private ToolStripMenuItem menuItemShowMultiTempCompartments;
        private ToolStripMenuItem menuItemSyncCompartmentInfo;
        private ToolStripMenuItem menuItemSyncSetpoints;
        private ToolStripMenuItem menuItemSysInfo;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem languageToolStripMenuItem;

        #endregion

        /// <summary>
        /// Win32 lookup of a top-level window by class name and title, with null for either part
        /// matching any value; the result is the window handle, or zero when no window matches.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        public static extern int FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Win32 call that places a message in the target window's queue and returns at once
        /// without waiting for it to be handled; a nonzero result means it was posted.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        public static extern int PostMessage(int hWnd, uint Msg, int wParam, int lParam);

        #region Constructor

        /// <summary>
        /// Order matters here: controls first, then paths and ini, then the app-type and title
        /// choice, then file-driven flags with the dealer override, and only then menu visibility
        /// that depends on those flags.
        /// </summary>
        public MainForm()
        {
            // Has to run first, because later lines set properties on designer fields such as the
            // crash viewer item, dockManager and menuItemOpenZAX, which are null until it runs.
            InitializeComponent();
            print = new Print(this);
            // The crash viewer item is shown only when this setting equals "true" ignoring case;
            // "TRUE" shows it, while "yes", an empty value or a missing key hides it.
            string cc = ConfigurationManager.AppSettings["DEBUG_ZENITH_APPLICATION"];
            this.zenithCrashViewerToolStripMenuItem.Visible = !String.IsNullOrEmpty(cc) &&
                                                              cc.ToLowerInvariant() == "true";
            // Each marker path is the common folder, a separator and a file name taken from app
            // settings; only the presence of these files is tested below, never their contents.
            fiDiagfile = new FileInfo(Renritia.Common.Utilities.glCommonFolderLocationString +
                                      System.IO.Path.DirectorySeparatorChar +
                                      ConfigurationManager.AppSettings["HIDDEN_REPORT_FILE"]);
            fiTableBlockfile = new FileInfo(Renritia.Common.Utilities.glCommonFolderLocationString +
                                            System.IO.Path.DirectorySeparatorChar +
                                            ConfigurationManager.AppSettings["HIDDEN_TABLEBLOCK_FILE"]);
            fiBlankModelfile = new FileInfo(Renritia.Common.Utilities.glCommonFolderLocationString +
                                            System.IO.Path.DirectorySeparatorChar +
                                            ConfigurationManager.AppSettings["HIDDEN_BLANKMODEL_FILE"]);
            fiDevModelfile = new FileInfo(Renritia.Common.Utilities.glCommonFolderLocationString +
                                          System.IO.Path.DirectorySeparatorChar +
                                          ConfigurationManager.AppSettings["HIDDEN_DEVMODEL_FILE"]);

            this.LoadIconFromDataSource();

            this.DisableMenuItem();

            dockManager.TabbedMdiMaximumTabExtent = 200;

            // Default name, which the app-type branches below may replace; types "05" and the
            // fall-through case keep it.
            UIManager.AppName = ConstantResource.AppNameSelbeRel.ToString();

            // The global ini object is assigned before the ini file is created and read on the
            // following lines.
            Renritia.Common.Utilities.glIniFileObj = new IniFile(Renritia.Common.Utilities.glCommonFolderLocationString + "\\SelbeRel.ini");

            //Check for SelbeRel.ini to read the appType which will decide the launch of Zenith as Actprosoft or NonActiprosoft
            //In this case default it is as Actipro

            CreateIniFile();

            // The application-type checks below run only after the ini file has been created and
            // read.
            ReadIniFile();

            // A lite build forces type "04" and the Lite installed type unless appType is "02".
            // For example, a lite flag of 1 with appType "01" becomes "04", so the next branch
            // gives the Lite title with no version. With appType "02" nothing changes, and the
            // title falls through to the versioned form.
            if (Renritia.Common.Utilities.gliLiteVersion == 1 && appType != "02")
            {
                ProfileManager.AddLiteUser();
                appType = "04";
                Members.InstalledApplicationType = ApplicationType.SelbeRelLite;
            }

            // "03", "04" and "06" each swap in their own app name and use it as the title with no
            // version, "05" uses the default name with no version, and any other value gets "name
            // (v version)".
            if (appType == "03")
            {
                UIManager.AppName = ConstantResource.AppNameSelbeRelDealer.ToString();
                this.Text = UIManager.AppName;
            }
            else if (appType == "04")
            {
                UIManager.AppName = ConstantResource.AppNameSelbeRelLite.ToString();
                this.Text = UIManager.AppName;
            }
            else if (appType == "05")
            {
                this.Text = UIManager.AppName;
            }
            else if (appType == "06")
            {
                UIManager.AppName = ConstantResource.AppNameSelbeRelSupraPreInspection.ToString();
                this.Text = UIManager.AppName;

            }
            else
            {
                this.Text = String.Format("{0} (v {1})", UIManager.AppName, BuildVersion);
            }

            // Publishes the padded build version string to shared state for other code to read.
            Utilities.SelbeRelVersion = BuildVersion;

            // Each flag is true only when its marker file is present in the common folder.
            Renritia.Common.Utilities.blnIsDiagMode = fiDiagfile.Exists;
            IsTableblockEnabled = fiTableBlockfile.Exists;
            Members.EnableBlankModel = fiBlankModelfile.Exists;

            // Dealer installs get diagnostic mode, table block and blank models even when none of
            // the marker files exist. This tests InstalledApplicationType, not appType.
            if (Members.InstalledApplicationType == ApplicationType.SelbeRelDealer)
            {
                Renritia.Common.Utilities.blnIsDiagMode = true;
                IsTableblockEnabled = true;
                Members.EnableBlankModel = true;
            }
            
            //Load DevModels only if devmodels file exists
            if (fiDevModelfile.Exists)
            {
                // The file is read only when it exists, so a missing file leaves the dev-model
                // dictionary as it was; a read error here propagates and stops the constructor.
                ReadDevModelsEngFile(fiDevModelfile.FullName);
            }
            // Runs after the dealer override, so dealer installs always see the ZAX open item, and
            // other installs see it only when the diagnostic marker file exists.
            menuItemOpenZAX.Visible = Renritia.Common.Utilities.blnIsDiagMode;
            CheckMachineDomainName();

            // This environment variable is defined on 64-bit Windows. The flag is only ever set to
            // true here and is left unchanged otherwise.
            if (System.Environment.GetEnvironmentVariable("ProgramFiles(x86)") != null)
                Renritia.Common.Utilities.glblnIs64Bit = true;

            // These are static events, so the subscriptions hang off the MessageAdapter type and
            // last until they are removed, not until this form closes.
            Renritia.DataLink.MessageAdapter.StandardController += new Renritia.DataLink.MessageAdapter.ControllerStandard(CreateStandardController);
            
            //Added for configuration, to provide access to menu items like Service, Module Versions etc depending on privileges for Live sessions
            Renritia.DataLink.MessageAdapter.EnableMenuItemsWhileConnectedWithNonSummit += new
                Renritia.DataLink.MessageAdapter.EnableMenuLinks(EnableMenuItemForNonSummit);

            // These keep isNotifyiconShown in step with the balloon tip's visibility.
            ApexNotifyIcon.BalloonTipShown += new EventHandler(ApexNotifyIcon_BalloonTipShown);
            ApexNotifyIcon.BalloonTipClosed += new EventHandler(ApexNotifyIcon_BalloonTipClosed);

            //call the function to add Screens into the LIST from constants Class
            CreateScreensList();
            // Setting the Current Culture to this thread
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            // Service-mode installs hide all five of these toolbar separators; every other type
            // shows them.
            bool isServiceMode = Members.InstalledApplicationType == ApplicationType.SERVICE;

            toolStripServiceLive.Visible = !isServiceMode;

            toolStripSetfiles.Visible = !isServiceMode;
            toolStripPccard.Visible = !isServiceMode;
            toolStripReefer.Visible = !isServiceMode;
            toolStripMonitorLive.Visible = !isServiceMode;
            // The "as" cast yields null when the section is absent or of another type, and the
            // null check then skips it. Each provider name is added to NGTModels at most once,
            // however often it repeats.
            ControllerManagerSectionHandler intellisetNA = ConfigurationManager.GetSection("IntellisetNotApplicable") as ControllerManagerSectionHandler;
            if (intellisetNA != null)
            {
                foreach (ProviderSettings provider in intellisetNA.Providers)
                {
                    if (!Members.NGTModels.Contains(provider.Name))
                        Members.NGTModels.Add(provider.Name);
                }
            }

            // The Validate Carrier USB item is visible only for dealer installs.
            if(Members.InstalledApplicationType == ApplicationType.SelbeRelDealer)
            {
                menuItemValidateCarrierUSB.Visible = true;
            }
            else
            {
                menuItemValidateCarrierUSB.Visible = false;
            }

            CANLogger.DeleteLogFile();
        }

        #endregion

        #region Event Handlers

        #region Notify Icon events

        /// <summary>
        /// Marks the balloon tip as no longer displayed.
        /// </summary>
        private void ApexNotifyIcon_BalloonTipClosed(object sender, EventArgs e)
        {
            this.isNotifyiconShown = false;
        }

        /// <summary>
        /// Marks the balloon tip as currently displayed.
        /// </summary>
        private void ApexNotifyIcon_BalloonTipShown(object sender, EventArgs e)
        {
            this.isNotifyiconShown = true;
        }

        #endregion

        #region MainForm events

        #endregion

        #region Menu item events

        #endregion

        #endregion

        #region Private methods

        /// <summary>
        /// Loads "key|value" pairs from the dev-models file into Members.EngFileDevModelsNew,
        /// keeping the first value for a repeated key. Each line is trimmed first, and blank lines
        /// or lines without "|" are skipped. Splitting drops empty pieces, so "A||B" still gives
        /// A→B, while "A|B|C" and "|B" are ignored. Pieces are not trimmed themselves, so "A | B"
        /// stores key "A " with value " B".
        /// </summary>
        private void ReadDevModelsEngFile(string devPath)
        {
            try
            {
                StreamReader objStreamReader = new StreamReader(devPath);

                // Peek returns -1 at end of stream, so ReadLine inside the loop always has a line
                // to return.
                while (objStreamReader.Peek() != -1)
                {
                    string stringline = objStreamReader.ReadLine().Trim();
                    if (stringline.Length > 0)
                    {
                        string tempStr = stringline;
                        string[] devModelArr=null;
                        if (tempStr.Contains("|"))
                        {
                            string[] mm1 = { "|" };
                            // RemoveEmptyEntries drops the empty pieces produced by leading,
                            // trailing or doubled separators before the count check.
                            devModelArr = tempStr.Split(mm1,StringSplitOptions.RemoveEmptyEntries);

                            // Exactly two pieces are required, and a key already in the dictionary
                            // is skipped instead of overwritten, so the first occurrence wins and
                            // Add never meets a duplicate.
                            if (null != devModelArr && devModelArr.Count() == 2 && !string.IsNullOrEmpty(devModelArr[0])
                                                    && !string.IsNullOrEmpty(devModelArr[1])
                                                    && !Members.EngFileDevModelsNew.ContainsKey(devModelArr[0]))
                            {
                                Members.EngFileDevModelsNew.Add(devModelArr[0], devModelArr[1]);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any read or parse failure goes back to the caller; when the caller is the
                // constructor, the form is not created.
                throw ex;
            }
        }

        #endregion

        #region Public Properties


        //Added for preserving a reference to the docking manager for warm reboots
        public DockManager DockManager
        {
            // Returns the same dockManager instance as MainDockManager; both getters are read-only
            // views of one field.
            get { return dockManager; }
        }
        //end
        /// <summary>
        /// To Get Dock Manager Object
        /// </summary>
        public DockManager MainDockManager
        {
            // Same object as the DockManager property.
            get
            {
                return dockManager;
            }
        }

        /// <summary>
        /// To Get Current Version of Application
        /// </summary>
        private string ApplicationVersion
        {
            get
            {
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }


        // This is the build version from the application
        public static string BuildVersion
        {
            get
            {
                Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                return String.Format("{0:00}.{1:00}.{2:00}.{3}", v.Major, v.Minor, v.Build, v.Revision);
            }
        }


        
        #endregion

        #region Events Declaration

        /// <summary>
        /// Static, so handlers attach through the class rather than a MainForm instance and stay
        /// attached until removed.
        /// </summary>
        public static event SetupModeClickedHandler OnSetupModeClicked;
        
        #endregion

    }
}
