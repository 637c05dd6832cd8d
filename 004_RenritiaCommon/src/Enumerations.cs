using System;
using System.Collections.Generic;

namespace Renritia.Common
{
    /// <summary>
    /// Holds the tool's nested enums and, per instance, a list of parameter names used for
    /// multi-temperature compartments.
    /// </summary>
    public class Enumerations
    {
        /// <summary>
        /// Values follow declaration order: none is 0 and port1 to port4 are 1 to 4.
        /// </summary>
        public enum PortIDEnum
        {
            none,
            port1,
            port2,
            port3,
            port4
        }

        /// <summary>
        /// Values start at 0x01, so a zero byte matches no member.
        /// </summary>
        public enum ApplicationType : byte
        {
            SelbeRelView = 0x01,
            BRIRORENView = 0x02,
            SelbeRelDealer = 0x03,
            SelbeRelLite = 0x04,
            SelbeRelEngineering = 0x05,
            SelbeRelSupraPreInspection = 0x06,
            Renritia = 0x07,
            TASC = 0x08,
            CommunicationX = 0x09,
            // Editions the UI tells apart; no ProductType code of the registry selects them.
            Supervisory = 0x0A,
            DataTrak = 0x0B,
            FullMode = 0x0C,
            Intelliset = 0x0D,
            Diagnostic = 0x0E,
            NetTester = 0x0F,
            FFFleetVue = 0x10,
            NonSellenix = 0x11,
            Combo = 0x12,
            Viewer = 0x13,
            Integrated = 0x14,
            SelbeRel_IS = 0x15,
            SelbeRelPlus_IS = 0x16,
            QuickLink = 0x17,
            REEFERLOGGER = 0x18,
            THERMOGUARD = 0x19,
            Spectrum = 0x1A,
            SERVICE = 0x1B,
            APEX_ZDXViewer = 0x1C,
            APEX_ZAXViewer = 0x1D,
            APEXSTU2 = 0x1E,
            BrirorenReports = 0x1F,
            BrirorenReefer = 0x20,
            BrirorenProLine = 0x21,
            DARReeferHD = 0x22,
            BrirorenCPU = 0x23,
        } 

        /// <summary>
        /// Public mutable field, and each instance builds its own list. Some names are added twice,
        /// such as "Compartment2EvapConfiguration", "OutOfRangeCompartment2" and
        /// "C2SupplyAirLimitS/S". Contains is unaffected, but Count and iteration see every repeat.
        /// </summary>
        public List<string> MultiTempParameters;

