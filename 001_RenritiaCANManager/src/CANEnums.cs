/*
 * Defines the shared numbering for the CAN manager. It covers node slots and bus node IDs, message
 * and command types, application and bootloader IDs, priorities, extraction requests, and the
 * index numbers for reading and writing Zenith parameters. All of it is nested enums with an int
 * underlying type inside one class, with no state and no methods. Turning a raw number into a
 * member needs only a cast, which succeeds even for numbers that have no name. Several enums give
 * two or more names to one value; Enum.ToString on such a value may return any of them, and a
 * switch cannot list two aliases as separate cases.
 */
namespace Renritia.CANManager
{
    /// <summary>
    /// Acts only as a container: its nested enums are reached as CANEnums.CAN_NODE_ID_TYPE and so
    /// on, and it declares nothing else.
    /// </summary>
    public class CANEnums
    {
        /// <summary>
        /// Eight message types numbered 0 through 7, so every value fits in three bits.
        /// </summary>
        public enum CAN_MESAGE_TYPE
        {
            CAN_MSG_TYPE_U2M = 0x00,
            CAN_MSG_TYPE_R2M = 0x01,
            CAN_MSG_TYPE_MRR = 0x02,
            CAN_MSG_TYPE_MNR = 0x03,
            CAN_MSG_TYPE_RFM = 0x04,
            CAN_MSG_TYPE_RFN = 0x05,
            CAN_MSG_TYPE_GRR = 0x06,
            CAN_MSG_TYPE_GNR = 0x07,
        }
        /// <summary>
        /// Zero-based slot numbers, one per node kind, separate from the bus IDs in
        /// CAN_NODE_ID_TYPE. For example, CAN_NODE_IN_INDEX is slot 2 while CAN_NODE_IN is bus ID
        /// 3, so casting one enum to the other gives the wrong node.
        /// </summary>
        public enum CAN_NODE_INDEX_TYPE
        {
            CAN_NODE_MAIN_INDEX = 0x00,
            CAN_NODE_DISP_H_INDEX = 0x01,
            CAN_NODE_IN_INDEX = 0x02,
            CAN_NODE_IN2_INDEX = 0x03,
            CAN_NODE_OUT_INDEX = 0x04,
            CAN_NODE_OUT2_INDEX = 0x05,
            CAN_NODE_STEPR_INDEX = 0x06,
            CAN_NODE_STEPR2_INDEX = 0x07,
            CAN_NODE_STEPR3_INDEX = 0x08,
            CAN_NODE_STEPR4_INDEX = 0x09,
            CAN_NODE_CCB1_INDEX = 0x0A,
            CAN_NODE_CCB2_INDEX = 0x0B,
            CAN_NODE_CCB3_INDEX = 0x0C,
            CAN_NODE_CCB4_INDEX = 0x0D,
            /// <summary>
            /// Both trailing members equal 14, the count of slots 0 through 13, and suit array
            /// lengths. A slot added after CAN_NODE_CCB4_INDEX without raising both would have no
            /// room in an array sized by them.
            /// </summary>
            NUM_CAN_NODE_INDICES = 0x0E,
            CAN_NUMBER_NODES = 0x0E,
        }
        /// <summary>
        /// Bus IDs are not in name order, so no member can be derived from another by arithmetic.
        /// CAN_NODE_REM_DISP2 is 13 and CAN_NODE_REM_DISP1 is 15, and the dual stepper and CCB sets
        /// run from 4 down to 1 as the value rises. CAN_NODE_NONE is 0 and so is the default of
        /// this enum.
        /// </summary>
        public enum CAN_NODE_ID_TYPE
        {
            CAN_NODE_NONE = 0,
            CAN_NODE_IN2 = 2,
            CAN_NODE_IN = 3,
            CAN_NODE_OUT2 = 6,
            CAN_NODE_OUT = 7,
            CAN_NODE_DISP_SUPER = 10,
            CAN_NODE_DISP_CAB = 11,
            CAN_NODE_STD_DISP = 12,
            CAN_NODE_REM_DISP1 = 15,
            CAN_NODE_REM_DISP2 = 13,
            CAN_NODE_STEPR4 = 14,
            CAN_NODE_DISP_H = 16,
            CAN_NODE_STEPR3 = 17,
            CAN_NODE_STEPR2 = 18,
            CAN_NODE_STEPR1 = 19,

            CAN_NODE_DUAL_STEPR4 = 20,
            CAN_NODE_DUAL_STEPR3 = 21,
            CAN_NODE_DUAL_STEPR2 = 22,
            CAN_NODE_DUAL_STEPR1 = 23,
            
