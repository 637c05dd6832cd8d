#region Using Directives
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Configuration;
using System.Diagnostics;
using System.Management;
using System.Runtime.InteropServices;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.Driver;
#endregion
//--------------------------------------------------------------------------

namespace Renritia.DataLink
{
    /// <summary>
    /// Implements body for functions declared in IOfflinedevice interface for PCMCIA devices
    /// </summary>
    public class PCMIADevice : BaseOfflineDevice
    {
        #region Constant Members
        /// <summary>
        /// Card image addresses are byte offsets into fileBuffer, and header segment:offset pairs
        /// resolve as (segment &lt;&lt; 16) + offset. So segment 2 gives 0x20000 (CA_SSADDR) and
        /// segment 3 gives 0x30000 (CA_MAINTADDR), which is where the create routines place the
        /// setup and maintenance prefixes.
        /// </summary>
        const long CA_FAKE_APP = 0x1000;
        const long CA_SYSTEM_PREP = 0x10000;
        const long CA_BOOT_PROGRAM = 0x60000;
        const long CA_EXTENDED = 0x80000;
        const long CA_APPLICATION = 0x180000;
        const long CA_SSADDR = 0x20000;
        const long CA_MAINTADDR = 0x30000;
        const long CA_SSADDR2 = 0x40000;
        const long CA_DOTSETADDR = 0x50000;
        /// <summary>
        /// Native slot numbers 0 and 1 are probed; the USB-attached reader is reported with slot
        /// number 5 instead, outside this range.
        /// </summary>
        private const int PCMISLOTS_NOS = 2;
        /// <summary>
        /// Equals 0x400000, the same literal EvaluateCard passes as the second argument to
        /// MCESetCardDetail.
        /// </summary>
        const int PC_SECTOR_SIZE = 4194304; // This can't change really, it's kept 
        // in as a variable only to be managed at one location.
        const int MAX_TRIP_STARTS = 150;
        const int MAX_PC_EXTRACTIONS = 256;
        /// <summary>
        /// Must equal the length of strLoggingInterval; any stored interval index at or above it is
        /// clamped to 0 before that array is indexed.
        /// </summary>
        const int NUM_INTERVAL_SELECTIONS = 8;
        #endregion

        #region Constants
        private const int CARD_OK = 0;
        private const int CARD_ERROR = 1;
        #endregion
        #region Enumerations

        /// <summary>
        /// Numeric values match the case labels accepted by PCCardModelToIndex, i.e. the raw model
        /// byte kept in a card's cfgHdr.nUnitModelType. Declaration order is not numeric order.
        /// DEFAULT_MODEL reuses 0, so it and MAXIMA_II are the same value and cannot be told apart
        /// after a cast.
        /// </summary>
        public enum PCModelNumberType
        {
            MAXIMA_II = 0,
            MAXIMA_ELECTRIC = 1,
            MULTI_TEMP_2C = 2,
            MULTI_TEMP_3C = 3,
            ULTIMA_II = 4,
            ULTRA_404A = 5,
            ULTRA_R22 = 6,
            ULTRA_XL_404A = 7,
            ULTRA_XL_R22 = 8,
            EXTRA_404A = 9,
            EXTRA_404A_1 = 10,
            EXTRA_R22 = 11,
            EXTRA_R22_1 = 12,
            ULTIMA_XTC = 13,
            ULTRA_XTC = 14,
            ULTIMA_XTC_TIER_2 = 15,
            ULTRA_XTC_TIER_2 = 16,
            ULTIMA_GOLD = 255,
            EXTRA_404B = 21,
            NAO_MULTI_TEMP_2C = 17,
            NAO_MULTI_TEMP_3C = 18,
            NAO_MULTI_TEMP_2C_REPLACEMENT = 50,
            NAO_MULTI_TEMP_3C_REPLACEMENT = 51,
            ULTRA_XTC_S = 20,
            ULTIMA_XTC_U = 19,
            ULTRA_XTC_SA = 23,
            ULTIMA_XTC_UA = 22,
            ULTRA_XTC_TIER_4 = 25,
            ULTRA_X2_TIER_4 = 26,
            ULTIMA_XTC_TIER_4 = 27,
            ULTIMA_X2_TIER_4 = 28,
            NAV_VECTOR_ST = 29,
            NAV_VECTOR_ST1 = 30,
            NAV_VECTOR_MT2 = 39,
            NAV_VECTOR_MT3 = 40,
            TOR_ROAD = 33,
            TOR_STANDBY = 34,
            NAV_VECTOR_EL = 35,
            ULTRA_X3_4 = 36,
            ULTIMA_X3_4 = 37,
            TOR_NO_EL = 38,
            NAV_VECTOR_MT2_NEW = 31,
            NAV_VECTOR_MT3_NEW = 32,
            ULTRA_X2_TIER4_PWM = 41,
            ULTIMA_X2_TIER4_PWM = 42,
            ULTRA_X2_TIER4_PWM_FUT = 43,
            ULTIMA_X2_TIER4_PWM_FUT = 44,
            MAXIMA_II_UNIT_R452A = 52,
            MAXIMA_II_ELEC_UNIT_R452A = 53,
            MULTI_TEMP_2C_UNIT_R452A = 54,
            MULTI_TEMP_3C_UNIT_R452A = 55,
            TORNADO_DIESEL_ONLY_UNIT_R452A = 56,
            TORNADO_UNIT_R452A = 57,
            TORNADO_ELEC_UNIT_R452A = 58,
            MULTI_TEMP_2C_ELEC_UNIT_R452A = 59,
            MULTI_TEMP_3C_ELEC_UNIT_R452A = 60,

            DEFAULT_MODEL = 0,
        };