        /// <summary>
        /// Matching with List.Contains is exact and case-sensitive, so each spelling a caller may
        /// pass needs its own entry.
        /// </summary>
        public Enumerations()
        {
            MultiTempParameters = new List<string>();
            MultiTempParameters.Add("C2Evap");
            MultiTempParameters.Add("C3Evap");
            MultiTempParameters.Add("Compartment2EvapConfiguration");
            MultiTempParameters.Add("Compartment3EvapConfiguration");
            MultiTempParameters.Add("Compartment2SetPoint");
            MultiTempParameters.Add("Compartment3SetPoint");

            MultiTempParameters.Add("C2MinSetpoint");
            MultiTempParameters.Add("C3MinSetpoint");
            MultiTempParameters.Add("C2MaxSetpoint");
            MultiTempParameters.Add("C3MaxSetpoint");

            MultiTempParameters.Add("C2SupplyAirLimitS/S");
            MultiTempParameters.Add("C2SupplyAirLimitCont");

            MultiTempParameters.Add("C2OutOfRangeAlarm");
            MultiTempParameters.Add("C3OutOfRangeAlarm");

            MultiTempParameters.Add("C2OutOfRangeLockout");
            MultiTempParameters.Add("C3OutOfRangeLockout");

            MultiTempParameters.Add("OutOfRangeCompartment2");
            MultiTempParameters.Add("OutOfRangeCompartment3");

            MultiTempParameters.Add("Compartment2");
            MultiTempParameters.Add("Compartment3");

            MultiTempParameters.Add("ReturnAirTemperature2");
            MultiTempParameters.Add("ReturnAirTemperature3");

            MultiTempParameters.Add("C3DefrostTerminationTemperature");
            MultiTempParameters.Add("C2SupplyAirTemperature");
            MultiTempParameters.Add("C3ReturnAirTemperature");

            MultiTempParameters.Add("C2ReturnAirTemperature");
            MultiTempParameters.Add("C2DefrostTerminationTemperature");

            //EMEA

            MultiTempParameters.Add("Compartment2SetPointSource");
            MultiTempParameters.Add("Compartment2SetPointTemp");
            MultiTempParameters.Add("Compartment3SetPointSource");
            MultiTempParameters.Add("Compartment3SetPointTemp");
            MultiTempParameters.Add("Compartment4SetPointTemp");
            MultiTempParameters.Add("Compartment5SetPointSource");
            MultiTempParameters.Add("Compartment5SetPointTemp");
            MultiTempParameters.Add("Compartment6SetPointTemp");

            MultiTempParameters.Add("Compartment2EvapConfiguration");
            MultiTempParameters.Add("Compartment3EvapConfiguration");

            MultiTempParameters.Add("OutOfRangeCompartment2");
            MultiTempParameters.Add("OutOfRangeCompartment3");

            MultiTempParameters.Add("C2SupplyAirLimitS/S");
            MultiTempParameters.Add("C2SupplyAirLimitCont");

            // These entries contain spaces and slashes, so they match only strings spelled exactly
            // this way, not the compact names above.
            MultiTempParameters.Add("C2 Supply Air Limit for Start/Stop");
            MultiTempParameters.Add("C2 Supply Air Limit for Continuous");

            MultiTempParameters.Add("C2 Maximum Setpoint");
            MultiTempParameters.Add("C3 Maximum Setpoint");

            MultiTempParameters.Add("C2 Minimum Setpoint");
            MultiTempParameters.Add("C3 Minimum Setpoint");
        }

        // Connection Settings
        public enum ConnectionType
        {
            Serial = 0,
            CAN = 1,
            // Names the code uses for the same connections (the stored settings' USB, the CAN
            // download's VCI, the module versions' CAN read as Ethernet, the controller's WP600 unit
            // link, the pre-inspection's Network unit link).
            USB = CAN,
            COMPORT = Serial,
            CANBUS = CAN,
            WP600 = CAN,
            Network = CAN,
            // Connections the UI tells apart.
            WIRELESS = 4,
            Driver,
            BlueTooth,
            StandAlone = 8,
            COM_Server,
            Offline,
            VCI = CAN,
            CLI = Offline + 1,
            Ethernet = CAN,
        }
        /// <summary>
        /// Each value equals its bit rate, so a cast gives the rate directly, e.g.
        /// (int)BaudRateEnum.b9600 == 9600.
        /// </summary>
        public enum BaudRateEnum
        {
            b1200 = 1200,
            b2400 = 2400,
            b4800 = 4800,
            b9600 = 9600,
            b19200 = 19200,
            b38400 = 38400,
            // Names the data link code uses for the same rates.
            BaudRate1200 = 1200,
            BaudRate9600 = 9600,
            COMM_9600 = 9600,
        }
        // IntelliSet

        public enum OpreationResult : byte
        {
            Failure = 0x00,
            Success = 0x01
        }
        // Application Configuration

        public enum AuditLogType : byte
        {
            /// <summary>
            /// Only Error is explicit; the rest count on from it: Information 2, Warning 3,
            /// SuccessfulAudit 4, FaliureAudit 5.
            /// </summary>
            Error = 0x01,
            Information,
            Warning,
            SuccessfulAudit,
            FaliureAudit
        }
        /// <summary>
        /// Defines the Setting Parameter Group Number.
        /// </summary>
        public enum SettingSection : byte
        {
            /// <summary>
            /// Configuration is 0 here but 1 in SectionName, where MicroprocessorInformation is 0.
            /// Casting between the two enums picks the wrong member.
            /// </summary>
            Configuration = 0x00,
            Functional,
            Meters,
            Sensors,
            Events,
            Intervals,
            CustomMessages,
            Printer,
            Options
        }

