/*
 * Lets the user pick one of a device's extractions, see its unit and recorder details, choose a
 * download range and save that range to a DCX or ZDX file, then open the last saved file as a
 * report. Load fills parallel lists from the static deviceInfo: summaries, headers, status
 * strings, last-download flags and raw last-download values. All of them are indexed by
 * ExtractionIndex, which starts at the last extraction and then follows the list view selection.
 * LoadRecorderInfo sets firstRecord and lastRecord, which TripChanged, the radio button handlers
 * and btnDownload_Click all read, so it must run first for the current extraction. Each date goes
 * into and out of the converters' seconds through the Renritia pair when XDCXConverter.FileFormat
 * is Renritia, and through the plain pair otherwise. btnDownload_Click builds the range on the
 * adapter's Download object, saves through ShowSaveDialog and marks the extraction Processed.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;

using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;

using Renritia.DataAccess;
using Renritia.DataLink;
using static Renritia.DataLink.PCMIADevice;

using Renritia.Document;
using Utilities = Renritia.Document.Utilities;
using static Renritia.Document.Enumerations;

using Renritia.Framework;


namespace Renritia.UI
{
    /// <summary>
    /// Form to display the BRIROREN device download path information.
    /// </summary>
    public partial class PCCardDownload : Renritia.UI.BaseForm
    {

        
        #region Constants

        private const uint NUMBER_OF_SECONDS_PER_DAY = 86399;           // right before the start of the next day
        /// <summary>
        /// Thirty days of 86400 seconds each (30 × 86400). Last 30 days subtracts it from the last
        /// record's seconds.
        /// </summary>
        private const uint SECONDS_PER_30_DAYS = 2592000;

        /// <summary>
        /// Save dialog filter for BRIROREN_TECH_PRO devices and for advanced USB operation.
        /// ShowSaveDialog sets FilterIndex to 1, so the single entry of whichever filter is chosen
        /// is the one shown.
        /// </summary>
        private const string FILTER_TYPE_DCX = "DCX (*.dcx)|*.dcx";
        /// <summary>
        /// Save dialog filter for every other device and mode.
        /// </summary>
        private const string FILTER_TYPE_ZDX = "ZDX File (*.ZDX)|*.ZDX";

        /// <summary>
        /// Becomes dateFormat when Members.DateUnit is DDMMYYYY. It is the display format and also
        /// part of the pattern used to parse trip start strings, so the combo items and ParseExact
        /// must use the same value.
        /// </summary>
        private const string DDMMYY_FORMAT = "dd-MM-yyyy";
        /// <summary>
        /// Becomes dateFormat in every other case. It matches the designer's initial picker format,
        /// which Load replaces with dateFormat anyway.
        /// </summary>
        private const string MMDDYY_FORMAT = "MM-dd-yyyy";

        #endregion

        #region Member Variables

        /// <summary>
        /// Set by the object constructor, or to the application's main form by the device
        /// constructor. Create Report calls OpenFile on it.
        /// </summary>
        private MainForm objMainForm;
        /// <summary>
        /// Static, so it outlives this instance. It is set when a save dialog ends with OK and
        /// cleared in Load, and Create Report reads it to decide whether there is a file to open.
        /// </summary>
        private static string DCXFileName = string.Empty;
        /// <summary>
        /// Raw characters of the selected extraction's software revision, untrimmed, handed to
        /// ProcessHeaderInfo before each download.
        /// </summary>
        private char[] SwRevisionPack;
        private string recordingInterval = string.Empty;
        /// <summary>
        /// Set in Load from Members.DateUnit and empty before that. Every date string shown here
        /// and every trip start parse uses it.
        /// </summary>
        private string dateFormat = string.Empty;
        /// <summary>
        /// Instance copy of the chosen save path. It is the destination of both the All Data file
        /// copy and ExtractFromCard.
        /// </summary>
        private string dcxFileName = string.Empty;
        /// <summary>
        /// Model number cut at the first NUL, with the star replacement from LoadUnitInfo. It is
        /// passed to the download adapter before its Download object is read.
        /// </summary>
        private string currentModelNumber = string.Empty;

        
        /// <summary>
        /// First and last record times of the selected extraction, set by LoadRecorderInfo. They
        /// bound every range that the radio buttons and the download build.
        /// </summary>
        private DateTime firstRecord;
        private DateTime lastRecord;


        /// <summary>
        /// Shown in the recorder box unless it formats as one of the two placeholder dates checked
        /// in LoadRecorderInfo.
        /// </summary>
        private DateTime lastTripStart;
        /// <summary>
        /// Working range sent to the download when no radio branch replaces it. TripChanged and
        /// DownLoadByDate rewrite localEndDate in place.
        /// </summary>
        private DateTime localStartDate;
        private DateTime localEndDate;
        /// <summary>
        /// Holds the converted last-download time when Since Last Download is checked. The
        /// selection handler resets it to lastRecord.
        /// </summary>
        private DateTime localLastDownload;

        /// <summary>
        /// Initial folder of the save dialog, a DCX subfolder of the common folder location.
        /// </summary>
        private readonly string DEFAULT_DIRECTORY = Utilities.glCommonFolderLocationString + "\\DCX";

        /// <summary>
        /// Backing field of DownloadManager. Setting it to null makes the next access create a new
        /// adapter.
        /// </summary>
        private DownloadAdapter downloadAdapter;
        /// <summary>
        /// Summary of the selected extraction, passed by ref to ExtractFromCard, which may change
        /// it.
        /// </summary>
        private Renritia.DataLink.DownloadMembers.EXTRACTION_SUMMARY_INFO currentSummaryInfo;
        private Renritia.DataLink.PCMIADevice.struct_ExtUpLoadHeader currentExtracHeader;

        /// <summary>
        /// Extraction summaries, replaced in Load by the device's own list. Index i here, in
        /// PCExtractHeader, lstExtractionStatus, lstIsLastDownloads and lastDownLoad, and row i of
        /// the list view all describe the same extraction.
        /// </summary>
        private List<Renritia.DataLink.DownloadMembers.EXTRACTION_SUMMARY_INFO> PCExtractSumm
            = new List<Renritia.DataLink.DownloadMembers.EXTRACTION_SUMMARY_INFO>();
        /// <summary>
        /// Headers parallel to PCExtractSumm. LoadExtractionList takes each row's date from here,
        /// so there must be at least as many headers as summaries.
        /// </summary>
        private List<Renritia.DataLink.PCMIADevice.struct_ExtUpLoadHeader> PCExtractHeader
            = new List<Renritia.DataLink.PCMIADevice.struct_ExtUpLoadHeader>();
        /// <summary>
        /// One status string per extraction. Each stays empty until a download for that extraction
        /// succeeds and stores the Processed resource text.
        /// </summary>
        private List<string> lstExtractionStatus
            = new List<string>();
        /// <summary>
        /// One flag per header, set to true after a download whose Download object reports
        /// isLastDownload.
        /// </summary>
        private List<bool> lstIsLastDownloads = new List<bool>();

        /// <summary>
        /// Raw last-extraction value per summary, in summary order. It is converted to a DateTime
        /// only when Since Last Download is checked.
        /// </summary>
        private List<uint> lastDownLoad = new List<uint>();
        /// <summary>
        /// Index of the selected extraction into every parallel list and into the list view rows.
        /// It is -1 until Load finds at least one summary.
        /// </summary>
        private int ExtractionIndex = -1;
        /// <summary>
        /// Static, so every instance of this form shares one device. The device constructor and the
        /// DeviceInfo setter overwrite it, and the window's closing handler clears it.
        /// </summary>
        private static DeviceInfo deviceInfo;
        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the PCCardDownload class.
        /// </summary>
        public PCCardDownload()
        {
            // Leaves objMainForm and deviceInfo untouched. Nothing is listed unless the static
            // DeviceInfo is set before Load runs.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the PccarddownLoad class.
        /// </summary>
        /// <param name="mainFrm"></param>
        public PCCardDownload(object mainFrm)
        {
            InitializeComponent();
            // The cast throws InvalidCastException when the argument is not a MainForm.
            objMainForm = (MainForm)mainFrm;
        }
        /// <summary>
        /// Initializes a new instance of the PCCardDownload class.
        /// </summary>
        /// <param name="device"></param>
        public PCCardDownload(DeviceInfo device)
        {
            AuditHandler.Trace(Constants.ENTER +Constants.DATARECORDERDOWNLOAD);
            // Stored before InitializeComponent into the static field, so any other open instance
            // now sees this device too.
            deviceInfo = device;
            InitializeComponent();
            objMainForm = ZenithApplication.mainForm;
            AuditHandler.Trace(Constants.EXIT + Constants.DATARECORDERDOWNLOAD);
        }


        #endregion Constructor

        #region Properties

        private DownloadAdapter DownloadManager
        {
            get
            {
                // Creates the adapter lazily on first use. The selection handler nulls the field,
                // so the next access for a new extraction gets a fresh adapter with no last
                // download carried over.
                if (downloadAdapter == null)
                {
                    downloadAdapter = new DownloadAdapter();
                }
                return downloadAdapter;
            }
        }
        /// <summary>
        /// Static access to the shared device. Load reads it, and closing the window sets it to
        /// null.
        /// </summary>
        public static DeviceInfo DeviceInfo
        {
            
            get { return deviceInfo; }
            set { deviceInfo = value; }
        }
        #endregion Properties

        #region Private Methods

        /// <summary>
        /// Displays a common dialog box that allows the user to specify the name of
        /// a file to save.
        /// </summary>
        /// <returns></returns>
        private bool ShowSaveDialog()
        {
            AuditHandler.Trace(Constants.ENTER + Constants.SHOWSAVEDIALOG);
            // Default name is the trailer ID followed by today's year, month and day, joined by
            // underscores. Month and day are not zero padded, so March gives "3", not "03".
            dcxFileName = txtTrailerID.Text.Trim() + "_" + System.DateTime.Now.Year.ToString() + "_" + System.DateTime.Now.Month.ToString() + "_" + System.DateTime.Now.Day.ToString();
            SaveFileDialog sdgSaveFile = new SaveFileDialog();
            sdgSaveFile.InitialDirectory = DEFAULT_DIRECTORY;

            // DCX for BRIROREN_TECH_PRO or advanced USB, ZDX otherwise. deviceInfo must be non-null
            // here.
            if (deviceInfo.deviceType == enum_OfflineDevice.BRIROREN_TECH_PRO) //1.15.0.25
            {
                // deviceInfo is dereferenced here with no null check, so this method needs a
                // device set before it is called.
                sdgSaveFile.Filter = FILTER_TYPE_DCX;
            }
            else
            {
                if (Utilities.glblnIsAdvanceUSBOperation) //1.15.0.25
                {
                    sdgSaveFile.Filter = FILTER_TYPE_DCX;
                }
                else
                {
                    sdgSaveFile.Filter = FILTER_TYPE_ZDX;
                }
            }
            sdgSaveFile.FilterIndex = 1;
            // With RestoreDirectory set, the process's current directory is put back after the
            // dialog closes.
            sdgSaveFile.RestoreDirectory = true;
            sdgSaveFile.FileName = dcxFileName;

            // On OK both the instance and the static path take the chosen name: the first is the
            // save target, the second enables Create Report. On cancel neither changes and the
            // caller skips the save.
            if (sdgSaveFile.ShowDialog() == DialogResult.OK)
            {
                dcxFileName = sdgSaveFile.FileName;
                DCXFileName = sdgSaveFile.FileName;
                
                return true;
            }
            AuditHandler.Trace(Constants.EXIT + Constants.SHOWSAVEDIALOG);
            return false;
        }
        /// <summary>
        /// Selection of Tips / Starts
        /// </summary>
        private bool TripChanged()
        {
            AuditHandler.Trace(Constants.EXIT + Constants.TRIPCHANGED);

            // Works out the range of the selected trip. The start is that trip's start time, and
            // the end is either one second before the next trip's start or lastRecord plus 86399
            // seconds for the last trip. It returns false only when the combo is empty.
            bool isTripAvailable = false;
            if (this.cmbTripStarts.Items.Count <= 0)
            {
                return isTripAvailable;
            }
            if (this.cmbTripStarts.Items.Count > 0)
            {
                int TripStartsIndex = this.cmbTripStarts.SelectedIndex;
                // The item is parsed with dateFormat plus time, the same pattern LoadTripStarts
                // wrote it with. If dateFormat changed between the two calls, ParseExact would
                // throw and the calling handler would report it.
                this.localStartDate = System.DateTime.ParseExact(this.cmbTripStarts.Items[TripStartsIndex].ToString(), dateFormat + " HH:mm:ss", Utilities.culture);
                this.dtpStartDate.Value = this.localStartDate;
                // This is the last trip in the list, so there is no next start. The range runs
                // from lastRecord, and DownLoadByDate then adds 86399 seconds: a last record at
                // 08:00:00 gives an end of 07:59:59 the next day.
                if (TripStartsIndex + 1 >= this.cmbTripStarts.Items.Count)
                {
                    this.localEndDate = lastRecord;
                    this.dtpEndDate.Value = this.localEndDate;
                }
                else
                {
                    this.localEndDate = System.DateTime.ParseExact(this.cmbTripStarts.Items[TripStartsIndex + 1].ToString(), dateFormat + " HH:mm:ss", Utilities.culture);
                    // The end picker shows the next trip's start unchanged. Only localEndDate is
                    // moved back below.
                    this.dtpEndDate.Value = this.localEndDate;
                    uint endTripSeconds = 0;

                    if (XDCXConverter.FileFormat == DCXFormatType.Renritia)
                    {
                        endTripSeconds = Utilities.RenritiaUnmanagedDateTimeConvertor(localEndDate);
                    }
                    else
                    {
                        endTripSeconds = Utilities.UnmanagedDateTimeConvertor(localEndDate);
                    }

                    // Subtracting a full day here and adding 86399 seconds in DownLoadByDate
                    // leaves the end one second before the next trip. For a next start at
                    // 10:00:00, this goes back to 10:00:00 the day before, then forward to
                    // 09:59:59 on the next start's day.
                    endTripSeconds -= 86400;
                    if (XDCXConverter.FileFormat == DCXFormatType.Renritia)
                    {
                        localEndDate = Utilities.RenritiaManagedDateTimeConvertor(endTripSeconds);
                    }
                    else
                    {
                        localEndDate = Utilities.ManagedDateTimeConvertor(endTripSeconds);
                    }
                }
                // Runs for both the last-trip and the next-trip branch.
                DownLoadByDate();
                isTripAvailable = true;
            }
            AuditHandler.Trace(Constants.EXIT + Constants.TRIPCHANGED);
            return isTripAvailable;

        }

        private void DownLoadByDate()
        {
            AuditHandler.Trace(Constants.ENTER + Constants.DOWNLOADBYDATE);

            // Adds 86399 seconds to localEndDate by converting to seconds and back with the pair
            // for the current file format. A midnight value becomes 23:59:59 the same day, and any
            // later time spills into the next day. Because it rewrites localEndDate in place, each
            // call adds the amount again.
            uint endDateSeconds = 0;
            if (XDCXConverter.FileFormat == DCXFormatType.Renritia)
            {
                endDateSeconds = Utilities.RenritiaUnmanagedDateTimeConvertor(localEndDate);
            }
            else
            {
                endDateSeconds = Utilities.UnmanagedDateTimeConvertor(localEndDate);
            }

            endDateSeconds += NUMBER_OF_SECONDS_PER_DAY;

            if (XDCXConverter.FileFormat == DCXFormatType.Renritia)
            {
                localEndDate = Utilities.RenritiaManagedDateTimeConvertor(endDateSeconds);
            }
            else
            {
                localEndDate = Utilities.ManagedDateTimeConvertor(endDateSeconds);
            }

            AuditHandler.Trace(Constants.EXIT + Constants.DOWNLOADBYDATE);
            
        
        }

        private void lstExtraction_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                    // Deselecting also raises this event, with nothing selected; in that case the
                    // handler does nothing.
                    if (lstExtraction.SelectedItems.Count > 0)
                    {
                        // The previous row's gray highlight is cleared before the index moves to
                        // the new row.
                        lstExtraction.Items[ExtractionIndex].BackColor = Color.White;
                        ExtractionIndex = lstExtraction.SelectedIndices[0];

                        currentSummaryInfo = PCExtractSumm[ExtractionIndex];
                        // LoadRecorderInfo must come before LoadTripStarts. Selecting trips there
                        // raises cmbTripStarts_SelectedIndexChanged, and TripChanged reads
                        // lastRecord for the last trip.
                        LoadRecorderInfo(currentSummaryInfo);
                        LoadTripStarts(currentSummaryInfo);
                        LoadUnitInfo(currentSummaryInfo);
                        lstExtraction.Items[ExtractionIndex].BackColor = Color.Gray;
                        
                        // The pickers reset to the new extraction's first and last record.
                        // localEndDate is not set here: it keeps what TripChanged left during
                        // LoadTripStarts, or the previous value when the extraction has no trips.
                        dtpStartDate.Value = this.localStartDate = firstRecord;
                        dtpEndDate.Value = this.localLastDownload = lastRecord;
                        // Reading Download goes through DownloadManager, which creates an adapter
                        // if there is none; the field is then dropped.
                        if (DownloadManager.Download != null)
                        {
                            downloadAdapter = null;
                        }
                        // The new adapter has no last download: Since Last Download sets the
                        // newly selected extraction's again.
                        if (rbSinceLastDownloadEvent.Checked)
                        {
                            rbSinceLastDownloadEvent_CheckedChanged(sender, e);
                        }

                    }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        #endregion Private Methods

        /// <summary>
        /// Assigns resource bundle string resources to UI components
        /// </summary>
        public override void Localize()
        {
            AuditHandler.Trace(Constants.ENTER + Constants.LOCALIZE);
            // Replaces the designer texts with resource strings. The extraction list title is the
            // list resource followed by the select-an-extract prompt in parentheses. Load calls
            // this, so the resource text always wins over the designer text.
            this.gpbListExtracts.Text = ControlResource.PCCardDownload_grbExtractionList + "(" + MessageResource.SelectAnExtract + ")";
            this.btnClose.Text = ControlResource.DataRecorderDownload_btnClose_Text;
            this.btnCreateReport.Text = ControlResource.DataRecorderDownload_btnCreate_Text;
            this.btnDownload.Text = ControlResource.DataRecorderDownload_btnDownload_Text;
            this.gbDownloadMethod.Text = ControlResource.DataRecorderDownload_gbDownloadMethod_Text;
            this.gbRecorderInformation.Text = ControlResource.DataRecorderDownload_gbRecorderInformation_Text;
            this.gbUnitInformation.Text = ControlResource.DataRecorderDownload_gbUnitInformation_Text;
            this.lblEndDate.Text = ControlResource.DataRecorderDownload_lblEndDate_Text;
            this.lblFirstRecord.Text = ControlResource.DataRecorderDownload_lblFirstRecord_Text;
            this.lblLastRecord.Text = ControlResource.DataRecorderDownload_lblLastRecord_Text;
            this.lblLastTripStart.Text = ControlResource.DataRecorderDownload_lblLastTripStart_Text;
            this.lblMicroprocessorSerial.Text = ControlResource.DataRecorderDownload_lblMicroprocessorSerial_Text;
            this.lblMicroprocessVersion.Text = ControlResource.DataRecorderDownload_lblMicroprocessVersion_Text;
            this.lblRecordingInterval.Text = ControlResource.DataRecorderDownload_lblRecordingInterval_Text;
            this.lblStartDate.Text = ControlResource.DataRecorderDownload_lblStartDate_Text;
            this.lblTrailerID.Text = ControlResource.DataRecorderDownload_lblTrailerID_Text;
            this.lblUnitModelNo.Text = ControlResource.DataRecorderDownload_lblUnitModelNo_Text;
            this.lblUnitSerialNumber.Text = ControlResource.DataRecorderDownload_lblUnitSerialNumber_Text;
            this.rbAllData.Text = ControlResource.DataRecorderDownload_rbAllData_Text;
            this.rbByDate.Text = ControlResource.DataRecorderDownload_rbByDate_Text;
            this.rbByTrip.Text = ControlResource.DataRecorderDownload_rbByTrip_Text;
            this.rbLast30days.Text = ControlResource.DataRecorderDownload_rbLast30days_Text;
            this.rbSinceLastDownloadEvent.Text = ControlResource.DataRecorderDownload_rbSinceLastDownloadEvent_Text;
            AuditHandler.Trace(Constants.EXIT + Constants.LOCALIZE);
        }

        #region Events

        /// <summary>
        /// This event executes when this form loads
        /// </summary>
        private void PCCardDownload_Load(object sender, EventArgs e)
        {
            try
            {
                AuditHandler.Trace(Constants.ENTER + Constants.DATARECORDERDOWNLOAD_LOAD);
                // Clearing the static name means Create Report finds nothing to open until a save
                // dialog is confirmed in this session.
                DCXFileName = string.Empty;

                Localize();


                // Must be set before any Load* call, because both the date display and
                // TripChanged's parsing use it.
                if (Members.DateUnit.Equals(Date.DDMMYYYY))
                    dateFormat = DDMMYY_FORMAT;
                else
                    dateFormat = MMDDYY_FORMAT;

                //Reset extractionstatuslist
                lstExtractionStatus.Clear();
                // The form's lists are emptied. For the two known device types they are then
                // replaced by the device's own lists.
                lastDownLoad.Clear();
                PCExtractSumm.Clear();
                PCExtractHeader.Clear();

                OfflineDA objOfflineDA = new OfflineDA();

                // With no device, or a device type that matches neither branch, the lists stay
                // empty and the form shows no extraction.
                if (deviceInfo != null)
                {
                    if (deviceInfo.deviceType == enum_OfflineDevice.BRIROREN_TECH_PRO) //1.15.0.25
                    {
                        // Only this branch sets the file format. PCMCIA leaves
                        // XDCXConverter.FileFormat as it is, and that value picks the converter
                        // pair used by every later date conversion.
                        XDCXConverter.FileFormat = DCXFormatType.Advanced;
                        PCExtractSumm = deviceInfo.AdvancePCExtractSumm;
                        PCExtractHeader = deviceInfo.AdvancePCExtractHdrs;
                    }
                    else if (deviceInfo.deviceType == enum_OfflineDevice.PCMCIA) //1.15.0.25
                    {
                        // Advanced USB operation uses the advance lists, just as BRIROREN_TECH_PRO
                        // does; otherwise the plain lists are used.
                        if (Renritia.Common.Utilities.glblnIsAdvanceUSBOperation)
                        {
                            PCExtractSumm = deviceInfo.AdvancePCExtractSumm;
                            PCExtractHeader = deviceInfo.AdvancePCExtractHdrs;
                        }
                        else
                        {
                            PCExtractSumm = deviceInfo.PCExtractSumm;
                            PCExtractHeader = deviceInfo.PCExtractHdrs;
                        }
                    }
                    
                }

                //Initialize LastDownloads list
                InitiateLastDownloadList();
                
                //Initial Settings do not allow to select the dates
                //By Date, Start Date and End Date should be enabled only when user selects By Date radio button
                dtpEndDate.Enabled = false;
                // The pickers and the trip combo start disabled. The By Date and By Trip handlers
                // enable them.
                dtpStartDate.Enabled = false;
                cmbTripStarts.Enabled = false;

                //Format the Dates in the StartDate, End Date and Trip
                dtpEndDate.Format = DateTimePickerFormat.Custom;
                // The pickers switch from the designer's month-first format to dateFormat.
                dtpEndDate.CustomFormat = dateFormat;

                dtpStartDate.Format = DateTimePickerFormat.Custom;
                dtpStartDate.CustomFormat = dateFormat;


                //Display the Extraction Record Values
                if (PCExtractSumm != null)
                {
                    if (PCExtractSumm.Count > 0)
                    {
                        // The newest extraction, the last one in the list, is selected by default.
                        ExtractionIndex = PCExtractSumm.Count - 1;
                        currentSummaryInfo = PCExtractSumm[ExtractionIndex];
                        currentExtracHeader = PCExtractHeader[ExtractionIndex];
                        // The order matters. ClearExtractionStatus creates one status per summary.
                        // LoadRecorderInfo sets lastRecord before LoadTripStarts needs it.
                        // LoadExtractionList must build the rows before the row at ExtractionIndex
                        // is grayed.
                        ClearExtractionStatus();
                        LoadRecorderInfo(currentSummaryInfo);
                        LoadUnitInfo(currentSummaryInfo);
                        LoadTripStarts(currentSummaryInfo);
                        LoadExtractionList(PCExtractSumm, PCExtractHeader);
                        // Fills the raw last-download values that Since Last Download reads by
                        // ExtractionIndex.
                        PopulateLastDownloads();
                        lstExtraction.Items[ExtractionIndex].BackColor = Color.Gray;
                        
                        dtpStartDate.Value = this.localStartDate = firstRecord;
                        // Unlike the selection handler, this also sets localEndDate, replacing the
                        // value TripChanged left while the trips were loaded.
                        dtpEndDate.Value = this.localEndDate = lastRecord;
                    }
                }

            }
            catch (TargetInvocationException exeception)
            {
                AuditHandler.Trace("TargetInvocationException" + exeception);
                // Reflection-wrapped errors go to the driver-specific handler. The general catch
                // below passes only the message text.
                HandleDriverException(exeception);
            }
            catch (FileNotFoundException exception)
            {
                AuditHandler.Trace("FileNotFoundExcpetion" + exception);
                HandleException(exception);
            }
            catch (ConnectionErrorException exception)
            {
                AuditHandler.Trace("ConnectionErrorException" + exception);
                HandleException(exception);
            }
            catch (Exception exception)
            {
                AuditHandler.Trace("Exception" + exception);
                HandleException(exception.Message);
            }
            AuditHandler.Trace(Constants.EXIT + Constants.DATARECORDERDOWNLOAD_LOAD);
        }

        /// <summary>
        /// Function to Initialize the Last Download List, only to the Proper count 
        /// no Value is assigned, this List is used to check wheather to select or not the Last Downloaded & processed Extraction 
        /// </summary>
        private void InitiateLastDownloadList()
        {
            try
            {
                // Adds one false per header, so lstIsLastDownloads has an entry for every index
                // that btnDownload_Click may set.
                if (PCExtractHeader != null)
                {
                    for (int i = 0; i < PCExtractHeader.Count; i++)
                    {
                        lstIsLastDownloads.Add(false);
                    }
                }
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }

        }

        /// <summary>
        /// To Load the Device Info into the corresponding Controls
        /// </summary>
        private void LoadUnitInfo(DataLink.DownloadMembers.EXTRACTION_SUMMARY_INFO summInfo)
        {
            // Any exception is logged, and the boxes not yet reached keep their old text.
            try
            {
                //Unit Info
                string tempValue = new string(summInfo.unitDescript.UnitModelNumber);
                // The text box gets the trimmed string, including anything after a NUL. Only
                // currentModelNumber is cut at the NUL.
                currentModelNumber = txtUnitModelNumber.Text = tempValue.Trim();
                if (currentModelNumber.Contains("\0")) //Remove after '\0'
                {
                    // For example, "ABC\0\0" becomes "ABC".
                    currentModelNumber = currentModelNumber.Substring(0, currentModelNumber.IndexOf('\0')).Trim();
                }
                // For these seven model numbers only, each star becomes an N, so "NEK530*6LF0"
                // becomes "NEK530N6LF0". The box still shows the star.
                if (currentModelNumber.Trim() == "NEK530*6LF0" || currentModelNumber.Trim() == "NDK537*6LF0" || currentModelNumber.Trim() == "NDK537*6LFJ2" || currentModelNumber.Trim() == "NDK537*6LFJ3" || currentModelNumber.Trim() == "NDKA3H*6LF0" || currentModelNumber.Trim() == "NDKA3H*6LFJ2" || currentModelNumber.Trim() == "NDKA3H*6LFJ3")
                {
                    currentModelNumber = currentModelNumber.Replace("*", "N");
                }
                tempValue = new string(summInfo.unitDescript.TrailerID);
                txtTrailerID.Text = tempValue.Trim();
                tempValue = new string(summInfo.unitDescript.SoftwareRevision);
                txtMicroprocessorSW.Text = tempValue.Trim();
                // Taken from the untrimmed string, so any padding is kept for ProcessHeaderInfo.
                SwRevisionPack = tempValue.ToCharArray(); //1.8.20.26

                tempValue = new string(summInfo.unitDescript.UnitSerialNumber);
                // The serial numbers are shown untrimmed.
                txtUnitSerialNumber.Text = tempValue;

                tempValue = new string(summInfo.unitDescript.ControllerSerialNumber);
                txtMicroprocessorSerial.Text = tempValue;
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
        }

        /// <summary>
        /// TO Load the Recorder Info, First Record, Last Record, Last Trip Start and Recording Interval
        /// </summary>
        /// <param name="extractionSumm"></param>
        private void LoadRecorderInfo(DataLink.DownloadMembers.EXTRACTION_SUMMARY_INFO extractionSumm)
        {
            // Sets firstRecord, lastRecord and lastTripStart from the summary's raw values. On an
            // exception it logs, and the fields keep their earlier values.
            try
            {
                // ZDX data uses the Renritia converters. All other formats use the plain ones. A
                // value must be converted back with the same pair it came from.
                if (XDCXConverter.FileFormat == DCXFormatType.Renritia)
                {
                    firstRecord = Utilities.RenritiaManagedDateTimeConvertor((uint)extractionSumm.firstRecord);
                    lastRecord = Utilities.RenritiaManagedDateTimeConvertor((uint)extractionSumm.lastRecord);
                    lastTripStart = Utilities.RenritiaManagedDateTimeConvertor((uint)extractionSumm.lastTripStart);
                }
                else
                {
                    firstRecord = Utilities.ManagedDateTimeConvertor((uint)extractionSumm.firstRecord);
                    lastRecord = Utilities.ManagedDateTimeConvertor((uint)extractionSumm.lastRecord);
                    lastTripStart = Utilities.ManagedDateTimeConvertor((uint)extractionSumm.lastTripStart);
                }

                

                //Recorder Information
                txtFirstRecord.Text = firstRecord.ToString(dateFormat);
                txtLastRecord.Text = lastRecord.ToString(dateFormat);
                
                // January 1 formats as "01-01-yyyy" under either dateFormat, so the literal
                // comparison works for both day-first and month-first settings.
                string strLasttripstart = lastTripStart.ToString(dateFormat);
                //Default Last Trip Start is "01-01-1970", to represent that teh last trip start does not exist
                //W CAlendar.unspecified value 01-01-2009 is also Date exist with no Last Records

                if ((strLasttripstart != "01-01-1970") && (strLasttripstart != "01-01-2009")) 
                {
                    // For a placeholder date, the box keeps whatever text it had before.
                    txtLastTripStart.Text = strLasttripstart;
                }

                string TempInterval = new string(extractionSumm.recordingInterval);
                // The recording interval comes from a character array and is shown trimmed.
                txtRecordingInterval.Text = TempInterval.Trim();

            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
        }

        /// <summary>
        /// Load Trip Start  Dates in the Drop Down
        /// </summary>
        /// <param name="extractionSumm"></param>
        private void LoadTripStarts(DataLink.DownloadMembers.EXTRACTION_SUMMARY_INFO extractionSumm)
        {
            try
            {
                //Clear the List of Trip Start Dates
                cmbTripStarts.Items.Clear();
                // Each trip start is formatted with dateFormat plus time, so that TripChanged can
                // parse it back.
                if (XDCXConverter.FileFormat == DCXFormatType.Renritia)
                {
                    for (int i = 0; i < extractionSumm.num_trips; i++)
                    {
                    
                        cmbTripStarts.Items.Add(Utilities.RenritiaManagedDateTimeConvertor((uint)extractionSumm.tripStarts[i]).ToString(dateFormat + " HH:mm:ss"));
                        // Setting SelectedIndex on each pass raises
                        // cmbTripStarts_SelectedIndexChanged, so TripChanged runs once per trip
                        // and the last trip ends up selected, with localStartDate, localEndDate
                        // and both pickers set for it. When num_trips is 0 the combo stays empty
                        // and nothing runs.
                        this.cmbTripStarts.SelectedIndex = i;
                    
                    }
                }
                else
                {
                    for (int i = 0; i < extractionSumm.num_trips; i++)
                    {
                    
                        cmbTripStarts.Items.Add(Utilities.ManagedDateTimeConvertor((uint)extractionSumm.tripStarts[i]).ToString(dateFormat + " HH:mm:ss"));
                        this.cmbTripStarts.SelectedIndex = i;
                    
                    }
                }
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }

        }
        /// <summary>
        /// TO Loado the Epxtraction List Date and Trailer ID
        /// </summary>
        /// <param name="extractionSumm"></param>
        private void LoadExtractionList(List<DataLink.DownloadMembers.EXTRACTION_SUMMARY_INFO> extractionSumm, List<struct_ExtUpLoadHeader> extrHeader)
        {
                // Builds one row per summary: the date from the header at the same index and the
                // trimmed trailer ID. The status column is filled later by UpdateExtractionStatus.
                // There is no try block here, so exceptions reach the caller's handlers.
                lstExtraction.Items.Clear();
                if (extractionSumm != null)
                {
                    for (int currentIndex = 0; currentIndex < extractionSumm.Count; currentIndex++)
                    {
                        ListViewItem currentItem = new ListViewItem();
                        DateTime extrDate = new DateTime();
                        // Uses the plain converter whatever XDCXConverter.FileFormat is.
                        extrDate = Utilities.ManagedDateTimeConvertor(extrHeader[currentIndex].DateTimeInSeconds);
                        currentItem.Text = extrDate.ToString(dateFormat);

                        ListViewItem.ListViewSubItem currentSubItem = new ListViewItem.ListViewSubItem();
                        String tempValue = new string(extractionSumm[currentIndex].unitDescript.TrailerID);
                        currentSubItem.Text = tempValue.Trim();

                        currentItem.SubItems.Add(currentSubItem);
                        lstExtraction.Items.Add(currentItem);
                    }
                }
        }
        /// <summary>
        /// To Display teh extraction status next to the Extraction date and TrailerID (Processed/Not Processed)
        /// </summary>
        private void UpdateExtractionStatus()
        {
            try
            {


                // Appends a subitem to the selected row. On a row holding only date and trailer
                // ID, it lands in the Status column.
                ListViewItem.ListViewSubItem currentSubItem = new ListViewItem.ListViewSubItem();
                currentSubItem.Text = lstExtractionStatus[ExtractionIndex];
                lstExtraction.Items[ExtractionIndex].SubItems.Add(currentSubItem);
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
        }
        /// <summary>
        /// To Clear the Extraction Status
        /// </summary>
        private void ClearExtractionStatus()
        {
            try
            {
                // Adds one empty status per summary, after Load has cleared the list, so the
                // status indices line up with the extraction indices.
                string strEmpty = string.Empty;
                for (int i = 0; i < PCExtractSumm.Count; i++)
                {
                    this.lstExtractionStatus.Add(strEmpty);
                }
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
        }

        private void PopulateLastDownloads()
        {
            try
            {
                // Stores one raw value per summary, in the same order as the summaries.
                if (PCExtractSumm != null)
                {
                    for (int i = 0; i < PCExtractSumm.Count; i++)
                    {
                        lastDownLoad.Add((uint)PCExtractSumm[i].lastExtraction);
                    }
                }
            }
            catch (Exception exception)
            {
                ZenithExceptionHandler.LogExceptions(exception);
            }
        }


        /// <summary>
        /// Click event for Download button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                AuditHandler.Trace(Constants.ENTER + Constants.BTNDOWNLOAD_CLICK);
                // These hold dates in the converters' seconds for the range checks.
                uint startDate = 0;
                uint endDate = 0;
                uint firstRec = 0;
                uint lastRec = 0;
                uint downloadFirstRecord = 0;
                bool isAll_Data_Selected = false;

                // The model number is set on the adapter before its Download object is read.
                DownloadManager.CurrentModelNumber = currentModelNumber.Trim();
                DataLink.Download objDownload = DownloadManager.Download;

                // When there is no Download object, a FileNotFoundException with the
                // invalid-file-type text is thrown, caught below and reported.
                if (objDownload == null)
                {
                    throw new FileNotFoundException(MessageResource.InvalidFileType);
                }

                // These defaults stay in force for any branch that does not replace them, such as
                // All Data.
                objDownload.StartDate = localStartDate;
                objDownload.EndDate = localEndDate;                
                objDownload.DataDownloadPath = 1;

                objDownload.ProcessHeaderInfo(SwRevisionPack);

                // Type codes sent for each option: 3 All Data, 1 By Date, 5 By Trip, 2 Last 30
                // days, 4 Since Last Download. All Data also skips every range check below.
                if (this.rbAllData.Checked == true)
                {
                    objDownload.DataDownloadType = 3;
                    isAll_Data_Selected = true;
                }
                else if (this.rbByDate.Checked == true)
                {
                    // Allowed window for By Date: midnight of the first record's day to 23:59:59
                    // of the last record's day. A first record at 03-10 14:00 and a last at 03-20
                    // 08:00 allow 03-10 00:00:00 to 03-20 23:59:59.
                    DateTime sDateTime1 = new DateTime(firstRecord.Year, firstRecord.Month, firstRecord.Day);
                    DateTime sDateTime2 = new DateTime(lastRecord.Year,  lastRecord.Month,  lastRecord.Day, 23, 59, 59);
                    if (XDCXConverter.FileFormat == DCXFormatType.Renritia)
                    {
                        firstRec = Utilities.RenritiaUnmanagedDateTimeConvertor(sDateTime1);
                        downloadFirstRecord = Utilities.RenritiaUnmanagedDateTimeConvertor(sDateTime2);
                    }
                    else
                    {
                        firstRec = Utilities.UnmanagedDateTimeConvertor(sDateTime1);
                        downloadFirstRecord = Utilities.UnmanagedDateTimeConvertor(sDateTime2);
                    }



                    // The start is midnight of the picked start day and the end is 23:59:59 of the
                    // picked end day, so one day gives a range of 86399 seconds.
                    objDownload.StartDate = new DateTime(dtpStartDate.Value.Year, dtpStartDate.Value.Month, dtpStartDate.Value.Day);
                    localEndDate = dtpEndDate.Value;
                    localEndDate = new DateTime(localEndDate.Year, localEndDate.Month, localEndDate.Day, 23, 59, 59);
                    objDownload.EndDate = localEndDate;

                    objDownload.DataDownloadType = 1;

                    if (XDCXConverter.FileFormat == DCXFormatType.Renritia)
                    {
                        startDate = Utilities.RenritiaUnmanagedDateTimeConvertor(objDownload.StartDate);
                        endDate = Utilities.RenritiaUnmanagedDateTimeConvertor(objDownload.EndDate);
                    }
                    else
                    {
                        startDate = Utilities.UnmanagedDateTimeConvertor(objDownload.StartDate);
                        endDate = Utilities.UnmanagedDateTimeConvertor(objDownload.EndDate);
                    }

                    // A start and end on the same day pass, because the end is 23:59:59. Only an
                    // end day before the start day is rejected.
                    if (endDate <= startDate) //1.15.0.25 - END and START date are same hence commiting with single trip data.
                    {
                        MessageBox.Show(MessageResource.StartDateSmallerThanEndDate, ControlResource.PCCardDownload, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // Either end outside the window is rejected; for the window above, a start of
                    // 03-09 is refused.
                    if (startDate < firstRec || startDate > downloadFirstRecord || endDate > downloadFirstRecord || endDate < firstRec)
                    {
                        MessageBox.Show(MessageResource.DownloadDateShouldBeInFirstLastRecDates, ControlResource.PCCardDownload, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }

                else if (this.rbByTrip.Checked == true)
                {
                    // TripChanged recomputes localEndDate for the selected trip. An empty combo
                    // stops here with a message.
                    if (!TripChanged())
                    {
                        MessageBox.Show(MessageResource.NoTripAvailable, ControlResource.PCCardDownload, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // The start is the selected item parsed again. The end is the next trip's
                    // start minus one second, or lastRecord plus 86399 seconds for the last trip.
                    objDownload.StartDate = System.DateTime.ParseExact(cmbTripStarts.SelectedItem.ToString(), dateFormat + " HH:mm:ss", Utilities.culture);
                    objDownload.EndDate = localEndDate;
                    objDownload.DataDownloadType = 5;
                }
                //since 30 days
                else if (this.rbLast30days.Checked == true)
                {

                    // The end is lastRecord and the start is 2592000 seconds earlier: a last
                    // record at 03-31 12:00:00 gives a start of 03-01 12:00:00. A start before
                    // firstRecord is pulled up to it by the shared check below.
                    objDownload.EndDate = lastRecord;
                    if (XDCXConverter.FileFormat == DCXFormatType.Renritia)
                    {
                        endDate = Utilities.RenritiaUnmanagedDateTimeConvertor(lastRecord);
                    } 
                    else
                    {
                        endDate = Utilities.UnmanagedDateTimeConvertor(lastRecord);
                    }
                    uint startDateSeconds = endDate - SECONDS_PER_30_DAYS;
                    if (XDCXConverter.FileFormat == DCXFormatType.Renritia)
                    {
                        objDownload.StartDate = Utilities.RenritiaManagedDateTimeConvertor(startDateSeconds);
                    }
                    else
                    {
                        objDownload.StartDate = Utilities.ManagedDateTimeConvertor(startDateSeconds);
                    }

                    objDownload.DataDownloadType = 2;
                }
                else if (this.rbSinceLastDownloadEvent.Checked == true)
                {
                        try
                        {
                            // The start is the LastDownload set on the Download object by the
                            // Since Last Download handler. The end is lastRecord moved forward
                            // 86399 seconds by DownLoadByDate. A failure is logged and the
                            // download goes on with whatever was already set.
                            objDownload.StartDate = objDownload.LastDownload;
                            objDownload.EndDate = localEndDate = lastRecord;
                            objDownload.DataDownloadType = 4;
                            DownLoadByDate();
                            objDownload.EndDate = localEndDate;
                        }
                        catch (Exception exception)
                        {
                            ZenithExceptionHandler.LogExceptions(exception);
                            AuditHandler.LogError("Error In Download_Click: objDownload.LastDownload = " + objDownload.LastDownload.ToString() +
                              "\nlastRecord = " + lastRecord.ToString() + "\nlocalEndDate = " + localEndDate.ToString() + "\n");
                        }
                }
                // Recomputed from the final StartDate and EndDate, whichever branch ran, for the
                // shared checks.
                if (XDCXConverter.FileFormat == DCXFormatType.Renritia)
                {
                    firstRec = Utilities.RenritiaUnmanagedDateTimeConvertor(firstRecord);
                    startDate = Utilities.RenritiaUnmanagedDateTimeConvertor(objDownload.StartDate);
                    endDate = Utilities.RenritiaUnmanagedDateTimeConvertor(objDownload.EndDate);
                }
                else
                {
                    firstRec = Utilities.UnmanagedDateTimeConvertor(firstRecord);
                    startDate = Utilities.UnmanagedDateTimeConvertor(objDownload.StartDate);
                    endDate = Utilities.UnmanagedDateTimeConvertor(objDownload.EndDate);
                }
                if (!isAll_Data_Selected)
                {
                    try
                    {
                        // The whole range lies before the first record, so there is nothing to
                        // save.
                        if (endDate < firstRec)
                        {
                            MessageBox.Show(MessageResource.NoDataAvailable, ControlResource.PCCardDownload,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        else if (endDate < startDate)
                        {
                            MessageBox.Show(MessageResource.StartDateSmallerThanEndDate, ControlResource.PCCardDownload,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        else if (startDate < firstRec)
                        {
                            // A start before the first record is moved up to it rather than
                            // rejected.
                            objDownload.StartDate = firstRecord;
                        }
                    }
                    catch (Exception exception)
                    {
                        ZenithExceptionHandler.LogExceptions(exception);
                        AuditHandler.LogError("Error In Download_Click: downloadEndDate = " + endDate.ToString() + "\ndownloadFirstRecord = " + firstRec.ToString() +
                            "\ndownloadStartDate = " + startDate.ToString() + "\nfirstRecord = " + firstRecord.ToString() + "\nobjDownload = " + objDownload +
                            "\nobjDownload.StartDate = " + objDownload.StartDate.ToString() + "\n");
                    }
                }
                

                string filename = string.Empty;
                // BRIROREN_TECH_PRO reads a temp file named by device ID and index, such as
                // "<deviceID>_Ex_2.bin". Other devices read the file list entry at
                // ExtractionIndex.
                if (deviceInfo.deviceType == enum_OfflineDevice.BRIROREN_TECH_PRO) //1.15.0.25
                {
                    filename = Utilities.glCommonFolderLocationString + "\\TEMP\\" + deviceInfo.deviceID +
                        "_Ex_" + ExtractionIndex.ToString() + ".bin";
                }
                else if (Utilities.glblnIsAdvanceUSBOperation)
                {
                    filename = deviceInfo.AdvanceDownloadedFileNames[ExtractionIndex];
                }
                else
                {
                    filename = deviceInfo.DownloadedFileNames[ExtractionIndex];
                }

                // Cancelling the dialog ends the download here with no status change.
                if (ShowSaveDialog())
                {
                    // All Data copies the source file unchanged onto the chosen path, overwriting
                    // any existing file. Every other type goes through ExtractFromCard with the
                    // range set above.
                    if (objDownload.DataDownloadType == 3) //1.15.0.25 - To avoid repeated processing of DCX convertion hence copying of file is done here.
                    {
                        File.Copy(filename, dcxFileName, true);
                       MessageBox.Show(MessageResource.ExtractionComplete, ControlResource.PCCardDownload, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }else if (objDownload.ExtractFromCard(filename,
                        ref currentSummaryInfo, dcxFileName))
                    {
                        MessageBox.Show(MessageResource.ExtractionComplete, ControlResource.PCCardDownload, MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        // Nothing was extracted (no record in the range): the status stays.
                        return;
                    }
                    // Reached only after a copy or a successful extraction. The row shows
                    // Processed through UpdateExtractionStatus.
                    lstExtractionStatus[ExtractionIndex] = MessageResource.Processed;
                    if (objDownload.isLastDownload)
                    {
                        lstIsLastDownloads[ExtractionIndex] = true;
                    }
                    UpdateExtractionStatus();
                }

            }
            catch (TargetInvocationException exeception)
            {
                AuditHandler.Trace("TargetInvocationException" + exeception); 
                HandleDriverException(exeception);
            }
            catch (FileNotFoundException exception)
            {
                AuditHandler.Trace("FileNotFoundExcpetion" + exception); 
                HandleException(exception);
            }
            catch (ConnectionErrorException exception)
            {
                AuditHandler.Trace("ConnectionErrorException" + exception); 
                HandleException(exception);
            }
            catch (System.IndexOutOfRangeException exception)
            {
                AuditHandler.Trace("IndexOutOfRangeException" + exception); 
                // An index error anywhere in the download is reported to the user as an invalid
                // file type.
                exception = new System.IndexOutOfRangeException(MessageResource.InvalidFileType);
                HandleException(exception);
            }
            catch (Exception exception)
            {
                AuditHandler.Trace("Exception" + exception); 
                // Both branches log; the message box then tells the user the save failed.
                if (exception.Message.Contains("Access to the path"))
                {
                    // Messages about denied path access are replaced with a plain request to check
                    // file permissions before they are logged and shown.
                    exception = new Exception("Access to the file is Denied. Please make sure you have Write/Read/Over Write Permission");
                    ZenithExceptionHandler.LogExceptions(exception);
                }
                else
                {
                    ZenithExceptionHandler.LogExceptions(exception);
                }
                MessageBox.Show(exception.Message, ControlResource.PCCardDownload, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            AuditHandler.Trace(Constants.EXIT + Constants.BTNDOWNLOAD_CLICK);
        }

        /// <summary>
        /// Checked Changed Event for By Date Radio Button. Date Dropdowns will be enabled once the radio button is marked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbByDate_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                AuditHandler.Trace(Constants.ENTER + Constants.RBBYDATE_CHECKEDCHANGED);
                // Only By Date makes the pickers editable. The other options just show values in
                // the disabled pickers.
                if (this.rbByDate.Checked == true)
                {
                    dtpEndDate.Enabled = true;
                    dtpStartDate.Enabled = true;
                }
                else
                {
                    dtpEndDate.Enabled = false;
                    dtpStartDate.Enabled = false;
                }
            }
            catch (Exception exception)
            {
                AuditHandler.Trace("Exception" + exception); 
                HandleException(exception.Message);
            }
            AuditHandler.Trace(Constants.EXIT + Constants.RBBYDATE_CHECKEDCHANGED);
        }

        /// <summary>
        /// Selects the other Date & Time WHen the Trip is changed from the Dropdown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbTripStarts_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                AuditHandler.Trace(Constants.ENTER + Constants.CMBTRIPSTARTS_SELECTEDINDEXCHANGED);
                // Runs on every index change, including those made by LoadTripStarts, even while
                // By Trip is not checked.
                TripChanged();
                AuditHandler.Trace(Constants.EXIT + Constants.CMBTRIPSTARTS_SELECTEDINDEXCHANGED);
            }
            catch (Exception exception)
            {
                AuditHandler.Trace("Exception" + exception); 
                HandleException(exception.Message);
            }
        }

        /// <summary>
        /// Downlaods Since Last Download ie., over writes teh old data from last download
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbSinceLastDownloadEvent_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                AuditHandler.Trace(Constants.ENTER + Constants.RBSINCELASTDOWNLOADEVENT_CHECKEDCHANGED);
               
                if (this.rbSinceLastDownloadEvent.Checked == true)
                {
                    // Goes through the same cached adapter that btnDownload_Click uses, so
                    // LastDownload and isLastDownload are set for the download that follows.
                    DownloadManager.CurrentModelNumber = currentModelNumber;
                    DataLink.Download objDownload = DownloadManager.Download;

                    // Does nothing when there are no last-download values or no Download object.
                    if (lastDownLoad.Count != 0 && objDownload != null)
                    {
                        //Convert the Last Downloaded Date value, into ctm, [since it is used to get the data from DU]
                        if (XDCXConverter.FileFormat == DCXFormatType.Renritia)
                        {
                            // The raw value for the selected extraction is converted with the pair
                            // that matches the file format.
                            objDownload.LastDownload = Utilities.RenritiaManagedDateTimeConvertor(lastDownLoad[ExtractionIndex]);
                        }
                        else
                        {
                            objDownload.LastDownload = Utilities.ManagedDateTimeConvertor(lastDownLoad[ExtractionIndex]);
                        }
                        objDownload.isLastDownload = true;
                        localLastDownload = objDownload.LastDownload;
                        dtpStartDate.Value = localLastDownload;
                        dtpEndDate.Value = lastRecord;
                    }
                    
                }
            }
            catch (NullReferenceException exception)
            {
                AuditHandler.Trace("NullReferenceException" + exception); 
                // A null reference in this handler is reported as an invalid file type.
                exception = new NullReferenceException(MessageResource.InvalidFileType);
                HandleException(exception);
            }
            catch (Exception exception)
            {
                AuditHandler.Trace("Exception" + exception); 
                HandleException(exception.Message);
            }
            AuditHandler.Trace(Constants.EXIT + Constants.RBSINCELASTDOWNLOADEVENT_CHECKEDCHANGED);

        }

        /// <summary>
        /// To Downlaod the Last 30 Days from the Card.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbLast30days_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                AuditHandler.Trace(Constants.ENTER + Constants.RBLAST30DAYS_CHECKEDCHANGED);
                if (this.rbLast30days.Checked == true)
                {
                    uint endDate = 0;
                    if (XDCXConverter.FileFormat == DCXFormatType.Renritia)
                    {
                        endDate = Utilities.RenritiaUnmanagedDateTimeConvertor(lastRecord);
                    }
                    else
                    {
                        endDate = Utilities.UnmanagedDateTimeConvertor(lastRecord);
                    }
                    // Display only: btnDownload_Click computes its own range. A last record at
                    // 03-31 12:00:00 shows a start of 03-01 12:00:00.
                    uint startDate = endDate - SECONDS_PER_30_DAYS;
                    DateTime sDateTime = firstRecord;
                    if (XDCXConverter.FileFormat == DCXFormatType.Renritia)
                    {
                        sDateTime = Utilities.RenritiaManagedDateTimeConvertor(startDate);
                    }
                    else
                    {
                        sDateTime = Utilities.ManagedDateTimeConvertor(startDate);
                    }
                    DateTime objSDateTime = sDateTime;
                    // A computed start before the first record shows the first record instead.
                    if (objSDateTime < firstRecord)
                    {
                        dtpStartDate.Value = firstRecord;
                    }
                    else
                    {
                        dtpStartDate.Value = objSDateTime;
                    }
                    dtpEndDate.Value = lastRecord;
                }
            }
            catch (Exception exception)
            {
                AuditHandler.Trace("Exception" + exception); 
                HandleException(exception.Message);
            }
            AuditHandler.Trace(Constants.EXIT + Constants.RBLAST30DAYS_CHECKEDCHANGED);
        }

        /// <summary>
        /// To Downlaod All the Data from the Card. Disable the Start Date and End Date and assigns the FirstRecord
        /// and LAst Record to those controls
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbAllData_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                AuditHandler.Trace(Constants.ENTER + Constants.RBALLDATA_CHECKEDCHANGED);
                if (this.rbAllData.Checked == true)
                {
                    // Shows the whole record range; the pickers stay disabled.
                    dtpStartDate.Value = firstRecord;
                    dtpEndDate.Value = lastRecord;
                }
            }
            catch (Exception exception)
            {
                AuditHandler.Trace("Exception" + exception); 
                HandleException(exception.Message);
            }
            AuditHandler.Trace(Constants.EXIT + Constants.RBALLDATA_CHECKEDCHANGED);

        }

        private void rbByTrip_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                AuditHandler.Trace(Constants.ENTER + Constants.RBBYTRIP_CHECKEDCHANGED);
                if (this.rbByTrip.Checked == true)
                {
                    // The combo is enabled and the selected trip's range is computed at once.
                    // Leaving By Trip only disables the combo.
                    cmbTripStarts.Enabled = true;
                    TripChanged();
                }
                else
                {
                    cmbTripStarts.Enabled = false;
                }
            }
            catch (Exception exception)
            {
                AuditHandler.Trace("Exception" + exception); 
                HandleException(exception.Message);
            }
            AuditHandler.Trace(Constants.EXIT + Constants.RBBYTRIP_CHECKEDCHANGED);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing is handed to the parent MainForm. A parent of another type makes the
                // cast throw, which HandleException reports.
                AuditHandler.Trace(Constants.ENTER + Constants.BTNCLOSE_CLICK);
                ((MainForm)this.ParentForm).CloseForm(this);
                AuditHandler.Trace(Constants.EXIT + Constants.BTNCLOSE_CLICK);
            }
            catch (Exception exception)
            {
                AuditHandler.Trace("Exception" + exception); 
                HandleException(exception.Message);
            }
        }

        /// <summary>
        /// Resets the USB operation flags and the device information when the window closes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void PCCardDownload_Closing(object sender, TabbedMdiWindowClosingEventArgs e)
        {
            try
            {
                // Clears the global USB flags and the shared device, so a later instance starts
                // without them.
                Renritia.Common.Utilities.glblnIsAdvanceUSBOperation = false;
                Renritia.Common.Utilities.isFromUSB = false;
                PCCardDownload.DeviceInfo = null;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

        }

        private void btnCreateReport_Click(object sender, EventArgs e)
        {
            try
            {
                // In By Date mode, only a start day after the end day is checked here. Other modes
                // skip the check.
                if (rbByDate.Checked == true)
                {
                    DateTime sDateTime1 = new DateTime(dtpStartDate.Value.Year, dtpStartDate.Value.Month, dtpStartDate.Value.Day);
                    DateTime sDateTime2 = new DateTime(dtpEndDate.Value.Year, dtpEndDate.Value.Month, dtpEndDate.Value.Day, 23, 59, 59);

                    if (sDateTime1 > sDateTime2)
                    {
                        MessageBox.Show(MessageResource.StartDateSmallerThanEndDate, ControlResource.PCCardDownload,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                // The static name is set as soon as a save dialog is confirmed, before the file is
                // written. The report then opens that most recently chosen file.
                if (!string.IsNullOrEmpty(DCXFileName))
                {
                    UIManager.DCXFileName = DCXFileName;
                    objMainForm.OpenFile();
                }
                else
                {
                    MessageBox.Show(MessageResource.NoDownloadsFound, ControlResource.PCCardDownload,
                       MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception exception)
            {
                AuditHandler.Trace("Exception" + exception); 
                HandleException(exception.Message);
            }

        }

        #endregion Events

        #region Methods
        /// <summary>
        /// Cleans up Extraction Summary object.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components, then lets the base class finish.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Methods
    }
}
