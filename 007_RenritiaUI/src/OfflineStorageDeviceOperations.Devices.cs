using System;
using System.Collections.Generic;
using Renritia.Common;
using Renritia.DataLink;

namespace Renritia.UI
{
    /// <summary>
    /// Finding and forgetting the devices that were taken out. The pages of forgotten devices are
    /// closed by LoadOnNewScan, which runs after every removal.
    /// </summary>
    public partial class OfflineStorageDeviceOperations : BaseForm
    {
        /// <summary>
        /// The name of a USB device in the device list whose drive is no longer among the given
        /// drives (any USB device when no drives are given), with its drive in deletedUSB; empty
        /// when there is none.
        /// </summary>
        private string GetDeletedUSBDevice(List<string> ipLstUSBDevice, out string deletedUSB)
        {
            deletedUSB = string.Empty;
            try
            {
                foreach (DeviceInfo deviceInfo in listDeviceInfo)
                {
                    if (deviceInfo.deviceType != enum_OfflineDevice.USB)
                    {
                        continue;
                    }
                    if (ipLstUSBDevice == null || !ipLstUSBDevice.Contains(deviceInfo.USBDrive))
                    {
                        deletedUSB = deviceInfo.USBDrive;
                        return deviceInfo.deviceName;
                    }
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// The name of a PC card in the device list that is no longer among the given cards (the
        /// cards connected now when none are given); empty when there is none.
        /// </summary>
        private string GetDeletedPCMIADevice(List<DeviceInfo> connectedCards)
        {
            try
            {
                if (connectedCards == null)
                {
                    connectedCards = objPCMDevice.GetConnectedDevices() ?? new List<DeviceInfo>();
                }
                foreach (DeviceInfo deviceInfo in listDeviceInfo)
                {
                    if (deviceInfo.deviceType != enum_OfflineDevice.PCMCIA)
                    {
                        continue;
                    }
                    if (!connectedCards.Exists(card => card.deviceName == deviceInfo.deviceName))
                    {
                        return deviceInfo.deviceName;
                    }
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Forgets the USB device of that name.
        /// </summary>
        private void DeleteUSBDevice(string deviceName)
        {
            listDeviceInfo.RemoveAll(deviceInfo => deviceInfo.deviceType == enum_OfflineDevice.USB && deviceInfo.deviceName == deviceName);
        }

        /// <summary>
        /// Forgets the PC card of that name.
        /// </summary>
        private void DeletePCMIADevice(string deviceName)
        {
            listDeviceInfo.RemoveAll(deviceInfo => deviceInfo.deviceType == enum_OfflineDevice.PCMCIA && deviceInfo.deviceName == deviceName);
        }
    }
}
