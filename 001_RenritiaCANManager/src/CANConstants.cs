using System;
using System.Collections.Generic;
using System.Linq;

namespace Renritia.CANManager
{
    /// <summary>
    /// The CAN Constants class provides easy access to the various constant values required when parsing CAN messages
    /// </summary>
    internal class CANConstants
    {
        //Delay time for CAN response
        //Small signals (such as switch changes) need about 100-200ms to process
        //About 100ms is lost opening the port and thread switching. We bleed off
        //about 20ms to be able to more accurately measure a low consignment of
        //100. Therefore, 200ms
        internal const int RESPONSE_WAITING_TIME_OUT = 200;

        //CAN ID to send version request                                       M00000003E0FA
        internal const int REQUEST_MSG_ID_150 = 0x20E950; //Unit_Master -> MMM; 2156880   0x20E950
        /// <summary>
        /// Each request ID is paired with the response ID the unit answers on. A reply is matched
        /// by this ID, not by the request ID.
        /// </summary>
        internal const int RESPONSE_MSG_ID_150 = 0x23A8150; //MMM_Master -> Unit; 37388624  0x23A8150 

        internal const int REQUEST_MSG_ID_120 = 0x1320E920; //Unit-Master -> MMM-DisplayMaster; 320923936 0x1320E920
        internal const int RESPONSE_MSG_ID_120 = 0x123A8120; //MMM-DisplayMaster -> Unit-Master; 305824032 0x123A8120

        //MMM message to Open Door data collection                            M00000003DAF11
        internal const int REQUEST_MSG_ID_125 = 0x1310E925; //Unit-Master -> MMM-DisplayMaster; 319875365
        internal const int RESPONSE_MSG_ID_125 = 0x10BA4125;//MMM-DisplayMaster -> Unit-Master; 280641829

        //MMM message to Clear Current Active Alarm Queue                     M00000003DAD21
        internal const int REQUEST_MSG_ID_121 = 0x13204121;//Unit-Master -> MMM-DisplayMaster; 320880929 0x13204121
        internal const int RESPONSE_MSG_ID_121 = 0x12108121;//MMM-DisplayMaster -> Unit-Master; 303071521 0x12108121
        /// <summary>
        /// This has the same value (0) as SW_VERSION_REQUEST and GP_OUTPUT_DESCRIP_CMD.
        /// </summary>
        internal const int STATUS_REQ_SUB_SW_VERSION_REQUEST = 0; //Software version request for sub-module
        internal const int STATUS_REQ_SUB_SBL_VERSION_REQUEST = 0xBB; //SBL version request for sub-module
        /// <summary>
        /// Each queue size is the number of received messages of that priority held at once.
        /// Priority 0 has the largest buffer.
        /// </summary>
        internal const int CAN_IN_PRIO_0_QUEUE_SIZE = 250;
        internal const int CAN_IN_PRIO_1_QUEUE_SIZE = 50;
        internal const int CAN_IN_PRIO_2_QUEUE_SIZE = 50;
        /// <summary>
        /// Frequent priority 3 traffic needs at least 60 entries, so this should not be lowered
        /// below 60.
        /// </summary>
        internal const int CAN_IN_PRIO_3_QUEUE_SIZE = 60; //if prio 3 messges are too frequent, at lease 60 needed.

        /// <summary>
        /// The outgoing queue sizes mirror the incoming ones, except that priority 1 holds 150
        /// instead of 50.
        /// </summary>
        internal const int CAN_OUT_PRIO_0_QUEUE_SIZE = 250;
        internal const int CAN_OUT_PRIO_1_QUEUE_SIZE = 150;
        internal const int CAN_OUT_PRIO_2_QUEUE_SIZE = 50;
        internal const int CAN_OUT_PRIO_3_QUEUE_SIZE = 60;//if prio 3 messges are too frequent, at lease 60 needed.

        //Constants used to breakdown CANIDs
        internal const int GROUP_BIT = 64;
        /// <summary>
        /// DEST_MASK keeps the low 6 bits, the same width as the CANID_DEST_MASK field. GROUP_BIT
        /// (64) sits just above it, so a 7-bit value carries the group flag and the address
        /// together.
        /// </summary>
        internal const int DEST_MASK = 63;