            CAN_NODE_CCB4 = 24,
            CAN_NODE_CCB3 = 25,
            CAN_NODE_CCB2 = 26,
            CAN_NODE_CCB1 = 27,

            /// <summary>
            /// 28 is written in decimal and the next three in hex; those are 29, 30 and 31, so the
            /// four bridge IDs are consecutive.
            /// </summary>
            CAN_NODE_BRIDGE_WIFI_4 = 28,
            CAN_NODE_BRIDGE_WIFI_3 = 0x1D,
            CAN_NODE_BRIDGE_2 = 0x1E,
            CAN_NODE_BRIDGE_1 = 0x1F,
            CAN_NODE_MAIN = 0x20,
            CAN_NODE_MCA_MAIN = 0x21,
            /// <summary>
            /// CAN_NODE_MSM1_MAIN and CAN_NODE_MCA_MAIN are both 0x21, so a received 0x21 compares
            /// equal to either name.
            /// </summary>
            CAN_NODE_MSM1_MAIN = CAN_NODE_MCA_MAIN,
            CAN_NODE_MSM2_MAIN = 0x22,
            CAN_NODE_TPC = 0x23,
            CAN_NODE_GATEWAY = 0x24,
            CAN_NODE_MSM2_IN = 0x25,
            CAN_NODE_MSM1_IN = 0x26,
            CAN_NODE_MCA_INPUT = 0x27,
            CAN_NODE_SIO = 0x2B,

            /// <summary>
            /// 0X is the same prefix as 0x; the tri stepper IDs are 44 through 47, numbered 4 down
            /// to 1.
            /// </summary>
            CAN_NODE_TRI_STEPPER4 = 0X2C,
            CAN_NODE_TRI_STEPPER3 = 0X2D,
            CAN_NODE_TRI_STEPPER2 = 0X2E,
            CAN_NODE_TRI_STEPPER1 = 0X2F,

            /// <summary>
            /// These four and CAN_NODE_TMSM2_TRI2 below are the only values above 0x7F in this
            /// enum; the SBL set counts down from 0x9F for 1 to 0x9C for 4.
            /// </summary>
            CAN_NODE_CIM_SBL_1 = 0x9F,
            CAN_NODE_CIM_SBL_2 = 0x9E,
            CAN_NODE_CIM_SBL_3 = 0x9D,
            CAN_NODE_CIM_SBL_4 = 0x9C,

            CAN_NODE_TMSM2_TRI2 = 0x6E,      

            CAN_NODE_SOFTWARE_DEBUG = 0x30,
            CAN_NODE_RELTEST = 0x33,
            CAN_NODE_PC_SOFTWARE = 0x3A,
            CAN_NODE_DPF_SETUP_ADPT = 0x3B,
            CAN_NODE_DPF_ADV_PANEL = 0x3C,
            CAN_NODE_DPF_ECU = 0x3D,
            CAN_NODE_SYSTEMS_ENGINEERING = 0x3E,
            CAN_NODE_ECU = 0x3F,

            CAN_GRP_SYNC = 0x40,
            CAN_GRP_IM = 0x43,      // input module
            CAN_GRP_PCM = 0x47,     // modbus processor card
            CAN_GRP_OM = 0x4B,      // output module
            
            CAN2_NODE_SINGLE_STEPR4 = 0x4E,
            CAN_GRP_DM = 0x4F,      // display module

            CAN2_NODE_SINGLE_STEPR3 = 0x51,            
            CAN2_NODE_STEPR2 = 0x52,
            CAN2_NODE_STEPR1 = 0x53,

            CAN2_NODE_DUAL_STEPR4 = 0x54,
            CAN2_NODE_DUAL_STEPR3 = 0x55,
            CAN_GRP_MAIN = 0x53,
            CAN_GRP_DISP = 0x53,

            CAN2_NODE_DUAL_STEPR2 = 0x56,
            CAN2_NODE_DUAL_STEPR1 = 0x57,

            CAN2_NODE_CCB4 = 0x58,
            CAN2_NODE_CCB3 = 0x59,
            CAN2_NODE_CCB2 = 0x5A,
            CAN2_NODE_CCB1 = 0x5B,
            //0x5E = 94 reserved for CCBC