        #endregion
        #region Structures
        /// <summary>
        /// Packs to 8 bytes (2+2+3+1), the size ParseInputFileBuffer hard-codes and nHdrSize is
        /// expected to hold. The three version bytes therefore sit at image offsets 4 to 6, which
        /// CreateMainCardHeader reuses when they are not all zero.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct struct_MainCardHeader
        {
            public ushort nHdrSize;
            public ushort nCardType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] nVersionNum;
            /// <summary>
            /// Wrapped byte sum of the seven header bytes before it, as computed by
            /// CreateMainCardHeader.
            /// </summary>
            public byte nChecksum;
        }
        /// <summary>
        /// Packs to 10 bytes; unlike the other sub-headers its Size is 32-bit. It appears three
        /// times in each half of struct_ProgCfgCardHeader.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct struct_DataHeader
        {
            public ushort Offset;
            public ushort Segment;
            public uint Size;
            public byte nChecksum;
            public byte spare;
        }
        /// <summary>
        /// Packs to 8 bytes. CreateSmartSetCardHeader points it at segment 2, offset 0 (0x20000),
        /// and nUnitModelType holds the raw model byte that GetModelId translates with
        /// PCCardModelToIndex.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct struct_CfgHeader
        {
            public ushort Offset;
            public ushort Segment;
            public ushort Size;
            public byte nChecksum;
            public byte nUnitModelType;
        }
        /// <summary>
        /// Packs to 8 bytes. The create routines point it at segment 3 (0x30000) with Size 8, and
        /// ValidateSmartSetData reads its Size together with cfgHdr.Size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct struct_MaintInfoHeader
        {
            public ushort Offset;
            public ushort Segment;
            public ushort Size;
            public byte nChecksum;
            public byte nUnused;
        }
        /// <summary>
        /// Packs to 8 bytes; CreateSmartSetCardBuffer points the first copy at segment 5 (0x50000,
        /// the CA_DOTSETADDR value) with Size 0, but only on an instance's first build.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct struct_DotSetInfoHeader
        {
            public ushort Offset;
            public ushort Segment;
            public ushort Size;
            public byte nChecksum;
            public byte nUnused;
        }
        /// <summary>
        /// Packs to 8 bytes, the same shape as the maintenance and dot-set headers.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct struct_CfgHeader2
        {
            public ushort Offset;
            public ushort Segment;
            public ushort Size;
            public byte nChecksum;
            public byte nUnused;
        }
        /// <summary>
        /// Three 3-byte version triples plus a spare byte, 10 bytes in all; ParseProgramCard reads
        /// ProgramVersNum from the second header set.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct struct_ProgVersInfo
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] BootVersNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] FlashVersNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] ProgramVersNum;
            public byte spare;
        }

        /// <summary>
        /// Lies at image offset 8 and packs to 160 bytes: 72 bytes of headers, a 16-byte filler,
        /// then a second 72-byte set with the same fields. It therefore ends at offset 168, the
        /// byte WriteFileToDevice and ParseProgramCard use for the family value. The create
        /// routines keep cfgHdr2 and maintHdr2 equal to the first copies.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct struct_ProgCfgCardHeader
        {
            public struct_DataHeader progHdr;
            public struct_CfgHeader cfgHdr;
            public struct_MaintInfoHeader maintHdr;
            public struct_DotSetInfoHeader dotSetHdr;
            public struct_CfgHeader2 cfg2Hdr;
            public struct_DataHeader extpgmHdr;
            public struct_DataHeader bootpgmHdr;
            public struct_ProgVersInfo progverHdr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] filler;

            /// <summary>
            /// The second set starts at byte 88 of this struct, which is image offset 96.
            /// </summary>
            public struct_DataHeader progHdr2;
            public struct_CfgHeader cfgHdr2;
            public struct_MaintInfoHeader maintHdr2;
            public struct_DotSetInfoHeader dotSetHdr2;
            public struct_CfgHeader2 cfg2Hdr2;
            public struct_DataHeader extpgmHdr2;
            public struct_DataHeader bootpgmHdr2;
            public struct_ProgVersInfo progverHdr2;
        }

        /// <summary>
        /// Packs to 6 bytes and sits right after the 8-byte main header on extraction cards. Its
        /// segment:offset pair locates the first upload header: CreateExtractionCardHeader's
        /// segment 2, offset 0 means 0x20000, and a resolved value of 0 means the card holds no
        /// extractions.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct struct_ExtMainHeader
        {
            public ushort nMaxExtractions;
            public ushort OffsetFirstExt;
            public ushort SegmentFirstExt;
        }
        /// <summary>
        /// Packs to 14 bytes. Upload headers lie back to back from the first-extraction address,
        /// and CheckSum is the wrapped byte sum of the first 12 bytes (every field before
        /// CheckSum). DataAreaSegment and DataAreaOffset locate DataLen bytes of extraction data in
        /// the image.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct struct_ExtUpLoadHeader
        {
            public uint DateTimeInSeconds;
            public uint DataLen;
            public ushort DataAreaOffset;
            public ushort DataAreaSegment;
            public byte CheckSum;
            public byte Spare;
        }

        /// <summary>
        /// Stores option information
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct OptionCardHeaderType
        {
            /// <summary>
            /// The whole header packs to 8 bytes. ParseOptionCard reads firstInstallLocOffset and
            /// firstInstallLocSegment straight from image bytes 4 to 7 after the main header rather
            /// than from the unpacked struct.
            /// </summary>
            public ushort optionType;
            public ushort maxInstalls;
            public ushort firstInstallLocOffset;
            public ushort firstInstallLocSegment;
        }

        /// <summary>
        /// Structure to hold Option Data
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct OptionInfoType
        {
            /// <summary>
            /// Time
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] timeOfDay;

            /// <summary>
            /// Controller Serial Number
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] ctlrSerialNumber;

            /// <summary>
            /// Trailer ID
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public byte[] trailerID;

            /// <summary>
            /// SerailNum
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
            public byte[] serialNum;

            /// <summary>
            /// Sequential Number
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] sequenceNumber;

            /// <summary>
            /// Checksum
            /// </summary>
            public byte checksum;
        }
        #endregion

        #region Class Members
        /// <summary>
        /// Once true it stays true for the life of the instance. CreateSmartSetCardBuffer writes
        /// the dot-set header defaults only while it is false and then sets it. CreateSmartSetCard
        /// sets it before building, so that path never writes them.
        /// </summary>
        private bool isCreateCard = false;
        /// <summary>
        /// Collects every chunk copied out of extraction data areas by ParseExtractionFile; it is
        /// cleared at the start of each parse, so it holds only the last card's chunks.
        /// </summary>
        private List<byte[]> listByteArray = new List<byte[]>();
        /// <summary>
        /// Indexed by the interval byte found in extraction records; it has eight entries, matching
        /// NUM_INTERVAL_SELECTIONS, so index 5 reads "1 Hour".
        /// </summary>
        string[] strLoggingInterval = { "2 Minutes", "5 Minutes", "10 Minutes", "15 Minutes", "30 Minutes", "1 Hour", "2 Hours", "4 Hours" };

        /// <summary>
        /// Set from the extraction main header in ParseExtractionFile. It serves both as the bound
        /// on headers scanned and as the limit on valid extractions accepted.
        /// </summary>
        private ushort maxExtractions = 0;
        /// <summary>
        /// Kept per instance because WriteFileToDevice reads objBEXProcess.family after
        /// ValidateBexFile and Process (through SetProgramCardDeviceBuffer) have run on this same
        /// object.
        /// </summary>
        private BEXProcess objBEXProcess = new BEXProcess();

        /// <summary>
        /// Written as a side effect of EvaluateCard and EvaluateCard_Omni and copied into each
        /// DeviceInfo by GetConnectedDevices, so it must be read right after the same card's
        /// evaluation.
        /// </summary>
        private bool isWriteProtected = false;

        /// <summary>
        /// Full path of the external command-line executable in the application startup folder;
        /// every USB-reader operation starts it with that folder as working directory.
        /// </summary>
        private string strCSMExecutable;
        /// <summary>
        /// Number of RefreshConnectedDevicesList calls between forced garbage collections; both
        /// constructors overwrite it from configuration.
        /// </summary>
        private int iNumOfSecondsforGC = 60;
        #endregion

        #region Properties
        /// <summary>
        /// Gets / Sets number of maximum extraction count
        /// </summary>
        public ushort MaxExtractions
        {
            get { return maxExtractions; }
            set { maxExtractions = value; }
        }

        /// <summary>
        /// Static, so one instance's result is visible through every instance. WriteFileToDevice
        /// clears it on entry and sets it only when the setup sections cannot be written.
        /// </summary>
        public static bool IsIntellisetSizeMore32K
        {
            get { return isIntellisetSizeMore32K; }
            set { isIntellisetSizeMore32K = value; }
        }

        private static bool isIntellisetSizeMore32K = false;
        #endregion

        #region CTOR

        public PCMIADevice()
        {
            // The app setting TIME_FOR_PCCARD_GCCOLLECT must be present and numeric. A missing key
            // makes ToString throw NullReferenceException and a non-numeric value makes
            // Convert.ToInt32 throw FormatException, so construction fails.
            strCSMExecutable = Application.StartupPath + Path.DirectorySeparatorChar + "CSMCommand.exe";
            this.iNumOfSecondsforGC = Convert.ToInt32(ConfigurationManager.AppSettings["TIME_FOR_PCCARD_GCCOLLECT"].ToString());
        }

        /// <summary>
        /// Enables the USB-folder branch of WriteToDevice; only the second constructor sets it.
        /// </summary>
        private bool _isAdvanceUSBOperation = false;
        public PCMIADevice(bool isAdvanceUSBOperation)
        {
            strCSMExecutable = Application.StartupPath + Path.DirectorySeparatorChar + "CSMCommand.exe";
            this.iNumOfSecondsforGC = Convert.ToInt32(ConfigurationManager.AppSettings["TIME_FOR_PCCARD_GCCOLLECT"].ToString());
            this._isAdvanceUSBOperation = isAdvanceUSBOperation;
        }

        #endregion

        #region Overridden methods
        /// <summary>
        /// Static call counter shared by all instances; RefreshConnectedDevicesList increments it
        /// and resets it to 0 after forcing a collection.
        /// </summary>
        static int iCount = 0;
        public static List<DeviceInfo> lstPCCardDevice = new List<DeviceInfo>();

        /// <summary>
        /// Function returns list of PCMIA devices attached
        /// </summary>
        public override List<DeviceInfo> GetConnectedDevices()
        {
            List<DeviceInfo> slotNoList = new List<DeviceInfo>();
            byte i = 0;

            // PCOperInitalization returns false on systems that define ProgramFiles(x86) or lack
            // the native library. In that case the native slots are skipped and only the USB scan
            // below can add devices.
            if (PCOperInitalization())
            {

                for (i = 0; i < PCMISLOTS_NOS; i++)
                {
                    // MCEInserted is checked first, so EvaluateCard, which also refreshes
                    // isWriteProtected, runs only for an occupied slot; the flag copied below
                    // therefore belongs to this slot.
                    if (MCELIBWrapper.MCEInserted(i) && EvaluateCard(i))
                    {
                        DeviceInfo deviceObj = new DeviceInfo();
                        // Display names are 1-based, so slot 0 becomes "..._1". A new Guid is
                        // issued on every enumeration, so the TEMP file names built from deviceID
                        // differ between calls for the same card.
                        deviceObj.deviceName = Renritia.Common.Resources.ControlResource.OfflineStorageDevice_tnPCMCIA + "_" + (i + 1).ToString();
                        deviceObj.deviceID = Guid.NewGuid();
                        deviceObj.slotNo = i;
                        deviceObj.deviceType = enum_OfflineDevice.PCMCIA;
                        deviceObj.isWriteProtected = isWriteProtected;
                        slotNoList.Add(deviceObj);
                    }
                }
            }

            // Any WMI or evaluation failure in this block is swallowed, so the method still
            // returns whatever native slots were already found.
            try
            {
                ManagementClass wmi = new ManagementClass("Win32_Diskdrive");
                ManagementObjectCollection disksDrive = wmi.GetInstances();

                foreach (ManagementObject disks in disksDrive)
                {
                    if (disks["InterfaceType"] != null && disks["MediaType"] != null)
                    {
                        bool cnd = false;
                        // On Windows major version 6 the MediaType text is compared upper-cased;
                        // on other versions it must match the tab-containing text exactly.
                        if (Environment.OSVersion.Version.Major == 6)
                        {
                            if (disks["InterfaceType"].ToString() == "USB" && disks["MediaType"].ToString().ToUpper() == "REMOVABLE MEDIA")
                            {
                                cnd = true;
                            }
                        }
                        else
                        {
                            if (disks["InterfaceType"].ToString() == "USB" && disks["MediaType"].ToString() == "Removable media other than\tfloppy")
                            {
                                cnd = true;
                            }
                        }

                        if (cnd)
                        {
                            // Only disks whose Caption contains the reader's identifying text
                            // count. The reader gets the fixed slot number 5, but WriteToDevice,
                            // ReadFileFromDevice and RepairAttributeMemory route it by device name
                            // before any native call uses slotNo.
                            if (disks["Caption"].ToString().Contains("CSM GmbH"))
                            {
                                i = 5;
                                // EvaluateCard_Omni runs the external tool and reads its status
                                // file; it also updates isWriteProtected, which is copied just
                                // below.
                                if (EvaluateCard_Omni())
                                {
                                    DeviceInfo deviceObj = new DeviceInfo();
                                    deviceObj.deviceName = Renritia.Common.Resources.ControlResource.OfflineStorageDevice_tnOmniPCMCIA;
                                    deviceObj.deviceID = Guid.NewGuid();
                                    deviceObj.slotNo = i;
                                    deviceObj.deviceType = enum_OfflineDevice.PCMCIA;
                                    deviceObj.isWriteProtected = isWriteProtected;
                                    slotNoList.Add(deviceObj);
                                }

                            }
                        }
                    }
                }

            }
            catch (Exception)
            {
            }

            return slotNoList;
        }

        public override int RefreshConnectedDevicesList()
        {
            byte i = 0;
            int iDeviceCnt = 0;

            // Counts calls, not elapsed time. With TIME_FOR_PCCARD_GCCOLLECT set to 60, the 60th
            // call across all instances forces GC.Collect and resets the counter.
            iCount++;

            /* Not required in OS other than XP because in newer OS driver will take card on the fly*/
            if (Environment.GetEnvironmentVariable("ProgramFiles(x86)") == null)
            {
                // Native slots are counted only when ProgramFiles(x86) is undefined, which holds
                // on 32-bit Windows. Elsewhere, and when the native library throws, native slots
                // add nothing to the count.
                try
                {
                    for (i = 0; i < PCMISLOTS_NOS; i++)
                    {
                        if (MCELIBWrapper.MCEInserted(i))
                            iDeviceCnt = iDeviceCnt + 1;
                    }
                }
                catch (Exception)
                {
                }
            }

            // Unlike in GetConnectedDevices, this WMI scan is not wrapped in try/catch, so a WMI
            // failure propagates to the caller. Matching disks are counted without running
            // EvaluateCard_Omni, so a reader counts whatever its status file would say.
            ManagementClass wmi = new ManagementClass("Win32_Diskdrive");
            ManagementObjectCollection disksDrive = wmi.GetInstances();

            foreach (ManagementObject disks in disksDrive)
            {
                if (disks["InterfaceType"] != null && disks["MediaType"] != null)
                {
                    bool cnd = false;
                    if (Environment.OSVersion.Version.Major == 6)
                    {
                        if (disks["InterfaceType"].ToString() == "USB" && disks["MediaType"].ToString().ToUpper() == "REMOVABLE MEDIA")
                        {
                            cnd = true;
                        }
                    }
                    else
                    {
                        if (disks["InterfaceType"].ToString() == "USB" && disks["MediaType"].ToString() == "Removable media other than\tfloppy")
                        {
                            cnd = true;
                        }
                    }

                    if (cnd)
                    {
                        if (disks["Caption"].ToString().Contains("CSM GmbH"))
                        {
                            iDeviceCnt = iDeviceCnt + 1;
                        }
                    }
                }
            }

            wmi.Dispose();
            disksDrive.Dispose();

            if (iCount >= this.iNumOfSecondsforGC)
            {
                GC.Collect();
                iCount = 0;
            }
            return iDeviceCnt;
        }

        /// <summary>
        /// Creates Program Card
        /// </summary>
        /// <param name="device"></param>
        public override void CreateProgramCard(DeviceInfo device)
        {
            // Requires device.cardType to be set and device.fileBuffer to be allocated already,
            // large enough to reach CA_MAINTADDR plus the maintenance prefix; the buffer builder
            // reads and writes both.
            CreateProgramSmartSetCardBuffer(device);
            // The staged image path is TEMP\<deviceID>.bin under the common folder. The TEMP
            // folder must exist, since FileMode.Create does not create directories.
            string fileName = Renritia.Common.Utilities.glCommonFolderLocationString + "\\TEMP\\" + device.deviceID.ToString() + ".bin";
            FileStream fileStream = new FileStream(fileName, FileMode.Create);
            fileStream.Write(device.fileBuffer, 0, device.fileBuffer.Length);
            fileStream.Close();

            // WriteToDevice's bool result is not passed back. Failure is visible only through its
            // message boxes and, on the USB-reader path, through Members.isWriteSuccessful.
            WriteToDevice(device, fileName);
        }


        /// <summary>
        /// Create Program and IntelliSet Card
        /// </summary>
        /// <param name="device"></param>
        public override void CreateProgramAndIntellisetCard(DeviceInfo device)
        {
            // Same steps as CreateProgramCard. The card type written into the header comes from
            // device.cardType, so the caller tells the two apart by setting it.
            CreateProgramSmartSetCardBuffer(device);
            string fileName = Renritia.Common.Utilities.glCommonFolderLocationString + "\\TEMP\\" + device.deviceID.ToString() + ".bin";
            FileStream fileStream = new FileStream(fileName, FileMode.Create);
            fileStream.Write(device.fileBuffer, 0, device.fileBuffer.Length);
            fileStream.Close();

            WriteToDevice(device, fileName);
        }


        /// <summary>
        /// Creates IntelliSet card
        /// </summary>
        /// <param name="device"></param>
        public override void CreateSmartSetCard(DeviceInfo device)
        {
            // Setting the flag first makes CreateSmartSetCardBuffer skip the dot-set header
            // defaults for this card and for every later card built by this instance.
            isCreateCard = true;
            CreateSmartSetCardBuffer(device);
            string fileName = Renritia.Common.Utilities.glCommonFolderLocationString + "\\TEMP\\" + device.deviceID.ToString() + ".bin";
            FileStream fileStream = new FileStream(fileName, FileMode.Create);
            fileStream.Write(device.fileBuffer, 0, device.fileBuffer.Length);
            fileStream.Close();

            WriteToDevice(device, fileName);
        }

        /// <summary>
        /// Creates extraction card
        /// </summary>
        /// <param name="device"></param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)] // Added to eliminate caspol.exe security concerns
        public override void CreateExtractionCard(DeviceInfo device)
        {
            int offset = 0;

            // The size returned for the 8-byte main header becomes the offset of the 6-byte
            // extraction main header.
            offset = CreateMainCardHeader(device, enum_CardType.EXTRACTION);
            // Only the two headers are written. The rest of fileBuffer keeps whatever it already
            // held, including any bytes at the first-extraction address.
            struct_ExtMainHeader extMainHeader = CreateExtractionCardHeader();
            int dataLength = Renritia.Common.Members.GetSize(extMainHeader);
            Array.Copy(Renritia.Common.Members.Unpack(extMainHeader), 0, device.fileBuffer, offset, dataLength);

            string fileName = Renritia.Common.Utilities.glCommonFolderLocationString + "\\TEMP\\" + device.deviceID.ToString() + ".bin";
            FileStream fileStream = new FileStream(fileName, FileMode.Create);
            fileStream.Write(device.fileBuffer, 0, device.fileBuffer.Length);
            fileStream.Close();

            WriteToDevice(device, fileName);
        }
        /// <summary>
        /// Creates Maintenance Card
        /// </summary>
        /// <param name="device"></param>
        public override void CreateMaintanenceCard(DeviceInfo device)
        {
            // Maintenance cards are built with the same setup-card layout; only device.cardType,
            // written into the main header, distinguishes them.
            CreateSmartSetCardBuffer(device);
            string fileName = Renritia.Common.Utilities.glCommonFolderLocationString + "\\TEMP\\" + device.deviceID.ToString() + ".bin";
            FileStream fileStream = new FileStream(fileName, FileMode.Create);
            fileStream.Write(device.fileBuffer, 0, device.fileBuffer.Length);
            fileStream.Close();

            WriteToDevice(device, fileName);
        }

        /// <summary>
        /// Write files to the device
        /// </summary>
        /// <param name="Device"></param>
        /// <param name="fileName"></param>
        /// <param name="fileType"></param>
        public override void WriteFileToDevice(DeviceInfo Device, string fileName, enum_FileType fileType)
        {
            // Cleared first so a true left over from an earlier file does not carry into this
            // write.
            IsIntellisetSizeMore32K = false;
            ProviderSettings objProvider = null;
            bool isPGMReadSuccess = false;
            // The whole file is read before the type check. A SET file is parsed from this copy,
            // while a PROGRAM file is read again below.
            FileStream fileStream = new FileStream(fileName, FileMode.Open);
            byte[] dataBuffer = new byte[fileStream.Length];
            fileStream.Read(dataBuffer, 0, (int)fileStream.Length);
            fileStream.Close();

            if (fileType == enum_FileType.SET)
            {
                // based on the modelnumber of setfile selected here is the header section created
                string modelId = GetModelIdFromSetFile(dataBuffer);
                // GetModelNumber runs before the early return and throws if the SettingsStrategy
                // section is missing. An empty file gives an empty model id, and int.Parse below
                // then throws FormatException.
                string controllerType = GetModelNumber(modelId, out objProvider);
                // Files whose model id is "13" are not written at all; the method returns without
                // building or staging an image.
                if (modelId == "13")
                {
                    return;
                }
                // Converts the settings model index back to the raw card model byte: index 16
                // becomes 0x0D, index 1 becomes 0x04, and an unmapped index becomes 0.
                Device.smartSetCardModelID = Convert.ToByte(IndexToPCCardModel(int.Parse(modelId)));
                // The header image is built before the sections are added, so
                // WriteAllSectionToPCCard works on a buffer whose cfgHdr already carries this
                // model byte.
                CreateSmartSetCardBuffer(Device);
                AdvancedSettingsStrategy advSetting = new AdvancedSettingsStrategy(objProvider);
                advSetting.LoadAllSectionInformation(controllerType, dataBuffer);
                // A false result is reported as the 32 KB size limit and sets the static flag; no
                // image is staged or written to the card in that case.
                if (!advSetting.WriteAllSectionToPCCard(Device, fileName, controllerType))
                {
                    MessageBox.Show(Renritia.Common.Resources.MessageResource.UnabledToWriteIntellisetsizeLargerthan32KB, Renritia.Common.Resources.ControlResource.Intelliset, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    IsIntellisetSizeMore32K = true;
                    return;
                }
            }
            else if ((int)fileType == (int)enum_FileType.PROGRAM)
            {
                // The header is written with the device's current card type before
                // SetProgramCardDeviceBuffer reads it back from fileBuffer for the BEX processing.
                CreateMainCardHeader(Device, Device.cardType);

                {

                    FileStream pgmFileStream = new FileStream(fileName, FileMode.Open);
                    byte[] filebuffer = new byte[pgmFileStream.Length];
                    pgmFileStream.Read(filebuffer, 0, (int)pgmFileStream.Length);
                    // Only a file accepted by ValidateBexFile is merged into the image; otherwise
                    // an error is shown and nothing is written.
                    if (objBEXProcess.ValidateBexFile(filebuffer))
                    {
                        isPGMReadSuccess = true;
                        SetProgramCardDeviceBuffer(Device, filebuffer);

                        //Program card for EPA vehicles should have U/V prepended before version
                        Device.fileBuffer.SetValue(objBEXProcess.family, 168);
                        // Byte 168, stored just above, is the first byte past the 8-byte main
                        // header and the 160-byte program/config header, and ParseProgramCard
                        // reads the family back from there. A family of 1 turns "03.10.05" into
                        // "U03.10.05", and 2 turns it into "V03.10.05".
                        if (objBEXProcess.family == 1)
                            Device.advanceSoftwareVersion = "U" + Device.advanceSoftwareVersion;
                        else if (objBEXProcess.family == 2)
                            Device.advanceSoftwareVersion = "V" + Device.advanceSoftwareVersion;
                    }
                    pgmFileStream.Close();
                    if (!isPGMReadSuccess)
                    {
                        filebuffer = null;
                        MessageBox.Show(MessageResource.PCCardOpsWriteFailedBex, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            else
                return;

            // Only SET and PROGRAM files reach this point; any other file type has already
            // returned without touching the card.
            string cardFileName = Renritia.Common.Utilities.glCommonFolderLocationString + "\\TEMP\\" + Device.deviceID.ToString() + ".bin";
            FileStream fileStreamNew = new FileStream(cardFileName, FileMode.Create);
            fileStreamNew.Write(Device.fileBuffer, 0, Device.fileBuffer.Length);
            fileStreamNew.Close();

            WriteToDevice(Device, cardFileName);
        }

        /// <summary>
        /// Writes buffer obtained from server over the socket
        /// </summary>
        /// <param name="Device"></param>
        public override void WriteCardBufDirectlyToDevice(DeviceInfo Device)
        {
            // Uses cardbuf.bin in the root of the common folder rather than TEMP;
            // ReadFileFromDevice never deletes a file whose name contains "cardbuf.bin".
            string fileName = Renritia.Common.Utilities.glCommonFolderLocationString + "\\cardbuf.bin";
            WriteToDevice(Device, fileName);
        }

        /// <summary>
        /// Repairs attribute memory according to CSM recommendation
        /// </summary>
        /// <param name="Device"></param>
        public override void RepairAttributeMemory(DeviceInfo Device)
        {

            // Every failure in this method is swallowed, so callers cannot tell whether the repair
            // ran.
            try
            {
                //CSMCommand will be called to Repair Attribute Memory of Omni PCMCIA Drive
                #region CSM Specific
                string attributeFilePath = Renritia.Common.Utilities.glCommonFolderLocationString + "\\TEMP\\AttributeData.bin";
                string attributeFilePathForNew = Renritia.Common.Utilities.glCommonFolderLocationString + "\\TEMP\\AttributeData_New.bin";

                /*Attribute memory file*/
                new System.IO.FileStream(attributeFilePath, System.IO.FileMode.Create).Close();

                char errStat = '\0';
                byte slotNo = Device.slotNo;
                string strErrDesc = string.Empty;
                MCELIBWrapper.CARDTYPE cardType = 0;
                uint pbeginAddr = 0;
                byte numSector = 8;
                uint erasewindowAddr = 8;
                uint erasewindowSize = 8;
                uint erasenumsectors = 8;
                uint eraseattrSize = 8;

                byte[] attrData;
                byte[] atrData_new;
                // The USB-reader branch runs the tool's R command to dump attribute memory. It
                // then reads AttributeData.bin from the common folder root, replacing the TEMP
                // path set above.
                if (Device.deviceName.Contains(Renritia.Common.Resources.ControlResource.OfflineStorageDevice_tnOmniPCMCIA))
                {
                    attributeFilePath = Renritia.Common.Utilities.glCommonFolderLocationString + Path.DirectorySeparatorChar + "AttributeData.bin";
                    Process procReadAttributeMemory = new Process();
                    procReadAttributeMemory.StartInfo.WorkingDirectory = Application.StartupPath;
                    procReadAttributeMemory.StartInfo.FileName = strCSMExecutable;
                    procReadAttributeMemory.StartInfo.Arguments = "R AttributeData.bin 1";
                    procReadAttributeMemory.StartInfo.CreateNoWindow = true;
                    procReadAttributeMemory.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    procReadAttributeMemory.Start();
                    // Spins on HasExited, blocking the calling thread with no timeout until the
                    // tool exits.
                    do { } while (!procReadAttributeMemory.HasExited);
                }
                else
                {
                    //Read card's Attribute Memory
                    //Fill sector size info
                    MCELIBWrapper.MCEGetCardDetail(1, ref cardType, ref pbeginAddr, ref numSector, ref eraseattrSize, ref erasewindowAddr, ref erasewindowSize, ref erasenumsectors);

                    // The slot is read into the TEMP file with a second argument of 1, where
                    // ReadFileFromDevice and WriteToDevice pass 0.
                    MCELIBWrapper.MCEOpWithFile(slotNo, 1, MCELIBWrapper.OPERATION.PC_READ, attributeFilePath, 0, 0, ref errStat, 0);
                }

                attrData = null;
                attrData = System.IO.File.ReadAllBytes(attributeFilePath);

                //array size same as that of card attribute memory
                atrData_new = new byte[2048];

                // Pre-fills all 2048 bytes with 0xFF so the tail beyond the bytes read keeps that
                // value. A dump longer than 2048 bytes makes the BlockCopy below throw, which the
                // outer catch absorbs.
                for (int i = 0; i < 2048; ++i)
                {
                    atrData_new[i] = Convert.ToByte("255");
                }

                //fill array with existing data from attribute memory
                Buffer.BlockCopy(attrData, 0, atrData_new, 0, attrData.Length);

                //change first byte to 1
                if (attrData != null)
                {
                    // The image is written back only when the first byte is not already 1. For a
                    // 4-byte dump 00 12 34 56 the new image is 01 12 34 56 followed by 2044 bytes
                    // of 0xFF.
                    if (Convert.ToString(attrData[0]) != "1")
                    {
                        atrData_new[0] = Convert.ToByte("1");
                        if (Device.deviceName.Contains(Renritia.Common.Resources.ControlResource.OfflineStorageDevice_tnOmniPCMCIA))
                        {
                            attributeFilePathForNew = Renritia.Common.Utilities.glCommonFolderLocationString + Path.DirectorySeparatorChar + "AttributeData_New.bin";
                            // The repaired image goes to AttributeData_New.bin in the common
                            // folder root, the name passed to the tool's W command.
                            System.IO.File.WriteAllBytes(attributeFilePathForNew, atrData_new);
                            Process procWriteAttributeMemory = new Process();
                            procWriteAttributeMemory.StartInfo.WorkingDirectory = Application.StartupPath;
                            procWriteAttributeMemory.StartInfo.FileName = strCSMExecutable;
                            procWriteAttributeMemory.StartInfo.Arguments = "W AttributeData_New.bin 1";
                            procWriteAttributeMemory.StartInfo.CreateNoWindow = true;
                            procWriteAttributeMemory.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            procWriteAttributeMemory.Start();
                            do { } while (!procWriteAttributeMemory.HasExited);
                        }
                        else
                        {
                            // Slot cards write the repaired image through the TEMP _New file and
                            // MCEOpWithFile, with the same second argument 1 used for the read.
                            System.IO.File.WriteAllBytes(attributeFilePathForNew, atrData_new);

                            MCELIBWrapper.MCEOpWithFile(slotNo, 1, MCELIBWrapper.OPERATION.PC_WRITE, attributeFilePathForNew, 0, 0, ref errStat, 0);
                        }
                    }
                }

                #endregion

                //Delete temporary files
                try
                {
                    // Cleanup failures are ignored. When no write was needed the _New file does
                    // not exist, and FileInfo.Delete on a missing file does nothing.
                    new System.IO.FileInfo(attributeFilePath).Delete();
                    new System.IO.FileInfo(attributeFilePathForNew).Delete();
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
                //Unable to read/delete AttributeData.bin (or) AttributeData_New.bin
            }
        }

        /// <summary>
        /// Reads file(s) from the device
        /// </summary>
        /// <param name="Device"></param>
        /// <returns></returns>
        public override bool ReadFileFromDevice(DeviceInfo Device)
        {
            // Creating the file truncates any earlier TEMP\<deviceID>.bin, so the native read
            // starts with an empty target.
            string fileName = Renritia.Common.Utilities.glCommonFolderLocationString + "\\TEMP\\" + Device.deviceID.ToString() + ".bin";
            FileStream fileStreamOld = new FileStream(fileName, FileMode.Create);
            fileStreamOld.Close();

            // Images from the USB reader come from the tool's R command into CardBufOmni.bin. A
            // failure to start the tool is swallowed, and reading that file below then throws if
            // it does not exist.
            if (Device.deviceName.Contains(Renritia.Common.Resources.ControlResource.OfflineStorageDevice_tnOmniPCMCIA))
            {
                try
                {
                    Process procReadMemoryCard = new Process();
                    procReadMemoryCard.StartInfo.WorkingDirectory = Application.StartupPath;
                    procReadMemoryCard.StartInfo.FileName = strCSMExecutable;
                    procReadMemoryCard.StartInfo.Arguments = "R CardBufOmni.bin 2";
                    procReadMemoryCard.StartInfo.CreateNoWindow = true;
                    procReadMemoryCard.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    procReadMemoryCard.Start();
                    do { } while (!procReadMemoryCard.HasExited);
                    fileName = Renritia.Common.Utilities.glCommonFolderLocationString + Path.DirectorySeparatorChar + "CardBufOmni.bin";
                }
                catch (Exception)
                {
                }
            }
            else
            {
                char errStat = '\0';
                byte slotNo = Device.slotNo;

                // The slot must initialize, report a card and evaluate successfully; otherwise
                // false is returned before any file is read.
                if (PCOperInitalization() && MCELIBWrapper.MCEInserted(slotNo) && EvaluateCard(slotNo))
                {
                    MCELIBWrapper.MCEOpWithFile(slotNo, 0, MCELIBWrapper.OPERATION.PC_READ, fileName, 0, 0, ref errStat, 0);
                }
                else
                    return false;
            }

            // The read-only attribute is cleared because the FileStream below uses FileMode.Open
            // with the default read/write access, which fails on a read-only file.
            FileAttributes fileAttributes = File.GetAttributes(fileName);
            if ((fileAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                FileAttributes newFileAttributes = fileAttributes & ~FileAttributes.ReadOnly;
                File.SetAttributes(fileName, newFileAttributes);
            }


            FileStream fileStream = new FileStream(fileName, FileMode.Open);
            if (Device.fileBuffer != null)
            {
                Device.fileBuffer = null;
            }
            // The buffer is replaced by one sized to the file. A zero-length file gives an empty
            // buffer, on which ParseInputFileBuffer's first copy throws, and that surfaces here as
            // ParseInputFileFailed.
            Device.fileBuffer = new byte[fileStream.Length];
            int bytesRead = fileStream.Read(Device.fileBuffer, 0, (int)fileStream.Length);
            if (bytesRead < 0)
            {
                MessageBox.Show(MessageResource.PleaseRestartyourSystemandTryagain, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            fileStream.Close();

            // Staged copies are deleted once read, except names containing "cardbuf.bin" in any
            // case. CardBufOmni.bin lowercases to cardbufomni.bin, which lacks that text, so it is
            // deleted too.
            if (!fileName.ToLower().Contains("cardbuf.bin"))
                File.Delete(fileName);

            try
            {
                // ParseFailedButTypeKnown is swallowed because cardType is already set when it is
                // thrown; any other parse failure becomes ParseInputFileFailed. A true return
                // therefore does not mean every field was parsed.
                ParseInputFileBuffer(Device);
            }
            catch (ParseFailedButTypeKnown)
            {
                //Do nothing. This exception is handled at a higher level
            }
            catch (Exception)
            {
                throw new ParseInputFileFailed();
            }
            return true;
        }

        /// <summary>
        /// Removes file(s) from the device
        /// </summary>
        /// <param name="device"></param>
        /// <param name="fileBuffer"></param>
        public override void RemoveFile(DeviceInfo device, byte[] fileBuffer)
        {

        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Writes the device buffer to device cards.
        /// </summary>
        /// <param name="Device"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool WriteToDevice(DeviceInfo Device, string fileName)
        {
            // Routes by device. The advance-USB branch copies the image into a folder on the USB
            // drive, the USB-reader branch hands it to the external tool, and native slots write
            // through MCEOpWithFile. Every branch returns false on failure, and any exception also
            // yields false.
            try
            {
                char errStat = '\0';
                byte slotNo = Device.slotNo;

                #region Memory Controller Lib Specific Code
                //Advance USB Operation
                if (this._isAdvanceUSBOperation && Device.deviceName.StartsWith(Renritia.Common.Resources.ControlResource.OfflineStorageDevice_tnUSB))
                {
                    // Both the instance flag and a device name beginning with the tnUSB resource
                    // text are required, and the staged file must exist or false is returned.
                    if (File.Exists(fileName))
                    {
                        string strCarrierFolder = Device.USBDrive + "\\CARRIER\\ADVANCE";
                        string fileNameToCopy = "INTELLISET.bin";


                        // Maps the card type to a fixed file name. CONFIG_ONLY, the option types
                        // and any unlisted value keep the default INTELLISET.bin, sharing that
                        // name with setup images.
                        switch (Device.cardType)
                        {
                            case enum_CardType.CONFIG_ONLY:
                            case enum_CardType.SMARTSET_ONLY:
                                fileNameToCopy = "INTELLISET.bin";
                                break;

                            case enum_CardType.SMARTSET_AND_PROGRAM:
                                fileNameToCopy = "PROGRAMANDINTELLISET.bin";
                                break;

                            case enum_CardType.MAINTENANCE:
                                fileNameToCopy = "MAINTENANCE.bin";
                                break;

                            case enum_CardType.EXTRACTION:
                                fileNameToCopy = "EXTRACTION.bin";
                                break;

                            case enum_CardType.PROGRAM_ONLY:
                                fileNameToCopy = "PROGRAM.bin";
                                break;

                            case enum_CardType.PC_UNLIMITED_OPTION_FOR_MFG:
                            case enum_CardType.PC_OPTION_UNINSTALL:
                            case enum_CardType.PC_UNLIMITED_OPTION_UNINSTALL:
                            default:
                                break;
                        }

                        // The folder is created if missing. The copy replaces any earlier file of
                        // the same name, and the staged TEMP file is then deleted, so the image
                        // remains only on the USB drive.
                        if (!Directory.Exists(strCarrierFolder))
                        {
                            Directory.CreateDirectory(strCarrierFolder);
                        }

                        if (Directory.Exists(strCarrierFolder))
                        {
                            fileNameToCopy = Path.Combine(strCarrierFolder, fileNameToCopy);
                            if (File.Exists(fileNameToCopy))
                            {
                                File.Delete(fileNameToCopy);
                            }
                            File.Copy(fileName, fileNameToCopy, true);
                            if (File.Exists(fileName))
                            {
                                File.Delete(fileName);
                            }

                            // The global advance-USB flag is cleared after one successful copy, so
                            // later CreateExtractionCardHeader calls use a maximum of 7 until the
                            // flag is set again.
                            Utilities.glblnIsAdvanceUSBOperation = false;
                            return true;
                        }

                    }

                    return false;
                }


                if (Device.deviceName.Contains(Renritia.Common.Resources.ControlResource.OfflineStorageDevice_tnOmniPCMCIA))
                {
                    try
                    {
                        string strCommonFolderLocationString = Renritia.Common.Utilities.glCommonFolderLocationString;
                        string destFileName = strCommonFolderLocationString + Path.DirectorySeparatorChar + "CardBufOmni.bin";
                        CANLogger.WriteLog(string.Format("fileName: {0}", fileName));
                        CANLogger.WriteLog(string.Format("File Exists: {0} -> {1}", fileName, File.Exists(fileName)));
                        CANLogger.WriteLog(string.Format("destFileName: {0}", destFileName));
                        // The staged image is copied to CardBufOmni.bin in the common folder root,
                        // the fixed name given to the tool. The copy is skipped when the caller
                        // already passed that path, since File.Copy onto the same file throws.
                        if (!destFileName.Equals(fileName, StringComparison.OrdinalIgnoreCase))
                        {
                            File.Copy(fileName, destFileName, true);
                            CANLogger.WriteLog(string.Format("File Copied"));
                        }
                        CANLogger.WriteLog(string.Format("Dest File Exists: {0} -> {1}", destFileName, File.Exists(destFileName)));

                        // Wall-clock time around the tool run decides success. A run under 15
                        // seconds is reported as a failed write and sets Members.isWriteSuccessful
                        // to false, so a 9.8-second run fails and a 22-second run succeeds.
                        DateTime srt = DateTime.Now;
                        Process procWriteMemoryCard = new Process();
                        procWriteMemoryCard.StartInfo.WorkingDirectory = Application.StartupPath;
                        procWriteMemoryCard.StartInfo.FileName = strCSMExecutable;
                        procWriteMemoryCard.StartInfo.Arguments = "W CardBufOmni.bin 2";
                        procWriteMemoryCard.StartInfo.CreateNoWindow = true;
                        procWriteMemoryCard.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        CANLogger.WriteLog(string.Format("Proc.StartInfo.FileName: {0} -> {1} ", procWriteMemoryCard.StartInfo.FileName, File.Exists(procWriteMemoryCard.StartInfo.FileName)));
                        procWriteMemoryCard.Start();
                        // Unlike the read paths, this waits with WaitForExit instead of spinning
                        // on HasExited.
                        procWriteMemoryCard.WaitForExit();
                        DateTime end = DateTime.Now;
                        TimeSpan spanTime = end.Subtract(srt);
                        CANLogger.WriteLog(string.Format("PStartTime: {0}, PEndTime: {1}, PExitCode: {2}", procWriteMemoryCard.StartTime.ToString(), procWriteMemoryCard.ExitTime.ToString(), procWriteMemoryCard.ExitCode));
                        CANLogger.WriteLog(string.Format("StartTime: {0}, EndTime: {1}, SpanTotalSeconds: {2}", srt.ToString(), end.ToString(), spanTime.TotalSeconds));

                        if (spanTime.TotalSeconds < 15)
                        {
                            MessageBox.Show(MessageResource.PCCardOpsWriteFailedGeneral, ControlResource.OfflineStorageDevice_FormName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Renritia.Common.Members.isWriteSuccessful = false;
                            return false;
                        }
                        else
                            Renritia.Common.Members.isWriteSuccessful = true;

                        // Attribute memory repair runs only after a run judged successful; its own
                        // failures are swallowed inside RepairAttributeMemory.
                        this.RepairAttributeMemory(Device);
                        return true;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
                else
                {
                    // Each native write re-runs initialization, the presence check and evaluation
                    // before MCEOpWithFile is called.
                    if (PCOperInitalization() && MCELIBWrapper.MCEInserted(slotNo) && EvaluateCard(slotNo))
                    {
                        MCELIBWrapper.MCEOpWithFile(slotNo, 0, MCELIBWrapper.OPERATION.PC_WRITE, fileName, 0, 0, ref errStat, 0);
                        // Any non-NUL errStat from the native call counts as failure, and the
                        // attribute repair is then skipped.
                        if (errStat != '\0')
                            return false;
                        try
                        {
                            this.RepairAttributeMemory(Device);
                        }
                        catch (Exception)
                        {
                        }
                        return true;
                    }
                    else
                        return false;
                }
                #endregion
            }

            catch (Exception)
            {
                return false;
            }
        }
        #region Extraction Offline Operation

        /// <summary>
        /// Get Extraction Summary information
        /// </summary>
        /// <param name="file"></param>
        /// <param name="summInfo"></param>
        /// <returns></returns>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)] // Added to eliminate caspol.exe security concerns
        public void GetSummaryAdvanceUSBDcxFiles(string file, out DownloadMembers.EXTRACTION_SUMMARY_INFO summInfo)
        {
            // summInfo is assigned before anything else, so callers get at least a default value
            // when the file name is empty or reading fails; those failures are swallowed.
            summInfo = new DownloadMembers.EXTRACTION_SUMMARY_INFO();
            try
            {
                if (!string.IsNullOrEmpty(file))
                {

                    summInfo.firstRecord = 0;
                    summInfo.lastRecord = 0;
                    summInfo.lastTripStart = 0;
                    summInfo.numberOfSensors = 0;
                    summInfo.recordingInterval = new char[20];

                    // The whole file is loaded into memory and parsed as one extraction record
                    // stream.
                    MemoryStream outputStream = new MemoryStream(System.IO.File.ReadAllBytes(file));
                    GetExtractionInfo(outputStream, ref summInfo);
                }
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Walks the upload headers that follow the first-extraction address. For each valid
        /// extraction it copies the data into its own TEMP file, summarizes it, and appends it to
        /// the device's Advance* lists, which are reset at the start.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)] // Added to eliminate caspol.exe security concerns
        private void ParseExtractionFile(DeviceInfo Device)
        {
            ulong dataAreaOffset = 0;
            bool lastExt = false;
            int i = 0;
            int extCount = 0;
            Device.advanceNumberOfExtractions = 0;
            Device.AdvancePCExtractSumm = new List<DownloadMembers.EXTRACTION_SUMMARY_INFO>();
            Device.AdvancePCExtractHdrs = new List<struct_ExtUpLoadHeader>();
            Device.AdvanceDownloadedFileNames = new List<string>();
            listByteArray.Clear();
            // The extraction main header sits right after the main header at offset 0.
            int iOffset = Renritia.Common.Members.GetSize(new struct_MainCardHeader());

            #region Read Main Header Extraction
            struct_ExtMainHeader extMainHeaderInfo = new struct_ExtMainHeader();
            int size = Marshal.SizeOf(extMainHeaderInfo);
            byte[] dataBuffer = new byte[size];

            Array.Copy(Device.fileBuffer, iOffset, dataBuffer, 0, size);
            extMainHeaderInfo = (struct_ExtMainHeader)Renritia.Common.Members.Pack(dataBuffer, extMainHeaderInfo.GetType());

            this.MaxExtractions = extMainHeaderInfo.nMaxExtractions;
            // Converts segment:offset to a flat index, so segment 2, offset 0 gives 0x20000. A
            // result of 0 means the card holds no extractions, and the loop is skipped.
            dataAreaOffset = ((ulong)extMainHeaderInfo.SegmentFirstExt << 16) + extMainHeaderInfo.OffsetFirstExt;
            if (dataAreaOffset == 0)
                lastExt = true;
            #endregion

            #region Read each extraction
            // extCount bounds the number of headers scanned, valid or not, while i below counts
            // only headers whose checksum matched; either reaching MaxExtractions ends the walk.
            // With MaxExtractions 7, valid headers 0 and 1 and a bad header 2, scanning goes on to
            // header 3.
            while (!lastExt && extCount < this.MaxExtractions)
            {
                byte checkSum = 0;
                ulong iOff;
                byte[] data;
                struct_ExtUpLoadHeader extUpLoadHeaderInfo = new struct_ExtUpLoadHeader();
                int extHeaderSize = Marshal.SizeOf(extUpLoadHeaderInfo);
                data = new byte[extHeaderSize];
                // Headers are 14 bytes apart from the first-extraction address. An address past
                // the end of fileBuffer makes Array.Copy throw, which ParseInputFileBuffer turns
                // into ParseFailedButTypeKnown.
                Array.Copy(Device.fileBuffer, (int)dataAreaOffset, data, 0, extHeaderSize);
                extUpLoadHeaderInfo = (struct_ExtUpLoadHeader)Renritia.Common.Members.Pack(data, extUpLoadHeaderInfo.GetType());

                ulong fISt = dataAreaOffset;
                // Sums the first 12 header bytes with byte wraparound, leaving out CheckSum and
                // Spare; bytes totalling 0x1F4 must carry a stored checksum of 0xF4.
                ulong i2Len = dataAreaOffset + (ulong)extHeaderSize - 2;
                for (iOff = fISt; iOff < i2Len; iOff++)
                {
                    checkSum += Device.fileBuffer[iOff];

                }
                if (checkSum == extUpLoadHeaderInfo.CheckSum)
                {
                    DownloadMembers.EXTRACTION_SUMMARY_INFO summInfo = new DownloadMembers.EXTRACTION_SUMMARY_INFO();

                    summInfo.firstRecord = 0;
                    summInfo.lastRecord = 0;
                    summInfo.lastTripStart = 0;
                    summInfo.numberOfSensors = 0;
                    summInfo.recordingInterval = new char[20];

                    byte[] dataBuf = new byte[128];
                    char[] signatureBuffer = new char[10];

                    MemoryStream outputStream = new MemoryStream();
                    // One file per valid header, named <deviceID>_Ex_<i>.bin in TEMP, where i
                    // counts the valid headers before this one. The file is created even when
                    // DataLen is 0.
                    FileStream fileStream = new FileStream(Renritia.Common.Utilities.glCommonFolderLocationString + "\\TEMP\\" + Device.deviceID.ToString() + "_" + "Ex_" + i + ".bin", FileMode.Create);
                    // The data area address is computed like the header address, so segment 3,
                    // offset 0x100 gives 0x30100.
                    ulong bPtr = ((ulong)extUpLoadHeaderInfo.DataAreaSegment << 16) + extUpLoadHeaderInfo.DataAreaOffset;

                    bool dataExists = false;
                    // Copies in chunks of at most 128 bytes. DataLen 300 gives chunks of 128, 128
                    // and 44, each written to the memory stream at its running offset and kept in
                    // listByteArray.
                    for (long j = 0; j < extUpLoadHeaderInfo.DataLen; )
                    {


                        ulong bytesToRead = extUpLoadHeaderInfo.DataLen - (ulong)j;
                        if (bytesToRead > (ulong)dataBuf.Length)
                        {
                            bytesToRead = (ulong)dataBuf.Length;
                        }

                        byte[] buf = new byte[bytesToRead];
                        int sourceIndex = (int)((long)bPtr + j);
                        Array.Copy(Device.fileBuffer, sourceIndex, buf, 0, (int)bytesToRead);

                        outputStream.Position = j;
                        outputStream.Write(buf, 0, (int)bytesToRead);
                        listByteArray.Add(buf);
                        int bytesRead = (int)bytesToRead;
                        j += bytesRead;
                        dataExists = true;
                    }

                    outputStream.WriteTo(fileStream);
                    fileStream.Close();

                    // Summarizes the whole reassembled extraction. An empty stream leaves summInfo
                    // as set up above, because GetExtractionInfo returns before resetting it.
                    GetExtractionInfo(outputStream, ref summInfo);
                    i++;
                    // Only extractions with data are added. The count and the three Advance* lists
                    // are updated together, so their indexes line up.
                    if (dataExists)
                    {
                        Device.advanceNumberOfExtractions++;
                        Device.AdvancePCExtractSumm.Add(summInfo);
                        Device.AdvancePCExtractHdrs.Add(extUpLoadHeaderInfo);
                        Device.AdvanceDownloadedFileNames.Add(fileStream.Name);
                    }
                    // Compares against the backing field, which holds the same value as
                    // MaxExtractions.
                    if (i >= maxExtractions)
                    {
                        lastExt = true;//break
                    }
                }
                // Moves to the next header whether or not this one validated.
                dataAreaOffset += (ulong)extHeaderSize;
                extCount++;
            }
            #endregion
        }

        /// <summary>
        /// Runs the external tool with the E command and judges the card from the length of
        /// OmniStatus.txt in the common folder. One byte means present and writable, two or more
        /// means present with the second byte deciding write protection, and an empty or missing
        /// file means no card.
        /// </summary>
        private bool EvaluateCard_Omni()
        {
            string strCommonFolderLocationString = Renritia.Common.Utilities.glCommonFolderLocationString;
            string omniStatusFilePath = strCommonFolderLocationString + Path.DirectorySeparatorChar + "OmniStatus.txt";
            Process procReadMemoryCard = new Process();
            procReadMemoryCard.StartInfo.WorkingDirectory = Application.StartupPath;
            procReadMemoryCard.StartInfo.FileName = strCSMExecutable;
            procReadMemoryCard.StartInfo.Arguments = "E";
            procReadMemoryCard.StartInfo.CreateNoWindow = true;
            procReadMemoryCard.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            procReadMemoryCard.Start();
            // Spins until the tool exits, with no timeout.
            do { } while (!procReadMemoryCard.HasExited);

            try
            {
                byte[] prdData = null;
                string prdDataString;
                prdData = File.ReadAllBytes(omniStatusFilePath);

                if (prdData.Length == 1)
                {
                    isWriteProtected = false;
                    return true;
                }
                else if (prdData.Length >= 2)
                {
                    // Convert.ToString on a byte gives its decimal text, so this tests for the
                    // byte value 49. Any other value leaves isWriteProtected as an earlier
                    // evaluation set it.
                    prdDataString = Convert.ToString(prdData[1]);
                    if (prdDataString == "49")
                    {
                        isWriteProtected = true;
                    }
                    return true;
                }
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }


        #endregion
        #region Offline Operations

        /// <summary>
        /// Create program and intelliset file buffer
        /// </summary>
        /// <param name="device"></param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)] // Added to eliminate caspol.exe security concerns
        private void CreateProgramSmartSetCardBuffer(DeviceInfo device)
        {
            // Builds the headers of a program or program-plus-setup image. It writes the main
            // header, reads the existing program/config header at offset 8, places an empty setup
            // prefix at CA_SSADDR and, unless the card is PROGRAM_ONLY, an empty maintenance
            // prefix at CA_MAINTADDR, then writes the updated program/config header back.
            int offset = 0;
            offset = CreateMainCardHeader(device, device.cardType);
            struct_ProgCfgCardHeader progCfgHeaderInfo = CreateSmartSetCardHeader(device, offset);
            SmartSetHeaderPrefix smartHeaderInfo = new SmartSetHeaderPrefix();
            int size = Renritia.Common.Members.GetSize(smartHeaderInfo);
            // The signature word is built from the bytes of "SS"; the prefix declares version 1,
            // no entries and size 0.
            smartHeaderInfo.nSSHdr = BitConverter.ToUInt16(Renritia.Common.Utilities.StrToByteArray("SS"), 0);
            smartHeaderInfo.nSSVers = 0x01;
            smartHeaderInfo.nSSSize = 0;
            smartHeaderInfo.nSSNum = 0;
            byte[] dataBuffer = new byte[size];
            Array.Copy(Renritia.Common.Members.Unpack(smartHeaderInfo), 0L, device.fileBuffer, CA_SSADDR, size);
            // The setup checksum starts at 0 (set in CreateSmartSetCardHeader) and becomes the
            // wrapped sum of the 8 bytes at CA_SSADDR, taken after the prefix is copied there.
            for (int i = 0; i < 8; i++)
            {
                progCfgHeaderInfo.cfgHdr.nChecksum += device.fileBuffer[CA_SSADDR + i];
            }
            progCfgHeaderInfo.cfgHdr.nUnitModelType = device.smartSetCardModelID;
            // The second header set is kept identical to the first for the setup header.
            progCfgHeaderInfo.cfgHdr2 = progCfgHeaderInfo.cfgHdr;

            // Program-only images get no maintenance prefix and keep whatever maintenance headers
            // were read from the buffer.
            if (device.cardType != enum_CardType.PROGRAM_ONLY)
            {
                progCfgHeaderInfo.maintHdr.Offset = 0x0000;
                // Segment 3, offset 0 resolves to 0x30000, the CA_MAINTADDR where the prefix is
                // copied next.
                progCfgHeaderInfo.maintHdr.Segment = 0x0003;
                progCfgHeaderInfo.maintHdr.Size = 8;
                progCfgHeaderInfo.maintHdr.nChecksum = 0;

                MaintenanceHeader maintHeaderInfo = new MaintenanceHeader();
                int sizeM = Renritia.Common.Members.GetSize(maintHeaderInfo);
                maintHeaderInfo.nMTHdr = BitConverter.ToUInt16(Renritia.Common.Utilities.StrToByteArray("MT"), 0);
                maintHeaderInfo.nMTNum = 0;
                maintHeaderInfo.nMTSize = 0;
                maintHeaderInfo.nMTVers = 0x01;
                maintHeaderInfo.nMTCksum = 0;
                byte[] dataBufferM = new byte[sizeM];

                Array.Copy(Renritia.Common.Members.Unpack(maintHeaderInfo), 0L, device.fileBuffer, CA_MAINTADDR, sizeM);
                for (int i = 0; i < sizeM; i++)
                {
                    progCfgHeaderInfo.maintHdr.nChecksum += device.fileBuffer[CA_MAINTADDR + i];
                }

                progCfgHeaderInfo.maintHdr2 = progCfgHeaderInfo.maintHdr;
            }

            int dataLength = Renritia.Common.Members.GetSize(progCfgHeaderInfo);
            byte[] dataReorderBuffer = new byte[dataLength];
            // The updated header overwrites image offsets 8 to 167, so fields not set here keep
            // the values read from the buffer.
            Array.Copy(Renritia.Common.Members.Unpack(progCfgHeaderInfo), 0, device.fileBuffer, offset, dataLength);
        }

        /// <summary>
        /// Create SmartSet and Intelliset card filebuffer
        /// </summary>
        /// <param name="device"></param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)] // Added to eliminate caspol.exe security concerns
        private void CreateSmartSetCardBuffer(DeviceInfo device)
        {
            // Same construction as CreateProgramSmartSetCardBuffer, except that the maintenance
            // prefix is always written and the dot-set header is initialized once per instance.
            int offset = 0;
            offset = CreateMainCardHeader(device, device.cardType);
            struct_ProgCfgCardHeader progCfgHeaderInfo = CreateSmartSetCardHeader(device, offset);

            #region Create SmartSet Card Header
            SmartSetHeaderPrefix smartHeaderInfo = new SmartSetHeaderPrefix();
            int size = Renritia.Common.Members.GetSize(smartHeaderInfo);

            smartHeaderInfo.nSSHdr = BitConverter.ToUInt16(Renritia.Common.Utilities.StrToByteArray("SS"), 0);
            smartHeaderInfo.nSSVers = 0x01;
            smartHeaderInfo.nSSSize = 0;
            smartHeaderInfo.nSSNum = 0;
            byte[] dataBuffer = new byte[size];

            Array.Copy(Renritia.Common.Members.Unpack(smartHeaderInfo), 0L, device.fileBuffer, CA_SSADDR, size);

            for (int i = 0; i < 8; i++)
            {
                progCfgHeaderInfo.cfgHdr.nChecksum += device.fileBuffer[CA_SSADDR + i];
            }
            progCfgHeaderInfo.cfgHdr.nUnitModelType = device.smartSetCardModelID;
            progCfgHeaderInfo.cfgHdr2 = progCfgHeaderInfo.cfgHdr;
            #endregion
            #region Create Maintenance Header
            progCfgHeaderInfo.maintHdr.Offset = 0x0000;
            progCfgHeaderInfo.maintHdr.Segment = 0x0003;
            progCfgHeaderInfo.maintHdr.Size = 8;
            progCfgHeaderInfo.maintHdr.nChecksum = 0;

            MaintenanceHeader maintHeaderInfo = new MaintenanceHeader();
            int sizeM = Renritia.Common.Members.GetSize(maintHeaderInfo);
            maintHeaderInfo.nMTHdr = BitConverter.ToUInt16(Renritia.Common.Utilities.StrToByteArray("MT"), 0);
            maintHeaderInfo.nMTNum = 0;
            maintHeaderInfo.nMTSize = 0;
            maintHeaderInfo.nMTVers = 0x01;
            maintHeaderInfo.nMTCksum = 0;
            byte[] dataBufferM = new byte[sizeM];

            Array.Copy(Renritia.Common.Members.Unpack(maintHeaderInfo), 0L, device.fileBuffer, CA_MAINTADDR, sizeM);

            for (int i = 0; i < sizeM; i++)
            {
                progCfgHeaderInfo.maintHdr.nChecksum += device.fileBuffer[CA_MAINTADDR + i];
            }

            progCfgHeaderInfo.maintHdr2 = progCfgHeaderInfo.maintHdr;
            #endregion
            #region Create DotSet Information Header Changes For ULT/A-5144
            // dotSetHdr is pointed at segment 5 (0x50000) with Size 0 only on this instance's
            // first build. dotSetHdr2 is not changed here, so the two copies can differ.
            if (!isCreateCard)
            {
                progCfgHeaderInfo.dotSetHdr.Offset = 0x0000;
                progCfgHeaderInfo.dotSetHdr.Segment = 0x0005;
                progCfgHeaderInfo.dotSetHdr.Size = 0x0000;
                isCreateCard = true;
            }
            #endregion
            int dataLength = Renritia.Common.Members.GetSize(progCfgHeaderInfo);
            byte[] dataReorderBuffer = new byte[dataLength];
            Array.Copy(Renritia.Common.Members.Unpack(progCfgHeaderInfo), 0, device.fileBuffer, offset, dataLength);
        }

        /// <summary>
        /// Create main card header
        /// </summary>
        /// <param name="device"></param>
        /// <param name="cardType"></param>
        /// <returns></returns>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)] // Added to eliminate caspol.exe security concerns
        private int CreateMainCardHeader(DeviceInfo device, enum_CardType cardType)
        {
            // Writes the 8-byte main header at offset 0 and returns its size, which callers use as
            // the offset of the next header.
            struct_MainCardHeader mainHeaderInfo = new struct_MainCardHeader();
            mainHeaderInfo.nHdrSize = 8;
            mainHeaderInfo.nCardType = (ushort)cardType;
            mainHeaderInfo.nVersionNum = new byte[3] { 02, 00, 00 };
            mainHeaderInfo.nChecksum = 0;
            // Version bytes already at image offsets 4 to 6 are kept unless all three are zero, in
            // which case the default 02 00 00 is used.
            if (device.fileBuffer[4] != 0 || device.fileBuffer[5] != 0 || device.fileBuffer[6] != 0)
            {
                mainHeaderInfo.nVersionNum[0] = device.fileBuffer[4];
                mainHeaderInfo.nVersionNum[1] = device.fileBuffer[5];
                mainHeaderInfo.nVersionNum[2] = device.fileBuffer[6];
            }

            int size = Renritia.Common.Members.GetSize(mainHeaderInfo);
            byte[] dataBuffer = new byte[size];
            dataBuffer = Renritia.Common.Members.Unpack(mainHeaderInfo);

            // nChecksum is still 0 while the bytes are summed, so it ends up as the wrapped sum of
            // the first seven bytes. Header size 8, card type 7 and version 02 00 00 give 8 + 7 +
            // 2 = 17 (0x11).
            for (int i = 0; i < 8; i++)
            {
                mainHeaderInfo.nChecksum += dataBuffer[i];
            }

            int dataLength = Renritia.Common.Members.GetSize(mainHeaderInfo);
            byte[] dataReorderBuffer = new byte[dataLength];
            // Unpacks again so the written bytes include the checksum just computed; the earlier
            // Unpack was taken before it was set.
            Array.Copy(Renritia.Common.Members.Unpack(mainHeaderInfo), 0, device.fileBuffer, 0, dataLength);

            return size;
        }

        /// <summary>
        /// Create extraction card header
        /// </summary>
        /// <returns></returns>
        private struct_ExtMainHeader CreateExtractionCardHeader()
        {
            // The maximum extraction count depends on the global advance-USB flag at the moment of
            // creation: 255 when it is set, 7 otherwise.
            struct_ExtMainHeader extMainHeader = new struct_ExtMainHeader();
            //Advance USB Connection, Max Extraction is 255 
            if (Renritia.Common.Utilities.glblnIsAdvanceUSBOperation)
            {
                extMainHeader.nMaxExtractions = 255;
            }
            else
            {
                extMainHeader.nMaxExtractions = 7;
            }


            // The first extraction address is segment 2, offset 0, i.e. image offset 0x20000,
            // which ParseExtractionFile resolves the same way.
            extMainHeader.OffsetFirstExt = 0;
            extMainHeader.SegmentFirstExt = 2;
            return extMainHeader;
        }

        /// <summary>
        /// Parses the input file buffer.
        /// </summary>
        /// <param name="Device">The device.</param>
        /// <returns></returns>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)] // Added to eliminate caspol.exe security concerns
        public void ParseInputFileBuffer(DeviceInfo Device)
        {
            // Reads the card-type word from the main header and dispatches to the parser for that
            // type. Device.cardType is assigned before each parser runs, so a parser exception is
            // rethrown as ParseFailedButTypeKnown with the type still set.
            int iOffset = 0;

            #region Read Card Type From Main Header

            struct_MainCardHeader mainHeaderInfo = new struct_MainCardHeader();
            // Fixed at 8 bytes, the packed size of struct_MainCardHeader. A buffer shorter than
            // that throws from Array.Copy before the try block below.
            int size = 8;
            byte[] dataBuffer = new byte[size];

            Array.Copy(Device.fileBuffer, 0, dataBuffer, 0, size);
            mainHeaderInfo = (struct_MainCardHeader)Renritia.Common.Members.Pack(dataBuffer, mainHeaderInfo.GetType());

            iOffset = size;

            if (Device.deviceType == enum_OfflineDevice.PCMCIA)
            {
                // For PCMCIA devices, a header size other than 8 marks the card as inserted
                // reversed. The switch below still runs and overwrites the NONE card type with
                // whatever the card-type word selects.
                if (mainHeaderInfo.nHdrSize == 0 || mainHeaderInfo.nHdrSize != 0x08)
                {
                    Device.IsCardInReverse = true;
                    Device.cardType = enum_CardType.NONE;
                }
                else
                    Device.IsCardInReverse = false;
            }
            #endregion
            try
            {
                switch (mainHeaderInfo.nCardType)
                {
                    case 0x0000: //Extraction card
                        {
                            Device.cardType = enum_CardType.EXTRACTION;
                            // When the device's USB drive already has CARRIER\ADVANCE, extraction
                            // cards are only typed, not parsed, so no TEMP extraction files or
                            // summaries are produced.
                            if (Device != null && Device.USBDrive != null && System.IO.Directory.Exists(Device.USBDrive + "\\CARRIER\\ADVANCE"))
                            {
                                //Do not match extraction with database only do it on server
                                return;
                            }
                            ParseExtractionFile(Device);
                            break;
                        }
                    // Raw types 0x0A and 0x08 both map to SMARTSET_ONLY, and 0x07 and 0x09 both to
                    // SMARTSET_AND_PROGRAM, so the raw value cannot be recovered from cardType.
                    case 0x0A: // SmartSet with config & setup ONLY
                        {
                            Device.cardType = enum_CardType.SMARTSET_ONLY;
                            ParseSmartSetFile(Device, iOffset);
                            break;
                        }
                    case 0x08: // Config only with Maintenance
                        {
                            Device.cardType = enum_CardType.SMARTSET_ONLY;
                            ParseSmartSetFile(Device, iOffset);
                            break;
                        }
                    case 0x07: // Both Program & SmartSet
                        {
                            Device.cardType = enum_CardType.SMARTSET_AND_PROGRAM;
                            ParseSmartSetFile(Device, iOffset);
                            // On combined cards the setup data is parsed before the program
                            // version, and an exception in the setup parse skips the program
                            // parse.
                            ParseProgramCard(Device, iOffset);
                            break;
                        }
                    case 0x0E: //Maintennace Cards
                        {
                            Device.cardType = enum_CardType.MAINTENANCE;
                            ParseSmartSetFile(Device, iOffset);
                            break;
                        }
                    case 0x01: // Program Card Only
                        {
                            Device.cardType = enum_CardType.PROGRAM_ONLY;
                            ParseProgramCard(Device, iOffset);
                            break;
                        }
                    case 0x09: // Program Card with Smartset
                        {
                            Device.cardType = enum_CardType.SMARTSET_AND_PROGRAM;
                            ParseSmartSetFile(Device, iOffset);
                            ParseProgramCard(Device, iOffset);
                            break;
                        }

                    // The option name is set first and installs are counted afterwards. An error
                    // reaches the caller only as clicksRemaining of -255, since the return value
                    // is not kept.
                    case 0x02: // Option Card
                        {
                            Device.cardType = enum_CardType.PC_OPTION;
                            SetOptionType(Device);
                            int ret = ParseOptionCard(Device);
                            break;
                        }
                    case 0x0D: 
                        {
                            Device.cardType = enum_CardType.PC_UNLIMITED_OPTION_UNINSTALL;
                            SetOptionType(Device);
                            int ret = ParseOptionCard(Device);
                            break;
                        }
                    case 0x0C: 
                        {
                            Device.cardType = enum_CardType.PC_OPTION_UNINSTALL;
                            SetOptionType(Device);
                            int ret = ParseOptionCard(Device);
                            break;
                        }
                    // Type 0x0B gets only the option name; maxInstalls and clicksRemaining keep
                    // their earlier values.
                    case 0x0B: // Option Card for PC-UNLIMITED, not incrementing card counter
                        {
                            Device.cardType = enum_CardType.PC_UNLIMITED_OPTION_FOR_MFG;
                            SetOptionType(Device);
                            break;
                        }

                    // 0x03 and every unlisted value are reported as UNFORMATTED without further
                    // parsing.
                    case 0x03:
                    default:
                        {
                            Device.cardType = enum_CardType.UNFORMATTED;
                            break;
                        }
                }
            }
            catch (Exception)
            {
                // IsCardInReverse is cleared on a parse failure, even when the header size check
                // set it.
                Device.IsCardInReverse = false;
                throw new ParseFailedButTypeKnown();
            }
        }

        /// <summary>
        /// Function Parses the option files
        /// </summary>
        /// <param name="Device"></param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)] // Added to eliminate caspol.exe security concerns
        private int ParseOptionCard(DeviceInfo Device)
        {
            // Counts an option card's install slots, each a 38-byte OptionInfoType record. A slot
            // is free when its 37 data bytes are all 0xFF or all 0x00; otherwise their wrapped sum
            // must match the stored checksum. Example: maxInstalls 5 with two good used slots and
            // three blank ones gives clicksRemaining 3 and a return of 0.
            Device.maxInstalls = 0;
            Device.clicksRemaining = 0;

            int retValue = 0;
            int iChkSumErrors = 0;
            int iFreeInstalls = 0;
            int headerSize = Renritia.Common.Members.GetSize(new struct_MainCardHeader());
            // Retrieve data from DataBuffer
            OptionCardHeaderType optionCardHeaderType = new OptionCardHeaderType();

            int optionCardHeaderTypeSize = Renritia.Common.Members.GetSize(optionCardHeaderType);
            byte[] dataBuffer = new byte[optionCardHeaderTypeSize];

            Array.Copy(Device.fileBuffer, headerSize, dataBuffer, 0, optionCardHeaderTypeSize);
            optionCardHeaderType = (OptionCardHeaderType)Renritia.Common.Members.Pack(dataBuffer, optionCardHeaderType.GetType());

            // Get first install location
            OptionInfoType optionInfoType = new OptionInfoType();
            int optionInfoTypeSize = Renritia.Common.Members.GetSize(optionInfoType);

            byte[] data = new byte[4];
            // Bytes 4 to 7 after the main header are firstInstallLocOffset and
            // firstInstallLocSegment; segment 1, offset 0x0010 resolves to 0x10010.
            Array.Copy(Device.fileBuffer, headerSize + 4, data, 0, 4);

            UInt16 installLocOffset = BitConverter.ToUInt16(data, 0);
            UInt16 installLocSegment = BitConverter.ToUInt16(data, 2);

            ulong installLocAddr = ((ulong)installLocSegment << 16) + installLocOffset;

            // When both words are 0xFFFF the address is 0xFFFFFFFF; no slot is then scanned and
            // exactly one free install is reported.
            if (installLocAddr != 0xFFFFFFFF)
            {
                // Validate each installs
                for (int i = 0; i < optionCardHeaderType.maxInstalls; i++)
                {
                    // DECC Fix :  When checkSum is calculated it again 
                    // add the checksum byte, which ideally should be removed from calc
                    int iDataLen = optionInfoTypeSize - 1;
                    int numFFs = 0;
                    int num00s = 0;
                    int chkSum = 0;
                    byte cksum = 0;
                    bool valid = true;

                    //read install data
                    dataBuffer = new byte[optionInfoTypeSize];

                    // Slots are contiguous. The inner loop advances installLocAddr by the 37 data
                    // bytes and the checksum skip adds one more, so slot n starts 38 * n bytes
                    // after the first.
                    Array.Copy(Device.fileBuffer, (long)installLocAddr, dataBuffer, 0, optionInfoTypeSize);
                    optionInfoType = (OptionInfoType)Renritia.Common.Members.Pack(dataBuffer, optionInfoType.GetType());


                    //check if install has no data
                    for (int j = 0; j < iDataLen; j++)
                    {
                        // The checksum and blank counts come from fileBuffer at the running
                        // address, the same bytes just unpacked into optionInfoType.
                        byte tmp = Device.fileBuffer[installLocAddr];
                        cksum += (byte)tmp;

                        if (tmp == 0xFF)
                        {
                            ++numFFs;
                        }
                        if (tmp == 0x00)
                        {
                            ++num00s;
                        }
                        ++installLocAddr;
                    }
                    ++installLocAddr;   //skip checksum
                    //check if install has no data
                    if (iDataLen == numFFs)
                    {
                        valid = false;
                    }
                    if (iDataLen == num00s)
                    {
                        valid = false;
                    }
                    //validate checksum
                    if (valid)
                    {
                        // Only non-blank slots are checksum-checked, so a blank slot counts as
                        // free whatever its checksum byte holds.
                        if (cksum == optionInfoType.checksum)
                        {
                            ++chkSum;
                        }
                        else
                        {
                            ++iChkSumErrors;
                        }
                    }
                    else
                    {
                        ++iFreeInstalls;
                    }
                }
            }
            else
            {
                ++iFreeInstalls;
            }

            // A single checksum error discards the free count: clicksRemaining becomes -255,
            // maxInstalls stays 0 and the method returns 1.
            if (iChkSumErrors != 0)
            {
                retValue = 1;
                Device.clicksRemaining = -255;
            }
            else
            {
                Device.clicksRemaining = iFreeInstalls;
                Device.maxInstalls = optionCardHeaderType.maxInstalls;
            }
            return retValue;
        }

        /// <summary>
        /// Function to set the Option type
        /// </summary>
        /// <param name="Device"></param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)] // Added to eliminate caspol.exe security concerns
        private void SetOptionType(DeviceInfo Device)
        {
            // Maps the optionType word after the main header to a display name. Values 1 to 3 all
            // show as DataTrak, 0x40 to 0x400 as numbered field tests, 7 as Multi, and any other
            // value as its decimal number, so 0x0800 shows as "2048".
            int headerSize = Renritia.Common.Members.GetSize(new struct_MainCardHeader());
            // Retrieve data from DataBuffer
            OptionCardHeaderType optionCardHeaderType = new OptionCardHeaderType();
            int optionCardHeaderTypeSize = Renritia.Common.Members.GetSize(optionCardHeaderType);

            byte[] dataBuffer = new byte[optionCardHeaderTypeSize];

            Array.Copy(Device.fileBuffer, headerSize, dataBuffer, 0, optionCardHeaderTypeSize);
            optionCardHeaderType = (OptionCardHeaderType)Renritia.Common.Members.Pack(dataBuffer, optionCardHeaderType.GetType());

            string strOptionType = string.Empty;
            switch (optionCardHeaderType.optionType)
            {
                case 0x0001:
                    strOptionType = ElementResource.DataTrak;
                    break;
                case 0x0002:
                    strOptionType = ElementResource.DataTrak;
                    break;
                case 0x0003:
                    strOptionType = ElementResource.DataTrak;
                    break;
                case 0x0004:
                    strOptionType = ElementResource.Intelliset;
                    break;
                case 0x0008:
                    strOptionType = ElementResource.HighAmbient;
                    break;
                case 0x0010:
                    strOptionType = ElementResource.Profiling;
                    break;
                case 0x0020:
                    strOptionType = ElementResource.E4;
                    break;
                case 0x0040:
                    strOptionType = ElementResource.FieldTest + " 4";
                    break;
                case 0x0080:
                    strOptionType = ElementResource.FieldTest + " 5";
                    break;
                case 0x0100:
                    strOptionType = ElementResource.FieldTest + " 6";
                    break;
                case 0x0200:
                    strOptionType = ElementResource.FieldTest + " 7";
                    break;
                case 0x0400:
                    strOptionType = ElementResource.FieldTest + " 8";
                    break;

                //For PC-UNLIMITED
                case 0x0007:
                    strOptionType = ElementResource.Multi;
                    break;
                default:
                    strOptionType = optionCardHeaderType.optionType.ToString();
                    break;
            }

            Device.optionType = strOptionType;
        }

        /// <summary>
        /// Parses the program card.
        /// </summary>
        /// <param name="Device">The device.</param>
        /// <param name="offset">The offset.</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)] // Added to eliminate caspol.exe security concerns
        private void ParseProgramCard(DeviceInfo Device, int offset)
        {
            struct_ProgCfgCardHeader progCfgHeaderInfo = new struct_ProgCfgCardHeader();
            int size = Marshal.SizeOf(progCfgHeaderInfo);

            // A buffer too short for the 160-byte header yields a default struct whose version
            // arrays are null. The formatting below then throws, and ParseInputFileBuffer reports
            // ParseFailedButTypeKnown.
            progCfgHeaderInfo = ReadProgCfgCardHeader(Device.fileBuffer, offset);
            // The version comes from the second header set, with each byte printed as two digits,
            // so the bytes 3, 10, 5 give "03.10.05".
            string fileVersion = string.Format("{0:00}.{1:00}.{2:00}", progCfgHeaderInfo.progverHdr2.ProgramVersNum[0], progCfgHeaderInfo.progverHdr2.ProgramVersNum[1], progCfgHeaderInfo.progverHdr2.ProgramVersNum[2]);
            Device.advanceSoftwareVersion = fileVersion.Trim();

            // Guards the read of the family byte at 168, just past both headers. Values other than
            // 1 and 2 leave the version without a prefix.
            if (Device.fileBuffer.Length > 168) 
            {
                int familyType = Device.fileBuffer[168];

                if (familyType == 01)
                {
                    Device.advanceSoftwareVersion = "U" + Device.advanceSoftwareVersion;
                }
                else if (familyType == 02)
                {
                    Device.advanceSoftwareVersion = "V" + Device.advanceSoftwareVersion;
                }
            }

        }

        /// <summary>
        /// Creates the smart set card header.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="Offset">The offset.</param>
        /// <returns></returns>
        private struct_ProgCfgCardHeader CreateSmartSetCardHeader(DeviceInfo device, int Offset)
        {
            // Starts from whatever header the image already holds at Offset, then points cfgHdr at
            // segment 2, offset 0 (CA_SSADDR) with Size 8 and a zero checksum, which the callers
            // then accumulate into.
            struct_ProgCfgCardHeader progCfgHeaderInfo = new struct_ProgCfgCardHeader();

            progCfgHeaderInfo = ReadProgCfgCardHeader(device.fileBuffer, Offset);

            progCfgHeaderInfo.cfgHdr.Offset = 0x0000;
            progCfgHeaderInfo.cfgHdr.Segment = 0x0002;
            progCfgHeaderInfo.cfgHdr.Size = 8;
            progCfgHeaderInfo.cfgHdr.nChecksum = 0x00;

            return progCfgHeaderInfo;
        }

        /// <summary>
        /// Parses the smart set file.
        /// </summary>
        /// <param name="Device">The device.</param>
        /// <param name="offest">The offset.</param>
        private void ParseSmartSetFile(DeviceInfo Device, int offest)
        {
            // Loads the setup sections from the card image and writes them out as the setup file
            // TEMP\<deviceID>_<first file name>. Cards that fail ValidateSmartSetData, or whose
            // model index is "10", are left unparsed without error.
            AdvancedSettingsStrategy advSetting = null;
            ProviderSettings objProvider = null;
            if (!ValidateSmartSetData(Device))
                return;
            string strModelID = GetModelId(Device);
            string controllerType = GetModelNumber(strModelID, out objProvider);
            advSetting = new AdvancedSettingsStrategy(objProvider);

            if (strModelID == "10")
                return;                        

            if (advSetting != null)
            {
                advSetting.LoadAllSectionInformationFromPCCard(controllerType, Device);
                // Device.fileNames must hold at least one entry here. Its first name becomes part
                // of the setup file path, with characters invalid in Windows file names replaced
                // by '_', so "A/B:1" becomes "A_B_1".
                string fileName = Device.fileNames[0];
                foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                {
                    fileName = fileName.Replace(c, '_');
                }
                // The global device id is set before WriteSetup runs.
                Utilities.glstrDeviceID = Device.deviceID.ToString();

                string SetFilePath = Renritia.Common.Utilities.glCommonFolderLocationString + "\\TEMP\\" + Device.deviceID.ToString() + "_" + fileName;
                if (!advSetting.WriteSetup(SetFilePath, controllerType, Enumerations.EnumSetupModes.Default))
                {
                    MessageBox.Show(MessageResource.UnabledToWriteIntellisetsizeLargerthan32KB, ControlResource.Intelliset, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Validates the smart_set_data.
        /// </summary>
        /// <param name="Device">The device.</param>
        /// <returns></returns>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)] // Added to eliminate caspol.exe security concerns
        private bool ValidateSmartSetData(DeviceInfo Device)
        {
            // Rejects images whose setup and maintenance header sizes are both 8, the values the
            // create routines write for empty sections, or both 0; any other combination counts as
            // holding setup data.
            int iOffset = 0;
            iOffset = Marshal.SizeOf(new struct_MainCardHeader());

            struct_ProgCfgCardHeader progCfgHeaderInfo = new struct_ProgCfgCardHeader();

            int size = Marshal.SizeOf(progCfgHeaderInfo);
            progCfgHeaderInfo = ReadProgCfgCardHeader(Device.fileBuffer, iOffset);
            if ((progCfgHeaderInfo.cfgHdr.Size == 0x0008 && progCfgHeaderInfo.maintHdr.Size == 0x0008) ||
                (progCfgHeaderInfo.cfgHdr.Size == 0x0000 && progCfgHeaderInfo.maintHdr.Size == 0x0000))
            { return false; }

            return true;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)] // Added to eliminate caspol.exe security concerns
        private struct_ProgCfgCardHeader ReadProgCfgCardHeader(byte[] fileBuffer, int offset)
        {
            // Returns a default struct, with null arrays and zero fields, unless the buffer is
            // strictly longer than offset + 160. At offset 8, a buffer of exactly 168 bytes is
            // still treated as too short.
            struct_ProgCfgCardHeader progCfgHeaderInfo = new struct_ProgCfgCardHeader();
            int size = Marshal.SizeOf(progCfgHeaderInfo);
            int startPos = offset + size;
            if (fileBuffer.Length > startPos)
            {
                byte[] dataBuffer = new byte[size];
                Array.Copy(fileBuffer, offset, dataBuffer, 0, size);
                progCfgHeaderInfo = (struct_ProgCfgCardHeader)Renritia.Common.Members.Pack(dataBuffer, progCfgHeaderInfo.GetType());
            }
            return progCfgHeaderInfo;
        }

        /// <summary>
        /// Gets the model id.
        /// </summary>
        /// <param name="Device">The device.</param>
        /// <returns></returns>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)] // Added to eliminate caspol.exe security concerns
        private string GetModelId(DeviceInfo Device)
        {
            // Translates the raw model byte in cfgHdr.nUnitModelType into the settings index text,
            // so raw 13 gives "16" and an unlisted byte gives "18". A buffer no longer than the
            // main header returns an empty string.
            string modelId = string.Empty;
            string unintModelType = string.Empty;
            int headerSize = 0;
            headerSize = Marshal.SizeOf(new struct_MainCardHeader());

            if (Device.fileBuffer.Length > headerSize)
            {
                struct_ProgCfgCardHeader progCfgHeaderInfo = new struct_ProgCfgCardHeader();
                int progCfgHeadeSize = Marshal.SizeOf(progCfgHeaderInfo);

                byte[] dataBuffer = new byte[progCfgHeadeSize];

                Array.Copy(Device.fileBuffer, headerSize, dataBuffer, 0, progCfgHeadeSize);
                progCfgHeaderInfo = (struct_ProgCfgCardHeader)Renritia.Common.Members.Pack(dataBuffer, progCfgHeaderInfo.GetType());

                unintModelType = progCfgHeaderInfo.cfgHdr.nUnitModelType.ToString();
                modelId = PCCardModelToIndex(int.Parse(unintModelType)).ToString();
            }
            return modelId;
        }

        /// <summary>
        /// Gets the model number.
        /// </summary>
        /// <param name="modelID">The model ID.</param>
        /// <param name="outProvider">The out provider.</param>
        /// <returns></returns>
        private string GetModelNumber(string modelID, out ProviderSettings outProvider)
        {
            // Finds the provider whose mappingId equals the model id and returns its Name. An
            // unknown id falls back to the provider with mappingId "0", which must exist or .Name
            // throws. An empty id returns an empty name and a null provider.
            string strModelNumber = string.Empty;

            ControllerManagerSectionHandler setting = ConfigurationManager.GetSection("SettingsStrategy") as ControllerManagerSectionHandler;
            if (setting == null)
            {
                throw new ConfigurationErrorsException("Settings configuration not found");
            }

            ProviderSettings provider = null;

            if (!string.IsNullOrEmpty(modelID))
            {

                provider = GetProviderByParameter(setting.Providers, modelID);
                if (provider == null)
                {
                    provider = GetProviderByParameter(setting.Providers, "0");
                    strModelNumber = provider.Name;
                }
                else
                {
                    strModelNumber = provider.Name;
                }
            }

            outProvider = provider;

            return strModelNumber;
        }

        /// <summary>
        /// Gets the provider by parameter.
        /// </summary>
        /// <param name="providers">The providers.</param>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        private ProviderSettings GetProviderByParameter(ProviderSettingsCollection providers, string id)
        {
            // Returns the first provider, in configuration order, whose mappingId parameter equals
            // id under ordinal, case-sensitive string equality, or null if none does.
            foreach (ProviderSettings provider in providers)
            {
                if (provider.Parameters["mappingId"] == id)
                    return provider;
            }
            return null;
        }

        /// <summary>
        /// Pcs the card model to index.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        private int PCCardModelToIndex(int model)
        {
            // Converts a raw card model byte to a settings index. IndexToPCCardModel inverts it
            // for every mapped byte, e.g. 1 -> 14 -> 0x01 and 52 -> 58 -> 0x34. Unlisted bytes
            // fall to 18, the same index as byte 14, so they come back as 0x0E.
            int retValue = 0;
            switch (model)
            {
                case 0:
                    retValue = 0;
                    break;
                case 1:
                    retValue = 14;
                    break;
                case 2:
                    retValue = 12;
                    break;
                case 3:
                    retValue = 15;
                    break;
                case 4:
                    retValue = 1;
                    break;
                case 5:
                    retValue = 2;
                    break;
                case 6:
                    retValue = 3;
                    break;
                case 7:
                    retValue = 4;
                    break;
                case 8:
                    retValue = 5;
                    break;
                case 9:
                    retValue = 6;
                    break;
                case 10:
                    retValue = 8;
                    break;
                case 11:
                    retValue = 7;
                    break;
                case 12:
                    retValue = 9;
                    break;
                case 255:
                    retValue = 10;
                    break;
                case 13:
                    retValue = 16;
                    break;
                case 14:
                    retValue = 18;
                    break;
                case 15:
                    retValue = 21;
                    break;
                case 16:
                    retValue = 22;
                    break;
                case 21:
                    retValue = 23;
                    break;
                case 17:
                    retValue = 24;
                    break;
                case 18:
                    retValue = 25;
                    break;
                case 20:
                    retValue = 26;
                    break;
                case 19:
                    retValue = 27;
                    break;
                case 23:
                    retValue = 28;
                    break;
                case 22:
                    retValue = 29;
                    break;
                case 25:
                    retValue = 30;
                    break;
                case 26:
                    retValue = 31;
                    break;
                case 27:
                    retValue = 32;
                    break;
                case 28:
                    retValue = 33;
                    break;
                case 29:
                    retValue = 34;
                    break;
                case 30:
                    retValue = 35;
                    break;
                case 39:
                    retValue = 44;
                    break;
                case 40:
                    retValue = 45;
                    break;
                case 33:
                    retValue = 38;
                    break;
                case 34:
                    retValue = 39;
                    break;
                case 35:
                    retValue = 40;
                    break;
                case 38:
                    retValue = 41;
                    break;
                case 36:
                    retValue = 42;
                    break;
                case 37:
                    retValue = 43;
                    break;
                case 31:
                    retValue = 36;
                    break;
                case 32:
                    retValue = 37;
                    break;
                case 41:
                    retValue = 46;
                    break;
                case 42:
                    retValue = 47;
                    break;
                case 43:
                    retValue = 48;
                    break;
                case 44:
                    retValue = 49;
                    break;
                case 50:
                    retValue = 50;
                    break;
                case 51:
                    retValue = 51;
                    break;
                case 52:
                    retValue = 58;
                    break;
                case 53:
                    retValue = 59;
                    break;
                case 54:
                    retValue = 60;
                    break;
                case 55:
                    retValue = 61;
                    break;
                case 56:
                    retValue = 62;
                    break;
                case 57:
                    retValue = 63;
                    break;
                case 58:
                    retValue = 64;
                    break;
                case 59:
                    retValue = 65;
                    break;
                case 60:
                    retValue = 66;
                    break;
                default:
                    retValue = 18;
                    break;
            }
            return retValue;
        }

        /// <summary>
        /// Index to PC card model.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        private int IndexToPCCardModel(int index)
        {
            // Converts a settings index to a raw card model byte. Indices 0, 11, 13 and 17 and
            // every unlisted index give 0x00, so they cannot be told apart once stored on a card.
            int retValue = 0;
            switch (index)
            {
                case 0:
                    retValue = 0x00;
                    break;
                case 1:
                    retValue = 0x04;
                    break;
                case 2:
                    retValue = 0x05;
                    break;
                case 3:
                    retValue = 0x06;
                    break;
                case 4:
                    retValue = 0x07;
                    break;
                case 5:
                    retValue = 0x08;
                    break;
                case 6:
                    retValue = 0x09;
                    break;
                case 7:
                    retValue = 0x0B;
                    break;
                case 8:
                    retValue = 0x0A;
                    break;
                case 9:
                    retValue = 0x0C;
                    break;
                case 10:
                    retValue = 0xFF;
                    break;
                case 11:
                    retValue = 0x00;
                    break;
                case 12:
                    retValue = 0x02;
                    break;
                case 13:
                    retValue = 0x00;
                    break;
                case 14:
                    retValue = 0x01;
                    break;
                case 15:
                    retValue = 0x03;
                    break;
                case 16:
                    retValue = 0x0D;
                    break;
                case 17:
                    retValue = 0x00;
                    break;
                case 18:
                    retValue = 0x0E;
                    break;
                case 21:
                    retValue = 0x0F;
                    break;
                case 22:
                    retValue = 0x10;
                    break;
                case 23:
                    retValue = 0x15;
                    break;
                case 24:
                    retValue = 0x11;
                    break;
                case 25:
                    retValue = 0x12;
                    break;
                case 26:
                    retValue = 0x14;
                    break;
                case 27:
                    retValue = 0x13;
                    break;
                case 28:
                    retValue = 0x17;
                    break;
                case 29:
                    retValue = 0x16;
                    break;
                case 30:
                    retValue = 0x19;
                    break;
                case 31:
                    retValue = 0x1A;
                    break;
                case 32:
                    retValue = 0x1B;
                    break;
                case 33:
                    retValue = 0x1C;
                    break;
                case 34:
                    retValue = 0x1D;
                    break;
                case 35:
                    retValue = 0x1E;
                    break;
                case 36:
                    retValue = 0x1F;
                    break;
                case 37:
                    retValue = 0x20;
                    break;
                case 38:
                    retValue = 0x21;
                    break;
                case 39:
                    retValue = 0x22;
                    break;
                case 40:
                    retValue = 0x23;
                    break;
                case 41:
                    retValue = 0x26;
                    break;
                case 42:
                    retValue = 0x24;
                    break;
                case 43:
                    retValue = 0x25;
                    break;
                case 44:
                    retValue = 0x27;
                    break;
                case 45:
                    retValue = 0x28;
                    break;
                case 46:
                    retValue = 0x29;
                    break;
                case 47:
                    retValue = 0x2A;
                    break;
                case 48:
                    retValue = 0x2B;
                    break;
                case 49:
                    retValue = 0x2C;
                    break;
                case 50:
                    retValue = 0x32;
                    break;
                case 51:
                    retValue = 0x33;
                    break;
                case 58:
                    retValue = 0x34;
                    break;
                case 59:
                    retValue = 0x35;
                    break;
                case 60:
                    retValue = 0x36;
                    break;
                case 61:
                    retValue = 0x37;
                    break;
                case 62:
                    retValue = 0x38;
                    break;
                case 63:
                    retValue = 0x39;
                    break;
                case 64:
                    retValue = 0x3A;
                    break;
                case 65:
                    retValue = 0x3B;
                    break;
                case 66:
                    retValue = 0x3C;
                    break;
                default:
                    retValue = 0x00;
                    break;
            }
            return retValue;
        }

        /// <summary>
        /// Gets the extraction info.
        /// </summary>
        /// <param name="inputStream">The input stream.</param>
        /// <param name="summInfo">The summ info.</param>
        private void GetExtractionInfo(MemoryStream inputStream, ref DownloadMembers.EXTRACTION_SUMMARY_INFO summInfo)
        {
            // Scans a stream of variable-length records, each a 6-byte prefix (identifier byte,
            // 32-bit time, payload length byte) followed by that many payload bytes. It fills the
            // summary from selected record identifiers while tracking the earliest and latest
            // times.
            const int MAINHEADERLENGTH = 6;
            // Payload offsets below are written as record offsets minus MAINHEADERLENGTH. The
            // 260-byte buffer is larger than the 255 bytes a length byte can request.
            const int EXTRACTION_RECORD_SIZE = 260;

            int PCTableTripStartEntries = MAX_TRIP_STARTS;

            string logTime = string.Empty;
            byte[] mainHeader = new byte[MAINHEADERLENGTH];
            byte[] extractionRecord = new byte[EXTRACTION_RECORD_SIZE];

            // An empty stream returns before InitSummaryInfo, leaving summInfo exactly as the
            // caller passed it.
            if (inputStream.Length == 0)
            {
                return;
            }

            char[] trailerId = new char[20];
            uint firstRecord = 0;
            uint lastRecord = 0;
            byte recIdent;
            byte subRecPtr = 0;
            uint gmtSec = 0;
            byte logIntervalValue = 0;
            uint endOfStream = 0;
            uint bytesRead = 0;
            uint readCount = 0;
            int extractionNumber = 0;
            long msgOff = 0;


            inputStream.Position = 0;
            endOfStream = (uint)inputStream.Length;

            InitSummaryInfo(ref summInfo);

            while (bytesRead < endOfStream)
            {
                // Each record starts where the previous payload ended, so a record at 0 with
                // payload length 52 places the next at 58. A zero length still moves 6 bytes, so
                // the loop advances while bytes remain.
                inputStream.Position = bytesRead;
                readCount = (uint)inputStream.Read(mainHeader, 0, MAINHEADERLENGTH);
                recIdent = mainHeader[0];
                subRecPtr = mainHeader[5];
                gmtSec = BitConverter.ToUInt32(mainHeader, 1);
                // The first record seeds both bounds and later records widen them, so out-of-order
                // times still give the true minimum and maximum.
                if (bytesRead == 0)
                {
                    firstRecord = gmtSec;
                    lastRecord = gmtSec;
                }
                if (gmtSec < firstRecord)
                    firstRecord = gmtSec;
                if (gmtSec > lastRecord)
                    lastRecord = gmtSec;

                bytesRead += readCount;
                inputStream.Position = bytesRead;
                bytesRead += (uint)inputStream.Read(extractionRecord, 0, (int)subRecPtr);

                switch (recIdent)
                {
                    case 0:
                        if (summInfo.numCritInfoBlocks < PCTableTripStartEntries)
                        {
                            // msgOff is the stream position where this record's 6-byte prefix
                            // began. It is stored with the record time in the critical-info tables
                            // while fewer than MAX_TRIP_STARTS entries are held.
                            msgOff = (long)bytesRead - subRecPtr - MAINHEADERLENGTH;
                            extractionNumber = summInfo.numCritInfoBlocks;
                            summInfo.criticalInfoBlocks[extractionNumber] = (int)gmtSec;
                            summInfo.criticalInfoBlockOffsets[extractionNumber] = msgOff;
                            summInfo.numCritInfoBlocks++;
                        }

                        summInfo.unitDescript.TrailerID = new char[15];
                        // The trailer ID is the 10 bytes at record offset 24. Non-printable
                        // characters become spaces and the text is cut at the first space, so "AB"
                        // followed by NULs ends up as "AB".
                        Array.Copy(extractionRecord, 24 - (MAINHEADERLENGTH), summInfo.unitDescript.TrailerID, 0, 10);
                        string tId = new string(summInfo.unitDescript.TrailerID);
                        tId = GetValidTrailerID(tId);
                        // Show the trailer id up to the first space.
                        if (tId.Contains(" "))
                        {
                            tId = tId.Substring(0, tId.IndexOf(' '));
                        }
                        summInfo.unitDescript.TrailerID = tId.ToCharArray();
                        Array.Copy(extractionRecord, 34 - (MAINHEADERLENGTH), summInfo.unitDescript.UnitSerialNumber, 0, 11);
                        Array.Copy(extractionRecord, 45 - (MAINHEADERLENGTH), summInfo.unitDescript.UnitModelNumber, 0, 12);
                        string strModelNumber = new string(summInfo.unitDescript.UnitModelNumber);
                        // The logging interval index is at record offset 57. Values of 8 or more
                        // show as the first entry, "2 Minutes", as do out-of-range values in
                        // record 28.
                        logIntervalValue = extractionRecord[57 - (MAINHEADERLENGTH)];

                        if (logIntervalValue >= NUM_INTERVAL_SELECTIONS)
                        {
                            logIntervalValue = 0;
                        }

                        summInfo.recordingInterval = strLoggingInterval[logIntervalValue].ToCharArray();
                        break;

                    // Record 5 builds the software revision from three payload bytes printed in
                    // decimal, so 3, 12, 0 gives "3.12.0"; a later record 41 overwrites it.
                    case 5:
                        string swarevision = extractionRecord[6 - MAINHEADERLENGTH] + "." + extractionRecord[7 - MAINHEADERLENGTH] + "." + extractionRecord[8 - MAINHEADERLENGTH];
                        summInfo.unitDescript.SoftwareRevision = swarevision.ToCharArray();
                        break;

                    case 6:
                        // Record 6 replaces the trailer ID with the raw 10 bytes, without the
                        // printable-character filter or the space cut used for record 0.
                        summInfo.unitDescript.TrailerID = new char[15];
                        Array.Copy(extractionRecord, 6 - (MAINHEADERLENGTH), summInfo.unitDescript.TrailerID, 0, 10);
                        break;

                    case 7:
                        Array.Copy(extractionRecord, 6 - (MAINHEADERLENGTH), summInfo.unitDescript.UnitSerialNumber, 0, 11);
                        break;

                    case 8:
                        Array.Copy(extractionRecord, 6 - (MAINHEADERLENGTH), summInfo.unitDescript.UnitModelNumber, 0, 12);
                        break;

                    // Record 9 always updates lastTripStart but stores the time only while fewer
                    // than MAX_TRIP_STARTS trips are held.
                    case 9:
                        summInfo.lastTripStart = (int)gmtSec;
                        if (summInfo.num_trips < MAX_TRIP_STARTS)
                        {
                            summInfo.tripStarts[(int)summInfo.num_trips] = (int)gmtSec;
                            summInfo.num_trips++;
                        }
                        break;

                    case 15:
                        summInfo.lastExtraction = (int)gmtSec;
                        break;

                    case 28:
                        logIntervalValue = extractionRecord[6 - (MAINHEADERLENGTH)];
                        if (logIntervalValue >= NUM_INTERVAL_SELECTIONS)
                        {
                            logIntervalValue = 0;
                        }
                        summInfo.recordingInterval = strLoggingInterval[logIntervalValue].ToCharArray();
                        break;

                    case 41:
                        string signatureVersion = extractionRecord[6 - MAINHEADERLENGTH].ToString() + "." + extractionRecord[7 - MAINHEADERLENGTH].ToString() + "." + extractionRecord[8 - MAINHEADERLENGTH].ToString();
                        summInfo.unitDescript.SoftwareRevision = signatureVersion.ToCharArray();
                        char[] serialNumber = new char[10];
                        // The controller serial number is the 10 bytes starting at record offset
                        // 9, placed in a new 10-character array that replaces the one
                        // InitSummaryInfo allocated.
                        Array.Copy(extractionRecord, 9 - MAINHEADERLENGTH, serialNumber, 0, 10);
                        summInfo.unitDescript.ControllerSerialNumber = serialNumber;
                        break;

                    default:
                        trailerId[10] = '\0';
                        break;
                }

            }
            summInfo.firstRecord = (int)firstRecord;
            summInfo.lastRecord = (int)lastRecord;
        }

        /// <summary>
        /// Initializes the summary info.
        /// </summary>
        /// <param name="pSummaryInfo">The p summary info.</param>
        private void InitSummaryInfo(ref DownloadMembers.EXTRACTION_SUMMARY_INFO pSummaryInfo)
        {
            // reset all members
            pSummaryInfo.num_trips = 0;
            // Allocates fresh arrays on every call, discarding any held before. The
            // critical-block, offset and trip-start tables are sized MAX_TRIP_STARTS, the bound
            // GetExtractionInfo checks before storing, and downloadType and downLoadPath start at
            // -1.
            pSummaryInfo.numCritInfoBlocks = 0;
            pSummaryInfo.numberOfSensors = 0;
            pSummaryInfo.lastTripStart = 0;
            pSummaryInfo.firstRecord = 0;
            pSummaryInfo.lastRecord = 0;
            pSummaryInfo.lastTripStart = 0;
            pSummaryInfo.lastExtraction = 0;
            pSummaryInfo.recordingInterval = new char[20];
            pSummaryInfo.unitDescript.TrailerID = new char[15];
            pSummaryInfo.unitDescript.SoftwareRevision = new char[15];
            pSummaryInfo.unitDescript.DisplaySoftwareRevision = new char[15];
            pSummaryInfo.unitDescript.ControllerSerialNumber = new char[15];
            pSummaryInfo.unitDescript.UnitSerialNumber = new char[15];
            pSummaryInfo.unitDescript.UnitModelNumber = new char[15];
            pSummaryInfo.extractionEventInfo.datamanVersion = new char[15];
            pSummaryInfo.extractionEventInfo.recorderVersion = new char[15];
            pSummaryInfo.extractionEventInfo.extractionTime = 0;
            pSummaryInfo.extractionEventInfo.downloadType = -1;
            pSummaryInfo.extractionEventInfo.downLoadPath = -1;
            pSummaryInfo.extractionEventInfo.signature = new char[10];
            pSummaryInfo.criticalInfoBlocks = new int[MAX_TRIP_STARTS];
            pSummaryInfo.criticalInfoBlockOffsets = new long[MAX_TRIP_STARTS];
            pSummaryInfo.tripStarts = new int[MAX_TRIP_STARTS];

        }

        /// <summary>
        /// Gets the valid trailer ID.
        /// </summary>
        /// <param name="tIdBuf">The t id buf.</param>
        /// <returns></returns>
        private string GetValidTrailerID(string tIdBuf)
        {
            // Keeps printable ASCII 32 to 126 and replaces every other character with a space,
            // preserving length, so "A\tB" becomes "A B".
            int i;
            int tIdLen = tIdBuf.Length;
            char[] tIdArray = tIdBuf.ToCharArray();
            int ascii;

            for (i = 0; i < tIdLen; i++)
            {
                ascii = tIdArray[i];
                if ((ascii < 32) || (ascii > 126))
                { //non acceptable character
                    tIdArray[i] = ' ';
                }
            }
            return new string(tIdArray);
        }
        #region DECC-264
        // Methods ported from the legacy C++ library:
        //OpenPCTable
        //InitializePCCard
        //EvaluateCard
        //PCCardInit
        private bool PCOperInitalization()
        {

            // Returns false whenever ProgramFiles(x86) is defined, as it is on 64-bit Windows, so
            // native slot access is attempted only on 32-bit systems. A missing native library
            // also returns false; other exceptions from MCELibIssue propagate.
            string errorMessage = string.Empty;
            StringBuilder sbErrorMsg = new StringBuilder(255);
            try
            {

                if(Environment.GetEnvironmentVariable("ProgramFiles(x86)") != null)
                {
                    return false;
                }


                MCELIBWrapper.MCELibIssue(sbErrorMsg);
            }
            catch (DllNotFoundException)
            {
                //Do Nothing 
                return false;
            }

            // If window 0 does not report 1, PCCardInit searches for a usable memory window, and
            // its failure makes the whole initialization fail.
            if (MCELIBWrapper.MCECheckWindow(0) != 1) // TRUE = 1 Mem Already mapped hence initialized
            {
                if (!PCCardInit())
                {
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// Function to evaluate the Card present in particular slot
        /// </summary>
        /// <param name="slotNo"></param>
        /// <returns></returns>
        private bool EvaluateCard(byte slotNo)
        {

            // Returns true only when the chosen native evaluation returns 1, and on success
            // updates isWriteProtected from MCEStatus. An exception before that call returns,
            // including one rethrown by IsPCMCIAControllerInstalled, leaves evalret at its initial
            // 8 and gives false.
            ushort evalret = 8;

            string errdesc = string.Empty;
            int isWriteProtect = 8;
            uint pbeginaddr = 8;
            uint noOfSectors = 8;
            uint eraseunitsize = 0;
            try
            {
                //Enhancement for CMBIA slot to support attribute memory write
                evalret = 8;

                // Attribute memory details are read with a first argument of 0, then set using
                // 0x400000 and 2048; 2048 is the same size RepairAttributeMemory pads its
                // attribute image to.
                MCELIBWrapper.MCEGetCardEraseDetail(0, MCELIBWrapper.CARDTYPE.CARD_ATTRMEMORY_TYPE, 1, ref pbeginaddr, ref noOfSectors, ref eraseunitsize);
                MCELIBWrapper.MCESetCardDetail(MCELIBWrapper.CARDTYPE.CARD_ATTRMEMORY_TYPE, 0x400000, 1, pbeginaddr, noOfSectors, 2048);


                //Check for new Controller                 
                if (IsPCMCIAControllerInstalled())
                {
                    // When WMI reports a usable PCMCIA controller the slot is set up through
                    // MCEInitCardSlot; otherwise MCEEvaluateCard is used. Both report success as
                    // 1.
                    evalret = MCELIBWrapper.MCEInitCardSlot(slotNo, errdesc, ref isWriteProtect);
                }
                else
                {
                    evalret = MCELIBWrapper.MCEEvaluateCard(slotNo, errdesc, ref isWriteProtect);
                }

                if (evalret == 1)
                {
                    // Only bit 0 of the status word is kept, so a status of 0x05 gives 1
                    // (write-protected) and 0x04 gives 0.
                    isWriteProtect = (MCELIBWrapper.MCEStatus(slotNo) & (1 << 0));
                    if (isWriteProtect == 1)
                        isWriteProtected = true;
                    else
                        isWriteProtected = false;
                }


            }
            catch
            {
            }
            if (evalret != 1)
            {

                return false;
            }

            return true;
        }

        /// <summary>
        /// Function to check if the PCMCIA Controller Device is Installed
        /// </summary>
        /// <returns></returns>
        private bool IsPCMCIAControllerInstalled()
        {

            // Queries Win32_PCMCIAController, and the status of the last controller with a
            // non-null Name decides the result; "OK", "Degraded" and "Pred Fail" count as
            // installed. No controllers gives false, and WMI exceptions are rethrown to
            // EvaluateCard, which catches them.
            bool isInstalled = false;

            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select Name, Status from Win32_PCMCIAController");

                if (searcher != null)
                {
                    foreach (ManagementObject queryObj in searcher.Get())
                    {
                        if (queryObj != null && queryObj.GetPropertyValue("Name") != null)
                        {
                            object status = queryObj.GetPropertyValue("Status");

                            if (status != null)
                            {
                                isInstalled = (status.ToString() == "OK" || status.ToString() == "Degraded" || status.ToString() == "Pred Fail");
                            }
                        }
                    }
                }
            
            }
            catch (Exception ex)
            {
                throw ex;

            }
            return isInstalled;
        }

        /// <summary>
        /// Function to do Initialization for PCMCIA Devices
        /// </summary>
        /// <returns>true if Dialog Window is found and Address is set</returns>
        private bool PCCardInit()
        {
            // Makes up to 10 attempts. Each accepts an already mapped window 0 or a high-memory
            // window, then scans candidate addresses. Because end is never reset, only the first
            // attempt performs the scan; later attempts repeat only the two quick checks.
            bool found = false;
            bool end = false;

            for (int i = 0; ( (found != true) && (i < 10)); ++i)   // To Eliminate STATIC ANALYSIS COVERITY ERROR
            {
                // The scan starts at 0xC0000 and steps by 0x4000 (0xC0000, 0xC4000, 0xC8000 and so
                // on); a check that throws counts as not found.
                UInt32 address = 0x000C0000;

                if (MCELIBWrapper.MCECheckWindow(0) == 1)
                {
                    return true;
                }

                if (CheckHighMemoryWindow())
                {
                    return true;
                }

                while (!end)
                {
                    int ret;

                    try
                    {
                        ret = MCELIBWrapper.MCECheckWindow(address);
                    }
                    catch
                    {
                        ret = 0;
                    }

                    if (ret == 1)
                    {
                        found = true;
                        end = true;
                        return true;
                    }
                    else
                    {
                        address += 0x4000;

                        // The bound stops the unsigned address before it wraps. The last address
                        // tried is 0xFFFF8000, after which the increment gives 0xFFFFC000, above
                        // the limit; one more step would wrap to 0.
                        if (address > 0xFFFFBFFF)
                        {
                            end = true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Function to check High Memory window
        /// </summary>
        /// <returns></returns>
        private bool CheckHighMemoryWindow()
        {
            // Tries the range reported by MCEGetHighAddress for ids 3 and 5. When both calls
            // return 0 and the second value exceeds the first, the window at the first address is
            // checked and released unless it reports 1. The method returns true only when a window
            // check reported 1.
            uint addr = 0;
            uint size = 0;
            ushort ret = 0;
            int isSet = 0;
            char driveId = '0';
            uint start = 8;
            uint end = 8;

            ret = MCELIBWrapper.MCEGetHighAddress(3, ref start);

            if (ret == 0)
                ret = MCELIBWrapper.MCEGetHighAddress(5, ref end);

            if (ret == 0 && end > start)
            {
                size = start;  
                isSet = MCELIBWrapper.MCECheckWindow(size);
                size += 0x4000;
                if (isSet != 1)
                    MCELIBWrapper.MCEReleaseWindow();
            }

            if (isSet != 1)
            {
                addr = 0;
            }
            else
            {
                // On success addr equals start, since size was advanced by 0x4000 after the check.
                addr = size - 0x4000;
            }

            if (addr == 0)
            {
                ret = 0;
                while ((ret == 0) && (addr == 0) && (driveId < 3))
                {
                    ret = MCELIBWrapper.MCEGetHighAddress((byte)driveId, ref addr);
                    if (ret == 0)
                    {
                        size = addr;
                        isSet = MCELIBWrapper.MCECheckWindow(size);
                        if (isSet != 1)
                        {
                            addr = 0;
                            MCELIBWrapper.MCEReleaseWindow();
                        }
                    }
                    driveId++;
                }
            }

            if (isSet == 1)
            {
                return true;
            }
            return false;
        }
        #endregion
        /// <summary>
        /// Sets the program card device buffer.
        /// </summary>
        /// <param name="Device">The device.</param>
        /// <param name="ipFileBuffer">The ip file buffer.</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)] // Added to eliminate caspol.exe security concerns
        private void SetProgramCardDeviceBuffer(DeviceInfo Device, byte[] ipFileBuffer)
        {
            // Reads back the main header and program/config header just written to the image, lets
            // objBEXProcess.Process update both from the program file, then writes them back at
            // offsets 0 and 8. Only these two headers are written here.
            byte[] dataBuffer = new byte[2];

            int iOffset = 0;

            struct_MainCardHeader mainHeaderInfo = new struct_MainCardHeader();
            int size = Marshal.SizeOf(mainHeaderInfo);

            int startPos = iOffset + size;
            // When the image is shorter than the main header, an empty header is passed to Process
            // instead.
            if (Device.fileBuffer.Length >= startPos)
            {
                dataBuffer = new byte[size];
                Array.Copy(Device.fileBuffer, iOffset, dataBuffer, 0, size);
                mainHeaderInfo = (struct_MainCardHeader)Renritia.Common.Members.Pack(dataBuffer, mainHeaderInfo.GetType());
            }
            iOffset += size;



            struct_ProgCfgCardHeader progCfgHeaderInfo = new struct_ProgCfgCardHeader();
            int progCfageSize = Marshal.SizeOf(progCfgHeaderInfo);

            progCfgHeaderInfo = ReadProgCfgCardHeader(Device.fileBuffer, iOffset);

            objBEXProcess.Process(ipFileBuffer, Device, ref mainHeaderInfo, ref progCfgHeaderInfo);
            dataBuffer = Renritia.Common.Members.Unpack(mainHeaderInfo);
            Array.Copy(dataBuffer, 0, Device.fileBuffer, 0, size);

            dataBuffer = Renritia.Common.Members.Unpack(progCfgHeaderInfo);
            Array.Copy(dataBuffer, 0, Device.fileBuffer, size, progCfageSize);
        }

        /// <summary>
        /// Get the Model ID from set file.
        /// </summary>
        /// <param name="dataBuffer"></param>
        /// <returns></returns>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)] // Added to eliminate caspol.exe security concerns
        private string GetModelIdFromSetFile(byte[] dataBuffer)
        {
            // Reads the ConfigurationFileHeader from the start of a setup file and returns its
            // nModelNumber as text. A null or empty buffer returns an empty string, and a buffer
            // shorter than the header throws InvalidSettingsFile.
            string strModelId = string.Empty;
            if(dataBuffer != null && dataBuffer.Length != 0)
            {
                ConfigurationFileHeader configFileHeader = new ConfigurationFileHeader();
                int filledSize = Renritia.Common.Members.GetSize(configFileHeader);
                byte[] headerBuffer = new byte[filledSize];
                if (dataBuffer.Length < filledSize)
                {
                    throw new InvalidSettingsFile("Invalid Settings File");
                }
                Buffer.BlockCopy(dataBuffer, 0, headerBuffer, 0, filledSize);
                configFileHeader = (ConfigurationFileHeader)Renritia.Common.Members.Pack(headerBuffer, typeof(ConfigurationFileHeader));
                strModelId = configFileHeader.nModelNumber.ToString();
            }
            return strModelId;
        }
        #endregion
        #endregion
    }
}