        //CANIDs can be thought of as consisting of one or more sections
        //Each CAN message consists of 4 sections
        internal const int CANID_PRIORITY_BIT = 26;
        internal const int CANID_TYPE_BIT = 23;
        /// <summary>
        /// Bits 23 to 25 (7 &lt;&lt; 23) hold the message type. For example, RESPONSE_MSG_ID_150
        /// gives (0x23A8150 &amp; 0x3800000) &gt;&gt; 23 = 4.
        /// </summary>
        internal const int CANID_TYPE_MASK = 58720256;//111 0000 0000 0000 0000 0000 0000 000

        internal const int CANID_GROUP_BIT = 22;
        /// <summary>
        /// Bit 22 alone flags the group. RESPONSE_MSG_ID_150 has it clear, so its group value is 0.
        /// </summary>
        internal const int CANID_GROUP_MASK = 4194304;//000 1000 0000 0000 0000 0000 0000 000

        internal const int CANID_DEST_BIT = 16;
        /// <summary>
        /// Bits 16 to 21 (63 &lt;&lt; 16) hold the destination. For RESPONSE_MSG_ID_150 this gives
        /// (0x23A8150 &amp; 0x3F0000) &gt;&gt; 16 = 0x3A = 58.
        /// </summary>
        internal const int CANID_DEST_MASK = 4128768;//000 0000 1111 1100 0000 0000 0000 000

        internal const int CANID_SOURCE_BIT = 10;
        /// <summary>
        /// Bits 10 to 15 (63 &lt;&lt; 10) hold the source. For RESPONSE_MSG_ID_150 this gives
        /// (0x23A8150 &amp; 0xFC00) &gt;&gt; 10 = 32.
        /// </summary>
        internal const int CANID_SOURCE_MASK = 64512;//000 0000 0000 0000 1111 1100 0000 000

        //Response message for Software version request from host program.
        internal const int SW_STATUS_REQ = 0x137EE802;//host prog to MMMsend Software version requset: 4D 00000014F9 
        /// <summary>
        /// This is the reply to SW_STATUS_REQ. A received frame is matched to the request by this
        /// ID.
        /// </summary>
        internal const int SW_STATUS_RES = 0x12BA1C02;//MMMrespond to host prog: Software version requset Response: 4A 00000014F9 

        //MMM default data display.responding for CS2 taking on the sender role when responding to Unit-Master's RequestDefDisplayData command
        //Indicate MMM used as Display
        internal const int RSP_DEFAULT_DISPLAY_DATA_C1 = 0x00; //For C1
        internal const int RSP_DEFAULT_DISPLAY_DATA_C2 = 0x01; //For C2
        internal const int RSP_DEFAULT_DISPLAY_DATA_C3 = 0x02; //For C3

        //StopStation values
        //These values are sent to the MMM by the unit-master to indicate specific information such as SoftwareVersion
        internal const int CMD_MIN_MAX_SETPOINT = 0x04;
        internal const int CMD_DISPLAY_INTERFACE = 0x05;

        //subcommand values
        internal const int CMD_SETPOINT_CHANGE = 0x00;
        internal const int CMD_CHANGE_SS_CONT = 0x01; //Change Start/Stop Control
        internal const int CMD_CHANGE_DEFROST = 0x02;

        //Alarm switch
        internal const int CAN_CMD_ALARM_SWITCH = 3;
        internal const int CAN_CMD_CLEAR_ACTIVE_ALARMS = 0x00;
        internal const int CAN_CMD_CLEAR_INACTIVE_ALARMS = 0x01;
        internal const int CAN_CMD_CLEAR_ALL_ALARMS = 0x02;

        //mode
        internal const int CAN_CMD_MODE_REQUEST = 4;
        internal const int CAN_CMD_CUSTOMIZED = 0x00;
        internal const int CAN_CMD_ECOFUEL = 0x01;
        internal const int CAN_CMD_OPTICOLD = 0x02;

