/*
 * Routes operations for offline storage devices to PCMCIA or USB handlers, choosing by the
 * DeviceInfo.deviceType of the device passed in. GetDevicesConnected merges the device lists that
 * both handlers report. CreateCard fills a fresh card buffer, clears its header area and sets the
 * card type. It then lets a PCMIADevice builder fill in the content, and for USB it also records
 * the advance extraction count. Writing and reading pick a handler the same way, and the USB read
 * may replace fileBuffer with the contents of an advance bin file and parse it. The caller's
 * DeviceInfo object carries all state between these calls and is changed in place.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;
using System.Security.Permissions;
using System.IO;

namespace Renritia.DataLink
{
    /// <summary>
    /// Holds no instance fields, only a constant, so each method works only on the DeviceInfo it is
    /// given and on new handler objects it creates per call.
    /// </summary>
    public class OfflineDA
    {
        #region Constants
        private const int PCMISLOTS_NOS = 2;
        #endregion

        #region Methods

        /// <summary>
        /// This method qnquires OS for the PCMCIA devices connected. 
        /// If device is connected and is compatible, it returns 
        /// the list containing device number and the drive letter corresponding to the device.
        /// </summary>
        /// <returns></returns>
        public static List<DeviceInfo> GetDevicesConnected()
        {
            int i = 0;
            List<DeviceInfo> lstPCMCIADevices = new List<DeviceInfo>();
            // The empty list from the line above is replaced at once; the handler's result may be
            // null, which the merge below checks for.
            lstPCMCIADevices = new PCMIADevice().GetConnectedDevices();
            List<DeviceInfo> lstUSBDevices = new List<DeviceInfo>();
            lstUSBDevices = new USBDevice().GetConnectedDevices();

            // PCMCIA entries are added before USB entries, so with one PCMCIA and two USB devices
            // the result is [P0, U0, U1]. A null or empty list adds nothing, so the method returns
            // an empty list, never null, when nothing is found.
            List<DeviceInfo> lstConnectedDevices = new List<DeviceInfo>();
            if (lstPCMCIADevices != null && lstPCMCIADevices.Count > 0)
            {
                for (i = 0; i < lstPCMCIADevices.Count; i++)
                {
                    lstConnectedDevices.Add(lstPCMCIADevices[i]);
                }
            }
            if (lstUSBDevices != null && lstUSBDevices.Count > 0)
            {
                for (i = 0; i < lstUSBDevices.Count; i++)
                {
                    lstConnectedDevices.Add(lstUSBDevices[i]);
                }
            }
            return lstConnectedDevices;
        }
       
        public List<DeviceInfo> GetUSBDevicesConnected()
        {
            return null;
        }

        public static int GetPCMIADevicesConnected()
        {
            // Each call creates a new PCMIADevice and returns the count that
            // RefreshConnectedDevicesList reports.
            return new PCMIADevice().RefreshConnectedDevicesList();
        }

        /// <summary>
        /// This method requests PCMIA device to create the buffer with the information
        /// for the device specified by 'device[1]'.
        /// </summary>
        /// <param name="device"></param>
        [SecurityPermission(SecurityAction.Demand, Unrestricted = true)]
        public void CreateCard(DeviceInfo device, enum_CardType cardType)
        {
            // Device types other than PCMCIA and USB fall through both branches, leaving
            // fileBuffer, cardType and the other fields as they were.
            if (device.deviceType == enum_OfflineDevice.PCMCIA)
            {
                // Any earlier buffer is replaced by a new 4,194,304-byte array filled with
                // Constants.BYTE_FF, so every byte the builder does not write keeps that fill
                // value.
                device.fileBuffer = new byte[4194304];
                Utilities.Memset(device.fileBuffer, Constants.BYTE_FF, 0, device.fileBuffer.Length);

                int mainCardHeaderSize = 0;

                PCMIADevice.struct_MainCardHeader mainCardHeader = new PCMIADevice.struct_MainCardHeader();
                mainCardHeaderSize = Members.GetSize(mainCardHeader);
                // The main header's size comes from Members.GetSize on a default struct, and that
                // many bytes from offset 0 are set to zero before any card content is built.
                Utilities.Memset(device.fileBuffer, 0, 0, mainCardHeaderSize);
                int progCfgCardHeaderSize = Members.GetSize(new PCMIADevice.struct_ProgCfgCardHeader());
                PCMIADevice pcmiaDevice = new PCMIADevice();
                switch (cardType)
                {
                    #region Smartset only
                    case enum_CardType.SMARTSET_ONLY:
                        // This case and the maintenance and program cases also zero the area after
                        // the main header, passing the sum of both header sizes as the last
                        // argument. The extraction case skips this step, so that area keeps the
                        // BYTE_FF fill.
                        Utilities.Memset(device.fileBuffer, 0, mainCardHeaderSize, progCfgCardHeaderSize + mainCardHeaderSize);
                        device.cardType = enum_CardType.SMARTSET_ONLY;
                        // The model ID and card type are set before the builder runs, so the
                        // builder sees them on the device.
                        device.smartSetCardModelID = 18;
                        pcmiaDevice.CreateSmartSetCard(device);

                        break;
                    #endregion

                    #region Extraction
                    case enum_CardType.EXTRACTION:
                        device.cardType = enum_CardType.EXTRACTION;
                        // Extraction does not set smartSetCardModelID, so the device keeps
                        // whatever value it had before.
                        pcmiaDevice.CreateExtractionCard(device);

                        break;
                    #endregion

                    #region Maintenance Card
                    case enum_CardType.MAINTENANCE:
                        Utilities.Memset(device.fileBuffer, 0, mainCardHeaderSize, progCfgCardHeaderSize + mainCardHeaderSize);

                        device.cardType = enum_CardType.MAINTENANCE;
                        device.smartSetCardModelID = 18;
                        pcmiaDevice.CreateMaintanenceCard(device);
                        break;
                    #endregion

                    #region Program only
                    case enum_CardType.PROGRAM_ONLY:
                        Utilities.Memset(device.fileBuffer, 0, mainCardHeaderSize, progCfgCardHeaderSize + mainCardHeaderSize);

                        device.cardType = enum_CardType.PROGRAM_ONLY;
                        device.smartSetCardModelID = 18;
                        pcmiaDevice.CreateProgramCard(device);
                        break;
                    #endregion

                    #region Program and IntellisetProgram
                    case enum_CardType.SMARTSET_AND_PROGRAM:
                        Utilities.Memset(device.fileBuffer, 0, mainCardHeaderSize, progCfgCardHeaderSize + mainCardHeaderSize);

                        device.cardType = enum_CardType.SMARTSET_AND_PROGRAM;
                        device.smartSetCardModelID = 18;
                        pcmiaDevice.CreateProgramAndIntellisetCard(device);
                        break;
                    #endregion

                    // For an unknown card type the buffer is still allocated and its main header
                    // zeroed, but cardType is unchanged and no builder is called.
                    default:
                        break;
                }
            }
            else if (device.deviceType == enum_OfflineDevice.USB)
            {
                // This USBDevice is used only for the advance extraction count after the switch.
                USBDevice usbDevice = new USBDevice();
                device.fileBuffer = new byte[4194304];
                Utilities.Memset(device.fileBuffer, Constants.BYTE_FF, 0, device.fileBuffer.Length);

                int mainCardHeaderSize = 0;

                PCMIADevice.struct_MainCardHeader mainCardHeader = new PCMIADevice.struct_MainCardHeader();
                mainCardHeaderSize = Members.GetSize(mainCardHeader);
                Utilities.Memset(device.fileBuffer, 0, 0, mainCardHeaderSize);
                int progCfgCardHeaderSize = Members.GetSize(new PCMIADevice.struct_ProgCfgCardHeader());
                // USB cards are built by a PCMIADevice made with the true argument rather than by
                // USBDevice. The buffer layout steps match the PCMCIA branch exactly.
                PCMIADevice newInstance = new PCMIADevice(true);

                switch (cardType)
                {
                    #region Smartset only
                    case enum_CardType.SMARTSET_ONLY:
                        Utilities.Memset(device.fileBuffer, 0, mainCardHeaderSize, progCfgCardHeaderSize + mainCardHeaderSize);
                        device.cardType = enum_CardType.SMARTSET_ONLY;
                        device.smartSetCardModelID = 18;
                        newInstance.CreateSmartSetCard(device);
                        break;
                    #endregion

                    #region Extraction
                    case enum_CardType.EXTRACTION:
                        device.cardType = enum_CardType.EXTRACTION;
                        newInstance.CreateExtractionCard(device);
                        break;
                    #endregion

                    #region Maintenance Card
                    case enum_CardType.MAINTENANCE:
                        Utilities.Memset(device.fileBuffer, 0, mainCardHeaderSize, progCfgCardHeaderSize + mainCardHeaderSize);

                        device.cardType = enum_CardType.MAINTENANCE;
                        device.smartSetCardModelID = 18;
                        newInstance.CreateMaintanenceCard(device);
                        break;
                    #endregion

                    #region Program only
                    case enum_CardType.PROGRAM_ONLY:
                        Utilities.Memset(device.fileBuffer, 0, mainCardHeaderSize, progCfgCardHeaderSize + mainCardHeaderSize);

                        device.cardType = enum_CardType.PROGRAM_ONLY;
                        device.smartSetCardModelID = 18;
                        newInstance.CreateProgramCard(device);
                        break;
                    #endregion

                    #region Program and IntellisetProgram
                    case enum_CardType.SMARTSET_AND_PROGRAM:
                        Utilities.Memset(device.fileBuffer, 0, mainCardHeaderSize, progCfgCardHeaderSize + mainCardHeaderSize);

                        device.cardType = enum_CardType.SMARTSET_AND_PROGRAM;
                        device.smartSetCardModelID = 18;
                        newInstance.CreateProgramAndIntellisetCard(device);
                        break;
                    #endregion

                    default:
                        break;
                }
                //get the advance extraction count
                device.advanceNumberOfExtractions = usbDevice.GetNumberOfAdvanceDownloads(device);
            }
        }

        /// <summary>
        /// This method requests PCMIA device to write the given file to the specified device
        /// </summary>
        /// <param name="device"></param>
        /// <param name="fileName"></param>
        public void WriteFileToDevice(DeviceInfo Device, string fileName, enum_FileType fileType)
        {
            // Every device type other than PCMCIA takes the USB path here, unlike CreateCard,
            // which ignores unknown types.
            if (Device.deviceType == enum_OfflineDevice.PCMCIA)
            {
                new PCMIADevice().WriteFileToDevice(Device, fileName, fileType);
            }
            else
            {
                // The global flag is read at call time and decides whether a USB write goes
                // through PCMIADevice(true) or through USBDevice.
                if (Renritia.Common.Utilities.glblnIsAdvanceUSBOperation)
                {
                    new PCMIADevice(true).WriteFileToDevice(Device, fileName, fileType);
                }
                else
                {
                    new USBDevice().WriteFileToDevice(Device, fileName, fileType);
                }
            }
        }

        /// <summary>
        /// This method writes the card buffer directly to the device
        /// </summary>
        /// <param name="Device"></param>
        public void WriteCardBufDirectly(DeviceInfo Device)
        {
            // Only PCMCIA devices are handled; for any other device type the call does nothing.
            if (Device.deviceType == enum_OfflineDevice.PCMCIA)
            {
                new PCMIADevice().WriteCardBufDirectlyToDevice(Device);
            }
        }

        /// <summary>
        /// This method is used to repare file headers if they are not correct
        /// This is required if the PCMCIA device had excesnively written in
        /// smart set mode. By Repairing, the extraction counter values are not
        /// altered
        /// </summary>
        /// <param name="Device"></param>
        public void RepairAttributeMemory(DeviceInfo Device)
        {
            // As with the direct buffer write, this has an effect only for PCMCIA devices.
            if (Device.deviceType == enum_OfflineDevice.PCMCIA)
            {
                new PCMIADevice().RepairAttributeMemory(Device);
            }
        }

        /// <summary>
        /// This method requests PCMIA device to read the files from the device specified by 'device'.
        /// </summary>
        /// <param name="device"></param>
        public static List<string> ReadFilesFromDevice(DeviceInfo Device)
        {
            List<string> lstBinFileNames = new List<string>();
            // fileNames is reset to a new list before reading, so the result holds only names
            // added by this read. The handlers fill Device.fileNames rather than returning a list.
            Device.fileNames = new List<string>();

            if (Device.deviceType == enum_OfflineDevice.PCMCIA)
            {
                new PCMIADevice().ReadFileFromDevice(Device);
            }
            else
            {
                USBDevice usbDevice = new USBDevice();
                usbDevice.ReadFileFromDevice(Device);
                
                // A null or empty name means there is no advance file, and fileBuffer stays as
                // USBDevice.ReadFileFromDevice left it.
                string advBinFilename = usbDevice.GetAdvanceBinFilename(Device.USBDrive);
                if (!string.IsNullOrEmpty(advBinFilename))
                {
                    // FileMode.Open throws if the file does not exist, and this method does not
                    // catch the exception.
                    FileStream myAdvFileStream = new FileStream(advBinFilename, FileMode.Open);
                    if (Device.fileBuffer != null)
                    {
                        Device.fileBuffer = null;
                    }
                    // The buffer is sized to the whole file, and any buffer from the earlier read
                    // is dropped.
                    Device.fileBuffer = new byte[myAdvFileStream.Length];
                    if(myAdvFileStream.Read(Device.fileBuffer, 0, (int)myAdvFileStream.Length) < 0 )
                    {
                        MessageBox.Show(MessageResource.PleaseRestartyourSystemandTryagain, ControlResource.OfflineStorageDevice_FormName
                            , MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    myAdvFileStream.Close();
                    PCMIADevice pcmiaDeviceInstance = new PCMIADevice();
                    // The stream is closed before parsing. The parser works on the loaded
                    // Device.fileBuffer, using a default PCMIADevice instance even though the
                    // device is USB.
                    pcmiaDeviceInstance.ParseInputFileBuffer(Device);
                }
            }

            // Returns the same list object that is stored on the device, so a caller's changes to
            // it also show in Device.fileNames.
            return Device.fileNames;
        }

        public void EraseExtractionData(DeviceInfo device)
        {
        }

        #endregion
      
    }
}
