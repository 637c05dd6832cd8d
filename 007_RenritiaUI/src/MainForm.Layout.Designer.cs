namespace Renritia.UI {
    public partial class MainForm : System.Windows.Forms.Form {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            ActiproSoftware.UIStudio.Dock.VisualStudio2005DockRenderer visualStudio2005DockRenderer1 = new ActiproSoftware.UIStudio.Dock.VisualStudio2005DockRenderer();
            ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient1 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
            ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient2 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
            ActiproSoftware.UIStudio.TabStrip.VisualStudio2005DocumentWindowTabStripRenderer visualStudio2005DocumentWindowTabStripRenderer1 = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005DocumentWindowTabStripRenderer();
            ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient3 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
            ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient4 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
            ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer visualStudio2005ToolWindowTabStripRenderer1 = new ActiproSoftware.UIStudio.TabStrip.VisualStudio2005ToolWindowTabStripRenderer();
            ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient5 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
            ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient6 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            dockManager = new ActiproSoftware.UIStudio.Dock.DockManager(components);
            markupLabel = new ActiproSoftware.MarkupLabel.MarkupLabel();
            toolWindowPropertyGrid = new System.Windows.Forms.PropertyGrid();
            dockManagerPropertyGrid = new System.Windows.Forms.PropertyGrid();
            dockManagerPropertyGridComboBox = new System.Windows.Forms.ComboBox();
            toolWindowPropertyGridComboBox = new System.Windows.Forms.ComboBox();
            eventsListBox = new System.Windows.Forms.ListBox();
            toolBar = new System.Windows.Forms.ToolStrip();
            imageList = new System.Windows.Forms.ImageList(components);
            toolBtnSetNewMicroHours = new System.Windows.Forms.ToolStripButton();
            toolBtnMicroprocessorInfo = new System.Windows.Forms.ToolStripButton();
            toolBtnCommands = new System.Windows.Forms.ToolStripButton();
            toolBtnCommandTripStart = new System.Windows.Forms.ToolStripButton();
            toolStripServiceLive = new System.Windows.Forms.ToolStripSeparator();
            toolBtnDataRecorderDownload = new System.Windows.Forms.ToolStripButton();
            toolStripDownlaod = new System.Windows.Forms.ToolStripSeparator();
            toolBtnViewIntelliset = new System.Windows.Forms.ToolStripButton();
            toolStripViewIntelliset = new System.Windows.Forms.ToolStripSeparator();
            toolBtnIntelliset = new System.Windows.Forms.ToolStripButton();
            toolBtnMaintenance = new System.Windows.Forms.ToolStripButton();
            toolBtnConfiguration = new System.Windows.Forms.ToolStripButton();
            toolStripSetfiles = new System.Windows.Forms.ToolStripSeparator();
            toolBtnOfflineStorageOperations = new System.Windows.Forms.ToolStripButton();
            toolStripPccard = new System.Windows.Forms.ToolStripSeparator();
            toolBtnOnlineConfiguration = new System.Windows.Forms.ToolStripButton();
            toolBtnOnlineFunctional = new System.Windows.Forms.ToolStripButton();
            toolBtnOnlineMeters = new System.Windows.Forms.ToolStripButton();
            toolBtnOnlineCustomMessages = new System.Windows.Forms.ToolStripButton();
            toolBtnOnlineDataRecorder = new System.Windows.Forms.ToolStripButton();
            toolStripReefer = new System.Windows.Forms.ToolStripSeparator();
            toolBtnMicroprocessorMonitor = new System.Windows.Forms.ToolStripButton();
            toolBtnDataRecorderMonitor = new System.Windows.Forms.ToolStripButton();
            toolBtnMicroprocessorOverride = new System.Windows.Forms.ToolStripButton();
            toolStripMonitorLive = new System.Windows.Forms.ToolStripSeparator();
            toolBtnPCSetUp = new System.Windows.Forms.ToolStripButton();
            toolBtnChangePassword = new System.Windows.Forms.ToolStripButton();
            toolBtnUserManagement = new System.Windows.Forms.ToolStripButton();
            toolBtnPrivilegeList = new System.Windows.Forms.ToolStripButton();
            toolBtnAuditManagement = new System.Windows.Forms.ToolStripButton();
            toolBtnDataMicroprocessorSetup = new System.Windows.Forms.ToolStripButton();
            statusBar = new System.Windows.Forms.StatusStrip();
            tSStatus = new System.Windows.Forms.ToolStripStatusLabel();
            statusLblMessage = new System.Windows.Forms.ToolStripStatusLabel();
            toolStripMainProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            sBPort = new System.Windows.Forms.ToolStripStatusLabel();
            sUser = new System.Windows.Forms.ToolStripStatusLabel();
            mainMenu = new System.Windows.Forms.MenuStrip();
            menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            menuItemNew = new System.Windows.Forms.ToolStripMenuItem();
            menuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            menuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCloseAllButThisOne = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            menuItemPrintSetup = new System.Windows.Forms.ToolStripMenuItem();
            menuItemprintIntellisetPreview = new System.Windows.Forms.ToolStripMenuItem();
            menuItemprintIntelliset = new System.Windows.Forms.ToolStripMenuItem();
            menuItemSetPrintHeader = new System.Windows.Forms.ToolStripMenuItem();
            menuItemPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            menuItemPrintToFile = new System.Windows.Forms.ToolStripMenuItem();
            menuItemPrint = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            menuItemDataFolder = new System.Windows.Forms.ToolStripMenuItem();
            menuItem4 = new System.Windows.Forms.ToolStripSeparator();
            menuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            menuItemExitWithoutSavingLayout = new System.Windows.Forms.ToolStripMenuItem();
            menuItemView = new System.Windows.Forms.ToolStripMenuItem();
            menuItemSolutionExplorer = new System.Windows.Forms.ToolStripMenuItem();
            menuItemPropertyWindow = new System.Windows.Forms.ToolStripMenuItem();
            menuItemToolbox = new System.Windows.Forms.ToolStripMenuItem();
            menuItemTRUviewQuickLink = new System.Windows.Forms.ToolStripMenuItem();
            menuItemOutputWindow = new System.Windows.Forms.ToolStripMenuItem();
            menuItemTaskList = new System.Windows.Forms.ToolStripMenuItem();
            menuItemToolBar = new System.Windows.Forms.ToolStripMenuItem();
            menuItemStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            menuItemRenderer = new System.Windows.Forms.ToolStripMenuItem();
            menuItemVisualStudio2005 = new System.Windows.Forms.ToolStripMenuItem();
            menuItemVisualStudio2005Beta2 = new System.Windows.Forms.ToolStripMenuItem();
            menuItemVisualStudio2002 = new System.Windows.Forms.ToolStripMenuItem();
            menuItemOffice2003 = new System.Windows.Forms.ToolStripMenuItem();
            menuItemOffice2003RoundedVisualStudio2005Beta2Tabs = new System.Windows.Forms.ToolStripMenuItem();
            menItemDockGuideStyle = new System.Windows.Forms.ToolStripMenuItem();
            menuItemNone = new System.Windows.Forms.ToolStripMenuItem();
            menuItemSunken = new System.Windows.Forms.ToolStripMenuItem();
            menuItemRaised = new System.Windows.Forms.ToolStripMenuItem();
            menuItemDockHintStyle = new System.Windows.Forms.ToolStripMenuItem();
            menuItemRubberBandHatched = new System.Windows.Forms.ToolStripMenuItem();
            menuItemRubberBandSolid = new System.Windows.Forms.ToolStripMenuItem();
            menuItemTranslucent = new System.Windows.Forms.ToolStripMenuItem();
            menuItemSplitterExtent = new System.Windows.Forms.ToolStripMenuItem();
            menuItem3Pixels = new System.Windows.Forms.ToolStripMenuItem();
            menuItem4Pixels = new System.Windows.Forms.ToolStripMenuItem();
            menuItem5Pixels = new System.Windows.Forms.ToolStripMenuItem();
            menuItemMagnetism = new System.Windows.Forms.ToolStripMenuItem();
            menuItemOff = new System.Windows.Forms.ToolStripMenuItem();
            menuItem5PixelSnapDistance = new System.Windows.Forms.ToolStripMenuItem();
            menuItem10PixelSnapDistance = new System.Windows.Forms.ToolStripMenuItem();
            menuItemNoGap = new System.Windows.Forms.ToolStripMenuItem();
            menuItem1PixelGap = new System.Windows.Forms.ToolStripMenuItem();
            menuItem2PixelGap = new System.Windows.Forms.ToolStripMenuItem();
            menuItemTabbedMDITabImagesVisible = new System.Windows.Forms.ToolStripMenuItem();
            menuItemNextWindowNavigationEnabled = new System.Windows.Forms.ToolStripMenuItem();
            menuItemQuickLinkIconOff = new System.Windows.Forms.ToolStripMenuItem();
            menuItemNextWindowNavigationType = new System.Windows.Forms.ToolStripMenuItem();
            menuItemToolAndDocumentWindow = new System.Windows.Forms.ToolStripMenuItem();
            menuItemmenuItemToolWindow = new System.Windows.Forms.ToolStripMenuItem();
            menuItemDocumentWindowOnly = new System.Windows.Forms.ToolStripMenuItem();
            zenithCrashViewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menuItemSystem = new System.Windows.Forms.ToolStripMenuItem();
            menuItemGeneral = new System.Windows.Forms.ToolStripMenuItem();
            menuItemSelbeRelExport = new System.Windows.Forms.ToolStripMenuItem();
            menuItemSelbeRelPrint = new System.Windows.Forms.ToolStripMenuItem();
            menuItemService = new System.Windows.Forms.ToolStripMenuItem();
            menuItemSetNewMicroHours = new System.Windows.Forms.ToolStripMenuItem();
            menuItemSerialPortCheck = new System.Windows.Forms.ToolStripMenuItem();
            menuItemDisplayModuleVersions = new System.Windows.Forms.ToolStripMenuItem();
            menuItemSupraPreInspection = new System.Windows.Forms.ToolStripMenuItem();
            menuItemProductionLineScreen = new System.Windows.Forms.ToolStripMenuItem();
            menuItemComponentTestMode = new System.Windows.Forms.ToolStripMenuItem();
            menuItemServiceMode = new System.Windows.Forms.ToolStripMenuItem();
            menuItemMicroprocessorInfo = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCommands = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCommandTripStart = new System.Windows.Forms.ToolStripMenuItem();
            menuItemSerialOperations = new System.Windows.Forms.ToolStripMenuItem();
            menuItemDataRecorderDownload = new System.Windows.Forms.ToolStripMenuItem();
            menuItemDownloadUSBPCCard = new System.Windows.Forms.ToolStripMenuItem();
            menuItemAnalyzeDownload = new System.Windows.Forms.ToolStripMenuItem();
            menuItemViewCopyFiles = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCreateEditFiles = new System.Windows.Forms.ToolStripMenuItem();
            menuItemViewCopyIntelliset = new System.Windows.Forms.ToolStripMenuItem();
            menuItemIntelliset = new System.Windows.Forms.ToolStripMenuItem();
            menuItemMaintenance = new System.Windows.Forms.ToolStripMenuItem();
            menuItemConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            menuItemReadWritePCCard = new System.Windows.Forms.ToolStripMenuItem();
            menuItemOfflineStorageOperations = new System.Windows.Forms.ToolStripMenuItem();
            menuItemValidateCarrierUSB = new System.Windows.Forms.ToolStripMenuItem();
            menuItemReeferSetupLive = new System.Windows.Forms.ToolStripMenuItem();
            menuItemOnlineConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            menuItemOnlineFunctional = new System.Windows.Forms.ToolStripMenuItem();
            menuItemOnlineMeters = new System.Windows.Forms.ToolStripMenuItem();
            menuItemOnlineCustomMessages = new System.Windows.Forms.ToolStripMenuItem();
            menuItemOnlineDataRecorder = new System.Windows.Forms.ToolStripMenuItem();
            menuItemMonitorLive = new System.Windows.Forms.ToolStripMenuItem();
            menuItemMicroprocessorMonitor = new System.Windows.Forms.ToolStripMenuItem();
            menuItemDataRecorderMonitor = new System.Windows.Forms.ToolStripMenuItem();
            menuItemMicroprocessorOverride = new System.Windows.Forms.ToolStripMenuItem();
            menuItemReports = new System.Windows.Forms.ToolStripMenuItem();
            menuGeneral = new System.Windows.Forms.ToolStripMenuItem();
            menuItemOpenDCXFile = new System.Windows.Forms.ToolStripMenuItem();
            menuItemOpenZAX = new System.Windows.Forms.ToolStripMenuItem();
            menuItemSearch = new System.Windows.Forms.ToolStripMenuItem();
            menuItemSynchronizedScrolling = new System.Windows.Forms.ToolStripMenuItem();
            menuReportsUnits = new System.Windows.Forms.ToolStripMenuItem();
            menuItemExport = new System.Windows.Forms.ToolStripMenuItem();
            menuItemTRUviewPrintReports = new System.Windows.Forms.ToolStripMenuItem();
            menuItemExitReports = new System.Windows.Forms.ToolStripMenuItem();
            menuView = new System.Windows.Forms.ToolStripMenuItem();
            menuItemFileSummary = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCurrentConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            menudatafilter = new System.Windows.Forms.ToolStripMenuItem();
            menuItemDateRange = new System.Windows.Forms.ToolStripMenuItem();
            menuItemSelectSensors = new System.Windows.Forms.ToolStripMenuItem();
            menuItemSelectEvents = new System.Windows.Forms.ToolStripMenuItem();
            menuEnhanceData = new System.Windows.Forms.ToolStripMenuItem();
            menuItemShowMultiTempCompartments = new System.Windows.Forms.ToolStripMenuItem();
            menuItemSyncCompartmentInfo = new System.Windows.Forms.ToolStripMenuItem();
            menuItemSyncSetpoints = new System.Windows.Forms.ToolStripMenuItem();
            menugraph = new System.Windows.Forms.ToolStripMenuItem();
            menuItemTemperature = new System.Windows.Forms.ToolStripMenuItem();
            menuItemVoltage = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCurrent = new System.Windows.Forms.ToolStripMenuItem();
            menuItemPercents = new System.Windows.Forms.ToolStripMenuItem();
            menuItemPressure = new System.Windows.Forms.ToolStripMenuItem();
            menuItemRPM = new System.Windows.Forms.ToolStripMenuItem();
            menuItemAllSensors = new System.Windows.Forms.ToolStripMenuItem();
            menutext = new System.Windows.Forms.ToolStripMenuItem();
            menuItemSensorsAndEvents = new System.Windows.Forms.ToolStripMenuItem();
            menuItemEventData = new System.Windows.Forms.ToolStripMenuItem();
            menuItemSensorData = new System.Windows.Forms.ToolStripMenuItem();
            menuItemSensorsAndEventsTab = new System.Windows.Forms.ToolStripMenuItem();
            menupreferences = new System.Windows.Forms.ToolStripMenuItem();
            acronymnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            horizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            verticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menuItemSerialOperationsBrirorenViewOnly = new System.Windows.Forms.ToolStripMenuItem();
            menuItemDataRecorderDownloadBrirorenView = new System.Windows.Forms.ToolStripMenuItem();
            menuItemDownloadUSBPCCardBrirorenView = new System.Windows.Forms.ToolStripMenuItem();
            menuItemAnalyzeDownloadBrirorenView = new System.Windows.Forms.ToolStripMenuItem();
            menuItemRecent = new System.Windows.Forms.ToolStripMenuItem();
            menuItemRecentFile1 = new System.Windows.Forms.ToolStripMenuItem();
            menuItemRecentFile2 = new System.Windows.Forms.ToolStripMenuItem();
            menuItemRecentFile3 = new System.Windows.Forms.ToolStripMenuItem();
            saveSettingsOnExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menuItemPreferences = new System.Windows.Forms.ToolStripMenuItem();
            menuItemPCSetUp = new System.Windows.Forms.ToolStripMenuItem();
            menuItemChangePassword = new System.Windows.Forms.ToolStripMenuItem();
            menuItemUserManagement = new System.Windows.Forms.ToolStripMenuItem();
            menuItemPrivilegeList = new System.Windows.Forms.ToolStripMenuItem();
            menuItemAuditManagement = new System.Windows.Forms.ToolStripMenuItem();
            languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menuItemTools = new System.Windows.Forms.ToolStripMenuItem();
            menuItemSetupTools = new System.Windows.Forms.ToolStripMenuItem();
            menuItemDataRecorder = new System.Windows.Forms.ToolStripMenuItem();
            menuItemMicroprocessor = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCustomMessages = new System.Windows.Forms.ToolStripMenuItem();
            menuItemLog = new System.Windows.Forms.ToolStripMenuItem();
            menuItemTableanBlock = new System.Windows.Forms.ToolStripMenuItem();
            menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            menuItemHelpSearch = new System.Windows.Forms.ToolStripMenuItem();
            menuItemHelpContents = new System.Windows.Forms.ToolStripMenuItem();
            menuItemHelpIndex = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            menuItemSysInfo = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            menuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            menuItemWindow = new System.Windows.Forms.ToolStripMenuItem();
            menuItemMdiStyle = new System.Windows.Forms.ToolStripMenuItem();
            menuItemNoneMdiStyle = new System.Windows.Forms.ToolStripMenuItem();
            menuItemStandard = new System.Windows.Forms.ToolStripMenuItem();
            menuItemTabbed = new System.Windows.Forms.ToolStripMenuItem();
            menuItemToolWindowInnerFill = new System.Windows.Forms.ToolStripMenuItem();
            menuItemTabbedMDIButtons = new System.Windows.Forms.ToolStripMenuItem();
            noneToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            dropDownButtonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            scrollButtonsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menuItemFloating = new System.Windows.Forms.ToolStripMenuItem();
            menuItemDockable = new System.Windows.Forms.ToolStripMenuItem();
            menuItemTabbedDocument = new System.Windows.Forms.ToolStripMenuItem();
            menuItemAutoHide = new System.Windows.Forms.ToolStripMenuItem();
            menuItemHide = new System.Windows.Forms.ToolStripMenuItem();
            menuItemAutoHideAll = new System.Windows.Forms.ToolStripMenuItem();
            menuItemNewHorizontalTabGroup = new System.Windows.Forms.ToolStripMenuItem();
            menuItemNewVerticalTabGroup = new System.Windows.Forms.ToolStripMenuItem();
            menuItemMoveToNextTabGroup = new System.Windows.Forms.ToolStripMenuItem();
            menuItemMoveToPreviousTabGroup = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCascade = new System.Windows.Forms.ToolStripMenuItem();
            menuItemTileHorizontally = new System.Windows.Forms.ToolStripMenuItem();
            menuItemTileVertically = new System.Windows.Forms.ToolStripMenuItem();
            menuItemCloseAllDocuments = new System.Windows.Forms.ToolStripMenuItem();
            ApexNotifyIcon = new System.Windows.Forms.NotifyIcon(components);
            exitMenuItemExitSaveReport = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(dockManager)).BeginInit();
            toolBar.SuspendLayout();
            statusBar.SuspendLayout();
            mainMenu.SuspendLayout();
            SuspendLayout();
            // 
            // dockManager
            // 
            multiColorLinearGradient1.Angle = 90F;
            multiColorLinearGradient1.EndColor = System.Drawing.Color.FromArgb(193, 210, 237);
            multiColorLinearGradient1.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] { new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(193, 210, 237), 0.5F) };
            multiColorLinearGradient1.StartColor = System.Drawing.Color.FromArgb(193, 210, 237);
            visualStudio2005DockRenderer1.DockContainerTitleBarButtonHotBackgroundFill = multiColorLinearGradient1;
            multiColorLinearGradient2.Angle = 90F;
            multiColorLinearGradient2.EndColor = System.Drawing.Color.FromArgb(162, 187, 228);
            multiColorLinearGradient2.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] { new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(162, 187, 228), 0.5F) };
            multiColorLinearGradient2.StartColor = System.Drawing.Color.FromArgb(162, 187, 228);
            visualStudio2005DockRenderer1.DockContainerTitleBarButtonHotPressedBackgroundFill = multiColorLinearGradient2;
            dockManager.DockRenderer = visualStudio2005DockRenderer1;
            dockManager.DocumentMdiStyle = ActiproSoftware.UIStudio.Dock.DocumentMdiStyle.Tabbed;
            dockManager.HostContainerControl = this;
            multiColorLinearGradient3.Angle = 90F;
            multiColorLinearGradient3.EndColor = System.Drawing.Color.FromArgb(193, 210, 237);
            multiColorLinearGradient3.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] { new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(193, 210, 237), 0.5F) };
            multiColorLinearGradient3.StartColor = System.Drawing.Color.FromArgb(193, 210, 237);
            visualStudio2005DocumentWindowTabStripRenderer1.TabStripButtonHotBackgroundFill = multiColorLinearGradient3;
            multiColorLinearGradient4.Angle = 90F;
            multiColorLinearGradient4.EndColor = System.Drawing.Color.FromArgb(162, 187, 228);
            multiColorLinearGradient4.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] { new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(162, 187, 228), 0.5F) };
            multiColorLinearGradient4.StartColor = System.Drawing.Color.FromArgb(162, 187, 228);
            visualStudio2005DocumentWindowTabStripRenderer1.TabStripButtonHotPressedBackgroundFill = multiColorLinearGradient4;
            dockManager.TabbedMdiContainerTabStripRenderer = visualStudio2005DocumentWindowTabStripRenderer1;
            multiColorLinearGradient5.Angle = 90F;
            multiColorLinearGradient5.EndColor = System.Drawing.Color.FromArgb(193, 210, 237);
            multiColorLinearGradient5.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] { new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(193, 210, 237), 0.5F) };
            multiColorLinearGradient5.StartColor = System.Drawing.Color.FromArgb(193, 210, 237);
            visualStudio2005ToolWindowTabStripRenderer1.TabStripButtonHotBackgroundFill = multiColorLinearGradient5;
            multiColorLinearGradient6.Angle = 90F;
            multiColorLinearGradient6.EndColor = System.Drawing.Color.FromArgb(162, 187, 228);
            multiColorLinearGradient6.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] { new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(162, 187, 228), 0.5F) };
            multiColorLinearGradient6.StartColor = System.Drawing.Color.FromArgb(162, 187, 228);
            visualStudio2005ToolWindowTabStripRenderer1.TabStripButtonHotPressedBackgroundFill = multiColorLinearGradient6;
            dockManager.ToolWindowContainerTabStripRenderer = visualStudio2005ToolWindowTabStripRenderer1;
            dockManager.LoadCustomToolWindowLayoutData += dockManager_LoadCustomToolWindowLayoutData;
            dockManager.SaveCustomToolWindowLayoutData += dockManager_SaveCustomToolWindowLayoutData;
            // 
            // markupLabel
            // 
            markupLabel.BackColor = System.Drawing.SystemColors.Window;
            markupLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            markupLabel.Location = new System.Drawing.Point(1, 1);
            markupLabel.MaxWidth = 2147483647;
            markupLabel.Name = "markupLabel";
            markupLabel.Size = new System.Drawing.Size(678, 511);
            markupLabel.TabIndex = 7;
            markupLabel.Text = resources.GetString("markupLabel.Text");
            // 
            // toolWindowPropertyGrid
            // 
            toolWindowPropertyGrid.Location = new System.Drawing.Point(0, 0);
            toolWindowPropertyGrid.Name = "toolWindowPropertyGrid";
            toolWindowPropertyGrid.Size = new System.Drawing.Size(130, 130);
            toolWindowPropertyGrid.TabIndex = 0;
            // 
            // dockManagerPropertyGrid
            // 
            dockManagerPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            dockManagerPropertyGrid.HelpVisible = false;
            dockManagerPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
            dockManagerPropertyGrid.Location = new System.Drawing.Point(0, 21);
            dockManagerPropertyGrid.Name = "dockManagerPropertyGrid";
            dockManagerPropertyGrid.SelectedObject = dockManager;
            dockManagerPropertyGrid.Size = new System.Drawing.Size(680, 492);
            dockManagerPropertyGrid.TabIndex = 2;
            dockManagerPropertyGrid.ToolbarVisible = false;
            // 
            // dockManagerPropertyGridComboBox
            // 
            dockManagerPropertyGridComboBox.DisplayMember = "Text";
            dockManagerPropertyGridComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            dockManagerPropertyGridComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            dockManagerPropertyGridComboBox.Items.AddRange(new object[] { "DockManager Control", "Dock Renderer", "ToolWindowContainer TabStrip Renderer", "TabbedMdiContainer TabStrip Renderer" });
            dockManagerPropertyGridComboBox.Location = new System.Drawing.Point(0, 0);
            dockManagerPropertyGridComboBox.Name = "dockManagerPropertyGridComboBox";
            dockManagerPropertyGridComboBox.Size = new System.Drawing.Size(680, 21);
            dockManagerPropertyGridComboBox.TabIndex = 3;
            // 
            // toolWindowPropertyGridComboBox
            // 
            toolWindowPropertyGridComboBox.DisplayMember = "Text";
            toolWindowPropertyGridComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            toolWindowPropertyGridComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            toolWindowPropertyGridComboBox.Location = new System.Drawing.Point(0, 0);
            toolWindowPropertyGridComboBox.Name = "toolWindowPropertyGridComboBox";
            toolWindowPropertyGridComboBox.Size = new System.Drawing.Size(680, 21);
            toolWindowPropertyGridComboBox.TabIndex = 0;
            // 
            // eventsListBox
            // 
            eventsListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            eventsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            eventsListBox.Location = new System.Drawing.Point(1, 1);
            eventsListBox.Name = "eventsListBox";
            eventsListBox.Size = new System.Drawing.Size(678, 507);
            eventsListBox.TabIndex = 3;
            // 
            // toolBar
            // 
            toolBar.ImageList = imageList;
            toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolBtnSetNewMicroHours, toolBtnMicroprocessorInfo, toolBtnCommands, toolBtnCommandTripStart, toolStripServiceLive, toolBtnDataRecorderDownload, toolStripDownlaod, toolBtnViewIntelliset, toolStripViewIntelliset, toolBtnIntelliset, toolBtnMaintenance, toolBtnConfiguration, toolStripSetfiles, toolBtnOfflineStorageOperations, toolStripPccard, toolBtnOnlineConfiguration, toolBtnOnlineFunctional, toolBtnOnlineMeters, toolBtnOnlineCustomMessages, toolBtnOnlineDataRecorder, toolStripReefer, toolBtnMicroprocessorMonitor, toolBtnDataRecorderMonitor, toolBtnMicroprocessorOverride, toolStripMonitorLive, toolBtnPCSetUp, toolBtnChangePassword, toolBtnUserManagement, toolBtnPrivilegeList, toolBtnAuditManagement, toolBtnDataMicroprocessorSetup });
            toolBar.Location = new System.Drawing.Point(0, 24);
            toolBar.Name = "toolBar";
            toolBar.Size = new System.Drawing.Size(822, 25);
            toolBar.TabIndex = 28;
            // 
            // imageList
            // 
            imageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList.ImageStream");
            imageList.TransparentColor = System.Drawing.Color.Transparent;
            imageList.Images.SetKeyName(0, "");
            imageList.Images.SetKeyName(1, "");
            imageList.Images.SetKeyName(2, "");
            imageList.Images.SetKeyName(3, "");
            imageList.Images.SetKeyName(4, "");
            imageList.Images.SetKeyName(5, "");
            imageList.Images.SetKeyName(6, "");
            imageList.Images.SetKeyName(7, "");
            imageList.Images.SetKeyName(8, "");
            // 
            // toolBtnSetNewMicroHours
            // 
            toolBtnSetNewMicroHours.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnSetNewMicroHours.Enabled = false;
            toolBtnSetNewMicroHours.Image = (System.Drawing.Image)Renritia.UI.Properties.Resources.SetNewMicroHours;
            toolBtnSetNewMicroHours.ImageTransparentColor = System.Drawing.Color.Transparent;
            toolBtnSetNewMicroHours.Name = "toolBtnSetNewMicroHours";
            toolBtnSetNewMicroHours.Size = new System.Drawing.Size(23, 22);
            toolBtnSetNewMicroHours.ToolTipText = Renritia.Common.LanguageElementResource.GetOtherLanguageText("Set New Micro Hours");
            toolBtnSetNewMicroHours.Click += toolButton_Click;
            // 
            // toolBtnMicroprocessorInfo
            // 
            toolBtnMicroprocessorInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnMicroprocessorInfo.Enabled = false;
            toolBtnMicroprocessorInfo.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnMicroprocessorInfo.Image")));
            toolBtnMicroprocessorInfo.Name = "toolBtnMicroprocessorInfo";
            toolBtnMicroprocessorInfo.Size = new System.Drawing.Size(23, 22);
            toolBtnMicroprocessorInfo.ToolTipText = "Set Micro Information";
            toolBtnMicroprocessorInfo.Click += toolButton_Click;
            // 
            // toolBtnCommands
            // 
            toolBtnCommands.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnCommands.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnCommands.Image")));
            toolBtnCommands.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolBtnCommands.Name = "toolBtnCommands";
            toolBtnCommands.Size = new System.Drawing.Size(23, 22);
            toolBtnCommands.ToolTipText = "Set Date/Time";
            toolBtnCommands.Click += toolButton_Click;
            // 
            // toolBtnCommandTripStart
            // 
            toolBtnCommandTripStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnCommandTripStart.Enabled = false;
            toolBtnCommandTripStart.Image = (System.Drawing.Image)Renritia.UI.Properties.Resources.CommandTripStart;
            toolBtnCommandTripStart.ImageTransparentColor = System.Drawing.Color.Transparent;
            toolBtnCommandTripStart.Name = "toolBtnCommandTripStart";
            toolBtnCommandTripStart.Size = new System.Drawing.Size(23, 22);
            toolBtnCommandTripStart.ToolTipText = "Enter Trip Start/Comment";
            toolBtnCommandTripStart.Click += toolButton_Click;
            // 
            // toolStripServiceLive
            // 
            toolStripServiceLive.Name = "toolStripServiceLive";
            toolStripServiceLive.Size = new System.Drawing.Size(6, 25);
            // 
            // toolBtnDataRecorderDownload
            // 
            toolBtnDataRecorderDownload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnDataRecorderDownload.Enabled = false;
            toolBtnDataRecorderDownload.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnDataRecorderDownload.Image")));
            toolBtnDataRecorderDownload.Name = "toolBtnDataRecorderDownload";
            toolBtnDataRecorderDownload.Size = new System.Drawing.Size(23, 22);
            toolBtnDataRecorderDownload.ToolTipText = "Download Live";
            toolBtnDataRecorderDownload.Click += toolButton_Click;
            // 
            // toolStripDownlaod
            // 
            toolStripDownlaod.Name = "toolStripDownlaod";
            toolStripDownlaod.Size = new System.Drawing.Size(6, 25);
            // 
            // toolBtnViewIntelliset
            // 
            toolBtnViewIntelliset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnViewIntelliset.Enabled = false;
            toolBtnViewIntelliset.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnIntelliset.Image")));
            toolBtnViewIntelliset.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolBtnViewIntelliset.Name = "toolBtnViewIntelliset";
            toolBtnViewIntelliset.Size = new System.Drawing.Size(23, 22);
            toolBtnViewIntelliset.Text = "View IntelliSet Files";
            toolBtnViewIntelliset.ToolTipText = "View IntelliSet Files";
            toolBtnViewIntelliset.Click += OnViewIntellisetMenuItemClick;
            // 
            // toolStripViewIntelliset
            // 
            toolStripViewIntelliset.Name = "toolStripViewIntelliset";
            toolStripViewIntelliset.Size = new System.Drawing.Size(6, 25);
            // 
            // toolBtnIntelliset
            // 
            toolBtnIntelliset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnIntelliset.Enabled = false;
            toolBtnIntelliset.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnIntelliset.Image")));
            toolBtnIntelliset.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolBtnIntelliset.Name = "toolBtnIntelliset";
            toolBtnIntelliset.Size = new System.Drawing.Size(23, 22);
            toolBtnIntelliset.Text = "IntelliSet";
            toolBtnIntelliset.ToolTipText = "IntelliSet Files";
            toolBtnIntelliset.Click += OnIntellisetMenuItemClick;
            // 
            // toolBtnMaintenance
            // 
            toolBtnMaintenance.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnMaintenance.Enabled = false;
            toolBtnMaintenance.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnMaintenance.Image")));
            toolBtnMaintenance.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolBtnMaintenance.Name = "toolBtnMaintenance";
            toolBtnMaintenance.Size = new System.Drawing.Size(23, 22);
            toolBtnMaintenance.Text = "Maintenance";
            toolBtnMaintenance.ToolTipText = "Maintainence Files";
            toolBtnMaintenance.Click += OnMaintenanceMenuItemClick;
            // 
            // toolBtnConfiguration
            // 
            toolBtnConfiguration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnConfiguration.Enabled = false;
            toolBtnConfiguration.Image = (System.Drawing.Image)Renritia.UI.Properties.Resources.Configuration;
            toolBtnConfiguration.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolBtnConfiguration.Name = "toolBtnConfiguration";
            toolBtnConfiguration.Size = new System.Drawing.Size(23, 22);
            toolBtnConfiguration.Text = "Configuration Files";
            toolBtnConfiguration.Click += OnConfigurationMenuItemClick;
            // 
            // toolStripSetfiles
            // 
            toolStripSetfiles.Name = "toolStripSetfiles";
            toolStripSetfiles.Size = new System.Drawing.Size(6, 25);
            // 
            // toolBtnOfflineStorageOperations
            // 
            toolBtnOfflineStorageOperations.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnOfflineStorageOperations.Image = (System.Drawing.Image)Renritia.UI.Properties.Resources.OfflineStorageOperations;
            toolBtnOfflineStorageOperations.Name = "toolBtnOfflineStorageOperations";
            toolBtnOfflineStorageOperations.Size = new System.Drawing.Size(23, 22);
            toolBtnOfflineStorageOperations.ToolTipText = "Offline Storage Device Operations";
            toolBtnOfflineStorageOperations.Click += toolButton_Click;
            // 
            // toolStripPccard
            // 
            toolStripPccard.Name = "toolStripPccard";
            toolStripPccard.Size = new System.Drawing.Size(6, 25);
            // 
            // toolBtnOnlineConfiguration
            // 
            toolBtnOnlineConfiguration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnOnlineConfiguration.Enabled = false;
            toolBtnOnlineConfiguration.Image = (System.Drawing.Image)Renritia.UI.Properties.Resources.OnlineConfiguration;
            toolBtnOnlineConfiguration.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolBtnOnlineConfiguration.Name = "toolBtnOnlineConfiguration";
            toolBtnOnlineConfiguration.Size = new System.Drawing.Size(23, 22);
            toolBtnOnlineConfiguration.Text = "Configuration";
            toolBtnOnlineConfiguration.Click += toolButton_Click;
            // 
            // toolBtnOnlineFunctional
            // 
            toolBtnOnlineFunctional.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnOnlineFunctional.Enabled = false;
            toolBtnOnlineFunctional.Image = (System.Drawing.Image)Renritia.UI.Properties.Resources.OnlineFunctional;
            toolBtnOnlineFunctional.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolBtnOnlineFunctional.Name = "toolBtnOnlineFunctional";
            toolBtnOnlineFunctional.Size = new System.Drawing.Size(23, 22);
            toolBtnOnlineFunctional.Text = "Functional";
            toolBtnOnlineFunctional.Click += toolButton_Click;
            // 
            // toolBtnOnlineMeters
            // 
            toolBtnOnlineMeters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnOnlineMeters.Enabled = false;
            toolBtnOnlineMeters.Image = (System.Drawing.Image)Renritia.UI.Properties.Resources.OnlineMeters;
            toolBtnOnlineMeters.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolBtnOnlineMeters.Name = "toolBtnOnlineMeters";
            toolBtnOnlineMeters.Size = new System.Drawing.Size(23, 22);
            toolBtnOnlineMeters.Text = "Meters";
            toolBtnOnlineMeters.Click += toolButton_Click;
            // 
            // toolBtnOnlineCustomMessages
            // 
            toolBtnOnlineCustomMessages.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnOnlineCustomMessages.Enabled = false;
            toolBtnOnlineCustomMessages.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnOnlineCustomMessages.Image")));
            toolBtnOnlineCustomMessages.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolBtnOnlineCustomMessages.Name = "toolBtnOnlineCustomMessages";
            toolBtnOnlineCustomMessages.Size = new System.Drawing.Size(23, 22);
            toolBtnOnlineCustomMessages.Text = "CustomMessages";
            toolBtnOnlineCustomMessages.ToolTipText = "Custom Messages";
            toolBtnOnlineCustomMessages.Click += toolButton_Click;
            // 
            // toolBtnOnlineDataRecorder
            // 
            toolBtnOnlineDataRecorder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnOnlineDataRecorder.Enabled = false;
            toolBtnOnlineDataRecorder.Image = (System.Drawing.Image)Renritia.UI.Properties.Resources.OnlineDataRecorder;
            toolBtnOnlineDataRecorder.ImageTransparentColor = System.Drawing.Color.Transparent;
            toolBtnOnlineDataRecorder.Name = "toolBtnOnlineDataRecorder";
            toolBtnOnlineDataRecorder.Size = new System.Drawing.Size(23, 22);
            toolBtnOnlineDataRecorder.Text = "Data Recorder";
            toolBtnOnlineDataRecorder.ToolTipText = "Data Recorder";
            toolBtnOnlineDataRecorder.Click += toolButton_Click;
            // 
            // toolStripReefer
            // 
            toolStripReefer.Name = "toolStripReefer";
            toolStripReefer.Size = new System.Drawing.Size(6, 25);
            // 
            // toolBtnMicroprocessorMonitor
            // 
            toolBtnMicroprocessorMonitor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnMicroprocessorMonitor.Enabled = false;
            toolBtnMicroprocessorMonitor.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnMicroprocessorMonitor.Image")));
            toolBtnMicroprocessorMonitor.Name = "toolBtnMicroprocessorMonitor";
            toolBtnMicroprocessorMonitor.Size = new System.Drawing.Size(23, 22);
            toolBtnMicroprocessorMonitor.ToolTipText = "Monitor Reefer Live";
            toolBtnMicroprocessorMonitor.Click += toolButton_Click;
            // 
            // toolBtnDataRecorderMonitor
            // 
            toolBtnDataRecorderMonitor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnDataRecorderMonitor.Enabled = false;
            toolBtnDataRecorderMonitor.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnDataRecorderMonitor.Image")));
            toolBtnDataRecorderMonitor.Name = "toolBtnDataRecorderMonitor";
            toolBtnDataRecorderMonitor.Size = new System.Drawing.Size(23, 22);
            toolBtnDataRecorderMonitor.ToolTipText = "Monitor Data Recorder Live";
            toolBtnDataRecorderMonitor.Click += toolButton_Click;
            // 
            // toolBtnMicroprocessorOverride
            // 
            toolBtnMicroprocessorOverride.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnMicroprocessorOverride.Enabled = false;
            toolBtnMicroprocessorOverride.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnMicroprocessorOverride.Image")));
            toolBtnMicroprocessorOverride.Name = "toolBtnMicroprocessorOverride";
            toolBtnMicroprocessorOverride.Size = new System.Drawing.Size(23, 22);
            toolBtnMicroprocessorOverride.ToolTipText = "Override Reefer Control System";
            toolBtnMicroprocessorOverride.Click += toolButton_Click;
            // 
            // toolStripMonitorLive
            // 
            toolStripMonitorLive.Name = "toolStripMonitorLive";
            toolStripMonitorLive.Size = new System.Drawing.Size(6, 25);
            // 
            // toolBtnPCSetUp
            // 
            toolBtnPCSetUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnPCSetUp.Enabled = false;
            toolBtnPCSetUp.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnPCSetUp.Image")));
            toolBtnPCSetUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolBtnPCSetUp.Name = "toolBtnPCSetUp";
            toolBtnPCSetUp.Size = new System.Drawing.Size(23, 22);
            toolBtnPCSetUp.Tag = "menuItemPcSetup";
            toolBtnPCSetUp.ToolTipText = "PC Set Up";
            toolBtnPCSetUp.Click += toolButton_Click;
            // 
            // toolBtnChangePassword
            // 
            toolBtnChangePassword.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnChangePassword.Enabled = false;
            toolBtnChangePassword.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnChangePassword.Image")));
            toolBtnChangePassword.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolBtnChangePassword.Name = "toolBtnChangePassword";
            toolBtnChangePassword.Size = new System.Drawing.Size(23, 22);
            toolBtnChangePassword.Text = "ChangePassword";
            toolBtnChangePassword.Click += toolButton_Click;
            // 
            // toolBtnUserManagement
            // 
            toolBtnUserManagement.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnUserManagement.Enabled = false;
            toolBtnUserManagement.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnUserManagement.Image")));
            toolBtnUserManagement.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolBtnUserManagement.Name = "toolBtnUserManagement";
            toolBtnUserManagement.Size = new System.Drawing.Size(23, 22);
            toolBtnUserManagement.ToolTipText = "Manage User";
            toolBtnUserManagement.Click += toolButton_Click;
            // 
            // toolBtnPrivilegeList
            // 
            toolBtnPrivilegeList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnPrivilegeList.Enabled = false;
            toolBtnPrivilegeList.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnPrivilegeList.Image")));
            toolBtnPrivilegeList.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolBtnPrivilegeList.Name = "toolBtnPrivilegeList";
            toolBtnPrivilegeList.Size = new System.Drawing.Size(23, 22);
            toolBtnPrivilegeList.Text = "toolStripButton1";
            toolBtnPrivilegeList.ToolTipText = "Manage Privilege";
            toolBtnPrivilegeList.Click += toolButton_Click;
            // 
            // toolBtnAuditManagement
            // 
            toolBtnAuditManagement.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnAuditManagement.Enabled = false;
            toolBtnAuditManagement.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnAuditManagement.Image")));
            toolBtnAuditManagement.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolBtnAuditManagement.Name = "toolBtnAuditManagement";
            toolBtnAuditManagement.Size = new System.Drawing.Size(23, 22);
            toolBtnAuditManagement.ToolTipText = "Manage Audits";
            toolBtnAuditManagement.Click += toolButton_Click;
            // 
            // toolBtnDataMicroprocessorSetup
            // 
            toolBtnDataMicroprocessorSetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolBtnDataMicroprocessorSetup.Enabled = false;
            toolBtnDataMicroprocessorSetup.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnDataMicroprocessorSetup.Image")));
            toolBtnDataMicroprocessorSetup.Name = "toolBtnDataMicroprocessorSetup";
            toolBtnDataMicroprocessorSetup.Size = new System.Drawing.Size(23, 22);
            toolBtnDataMicroprocessorSetup.ToolTipText = "Data Record\\Microprocessor Setup";
            toolBtnDataMicroprocessorSetup.Visible = false;
            // 
            // statusBar
            // 
            statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tSStatus, statusLblMessage, toolStripMainProgressBar, sBPort, sUser });
            statusBar.Location = new System.Drawing.Point(0, 558);
            statusBar.Name = "statusBar";
            statusBar.Size = new System.Drawing.Size(822, 26);
            statusBar.TabIndex = 27;
            // 
            // tSStatus
            // 
            tSStatus.AutoSize = false;
            tSStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            tSStatus.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            tSStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            tSStatus.Name = "tSStatus";
            tSStatus.Size = new System.Drawing.Size(449, 21);
            tSStatus.Text = "For online operations, please ensure that the right COM port is selected in Setup PC";
            tSStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusLblMessage
            // 
            statusLblMessage.AutoSize = false;
            statusLblMessage.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            statusLblMessage.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            statusLblMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            statusLblMessage.Name = "statusLblMessage";
            statusLblMessage.Size = new System.Drawing.Size(150, 21);
            statusLblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripMainProgressBar
            // 
            toolStripMainProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            toolStripMainProgressBar.Name = "toolStripMainProgressBar";
            toolStripMainProgressBar.Size = new System.Drawing.Size(100, 20);
            toolStripMainProgressBar.Visible = false;
            // 
            // sBPort
            // 
            sBPort.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            sBPort.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            sBPort.Name = "sBPort";
            sBPort.RightToLeft = System.Windows.Forms.RightToLeft.No;
            sBPort.Size = new System.Drawing.Size(33, 21);
            sBPort.Text = "Port";
            sBPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            sBPort.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // sUser
            // 
            sUser.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            sUser.Name = "sUser";
            sUser.Size = new System.Drawing.Size(175, 21);
            sUser.Spring = true;
            sUser.Text = "User Name ";
            sUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            sUser.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // mainMenu
            // 
            mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemFile, menuItemView, menuItemSystem, menuItemReports, menuItemPreferences, menuItemTools, menuItemLog, menuItemHelp, menuItemWindow });
            mainMenu.Location = new System.Drawing.Point(0, 0);
            mainMenu.MdiWindowListItem = menuItemWindow;
            mainMenu.Name = "mainMenu";
            mainMenu.Size = new System.Drawing.Size(822, 24);
            mainMenu.TabIndex = 29;
            // 
            // menuItemFile
            // 
            menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemNew, menuItemOpen, menuItemClose, menuItemCloseAll, menuItemCloseAllButThisOne, toolStripSeparator1, menuItemPrintSetup, menuItemprintIntellisetPreview, menuItemprintIntelliset, menuItemSetPrintHeader, menuItemPrintPreview, menuItemPrintToFile, menuItemPrint, toolStripSeparator5, menuItemDataFolder, menuItem4, menuItemExit, menuItemExitWithoutSavingLayout });
            menuItemFile.Name = "menuItemFile";
            menuItemFile.Size = new System.Drawing.Size(37, 20);
            menuItemFile.Text = "&File";
            menuItemFile.Click += menuItemFile_Click;
            menuItemFile.MouseHover += menuItemFile_MouseHover;
            // 
            // menuItemNew
            // 
            menuItemNew.Name = "menuItemNew";
            menuItemNew.Size = new System.Drawing.Size(215, 22);
            menuItemNew.Text = "&New";
            menuItemNew.Visible = false;
            // 
            // menuItemOpen
            // 
            menuItemOpen.Name = "menuItemOpen";
            menuItemOpen.Size = new System.Drawing.Size(215, 22);
            menuItemOpen.Text = "&Open...";
            menuItemOpen.Visible = false;
            // 
            // menuItemClose
            // 
            menuItemClose.Name = "menuItemClose";
            menuItemClose.Size = new System.Drawing.Size(215, 22);
            menuItemClose.Text = "&Close";
            menuItemClose.Click += menuItemClose_Click;
            // 
            // menuItemCloseAll
            // 
            menuItemCloseAll.Name = "menuItemCloseAll";
            menuItemCloseAll.Size = new System.Drawing.Size(215, 22);
            menuItemCloseAll.Text = "Close &All";
            menuItemCloseAll.Click += menuItemCloseAll_Click;
            // 
            // menuItemCloseAllButThisOne
            // 
            menuItemCloseAllButThisOne.Enabled = false;
            menuItemCloseAllButThisOne.Name = "menuItemCloseAllButThisOne";
            menuItemCloseAllButThisOne.Size = new System.Drawing.Size(215, 22);
            menuItemCloseAllButThisOne.Text = "Close All &But This One";
            menuItemCloseAllButThisOne.Click += menuItemCloseAllButThisOne_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(212, 6);
            // 
            // menuItemPrintSetup
            // 
            menuItemPrintSetup.Enabled = false;
            menuItemPrintSetup.Name = "menuItemPrintSetup";
            menuItemPrintSetup.Size = new System.Drawing.Size(215, 22);
            menuItemPrintSetup.Text = "Print Setup";
            menuItemPrintSetup.Visible = false;
            // 
            // menuItemprintIntellisetPreview
            // 
            menuItemprintIntellisetPreview.Name = "menuItemprintIntellisetPreview";
            menuItemprintIntellisetPreview.Size = new System.Drawing.Size(215, 22);
            menuItemprintIntellisetPreview.Text = "Print IntelliSets Preview";
            menuItemprintIntellisetPreview.Visible = false;
            menuItemprintIntellisetPreview.Click += OnPrintIntellisetPreviewClick;
            // 
            // menuItemprintIntelliset
            // 
            menuItemprintIntelliset.Name = "menuItemprintIntelliset";
            menuItemprintIntelliset.Size = new System.Drawing.Size(215, 22);
            menuItemprintIntelliset.Text = "Print IntelliSets";
            menuItemprintIntelliset.Visible = false;
            menuItemprintIntelliset.Click += OnPrintIntellisetClick;
            // 
            // menuItemSetPrintHeader
            // 
            menuItemSetPrintHeader.Name = "menuItemSetPrintHeader";
            menuItemSetPrintHeader.Size = new System.Drawing.Size(215, 22);
            menuItemSetPrintHeader.Text = "Set Print Header";
            menuItemSetPrintHeader.Click += menuItemSetPrintHeader_Click;
            // 
            // menuItemPrintPreview
            // 
            menuItemPrintPreview.Name = "menuItemPrintPreview";
            menuItemPrintPreview.Size = new System.Drawing.Size(215, 22);
            menuItemPrintPreview.Text = "Print Preview";
            menuItemPrintPreview.Click += OnPrintPreviewMenuItemClick;
            // 
            // menuItemPrintToFile
            // 
            menuItemPrintToFile.Enabled = false;
            menuItemPrintToFile.Name = "menuItemPrintToFile";
            menuItemPrintToFile.Size = new System.Drawing.Size(215, 22);
            menuItemPrintToFile.Text = "Print To File";
            menuItemPrintToFile.Visible = false;
            // 
            // menuItemPrint
            // 
            menuItemPrint.Name = "menuItemPrint";
            menuItemPrint.ShortcutKeys = System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control;
            menuItemPrint.Size = new System.Drawing.Size(215, 22);
            menuItemPrint.Text = "Print";
            menuItemPrint.Click += OnPrintMenuItemClick;
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new System.Drawing.Size(212, 6);
            // 
            // menuItemDataFolder
            // 
            menuItemDataFolder.Name = "menuItemDataFolder";
            menuItemDataFolder.Size = new System.Drawing.Size(215, 22);
            menuItemDataFolder.Text = "Explore &Data Folder";
            menuItemDataFolder.Click += menuItemDataFolder_Click;
            // 
            // menuItem4
            // 
            menuItem4.Name = "menuItem4";
            menuItem4.Size = new System.Drawing.Size(212, 6);
            // 
            // menuItemExit
            // 
            menuItemExit.Name = "menuItemExit";
            menuItemExit.Size = new System.Drawing.Size(215, 22);
            menuItemExit.Text = "&Exit";
            menuItemExit.Click += OnMenuItemExitClick;
            // 
            // menuItemExitWithoutSavingLayout
            // 
            menuItemExitWithoutSavingLayout.Name = "menuItemExitWithoutSavingLayout";
            menuItemExitWithoutSavingLayout.Size = new System.Drawing.Size(215, 22);
            menuItemExitWithoutSavingLayout.Text = "Exit &Without Saving Layout";
            menuItemExitWithoutSavingLayout.Click += OnExitWithoutSavingLayoutMenuItemClick;
            // 
            // menuItemView
            // 
            menuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemSolutionExplorer, menuItemPropertyWindow, menuItemToolbox, menuItemTRUviewQuickLink, menuItemOutputWindow, menuItemTaskList, menuItemToolBar, menuItemStatusBar, menuItemRenderer, menItemDockGuideStyle, menuItemDockHintStyle, menuItemSplitterExtent, menuItemMagnetism, menuItemTabbedMDITabImagesVisible, menuItemNextWindowNavigationEnabled, menuItemQuickLinkIconOff, menuItemNextWindowNavigationType, zenithCrashViewerToolStripMenuItem });
            menuItemView.MergeIndex = 1;
            menuItemView.Name = "menuItemView";
            menuItemView.Size = new System.Drawing.Size(44, 20);
            menuItemView.Text = "&View";
            // 
            // menuItemSolutionExplorer
            // 
            menuItemSolutionExplorer.Name = "menuItemSolutionExplorer";
            menuItemSolutionExplorer.Size = new System.Drawing.Size(251, 22);
            menuItemSolutionExplorer.Text = "&Explorer";
            menuItemSolutionExplorer.Visible = false;
            // 
            // menuItemPropertyWindow
            // 
            menuItemPropertyWindow.Name = "menuItemPropertyWindow";
            menuItemPropertyWindow.ShortcutKeys = System.Windows.Forms.Keys.F4;
            menuItemPropertyWindow.Size = new System.Drawing.Size(251, 22);
            menuItemPropertyWindow.Text = "&Property Window";
            menuItemPropertyWindow.Visible = false;
            // 
            // menuItemToolbox
            // 
            menuItemToolbox.Checked = true;
            menuItemToolbox.CheckState = System.Windows.Forms.CheckState.Checked;
            menuItemToolbox.Name = "menuItemToolbox";
            menuItemToolbox.Size = new System.Drawing.Size(251, 22);
            menuItemToolbox.Text = "&Quick Link";
            menuItemToolbox.Click += OnToolboxMenuItemClick;
            // 
            // menuItemTRUviewQuickLink
            // 
            menuItemTRUviewQuickLink.Checked = true;
            menuItemTRUviewQuickLink.CheckState = System.Windows.Forms.CheckState.Checked;
            menuItemTRUviewQuickLink.Name = "menuItemTRUviewQuickLink";
            menuItemTRUviewQuickLink.Size = new System.Drawing.Size(251, 22);
            menuItemTRUviewQuickLink.Text = "Reports Quick Link";
            menuItemTRUviewQuickLink.Click += menuItemReportsQuickLink_Click;
            // 
            // menuItemOutputWindow
            // 
            menuItemOutputWindow.Name = "menuItemOutputWindow";
            menuItemOutputWindow.Size = new System.Drawing.Size(251, 22);
            menuItemOutputWindow.Text = "&Output Window";
            menuItemOutputWindow.Visible = false;
            // 
            // menuItemTaskList
            // 
            menuItemTaskList.Name = "menuItemTaskList";
            menuItemTaskList.Size = new System.Drawing.Size(251, 22);
            menuItemTaskList.Text = "Task &List";
            menuItemTaskList.Visible = false;
            // 
            // menuItemToolBar
            // 
            menuItemToolBar.Checked = true;
            menuItemToolBar.CheckState = System.Windows.Forms.CheckState.Checked;
            menuItemToolBar.Name = "menuItemToolBar";
            menuItemToolBar.Size = new System.Drawing.Size(251, 22);
            menuItemToolBar.Text = "&Tool Bar";
            menuItemToolBar.Click += menuItemToolBar_Click;
            // 
            // menuItemStatusBar
            // 
            menuItemStatusBar.Checked = true;
            menuItemStatusBar.CheckState = System.Windows.Forms.CheckState.Checked;
            menuItemStatusBar.Name = "menuItemStatusBar";
            menuItemStatusBar.Size = new System.Drawing.Size(251, 22);
            menuItemStatusBar.Text = "Status B&ar";
            menuItemStatusBar.Click += menuItemStatusBar_Click;
            // 
            // menuItemRenderer
            // 
            menuItemRenderer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemVisualStudio2005, menuItemVisualStudio2005Beta2, menuItemVisualStudio2002, menuItemOffice2003, menuItemOffice2003RoundedVisualStudio2005Beta2Tabs });
            menuItemRenderer.Name = "menuItemRenderer";
            menuItemRenderer.Size = new System.Drawing.Size(251, 22);
            menuItemRenderer.Text = "&Renderer";
            menuItemRenderer.Visible = false;
            // 
            // menuItemVisualStudio2005
            // 
            menuItemVisualStudio2005.Name = "menuItemVisualStudio2005";
            menuItemVisualStudio2005.Size = new System.Drawing.Size(353, 22);
            menuItemVisualStudio2005.Text = "Visual Studio 2005";
            menuItemVisualStudio2005.Click += menuItemVisualStudio2005_Click;
            // 
            // menuItemVisualStudio2005Beta2
            // 
            menuItemVisualStudio2005Beta2.Name = "menuItemVisualStudio2005Beta2";
            menuItemVisualStudio2005Beta2.Size = new System.Drawing.Size(353, 22);
            menuItemVisualStudio2005Beta2.Text = "Visual Studio 2005 Beta 2";
            menuItemVisualStudio2005Beta2.Click += menuItemVisualStudio2005Beta2_Click;
            // 
            // menuItemVisualStudio2002
            // 
            menuItemVisualStudio2002.Name = "menuItemVisualStudio2002";
            menuItemVisualStudio2002.Size = new System.Drawing.Size(353, 22);
            menuItemVisualStudio2002.Text = "Visual Studio 2002";
            menuItemVisualStudio2002.Click += menuItemVisualStudio2002_Click;
            // 
            // menuItemOffice2003
            // 
            menuItemOffice2003.Name = "menuItemOffice2003";
            menuItemOffice2003.Size = new System.Drawing.Size(353, 22);
            menuItemOffice2003.Text = "Office 2003";
            menuItemOffice2003.Click += menuItemOffice2003_Click;
            // 
            // menuItemOffice2003RoundedVisualStudio2005Beta2Tabs
            // 
            menuItemOffice2003RoundedVisualStudio2005Beta2Tabs.Name = "menuItemOffice2003RoundedVisualStudio2005Beta2Tabs";
            menuItemOffice2003RoundedVisualStudio2005Beta2Tabs.Size = new System.Drawing.Size(353, 22);
            menuItemOffice2003RoundedVisualStudio2005Beta2Tabs.Text = "Office 2003 (Rounded Visual Studio 2005 Beta 2 Tabs)";
            menuItemOffice2003RoundedVisualStudio2005Beta2Tabs.Click += menuItemOffice2003RoundedVisualStudio2005Beta2Tabs_Click;
            // 
            // menItemDockGuideStyle
            // 
            menItemDockGuideStyle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemNone, menuItemSunken, menuItemRaised });
            menItemDockGuideStyle.Name = "menItemDockGuideStyle";
            menItemDockGuideStyle.Size = new System.Drawing.Size(251, 22);
            menItemDockGuideStyle.Text = "Dock Guide Style";
            menItemDockGuideStyle.Visible = false;
            // 
            // menuItemNone
            // 
            menuItemNone.Name = "menuItemNone";
            menuItemNone.Size = new System.Drawing.Size(113, 22);
            menuItemNone.Text = "None";
            menuItemNone.Click += menuItemNone_Click;
            // 
            // menuItemSunken
            // 
            menuItemSunken.Name = "menuItemSunken";
            menuItemSunken.Size = new System.Drawing.Size(113, 22);
            menuItemSunken.Text = "Sunken";
            menuItemSunken.Click += menuItemSunken_Click;
            // 
            // menuItemRaised
            // 
            menuItemRaised.Name = "menuItemRaised";
            menuItemRaised.Size = new System.Drawing.Size(113, 22);
            menuItemRaised.Text = "Raised";
            menuItemRaised.Click += menuItemRaised_Click;
            // 
            // menuItemDockHintStyle
            // 
            menuItemDockHintStyle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemRubberBandHatched, menuItemRubberBandSolid, menuItemTranslucent });
            menuItemDockHintStyle.Name = "menuItemDockHintStyle";
            menuItemDockHintStyle.Size = new System.Drawing.Size(251, 22);
            menuItemDockHintStyle.Text = "Dock Hint Style";
            menuItemDockHintStyle.Visible = false;
            // 
            // menuItemRubberBandHatched
            // 
            menuItemRubberBandHatched.Name = "menuItemRubberBandHatched";
            menuItemRubberBandHatched.Size = new System.Drawing.Size(198, 22);
            menuItemRubberBandHatched.Text = "Rubber Band (Hatched)";
            menuItemRubberBandHatched.Click += menuItemRubberBandHatched_Click;
            // 
            // menuItemRubberBandSolid
            // 
            menuItemRubberBandSolid.Name = "menuItemRubberBandSolid";
            menuItemRubberBandSolid.Size = new System.Drawing.Size(198, 22);
            menuItemRubberBandSolid.Text = "Rubber Band (Solid)";
            menuItemRubberBandSolid.Click += menuItemRubberBandSolid_Click;
            // 
            // menuItemTranslucent
            // 
            menuItemTranslucent.Name = "menuItemTranslucent";
            menuItemTranslucent.Size = new System.Drawing.Size(198, 22);
            menuItemTranslucent.Text = "Translucent";
            menuItemTranslucent.Click += menuItemTranslucent_Click;
            // 
            // menuItemSplitterExtent
            // 
            menuItemSplitterExtent.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItem3Pixels, menuItem4Pixels, menuItem5Pixels });
            menuItemSplitterExtent.Name = "menuItemSplitterExtent";
            menuItemSplitterExtent.Size = new System.Drawing.Size(251, 22);
            menuItemSplitterExtent.Text = "Splitter Extent";
            menuItemSplitterExtent.Visible = false;
            // 
            // menuItem3Pixels
            // 
            menuItem3Pixels.Name = "menuItem3Pixels";
            menuItem3Pixels.Size = new System.Drawing.Size(112, 22);
            menuItem3Pixels.Text = "3 Pixels";
            menuItem3Pixels.Click += menuItem3Pixels_Click;
            // 
            // menuItem4Pixels
            // 
            menuItem4Pixels.Name = "menuItem4Pixels";
            menuItem4Pixels.Size = new System.Drawing.Size(112, 22);
            menuItem4Pixels.Text = "4 Pixels";
            menuItem4Pixels.Click += menuItem4Pixels_Click;
            // 
            // menuItem5Pixels
            // 
            menuItem5Pixels.Name = "menuItem5Pixels";
            menuItem5Pixels.Size = new System.Drawing.Size(112, 22);
            menuItem5Pixels.Text = "5 Pixels";
            menuItem5Pixels.Click += menuItem5Pixels_Click;
            // 
            // menuItemMagnetism
            // 
            menuItemMagnetism.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemOff, menuItem5PixelSnapDistance, menuItem10PixelSnapDistance, menuItemNoGap, menuItem1PixelGap, menuItem2PixelGap });
            menuItemMagnetism.Name = "menuItemMagnetism";
            menuItemMagnetism.Size = new System.Drawing.Size(251, 22);
            menuItemMagnetism.Text = "Magnetism";
            menuItemMagnetism.Visible = false;
            // 
            // menuItemOff
            // 
            menuItemOff.Name = "menuItemOff";
            menuItemOff.Size = new System.Drawing.Size(190, 22);
            menuItemOff.Text = "Off";
            menuItemOff.Click += menuItemOff_Click;
            // 
            // menuItem5PixelSnapDistance
            // 
            menuItem5PixelSnapDistance.Name = "menuItem5PixelSnapDistance";
            menuItem5PixelSnapDistance.Size = new System.Drawing.Size(190, 22);
            menuItem5PixelSnapDistance.Text = "5 Pixel Snap Distance";
            menuItem5PixelSnapDistance.Click += menuItem5PixelSnapDistance_Click;
            // 
            // menuItem10PixelSnapDistance
            // 
            menuItem10PixelSnapDistance.Name = "menuItem10PixelSnapDistance";
            menuItem10PixelSnapDistance.Size = new System.Drawing.Size(190, 22);
            menuItem10PixelSnapDistance.Text = "10 Pixel Snap Distance";
            menuItem10PixelSnapDistance.Click += menuItem10PixelSnapDistance_Click;
            // 
            // menuItemNoGap
            // 
            menuItemNoGap.Name = "menuItemNoGap";
            menuItemNoGap.Size = new System.Drawing.Size(190, 22);
            menuItemNoGap.Text = "No Gap";
            menuItemNoGap.Click += menuItemNoGap_Click;
            // 
            // menuItem1PixelGap
            // 
            menuItem1PixelGap.Name = "menuItem1PixelGap";
            menuItem1PixelGap.Size = new System.Drawing.Size(190, 22);
            menuItem1PixelGap.Text = "1 Pixel Gap";
            menuItem1PixelGap.Click += menuItem1PixelGap_Click;
            // 
            // menuItem2PixelGap
            // 
            menuItem2PixelGap.Name = "menuItem2PixelGap";
            menuItem2PixelGap.Size = new System.Drawing.Size(190, 22);
            menuItem2PixelGap.Text = "2 Pixel Gap";
            menuItem2PixelGap.Click += menuItem2PixelGap_Click;
            // 
            // menuItemTabbedMDITabImagesVisible
            // 
            menuItemTabbedMDITabImagesVisible.Name = "menuItemTabbedMDITabImagesVisible";
            menuItemTabbedMDITabImagesVisible.ShowShortcutKeys = false;
            menuItemTabbedMDITabImagesVisible.Size = new System.Drawing.Size(251, 22);
            menuItemTabbedMDITabImagesVisible.Text = "Tabbed MDI Tab Images Visible";
            menuItemTabbedMDITabImagesVisible.Visible = false;
            menuItemTabbedMDITabImagesVisible.Click += menuItemTabbedMDITabImagesVisible_Click;
            // 
            // menuItemNextWindowNavigationEnabled
            // 
            menuItemNextWindowNavigationEnabled.Name = "menuItemNextWindowNavigationEnabled";
            menuItemNextWindowNavigationEnabled.Size = new System.Drawing.Size(251, 22);
            menuItemNextWindowNavigationEnabled.Text = "Next Window Navigation Enabled";
            menuItemNextWindowNavigationEnabled.Visible = false;
            menuItemNextWindowNavigationEnabled.Click += menuItemNextWindowNavigationEnabled_Click;
            // 
            // menuItemQuickLinkIconOff
            // 
            menuItemQuickLinkIconOff.Name = "menuItemQuickLinkIconOff";
            menuItemQuickLinkIconOff.Size = new System.Drawing.Size(251, 22);
            menuItemQuickLinkIconOff.Text = "Quick Link Icon Off";
            menuItemQuickLinkIconOff.Click += menuItemQuickLinkIconOff_Click;
            // 
            // menuItemNextWindowNavigationType
            // 
            menuItemNextWindowNavigationType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemToolAndDocumentWindow, menuItemmenuItemToolWindow, menuItemDocumentWindowOnly });
            menuItemNextWindowNavigationType.Name = "menuItemNextWindowNavigationType";
            menuItemNextWindowNavigationType.Size = new System.Drawing.Size(251, 22);
            menuItemNextWindowNavigationType.Text = "Next Window Navigation Type";
            menuItemNextWindowNavigationType.Visible = false;
            // 
            // menuItemToolAndDocumentWindow
            // 
            menuItemToolAndDocumentWindow.Name = "menuItemToolAndDocumentWindow";
            menuItemToolAndDocumentWindow.Size = new System.Drawing.Size(227, 22);
            menuItemToolAndDocumentWindow.Text = "Tool and Document Window";
            menuItemToolAndDocumentWindow.Click += menuItemToolAndDocumentWindow_Click;
            // 
            // menuItemmenuItemToolWindow
            // 
            menuItemmenuItemToolWindow.Name = "menuItemmenuItemToolWindow";
            menuItemmenuItemToolWindow.Size = new System.Drawing.Size(227, 22);
            menuItemmenuItemToolWindow.Text = "Tool Window Only";
            menuItemmenuItemToolWindow.Click += menuItemmenuItemToolWindow_Click;
            // 
            // menuItemDocumentWindowOnly
            // 
            menuItemDocumentWindowOnly.Name = "menuItemDocumentWindowOnly";
            menuItemDocumentWindowOnly.Size = new System.Drawing.Size(227, 22);
            menuItemDocumentWindowOnly.Text = "Document Window Only";
            menuItemDocumentWindowOnly.Click += menuItemDocumentWindowOnly_Click;
            // 
            // zenithCrashViewerToolStripMenuItem
            // 
            zenithCrashViewerToolStripMenuItem.Name = "zenithCrashViewerToolStripMenuItem";
            zenithCrashViewerToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            zenithCrashViewerToolStripMenuItem.Text = "Zenith Crash Viewer";
            zenithCrashViewerToolStripMenuItem.Click += renritiaCrashViewerToolStripMenuItem_Click;
            // 
            // menuItemSystem
            // 
            menuItemSystem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemGeneral, menuItemService, menuItemSerialOperations, menuItemViewCopyFiles, menuItemCreateEditFiles, menuItemReadWritePCCard, menuItemReeferSetupLive, menuItemMonitorLive });
            menuItemSystem.Name = "menuItemSystem";
            menuItemSystem.Size = new System.Drawing.Size(68, 20);
            menuItemSystem.Text = "Tr&u-Tech";
            // 
            // menuItemGeneral
            // 
            menuItemGeneral.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemSelbeRelExport, menuItemSelbeRelPrint });
            menuItemGeneral.Name = "menuItemGeneral";
            menuItemGeneral.Size = new System.Drawing.Size(210, 22);
            menuItemGeneral.Text = "&General";
            // 
            // menuItemSelbeRelExport
            // 
            menuItemSelbeRelExport.Enabled = false;
            menuItemSelbeRelExport.Name = "menuItemSelbeRelExport";
            menuItemSelbeRelExport.Size = new System.Drawing.Size(107, 22);
            menuItemSelbeRelExport.Text = "E&xport";
            menuItemSelbeRelExport.Click += menuItemSelbeRelExport_Click;
            // 
            // menuItemSelbeRelPrint
            // 
            menuItemSelbeRelPrint.Enabled = false;
            menuItemSelbeRelPrint.Name = "menuItemSelbeRelPrint";
            menuItemSelbeRelPrint.Size = new System.Drawing.Size(107, 22);
            menuItemSelbeRelPrint.Text = "&Print";
            menuItemSelbeRelPrint.Click += menuItemSelbeRelPrint_Click;
            // 
            // menuItemService
            // 
            menuItemService.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemSetNewMicroHours, menuItemMicroprocessorInfo, menuItemCommands, menuItemCommandTripStart, menuItemSerialPortCheck, menuItemDisplayModuleVersions, menuItemSupraPreInspection, menuItemProductionLineScreen, menuItemComponentTestMode, menuItemServiceMode });
            menuItemService.Name = "menuItemService";
            menuItemService.Size = new System.Drawing.Size(210, 22);
            menuItemService.Text = "Service Live";
            // 
            // menuItemSetNewMicroHours
            // 
            menuItemSetNewMicroHours.Name = "menuItemSetNewMicroHours";
            menuItemSetNewMicroHours.Size = new System.Drawing.Size(211, 22);
            menuItemSetNewMicroHours.Text = "Set New &Micro Hours";
            menuItemSetNewMicroHours.Click += OnSetNewMicroHoursMenuItemClick;
            // 
            // menuItemMicroprocessorInfo
            // 
            menuItemMicroprocessorInfo.Enabled = false;
            menuItemMicroprocessorInfo.Name = "menuItemMicroprocessorInfo";
            menuItemMicroprocessorInfo.Size = new System.Drawing.Size(211, 22);
            menuItemMicroprocessorInfo.Text = "Set Micro &Information";
            menuItemMicroprocessorInfo.Click += menuItemMicroprocessorInfo_Click;
            // 
            // menuItemCommands
            // 
            menuItemCommands.Name = "menuItemCommands";
            menuItemCommands.Size = new System.Drawing.Size(211, 22);
            menuItemCommands.Text = "Set &Date / Time";
            menuItemCommands.Click += OnCommandsMenuItemClick;
            // 
            // menuItemCommandTripStart
            // 
            menuItemCommandTripStart.Name = "menuItemCommandTripStart";
            menuItemCommandTripStart.Size = new System.Drawing.Size(211, 22);
            menuItemCommandTripStart.Text = "Enter &Trip Start/Comment";
            menuItemCommandTripStart.Click += menuItemCommandTripStart_Click;
            // 
            // menuItemSerialPortCheck
            // 
            menuItemSerialPortCheck.Name = "menuItemSerialPortCheck";
            menuItemSerialPortCheck.Size = new System.Drawing.Size(211, 22);
            menuItemSerialPortCheck.Text = "&Serial Port Check";
            menuItemSerialPortCheck.Click += menuItemSerialPortCheck_Click;
            // 
            // menuItemDisplayModuleVersions
            // 
            menuItemDisplayModuleVersions.Name = "menuItemGetModuleVersion";
            menuItemDisplayModuleVersions.Size = new System.Drawing.Size(211, 22);
            menuItemDisplayModuleVersions.Text = "&Get Module Version";
            menuItemDisplayModuleVersions.Click += menuItemDisplayModuleVersions_Click;
            // 
            // menuItemSupraPreInspection
            // 
            menuItemSupraPreInspection.Name = "menuItemSupraPreInspection";
            menuItemSupraPreInspection.Size = new System.Drawing.Size(211, 22);
            menuItemSupraPreInspection.Text = "&Get Module Version";
            menuItemSupraPreInspection.Click += menuItemSupraPreInspection_Click;
            // 
            // menuItemProductionLineScreen
            // 
            menuItemProductionLineScreen.Name = "menuItemProductionLineScreen";
            menuItemProductionLineScreen.Size = new System.Drawing.Size(211, 22);
            menuItemProductionLineScreen.Text = "&Production Line Screen";
            menuItemProductionLineScreen.Visible = false;
            menuItemProductionLineScreen.Click += menuItemProductLineScreen_Click;
            // 
            // menuItemComponentTestMode
            // 
            menuItemComponentTestMode.Name = "menuItemComponentTestMode";
            menuItemComponentTestMode.Size = new System.Drawing.Size(211, 22);
            menuItemComponentTestMode.Text = "&Component Test Mode";
            menuItemComponentTestMode.Visible = false;
            menuItemComponentTestMode.Click += menuItemComponentTestMode_Click;
            // 
            // menuItemServiceMode
            // 
            menuItemServiceMode.Name = "menuItemServiceMode";
            menuItemServiceMode.Size = new System.Drawing.Size(211, 22);
            menuItemServiceMode.Text = "&Service Mode";
            menuItemServiceMode.Visible = false;
            menuItemServiceMode.Click += menuItemServiceMode_Click;
            // 
            // menuItemSerialOperations
            // 
            menuItemSerialOperations.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemDataRecorderDownload, menuItemDownloadUSBPCCard, menuItemAnalyzeDownload });
            menuItemSerialOperations.Name = "menuItemSerialOperations";
            menuItemSerialOperations.Size = new System.Drawing.Size(210, 22);
            menuItemSerialOperations.Text = "Download / &Analyze";
            // 
            // menuItemDataRecorderDownload
            // 
            menuItemDataRecorderDownload.Enabled = false;
            menuItemDataRecorderDownload.Name = "menuItemDataRecorderDownload";
            menuItemDataRecorderDownload.Size = new System.Drawing.Size(200, 22);
            menuItemDataRecorderDownload.Text = "Download &Live";
            menuItemDataRecorderDownload.Click += menuItemDataRecorderDownload_Click;
            // 
            // menuItemDownloadUSBPCCard
            // 
            menuItemDownloadUSBPCCard.Name = "menuItemDownloadUSBPCCard";
            menuItemDownloadUSBPCCard.Size = new System.Drawing.Size(200, 22);
            menuItemDownloadUSBPCCard.Text = "&Download USB/PC Card";
            menuItemDownloadUSBPCCard.Click += menuItemDownloadUSBPCCard_Click;
            // 
            // menuItemAnalyzeDownload
            // 
            menuItemAnalyzeDownload.Name = "menuItemAnalyzeDownload";
            menuItemAnalyzeDownload.Size = new System.Drawing.Size(200, 22);
            menuItemAnalyzeDownload.Text = "&Analyze Download";
            menuItemAnalyzeDownload.Click += menuItemReports_Click;
            // 
            // menuItemViewCopyFiles
            // 
            menuItemViewCopyFiles.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemViewCopyIntelliset });
            menuItemViewCopyFiles.Name = "menuItemViewCopyFiles";
            menuItemViewCopyFiles.Size = new System.Drawing.Size(210, 22);
            menuItemViewCopyFiles.Text = "&View/Copy .Set Files";
            // 
            // menuItemViewCopyIntelliset
            // 
            menuItemViewCopyIntelliset.Name = "menuItemViewIntelliset";
            menuItemViewCopyIntelliset.Size = new System.Drawing.Size(174, 22);
            menuItemViewCopyIntelliset.Text = "&View IntelliSet Files";
            menuItemViewCopyIntelliset.Click += OnViewIntellisetMenuItemClick;
            // 
            // menuItemCreateEditFiles
            // 
            menuItemCreateEditFiles.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemIntelliset, menuItemMaintenance, menuItemConfiguration });
            menuItemCreateEditFiles.Name = "menuItemCreateEditFiles";
            menuItemCreateEditFiles.Size = new System.Drawing.Size(210, 22);
            menuItemCreateEditFiles.Text = "&Create/Edit .Set Files";
            // 
            // menuItemIntelliset
            // 
            menuItemIntelliset.Name = "menuItemIntelliset";
            menuItemIntelliset.Size = new System.Drawing.Size(174, 22);
            menuItemIntelliset.Text = "&IntelliSet Files";
            menuItemIntelliset.Click += OnIntellisetMenuItemClick;
            // 
            // menuItemMaintenance
            // 
            menuItemMaintenance.Name = "menuItemMaintenance";
            menuItemMaintenance.Size = new System.Drawing.Size(174, 22);
            menuItemMaintenance.Text = "&Maintenance Files";
            menuItemMaintenance.Click += OnMaintenanceMenuItemClick;
            // 
            // menuItemConfiguration
            // 
            menuItemConfiguration.Name = "menuItemConfiguration";
            menuItemConfiguration.Size = new System.Drawing.Size(174, 22);
            menuItemConfiguration.Text = "&Configuration Files";
            menuItemConfiguration.Click += OnConfigurationMenuItemClick;
            // 
            // menuItemReadWritePCCard
            // 
            menuItemReadWritePCCard.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemOfflineStorageOperations, menuItemValidateCarrierUSB });
            menuItemReadWritePCCard.Name = "menuItemReadWritePCCard";
            menuItemReadWritePCCard.Size = new System.Drawing.Size(210, 22);
            menuItemReadWritePCCard.Text = "Read/&Write PC Cards/USB";
            // 
            // menuItemOfflineStorageOperations
            // 
            menuItemOfflineStorageOperations.Name = "menuItemOfflineStorageOperations";
            menuItemOfflineStorageOperations.Size = new System.Drawing.Size(204, 22);
            menuItemOfflineStorageOperations.Text = "&PC Card/USB Operations";
            menuItemOfflineStorageOperations.Click += OnOfflineStorageOperationsToolStripMenuItemClick;
            // 
            // menuItemValidateCarrierUSB
            // 
            menuItemValidateCarrierUSB.Name = "menuItemValidateCarrierUSB";
            menuItemValidateCarrierUSB.Size = new System.Drawing.Size(204, 22);
            menuItemValidateCarrierUSB.Text = "&Validate Carrier APX USB";
            menuItemValidateCarrierUSB.Click += menuItemOfflineValidateCarrierUSBToolStripMenuItemClick;
            // 
            // menuItemReeferSetupLive
            // 
            menuItemReeferSetupLive.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemOnlineConfiguration, menuItemOnlineFunctional, menuItemOnlineMeters, menuItemOnlineCustomMessages, menuItemOnlineDataRecorder });
            menuItemReeferSetupLive.Name = "menuItemReeferSetupLive";
            menuItemReeferSetupLive.Size = new System.Drawing.Size(210, 22);
            menuItemReeferSetupLive.Text = "&Reefer Setup Live";
            // 
            // menuItemOnlineConfiguration
            // 
            menuItemOnlineConfiguration.Name = "menuItemOnlineConfiguration";
            menuItemOnlineConfiguration.Size = new System.Drawing.Size(170, 22);
            menuItemOnlineConfiguration.Text = "&Configuration";
            menuItemOnlineConfiguration.Click += menuItemOnlineConfiguration_Click;
            // 
            // menuItemOnlineFunctional
            // 
            menuItemOnlineFunctional.Name = "menuItemOnlineFunctional";
            menuItemOnlineFunctional.Size = new System.Drawing.Size(170, 22);
            menuItemOnlineFunctional.Text = "&Functional";
            menuItemOnlineFunctional.Click += menuItemOnlineFunctional_Click;
            // 
            // menuItemOnlineMeters
            // 
            menuItemOnlineMeters.Name = "menuItemOnlineMeters";
            menuItemOnlineMeters.Size = new System.Drawing.Size(170, 22);
            menuItemOnlineMeters.Text = "&Meters";
            menuItemOnlineMeters.Click += menuItemOnlineMeters_Click;
            // 
            // menuItemOnlineCustomMessages
            // 
            menuItemOnlineCustomMessages.Name = "menuItemOnlineCustomMessages";
            menuItemOnlineCustomMessages.Size = new System.Drawing.Size(170, 22);
            menuItemOnlineCustomMessages.Text = "C&ustom Messages";
            menuItemOnlineCustomMessages.Click += menuItemOnlineCustomMessages_Click;
            // 
            // menuItemOnlineDataRecorder
            // 
            menuItemOnlineDataRecorder.Name = "menuItemOnlineDataRecorder";
            menuItemOnlineDataRecorder.Size = new System.Drawing.Size(170, 22);
            menuItemOnlineDataRecorder.Text = "&Data Recorder";
            menuItemOnlineDataRecorder.Click += menuItemOnlineDataRecorder_Click;
            // 
            // menuItemMonitorLive
            // 
            menuItemMonitorLive.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemMicroprocessorMonitor, menuItemDataRecorderMonitor, menuItemMicroprocessorOverride });
            menuItemMonitorLive.Name = "menuItemMonitorLive";
            menuItemMonitorLive.Size = new System.Drawing.Size(210, 22);
            menuItemMonitorLive.Text = "&Monitor Live";
            // 
            // menuItemMicroprocessorMonitor
            // 
            menuItemMicroprocessorMonitor.Enabled = false;
            menuItemMicroprocessorMonitor.Name = "menuItemMicroprocessorMonitor";
            menuItemMicroprocessorMonitor.Size = new System.Drawing.Size(239, 22);
            menuItemMicroprocessorMonitor.Text = "Monitor &Reefer Live";
            menuItemMicroprocessorMonitor.Click += OnMicroprocessorMonitorMenuItemClick;
            // 
            // menuItemDataRecorderMonitor
            // 
            menuItemDataRecorderMonitor.Enabled = false;
            menuItemDataRecorderMonitor.Name = "menuItemDataRecorderMonitor";
            menuItemDataRecorderMonitor.Size = new System.Drawing.Size(239, 22);
            menuItemDataRecorderMonitor.Text = "Monitor &Data Recorder Live";
            menuItemDataRecorderMonitor.Click += OnDataRecorderMonitorMenuItemClick;
            // 
            // menuItemMicroprocessorOverride
            // 
            menuItemMicroprocessorOverride.Enabled = false;
            menuItemMicroprocessorOverride.Name = "menuItemMicroprocessorOverride";
            menuItemMicroprocessorOverride.Size = new System.Drawing.Size(239, 22);
            menuItemMicroprocessorOverride.Text = "&Override Reefer Control System";
            menuItemMicroprocessorOverride.Click += OnMicroprocessorOverrideMenuItemClick;
            // 
            // menuItemReports
            // 
            menuItemReports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuGeneral, menuView, menudatafilter, menuEnhanceData, menugraph, menutext, menupreferences, menuItemSerialOperationsBrirorenViewOnly, menuItemRecent, saveSettingsOnExitToolStripMenuItem });
            menuItemReports.Name = "menuItemReports";
            menuItemReports.Size = new System.Drawing.Size(71, 20);
            menuItemReports.Text = "&BRIROREN-View";
            menuItemReports.DropDownOpened += menuItemReports_DropDownOpened;
            menuItemReports.Click += menuItemReports_Click;
            // 
            // menuGeneral
            // 
            menuGeneral.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemOpenDCXFile, menuItemOpenZAX, menuItemSearch, menuItemSynchronizedScrolling, menuReportsUnits, menuItemExport, menuItemTRUviewPrintReports, menuItemExitReports });
            menuGeneral.Name = "menuGeneral";
            menuGeneral.Size = new System.Drawing.Size(183, 22);
            menuGeneral.Text = "Ge&neral";
            // 
            // menuItemOpenDCXFile
            // 
            menuItemOpenDCXFile.Name = "menuItemOpenDCXFile";
            menuItemOpenDCXFile.Size = new System.Drawing.Size(245, 22);
            menuItemOpenDCXFile.Text = "&Open Reports File";
            menuItemOpenDCXFile.Click += menuItemOpenDCXFile_Click;
            // 
            // menuItemOpenZAX
            // 
            menuItemOpenZAX.Name = "menuItemOpenZAX";
            menuItemOpenZAX.Size = new System.Drawing.Size(245, 22);
            menuItemOpenZAX.Text = "Open Alarm Extraction file (&ZAX)";
            menuItemOpenZAX.Click += menuItemOpenZAX_Click;
            // 
            // menuItemSearch
            // 
            menuItemSearch.Enabled = false;
            menuItemSearch.Name = "menuItemSearch";
            menuItemSearch.Size = new System.Drawing.Size(245, 22);
            menuItemSearch.Text = "&Search";
            menuItemSearch.Click += menuItemSearch_Click;
            // 
            // menuItemSynchronizedScrolling
            // 
            menuItemSynchronizedScrolling.Enabled = false;
            menuItemSynchronizedScrolling.Name = "menuItemSynchronizedScrolling";
            menuItemSynchronizedScrolling.Size = new System.Drawing.Size(245, 22);
            menuItemSynchronizedScrolling.Text = "S&ynchronized Scrolling On";
            menuItemSynchronizedScrolling.Click += menuItemSynchronizedScrolling_Click;
            // 
            // menuReportsUnits
            // 
            menuReportsUnits.Enabled = false;
            menuReportsUnits.Name = "menuReportsUnits";
            menuReportsUnits.Size = new System.Drawing.Size(245, 22);
            menuReportsUnits.Text = "Setup &Units";
            menuReportsUnits.Click += menuReportsUnits_Click;
            // 
            // menuItemExport
            // 
            menuItemExport.Enabled = false;
            menuItemExport.Name = "menuItemExport";
            menuItemExport.Size = new System.Drawing.Size(245, 22);
            menuItemExport.Text = "E&xport";
            menuItemExport.Click += menuItemExport_Click;
            // 
            // menuItemTRUviewPrintReports
            // 
            menuItemTRUviewPrintReports.Enabled = false;
            menuItemTRUviewPrintReports.Name = "menuItemTRUviewPrintReports";
            menuItemTRUviewPrintReports.Size = new System.Drawing.Size(245, 22);
            menuItemTRUviewPrintReports.Text = "P&rint";
            menuItemTRUviewPrintReports.Click += OnMenuItemTRUviewPrintReportsClick;
            // 
            // menuItemExitReports
            // 
            menuItemExitReports.Enabled = false;
            menuItemExitReports.Name = "menuItemExitReports";
            menuItemExitReports.Size = new System.Drawing.Size(245, 22);
            menuItemExitReports.Text = "&Exit BRIROREN-View";
            menuItemExitReports.Click += OnMenuItemExitReportsClick;
            // 
            // menuView
            // 
            menuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemFileSummary, menuItemCurrentConfiguration });
            menuView.Enabled = false;
            menuView.Name = "menuView";
            menuView.Size = new System.Drawing.Size(183, 22);
            menuView.Text = "&View";
            // 
            // menuItemFileSummary
            // 
            menuItemFileSummary.Enabled = false;
            menuItemFileSummary.Name = "menuItemFileSummary";
            menuItemFileSummary.Size = new System.Drawing.Size(191, 22);
            menuItemFileSummary.Text = "&File Summary";
            menuItemFileSummary.Click += menuItemFileSummary_Click;
            // 
            // menuItemCurrentConfiguration
            // 
            menuItemCurrentConfiguration.Enabled = false;
            menuItemCurrentConfiguration.Name = "menuItemCurrentConfiguration";
            menuItemCurrentConfiguration.Size = new System.Drawing.Size(191, 22);
            menuItemCurrentConfiguration.Text = "Current &Configuration";
            menuItemCurrentConfiguration.Click += menuItemCurrentConfiguration_Click;
            // 
            // menudatafilter
            // 
            menudatafilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemDateRange, menuItemSelectSensors, menuItemSelectEvents });
            menudatafilter.Enabled = false;
            menudatafilter.Name = "menudatafilter";
            menudatafilter.Size = new System.Drawing.Size(183, 22);
            menudatafilter.Text = "&Data Filter";
            // 
            // menuItemDateRange
            // 
            menuItemDateRange.Enabled = false;
            menuItemDateRange.Name = "menuItemDateRange";
            menuItemDateRange.Size = new System.Drawing.Size(148, 22);
            menuItemDateRange.Text = "&Date Range";
            menuItemDateRange.Click += OnDateRangeMenuItemClick;
            // 
            // menuItemSelectSensors
            // 
            menuItemSelectSensors.Enabled = false;
            menuItemSelectSensors.Name = "menuItemSelectSensors";
            menuItemSelectSensors.Size = new System.Drawing.Size(148, 22);
            menuItemSelectSensors.Text = "Select &Sensors";
            menuItemSelectSensors.Click += menuItemSelectSensors_Click;
            // 
            // menuItemSelectEvents
            // 
            menuItemSelectEvents.Enabled = false;
            menuItemSelectEvents.Name = "menuItemSelectEvents";
            menuItemSelectEvents.Size = new System.Drawing.Size(148, 22);
            menuItemSelectEvents.Text = "Select &Events";
            menuItemSelectEvents.Click += OnSelectEventsMenuItemClick;
            // 
            // menuEnhanceData
            // 
            menuEnhanceData.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemShowMultiTempCompartments, menuItemSyncCompartmentInfo, menuItemSyncSetpoints });
            menuEnhanceData.Enabled = false;
            menuEnhanceData.Name = "menuEnhanceData";
            menuEnhanceData.Size = new System.Drawing.Size(183, 22);
            menuEnhanceData.Text = "&Enhance Data";
            // 
            // menuItemShowMultiTempCompartments
            // 
            menuItemShowMultiTempCompartments.Checked = true;
            menuItemShowMultiTempCompartments.CheckOnClick = true;
            menuItemShowMultiTempCompartments.CheckState = System.Windows.Forms.CheckState.Checked;
            menuItemShowMultiTempCompartments.Enabled = false;
            menuItemShowMultiTempCompartments.Name = "menuItemShowMultiTempCompartments";
            menuItemShowMultiTempCompartments.Size = new System.Drawing.Size(272, 22);
            menuItemShowMultiTempCompartments.Text = "Show &MultiTemp OFF Compartments";
            menuItemShowMultiTempCompartments.Click += menuItemShowMultiTempCompartments_Click;
            // 
            // menuItemSyncCompartmentInfo
            // 
            menuItemSyncCompartmentInfo.CheckOnClick = true;
            menuItemSyncCompartmentInfo.Enabled = false;
            menuItemSyncCompartmentInfo.Name = "menuItemSyncCompartmentInfo";
            menuItemSyncCompartmentInfo.Size = new System.Drawing.Size(272, 22);
            menuItemSyncCompartmentInfo.Text = "Sync &Compartment Info";
            menuItemSyncCompartmentInfo.Click += menuItemSyncCompartmentInfo_Click;
            // 
            // menuItemSyncSetpoints
            // 
            menuItemSyncSetpoints.CheckOnClick = true;
            menuItemSyncSetpoints.Enabled = false;
            menuItemSyncSetpoints.Name = "menuItemSyncSetpoints";
            menuItemSyncSetpoints.Size = new System.Drawing.Size(272, 22);
            menuItemSyncSetpoints.Text = "Sync &Setpoint(s)";
            menuItemSyncSetpoints.Click += menuItemSyncSetpoints_Click;
            // 
            // menugraph
            // 
            menugraph.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemTemperature, menuItemVoltage, menuItemCurrent, menuItemPercents, menuItemPressure, menuItemRPM, menuItemAllSensors });
            menugraph.Enabled = false;
            menugraph.Name = "menugraph";
            menugraph.Size = new System.Drawing.Size(183, 22);
            menugraph.Text = "&Graphs";
            // 
            // menuItemTemperature
            // 
            menuItemTemperature.Enabled = false;
            menuItemTemperature.Name = "menuItemTemperature";
            menuItemTemperature.Size = new System.Drawing.Size(142, 22);
            menuItemTemperature.Text = "&Temperature";
            menuItemTemperature.Click += menuItemTemperature_Click;
            // 
            // menuItemVoltage
            // 
            menuItemVoltage.Enabled = false;
            menuItemVoltage.Name = "menuItemVoltage";
            menuItemVoltage.Size = new System.Drawing.Size(142, 22);
            menuItemVoltage.Text = "&Voltage";
            menuItemVoltage.Click += menuItemVoltage_Click;
            // 
            // menuItemCurrent
            // 
            menuItemCurrent.Enabled = false;
            menuItemCurrent.Name = "menuItemCurrent";
            menuItemCurrent.Size = new System.Drawing.Size(142, 22);
            menuItemCurrent.Text = "&Current";
            menuItemCurrent.Click += menuItemCurrent_Click;
            // 
            // menuItemPercents
            // 
            menuItemPercents.Enabled = false;
            menuItemPercents.Name = "menuItemPercents";
            menuItemPercents.Size = new System.Drawing.Size(142, 22);
            menuItemPercents.Text = "&Percents";
            menuItemPercents.Click += menuItemPercents_Click;
            // 
            // menuItemPressure
            // 
            menuItemPressure.Enabled = false;
            menuItemPressure.Name = "menuItemPressure";
            menuItemPressure.Size = new System.Drawing.Size(142, 22);
            menuItemPressure.Text = "&Pressure";
            menuItemPressure.Click += menuItemPressure_Click;
            // 
            // menuItemRPM
            // 
            menuItemRPM.Enabled = false;
            menuItemRPM.Name = "menuItemRPM";
            menuItemRPM.Size = new System.Drawing.Size(142, 22);
            menuItemRPM.Text = "&RPM";
            menuItemRPM.Click += menuItemRPM_Click;
            // 
            // menuItemAllSensors
            // 
            menuItemAllSensors.Enabled = false;
            menuItemAllSensors.Name = "menuItemAllSensors";
            menuItemAllSensors.Size = new System.Drawing.Size(142, 22);
            menuItemAllSensors.Text = "&All Sensors";
            menuItemAllSensors.Click += menuItemAllSensors_Click;
            // 
            // menutext
            // 
            menutext.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemSensorsAndEvents, menuItemEventData, menuItemSensorData, menuItemSensorsAndEventsTab });
            menutext.Enabled = false;
            menutext.Name = "menutext";
            menutext.Size = new System.Drawing.Size(183, 22);
            menutext.Text = "&Text";
            // 
            // menuItemSensorsAndEvents
            // 
            menuItemSensorsAndEvents.Enabled = false;
            menuItemSensorsAndEvents.Name = "menuItemSensorsAndEvents";
            menuItemSensorsAndEvents.Size = new System.Drawing.Size(210, 22);
            menuItemSensorsAndEvents.Text = "&Sensors &&  Events";
            menuItemSensorsAndEvents.Click += menuItemSensorsAndEvents_Click;
            // 
            // menuItemEventData
            // 
            menuItemEventData.Enabled = false;
            menuItemEventData.Name = "menuItemEventData";
            menuItemEventData.Size = new System.Drawing.Size(210, 22);
            menuItemEventData.Text = "&Event Data";
            menuItemEventData.Click += menuItemEventData_Click;
            // 
            // menuItemSensorData
            // 
            menuItemSensorData.Enabled = false;
            menuItemSensorData.Name = "menuItemSensorData";
            menuItemSensorData.Size = new System.Drawing.Size(210, 22);
            menuItemSensorData.Text = "&Sensor Data";
            menuItemSensorData.Click += menuItemSensorData_Click;
            // 
            // menuItemSensorsAndEventsTab
            // 
            menuItemSensorsAndEventsTab.Enabled = false;
            menuItemSensorsAndEventsTab.Name = "menuItemSensorsAndEventsTab";
            menuItemSensorsAndEventsTab.Size = new System.Drawing.Size(210, 22);
            menuItemSensorsAndEventsTab.Text = "Sensor &&  Events(&Tabular)";
            menuItemSensorsAndEventsTab.Click += menuItemSensorsAndEventsTab_Click;
            // 
            // menupreferences
            // 
            menupreferences.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { acronymnToolStripMenuItem });
            menupreferences.Enabled = false;
            menupreferences.Name = "menupreferences";
            menupreferences.Size = new System.Drawing.Size(183, 22);
            menupreferences.Text = "&Preferences";
            menupreferences.Visible = false;
            // 
            // acronymnToolStripMenuItem
            // 
            acronymnToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { horizontalToolStripMenuItem, verticalToolStripMenuItem });
            acronymnToolStripMenuItem.Enabled = false;
            acronymnToolStripMenuItem.Name = "acronymnToolStripMenuItem";
            acronymnToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            acronymnToolStripMenuItem.Text = "&Acronym";
            // 
            // horizontalToolStripMenuItem
            // 
            horizontalToolStripMenuItem.Enabled = false;
            horizontalToolStripMenuItem.Name = "horizontalToolStripMenuItem";
            horizontalToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            horizontalToolStripMenuItem.Text = "&Horizontal";
            // 
            // verticalToolStripMenuItem
            // 
            verticalToolStripMenuItem.Enabled = false;
            verticalToolStripMenuItem.Name = "verticalToolStripMenuItem";
            verticalToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            verticalToolStripMenuItem.Text = "&Vertical";
            // 
            // menuItemSerialOperationsBrirorenViewOnly
            // 
            menuItemSerialOperationsBrirorenViewOnly.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemDataRecorderDownloadBrirorenView, menuItemDownloadUSBPCCardBrirorenView, menuItemAnalyzeDownloadBrirorenView });
            menuItemSerialOperationsBrirorenViewOnly.Name = "menuItemSerialOperationsBrirorenViewOnly";
            menuItemSerialOperationsBrirorenViewOnly.Size = new System.Drawing.Size(183, 22);
            menuItemSerialOperationsBrirorenViewOnly.Text = "Download / Analyze";
            menuItemSerialOperationsBrirorenViewOnly.Visible = false;
            // 
            // menuItemDataRecorderDownloadBrirorenView
            // 
            menuItemDataRecorderDownloadBrirorenView.Name = "menuItemDataRecorderDownloadBrirorenView";
            menuItemDataRecorderDownloadBrirorenView.Size = new System.Drawing.Size(200, 22);
            menuItemDataRecorderDownloadBrirorenView.Text = "Download &Live";
            menuItemDataRecorderDownloadBrirorenView.Click += menuItemDataRecorderDownloadBrirorenView_Click;
            // 
            // menuItemDownloadUSBPCCardBrirorenView
            // 
            menuItemDownloadUSBPCCardBrirorenView.Name = "menuItemDownloadUSBPCCardBrirorenView";
            menuItemDownloadUSBPCCardBrirorenView.Size = new System.Drawing.Size(200, 22);
            menuItemDownloadUSBPCCardBrirorenView.Text = "Download &USB/PC Card";
            menuItemDownloadUSBPCCardBrirorenView.Click += menuItemDownloadUSBPCCardBrirorenView_Click;
            // 
            // menuItemAnalyzeDownloadBrirorenView
            // 
            menuItemAnalyzeDownloadBrirorenView.Name = "menuItemAnalyzeDownloadBrirorenView";
            menuItemAnalyzeDownloadBrirorenView.Size = new System.Drawing.Size(200, 22);
            menuItemAnalyzeDownloadBrirorenView.Text = "&Analyze Download";
            menuItemAnalyzeDownloadBrirorenView.Visible = false;
            menuItemAnalyzeDownloadBrirorenView.Click += menuItemAnalyzeDownloadBrirorenView_Click;
            // 
            // menuItemRecent
            // 
            menuItemRecent.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemRecentFile1, menuItemRecentFile2, menuItemRecentFile3 });
            menuItemRecent.Name = "menuItemRecent";
            menuItemRecent.Size = new System.Drawing.Size(183, 22);
            menuItemRecent.Text = "&Recent Files";
            // 
            // menuItemRecentFile1
            // 
            menuItemRecentFile1.Name = "menuItemRecentFile1";
            menuItemRecentFile1.Size = new System.Drawing.Size(98, 22);
            menuItemRecentFile1.Text = "File&1";
            menuItemRecentFile1.Click += OnRecentFileMenuItemClick;
            // 
            // menuItemRecentFile2
            // 
            menuItemRecentFile2.Name = "menuItemRecentFile2";
            menuItemRecentFile2.Size = new System.Drawing.Size(98, 22);
            menuItemRecentFile2.Text = "File&2";
            menuItemRecentFile2.Click += OnRecentFileMenuItemClick;
            // 
            // menuItemRecentFile3
            // 
            menuItemRecentFile3.Name = "menuItemRecentFile3";
            menuItemRecentFile3.Size = new System.Drawing.Size(98, 22);
            menuItemRecentFile3.Text = "File&3";
            menuItemRecentFile3.Click += OnRecentFileMenuItemClick;
            // 
            // saveSettingsOnExitToolStripMenuItem
            // 
            saveSettingsOnExitToolStripMenuItem.Checked = true;
            saveSettingsOnExitToolStripMenuItem.CheckOnClick = true;
            saveSettingsOnExitToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            saveSettingsOnExitToolStripMenuItem.Name = "saveSettingsOnExitToolStripMenuItem";
            saveSettingsOnExitToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            saveSettingsOnExitToolStripMenuItem.Text = "&Save Settings On Exit";
            // 
            // menuItemPreferences
            // 
            menuItemPreferences.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemPCSetUp, menuItemChangePassword, menuItemUserManagement, menuItemPrivilegeList, menuItemAuditManagement, languageToolStripMenuItem });
            menuItemPreferences.Name = "menuItemPreferences";
            menuItemPreferences.Size = new System.Drawing.Size(80, 20);
            menuItemPreferences.Text = "&Preferences";
            // 
            // menuItemPCSetUp
            // 
            menuItemPCSetUp.Enabled = false;
            menuItemPCSetUp.Name = "menuItemPCSetUp";
            menuItemPCSetUp.Size = new System.Drawing.Size(170, 22);
            menuItemPCSetUp.Text = "PC &Set Up";
            menuItemPCSetUp.Click += menuItemPCSetUp_Click;
            // 
            // menuItemChangePassword
            // 
            menuItemChangePassword.Enabled = false;
            menuItemChangePassword.Name = "menuItemChangePassword";
            menuItemChangePassword.Size = new System.Drawing.Size(170, 22);
            menuItemChangePassword.Text = "&Change Password";
            menuItemChangePassword.Click += menuItemChangePassword_Click;
            // 
            // menuItemUserManagement
            // 
            menuItemUserManagement.Enabled = false;
            menuItemUserManagement.Name = "menuItemUserManagement";
            menuItemUserManagement.Size = new System.Drawing.Size(170, 22);
            menuItemUserManagement.Text = "Manage &User";
            menuItemUserManagement.Click += OnUserManagementMenuItemClick;
            // 
            // menuItemPrivilegeList
            // 
            menuItemPrivilegeList.Enabled = false;
            menuItemPrivilegeList.Name = "menuItemPrivilegeList";
            menuItemPrivilegeList.Size = new System.Drawing.Size(170, 22);
            menuItemPrivilegeList.Text = "Manage &Privileges";
            menuItemPrivilegeList.Click += OnPrivilegeListMenuItemClick;
            // 
            // menuItemAuditManagement
            // 
            menuItemAuditManagement.Enabled = false;
            menuItemAuditManagement.Name = "menuItemAuditManagement";
            menuItemAuditManagement.Size = new System.Drawing.Size(170, 22);
            menuItemAuditManagement.Text = "Manage &Audit";
            menuItemAuditManagement.Click += OnAuditManagementMenuItemClick;
            // 
            // languageToolStripMenuItem
            // 
            languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            languageToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            languageToolStripMenuItem.Text = "Language";
            // 
            // menuItemTools
            // 
            menuItemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemSetupTools });
            menuItemTools.MergeIndex = 2;
            menuItemTools.Name = "menuItemTools";
            menuItemTools.Size = new System.Drawing.Size(48, 20);
            menuItemTools.Text = "&Tools";
            menuItemTools.Visible = false;
            // 
            // menuItemSetupTools
            // 
            menuItemSetupTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemDataRecorder, menuItemMicroprocessor });
            menuItemSetupTools.Name = "menuItemSetupTools";
            menuItemSetupTools.Size = new System.Drawing.Size(136, 22);
            menuItemSetupTools.Text = "&Setup Tools";
            menuItemSetupTools.Visible = false;
            // 
            // menuItemDataRecorder
            // 
            menuItemDataRecorder.Name = "menuItemDataRecorder";
            menuItemDataRecorder.Size = new System.Drawing.Size(156, 22);
            menuItemDataRecorder.Text = "&Data Recorder";
            // 
            // menuItemMicroprocessor
            // 
            menuItemMicroprocessor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemCustomMessages });
            menuItemMicroprocessor.Name = "menuItemMicroprocessor";
            menuItemMicroprocessor.Size = new System.Drawing.Size(156, 22);
            menuItemMicroprocessor.Text = "&Microprocessor";
            // 
            // menuItemCustomMessages
            // 
            menuItemCustomMessages.Enabled = false;
            menuItemCustomMessages.Name = "menuItemCustomMessages";
            menuItemCustomMessages.Size = new System.Drawing.Size(170, 22);
            menuItemCustomMessages.Text = "&Custom Messages";
            menuItemCustomMessages.Click += OnCustomMessagesMenuItemClick;
            // 
            // menuItemLog
            // 
            menuItemLog.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemTableanBlock });
            menuItemLog.Name = "menuItemLog";
            menuItemLog.Size = new System.Drawing.Size(39, 20);
            menuItemLog.Text = "Log";
            menuItemLog.Visible = false;
            // 
            // menuItemTableanBlock
            // 
            menuItemTableanBlock.Name = "menuItemTableanBlock";
            menuItemTableanBlock.Size = new System.Drawing.Size(158, 22);
            menuItemTableanBlock.Text = "Table and Block";
            menuItemTableanBlock.Click += OnMenuItemTableandBlockClick;
            // 
            // menuItemHelp
            // 
            menuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemHelpSearch, menuItemHelpContents, menuItemHelpIndex, toolStripSeparator2, menuItemSysInfo, toolStripSeparator3, menuItemAbout });
            menuItemHelp.MergeIndex = 3;
            menuItemHelp.Name = "menuItemHelp";
            menuItemHelp.Size = new System.Drawing.Size(44, 20);
            menuItemHelp.Text = "&Help";
            // 
            // menuItemHelpSearch
            // 
            menuItemHelpSearch.Name = "menuItemHelpSearch";
            menuItemHelpSearch.Size = new System.Drawing.Size(178, 22);
            menuItemHelpSearch.Text = "&Search";
            menuItemHelpSearch.Click += menuItemHelpSearch_Click;
            // 
            // menuItemHelpContents
            // 
            menuItemHelpContents.Name = "menuItemHelpContents";
            menuItemHelpContents.Size = new System.Drawing.Size(178, 22);
            menuItemHelpContents.Text = "&Contents";
            menuItemHelpContents.Click += menuItemHelpContents_Click;
            // 
            // menuItemHelpIndex
            // 
            menuItemHelpIndex.Name = "menuItemHelpIndex";
            menuItemHelpIndex.Size = new System.Drawing.Size(178, 22);
            menuItemHelpIndex.Text = "&Index";
            menuItemHelpIndex.Click += menuItemHelpIndex_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(175, 6);
            // 
            // menuItemSysInfo
            // 
            menuItemSysInfo.Name = "menuItemSysInfo";
            menuItemSysInfo.Size = new System.Drawing.Size(178, 22);
            menuItemSysInfo.Text = "System Information";
            menuItemSysInfo.Click += OnSysInfoMenuItemClick;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(175, 6);
            // 
            // menuItemAbout
            // 
            menuItemAbout.Name = "menuItemAbout";
            menuItemAbout.Size = new System.Drawing.Size(178, 22);
            menuItemAbout.Text = "&About Zenith...";
            menuItemAbout.Click += OnAboutMenuItemClick;
            // 
            // menuItemWindow
            // 
            menuItemWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemMdiStyle, menuItemTabbedMDIButtons, menuItemFloating, menuItemDockable, menuItemTabbedDocument, menuItemAutoHide, menuItemHide, menuItemAutoHideAll, menuItemNewHorizontalTabGroup, menuItemNewVerticalTabGroup, menuItemMoveToNextTabGroup, menuItemMoveToPreviousTabGroup, menuItemCascade, menuItemTileHorizontally, menuItemTileVertically, menuItemCloseAllDocuments });
            menuItemWindow.MergeIndex = 2;
            menuItemWindow.Name = "menuItemWindow";
            menuItemWindow.Size = new System.Drawing.Size(63, 20);
            menuItemWindow.Text = "&Window";
            menuItemWindow.Visible = false;
            // 
            // menuItemMdiStyle
            // 
            menuItemMdiStyle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { menuItemNoneMdiStyle, menuItemStandard, menuItemTabbed, menuItemToolWindowInnerFill });
            menuItemMdiStyle.Name = "menuItemMdiStyle";
            menuItemMdiStyle.Size = new System.Drawing.Size(225, 22);
            menuItemMdiStyle.Text = "MDI Style";
            // 
            // menuItemNoneMdiStyle
            // 
            menuItemNoneMdiStyle.Name = "menuItemNoneMdiStyle";
            menuItemNoneMdiStyle.Size = new System.Drawing.Size(193, 22);
            menuItemNoneMdiStyle.Text = "&None";
            menuItemNoneMdiStyle.Click += menuItemNoneMdiStyle_Click;
            // 
            // menuItemStandard
            // 
            menuItemStandard.Name = "menuItemStandard";
            menuItemStandard.Size = new System.Drawing.Size(193, 22);
            menuItemStandard.Text = "Standard";
            menuItemStandard.Click += menuItemStandard_Click;
            // 
            // menuItemTabbed
            // 
            menuItemTabbed.Name = "menuItemTabbed";
            menuItemTabbed.Size = new System.Drawing.Size(193, 22);
            menuItemTabbed.Text = "Tabbed";
            menuItemTabbed.Click += menuItemTabbed_Click;
            // 
            // menuItemToolWindowInnerFill
            // 
            menuItemToolWindowInnerFill.Name = "menuItemToolWindowInnerFill";
            menuItemToolWindowInnerFill.Size = new System.Drawing.Size(193, 22);
            menuItemToolWindowInnerFill.Text = "Tool Window Inner Fill";
            menuItemToolWindowInnerFill.Click += menuItemToolWindowInnerFill_Click;
            // 
            // menuItemTabbedMDIButtons
            // 
            menuItemTabbedMDIButtons.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { noneToolStripMenuItem2, dropDownButtonToolStripMenuItem, scrollButtonsToolStripMenuItem });
            menuItemTabbedMDIButtons.Name = "menuItemTabbedMDIButtons";
            menuItemTabbedMDIButtons.Size = new System.Drawing.Size(225, 22);
            menuItemTabbedMDIButtons.Text = "Tabbed MDI Buttons";
            // 
            // noneToolStripMenuItem2
            // 
            noneToolStripMenuItem2.Name = "noneToolStripMenuItem2";
            noneToolStripMenuItem2.Size = new System.Drawing.Size(175, 22);
            noneToolStripMenuItem2.Text = "None";
            noneToolStripMenuItem2.Click += noneToolStripMenuItem2_Click;
            // 
            // dropDownButtonToolStripMenuItem
            // 
            dropDownButtonToolStripMenuItem.Name = "dropDownButtonToolStripMenuItem";
            dropDownButtonToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            dropDownButtonToolStripMenuItem.Text = "Drop-Down Button";
            dropDownButtonToolStripMenuItem.Click += dropDownButtonToolStripMenuItem_Click;
            // 
            // scrollButtonsToolStripMenuItem
            // 
            scrollButtonsToolStripMenuItem.Name = "scrollButtonsToolStripMenuItem";
            scrollButtonsToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            scrollButtonsToolStripMenuItem.Text = "Scroll Buttons";
            scrollButtonsToolStripMenuItem.Click += scrollButtonsToolStripMenuItem_Click;
            // 
            // menuItemFloating
            // 
            menuItemFloating.Name = "menuItemFloating";
            menuItemFloating.Size = new System.Drawing.Size(225, 22);
            menuItemFloating.Text = "&Floating";
            // 
            // menuItemDockable
            // 
            menuItemDockable.Name = "menuItemDockable";
            menuItemDockable.Size = new System.Drawing.Size(225, 22);
            menuItemDockable.Text = "&Dockable";
            menuItemDockable.Click += menuItemDockable_Click;
            // 
            // menuItemTabbedDocument
            // 
            menuItemTabbedDocument.Name = "menuItemTabbedDocument";
            menuItemTabbedDocument.Size = new System.Drawing.Size(225, 22);
            menuItemTabbedDocument.Text = "&Tabbed Document";
            menuItemTabbedDocument.Click += menuItemTabbedDocument_Click;
            // 
            // menuItemAutoHide
            // 
            menuItemAutoHide.Name = "menuItemAutoHide";
            menuItemAutoHide.Size = new System.Drawing.Size(225, 22);
            menuItemAutoHide.Text = "&Auto-Hide";
            menuItemAutoHide.Click += menuItemAutoHide_Click;
            // 
            // menuItemHide
            // 
            menuItemHide.Name = "menuItemHide";
            menuItemHide.Size = new System.Drawing.Size(225, 22);
            menuItemHide.Text = "&Hide";
            menuItemHide.Click += menuItemHide_Click;
            // 
            // menuItemAutoHideAll
            // 
            menuItemAutoHideAll.Name = "menuItemAutoHideAll";
            menuItemAutoHideAll.Size = new System.Drawing.Size(225, 22);
            menuItemAutoHideAll.Text = "A&uto-Hide All";
            menuItemAutoHideAll.Click += menuItemAutoHideAll_Click;
            // 
            // menuItemNewHorizontalTabGroup
            // 
            menuItemNewHorizontalTabGroup.Name = "menuItemNewHorizontalTabGroup";
            menuItemNewHorizontalTabGroup.Size = new System.Drawing.Size(225, 22);
            menuItemNewHorizontalTabGroup.Text = "New Hori&zontal Tab Group";
            menuItemNewHorizontalTabGroup.Click += menuItemNewHorizontalTabGroup_Click;
            // 
            // menuItemNewVerticalTabGroup
            // 
            menuItemNewVerticalTabGroup.Name = "menuItemNewVerticalTabGroup";
            menuItemNewVerticalTabGroup.Size = new System.Drawing.Size(225, 22);
            menuItemNewVerticalTabGroup.Text = "New &Vertical Tab Group";
            menuItemNewVerticalTabGroup.Click += menuItemNewVerticalTabGroup_Click;
            // 
            // menuItemMoveToNextTabGroup
            // 
            menuItemMoveToNextTabGroup.Name = "menuItemMoveToNextTabGroup";
            menuItemMoveToNextTabGroup.Size = new System.Drawing.Size(225, 22);
            menuItemMoveToNextTabGroup.Text = "Move to Ne&xt Tab Group";
            menuItemMoveToNextTabGroup.Click += menuItemMoveToNextTabGroup_Click;
            // 
            // menuItemMoveToPreviousTabGroup
            // 
            menuItemMoveToPreviousTabGroup.Name = "menuItemMoveToPreviousTabGroup";
            menuItemMoveToPreviousTabGroup.Size = new System.Drawing.Size(225, 22);
            menuItemMoveToPreviousTabGroup.Text = "Move to P&revious Tab Group";
            menuItemMoveToPreviousTabGroup.Click += menuItemMoveToPreviousTabGroup_Click;
            // 
            // menuItemCascade
            // 
            menuItemCascade.Name = "menuItemCascade";
            menuItemCascade.Size = new System.Drawing.Size(225, 22);
            menuItemCascade.Text = "&Cascade";
            menuItemCascade.Click += menuItemCascade_Click;
            // 
            // menuItemTileHorizontally
            // 
            menuItemTileHorizontally.Name = "menuItemTileHorizontally";
            menuItemTileHorizontally.Size = new System.Drawing.Size(225, 22);
            menuItemTileHorizontally.Text = "Tile Hori&zontally";
            menuItemTileHorizontally.Click += menuItemTileHorizontally_Click;
            // 
            // menuItemTileVertically
            // 
            menuItemTileVertically.Name = "menuItemTileVertically";
            menuItemTileVertically.Size = new System.Drawing.Size(225, 22);
            menuItemTileVertically.Text = "Tile &Vertically";
            menuItemTileVertically.Click += menuItemTileVertically_Click;
            // 
            // menuItemCloseAllDocuments
            // 
            menuItemCloseAllDocuments.Name = "menuItemCloseAllDocuments";
            menuItemCloseAllDocuments.Size = new System.Drawing.Size(225, 22);
            menuItemCloseAllDocuments.Text = "C&lose All Documents";
            menuItemCloseAllDocuments.Click += OnCloseAllDocumentsMenuItemClick;
            // 
            // ApexNotifyIcon
            // 
            ApexNotifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            ApexNotifyIcon.BalloonTipText = "SelbeRel PC Software";
            ApexNotifyIcon.BalloonTipTitle = "SelbeRel";
            ApexNotifyIcon.Visible = true;
            ApexNotifyIcon.MouseMove += ApexNotifyIcon_MouseMove;
            // 
            // exitMenuItemExitSaveReport
            // 
            exitMenuItemExitSaveReport.Name = "exitMenuItemExitSaveReport";
            exitMenuItemExitSaveReport.Size = new System.Drawing.Size(189, 22);
            exitMenuItemExitSaveReport.Text = "&Save and Exit BRIROREN-View";
            // 
            // MainForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(822, 584);
            Controls.Add(toolBar);
            Controls.Add(statusBar);
            Controls.Add(mainMenu);
            Name = "MainForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "MainForm";
            FormClosing += OnMainFormClosing;
            Load += DockForm_Load;
            Resize += OnMainformResize;
            ((System.ComponentModel.ISupportInitialize)(dockManager)).EndInit();
            toolBar.ResumeLayout(false);
            toolBar.PerformLayout();
            statusBar.ResumeLayout(false);
            statusBar.PerformLayout();
            mainMenu.ResumeLayout(false);
            mainMenu.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