        //Def-display
        internal const int CAN_CMD_DEF_DISP_REQUEST = 5;//Request default display data request
        /// <summary>
        /// This has the same value (6) as CAN_CMD_ALARM_INFO and CAN_CMD_DISPLAY_TEST. The command
        /// number only has meaning together with the message it travels in.
        /// </summary>
        internal const int CAN_CMD_CHANGE_DRIVE_MODE = 6; //change mode from unitmaster

        internal const int CAN_CMD_ALARM_INFO = 6; //Alarm active queue and inactive queue of MMM alarm information
        internal const int CMD_ACTIVE_ALARM_QUEUE = 0x00; //Query active alarm queue
        internal const int CMD_INACTIVE_ALARM_QUEUE = 0x01; //Query inactive alarm queue

        // Pre-Trip
        internal const int CAN_CMD_PRETRIP = 7; 
        internal const int CMD_QUERY_PRETRIP = 0x00;
        internal const int CMD_START_PRETRIP = 0x01;
        internal const int CMD_STOP_PRETRIP = 0x02;

        // Service Mode
        internal const int CAN_CMD_SERVICE_MODE = 8;
        internal const int CMD_ENTER_EVAC_MODE = 0x00;
        internal const int CMD_EXIT_EVAC_MODE = 0x01;
        internal const int CMD_EVAC_MODE_STATUS = 0x02;

        /// <summary>
        /// The evacuation states run 0 to 6 in the order of the service sequence, from enter to
        /// done.
        /// </summary>
        internal const int STATE_EVAC_ENTER = 0X00;
        internal const int STATE_EVAC_START_SERVICE = 0X01;
        internal const int STATE_EVAC_END_SERVICE = 0X02;
        internal const int STATE_EVAC_PREPARE_RECHARGE = 0X03;
        internal const int STATE_EVAC_CHARGE_MODE = 0X04;
        internal const int STATE_EVAC_EXIT = 0X05;
        internal const int STATE_EVAC_DONE = 0X06;



        // Hour Meter
        internal const int CAN_CMD_HOUR_METER = 9;
        internal const int CAN_CMD_DATA_EXTRACTION = 10;
        internal const int CAN_CMD_REQUEST_SHUTDOWN = 11;
        internal const int CAN_CMD_MM_UP = 12;
        internal const int CAN_CMD_SELECT_INTELLISET = 13;


        // Software Upgrade
        internal const int CAN_CMD_SW_UPGRADE_REQ = 14;

        //  Dust Sensor
        internal const int CMD_GET_DC_SIZE = 0;
        internal const int CMD_ADJUST_DC_SIZE = 1;

        // Date/Time CMD
        internal const int CAN_CMD_SET_DATE_AND_TIME = 0x0F; //15


        // Data Rec Event
        internal const int CAN_CMD_CONFIG_TRANSITION = 0x10; //16
        internal const int CMD_TRANSITION_REQUEST = 0x00;
        internal const int CMD_TRANSITION_IN_PROG = 0x01;
        internal const int CMD_TRANSITION_COMPLETE = 0x02;

        internal const int CAN_CMD_DATA_REC_EVENT = 0x11; //17
        internal const int CMD_MARK_TRIP_START = 0x00;

        // Wake Mode
        internal const int CAN_CMD_WAKE_MODE = 0x12; //18

        // Master Start Pre-Trip
        internal const int CAN_CMD_MM_START_PRETRIP = 0x13; //19

        // OPID - To Read modem serial number
        internal const int CAN_CMD_READ_UDM = 0x14; //20

        //timeout value for hourmeter set
        internal const int CAN_CMD_TIMEOUT_FOR_HM_SET = 0x15;
        internal const int CAN_CMD_TIMEOUT_FOR_HM_RESET = 0x16;
        internal const int CMD_KEY_PRESS_INFORMATON = 3;



        // Service Commands V01.000.000
        internal const int CAN_CMD_DISPLAY_TEST = 6;

