/*
 * Upgrades the firmware of boards on a CAN bus. The images come from a release folder of .bex
 * files, and the installed versions come from polling the bus. CheckBEXStructure reads the
 * folder's version into verAvailable and fills AvailableSoftwares with one image per board slot
 * through GetAvailableSoftwares. UpgradeSoftware runs PerformUpgradeSoftware on a
 * BackgroundWorker. That method polls for versions with AutoDetectBoards, forces every board into
 * its bootloader, polls again, streams each selected image through ProgrammingHandler,
 * ProcessProgrammingCmd and a record parser, then launches the boards and checks the result with
 * one more poll. Version replies are decoded in DoProcessing and filed by ProcessSWVersionInfoResp
 * into InstalledSWRecord, which also marks BoardToNode.IsSelected; the parsers send every record
 * with WriteAndValProgMsg and wait for a reply, so CheckBEXStructure has to run before an upgrade
 * can start.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renritia.Common;
using canlibCLSNET;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.ComponentModel;

namespace Renritia.CANManager
{
    /// <summary>
    /// Holds every table and step of the board upgrade. Its members are tied together by index: the
    /// integer value of a SystemBoardIDType selects the same board in UpgradeStatus,
    /// InstalledSWRecord, AvailableSoftwares, BaseIDs and ModuleNames, and BuildBoardNodeList adds
    /// one BoardToNode for each of those 56 values. Fields such as valid, programmingRequired,
    /// SelectedFile, RespID and mOrderedCMD carry results from one method into the next, so the
    /// order in which the methods run decides what each one sees.
    /// </summary>
    class CANSWUpgrade
    {
        #region SWVersionInfoType

        /// <summary>
        /// One decoded version reply: the application id, the board slot it was filed under, the
        /// three-part version, and the raw application byte. DoProcessing builds one from bytes 1
        /// to 4 of a reply. ProcessSWVersionInfoResp stores it in InstalledSWRecord, or builds
        /// placeholders of this type with version 00.00.00 for boards that must be reprogrammed.
        /// </summary>
        internal class SWVersionInfoType
        {
            /// <summary> Id of application program in flash </summary>
            private ApplicationIDTypes _applicationID;
            /// <summary> Id of Board </summary>
            private SystemBoardIDType _systemBoardID;
            /// <summary> SW VERSION NUMBER </summary>
            private VersionNumber _version;

            public ApplicationIDTypes ApplicationID { get { return _applicationID; } set { _applicationID = value; } }
            public SystemBoardIDType SystemBoardID { get { return _systemBoardID; } set { _systemBoardID = value; } }
            public VersionNumber Version { get { return _version; } set { _version = value; } }
            /// <summary>
            /// Keeps byte 1 of the reply exactly as received, even where ApplicationID has been
            /// replaced from the status table. IsMainMicroInBootLoadState compares this raw byte
            /// with MAX_APP_ID to tell a running application from a bootloader.
            /// </summary>
            public byte AppTypeByte { get; set; }
        }
        #endregion


        #region VersionNumber class
        /// <summary>
        /// A version held as three bytes. It is parsed from folder and file names by
        /// DetermineVersion and from reply bytes 2 to 4 in DoProcessing, and it is compared either
        /// as packed integers or as formatted strings, depending on the caller.
        /// </summary>
        public class VersionNumber
        {
            private byte _major;
            private byte _minor;
            private byte _test;
            /// <summary>
            /// Cache of the packed version. The getter overwrites it from Major, Minor and Test on
            /// every read.
            /// </summary>
            private int _bigVersionNumber;

            public byte Major { get { return _major; } set { _major = value; } }
            public byte Minor { get { return _minor; } set { _minor = value; } }
            public byte Test { get { return _test; } set { _test = value; } }
            public int BigVersionNumber
            {
                get
                {
                    // Packs the parts in decimal steps so that two versions compare as plain
                    // integers. For example, 02.15.03 gives 2*10000 + 15*100 + 3 = 21503, which is
                    // larger than 02.14.99 at 21499. DoProcessing uses this to keep the highest
                    // version seen, and ProcessProgrammingCmd uses it to compare installed and
                    // packaged images.
                    _bigVersionNumber = (Major * 10000) + (Minor * 100) + Test;
                    return _bigVersionNumber;
                }
                set
                {
                    _bigVersionNumber = value;
                }
            }
            public override string ToString()
            {
                // Prints each part with at least two digits, so Major 2, Minor 15 and Test 3
                // become "02.15.03". AutoDetectBoards compares these strings directly, and
                // SetSoftwaretoInstall reads the same layout back by fixed character positions.
                return string.Format("{0:00}.{1:00}.{2:00}", _major, _minor, _test);
            }
        }
        #endregion

        #region Node class

        /// <summary>
        /// One image found in the release folder for one board slot. Index is that slot, TargetNode
        /// is the image family it was looked up under, and BexFileName is the full path later
        /// copied into SelectedFile for writing. Slots that share a TargetSWType get separate Node
        /// objects pointing at the same file.
        /// </summary>
        public class Node
        {
            public int Index;
            public TargetSWType TargetNode;
            public VersionNumber SWVersion;
            public string BexFileName;

            public override string ToString()
            {
                // Shows only the file name part of BexFileName, so two slots that share one image
                // print identical text apart from the version.
                return string.Format("BexFileName: {0}, Version: {1}, NodeType: {2}", Path.GetFileName(BexFileName), SWVersion, TargetNode.ToString());
            }
        }
        #endregion

        #region Status Enum types

        /// <summary> Status of an SW upgrade </summary>
        public enum SWUpgradeStateType
        {
            /// <summary>
            /// Within this class, only UPGRADE_NOT_REQUIRED is assigned, as the starting State of
            /// every row built in BuildSwUpgradeStatus.
            /// </summary>
            UPGRADE_NOT_REQUIRED = 0,
            UPDATE_PENDING,
            UPDATE_IN_PROGRESS,
            UPDATE_PASS,
            UPDATE_FAIL,
            NUM_SW_UPGRADE_STATES
        }

        /// <summary>
        /// Each UpgradeStatus row names PIC_PROGRAMMER or ARM_PROGRAMMER. ProcessProgrammingCmd
        /// works out its own choice from the board id and uses it to pick ParsePICBexFile or
        /// ParseARMBexFile.
        /// </summary>
        public enum ProgrammerSelectType
        {
            NO_PROGRAMMER = 0,
            PIC_PROGRAMMER,
            ARM_PROGRAMMER,
            ARM_SELF_PROG,
        }

        /// <summary> Commands processed by the processing loop </summary>
        public enum DialogCMDType
        {
            /// <summary>
            /// ProcessCommand stores one of these in mOrderedCMD and calls DoProcessing, which acts
            /// on it once and then sets mOrderedCMD back to CMD_NONE. CMD_NONE itself means: read
            /// and decode any replies waiting in the receive queue.
            /// </summary>
            CMD_NONE = 0x00,
            FORCE_ALL,
            FORCE_SELECTED,
            LAUNCH_ALL,
            LAUNCH_SELECTED,
            VERIFY_SELECTED,
            CHECK_BOOTLOADER_STATE,
            PROGRAM_SELECTED_ALL,
            PROGRAM_SELECTED_DELTA,
            VERSION_INFO_SELECTED,
            POWER_DOWN,
            SET_RTC,
            DUMMY_PING,
            AUTO_DETECT_INITIATE,
        }
        #endregion

        #region Status types
        /// <summary>
        /// Fixed description of one board slot, built once per slot in BuildSwUpgradeStatus. It
        /// gives the image family to look for, the application id expected from the board, the CAN
        /// node it answers on and its base CAN id. Rows are found either by slot index or by the
        /// first row matching an app id, node or target, so for shared values the row order decides
        /// the match.
        /// </summary>
        internal class SWUpgradeStatusType
        {
            private TargetSWType _targetSW;
            private ApplicationIDTypes _appID;
            private CANEnums.CAN_NODE_ID_TYPE _nodeID;
            private int _baseID;
            private SWUpgradeStateType _state;
            private ProgrammerSelectType _programmer;

            public TargetSWType TargetSW { get { return _targetSW; } set { _targetSW = value; } }
            public ApplicationIDTypes AppID { get { return _appID; } set { _appID = value; } }
            public CANEnums.CAN_NODE_ID_TYPE NodeID { get { return _nodeID; } set { _nodeID = value; } }
            public int BaseID { get { return _baseID; } set { _baseID = value; } }
            public SWUpgradeStateType State { get { return _state; } set { _state = value; } }
            public ProgrammerSelectType Programmer { get { return _programmer; } set { _programmer = value; } }
            public SWUpgradeStatusType(TargetSWType targetSW, ApplicationIDTypes appID, CANEnums.CAN_NODE_ID_TYPE nodeID, int baseID, SWUpgradeStateType state, ProgrammerSelectType programmer)
            {
                TargetSW = targetSW;
                AppID = appID;
                NodeID = nodeID;
                BaseID = baseID;
                State = state;
                Programmer = programmer;
            }
        }
        #endregion

        #region SWUpgradeRequestType

        public class SWUpgradeRequestType
        {
            /// <summary> Upgrade request flags </summary>
            private byte[] _upgradeFlag;
            /// <summary> SBL version number for comparison before upgrade  </summary>
            private VersionNumber _sblVersionNumber;
            /// <summary> Programming status of the boards </summary>
            private ProgrammingStatusType[] _boardProgStatus;

            public byte[] UpgradeFlag { get { return _upgradeFlag; } set { _upgradeFlag = value; } }
            public VersionNumber SBLVersionNumber { get { return _sblVersionNumber; } set { _sblVersionNumber = value; } }
            public ProgrammingStatusType[] BoardProgStatus { get { return _boardProgStatus; } set { _boardProgStatus = value; } }
        }

        #endregion

        #region Programming Enum types
        /// <summary>
        /// Enum of programming status
        /// </summary>
        public enum ProgrammingStatusType
        {
            NO_PROGRAMMING = 0x00,
            PROGRAMMING_REQUIRED,
            PROGRAMMING_FAIL,
            PROGRAMMING_PASS,

            NUM_PROGRAM_STATUS
        } ;

        /// <summary> Enum of programming state machine states  </summary>
        public enum SWProgrammingStateMachineType
        {
            SM_UPGRADE_IDLE = 0x00,
            SM_UPGRADE_COMPLETE_NO_ACTION,

            SM_UPGRADE_BEGIN,
            SM_UPGRADE_REQUEST_DOWNLOAD,
            SM_UPGRADE_WAIT_FOR_SHUTDOWN,
            SM_UPGRADE_FORCE_BOOTLOAD,
            SM_UPGRADE_PROGRAM_SBL,
            SM_UPGRADE_VECTOR_TO_SBL,

            SM_UPGRADE_ERROR_NO_ACTION,
            SW_UPGRADE_ERROR_IN_PROGRAM,
            SM_UPGRADE_ERROR_OLD_MAJOR,
            SM_UPGRADE_ERROR_GTD_DEMO_ONLY,
            SM_UPGRADE_ERROR_GTD_NON_DEMO_ONLY,
        }

        /// <summary>
        /// Enum of download select types
        /// </summary>
        public enum SWUpgradeSelectType
        {
            PROGRAM_ALL_PLUS_SBL = 0x00,
            PROGRAM_ALL,
            PROGRAM_ALL_DELTA,
            PROGRAM_NEWER,
        }

        public enum SWAgeCompareType
        {
            BOARD_SW_NOT_PRESENT = 0x00,
            FLASH_SW_NOT_PRESENT,
            FLASH_SW_SAME,
            FLASH_SW_OLDER,
            FLASH_SW_NEWER,
            NUM_SW_COMPARE_TYPES,
        }
        #endregion

        #region Application Target Type Enums

        /// <summary> Identifiers for software group name for BEX folder and file name </summary>
        public enum TargetSWType
        {
            /// <summary>
            /// The integer value of each member indexes ProgDirName and ProgPrefix, so members must
            /// stay in the same order as those two arrays. For example, TARGET_DISP_T (2) maps to
            /// folder DISP_T and prefix DT, TARGET_MCA_SBL (21) to folder MCA_MAIN and prefix MB,
            /// and TARGET_GATEWAY (27) to folder GATEWAY and prefix B6. Both arrays hold 28
            /// entries, one for each member before MAX_SW_TYPES.
            /// </summary>
            NO_TARGET = 0x00,
            TARGET_MAIN,
            TARGET_DISP_T,     // SelbeRel display
            TARGET_DISP_SBL,   // SelbeRel display
            TARGET_DISP_REM,
            TARGET_DISP_STD,
            TARGET_DISP_CAB,   // CAB
            TARGET_INPUT,
            TARGET_OUTPUT,
            TARGET_STEPPER,
            TARGET_CCB,
            TARGET_CAN_BRIDGE,

            TARGET_MCA_MAIN,
            TARGET_MCA_INPUT,
            TARGET_TPC,
            TARGET_SIO,

            TARGET_TRI_STEPPER,

            TARGET_MSM_MAIN,
            TARGET_CIM_SBL,

            TARGET_SUPER_STD,
            TARGET_SUPER_STD_SBL,

            TARGET_MCA_SBL,
            TARGET_MCA_GEN3,
            TARGET_MSM_GEN3,
            TARGET_MCA_SBL_GEN3,

            TARGET_GTD1_5,
            TARGET_GTD_SBL1_5,
            TARGET_GATEWAY,

            MAX_SW_TYPES,
        }

        /// <summary> Identifiers for software application Id </summary>
        public enum ApplicationIDTypes
        {
            /// <summary>
            /// Values arrive as byte 1 of a version reply and are cast straight to this enum.
            /// Several members carry explicit values, so declaration order is not numeric order:
            /// DISPLAY_L_APP jumps to 15, CCB_APP goes back to 7, GEN3_MAIN_APP jumps to 13 and
            /// EES_APP_START returns to 10. Value 6 has no member, and DoProcessing rewrites a 6
            /// from source 12 as DISPLAY_L_APP.
            /// </summary>
            INPUT_APP = 0x00,
            OUTPUT_APP,
            STEPPER_APP,
            MAIN_MICRO_APP,
            DISPLAY_H_APP,
            DISPLAY_M_APP,
            DISPLAY_L_APP = 15,
            CCB_APP = 7,
            DISPLAY_REM_APP,
            CAN_BRIDGE_APP,
            GEN3_MAIN_APP = 13,
            GEN3_MSM_APP,
            EES_APP_START = 10,
            EES_FW_APP = EES_APP_START,
            EES_TN_APP,
            EES_HW_APP,
            EES_APP_END = EES_HW_APP,

            MCA_MAIN_APP = 16,
            MCA_INPUT_APP,
            TPC_APP,
            SIO_APP,

            TRI_STEP_APP,

            MSM_MAIN_APP,

            SUPER_STD_APP,

            GTD_1_5_APP,
            GATEWAY_APP,

            /// <summary>
            /// MAX_APP_ID works out to 25, since MCA_MAIN_APP restarts the count at 16 and
            /// GATEWAY_APP lands on 24. DoProcessing treats any byte 1 above the literal 25 as a
            /// bootloader id, and IsMainMicroInBootLoadState treats AppTypeByte above this member
            /// as bootloader state.
            /// </summary>
            MAX_APP_ID,

            // bootloaders
            ARM_BL = 0xAB,
            /// <summary>
            /// Bootloader ids start at 0xAB. BL_APP_ID_START and BOOTLOADER_APP share their values
            /// with the member just before them, so a value such as 0xBB has two names.
            /// </summary>
            BL_APP_ID_START = ARM_BL,
            DSPIC_BL = 0xBB,
            BOOTLOADER_APP = DSPIC_BL,
            CCBPIC_BL = 0xBC,
            STDPIC_BL = 0xBD,
            SIOPIC_BL = 0xBF,
            PIC_COMM_SBL = 0xCB,
            SUPER_STD_BL = 0xBE,
            ARM_DISP_SBL = 0xDB,
            MCA_SBL = 0xDE,
            MCA_SBL_GEN3 = 0xDF,
            SUPER_STD_SBL = 0xEB,
            FREESCALE_ARM_BL = 0xFB,
            GEN3_ARM_BL = 0xB3,
            GTD_1_5_BL = 0xB5,
            GTD_1_5_SBL = 0xD5,
            GATEWAY_BL = 0xB6,
            BL_APP_ID_END = 0xFE,
            NO_APPLICATION = 0xFF,
        }

        /// <summary> Identifiers for hardware boards in the system </summary>
        public enum SystemBoardIDType
        {
            /// <summary>
            /// The integer value of each member is the slot index used by every per-board table in
            /// this class, from 0 up to LAST_TARGET (GATEWAY, 55). ProgrammingHandler and
            /// ProcessSWVersionInfoResp walk the slots in this order, and some code indexes the
            /// tables by raw number, so adding or moving a member shifts every table.
            /// </summary>
            DISPLAY_SBL_COMPAT = 0x00,   //SelbeRel
            DISPLAY_SMART_BOOTLOADER,    //SelbeRel
            MAIN_MICRO,
            INPUT_BOARD1,
            OUTPUT_BOARD1,
            STEPPER_BOARD1_SINGLE,
            STEPPER_BOARD1_DUAL,
            STEPPER_BOARD2_SINGLE,
            STEPPER_BOARD2_DUAL,
            STEPPER_BOARD3_SINGLE_CAN2,
            STEPPER_BOARD3_DUAL_CAN2,
            STEPPER_BOARD4_SINGLE_CAN2,
            STEPPER_BOARD4_DUAL_CAN2,
            CCB_1,
            CCB_2,
            CCB_3_CAN2,
            CCB_4_CAN2,
            REMOTE_PANEL,
            REMOTE_PANEL2,
            STD_DISPLAY,
            CAN_BRIDGE_1,
            CAN_BRIDGE_2,
            CAN_BRIDGE_3_WIFI,
            CAN_BRIDGE_4_WIFI,
            CAN_BRIDGE_SBL_1,
            CAN_BRIDGE_SBL_2,
            CAN_BRIDGE_SBL_3,
            CAN_BRIDGE_SBL_4,
            MCA_MAIN,   // SMART
            MCA_INPUT,  // SMART
            TPC,        // SMART
            SIO,        // SMART
            NDTP_DISPLAY, // CAB
            TRI_STEPPER_1,
            TRI_STEPPER_2,
            TRI_STEPPER_3,
            TRI_STEPPER_4,
            MSM1_INPUT,
            MSM2_MAIN,
            MSM2_INPUT,
            MSM2_TRI_STEPPER_2,

            SUPER_STD_DISPLAY,
            SUPER_STD_DISPLAY_SBL,

            MCA_MAIN_SBL,
            MCA_MAIN_GEN3,
            MSM2_MAIN_GEN3,
            MCA_MAIN_SBL_GEN3,

            TRI_AS_SNGL_STP1,
            TRI_AS_DUAL_STP1,
            TRI_AS_SNGL_STP2,
            TRI_AS_DUAL_STP2,
            TRI_AS_DUAL_STP3_CAN2,
            TRI_AS_DUAL_STP4_CAN2,

            GTD1_5,
            GTD_SBL1_5,
            GATEWAY,

            /// <summary>
            /// Upper bound of the slot loops; it equals GATEWAY, value 55.
            /// </summary>
            LAST_TARGET = GATEWAY,

            NUM_TARGETS,
            /// <summary>
            /// NUM_TARGETS comes to 56 and matches the int field of the same name that sizes the
            /// tables. NULL_TARGET shares that value, so it lies past the end of every table.
            /// </summary>
            NULL_TARGET = NUM_TARGETS,
        } ;
        #endregion
        /// <summary>
        /// Links a board slot to the CAN node it answers from. Several slots share one node; for
        /// example, DISPLAY_SBL_COMPAT, DISPLAY_SMART_BOOTLOADER, GTD1_5 and GTD_SBL1_5 all use
        /// CAN_NODE_DISP_H. A lookup by node therefore depends on list order. IsSelected is the
        /// flag ProgrammingHandler reads to decide which boards to program.
        /// </summary>
        public class BoardToNode
        {
            private bool _isSelected;
            private SystemBoardIDType _boardID;
            private CANEnums.CAN_NODE_ID_TYPE _nodeID;
            public bool IsSelected { get { return _isSelected; } set { _isSelected = value; } }
            public SystemBoardIDType BoardID { get { return _boardID; } set { _boardID = value; } }
            public CANEnums.CAN_NODE_ID_TYPE NodeID { get { return _nodeID; } set { _nodeID = value; } }
            /// <summary>
            /// New entries start unselected. ProcessSWVersionInfoResp sets IsSelected when a reply
            /// shows the board needs an image, and BuildBoardNodeList rebuilds the list, which
            /// clears every selection.
            /// </summary>
            public BoardToNode(SystemBoardIDType board, CANEnums.CAN_NODE_ID_TYPE node)
            {
                BoardID = board;
                NodeID = node;
                IsSelected = false;

            }
            public BoardToNode(SystemBoardIDType board, CANEnums.CAN_NODE_ID_TYPE node, bool isSelected)
            {
                BoardID = board;
                NodeID = node;
                IsSelected = isSelected;
                
            }
        }

        /// <summary>
        /// Denominator for the progress percentage. It starts at 1 so that progress worked out
        /// before any detection never divides by zero. AutoDetectBoards resets it to 0 and adds the
        /// size of each image it expects to write, and the parsers skip progress reports while it
        /// is 0.
        /// </summary>
        long totalBytes = 1;
        /// <summary>
        /// Number of slots that held a version record in the last pass of AutoDetectBoards.
        /// </summary>
        int totalBoards = 0;
        /// <summary>
        /// Running sum of record sizes (6 plus the data length) sent by the parsers, across all
        /// boards in one run. Only InitializeDataStructures resets it, so progress keeps rising
        /// from one board to the next.
        /// </summary>
        long processedBytes = 0;
        /// <summary>
        /// Full path of the image currently being written. ProcessProgrammingCmd sets it, and
        /// ParsePICBexFile and ParseARMBexFile read the whole file from it, so it must be set
        /// before either parser runs.
        /// </summary>
        private string SelectedFile ;
        /// <summary>
        /// Text collected during a run and passed to the completion events. PerformUpgradeSoftware
        /// starts it as a single new line, and the code tests for anything beyond that to decide
        /// whether there are errors to report.
        /// </summary>
        private string TaskCompetionMessage;

        /// <summary>
        /// Log writer opened by OpenLogFile for each upgrade run. PrintOutput writes to it only
        /// while its stream is still writable, which also covers the case after CloseLogFile.
        /// </summary>
        private StreamWriter fileWrite = null;

        /// <summary> BackgroundWorker object for the upgrade </summary>
        private BackgroundWorker _bgSWUpgradeWorker;
        /// <summary> log CAN messages </summary>
        private bool _logCANMsgs;
        /// <summary>
        /// Set when any detected board differs from the package or is selected for writing.
        /// AutoDetectBoards and ProcessSWVersionInfoResp raise it. ProcessProgrammingCmd raises or
        /// clears it per board, and ProgrammingHandler reads it to tell a real failure from a board
        /// that was skipped.
        /// </summary>
        bool programmingRequired = false;
        /// <summary>
        /// Set when slot 23 holds a record after a detection round. While it is set, MAIN_MICRO is
        /// left out of the totals and is not programmed.
        /// </summary>
        bool isNDTPProgramming = false;

        /// <summary>
        /// Highest version with a major below 30 seen in any reply since it was last reset,
        /// together with that reply's board and application. PerformUpgradeSoftware resets it at
        /// the start of a run and uses it to refuse a package with a lower major.
        /// </summary>
        private SWVersionInfoType targetSWVersion = new SWVersionInfoType();
        /// <summary>
        /// Version of the chosen release folder. It is null until CheckBEXStructure finds a folder,
        /// and PerformUpgradeSoftware stops with a prompt while it is null.
        /// </summary>
        private VersionNumber verAvailable = null;
        /// <summary>
        /// Version reported by MAIN_MICRO in the last detection, or null when that board did not
        /// answer. PerformUpgradeSoftware goes on to program when it is null or newer than the
        /// package major.
        /// </summary>
        private VersionNumber mainVersion = null;
        /// <summary>
        /// Result of the last validated exchange. It is written by ProcessProgrammingCmd,
        /// LaunchSelected and some DoProcessing commands, and read by PerformUpgradeSoftware at the
        /// end of a run. The two parsers and WriteProgMsg declare their own local of the same name,
        /// so their writes do not reach this field.
        /// </summary>
        bool valid = false;
        /// <summary>
        /// Response id and length shared by reference with WriteAndValProgMsg in
        /// ProcessProgrammingCmd and LaunchSelected.
        /// </summary>
        int RespID;
        int RespLength;

        /// <summary> objects for file manipulation  </summary>
        private FileStream mProgFile;


        /// <summary>
        /// Turns on extra output: every request frame sent, selection messages, record type names
        /// and parser entry and exit lines.
        /// </summary>
        internal bool CANMessageLogginEnabled
        {
            get
            {
                return _logCANMsgs;
            }
            set
            {
                _logCANMsgs = value;
            }
        }


        ///<summary>List of BoardID to NodeID</summary>
        private List<BoardToNode> _boardNodes;

        /// <summary>
        /// The board-to-node list. BuildBoardNodeList replaces its contents whenever
        /// InitializeDataStructures runs, so selections made by a caller before an upgrade are lost
        /// when PerformUpgradeSoftware starts.
        /// </summary>
        public List<BoardToNode> BoardNodes
        {
            get
            {
                return _boardNodes;
            }
            set
            {
                _boardNodes = value;
            }
        }

        /// <summary>
        /// Overwrites the parts of the existing verAvailable, so verAvailable must already be
        /// non-null, which it is after CheckBEXStructure has found a folder. The text must follow
        /// the ToString layout; for example, "02.15.03" gives Major 2, Minor 15 and Test 3.
        /// Convert.ToByte throws on non-digits or values above 255, and a null argument leaves the
        /// version unchanged.
        /// </summary>
        public void SetSoftwaretoInstall(string strVersion)
        {
            if (strVersion != null)
            {
                verAvailable.Major = Convert.ToByte(strVersion.Substring(0, 2));
                verAvailable.Minor = Convert.ToByte(strVersion.Substring(3, 2));
                verAvailable.Test = Convert.ToByte(strVersion.Substring(6, 2));
            }
        }
        /// <summary>
        /// Slot count used to size every per-board table. It must equal the number of
        /// SystemBoardIDType slots (56) and the length of BaseIDs and ModuleNames.
        /// </summary>
        int NUM_TARGETS = 56;

        /// <summary> zero based array of enums (by SystemBoardIDType) indicating upgrade state  </summary>
        public SWUpgradeStatusType[] UpgradeStatus;

        /// <summary> zero based array of for installed software by boards </summary>
        public SWVersionInfoType[] InstalledSWRecord;

        /// <summary> zero based array of for upgrade available software by boards </summary>
        public Node[] AvailableSoftwares;
        /// <summary>
        /// Model numbers compared with Utilities.currentModelNumber in IsDisplayConnected. A match
        /// lets the upgrade go ahead even when no display board answered.
        /// </summary>
        public List<string> NDTPList = new List<string>() { "TDS55GS63VX0","TDS55GS6AVX0","TDS56HS63VX0",
            "TDS57HS63VX0","TDS57HS6AVX0","TDS58HS63VX0","TDS58HS6AVX0","TDS5AJS63VX0","TDS5AJS6AVX0","TDS5BJS6AVX0",
        "TDB55GS03VX0","TDB55GS0AVX0","TDB56HS03VX0","TDB57HE03F00","TDB57HS03VX0","TDB57HS0AVX0","TDB58HS03VX0",
        "TDB58HS0AVX0","TDB5AJS03VX0","TDB5AJS0AVX0","TDB5BJS0AVX0",
            "TDS57HE23F00","TDS56GE23F00","TDS56GE67F00","TDS58HE23F00","TDS58HE67F00","TDS59HE23F00",
            "TDS56GE27F00","TDS57HE27F00","TDB57HE07F00","TDS58HE27F00","TDS59HE27F00","TDS59HE67F00",
            "TDS5AJE23F00","TDS5AJE23FX0","TDS5AJE67F00","TDS5AJE6AFX0","TDS5BJE67F00","TDB56GE03F00",
            "TDB56GE07F00","TDB58HE03F00","TDB58HE07F00","TDB59HE03F00","TDB59HE07F00","TDB5AJE03F00",
            "TDB5AJE03FX0","TDB5AJE07F00","TDB5AJE0AFX0","TDB5BJE07F00","TDB5BJE0AFX0","TDS56GE63F00",
            "TDS58HE63F00","TDS59HE63F00","TDS5AJE63F00","TDS5AJE63FX0","TDS5BJE63F00","TDS5BJE63FX0",
            "TDS5BJE23F00","TDS5BJE23FX0","TDS5BJE27F00","TDS5BJE6AFX0","TDB5BJE03F00","TDB5BJE03FX0",
            "TDS58HE23FS0","TDS58HE63FS0","TDB58HE03FS0",
            "TDD56GN67FJ1","TDD56GN67FJ2","TDD58HN67FJ1","TDD58HN67FJ2","TDD58HN67FJ3","TDD58HN27FJ2",
            "TDD59HN67FJ1","TDD59HN67FJ2","TDD59HN67FJ3","TDD5AJN67FJ1","TDD5AJN67FJ2","TDD5AJN67FJ3",
            "TDD5BJN67FJ1","TDD5BJN67FJ2","TDD5BJN67FJ3",
            "TDD5BJN27FJ2","TDS59HE63FS0","TDS59HE23FS0","TDB59HE03FS0","TDS5AJE63FS0","TDS5AJE23FS0",
            "TDB5AJE03FS0","TDS5BJE23FS0","TDS5BJE63FS0","TDB5BJE03FS0","TDS5BJL67F00"};

        /// <summary>
        /// Second list of model numbers with the same role in IsDisplayConnected as NDTPList.
        /// </summary>
        public List<string> HEVList = new List<string>() { "NDK378N6LF0","NDK378N6LFP2","NDK3B8P6LFP2","NDK3B8P6LFP3"
            ,"NDK378N6LFP3","NEK378N6LF0","NDK378P6LF0","NDK378P6LFP2","NDK378P6LFP3","NEK378N6LF0",
            "NDK3B8P6LS00","NEK378N6LFP2","NEK378N6LFP3",
            "NDK3B1P6KE","NEK3B0N6KE","NDV371N6VV00","NDV371P6VV","NEK370N6KE",
            "NDK373N6LF0","NDK338N6LF0","NDK338N6LFP2","NDK378N6LS0","NDK378P6LS0","NDK378L6LS0","NEK378N6LS0",
            "NDK373N6LS0","NDK338N6LFP3"};

        /// <summary> Strings for program directory  </summary>
        private string[] ProgDirName ={ " ",         // invalid index
                                      "MAIN",
                                      "DISP_T",       // SelbeRel display
                                      "DISP_T",       // SelbeRel display
                                      "DISP_R",
                                      "DISP_S",
                                      "DISP_C",       // CAB NDTP
                                      "INPUT",
                                      "OUTPUT",
                                      "STEPPER",
                                      "CONTACT",
                                      "COMM",

                                      "MCA_MAIN",
                                      "MCA_INP",
                                      "TPC",
                                      "SIO",

                                      "TRI_STEP",

                                      "MSM_MAIN",
                                      "COMM",

                                      "DISP_SUP",
                                      "DISP_SUP",
                                      "MCA_MAIN",
                                      "MCA_MAIN",
                                      "MSM_MAIN",
                                      "MCA_MAIN",

                                      "DISP_T",
                                      "DISP_T",

                                      "GATEWAY" 
                                     };
        /// <summary> zero based array of .bex file prefix in the program folder(for backward compatibility) </summary>
        private string[] ProgPrefix ={ " ",
                                     "MM",
                                     "DT",          // SelbeRel display
                                     "BT",          // SelbeRel display
                                     "DR",
                                     "DS",
                                     "DS",
                                     "IB",
                                     "OB",
                                     "SB",
                                     "CC",
                                      "CM",

                                      "NM",
                                      "NI",
                                      "NT",
                                      "NS",

                                      "TS",

                                      "MS",
                                      "CS",

                                      "SS",
                                      "BS",
                                      "MB",
                                      "M3",
                                      "S3",
                                     "B3",

                                     "D5",
                                     "B5",
                                       
                                      "B6"
                                     };

        /// <summary>
        /// Base CAN id for each board slot, indexed by SystemBoardIDType value. Each entry equals
        /// the BaseID given to the same slot in BuildSwUpgradeStatus. Every entry ends in 0xE800,
        /// whose low 10 bits are zero, so code can add an offset such as 0x201 or 0x205 and later
        /// recover it with a 0x3FF mask. Requests to a board are built as this base plus an offset:
        /// 0x00 and 0x02 for version requests, 0x01 for the bootloader check, 0x200 for force
        /// bootload, 0x201 to 0x206 for programming, and 0x208 for launch.
        /// </summary>
        int[] BaseIDs = {0x1110E800,
                             0x1110E800,
                             0x1120E800,
                             0x1103E800,
                             0x1107E800,
                             0x1113E800,
                             0x1117E800,
                             0x1112E800,
                             0x1116E800,
                             0x1151E800,
                             0x1155E800,
                             0x114EE800,
                             0x1154E800,

                             0x111BE800,
                             0x111AE800,
                             0x1159E800,
                             0x1158E800,
                             0x110FE800,
                             0x110DE800,
                             0x110CE800,
                             0x111FE800,
                             0x111EE800,
                             0x111DE800,
                             0x111CE800,
                             0x111FE800,
                             0x111EE800,
                             0x111DE800,
                             0x111CE800,
                             0x1121E800,
                             0x1127E800,
                             0x1123E800,
                             0x112BE800,
                             0x110BE800,

                             0x112FE800,
                             0x112EE800,
                             0x112DE800,
                             0x112CE800,
                             0x1126E800,
                             0x1122E800,

                             0x1125E800,                       

                             0x116EE800,
                             0x110AE800,
                             0x110AE800,
                             0x1121E800,
                             0x1121E800,
                             0x1122E800,
                             0x1121E800,
                             0x1113E800,
                             0x1117E800,
                             0x1112E800,
                             0x1116E800,
                             0x1155E800,
                             0x1154E800,
                             0x1110E800,
                             0x1110E800,
                             0x1124E800
                             };

        /// <summary> Board names for the output </summary>
        private string[] ModuleNames = { "GTD                        ",
                                       "SMART BL               ",
                                       "MAIN MICRO             ",
                                       "INPUT BOARD            ",
                                       "OUTPUT BOARD           ",
                                       "STEPPER 1 (SINGLE) ",
                                       "STEPPER 1 (DUAL)   ",
                                       "STEPPER 2 (SINGLE) ",
                                       "STEPPER 2 (DUAL)   ",
                                       "STEPPER 3 (SINGLE) ",
                                       "STEPPER 3 (DUAL)   ",
                                       "STEPPER 4 (SINGLE) ",
                                       "STEPPER 4 (DUAL)   ",
                                       "CCB1               ",
                                       "CCB2               ",
                                       "CCB3               ",
                                       "CCB4               ",
                                       "REMOTE PANEL       ",
                                       "REMOTE PANEL2",
                                       "STANDARD DISPLAY   ",
                                       "CAN BRIDGE 1       ",
                                       "CAN BRIDGE 2       ",
                                       "CAN BRIDGE 3       ",
                                       "CAN BRIDGE 4       ",
                                       "COMM 1 SBL",
                                       "COMM 2 SBL",
                                       "COMM 3 SBL",
                                       "COMM 4 SBL",
                                       "MCA MAIN      ",
                                       "MCA INPUT     ",
                                       "TPC                 ",
                                       "SIO                 ",
                                       "CAB DISPLAY       ",
                                       "TRI-STEPPER 1",
                                       "TRI-STEPPER 2",
                                       "TRI-STEPPER 3",
                                       "TRI-STEPPER 4",
                                       "GEN2 MSM1 INPUT",
                                       "GEN2 MSM2 MAIN",
                                       "GEN2 MSM2 INPUT",
                                       "GEN2 MSM2 TRI-STEP 2",
                                       "SUPER DISPLAY",
                                       "SUPER DISPLAY SBL",
                                       "GEN2 MCA SBL",
                                       "GEN3 MCA MAIN",
                                       "GEN2 MSM2 MAIN",
                                       "GEN3 MCA SBL",
                                       "STEPPER 1 (TRI SNGL)",
                                       "STEPPER 1 (TRI DUAL)",
                                       "STEPPER 2 (TRI SNGL)",
                                       "STEPPER 2 (TRI DUAL)",
                                       "STEPPER 3 (TRI DUAL)",
                                       "STEPPER 4 (TRI DUAL)",
                                       "GTD 1.5",
                                       "GTD SBL 1.5",
                                       "GATEWAY"
                                     };

        /// <summary> CAN ID for creating broadcast CAN IDs </summary>
        private int BroadcastID = 0x117EE800;

        /// <summary>objects for SW upload transmission CAN messages </summary>
        private byte[] Buff = new byte[8];  // Transmission data buffer
        /// <summary>
        /// Receive buffer handed to WriteAndValProgMsg by ProcessProgrammingCmd and LaunchSelected.
        /// It has 8 bytes, the most a CAN frame carries.
        /// </summary>
        private byte[] RespBuff = new byte[8];  // Response data buffer
        /// <summary>
        /// Expected response bytes for the bootloader check and for verification. Byte 0 is
        /// compared with the first response byte; bytes 1 and 2 are set only before the bootloader
        /// check. ProcessProgrammingCmd and LaunchSelected both write into it.
        /// </summary>
        private byte[] ChkVals = new byte[8];  // Response data to be checked

        /// <summary> zero based array of enums (SystemBoardIDType) indicating SW version compariso result </summary>
        public SWAgeCompareType[] SWAgeCompareStuct;

        /// <summary> Current dialog command being processed </summary>
        private DialogCMDType mOrderedCMD;

        private int _msgCount;

        private long _messagesTransmitted;
        /// <summary>
        /// Loop flag for the CMD_NONE drain in DoProcessing. It stays true while the adapter
        /// reports more messages waiting.
        /// </summary>
        private bool DumpReceivedQueue;
        /// <summary>
        /// Set by AUTO_DETECT_INITIATE from its data byte: any non-zero value makes it true. When
        /// it is true, ProcessSWVersionInfoResp selects a board only if its installed image is not
        /// newer than the package.
        /// </summary>
        private bool m_DetectDelta;
        /// <summary> 
        ///  CAN Object 
        /// </summary>
        private UNICAN _oUNICAN;

        /// <summary> program directory from where we are buidling our node list </summary>
        private string _programDirectory;

        ///<summary>
        ///Language
        ///</summary>
        private string _lpName;
        /// <summary>
        /// Root folder searched by CheckBEXStructure. It is set by the first constructor or by a
        /// caller, and it is null after the second constructor.
        /// </summary>
        public string ProgramDirectory
        {
            get
            {
                return _programDirectory;
            }
            set
            {
                _programDirectory = value;
            }
        }
        /// <summary>
        /// Language pack folder name. GetProgramVersionInfo looks under APP\&lt;LPName&gt; for
        /// TARGET_DISP_REM and TARGET_DISP_T when the name is set, is not "LP1" and the folder
        /// exists.
        /// </summary>
        public string LPName
        {
            get
            {
                return _lpName;
            }
            set
            {
                _lpName = value;
            }
        }


        /// <summary>CAN SW upload constructor </summary>
        public CANSWUpgrade(string programDirectory, UNICAN oUNICAN)
        {
            // Field initializers run before this body, so NUM_TARGETS is already 56 when the
            // tables are sized here.
            try
            {
                _programDirectory = programDirectory;

                // prepare for The CAN Messages
                _oUNICAN = oUNICAN;
                

                targetSWVersion = new SWVersionInfoType();

                _logCANMsgs = false;

                mOrderedCMD = DialogCMDType.CMD_NONE;

                // The worker reports progress and has handlers for work, progress and completion.
                // UpgradeSoftware can only start a run when the worker exists, so only this
                // constructor allows a background upgrade.
                _bgSWUpgradeWorker = new BackgroundWorker();
                _bgSWUpgradeWorker.WorkerReportsProgress = true;
                _bgSWUpgradeWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
                _bgSWUpgradeWorker.ProgressChanged += new ProgressChangedEventHandler(bgWorker_ProgressChanged);
                _bgSWUpgradeWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);

                // AvailableSoftwares is created here and not in InitializeDataStructures, so
                // images found by CheckBEXStructure survive the reset at the start of each
                // upgrade.
                AvailableSoftwares = new Node[NUM_TARGETS];

                InitializeDataStructures();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>CAN SW upload constructor </summary>
        public CANSWUpgrade(UNICAN oUNICAN)
        {
            // Builds the tables without a log flag, program directory or worker. An instance made
            // this way can poll versions and force or launch boards, but UpgradeSoftware does
            // nothing on it.
            try
            {
                // prepare for The CAN Messages
                _oUNICAN = oUNICAN;

                targetSWVersion = new SWVersionInfoType();

                AvailableSoftwares = new Node[NUM_TARGETS];

                InitializeDataStructures();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary> initialize the status data structures for SW upgrade </summary>
        private void InitializeDataStructures()
        {
            // Resets per-run state. New arrays drop every installed version record and comparison
            // result, the status table is rebuilt, and the board list is rebuilt with every
            // selection cleared. Progress counters go back to their starting values.
            // AvailableSoftwares is not touched.
            UpgradeStatus = new SWUpgradeStatusType[NUM_TARGETS];
            InstalledSWRecord = new SWVersionInfoType[NUM_TARGETS];
            SWAgeCompareStuct = new SWAgeCompareType[NUM_TARGETS];

            // The status rows must exist before detection, because DoProcessing and
            // ProcessSWVersionInfoResp look rows up while filing replies.
            BuildSwUpgradeStatus();
            BuildBoardNodeList();

            totalBytes = 1;
            processedBytes = 0;
            totalBoards = 0;
        }

        /// <summary>
        /// Finalizer that removes the three handlers from the worker. It has no effect on a worker
        /// made by the second constructor, which leaves _bgSWUpgradeWorker null.
        /// </summary>
        ~CANSWUpgrade()
        {
            if (_bgSWUpgradeWorker != null)
            {
                _bgSWUpgradeWorker.DoWork -= new DoWorkEventHandler(bgWorker_DoWork);
                _bgSWUpgradeWorker.ProgressChanged -= new ProgressChangedEventHandler(bgWorker_ProgressChanged);
                _bgSWUpgradeWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
            }

        }
        /// <summary>
        /// Opens a new log for an upgrade run, creating the log folder if needed. Any failure is
        /// swallowed, so the run goes on without a file and PrintOutput only raises its event.
        /// </summary>
        private void OpenLogFile()
        {
            try
            {
                string dir = "C:\\VendorData\\AppData\\SelbeRel\\Log\\CANLOG";
                // The name comes from the short time with ':' replaced, so a run at 14:05 writes
                // CAN_LOG_14_05.log. A second run in the same minute reuses the name, and
                // StreamWriter overwrites the file.
                string fileName = "CAN_LOG_" + DateTime.Now.ToShortTimeString().Replace(":", "_") + ".log";
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                fileWrite = new System.IO.StreamWriter(System.IO.Path.Combine(dir, fileName));
            }
            catch (Exception)
            {
                
            }
        }
        /// <summary>
        /// Closes the writer but keeps the reference. PrintOutput then finds no writable stream and
        /// skips the file.
        /// </summary>
        public void CloseLogFile()
        {
            if(fileWrite != null)
                fileWrite.Close();
        }
        /// <summary>
        /// Fills one status row per board slot, indexed exactly as SystemBoardIDType. Rows that
        /// share a node, app id or target are found first-match-wins by the GetSWUpgradeStatus
        /// overloads; for example, node CAN_NODE_MCA_MAIN appears in rows 28, 43, 44 and 46.
        /// ProcessSWVersionInfoResp picks a starting row to reach the later ones.
        /// </summary>
        private void BuildSwUpgradeStatus()
        {
            try
            {
                // Build SW upgrade status list
                UpgradeStatus[0] = new SWUpgradeStatusType(TargetSWType.TARGET_DISP_T, ApplicationIDTypes.DISPLAY_H_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_H, 0x1110E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.ARM_PROGRAMMER);
                UpgradeStatus[1] = new SWUpgradeStatusType(TargetSWType.TARGET_DISP_SBL, ApplicationIDTypes.ARM_DISP_SBL, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_H, 0x1110E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.ARM_PROGRAMMER);
                UpgradeStatus[2] = new SWUpgradeStatusType(TargetSWType.TARGET_MAIN, ApplicationIDTypes.MAIN_MICRO_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MAIN, 0x1120E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.ARM_PROGRAMMER);
                UpgradeStatus[3] = new SWUpgradeStatusType(TargetSWType.TARGET_INPUT, ApplicationIDTypes.INPUT_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_IN, 0x1103E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[4] = new SWUpgradeStatusType(TargetSWType.TARGET_OUTPUT, ApplicationIDTypes.OUTPUT_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_OUT, 0x1107E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[5] = new SWUpgradeStatusType(TargetSWType.TARGET_STEPPER, ApplicationIDTypes.STEPPER_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_STEPR1, 0x1113E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[6] = new SWUpgradeStatusType(TargetSWType.TARGET_STEPPER, ApplicationIDTypes.STEPPER_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DUAL_STEPR1, 0x1117E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[7] = new SWUpgradeStatusType(TargetSWType.TARGET_STEPPER, ApplicationIDTypes.STEPPER_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_STEPR2, 0x1112E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[8] = new SWUpgradeStatusType(TargetSWType.TARGET_STEPPER, ApplicationIDTypes.STEPPER_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DUAL_STEPR2, 0x1116E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[9] = new SWUpgradeStatusType(TargetSWType.TARGET_STEPPER, ApplicationIDTypes.STEPPER_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_STEPR3, 0x1151E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[10] = new SWUpgradeStatusType(TargetSWType.TARGET_STEPPER, ApplicationIDTypes.STEPPER_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DUAL_STEPR3, 0x1155E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[11] = new SWUpgradeStatusType(TargetSWType.TARGET_STEPPER, ApplicationIDTypes.STEPPER_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_STEPR4, 0x114EE800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[12] = new SWUpgradeStatusType(TargetSWType.TARGET_STEPPER, ApplicationIDTypes.STEPPER_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DUAL_STEPR4, 0x1154E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[13] = new SWUpgradeStatusType(TargetSWType.TARGET_CCB, ApplicationIDTypes.CCB_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_CCB1, 0x111BE800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[14] = new SWUpgradeStatusType(TargetSWType.TARGET_CCB, ApplicationIDTypes.CCB_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_CCB2, 0x111AE800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[15] = new SWUpgradeStatusType(TargetSWType.TARGET_CCB, ApplicationIDTypes.CCB_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_CCB3, 0x1159E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[16] = new SWUpgradeStatusType(TargetSWType.TARGET_CCB, ApplicationIDTypes.CCB_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_CCB4, 0x1158E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[17] = new SWUpgradeStatusType(TargetSWType.TARGET_DISP_REM, ApplicationIDTypes.DISPLAY_REM_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_REM_DISP1, 0x110FE800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.ARM_PROGRAMMER);
                UpgradeStatus[18] = new SWUpgradeStatusType(TargetSWType.TARGET_DISP_REM, ApplicationIDTypes.DISPLAY_REM_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_REM_DISP2, 0x110DE800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.ARM_PROGRAMMER);
                UpgradeStatus[19] = new SWUpgradeStatusType(TargetSWType.TARGET_DISP_STD, ApplicationIDTypes.DISPLAY_L_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_STD_DISP, 0x110CE800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);

                // Bridges 1 and 2 expect CCBPIC_BL while bridges 3 and 4 expect CAN_BRIDGE_APP, so
                // GetApplicationIndex maps a reply carrying one of those ids to the first bridge
                // with it.
                UpgradeStatus[20] = new SWUpgradeStatusType(TargetSWType.TARGET_CAN_BRIDGE, ApplicationIDTypes.CCBPIC_BL, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_BRIDGE_1, 0x111FE800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[21] = new SWUpgradeStatusType(TargetSWType.TARGET_CAN_BRIDGE, ApplicationIDTypes.CCBPIC_BL, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_BRIDGE_2, 0x111EE800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[22] = new SWUpgradeStatusType(TargetSWType.TARGET_CAN_BRIDGE, ApplicationIDTypes.CAN_BRIDGE_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_BRIDGE_WIFI_3, 0x111DE800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[23] = new SWUpgradeStatusType(TargetSWType.TARGET_CAN_BRIDGE, ApplicationIDTypes.CAN_BRIDGE_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_BRIDGE_WIFI_4, 0x111CE800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);

                // The four SBL rows reuse the node numbers' base ids of bridges 1 to 4, so a board
                // and its SBL receive requests on the same base id.
                UpgradeStatus[24] = new SWUpgradeStatusType(TargetSWType.TARGET_CIM_SBL, ApplicationIDTypes.PIC_COMM_SBL, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_CIM_SBL_1, 0x111FE800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[25] = new SWUpgradeStatusType(TargetSWType.TARGET_CIM_SBL, ApplicationIDTypes.PIC_COMM_SBL, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_CIM_SBL_2, 0x111EE800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[26] = new SWUpgradeStatusType(TargetSWType.TARGET_CIM_SBL, ApplicationIDTypes.PIC_COMM_SBL, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_CIM_SBL_3, 0x111DE800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[27] = new SWUpgradeStatusType(TargetSWType.TARGET_CIM_SBL, ApplicationIDTypes.PIC_COMM_SBL, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_CIM_SBL_4, 0x111CE800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);

                UpgradeStatus[28] = new SWUpgradeStatusType(TargetSWType.TARGET_MCA_MAIN, ApplicationIDTypes.MCA_MAIN_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MCA_MAIN, 0x1121E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.ARM_PROGRAMMER);
                UpgradeStatus[29] = new SWUpgradeStatusType(TargetSWType.TARGET_MCA_INPUT, ApplicationIDTypes.MCA_INPUT_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MCA_INPUT, 0x1127E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);

                UpgradeStatus[30] = new SWUpgradeStatusType(TargetSWType.TARGET_TPC, ApplicationIDTypes.TPC_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_TPC, 0x1123E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[31] = new SWUpgradeStatusType(TargetSWType.TARGET_SIO, ApplicationIDTypes.SIO_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_SIO, 0x112BE800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);

                UpgradeStatus[32] = new SWUpgradeStatusType(TargetSWType.TARGET_DISP_STD, ApplicationIDTypes.DISPLAY_L_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_CAB, 0x110BE800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);

                UpgradeStatus[33] = new SWUpgradeStatusType(TargetSWType.TARGET_TRI_STEPPER, ApplicationIDTypes.TRI_STEP_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_TRI_STEPPER1, 0x112FE800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[34] = new SWUpgradeStatusType(TargetSWType.TARGET_TRI_STEPPER, ApplicationIDTypes.TRI_STEP_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_TRI_STEPPER2, 0x112EE800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[35] = new SWUpgradeStatusType(TargetSWType.TARGET_TRI_STEPPER, ApplicationIDTypes.TRI_STEP_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_TRI_STEPPER3, 0x112DE800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[36] = new SWUpgradeStatusType(TargetSWType.TARGET_TRI_STEPPER, ApplicationIDTypes.TRI_STEP_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_TRI_STEPPER4, 0x112CE800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);

                UpgradeStatus[37] = new SWUpgradeStatusType(TargetSWType.TARGET_MCA_INPUT, ApplicationIDTypes.MCA_INPUT_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MSM1_IN, 0x1126E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[38] = new SWUpgradeStatusType(TargetSWType.TARGET_MSM_MAIN, ApplicationIDTypes.MSM_MAIN_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MSM2_MAIN, 0x1122E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.ARM_PROGRAMMER);

                UpgradeStatus[39] = new SWUpgradeStatusType(TargetSWType.TARGET_MCA_INPUT, ApplicationIDTypes.MCA_INPUT_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MSM2_IN, 0x1125E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);

                UpgradeStatus[40] = new SWUpgradeStatusType(TargetSWType.TARGET_TRI_STEPPER, ApplicationIDTypes.TRI_STEP_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_TMSM2_TRI2, 0x116EE800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);

                UpgradeStatus[41] = new SWUpgradeStatusType(TargetSWType.TARGET_SUPER_STD, ApplicationIDTypes.SUPER_STD_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_SUPER, 0x110AE800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[42] = new SWUpgradeStatusType(TargetSWType.TARGET_SUPER_STD_SBL, ApplicationIDTypes.SUPER_STD_SBL, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_SUPER, 0x110AE800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);

                // Rows 43, 44 and 46 sit on the MCA main node and base id.
                // ProcessSWVersionInfoResp starts its scan at these rows when a reply from that
                // node carries one of their application or bootloader ids.
                UpgradeStatus[43] = new SWUpgradeStatusType(TargetSWType.TARGET_MCA_SBL, ApplicationIDTypes.MCA_SBL, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MCA_MAIN, 0x1121E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.ARM_PROGRAMMER);
                UpgradeStatus[44] = new SWUpgradeStatusType(TargetSWType.TARGET_MCA_GEN3, ApplicationIDTypes.GEN3_MAIN_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MCA_MAIN, 0x1121E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.ARM_PROGRAMMER);
                UpgradeStatus[45] = new SWUpgradeStatusType(TargetSWType.TARGET_MSM_GEN3, ApplicationIDTypes.GEN3_MSM_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MSM2_MAIN, 0x1122E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.ARM_PROGRAMMER);
                UpgradeStatus[46] = new SWUpgradeStatusType(TargetSWType.TARGET_MCA_SBL_GEN3, ApplicationIDTypes.MCA_SBL_GEN3, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MCA_MAIN, 0x1121E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.ARM_PROGRAMMER);

                // Rows 47 to 52 reuse the nodes and base ids of the older stepper slots 5 to 8, 10
                // and 12 but expect TRI_STEP_APP. ProcessSWVersionInfoResp sends tri-stepper
                // replies from those nodes to these rows.
                UpgradeStatus[47] = new SWUpgradeStatusType(TargetSWType.TARGET_TRI_STEPPER, ApplicationIDTypes.TRI_STEP_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_STEPR1, 0x1113E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[48] = new SWUpgradeStatusType(TargetSWType.TARGET_TRI_STEPPER, ApplicationIDTypes.TRI_STEP_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DUAL_STEPR1, 0x1117E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[49] = new SWUpgradeStatusType(TargetSWType.TARGET_TRI_STEPPER, ApplicationIDTypes.TRI_STEP_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_STEPR2, 0x1112E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[50] = new SWUpgradeStatusType(TargetSWType.TARGET_TRI_STEPPER, ApplicationIDTypes.TRI_STEP_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DUAL_STEPR2, 0x1116E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);

                UpgradeStatus[51] = new SWUpgradeStatusType(TargetSWType.TARGET_TRI_STEPPER, ApplicationIDTypes.TRI_STEP_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DUAL_STEPR3, 0x1155E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                UpgradeStatus[52] = new SWUpgradeStatusType(TargetSWType.TARGET_TRI_STEPPER, ApplicationIDTypes.TRI_STEP_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DUAL_STEPR4, 0x1154E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.PIC_PROGRAMMER);
                // The GTD 1.5 rows share the display node and base id with rows 0 and 1. Only the
                // starting index chosen from the reply's app id keeps their records apart.
                UpgradeStatus[53] = new SWUpgradeStatusType(TargetSWType.TARGET_GTD1_5, ApplicationIDTypes.GTD_1_5_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_H, 0x1110E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.ARM_PROGRAMMER);
                UpgradeStatus[54] = new SWUpgradeStatusType(TargetSWType.TARGET_GTD_SBL1_5, ApplicationIDTypes.GTD_1_5_SBL, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_H, 0x1110E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.ARM_PROGRAMMER);
                UpgradeStatus[55] = new SWUpgradeStatusType(TargetSWType.TARGET_GATEWAY, ApplicationIDTypes.GATEWAY_APP, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_GATEWAY, 0x1124E800, SWUpgradeStateType.UPGRADE_NOT_REQUIRED, ProgrammerSelectType.ARM_PROGRAMMER);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Starts PerformUpgradeSoftware on the worker thread and returns at once. Results arrive
        /// through the driver events. A call while a run is active, or on an instance without a
        /// worker, is ignored.
        /// </summary>
        internal void UpgradeSoftware()
        {
            if(_bgSWUpgradeWorker != null && !_bgSWUpgradeWorker.IsBusy)
                _bgSWUpgradeWorker.RunWorkerAsync();
        }
        internal void SetLPName(string LpName)
        {
            LPName = LpName;
        }
        /// <summary>
        ///  Background worker do work method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Gives the worker thread the same UI culture as the application, so localized text
            // produced during the run matches the interface.
            Thread.CurrentThread.CurrentUICulture = Utilities.dynamicCulture;
            // test for cancellation
            if (_bgSWUpgradeWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            // Runs the whole upgrade on this thread. An exception that escapes ends the worker,
            // and the completed handler then runs.
            PerformUpgradeSoftware();
        }
        /// <summary>
        /// Background worker process completed method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Reports completion without looking at e.Error or e.Result, so a run that threw still
            // produces the completed message.
            if (e.Cancelled)
            {
                CANDriver.RaiseNotifyOutputMessageEvent("Extraction Cancelled.");
            }
            CANDriver.RaiseNotifyOutputMessageEvent("Upgarde Completed.");
        }


        /// <summary>
        /// Background worker report progress method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }


        /// <summary>
        /// Maps every board slot to its node. Entries sharing a node are resolved by list order:
        /// Find returns the earliest entry and FindLast the latest. For example, CAN_NODE_STEPR1
        /// finds STEPPER_BOARD1_SINGLE first and TRI_AS_SNGL_STP1 last. Each of the 56 board ids is
        /// added exactly once, so GetNodeFromBoard finds every slot.
        /// </summary>
        private void BuildBoardNodeList()
        {
            try
            {
                if (_boardNodes == null)
                    _boardNodes = new List<BoardToNode>();
                // Clearing and re-adding also resets every IsSelected flag to false, because the
                // two-argument constructor starts unselected.
                _boardNodes.Clear();
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.DISPLAY_SBL_COMPAT, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_H));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.DISPLAY_SMART_BOOTLOADER, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_H));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.MAIN_MICRO, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MAIN));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.INPUT_BOARD1, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_IN));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.OUTPUT_BOARD1, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_OUT));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.STEPPER_BOARD1_SINGLE, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_STEPR1));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.STEPPER_BOARD1_DUAL, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DUAL_STEPR1));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.STEPPER_BOARD2_SINGLE, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_STEPR2));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.STEPPER_BOARD2_DUAL, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DUAL_STEPR2));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.STEPPER_BOARD3_SINGLE_CAN2, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_STEPR3));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.STEPPER_BOARD3_DUAL_CAN2, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DUAL_STEPR3));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.STEPPER_BOARD4_SINGLE_CAN2, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_STEPR4));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.STEPPER_BOARD4_DUAL_CAN2, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DUAL_STEPR4));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.CCB_1, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_CCB1));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.CCB_2, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_CCB2));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.CCB_3_CAN2, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_CCB3));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.CCB_4_CAN2, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_CCB4));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.REMOTE_PANEL, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_REM_DISP1));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.REMOTE_PANEL2, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_REM_DISP2));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.STD_DISPLAY, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_STD_DISP));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.CAN_BRIDGE_1, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_BRIDGE_1));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.CAN_BRIDGE_2, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_BRIDGE_2));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.CAN_BRIDGE_3_WIFI, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_BRIDGE_WIFI_3));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.CAN_BRIDGE_4_WIFI, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_BRIDGE_WIFI_4));

                _boardNodes.Add(new BoardToNode(SystemBoardIDType.CAN_BRIDGE_SBL_1, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_CIM_SBL_1));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.CAN_BRIDGE_SBL_2, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_CIM_SBL_2));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.CAN_BRIDGE_SBL_3, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_CIM_SBL_3));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.CAN_BRIDGE_SBL_4, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_CIM_SBL_4));


                _boardNodes.Add(new BoardToNode(SystemBoardIDType.MCA_MAIN, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MCA_MAIN));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.MCA_INPUT, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MCA_INPUT));



                _boardNodes.Add(new BoardToNode(SystemBoardIDType.TPC, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_TPC));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.SIO, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_SIO));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.NDTP_DISPLAY, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_CAB));

                _boardNodes.Add(new BoardToNode(SystemBoardIDType.MSM2_MAIN, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MSM2_MAIN));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.MSM2_INPUT, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MSM2_IN));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.MSM1_INPUT, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MSM1_IN));

                _boardNodes.Add(new BoardToNode(SystemBoardIDType.MSM2_TRI_STEPPER_2, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_TMSM2_TRI2));

                // The tri-stepper boards are added from 4 down to 1. Each has its own node, so
                // this order does not change lookups.
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.TRI_STEPPER_4, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_TRI_STEPPER4));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.TRI_STEPPER_3, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_TRI_STEPPER3));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.TRI_STEPPER_2, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_TRI_STEPPER2));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.TRI_STEPPER_1, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_TRI_STEPPER1));

                _boardNodes.Add(new BoardToNode(SystemBoardIDType.MCA_MAIN_GEN3, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MCA_MAIN));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.MSM2_MAIN_GEN3, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MSM2_MAIN));

                _boardNodes.Add(new BoardToNode(SystemBoardIDType.SUPER_STD_DISPLAY, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_SUPER));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.SUPER_STD_DISPLAY_SBL, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_SUPER));

                _boardNodes.Add(new BoardToNode(SystemBoardIDType.MCA_MAIN_SBL, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MCA_MAIN));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.MCA_MAIN_SBL_GEN3, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MCA_MAIN));

                // These entries are added after the older stepper entries on the same nodes, so
                // only FindLast in DoProcessing, used for byte 1 = 191, reaches them by node.
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.TRI_AS_SNGL_STP1, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_STEPR1));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.TRI_AS_DUAL_STP1, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DUAL_STEPR1));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.TRI_AS_SNGL_STP2, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_STEPR2));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.TRI_AS_DUAL_STP2, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DUAL_STEPR2));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.TRI_AS_DUAL_STP3_CAN2, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DUAL_STEPR3));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.TRI_AS_DUAL_STP4_CAN2, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DUAL_STEPR4));

                _boardNodes.Add(new BoardToNode(SystemBoardIDType.GTD1_5, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_H));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.GTD_SBL1_5, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_H));
                _boardNodes.Add(new BoardToNode(SystemBoardIDType.GATEWAY, CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_GATEWAY));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Finds the release folder under _programDirectory and fills AvailableSoftwares from it.
        /// The method returns true when at least one image was found, together with the folder's
        /// version text and whether any display folder contains a language pack. The release folder
        /// is recognised by an eight-character name starting with SW, such as SW021503, which gives
        /// 02.15.03. A missing directory returns false with an empty version.
        /// </summary>
        public bool CheckBEXStructure(out string swVersion, out bool hasLanguage)
        {
            bool found = false;
            bool isProgram = false;
            swVersion = "";
            hasLanguage = false;
            try
            {
                string strAppDir = _programDirectory;
                if (Directory.Exists(strAppDir))
                {
                    DirectoryInfo di = new DirectoryInfo(strAppDir);
                    // Case 1: the chosen directory is itself the release folder.
                    if (di.Name.ToUpper().StartsWith("SW") && di.Name.Length == 8)
                    {

                        VersionNumber intSW = DetermineVersion(di.Name, "SW");
                        swVersion = intSW.ToString();
                        // verAvailable takes the folder's version, which PerformUpgradeSoftware
                        // later compares with what the boards report.
                        verAvailable = intSW;
                        found = GetAvailableSoftwares(strAppDir);
                        foreach (DirectoryInfo d in di.GetDirectories())
                        {
                            // Each DISP* folder must contain an APP folder, or
                            // Directory.GetDirectories throws and the exception reaches the
                            // caller.
                            if (d.Name.StartsWith("DISP"))
                            {
                                if (!hasLanguage)
                                {
                                    List<string> appFolders = new List<string>(Directory.GetDirectories(Path.Combine(d.FullName, "APP")));
                                    foreach (string appFolder in appFolders)
                                    {
                                        // The test runs on the full path returned, so the first
                                        // subfolder of APP whose path contains "LP" sets
                                        // hasLanguage.
                                        if (appFolder.Contains("LP"))
                                        {
                                            hasLanguage = true;
                                            break;
                                        }
                                    }
                                }
                            }

                        }
                    }
                    else //To check swstructure folder
                    {

                        // Case 2: the release folder is searched one or two levels down. Example:
                        // for a root whose children are DOCS and PROGRAM, the DOCS pass looks for
                        // SW folders directly under the root; the PROGRAM pass switches to that
                        // folder, finds for instance SW021503 under it and then stops.
                        foreach (string strDir in Directory.GetDirectories(strAppDir))
                        {
                            string strDirName = strDir.Substring(strDir.LastIndexOf("\\") + 1);
                            // A root already ending in PROGRAM is searched as it is; otherwise a
                            // child named PROGRAM becomes the folder to search.
                            if (strAppDir.ToUpper().EndsWith("PROGRAM"))
                            {
                                isProgram = true;
                            }
                            else if (strDirName.ToUpper() == "PROGRAM")
                            {
                                strAppDir = strDir;
                                isProgram = true;
                            }

                            foreach (string swDir in Directory.GetDirectories(strAppDir))
                            {

                                string swDirName = swDir.Substring(swDir.LastIndexOf("\\") + 1);
                                if (swDirName.ToUpper().StartsWith("SW") && swDirName.Length == 8)
                                {
                                    VersionNumber intSW = DetermineVersion(swDirName, "SW");
                                    swVersion = intSW.ToString();
                                    verAvailable = intSW;
                                    found = GetAvailableSoftwares(swDir);
                                    DirectoryInfo diMain = new DirectoryInfo(swDir);
                                    foreach (DirectoryInfo d in diMain.GetDirectories())
                                    {
                                        if (d.Name.StartsWith("DISP"))
                                        {
                                            if (!hasLanguage)
                                            {
                                                List<string> appFolders = new List<string>(Directory.GetDirectories(Path.Combine(d.FullName, "APP")));
                                                foreach (string appFolder in appFolders)
                                                {
                                                    if (appFolder.Contains("LP"))
                                                    {
                                                        hasLanguage = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }

                                    }
                                    // Only the first matching SW folder in GetDirectories order is
                                    // used.
                                    break;
                                }
                            }
                            // Once a PROGRAM folder has been searched, the outer loop stops
                            // whether or not a release folder was found there.
                            if (isProgram)
                            {
                                break;
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return found;
        }

        /// <summary> Build a node list from available BEx files by searching in the directory </summary>
        /// <param name="programDirectory">Directory to extract list of SWs from</param>
        /// <returns>true if found at least one BEX file within programDirectory</returns>
        private bool GetAvailableSoftwares(string programDirectory)
        {
            bool found = false;
            try
            {
                // For each of the 56 slots, looks up the image for that slot's target and stores a
                // Node, or clears the slot when nothing is found. Clearing ensures no slot keeps
                // an image from a previously chosen folder. Slots sharing a target, such as the
                // eight TARGET_STEPPER slots 5 to 12, each get their own Node for the same file.
                List<Node> nodes = new List<Node>();

                // for each target, find the matching .bex file and save the version info into the target's slot
                for (int targetIndex = 0; targetIndex <= UpgradeStatus.GetUpperBound(0); targetIndex++)
                {
                    string foundBexFileName = "";       // initialize for not found
                    TargetSWType target = UpgradeStatus[targetIndex].TargetSW;

                    // Returns null when the target's folder or file is missing, and the version
                    // parsed from the file name otherwise.
                    VersionNumber fileVersion = GetProgramVersionInfo(programDirectory, target, out foundBexFileName);

                    if (fileVersion != null)
                    {
                        Node node = new Node();
                        node.TargetNode = target;
                        node.SWVersion = fileVersion;
                        node.BexFileName = foundBexFileName;
                        node.Index = targetIndex;

                        found = true;

                        // Lists every image found, by target name and version, in the output.
                        this.PrintOutput(string.Format("{0}      : {1}", target, fileVersion.ToString()));

                        AvailableSoftwares[targetIndex] = node;
                    }
                    else
                        AvailableSoftwares[targetIndex] = null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return found;
        }

        /// <summary>
        /// Reads a version from a name made of a two-character prefix and six digits. For example,
        /// "DT021503.bex", after its directory is removed, or "SW021503" gives 02.15.03. Names of
        /// any length other than 8 or 12 characters, or with a different prefix, give 00.00.00.
        /// Non-digit characters make Convert.ToByte throw, and the exception reaches the caller.
        /// </summary>
        private VersionNumber DetermineVersion(string fileName, string prefix)
        {
            VersionNumber ver;
            try
            {
                ver = new VersionNumber();
                // Only names with an extension are cut down to the file name, so folder names must
                // be passed without a path.
                if (Path.HasExtension(fileName))
                    fileName = Path.GetFileName(fileName);
                if (fileName.ToLower().StartsWith(prefix.ToLower()))
                {
                    // Length 8 fits a folder name and length 12 fits a file name with the ".bex"
                    // extension. The prefix itself is assumed to be two characters, because the
                    // digits are always read at positions 2, 4 and 6.
                    if (fileName.Length == 8 || fileName.Length == 12)
                    {
                        ver.Major = Convert.ToByte(fileName.Substring(2, 2));
                        ver.Minor = Convert.ToByte(fileName.Substring(4, 2));
                        ver.Test = Convert.ToByte(fileName.Substring(6, 2));
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ver;
        }

        /// <summary> Get the BEx file version number for a target SW type </summary>
        /// <param name="programDirectory">Directory to extract list of SWs from</param>
        /// <param name="targetType">Target SW type</param>
        /// <param name="bexFileName">Found BEx file</param>
        /// <returns>Version associated with the file</returns>
        internal VersionNumber GetProgramVersionInfo(string programDirectory, TargetSWType targetType, out string bexFileName)
        {
            // Builds the search folder as <programDirectory>\<ProgDirName[target]>, then SMARTBL
            // for the smart bootloader targets or APP for the rest. Example: TARGET_DISP_T with
            // LPName "LP3" searches DISP_T\APP\LP3 when that folder exists and DISP_T\APP
            // otherwise, for the first .bex file whose name starts with "DT". The result is null
            // when either folder is missing.
            VersionNumber ver = null;
            bexFileName = "";

            try
            {
                string directory = programDirectory;
                directory = Path.Combine(directory, ProgDirName[(int)targetType]);
                
                if (Directory.Exists(directory))
                {
                    // The six SBL targets keep their images in SMARTBL next to APP and never use
                    // the language pack path.
                    if (targetType == TargetSWType.TARGET_DISP_SBL 
                        || targetType == TargetSWType.TARGET_CIM_SBL
                        || targetType == TargetSWType.TARGET_SUPER_STD_SBL
                        || targetType == TargetSWType.TARGET_MCA_SBL || targetType == TargetSWType.TARGET_MCA_SBL_GEN3
                        || targetType == TargetSWType.TARGET_GTD_SBL1_5)
                        directory = Path.Combine(directory, "SMARTBL");
                    else
                    {
                        // A language pack other than LP1 changes the folder only for the remote
                        // and GTD display applications, and only when the pack folder exists.
                        if (!string.IsNullOrEmpty(LPName) && LPName != "LP1")
                        {
                            if (targetType == TargetSWType.TARGET_DISP_REM || targetType == TargetSWType.TARGET_DISP_T)
                            {
                                if (Directory.Exists(Path.Combine(directory, "APP", LPName)))
                                {
                                    directory = Path.Combine(directory, "APP", LPName);
                                }
                                else
                                {
                                    directory = Path.Combine(directory, "APP");
                                }
                            }
                            else
                                directory = Path.Combine(directory, "APP");
                        }
                        else
                            directory = Path.Combine(directory, "APP");
                    }

                    if (Directory.Exists(directory))
                    {

                        string tmpVersionFile;
                        // The file prefix comes from ProgPrefix at the target's index; an empty
                        // result means no matching file was found.
                        tmpVersionFile = FindFirstFile(directory, ProgPrefix[(int)targetType]);
                        bexFileName = tmpVersionFile;

                        // The 0xFF placeholder is replaced straight away by the parsed file name.
                        // A missing image gives an empty name and no version.
                        ver = new VersionNumber();
                        ver.Major = 0xFF;
                        ver.Minor = 0xFF;
                        ver.Test = 0xFF;
                        ver.BigVersionNumber = 0;
                        ver = string.IsNullOrEmpty(tmpVersionFile) ? null : DetermineVersion(tmpVersionFile, ProgPrefix[(int)targetType]);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ver;
        }

        /// <summary> Detect boards and build list of boards and software versions </summary>
        private void AutoDetectBoards(bool getStatus)
        {
            // Polls the bus three times, then works out which detected boards differ from the
            // package and how many bytes would be written. Records are only added to empty slots,
            // so later rounds fill in boards that missed earlier ones and never replace an earlier
            // reply. With getStatus true, boards without an image are added to
            // TaskCompetionMessage once the method ends.
            StringBuilder errorMessage = new StringBuilder();
            StringBuilder auditMessage = new StringBuilder();
            isNDTPProgramming = false;
            try
            {
                totalBoards = 0;
                totalBytes = 0;

                // Each round sends the broadcast version request and then drains replies for
                // Utilities.gliCANDelay milliseconds.
                for (int iterations = 0; iterations < 3; iterations++)       // poll for version request 3 times
                {
                    if (Utilities.blnIsAuditEnabled)
                    {
                        auditMessage = new StringBuilder(string.Format("Iteration : {0}", iterations));
                    }
                    // Data byte 1 sets m_DetectDelta, so ProcessSWVersionInfoResp uses its
                    // newer-than check during these polls.
                    ProcessCommand(DialogCMDType.AUTO_DETECT_INITIATE, 0x01);
                    DateTime nextTick = DateTime.Now.AddMilliseconds(Utilities.gliCANDelay);
                    // After the request, mOrderedCMD is back to CMD_NONE, so each DoProcessing
                    // call in this busy loop only reads and files waiting replies.
                    while (nextTick > DateTime.Now)
                    {
                        DoProcessing(0);
                    }
                    // A record in slot 23 after a round switches to the mode in which MAIN_MICRO
                    // is not counted or programmed.
                    if (InstalledSWRecord[23] != null)
                    {
                        isNDTPProgramming = true;
                    }

                    if (Utilities.blnIsAuditEnabled)
                    {
                        for (int i = 0; i < NUM_TARGETS; i++)
                        {
                            if (InstalledSWRecord[i] != null)
                            {
                                if (!isNDTPProgramming || i != (int)SystemBoardIDType.MAIN_MICRO)
                                {
                                    auditMessage.Append(string.Format("{2}\t Board : {0}, \t Version : {1}", (SystemBoardIDType)i, InstalledSWRecord[i].Version.ToString(), Environment.NewLine));
                                }
                            }
                        }
                        PrintOutput(auditMessage.ToString());
                    }
                    // Short pause between rounds so that replies to one request are drained before
                    // the next request goes out.
                    System.Threading.Thread.Sleep(200);            // added to avoid multiple dup responses
                }

                programmingRequired = false;

                // Second pass over the 56 slots: compare each installed version with the package
                // version, count boards, and add image sizes to totalBytes.
                for (int i = 0; i < NUM_TARGETS; i++)         // build a list of boards (a version instance may represent boards that need multiple loads)
                {
                    if (isNDTPProgramming && i == (int)SystemBoardIDType.MAIN_MICRO)
                        continue;
                    SWVersionInfoType intVer = InstalledSWRecord[i];

                    if (intVer != null)
                    {
                        if (i == (int)SystemBoardIDType.MAIN_MICRO)
                        {
                            mainVersion = InstalledSWRecord[i].Version;
                        }

                        // "SW not found" never equals a formatted version, so a board without an
                        // image always counts as needing programming.
                        string availableSW = "SW not found";
                        if (AvailableSoftwares[i] != null && AvailableSoftwares[i].SWVersion != null)
                        {
                            availableSW = AvailableSoftwares[i].SWVersion.ToString();
                        }
                        else
                        {
                            // When MAIN_MICRO has no image of its own, slot 23's image version is
                            // used for the comparison.
                            if (i == (int)SystemBoardIDType.MAIN_MICRO) //main version matched with Gen3 device SW
                            {
                                if (AvailableSoftwares[23] != null && AvailableSoftwares[23].SWVersion != null)
                                {
                                    availableSW = AvailableSoftwares[23].SWVersion.ToString();
                                }
                            }
                            else //to remove N/A message from TaskCompletion message
                            {
                                // The check against the message text already collected keeps a
                                // board from being listed twice over the two detection calls made
                                // with getStatus true.
                                if (!TaskCompetionMessage.Contains(((SystemBoardIDType)i).ToString()))
                                {
                                    errorMessage.Append(string.Format("SW not found for Board : {0}{1}", (SystemBoardIDType)i, Environment.NewLine));
                                }
                            }
                        }

                        // Compares formatted strings: installed "02.14.00" against available
                        // "02.15.03" needs programming, while equal text does not.
                        bool needProgramming = intVer.Version.ToString() != availableSW;
                        if (needProgramming)
                        {
                            programmingRequired = true;
                        }
                        if (Utilities.blnIsAuditEnabled)
                        {
                            this.PrintOutput(FormatString((SystemBoardIDType)i, intVer.Version.ToString(), availableSW, needProgramming));
                        }
                        Node node = this.AvailableSoftwares[i];

                        // programmingRequired stays set for the rest of the loop. From the first
                        // mismatching slot on, every later slot with an image adds its whole file
                        // size to totalBytes.
                        if ((node != null) && programmingRequired)
                        {
                            byte[] selectedBex = File.ReadAllBytes(node.BexFileName);
                            totalBytes += selectedBex.Length;
                        }

                        totalBoards++;
                    }
                }
            }
            finally
            {
                // The error text is kept only for the detection calls made before programming. The
                // final check after the upgrade discards it.
                if (getStatus)
                {
                    TaskCompetionMessage += errorMessage.ToString();
                }
            }
        }

        /// <summary>
        /// Reports whether a display took part in the last detection, by looking at the board slots
        /// of the stored records. Listed types are the NDTP, standard, smart and compat, super and
        /// GTD 1.5 displays. A blank model, or a model found in NDTPList or HEVList, counts as
        /// connected even with no display record.
        /// </summary>
        bool IsDisplayConnected()
        {
            bool displayFound = false;
            if (InstalledSWRecord != null && InstalledSWRecord.Length > 0)
            {
                foreach (SWVersionInfoType info in InstalledSWRecord)
                {
                    if (info != null)
                    {
                        if (info.SystemBoardID == SystemBoardIDType.NDTP_DISPLAY)
                        {
                            displayFound = true;
                            break;
                        }
                        if (info.SystemBoardID == SystemBoardIDType.STD_DISPLAY)
                        {
                            displayFound = true;
                            break;
                        }
                        if (info.SystemBoardID == SystemBoardIDType.DISPLAY_SMART_BOOTLOADER ||
                            info.SystemBoardID == SystemBoardIDType.DISPLAY_SBL_COMPAT)
                        {
                            displayFound = true;
                            break;
                        }
                        if (info.SystemBoardID == SystemBoardIDType.SUPER_STD_DISPLAY || info.SystemBoardID == SystemBoardIDType.SUPER_STD_DISPLAY_SBL)
                        {
                            displayFound = true;
                            break;
                        }
                        if (info.SystemBoardID == SystemBoardIDType.GTD1_5 || info.SystemBoardID == SystemBoardIDType.GTD_SBL1_5)
                        {
                            displayFound = true;
                            break;
                        }
                    }
                }
            }

            // Model checks are done after the record scan and can only turn the result to true.
            if (!string.IsNullOrEmpty(Utilities.currentModelNumber))
            {
                if (Utilities.currentModelNumber == "BLANKMODEL" || NDTPList.Exists(x => x == Utilities.currentModelNumber) || HEVList.Exists(x => x == Utilities.currentModelNumber))
                {
                    displayFound = true; //if blank model then SW can upgrade begin with out any check.
                }
            }
            return displayFound;
        }
        #region task function
        /// <summary> Perform SW upgrade </summary>
        private void PerformUpgradeSoftware()
        {
            // Runs one complete upgrade, in this order. Check that a package is chosen; reset
            // state; detect boards; refuse an older major; stop if everything matches; force all
            // boards to bootload; detect again; program the selected boards when a display is
            // present; launch all boards; then wait and detect once more to judge the result. Any
            // exception is reported, rethrown to the worker, and the log is closed in finally.
            try
            {
                string currentModel = Utilities.currentModelNumber;
                // Starting from a single new line lets later code test whether any error text was
                // added.
                TaskCompetionMessage = Environment.NewLine;
                
                // verAvailable is set only by CheckBEXStructure, so nothing is sent until a
                // release folder has been found.
                if (verAvailable == null)
                {
                    PrintOutput("Please select the software to be installed");
                    return;
                }
                // A fresh target version of 00.00.00 makes DoProcessing's highest-version tracking
                // start over for this run.
                targetSWVersion = new SWVersionInfoType();
                targetSWVersion.Version = new VersionNumber();

                CANDriver.RaiseNotifyUpgradeProgressEvent(0, string.Empty);
                programmingRequired = false;

                OpenLogFile();
                if (Utilities.blnIsAuditEnabled)
                {
                    string var = System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
                    PrintOutput(string.Format("OS Version is : {0}; CAN Adapter : {1}", var, Members.CANChannel));

                    PrintOutput("DELAY to read AutoDetect Response : " + Utilities.gliCANDelay);
                }
                // Rebuilds the status rows and board list and clears all installed records before
                // the first detection.
                InitializeDataStructures();

                PrintOutput("AutoDetecting Boards....");
                AutoDetectBoards(true);
                if (TaskCompetionMessage != Environment.NewLine)
                {
                    CANDriver.RaiseNotifyTaskCompletedMessageEvent(TaskCompetionMessage);
                }

                // Refuses a package whose major is below the highest major reported by a board
                // (only majors below 30 are tracked), unless the package major is 30 or more or
                // the model is blank. Example: package 03.01.00 and a board reporting 04.00.02
                // stop the run with a message naming that board.
                if (verAvailable.Major < targetSWVersion.Version.Major && verAvailable.Major < 30 && currentModel != "BLANKMODEL")
                {
                    string msg = string.Format("Board {0} has higher major version {1}. {2}Cannot write older software over some newer versions.", targetSWVersion.SystemBoardID, targetSWVersion.Version.ToString(), Environment.NewLine);
                    PrintOutput(msg);
                    CANDriver.RaiseNotifyTaskCompletedMessageEvent(msg);
                    return;
                }

                // Goes on when any board differs, when MAIN_MICRO did not answer, or when the
                // package major is lower than MAIN_MICRO's; otherwise reports that nothing needs
                // updating.
                if (programmingRequired || mainVersion == null || verAvailable.Major < mainVersion.Major)
                {
                    PrintOutput("Programming Boards....");
                }
                else
                {
                    CANDriver.RaiseNotifyUpgradeProgressEvent(0, string.Empty);
                    PrintOutput("Software Matches - NO UPDATE REQUIRED.");
                    CANDriver.RaiseNotifyTaskCompletedMessageEvent("Software Matches - NO UPDATE REQUIRED.");
                    return;
                }
                // With CAN debugging enabled, nothing is forced or written; the run goes straight
                // to the final detection.
                if (!Utilities.blnIsCANDebugEnabled)
                {
                    PrintOutput("Forcing Boards to BOOTLOAD....");
                    // Sends nine broadcast bootload frames one second apart, so this step blocks
                    // for about nine seconds.
                    ProcessCommand(DialogCMDType.FORCE_ALL, 0x00);
                    PrintOutput("AutoDetecting Boards in BOOTLOAD mode...");
                    // The second detection sees the bootloader ids now reported and marks the
                    // boards to program through ProcessSWVersionInfoResp.
                    AutoDetectBoards(true);
                    if (IsDisplayConnected())
                    {
                        // A full run rather than a delta run: every selected board is considered,
                        // and boards whose version already matches are skipped inside
                        // ProcessProgrammingCmd.
                        ProgrammingHandler(false);
                        PrintOutput("Launching  Boards....");
                        // The launch broadcast is sent twice, one second apart, in both the
                        // success and the no-display paths.
                        ProcessCommand(DialogCMDType.LAUNCH_ALL, 0x00);
                        System.Threading.Thread.Sleep(1000);
                        ProcessCommand(DialogCMDType.LAUNCH_ALL, 0x00);
                        PrintOutput("End of SW Upgrade....");
                    }
                    else
                    {
                        // Without a display, no board is programmed; the boards are launched back
                        // into their applications and the run ends as failed.
                        valid = false;
                        PrintOutput("Software upgrade failed. NO DISPLAY FOUND.");
                        CANDriver.RaiseNotifyTaskCompletedMessageEvent("Software upgrade failed. No Display found. Please connect display module and try again later.");
                        ProcessCommand(DialogCMDType.LAUNCH_ALL, 0x00);
                        System.Threading.Thread.Sleep(1000);
                        ProcessCommand(DialogCMDType.LAUNCH_ALL, 0x00);
                        return;
                    }
                }
                else
                {
                    PrintOutput("SW Upgrade not done....");
                }

                isNDTPProgramming = false;
                PrintOutput("AutoDetecting Boards after SW Upgrade...");
                // Empties the version table so that the last detection records only replies given
                // after launch.
                InstalledSWRecord = new SWVersionInfoType[NUM_TARGETS];
                // Nine seconds for the launched applications to come up before they are polled.
                System.Threading.Thread.Sleep(9000); // allow the main application to connect over CAN
                AutoDetectBoards(false);

                // After the final detection, totalBytes is 0 when no detected board with an image
                // still differed from the package. In that case the run counts as a success even
                // if a write failed earlier.
                if (!valid && totalBytes == 0)
                    valid = true;
                if (!valid)
                {
                    CANDriver.RaiseNotifyUpgradeProgressEvent(100, string.Empty);
                    // For one installed application type, the completion text also carries the
                    // collected error text; the others get a fixed hint instead.
                    if (Members.InstalledApplicationType == Enumerations.ApplicationType.CommunicationX)
                    {
                        CANDriver.RaiseNotifyTaskCompletedMessageEvent("Software Install Incomplete." + TaskCompetionMessage);
                    }
                    else
                    {
                        CANDriver.RaiseNotifyTaskCompletedMessageEvent("Software Install Incomplete. Please check your communications and battery power and try again.");
                    }
                }
                else
                {
                    CANDriver.RaiseNotifyUpgradeProgressEvent(100, string.Empty);
                    CANDriver.RaiseNotifyTaskCompletedMessageEvent("Software Install Completed." + TaskCompetionMessage);
                }
            }
            catch (Exception ex)
            {
                // Reports the failure to the output and rethrows, so the worker's completed
                // handler still runs.
                CANDriver.RaiseNotifyOutputMessageEvent("Error occured, Software Install Incomplete.");
                throw ex;
            }
            finally
            {
                // Clears the NDTP mode and closes the log on every exit path, including the early
                // returns.
                isNDTPProgramming = false;
                CloseLogFile();
            }
        }
        #endregion
        /// <summary>
        /// One line of the comparison table: the padded board name from ModuleNames, the installed
        /// and package versions, and four asterisks when the board needs programming.
        /// </summary>
        private string FormatString(SystemBoardIDType Board, string arg2, string arg3, bool needProgramming)
        {
            return string.Format("{0} \t CTRL Ver : {1}\tPROGRAM Ver : {2} {3}", ModuleNames[(int)Board], arg2, arg3, needProgramming ? "****" : "");
        }

        /// <summary>
        /// Programs every selected board in slot order, from DISPLAY_SBL_COMPAT up to GATEWAY, with
        /// source type 1. programmingRequired is cleared before each board, so a false result
        /// counts as a failure only when ProcessProgrammingCmd actually tried to write that board.
        /// Boards with no installed record, no image or a matching version are therefore skipped
        /// without failing. When any board failed, the field valid is set to false; otherwise it
        /// keeps the last board's result.
        /// </summary>
        private void ProgrammingHandler(bool bDelta)
        {
            bool bSomething = false;
            bool anyFailed = false;
            int numToProgram = 0;
            for (int i = 0; i <= (int)SystemBoardIDType.LAST_TARGET; i++)
            {
                BoardToNode boardNode = this.GetNodeFromBoard((SystemBoardIDType)i);
                if (boardNode != null)
                {
                    if (boardNode.IsSelected)
                    {
                        byte[] Message = new byte[80];
                        if (_logCANMsgs)
                        {
                            PrintOutput(string.Format("Board {0} is selected", (SystemBoardIDType)i));
                        }
                        programmingRequired = false;
                        if (!ProcessProgrammingCmd(0x01, bDelta, (SystemBoardIDType)i) && programmingRequired)
                        {
                            PrintOutput(string.Format("Program Failure : {0}\n", (SystemBoardIDType)i));
                            anyFailed = true;
                        }
                        numToProgram++;
                    }
                }
            }
            if (anyFailed)
                valid = false;
        }

        /// <summary>
        /// Returns the single board-to-node entry for a slot, or null when none matches. Each board
        /// id appears once in the list.
        /// </summary>
        private BoardToNode GetNodeFromBoard(SystemBoardIDType board)
        {
            BoardToNode boardNode = null;
            try
            {
                boardNode = BoardNodes.Find(delegate(BoardToNode b)
                            {
                                return b.BoardID == board;
                            });
            }
            catch (Exception ex)
            {
                throw ex;

            }
            return boardNode;
        }



        #region Helper functions
        /// <summary>
        /// Returns the status row at the given slot for indexes from 0 to 55.
        /// </summary>
        private SWUpgradeStatusType GetSWUpgradeStatus(int index)
        {
            SWUpgradeStatusType returnVal = null;
            try
            {
                for (int i = 0; i < NUM_TARGETS; i++)
                {
                    returnVal = UpgradeStatus[i];
                    if (i == index)
                        break;
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return returnVal;
        }

        /// <summary>
        /// Returns the first slot whose row expects the given application id, or -1. Shared ids
        /// resolve to the lowest slot: STEPPER_APP gives 5, CCB_APP gives 13 and DISPLAY_L_APP
        /// gives 19, which is why DoProcessing resolves stepper replies by node instead.
        /// </summary>
        private int GetApplicationIndex(ApplicationIDTypes applicationID)
        {
            int returnVal = -1;      // flag not found

            try
            {
                for (int i = 0; i < NUM_TARGETS; i++)
                {
                    if (UpgradeStatus[i].AppID == applicationID)
                    {
                        returnVal = i;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return returnVal;
        }

        /// <summary>
        /// Returns the first status row whose AppID matches, scanning from slot 0.
        /// </summary>
        private SWUpgradeStatusType GetSWUpgradeStatus(ApplicationIDTypes applicationID)
        {
            SWUpgradeStatusType returnValue = null;

            try
            {
                for (int i = 0; i < NUM_TARGETS; i++)
                {
                    returnValue = UpgradeStatus[i];
                    if (returnValue.AppID == applicationID)
                        break;
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the first status row whose NodeID matches, scanning from slot 0; for
        /// CAN_NODE_DISP_H that is row 0.
        /// </summary>
        private SWUpgradeStatusType GetSWUpgradeStatus(CANEnums.CAN_NODE_ID_TYPE nodeId)
        {
            SWUpgradeStatusType returnValue = null;

            try
            {
                for (int i = 0; i < NUM_TARGETS; i++)
                {
                    returnValue = UpgradeStatus[i];
                    if (returnValue.NodeID == nodeId)
                        break;
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return returnValue;
        }


        /// <summary>
        /// Returns the first status row whose TargetSW matches, scanning from slot 0; for
        /// TARGET_STEPPER that is row 5.
        /// </summary>
        private SWUpgradeStatusType GetSWUpgradeStatus(TargetSWType targetSW)
        {
            SWUpgradeStatusType returnValue = null;

            try
            {
                for (int i = 0; i < NUM_TARGETS; i++)
                {
                    returnValue = UpgradeStatus[i];
                    if (returnValue.TargetSW == targetSW)
                        break;
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the first stored version record, in slot order, whose application id matches.
        /// </summary>
        private SWVersionInfoType GetSWVersionInfo(ApplicationIDTypes AppId)
        {
            SWVersionInfoType returnValue = null;
            try
            {
                for (int i = 0; i < NUM_TARGETS; i++)
                {
                    returnValue = InstalledSWRecord[i];
                    if (returnValue != null)
                    {
                        if (returnValue.ApplicationID == AppId)
                            break;
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return returnValue;
        }

        /// <summary>
        /// Returns the first stored version record, in slot order, whose board or application id
        /// matches. Either match is enough to stop the scan.
        /// </summary>
        private SWVersionInfoType GetSWVersionInfo(SystemBoardIDType Board, ApplicationIDTypes AppId)
        {
            SWVersionInfoType returnValue = null;
            try
            {
                for (int i = 0; i < NUM_TARGETS; i++)
                {
                    returnValue = InstalledSWRecord[i];
                    if (returnValue != null)
                    {
                        if (returnValue.SystemBoardID == Board || returnValue.ApplicationID == AppId)
                            break;
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return returnValue;
        }

        /// <summary>
        /// Returns the available image for a slot index from 0 to 55; an entry can be null when no
        /// image was found.
        /// </summary>
        private Node GetSWType(int targetIndex)
        {
            Node returnValue = null;
            try
            {
                for (int i = 0; i < NUM_TARGETS; i++)
                {
                    returnValue = AvailableSoftwares[i];
                    if (targetIndex == i)
                        break;
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return returnValue;
        }

        /// <summary>
        /// Returns the first non-null available image whose target matches, in slot order. Slots
        /// sharing a target point at the same file, so the slot found does not change the path.
        /// </summary>
        private Node GetSWType(TargetSWType target)
        {
            Node returnValue = null;
            try
            {
                for (int i = 0; i < NUM_TARGETS; i++)
                {
                    returnValue = AvailableSoftwares[i];
                    if (returnValue != null && target == returnValue.TargetNode)
                        break;
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return returnValue;
        }
        #endregion

        /// <summary>
        /// Writes one board's image when it needs it. The steps are: work out the response id and
        /// programmer type; find the installed record and the matching image; decide whether to
        /// program; check the bootloader state with a +0x01 request; stream the file with the PIC
        /// or ARM parser; and verify with +0x205, or +0x206 for the SBL variants. Early exits
        /// return false without touching programmingRequired. Otherwise the result is the field
        /// valid, which may still hold an earlier value when the board was skipped.
        /// </summary>
        private bool ProcessProgrammingCmd(byte SourceType, bool bDeltaOnly, SystemBoardIDType Board)
        {
            // The base id for every request to this board, taken from the per-slot table.
            int BaseID = BaseIDs[(int)Board];

            try
            {
                BoardToNode boardNode = this.GetNodeFromBoard(Board);
                if (boardNode == null)
                {
                    PrintOutput(string.Format("Unable to find the BoardToNode for : {0}\n", (SystemBoardIDType)Board));
                    return false;
                }
                int Priority;
                CANEnums.CAN_MESAGE_TYPE msgType;


                // The remote panel, display, main and MCA main nodes use high priority and MRR
                // message type; all other nodes use medium and GRR. The parsers make the same
                // choice, except that the PIC parser leaves out the remote panel.
                Priority = ((boardNode.NodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_REM_DISP1) ||
                            (boardNode.NodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_H) ||
                             (boardNode.NodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MAIN) ||
                             (boardNode.NodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MCA_MAIN)) ? (int)CANEnums.CAN_PRIORITY_TYPE.CAN_PRIO_HIGH : (int)CANEnums.CAN_PRIORITY_TYPE.CAN_PRIO_MED;
                msgType = (CANEnums.CAN_MESAGE_TYPE)(((boardNode.NodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_REM_DISP1) ||
                                                    (boardNode.NodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_H) ||
                                                     (boardNode.NodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MAIN) ||
                                                     (boardNode.NodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MCA_MAIN)) ? CANEnums.CAN_MESAGE_TYPE.CAN_MSG_TYPE_MRR : CANEnums.CAN_MESAGE_TYPE.CAN_MSG_TYPE_GRR);

                // CANId is the id the board replies on, with the command field set to SYNC.
                // Expected response ids are CANId plus the request's offset, such as +0x01 or
                // +0x205.
                int CANId = MakeMsgID((CANEnums.CAN_PRIORITY_TYPE)Priority,               //priority
                                                msgType, //message type
                                                CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_NONE,              //dest
                                                boardNode.NodeID,							              //src
                                                CANEnums.CAN_COMMAND_TYPE.CAN_CMD_SYNC);	                  //command

                // This local hides the table of the same name and holds only this board's row.
                SWUpgradeStatusType UpgradeStatus = this.UpgradeStatus[(int)Board];
                TargetSWType targetSW = UpgradeStatus.TargetSW;
                SelectedFile = "";
                // ARM for the first three slots (both GTD display slots and MAIN_MICRO) and for
                // the main, remote panel, GTD and gateway boards listed; PIC for every other
                // board. Example: GATEWAY uses ParseARMBexFile, and TRI_STEPPER_1 uses
                // ParsePICBexFile.
                ProgrammerSelectType programmer = ((int)Board <= (int)SystemBoardIDType.MAIN_MICRO || Board == SystemBoardIDType.MCA_MAIN ||
                    Board == SystemBoardIDType.REMOTE_PANEL || Board == SystemBoardIDType.MCA_MAIN ||
                    Board == SystemBoardIDType.MSM2_MAIN ||
                    Board == SystemBoardIDType.MCA_MAIN_GEN3 || Board == SystemBoardIDType.MSM2_MAIN_GEN3 ||
                    Board == SystemBoardIDType.MCA_MAIN_SBL_GEN3 ||
                    Board == SystemBoardIDType.GTD1_5 || Board == SystemBoardIDType.GTD_SBL1_5 || Board == SystemBoardIDType.GATEWAY) ? ProgrammerSelectType.ARM_PROGRAMMER : ProgrammerSelectType.PIC_PROGRAMMER;
                bool bCanBridgePIC = (Board == SystemBoardIDType.CCB_1 || Board == SystemBoardIDType.CCB_2 ||
                                        Board == SystemBoardIDType.CCB_3_CAN2 || Board == SystemBoardIDType.CCB_4_CAN2 ||
                                        Board == SystemBoardIDType.CAN_BRIDGE_1 || Board == SystemBoardIDType.CAN_BRIDGE_2 || Board == SystemBoardIDType.CAN_BRIDGE_3_WIFI || Board == SystemBoardIDType.CAN_BRIDGE_4_WIFI);
                bool bCanBridgeSBL = (Board == SystemBoardIDType.CAN_BRIDGE_SBL_1 || Board == SystemBoardIDType.CAN_BRIDGE_SBL_2 || Board == SystemBoardIDType.CAN_BRIDGE_SBL_3 || Board == SystemBoardIDType.CAN_BRIDGE_SBL_4);
                bool bStdDisp = (Board == SystemBoardIDType.STD_DISPLAY);
                bool bCAB_Display = (Board == SystemBoardIDType.NDTP_DISPLAY);
                bool bSUPER_STD_DISP = Board == SystemBoardIDType.SUPER_STD_DISPLAY;
                bool bSUPER_STD_SBL_DISP = Board == SystemBoardIDType.SUPER_STD_DISPLAY_SBL;
                // Source types 0 and 2 do nothing and return the current field valid.
                // ProgrammingHandler always passes 1.
                switch (SourceType)
                {
                    case 0x00:
                    case 0x02:
                        break;
                    default:                       // program selected
                        {
                            bool programBoard = false;

                            string ProgDir = ProgPrefix[(int)targetSW];

                            SWVersionInfoType intVer;

                            // Bridges 1 and 2 expect the same application id, so their record is
                            // looked up by board or app id; every other board is looked up by app
                            // id alone.
                            if (Board == SystemBoardIDType.CAN_BRIDGE_1 || Board == SystemBoardIDType.CAN_BRIDGE_2)
                                intVer = GetSWVersionInfo(Board, UpgradeStatus.AppID);
                            else
                                intVer = GetSWVersionInfo(UpgradeStatus.AppID);
                            // A board that never replied has no record and is skipped.
                            // programmingRequired is left as it was, so ProgrammingHandler does
                            // not count the skip as a failure.
                            if (intVer == null)
                            {
                                PrintOutput(string.Format("Unable to find the SW Version for : {0}\n", Board));
                                return false;
                            }
                            SWUpgradeStatusType status;
                            status = GetSWUpgradeStatus(intVer.ApplicationID);
                            TargetSWType availTarget = status.TargetSW;
                            if (status != null)
                            {
                                availTarget = status.TargetSW;
                            }

                            BoardToNode Node1 = this.GetNodeFromBoard(Board);
                            Node node;
                            // The image must belong to the target of the row that matches the
                            // installed application. Without one, the board is skipped.
                            node = GetSWType(availTarget);
                            if (node == null || node.TargetNode != availTarget)
                            {
                                PrintOutput(string.Format("Unable to find the SW for : {0}\n", Board));
                                return false;
                            }

                            // In a full run, every board starts out marked for programming. In a
                            // delta run, a board is marked only when its application or packed
                            // version differs from the image.
                            if (!bDeltaOnly || (intVer.ApplicationID != UpgradeStatus.AppID || intVer.Version.BigVersionNumber != node.SWVersion.BigVersionNumber))
                            {
                                programBoard = true;
                            }
                            else
                            {
                                programmingRequired = false;
                                PrintOutput(string.Format("SW Matches - {0}", ModuleNames[(int)Board]));
                            }

                            // The compat display and both remote panels are always reprogrammed.
                            // For every other board, an exact match of all three version parts
                            // clears the mark. Example: INPUT_BOARD1 at 02.15.03 with a 02.15.03
                            // image is skipped, while REMOTE_PANEL at the same versions is written
                            // again.
                            if (Node1.BoardID == SystemBoardIDType.DISPLAY_SBL_COMPAT ||
                                Node1.BoardID == SystemBoardIDType.REMOTE_PANEL || Node1.BoardID == SystemBoardIDType.REMOTE_PANEL2)
                            {
                                programBoard = true;
                            }
                            else if (intVer.Version.Major == node.SWVersion.Major &&
                                intVer.Version.Minor == node.SWVersion.Minor &&
                                intVer.Version.Test == node.SWVersion.Test)
                            {
                                programBoard = false;
                                programmingRequired = false;
                                PrintOutput(string.Format("SW Matches - {0}", ModuleNames[(int)Board]));
                            }

                            // In NDTP mode, the main board is never written.
                            if (isNDTPProgramming && Board == SystemBoardIDType.MAIN_MICRO)
                                programBoard = false;

                            if (programBoard)
                            {
                                programmingRequired = true;
                                // The file comes from the image for this board's own row target,
                                // which ParsePICBexFile and ParseARMBexFile then read again
                                // through SelectedFile.
                                SelectedFile = GetSWType(targetSW).BexFileName;
                                if (!string.IsNullOrEmpty(SelectedFile) && File.Exists(SelectedFile))
                                {
                                    PrintOutput("\nProgramming file: " + SelectedFile);

                                    // The file handle kept in mProgFile is only there to prove the
                                    // file can be opened. It is closed in finally, and the parsers
                                    // read the file separately.
                                    if (OpenProgFile(SelectedFile))
                                    {
                                        // Byte 0 is the first byte the bootloader check expects
                                        // back; byte 1 is a per-board-family value chosen below.
                                        // WriteAndValProgMsg accepts any reply whose first byte
                                        // matches when byte 1 is between 0xB0 and 0xBF. Only 0xFB,
                                        // used for MCA_MAIN and MSM2_MAIN, makes it compare all
                                        // three bytes.
                                        ChkVals[0] = 0xAC;
                                        ChkVals[1] = (bCanBridgePIC || bCanBridgeSBL) ? (byte)0xBC : (byte)0xBB;
                                        if (bStdDisp || bCAB_Display)
                                            ChkVals[1] = 0xBD; // 189 Standard Display
                                        else if (bSUPER_STD_DISP || bSUPER_STD_SBL_DISP)
                                        {
                                            ChkVals[1] = 0xBE;
                                        }
                                        else
                                        {
                                            if (Board == SystemBoardIDType.MCA_MAIN || Board == SystemBoardIDType.MSM2_MAIN)
                                                ChkVals[1] = 0xFB;
                                            else if (Board == SystemBoardIDType.MCA_MAIN_GEN3 || Board == SystemBoardIDType.MSM2_MAIN_GEN3 ||
                                                Board == SystemBoardIDType.MCA_MAIN_SBL_GEN3)
                                                ChkVals[1] = 0xB3;
                                            else if (Board == SystemBoardIDType.GTD1_5 || Board == SystemBoardIDType.GTD_SBL1_5)
                                                ChkVals[1] = 0xB5;
                                            else if (Board == SystemBoardIDType.GATEWAY)
                                                ChkVals[1] = 0xB6;
                                            else if (Board == SystemBoardIDType.SIO || Board == SystemBoardIDType.TRI_STEPPER_1
                                                || Board == SystemBoardIDType.TRI_STEPPER_2 || Board == SystemBoardIDType.TRI_STEPPER_3
                                                || Board == SystemBoardIDType.TRI_STEPPER_4 || Board == SystemBoardIDType.MSM2_TRI_STEPPER_2 || Board == SystemBoardIDType.TRI_AS_SNGL_STP1 || Board == SystemBoardIDType.TRI_AS_SNGL_STP2 || Board == SystemBoardIDType.TRI_AS_DUAL_STP1 || Board == SystemBoardIDType.TRI_AS_DUAL_STP2 || Board == SystemBoardIDType.TRI_AS_DUAL_STP3_CAN2 || Board == SystemBoardIDType.TRI_AS_DUAL_STP4_CAN2)
                                                ChkVals[1] = 0xBF;
                                        }

                                        // Third expected byte, compared only when byte 1 falls
                                        // outside 0xB0 to 0xBF.
                                        ChkVals[2] = 0x01;

                                        // Request and response ids both carry offset 0x01. A first
                                        // byte that does not match lets WriteAndValProgMsg resend
                                        // up to three times.
                                        RespID = CANId + 0x01;
                                        valid = WriteAndValProgMsg(BaseID + (int)0x01, Buff, 0x00,
                                                        ref RespID, RespBuff, ref RespLength, 0x03, ChkVals);
                                        if (!valid)
                                        {
                                            TaskCompetionMessage += string.Format("\nERROR - Bootloader in Wrong State : Board : {0}", Board);
                                            PrintOutput(string.Format("ERROR - Bootloader in Wrong State : Board : {0}", Board));
                                        }
                                        // write each line record to the board
                                        if (valid)
                                        {
                                            // The parser streams every record of SelectedFile and
                                            // returns false on the first rejected frame, after
                                            // sending an abort.
                                            if (programmer == ProgrammerSelectType.PIC_PROGRAMMER)
                                                valid = ParsePICBexFile(Board);
                                            else
                                                valid = ParseARMBexFile(Board);
                                            if (!valid)
                                            {
                                                TaskCompetionMessage += string.Format("\nERROR - Bootloader in Wrong State : Board : {0}", Board);
                                                PrintOutput("ERROR - Failed Programming");
                                            }
                                            else
                                            {
                                                ChkVals[0] = 0xAC;
                                                // The verify request uses +0x206 instead of +0x205
                                                // for the compat display, bridge SBLs, super display
                                                // SBL and GTD SBL. Only the first response byte is
                                                // checked.
                                                RespID = CANId + 0x205 + (Board == SystemBoardIDType.DISPLAY_SBL_COMPAT || bCanBridgeSBL || bSUPER_STD_SBL_DISP || Board == SystemBoardIDType.GTD_SBL1_5 ? 1 : 0);
                                                valid = WriteAndValProgMsg(BaseID + 0x205 + (Board == SystemBoardIDType.DISPLAY_SBL_COMPAT || bCanBridgeSBL || bSUPER_STD_SBL_DISP || Board == SystemBoardIDType.GTD_SBL1_5 ? 1 : 0), Buff, 0x00,
                                                                                                ref RespID, RespBuff, ref RespLength, 0x01, ChkVals);
                                                if (!valid)
                                                {
                                                    PrintOutput("ERROR - Verification Failure after Download");
                                                }
                                                else
                                                    PrintOutput("Programming Completed and Verified\n");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        PrintOutput("ERROR - Failed to Open .bex File");
                                    }
                                }
                                else
                                {
                                    PrintOutput("ERROR - .bex File Not Found");
                                }
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                PrintOutput(string.Format("Exception in  ProcessCMD : {0}", ex.Message));
                CANLogger.WriteLog(ex.ToString());
                throw ex;
            }
            finally
            {
                // The file handle is closed on every exit, including early returns and exceptions.
                if (mProgFile != null)
                    mProgFile.Close();
            }
            return valid;
        }

        /// <summary>
        /// Every line of progress text goes to the driver's output event first, then, with a
        /// timestamp, to the run's log file. Errors while writing the log are swallowed, so logging
        /// can never stop an upgrade.
        /// </summary>
        private void PrintOutput(string message)
        {
            CANDriver.RaiseNotifyOutputMessageEvent(message);
            try
            {
                // Checking BaseStream catches a writer that CloseLogFile has already closed,
                // because a closed StreamWriter no longer has a base stream.
                if (fileWrite != null && fileWrite.BaseStream != null && fileWrite.BaseStream.CanWrite)
                {
                    fileWrite.WriteLine(string.Format("{0}:{1}", DateTime.Now.ToShortTimeString(), message));
                }
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Returns the full path of the first file in the folder whose name starts with the given
        /// prefix and whose extension is .bex in any case, or an empty string when none matches or
        /// the folder is missing. The prefix test is case-sensitive. When several files match, the
        /// one returned depends on the order Directory.GetFiles gives.
        /// </summary>
        string FindFirstFile(string directoryPath, string searchString)
        {
            string returnVal = "";
            try
            {
                if (Directory.Exists(directoryPath))
                {
                    string[] fileNames = Directory.GetFiles(directoryPath);

                    foreach (string fileName in fileNames)
                    {
                        string ext = Path.GetExtension(fileName);

                        if (Path.GetFileName(fileName).StartsWith(searchString) && ext.ToLower() == ".bex")
                        {
                            returnVal = fileName;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Renritia.Common.CANLogger.WriteLog(ex.ToString());
                throw ex;
            }
            return returnVal;
        }

        /// <summary>
        /// Opens the file for reading into mProgFile; ProcessProgrammingCmd closes it in its
        /// finally block. A missing or locked file throws, is logged and is rethrown.
        /// </summary>
        private bool OpenProgFile(string FileName)
        {
            bool bStatus = true;
            try
            {
                mProgFile = File.OpenRead(FileName);		// Open input (programming) file

                if (mProgFile == null)
                {
                    if (_logCANMsgs)
                    {
                        PrintOutput(string.Format("Cannot locate input Bex file: {0}", FileName));
                    }
                    bStatus = false;
                }
            }
            catch (Exception ex)
            {
                CANLogger.WriteLog(ex.ToString());
                throw ex;
            }
            return bStatus;
        }

        /// <summary>
        /// Sends one broadcast version request, drains replies for 200 ms, and returns the highest
        /// tracked version as text. Only majors below 30 that beat the current value are tracked,
        /// and the value is kept between calls until PerformUpgradeSoftware resets it. Any error is
        /// swallowed, and the current value is still returned.
        /// </summary>
        public string ReadSoftwareVersion()
        {
            // Guards against a target version without a Version object, so both the tracking in
            // DoProcessing and the return can read it.
            if (targetSWVersion.Version == null)
                targetSWVersion.Version = new VersionNumber();
            try
            {
                // poll for version request 1 times
                ProcessCommand(DialogCMDType.AUTO_DETECT_INITIATE, 0x01);
                DateTime nextTick = DateTime.Now.AddMilliseconds(200);
                while (nextTick > DateTime.Now)
                {
                    DoProcessing(0);
                }
            }
            catch (Exception)
            {
            }
            return targetSWVersion.Version.ToString();
        }

        /// <summary>
        /// Same poll as ReadSoftwareVersion, but without swallowing errors and without a return
        /// value. The replies land in InstalledSWRecord and targetSWVersion.
        /// </summary>
        public void SendVersionRequest()
        {
            // poll for version request 1 times
            ProcessCommand(DialogCMDType.AUTO_DETECT_INITIATE, 0x01);
            DateTime nextTick = DateTime.Now.AddMilliseconds(200);
            while (nextTick > DateTime.Now)
            {
                DoProcessing(0);
            }
        }


        /// <summary>
        /// Finds the first stored record, in slot order, for MAIN_MICRO, MCA_MAIN or MCA_MAIN_GEN3,
        /// and sets bGotData when one exists. The board counts as in its bootloader when the raw
        /// application byte is above MAX_APP_ID (25). Example: 0xB3 (179) gives true, and 0x10
        /// (MCA_MAIN_APP, 16) gives false.
        /// </summary>
        public bool IsMainMicroInBootLoadState(ref bool bGotData)
        {
            bool bStatus = false;
            bGotData = false;
            if (InstalledSWRecord != null)
            {
                for (int i = 0; i < InstalledSWRecord.Length; i++)
                {
                    SWVersionInfoType swInfoType = InstalledSWRecord[i];
                    if (swInfoType != null)
                    {
                        if (swInfoType.SystemBoardID == SystemBoardIDType.MAIN_MICRO ||
                            swInfoType.SystemBoardID == SystemBoardIDType.MCA_MAIN || swInfoType.SystemBoardID == SystemBoardIDType.MCA_MAIN_GEN3)
                        {
                            bGotData = true;
                            bStatus = swInfoType.AppTypeByte > (byte)ApplicationIDTypes.MAX_APP_ID;
                            break;
                        }
                    }
                }
            }

            return bStatus;
        }

        #region processing implementation
        /// <summary> Main processing loop for this library and thread </summary>
        private void DoProcessing(byte processData)
        {
            // Carries out the command in mOrderedCMD once, with processData as the board slot or
            // option byte. CMD_NONE drains and decodes replies; the other cases build and send
            // frames, some of them waiting for validated responses. mOrderedCMD returns to
            // CMD_NONE afterwards, but not when an exception escapes.
            UNICAN.CANMsg recvMsg;

            int SelID;

            // These locals hide the fields of the same names; only LAUNCH_SELECTED and
            // CHECK_BOOTLOADER_STATE use them.
            byte[] RespBuff = new byte[8];
            int respLength = 0;
            byte[] chkValues = new byte[8];

            int dataLen;

            try
            {

                // Board-family flags worked out from processData when it holds a slot number. They
                // only shape the expected bytes and verify offsets in the LAUNCH_SELECTED and
                // CHECK_BOOTLOADER_STATE cases.
                bool isMCA = processData == (byte)SystemBoardIDType.CCB_1 || processData == (byte)SystemBoardIDType.CCB_2 ||
                             processData == (byte)SystemBoardIDType.CCB_3_CAN2 || processData == (byte)SystemBoardIDType.CCB_4_CAN2 ||
                             processData == (byte)SystemBoardIDType.CAN_BRIDGE_1 || processData == (byte)SystemBoardIDType.CAN_BRIDGE_2 || processData == (byte)SystemBoardIDType.CAN_BRIDGE_3_WIFI || processData == (byte)SystemBoardIDType.CAN_BRIDGE_3_WIFI;
                bool isSBL = (processData == (byte)SystemBoardIDType.CAN_BRIDGE_SBL_1 || processData == (byte)SystemBoardIDType.CAN_BRIDGE_SBL_2 ||
                         processData == (byte)SystemBoardIDType.CAN_BRIDGE_SBL_3 || processData == (byte)SystemBoardIDType.CAN_BRIDGE_SBL_4);
                bool isStd = (processData == (byte)SystemBoardIDType.STD_DISPLAY);
                isStd |= (processData == (byte)SystemBoardIDType.NDTP_DISPLAY);
                bool isSuper = (processData == (byte)SystemBoardIDType.SUPER_STD_DISPLAY_SBL);

                switch (mOrderedCMD)
                {
                    case DialogCMDType.CMD_NONE:
                        int msgCAN_ID;
                        byte[] msgBuffer = new byte[8];
                        // Reads one message, then keeps going while the adapter says more are
                        // waiting, so a call empties the queue as it stood. A failed receive ends
                        // the loop.
                        DumpReceivedQueue = true;
                        while (DumpReceivedQueue)
                        {
                            DumpReceivedQueue = false;
                            recvMsg = new UNICAN.CANMsg();
                            if (_oUNICAN.RecvCANMsg(ref recvMsg))
                            {
                                msgCAN_ID = (int)recvMsg.ID;
                                dataLen = recvMsg.Data.Length;
                                msgBuffer = new byte[dataLen];
                                Array.Copy(recvMsg.Data, 0, msgBuffer, 0, dataLen);

                                _msgCount++;

                                // Are any more messages waiting?
                                DumpReceivedQueue = _oUNICAN.MessageWaiting();

                                CANId canMsgId = new CANId();
                                canMsgId.Whole = msgCAN_ID;


                                // Only frames whose Type field is 4, 1 or 5, whose Command is 2
                                // and Dest is 58, whose first data byte is 0xAC and which carry at
                                // least 5 bytes are decoded as version replies. Everything else is
                                // taken off the queue and dropped.
                                if (canMsgId.Parts.Type == 4 || canMsgId.Parts.Type == 1 || canMsgId.Parts.Type == 5)
                                {
                                    if ((canMsgId.Parts.Command == 2) && canMsgId.Parts.Dest == 58 && msgBuffer[0] == 0xAC && dataLen >= 5)//address from main
                                    {
                                        // Frames from sources 33 and 38 are only used when their
                                        // Group field is 0.
                                        if (canMsgId.Parts.Group == 0 ||
                                            (canMsgId.Parts.Source != 33 && canMsgId.Parts.Source != 38))
                                        {
                                            // Replies from sources above 47 are ignored.
                                            if (canMsgId.Parts.Source <= 47)
                                            {
                                                byte canNodeId;
                                                byte tempMajor = 0xff;
                                                byte tempMinor = 0xff;

                                                // From sources 32 and 33, a reply whose byte 1 is 0
                                                // is ignored. From any other source, it is decoded.
                                                if (((canMsgId.Parts.Source != 32) && (canMsgId.Parts.Source != 33)) || (msgBuffer[1] != 0))
                                                {
                                                    SWVersionInfoType tempSW = new SWVersionInfoType();

                                                    // Works out the CAN node the reply describes. From
                                                    // any source, byte 1 values 0x10 and 0xDE count as
                                                    // CAN_NODE_MCA_MAIN; from source 32, values 0xDF and
                                                    // 0x0D do too. Byte 1 values 0x16 or 0xEB from
                                                    // source 12, and anything from source 10, count as
                                                    // CAN_NODE_DISP_SUPER.
                                                    if (msgBuffer[1] == 0x10 || (msgBuffer[1] == 0xDE) || (msgBuffer[1] == 0xDF && canMsgId.Parts.Source == 32))
                                                    {
                                                        canNodeId = Convert.ToByte(CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MCA_MAIN); //standard resp from mca
                                                    }
                                                    else if (msgBuffer[1] == 0x0D && canMsgId.Parts.Source == 32)
                                                    {
                                                        canNodeId = Convert.ToByte(CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MCA_MAIN);  //msm1 main resp
                                                    }
                                                    else if ((msgBuffer[1] == 0x16 || msgBuffer[1] == 0xEB) && canMsgId.Parts.Source == 12)
                                                    {
                                                        canNodeId = Convert.ToByte(CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_SUPER);
                                                    }
                                                    else if (canMsgId.Parts.Source == 10)
                                                    {
                                                        canNodeId = Convert.ToByte(CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_SUPER);
                                                    }
                                                    else if (canMsgId.Parts.Source == 14 || canMsgId.Parts.Source == 20 ||
                                                     canMsgId.Parts.Source == 24 || canMsgId.Parts.Source == 37 ||
                                                     dataLen == 5 ||
                                                     (dataLen == 8 && Members.CANChannel == "PCAN_USB" && msgBuffer[5] == 0))
                                                    {
                                                        // For the listed sources, for 5-byte replies, and
                                                        // for 8-byte replies on one adapter channel when
                                                        // byte 5 is 0, the frame's Source field is itself
                                                        // the node id.
                                                        canNodeId = Convert.ToByte(canMsgId.Parts.Source);
                                                    }
                                                    else
                                                    {
                                                        // In all other replies, data byte 5 carries the node
                                                        // id.
                                                        canNodeId = msgBuffer[5];
                                                    }

                                                    // Group 1 source 46 is filed under node 110,
                                                    // whatever the rest of the decoding chose.
                                                    if (canMsgId.Parts.Group == 1 && canMsgId.Parts.Source == 46)
                                                        canNodeId = 110;

                                                    if (Utilities.blnIsAuditEnabled)
                                                    {
                                                        PrintOutput(string.Format("Source : 0x{0:X2}; Node Id : 0x{1:X2}; Data : {2}", canMsgId.Parts.Source, canNodeId, ConvertByteArraytoString(msgBuffer)));
                                                    }
                                                    // Value 6 has no ApplicationIDTypes member, so a 6
                                                    // from source 12 is filed as DISPLAY_L_APP. Any
                                                    // other byte is cast directly.
                                                    if (canMsgId.Parts.Source == 12 && msgBuffer[1] == 6)
                                                    {
                                                        tempSW.ApplicationID = ApplicationIDTypes.DISPLAY_L_APP;
                                                    }
                                                    else
                                                    {
                                                        tempSW.ApplicationID = (ApplicationIDTypes)msgBuffer[1];
                                                    }

                                                    // The application id alone can't identify stepper boards, use the node id for them
                                                    if (canNodeId == 31 ||
                                                        canNodeId == 30 ||
                                                        tempSW.ApplicationID == ApplicationIDTypes.STEPPER_APP)
                                                    {
                                                        // Takes the first board in list order with that
                                                        // node. For example, CAN_NODE_STEPR1 resolves to
                                                        // STEPPER_BOARD1_SINGLE, and
                                                        // ProcessSWVersionInfoResp later moves tri-stepper
                                                        // replies to their own slots.
                                                        BoardToNode node = _boardNodes.Find(delegate(BoardToNode b)
                                                                                        {
                                                                                            return (int)b.NodeID == canNodeId;
                                                                                        }
                                                                                        );

                                                        tempSW.SystemBoardID = node.BoardID;
                                                    }
                                                    else
                                                    {
                                                        int appIndex = -1;      // flag not found
                                                        // Byte 1 values above 25 lie beyond MAX_APP_ID and
                                                        // are bootloader ids. The board comes from the node,
                                                        // and the bootloader id picks which of the boards
                                                        // sharing that node is meant.
                                                        if (msgBuffer[1] > 25)
                                                        {
                                                            BoardToNode node;
                                                            // 179, 222, 223, 181, 213 and 235 are the values of
                                                            // GEN3_ARM_BL, MCA_SBL, MCA_SBL_GEN3, GTD_1_5_BL,
                                                            // GTD_1_5_SBL and SUPER_STD_SBL. Each one selects
                                                            // the one board entry on this node that carries that
                                                            // firmware.
                                                            if (msgBuffer[1] == 179)//GEN3_ARM_BL
                                                            {

                                                                node = _boardNodes.Find(delegate(BoardToNode b)
                                                                {
                                                                    return ((int)b.NodeID == canNodeId && b.BoardID == SystemBoardIDType.MCA_MAIN_GEN3);
                                                                }
                                                                );
                                                            }
                                                            else if (msgBuffer[1] == 222)//MCA_SBL
                                                            {
                                                                node = _boardNodes.Find(delegate(BoardToNode b)
                                                                {
                                                                    return ((int)b.NodeID == canNodeId && b.BoardID == SystemBoardIDType.MCA_MAIN_SBL);
                                                                }
                                                                );
                                                            }
                                                            else if (msgBuffer[1] == 223)//MCA_SBL_GEN3
                                                            {
                                                                node = _boardNodes.Find(delegate(BoardToNode b)
                                                                {
                                                                    return ((int)b.NodeID == canNodeId && b.BoardID == SystemBoardIDType.MCA_MAIN_SBL_GEN3);
                                                                }
                                                                );
                                                            }
                                                            else if (msgBuffer[1] == 191)
                                                            {
                                                                // 191 is SIOPIC_BL. FindLast picks the latest entry
                                                                // on the node, so on nodes shared by old and
                                                                // tri-stepper boards the tri-stepper entry wins; for
                                                                // example, CAN_NODE_STEPR1 gives TRI_AS_SNGL_STP1.
                                                                node = _boardNodes.FindLast(delegate(BoardToNode b)
                                                                {
                                                                    return (int)b.NodeID == canNodeId;
                                                                }
                                                                );
                                                            }
                                                            else if (msgBuffer[1] == 181)
                                                            {
                                                                node = _boardNodes.Find(delegate(BoardToNode b)
                                                                {
                                                                    return ((int)b.NodeID == canNodeId && b.BoardID == SystemBoardIDType.GTD1_5);
                                                                }
                                                                );
                                                            }
                                                            else if (msgBuffer[1] == 213)
                                                            {
                                                                node = _boardNodes.Find(delegate(BoardToNode b)
                                                                {
                                                                    return ((int)b.NodeID == canNodeId && b.BoardID == SystemBoardIDType.GTD_SBL1_5);
                                                                }
                                                                );
                                                            }
                                                            else if (msgBuffer[1] == 235)//SBL super standard
                                                            {
                                                                node = _boardNodes.Find(delegate(BoardToNode b)
                                                                {
                                                                    return ((int)b.NodeID == canNodeId &&
                                                                            b.BoardID == SystemBoardIDType.SUPER_STD_DISPLAY_SBL);
                                                                }
                                                                );
                                                            }
                                                            else
                                                            {
                                                                node = _boardNodes.Find(delegate(BoardToNode b)
                                                                {
                                                                    return (int)b.NodeID == canNodeId;
                                                                }
                                                                );
                                                            }

                                                            tempSW.SystemBoardID = node.BoardID;

                                                            // The bootloader id is replaced by the application
                                                            // id that the board's status row expects. Example:
                                                            // 179 from the MCA main node gives MCA_MAIN_GEN3
                                                            // (slot 44) and GEN3_MAIN_APP.
                                                            tempSW.ApplicationID = GetSWUpgradeStatus((int)node.BoardID).AppID;
                                                        }
                                                        else
                                                        {
                                                            // Application ids from 0 to 25 map to the first slot
                                                            // expecting them. An id that no row expects makes
                                                            // continue skip the rest of this reply, and the
                                                            // drain loop goes on.
                                                            appIndex = GetApplicationIndex(tempSW.ApplicationID);
                                                            if (appIndex > -1)
                                                            {
                                                                tempSW.SystemBoardID = (SystemBoardIDType)appIndex;
                                                            }
                                                            else
                                                                continue;
                                                        }
                                                    }
                                                    // From node 12, byte 1 values 0x0F and 0x06 are both
                                                    // filed as DISPLAY_L_APP after the board has been
                                                    // chosen.
                                                    if (canNodeId == 12)
                                                    {
                                                        if (msgBuffer[1] == 0x0F || msgBuffer[1] == 0x06)
                                                        {
                                                            tempSW.ApplicationID = ApplicationIDTypes.DISPLAY_L_APP;
                                                        }
                                                    }
                                                    // From node 33, a byte 1 of 223 is filed as
                                                    // MCA_SBL_GEN3 whatever the row lookup returned.
                                                    if (canNodeId == 33 && msgBuffer[1] == 223)
                                                    {
                                                        tempSW.ApplicationID = ApplicationIDTypes.MCA_SBL_GEN3;
                                                    }

                                                    tempSW.AppTypeByte = msgBuffer[1];//used to determine Gen2, Gen3, Gen1.5 and notify user.

                                                    // Bytes 2, 3 and 4 are the major, minor and test
                                                    // parts of the installed version.
                                                    tempSW.Version = new VersionNumber();
                                                    tempSW.Version.Major = msgBuffer[2];
                                                    tempSW.Version.Minor = msgBuffer[3];
                                                    tempSW.Version.Test = msgBuffer[4];

                                                    // Tracks the highest version reported by any board
                                                    // with major below 30. The three fields are compared
                                                    // together as one number. PerformUpgradeSoftware uses this
                                                    // value to refuse older packages.
                                                    if (tempSW.Version.Major < 30 && targetSWVersion.Version != null)
                                                    {
                                                        if (tempSW.Version.BigVersionNumber > targetSWVersion.Version.BigVersionNumber)
                                                            targetSWVersion = tempSW;
                                                    }

                                                    // Bytes 6 and 7 are passed on when the reply is long
                                                    // enough, and 0xFF otherwise. The reply is then
                                                    // filed into InstalledSWRecord, with selection made
                                                    // as needed.
                                                    bool res = ProcessSWVersionInfoResp((CANEnums.CAN_NODE_ID_TYPE)canNodeId, tempSW, dataLen >= 7 ? msgBuffer[6] : tempMajor, dataLen == 8 ? msgBuffer[7] : tempMinor);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }

                        break;
                    // Nine identical broadcasts one second apart, so this command blocks for about
                    // nine seconds. The 8-byte payload spells BOOTLOAD in ASCII.
                    case DialogCMDType.FORCE_ALL:
                        for (int iCnt = 0; iCnt < (int)9; iCnt++)
                        {
                            recvMsg = new UNICAN.CANMsg();
                            recvMsg.ID = BroadcastID + 0x0200;		// MAGIC NUMBER
                            recvMsg.Length = 8; //bytesPerWrite; = 8
                            recvMsg.Data = new byte[recvMsg.Length];

                            recvMsg.Data[0] = Convert.ToByte('B');
                            recvMsg.Data[1] = Convert.ToByte('O');
                            recvMsg.Data[2] = Convert.ToByte('O');
                            recvMsg.Data[3] = Convert.ToByte('T');
                            recvMsg.Data[4] = Convert.ToByte('L');
                            recvMsg.Data[5] = Convert.ToByte('O');
                            recvMsg.Data[6] = Convert.ToByte('A');
                            recvMsg.Data[7] = Convert.ToByte('D');


                            // Sent without waiting for any reply; boards that missed all nine
                            // frames stay in their application.
                            _oUNICAN.SendCANMsg(recvMsg);

                            PrintOutput("BOOTLOAD" + iCnt.ToString());
                            System.Threading.Thread.Sleep(1000);
                        }


                        break;

                    case DialogCMDType.FORCE_SELECTED:
                        // Same nine-frame sequence as FORCE_ALL, sent to one board's base id plus
                        // 0x200; processData must be a slot number from 0 to 55.
                        SelID = BaseIDs[(int)processData];

                        for (int iCnt = 0; iCnt < (int)9; iCnt++)
                        {
                            recvMsg = new UNICAN.CANMsg();
                            recvMsg.ID = SelID + 0x0200;		// MAGIC NUMBER
                            recvMsg.Length = 8; //bytesPerWrite; = 8
                            recvMsg.Data = new byte[recvMsg.Length];

                            recvMsg.Data[0] = Convert.ToByte('B');
                            recvMsg.Data[1] = Convert.ToByte('O');
                            recvMsg.Data[2] = Convert.ToByte('O');
                            recvMsg.Data[3] = Convert.ToByte('T');
                            recvMsg.Data[4] = Convert.ToByte('L');
                            recvMsg.Data[5] = Convert.ToByte('O');
                            recvMsg.Data[6] = Convert.ToByte('A');
                            recvMsg.Data[7] = Convert.ToByte('D');


                            _oUNICAN.SendCANMsg(recvMsg);

                            PrintOutput("BOOTLOAD" + iCnt.ToString());
                            System.Threading.Thread.Sleep(1000);
                        }

                        break;

                    case DialogCMDType.LAUNCH_ALL:

                        recvMsg = new UNICAN.CANMsg();
                        // One empty frame to the broadcast launch id, with no reply expected.
                        recvMsg.ID = BroadcastID + 0x0208;
                        recvMsg.Length = 0;
                        recvMsg.Data = new byte[0];

                        _oUNICAN.SendCANMsg(recvMsg);

                        break;
                    case DialogCMDType.LAUNCH_SELECTED:

                        // processData names the board slot to verify and launch.
                        SystemBoardIDType board = (SystemBoardIDType)processData;

                        SelID = BaseIDs[(int)processData];

                        chkValues[0] = 0xAC;

                        // First asks the board to verify its application at +0x205, or +0x206 for
                        // the SBL variants, and checks only the first response byte.
                        valid = WriteAndValProgMsg(SelID + 0x205 + (board == SystemBoardIDType.DISPLAY_SBL_COMPAT || isSBL || isSuper || board == SystemBoardIDType.GTD_SBL1_5 ? 1 : 0), Buff, 0x00,
                                                   ref RespID, RespBuff, ref respLength, 0x01, chkValues);

                        if (valid)
                        {
                            PrintOutput("APPLICATION PROGRAM VERIFIED");

                            // Launch Program
                            if (mOrderedCMD == DialogCMDType.LAUNCH_SELECTED)
                            {
                                // mOrderedCMD is still LAUNCH_SELECTED inside this case, because
                                // it is reset only after the switch, so a verified board is always
                                // launched here with +0x208.
                                valid = WriteAndValProgMsg(SelID + 0x208, Buff, 0x00,
                                                   ref RespID, RespBuff, ref respLength, 0x01, chkValues);

                                if (valid)
                                {
                                    PrintOutput("APPLICATION LAUNCHED");
                                }
                                else
                                    PrintOutput("APPLICATION LAUNCH FAILURE");
                            }
                        }
                        else
                        {
                            PrintOutput("APPLICATION PROGRAM BAD");
                        }
                        break;

                    case DialogCMDType.CHECK_BOOTLOADER_STATE:

                        SelID = BaseIDs[(int)processData];

                        bool bSuperStdDisp = processData == (int)SystemBoardIDType.SUPER_STD_DISPLAY;

                        // The check is sent to +0x01 and expects 4 bytes. Every byte-1 value
                        // chosen here lies between 0xB0 and 0xBF, so WriteAndValProgMsg only
                        // compares the first response byte, once the reply is at least 4 bytes
                        // long.
                        chkValues[0] = 0xAC;
                        chkValues[1] = isMCA || isSBL ? (byte)0xBC : (byte)0xBB;
                        if (isStd)
                            chkValues[1] = 0xBD; // 189 Standard Display
                        else if (bSuperStdDisp || isSuper)
                        {
                            chkValues[1] = 0xBE; // super standard display
                        }
                        else if (processData >= (int)SystemBoardIDType.GTD1_5 && processData <= (int)SystemBoardIDType.GTD_SBL1_5)
                        {
                            chkValues[1] = 0xB5;
                        }
                        chkValues[2] = 0x01;

                        // The result lands in the field valid; nothing else reports it.
                        valid = WriteAndValProgMsg(SelID + 0x01, Buff, 0x00,
                                                   ref RespID, RespBuff, ref respLength, 0x04, chkValues);
                        break;

                    case DialogCMDType.VERSION_INFO_SELECTED:

                        SelID = BaseIDs[(int)processData];

                        recvMsg = new UNICAN.CANMsg();
                        // A 3-byte version request sent to one board's base id with no offset. The
                        // reply is picked up by a later CMD_NONE drain.
                        recvMsg.ID = SelID + 0x00;
                        recvMsg.Length = 0x03;
                        recvMsg.Data = new byte[recvMsg.Length];

                        recvMsg.Data[0] = Convert.ToByte(0x01);
                        recvMsg.Data[1] = Convert.ToByte(0x01);
                        recvMsg.Data[2] = Convert.ToByte(0x00);

                        _oUNICAN.SendCANMsg(recvMsg);

                        break;

                    case DialogCMDType.POWER_DOWN:
                        recvMsg = new UNICAN.CANMsg();
                        // A fixed-id 3-byte frame sent without waiting for a reply.
                        recvMsg.ID = 0x01FA83FE;
                        recvMsg.Length = 0x03;
                        recvMsg.Data = new byte[recvMsg.Length];

                        recvMsg.Data[0] = Convert.ToByte(0xAA);
                        recvMsg.Data[1] = Convert.ToByte(0x04);
                        recvMsg.Data[2] = Convert.ToByte(0x00);
                        _oUNICAN.SendCANMsg(recvMsg);

                        break;
                    case DialogCMDType.DUMMY_PING:
                        recvMsg = new UNICAN.CANMsg();
                        // An empty frame on a fixed id with no reply expected.
                        recvMsg.ID = 0x1DDDDDDD;
                        recvMsg.Length = 0;
                        recvMsg.Data = new byte[recvMsg.Length];

                        _oUNICAN.SendCANMsg(recvMsg);

                        break;


                    case DialogCMDType.AUTO_DETECT_INITIATE:
                        // Any non-zero data byte turns on delta selection for the replies that
                        // follow.
                        m_DetectDelta = (processData == 0x00) ? false : true;


                        recvMsg = new UNICAN.CANMsg();
                        // The general version request goes to the broadcast id plus 0x02.
                        recvMsg.ID = BroadcastID + 0x02;    // Version request broadcast
                        recvMsg.Length = 0x03;
                        recvMsg.Data = new byte[recvMsg.Length];

                        recvMsg.Data[0] = (byte)0x01;
                        recvMsg.Data[1] = (byte)0x01;
                        recvMsg.Data[2] = Convert.ToByte(0x00);

                        _oUNICAN.SendCANMsg(recvMsg);


                        recvMsg = new UNICAN.CANMsg();
                        // The same request is then sent directly, with last byte 0xBB, to five
                        // fixed ids. Each equals a BaseIDs entry plus 0x02: slots 0, 20, 21, 19
                        // and 2, in that order.
                        recvMsg.ID = 0x1110E802;
                        recvMsg.Length = 0x03;
                        recvMsg.Data = new byte[recvMsg.Length];

                        recvMsg.Data[0] = (byte)0x01;
                        recvMsg.Data[1] = (byte)0x01;
                        recvMsg.Data[2] = Convert.ToByte(0xBB);
                        _oUNICAN.SendCANMsg(recvMsg);

                        recvMsg = new UNICAN.CANMsg();
                        recvMsg.ID = 0x111FE802;
                        recvMsg.Length = 0x03;
                        recvMsg.Data = new byte[recvMsg.Length];

                        recvMsg.Data[0] = (byte)0x01;
                        recvMsg.Data[1] = (byte)0x01;
                        recvMsg.Data[2] = Convert.ToByte(0xBB);

                        _oUNICAN.SendCANMsg(recvMsg);

                        recvMsg = new UNICAN.CANMsg();
                        recvMsg.ID = 0x111EE802;
                        recvMsg.Length = 0x03;
                        recvMsg.Data = new byte[recvMsg.Length];

                        recvMsg.Data[0] = (byte)0x01;
                        recvMsg.Data[1] = (byte)0x01;
                        recvMsg.Data[2] = Convert.ToByte(0xBB);

                        _oUNICAN.SendCANMsg(recvMsg);

                        recvMsg = new UNICAN.CANMsg();
                        recvMsg.ID = 0x110CE802;
                        recvMsg.Length = 0x03;
                        recvMsg.Data = new byte[recvMsg.Length];

                        recvMsg.Data[0] = (byte)0x01;
                        recvMsg.Data[1] = (byte)0x01;
                        recvMsg.Data[2] = Convert.ToByte(0xBB);

                        _oUNICAN.SendCANMsg(recvMsg);

                        recvMsg = new UNICAN.CANMsg();
                        recvMsg.ID = 0x1120E802;
                        recvMsg.Length = 0x03;
                        recvMsg.Data = new byte[recvMsg.Length];

                        recvMsg.Data[0] = (byte)0x01;
                        recvMsg.Data[1] = (byte)0x01;
                        recvMsg.Data[2] = Convert.ToByte(0xBB);

                        _oUNICAN.SendCANMsg(recvMsg);
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;

            }
            // Makes the next DoProcessing call without a new command a receive drain. Exceptions
            // skip this reset.
            mOrderedCMD = DialogCMDType.CMD_NONE;
        }

        /// <summary> Send and validate a CAN message </summary>
        /// <param name="messageID">Message id</param>
        /// <param name="message">Message content</param>
        /// <param name="msgLength">Length of the message to send</param>
        /// <param name="respID"></param>
        /// <param name="response"></param>
        /// <param name="respLength">Received response length</param>
        /// <param name="valLength">Number of bytes to validate</param>
        /// <param name="chkVals"></param>
        /// <returns>True if valid.</returns>
        private bool WriteAndValProgMsg(int messageID, byte[] message, int msgLength,
                                        ref int respID, byte[] response, ref int respLength, int valLength, byte[] chkVals)
        {

            // Sends one request and checks the first valLength bytes of the reply against chkVals.
            // The result is false on a timeout, a short reply or a byte that differs, and true
            // otherwise. A request whose id has low byte 0x01 is the bootloader check: it is
            // resent up to three times while the first reply byte is wrong, and it accepts any
            // reply whose first byte matches when chkVals[1] lies between 0xB0 and 0xBF.
            bool bStatus = true;
            if (_logCANMsgs)
            {
                PrintOutput(string.Format("CAN ID:{0:X2}:Data:{1}", messageID, ConvertByteArraytoString(message)));
            }
            try
            {
                // Ids with any other low byte get exactly one attempt, because the loop breaks
                // after the first send.
                for (int i = 0; i < 3; i++) //Try max 3 times
                {
                    bStatus = WriteProgMsg(messageID, message, msgLength, ref respID,
                                                            response, ref respLength);
                    if ((messageID & 0xFF) == 0x01 && response[0] != chkVals[0])
                    {
                        PrintOutput(string.Format("Retrying... {2}, CAN ID:{0:X2}:Data:{1}", messageID, ConvertByteArraytoString(message), i));
                        continue;
                    }
                    break;
                }
                // A reply shorter than valLength fails even when the bytes it has all match.
                if (bStatus == true)
                {
                    if (respLength >= valLength)
                    {
                        for (int i = 0; i < valLength; i++)
                        {
                            // Example: with chkVals AC BB 01, a reply AC BD 01 to the +0x01
                            // request is accepted. With chkVals AC FB 01, a reply AC B3 01 fails
                            // at byte 1.
                            if ((messageID & 0xFF) == 0x01 && response[0] == chkVals[0] && (chkVals[1] >= 0xB0 && chkVals[1] <= 0xBF))
                            {
                                // boot access state response accepted
                            }
                            else if (response[i] != chkVals[i])
                            {
                                if (Utilities.blnIsAuditEnabled)
                                {
                                    this.PrintOutput(string.Format("Data Mismatch,Req CAN ID:{0:X2}: Expected Data:{1}", messageID, ConvertByteArraytoString(chkVals)));
                                    this.PrintOutput(string.Format("Data Mismatch, Resp CAN ID:{0:X2}: Actual Data:{1}", respID, ConvertByteArraytoString(response)));
                                }
                                bStatus = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        bStatus = false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bStatus;
        }

        /// <summary>
        /// Launches one board through LaunchSelected and then forces it back into its bootloader.
        /// With the nine one-second force frames and the two pauses, this takes at least eleven
        /// seconds.
        /// </summary>
        private void LaunchAndForceBootLoad(SystemBoardIDType board)
        {
            PrintOutput(string.Format("{0} is launching and forcing to BOOTLOAD", board));
            LaunchSelected(board);
            System.Threading.Thread.Sleep(1000);
            ForceBootLoad(board);
            System.Threading.Thread.Sleep(1000);
        }

        /// <summary>
        /// Public form of FORCE_SELECTED: nine frames spelling BOOTLOAD, sent one second apart to
        /// the board's base id plus 0x200. It blocks for about nine seconds and expects no reply.
        /// </summary>
        public void ForceBootLoad(SystemBoardIDType board)
        {
            int SelID = BaseIDs[(int)board];
            UNICAN.CANMsg ForceMessage;
            for (int iCnt = 0; iCnt < (int)9; iCnt++)
            {
                ForceMessage = new UNICAN.CANMsg();
                ForceMessage.ID = SelID + 0x0200;		// MAGIC NUMBER
                ForceMessage.Length = 8;
                ForceMessage.Data = new byte[ForceMessage.Length];

                ForceMessage.Data[0] = Convert.ToByte('B');
                ForceMessage.Data[1] = Convert.ToByte('O');
                ForceMessage.Data[2] = Convert.ToByte('O');
                ForceMessage.Data[3] = Convert.ToByte('T');
                ForceMessage.Data[4] = Convert.ToByte('L');
                ForceMessage.Data[5] = Convert.ToByte('O');
                ForceMessage.Data[6] = Convert.ToByte('A');
                ForceMessage.Data[7] = Convert.ToByte('D');

                _oUNICAN.SendCANMsg(ForceMessage);
                PrintOutput(ForceMessage.ToString());

                System.Threading.Thread.Sleep(1000);
            }

        }

        /// <summary>
        /// Public form of FORCE_ALL: nine broadcast bootload frames one second apart, also blocking
        /// for about nine seconds.
        /// </summary>
        public void ForceBootLoadAll()
        {
            UNICAN.CANMsg ForceMessage;
            for (int iCnt = 0; iCnt < (int)9; iCnt++)
            {
                ForceMessage = new UNICAN.CANMsg();
                ForceMessage.ID = BroadcastID + 0x0200;		// MAGIC NUMBER
                ForceMessage.Length = 8;
                ForceMessage.Data = new byte[ForceMessage.Length];

                ForceMessage.Data[0] = Convert.ToByte('B');
                ForceMessage.Data[1] = Convert.ToByte('O');
                ForceMessage.Data[2] = Convert.ToByte('O');
                ForceMessage.Data[3] = Convert.ToByte('T');
                ForceMessage.Data[4] = Convert.ToByte('L');
                ForceMessage.Data[5] = Convert.ToByte('O');
                ForceMessage.Data[6] = Convert.ToByte('A');
                ForceMessage.Data[7] = Convert.ToByte('D');

                _oUNICAN.SendCANMsg(ForceMessage);
                PrintOutput(ForceMessage.ToString());

                System.Threading.Thread.Sleep(1000);
            }

        }

        /// <summary>
        /// Asks one board to verify its application, using +0x206 only for the compat display and
        /// +0x205 otherwise, and prints the outcome.
        /// </summary>
        private void LaunchSelected(SystemBoardIDType board)
        {
            int SelID = BaseIDs[(int)board];
            ChkVals[0] = 0xAC;


            valid = WriteAndValProgMsg(SelID + 0x205 + (board == SystemBoardIDType.DISPLAY_SBL_COMPAT ? 1 : 0), Buff, 0x00,
                                   ref RespID, RespBuff, ref RespLength, 0x01, ChkVals);
            if (valid)
            {
                PrintOutput("APPLICATION PROGRAM VERIFIED");
                // The launch request is sent only while mOrderedCMD is LAUNCH_SELECTED.
                // DoProcessing resets that field when it finishes, so a direct call normally stops
                // after verification.
                if (mOrderedCMD == DialogCMDType.LAUNCH_SELECTED)
                {
                    valid = WriteAndValProgMsg(SelID + 0x208, Buff, 0x00,
                                       ref RespID, RespBuff, ref RespLength, 0x01, ChkVals);
                    if (valid)
                    {
                        PrintOutput("APPLICATION LAUNCHED");
                    }
                    else
                    {
                        PrintOutput("APPLICATION LAUNCH FAILURE");
                    }
                }
            }
            else
            {
                PrintOutput("APPLICATION PROGRAM BAD");
            }
        }

        /// <summary>
        /// Sends one frame and waits up to 15 seconds for a reply on respID. On success, it copies
        /// the reply into response and its length into respLength; on timeout, it prints the
        /// request id and returns false with both left as they were.
        /// </summary>
        private bool WriteProgMsg(int messageID, byte[] message, int msgLength,
                                        ref int respID, byte[] response, ref int respLength)       // issue CAN messages wait for response
        {
            bool valid = true;

            try
            {
                // The id to wait for is fixed before sending, so replies on other ids are not
                // returned here.
                uint rspCanId = (uint)respID;

                // write a message 
                UNICAN.CANMsg inMsg;

                //initialize the structure
                inMsg = new UNICAN.CANMsg();

                // initialize the CAN message;
                inMsg.ID = messageID;
                // msgLength bytes are copied from message, so a length of 0 sends an empty frame
                // whatever message holds.
                inMsg.Length = msgLength;
                inMsg.Data = new byte[inMsg.Length];
                Array.Copy(message, 0, inMsg.Data, 0, inMsg.Length);
                // To Transmit the CAN message
                _oUNICAN.SendCANMsg(inMsg);
                _messagesTransmitted++;

                // now see if you got the desired response (wait 15 sec max) 
                UNICAN.CANMsg respCANMsg = new UNICAN.CANMsg();
                DateTime timeOutTime = DateTime.Now.AddMilliseconds(15000);
                bool gotMessage = false;
                while (!gotMessage && (timeOutTime > DateTime.Now))
                {
                    // Each receive call is given 200 and the 0x0FFF value; the loop repeats these
                    // short waits until a reply arrives or the 15-second deadline passes.
                    gotMessage = _oUNICAN.RecvSpecificCANMsg(rspCanId, ref respCANMsg, 200, 0x0FFF);
                    if (gotMessage)
                        break;
                }
                if (gotMessage)
                {

                    // The reply length sets how many bytes are copied into the caller's buffer.
                    Array.Copy(respCANMsg.Data, 0, response, 0, respCANMsg.Length);
                    respLength = respCANMsg.Length;
                }
                else
                {
                    valid = false;
                    PrintOutput(string.Format("Timeout waiting for Response for Message : 0x{0:X}", messageID));
                }

            }
            catch (Exception ex)
            {
                valid = false;
                CANLogger.WriteLog(ex.ToString());
                throw ex;
            }
            return valid;
        }
        #endregion

        /// <summary>
        /// Files one decoded version reply into InstalledSWRecord and selects the boards that need
        /// writing. A starting slot is chosen from the node and application id, then the scan runs
        /// up to LAST_TARGET and stops at the first row whose node matches. Example: a GTD_1_5_APP
        /// reply from CAN_NODE_DISP_H starts at slot 53, so it lands in GTD1_5 rather than in slot
        /// 0. Only the first reply per slot is kept, so later polling rounds never replace a
        /// record.
        /// </summary>
        private bool ProcessSWVersionInfoResp(CANEnums.CAN_NODE_ID_TYPE CANNodeID, SWVersionInfoType InstalledVersionInfo, byte HWCFGData, byte BLMajVersion)
        {
            bool ValidBoardSW = false;

            try
            {
                // Starting at 0 sends a reply to the lowest row on its node unless a rule below
                // moves the start.
                int index = 0;
                if (CANNodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MCA_MAIN)
                {
                    if (InstalledVersionInfo.ApplicationID == ApplicationIDTypes.GEN3_ARM_BL || InstalledVersionInfo.ApplicationID == ApplicationIDTypes.GEN3_MAIN_APP)
                    {
                        index = (int)SystemBoardIDType.MCA_MAIN_GEN3;
                    }
                }
                // The MSM main check opens the else-if chain; the MCA main Gen3 check above stands
                // alone, so it can set the start before the chain is tried.
                if (CANNodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MSM2_MAIN)
                {
                    if (InstalledVersionInfo.ApplicationID == ApplicationIDTypes.GEN3_ARM_BL || InstalledVersionInfo.ApplicationID == ApplicationIDTypes.GEN3_MSM_APP)
                    {
                        index = (int)SystemBoardIDType.MSM2_MAIN_GEN3;
                    }
                }
                else if (CANNodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MCA_MAIN && InstalledVersionInfo.ApplicationID == ApplicationIDTypes.MCA_SBL_GEN3)
                {
                    index = (int)SystemBoardIDType.MCA_MAIN_SBL_GEN3;
                }
                else if (CANNodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_H)
                {
                    if (InstalledVersionInfo.ApplicationID == ApplicationIDTypes.GTD_1_5_APP || InstalledVersionInfo.ApplicationID == ApplicationIDTypes.GTD_1_5_BL)
                    {
                        index = (int)SystemBoardIDType.GTD1_5;
                    }
                    else if (InstalledVersionInfo.ApplicationID == ApplicationIDTypes.GTD_1_5_SBL)
                    {
                        index = (int)SystemBoardIDType.GTD_SBL1_5;
                    }
                }
                else if (CANNodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_GATEWAY)
                {
                    if (InstalledVersionInfo.ApplicationID == ApplicationIDTypes.GATEWAY_APP || InstalledVersionInfo.ApplicationID == ApplicationIDTypes.GATEWAY_BL)
                    {
                        index = (int)SystemBoardIDType.GATEWAY;
                    }
                }
                else if (CANNodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MCA_MAIN && InstalledVersionInfo.ApplicationID == ApplicationIDTypes.MCA_SBL)
                {
                    index = (int)SystemBoardIDType.MCA_MAIN_SBL;
                }
                else if (CANNodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_SUPER)
                {
                    if (InstalledVersionInfo.ApplicationID == ApplicationIDTypes.SUPER_STD_APP || InstalledVersionInfo.ApplicationID == ApplicationIDTypes.SUPER_STD_BL)
                    {
                        index = (int)SystemBoardIDType.SUPER_STD_DISPLAY;
                    }
                    else if (InstalledVersionInfo.ApplicationID == ApplicationIDTypes.SUPER_STD_SBL)
                    {
                        index = (int)SystemBoardIDType.SUPER_STD_DISPLAY_SBL;
                    }
                }
                else if (InstalledVersionInfo.ApplicationID == ApplicationIDTypes.TRI_STEP_APP || InstalledVersionInfo.ApplicationID == ApplicationIDTypes.SIOPIC_BL)
                {
                    if (CANNodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_STEPR1)
                    {
                        index = (int)SystemBoardIDType.TRI_AS_SNGL_STP1;
                    }
                    else if (CANNodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_STEPR2)
                    {
                        index = (int)SystemBoardIDType.TRI_AS_SNGL_STP2;
                    }
                    else if (CANNodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DUAL_STEPR1)
                    {
                        index = (int)SystemBoardIDType.TRI_AS_DUAL_STP1;
                    }
                    else if (CANNodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DUAL_STEPR2)
                    {
                        index = (int)SystemBoardIDType.TRI_AS_DUAL_STP2;
                    }
                    else if (CANNodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DUAL_STEPR3)
                    {
                        index = (int)SystemBoardIDType.TRI_AS_DUAL_STP3_CAN2;
                    }
                    else if (CANNodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DUAL_STEPR4)
                    {
                        index = (int)SystemBoardIDType.TRI_AS_DUAL_STP4_CAN2;
                    }
                }

                // The scan stops once a row with an image has taken the reply.
                for (int i = index; i <= (int)SystemBoardIDType.LAST_TARGET; i++)
                {
                    if (ValidBoardSW == true)
                        break;

                    SWUpgradeStatusType UpgradeStatus = this.GetSWUpgradeStatus(i);

                    if (UpgradeStatus != null && CANNodeID == UpgradeStatus.NodeID)
                    {
                        // An ARM_DISP_SBL reply skips the DISPLAY_H_APP row, so on the display
                        // node it moves on from slot 0 to slot 1, DISPLAY_SMART_BOOTLOADER.
                        if (InstalledVersionInfo.ApplicationID != ApplicationIDTypes.ARM_DISP_SBL ||
                            UpgradeStatus.AppID != ApplicationIDTypes.DISPLAY_H_APP)
                        {
                            // A reply from this bootloader stands for the display as a whole.
                            // Placeholder records with version 00.00.00 are created for the compat
                            // display and its smart bootloader, and both are selected, so both
                            // images are written.
                            if (InstalledVersionInfo.ApplicationID == ApplicationIDTypes.DSPIC_BL)
                            {
                                if (_logCANMsgs)
                                {
                                    PrintOutput("Got Response from GTD BootLoader, Need to program GTD APP, SBL, but not the GTD BootLoader");
                                }
                                SWVersionInfoType displayApp = new SWVersionInfoType();
                                displayApp.ApplicationID = ApplicationIDTypes.DISPLAY_H_APP;
                                displayApp.SystemBoardID = SystemBoardIDType.DISPLAY_SBL_COMPAT;
                                displayApp.Version = new VersionNumber();

                                if (this.InstalledSWRecord[(int)SystemBoardIDType.DISPLAY_SBL_COMPAT] == null)
                                    InstalledSWRecord[(int)SystemBoardIDType.DISPLAY_SBL_COMPAT] = displayApp;

                                BoardToNode boardNode = this.GetNodeFromBoard(SystemBoardIDType.DISPLAY_SBL_COMPAT);
                                if (boardNode != null)
                                {
                                    boardNode.IsSelected = true;
                                }

                                SWVersionInfoType displaySBL = new SWVersionInfoType();
                                displaySBL.ApplicationID = ApplicationIDTypes.ARM_DISP_SBL;
                                displaySBL.SystemBoardID = SystemBoardIDType.DISPLAY_SMART_BOOTLOADER;
                                displaySBL.Version = new VersionNumber();

                                if (this.InstalledSWRecord[(int)SystemBoardIDType.DISPLAY_SMART_BOOTLOADER] == null)
                                    InstalledSWRecord[(int)SystemBoardIDType.DISPLAY_SMART_BOOTLOADER] = displaySBL;

                                boardNode = this.GetNodeFromBoard(SystemBoardIDType.DISPLAY_SMART_BOOTLOADER);
                                if (boardNode != null)
                                {
                                    boardNode.IsSelected = true;
                                }
                            }
                            else
                            {
                                // Any other reply is stored in the matched slot only if that slot
                                // is still empty.
                                if (this.InstalledSWRecord[i] == null)
                                    this.InstalledSWRecord[i] = InstalledVersionInfo;
                            }

                            // Bridges and their SBLs are handled in pairs. A reply from one half
                            // adds a 00.00.00 placeholder for the other half and selects it. The
                            // SBL half is added only when the package has an image for the bridge.
                            // The same pattern repeats for bridges 2, 3 and 4.
                            if (InstalledVersionInfo.SystemBoardID == SystemBoardIDType.CAN_BRIDGE_SBL_1)
                            {
                                if (_logCANMsgs)
                                {
                                    PrintOutput("Got Response from Can bridge SBL, Need to program CAN Bridge1 APP, SBL");
                                }
                                SWVersionInfoType businfo = new SWVersionInfoType();
                                businfo.ApplicationID = ApplicationIDTypes.CCBPIC_BL;
                                businfo.SystemBoardID = SystemBoardIDType.CAN_BRIDGE_1;
                                businfo.Version = new VersionNumber();

                                if (this.InstalledSWRecord[(int)SystemBoardIDType.CAN_BRIDGE_1] == null)
                                    InstalledSWRecord[(int)SystemBoardIDType.CAN_BRIDGE_1] = businfo;

                                BoardToNode boardNode = this.GetNodeFromBoard(SystemBoardIDType.CAN_BRIDGE_1);
                                if (boardNode != null)
                                {
                                    boardNode.IsSelected = true;
                                }
                            }
                            else if (InstalledVersionInfo.SystemBoardID == SystemBoardIDType.CAN_BRIDGE_1)
                            {
                                if (_logCANMsgs)
                                {
                                    PrintOutput("Got Response from CAN Bridge1, Need to program CAN Bridge APP, SBL");
                                }

                                if (AvailableSoftwares[(int)SystemBoardIDType.CAN_BRIDGE_1] != null)
                                {
                                    PrintOutput("Got Response from CAN Bridge1, Need to program CAN Bridge1, SBL");
                                    SWVersionInfoType intSBLInfo1 = new SWVersionInfoType();
                                    intSBLInfo1.ApplicationID = ApplicationIDTypes.PIC_COMM_SBL;
                                    intSBLInfo1.SystemBoardID = SystemBoardIDType.CAN_BRIDGE_SBL_1;
                                    intSBLInfo1.Version = new VersionNumber();

                                    if (this.InstalledSWRecord[(int)SystemBoardIDType.CAN_BRIDGE_SBL_1] == null)
                                        InstalledSWRecord[(int)SystemBoardIDType.CAN_BRIDGE_SBL_1] = intSBLInfo1;

                                    BoardToNode boardNode = this.GetNodeFromBoard(SystemBoardIDType.CAN_BRIDGE_SBL_1);
                                    if (boardNode != null)
                                    {
                                        boardNode.IsSelected = true;
                                    }
                                }
                            }

                            if (InstalledVersionInfo.SystemBoardID == SystemBoardIDType.CAN_BRIDGE_SBL_2)
                            {
                                if (_logCANMsgs)
                                {
                                    PrintOutput("Got Response from Can bridge SBL2, Need to program CAN Bridge2 APP, SBL");
                                }
                                SWVersionInfoType businfo = new SWVersionInfoType();
                                businfo.ApplicationID = ApplicationIDTypes.CCBPIC_BL;
                                businfo.SystemBoardID = SystemBoardIDType.CAN_BRIDGE_2;
                                businfo.Version = new VersionNumber();

                                if (this.InstalledSWRecord[(int)SystemBoardIDType.CAN_BRIDGE_2] == null)
                                    InstalledSWRecord[(int)SystemBoardIDType.CAN_BRIDGE_2] = businfo;

                                BoardToNode boardNode = this.GetNodeFromBoard(SystemBoardIDType.CAN_BRIDGE_2);
                                if (boardNode != null)
                                {
                                    boardNode.IsSelected = true;
                                }
                            }
                            else if (InstalledVersionInfo.SystemBoardID == SystemBoardIDType.CAN_BRIDGE_2)
                            {
                                if (_logCANMsgs)
                                {
                                    PrintOutput("Got Response from CAN Bridge2, Need to program CAN Bridge APP, SBL");
                                }

                                if (AvailableSoftwares[(int)SystemBoardIDType.CAN_BRIDGE_2] != null)
                                {
                                    PrintOutput("Got Response from CAN Bridge2, Need to program CAN Bridge2, SBL");
                                    SWVersionInfoType intSBLInfo1 = new SWVersionInfoType();
                                    intSBLInfo1.ApplicationID = ApplicationIDTypes.PIC_COMM_SBL;
                                    intSBLInfo1.SystemBoardID = SystemBoardIDType.CAN_BRIDGE_SBL_2;
                                    intSBLInfo1.Version = new VersionNumber();

                                    if (this.InstalledSWRecord[(int)SystemBoardIDType.CAN_BRIDGE_SBL_2] == null)
                                        InstalledSWRecord[(int)SystemBoardIDType.CAN_BRIDGE_SBL_2] = intSBLInfo1;

                                    BoardToNode boardNode = this.GetNodeFromBoard(SystemBoardIDType.CAN_BRIDGE_SBL_2);
                                    if (boardNode != null)
                                    {
                                        boardNode.IsSelected = true;
                                    }
                                }
                            }

                            if (InstalledVersionInfo.SystemBoardID == SystemBoardIDType.CAN_BRIDGE_SBL_3)
                            {
                                if (_logCANMsgs)
                                {
                                    PrintOutput("Got Response from Can bridge SBL3, Need to program CAN Bridge3 APP, SBL");
                                }
                                SWVersionInfoType businfo = new SWVersionInfoType();
                                businfo.ApplicationID = ApplicationIDTypes.CAN_BRIDGE_APP;
                                businfo.SystemBoardID = SystemBoardIDType.CAN_BRIDGE_3_WIFI;
                                businfo.Version = new VersionNumber();

                                if (this.InstalledSWRecord[(int)SystemBoardIDType.CAN_BRIDGE_3_WIFI] == null)
                                    InstalledSWRecord[(int)SystemBoardIDType.CAN_BRIDGE_3_WIFI] = businfo;

                                BoardToNode boardNode = this.GetNodeFromBoard(SystemBoardIDType.CAN_BRIDGE_3_WIFI);
                                if (boardNode != null)
                                {
                                    boardNode.IsSelected = true;
                                }
                            }
                            else if (InstalledVersionInfo.SystemBoardID == SystemBoardIDType.CAN_BRIDGE_3_WIFI)
                            {
                                if (_logCANMsgs)
                                {
                                    PrintOutput("Got Response from CAN Bridge3, Need to program CAN Bridge APP, SBL");
                                }

                                if (AvailableSoftwares[(int)SystemBoardIDType.CAN_BRIDGE_3_WIFI] != null)
                                {
                                    PrintOutput("Got Response from CAN Bridge3, Need to program CAN Bridge2, SBL");
                                    SWVersionInfoType intSBLInfo1 = new SWVersionInfoType();
                                    intSBLInfo1.ApplicationID = ApplicationIDTypes.PIC_COMM_SBL;
                                    intSBLInfo1.SystemBoardID = SystemBoardIDType.CAN_BRIDGE_SBL_3;
                                    intSBLInfo1.Version = new VersionNumber();

                                    if (this.InstalledSWRecord[(int)SystemBoardIDType.CAN_BRIDGE_SBL_3] == null)
                                        InstalledSWRecord[(int)SystemBoardIDType.CAN_BRIDGE_SBL_3] = intSBLInfo1;

                                    BoardToNode boardNode = this.GetNodeFromBoard(SystemBoardIDType.CAN_BRIDGE_SBL_3);
                                    if (boardNode != null)
                                    {
                                        boardNode.IsSelected = true;
                                    }
                                }
                            }

                            if (InstalledVersionInfo.SystemBoardID == SystemBoardIDType.CAN_BRIDGE_SBL_4)
                            {
                                if (_logCANMsgs)
                                {
                                    PrintOutput("Got Response from Can bridge SBL4, Need to program CAN Bridge4 APP, SBL");
                                }
                                SWVersionInfoType businfo = new SWVersionInfoType();
                                businfo.ApplicationID = ApplicationIDTypes.CAN_BRIDGE_APP;
                                businfo.SystemBoardID = SystemBoardIDType.CAN_BRIDGE_4_WIFI;
                                businfo.Version = new VersionNumber();

                                if (this.InstalledSWRecord[(int)SystemBoardIDType.CAN_BRIDGE_4_WIFI] == null)
                                    InstalledSWRecord[(int)SystemBoardIDType.CAN_BRIDGE_4_WIFI] = businfo;

                                BoardToNode boardNode = this.GetNodeFromBoard(SystemBoardIDType.CAN_BRIDGE_4_WIFI);
                                if (boardNode != null)
                                {
                                    boardNode.IsSelected = true;
                                }
                            }
                            else if (InstalledVersionInfo.SystemBoardID == SystemBoardIDType.CAN_BRIDGE_4_WIFI)
                            {
                                if (_logCANMsgs)
                                {
                                    PrintOutput("Got Response from CAN Bridge4, Need to program CAN Bridge APP, SBL");
                                }

                                if (AvailableSoftwares[(int)SystemBoardIDType.CAN_BRIDGE_4_WIFI] != null)
                                {
                                    PrintOutput("Got Response from CAN Bridge4, Need to program CAN Bridge4, SBL");
                                    SWVersionInfoType intSBLInfo1 = new SWVersionInfoType();
                                    intSBLInfo1.ApplicationID = ApplicationIDTypes.PIC_COMM_SBL;
                                    intSBLInfo1.SystemBoardID = SystemBoardIDType.CAN_BRIDGE_SBL_4;
                                    intSBLInfo1.Version = new VersionNumber();

                                    if (this.InstalledSWRecord[(int)SystemBoardIDType.CAN_BRIDGE_SBL_4] == null)
                                        InstalledSWRecord[(int)SystemBoardIDType.CAN_BRIDGE_SBL_4] = intSBLInfo1;

                                    BoardToNode boardNode = this.GetNodeFromBoard(SystemBoardIDType.CAN_BRIDGE_SBL_4);
                                    if (boardNode != null)
                                    {
                                        boardNode.IsSelected = true;
                                    }
                                }
                            }

                            // A reply from the display smart bootloader means the display
                            // application must also be written, so its slot is filled and
                            // selected.
                            if (InstalledVersionInfo.SystemBoardID == SystemBoardIDType.DISPLAY_SMART_BOOTLOADER)
                            {
                                if (_logCANMsgs)
                                {
                                    PrintOutput("Got Response from SBL BootLoader, Need to program GTD APP, SBL");
                                }
                                SWVersionInfoType displayApp = new SWVersionInfoType();
                                displayApp.ApplicationID = ApplicationIDTypes.DISPLAY_H_APP;
                                displayApp.SystemBoardID = SystemBoardIDType.DISPLAY_SBL_COMPAT;
                                displayApp.Version = new VersionNumber();

                                if (this.InstalledSWRecord[(int)SystemBoardIDType.DISPLAY_SBL_COMPAT] == null)
                                    InstalledSWRecord[(int)SystemBoardIDType.DISPLAY_SBL_COMPAT] = displayApp;

                                BoardToNode boardNode = this.GetNodeFromBoard(SystemBoardIDType.DISPLAY_SBL_COMPAT);
                                if (boardNode != null)
                                {
                                    boardNode.IsSelected = true;
                                }
                            }
                            else if (InstalledVersionInfo.SystemBoardID == SystemBoardIDType.DISPLAY_SBL_COMPAT)
                            {
                                if (_logCANMsgs)
                                {
                                    PrintOutput("Got Response from GTD APP, Need to program GTD APP, SBL if GTD version is smaller than the programming version.");
                                }
                                if (AvailableSoftwares[(int)SystemBoardIDType.DISPLAY_SBL_COMPAT] != null)
                                {
                                    // A reply from the compat display also brings in its smart
                                    // bootloader when the installed major is above 29 or not above
                                    // the package major, and minor or test differ. Example:
                                    // installed 02.14.00 against package 02.15.03 selects the SBL;
                                    // installed 03.00.00 against 02.15.03 does not.
                                    if ((InstalledVersionInfo.Version.Major > 29) ||
                                        (InstalledVersionInfo.Version.Major <= AvailableSoftwares[(int)SystemBoardIDType.DISPLAY_SBL_COMPAT].SWVersion.Major))
                                    {
                                        if (InstalledVersionInfo.Version.Minor != AvailableSoftwares[(int)SystemBoardIDType.DISPLAY_SBL_COMPAT].SWVersion.Minor ||
                                                InstalledVersionInfo.Version.Test != AvailableSoftwares[(int)SystemBoardIDType.DISPLAY_SBL_COMPAT].SWVersion.Test)
                                        {
                                            if (_logCANMsgs)
                                            {
                                                PrintOutput("Got Response from GTD APP, Need to program GTD APP, SBL");
                                            }
                                            SWVersionInfoType displaySBL = new SWVersionInfoType();
                                            displaySBL.ApplicationID = ApplicationIDTypes.ARM_DISP_SBL;
                                            displaySBL.SystemBoardID = SystemBoardIDType.DISPLAY_SMART_BOOTLOADER;
                                            displaySBL.Version = new VersionNumber();

                                            if (this.InstalledSWRecord[(int)SystemBoardIDType.DISPLAY_SMART_BOOTLOADER] == null)
                                                InstalledSWRecord[(int)SystemBoardIDType.DISPLAY_SMART_BOOTLOADER] = displaySBL;
                                            BoardToNode boardNode = this.GetNodeFromBoard(SystemBoardIDType.DISPLAY_SMART_BOOTLOADER);
                                            if (boardNode != null)
                                            {
                                                boardNode.IsSelected = true;
                                            }

                                        }
                                    }
                                }

                            }
                            // Image for the matched row's target. Without one, the reply is still
                            // stored, but the scan goes on to later rows on the same node.
                            Node node = this.GetSWType(UpgradeStatus.TargetSW);

                            if ((UpgradeStatus != null) && (node != null))
                            {
                                // Selection rule: in a full poll, always select. In a delta poll,
                                // select when the application differs, when the installed major is
                                // not above the package major, or when the installed major is
                                // above 29. Example in delta: installed 03.01.00, package 02.15.03
                                // and the same application leave the board unselected.
                                if ((!m_DetectDelta) ||
                                    InstalledVersionInfo.ApplicationID != UpgradeStatus.AppID ||
                                    InstalledVersionInfo.Version.Major <= node.SWVersion.Major ||
                                    InstalledVersionInfo.Version.Major > 29)
                                {
                                    BoardToNode boardNode = this.GetNodeFromBoard((SystemBoardIDType)i);
                                    if (boardNode != null)
                                    {
                                        boardNode.IsSelected = true;
                                        programmingRequired = true;
                                    }
                                }

                                // Marks the reply as handled, so the loop stops at its next check.
                                ValidBoardSW = true;
                            }
                            else
                            {
                                if (_logCANMsgs)
                                {
                                    PrintOutput(string.Format("Software not available: {0}", InstalledVersionInfo.ApplicationID.ToString()));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return false;
        }

        /// <summary>
        /// Packs the fields of a CAN id by shifting each into place: priority from bit 26, message
        /// type from bit 23, destination from bit 16, source from bit 10 and command in the low 10
        /// bits. The parts are added, so each value must fit its width (3 bits of type, 7 of
        /// destination, 6 of source, 10 of command) to keep the fields apart.
        /// </summary>
        private int MakeMsgID(
                                                CANEnums.CAN_PRIORITY_TYPE aePri,
                                                CANEnums.CAN_MESAGE_TYPE aeMsgType,
                                                CANEnums.CAN_NODE_ID_TYPE aeDestNodeID,
                                                CANEnums.CAN_NODE_ID_TYPE aeSrcID,
                                                CANEnums.CAN_COMMAND_TYPE aeCommand)
        {
            return ((int)aePri << 26) +
                           ((int)aeMsgType << 23) +
                           ((int)aeDestNodeID << 16) +
                           ((int)aeSrcID << 10) +
                           (int)aeCommand;
        }


        #region ValueConverstion
        /// <summary>
        /// Runs a command on the calling thread. DoProcessing reads mOrderedCMD, so it has to be
        /// set first; DoProcessing clears it again when done.
        /// </summary>
        private void ProcessCommand(DialogCMDType dialogCMD, byte data)
        {
            try
            {
                mOrderedCMD = dialogCMD;
                DoProcessing(data);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes each byte as two hex digits followed by a space; for example, {0xAC, 0xBB, 0x01}
        /// gives "AC BB 01 ". An empty array gives an empty string.
        /// </summary>
        private string ConvertByteArraytoString(byte[] ByteArray)
        {
            StringBuilder retVar = new StringBuilder();
            try
            {
                for (int i = 0; i < ByteArray.Length; i++)
                {
                    retVar.Append(string.Format("{0:X2} ", ByteArray[i]));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retVar.ToString();
        }

        /// <summary>
        /// Returns a fresh copy of one row of a two-dimensional byte array, with as many bytes as
        /// the array has columns (8 here). Changes to the copy do not reach the two-dimensional
        /// array.
        /// </summary>
        private byte[] GetByteArray(byte[,] multiDim, int rowNumber)
        {
            byte[] byteArr = new byte[multiDim.GetUpperBound(1) + 1];
            for (int i = 0; i <= multiDim.GetUpperBound(1); i++)
            {
                byteArr[i] = (byte)multiDim[rowNumber, i];
            }
            return byteArr;
        }
        #endregion

        /// <summary>
        /// Writes SelectedFile to a PIC-family bootloader one record at a time. Each record is in
        /// Intel HEX field order but stored as raw bytes: ':', length, two big-endian offset bytes,
        /// type, data, and a checksum, 6 + length bytes in all. The board receives a start request,
        /// a base address, then per data record an address frame when the address jumps and up to
        /// four 8-byte data frames. At end of file it gets an end request and a verify request.
        /// Every frame must be acknowledged; on the first failure an unvalidated abort is sent and
        /// false is returned.
        /// </summary>
        public bool ParsePICBexFile(SystemBoardIDType Board)
        {
            bool valid = true;
            try
            {
                if (_logCANMsgs)
                {
                    PrintOutput(string.Format("Entering ParsePICBexFile : Programming Board : {0}", Board));
                }
                this.PrintOutput(string.Format("Programming Board : {0}", Board));

                // Read entire file
                byte[] input = File.ReadAllBytes(SelectedFile);

                int BaseID;
                int Priority;
                CANEnums.CAN_MESAGE_TYPE msgType;
                BaseID = BaseIDs[(int)Board];
                // The board must have a list entry, which BuildBoardNodeList provides for every
                // slot.
                BoardToNode Node = _boardNodes.Find(delegate(BoardToNode b)
                                                                   {
                                                                       return b.BoardID == Board;
                                                                   }
                                                                  );

                // Priority and type follow the same rule as in ProcessProgrammingCmd, except that
                // the remote panel node is not in this list.
                Priority = ((Node.NodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_H) ||
                             (Node.NodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MAIN) ||
                             (Node.NodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MCA_MAIN)) ? (int)CANEnums.CAN_PRIORITY_TYPE.CAN_PRIO_HIGH : (int)CANEnums.CAN_PRIORITY_TYPE.CAN_PRIO_MED;
                msgType = (CANEnums.CAN_MESAGE_TYPE)(((Node.NodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_H) ||
                                                     (Node.NodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MAIN) ||
                                                     (Node.NodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MCA_MAIN)) ? CANEnums.CAN_MESAGE_TYPE.CAN_MSG_TYPE_MRR : CANEnums.CAN_MESAGE_TYPE.CAN_MSG_TYPE_GRR);

                int CANId = MakeMsgID((CANEnums.CAN_PRIORITY_TYPE)Priority,               //priority
                                                msgType,    //message type
                                                CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_NONE,    //dest
                                                Node.NodeID,							    //src
                                                CANEnums.CAN_COMMAND_TYPE.CAN_CMD_SYNC);	//command

                bool bCanBridgePIC = (Node.BoardID == SystemBoardIDType.CCB_1 || Node.BoardID == SystemBoardIDType.CCB_2 ||
                                      Node.BoardID == SystemBoardIDType.CCB_3_CAN2 || Node.BoardID == SystemBoardIDType.CCB_4_CAN2 ||
                                      Node.BoardID == SystemBoardIDType.CAN_BRIDGE_1 || Node.BoardID == SystemBoardIDType.CAN_BRIDGE_2 ||
                                      Node.BoardID == SystemBoardIDType.CAN_BRIDGE_3_WIFI || Node.BoardID == SystemBoardIDType.CAN_BRIDGE_4_WIFI);
                bool bCanBridgeSBL = (Node.BoardID == SystemBoardIDType.CAN_BRIDGE_SBL_1 || Node.BoardID == SystemBoardIDType.CAN_BRIDGE_SBL_2 ||
                                      Node.BoardID == SystemBoardIDType.CAN_BRIDGE_SBL_3 || Node.BoardID == SystemBoardIDType.CAN_BRIDGE_SBL_4);
                bool bCanBridgeOld = (Node.BoardID == SystemBoardIDType.CAN_BRIDGE_1 || Node.BoardID == SystemBoardIDType.CAN_BRIDGE_2 ||
                                      Node.BoardID == SystemBoardIDType.CAN_BRIDGE_SBL_1 || Node.BoardID == SystemBoardIDType.CAN_BRIDGE_SBL_2);
                bool bTriStepper = (Node.BoardID == SystemBoardIDType.TRI_STEPPER_1 || Node.BoardID == SystemBoardIDType.TRI_STEPPER_2 ||
                                    Node.BoardID == SystemBoardIDType.TRI_STEPPER_3 || Node.BoardID == SystemBoardIDType.TRI_STEPPER_4 ||
                                    Node.BoardID == SystemBoardIDType.MSM2_TRI_STEPPER_2 ||
                                    Node.BoardID == SystemBoardIDType.TRI_AS_DUAL_STP1 || Node.BoardID == SystemBoardIDType.TRI_AS_SNGL_STP1 ||
                                    Node.BoardID == SystemBoardIDType.TRI_AS_DUAL_STP2 || Node.BoardID == SystemBoardIDType.TRI_AS_SNGL_STP2 ||
                                    Node.BoardID == SystemBoardIDType.TRI_AS_DUAL_STP3_CAN2 || Node.BoardID == SystemBoardIDType.TRI_AS_DUAL_STP4_CAN2);
                bool bStdDisp = (Node.BoardID == SystemBoardIDType.STD_DISPLAY);
                bool bCAB_Display = (Node.BoardID == SystemBoardIDType.NDTP_DISPLAY);
                bool bSUPER_STD_DISP = Node.BoardID == SystemBoardIDType.SUPER_STD_DISPLAY;
                bool bSUPER_STD_SBL_DISP = Node.BoardID == SystemBoardIDType.SUPER_STD_DISPLAY_SBL;
                // The super displays and the bridge SBLs send a one-byte payload with the start
                // request; every other board sends an empty start request.
                bool bStartWithLength = bSUPER_STD_DISP || bSUPER_STD_SBL_DISP || bCanBridgeSBL;

                byte[] dataBuff = new byte[100];
                CANEnums.FILE_RECORD_TYPE recordType;
                uint offAddr, dataLength;
                bool EOFFlag = false;               // EOF record was found
                bool bAddrOutOfRange = false;       // means that we are running the risk of overwriting our sbl
                uint baseAddr = 0x00000000;         // for supporting extended linear records > 64K
                uint prevAddr = 8;                  // previous data addr sent to board, don't send again
                uint lastAddr = 0;
                ushort numWrites, numLoops, dataIndex, numData;
                byte cSumField;
                bool validAddr;     // true if this is the address that resets the boot access state
                bool bContinueParse = false;       // true if the record produced messages to send

                // Room for five frames per record: one address frame plus up to four data frames,
                // which is 32 data bytes per record.
                byte[,] msgPayload = new byte[5, 8];
                byte[,] startPayload = new byte[5, 8];
                int[] messageCAN_ID = new int[5];
                byte[] messageLen = new byte[5];
                int[] messageRspCAN_ID = new int[5];
                byte[,] returnData = new byte[5, 8];
                int[] returnDataLen = new int[5];
                byte[,] chkValues = new byte[5, 8];
                byte[] valLength = new byte[5];
                sbyte transferCnt = 0; // number of CAN messages to send

                int fileOffset = 0;
                int charsLeft = 0;
                int ii;
                int baseIndex = 0;
                int totalBytesData;
                bool bReadFile = true;
                bool bEndOfBuffer = false;

                // Initial prevAddr matches the start address each board family is given below. The
                // default +0x202 payload 04 00 00 00 is word address 4, which is byte address 8;
                // the bridge SBL payload 04 01 00 00 is word 0x104, which is byte 520. A first
                // data record at that address therefore needs no extra address frame.
                if (bCanBridgeSBL)
                    prevAddr = 520;

                // Start programming process
                chkValues[0, 0] = 0xAC;
                // Both requests here expect only the first response byte to match.
                messageRspCAN_ID[0] = CANId + 0x201;
                if (bCanBridgeOld)
                {
                    // For the older bridges, the payload byte is 1 for the SBL and 0 for the
                    // application; the super displays use the same convention.
                    startPayload[0, 0] = (byte)(bCanBridgeSBL ? 1 : 0);
                }
                else if (bSUPER_STD_DISP || bSUPER_STD_SBL_DISP)
                {
                    startPayload[0, 0] = (byte)(bSUPER_STD_SBL_DISP ? 1 : 0);
                }
                valid = WriteAndValProgMsg(BaseID + 0x201, GetByteArray(startPayload, 0), bStartWithLength ? 1 : 0,
                                           ref messageRspCAN_ID[0], GetByteArray(returnData, 0), ref returnDataLen[0], 0x01, GetByteArray(chkValues, 0));

                if (valid)       // set the base address
                {
                    if (bSUPER_STD_DISP || bSUPER_STD_SBL_DISP)
                    {
                        if (bSUPER_STD_SBL_DISP)
                        {
                            msgPayload[0, 0] = 0x00;
                            msgPayload[0, 1] = 0x10;
                            msgPayload[0, 2] = 0x04;
                        }
                        else
                        {
                            msgPayload[0, 0] = 0x04;
                        }
                    }
                    else if (bCanBridgeSBL)
                    {
                        msgPayload[0, 0] = 0x04;
                        msgPayload[0, 1] = 0x01;
                        msgPayload[0, 2] = 0x00;
                        msgPayload[0, 3] = 0x00;
                    }
                    else
                    {
                        msgPayload[0, 0] = 0x04;
                    }
                    chkValues[0, 0] = 0xAC;
                    messageRspCAN_ID[0] = CANId + 0x202;
                    // The base address goes out with +0x202 only if the start request was
                    // accepted. Its result then decides whether parsing begins.
                    valid = WriteAndValProgMsg(BaseID + 0x202, GetByteArray(msgPayload, 0), 0x04,
                                               ref messageRspCAN_ID[0], GetByteArray(returnData, 0), ref returnDataLen[0], 0x01, GetByteArray(chkValues, 0));
                }

                // charsLeft counts bytes not yet consumed, and ii is the current index into input.
                charsLeft = input.Length;
                totalBytesData = input.Length;
                offAddr = 0;
                ii = 0;
                do		// parse thru each record in bex file until EOF (looking for EOF record)
                {
                    if (!valid)
                    {
                        break;
                    }
                    bContinueParse = false;

                    // Progress is raised when the current index is a multiple of 50, as
                    // processedBytes*100/totalBytes. Example: 5000 of 20000 bytes gives 25.
                    // Reports at 100 or more are not raised.
                    if (ii % 50 == 0 && totalBytes > 0)
                    {
                        int percentage = Convert.ToInt32((processedBytes * 100 / totalBytes));
                        if (percentage < 100)
                        {
                            string message = string.Format("{0} of {1} Bytes", processedBytes, totalBytes);
                            CANDriver.RaiseNotifyUpgradeProgressEvent(percentage, message);
                        }
                    }

                    if (charsLeft == 0)				// go until end of file
                    {
                        bReadFile = true;
                    }

                    // Entered on the first pass: skip any bytes before the first ':'. The check on
                    // totalBytesData holds only while fileOffset is still 0.
                    if (bReadFile && !bEndOfBuffer)     // look for the first record
                    {
                        bReadFile = false;
                        if (input.Length < 2)
                        {
                            valid = false;
                        }

                        if (valid)
                        {
                            int tempLength = input.Length - fileOffset;

                            ii = 0;
                            baseIndex = 0;

                            for (; charsLeft > 0 && input[ii] != ':'; charsLeft--, ii++)		// look for the beginning of the first record
                            {
                            }
                            if ((totalBytesData != tempLength) || (input[ii] != ':'))
                            {
                                valid = false;
                            }
                            fileOffset += totalBytesData;
                        }
                    }

                    if (valid && (input[ii] != ':'))// no colon at the first byte, error occured
                    {
                        valid = false;
                    }

                    if (valid)
                    {
                        // Fewer than 6 bytes cannot hold even an empty record, so reading stops
                        // here.
                        if (charsLeft < 6)				// not enough chars for a complete record
                        {
                            fileOffset -= charsLeft;
                            charsLeft = 0;
                            bReadFile = true;
                            bEndOfBuffer = true;
                        }
                        else
                        {
                            // The byte after ':' is the data length; it also starts the checksum
                            // sum.
                            dataLength = input[ii + 1];
                            cSumField = (byte)dataLength;
                            if (charsLeft < 6 + dataLength)				// not enough chars left
                            {
                                fileOffset -= charsLeft;
                                charsLeft = 0;
                                bReadFile = true;
                            }
                            else
                            {
                                // A full record is consumed: the record start is remembered in
                                // baseIndex, processedBytes grows by 6 + length, and ii moves on
                                // to the next ':'.
                                processedBytes += 6 + dataLength;      // for statusbar update
                                baseIndex = ii;
                                charsLeft -= (ushort)(6 + dataLength);
                                ii += (ushort)(6 + dataLength);
                                while (charsLeft > 0 && input[ii] != ':')		// look for the beginning of the next record
                                {
                                    charsLeft--;
                                    ii++;
                                }
                            }

                            if (!bReadFile)      // complete record ... parse it
                            {
                                // The offset is big-endian in bytes 2 and 3 of the record.
                                offAddr = ((uint)input[baseIndex + 2] << 8) + input[baseIndex + 3];
                                cSumField += ((byte)(offAddr & 0xFF));
                                cSumField += ((byte)(offAddr >> 8));
                                recordType = (CANEnums.FILE_RECORD_TYPE)input[baseIndex + 4];//Get RecordType
                                cSumField += ((byte)recordType);
                                // Reads length + 1 bytes so that the checksum byte is included.
                                // The byte sum over length, offset, type, data and checksum must
                                // then be 0 mod 256. Example: 04 01 00 00 01 02 03 04 sums to
                                // 0x0F, so a valid checksum byte is 0xF1.
                                for (numWrites = 0; numWrites <= dataLength; numWrites++)
                                {
                                    dataBuff[numWrites] = input[baseIndex + numWrites + 5];
                                    cSumField += dataBuff[numWrites];
                                }

                                if (cSumField != 0)
                                {
                                    PrintOutput(string.Format("INVALID CHECKSUM at Offset Address :0x{0:X}", offAddr));
                                    valid = false;
                                }
                                numWrites = 0; numLoops = 0; dataIndex = 0; numData = 0;
                                switch (recordType)
                                {
                                    case CANEnums.FILE_RECORD_TYPE.DATA_RECORD:
                                        {
                                            // validAddr marks the single address, per board
                                            // family, whose record must be exactly 4 bytes long;
                                            // all other records must be multiples of 4.
                                            if (Board == SystemBoardIDType.SIO || bTriStepper)
                                                validAddr = (baseAddr + offAddr) == (uint)335868;
                                            else if (bCanBridgeSBL)
                                            {
                                                validAddr = (baseAddr + offAddr) == (uint)342048;
                                                if (validAddr)
                                                    validAddr = true;
                                            }
                                            else if (bCanBridgePIC)
                                                validAddr = (baseAddr + offAddr) == (uint)342012;
                                            else if (bStdDisp || bCAB_Display)
                                                validAddr = (baseAddr + offAddr) == (uint)163836;
                                            else if (bSUPER_STD_DISP)
                                                validAddr = (baseAddr + offAddr) == (uint)679936;
                                            else if (bSUPER_STD_SBL_DISP)
                                                validAddr = (baseAddr + offAddr) == (uint)684032;
                                            else
                                                validAddr = (baseAddr + offAddr) == (uint)79868;

                                            // Each board family has an upper address limit. At or
                                            // above it, the record is printed as out of range and
                                            // not sent. bAddrOutOfRange is never cleared, so every
                                            // later data record in the file is skipped too.
                                            if (Board == SystemBoardIDType.SIO || bTriStepper)
                                            {
                                                if ((baseAddr + offAddr) >= (uint)335872)
                                                    bAddrOutOfRange = true;
                                            }
                                            else if (bCanBridgePIC)
                                            {
                                                if ((baseAddr + offAddr) >= (uint)342016)
                                                    bAddrOutOfRange = true;
                                            }
                                            else if (bCanBridgeSBL)
                                            {
                                                if ((baseAddr + offAddr) >= (uint)342528)
                                                    bAddrOutOfRange = true;
                                            }
                                            else if (bStdDisp || bCAB_Display)
                                            {
                                                if ((baseAddr + offAddr) >= (uint)163840)
                                                    bAddrOutOfRange = true;
                                            }
                                            else if (bSUPER_STD_DISP)
                                            {
                                                if ((baseAddr + offAddr) >= (uint)684030)
                                                    bAddrOutOfRange = true;
                                            }
                                            else if (bSUPER_STD_SBL_DISP)
                                            {
                                                if ((baseAddr + offAddr) >= (uint)688126)
                                                    bAddrOutOfRange = true;
                                            }
                                            else
                                            {
                                                if ((baseAddr + offAddr) >= (uint)79872)
                                                    bAddrOutOfRange = true;
                                            }

                                            if (bAddrOutOfRange)
                                            {
                                                this.PrintOutput(string.Format("OUT OF RANGE - 0x{0:X}", baseAddr + offAddr));
                                            }
                                            else if ((validAddr && dataLength != 4) || (!validAddr && dataLength % 4 > 0)) // Have to be multiples of 4 bytes
                                            {
                                                valid = false;
                                            }
                                            else
                                            {
                                                // The number of frames is the length rounded up to
                                                // whole 8-byte frames. Example: 12 bytes gives one
                                                // full frame plus one partial, so 2 writes of 8 and
                                                // 4 bytes.
                                                ulong numFullWrites = dataLength / 8;
                                                int anyIncompleteWrites;
                                                if (dataLength % 8 > 0)
                                                    anyIncompleteWrites = 1;
                                                else
                                                    anyIncompleteWrites = 0;
                                                ushort numTotalWrites = (ushort)((long)numFullWrites + anyIncompleteWrites);

                                                transferCnt = 0;
                                                bContinueParse = true;		// good record

                                                // Send address data
                                                if ((baseAddr + offAddr) != prevAddr)
                                                {
                                                    // An address frame is queued only when this record
                                                    // does not follow on from the last one written.
                                                    prevAddr = baseAddr + offAddr;

                                                    messageCAN_ID[numWrites] = BaseID + 0x202;
                                                    messageLen[numWrites] = 0x04;

                                                    // PIC addresses are sent halved, as little-endian
                                                    // words. Example: byte address 0x1000 becomes word
                                                    // 0x800 and payload 00 08 00 00.
                                                    uint wordAddr = prevAddr / 2;
                                                    msgPayload[numWrites, 0] = (byte)(wordAddr & 0xff);
                                                    msgPayload[numWrites, 1] = (byte)((wordAddr & 0xff00) >> 8);
                                                    msgPayload[numWrites, 2] = (byte)((wordAddr & 0xff0000) >> 16);
                                                    msgPayload[numWrites, 3] = (byte)((wordAddr & 0xff000000) >> 24);

                                                    valLength[numWrites] = 1;
                                                    chkValues[numWrites, 0] = 0xAC;
                                                    numWrites++;
                                                }

                                                // write binary data (validated)
                                                for (numLoops = 0; numLoops < numTotalWrites; numLoops++)
                                                {
                                                    messageCAN_ID[numWrites] = BaseID + 0x203;

                                                    // The record at validAddr goes out as a single
                                                    // 4-byte frame; other records use 8-byte frames with
                                                    // a final 4-byte frame when needed.
                                                    if (validAddr)
                                                        messageLen[numWrites] = 4;      // resets the boot access status
                                                    else
                                                        messageLen[numWrites] = (byte)((dataIndex + 8 <= dataLength) ? 8 : 4);

                                                    for (numData = 0; numData < messageLen[numWrites]; numData++)
                                                    {
                                                        msgPayload[numWrites, numData] = dataBuff[dataIndex];
                                                        dataIndex++;
                                                    }

                                                    valLength[numWrites] = 1;
                                                    chkValues[numWrites, 0] = 0xAC;
                                                    numWrites++;
                                                }

                                                transferCnt = (sbyte)numWrites;
                                                // Advances prevAddr to the byte after this record,
                                                // so a following record that starts there skips its
                                                // address frame.
                                                prevAddr += dataLength;
                                            }
                                            break;
                                        }

                                    case CANEnums.FILE_RECORD_TYPE.END_OF_FILE:
                                        if (_logCANMsgs)
                                        {
                                            PrintOutput("01 - END_OF_FILE");
                                        }
                                        bContinueParse = true;
                                        // Queues two empty frames: the end request at +0x204, then
                                        // the verify request at +0x205, or +0x206 for the super
                                        // display SBL, bridge SBLs and GTD SBL. Each must be
                                        // acknowledged with the expected first byte.
                                        messageCAN_ID[numWrites] = BaseID + 0x204;
                                        for (numLoops = 0; numLoops < 2; numLoops++)
                                        {
                                            messageLen[numWrites] = 0x00;
                                            valLength[numWrites] = 1;
                                            chkValues[numWrites, 0] = 0xAC;
                                            numWrites++;
                                            if (bSUPER_STD_SBL_DISP || bCanBridgeSBL || Board == SystemBoardIDType.GTD_SBL1_5)
                                                messageCAN_ID[numWrites] = BaseID + 0x205 + 1;
                                            else
                                                messageCAN_ID[numWrites] = BaseID + 0x205;
                                        }
                                        transferCnt = (sbyte)numWrites;
                                        EOFFlag = true;
                                        break;

                                    case CANEnums.FILE_RECORD_TYPE.EXTENDED_SEG_ADDRESS:
                                        if (_logCANMsgs)
                                        {
                                            PrintOutput("02 - EXTENDED_SEG_ADDRESS");
                                        }
                                        bContinueParse = false;
                                        break;

                                    case CANEnums.FILE_RECORD_TYPE.START_SEG_ADDRESS:
                                        if (_logCANMsgs)
                                        {
                                            PrintOutput("03 - START_SEG_ADDRESS");
                                        }
                                        bContinueParse = false;
                                        break;

                                    case CANEnums.FILE_RECORD_TYPE.EXTENDED_LINEAR_ADDRESS:
                                        if (_logCANMsgs)
                                        {
                                            PrintOutput("04 - EXTENDED_LINEAR_ADDRESS");
                                        }

                                        // Sets the upper 16 bits of the address from the two data
                                        // bytes. Example: data 00 04 gives base 0x00040000, which
                                        // is added to every later offset.
                                        baseAddr = dataBuff[0];
                                        baseAddr = baseAddr << 8;
                                        baseAddr += dataBuff[1];
                                        baseAddr = baseAddr << 16;

                                        if (_logCANMsgs)
                                        {
                                            PrintOutput(string.Format("X Base Addr : {0:X}, Offset Addr : {1:X}, Address : {2:X}, BufferIndex : {3:X}, Address Detla : {4:X}", baseAddr, offAddr, prevAddr, ii, prevAddr - lastAddr));
                                        }
                                        bContinueParse = false;
                                        break;

                                    case CANEnums.FILE_RECORD_TYPE.START_LINEAR_ADDRESS:
                                        if (_logCANMsgs)
                                        {
                                            PrintOutput("05 - START_LINEAR_ADDRESS");
                                        }
                                        bContinueParse = false;
                                        break;

                                    default:
                                        // An unknown record type ends the parse without queuing
                                        // any frames.
                                        EOFFlag = true;
                                        break;
                                }

                                lastAddr = prevAddr;

                                if (bContinueParse)      // retrieved a good record, write the CAN messages collected from it
                                {
                                    for (numWrites = 0; numWrites < transferCnt && valid; numWrites++)
                                    {
                                        // Each reply id is CANId plus the low 10 bits of the
                                        // request id. Since every BaseIDs entry has those bits
                                        // clear, this is just the offset; for example, a +0x203
                                        // request expects a reply on CANId + 0x203.
                                        messageRspCAN_ID[numWrites] = CANId + (messageCAN_ID[numWrites] & 0x3FF);
                                        valid = WriteAndValProgMsg(messageCAN_ID[numWrites], GetByteArray(msgPayload, numWrites), messageLen[numWrites],
                                                                   ref messageRspCAN_ID[numWrites], GetByteArray(returnData, numWrites), ref returnDataLen[numWrites], valLength[numWrites], GetByteArray(chkValues, numWrites));
                                    }
                                }
                            }
                        }
                    }
                    lastAddr = prevAddr;
                }
                while (valid && !EOFFlag);
                if (!valid)
                {
                    // After a failure, the abort request goes out once, without waiting for
                    // validation, and false is returned.
                    messageRspCAN_ID[0] = CANId + 0x204;		// Abort programming
                    WriteProgMsg(BaseID + 0x204, GetByteArray(msgPayload, 0), 0x00,
                                 ref messageRspCAN_ID[0], GetByteArray(returnData, 0), ref returnDataLen[0]);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (_logCANMsgs)
                {
                    PrintOutput(string.Format("Exiting ParsePICBexFile : Programming Board : {0}", Board));
                }
            }
            return valid;
        }



        /// <summary>
        /// Writes SelectedFile to an ARM bootloader using the same raw record format and checksum
        /// rule as ParsePICBexFile. The differences are: the start request carries no payload and
        /// there is no initial base address message; the default base is 0x60000000; addresses are
        /// sent as byte addresses; there are no range or 4-byte alignment checks; and the last
        /// frame of a record may have any length. On the first rejected frame, an unvalidated abort
        /// is sent and false is returned.
        /// </summary>
        public bool ParseARMBexFile(SystemBoardIDType Board)
        {
            bool valid = true;
            try
            {
                if (_logCANMsgs)
                {
                    PrintOutput(string.Format("Entering ParseARMBexFile : Programming Board : {0}", Board));
                }
                this.PrintOutput(string.Format("Programming Board : {0}", Board));

                // Read entire file
                byte[] input = File.ReadAllBytes(SelectedFile);

                int BaseID;
                int Priority;
                CANEnums.CAN_MESAGE_TYPE msgType;
                BaseID = BaseIDs[(int)Board];
                BoardToNode Node = _boardNodes.Find(delegate(BoardToNode b)
                {
                    return b.BoardID == Board;
                }
                                                                  );

                // Unlike the PIC parser, the remote panel node also gets high priority and the MRR
                // type here.
                Priority = ((Node.NodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_REM_DISP1) || (Node.NodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_H) ||
                             (Node.NodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MAIN) ||
                             (Node.NodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MCA_MAIN)) ? (int)CANEnums.CAN_PRIORITY_TYPE.CAN_PRIO_HIGH : (int)CANEnums.CAN_PRIORITY_TYPE.CAN_PRIO_MED;
                msgType = (CANEnums.CAN_MESAGE_TYPE)(((Node.NodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_REM_DISP1) || (Node.NodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_DISP_H) ||
                                                     (Node.NodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MAIN) ||
                                                     (Node.NodeID == CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_MCA_MAIN)) ? CANEnums.CAN_MESAGE_TYPE.CAN_MSG_TYPE_MRR : CANEnums.CAN_MESAGE_TYPE.CAN_MSG_TYPE_GRR);

                int CANId = MakeMsgID((CANEnums.CAN_PRIORITY_TYPE)Priority,               //priority
                                                msgType,    //message type
                                                CANEnums.CAN_NODE_ID_TYPE.CAN_NODE_NONE,    //dest
                                                Node.NodeID,							    //src
                                                CANEnums.CAN_COMMAND_TYPE.CAN_CMD_SYNC);	//command

                byte[] TempBuffer;
                byte[] dataBuff = new byte[100];
                CANEnums.FILE_RECORD_TYPE recordType;
                uint offAddr, dataLength;
                bool EOFFlag = false;       // EOF record was found
                // Until an extended linear address record arrives, offsets are added to
                // 0x60000000.
                uint baseAddr = 0x60000000;   // for supporting extended linear records > 64K
                // An initial prevAddr that no real record can equal makes the first data record
                // always send its address.
                uint prevAddr = 0xFFFFFFFF;   //previous data addr sent to board, don't send again
                uint lastAddr = 0;
                ushort numWrites, numLoops, dataIndex, numData;
                byte cSumField;
                bool bContinueParse = false;       // true if the record produced messages to send

                byte[,] msgPayload = new byte[5, 8];
                int[] messageCAN_ID = new int[5];
                byte[] messageLen = new byte[5];
                int[] messageRspCAN_ID = new int[5];
                byte[,] returnData = new byte[5, 8];
                int[] returnDataLen = new int[5];
                byte[,] chkValues = new byte[5, 8];
                byte[] valLength = new byte[5];
                sbyte transferCnt = 0; // number of CAN messages to send

                int fileOffset = 0;
                int charsLeft = 0;
                int ii;
                int baseIndex = 0;
                int totalBytesData;
                bool bReadFile = true;
                bool bEndOfBuffer = false;
                // A copy of the whole file; field reads use this copy while the ':' scans use
                // input, which holds the same bytes.
                byte[] readBuff = new byte[input.Length];

                // Start programming process
                chkValues[0, 0] = 0xAC;
                messageRspCAN_ID[0] = CANId + 0x201;       // first thing we do is write to the SBL
                valid = WriteAndValProgMsg(BaseID + 0x201, GetByteArray(msgPayload, 0), 0x00,
                                           ref messageRspCAN_ID[0], GetByteArray(returnData, 0), ref returnDataLen[0], 0x01, GetByteArray(chkValues, 0));

                charsLeft = input.Length;
                totalBytesData = input.Length;
                offAddr = 0;
                ii = 0;
                do		// parse thru each record in bex file until EOF (looking for EOF record)
                {
                    if (!valid)
                    {
                        break;
                    }
                    bContinueParse = false;

                    // Progress is raised on every record once any bytes have been sent, using the
                    // same percentage as the PIC parser.
                    if (processedBytes != 0 && totalBytes > 0)
                    {
                        int percentage = Convert.ToInt32((processedBytes * 100 / totalBytes));
                        if (percentage < 100)
                        {
                            string message = string.Format("{0} of {1} Bytes", processedBytes, totalBytes);
                            CANDriver.RaiseNotifyUpgradeProgressEvent(percentage, message);
                        }
                    }

                    if (charsLeft == 0)				// go until end of file
                    {
                        bReadFile = true;
                    }

                    if (bReadFile && !bEndOfBuffer)     // copy the file and look for the first record
                    {
                        bReadFile = false;
                        if (input.Length < 2)
                        {
                            valid = false;
                        }

                        if (valid)
                        {
                            int tempLength = input.Length - fileOffset;

                            int j = 0;
                            for (long i = fileOffset; i < (fileOffset + tempLength); i++)
                            {
                                readBuff[j] = input[i];
                                j++;
                            }

                            ii = 0;
                            baseIndex = 0;

                            for (; charsLeft > 0 && input[ii] != ':'; charsLeft--, ii++)		// look for the beginning of the first record
                            {
                            }
                            if ((totalBytesData != tempLength) || (input[ii] != ':'))
                            {
                                valid = false;
                            }
                            fileOffset += totalBytesData;
                        }
                    }

                    if (valid && (input[ii] != ':'))// no colon at the first byte, error occured
                    {
                        valid = false;
                    }

                    if (valid)
                    {
                        TempBuffer = readBuff;
                        if (charsLeft < 6)				// not enough chars for a complete record
                        {
                            fileOffset -= charsLeft;
                            charsLeft = 0;
                            bReadFile = true;
                            bEndOfBuffer = true;
                        }
                        else
                        {
                            // Record fields are read from the copied buffer at baseIndex, in the
                            // same layout as the PIC records.
                            dataLength = TempBuffer[ii + 1];
                            cSumField = (byte)dataLength;
                            if (charsLeft < 6 + dataLength)				// not enough chars left
                            {
                                fileOffset -= charsLeft;
                                charsLeft = 0;
                                bReadFile = true;
                            }
                            else
                            {
                                baseIndex = ii;
                                processedBytes += 6 + dataLength;      // for statusbar update
                                charsLeft -= (ushort)(6 + dataLength);
                                ii += (ushort)(6 + dataLength);
                                while (charsLeft > 0 && input[ii] != ':')		// look for the beginning of the next record
                                {
                                    charsLeft--;
                                    ii++;
                                }
                            }

                            if (!bReadFile)      // complete record ... parse it
                            {
                                offAddr = ((uint)TempBuffer[baseIndex + 2] << 8) + TempBuffer[baseIndex + 3];
                                cSumField += ((byte)(offAddr & 0xFF));
                                cSumField += ((byte)(offAddr >> 8));
                                recordType = (CANEnums.FILE_RECORD_TYPE)TempBuffer[baseIndex + 4];//Get RecordType
                                cSumField += ((byte)recordType);
                                // The checksum includes the trailing checksum byte, so a correct
                                // record sums to 0 mod 256.
                                for (numWrites = 0; numWrites <= dataLength; numWrites++)
                                {
                                    dataBuff[numWrites] = TempBuffer[baseIndex + numWrites + 5];
                                    cSumField += dataBuff[numWrites];
                                }

                                if (cSumField != 0)
                                {
                                    PrintOutput(string.Format("INVALID CHECKSUM at Offset Address :0x{0:X}", offAddr));
                                    valid = false;
                                }
                                numWrites = 0; numLoops = 0; dataIndex = 0; numData = 0;
                                switch (recordType)
                                {
                                    case CANEnums.FILE_RECORD_TYPE.DATA_RECORD:
                                        {
                                            // Frames are 8 bytes, with the remainder in a final
                                            // short frame. Example: 13 bytes gives one 8-byte and
                                            // one 5-byte frame.
                                            ulong numFullWrites = dataLength / 8;
                                            int anyIncompleteWrites;
                                            if (dataLength % 8 > 0)
                                                anyIncompleteWrites = 1;
                                            else
                                                anyIncompleteWrites = 0;
                                            ushort numTotalWrites = (ushort)((long)numFullWrites + anyIncompleteWrites);
                                            transferCnt = 0;
                                            bContinueParse = true;

                                            // Send address data
                                            if ((baseAddr + offAddr) != prevAddr)
                                            {
                                                prevAddr = baseAddr + offAddr;

                                                messageCAN_ID[numWrites] = BaseID + 0x202;
                                                messageLen[numWrites] = 0x04;

                                                // ARM addresses are sent unhalved, in little-endian
                                                // order. Example: base 0x60000000 plus offset 0x0100
                                                // sends 00 01 00 60.
                                                msgPayload[numWrites, 0] = (byte)(prevAddr & 0xff);
                                                msgPayload[numWrites, 1] = (byte)((prevAddr & 0xff00) >> 8);
                                                msgPayload[numWrites, 2] = (byte)((prevAddr & 0xff0000) >> 16);
                                                msgPayload[numWrites, 3] = (byte)((prevAddr & 0xff000000) >> 24);

                                                valLength[numWrites] = 1;
                                                chkValues[numWrites, 0] = 0xAC;
                                                numWrites++;
                                            }

                                            // write data (validated)
                                            for (numLoops = 0; numLoops < numTotalWrites; numLoops++)
                                            {
                                                messageCAN_ID[numWrites] = BaseID + 0x203;

                                                if (dataIndex + 8 <= dataLength)
                                                    messageLen[numWrites] = 8;
                                                else
                                                    messageLen[numWrites] = (byte)(dataLength - dataIndex);

                                                for (numData = 0; numData < messageLen[numWrites]; numData++)
                                                {
                                                    msgPayload[numWrites, numData] = dataBuff[dataIndex];
                                                    dataIndex++;
                                                }

                                                valLength[numWrites] = 1;
                                                chkValues[numWrites, 0] = 0xAC;
                                                numWrites++;
                                            }

                                            transferCnt = (sbyte)numWrites;
                                            // Advances prevAddr past this record, so a following
                                            // contiguous record skips its address frame.
                                            prevAddr += dataLength;
                                            break;
                                        }

                                    case CANEnums.FILE_RECORD_TYPE.END_OF_FILE:
                                        if (_logCANMsgs)
                                        {
                                            PrintOutput("01 - END_OF_FILE");
                                        }
                                        bContinueParse = true;
                                        // Queues the empty end request at +0x204 and then the
                                        // verify request at +0x205, or +0x206 for GTD_SBL1_5. Both
                                        // must be acknowledged.
                                        messageCAN_ID[numWrites] = BaseID + 0x204;
                                        for (numLoops = 0; numLoops < 2; numLoops++)
                                        {
                                            messageLen[numWrites] = 0x00;
                                            valLength[numWrites] = 1;
                                            chkValues[numWrites, 0] = 0xAC;
                                            numWrites++;
                                            messageCAN_ID[numWrites] = BaseID + 0x205 + (Board == SystemBoardIDType.GTD_SBL1_5 ? 1 : 0);
                                        }
                                        transferCnt = (sbyte)numWrites;
                                        EOFFlag = true;
                                        break;

                                    case CANEnums.FILE_RECORD_TYPE.EXTENDED_SEG_ADDRESS:
                                        if (_logCANMsgs)
                                        {
                                            PrintOutput("02 - EXTENDED_SEG_ADDRESS");
                                        }
                                        bContinueParse = false;
                                        break;

                                    case CANEnums.FILE_RECORD_TYPE.START_SEG_ADDRESS:
                                        if (_logCANMsgs)
                                        {
                                            PrintOutput("03 - START_SEG_ADDRESS");
                                        }
                                        bContinueParse = false;
                                        break;

                                    case CANEnums.FILE_RECORD_TYPE.EXTENDED_LINEAR_ADDRESS:         // write linear address
                                        if (_logCANMsgs)
                                        {
                                            PrintOutput("04 - EXTENDED_LINEAR_ADDRESS");
                                        }

                                        // Replaces the default base with the two data bytes
                                        // shifted into the upper 16 bits. Example: data 00 08
                                        // gives 0x00080000.
                                        baseAddr = dataBuff[0];
                                        baseAddr = baseAddr << 8;
                                        baseAddr += dataBuff[1];
                                        baseAddr = baseAddr << 16;

                                        if (_logCANMsgs)
                                        {
                                            PrintOutput(string.Format("X Base Addr : {0:X}, Offset Addr : {1:X}, Address : {2:X}, BufferIndex : {3:X}, Address Detla : {4:X}", baseAddr, offAddr, prevAddr, ii, prevAddr - lastAddr));
                                        }
                                        bContinueParse = false;
                                        break;

                                    case CANEnums.FILE_RECORD_TYPE.START_LINEAR_ADDRESS:
                                        if (_logCANMsgs)
                                        {
                                            PrintOutput("05 - START_LINEAR_ADDRESS");
                                        }
                                        bContinueParse = false;
                                        break;

                                    default:
                                        // An unknown record type ends the parse without sending
                                        // the end or verify frames.
                                        EOFFlag = true;
                                        break;
                                }

                                lastAddr = prevAddr;

                                if (bContinueParse)      // retrieved a good record, write the CAN messages collected from it
                                {
                                    for (numWrites = 0; numWrites < transferCnt && valid; numWrites++)
                                    {
                                        // The reply id is CANId plus the request's offset,
                                        // recovered with the 0x3FF mask because every base id has
                                        // its low 10 bits clear.
                                        messageRspCAN_ID[numWrites] = CANId + (messageCAN_ID[numWrites] & 0x3FF);
                                        valid = WriteAndValProgMsg(messageCAN_ID[numWrites], GetByteArray(msgPayload, numWrites), messageLen[numWrites],
                                                                   ref messageRspCAN_ID[numWrites], GetByteArray(returnData, numWrites), ref returnDataLen[numWrites], valLength[numWrites], GetByteArray(chkValues, numWrites));
                                        if (_logCANMsgs)
                                        {
                                            PrintOutput(string.Format("CAN ID: {0:X2}, Data: {1}", messageCAN_ID[numWrites], ConvertByteArraytoString(GetByteArray(msgPayload, numWrites))));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    lastAddr = prevAddr;
                }
                while (valid && !EOFFlag);
                if (!valid)
                {
                    // After a failure, a single unvalidated abort request is sent to +0x204 before
                    // false is returned.
                    messageRspCAN_ID[0] = CANId + 0x204;		// Abort programming
                    WriteProgMsg(BaseID + 0x204, GetByteArray(msgPayload, 0), 0x00,
                                 ref messageRspCAN_ID[0], GetByteArray(returnData, 0), ref returnDataLen[0]);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (_logCANMsgs)
                {
                    PrintOutput(string.Format("Exiting ParseARMBexFile : Programming Board : {0}", Board));
                }
            }
            return valid;

        }
    }
}