        public enum ControlType
        {
            APX = 0,
            ADVANCE = 1,
            SUMMIT = 2,
            // Control types offered by the model picker (compared by name).
            Standard,
            Premium,
            Smart,
        }
        /// <summary>
        /// Values are implicit from 0 up to Days = 20. Inserting a member shifts every value after
        /// it, so append new types at the end if the numbers are stored or compared.
        /// </summary>
        public enum DataTypes
        {
            /// <summary>
            /// Parameters for 16bit Integer value which will be signed ex(Return AirTemperature)
            /// </summary>
            Float_Temp = 0,
            /// <summary>
            /// Parameters for 16bit Integer value which will be signed ex(Return AirTemperature)
            /// </summary>
            Float_Temp_Special,
            /// <summary>
            /// Parameters for 16bit Integer value which will be signed ex(Return AirTemperature) for Setpoint Range validation
            /// </summary>
            Float_Temp_Setpoint_Special,
            /// <summary>
            /// Parameters for 16bit unsigned Integer value whose range of value is 32767 ex(Humidification setpoint)
            /// </summary>
            Float,
            /// <summary>
            /// Parameters for 16bit signed Integer value whose range of value is 327.67 ex(Hmidification Delta Trim)
            /// </summary>
            Float_Delta_Temp,
            /// <summary>
            /// Parameters for 16bit Integer value which will be signed ex(Hot Dehumidification Delta setpoint) for Setpoint Range validation
            /// </summary>
            Float_Delta_Temp_Special,
            /// <summary>
            /// Parameters for 16bit unsigned Integer value whose range of value is 65534 ex(Economizer OSTD)
            /// </summary>
            Hours,
            /// <summary>
            /// Parameters for 16 bit (32768 to -32768)
            /// </summary>
            Pressure,
            /// <summary>
            /// Parameters Ex(Dish OR Open Lid)
            /// </summary>
            String_Options,
            /// <summary>
            /// In Engine RPM its value will be a SystemByteArray Ex(Feild-Currnet-minimum-setpoint)
            /// </summary>
            System_Byte_Array,
            /// <summary>
            /// Booleans(Negate Options)
            /// </summary>
            String_Negate,
            /// <summary>
            /// Return Air Temperature (Bounding first-4bits, remainingbits for directions)
            /// </summary>
            BCDTemp,
            /// <summary>
            /// Parameters for Functional Section UnloadManual(32bit)
            /// </summary>
            Int32ConfigFunc,
            /// <summary>
            /// Parameters for DL-Meteres (32bit)
            /// </summary>
            Int32_DLMeters,
            /// <summary>
            /// Humidity & Percentage
            /// </summary>
            Float_Range_Temp,
            /// <summary>
            /// Suction-Pressure
            /// </summary>
            BCD_Pressure,
            /// <summary>
            /// BCD
            /// </summary>
            BCD_Temp,
            /// <summary>
            /// BCD_Volt
            /// </summary>
            BCD_Volt,
            /// <summary>
            /// Off-Time
            /// </summary>
            Int32_Off_Time_Special,
            /// <summary>
            /// DL_Meters - Hours
            /// </summary>
            Int32_DLHourMeters,
            /// <summary>
            /// Days Format
            /// </summary>
            Days,
            // Types of the data link controllers' elements (compared by name).
            Temp,
            TempDif,
            Int,
            UInt,
            UInt32,
            Single,
            Double,
            Enum,
            ArrayType,
            TimeFrame,
            LINE_SCALING,
            STRING8,
            RHONDA16UNSIGNED,
            MONHOURMINASDECIHOUR16,
            BCDWITH2BELOWDECIMALADDRESS16,
            BCDWITH3BELOWDECIMALADDRESS16,
            BCDWITH3BELOWDECIMALADDRESSSUCTION16,
            UNSIGNED_8_16_32,
            UNSIGNED_BIT_FIELD,
            TYPE_BOOLEAN,
            TYPE_LONG,
            TYPE_UNSIGNEDLONG,
            TYPE_RO_UNSIGNEDLONG,
            TYPE_FLOAT,
            TYPE_DOUBLE,
            TYPE_NC_STRING,
            TYPE_DECIMALHEXTOFACTOR,
            // Types of the other controller families' elements (compared by name).
            Turbo,
            Temperature,
            TemperatureCFWO,
            Engine,
            Decimal,
            HighPrecisionDecimal,
            NonVolatileMemoryDecimal,
            Integer,
            Float_Time,
            Int16,
            System_Double,
            Time_1,
            Byte,
            Functional_Byte,
            Time,
            Long,
            ReverseLong,
            IntegerReverse,
            Float_1,
            Float_10,
            Float_100,
            SIntPPSstatus,
            TIngritch,
            DECIMAL,
            INTEGER,
            SELECTION,
            Float_Sens_CalibrLoadFactor,
            Int32_Hr,
            Celcius100_Special,
            Float_CompressorRestartOffset_Special,
            Float_Generic,
            MikronHHmm,
            PressureRatio,
            TirePressureException,
            Celcius,
            A_On_Off_Off,
            A_checked_unchecked,
            I_checked_unchecked,
            I_TEH_value,
            Range,
            FloatRange,
            SetPoint,
            EnumVisibleDesc,
            EnumDTNumeric,
            EnumDecimalInteger,
            EnumDTTime,
            EnumTime,
            EnumForPC,
            EnumInteger,
            EnumNumber,
            TemperatureDelta,
            Scaled,
            Command,
            Heading,
            UInt16,
            UInt8,
            Int8,
            BitFields,
            Int16_Off,
            Float_Off,
            Float_SetBlank,
        }