            CAN_GRP_DISP_IO = 0x79,
            CAN_GRP_ZENITH_SIMULATOR = 0x7A,
            CAN_GRP_BROADCAST = 0x7E,
            CAN_GRP_MONITOR = 0x7F,
        }
        /// <summary>
        /// Application IDs 0 through 7 are the application kinds, and MAX_APP_ID, 8, is their
        /// count. The values from 171 up name bootloaders and do not count toward it.
        /// </summary>
        public enum APPLICATION_ID_TYPES
        {
            INPUT_APP       = 0,
            OUTPUT_APP      = 1,
            STEPPER_APP     = 2,
            MAIN_MICRO_APP  = 3,
            DISPLAY_H_APP   = 4,
            DISPLAY_M_APP   = 5,
            DISPLAY_L_APP   = 6,
            CCB_APP         = 7,
            MAX_APP_ID      = 8,
            ARM_BL = 171,
            /// <summary>
            /// DSPIC_BL, 187, and BOOTLOADER_APP, 0xBB, are the same value, so either name matches
            /// a received 187.
            /// </summary>
            DSPIC_BL = 187,
            BOOTLOADER_APP = 0xBB,
            CCBPIC_BL = 188,
            ARM_DISP_SBL = 219,
            /// <summary>
            /// 255 is the largest value a byte holds.
            /// </summary>
            NO_APPLICATION = 255,
        }
        /// <summary>
        /// Command numbers run from 0 to CAN_CMD_LAST_ID, 1023, so every one fits in ten bits, but
        /// many do not fit in a byte. Casting CAN_CMD_DO_CFG (256) to byte gives 0, the same as
        /// CAN_CMD_SYNC.
        /// </summary>
        public enum CAN_COMMAND_TYPE
        {
            CAN_CMD_SYNC = 0,
            CAN_CMD_STATE_CMD = 1,
            CAN_CMD_STATUS_REQ = 2,
            CAN_CMD_AI_CFG = 4,
            CAN_CMD_AI_DATA_SEL = 5,

            CAN_CMD_IO_GEN = 10,

            // alarm/curruption IDs
            CAN_INTERRUPT_EVENT_MSG = CAN_CMD_IO_GEN,
            CAN_REMOTE_EVENT_MSG = 11,
            // 12-30 reserved for alarm/curruption IDs
            CAN_CMD_INT_EVENT_RST = 31,

            CAN_CMD_TEST_OVERFLOW = 238,

            CAN_CMD_DO_CFG = 256,
            CAN_CMD_DO_SET = 257,
            CAN_CMD_STEP_CTRL = 260,

            CAN_PRETRIP_CTRL_MSG = 272,
            CAN_LABVIEW_MON_MSG = 273,
            CAN_DEBUG_MSG = 274,

            CAN_CMD_GENERAL_RESPONSE = 288,
            CAN_CMD_GENERAL_REQUEST = 293,
            CAN_DISPLAY_WAKEUP_MSG = 304,

            CAN_PARAM_READ_WRITE_MSGS = 336,

            /// <summary>
            /// The download commands occupy 512 through 520, with no name for 519.
            /// </summary>
            CAN_CMD_FORCE_BOOTLOAD = 512,
            CAN_CMD_START_DOWNLOAD = 513,
            CAN_CMD_DOWNLOAD_ADDR = 514,
            CAN_CMD_DOWNLOAD_DATA = 515,
            CAN_CMD_END_DOWNLOAD = 516,
            CAN_CMD_VERIFY_DOWNLOAD = 517,
            CAN_CMD_VERIFY_STATUS = 518,
            CAN_CMD_VERIFY_SECONDARY = 518,
            CAN_CMD_VECTOR_TO_APP = 520,

            CAN_IO_RELIABILITY_MSG = 546,
            CAN_CMD_MMM_RELTEST_ERR_STAT = 547,
            //The Task IDs go here
            CAN_CMD_TASK_MONITOR_8 = 721,   
            CAN_CMD_TASK_MONITOR_0 = 722,   
            CAN_CMD_TASK_MONITOR_6 = 723,   
            CAN_CMD_TASK_MONITOR_7 = 724,            
            CAN_CMD_TASK_MONITOR_1 = 725,            
            CAN_CMD_TASK_MONITOR_2 = 726,   
            CAN_CMD_TASK_MONITOR_3 = 727,            
            CAN_CMD_TASK_MONITOR_4 = 728,
            CAN_CMD_TASK_MONITOR_5 = 729,            
            CAN_CMD_TASK_MONITOR_9 = 730,
           
            CAN_CMD_DOWNLOAD_ERR = 750,
            
