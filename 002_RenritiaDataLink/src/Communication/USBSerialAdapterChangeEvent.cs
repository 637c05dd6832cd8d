using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using Renritia.Common;

namespace Renritia.Communication
{
    /// <summary>
    /// Watches for the USB serial adapter of the configured port being pulled out. When the port
    /// goes away while a USB connection is active, that connection is closed and dropped, so the
    /// next poll opens it again. The watch checks the ports every second; StopManagementWatcher
    /// ends every watch started.
    /// </summary>
    public class USBSerialAdapterChangeEvent
    {
        private const int WATCH_INTERVAL = 1000;

        private static readonly List<Timer> watchers = new List<Timer>();

        public void StartSerialAdapterWatcher()
        {
            lock (watchers)
            {
                watchers.Add(new Timer(CheckPorts, null, WATCH_INTERVAL, WATCH_INTERVAL));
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

        private void CheckPorts(object state)
        {
            try
            {
                CommAdapter connection = CommAdapter.ActiveConnection;
                if (connection is USBConnection && Array.IndexOf(SerialPort.GetPortNames(), Members.PortID) < 0)
                {
                    connection.Disconnect();
                    CommAdapter.ActiveConnection = null;
                }
            }
            catch (Exception ex)
            {
                AuditHandler.Trace("USBSerialAdapterChangeEvent: " + ex.Message);
            }
        }
    }
}