        // Application Settings
        public enum Date : byte
        {
            MMDDYYYY = 0x00,
            DDMMYYYY,
            DD_MM_YYYY = DDMMYYYY,
        }

        // Datalink Configuration
        public enum Status : byte
        {
            /// <summary>
            /// Implicit values from Connected = 0 to AutoDetectConnectionCompleted = 8.
            /// </summary>
            Connected,
            Disconnected,
            GetDataStarted,
            GetDataCompleted,
            SendDataStarted,
            SendDataCompleted,
            StatusBarText,
            AutoDetectConnectionStarted,
            AutoDetectConnectionCompleted,
            // Steps of a data link exchange shown in the status bar.
            CONNECT,
            SENDING_DATA,
            DATA_SENT,
            RECEIVING_DATA,
            DATA_RECEIVED,
            CANCEL_ENABLED,
            Unknown,
        }
        public enum SectionName
        {
            MicroprocessorInformation,
            Configuration,
            Functional,
            Meters,
            Sensors,
            Events,
            Intervals,
            CustomMessages,
            Printer,
            DateTime,
            TripComment,
            Options,
            TripStart,
            ManualDefrost,
            InitiatePreTrip,
            NewMicroHours,
            CheckPreTripInitiation,
            InitializeAllDataDownload,
            SearchStatus,
            RecordedDataExtract,
            InitiateExtractByCommands,
            StartExtractCriticalInformation,
            SendExtractionAcknowlwdgement,
            RecorderInfo,
            InitiateLastDownloadTimeExtract,

            /// <summary>
            /// SectionReader matches the name MicroprocessorMonitorAlarms against element
            /// SubSection values when it removes alarm elements.
            /// </summary>
            MicroprocessorMonitor,
            MicroprocessorMonitorInputs,
            MicroprocessorMonitorOutputs,
            MicroprocessorMonitorRefrigeration,
            MicroprocessorMonitorElectrical,
            MicroprocessorMonitorEngine,
            MicroprocessorMonitorAlarms,
            MicroprocessorMonitorTemperatures,
            MicroprocessorMonitorTemperaturesSetPoint,
            MicroprocessorMonitorHours,
            MicroprocessorMonitorSetAllAlarms,
            MicroprocessorMonitorSetActiveAlarms,
            MicroprocessorMonitorSetAllU16Alarms,
            MicroprocessorMonitorSetActiveU16Alarms,

            DataRecorderMonitor,
            DisplayOptions,
            MicroprocessorOverride,
            IOControlCommand,
            IntellisetsCommand,
            MicroprocessorOverrideCommands,
            MicroOverrideAcessCtrlRead,
            DataLinkDescription,
            WriteOverrideElementsCommand,
            ReadOverrideElementsCommand,
            DLMetersDependencyParams,
            CheckRangeProtect,
            ReadTimer,
            AllElements,
            MicroMonitorHourMeter,
            MicroprocessorMonitorU16Alarms,
            DataLinkSetAllAlarms,
            ComponentTestMode,

