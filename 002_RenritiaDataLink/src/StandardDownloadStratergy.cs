/*
 * Downloads recorded data from a recorder over a message link and rebuilds it as a stream of
 * delimited records. ProcessExtraction resets the shared state and starts a thread running
 * StartExtraction. That method steps DataExtraction's state machine four times per thread, then
 * hands on to a new thread until Extracting is cleared. Each fetched record arrives as numbered
 * blocks held in t13, and the Write* methods turn those blocks into byte arrays appended to
 * listByteArray. On completion the arrays are joined into one MemoryStream and handed to
 * SaveComplete; ExtractFromCard separately filters a stored file by date.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Renritia.Communication;
using Renritia.Common;
using Resources = Renritia.Common.Resources;

namespace Renritia.DataLink
{
    /// <summary>
    /// All download state lives in instance fields shared by the threads this class starts: the
    /// current state, the record counters, the block table t13, the per-sensor tables and the
    /// output list. Nothing here locks them.
    /// </summary>
    public class StandardDownloadStratergy : DownloadStrategy
    {
        #region Constants and Type Definitions
        #region constants

        const string DATAMAN_VERSION_DATE = "03SEP04 14:16";
        const string DATAMAN_VERSION_MAJOR = "03";
        const string DATAMAN_VERSION_MINOR = "00";
        const string DATAMAN_VERSION_DEBUG = "00";
        const string REEFERMAN_VERSION_DATE = "17JULY08  10:30";
        const string REEFERMAN_VERSION_MAJOR = "03";
        const string REEFERMAN_VERSION_MINOR = "07";
        const string REEFERMAN_VERSION_DEBUG = "00";

        short DSN_TYPE = 0;
        short DSN_SIZE = 9;

        short DSR_TYPE = 1;
        short DSR_SIZE = 6;

        short TRCK_TRLR_ID_TYPE = 2;
        short TRCK_TRLR_ID_SIZE = 12;

        short CNTRL_SER_NO_TYPE = 3;
        short CNTRL_SER_NO_SIZE = 7;

        short CNTRL_SW_REV_TYPE = 4;
        short CNTRL_SW_REV_SIZE = 9;

        short CNTRL_ATM_SR_TYPE = 5;
        short CNTRL_ATM_SR_SIZE = 9;

        short SYSTEM_TYPE = 6;
        short SYSTEM_SIZE = 2;

        short EXTRACT_BY_TYPE = 7;
        short EXTRACT_BY_SIZE = 37;

        short DATE_1ST_EXT_TYPE = 8;
        short DATE_1ST_EXT_SIZE = 3;

        short DATE_LAST_EXT_TYPE = 9;
        short DATE_LAST_EXT_SIZE = 3;

        short DATE_ACCESS_TYPE = 10;
        short DATE_ACCESS_SIZE = 3;

        short TRIP_START_TYPE = 11;
        short TRIP_START_SIZE = 3;

        short PROPE_CAL_TYPE = 12;
        short PROPE_CAL_SIZE = 30;

        short CONTRL_CONFIG_TYPE = 13;
        short CONTRL_CONFIG_SIZE = 4;

        short FUNC_PARM_TYPE = 14;
        short FUNC_PARM_SIZE = 4;

        short COMMENT_TYPE = 15;
        short COMMENT_SIZE = 230;

        /// <summary>
        /// Output buffer: every Write* method appends pieces in the exact order they must appear in
        /// the stream, and CreateTheGlobalMemoryStream concatenates them. Appending in a different
        /// order changes the layout of the produced data.
        /// </summary>
        List<byte[]> listByteArray = new List<byte[]>();
        List<byte[]> listCrticalInfo = new List<byte[]>();

        /// <summary>
        /// Set by ProcessExtraction from the configured date unit, choosing between the day-first
        /// and month-first parsing formats in the message resources.
        /// </summary>
        string dateFormat = string.Empty;
        string SwRevisionPack = string.Empty;

        #region Extract state values, for extract state
        /// <summary>
        /// Length of every t13 slot and dataBuf copy, and of DCX_ENHHEADERSUB.str. Array.Copy into
        /// a slot throws if a downloaded block is longer than this.
        /// </summary>
        const int TEMP_BUF_SIZE = 255;
        /// <summary>
        /// Values of ExtractionState that drive the switch in DataExtraction: GETNUMRECORDS leads
        /// through RequestRecord to WAIT_FOR_READY, which goes to REQUESTRECORD or COMPLETE. ERROR
        /// is set only when numCommErrs exceeds MAX_COMM_ERRS.
        /// </summary>
        const int EXT_STATE_GETNUMRECORDS = 0;
        const int EXT_STATE_REQUESTRECORD = 1;
        const int EXT_STATE_WAIT_FOR_READY = 2;
        const int EXT_STATE_COMPLETE = 3;
        const int EXT_STATE_ERROR = 5;
        /// <summary>
        /// Every helper called from the state machine returns EXT_STATEMACHINE_IDLE, which
        /// DataExtraction stores in extractStatus.
        /// </summary>
        const int EXT_STATEMACHINE_IDLE = 1;
        const int EXT_STATEMACHINE_BUSY = 2;
        #endregion

        #region extraction stat window index values
        /// <summary>
        /// Index values for lines of an extraction status display.
        /// </summary>
        const int STATE_STATLINE = 1;
        const int STATUS_STATLINE = 2;
        const int TYPE_STATLINE = 3;
        const int TRACE_STATLINE = 4;
        #endregion

        #region ReeferMan supplied information indexes
        /// <summary>
        /// Sensor index numbers compared in WriteConfigRecord. 162 is 0xA2 and 163 is 0xA3, the
        /// values that 0x9D + n gives for local sensor positions n = 5 and n = 6.
        /// </summary>
        const int INDEX_DOOR = 162;
        const int INDEX_FUEL = 163;
        #endregion
        #endregion constants
        #endregion
        #region Private Members
        /// <summary>
        /// Time of day in seconds, taken by StartExtraction to measure how long ago the last cancel
        /// or completion happened.
        /// </summary>
        private double currentTime = 0;

        /// <summary>
        /// parentThread runs the first StartExtraction. Each chained StartExtraction runs on
        /// workerThread, whose reference is replaced at every hand-off, so ClearResources can reach
        /// only the latest chained thread.
        /// </summary>
        private Thread parentThread = null;
        private Thread workerThread = null;
        /// <summary>
        /// Sum of the bytes of blocks 2 and up read by ReadRecord. It is reported through
        /// BytesTransferred after every step and reset by ProcessExtraction.
        /// </summary>
        private int totalBytes = 0;

        /// <summary>
        /// Keeps StartExtraction stepping and chaining threads. It is cleared on completion and by
        /// the error handler in DataExtraction.
        /// </summary>
        private bool Extracting;
        /// <summary>
        /// Time of day in seconds of the last cancel (ClearResources) or completion
        /// (EXT_STATE_COMPLETE). A value of 0 means neither has happened yet, so StartExtraction
        /// skips its wait.
        /// </summary>
        private double clickOnCancelTime;
        /// <summary>
        /// Record range set from outside this class; because they are static, all instances share
        /// them. GETNUMRECORDS copies them into currentRecord and endRecord, and the progress
        /// percentage divides by their span plus one.
        /// </summary>
        public static short DLstartRecordNum;
        public static short DLendRecordNum;

        private DateTime startDate;
        /// <summary>
        /// Date from which Network Download is to be started
        /// </summary>
        public override DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        private DateTime endDate;
        /// <summary>
        /// Date till which Network Download is to be done
        /// </summary>
        public override DateTime EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        private DateTime firstRecord;
        /// <summary>
        /// First record of the dataman to show in download form start date label
        /// </summary>
        public override DateTime FirstRecord
        {
            get { return firstRecord; }
            set { firstRecord = value; }
        }

        private DateTime lastRecord;
        /// <summary>
        /// Last record of the dataman to show in download form start date label
        /// </summary>
        public override DateTime LastRecord
        {
            get { return lastRecord; }
            set { lastRecord = value; }
        }

        private DateTime lastTripStart;
        /// <summary>
        /// Last trip start date
        /// </summary>
        public override DateTime LastTripStart
        {
            get { return lastTripStart; }
            set { lastTripStart = value; }
        }

        private DateTime lastDownload;
        /// <summary>
        /// Last Download time done by this dataman
        /// Not used in case of Elf dataman, But it required to implement abstract class
        /// </summary>
        public override DateTime LastDownload
        {
            get { return lastDownload; }
            set { lastDownload = value; }
        }

        /// <summary>
        /// Download Type, Network or Standalone
        /// </summary>
        private int dataDownloadType;
        /// <summary>
        /// Download Type, Network or Standalone 
        /// </summary>
        public override int DataDownloadType
        {
            get { return dataDownloadType; }
            set { dataDownloadType = value; }
        }

        /// <summary>
        /// Current state of the machine in DataExtraction. It is written by DataExtraction itself,
        /// by RequestRecord and by GetStatus.
        /// </summary>
        private int extractionState;
        /// <summary>
        /// Extraction state of the Dataman
        /// </summary>
        public override int ExtractionState
        {
            get { return extractionState; }
            set { extractionState = value; }
        }

        private bool islastDownloadExists;
        /// <summary>
        /// Checks for the last downloaded records present in the dataman 
        /// </summary>
        public override bool isLastDownload
        {
            get { return islastDownloadExists; }
            set { islastDownloadExists = value; }
        }

        private short dataDownloadPath = 0;
        /// <summary>
        /// Data Download path / Source, ie. From Network or from Standalone
        /// </summary>
        public override short DataDownloadPath
        {
            get { return dataDownloadPath; }
            set { dataDownloadPath = value; }
        }
        #region constants

        #region connection status values
        /// <summary>
        /// Used both as the message table for record requests and status polls, and as the type of
        /// the enhanced header record. ReadRecord adds 1 to it to reach the table holding the
        /// record blocks.
        /// </summary>
        const int ENH_HEADER_REC_ID = 12;

        #endregion

        /// <summary>
        /// Record type ids. WriteHeader writes 0, WriteConfigRecord 1, WriteData 2, WriteEnhHeader
        /// 12 and WriteSetPoint 14 as literals. HEADER_REC_LEN 298 matches the bytes WriteHeader
        /// appends after its record head: 8 + 11 + 4 × 3 + 31 + 2 + 4 + 230.
        /// </summary>
        const int CONFIG_REC_ID = 1;
        const int DAILY_DATA_REC_ID = 2;
        const int HEADER_REC_ID = 0;
        const int HEADER_REC_LEN = 298;
        const int SETPTS_REC_ID = 14;
        const int DATA_EXTRACT_EVENT_ID = 142;
        #endregion constants
        #region type definitions
        /// <summary>
        /// Six packed bytes read from table 3 block 1 during GETNUMRECORDS. Its dayofmonth, month
        /// and year fields give the last-extract date in both headers when dataDownloadType is 3.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DL_TIMEDATE
        {
            public byte hour;
            public byte minute;
            public byte dayofweed;
            public byte month;
            public byte dayofmonth;
            public byte year;
        }

        /// <summary>
        /// Only the status field is used, by GetStatus, to hold the single byte it polls.
        /// </summary>
        private StandardDownloadStratergy.DL_REQ_STATUS pReqStatus;
        StandardDownloadStratergy.DL_INTERROGATION_RECORD pInterrogationHeader;
        StandardDownloadStratergy.DL_DESCRIPTION_HEADER DescriptionHeader;
        StandardDownloadStratergy.DL_RECORDING_INFO RecordingInfo;
        StandardDownloadStratergy.DL_CURRENT_NETWORK_DATA NetworkData;
        StandardDownloadStratergy.DL_TIMEDATE timedate;
        #region Dataman files
        /// <summary>
        /// Set by WriteConfigRecord. Every logged packet carries one leading time byte on top of
        /// these sensor bytes, so WriteData and GetSensorPacket use SensorPacketSize + 1 as the
        /// packet length.
        /// </summary>
        ushort SensorPacketSize; 						/* Size of 1 packet of log sensor data */
        /// <summary>
        /// Must be set by WriteConfigRecord before WriteData and WriteLoggingInterval use it;
        /// ReadRecord calls them in that order for each record.
        /// </summary>
        byte NumberOfSensors; 							/* Number of Logging sensors */
        #endregion

        #region ReeferMan files
        /// <summary>
        /// Fifteen packed bytes read from t13 slot 3, with the date stored month first.
        /// WriteSetPoint takes the setpoints from it and WriteData takes the record date.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct T13B3_RecordHdr
        {
            public short ConfigHeaderAddr;
            public TriByteDate_mdy Date;
            public short Setpoint;
            public short Remote1Set;
            public short Remote2Set;
            public short LenSensData;
            public short LenEvntData;
        }
        /// <summary>
        /// Packed from t13 slot 4. The fields before LclSensCnfg take 2 + 12 + 6 + 8 + 3 = 31
        /// bytes, so LclSensCnfg starts at byte 31 and NetSensCnfg at byte 39. WriteConfigRecord
        /// reads these two offsets directly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct T13B4_SensCnfigHeadr
        {
            public short ConfHeaderAddr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TrkTlrIDnu;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] ContrlrSerNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] CntrlSWrev;
            public byte CntrlrAddr;
            public byte ConfOption;
            public byte LogIntvl;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] LclSensCnfg;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] NetSensCnfg;
            public byte LclSensLogType;
            public byte NetSensLogType;
            public short LclSensAlrmFlag;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] EventCnfgMask;
        }

        /// <summary>
        /// Head written in front of every record: the delimiter chars, the record type, the byte
        /// count that follows and a key. With the default Ansi marshaling each char takes one byte,
        /// so the head is 13 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DLRecordHeaderType
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] delimiter;
            public ushort type;
            public ushort size;
            public UInt32 key;
        }

        /// <summary>
        /// Head of the enhanced header record. numfields is 16 in WriteEnhHeader, and recsize
        /// counts numfields plus all the field bytes that follow.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DCX_ENHHEADER
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] delimiter;
            public UInt16 type;
            public UInt16 recsize;
            public UInt32 key;
            public UInt16 numfields;
        }
        /// <summary>
        /// One enhanced-header field. WriteField unpacks the whole struct but keeps only the 4
        /// bytes of type and len plus the payload bytes actually copied into str.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DCX_ENHHEADERSUB
        {
            public Int16 type;
            public Int16 len;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = TEMP_BUF_SIZE)]
            public char[] str;
        }
        /// <summary>
        /// Fixed part is 2 + 1 + 1 + 11 + 8 + 8 + 1 = 32 bytes, followed by 20 four-byte sensor
        /// slots. WriteConfigRecord emits only 32 + 4 × NumSensors bytes of it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DCX_ConfHeadr
        {
            public Int16 conf_index;
            public byte conf_type;
            public byte log_interv;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
            public char[] UnitId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] Cont_ser;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] CA_sernum;
            public byte NumSensors;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public DCX_CH_sensdef[] sensor;
        }
        /// <summary>
        /// One 4-byte sensor definition inside DCX_ConfHeadr, filled for each counted sensor in
        /// WriteConfigRecord.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DCX_CH_sensdef
        {
            public byte indexNum;
            public byte sensorFmt;
            public byte avgType;
            public byte offset;
        }

        /// <summary>
        /// Eleven-byte body start of a daily record, with the date stored day first. WriteData
        /// copies the date field by field from the month-first record header.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DCX_DailyRec
        {
            public TriByteDate_dmy Date;
            public Int16 inter_setpnt;
            public Int16 config_id;
            public Int16 evnt_buf_siz;
            public Int16 sens_buf_siz;
        }
        /// <summary>
        /// Five-byte head of each logging interval written by WriteLoggingInterval.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DCX_LogIntHdr
        {
            public byte id;
            public byte hour;
            public byte min;
            public byte len;
            public byte numsens;
        }

        /// <summary>
        /// Day-first three-byte date used in the output records. The same bytes are read from the
        /// month-first TriByteDate_mdy by field name, so the order is converted when copied.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TriByteDate_dmy
        {
            public byte day;
            public byte month;
            public byte year;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TriByteDate_mdy
        {
            public byte month;
            public byte day;
            public byte year;
        }

        #endregion
        #endregion

        /// <summary>
        /// currentRecord is the next record to request and endRecord the last one. GetStatus
        /// advances currentRecord and finishes once it passes endRecord.
        /// </summary>
        short currentRecord;
        short endRecord;
        int extractStatus;
        /// <summary>
        /// t13 slot numbers of one record: 1 holds the interrogation data, 3 the record header, 4
        /// the sensor configuration and 5 the sensor formats. WriteData reads 6 to 18 as sensor log
        /// blocks and 19 to 25 as event blocks.
        /// </summary>
        int T13_SENSFMT_BLOCK = 5;
        const int DLSTAT_READY = 1;
        const int DLSTAT_IDLE = 2;
        /// <summary>
        /// Reset to 0 by every helper. DataExtraction switches to EXT_STATE_ERROR once it exceeds
        /// MAX_COMM_ERRS.
        /// </summary>
        int numCommErrs;
        int MAX_COMM_ERRS = 20;
        /// <summary>
        /// Number of TruckTrailerID bytes (out of 12) copied into the header and configuration
        /// records.
        /// </summary>
        const int INT_HDR_ID_LEN = 11;
        const int INT_HDR_DR_SER_LEN = 8;
        const int T13_INTERROG_BLOCK = 1;
        int T13_CONFIG_BLOCK = 4;
        int T13_RECORD_BLOCK = 3;
        /// <summary>
        /// Per-sensor tables indexed by sensor number k, filled by WriteConfigRecord and read by
        /// WriteLoggingInterval. Sixteen entries cover the most sensors it can count, eight local
        /// plus eight network.
        /// </summary>
        byte[] SensFmt = new byte[16];
        byte[] SensOfst = new byte[16];
        byte[] SensSize = new byte[16];
        /// <summary>
        /// Read cursor over the sensor log blocks used by GetSensorPacket: the t13 slot number and
        /// the byte offset within it. WriteData resets it to slot 6, offset 0 for each record.
        /// </summary>
        int SensPackBlock = 0;
        int SensPackOffset = 0;
        /// <summary>
        /// Shared scratch buffer. Each read call replaces it through its out parameter, and
        /// RequestRecord replaces it with a 2-byte command.
        /// </summary>
        byte[] dataBuf = new byte[TEMP_BUF_SIZE];

        ArrayList mainArray = new ArrayList();

        #region REEFERMAN Files globals
        /// <summary>
        /// Holds the next t13 block when a sensor packet spans two blocks in GetSensorPacket.
        /// </summary>
        byte[] temporaryArray = new byte[TEMP_BUF_SIZE];
        /// <summary>
        /// Slot i holds block i of the record being read. ProcessExtraction adds 255 placeholder
        /// entries so that indexes up to 25 exist, and ReadRecord replaces slots 0 to 24 with
        /// zeroed 255-byte arrays for each record.
        /// </summary>
        ArrayList t13 = new ArrayList();
        /// <summary>
        /// Setpoint of the current record, stored by WriteSetPoint and written by WriteData into
        /// the daily record's inter_setpnt.
        /// </summary>
        ushort lastsetpnt = 0;

        #endregion
        #endregion private members
        #region Public Functions

        /// <summary>
        /// Intiates the Extraction process of the all files
        /// </summary>
        public override void ProcessExtraction()
        {
            AuditHandler.Trace("Enter : ProcessExtraction");

            // set date format accordingly
            if (Common.Members.DateUnit.Equals(Common.Enumerations.Date.DD_MM_YYYY))
            {
                dateFormat = Resources.MessageResource.DDMMYYYYFormatForParsing;
            }
            else
            {
                dateFormat = Resources.MessageResource.MMDDYYYYFormatForParsing;
            }
            // Resetting here prepares a fresh run: thefirst makes the next ReadRecord write the
            // enhanced header and header again, and the state restarts at GETNUMRECORDS.
            Extracting = true;
            this.ExtractionState = EXT_STATE_GETNUMRECORDS;
            listByteArray.Clear();
            listCrticalInfo.Clear();
            totalBytes = 0;
            thefirst = true;
            // t13 is an ArrayList, so its slots must exist before ReadRecord and WriteData assign
            // or read them by index up to 25.
            for (int i = 0; i < TEMP_BUF_SIZE; i++)
            {
                byte[] byteArr = { 0 };
                t13.Add(byteArr);
            }
            // The extraction runs off the calling thread and this method returns at once.
            // Progress, completion and failure arrive only through the events.
            ThreadStart starter = new ThreadStart(StartExtraction);
            parentThread = new Thread(starter);
            parentThread.Start();

            AuditHandler.Trace("Exit : ProcessExtraction");
        }

        public override void ProcessHeaderInfo(char[] softwareRevision)
        {
        }
        /// <summary>
        /// Closes the opened resources of the downloader and frees all the memory of the
        /// instances of the downloader module
        /// </summary>
        public override void ClearResources()
        {
            AuditHandler.Trace("Enter : ClearResources");
            // Records the stop time so that a following StartExtraction waits out the gap before
            // talking to the device again.
            clickOnCancelTime = System.DateTime.Now.TimeOfDay.TotalSeconds;
            listByteArray.Clear();
            listCrticalInfo.Clear();
            // On the .NET Framework, Abort raises ThreadAbortException in the target thread.
            // DataExtraction rethrows it instead of treating it as a failure.
            if (parentThread != null && parentThread.IsAlive)
            {
                parentThread.Abort();
            }
            if (workerThread != null && workerThread.IsAlive)
            {
                workerThread.Abort();
            }
            AuditHandler.Trace("Exit : ClearResources");
        }

        /// <summary>
        /// This function  loads the recorder informations, First record, Last trip start and last record.
        /// Not used in case of ELF dataman
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
        public override void LoadRecorderInfo(ISection recorderInfo)
        {

            AuditHandler.Trace("Enter : LoadRecorderInfo");

            // Reads 12 bytes from table 5 block 3, the packed size of DL_RECORDING_INFO (5 + 2 + 2
            // + 3), and turns the first-record and last-trip dates into DateTime values.
            DL_RECORDING_INFO temp = new DL_RECORDING_INFO();
            int year = 0;
            CMessage cMessage = new CMessage();
            cMessage.table = 5;
            cMessage.block = 3;
            cMessage.offset = 0;
            cMessage.messageLength = 12;
            byte[] buffer = new byte[12];

            StandardMessageType.DLRead(cMessage, out buffer);
            temp = (StandardDownloadStratergy.DL_RECORDING_INFO)Members.Pack(buffer, temp.GetType());

            year = GetActualYear(temp.firstRecord_yy);
            // DateTime throws ArgumentOutOfRangeException when the stored month or day is 0 or out
            // of range, so an unset recorder date ends this call with an exception.
            DateTime fRecord = new DateTime(year, (int)temp.firstRecord_mm, (int)temp.firstRecord_dd, 0, 0, 0);
            this.firstRecord = fRecord;

            year = GetActualYear(temp.lastTripStart_yy);
            DateTime lTripStart = new DateTime(year, (int)temp.lastTripStart_mm, (int)temp.lastTripStart_dd, (int)temp.lastTripStart_HH, (int)temp.lastTripStart_MM, 0);
            this.lastTripStart = lTripStart;

            // Second read: 6 bytes from table 3 block 1, packed as DL_TIME. The controller's
            // current date at midnight becomes both EndDate and LastRecord.
            DL_TIME timeDate = new DL_TIME();
            cMessage = new CMessage();
            cMessage.table = 3;
            cMessage.block = 1;
            cMessage.offset = 0;
            cMessage.messageLength = 6;
            buffer = new byte[12];

            StandardMessageType.DLRead(cMessage, out buffer);
            timeDate = (DL_TIME)Members.Pack(buffer, timeDate.GetType());

            year = GetActualYear(timeDate.year);
            DateTime cDate = new DateTime(year, (int)timeDate.month, (int)timeDate.day, 0, 0, 0);
            this.EndDate = cDate;
            this.LastRecord = cDate;
            AuditHandler.Trace("Exit : LoadRecorderInfo");
        }

        /// <summary>
        /// Two-digit year pivot: values below 80 fall in the 2000s and the rest in the 1900s. For
        /// example, 5 gives 2005 and 85 gives 1985.
        /// </summary>
        private int GetActualYear(int ipYear)
        {
            int opYear = 0;
            if (ipYear < 80)
            {
                opYear = ipYear + 2000;
            }
            else
            {
                opYear = ipYear + 1900;
            }
            return opYear;
        }

        /// <summary>
        /// This function gets the Extraction summary information of the provided device
        /// </summary>
        /// <param name="device">Device</param>
        /// <returns></returns>
        public override List<DownloadMembers.EXTRACTION_SUMMARY_INFO> GetExtractionSummaryInfo(DeviceInfo device)
        {
            // No summary list is produced here; callers get null.
            return null;
        }
        /// <summary>
        /// This function Extracts the .f1 file into the folder specified in the savefilename.
        /// The extraction holds .dcx records (field id, seconds since 1970, payload length,
        /// payload): the last power up dated before StartDate is written first, then the records
        /// dated inside StartDate..EndDate. Nothing is written, and false is returned, when no
        /// record lies in the range.
        /// </summary>
        /// <param name="extractionFileName">.f1 file name</param>
        /// <param name="summaryInfo">Extraction summary information</param>
        /// <param name="saveFileName">Save file name where the extracted file to be saved</param>
        /// <returns></returns>
        public override bool ExtractFromCard(string extractionFileName, ref DownloadMembers.EXTRACTION_SUMMARY_INFO summaryInfo, string saveFileName)
        {
            byte[] bArr = File.ReadAllBytes(extractionFileName);
            byte[] powerUp = new byte[0];
            MemoryStream records = new MemoryStream();
            // Each record is a 6-byte head (id, 4-byte seconds, payload length) plus its payload,
            // so the next record starts 6 + length bytes later. A length of 10 at i moves i on by
            // 16, and the loop stops once fewer than 6 bytes remain.
            for (int i = 0; i + 6 <= bArr.Length; i += 6 + bArr[i + 5])
            {
                // A last record whose payload runs past the end of the file is cut to the bytes
                // that remain.
                byte[] record = new byte[Math.Min(6 + bArr[i + 5], bArr.Length - i)];
                Array.Copy(bArr, i, record, 0, record.Length);
                // BitConverter reads the four seconds bytes in the machine's byte order, which is
                // little-endian on x86 and x64.
                DateTime time = Utilities.ManagedDateTimeConvertor(BitConverter.ToUInt32(bArr, i + 1));
                // In-range records are kept in file order, whatever their id. An id-0 record dated
                // before StartDate replaces any earlier one, and records after EndDate are
                // dropped.
                if (time >= StartDate && time <= EndDate)
                    records.Write(record, 0, record.Length);
                else if (bArr[i] == 0 && time < StartDate)
                    powerUp = record;
            }
            if (records.Length == 0)
                return false;
            // FileMode.Create overwrites an existing file of that name. The power-up record, when
            // found, goes in front of the in-range records.
            FileStream fsNew = new FileStream(saveFileName, FileMode.Create);
            fsNew.Write(powerUp, 0, powerUp.Length);
            records.WriteTo(fsNew);
            fsNew.Close();
            return true;
        }
        /// <summary>
        /// Donwload type changing event handler
        /// </summary>
        public override event UpdateDownloadStatus OnDownloadTypeChange
        {
            // The accessors store nothing, so subscribing to this event has no effect.
            add
            {
            }
            remove
            {
            }
        }
        /// <summary>
        /// Donwload percentage changing event handler
        /// Handling definition file in ELF dataman
        /// </summary>
        public override event UpdateDownloadStatus PercentageDownloaded;
        /// <summary>
        /// Notifying bytes of data transferred
        /// Handling CSE file in ELF Dataman
        /// </summary>
        public override event UpdateDownloadStatus BytesTransferred;
        /// <summary>
        /// Notifying Trip starts changed
        /// Not used in ELF Dataman
        /// </summary>
        public override event UpdateDownloadStatus TripStarts
        {
            // As with OnDownloadTypeChange, subscribers are discarded here.
            add
            {
            }
            remove
            {
            }
        }
        /// <summary>
        /// Old status notification handler
        /// Handling Extracting trace
        /// </summary>
        public override event UpdateDownloadStatus ExtractionStatus;
        /// <summary>
        /// Save complete handling event
        /// </summary>
        public override event SavedFileHandler SaveComplete;
        /// <summary>
        /// Evenet notification when form close
        /// </summary>
        public override event FormCloseHandler OnFormClose;

        #endregion
        #region Private Functions
        #region public functions
        private void StartExtraction()
        {
            try
            {
                //Start the Stratergy Extraction and Save the Extracted file
                AuditHandler.Trace("Enter: StartExtraction");
                // After a cancel or a completion, a new extraction waits until 11 seconds have
                // passed since then. Example: 4 seconds elapsed gives a further 7000 ms sleep.
                // Both are times of day, so the gap is taken across midnight too.
                if (clickOnCancelTime > 0)
                {
                    currentTime = DateTime.Now.TimeOfDay.TotalSeconds;
                    double time = Math.Round((currentTime - clickOnCancelTime + 86400) % 86400, 0);
                    int time1 = int.Parse(time.ToString());
                    if (time1 < 11)
                    {
                        time1 = 11 - time1;
                        time1 = time1 * 1000;
                        Thread.Sleep(time1);
                    }
                }

                // Each thread runs at most four state-machine steps. A step can finish the run, so
                // Extracting is checked again before each one.
                for (int i = 0; i < 4; i++)
                {
                    if (Extracting)
                    {
                        DataExtraction();
                    }
                }

                // While extraction continues, the same method starts on a new thread and this one
                // ends. Each new run repeats the delay check above.
                if (Extracting)
                {
                    ThreadStart starter = new ThreadStart(StartExtraction);
                    workerThread = new Thread(starter);
                    workerThread.Start();
                }
                else
                {

                    // Stop path: the form-close event is raised first and the threads are aborted
                    // afterwards. When this runs on one of those threads, aborting it ends the
                    // method at that point.
                    if ((OnFormClose) != null)
                    {
                        OnFormClose();
                    }
                    if (parentThread != null && parentThread.IsAlive)
                    {
                        parentThread.Abort();
                    }
                    if (workerThread != null && workerThread.IsAlive)
                    {
                        workerThread.Abort();
                    }
                }
                AuditHandler.Trace("Exit: StartExtraction");
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region Private Functions

        /// <summary>
        /// This method Extracts the Data from the Control of the dataman.
        /// 
        /// </summary>
        private void DataExtraction()
        {
            try
            {
                // Reset before each step; the called helper's return value replaces it.
                this.extractStatus = EXT_STATEMACHINE_IDLE;

                //Max connection try is crossed
                if (this.numCommErrs > this.MAX_COMM_ERRS)
                {
                    // Above 20 errors the switch takes the ERROR branch, which does nothing
                    // further.
                    this.ExtractionState = EXT_STATE_ERROR;
                }

                CMessage cMessage = new CMessage();
                byte[] buffer = new byte[TEMP_BUF_SIZE];
                switch (ExtractionState)
                {
                    #region Extraction State

                    // First step: read four blocks describing the recorder (description header,
                    // controller time, recording info, network data) into fields used later by the
                    // header writers, then request the first record.
                    case EXT_STATE_GETNUMRECORDS:
                        DL_DESCRIPTION_HEADER temp = new DL_DESCRIPTION_HEADER();
                        cMessage.table = 5;
                        cMessage.block = 1;
                        cMessage.offset = 0;
                        cMessage.messageLength = (byte)Members.GetSize(temp);
                        // The out parameter replaces the shared dataBuf, so buffer and dataBuf
                        // refer to the same array here.
                        StandardMessageType.DLDownloadRead(cMessage, out dataBuf);
                        buffer = dataBuf;
                        DescriptionHeader = (StandardDownloadStratergy.DL_DESCRIPTION_HEADER)Members.Pack(buffer, DescriptionHeader.GetType());

                        cMessage = null;
                        cMessage = new CMessage();
                        cMessage.table = 3;
                        cMessage.block = 1;
                        cMessage.offset = 0;
                        // The length is the 6-byte packed size of DL_TIMEDATE.
                        cMessage.messageLength = (byte)Members.GetSize(timedate);
                        StandardMessageType.DLDownloadRead(cMessage, out buffer);
                        timedate = (DL_TIMEDATE)Members.Pack(buffer, timedate.GetType());

                        cMessage = null;
                        cMessage = new CMessage();
                        cMessage.table = 5;
                        cMessage.block = 3;
                        cMessage.offset = 0;
                        cMessage.messageLength = (byte)Members.GetSize(temp);
                        StandardMessageType.DLDownloadRead(cMessage, out buffer);
                        RecordingInfo = (DL_RECORDING_INFO)Members.Pack(buffer, RecordingInfo.GetType());

                        cMessage = null;
                        cMessage = new CMessage();
                        cMessage.table = 5;
                        cMessage.block = 6;
                        cMessage.offset = 0;
                        // NetworkData supplies the trailer id, controller id, software revision,
                        // control configuration and functional parameters written into the
                        // headers.
                        cMessage.messageLength = (byte)Members.GetSize(NetworkData);
                        StandardMessageType.DLDownloadRead(cMessage, out buffer);
                        NetworkData = (DL_CURRENT_NETWORK_DATA)Members.Pack(buffer, NetworkData.GetType());

                        // The static range is copied here, so a change to it after this step does
                        // not move the end of the current run.
                        this.currentRecord = DLstartRecordNum;
                        this.endRecord = DLendRecordNum;
                        if (ExtractionStatus != null)
                        {
                            ExtractionStatus(Resources.MessageResource.DownloadSearchingInfo);
                        }
                        // Sends the request for the first record and moves the state to
                        // WAIT_FOR_READY.
                        this.extractStatus = RequestRecord(this.currentRecord);
                        break;
                    case EXT_STATE_REQUESTRECORD:
                        if (ExtractionStatus != null)
                        {
                            ExtractionStatus(Resources.MessageResource.DownloadSearchingInfo);
                        }

                        this.extractStatus = RequestRecord(this.currentRecord);
                        break;
                    // Polls the device. A ready status reads the record, and a status of 2 repeats
                    // the request; see GetStatus.
                    case EXT_STATE_WAIT_FOR_READY:
                        this.extractStatus = GetStatus();
                        break;
                    // Finish: joins all appended pieces, stamps the completion time for the next
                    // run's delay and hands the stream to SaveComplete. Clearing Extracting stops
                    // StartExtraction.
                    case EXT_STATE_COMPLETE:
                        if (ExtractionStatus != null)
                        {
                            ExtractionStatus(Resources.MessageResource.DownloadComplete);
                        }

                        this.Extracting = false;
                        MemoryStream mStream = null;
                        mStream = CreateTheGlobalMemoryStream(listByteArray);
                        clickOnCancelTime = System.DateTime.Now.TimeOfDay.TotalSeconds;

                        if ((SaveComplete) != null)
                        {
                            SaveComplete(mStream);
                        }

                        this.Extracting = false;
                        break;
                    // Nothing is done in this state; the step only reports bytes and progress
                    // below.
                    case EXT_STATE_ERROR:
                        break;
                    #endregion
                }
                // Progress is reported after every step, whatever the state.
                if (BytesTransferred != null)
                {
                    BytesTransferred(this.totalBytes.ToString());
                }

                // Integer percent of records done. With a range of 0 to 9 and currentRecord 5,
                // this gives 5 × 100 / 10 = 50; after the last record currentRecord is 10, giving
                // 100.
                int processD = (currentRecord - DLstartRecordNum) * 100 / (DLendRecordNum - DLstartRecordNum + 1);
                if (PercentageDownloaded != null)
                {
                    PercentageDownloaded(processD.ToString());
                }
            }
            catch (ThreadAbortException)
            {
                // A closed status dialog stops the download (ClearResources): no failure to
                // report, and the strategy may be serving the next download by then.
                throw;
            }
            catch (Exception exp)
            {
                // Any other failure is logged and shown. Once the dialog returns OK, SaveComplete
                // gets null, extraction stops and the form-close event is raised.
                ZenithExceptionHandler.LogExceptions(exp);

                if (MessageBox.Show(Resources.MessageResource.ValidationForDataRecorderDownload, Resources.ControlResource.DataRecorderDownload, MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    if ((SaveComplete) != null)
                    {
                        SaveComplete(null);
                    }

                    this.Extracting = false;
                    if ((OnFormClose) != null)
                    {
                        OnFormClose();
                    }
                }
            }

        }

        /// <summary>
        /// Two passes: the first adds up the lengths, the second copies each array in list order
        /// into one buffer. Arrays of 13 and 8 bytes give a 21-byte stream, with the second array
        /// starting at byte 13.
        /// </summary>
        private MemoryStream CreateTheGlobalMemoryStream(List<byte[]> inputList)
        {
            AuditHandler.Trace("Enter: CreateTheGlobalMemoryStream");
            int byteLength = 0;
            inputList.ForEach(delegate(byte[] ba)
            {
                byteLength = byteLength + ba.Length;
            });

            byte[] clubArray = new byte[byteLength];
            int k = 0;

            #region club all the byte array into a single big one to create a valid memory stream
            inputList.ForEach(delegate(byte[] bArray)
            {
                for (int i = 0; i < bArray.Length; i++)
                {
                    clubArray[k] = bArray[i];
                    k++;
                }
            });
            #endregion

            // The MemoryStream wraps the joined array and starts at position 0, ready for the
            // receiver to read.
            MemoryStream mem = new MemoryStream(clubArray);
            AuditHandler.Trace("Enter: CreateTheGlobalMemoryStream");
            return mem;
        }

        /// <summary>
        /// Reads one status byte from table 12 block 2. A status of 1 means the requested record is
        /// ready: it is read, and the next record is requested or the run completes. A status of 2
        /// repeats the request. Any other value keeps WAIT_FOR_READY, so the next step polls again.
        /// </summary>
        private int GetStatus()
        {
            CMessage cMessage = new CMessage();
            cMessage.table = ENH_HEADER_REC_ID;
            cMessage.block = 2;
            cMessage.offset = 0;
            cMessage.messageLength = 1;
            byte[] buffer = new byte[TEMP_BUF_SIZE];
            // The status byte lands in the shared dataBuf, replacing whatever the previous read
            // left there.
            StandardMessageType.DLDownloadRead(cMessage, out dataBuf);

            pReqStatus.status = (char)dataBuf[0];
            if (pReqStatus.status == 1)
            {
                if (ExtractionStatus != null)
                {
                    ExtractionStatus(Resources.MessageResource.DownloadExtractingRecordedData);
                }

                ReadRecord();
                this.currentRecord++;

                // endRecord is inclusive. With endRecord 9, reading record 9 makes currentRecord
                // 10 and the run completes.
                if (this.currentRecord > this.endRecord)
                {
                    this.ExtractionState = EXT_STATE_COMPLETE;
                }
                else
                {
                    this.ExtractionState = EXT_STATE_REQUESTRECORD;
                }
            }
            else if (pReqStatus.status == 2)
            {
                // The request is sent again on the next step from EXT_STATE_REQUESTRECORD.
                pReqStatus.status = (char)DLSTAT_READY;
                this.ExtractionState = EXT_STATE_REQUESTRECORD;
            }

            this.numCommErrs = 0;
            return EXT_STATEMACHINE_IDLE;
        }


        /// <summary>
        /// True for sensor indexes 0x97 to 0x9A, 0x9D to 0xA1 and 0xA5 to 0xA9. For example, 0x9E
        /// gives true and 0xA2 gives false.
        /// </summary>
        private bool isTemperature(byte id)		// check to see if probe was a temperature probe
        {
            if ((id >= 0xA5 && id <= 0xA9) || (id >= 0x97 && id <= 0x9A) || (id >= 0x9D && id <= 0xA1)) return true; else return false;
        }
        #region ReeferMan memory stream functions
        /// <summary>
        /// Appends one enhanced-header field: a 2-byte type, a 2-byte len and the payload. The len
        /// field keeps the requested size even when datasrc is shorter and fewer bytes are copied,
        /// so the appended array is 4 plus the bytes actually copied.
        /// </summary>
        private void WriteField(short type, short size, byte[] datasrc)
        {
            DCX_ENHHEADERSUB subHdrData = new DCX_ENHHEADERSUB();
            subHdrData.type = type;
            subHdrData.len = size;
            subHdrData.str = new char[TEMP_BUF_SIZE];
            // The size is clamped to the source length so that Array.Copy does not read past
            // datasrc.
            if (datasrc.Length < size)
            {
                size = (short)datasrc.Length;
            }
            System.Array.Copy(datasrc, 0, subHdrData.str, 0, size);
            byte[] buffer = Members.Unpack(subHdrData);
            byte[] arVal = new byte[4 + size];
            Array.Copy(buffer, arVal, 4 + size);
            listByteArray.Add(arVal);

        }

        /// <summary>
        /// Makes a zero-terminated text field exactly size bytes long. Up to size bytes are copied
        /// and the last byte is forced to 0, so an 8-character string in a 37-byte field gives 8
        /// characters and 29 zeros, while a 9-byte source in a 9-byte field loses its last byte to
        /// the terminator.
        /// </summary>
        private void WriteTextZfield(short type, short size, byte[] datasrc)
        {
            byte[] dummy = new byte[235];
            int i = 0;

            i = datasrc.Length;
            if (i > size) i = size;
            dummy = new byte[size];
            System.Array.Copy(datasrc, 0, dummy, 0, i);
            dummy[size - 1] = (byte)'\0';
            WriteField(type, size, dummy);
        }

        #endregion
        /// <summary>
        /// Sends the request for one record: the two bytes command 1 and currentRecord cast to a
        /// byte are written to table 12 block 1. The state then moves to WAIT_FOR_READY so that
        /// GetStatus polls next.
        /// </summary>
        private int RequestRecord(int currentRecord)
        {
            //Write the record required byte array & make total size 2
            DL_RECORD_REQ reqRecData = new DL_RECORD_REQ();

            if (dataBuf.Length >= Members.GetSize(reqRecData))
            {
                reqRecData = (DL_RECORD_REQ)Members.Pack(dataBuf, reqRecData.GetType());
            }
            // The two-byte command replaces the shared dataBuf, and its comma-separated form
            // becomes the element value written below.
            dataBuf = new byte[2];
            dataBuf[0] = 1;
            dataBuf[1] = (byte)currentRecord;

            reqRecData.cmd = 1;
            reqRecData.recordNum = (short)currentRecord;

            //<Write REQ_REC to memory and send to control>
            CMessage cMessageObj = new CMessage();
            cMessageObj.table = ENH_HEADER_REC_ID;
            cMessageObj.block = 1;
            cMessageObj.offset = 0;
            cMessageObj.messageLength = 5;

            SectionElement element = new SectionElement();
            element.Table = ENH_HEADER_REC_ID;
            element.Block = 1;
            element.ByteOffset = 0;
            // Sixteen bits match the two command bytes.
            element.BitLength = (short)(2 * 8);
            element.Type = "System_Byte_Array";
            element.Value = Common.Utilities.ConvertByteArrayToCommaSeparatedString(dataBuf);

            StandardMessageType stdMsgType = new StandardMessageType();
            stdMsgType.DLWrite(cMessageObj, element);

            this.ExtractionState = EXT_STATE_WAIT_FOR_READY;
            this.numCommErrs = 0;
            return EXT_STATEMACHINE_IDLE;
        }

        /// <summary>
        /// Fetches every block of the ready record into t13, then appends its records. The enhanced
        /// header and header are written only for the first record of a run. Configuration,
        /// setpoint and data records follow for every record.
        /// </summary>
        private int ReadRecord()
        {
            mainArray.Clear();
            int i = 0;
            // Slots 0 to 24 are reset so that stale data from the previous record cannot be packed
            // into this one.
            for (i = 0; i < 25; i++)
            {
                byte[] byteArray = new byte[TEMP_BUF_SIZE];
                t13[i] = byteArray;
            }

            CMessage cMessage = new CMessage();
            // The record blocks live in table 13 (1 + 12). Block 1 is the interrogation record,
            // whose block list gives the sizes of the blocks that follow.
            cMessage.table = T13_INTERROG_BLOCK + ENH_HEADER_REC_ID;
            cMessage.block = T13_INTERROG_BLOCK;
            cMessage.offset = 0;
            cMessage.messageLength = 60;
            byte[] buffer = new byte[25];
            StandardMessageType.DLDownloadRead(cMessage, out buffer);

            byte[] tempArray = new byte[TEMP_BUF_SIZE];
            // A 255-byte copy goes into slot 1, so WriteData and GetSensorPacket can read block
            // sizes at offsets 2b + 1 from it.
            Array.Copy(buffer, tempArray, buffer.Length);

            t13[cMessage.block] = tempArray;
            this.pInterrogationHeader = (StandardDownloadStratergy.DL_INTERROGATION_RECORD)Members.Pack(buffer, pInterrogationHeader.GetType());

            // Reads blocks 2 to numBlocks, where extractionBlocks[i] gives the size of block i +
            // 1. With numBlocks 25, this reads blocks 2 to 25.
            i = 1;
            //read all extraction blocks in the interrogation record
            while (i < this.pInterrogationHeader.numBlocks)
            {
                cMessage = null;
                cMessage = new CMessage();
                cMessage.table = T13_INTERROG_BLOCK + ENH_HEADER_REC_ID;
                cMessage.block = i + 1;
                cMessage.offset = 0;
                cMessage.messageLength = this.pInterrogationHeader.extractionBlocks[i].blockSize;
                // A block listed with size 0 is not requested, and its bytes are not added to
                // totalBytes.
                if (cMessage.messageLength > 0)
                {
                    StandardMessageType.DLDownloadRead(cMessage, out this.dataBuf);
                    this.totalBytes += this.dataBuf.Length;
                }

                // Blocks numbered above 25 are read and counted but not kept in t13.
                if (cMessage.block <= 25)
                {
                    tempArray = new byte[TEMP_BUF_SIZE];

                    Array.Copy(this.dataBuf, tempArray, this.dataBuf.Length);
                    t13[cMessage.block] = tempArray;
                }
                i++;
            }
            this.numCommErrs = 0;
            if (thefirst)
            {
                WriteEnhHeader();
                WriteHeader();
                thefirst = false;
            }
            // Order matters: WriteConfigRecord sets the sensor tables, and WriteSetPoint sets
            // lastsetpnt, both of which WriteData uses.
            WriteConfigRecord();
            WriteSetPoint();
            WriteData();

            return EXT_STATEMACHINE_IDLE;
        }

        /// <summary>
        /// True until the first record of a run is read; ProcessExtraction sets it again.
        /// </summary>
        bool thefirst = true;
        #region ReeferMan files

        /// <summary>
        /// Appends the enhanced header: a DCX_ENHHEADER head followed by sixteen fields, types 0 to
        /// 15, each written through WriteField or WriteTextZfield with its matching *_SIZE.
        /// </summary>
        private void WriteEnhHeader()
        {
            DCX_ENHHEADER reFermanheader = new DCX_ENHHEADER();
            Int16[] verNumb = new Int16[3];
            TriByteDate_dmy dateVal = new TriByteDate_dmy();
            reFermanheader.delimiter = new char[] { 'Q', 'Q', 'Q', 'Z', 'Z' };
            reFermanheader.type = ENH_HEADER_REC_ID;
            // 437 is numfields (2 bytes) plus the sixteen fields below, each 4 head bytes plus its
            // size.
            reFermanheader.recsize = 437;
            reFermanheader.key = 0;
            reFermanheader.numfields = 16;

            byte[] buffer = Members.Unpack(reFermanheader);
            this.listByteArray.Add(buffer);

            WriteTextZfield(DSN_TYPE, DSN_SIZE, DescriptionHeader.dataCorderSerial);

            // The recorder version fills all three 16-bit slots, each stored low byte first,
            // giving the 6 bytes of DSR_SIZE.
            verNumb[0] = verNumb[1] = verNumb[2] = (Int16)DescriptionHeader.dataCorderVersionNumber;
            ArrayList tempList = new ArrayList();
            foreach (Int16 temp in verNumb)
            {
                byte[] tr = BitConverter.GetBytes(temp);
                foreach (byte b in tr)
                {
                    tempList.Add(b);
                }
            }
            byte[] ver = new byte[tempList.Count];
            for (int i = 0; i < tempList.Count; i++)
            {
                ver[i] = (byte)tempList[i];
            }
            WriteField(DSR_TYPE, DSR_SIZE, ver);

            WriteTextZfield(TRCK_TRLR_ID_TYPE, TRCK_TRLR_ID_SIZE, NetworkData.TruckTrailerID);

            WriteTextZfield(CNTRL_SER_NO_TYPE, CNTRL_SER_NO_SIZE, NetworkData.ControllerID);

            WriteTextZfield(CNTRL_SW_REV_TYPE, CNTRL_SW_REV_SIZE, NetworkData.ControlSWrev);

            // Eight '0' characters in a 9-byte field: the ninth byte becomes the terminator.
            string atmCntrlSrno = "00000000";
            byte[] defaultAtmSrNo = System.Text.Encoding.ASCII.GetBytes(atmCntrlSrno);
            WriteTextZfield(CNTRL_ATM_SR_TYPE, CNTRL_ATM_SR_SIZE, defaultAtmSrNo);

            // Only the first slot changes to 2, and SYSTEM_SIZE keeps just its 2 bytes, 0x02 0x00.
            verNumb[0] = 2;
            tempList = new ArrayList();
            foreach (Int16 temp in verNumb)
            {
                byte[] tr = BitConverter.GetBytes(temp);
                foreach (byte b in tr)
                {
                    tempList.Add(b);
                }
            }
            ver = new byte[tempList.Count];
            for (int i = 0; i < tempList.Count; i++)
            {
                ver[i] = (byte)tempList[i];
            }
            WriteField(SYSTEM_TYPE, SYSTEM_SIZE, ver);
            String extractBy = string.Empty;
            extractBy = "03.07.00";
            buffer = System.Text.Encoding.ASCII.GetBytes(extractBy);
            WriteTextZfield(EXTRACT_BY_TYPE, EXTRACT_BY_SIZE, buffer);
            // With dataDownloadType 3, the first and last dates come from the recorder (first
            // record and controller date); otherwise they come from StartDate and EndDate, stored
            // as the year minus 2000.
            if (dataDownloadType == 3)
            {
                dateVal.day = this.RecordingInfo.firstRecord_dd;
                dateVal.month = this.RecordingInfo.firstRecord_mm;
                dateVal.year = this.RecordingInfo.firstRecord_yy;
                buffer = Members.Unpack(dateVal);
                WriteField(DATE_1ST_EXT_TYPE, DATE_1ST_EXT_SIZE, buffer);
            }
            else
            {
                dateVal.day = (byte)(this.StartDate.Day);
                dateVal.month = (byte)(this.StartDate.Month);
                dateVal.year = (byte)(this.StartDate.Year - 2000);
                buffer = Members.Unpack(dateVal);
                WriteField(DATE_1ST_EXT_TYPE, DATE_1ST_EXT_SIZE, buffer);
            }

            if (dataDownloadType == 3)
            {
                dateVal.day = this.timedate.dayofmonth;
                dateVal.month = this.timedate.month;
                dateVal.year = this.timedate.year;
                buffer = Members.Unpack(dateVal);
                WriteField(DATE_LAST_EXT_TYPE, DATE_LAST_EXT_SIZE, buffer);
            }
            else
            {
                dateVal.day = (byte)(this.EndDate.Day);
                dateVal.month = (byte)(this.EndDate.Month);
                dateVal.year = (byte)(this.EndDate.Year - 2000);
                buffer = Members.Unpack(dateVal);
                WriteField(DATE_LAST_EXT_TYPE, DATE_LAST_EXT_SIZE, buffer);
            }

            // The access date stores the year minus 1900, so it differs from the StartDate and
            // EndDate years above, which subtract 2000.
            DateTime now = System.DateTime.Now;
            dateVal.day = (byte)(now.Day);
            dateVal.month = (byte)(now.Month);
            dateVal.year = (byte)(now.Year - 1900);
            buffer = Members.Unpack(dateVal);
            WriteField(DATE_ACCESS_TYPE, DATE_ACCESS_SIZE, buffer);

            dateVal.day = this.RecordingInfo.lastTripStart_dd;
            dateVal.month = this.RecordingInfo.lastTripStart_mm;
            dateVal.year = this.RecordingInfo.lastTripStart_yy;
            buffer = Members.Unpack(dateVal);
            WriteField(TRIP_START_TYPE, TRIP_START_SIZE, buffer);

            // A 31-character blank string in a 30-byte field: WriteField copies its first 30
            // bytes.
            string calData = "                               ";
            buffer = System.Text.Encoding.ASCII.GetBytes(calData);
            WriteField(PROPE_CAL_TYPE, PROPE_CAL_SIZE, buffer);

            WriteField(CONTRL_CONFIG_TYPE, CONTRL_CONFIG_SIZE, NetworkData.ControlConfig);
            WriteField(FUNC_PARM_TYPE, FUNC_PARM_SIZE, NetworkData.FunctionalParam);

            // A single space, padded with zeros to 230 bytes, the last of which is the terminator.
            string comment = " ";
            buffer = System.Text.Encoding.ASCII.GetBytes(comment);
            WriteTextZfield(COMMENT_TYPE, COMMENT_SIZE, buffer);
        }

        /// <summary>
        /// Appends the fixed 298-byte header record after its 13-byte record head. The pieces are
        /// the serial, trailer id, four day-first dates, a 31-byte text, a 2-byte value, four zero
        /// bytes and a 230-byte zero block.
        /// </summary>
        private void WriteHeader()
        {

            DLRecordHeaderType reFermanheader = new DLRecordHeaderType();
            TriByteDate_dmy txtDate = new TriByteDate_dmy();
            reFermanheader.delimiter = new char[] { 'Q', 'Q', 'Q', 'Z', 'Z' };
            reFermanheader.type = 0;
            reFermanheader.size = 298;
            reFermanheader.key = 0;

            byte[] buffer = Members.Unpack(reFermanheader);
            this.listByteArray.Add(buffer);


            buffer = new byte[8];
            // Only the first 8 bytes of the recorder serial and the first 11 of the trailer id are
            // copied.
            Array.Copy(DescriptionHeader.dataCorderSerial, buffer, 8);
            this.listByteArray.Add(buffer);


            buffer = new byte[INT_HDR_ID_LEN];
            Array.Copy(NetworkData.TruckTrailerID, buffer, INT_HDR_ID_LEN);
            this.listByteArray.Add(buffer);

            // Same date choice as in WriteEnhHeader: recorder dates with dataDownloadType 3,
            // otherwise StartDate and EndDate.
            if (dataDownloadType == 3)
            {
                txtDate.day = this.RecordingInfo.firstRecord_dd;
                txtDate.month = this.RecordingInfo.firstRecord_mm;
                txtDate.year = this.RecordingInfo.firstRecord_yy;
                buffer = Members.Unpack(txtDate);
                this.listByteArray.Add(buffer);

            }
            else
            {
                txtDate.day = (byte)(this.StartDate.Day);
                txtDate.month = (byte)(this.StartDate.Month);
                txtDate.year = (byte)(this.StartDate.Year - 2000);

                buffer = Members.Unpack(txtDate);
                this.listByteArray.Add(buffer);
            }

            if (dataDownloadType == 3)
            {
                txtDate.day = this.timedate.dayofmonth;
                txtDate.month = this.timedate.month;
                txtDate.year = this.timedate.year;
                buffer = Members.Unpack(txtDate);
                this.listByteArray.Add(buffer);
            }
            else
            {
                txtDate.day = (byte)(this.EndDate.Day);
                txtDate.month = (byte)(this.EndDate.Month);
                txtDate.year = (byte)(this.EndDate.Year - 2000);

                buffer = Members.Unpack(txtDate);
                this.listByteArray.Add(buffer);
            }

            DateTime now = System.DateTime.Now;
            txtDate.day = (byte)(now.Day);
            txtDate.month = (byte)(now.Month);
            txtDate.year = (byte)(now.Year - 1900);
            buffer = Members.Unpack(txtDate);
            this.listByteArray.Add(buffer);

            txtDate.day = this.RecordingInfo.lastTripStart_dd;
            txtDate.month = this.RecordingInfo.lastTripStart_mm;
            txtDate.year = this.RecordingInfo.lastTripStart_yy;

            buffer = Members.Unpack(txtDate);
            this.listByteArray.Add(buffer);

            // The 31 bytes of ones are replaced by the encoded text, which is also 31 bytes long
            // (fifteen " 1" pairs and a trailing space).
            buffer = new byte[31];
            for (int i = 0; i < 31; i++)
            {
                buffer[i] = 1;
            }
            string tempStr = " 1 1 1 1 1 1 1 1 1 1 1 1 1 1 1 ";
            buffer = System.Text.Encoding.ASCII.GetBytes(tempStr);
            this.listByteArray.Add(buffer);

            // A little-endian 2-byte 230, the same count as the zero-filled block appended last.
            buffer = new byte[2];
            buffer[0] = 230;
            this.listByteArray.Add(buffer);
            buffer = new byte[4];
            this.listByteArray.Add(buffer);
            buffer = new byte[230];
            this.listByteArray.Add(buffer);
        }
        /// <summary>
        /// This function has been Ported form PC Reeferman
        /// </summary>
        private void WriteConfigRecord()
        {
            try
            {
                DLRecordHeaderType DataBlock = new DLRecordHeaderType();
                DCX_ConfHeadr ConfigData = new DCX_ConfHeadr();
                T13B4_SensCnfigHeadr CNFGData = new T13B4_SensCnfigHeadr();
                byte dataBitCnt, memOfst = 0;
                ushort jCount;
                byte nSensors = 0, k;
                byte sType = 0;

                byte[] dataArray = (byte[])this.t13[T13_CONFIG_BLOCK];
                CNFGData = (T13B4_SensCnfigHeadr)Members.Pack(dataArray, CNFGData.GetType());
                SensorPacketSize = 0;								/* will determine the length of 1 "packet" of sensor data	*/
                DataBlock.delimiter = new char[] { 'Q', 'Q', 'Q', 'Z', 'Z' };
                DataBlock.type = 1;
                DataBlock.key = (UInt32)CNFGData.ConfHeaderAddr;
                ConfigData.conf_index = CNFGData.ConfHeaderAddr;
                ConfigData.conf_type = 1;
                ConfigData.log_interv = CNFGData.LogIntvl;
                ConfigData.UnitId = new char[INT_HDR_ID_LEN];
                Array.Copy(NetworkData.TruckTrailerID, 0, ConfigData.UnitId, 0, INT_HDR_ID_LEN);
                ConfigData.Cont_ser = new char[8];
                // ContrlrSerNum has 6 chars, so the last 2 of the 8 Cont_ser chars stay zero.
                Array.Copy(CNFGData.ContrlrSerNum, 0, ConfigData.Cont_ser, 0, 6);
                string tempVal = "        ";
                byte[] temparr = System.Text.Encoding.ASCII.GetBytes(tempVal);
                ConfigData.CA_sernum = new char[temparr.Length];
                Array.Copy(temparr, 0, ConfigData.CA_sernum, 0, temparr.Length);

                nSensors = 0;
                memOfst = 0;
                k = 0;

                /* figure out the # of sensors and the addresses */
                for (k = 0; k < 8; ++k)
                {
                    // Local entries equal to 0 or 9 are not counted, and network entries equal to
                    // 0 are not counted. At most 8 + 8 = 16 sensors fit the 16-entry sensor
                    // tables.
                    if ((CNFGData.LclSensCnfg[k] != 0) && (CNFGData.LclSensCnfg[k] != 9))
                        ++nSensors;
                    if (CNFGData.NetSensCnfg[k] != 0)
                        ++nSensors;
                }
                ConfigData.NumSensors = nSensors;
                NumberOfSensors = nSensors;

                ConfigData.sensor = new DCX_CH_sensdef[20];

                byte n = 0;
                // cof is the offset of LclSensCnfg and ofs the offset of NetSensCnfg within the
                // configuration block (31 and 39). n walks positions 0 to 15 across both arrays.
                int cof = 31;int ofs = 39;
                n=0;
                for (k = 0; k < nSensors; k++)
                {
                    /* figure out the sensor indexes */
                    while (dataArray[cof + n] == 0 || n == 5)
                    {
                        // Skips empty positions, and always skips position 5. Local entries equal
                        // to 9 are counted above but not skipped here.
                        n++;
                    }
                   
                    // Positions 0 to 4 give indexes 0xA5 to 0xA9, and 6 or 7 give 0xA3 or 0xA4.
                    // Network positions use their configuration byte plus 0x96, so a network byte
                    // of 3 gives 0x99.
                    if (n < 8)
                    {
                        if (n < 5)
                        {
                            ConfigData.sensor[k].indexNum = (byte)(0xa5 + n);
                        }
                        else
                        {
                            ConfigData.sensor[k].indexNum = (byte)(0x9d + n);
                            
                        }
                    }
                    else
                    {
                        ConfigData.sensor[k].indexNum = (byte)(dataArray[ofs + n - 8] + 0x96);
                       
                    }
                    
                    // Slot 5 holds one format byte per position n.
                    temparr = (byte[])this.t13[T13_SENSFMT_BLOCK];
                    sType = temparr[n];
                    // The adjustments run in order and later ones win. Position 6 gives 0xA3,
                    // INDEX_FUEL, so format 0x05. Temperature indexes then get the top bit set, a
                    // low nibble of 7 becomes 4, and index 0xA1 ends as 0x0e whatever came before.
                    if (sType == 0x15) sType = 0x19;
                    if (ConfigData.sensor[k].indexNum == INDEX_FUEL) sType = 0x05;	/* For fuel index */
                    if (ConfigData.sensor[k].indexNum == INDEX_DOOR) sType = 0x0e;	/* For door index */
                    if (isTemperature(ConfigData.sensor[k].indexNum)) sType |= 0x80;
                    if ((sType & 0xF) == 0x7) sType = (byte)((sType & 0xF0) | 0x04);
                    if (ConfigData.sensor[k].indexNum == 0xA1) sType = 0x0e;	/* Check for probe 7 - doesn't work if only temp probes selected! */
                    ConfigData.sensor[k].sensorFmt = sType;
                    SensFmt[k] = sType;
                    /* figure out sensor average types */
                    if (((CNFGData.LclSensLogType + (CNFGData.NetSensLogType << 8)) & (1 << (n))) != 0) ConfigData.sensor[k].avgType = 1;
                    else ConfigData.sensor[k].avgType = 0;
                    /* figure out sensor packet offset values */
                    ConfigData.sensor[k].offset = memOfst;
                    // The low nibble of the format decides whether the sensor value takes one byte
                    // or two in the packet.
                    dataBitCnt = (byte)(ConfigData.sensor[k].sensorFmt & 0xF);
                    memOfst++;		/* add 1 for status byte */
                    // The offset is one past the bytes used so far, because byte 0 of each packet
                    // is the time byte. For example, a 2-byte sensor followed by a 1-byte one
                    // gives SensOfst 1 and 3, SensSize 2 and 1, SensorPacketSize 3, and config
                    // offsets 0 and 4.
                    SensOfst[k] = (byte)(SensorPacketSize + 1);
                    SensorPacketSize++;
                    SensSize[k] = 1;
                    switch (dataBitCnt)
                    {
                        case 2:		/* 	1 Byte Analog		*/
                        case 4:		/* 	3 Digit BCD			*/
                        case 7:		/* 	2 Byte Analog		*/
                        case 8:		/* 	Temp w/setpoint		*/
                        case 10:	/* 	Temp w/o setpoint	*/
                            memOfst++;			/* add 1 for high byte */
                            SensorPacketSize++;
                            SensSize[k] = 2;
                            break;
                    }
                    // Each sensor's config offset also reserves two bytes for minimum and maximum
                    // values, so a 1-byte sensor uses 3 and a 2-byte sensor uses 4.
                    memOfst += 2;			// add for MIN and MAX max min types
                    n++;
                }									/* finish sensor loop */
                // The 32 fixed bytes plus 4 per sensor: 3 sensors give 44, and only that many
                // bytes of the unpacked struct are kept.
                jCount = (ushort)(32 + 4 * nSensors);
                DataBlock.size =  jCount;
                byte[] buffer = Members.Unpack(DataBlock);
                listByteArray.Add(buffer);
                buffer = new byte[jCount];
                Array.Copy(Members.Unpack(ConfigData), buffer, jCount);
                listByteArray.Add(buffer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Appends the 8-byte setpoint record (type 14): a status of 1 and the three setpoints from
        /// the record header, each as 2 little-endian bytes. It keeps the main setpoint for
        /// WriteData.
        /// </summary>
        private void WriteSetPoint()
        {
            DLRecordHeaderType DataBlock = new DLRecordHeaderType();
            T13B3_RecordHdr RecordHeaderData = new T13B3_RecordHdr();
            byte[] dataArray = (byte[])this.t13[T13_RECORD_BLOCK];
            RecordHeaderData = (T13B3_RecordHdr)Members.Pack(dataArray, RecordHeaderData.GetType());
            DataBlock.delimiter = new char[] { 'Q', 'Q', 'Q', 'Z', 'Z' };
            DataBlock.type = 14;
            DataBlock.size = 8;
            DataBlock.key = 0;

            byte[] buffer= Members.Unpack(DataBlock);
            listByteArray.Add(buffer);

            int status = 1;
            buffer = new byte[2];
            buffer = BitConverter.GetBytes((Int16)status);
            listByteArray.Add(buffer);

            buffer = BitConverter.GetBytes(RecordHeaderData.Setpoint);
            listByteArray.Add(buffer);

            buffer = BitConverter.GetBytes(RecordHeaderData.Remote1Set);
            listByteArray.Add(buffer);

            buffer = BitConverter.GetBytes(RecordHeaderData.Remote2Set);
            listByteArray.Add(buffer);

            lastsetpnt = (ushort)RecordHeaderData.Setpoint;
        }

        /// <summary>
        /// Appends the daily data record (type 2). The body is a DCX_DailyRec, one logging interval
        /// per complete sensor packet in blocks 6 to 18, then blocks 19 to 25 copied as they are.
        /// Its size is computed up front from the block sizes.
        /// </summary>
        private void WriteData()
        {
            try
            {
                DLRecordHeaderType DataBlock = new DLRecordHeaderType();
                DCX_DailyRec Evdata = new DCX_DailyRec();
                ushort maxPacktCnt, jCount, jCount2;
                int i;
                byte[] SensBuff = new byte[40];

                T13B3_RecordHdr RecordHeaderData = new T13B3_RecordHdr();
                byte[] dataArray = (byte[])this.t13[T13_RECORD_BLOCK];
                RecordHeaderData = (T13B3_RecordHdr)Members.Pack(dataArray, RecordHeaderData.GetType());
                T13B4_SensCnfigHeadr RecordConfigHeaderData = new T13B4_SensCnfigHeadr();
                dataArray = (byte[])this.t13[T13_CONFIG_BLOCK];
                RecordConfigHeaderData = (T13B4_SensCnfigHeadr)Members.Pack(dataArray, RecordConfigHeaderData.GetType());
                DataBlock.delimiter = new char[] { 'Q', 'Q', 'Q', 'Z', 'Z' };
                DataBlock.type = 2;
                // The key packs the day into bits 0 to 7, the month into bits 8 to 15 and the
                // four-digit year from bit 16 on. A year byte of 95 puts 1995 there, and 5 puts
                // 2005.
                DataBlock.key = RecordHeaderData.Date.day;
                DataBlock.key |= (UInt32)RecordHeaderData.Date.month << 8;
                if ((int)RecordHeaderData.Date.year < 80)
                    DataBlock.key |= ((UInt32)(2000 + RecordHeaderData.Date.year)) << 16;
                else DataBlock.key |= ((UInt32)(1900 + RecordHeaderData.Date.year)) << 16;


                jCount = 0;
                // Slot 1 holds the interrogation record, where the size of block b sits at byte 2b
                // + 1 (3 head bytes, then a size/access pair per block). The sum is the total
                // bytes of sensor log blocks 6 to 18.
                for (i = 6; i <= 18; ++i)
                {
                    dataArray = (byte[])this.t13[1];
                    jCount += (ushort)(dataArray[i + i + 1]);	/* total length of log block */
                }
                // Whole packets only. 200 log bytes with SensorPacketSize 3 give 200 / 4 = 50
                // packets.
                maxPacktCnt = (ushort)(jCount / (SensorPacketSize + 1));
                // Each packet becomes a 5-byte interval head, one format byte per sensor and its
                // data bytes. With 2 sensors and packet size 3, 50 packets give 50 × (3 + 2 + 5) =
                // 500 bytes.
                jCount = (ushort)(maxPacktCnt * (SensorPacketSize + NumberOfSensors + 5));
                jCount2 = 0;
                for (i = 19; i <= 25; ++i)
                {
                    dataArray = (byte[])this.t13[1];
                    jCount2 += (ushort)(dataArray[i + i + 1]);	/* total length of logs+events */
                }
                // Body size is the 11-byte DCX_DailyRec plus the interval bytes plus the event
                // bytes.
                DataBlock.size = (ushort)(Members.GetSize(Evdata) + jCount + jCount2);
                byte[] buffer = Members.Unpack(DataBlock);
                listByteArray.Add(buffer);

                Evdata.Date.day = RecordHeaderData.Date.day;
                Evdata.Date.month = RecordHeaderData.Date.month;
                Evdata.Date.year = RecordHeaderData.Date.year;
                Evdata.inter_setpnt = (short)lastsetpnt;
                Evdata.config_id = RecordConfigHeaderData.ConfHeaderAddr;
                Evdata.evnt_buf_siz = RecordHeaderData.LenEvntData;
                Evdata.sens_buf_siz = RecordHeaderData.LenSensData;
                // The later assignments win, so the buffer sizes written are the computed totals,
                // not the lengths in the record header.
                Evdata.evnt_buf_siz = (short)jCount2;
                Evdata.sens_buf_siz = (short)jCount;
                buffer = Members.Unpack(Evdata);
                listByteArray.Add(buffer);
                // Packets are read from the start of block 6 for each record.
                SensPackBlock = 6;
                SensPackOffset = 0;
                for (i = 0; i < maxPacktCnt; i++)
                {
                    GetSensorPacket(SensBuff);
                    WriteLoggingInterval(SensBuff);
                }

                // Event blocks are copied using the sizes from slot 1; a size above the 255-byte
                // slot makes Array.Copy throw.
                for (i = 19; i <= 25; ++i)
                {
                    dataArray = (byte[])this.t13[1];
                    jCount = (ushort)(dataArray[i + i + 1]);	/* pull length of each log/event from header */
                    buffer = new byte[jCount];
                    dataArray = (byte[])this.t13[i];
                    Array.Copy(dataArray, buffer, jCount);
                    listByteArray.Add(buffer);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Copies the next packet of SensorPacketSize + 1 bytes into SensBuff and advances the
        /// cursor. When the current block holds fewer bytes, the rest comes from the start of the
        /// next block. For example, block size 10, packet 4 and offset 8 take 2 bytes here, 2 from
        /// the next block, and leave the offset at 2.
        /// </summary>
        private void GetSensorPacket(byte[] SensBuff)
        {
            int currentLength = 0;
            int endLength = 0;

            // Bytes still unread in the current block, using the block size stored in slot 1.
            currentLength = ((byte[])this.t13[1])[(SensPackBlock * 2) + 1] - SensPackOffset;
            if (currentLength > SensorPacketSize + 1) currentLength = SensorPacketSize + 1;
            Array.Copy((byte[])this.t13[SensPackBlock], SensPackOffset, SensBuff, 0, currentLength);
            SensPackOffset += currentLength;
            endLength = (SensorPacketSize + 1) - currentLength;
            // A packet ending exactly at a block's end leaves 0 bytes there, so the next call
            // takes the whole packet from the following block.
            if (endLength != 0) {
                SensPackBlock += 1;
                this.temporaryArray = (byte[])this.t13[SensPackBlock];
                Array.Copy(temporaryArray, 0, SensBuff, currentLength, endLength);
                SensPackOffset = endLength;
            }
        }

        /// <summary>
        /// Appends one logging interval: a DCX_LogIntHdr head built from the packet's time byte,
        /// then for each sensor its format byte and its SensSize data bytes taken from SensOfst in
        /// the packet.
        /// </summary>
        private void WriteLoggingInterval(byte[] SensBuff)
        {
            DCX_LogIntHdr LogEvData = new DCX_LogIntHdr();
            int timeOffset = 0;
            int i = 0;
            LogEvData.id = 100;		/* LOGGING_INTERN */
            timeOffset = ((byte)(SensBuff[0] & 0x7F)) * 15;		/* DCX uses 15 minute time period. Top bit is end of day flag */
            // Example: a time byte of 0x86 keeps 6, giving 90 minutes, which is hour 1, minute 30.
            LogEvData.hour = (byte)(timeOffset / 60);		/* Convert to hour/minute formatting */
            LogEvData.min = (byte)(timeOffset % 60);
            // With 2 sensors and packet size 3, len is 9, one less than the 10 bytes the interval
            // takes including its head.
            LogEvData.len = (byte)(this.NumberOfSensors + this.SensorPacketSize + 4);			
            LogEvData.numsens = this.NumberOfSensors;
            byte[] buffer = Members.Unpack(LogEvData);
            listByteArray.Add(buffer);

            for (i = 0; i < NumberOfSensors; i++) {	
                buffer = new byte[1];
                buffer[0] = this.SensFmt[i];
                listByteArray.Add(buffer);

                buffer = new byte[this.SensSize[i]];
                Array.Copy(SensBuff, this.SensOfst[i], buffer, 0, this.SensSize[i]);
                listByteArray.Add(buffer);
            }
        }

        #endregion

        #region ReeferMan type definitions

        #region ReeferMan type definitions

        /// <summary>
        /// Six packed bytes read in LoadRecorderInfo from table 3 block 1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DL_TIME
        {	//time & date info related to a DataLog packet
            public byte hour;
            public byte minute;
            public byte dayOfWeek;		/* day of week - this value is ignored upload*/
            public byte month;
            public byte day;
            public byte year;
        }

        /// <summary>
        /// Eleven packed bytes: start and end dates month first, a status byte and the record
        /// number range.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DL_SEARCH_TABLE
        {	/*This table is used by DataLink to exchange search criteria with control */
            public byte startMonth;
            public byte startDay;
            public byte startYear;
            public byte endMonth;
            public byte endDay;
            public byte endYear;
            public byte status;
            public short startRecordNum;
            public short endRecordNum;
        }

        /// <summary>
        /// Three packed bytes: command, then record number. RequestRecord sends only two bytes of
        /// its own.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DL_RECORD_REQ
        {
            public byte cmd;
            public short recordNum;
        }

        /// <summary>
        /// Forty-two packed bytes read from table 5 block 1. The header writers use
        /// dataCorderSerial and dataCorderVersionNumber.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DL_DESCRIPTION_HEADER
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] dataCorderSerial;
            public ushort dataCorderVersionNumber;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] controllerSerial;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] controllerVersionNumber;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public byte[] TTserialNumber;
            public byte changesToControllerSerial;
            public byte changesToTTid;
            public ushort dataCorderSoftwareRevsion;
            public ushort dataCorderSoftwareRelease;
        }

        /// <summary>
        /// Twelve packed bytes read from table 5 block 3. Two-digit years go through GetActualYear
        /// in LoadRecorderInfo and are written raw into the headers.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DL_RECORDING_INFO
        {	//Some basic info about dataloggers history
            public byte lastTripStart_mm;
            public byte lastTripStart_dd;
            public byte lastTripStart_yy;
            public byte lastTripStart_HH;
            public byte lastTripStart_MM;
            public Int16 numDaysLeft;
            public Int16 numberOfRecords;
            public byte firstRecord_mm;
            public byte firstRecord_dd;
            public byte firstRecord_yy;
        }

        /// <summary>
        /// Read from table 5 block 6 during GETNUMRECORDS. Its int setpoints take 4 bytes each, so
        /// the struct packs to 59 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DL_CURRENT_NETWORK_DATA
        {	//Control supplied data about ATMEGA genset network. This info probably should be downloaded first
            public int Setpoint;
            public int RemSetpoint1;         	//Valid for PFETC reefers only
            public int RemSetpoint2;
            public byte DefrostInit;
            public byte DefrostTerm;
            public byte PretripTestInit;
            public byte PretripTestTerm; 	//Time in minutes since last test was done. Zero = undefined
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] AlarmActivity;	// bit 0 = non critical, bit 1 = critical alarms active, bit2 = leakcheck active, bit3 = clear alarms
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] ControlSWrev;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] ControllerID; 	//some users require the option to enter 16 digit license plate number. That option requires LCD
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public byte[] TruckTrailerID;	// instead of 6 byte control serial number.
            public byte TripStart;	// Is trip in Progress or Last Trip set?
            public byte UnitStartStop;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] FunctionalParam; // All equipped with Functional parameter bits : set_PS, omit_PS, psng, deforce, truck, all ,manul, 1450, fp, mounted, recip
            public byte ContSysMode;
            public byte InRangeIndicator;
            public byte ControlMode;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] ControlConfig;
        }

        /// <summary>
        /// Only status is used, by GetStatus.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DL_REQ_STATUS
        {
            public char status;
            public Int16 recordNum;
        }

        /// <summary>
        /// Size and access pair for one block. In the interrogation record, entry j describes block
        /// j + 1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DL_BLOCKS
        {
            public byte blockSize;
            public byte blockAccess;
        }

        /// <summary>
        /// Packs to 2 + 1 + 26 × 2 = 55 bytes. ReadRecord asks for 60 bytes and keeps the raw copy
        /// in t13 slot 1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DL_INTERROGATION_RECORD
        {
            public Int16 tableSize;
            public byte numBlocks;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
            public DL_BLOCKS[] extractionBlocks;
        }

        // Typedef for extraction format blocks

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct DL_BLOCK14_HEADER
        {
            /// <summary>
            /// Same start as the interrogation record: the table size, a block count, then
            /// size/access pairs for the first three blocks.
            /// </summary>
            public short tableSize;
            public byte blockNum;
            public byte block1Size;
            public byte block1Access;
            public byte block2Size;
            public byte block2Access;
            public byte block3Size;
            public byte block3Access;
        }
        #endregion
        #endregion

        #endregion
        #endregion
    }
}
