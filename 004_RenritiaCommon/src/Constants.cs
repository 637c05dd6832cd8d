/*
 * Holds shared string and number constants: window captions and progress messages, CAN device
 * names and error text, hardware module names, "by ..." labels naming where a change came from,
 * and trace prefixes with method-name strings. Being const, each value is compiled into every
 * assembly that uses it, so changing one means rebuilding those callers.
 */
using System;

namespace Renritia.Common
{
	public class Constants
	{
		// Product Shield constants
		public const string PRODUCTSHIELD_FRESHTEMP = "ProductShieldFreshTemp";

		// Fill byte of an erased PC card image
		public const byte BYTE_FF = 0xFF;

		public const string EXTRACTION_DATE = "Extraction Date";
		public const string EXTRACTION_TIME = "Extraction Time";

		// BrirorenView Change - File Loading
		public const string TRUVIEW_FILE_LOAD_CAPTION = "File Loading";
		/// <summary>
		/// Message code for a progress update; the negative codes below are separate states, each
		/// paired with the text that follows it.
		/// </summary>
		public const int TRUVIEW_USERMSG_UPD_MSG = 1040;
		/// <summary>
		/// Paired with TRUVIEW_MSG_PROCESSING_DOWNLOAD; the values -1 and -2 keep these states
		/// apart from the positive message code above.
		/// </summary>
		public const int TRUVIEW_USERMSG_PROCESSING_DOWNLOAD = -1;
		public const string TRUVIEW_MSG_PROCESSING_DOWNLOAD = "Processing download...";
		public const int TRUVIEW_USERMSG_CREATING_DISPLAY = -2;
		public const string TRUVIEW_MSG_CREATING_DISPLAY = "Creating download display...";
		// BrirorenView Change - File Loading

		// Blank Model Constants
		public const string BLANKMODEL_TEXT = "BLANKMODEL";
		/// <summary>
		/// A fixed-width run of spaces used as the model number of a blank model, paired with
		/// BLANKMODEL_TEXT.
		/// </summary>
		public const string BLANKMODEL_NUMBER = "            ";
        /// <summary>
        /// Upper limit on set files; as a plain int, nothing in this class enforces it.
        /// </summary>
        public const int MAX_SET_FILES_ALLOWED = 25;

		// CAN Device Constants 26-04-2022
		public const string CAN_KAVSER = "KVASER";
		/// <summary>
		/// The constant name CAN_KAVSER is spelled differently from its value KVASER, so search for
		/// the name and the value separately.
		/// </summary>
		public const string CAN_PCAN = "PCAN_USB";
		public const string NO_CAN_DEVICE_FOUND = "No CAN Device Found";
		/// <summary>
		/// The two literals joined by + form a constant expression, so the compiler folds them into
		/// one string.
		/// </summary>
		public const string CAN_MODEL_NOT_SUPPORTED = "Connection Type is set to CAN. The current model is not supported by CAN. " +
													  "See PC setup to change the Connection Type to Serial.";

        // Common application model constants
        public const string INPUTMODULE2 = "Input Module 2";
        public const string INPUTMODULE1 = "Input Module 1";

        /// <summary>
        /// Numbered module names are listed from the highest number down within each group; the
        /// numeral is part of the text, so each number needs its own constant.
        /// </summary>
        public const string OUTPUTMODULE2 = "Output Module 2";
        public const string OUTPUTMODULE1 = "Output Module 1";

        public const string NDTPDISPLAY = "NDTP Display";
        public const string STANDARDTRAILERDISPLAY = "Standard Trailer Display";
        public const string REMOTEDISPLAY1 = "Remote Display 1";
        /// <summary>
        /// This value spells "control" in lower case, unlike modules 1 to 3, and exact string
        /// comparisons see that difference.
        /// </summary>
        public const string SINGLESTEPPERMODULE4 = "Single Stepper Motor control Module 4";
        public const string REMOTEDISPLAY2 = "Remote Display 2";
        public const string GRAPHICALTRAILERDISPLAY = "Graphical Trailer Display Module";
        public const string SINGLESTEPPERMODULE3 = "Single Stepper Motor Control Module 3";
        public const string SINGLESTEPPERMODULE2 = "Single Stepper Motor Control Module 2";
        public const string SINGLESTEPPERMODULE1 = "Single Stepper Motor Control Module 1";
        /// <summary>
        /// The Tri/Dual labels use a slash, while the Tri-Stepper names further down use a hyphen
        /// and are separate values.
        /// </summary>
        public const string DUALSTEPPERMODULE4 = "Tri/Dual Stepper Motor Control Module 4";
        public const string DUALSTEPPERMODULE3 = "Tri/Dual Stepper Motor Control Module 3";
        public const string DUALSTEPPERMODULE2 = "Tri/Dual Stepper Motor Control Module 2";
        public const string DUALSTEPPERMODULE1 = "Tri/Dual Stepper Motor Control Module 1";

        public const string CONTACTORMODULE4 = "Contactor Control Module 4";
        public const string CONTACTORMODULE3 = "Contactor Control Module 3";
        public const string CONTACTORMODULE2 = "Contactor Control Module 2";
        public const string CONTACTORMODULE1 = "Contactor Control Module 1";

        /// <summary>
        /// Bridge modules 3 and 4 carry the WIFI suffix, while bridges 1 and 2 do not.
        /// </summary>
        public const string CANBRIDGEWIFIMODULE4 = "CAN Bridge Module 4 WIFI";
        public const string CANBRIDGEWIFIMODULE3 = "CAN Bridge Module 3 WIFI";