        internal const int CAN_CMD_READ_MEM_TEST = 0;
        internal const int CAN_CMD_READ_TEMP = 1;
        internal const int CAN_CMD_READ_DI = 2;
        internal const int CAN_CMD_READ_CAN_STATE = 3;
        internal const int CAN_CMD_WRITE_LCD = 4;
        internal const int CAN_CMD_CTRL_LED = 5;
        internal const int CAN_CMD_CTRL_CAN = 6;
        internal const int CAN_CMD_ADJ_CONTRAST = 7;
        internal const int CAN_CMD_CTRL_WATCHDOG = 8;
        internal const int CAN_CMD_CTRL_POWER = 9;
        internal const int CAN_CMD_TEST_FLASH_MEM = 10;
        internal const int CAN_CMD_CYCLE_TEMPERATURES = 12;
        internal const int CAN_CMD_READ_ANALOGS = 13;
        internal const int CAN_CMD_READ_CALIB_ANALOGS_V = 14;
        internal const int CAN_CMD_CTRL_RF_CS = 15;

        internal const int CAN_CMD_READ_MEMMAP_INPUT = 16;
        internal const int CAN_CMD_PWM = 17;

        internal const int CAN_CMD_SET_LCD_PARAMETERS = 18;
        internal const int CAN_CMD_READ_LCD_PARAMETERS = 19;
        internal const int CAN_CMD_CONTROL_ONE_PIXEL = 20;
        internal const int CAN_CMD_FRAME_LCD = 21;
        internal const int CAN_CMD_CHECKERBOARD_LCD = 22;

        //Controller 3.0 Service Tool Commands
        internal const int CAN_CMD_TEST_MODE = 23; //0x17 in hex
        internal const int CAN_CMD_SELF_TEST = 25;
        internal const int CAN_CMD_CAN_ERR = 26;

        internal const int CAN_CMD_DEBUG = 0xF0;


        // Factory Test Commands
        internal const int CAN_CMD_POWER_SWITCH = 0X07;
        internal const int CAN_CMD_RELIABILITY = 0X09;
        /// <summary>
        /// This shares 0 with several other sub-commands. The sub-command value is only unique
        /// within its parent command.
        /// </summary>
        internal const int CAN_CMD_RELIABLITY_STATUS = 0X00; // This conflicts with "Init Test"
        internal const int CAN_CMD_TEST_USB = 0X01;
        internal const int CAN_CMD_TEST_RS232 = 0X02;

        //CAN commands for JPOWs
        internal const int BOB_CHANGE_VP_COOR = 0x99;                      //Controller 2.0 changing vent position (roof vents)

        //CAN Commands
        internal const int CAN_CMD_READ_IO = 0;
        internal const int CAN_CMD_READ_FUNC_CONFIG_PARAMETERS = 1;
        internal const int CAN_CMD_READ_UNIT_MODEL = 2;
        internal const int CAN_CMD_READ_INSTALLED_OPTIONS = 3;
        internal const int CAN_CMD_READ_MMM_SW_VER = 4;
        internal const int CAN_CMD_READ_COMPONENT_TEST = 5;
        internal const int COMP_TEST_START = 0;
        internal const int COMP_TEST_RESET_TIMER = 1;
        internal const int COMP_TEST_CANCEL = 2;
        internal const int COMP_TEST_STATUS = 3;
        internal const int CAN_CMD_READ_TRAILER_ID = 6;
        internal const int CAN_CMD_READ_UNIT_SERIAL_NUMBER = 7;
        internal const int CAN_CMD_READ_CONTROLLER_SERIAL_NUMBER = 8;
        internal const int CAN_CMD_READ_USER_MODE_INFO = 9;
        internal const int CAN_CMD_READ_UNIT_EVAP_MODEL = 153; //0x99 in hex

        //****Debugging stuff
        internal const int CAN_CMD_READ_MEM = 294;  //Found to read incoming CAN data 20/03/2018    [0x126]


        //****Keyboard stuff
        internal const int CAN_CMD_WAKE_UP_REQUEST = 304;

        internal const int SW_VERSION_REQUEST = 0;
        internal const int GP_OUTPUT_DESCRIP_CMD = 0; //Sub-Command for SW Version CAN Request
        /// <summary>
        /// This equals LED_STATUS_MASK (0x0003), a 2-bit LED field. The ON value (2) and the
        /// FLASHING value (1) are read from inside that field.
        /// </summary>
        internal const int CAN_ALARM_LED_STATUS_BITS = 3;
        internal const int CAN_ALARM_LED_ON_BIT = 2;
        internal const int CAN_ALARM_LED_FLASHING_BIT = 1;
        internal const int CAN_TIER4F_NULL_MODE_VALUES = 0;
        internal const int CAN_CMD_SHUTDOWN = 1022;

