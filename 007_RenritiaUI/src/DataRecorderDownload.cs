/*
 * Drives a data recorder download screen. On load it reads unit and recorder details from the
 * active controller: through controller sections, through the CAN section mapper, or, for the
 * standard message type, through direct datalink table reads. It fills the unit boxes, the
 * recorder boxes and the trip list. The radio buttons pick a range, and btnDownload_Click turns
 * that choice into StartDate, EndDate and DataDownloadType on the adapter's Download, or into a
 * CAN extraction request, then runs the transfer in a modal DataDownloadStatus dialog. For
 * standard and advanced units GetDLRecordRange must run after both dates are set, since it sends
 * them to the device search table and polls until record numbers come back. A finished transfer
 * arrives as a MemoryStream through an event and is saved as a .dcx file; the open-report button
 * later hands that path to the main form, while firstRecord, lastRecord, localStartDate and
 * localEndDate are shared state that the load path fills first.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Renritia.Common;
using Utilities = Renritia.Document.Utilities;
using Renritia.Common.Resources;
using static Renritia.Common.Enumerations;
using Renritia.DataLink;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ActiproSoftware.UIStudio.Dock;
using System.IO;
using Renritia.CANManager;
using System.Configuration;
using System.Reflection;
using System.Threading;
using DATA_EXTRACTION_REQUEST = Renritia.CANManager.CANEnums.DATA_EXTRACTION_REQUEST;

namespace Renritia.UI
{
    public class DataRecorderDownload : BaseForm
    {
        /// <summary>
        /// Matches the signature of lastDownload_OnTripStartReceived, so that handler can re-invoke
        /// itself on the combo box's UI thread.
        /// </summary>
        public delegate void UpdateTextHandler(string val);
        public delegate void UISaveDialogHandler(MemoryStream file);
        /// <summary>
        /// Static, so one saved path is shared by every instance of the form. ShowSaveDialog sets
        /// it after writing, the load handler clears it, and btnCreate_Click hands it to the main
        /// form. An empty value means nothing has been saved since the form last loaded.
        /// </summary>
        private static String DCXFileName = String.Empty;

        #region Private Structs

        /// <summary>
        /// Sequential layout with Pack = 1 keeps the fields in declaration order with no padding,
        /// so the marshaled header is 9 bytes: a 2-byte table size followed by seven single bytes.
        /// ReadDLheader14 reads that many bytes from table 14 block 1. block3Size later sets both
        /// the read length and the loop bound for trip records.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct DL_BLOCK14_HEADER
        {
            public short tableSize;
            public byte blockNum;
            public byte block1Size;
            public byte block1Access;
            public byte block2Size;
            public byte block2Access;
            public byte block3Size;
            public byte block3Access;
        }

        /// <summary>
        /// No CharSet is given, so the char arrays and single chars marshal as one-byte ANSI
        /// characters. The packed layout is therefore 8 + 2 + 6 + 8 + 12 + 1 + 1 + 2 + 2 = 42
        /// bytes, the same length that the table 5 block 1 reads in the load handler and
        /// GetDataLinkInfo request. GetDLUnitInfo reads this header and spreads it over the unit
        /// boxes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct DL_DESCRIPTION_HEADER
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] dataCorderSerial;
            public UInt16 dataCorderVersionNumber;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] controllerSerial;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] controllerVersionNumber;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TTserialNumber;
            public char changesToControllerSerial;
            public char changesToTTid;
            public UInt16 dataCorderSoftwareRevsion;
            public UInt16 dataCorderSoftwareRelease;
        }

        /// <summary>
        /// Ten 20-element arrays, which come to 200 bytes when marshaled with one-byte characters.
        /// GetDLUnitInfo takes one by ref and copies the TT serial, the two change flags and the
        /// software revision bytes into it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct DL_UNIT_INFO
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] dataCorderSerial;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] dataCorderVersionNumber;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] controllerSerial;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] controllerU2VersionNumber;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] controllerU3VersionNumber;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] TTserialNumber;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] changesToControllerSerial;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] changesToTTid;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public byte[] dataCorderSoftwareRevsion;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] dataCorderSoftwareRelease;
        }

        #endregion

        #region Private Variables

        /// <summary>
        /// Characters of the SoftwareRevision value read in LoadMicroprocessorData, passed to
        /// ProcessHeaderInfo on each non-CAN download. It keeps its default null when no such
        /// element was read, as on the standard path, which returns before the section loop.
        /// </summary>
        char[] SwRevisionPack;
        /// <summary>
        /// Date of the oldest logged record, as loaded by LoadRecorderInfo. It stays
        /// DateTime.MinValue when nothing was loaded, as on CAN connections, and the load handler
        /// checks for that before setting the pickers.
        /// </summary>
        private DateTime firstRecord;
        /// <summary>
        /// Newest record date. It is the end of the newest trip, the anchor for the 30-day start
        /// and the end of the since-last-download range.
        /// </summary>
        private DateTime lastRecord;
        /// <summary>
        /// Only shown in txtLastTripStart; no range is computed from it.
        /// </summary>
        private DateTime lastTripStart;
        /// <summary>
        /// Start set from the trip selection or from firstRecord on load. It is copied into
        /// Download.StartDate at the start of each non-CAN download, and GetDLRecordRange tests its
        /// year to choose the year encoding.
        /// </summary>
        private DateTime localStartDate;
        /// <summary>
        /// End date that DownLoadByDate pushes forward by NUMBER_OF_SECONDS_PER_DAY. It is copied
        /// into Download.EndDate before the per-choice settings in btnDownload_Click override it.
        /// </summary>
        private DateTime localEndDate;
        /// <summary>
        /// Working copy of the stored last download. It is replaced by lastRecord when it lies
        /// outside the start picker's allowed dates.
        /// </summary>
        private DateTime localLastDownload;
        private ISection microprocessorInfo;
        private ISection recorderInfo;
        /// <summary>
        /// Stream delivered by the download-complete event. It is set to null before each download,
        /// so only a stream from the current transfer opens the save dialog.
        /// </summary>
        private MemoryStream myData;
        /// <summary>
        /// Display model name with asterisks replaced. It is cleared at the start of each
        /// LoadMicroprocessorData call so a previous unit's value does not linger.
        /// </summary>
        private string modelForCAN = String.Empty;
        /// <summary>
        /// Created on first use by DownloadManager, never directly.
        /// </summary>
        private DownloadAdapter downloadAdapter;
        private MainForm mainForm;
        private string recordingInterval = String.Empty;
        private string dateFormat = String.Empty;
        /// <summary>
        /// Initial folder of the save dialog: the common folder location with a DCX subfolder
        /// appended, computed once per form instance.
        /// </summary>
        private string DEFAULT_DIRECTORY = Utilities.glCommonFolderLocationString.ToString() + "\\DCX";
        private string TRIP_TIME_FORMAT = MessageResource.TripsTimeFormat;


        /// <summary>
        /// Added by DownLoadByDate to an end date so the range reaches the last second of that day.
        /// An end at 00:00:00 becomes 23:59:59 on the same day.
        /// </summary>
        private const uint NUMBER_OF_SECONDS_PER_DAY = 86399; // Equals to 23 hours, 59 minutes and 59 seconds.
        /// <summary>
        /// Subtracted from the unmanaged form of lastRecord to get the start of the last-30-days
        /// range, which lands at the same time of day thirty days earlier.
        /// </summary>
        private const uint SECONDS_PER_30_DAYS = 2592000; // Equals to 30 days * 24 hours * 60 minutes * 60 seconds

        /// <summary>
        /// FilterIndex 1 in ShowSaveDialog selects the first pair, the .dcx entry; the second pair
        /// allows any extension.
        /// </summary>
        private const string FILTER_TYPE = "All Files (*.dcx)|*.dcx|All Files (*.*)|*.*";
        /// <summary>
        /// Also joined with " HH:mm:ss" to format and parse trip-start strings. The combo text and
        /// its parsing therefore depend on the same dateFormat.
        /// </summary>
        private const string DDMMYY_FORMAT = "dd-MM-yyyy";
        private const string MMDDYY_FORMAT = "MM-dd-yyyy";

        /// <summary>
        /// Values of the status byte read from table 12 block 2 while GetDLTripStarts waits. Any
        /// other value ends the wait with no trips added.
        /// </summary>
        private const int DLSTAT_READY = 1;
        private const int DLSTAT_SEARCHING = 0;

        /// <summary>
        /// Day, month and year bytes of the last search range, copied in GetDLRecordRange from the
        /// search table it sends.
        /// </summary>
        StandardDownloadStratergy.TriByteDate_dmy cpyStartDate;
        StandardDownloadStratergy.TriByteDate_dmy cpyEndDate;
        #endregion

        #region Designer Variables

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tplDownloadDataRecorder;
        private System.Windows.Forms.GroupBox gbUnitInformation;
        private System.Windows.Forms.GroupBox gbRecorderInformation;
        private System.Windows.Forms.Label lblMicroprocessVersion;
        private System.Windows.Forms.Label lblMicroprocessorSerial;
        private System.Windows.Forms.Label lblUnitSerialNumber;
        private System.Windows.Forms.Label lblUnitModelNo;
        private System.Windows.Forms.Label lblTrailerID;
        private System.Windows.Forms.TextBox txtMicroprocessorSW;
        private System.Windows.Forms.TextBox txtTrailerID;
        private System.Windows.Forms.TextBox txtUnitModelNumber;
        private System.Windows.Forms.Label lblRecordingInterval;
        private System.Windows.Forms.Label lblLastTripStart;
        private System.Windows.Forms.Label lblLastRecord;
        private System.Windows.Forms.Label lblFirstRecord;
        private System.Windows.Forms.TextBox txtUnitSerialNumber;
        private System.Windows.Forms.TextBox txtRecordingInterval;
        private System.Windows.Forms.GroupBox gbDownloadMethod;
        private System.Windows.Forms.RadioButton rbByDate;
        private System.Windows.Forms.DateTimePicker dtpEndDate;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.RadioButton rbByTrip;
        private System.Windows.Forms.DateTimePicker dtpStartDate;
        private System.Windows.Forms.RadioButton rbSinceLastDownloadEvent;
        private System.Windows.Forms.RadioButton rbLast30days;
        private System.Windows.Forms.RadioButton rbAllData;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.TextBox txtLastTripStart;
        private System.Windows.Forms.TextBox txtLastRecord;
        private System.Windows.Forms.TextBox txtFirstRecord;
        private System.Windows.Forms.TextBox txtMicroprocessorSerial;
        private System.Windows.Forms.ComboBox cmbTripStarts;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblMicroprocessVersionStdU2;
        private System.Windows.Forms.TextBox txtMicroprocessVersionStdU2;
        private System.Windows.Forms.Label lblMicroprocessVersionStd;
        private System.Windows.Forms.TextBox txtMicroprocessVersionStd;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;

        #endregion

        #region Properties

        /// <summary>
        /// Creates the DownloadAdapter on first use, so every handler in this form reaches Download
        /// through the same adapter instance.
        /// </summary>
        private DownloadAdapter DownloadManager
        {
            get
            {
                if (downloadAdapter == null)
                {
                    downloadAdapter = new DownloadAdapter();
                }
                return downloadAdapter;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Keeps the main form for btnCreate_Click, which calls its OpenFile. Controller and
        /// recorder reads wait for the Load event.
        /// </summary>
        public DataRecorderDownload(MainForm mainForm)
        {
            AuditHandler.Trace("Enter: DataRecorderDownload");
            InitializeComponent();

            this.mainForm = mainForm;

            AuditHandler.Trace("Exit: DataRecorderDownload");
            LoadIcon();
        }

        private void LoadIcon()
        {
            // Delegates to MainForm's static icon loader, so this form shows the same icon as the
            // main window.
            MainForm.LoadIcon(this);
        }

        #endregion

        #region Load microprocessor data

        /// <summary>
        /// Fills the unit information boxes. The standard message type reads the datalink
        /// description header directly and returns early. Otherwise the MicroInfo section comes
        /// from the CAN section mapper on CAN connections or from the controller, and each element
        /// name the switch knows is routed to its box; other names are ignored.
        /// </summary>
        private void LoadMicroprocessorData()
        {
            modelForCAN = String.Empty;
            AuditHandler.Trace("Enter: LoadMicroprocessorData");
            // Called before ActiveController is read, as in the load and download handlers;
            // nothing below runs when ActiveController is null after it.
            ControllerAdapter.setActiveControllerNull();
            if (ControllerAdapter.ActiveController != null)
            {
                if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD)
                {
                    DL_UNIT_INFO unitInfo = new DL_UNIT_INFO();
                    // GetDLUnitInfo sets the text boxes itself. The return skips the section-based
                    // reading and the exit trace below.
                    GetDLUnitInfo(ref unitInfo);
                    return;
                }
                AuditHandler.Trace("Fetching Microprocessor Information from Controller");
                if (Members.ConnectionType == ConnectionType.CAN)
                {
                    //Fetching controller info from CAN
                    CANSectionMapper canMapper = new Renritia.CANManager.CANSectionMapper();
                    // The CAN mapper reads the MicroInfo section for the active controller's file
                    // name instead of asking the controller.
                    microprocessorInfo = canMapper.GetSectionInfo(SectionName.MicroInfo, ControllerAdapter.ActiveController.FileName);
                }
                else
                {
                    microprocessorInfo = ControllerAdapter.ActiveController.GetInfo(SectionName.MicroInfo, true);
                }
                MasterXMLReader masterReader = new MasterXMLReader();
                // Family passed to GetDisplayModelName. It stays Vector when the unit's model
                // number matches one of the Vector family values from the master XML, and switches
                // to Ultra/Ultima otherwise.
                string modelFamily = "Vector";

                ChildData childModelFamily = masterReader.GetChild("ModelFamily", "UnitModelNo", "Vector");
                bool validModelNameFound = false;

                foreach (ISectionElement sectionElement in microprocessorInfo.GetSectionElements())
                {
                    // The formatted value feeds the plain text fields. The model number uses the
                    // raw trimmed Value instead, since that is what is matched against the family
                    // list.
                    string value = Utilities.GetFormattedValue(microprocessorInfo, sectionElement);
                    switch (sectionElement.Name)
                    {
                        case "UnitModelNo":
                            //It was decided to check the unit model number enumerations to
                            //valid Unit model no.
                            foreach (ComboboxItem comboboxItem in childModelFamily.Values)
                            {
                                // Both sides are trimmed, so padding in either the XML value or
                                // the device value does not stop a match. Items with a null Value
                                // are skipped.
                                if (comboboxItem.Value != null && comboboxItem.Value.Trim() == sectionElement.Value.Trim())
                                {
                                    validModelNameFound = true;
                                    break;
                                }
                            }
                             if (!validModelNameFound)
                            {
                                modelFamily = "Ultra/Ultima";
                             }
                            txtUnitModelNumber.Text = masterReader.GetDisplayModelName(sectionElement.Value.Trim(), modelFamily);
                            // The CAN model string is the display name with every asterisk
                            // replaced by N; for example, a display name AB* becomes ABN.
                            modelForCAN = txtUnitModelNumber.Text.Replace("*", "N");
                            break;
                        case "TrailerID":
                            txtTrailerID.Text = value;
                            break;
                        case "SoftwareRevision":
                            txtMicroprocessorSW.Text = value;
                            // Kept as characters for ProcessHeaderInfo, called on each non-CAN
                            // download.
                            SwRevisionPack = value.ToCharArray();
                            break;
                        case "UnitSerialNo":
                            txtUnitSerialNumber.Text = value;
                            break;
                        case "ControllerSerialNo":
                            txtMicroprocessorSerial.Text = value;
                            break;
                    }
                }
                AuditHandler.Trace("Exit: LoadMicroprocessorData");
            }
        }

        #endregion

        #region Load recorder info

        /// <summary>
        /// Fills firstRecord, lastRecord and lastTripStart from the adapter's Download. The
        /// standard type lets Download load with no section. Other non-CAN types pass the
        /// RecorderInfo section, and the load is skipped when the controller returns none. CAN
        /// connections load nothing, so the three dates keep their earlier values,
        /// DateTime.MinValue on a new form.
        /// </summary>
        private void LoadRecorderInfo()
        {
            AuditHandler.Trace("Enter: LoadRecorderInfo");
            if (ControllerAdapter.ActiveController != null)
            {
                Download download = DownloadManager.Download;
                if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD)
                {
                    StandardDownloadStratergy datalink = new StandardDownloadStratergy();
                    download.LoadRecorderInfo(null);
                    firstRecord = download.FirstRecord;
                    lastRecord = download.LastRecord;
                    lastTripStart = download.LastTripStart;
                }
                else if (Members.ConnectionType != ConnectionType.CAN)
                {
                    recorderInfo = ControllerAdapter.ActiveController.GetInfo(SectionName.RecorderInfo, true);
                    if (recorderInfo != null)
                    {
                        download.LoadRecorderInfo(recorderInfo);
                        firstRecord = download.FirstRecord;
                        lastRecord = download.LastRecord;
                        lastTripStart = download.LastTripStart;
                    }
                }
            }
            AuditHandler.Trace("Exit: LoadRecorderInfo");
        }

        #endregion

        #region Load data recorder info

        /// <summary>
        /// Sets recordingInterval. The standard type reads it from the datalink header through
        /// ReadDLheader; ZENITH maps the numeric LoggingInterval value to its enumeration text.
        /// Other types leave the field as it was, empty on a new form.
        /// </summary>
        private void LoadDataRecorderInfo()
        {
            AuditHandler.Trace("Enter: LoadDataRecorderInfo");
            if (ControllerAdapter.ActiveController != null)
            {
                if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD)
                {
                    ReadDLheader(new DL_DATACORDER_HEADER());
                    return;
                }
                else if (MessageAdapter.m_enum_MessageType == enum_MessageType.ZENITH)
                {
                    ISectionElement intervalSection;
                    intervalSection = Utilities.GetSectionElement(ControllerAdapter.ActiveController.GetInfo(SectionName.DATALOGGER, true), "LoggingInterval");
                    ISectionElementEnumeration[] enumerations = intervalSection.GetEnumerations();
                    if (enumerations != null && enumerations.Length != 0)
                    {
                        foreach (ISectionElementEnumeration enumeration in enumerations)
                        {
                            // Int32.Parse throws on a non-numeric value, and the exception reaches
                            // the load handler's catch blocks. When no key matches,
                            // recordingInterval keeps its earlier value.
                            if (intervalSection.Value != null && enumeration.Key == Int32.Parse(intervalSection.Value))
                            {
                                recordingInterval = enumeration.Value;
                            }
                        }
                    }
                }
            }
            AuditHandler.Trace("Exit: LoadDataRecorderInfo");
        }

        #endregion

        #region SaveDCXFile

        /// <summary>
        /// Saves the downloaded stream only when one arrived. The proposed name is the trailer ID
        /// followed by year, month and day without zero padding, so month 3 and day 7 end the name
        /// in _3_7.
        /// </summary>
        private void ShowSaveDialog()
        {
            AuditHandler.Trace("Enter: ShowSaveDialog");
            if (myData != null)
            {
                string nFile = txtTrailerID.Text.Trim() + "_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day;
                saveFileDialog.InitialDirectory = DEFAULT_DIRECTORY;
                saveFileDialog.Filter = FILTER_TYPE;
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.FileName = nFile;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // FileMode.Create replaces an existing file of the same name.
                    // MemoryStream.WriteTo writes the whole buffer whatever the stream's position.
                    FileStream fileStream = new FileStream(saveFileDialog.FileName, FileMode.Create);

                    myData.WriteTo(fileStream);
                    fileStream.Flush();
                    fileStream.Close();
                    // Recorded only after the write, so cancelling the dialog keeps the path of
                    // any earlier save for btnCreate_Click.
                    DCXFileName = saveFileDialog.FileName;
                }
            }
            AuditHandler.Trace("Exit: ShowSaveDialog");
        }

        #endregion

        #region Get trip and load download dialog box

        /// <summary>
        /// Turns the selected trip start into a date range. The start is the selected entry; the
        /// end is the next entry, or lastRecord for the newest trip. DownLoadByDate then pushes the
        /// end forward by NUMBER_OF_SECONDS_PER_DAY. Both pickers are set before that push, so
        /// dtpEndDate shows the end before extension. Returns false only when the combo has no
        /// entries, which btnDownload_Click reports as no trip available.
        /// </summary>
        private bool TripChanged()
        {
            AuditHandler.Trace("Exit: TripChanged");
            bool isChanged = false;
            if (cmbTripStarts.Items.Count != 0)
            {
                int selectedIndex = cmbTripStarts.SelectedIndex;
                // Parsing uses dateFormat plus " HH:mm:ss", the same pattern GetDLTripStarts uses
                // to build standard entries; a change to one has to be matched in the other.
                localStartDate = DateTime.ParseExact(cmbTripStarts.Items[selectedIndex].ToString().Trim(), dateFormat + " HH:mm:ss", Utilities.culture);
                dtpStartDate.Value = localStartDate;
                // With three entries and the third selected, selectedIndex + 1 equals the count of
                // 3, so the range ends at lastRecord.
                if (selectedIndex + 1 >= cmbTripStarts.Items.Count)
                {
                    localEndDate = lastRecord;
                    dtpEndDate.Value = localEndDate;
                }
                else
                {
                    localEndDate = DateTime.ParseExact(cmbTripStarts.Items[selectedIndex + 1].ToString().Trim(), dateFormat + " HH:mm:ss", Utilities.culture);
                    dtpEndDate.Value = localEndDate;
                }
                DownLoadByDate();
                isChanged = true;
            }
            AuditHandler.Trace("Exit: TripChanged");
            return isChanged;
        }

        /// <summary>
        /// Adds NUMBER_OF_SECONDS_PER_DAY to localEndDate by converting it to the uint value of
        /// UnmanagedDateTimeConvertor and back. The offset is added to whatever time the date
        /// holds. An end truncated to its day becomes 23:59:59 of that day, while an end at
        /// 14:30:00 moves to 14:29:59 the next day.
        /// </summary>
        private void DownLoadByDate()
        {
            AuditHandler.Trace("Enter: DownLoadByDate");
            uint unmanagedEndTime = Utilities.UnmanagedDateTimeConvertor(localEndDate);
            unmanagedEndTime = unmanagedEndTime + NUMBER_OF_SECONDS_PER_DAY;
            localEndDate = Utilities.ManagedDateTimeConvertor(unmanagedEndTime);
            AuditHandler.Trace("Exit: DownLoadByDate");
        }

        /// <summary>
        /// Completion handler of the Download. Storing the stream is what lets btnDownload_Click
        /// open the save dialog after the status dialog closes.
        /// </summary>
        private void downloadedData_OnDcxFileDownLoadComplete(System.IO.MemoryStream memoryStream)
        {
            try
            {
                AuditHandler.Trace("Enter: downloadedData_OnDcxFileDownLoadComplete");
                myData = memoryStream;
                AuditHandler.Trace("Exit: downloadedData_OnDcxFileDownLoadComplete");
            }
            catch (Exception err)
            {
                ZenithExceptionHandler.LogExceptions(err);
            }
        }

        #endregion

        #region Load last Download time

        /// <summary>
        /// Runs Download with DataDownloadType 7 in a modal status dialog on load. It is skipped
        /// for the standard type and for CAN connections. For standard units,
        /// rbSinceLastDownloadEvent_CheckedChanged marks the last download instead; the CAN
        /// requests never read it.
        /// </summary>
        private void LoadLastDownloadTime()
        {
            AuditHandler.Trace("Enter: LoadLastDownloadTime");
            if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD ||
                    Members.ConnectionType == ConnectionType.CAN)
                return;

            Download lastDownload = DownloadManager.Download;
            // The status dialog blocks the load handler until this request ends.
            lastDownload.DataDownloadType = 7;
            DataDownloadStatus downloadStatus = new DataDownloadStatus(lastDownload, true);
            downloadStatus.ShowDialog();
            AuditHandler.Trace("Exit: LoadLastDownloadTime");
        }
        #endregion

        #region Load Trip starts
        /// <summary>
        /// The standard type reads trip starts straight from the datalink tables. ZENITH runs
        /// Download with DataDownloadType 6 in a modal status dialog, and each trip start it
        /// reports is appended through lastDownload_OnTripStartReceived. Other types leave the
        /// combo empty.
        /// </summary>
        private void LoadTripStarts()
        {
            if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD)
            {
                GetDLTripStarts();
                return;
            }
            else if (MessageAdapter.m_enum_MessageType == enum_MessageType.ZENITH)
            {
                AuditHandler.Trace("Enter: LoadTripStarts");
                Download lastTripStart = DownloadManager.Download;
                lastTripStart.DataDownloadType = 6;
                // Subscribed on each call; the load handler calls this once per form load.
                lastTripStart.OnTripStartReceived += new UpdateDownloadStatus(lastDownload_OnTripStartReceived);
                DataDownloadStatus downloadStatus = new DataDownloadStatus(lastTripStart, true);
                downloadStatus.ShowDialog();
                AuditHandler.Trace("Exit: LoadTripStarts");
            }
        }

        /// <summary>
        /// Can be raised on a thread other than the combo's, so it re-invokes itself through Invoke
        /// and the second pass takes the else branch. Selecting each new last entry fires
        /// SelectedIndexChanged, which runs TripChanged, so once the last trip arrives the pickers
        /// show the newest trip's range.
        /// </summary>
        private void lastDownload_OnTripStartReceived(string input)
        {
            AuditHandler.Trace("Enter: lastDownload_OnTripStartReceived");
            if (cmbTripStarts.InvokeRequired)
            {
                UpdateTextHandler updateTextHandler = new UpdateTextHandler(lastDownload_OnTripStartReceived);
                // Invoke is the contract that guarantees thread safety
                this.cmbTripStarts.Invoke(updateTextHandler, new object[] { input });
            }
            else
            {
                this.cmbTripStarts.Items.Add(input);
                this.cmbTripStarts.SelectedIndex = this.cmbTripStarts.Items.Count - 1;
            }
            AuditHandler.Trace("Exit: lastDownload_OnTripStartReceived");
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Disposes the tabbed window when it closes; hooked in DataRecorderDownload_ParentChanged.
        /// </summary>
        private void parentToolWindow_Closed(object sender, TabbedMdiWindowEventArgs e)
        {
            AuditHandler.Trace("Enter: parentToolWindow_Closed");
            e.TabbedMdiWindow.Dispose();
            AuditHandler.Trace("Exit: parentToolWindow_Closed");
        }

        #endregion

        #region Localize

        /// <summary>
        /// Localized the all the text in the form.
        /// </summary>
        public override void Localize()
        {
            // Called first in the load handler. Later steps overwrite some of these texts, such as
            // rbSinceLastDownloadEvent for standard and CAN units and rbByTrip for CAN.
            AuditHandler.Trace("Enter: Localize");
            #region Localization

            this.Text = ControlResource.DataRecorderDownload;
            btnClose.Text = ControlResource.DataRecorderDownload_btnClose_Text;
            btnCreate.Text = ControlResource.DataRecorderDownload_btnCreate_Text;
            btnDownload.Text = ControlResource.DataRecorderDownload_btnDownload_Text;
            gbDownloadMethod.Text = ControlResource.DataRecorderDownload_gbDownloadMethod_Text;
            gbRecorderInformation.Text = ControlResource.DataRecorderDownload_gbRecorderInformation_Text;
            gbUnitInformation.Text = ControlResource.DataRecorderDownload_gbUnitInformation_Text;
            lblEndDate.Text = ControlResource.DataRecorderDownload_lblEndDate_Text;
            lblFirstRecord.Text = ControlResource.DataRecorderDownload_lblFirstRecord_Text;
            lblLastRecord.Text = ControlResource.DataRecorderDownload_lblLastRecord_Text;
            lblLastTripStart.Text = ControlResource.DataRecorderDownload_lblLastTripStart_Text;
            lblMicroprocessorSerial.Text = ControlResource.DataRecorderDownload_lblMicroprocessorSerial_Text;
            lblMicroprocessVersion.Text = ControlResource.DataRecorderDownload_lblMicroprocessVersion_Text;
            lblRecordingInterval.Text = ControlResource.DataRecorderDownload_lblRecordingInterval_Text;
            lblStartDate.Text = ControlResource.DataRecorderDownload_lblStartDate_Text;
            lblTrailerID.Text = ControlResource.DataRecorderDownload_lblTrailerID_Text;
            lblUnitModelNo.Text = ControlResource.DataRecorderDownload_lblUnitModelNo_Text;
            lblUnitSerialNumber.Text = ControlResource.DataRecorderDownload_lblUnitSerialNumber_Text;
            rbAllData.Text = ControlResource.DataRecorderDownload_rbAllData_Text;
            rbByDate.Text = ControlResource.DataRecorderDownload_rbByDate_Text;
            rbByTrip.Text = ControlResource.DataRecorderDownload_rbByTrip_Text;
            rbLast30days.Text = ControlResource.DataRecorderDownload_rbLast30days_Text;
            rbSinceLastDownloadEvent.Text = ControlResource.DataRecorderDownload_rbSinceLastDownloadEvent_Text;
            AuditHandler.Trace("Exit: Localize");

            #endregion Localization
        }
        /// <summary>
        /// Raised with false when the standard datalink read in the load handler fails, before the
        /// unsupported-device message is shown.
        /// </summary>
        public delegate void SetMenuLinksDisableWhenConnectedWithSummit(bool value);
        public event SetMenuLinksDisableWhenConnectedWithSummit DisableMenuLinkWhenConnectedWithSummit;
        /// <summary>
        /// Sets up the form for the connected unit. Demo mode and a missing controller disable
        /// every download-method control except the close button. Otherwise the message type
        /// decides the setup: a standard unit must answer a datalink read, an APX unit off CAN is
        /// refused, and a ZENITH unit hides the trip and date choices. The handler then loads unit,
        /// recorder and interval data and, off CAN, the trip list, last download time and picker
        /// range. The finally block always applies the CAN layout and disables downloading when the
        /// model was not accepted.
        /// </summary>
        private void DataRecorderDownload_Load(object sender, EventArgs e)
        {
            // Becomes true only once an active controller is found. Every path that leaves it
            // false, including demo mode and exceptions raised before that point, ends with the
            // download and open buttons disabled in the finally block.
            bool isAllowedUnitModelNo = false;

            try
            {
                AuditHandler.Trace("Enter: DataRecorderDownload_Load");
                Localize();
                // Cleared on every load, so the open-report button needs a save made since this
                // load.
                DCXFileName = String.Empty;
                if (Utilities.glblnAppInDemoMode)
                {
                    // btnClose sits inside gbDownloadMethod. Matching it by name keeps the form
                    // closable while every other control in the group, the radio buttons and date
                    // panel included, is disabled.
                    foreach (Control btn in this.gbDownloadMethod.Controls)
                    {
                        if (btn.Name == "btnClose")
                        {
                            btn.Enabled = true;
                        }
                        else
                        {
                            btn.Enabled = false;
                        }
                    }
                    this.gbRecorderInformation.Enabled = false;
                    this.gbUnitInformation.Enabled = false;

                    if (Members.ConnectionType == ConnectionType.CAN)
                    {
                        gbRecorderInformation.Visible = false;
                    }
                    // Returns before any device access. The finally block still runs: it disables
                    // download and open, then clears isNotSupported because demo mode is on.
                    return;
                }
                // Initialize the driver here to make sure to use the right file
                ControllerAdapter.setActiveControllerNull();
                // Reset before the standard path decides whether a datalink answers;
                // btnClose_Click clears it again.
                Utilities.glblnIsDataLink = false;

                if ((ControllerAdapter.ActiveController != null))
                {
                    isAllowedUnitModelNo = true;

                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD)
                    {
                        // The datalink flag comes from a 42-byte read of table 5 block 1, the size
                        // of DL_DESCRIPTION_HEADER.
                        if (GetDataLinkInfo())
                        {
                            Utilities.glblnIsDataLink = true;
                        }

                        // did not receive any response from the device
                        // datalink is not active
                        CMessage msg = new CMessage();
                        // The same read is made again. When it fails, the form is locked down, the
                        // menu-link event is raised with false and an information message is
                        // shown.
                        msg.table = 5;
                        msg.block = 1;
                        msg.messageLength = 42;
                        byte[] readData = new byte[42];
                        if (!StandardMessageType.DLRead(msg, out readData))
                        {
                            foreach (Control btn in this.gbDownloadMethod.Controls)
                            {
                                if (btn.Name == "btnClose")
                                {
                                    btn.Enabled = true;
                                }
                                else
                                {
                                    btn.Enabled = false;
                                }
                            }
                            this.gbRecorderInformation.Enabled = false;
                            this.gbUnitInformation.Enabled = false;
                            this.DisableMenuLinkWhenConnectedWithSummit(false);
                            MessageBox.Show(MessageResource.DataRecorderDownloadForStandard,
                                ControlResource.DataRecorderDownload,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    else if (MessageAdapter.m_enum_MessageType == enum_MessageType.APX)
                    {
                        // Disable Commission and Download screens for commission and download cases for CAN devices.

                        if (Members.ConnectionType != ConnectionType.CAN)
                        {
                            // APX units off CAN get the disabled download group and a message, and
                            // isNotSupported is set when the user acknowledges it. APX over CAN
                            // falls through to the normal setup.
                            foreach (Control btn in this.gbDownloadMethod.Controls)
                            {
                                if (btn.Name == "btnClose")
                                {
                                    btn.Enabled = true;
                                }
                                else
                                {
                                    btn.Enabled = false;
                                }
                            }
                            this.gbRecorderInformation.Enabled = false;
                            this.gbRecorderInformation.Enabled = false;
                            if (MessageBox.Show(MessageResource.DataRecorderDownloadForAPX,
                                ControlResource.DataRecorderDownload,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk) == DialogResult.OK)
                                isNotSupported = true;

                            return;
                        }
                    }
                    // dateFormat drives the pickers, the record text boxes and trip-start parsing,
                    // so it has to be set before any of those run.
                    if (Members.DateUnit.Equals(Date.DDMMYYYY))
                    {
                        dateFormat = DDMMYY_FORMAT;
                    }
                    else
                    {
                        dateFormat = MMDDYY_FORMAT;
                    }

                    // The pickers and trip combo start disabled; the By Date and By Trip radio
                    // handlers enable them.
                    dtpEndDate.Enabled = false;
                    dtpStartDate.Enabled = false;
                    cmbTripStarts.Enabled = false;
                    dtpEndDate.Format = DateTimePickerFormat.Custom;
                    dtpEndDate.CustomFormat = dateFormat;
                    dtpStartDate.Format = DateTimePickerFormat.Custom;
                    dtpStartDate.CustomFormat = dateFormat;

                    // Standard units get a relabelled, disabled since-last-download choice.
                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD)
                    {
                        rbSinceLastDownloadEvent.Text = ControlResource.DataRecorderDownload_rbSinceLstDwnldReserved_Text;
                        rbSinceLastDownloadEvent.Enabled = false;
                    }
                    else if (MessageAdapter.m_enum_MessageType == enum_MessageType.ZENITH)
                    {
                        // ZENITH keeps since-last-download enabled but hides it, along with the
                        // trip and date choices, so only All Data and Last 30 days stay visible.
                        rbSinceLastDownloadEvent.Text = rbSinceLastDownloadEvent.Text = ControlResource.DataRecorderDownload_rbSinceLastDownloadEvent_Text;
                        rbSinceLastDownloadEvent.Enabled = true;

                        rbSinceLastDownloadEvent.Visible = false;
                        rbByTrip.Visible = false;
                        cmbTripStarts.Visible = false;
                        rbByDate.Visible = false;
                        tableLayoutPanel1.Visible = false;
                    }

                    // Order matters: unit data first, then recorder dates, then interval. The text
                    // boxes below read the fields these three calls fill.
                    LoadMicroprocessorData();
                    LoadRecorderInfo();
                    LoadDataRecorderInfo();

                    // The recorder group is hidden on every path that reaches here, though its
                    // boxes are still filled below off CAN.
                    gbRecorderInformation.Visible = false;

                    if (Members.ConnectionType != ConnectionType.CAN)
                    {

                        // A field still at DateTime.MinValue shows that value formatted, for
                        // example 01-01-0001.
                        txtFirstRecord.Text = firstRecord.ToString(dateFormat);
                        txtLastRecord.Text = lastRecord.ToString(dateFormat);
                        txtLastTripStart.Text = lastTripStart.ToString(dateFormat);
                        txtRecordingInterval.Text = recordingInterval;
                        LoadTripStarts();
                        // Without the last download time, a datalink download in commission download always shows all data.
                        LoadLastDownloadTime();

                        // DateTime.MinValue is below the DateTimePicker's minimum date and
                        // assigning it would throw. The pickers and the local range are therefore
                        // only set from dates that were actually loaded.
                        if (DateTime.MinValue != firstRecord)
                        {
                            dtpStartDate.Value = localStartDate = firstRecord;
                        }
                        if (DateTime.MinValue != lastRecord)
                        {
                            dtpEndDate.Value = localEndDate = lastRecord;
                        }
                    }
                }
                else
                {
                    foreach (Control btn in this.gbDownloadMethod.Controls)
                    {
                        if (btn.Name == "btnClose")
                        {
                            btn.Enabled = true;
                        }
                        else
                        {
                            btn.Enabled = false;
                        }
                    }
                    this.gbRecorderInformation.Enabled = false;
                    this.gbUnitInformation.Enabled = false;
                }
            }
            catch (TargetInvocationException invocationException)
            {
                AuditHandler.Trace("TargetInvocationException" + invocationException.ToString());
                HandleDriverException(invocationException);
            }
            catch (FileNotFoundException fileNotFound)
            {
                AuditHandler.Trace("FileNotFoundExcpetion" + fileNotFound.ToString());
                HandleException(fileNotFound);
            }
            catch (ConnectionErrorException connectionEx)
            {
                AuditHandler.Trace("ConnectionErrorException" + connectionEx.ToString());
                HandleException(connectionEx);
            }
            catch (ConfigurationErrorsException configEx)
            {
                // A device-not-supported configuration error shows its own message and closes the
                // form; any other configuration error goes to the general handler.
                if (configEx.Message.Contains(MessageResource.DeviceNotSupported))
                {
                    HandleModleNotSupportedException(configEx.Message);
                    this.Close();
                }
                else
                    HandleException(configEx);
            }
            catch (UnknownModelNumber unknownModelNoEx)
            {
                // Clearing the flag makes the finally block disable downloading for an
                // unrecognised model.
                isAllowedUnitModelNo = false;
                AuditHandler.Trace("Exception" + unknownModelNoEx.ToString());
                MessageBox.Show(unknownModelNoEx.Message, UIManager.TrimAppName(UIManager.AppName),
                                               MessageBoxButtons.OK,
                                               MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                AuditHandler.Trace("Exception" + ex.ToString());
                HandleException(ex.Message);
            }
            finally
            {
                // Applied whatever happened above. CAN connections never show the date controls or
                // the trip combo, and two radio buttons are relabelled for the CAN requests that
                // btnDownload_Click maps them to.
                if (Members.ConnectionType == ConnectionType.CAN)
                {
                    rbByDate.Visible = false;
                    lblStartDate.Visible = false;
                    lblEndDate.Visible = false;
                    dtpStartDate.Visible = false;
                    dtpEndDate.Visible = false;
                    rbSinceLastDownloadEvent.Text = ControlResource.Quick_Download;
                    rbByTrip.Text = ControlResource.DataRecorderDownload_7Days;
                    cmbTripStarts.Visible = false;
                }

                if (!isAllowedUnitModelNo)
                {
                    this.btnDownload.Enabled = false;
                    this.btnCreate.Enabled = false;
                    isNotSupported = true;
                }
              
                // Demo mode overrides the unsupported flag that the block above may have set.
                if (Utilities.glblnAppInDemoMode)
                {
                    isNotSupported = false;
                }
            }

            AuditHandler.Trace("Exit: DataRecorderDownload_Load");
        }
        /// <summary>
        /// Reports whether the datalink answers a 42-byte read of table 5 block 1; only the success
        /// flag is returned.
        /// </summary>
        private bool GetDataLinkInfo()
        {
            CMessage msg = new CMessage();
            msg.table = 5;
            msg.block = 1;
            msg.messageLength = 42;
            byte[] readData = new byte[42];
            return StandardMessageType.DLRead(msg, out readData);
        }

        #endregion

        #region Click events of Button controls

        /// <summary>
        /// Runs one download for the selected radio button. Off CAN it makes two passes over the
        /// same choice. The first pass sets StartDate and checks the date-based choices; the second
        /// sets EndDate and DataDownloadType: 1 by date, 2 last 30 days, 3 all data, 4 since last
        /// download, 5 by trip. A range check then covers every non-CAN choice except all data and
        /// by trip, and standard or advanced units resolve record numbers in GetDLRecordRange. On
        /// CAN the choice only selects a DATA_EXTRACTION_REQUEST and the user picks an output
        /// folder.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            // Default request. On CAN, all data, last 30 days and since last download replace it;
            // by trip keeps it.
            DATA_EXTRACTION_REQUEST m_downloadcanmsg = DATA_EXTRACTION_REQUEST.DLG_TRIP;
            try
            {
                AuditHandler.Trace("Enter: btnDownload_Click");
                ControllerAdapter.setActiveControllerNull();
                if (ControllerAdapter.ActiveController != null)
                {
                    // Cleared so a stream from an earlier download is not saved again if this one
                    // delivers none.
                    myData = null;
                    Download actualDownload = DownloadManager.Download;

                    if (Members.ConnectionType != ConnectionType.CAN)
                    {
                        /// raised when .dcx file downloading gets completed
                        actualDownload.StartDate = localStartDate;
                        // Defaults from the trip selection or from load; the choices below
                        // overwrite them as needed.
                        actualDownload.EndDate = localEndDate;
                        actualDownload.OnDcxFileDownLoadComplete += new SavedFileHandler(downloadedData_OnDcxFileDownLoadComplete);
                    }

                    if (rbByDate.Checked)
                    {
                        // StartDate gets the picker value with its time of day; the second pass
                        // copies the truncated value again.
                        actualDownload.StartDate = dtpStartDate.Value;

                        // Download by date works on whole days, so the time part is dropped.
                        dtpStartDate.Value = new DateTime(dtpStartDate.Value.Year, dtpStartDate.Value.Month, dtpStartDate.Value.Day);
                        DateTime selectedEndDate = new DateTime(dtpEndDate.Value.Year, dtpEndDate.Value.Month, dtpEndDate.Value.Day);

                        // First and last record are reduced to their days, so a pick on a record's
                        // day passes even when the record's time is later than midnight. A last
                        // record at 17:45 on some day still allows that day as the end date.
                        DateTime firstRecordDate = new DateTime(firstRecord.Year, firstRecord.Month, firstRecord.Day);
                        DateTime lastRecorDate = new DateTime(lastRecord.Year, lastRecord.Month, lastRecord.Day);

                        if (dtpStartDate.Value < firstRecordDate || dtpStartDate.Value> lastRecorDate ||
                            selectedEndDate < firstRecordDate || selectedEndDate > lastRecorDate)
                        {
                            MessageBox.Show(MessageResource.DateRangeValidation);
                            return;
                        }
                    }
                    else if (rbByTrip.Checked)
                    {
                        // TripChanged also refreshes localStartDate, localEndDate and both pickers
                        // for the selected trip. On CAN an empty combo is not an error, because
                        // the trip request carries no dates.
                        if ((!TripChanged()) && Members.ConnectionType != ConnectionType.CAN)
                        {
                            MessageBox.Show(MessageResource.NoTripAvailable, ControlResource.DataRecorderDownload,
                               MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        if (Members.ConnectionType != ConnectionType.CAN)
                        {
                            // The start is taken again from the selected entry's text, using the
                            // same pattern TripChanged parses.
                            actualDownload.StartDate = DateTime.ParseExact(cmbTripStarts.SelectedItem.ToString().Trim(), dateFormat + " HH:mm:ss", Utilities.culture);
                        }
                        else
                        {
                            m_downloadcanmsg = DATA_EXTRACTION_REQUEST.DLG_TRIP;
                        }
                    }
                    else if (rbLast30days.Checked)
                    {

                        if (Members.ConnectionType != ConnectionType.CAN)
                        {
                            uint unmanagedstartDate = Utilities.UnmanagedDateTimeConvertor(lastRecord) - SECONDS_PER_30_DAYS;
                            actualDownload.StartDate = Utilities.ManagedDateTimeConvertor(unmanagedstartDate);
                        }
                    }
                    else if (rbSinceLastDownloadEvent.Checked && Members.ConnectionType != ConnectionType.CAN)
                    {
                        // For the standard type, rbSinceLastDownloadEvent_CheckedChanged sets this
                        // flag and LastDownload to firstRecord. Otherwise both come from the
                        // adapter's Download, which ran the type 7 request during load.
                        if (!actualDownload.isLastDownload)
                        {
                            MessageBox.Show(MessageResource.NoLastDownload, ControlResource.DataRecorderDownload,
                               MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        actualDownload.StartDate = actualDownload.LastDownload;
                    }

                    if (Members.ConnectionType != ConnectionType.CAN)
                    {
                        // The software revision characters from LoadMicroprocessorData go to the
                        // Download before the type is chosen; they are null when no revision was
                        // read.
                        actualDownload.ProcessHeaderInfo(SwRevisionPack);
                    }
                    if (rbAllData.Checked)
                    {
                        if (Members.ConnectionType != ConnectionType.CAN)
                        {
                            // Type 3 keeps StartDate and EndDate as set above and skips the range
                            // check below.
                            actualDownload.DataDownloadType = 3;
                        }
                        else
                        {
                            m_downloadcanmsg = DATA_EXTRACTION_REQUEST.STANDARD;
                        }
                    }
                    else if (rbByDate.Checked)
                    {
                        // Compares the raw picker values. The start picker was truncated to
                        // midnight in the first pass, so an end on the same day always passes.
                        if (dtpStartDate.Value > dtpEndDate.Value)
                        {
                            MessageBox.Show(MessageResource.StartDateSmallerThanEndDate);
                            return;
                        }

                        actualDownload.StartDate = dtpStartDate.Value;
                        // The end is truncated to its day and then extended by DownLoadByDate, so
                        // a by-date range always ends at 23:59:59 of the chosen end day.
                        localEndDate = new DateTime(dtpEndDate.Value.Year, dtpEndDate.Value.Month, dtpEndDate.Value.Day);
                        DownLoadByDate();
                        actualDownload.EndDate = localEndDate;
                        actualDownload.DataDownloadType = 1;
                    }
                    else if (rbByTrip.Checked)
                    {
                        if ((!TripChanged()) && Members.ConnectionType != ConnectionType.CAN)
                        {
                            MessageBox.Show(MessageResource.NoTripAvailable, ControlResource.DataRecorderDownload,
                               MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        if (Members.ConnectionType != ConnectionType.CAN)
                        {
                            actualDownload.StartDate = DateTime.ParseExact(cmbTripStarts.SelectedItem.ToString().Trim(), dateFormat + " HH:mm:ss", Utilities.culture);
                            actualDownload.EndDate = dtpEndDate.Value;
                            // By trip sends the end picker value, which TripChanged set to the
                            // next trip start or to lastRecord.
                            actualDownload.DataDownloadType = 5;
                        }
                        else
                        {
                            m_downloadcanmsg = DATA_EXTRACTION_REQUEST.DLG_TRIP;
                        }
                    }
                    else if (rbLast30days.Checked)
                    {
                        if (Members.ConnectionType != ConnectionType.CAN)
                        {
                            actualDownload.EndDate = lastRecord;
                            // A lastRecord at 12:00 gives a start at 12:00 thirty days earlier. If
                            // the log is shorter, the range check below moves the start up to
                            // firstRecord.
                            uint unmanagedstartDate = Utilities.UnmanagedDateTimeConvertor(lastRecord) - SECONDS_PER_30_DAYS;
                            actualDownload.StartDate = Utilities.ManagedDateTimeConvertor(unmanagedstartDate);
                            actualDownload.DataDownloadType = 2;
                        }
                        else
                        {
                            // On CAN this choice requests the 7-day extraction.
                            m_downloadcanmsg = DATA_EXTRACTION_REQUEST.DAY_7;
                        }
                    }
                    else if (rbSinceLastDownloadEvent.Checked)
                    {
                        if (Members.ConnectionType != ConnectionType.CAN)
                        {
                            if (!actualDownload.isLastDownload)
                            {
                                MessageBox.Show(MessageResource.NoLastDownload, ControlResource.DataRecorderDownload,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                            // Since last download runs from the stored last download to
                            // lastRecord. DownLoadByDate here extends localEndDate, not the
                            // EndDate just assigned, so the request ends exactly at lastRecord.
                            actualDownload.StartDate = actualDownload.LastDownload;
                            actualDownload.EndDate = lastRecord;
                            DownLoadByDate();
                            actualDownload.DataDownloadType = 4;
                        }
                        else
                        {
                            // CAN request for the data logged since the last download.
                            m_downloadcanmsg = DATA_EXTRACTION_REQUEST.SINCE_LAST_DOWNLOAD;
                        }

                    }

                    if (Members.ConnectionType != ConnectionType.CAN)
                    {
                        // All three dates are compared in the uint form returned by
                        // UnmanagedDateTimeConvertor.
                        uint unmanagedFirstRecord = Utilities.UnmanagedDateTimeConvertor(firstRecord);
                        uint unmanagedStartDate = Utilities.UnmanagedDateTimeConvertor(actualDownload.StartDate);
                        uint unmanagedEndDate = Utilities.UnmanagedDateTimeConvertor(actualDownload.EndDate);
                        // All data and by trip skip these checks.
                        if (!rbAllData.Checked && !rbByTrip.Checked)
                        {
                            // With firstRecord on day 10: an end on day 8 reports no data; a start
                            // on day 5 with an end on day 20 has its start moved to day 10.
                            if (unmanagedEndDate < unmanagedFirstRecord)
                            {
                                MessageBox.Show(MessageResource.NoDataAvailable, ControlResource.DataRecorderDownload,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                            else if (unmanagedEndDate < unmanagedStartDate)
                            {
                                MessageBox.Show(MessageResource.StartDateSmallerThanEndDate, ControlResource.DataRecorderDownload,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                            else if (unmanagedStartDate < unmanagedFirstRecord)
                            {
                                actualDownload.StartDate = firstRecord;
                            }
                        }
                    }

                    // GetDLRecordRange reads Download.StartDate and EndDate, so it must run after
                    // both passes above have set them. An Advance unit downloads through the data
                    // link strategy too, so its range is set the same way.
                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD || MessageAdapter.m_enum_MessageType == enum_MessageType.ADVANCED)
                    {
                        GetDLRecordRange();
                    }

                    // CAN downloads get the chosen folder path and a request type instead of a
                    // Download object, and no save dialog follows them.
                    DataDownloadStatus downloadStatus = null;
                    if (Members.ConnectionType == ConnectionType.CAN)
                    {
                        downloadStatus = new DataDownloadStatus();
                        // The Download folder under the common folder location is created if
                        // needed, so the browser can start there.
                        String downloadFolderPath = System.IO.Path.Combine(Utilities.glCommonFolderLocationString, "Download");
                        if (!System.IO.Directory.Exists(downloadFolderPath))
                        {
                            System.IO.Directory.CreateDirectory(downloadFolderPath);
                        }
                        FolderBrowserDialog FBDialog = new FolderBrowserDialog();
                        FBDialog.SelectedPath = downloadFolderPath;
                        FBDialog.Description = "Please choose a folder for Download";
                        if (FBDialog.ShowDialog() == DialogResult.OK)
                        {
                            downloadStatus.CANDownLoadFilePath = FBDialog.SelectedPath;
                            downloadStatus.CANDownloadType = m_downloadcanmsg;
                        }
                        else { return; }
                        // Reached only when a folder was chosen; cancelling the browser returns
                        // without downloading.
                        downloadStatus.ShowDialog();
                    }
                    else
                    {
                        // The status dialog is modal. If the completion handler is raised before
                        // it closes, myData holds this transfer's stream for the check below.
                        downloadStatus = new DataDownloadStatus(actualDownload, false);
                        downloadStatus.ShowDialog();
                        if (myData != null)
                        {
                            ShowSaveDialog();
                        }
                    }
                }
                // ChangeBaudRateAfterDownLoad runs for standard units once the download paths
                // finish; the validation returns above exit before reaching it.
                if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD && ControllerAdapter.ActiveController != null)
                {
                    StandardMessageType.ChangeBaudRateAfterDownLoad();
                }
            }
            catch (TargetInvocationException invocationException)
            {
                AuditHandler.Trace("TargetInvocationException" + invocationException.ToString());
                HandleDriverException(invocationException);
            }
            catch (FileNotFoundException fileNotFound)
            {
                AuditHandler.Trace("FileNotFoundExcpetion" + fileNotFound.ToString());
                HandleException(fileNotFound);
            }
            catch (ConnectionErrorException connectionEx)
            {
                AuditHandler.Trace("ConnectionErrorException" + connectionEx.ToString());
                HandleException(connectionEx);
            }
            catch (UnknownModelNumber unknownModelNoEx)
            {
                AuditHandler.Trace("Exception" + unknownModelNoEx.ToString());
                MessageBox.Show(unknownModelNoEx.Message, UIManager.TrimAppName(UIManager.AppName),
                                               MessageBoxButtons.OK,
                                               MessageBoxIcon.Hand);
            }
            catch (ConfigurationErrorsException configEx)
            {
                AuditHandler.Trace("ConfigurationErrorsException" + configEx.ToString());
                HandleException(configEx);
            }
            catch (Exception ex)
            {
                AuditHandler.Trace("Exception" + ex.ToString());
                HandleException(ex.Message);
            }
            AuditHandler.Trace("Exit: btnDownload_Click");
        }

        /// <summary>
        /// Opens the saved report through the main form. CAN connections take the path from
        /// UIManager.DCXFileName; others use the path ShowSaveDialog stored. An empty path shows a
        /// no-downloads message instead.
        /// </summary>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            try
            {
                if (Members.ConnectionType == ConnectionType.CAN)
                    DCXFileName = UIManager.DCXFileName;
                if (!String.IsNullOrEmpty(DCXFileName))
                {
                    // The path is published on UIManager before OpenFile is called.
                    UIManager.DCXFileName = DCXFileName;
                    mainForm.OpenFile();
                }
                else
                {
                    MessageBox.Show(MessageResource.NoDownloadsFound, ControlResource.DataRecorderDownload,
                               MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                AuditHandler.Trace("Exception" + ex.ToString());
                HandleException(ex.Message);
            }
        }
        #endregion

        #region Radio CheckedChanged events

        /// <summary>
        /// The pickers are editable only while By Date is checked.
        /// </summary>
        private void rbByDate_CheckedChanged(object sender, EventArgs e)
        {
            AuditHandler.Trace("Enter: rbByDate_CheckedChanged");
            try
            {
                if (rbByDate.Checked)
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
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
            AuditHandler.Trace("Exit: rbByDate_CheckedChanged");
        }

        /// <summary>
        /// Every selection, including those made while trip starts are being appended, recomputes
        /// the trip range through TripChanged.
        /// </summary>
        private void cmbTripStarts_SelectedIndexChanged(object sender, EventArgs e)
        {
            AuditHandler.Trace("Enter: cmbTripStarts_SelectedIndexChanged");
            try
            {
                TripChanged();
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
            AuditHandler.Trace("Exit: cmbTripStarts_SelectedIndexChanged");
        }

        /// <summary>
        /// Fills the pickers for the since-last-download choice. Standard units skip
        /// LoadLastDownloadTime, so here the range is set to the whole log and the Download is
        /// marked with a last download at firstRecord, which lets btnDownload_Click's check pass.
        /// CAN does nothing. Other types show the stored last download, replaced by lastRecord when
        /// it lies outside the start picker's allowed dates, since such a value would throw.
        /// </summary>
        private void rbSinceLastDownloadEvent_CheckedChanged(object sender, EventArgs e)
        {
            AuditHandler.Trace("Enter: rbSinceLastDownloadEvent_CheckedChanged");
            try
            {
                if (rbSinceLastDownloadEvent.Checked)
                {
                    if (MessageAdapter.m_enum_MessageType == enum_MessageType.STANDARD)
                    {
                        dtpStartDate.Value = firstRecord;
                        dtpEndDate.Value = lastRecord;
                        Download lastDownload = DownloadManager.Download;
                        lastDownload.isLastDownload = true;
                        lastDownload.LastDownload = firstRecord;
                        return;
                    }
                    else if (Members.ConnectionType == ConnectionType.CAN)
                    {
                        return;
                    }
                    Download actualDownload = DownloadManager.Download;
                    localLastDownload = actualDownload.LastDownload;
                    if (actualDownload.isLastDownload)
                    {
                        if (localLastDownload < dtpStartDate.MinDate || localLastDownload > dtpStartDate.MaxDate)
                        {
                            localLastDownload = lastRecord;
                        }
                        dtpStartDate.Value = localLastDownload;
                        dtpEndDate.Value = lastRecord;
                    }
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
            AuditHandler.Trace("Exit: rbSinceLastDownloadEvent_CheckedChanged");
        }

        /// <summary>
        /// Runs on both check and uncheck, since it does not test Checked; on CAN it returns before
        /// tracing. The start picker shows a time 2592000 seconds before lastRecord.
        /// </summary>
        private void rbLast30days_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (Members.ConnectionType == ConnectionType.CAN)
                {
                    return;
                }
                AuditHandler.Trace("Enter: rbLast30days_CheckedChanged");
                uint unmanagedstartDate = Utilities.UnmanagedDateTimeConvertor(lastRecord) - SECONDS_PER_30_DAYS;
                dtpStartDate.Value = Utilities.ManagedDateTimeConvertor(unmanagedstartDate);
                dtpEndDate.Value = lastRecord;
                AuditHandler.Trace("Exit: rbLast30days_CheckedChanged");
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Shows the whole log in the pickers. When no record dates were loaded, assigning
        /// DateTime.MinValue throws and the catch logs it.
        /// </summary>
        private void rbAllData_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                AuditHandler.Trace("Enter: rbAllData_CheckedChanged");
                if (rbAllData.Checked && !(Members.ConnectionType == ConnectionType.CAN))
                {
                    dtpStartDate.Value = firstRecord;
                    dtpEndDate.Value = lastRecord;
                }
                AuditHandler.Trace("Exit: rbAllData_CheckedChanged");
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// On CAN the combo stays hidden, since the trip request needs no selection. Elsewhere it
        /// is enabled, and TripChanged refreshes the range from the current selection.
        /// </summary>
        private void rbByTrip_CheckedChanged(object sender, EventArgs e)
        {
            AuditHandler.Trace("Enter: rbByTrip_CheckedChanged");
            try
            {
                if (rbByTrip.Checked)
                {
                    if (Members.ConnectionType == ConnectionType.CAN)
                    {
                        cmbTripStarts.Visible = false;
                    }
                    else
                    {
                        cmbTripStarts.Enabled = true;
                        cmbTripStarts.Visible = true;
                    }
                    TripChanged();
                }
                else
                {
                    cmbTripStarts.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
            AuditHandler.Trace("Exit: rbByTrip_CheckedChanged");
        }
        #endregion

        #region Datalink

        /// <summary>
        /// Clears the datalink flag set in the load handler and asks the parent MainForm to close
        /// this form.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                AuditHandler.Trace("Enter: btnClose_Click");
                Utilities.glblnIsDataLink = false;
                ((MainForm)this.ParentForm).CloseForm(this);
                AuditHandler.Trace("Exit: btnClose_Click");
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Hooks the parent tool window's Closed event so the window is disposed when closed. A
        /// null parent passes the cast and is skipped. A parent that is not a ToolWindow makes the
        /// cast throw, and the catch logs it.
        /// </summary>
        private void DataRecorderDownload_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                AuditHandler.Trace("Enter: DataRecorderDownload_ParentChanged");
                ToolWindow parentToolWindow = (ToolWindow)this.Parent;

                if (parentToolWindow != null)
                {
                    parentToolWindow.Closed += new TabbedMdiWindowEventHandler(parentToolWindow_Closed);
                }
                AuditHandler.Trace("Exit: DataRecorderDownload_ParentChanged");
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }


        /// <summary>
        /// Reads trip starts over the datalink. It writes the two bytes 10 and 0 to table 12 block
        /// 4, polls the one-byte status at table 12 block 2 until the device reports ready, then
        /// reads the block 14 header and the trip records in table 14 block 3. Each record takes 7
        /// bytes, of which the first three give month, day and years after 2000. No trip is added
        /// when the status never reaches ready.
        /// </summary>
        private void GetDLTripStarts()
        {

            bool isCompleted = false;
            bool isSuccess = false;
            byte[] td2Date = new byte[255];
            byte[] readData = new byte[255];
            td2Date[0] = 10;
            td2Date[1] = 0;

            //set up DL_TRIP_START for standard message type. Datalink gets at most 20 records. 7 record in a block
            //clear DLTRIP have 3 blocks
            //add start trip have one block and 7 records.

            CMessage cMessage = new CMessage();
            cMessage.table = 12;
            cMessage.block = 4;
            cMessage.offset = 0;
            cMessage.messageLength = 2;//sizeof (int16_t);

            SectionElement sectionElement = new SectionElement();
            sectionElement.BitLength = 16;
            sectionElement.Block = 4;
            sectionElement.Table = 12;
            sectionElement.ByteOffset = 0;
            // Value is the comma-separated form of the same two bytes held in td2Date; BitLength
            // 16 matches messageLength 2.
            sectionElement.Value = "10,0";
            sectionElement.Type = "System_Byte_Array";

            StandardMessageType standardMessageTypeObject = new StandardMessageType();
            standardMessageTypeObject.DLWrite(cMessage, sectionElement);
            // The same message is reused for the status read: block 2, one byte.
            cMessage.block = 2;
            cMessage.messageLength = sizeof(byte);
   
            int statusRetryCount = 0;
            while (!isCompleted)
            {
                // Only readData[0] is examined.
                StandardMessageType.DLRead(cMessage, out readData);
                switch (readData[0])
                {
                    case DLSTAT_SEARCHING:
                        // Gives up after the twenty-first searching reply but still sleeps once
                        // more first. That makes at most 21 reads and 21 waits of 5 s, about 105
                        // s, all on the thread running the load handler.
                        statusRetryCount++;
                        // wait
                        if (statusRetryCount > 20)
                            isCompleted = true;
                        Thread.Sleep(5000);
                        break;
                    case DLSTAT_READY:
                        isCompleted = true;
                        isSuccess = true;
                        break;
                    default:
                        //something bad has happened, get out
                        isCompleted = true;
                        break;
                }
            }
            if (isSuccess)
            {
                DL_BLOCK14_HEADER header = new DL_BLOCK14_HEADER();
                // ReadDLheader14 returns 1 after every read, so the records below are read
                // whenever the status was ready.
                int RecordCount = ReadDLheader14(ref header);
                if (RecordCount == 1)
                {
                    cMessage.table = 14;
                    cMessage.block = 3;
                    cMessage.offset = 0;
                    // block3Size bytes are read, and the loop below steps through them 7 at a
                    // time.
                    cMessage.messageLength = (byte)header.block3Size;
                    StandardMessageType.DLRead(cMessage, out readData);
                    if (RecordCount == 1)
                    {
                        // A block3Size of 21 gives i = 0, 7 and 14, so three trip starts; a
                        // block3Size of 0 gives none, because the bound becomes -1.
                        for (int i = 0; i <= header.block3Size - 1; i = i + 7)
                        {
                            // Only the date bytes are used, so every entry shows 00:00:00 as its
                            // time; a year byte of 21 gives 2021.
                            int companion = (2000 + readData[i + 2]);
                            DateTime tempTripTime = new DateTime(companion,
                                readData[i], readData[i + 1]);

                            cmbTripStarts.Items.Add(tempTripTime.ToString(dateFormat + " HH:mm:ss"));
                            // Selecting each new entry fires SelectedIndexChanged and TripChanged,
                            // leaving the newest trip selected.
                            cmbTripStarts.SelectedIndex = this.cmbTripStarts.Items.Count - 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the block 14 header from table 14 block 1, sized by Members.GetSize of the struct,
        /// and replaces the caller's copy with the packed result; it returns 1.
        /// </summary>
        private int ReadDLheader14(ref DL_BLOCK14_HEADER pB14Header)
        {
            CMessage msg = new CMessage();
            msg.table = 14;
            msg.block = 1;
            msg.offset = 0;
            msg.messageLength = (byte)Members.GetSize(pB14Header);
            byte[] readData = new byte[255];
            StandardMessageType.DLRead(msg, out readData);
            pB14Header = (DL_BLOCK14_HEADER)Members.Pack(readData, pB14Header.GetType());
            return 1;
        }

        /// <summary>
        /// Reads the description header from table 5 block 1 and fills the unit boxes from it: the
        /// unit and microprocessor serials, two software revisions decoded from
        /// controllerVersionNumber, the header's version number, the fixed model text Datalink and
        /// the trailer ID. It also copies several header fields into pDLunitInfo and returns 0.
        /// </summary>
        private int GetDLUnitInfo(ref DL_UNIT_INFO pDLunitInfo)
        {
            DL_DESCRIPTION_HEADER datacorderHeader = new DL_DESCRIPTION_HEADER();
            Int32 rcode = 0;
            byte[] readData = new byte[255];
            CMessage msg = new CMessage();
            msg.table = 5;
            msg.block = 1;
            msg.offset = 0;
            msg.messageLength = (byte)Members.GetSize(datacorderHeader);
            StandardMessageType.DLRead(msg, out readData);
            datacorderHeader = (DL_DESCRIPTION_HEADER)Members.Pack(readData, datacorderHeader.GetType());
            Int32 info = Members.GetSize(pDLunitInfo);


            // new string(char[]) keeps every character of the fixed-length field, including any
            // padding.
            string unitSerialNumber = new string(datacorderHeader.dataCorderSerial);
            txtUnitSerialNumber.Text = unitSerialNumber;

            string microprocessorSerial = new string(datacorderHeader.controllerSerial);
            txtMicroprocessorSerial.Text = microprocessorSerial;

            StandardMessageType standardMessage = new StandardMessageType();
            string versionNum = string.Empty;
            char[] dumdata = new char[20];
            // Spaces in the eight version characters become '0', so the checks below only need to
            // test for '0'.
            for (int i = 0; i < 8; i++)
            {
                if (datacorderHeader.controllerVersionNumber[i] == ' ')
                {
                    dumdata[i] = '0';
                }
                else
                {
                    dumdata[i] = datacorderHeader.controllerVersionNumber[i];
                }
            }

            String standardStdSWRev = string.Empty;
            // The four characters are read from last to first with a point after the second, and a
            // leading '0' is dropped. Characters '3','2','1','0' give 1.23; characters
            // '3','2','1','4' give 41.23.
            if (dumdata[3] == '0')
            {
                standardStdSWRev = dumdata[2] + "." + dumdata[1] + dumdata[0];
            }
            else
            {
                // ToString on the first character is needed, because adding two chars would sum
                // their codes instead of joining them.
                standardStdSWRev = dumdata[3].ToString() + dumdata[2] + "." + dumdata[1] + dumdata[0];
            }

            String standardU2SWRev = string.Empty;

            // The U2 revision uses characters 4 to 7 in the same way.
            if (dumdata[7] == '0')
            {
                standardU2SWRev = dumdata[6] + "." + dumdata[5] + dumdata[4];
            }
            else
            {
                standardU2SWRev = dumdata[7].ToString() + dumdata[6] + "." + dumdata[5] + dumdata[4];
            }
            pDLunitInfo.TTserialNumber = datacorderHeader.TTserialNumber;
            pDLunitInfo.changesToControllerSerial = new char[1];
            pDLunitInfo.changesToControllerSerial[0] = datacorderHeader.changesToControllerSerial;
            pDLunitInfo.changesToTTid = new char[1];
            pDLunitInfo.changesToTTid[0] = datacorderHeader.changesToTTid;
            // BitConverter.GetBytes gives the two bytes of the UInt16 in the machine's byte order.
            pDLunitInfo.dataCorderSoftwareRevsion = BitConverter.GetBytes(datacorderHeader.dataCorderSoftwareRevsion);

            // Shown as the plain decimal value of the 16-bit field.
            string swRev = datacorderHeader.dataCorderVersionNumber.ToString();

            lblMicroprocessVersion.Text = ControlResource.DataRecorderDownload_lblMicroprocessVersionDatalink;
            txtMicroprocessorSW.Text = swRev;
            lblMicroprocessVersionStd.Visible = true;
            lblMicroprocessVersionStdU2.Visible = true;
            txtMicroprocessVersionStd.Visible = true;
            txtMicroprocessVersionStdU2.Visible = true;


            lblMicroprocessVersionStd.Text = ControlResource.DataRecorderDownload_lblMicroprocessVersionStd;
            lblMicroprocessVersionStdU2.Text = ControlResource.DataRecorderDownload_lblMicroprocessVersionStdU2;
            txtMicroprocessVersionStd.Text = standardStdSWRev;
            txtMicroprocessVersionStdU2.Text = standardU2SWRev;

            txtUnitModelNumber.Text = "Datalink";
            string trailerID = new string(datacorderHeader.TTserialNumber);
            txtTrailerID.Text = trailerID;
            return rcode;
        }

        /// <summary>
        /// Reads 30 bytes from table 5 block 2 and sets recordingInterval to the header's
        /// logInterval followed by " minutes", for example 15 minutes.
        /// </summary>
        private void ReadDLheader(DL_DATACORDER_HEADER pDataCorderHeader)
        {
            byte[] readData = new byte[255];
            CMessage msg = new CMessage();
            msg.table = 5;
            msg.block = 2;
            msg.offset = 0;
            msg.messageLength = 30;
            StandardMessageType.DLRead(msg, out readData);
            pDataCorderHeader = (DL_DATACORDER_HEADER)Members.Pack(readData, pDataCorderHeader.GetType());
            recordingInterval = pDataCorderHeader.logInterval + " minutes";
        }
        /// <summary>
        /// Sets StandardDownloadStratergy.DLstartRecordNum and DLendRecordNum for the next datalink
        /// download. For all data it reads the recording info from table 5 block 3 and uses record
        /// 1 through numberOfRecords + 1. For other choices it writes the Download's start and end
        /// dates to the search table in table 16, then polls that table every 100 ms until its
        /// status reads 0 and takes the record numbers it returns. Both numbers are 0 when the poll
        /// gives up.
        /// </summary>
        private void GetDLRecordRange()
        {
            byte[] readData = new byte[1];
            StandardDownloadStratergy.DL_SEARCH_TABLE local_searchTable = new StandardDownloadStratergy.DL_SEARCH_TABLE();
            int rcode = 1;

            if (rbAllData.Checked)
            {
                /// Send a request to find first and last record numbers of logged data to determine that the 
                /// datacorder has data, and the range of records to download
                CMessage msg = new CMessage();
                msg.table = 5;
                msg.block = 3;
                msg.offset = 0;
                msg.messageLength = 12;
                StandardDownloadStratergy.DL_RECORDING_INFO recordingInfo = new StandardDownloadStratergy.DL_RECORDING_INFO();
                StandardMessageType.DLRead(msg, out readData);
                recordingInfo = (StandardDownloadStratergy.DL_RECORDING_INFO)Members.Pack(readData, recordingInfo.GetType());

                if (rcode == 1)
                {
                    StandardDownloadStratergy.DLstartRecordNum = 1;
                    // 500 recorded records give start 1 and end 501, cast to short.
                    StandardDownloadStratergy.DLendRecordNum = (short)(recordingInfo.numberOfRecords + 1);
                }
                else
                {
                    StandardDownloadStratergy.DLstartRecordNum = 0;
                    StandardDownloadStratergy.DLendRecordNum = 0;
                }

            }
            else
            {
                Download download = DownloadManager.Download;
                local_searchTable.startMonth = (byte)download.StartDate.Month;
                local_searchTable.startDay = (byte)download.StartDate.Day;
                // When localStartDate's year is above 99, years are sent as offsets from 2000, so
                // 2021 is sent as 21; the start and end years use this same test.
                if (localStartDate.Year <= 99)
                {
                    local_searchTable.startYear = (byte)download.StartDate.Year;
                }
                else
                {
                    local_searchTable.startYear = (byte)(download.StartDate.Year - 2000);
                }

                local_searchTable.endMonth = (byte)download.EndDate.Month;
                local_searchTable.endDay = (byte)download.EndDate.Day;
                if (localStartDate.Year <= 99)
                {
                    local_searchTable.endYear = (byte)download.EndDate.Year;
                }
                else
                {
                    local_searchTable.endYear = (byte)(download.EndDate.Year - 2000);
                }

                // The search dates are also kept in cpyStartDate and cpyEndDate in day, month and
                // year form.
                cpyStartDate.month = local_searchTable.startMonth;
                cpyStartDate.day = local_searchTable.startDay;
                cpyStartDate.year = local_searchTable.startYear;

                cpyEndDate.month = local_searchTable.endMonth;
                cpyEndDate.day = local_searchTable.endDay;
                cpyEndDate.year = local_searchTable.endYear;

                local_searchTable.status = 1;          /* reset search status */

                /// This indicate the datalink device to start searching the selected record range
                StandardDownloadStratergy.DLstartRecordNum = 0;
                StandardDownloadStratergy.DLendRecordNum = 0;

                bool searchStatus = false;
                int searchRetryCount = 0;
                // WriteDLSearchTable returns 1 in every case, so the polling loop always starts.
                rcode = WriteDLSearchTable(ref local_searchTable);
                if (rcode != 1)
                {
                    searchStatus = true;
                }

                /// loop here until search of records in the selected range has completed (matching date/times found in selected range)
                while (!searchStatus)
                {
                    /// Every read in the loop is a run time request to the device to list down the search status and check 
                    /// whether the search of records in the datarecorder is completed or not. 
                    /// If the search is not done yet wait for sometime and send the message again 
                    rcode = ReadDLSearchTable(ref local_searchTable);
                    if (rcode != 1)
                    {
                        searchStatus = true;
                        StandardDownloadStratergy.DLstartRecordNum = 0;
                        StandardDownloadStratergy.DLendRecordNum = 0;
                    }
                    // A status of 0 ends the loop with the record numbers from the returned table;
                    // any other status counts as one more retry.
                    if (local_searchTable.status == 0)
                    {
                        searchStatus = true;
                        StandardDownloadStratergy.DLstartRecordNum = local_searchTable.startRecordNum;
                        StandardDownloadStratergy.DLendRecordNum = local_searchTable.endRecordNum;
                    }
                    else
                    {
                        //havent done yet, go back and try again
                        searchRetryCount++;
                        // Same overall wait as the trip-start status poll: 20 tries of 5 s, here in 100 ms steps.
                        if (searchRetryCount > 20 * 5000 / 100)
                        {
                            // Gives up once the count passes 1000, roughly 100 s of 100 ms waits
                            // plus read time, with both record numbers set to 0.
                            searchStatus = true;
                            StandardDownloadStratergy.DLstartRecordNum = 0;
                            StandardDownloadStratergy.DLendRecordNum = 0;
                        }
                        Thread.Sleep(100);
                    }

                }
            }
        }
        /// <summary>
        /// Writes the search table to table 16 block 1. Members.Unpack turns the struct into bytes,
        /// which are sent as a comma-separated string with BitLength 88, eleven bytes. Returns 1.
        /// </summary>
        private int WriteDLSearchTable(ref StandardDownloadStratergy.DL_SEARCH_TABLE pSearchTable)
        {
            int rcode = 1;
            CMessage mdata = new CMessage();
            mdata.table = 16;
            mdata.block = 1;
            mdata.offset = 0;
            mdata.messageLength = (byte)Members.GetSize(pSearchTable);

            SectionElement sectionElementWrite = new SectionElement();
            sectionElementWrite.Table = 16;
            sectionElementWrite.Block = 1;
            sectionElementWrite.ByteOffset = 0;
            sectionElementWrite.BitLength = 88;
            sectionElementWrite.Type = "System_Byte_Array";
            byte[] inData = Members.Unpack(pSearchTable);
            sectionElementWrite.Value = Utilities.ConvertByteArrayToCommaSeparatedString(inData);

            StandardMessageType commandObject = new StandardMessageType();
            commandObject.DLWrite(mdata, sectionElementWrite);
            return rcode;
        }

        /// <summary>
        /// Reads the search table back from table 16 block 1 with the struct's size and replaces
        /// the caller's copy with the packed result. The loop in GetDLRecordRange thus sees the
        /// device's status and record numbers. Returns 1.
        /// </summary>
        private int ReadDLSearchTable(ref StandardDownloadStratergy.DL_SEARCH_TABLE pSearchTable)
        {
            int rcode = 1;
            CMessage mdata = new CMessage();
            mdata.table = 16;
            mdata.block = 1;
            mdata.offset = 0;
            mdata.messageLength = (byte)Members.GetSize(pSearchTable);
            byte[] readData = new byte[1];
            StandardMessageType.DLRead(mdata, out readData);
            pSearchTable = (StandardDownloadStratergy.DL_SEARCH_TABLE)Members.Pack(readData, pSearchTable.GetType());

            return rcode;
        }

        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only when called from Dispose rather than a
            // finalizer; base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout: the download-method group spans the top row and holds the radio
        /// buttons, trip combo, date panel and three buttons, with the unit and recorder groups
        /// below it. All Data starts checked, and the pickers start disabled with the MM-dd-yyyy
        /// format that the load handler replaces. The load, parent-change, radio, trip-selection
        /// and button handlers are all wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tplDownloadDataRecorder = new System.Windows.Forms.TableLayoutPanel();
            this.gbRecorderInformation = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblFirstRecord = new System.Windows.Forms.Label();
            this.txtRecordingInterval = new System.Windows.Forms.TextBox();
            this.txtLastTripStart = new System.Windows.Forms.TextBox();
            this.lblRecordingInterval = new System.Windows.Forms.Label();
            this.txtFirstRecord = new System.Windows.Forms.TextBox();
            this.txtLastRecord = new System.Windows.Forms.TextBox();
            this.lblLastRecord = new System.Windows.Forms.Label();
            this.lblLastTripStart = new System.Windows.Forms.Label();
            this.gbUnitInformation = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.txtMicroprocessVersionStdU2 = new System.Windows.Forms.TextBox();
            this.lblMicroprocessVersionStdU2 = new System.Windows.Forms.Label();
            this.lblTrailerID = new System.Windows.Forms.Label();
            this.txtTrailerID = new System.Windows.Forms.TextBox();
            this.txtMicroprocessVersionStd = new System.Windows.Forms.TextBox();
            this.lblMicroprocessVersionStd = new System.Windows.Forms.Label();
            this.lblUnitModelNo = new System.Windows.Forms.Label();
            this.txtUnitModelNumber = new System.Windows.Forms.TextBox();
            this.lblMicroprocessVersion = new System.Windows.Forms.Label();
            this.txtMicroprocessorSerial = new System.Windows.Forms.TextBox();
            this.lblUnitSerialNumber = new System.Windows.Forms.Label();
            this.txtUnitSerialNumber = new System.Windows.Forms.TextBox();
            this.lblMicroprocessorSerial = new System.Windows.Forms.Label();
            this.txtMicroprocessorSW = new System.Windows.Forms.TextBox();
            this.gbDownloadMethod = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.btnClose = new System.Windows.Forms.Button();
            this.cmbTripStarts = new System.Windows.Forms.ComboBox();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnCreate = new System.Windows.Forms.Button();
            this.rbByDate = new System.Windows.Forms.RadioButton();
            this.rbByTrip = new System.Windows.Forms.RadioButton();
            this.rbSinceLastDownloadEvent = new System.Windows.Forms.RadioButton();
            this.rbLast30days = new System.Windows.Forms.RadioButton();
            this.rbAllData = new System.Windows.Forms.RadioButton();
            this.tplDownloadDataRecorder.SuspendLayout();
            this.gbRecorderInformation.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.gbUnitInformation.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.gbDownloadMethod.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tplDownloadDataRecorder
            // 
            this.tplDownloadDataRecorder.ColumnCount = 3;
            this.tplDownloadDataRecorder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 2.017083F));
            this.tplDownloadDataRecorder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 46.79394F));
            this.tplDownloadDataRecorder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 51.18898F));
            this.tplDownloadDataRecorder.Controls.Add(this.gbRecorderInformation, 2, 1);
            this.tplDownloadDataRecorder.Controls.Add(this.gbUnitInformation, 1, 1);
            this.tplDownloadDataRecorder.Controls.Add(this.gbDownloadMethod, 1, 0);
            this.tplDownloadDataRecorder.Location = new System.Drawing.Point(0, 5);
            this.tplDownloadDataRecorder.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tplDownloadDataRecorder.Name = "tplDownloadDataRecorder";
            this.tplDownloadDataRecorder.RowCount = 1;
            this.tplDownloadDataRecorder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tplDownloadDataRecorder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tplDownloadDataRecorder.Size = new System.Drawing.Size(891, 633);
            this.tplDownloadDataRecorder.TabIndex = 6;
            // 
            // gbRecorderInformation
            // 
            this.gbRecorderInformation.Controls.Add(this.tableLayoutPanel3);
            this.gbRecorderInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbRecorderInformation.Location = new System.Drawing.Point(437, 320);
            this.gbRecorderInformation.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbRecorderInformation.Name = "gbRecorderInformation";
            this.gbRecorderInformation.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbRecorderInformation.Size = new System.Drawing.Size(450, 309);
            this.gbRecorderInformation.TabIndex = 0;
            this.gbRecorderInformation.TabStop = false;
            this.gbRecorderInformation.Text = "Recorder Information";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel3.Controls.Add(this.lblFirstRecord, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtRecordingInterval, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.txtLastTripStart, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.lblRecordingInterval, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.txtFirstRecord, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtLastRecord, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblLastRecord, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblLastTripStart, 0, 2);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(8, 41);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(433, 137);
            this.tableLayoutPanel3.TabIndex = 13;
            // 
            // lblFirstRecord
            // 
            this.lblFirstRecord.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFirstRecord.AutoSize = true;
            this.lblFirstRecord.Location = new System.Drawing.Point(4, 6);
            this.lblFirstRecord.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFirstRecord.Name = "lblFirstRecord";
            this.lblFirstRecord.Size = new System.Drawing.Size(89, 17);
            this.lblFirstRecord.TabIndex = 0;
            this.lblFirstRecord.Text = "First Record:";
            // 
            // txtRecordingInterval
            // 
            this.txtRecordingInterval.Enabled = false;
            this.txtRecordingInterval.Location = new System.Drawing.Point(285, 94);
            this.txtRecordingInterval.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtRecordingInterval.Name = "txtRecordingInterval";
            this.txtRecordingInterval.Size = new System.Drawing.Size(143, 22);
            this.txtRecordingInterval.TabIndex = 7;
            // 
            // txtLastTripStart
            // 
            this.txtLastTripStart.Enabled = false;
            this.txtLastTripStart.Location = new System.Drawing.Point(285, 64);
            this.txtLastTripStart.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtLastTripStart.Name = "txtLastTripStart";
            this.txtLastTripStart.Size = new System.Drawing.Size(143, 22);
            this.txtLastTripStart.TabIndex = 12;
            // 
            // lblRecordingInterval
            // 
            this.lblRecordingInterval.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRecordingInterval.AutoSize = true;
            this.lblRecordingInterval.Location = new System.Drawing.Point(4, 105);
            this.lblRecordingInterval.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRecordingInterval.Name = "lblRecordingInterval";
            this.lblRecordingInterval.Size = new System.Drawing.Size(127, 17);
            this.lblRecordingInterval.TabIndex = 3;
            this.lblRecordingInterval.Text = "Recording Interval:";
            // 
            // txtFirstRecord
            // 
            this.txtFirstRecord.Enabled = false;
            this.txtFirstRecord.Location = new System.Drawing.Point(285, 4);
            this.txtFirstRecord.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtFirstRecord.Name = "txtFirstRecord";
            this.txtFirstRecord.Size = new System.Drawing.Size(143, 22);
            this.txtFirstRecord.TabIndex = 10;
            // 
            // txtLastRecord
            // 
            this.txtLastRecord.Enabled = false;
            this.txtLastRecord.Location = new System.Drawing.Point(285, 34);
            this.txtLastRecord.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtLastRecord.Name = "txtLastRecord";
            this.txtLastRecord.Size = new System.Drawing.Size(143, 22);
            this.txtLastRecord.TabIndex = 11;
            // 
            // lblLastRecord
            // 
            this.lblLastRecord.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLastRecord.AutoSize = true;
            this.lblLastRecord.Location = new System.Drawing.Point(4, 36);
            this.lblLastRecord.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLastRecord.Name = "lblLastRecord";
            this.lblLastRecord.Size = new System.Drawing.Size(89, 17);
            this.lblLastRecord.TabIndex = 1;
            this.lblLastRecord.Text = "Last Record:";
            // 
            // lblLastTripStart
            // 
            this.lblLastTripStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLastTripStart.AutoSize = true;
            this.lblLastTripStart.Location = new System.Drawing.Point(4, 66);
            this.lblLastTripStart.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLastTripStart.Name = "lblLastTripStart";
            this.lblLastTripStart.Size = new System.Drawing.Size(98, 17);
            this.lblLastTripStart.TabIndex = 2;
            this.lblLastTripStart.Text = "Last Trip Start";
            // 
            // gbUnitInformation
            // 
            this.gbUnitInformation.Controls.Add(this.tableLayoutPanel2);
            this.gbUnitInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbUnitInformation.Location = new System.Drawing.Point(21, 320);
            this.gbUnitInformation.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbUnitInformation.Name = "gbUnitInformation";
            this.gbUnitInformation.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbUnitInformation.Size = new System.Drawing.Size(408, 309);
            this.gbUnitInformation.TabIndex = 1;
            this.gbUnitInformation.TabStop = false;
            this.gbUnitInformation.Text = "Unit Information";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel2.Controls.Add(this.txtMicroprocessVersionStdU2, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.lblMicroprocessVersionStdU2, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.lblTrailerID, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtTrailerID, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtMicroprocessVersionStd, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.lblMicroprocessVersionStd, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.lblUnitModelNo, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtUnitModelNumber, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblMicroprocessVersion, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.txtMicroprocessorSerial, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.lblUnitSerialNumber, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtUnitSerialNumber, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblMicroprocessorSerial, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.txtMicroprocessorSW, 1, 4);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(8, 39);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 7;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(392, 225);
            this.tableLayoutPanel2.TabIndex = 13;
            // 
            // txtMicroprocessVersionStdU2
            // 
            this.txtMicroprocessVersionStdU2.Enabled = false;
            this.txtMicroprocessVersionStdU2.Location = new System.Drawing.Point(258, 184);
            this.txtMicroprocessVersionStdU2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtMicroprocessVersionStdU2.Name = "txtMicroprocessVersionStdU2";
            this.txtMicroprocessVersionStdU2.Size = new System.Drawing.Size(128, 22);
            this.txtMicroprocessVersionStdU2.TabIndex = 13;
            this.txtMicroprocessVersionStdU2.Visible = false;
            // 
            // lblMicroprocessVersionStdU2
            // 
            this.lblMicroprocessVersionStdU2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMicroprocessVersionStdU2.AutoSize = true;
            this.lblMicroprocessVersionStdU2.Location = new System.Drawing.Point(4, 194);
            this.lblMicroprocessVersionStdU2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblMicroprocessVersionStdU2.Name = "lblMicroprocessVersionStdU2";
            this.lblMicroprocessVersionStdU2.Size = new System.Drawing.Size(157, 17);
            this.lblMicroprocessVersionStdU2.TabIndex = 14;
            this.lblMicroprocessVersionStdU2.Text = "Microprocessor SW U2:";
            this.lblMicroprocessVersionStdU2.Visible = false;
            // 
            // lblTrailerID
            // 
            this.lblTrailerID.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTrailerID.AutoSize = true;
            this.lblTrailerID.Location = new System.Drawing.Point(4, 6);
            this.lblTrailerID.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTrailerID.Name = "lblTrailerID";
            this.lblTrailerID.Size = new System.Drawing.Size(70, 17);
            this.lblTrailerID.TabIndex = 4;
            this.lblTrailerID.Text = "Trailer ID:";
            // 
            // txtTrailerID
            // 
            this.txtTrailerID.Enabled = false;
            this.txtTrailerID.Location = new System.Drawing.Point(258, 4);
            this.txtTrailerID.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtTrailerID.Name = "txtTrailerID";
            this.txtTrailerID.Size = new System.Drawing.Size(128, 22);
            this.txtTrailerID.TabIndex = 1;
            // 
            // txtMicroprocessVersionStd
            // 
            this.txtMicroprocessVersionStd.Enabled = false;
            this.txtMicroprocessVersionStd.Location = new System.Drawing.Point(258, 154);
            this.txtMicroprocessVersionStd.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtMicroprocessVersionStd.Name = "txtMicroprocessVersionStd";
            this.txtMicroprocessVersionStd.Size = new System.Drawing.Size(128, 22);
            this.txtMicroprocessVersionStd.TabIndex = 11;
            this.txtMicroprocessVersionStd.Visible = false;
            // 
            // lblMicroprocessVersionStd
            // 
            this.lblMicroprocessVersionStd.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMicroprocessVersionStd.AutoSize = true;
            this.lblMicroprocessVersionStd.Location = new System.Drawing.Point(4, 156);
            this.lblMicroprocessVersionStd.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblMicroprocessVersionStd.Name = "lblMicroprocessVersionStd";
            this.lblMicroprocessVersionStd.Size = new System.Drawing.Size(135, 17);
            this.lblMicroprocessVersionStd.TabIndex = 12;
            this.lblMicroprocessVersionStd.Text = "Microprocessor SW:";
            this.lblMicroprocessVersionStd.Visible = false;
            // 
            // lblUnitModelNo
            // 
            this.lblUnitModelNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUnitModelNo.AutoSize = true;
            this.lblUnitModelNo.Location = new System.Drawing.Point(4, 36);
            this.lblUnitModelNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblUnitModelNo.Name = "lblUnitModelNo";
            this.lblUnitModelNo.Size = new System.Drawing.Size(133, 17);
            this.lblUnitModelNo.TabIndex = 5;
            this.lblUnitModelNo.Text = "Unit Model Number:";
            // 
            // txtUnitModelNumber
            // 
            this.txtUnitModelNumber.Enabled = false;
            this.txtUnitModelNumber.Location = new System.Drawing.Point(258, 34);
            this.txtUnitModelNumber.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtUnitModelNumber.Name = "txtUnitModelNumber";
            this.txtUnitModelNumber.Size = new System.Drawing.Size(128, 22);
            this.txtUnitModelNumber.TabIndex = 0;
            // 
            // lblMicroprocessVersion
            // 
            this.lblMicroprocessVersion.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMicroprocessVersion.AutoSize = true;
            this.lblMicroprocessVersion.Location = new System.Drawing.Point(4, 126);
            this.lblMicroprocessVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblMicroprocessVersion.Name = "lblMicroprocessVersion";
            this.lblMicroprocessVersion.Size = new System.Drawing.Size(135, 17);
            this.lblMicroprocessVersion.TabIndex = 8;
            this.lblMicroprocessVersion.Text = "Microprocessor SW:";
            // 
            // txtMicroprocessorSerial
            // 
            this.txtMicroprocessorSerial.Enabled = false;
            this.txtMicroprocessorSerial.Location = new System.Drawing.Point(258, 94);
            this.txtMicroprocessorSerial.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtMicroprocessorSerial.Name = "txtMicroprocessorSerial";
            this.txtMicroprocessorSerial.Size = new System.Drawing.Size(128, 22);
            this.txtMicroprocessorSerial.TabIndex = 10;
            // 
            // lblUnitSerialNumber
            // 
            this.lblUnitSerialNumber.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblUnitSerialNumber.AutoSize = true;
            this.lblUnitSerialNumber.Location = new System.Drawing.Point(4, 66);
            this.lblUnitSerialNumber.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblUnitSerialNumber.Name = "lblUnitSerialNumber";
            this.lblUnitSerialNumber.Size = new System.Drawing.Size(131, 17);
            this.lblUnitSerialNumber.TabIndex = 6;
            this.lblUnitSerialNumber.Text = "Unit Serial Number:";
            // 
            // txtUnitSerialNumber
            // 
            this.txtUnitSerialNumber.Enabled = false;
            this.txtUnitSerialNumber.Location = new System.Drawing.Point(258, 64);
            this.txtUnitSerialNumber.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtUnitSerialNumber.Name = "txtUnitSerialNumber";
            this.txtUnitSerialNumber.Size = new System.Drawing.Size(128, 22);
            this.txtUnitSerialNumber.TabIndex = 9;
            // 
            // lblMicroprocessorSerial
            // 
            this.lblMicroprocessorSerial.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMicroprocessorSerial.AutoSize = true;
            this.lblMicroprocessorSerial.Location = new System.Drawing.Point(4, 96);
            this.lblMicroprocessorSerial.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblMicroprocessorSerial.Name = "lblMicroprocessorSerial";
            this.lblMicroprocessorSerial.Size = new System.Drawing.Size(149, 17);
            this.lblMicroprocessorSerial.TabIndex = 7;
            this.lblMicroprocessorSerial.Text = "Microprocessor Serial:";
            // 
            // txtMicroprocessorSW
            // 
            this.txtMicroprocessorSW.Enabled = false;
            this.txtMicroprocessorSW.Location = new System.Drawing.Point(258, 124);
            this.txtMicroprocessorSW.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtMicroprocessorSW.Name = "txtMicroprocessorSW";
            this.txtMicroprocessorSW.Size = new System.Drawing.Size(128, 22);
            this.txtMicroprocessorSW.TabIndex = 2;
            // 
            // gbDownloadMethod
            // 
            this.tplDownloadDataRecorder.SetColumnSpan(this.gbDownloadMethod, 2);
            this.gbDownloadMethod.Controls.Add(this.tableLayoutPanel1);
            this.gbDownloadMethod.Controls.Add(this.btnClose);
            this.gbDownloadMethod.Controls.Add(this.cmbTripStarts);
            this.gbDownloadMethod.Controls.Add(this.btnDownload);
            this.gbDownloadMethod.Controls.Add(this.btnCreate);
            this.gbDownloadMethod.Controls.Add(this.rbByDate);
            this.gbDownloadMethod.Controls.Add(this.rbByTrip);
            this.gbDownloadMethod.Controls.Add(this.rbSinceLastDownloadEvent);
            this.gbDownloadMethod.Controls.Add(this.rbLast30days);
            this.gbDownloadMethod.Controls.Add(this.rbAllData);
            this.gbDownloadMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDownloadMethod.Location = new System.Drawing.Point(21, 4);
            this.gbDownloadMethod.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbDownloadMethod.Name = "gbDownloadMethod";
            this.gbDownloadMethod.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbDownloadMethod.Size = new System.Drawing.Size(866, 308);
            this.gbDownloadMethod.TabIndex = 7;
            this.gbDownloadMethod.TabStop = false;
            this.gbDownloadMethod.Text = "Download Method";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.lblStartDate, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblEndDate, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.dtpEndDate, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.dtpStartDate, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(115, 174);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(267, 58);
            this.tableLayoutPanel1.TabIndex = 32;
            // 
            // lblStartDate
            // 
            this.lblStartDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Location = new System.Drawing.Point(4, 6);
            this.lblStartDate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(76, 17);
            this.lblStartDate.TabIndex = 0;
            this.lblStartDate.Text = "Start Date:";
            // 
            // lblEndDate
            // 
            this.lblEndDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.Location = new System.Drawing.Point(4, 35);
            this.lblEndDate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(71, 17);
            this.lblEndDate.TabIndex = 1;
            this.lblEndDate.Text = "End Date:";
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.CustomFormat = MMDDYY_FORMAT;
            this.dtpEndDate.Enabled = false;
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndDate.Location = new System.Drawing.Point(137, 33);
            this.dtpEndDate.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(124, 22);
            this.dtpEndDate.TabIndex = 12;
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.CustomFormat = MMDDYY_FORMAT;
            this.dtpStartDate.Enabled = false;
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartDate.Location = new System.Drawing.Point(137, 4);
            this.dtpStartDate.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(124, 22);
            this.dtpStartDate.TabIndex = 11;
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClose.Location = new System.Drawing.Point(497, 245);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(119, 28);
            this.btnClose.TabIndex = 31;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cmbTripStarts
            // 
            this.cmbTripStarts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTripStarts.FormattingEnabled = true;
            this.cmbTripStarts.Location = new System.Drawing.Point(180, 112);
            this.cmbTripStarts.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbTripStarts.Name = "cmbTripStarts";
            this.cmbTripStarts.Size = new System.Drawing.Size(200, 24);
            this.cmbTripStarts.TabIndex = 13;
            this.cmbTripStarts.SelectedIndexChanged += new System.EventHandler(this.cmbTripStarts_SelectedIndexChanged);
            // 
            // btnDownload
            // 
            this.btnDownload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDownload.Location = new System.Drawing.Point(371, 245);
            this.btnDownload.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(119, 28);
            this.btnDownload.TabIndex = 8;
            this.btnDownload.Text = "Download";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnCreate
            // 
            this.btnCreate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCreate.Location = new System.Drawing.Point(244, 245);
            this.btnCreate.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(119, 28);
            this.btnCreate.TabIndex = 9;
            this.btnCreate.Text = "Open Report";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // rbByDate
            // 
            this.rbByDate.AutoSize = true;
            this.rbByDate.Location = new System.Drawing.Point(23, 145);
            this.rbByDate.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbByDate.Name = "rbByDate";
            this.rbByDate.Size = new System.Drawing.Size(79, 21);
            this.rbByDate.TabIndex = 8;
            this.rbByDate.Text = "By Date";
            this.rbByDate.UseVisualStyleBackColor = true;
            this.rbByDate.CheckedChanged += new System.EventHandler(this.rbByDate_CheckedChanged);
            // 
            // rbByTrip
            // 
            this.rbByTrip.AutoSize = true;
            this.rbByTrip.Location = new System.Drawing.Point(23, 112);
            this.rbByTrip.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbByTrip.Name = "rbByTrip";
            this.rbByTrip.Size = new System.Drawing.Size(74, 21);
            this.rbByTrip.TabIndex = 5;
            this.rbByTrip.Text = "By Trip";
            this.rbByTrip.UseVisualStyleBackColor = true;
            this.rbByTrip.CheckedChanged += new System.EventHandler(this.rbByTrip_CheckedChanged);
            // 
            // rbSinceLastDownloadEvent
            // 
            this.rbSinceLastDownloadEvent.AutoSize = true;
            this.rbSinceLastDownloadEvent.Location = new System.Drawing.Point(23, 83);
            this.rbSinceLastDownloadEvent.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbSinceLastDownloadEvent.Name = "rbSinceLastDownloadEvent";
            this.rbSinceLastDownloadEvent.Size = new System.Drawing.Size(201, 21);
            this.rbSinceLastDownloadEvent.TabIndex = 9;
            this.rbSinceLastDownloadEvent.Text = "Since Last Download Event";
            this.rbSinceLastDownloadEvent.UseVisualStyleBackColor = true;
            this.rbSinceLastDownloadEvent.CheckedChanged += new System.EventHandler(this.rbSinceLastDownloadEvent_CheckedChanged);
            // 
            // rbLast30days
            // 
            this.rbLast30days.AutoSize = true;
            this.rbLast30days.Location = new System.Drawing.Point(23, 52);
            this.rbLast30days.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbLast30days.Name = "rbLast30days";
            this.rbLast30days.Size = new System.Drawing.Size(110, 21);
            this.rbLast30days.TabIndex = 7;
            this.rbLast30days.Text = "Last 30 days";
            this.rbLast30days.UseVisualStyleBackColor = true;
            this.rbLast30days.CheckedChanged += new System.EventHandler(this.rbLast30days_CheckedChanged);
            // 
            // rbAllData
            // 
            this.rbAllData.AutoSize = true;
            this.rbAllData.Checked = true;
            this.rbAllData.Location = new System.Drawing.Point(23, 23);
            this.rbAllData.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbAllData.Name = "rbAllData";
            this.rbAllData.Size = new System.Drawing.Size(78, 21);
            this.rbAllData.TabIndex = 6;
            this.rbAllData.TabStop = true;
            this.rbAllData.Text = "All Data";
            this.rbAllData.UseVisualStyleBackColor = true;
            this.rbAllData.CheckedChanged += new System.EventHandler(this.rbAllData_CheckedChanged);
            // 
            // DataRecorderDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(895, 644);
            this.Controls.Add(this.tplDownloadDataRecorder);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "DataRecorderDownload";
            this.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.Text = "Data Recorder Download";
            this.Load += new System.EventHandler(this.DataRecorderDownload_Load);
            this.ParentChanged += new System.EventHandler(this.DataRecorderDownload_ParentChanged);
            this.tplDownloadDataRecorder.ResumeLayout(false);
            this.gbRecorderInformation.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.gbUnitInformation.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.gbDownloadMethod.ResumeLayout(false);
            this.gbDownloadMethod.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