            /// <summary>
            /// The response commands take five consecutive numbers, 768 through 772.
            /// </summary>
            CAN_CMD_AI_DATA_RESP = 768,
            CAN_CMD_DI_DATA_RESP = 769,
            CAN_CMD_DO_SET_RESP = 770,
            CAN_CMD_DO_STATUS_RESP = 771,
            CAN_CMD_STP_STATUS_RESP = 772,

            
            /// <summary>
            /// The component commands take five consecutive numbers, 938 through 942.
            /// </summary>
            CAN_CMD_COMP_WRITE_REQ = 938,
            CAN_CMD_COMP_SET_OFFSET = 939,
            CAN_CMD_COMP_WRITE_DATA = 940,
            CAN_CMD_COMP_PROCESS_REQ = 941,
            CAN_CMD_COMP_READ_RESP_DATA = 942,
            

            /// <summary>
            /// The extraction commands take ten consecutive numbers, 945 through 954.
            /// </summary>
            CAN_CMD_START_EXTRACTION = 945,
            CAN_CMD_EXTRACTION_DATA_PKT = 946,
            CAN_CMD_EXTRACTION_DATA_PAUSE = 947,
            CAN_CMD_EXTRACTION_DATA_RESUME = 948,
            CAN_CMD_EXTRACTION_DONE = 949,
            CAN_CMD_EXTRACTION_CANCELED = 950,
            CAN_CMD_EXTRACTION_STATUS = 951,
            CAN_CMD_EXTRACTION_RESEND = 952,
            CAN_CMD_EXTRACTION_IS_RESET = 953,
            CAN_CMD_EXTRACTION_TEST = 954,

            CAN_CMD_TEST_PRETRIP = 955,   
                     
            CAN_CMD_DC_DEBUG = 961,
            CAN_CMD_TASK_PERF_MON = 989,
           

            CAN_CMD_ALARM_REQ = 994,

            
            CAN_CMD_SYSTEMS_ENGINEERING_COMM = 1003,
            CAN_CMD_SYSTEMS_ENGINEERING_BYTES = 1004,        
            CAN_CMD_SYSTEMS_ENGINEERING_FLOATS = 1005,        

            // Reliability Test Command
            CAN_REL_TST_CMD = 1007,

            //READ AD Command        
            CAN_CMD_READ_AD = 1011,

            //READ RTC TIME AND DATE
            CAN_CMD_READ_RTC_TIMEDATE = 1019,

            CAN_CMD_RESET_ALL_BOARDS = 1022,
            /// <summary>
            /// 1023 is the highest command number here; any new command must stay at or below it to
            /// keep the ten-bit bound noted on the enum.
            /// </summary>
            CAN_CMD_LAST_ID = 1023
        }

        //PGN Definitions for Kubota
        public enum KUBOTA_CAN_ID_TYPE
        {
            /// <summary>
            /// Unlike the other enums, these hold whole identifiers rather than small codes. Each
            /// is below 0x7FFFFFFF, so the int cast keeps the value unchanged and positive.
            /// </summary>
            CAN_KUBOTA_1 = ((int)0x0CF40000),
            CAN_KUBOTA_2 = ((int)0x0CF40100),
            CAN_KUBOTA_3 = ((int)0x0CF410CB),
            CAN_KUBOTA_DM1 = ((int)0x18FECA00),
            CAN_KUBOTA_ET1 = ((int)0x18FEEE00),
            CAN_KUBOTA_IC1 = ((int)0x18FEF600),
            CAN_KUBOTA_VEP = ((int)0x18FEF700),
        }

        /// <summary>
        /// Read selectors 0 through 9 are consecutive, then CAN_CMD_READ_UNIT_EVAP_MODEL jumps to
        /// 0x99, which is 153. A table indexed by this enum that includes that member needs 154
        /// slots rather than 11.
        /// </summary>
        public enum PARAM_READ_WRITE_MSG_TYPE
        {
            CAN_CMD_READ_IO = 0,
            CAN_CMD_READ_FUNC_CONFIG_PARAMETERS = 1,
            CAN_CMD_READ_UNIT_MODEL = 2,
            CAN_CMD_READ_INSTALLED_OPTIONS = 3,
            CAN_CMD_READ_MMM_SW_VER = 4,
            CAN_CMD_READ_COMPONENT_TEST = 5,
            CAN_CMD_READ_TRAILER_ID = 6,
            CAN_CMD_READ_UNIT_SERIAL_NUMBER = 7,
            CAN_CMD_READ_CONTROLLER_SERIAL_NUMBER = 8,
            CAN_CMD_READ_USER_MODE_INFO = 9,

            CAN_CMD_READ_UNIT_EVAP_MODEL = 0x99
        }