        public const string CANBRIDGEMODULE2 = "CAN Bridge Module 2";
        public const string CANBRIDGEMODULE1 = "CAN Bridge Module 1";
        public const string MAINMICROMODULE = "Main Micro Module";
        public const string MCAMAINMODULE = "MCA Main Module";
        public const string MSM2MAINMODULE = "MSM2 Main Module";

        public const string TRUCKPOWERCONTROL = "Truck Power Control";
        public const string MSM2INPUTMODULE = "MSM2 Input Module";
        public const string MSM1INPUTMODULE = "MSM1 Input Module";
        public const string MAINCONTROLASSEMBLY = "Main Control Assembly Input";
        /// <summary>
        /// One bootloader label is shared by MCA and MSM, and the next one is for MSM2 alone.
        /// </summary>
        public const string MCAMSMBOOTLOADER = "MCA/MSM BootLoader";

        public const string MSM2BOOTLOADER = "MSM2 BootLoader";
        public const string STEPPERINPUTOUTPUT = "Stepper Input/Output";

        public const string TRISTEPPERMODULE4 = "Tri-Stepper Module 4";
        public const string TRISTEPPERMODULE3 = "Tri-Stepper Module 3";
        public const string TRISTEPPERMODULE2 = "Tri-Stepper Module 2";
        public const string TRISTEPPERMODULE1 = "Tri-Stepper Module 1";

        /// <summary>
        /// The hardware, software and firmware labels for the EES module differ only in their last
        /// word.
        /// </summary>
        public const string EESMODULEHARDWARE = "EES Module Hardware";
        public const string EESMODULESOFTWARE = "EES Module Software";
        public const string EESMODULEFIRMWARE = "EES Module Firmware";

        /// <summary>
        /// The same label in two units, with the unit in parentheses: inches of water and
        /// kilopascals.
        /// </summary>
        public const string ESBP_InH2O = "ESBP(InH2O)";
        public const string ESBP_Kpa = "ESBP(kPa)";

        // End of model constants

        public const string NoSource = ""; /* NOT DEFINED */
        /// <summary>
        /// Source labels all begin with "by " followed by the origin in capitals, except SelbeRel,
        /// which keeps its mixed case.
        /// </summary>
        public const string DisplayHighTier = "by DISPLAY High Tier";
        public const string DisplayLowTier = "by DISPLAY Low Tier";
        public const string InputBoard1 = "by INPUT Board 1";
        public const string InputBoard2 = "by INPUT Board 2";
        public const string OutputBoard1 = "by OUTPUT Board 1";
        public const string OutputBoard2 = "by OUTPUT Board 2";
        public const string StepperBoard1 = "by STEPPER Board 1";
        public const string StepperBoard2 = "by STEPPER Board 2";
        public const string SelbeRel = "by SelbeRel"; /* PC APP */
        public const string AnonymousPCApp = "by ANONYMOUS PC APP";
        public const string USBFLASH = "by USB FLASH";
        public const string SATELLITE = "by TELEMATICS"; /* UPDATED FROM SAT TO TELEMATICS */
        public const string DATARECORDER = "by DATA RECORDER";
        public const string MONITORPCAPP = "by MONITOR (PC APP)"; /* Transit PC App with Monitor interface */
        public const string ZENITHSIMULATOR = "by ZENITH SIMULATOR"; /* Zenith Simulator Tool */
        public const string INTELLISET = "by INTELLISET"; /* Customer tool Intelliset on the 1939 Port */
        public const string MANUFACTURING = "by MANUFACTURING"; /* Manufacturing -> Trailer Upd/Sensor Cal */

        /// <summary>
        /// Remote panel sources share the "by DISPLAY" prefix with the high and low tier labels.
        /// </summary>
        public const string REMOTEPANEL1 = "by DISPLAY Remote Panel 1";
        public const string REMOTEPANEL2 = "by DISPLAY Remote Panel 2";

        public const string COMMDEVICE = "by COMM Device";
        public const string RESTOREPREV = "by Restore Previous";

        // Trace prefixes and the PC card download window's method names
        public const string ENTER = "Enter: ";
        /// <summary>
        /// Same text as AuditHandler.ENTER and AuditHandler.EXIT; the two copies are separate
        /// constants, so changing one does not change the other.
        /// </summary>
        public const string EXIT = "Exit: ";
        /// <summary>
        /// Plain text copies of method names, so renaming a method leaves these unchanged; they
        /// must be edited by hand to match.
        /// </summary>
        public const string DATARECORDERDOWNLOAD = "PCCardDownload";
        public const string DATARECORDERDOWNLOAD_LOAD = "PCCardDownload_Load";
        public const string SHOWSAVEDIALOG = "ShowSaveDialog";
        public const string TRIPCHANGED = "TripChanged";
        public const string DOWNLOADBYDATE = "DownLoadByDate";
        public const string LOCALIZE = "Localize";
        public const string BTNDOWNLOAD_CLICK = "btnDownload_Click";
        public const string BTNCLOSE_CLICK = "btnClose_Click";
        public const string RBBYDATE_CHECKEDCHANGED = "rbByDate_CheckedChanged";
        public const string RBBYTRIP_CHECKEDCHANGED = "rbByTrip_CheckedChanged";
        public const string RBALLDATA_CHECKEDCHANGED = "rbAllData_CheckedChanged";
        public const string RBLAST30DAYS_CHECKEDCHANGED = "rbLast30days_CheckedChanged";
        public const string RBSINCELASTDOWNLOADEVENT_CHECKEDCHANGED = "rbSinceLastDownloadEvent_CheckedChanged";
        public const string CMBTRIPSTARTS_SELECTEDINDEXCHANGED = "cmbTripStarts_SelectedIndexChanged";
	}
}