            // Sections of the CAN controllers' model files (CANSectionMapper)
            ProbeCalibrations,
            FuelMonitoring,
            BatteryCharger,
            OptionsInstalled,
            DischargeAirCalibration,
            TripStartComment,
            // Sections of the data link controllers (settings strategies, standard and advanced reads).
            CTL,
            FUNCTIONAL,
            Functional_Display,
            MICROPROCESSOR,
            MicroInfo,
            Defrost,
            LOCKING,
            RangeProtect,
            FEATURE_AVAILABILITY,
            TIME_SECTION,
            TRIP_START_SECTION,
            COMMENT_SECTION,
            TIMER_EXPIRED,
            PRE_TRIP_INITIATED_SECTION,
            INITIATE_PRE_TRIP_SECTION,
            INITIATE_MANUAL_DEFROST_SECTION,
            // Sections of the other controller families' model files that the UI reads or sends.
            AlarmNotificationInformation,
            DATALOGGER,
            Run_Time,
            Run_Time_2,
            INTELLISET,
            ProductTemperature,
            SafetyShutdown,
            Economy,
            DataRecorderSetup,
            Intelliset,
            MicroprocessorOverrideOutputs,
            CurrentSensors,
            General,
            Unit,
            ClearAlarms,
            DataLinkSensor,
            AlarmPrint,
            UserInfo,
            MicroprocessorOverrideStatus,
            OPERATING_MODES,
            SAFETIES,
            SUPERVISORY,
            Sampling,
            DLSensors,
            CompCurrent,
            DeviceIdentification,
            StatusLed,
            ControllerSettings,
            SensorSettings,
        }

        public enum Temperature : byte
        {
            CELSIUS = 0x00,
            FAHRENHEIT
        }

        public enum Pressure : byte
        {
            PSIG = 0x00,
            BARS,
            KPa,
        }

        public enum ShowIn : byte
        {
            /// <summary>
            /// Distinct bits, so values combine with bitwise OR, e.g. Connected | Offline = 0x05.
            /// There is no [Flags] attribute, so ToString() on a combination prints "5" rather than
            /// member names.
            /// </summary>
            Connected = 0x01,
            Standalone = 0x02,
            Offline = 0x04,
            // Read by the standard controller table/block reads.
            Cti = 0x08,
            // Views of the setup screens.
            SensorCalibration = 0x10,
            ReceiverCalibration = 0x20,
            PreInspection = 0x40,
        }

        public enum Languages : byte
        {
            English = 0x00,
            French,
            Spanish,
            Russian
        }

        public enum SerializeType : byte
        {
            ToolBox = 0x01,
            DefaultToolBox,
            ToolWindow
        }

        public enum ApplicationSettings : byte
        {
            /// <summary>
            /// Implicit values from Temperature = 0 to AppMode = 15. Inserting a member renumbers
            /// every later setting.
            /// </summary>
            Temperature = 0x00,
            Pressure,
            Date,
            IconOnOff,
            InstalledAppType,
            InstalledLanguage,
            AppName,
            ReportsName,
            Port,
            ConnectionType,
            CANChannelNumber,
            TTQuicklink,
            TVQuicklink,
            ToolBar,
            StatusBar,
            AppMode,
            // PC setup keys written by the port auto-detection.
            COMPORT,
            CONNECTIONTYPE,
            CONNECTIONDRIVERNAME,
            // PC setup keys of the setup screens, as the shipped database names its rows.
            CommandOptions,
            TTViewInputType,
            Toolbox,
            TemperatureUnit,
            PressureUnit,
            DateUnit,
            IconsOnOff,
            ModeOfOperation,
            FalconSiteType,
            CANChannel,
        }

        // Setup Engineering Features

        public enum SystemRoles : byte
        {
            SystemAdministrator = 0x01,
            MasterTechnician,
            JourneymanTechnician,
            Apprentice,
            Installer,
            NoSecurityLevel
        }

