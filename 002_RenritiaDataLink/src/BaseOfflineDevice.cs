/*
 * Abstract contract for offline card and USB devices: list and refresh connected devices, create
 * the different card kinds, and read, write, repair or remove files on a DeviceInfo.
 */
using System.Collections.Generic;
using static Renritia.DataLink.PCMIADevice;

namespace Renritia.DataLink
{
    public abstract class BaseOfflineDevice
    {
        public abstract List<DeviceInfo> GetConnectedDevices();
        public abstract int RefreshConnectedDevicesList();
        public abstract void CreateProgramCard(DeviceInfo device);
        public abstract void CreateProgramAndIntellisetCard(DeviceInfo device);
        public abstract void CreateSmartSetCard(DeviceInfo device);
        public abstract void CreateExtractionCard(DeviceInfo device);
        public abstract void CreateMaintanenceCard(DeviceInfo device);

        public abstract bool ReadFileFromDevice(DeviceInfo Device);
        /// <summary>
        /// fileType is the enum_FileType nested in PCMIADevice, reached through the using static
        /// directive at the top of this file.
        /// </summary>
        public abstract void WriteFileToDevice(DeviceInfo Device, string fileName, enum_FileType fileType);
        public abstract void WriteCardBufDirectlyToDevice(DeviceInfo Device);
        public abstract void RepairAttributeMemory(DeviceInfo Device);
        public abstract void RemoveFile(DeviceInfo device, byte[] fileBuffer);
    }
}