        /// <summary>
        /// Four component-test actions numbered 0 through 3, with COMP_TEST_START as the default
        /// value.
        /// </summary>
        public enum READ_COMPONENT_TEST_SELECTION_TYPE
        {
            COMP_TEST_START         = 0,
            COMP_TEST_RESET_TIMER   = 1,
            COMP_TEST_CANCEL        = 2,
            COMP_TEST_STATUS        = 3,
        }
        // Boot File Records
        public enum FILE_RECORD_TYPE
        {
            /// <summary>
            /// These values match the record-type field of the Intel HEX format, 00 through 05, so
            /// a parsed record type casts straight to this enum.
            /// </summary>
            DATA_RECORD = 0x00,
            END_OF_FILE = 0x01,
            EXTENDED_SEG_ADDRESS = 0x02,
            START_SEG_ADDRESS = 0x03,
            EXTENDED_LINEAR_ADDRESS = 0x04,
            START_LINEAR_ADDRESS = 0x05,
        }

        /// <summary>
        /// Eight levels, 0 through 7, most with two names. CAN_PRIO_n is n minus 1, and HIGH, MED,
        /// LOW, NONE and LOWEST sit on 0, 2, 4, 6 and 7, so by the names a smaller number is the
        /// higher priority.
        /// </summary>
        public enum CAN_PRIORITY_TYPE
        {

            CAN_PRIO_HIGH   = 0x00,
            CAN_PRIO_1      = 0x00,
            CAN_PRIO_2      = 0x01,
            CAN_PRIO_MED    = 0x02,
            CAN_PRIO_3      = 0x02,
            CAN_PRIO_4      = 0x03,
            CAN_PRIO_LOW    = 0x04,
            CAN_PRIO_5      = 0x04,
            CAN_PRIO_6      = 0x05,
            CAN_PRIO_NONE   = 0x06,
            CAN_PRIO_7      = 0x06,
            CAN_PRIO_8      = 0x07,
            CAN_PRIO_LOWEST = 0x07,
            /// <summary>
            /// Resolves to 6, the same value as CAN_PRIO_NONE and CAN_PRIO_7.
            /// </summary>
            CAN_PRIO_DEFAULT = CAN_PRIO_NONE,
        }

        public enum DATA_EXTRACTION_REQUEST
        {
            DATA_EXTRACT_ALL = 0,
            DATA_EXTRACT_MONTH = 1,
            DATA_EXTRACT_WEEK = 2,
            DATA_EXTRACT_TRIP = 3,
            DATA_EXTRACT_QUICK = 4,
            /// <summary>
            /// Equals 5, one past DATA_EXTRACT_QUICK. The alias names after it map onto 0 through 4
            /// and add no requests, so loops over requests should stop at this member rather than
            /// count names.
            /// </summary>
            NUM_EXTRACT_REQUESTS = 5,

            // The names the download dialogs give the same requests
            STANDARD = DATA_EXTRACT_ALL,
            ALL_SAVED_DATA = DATA_EXTRACT_ALL,
            LAST_30_DAYS = DATA_EXTRACT_MONTH,
            DAY_7 = DATA_EXTRACT_WEEK,
            LAST_7_DAYS = DATA_EXTRACT_WEEK,
            DLG_TRIP = DATA_EXTRACT_TRIP,
            QUICK_DOWNLOAD = DATA_EXTRACT_QUICK,
            SINCE_LAST_DOWNLOAD = DATA_EXTRACT_QUICK,
        }
        /// <summary>
        /// DATA_RECORDER is 0 and therefore the default of this enum.
        /// </summary>
        public enum CAN_RECORDER_TYPE
        {
            DATA_RECORDER = 0,
            ALARM_RECORDER = 1
        }

        /// <summary>
        /// ACTIVE is 0, so an unset value of this type reads as ACTIVE, not ALL.
        /// </summary>
        public enum ZENITH_ALARM_TYPE
        {
            ACTIVE = 0,
            IN_ACTIVE = 1,
            ALL = 2
        }

        /// <summary>
        /// READ is 0 and therefore the default, so an unset request type reads as a read.
        /// </summary>
        public enum CAN_REQUEST_TYPE
        {
            READ = 0,
            WRITE = 1
        }

