using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using CANManager;
using Renritia.Common;
using Renritia.DataLink;
using Renritia.UI;
using Xunit;

namespace Renritia.Tests
{
    /// <summary>
    /// The device look-ups through WMI (the System.Management stand-in): the program's callers
    /// find the devices that the device file beside the program lists, and none without it.
    /// </summary>
    [Collection("Common folder")]
    public class ManagementTests : IDisposable
    {
        private readonly string folder;
        private readonly string deviceFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Devices.xml");

        public ManagementTests()
        {
            folder = Path.Combine(Path.GetTempPath(), "ManagementTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Utilities.glCommonFolderLocationString = folder;
        }

        public void Dispose()
        {
            File.Delete(deviceFile);
            Directory.Delete(folder, true);
        }

        private void Devices(string instances)
        {
            File.WriteAllText(deviceFile, "<Devices>" + instances + "</Devices>");
        }

        private static bool CanAdapterFound(string kind)
        {
            MethodInfo check = typeof(ControllerAdapter).GetMethod("IsCANDeviceConnected", BindingFlags.NonPublic | BindingFlags.Static);
            return (bool)check.Invoke(null, new object[] { kind });
        }

        /// <summary>A query: the serial ports by PnP name, the CAN adapters by name and status.</summary>
        [Fact]
        public void SerialPortsAndCanAdaptersComeFromTheDeviceFile()
        {
            Assert.Empty(PCSetUp.GetPorts());
            Assert.False(CanAdapterFound("KVASER"));

            Devices("<Win32_PnPEntity Name='USB Serial Port (COM3)' Status='OK' />"
                + "<Win32_PnPEntity Name='Kvaser Leaf Light v2' Status='OK' />"
                + "<Win32_PnPEntity Name='PCAN-USB' Status='Error' />");
            Assert.Equal(new ArrayList { "COM3" }, PCSetUp.GetPorts());
            Assert.True(CanAdapterFound("KVASER"));
            Assert.False(CanAdapterFound("PCAN_USB"));
        }

        /// <summary>The instances of a class: the USB stick's id from its disk drive.</summary>
        [Fact]
        public void UsbStickIdComesFromItsDiskDrive()
        {
            Assert.Equal("", USBManager.GetUSBDeviceID());

            Devices("<Win32_DiskDrive InterfaceType='USB' MediaType='Removable Media' PNPDeviceID='USBSTOR\\DISK&amp;VEN_X\\4C530001&amp;0' />");
            Assert.Equal("4C530001", USBManager.GetUSBDeviceID());
        }

        /// <summary>Related instances: a USB stick's drive found from its disk through its partition.</summary>
        [Fact]
        public void UsbStickDriveIsFoundThroughItsPartition()
        {
            string stick = Path.Combine(folder, "stick");
            Directory.CreateDirectory(Path.Combine(stick, "Carrier"));
            Assert.Empty(new USBDevice().GetConnectedDevices());

            Devices("<Win32_DiskDrive InterfaceType='USB' MediaType='Removable Media'><Win32_DiskPartition>"
                + "<Win32_LogicalDisk Name='" + stick + "' DriveType='2' /></Win32_DiskPartition></Win32_DiskDrive>");
            Assert.Equal(stick, Assert.Single(new USBDevice().GetConnectedDevices()).USBDrive);
        }

        /// <summary>
        /// This machine: the company-domain check asks for it, and a device file that claims the
        /// company's domain doesn't answer for it.
        /// </summary>
        [Fact]
        public void CompanyDomainCheckIsNotAnsweredFromTheDeviceFile()
        {
            string domain = (string)typeof(MainForm).GetField("EXPECTED_DOMAIN_NAME", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Devices("<Win32_ComputerSystem PartOfDomain='true' Domain='" + domain + "' />");
            Utilities.isInCarrierDomain = true;

            // A failed look-up shows a message box: the time limit keeps the test from waiting on it.
            MainForm mainForm = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
            MethodInfo check = typeof(MainForm).GetMethod("CheckMachineDomainName", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.True(Task.Run(() => check.Invoke(mainForm, null)).Wait(10000));

            Assert.False(Utilities.isInCarrierDomain);
        }
    }
}