        /// <summary>
        /// Explicit values anchor the runs and unlisted members count on from the previous one. For
        /// example, MicroprocessorOverride = 0x08 makes DataRecorderMonitor 9 through
        /// DataRecorderDownload 12.
        /// </summary>
        public enum Privileges
        {
            UserManagement = 0x01,
            MicroprocessorInfo = 0x04,
            OfflineStorageDeviceOperations = 0x07,
            MicroprocessorOverride = 0x08,
            DataRecorderMonitor,
            MicroprocessorMonitor,
            DataMicroprocessorSetup,
            DataRecorderDownload,
            OpenDCXFile = 0x0E,
            PCSetUp = 0x10,
            /// <summary>
            /// The run from Commands = 0x14 ends with SearchAudits = 0x28, leaving 0x29 unused
            /// before PrivilegeList.
            /// </summary>
            Commands = 0x14,
            CustomMessages,
            ApplicationConfigurations,
            AuditManagement,
            OfflineStorageDeviceOperationsSave,
            DataRecorderOperations,
            MicroprocessorOperations,
            MicroprocessorMonitorSave,
            MicroprocessorInformationFunctions,
            InitiatePretripTestAndManualDeforst,
            LoggingControlFunctions,
            HoursMetersFunctions,
            AddUser,
            EditUser,
            PrintUsers,
            DeleteUser,
            PrintUsersToFile,
            AuthenticateUser,
            ChangePassword,
            DeleteAudits,
            SearchAudits,
            /// <summary>
            /// One member added inside the run before this line moves SearchAudits to 0x29. Two
            /// such members make it 0x2A, the same value as PrivilegeList.
            /// </summary>
            PrivilegeList = 0x2A,
            MicroprocessorInfoSend,
            MicroprocessorInfoGet,
            Intelliset,
            Configuration,
            Maintenance,
            DataMicroprocessorSetupInfoSend,
            DataMicroprocessorSetupInfoSave,
            AddIntelliSet,
            RenameIntelliSet,
            DeleteIntelliSet,
            SetNewMicroHours,
            /// <summary>
            /// The run before this ends with SetNewMicroHours = 0x35. The run after it ends with
            /// DownloadUSBPCCard = 0x47, below SelbeRelExport = 0x4B.
            /// </summary>
            SaveConfiguration = 0x3B,
            CommandTripStart,
            OnlineConfiguration,
            OnlineFunctional,
            OnlineMeters,
            OnlinePrinter,
            OnlineDataRecorder,
            OnlineCustomMessages,
            OfflineStorageOperations,
            Reports,
            AnalyzeDownload,
            TRUviewQuickLink,
            DownloadUSBPCCard,
            SelbeRelExport = 0x4B,
            ViewIntelliset,
            SupraPreInspection = 0x53,
            ComponentTestMode = 0x54,
            ServiceMode = 0x55,
            SetDateTime = 0x56,
        }

        // Reports
        public enum Printing : byte
        {
            Print = 0x00,
            PrintPreview,
            Ignore,
        }

        // Reports Open
        public enum ReportsOpenStatus : byte
        {
            InvalidFileFormat = 0x00,
            Success
        }
        // Page Setup
        public enum Region
        {
            NAO = 0x00,
            EMEA,
            NAOANDEMEA,
            // Region of a CAN unit, as the unit reports it
            US,
            NonUS
        }
        public enum COMPARTMENT
        {
            /// <summary>
            /// Zero-based, so compartment n has the value n - 1.
            /// </summary>
            COMPARTMENT1 = 0x00,
            COMPARTMENT2,
            COMPARTMENT3
        }

        // Page Setup
        // Engineering Features - Stand Alone Mode
        public enum ModelFamily : byte
        {
            Standard = 0x00,
            Vector,
            UltraUltima,
            Ultima,
        }
        public enum EnumForeColor : byte
        {
            Red = 0x00,
            LightGray,
            Green,
            Brown
        }

        /// <summary>
        /// Power sources of a network sensor, as its setting value gives them; 0 is none.
        /// </summary>
        public enum PowerMode
        {
            NetworkModulus = 1,
            NetworkSanyo = 2
        }