        /// <summary>
        /// Parameter classes for Zenith reads and writes: 0 through 13 are consecutive, then the
        /// values jump to 80, and 99 is the highest.
        /// </summary>
        public enum ZENITH_PARAM_VALUE_TYPE
        {
            CONFIG_BYTE = 0,
            CONFIG_FLOAT = 1,
            FUNCTIONAL_BYTE = 2,
            FUNCTIONAL_FLOAT_LONG = 3,
            DISCRETE_INPUT = 4,
            DISCRETE_OUTPUT = 5,
            ANALOG_INPUT = 6,
            ANALOG_OUTPUT = 7,
            ALARMS = 8,
            HOUR_METER = 9,
            CUSTOM_MESSAGES = 10,
            DATA_RECORDING_SETTINGS = 11,
            PM_HOUR_METER_CONFIG = 12,
            FUNCTIONAL_FLOAT = 13,
            // 80 - 95 new values for RTV1/RTV2
            CAN_NODE_CCB1_AI = 80,
            /// <summary>
            /// Each CCB takes an analog and a discrete pair, analog even and discrete odd. CCBn_AI
            /// is 80 + 2 × (n − 1), so CCB3_AI is 84 and CCB3_DI is 85.
            /// </summary>
            CAN_NODE_CCB1_DI = 81,
            CAN_NODE_CCB2_AI = 82,
            CAN_NODE_CCB2_DI = 83,
            CAN_NODE_CCB3_AI = 84,
            CAN_NODE_CCB3_DI = 85,
            CAN_NODE_CCB4_AI = 86,
            CAN_NODE_CCB4_DI = 87,

            /// <summary>
            /// The input, output and stepper classes take 90 through 95, leaving 88 and 89 without
            /// a name.
            /// </summary>
            CAN_NODE_IN_AI = 90,
            CAN_NODE_IN_DI = 91,
            CAN_NODE_OUT_AI = 92,
            CAN_NODE_OUT_DI = 93,
            CAN_NODE_OUT_DO = 94,
            CAN_NODE_STEPR1_AO = 95,

            /// <summary>
            /// 99 lies apart from HOUR_METER at 9; the two are separate classes.
            /// </summary>
            STD_HOUR_METER = 99
        }

        /// <summary>
        /// Byte configuration indices numbered implicitly from 0 in declaration order, so each
        /// member's number is its position. FUEL_SENSOR is 14, and FUEL_ALARM_PERCENT, the last, is
        /// 85. Inserting or reordering a member renumbers every member after it.
        /// </summary>
        public enum ZENITH_CONFIG_PARAM_BYTE_ENUM
        {
            ENGINE_GLOW_TIME,
            HEAT_LOCKOUT,
            OUT_OF_RANGE_SHUTDOWN,
            KEYPAD_LOCKOUT,
            RPM_SHUTDOWN,
            LOW_PRESSURE_SHUTDOWN,
            ALTERNATOR_SHUTDOWN,
            RECEIVER_TANK,
            DOOR_SWITCH_TYPE,
            LOW_FUEL_ALARM,
            ENGINE_OIL_PRESSURE,
            LOW_ENGINE_OIL_LEVEL_SHUTDOWN,
            LOW_REFRIGERANT_LEVEL,
            LOW_ENGINE_OIL_LEVEL,
            FUEL_SENSOR,
            LOW_COOLANT_LEVEL,
            NO_AC_SWITCH_TO_ENGINE,
            STANDBY_STARTUP_DELAY,
            RANGE_1_LOCK,
            RANGE_2_LOCK,
            LOW_SUCTION_PRESS_TIME_DELAY,
            DOOR_SWITCH_ALARM_IS_A_SHUTDOWN,

            REMOTE_SENSOR_1_INSTALLED,
            REMOTE_SENSOR_2_INSTALLED,
            REMOTE_SENSOR_3_INSTALLED,
            REMOTE_SWITCH_1_TYPE,
            REMOTE_SWITCH_1_ALARM_IS_A_SHUTDOWN,
            REMOTE_SWITCH_2_TYPE,
            REMOTE_SWITCH_2_ALARM_IS_A_SHUTDOWN,
            START_STOP_PARAMETERS_GROUPING,
            SUCTION_PRES_MAINTENANCE,
            PERISHABLE_FAN_MODE,

            FROZEN_PRIORITY_COOLING,
            HIGH_SUCT_PRESS_SHUTDOWN,
            REFRIGERATION_SYS_SHUTDOWN,
            ADDITIONAL_DATA,
            DECIMAL_DISPLAYED,
            CONDENSER_PRESSURE_CONTROL,
            SATELLITE_COMM,
            SAT2_INSTALLED,
            UNIT_OPERATION,
            AFAX_INSTALLED,


            PRODUCT_SHIELD_ECONO_INSTALL,
            PRODUCT_SHIELD_HIGH_AIR_INSTALL,
            INTELLISET_HOT_KEY,
            HIGH_SPEED_PULLDOWN,
            FROZEN_PRIORITY_TIMER,
            PERISH_PRIORITY_TIMER,
            COMPRESSOR_ALARM_SHUTDOWN,
            DISP_TOTAL_ENG_HRS,
            DISP_TOTAL_STANDBY_HRS,
            DISP_TOTAL_SWITCH_ON_HRS,