        // NACK codes
        internal const int CAN_NACK_BAD_CMD = 0x01;
        /// <summary>
        /// These codes reuse the values of the CAN_NACK_* codes (1 to 4), so a received code alone
        /// cannot tell which name applies. A C# switch cannot list two constants with the same
        /// value as separate cases.
        /// </summary>
        internal const int NACK_INVALID_STATE = 0x01;
        internal const int CAN_NACK_NO_IMPL = 0x02;
        internal const int NACK_INVALID_PROG_STATE = 0x02;
        internal const int CAN_NACK_BAD_ADDR = 0x03;
        internal const int NACK_BAD_DATA = 0x03;
        internal const int NACK_ADDRESS_ERROR = 0x04;
        internal const int CAN_SENT_TO_NON_MASTER = 0x04;
        internal const int NACK_UNKNOWN_MSG = 0x05;
        internal const int NACK_ERASE_ERROR = 0x06;
        internal const int NACK_PROG_ERROR = 0x07;
        internal const int CAN_ACK = 0xAC;
        /// <summary>
        /// ACK_RESP is the same value as CAN_ACK (0xAC), and NACK_GENERAL is the same as CAN_NACK
        /// (0xEE). Comparing against either name gives the same result.
        /// </summary>
        internal const int ACK_RESP = 0xAC;
        internal const int CAN_DATA_ACK = 0xDA;
        internal const int CAN_NACK = 0xEE;
        internal const int NACK_GENERAL = 0xEE;
        internal const int LED_STATUS_MASK = 0x0003;

        // V01.000.000
        internal const uint AD_SLOPE_OFFSET_FAIL_FLAG = 0x00000001;
        internal const uint AD_MID_RANGE_RDG_FAIL_FLAG = 0x00000002;
        internal const uint POST_FAIL_FLAG = 0x00000004;
        internal const uint RUNTIME_TEST_FAIL_FLAG = 0x00000008;
        internal const uint STPR_SPLY_OUT_HI_VLT_FLAG = 0x00000010;
        internal const uint STPR_SPLY_OUT_LOW_VLT_FLAG = 0x00000020;
        internal const uint STPR_SPLY_OVERCURR_SHTDN_FLAG = 0x00000040;
        internal const uint STPR_SPLY_IN_LO_VLT_WRNG_FLAG = 0x00000080;
        internal const uint STPR_SPLY_IN_LO_VLT_FLAG = 0x00000100;
        internal const uint STPR_SPLY_IN_HI_VLT_FLAG = 0x00000200;
        internal const uint EXT_PS_ENA_MON_FLAG = 0x00008000;

        /// <summary>
        /// These strings are shown to the user, so changing them changes what the operator sees.
        /// </summary>
        internal const string MSG_NO_CAN_HARDWARE_CONNECTED       = "No USB-CAN adapter connected";

        /// <summary>
        /// This message is shown when the destination folder for an extraction is left empty.
        /// </summary>
        internal const string MSG_DESTINATION_PATH_NOT_EMPTY      = "Destination folder cannot be empty";
        internal const string MSG_EXTRACTION_CANCELLED            = "Extraction cancelled";
        internal const string MSG_EXTRACTION_STARTED              = "Extraction started";
        internal const string MSG_EXTRACTION_COMPLETED            = "Extraction Completed";

        /// <summary>
        /// Each write failure has its own message, so the user can tell which field did not write.
        /// </summary>
        internal const string MSG_WRITE_TRAILER_ID_FAILED         = "Write TrailerID failed";
        internal const string MSG_WRITE_UNIT_SERIAL_NUM_FAILED    = "Write Unit Serial Number failed";
        internal const string MSG_WRITE_UNIT_MODEL_FAILED         = "Write Unit Model Number failed";
        /// <summary>
        /// This message is shown after the unit information has been written successfully.
        /// </summary>
        internal const string MSG_WRITE_UNIT_INFO_SUCCESS         = "Write Unit Info successful";
    }
}
