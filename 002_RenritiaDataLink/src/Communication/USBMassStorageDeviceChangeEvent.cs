using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Renritia.Communication
{
    /// <summary>
    /// The removable disks present when a USB mass storage device came or went, by root path
    /// (for example "E:\").
    /// </summary>
    public class USBMassStorageDeviceArgs : EventArgs
    {
        public List<string> DiskName;

        public USBMassStorageDeviceArgs(List<string> diskName)
        {
            DiskName = diskName;
        }
    }

    /// <summary>
    /// Watches for USB mass storage devices (USB sticks) being plugged in or pulled out and raises
    /// OnUSBDeviceChangeEvent with the removable disks then present. The watch checks the drives
    /// every second; StopManagementWatcher ends every watch started.
    /// </summary>
    public class USBMassStorageDeviceChangeEvent
    {
        public delegate void USBMassStorageDeviceChange(object sender, USBMassStorageDeviceArgs e);

        public event USBMassStorageDeviceChange OnUSBDeviceChangeEvent;

        private const int WATCH_INTERVAL = 1000;

        private static readonly List<Timer> watchers = new List<Timer>();

        private List<string> knownDisks;

        public void StartUSBDeviceWatcher()
        {
            knownDisks = GetRemovableDisks();
            lock (watchers)
            {
                watchers.Add(new Timer(CheckDisks, null, WATCH_INTERVAL, WATCH_INTERVAL));
            }
        }

        public static void StopManagementWatcher()
        {
            lock (watchers)
            {
                foreach (Timer watcher in watchers)
                {
                    watcher.Dispose();
                }
                watchers.Clear();
            }
        }

        private void CheckDisks(object state)
        {
            List<string> disks = GetRemovableDisks();
            bool changed = disks.Count != knownDisks.Count || !disks.TrueForAll(knownDisks.Contains);
            knownDisks = disks;
            if (changed && OnUSBDeviceChangeEvent != null)
            {
                OnUSBDeviceChangeEvent(this, new USBMassStorageDeviceArgs(new List<string>(disks)));
            }
        }

        private static List<string> GetRemovableDisks()
        {
            List<string> disks = new List<string>();
            try
            {
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    if (drive.DriveType == DriveType.Removable && drive.IsReady)
                    {
                        disks.Add(drive.RootDirectory.FullName);
                    }
                }
            }
            catch (IOException)
            {
            }
            return disks;
        }
    }
}