            PROTECT_DATA_WITH_PIN,
            RAIL_OVER_RESTART,
            RAIL_SHUTDOWN_OVERRIDE,
            VEHICLE_ID,
            COMPARTMENT2_CONFIG,
            COMPARTMENT3_CONFIG,
            FROZEN_NULL_MODE_FANS,
            START_STOP_COMPARTMENT_MODE,
            ENGINE_OIL_PRESS_SHUTDOWN,
            HIGH_ENGINE_TEMP_SHUTDOWN,
            
            DOOR_UNIT_SHUTDOWN_ENGINE_SPEED,
            ENABLE_ADVANCE_USER,
            FUEL_HEATER_INSTALLED,
            TYPE_OF_LIGHT_BAR,
            NATURAL_DEFROST,
            BATTERY_CHARGER,
            PRODUCT_SHIELD_FRESH,
            PRODUCT_SHIELD_FRESH_PROTECT,
            MAX_ENGINE_THROTTLE_POSITION,
            SAT3_INSTALLED,
            DPF_INSTALLED,
            REMOTE_SWITCH_3_TYPE,
            REMOTE_SWITCH_3_ALARM_IS_A_SHUTDOWN,
            REMOTE_SWITCH_4_TYPE,
            REMOTE_SWITCH_4_ALARM_IS_A_SHUTDOWN,

            CLUTCH_SLIP_ALARM_ENABLED,
            ULTRAFREEZE_OFFSET,
            COMPRESSOR_PROTECT_SHUTDOWN,
            COOLANT_SENSOR_ALARM_SHUTDOWN,
            NUM_COMMS_INSTALLED,
            NUM_RPS_INSTALLED,
            WARM_PRODUCE_MODE,
            MT_MODE,
            FUEL_ALARM_PERCENT,
        }


          /// <summary>
          /// Float configuration indices, also implicit from 0: RANGE_1_MINIMUM_TEMP is 4 and
          /// WARM_PRODUCE_MIN_TEMP, the last, is 41. A new member belongs at the end to keep the
          /// existing numbers.
          /// </summary>
          public enum ZENITH_CONFIG_PARAM_FLOAT_ENUM
        {
            MAX_ALLOWABLE_GENERATOR_CURRENT_FOR_DIESEL,
            MAX_ALLOWABLE_GENERATOR_CURRENT_FOR_STANDBY,
            INIT_ALLOWABLE_GENERATOR_CURRENT,
            LOW_SPEED_DIESEL_MODE_OFFSET,
            RANGE_1_MINIMUM_TEMP,
            RANGE_1_MAXIMUM_TEMP,
            RANGE_2_MINIMUM_TEMP,
            RANGE_2_MAXIMUM_TEMP,
            MINIMUM_SETPOINT,
            MAXIMUM_SETPOINT,
            CURRENT_FOR_SS_SHUTOFF,
            HIGH_SPEED_DELAY,
            SUPPLY_AIR_LIMIT_SS,
            SUPPLY_AIR_LIMIT_CONT,


            SUPPLY_AIR_LIMIT_SS2,
            SUPPLY_AIR_LIMIT_CONT2,
            MINIMUM_SETPOINT2,
            MAXIMUM_SETPOINT2,
            MINIMUM_SETPOINT3,
            MAXIMUM_SETPOINT3,
            AFAX_DELAY_TO_OPEN,
            ECONO_MIN_TEMP,
            ECONO_MAX_TEMP,
            ECONO_DELTA_T,

            HIGH_AIR_MIN_TEMP,
            HIGH_AIR_MAX_TEMP,
            HIGH_AIR_DELTA_T,
            PRODUCT_SHIELD_WINTER_TEMP,
            VOLTAGE_FOR_SS_RESTART,
            PERISH_PRIORITY_TEMP,
            ENG_COOL_OVERRIDE,
            DOOR_UNIT_SHUTDOWN_TEMP,
            DOOR_LOW_SPEED_TEMP,
            TECHNICIAN_PIN_CODE,


            PRODUCT_SHIELD_FRESH_TEMP,
            COMP_RESTART_OFFSET,
            RAT_CALIBRATION_OFFSET,
            SAT_CALIBRATION_OFFSET,
            RTS1_CALIBRATION_OFFSET,
            RTS2_CALIBRATION_OFFSET,
            RTS3_CALIBRATION_OFFSET,
            WARM_PRODUCE_MIN_TEMP,
        }

