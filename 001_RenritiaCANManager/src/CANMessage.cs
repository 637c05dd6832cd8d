/*
 * Packs CAN message identifiers into an int for the panel computer, using a CANId value whose
 * Parts fields are set one by one and whose Whole value is returned. Callers get one lazily
 * created shared instance and call one of three builders: one for messages the panel starts, with
 * its own source 0x3A, one for replies that take the source from the caller, and one for a debug
 * ID with fixed fields. The two general builders take the priority field from CmdToPrioLU, which
 * sorts each command into a band. Each builder zeroes Whole before it sets the Parts fields.
 */
using System;
using System.Windows.Forms;

namespace Renritia.CANManager
{
    // Create/check CAN message IDs; have the ability to convert standard data
    // types into CAN message data. (i.e. bool -> yes/no; float, int, etc.)
    // Singleton and all
    public class CANMessage
    {
        /// <summary>
        /// Shared instance; it stays null until the first GetInstance call creates it.
        /// </summary>
        private static CANMessage _instance = null;

        /// <summary>
        /// The first call creates the object and every later call returns that same object, so all
        /// callers share one builder.
        /// </summary>
        public static CANMessage GetInstance()
        {
            if (_instance == null)
            {
                _instance = new CANMessage();
            }

            return _instance;
        }
        
        // Messages can have from 0-8 bytes...
        public int CreateCANID(CANEnums.CAN_COMMAND_TYPE command, uint dest, 
                               CANEnums.CAN_MESAGE_TYPE msgType)
        {
            CANId cId = new CANId();
            // Whole is zeroed before any Parts field is set, so the packed value starts from an
            // all-zero base.
            cId.Whole = 0;

            cId.Parts.Type = (int)msgType;
            // Only the low six bits of dest reach Dest (0 to 63), and bit 0x40 goes to Group
            // below; for example, dest 0x45 gives Dest 0x05 and Group 1.
            cId.Parts.Dest = (int)dest & 0x3F;

            // We are the panel computer...
            // 58 == CAN_ADD_PANEL
            cId.Parts.Source = 0x0000003A;
            // Command is stored as given, and the priority field is derived from that same
            // command, so the two always agree.
            cId.Parts.Command = (int)command;
            // The priority comes from the band lookup in CmdToPrioLU, not from the caller.
            cId.Parts.Priority = (int)CmdToPrioLU(command);
            // Group is 1 only when bit 0x40 of dest is set, and any bits above 0x7F are dropped;
            // for example, dest 0x85 gives Dest 0x05 and Group 0.
            cId.Parts.Group = (dest & 0x40) > 0 
                               ? 1 
                               : 0;

            // The caller gets the packed int; how the fields sit inside it is fixed by CANId.
            return cId.Whole;
        }

        // This is used for replies to other messages...
        public int CreateCANID(CANEnums.CAN_COMMAND_TYPE command, uint dest,
                               CANEnums.CAN_MESAGE_TYPE msgType, uint src)
        {
            CANId cId = new CANId();
            // As in the first overload, Whole is zeroed first so every field starts from zero.
            cId.Whole = 0;

            cId.Parts.Type = (int)msgType;
            cId.Parts.Dest = (int)dest & 0x3F;
            // Unlike the first overload, the source comes from the caller so a reply can carry the
            // sender's address; it is masked to six bits and, unlike dest, has no group bit taken
            // from it.
            cId.Parts.Source = (int)src & 0x3F;
            cId.Parts.Command = (int)command;
            cId.Parts.Priority = (int)CmdToPrioLU(command);
            // Same group rule as the first overload: bit 0x40 of dest sets Group.
            cId.Parts.Group = (dest & 0x40) > 0
                              ? 1
                              : 0;

            return cId.Whole;
        }


        /// <summary>
        /// Every field except Command is fixed here: type 7, dest 0x30, source 0x3A, priority 2 and
        /// group 0, and the priority is a literal rather than a CmdToPrioLU result.
        /// </summary>
        public int CreateDebugID(CANEnums.CAN_COMMAND_TYPE command)
        {
            CANId cId = new CANId();
            cId.Whole = 0;

            cId.Parts.Type = 7;
            cId.Parts.Dest = 0x30;
            cId.Parts.Source = 0x3A;
            cId.Parts.Command = (int)command;
            cId.Parts.Priority = 2;
            cId.Parts.Group = 0;

            return cId.Whole;
        }

