/*
 * Plain data holder for one offline card or USB drive, covering card type and subtype, write
 * protection, the raw file buffer, software versions, file lists, extraction summaries and
 * headers, install counts and drive space.
 */
using System;
using System.Collections.Generic;

namespace Renritia.DataLink
{
    public class DeviceInfo
    {
        public string deviceName;
        public bool isWriteProtected;
        /// <summary>
        /// A new instance has card type NONE until detection sets it, and both version strings
        /// start as 00.00.00.
        /// </summary>
        public enum_CardType cardType = enum_CardType.NONE;
        public enum_SmartSetSubType cardSubType;
        public byte smartSetCardModelID;
        public enum_OfflineDevice deviceType;
        public Guid deviceID;
        public byte slotNo;

        public byte[] fileBuffer;

        public string softwareVersion = "00.00.00";
        public string advanceSoftwareVersion = "00.00.00";

        public List<string> fileNames;
        public List<System.IO.FileInfo> USBFileNames;

        // Extractions
        public int numberOfExtractions;
        public int advanceNumberOfExtractions;
        public List<DownloadMembers.EXTRACTION_SUMMARY_INFO> PCExtractSumm;
        public List<DownloadMembers.EXTRACTION_SUMMARY_INFO> AdvancePCExtractSumm;
        public List<PCMIADevice.struct_ExtUpLoadHeader> PCExtractHdrs;
        public List<PCMIADevice.struct_ExtUpLoadHeader> AdvancePCExtractHdrs;
        public List<string> DownloadedFileNames;
        public List<string> AdvanceDownloadedFileNames;

        public int clicksRemaining;
        public int maxInstalls;
        public string optionType;

        public string USBDrive;
        public string TotalSpace;
        public string FreeSpace;
        public string USBDriveVolumeLable;

        public bool IsCardInReverse;
        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone shares fileBuffer and every list with
        /// the original, and a change to one is seen through the other.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