        /// <summary>
        /// Function byte indices, implicit from 0 up to FUNC_PARAM_LOCKOUT8 at 58; for example,
        /// LANGUAGE_SELECTION is 26.
        /// </summary>
        public enum ZENITH_FUNC_PARAM_BYTE_ENUM
        {
            CONTROL_PROBE,
            TEMPERATURE_UNITS,
            FUEL_SAVER,
            START_STOP_MODE,
            SLEEP_MODE,
            PRETRIP_TYPE,
            OUT_OF_RANGE_TOLERANCE,
            DEFROST_INTERVAL,
            AIR_FLOW,
            CITY_SPEED_MODE,
            
            MAX_OPR_PRESS_OFFSET,
            OVERRIDE_DOOR_SHUTDOWN,
            OVERRIDE_REMS1_SHUTDOWN,
            OVERRIDE_REMS2_SHUTDOWN,
            PERISH_MIN_RUN_TIME,
            PERISH_MIN_OFF_TIME,
            PERISH_OVERRIDE_TEMP,
            PERISH_MAX_OFF_TIME,
            FROZEN_MIN_RUN_TIME,
            FROZEN_MIN_OFF_TIME,


            FROZEN_OVERRIDE_TEMP,
            FROZEN_MAX_OFF_TIME,
            SWITCH_TO_ENGINE_ENABLE,
            C2_OUT_OF_RANGE_TOLERANCE,
            C3_OUT_OF_RANGE_TOLERANCE,
            FROZEN_SHUTDOWN_OFFSET_TEMP,
            LANGUAGE_SELECTION,
            AFAXSETTING,
            AFAXCFMCONTROL,
            HIGH_SPEED_DELAY_CONT,


            HIGH_SPEED_DELAY_SS,
            FRESH_PROTECT,
            PERISH_SENSITIVE_PRODUCT,
            SLEEP_WAKEUP,
            SLEEP_WAKEUP_PRETRIP,
            FP_RANGE_PROTECT_MIN,
            FP_RANGE_PROTECT_MAX,
            FP_OPMODE,
            PRESSURE_UNITS,
            FUNC_PARAM_LOCKOUT1,


            FUNC_PARAM_LOCKOUT2,
            FUNC_PARAM_LOCKOUT3,
            FUNC_PARAM_LOCKOUT4,
            FUNC_PARAM_LOCKOUT5,
            FUNC_PARAM_LOCKOUT6,
            DATE_FORMAT,
            DISPLAY_ALARM_DESC,
            DISPLAY_CONTRAST,
            PERISH_RESTART_TEMP,
            FROZEN_RESTART_TEMP,

            COMPARTMENT_SCROLL_MODE,
            OVERRIDE_REMS3_SHUTDOWN,
            OVERRIDE_REMS4_SHUTDOWN,
            FUNC_PARAM_LOCKOUT7,
            TOP_FREEZE_PROTECTION,
            TEMP_DOOR_SWITCH_SHUTDOWN_OVERRIDE,
            REMOTE_PANEL_LOCKOUT,
            OVERRIDE_FUEL_SHUTDOWN,
            FUNC_PARAM_LOCKOUT8,
            /// <summary>
            /// The explicit 59 is the number ODOMETER_UNIT_VALUE would get anyway. If a member is
            /// added above it, FUNC_PARAM_LOCKOUT8 also becomes 59, and the compiler accepts the
            /// duplicate without error.
            /// </summary>
            ODOMETER_UNIT_VALUE = 59,
            SHORT_POWER_OUTAGE_MODE = 60,
            /// <summary>
            /// Explicit values that resume the numbering. FUNC_PARAM_LOCKOUT8 is implicitly 58, so
            /// 61-62 and 64-68 have no name here; members inserted above this point shift every
            /// implicit number before it but not these.
            /// </summary>
            FUNC_PARAM_LOCKOUT9 = 63,
            FRESH_SHUTDOWN_OFFSET_TEMP = 69,
        }

        /// <summary>
        /// Two float function parameters, numbered 0 and 1 by position.
        /// </summary>
        public enum ZENITH_FUNC_PARAM_FLOAT_ENUM
        {
            FRESH_PROTECT_CONTINUOUS,
            FRESH_PROTECT_STARTSTOP,            
        }

        /// <summary>
        /// One member, 0, which is also the default value of the enum type.
        /// </summary>
        public enum ZENITH_FUNC_PARAM_FLOAT_LONG_ENUM
        {
            SLEEP_WAKEUP_TIME_LONG, 
        }
     }
}