        // The Priority for a given CAN command is determined by the band
        // that the command is in.  The range is from 1->15 for an 8bit
        // priority and can be 1->127 (0x7F) for a 16 bit priority...
        // Since we won't be needing too much granularity between priorities,
        // we will keep a 4 bit priority space (1-15) but save a few for future
        // insertions...
        private CANEnums.CAN_PRIORITY_TYPE CmdToPrioLU(CANEnums.CAN_COMMAND_TYPE command)
        {
            // The result starts as CAN_PRIO_NONE, so a command that matches no case below also
            // ends up with NONE, the same as the commands listed in the None band.
            CANEnums.CAN_PRIORITY_TYPE prio = CANEnums.CAN_PRIORITY_TYPE.CAN_PRIO_NONE;

            // Case labels with no body fall through to the next label, so each band's labels share
            // the one assignment at the end of that band.
            switch(command)
            {
                // Highest Priority...
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_AI_CFG:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_AI_DATA_RESP:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_AI_DATA_SEL:
                case CANEnums.CAN_COMMAND_TYPE.CAN_IO_RELIABILITY_MSG:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_DI_DATA_RESP:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_DO_CFG:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_DO_SET:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_DO_SET_RESP:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_DO_STATUS_RESP:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_RESET_ALL_BOARDS:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_STEP_CTRL:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_STP_STATUS_RESP:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_SYNC:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_TASK_MONITOR_0:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_TASK_MONITOR_1:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_TASK_MONITOR_2:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_TASK_MONITOR_3:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_TASK_MONITOR_4:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_TASK_MONITOR_5:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_TASK_MONITOR_6:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_TASK_MONITOR_7:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_TASK_MONITOR_8:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_TASK_MONITOR_9:
                    // The analog, digital, stepper, sync and task-monitor commands share the high
                    // band.
                    prio = CANEnums.CAN_PRIORITY_TYPE.CAN_PRIO_HIGH;
                    break;

                // Medium Priority...
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_START_EXTRACTION:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_EXTRACTION_DATA_PKT:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_EXTRACTION_DATA_PAUSE:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_EXTRACTION_DATA_RESUME:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_EXTRACTION_DONE:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_EXTRACTION_CANCELED:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_EXTRACTION_STATUS:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_EXTRACTION_RESEND:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_EXTRACTION_IS_RESET:
                    // All extraction commands share the medium band.
                    prio = CANEnums.CAN_PRIORITY_TYPE.CAN_PRIO_MED;
                    break;

                // Low Priority...
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_STATE_CMD:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_STATUS_REQ:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_IO_GEN:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_INT_EVENT_RST:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_GENERAL_RESPONSE:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_GENERAL_REQUEST:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_COMP_WRITE_REQ:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_COMP_SET_OFFSET:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_COMP_WRITE_DATA:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_COMP_PROCESS_REQ:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_COMP_READ_RESP_DATA:
                case CANEnums.CAN_COMMAND_TYPE.CAN_PARAM_READ_WRITE_MSGS:

                    // State, status, general request and response, comp and parameter messages
                    // share the low band.
                    prio = CANEnums.CAN_PRIORITY_TYPE.CAN_PRIO_LOW;
                    break;

                // None Priority
                case CANEnums.CAN_COMMAND_TYPE.CAN_PRETRIP_CTRL_MSG:
                case CANEnums.CAN_COMMAND_TYPE.CAN_REMOTE_EVENT_MSG:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_TEST_OVERFLOW:
                case CANEnums.CAN_COMMAND_TYPE.CAN_LABVIEW_MON_MSG:
                case CANEnums.CAN_COMMAND_TYPE.CAN_DISPLAY_WAKEUP_MSG:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_VECTOR_TO_APP:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_DOWNLOAD_ERR:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_FORCE_BOOTLOAD:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_START_DOWNLOAD:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_DOWNLOAD_ADDR:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_DOWNLOAD_DATA:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_END_DOWNLOAD:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_VERIFY_DOWNLOAD:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_VERIFY_STATUS:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_SYSTEMS_ENGINEERING_COMM:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_SYSTEMS_ENGINEERING_BYTES:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_SYSTEMS_ENGINEERING_FLOATS:
                case CANEnums.CAN_COMMAND_TYPE.CAN_REL_TST_CMD:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_READ_AD:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_DC_DEBUG:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_EXTRACTION_TEST:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_TEST_PRETRIP:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_TASK_PERF_MON:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_READ_RTC_TIMEDATE:
                case CANEnums.CAN_COMMAND_TYPE.CAN_CMD_ALARM_REQ:

                    // Download, bootload, test and engineering commands are listed explicitly, but
                    // they get the same value as the default.
                    prio = CANEnums.CAN_PRIORITY_TYPE.CAN_PRIO_NONE;
                    break;
            }

            // The result is cast to int by the builders and stored in the Priority field.
            return prio;
        }

        private byte GetByte(uint MsgId, byte ByteNum)
        {
            byte Result = 0;

            return Result;
        }
    }
}