        public enum EnumFunction : byte
        {
            OnSave = 0x00,
            OnShow,
            OnValueChange,
            OnClick,

        }
        /// <summary>
        /// Results of the CCN COM server's SendCCNMessage that the advanced controller reads accept.
        /// </summary>
        public enum CCNAccessStatusCodes
        {
            CCNACCESS_SUCCESS = 30001,
            CCNACCESS_SUCCESS_RESPPENDING = 30003,
        }
        /// <summary>
        /// Blocks of the standard controller's functional and configuration settings; the main
        /// board's bytes follow the first block's two bytes.
        /// </summary>
        public enum FunctionalBlockID : uint
        {
            MAINBOARD = 1,
        }
        /// <summary>
        /// The view flags of an element's ShowIn value that the table/block reads check: the
        /// live view window shows the elements shown when connected.
        /// </summary>
        public enum EShowIn
        {
            VEWINDOW = (int)ShowIn.Connected,
        }
        public enum EnumSetupModes : byte
        {
            Configuration = 0x00,
            Intelliset,
            Maintenance,
            DataMicroprocessorSetup,
            ViewCopyIntelliset,
            // Modes of the data link settings strategies.
            Default,
            LiveController,
            Maint,
            ReadLCF,
            ReadLCU,
            // Modes of the setup screens.
            SetupModeOffroad,
            Predefined_Intelliset,
            SensorCalibration,
            PMAndSensor,
            PreInspection,
            Logging,
            Programmer,
            Custom_Setup,
            Offline,
            NGT,
            SuperPreInspection,
            DataCard,
            Engineering,
            Service,
            MVCU,
            ICCU,
            SingleUnitConfiguration,
            ControllerInspection,
            OfflineConfiguration,
            Edit,
            Functional,
            DataMicroprocessorSetupWitoutHeader,
            DataMicroprocessorAlarmReset,
            Communications,
            Replacement,
            TempAndRangeLock,
            actual,
            CreateSetpointFile,
            ModifyPreviousSetpointFile,
            Live,
            File,
            FromFile,
            BridgeIntelliset,
            Reeferlink,
            ReeferSetupLive,
            PREINSPECTIONCHECK,
            Fast_Download,
            Fast_DownloadZAX,
            Setup,
            SetupModel,
            Management,
            SetupManagement,
            SetupMode,
            AutoLoad,
            Viewer,
            SingleSetMode,
            ReadFromSettingsFile,
            AsBuilt,
            ModifyInterval,
            EventsControll,
            SMART_CONTROLLER,
            ConfigurationSync,
            Set,
            IntellisetCreate,
            None,
            Export,
            Road_Side_Mode_Setup,
            SupraPreInspection,
            UnitDataRecorder,
            Local,
            DIAGNOSTIC,
            NO_FUNCTIONAL_CHANGE,
            USB,
            DevFileManager,
            Ethernet,
            DBM_SUPRA,
            USEROFF,
            FUEL,
            Backwards,
        }
        public enum EnumDownloadType : byte
        {
            /// <summary>
            /// Values start at 0x01, so zero matches no download type.
            /// </summary>
            DL_BYDATE = 0x01,
            DL_30DAYS = 0x02,
            DL_ALLDATA = 0x03,
            DL_LASTDOWNLOAD = 0x04,
            DL_BYTRIP = 0x05,
            DL_GETTRIPSTARTS = 0x06,
            DL_GETLASTDLEVENT = 0x07
        }
        public enum IntellisetReportType
        {
            CurrentIntelliSet = 0x00,
            DealerWorksheet,
            CustomerWorksheet,
            ReportWithoutOptions,
            ReportWithOptions,
        }

        /// <summary>
        /// Keys of the model file's enumerations that the property handlers compare against.
        /// </summary>
        public class Enumeration
        {
            public enum OffOn
            {
                Off = 0,
                On = 1
            }

            public enum DoorSwitchControl
            {
                NotPresent = 0,
                Enable = 1,
                ByPass = 2,
                DoorSwitch = 3,
                Maglock = 4,
                Mag4D = 5,
                RemoteSwitch = 6
            }
        }
    }
}
