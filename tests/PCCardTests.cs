/*
 * Tests offline card detection, card creation and reading, and the option stick's security check.
 * Each device test writes a Devices.xml into the program folder, then drops a 4 MiB image file
 * that GetDevicesConnected reports as a card. Making that file read-only is enough to turn on
 * isWriteProtected. The constructor points the static common folder at a fresh temporary
 * directory. Dispose deletes whatever the tests left in the program folder and restores the
 * registry path variable.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CANManager;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.DataLink;
using Xunit;
using Utility = Renritia.CANManager.Utility;

namespace Renritia.Tests
{
    /// <summary>
    /// PC card and USB operations: a card in a slot of the PC card library stand-in, a card in the
    /// USB (Omni) PC card drive of the card tool stand-in, both found through the WMI stand-in's
    /// device file, and the option stick's security check.
    /// </summary>
    [Collection("Common folder")]
    public class PCCardTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own GUID-named common
        /// folder.
        /// </summary>
        private readonly string folder;
        private readonly string program = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Captured so Dispose can restore it, because the USB test changes this variable for the
        /// whole process.
        /// </summary>
        private readonly string registryBefore = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");

        public PCCardTests()
        {
            folder = Path.Combine(Path.GetTempPath(), "PCCardTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "TEMP"));
            // This is a static field, so it holds until the next constructor overwrites it;
            // sharing it is why the class sits in the "Common folder" collection.
            Utilities.glCommonFolderLocationString = folder;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registryBefore);
            // Only these files are removed; the PCCard directory itself stays in the program
            // folder.
            foreach (string file in new[] { "Devices.xml", "CSMCard.bin", "PCCard/slot0.bin" })
            {
                string path = Path.Combine(program, file);
                if (File.Exists(path))
                {
                    // File.Delete throws on a read-only file, and the write-protect checks leave
                    // these files read-only, so the attribute is cleared first.
                    File.SetAttributes(path, FileAttributes.Normal);
                    File.Delete(path);
                }
            }
            Directory.Delete(folder, true);
        }

        private void Devices(string devices)
        {
            // Each call replaces the previous device list and wraps the given elements in one
            // Devices root.
            File.WriteAllText(Path.Combine(program, "Devices.xml"), "<Devices>" + devices + "</Devices>");
        }

        private static byte[] BlankCard()
        {
            // 4194304 bytes is 4 MiB, every byte filled with 0xFF.
            byte[] card = new byte[4194304];
            Utilities.Memset(card, 0xFF, 0, card.Length);
            return card;
        }

        [Fact]
        public void CardInASlotIsFoundCreatedAndReadBack()
        {
            Devices("<Win32_PCMCIAController Name='PCMCIA' Status='OK' />");
            // A controller without a slot image yields no card.
            Assert.Empty(OfflineDA.GetDevicesConnected());

            string slot = Path.Combine(program, "PCCard", "slot0.bin");
            Directory.CreateDirectory(Path.GetDirectoryName(slot));
            File.WriteAllBytes(slot, BlankCard());
            DeviceInfo card = OfflineDA.GetDevicesConnected().Single();
            // The slot file slot0.bin is reported with the one-based suffix _1.
            Assert.Equal(ControlResource.OfflineStorageDevice_tnPCMCIA + "_1", card.deviceName);
            Assert.False(card.isWriteProtected);

            new OfflineDA().CreateCard(card, enum_CardType.EXTRACTION);
            Assert.Equal(new byte[] { 8, 0, 0, 0 }, File.ReadAllBytes(slot).Take(4));
            // Cleared so ReadFilesFromDevice must fill the buffer again from the image just
            // written.
            card.fileBuffer = null;
            OfflineDA.ReadFilesFromDevice(card);
            Assert.Equal(enum_CardType.EXTRACTION, card.cardType);
            Assert.False(card.IsCardInReverse);

            // The write-protect flag follows the file attribute on each new device query.
            File.SetAttributes(slot, FileAttributes.ReadOnly);
            Assert.True(OfflineDA.GetDevicesConnected().Single().isWriteProtected);
        }

        [Fact]
        public void CardInTheUsbCardDriveIsFoundThroughTheCardTool()
        {
            // The expected MediaType text depends on the OS major version; &#9; is the XML entity
            // for a tab inside the attribute value.
            string mediaType = Environment.OSVersion.Version.Major == 6 ? "Removable Media" : "Removable media other than&#9;floppy";
            Devices("<Win32_DiskDrive InterfaceType='USB' MediaType='" + mediaType + "' Caption='CSM GmbH OmniDrive USB Device' />");
            // The card tool is a process of its own: it finds the common folder in the registry.
            string registry = Path.Combine(folder, "registry");
            // The child csharp process inherits this variable, so the key it writes lands under
            // the test folder and is deleted with it.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
            string script = Path.Combine(folder, "key.cs");
            File.WriteAllText(script, "Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@\"SOFTWARE\\Carrier\\Application\").SetValue(\"UserSharedFolderLocation\", @\"" + folder + "\");");
            ProcessStartInfo info = new ProcessStartInfo("csharp", script);
            info.UseShellExecute = false;
            // The test waits for the key to be written before it makes the first device query.
            Process.Start(info).WaitForExit();
            // With the drive listed but no CSMCard.bin present, no card is found.
            Assert.Empty(OfflineDA.GetDevicesConnected());

            string drive = Path.Combine(program, "CSMCard.bin");
            byte[] bytes = BlankCard();
            // Only bytes 0 and 2 differ from a blank image; the test expects this image to read as
            // UNFORMATTED.
            bytes[0] = 8;
            bytes[2] = 3;
            File.WriteAllBytes(drive, bytes);
            DeviceInfo card = OfflineDA.GetDevicesConnected().Single();
            Assert.Equal(ControlResource.OfflineStorageDevice_tnOmniPCMCIA, card.deviceName);
            Assert.False(card.isWriteProtected);
            OfflineDA.ReadFilesFromDevice(card);
            // The whole 4 MiB image comes back unchanged in fileBuffer.
            Assert.Equal(bytes, card.fileBuffer);
            Assert.Equal(enum_CardType.UNFORMATTED, card.cardType);

            File.SetAttributes(drive, FileAttributes.ReadOnly);
            Assert.True(OfflineDA.GetDevicesConnected().Single().isWriteProtected);
        }

        [Fact]
        public void OptionStickFailingTheCheckAfterOneThatPassedIsRefused()
        {
            string stick = Path.Combine(folder, "stick");
            Directory.CreateDirectory(stick);
            File.WriteAllBytes(Path.Combine(stick, USBManager.USB_SECURITY_FILE_2), new byte[24]);
            // The flags as a stick that passed leaves them; this one has no READ_1.DAT.
            Utility.secFile1Valid = Utility.secFile2Valid = Utility.SecureSectionValid = true;
            // Saved so finally can restore it whatever the check does.
            System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer();
            closer.Interval = 50;
            // A WinForms timer ticks only while a message loop runs, such as a modal dialog's.
            // Every 50 ms it closes all open forms so any dialog shown by the check cannot hang
            // the test.
            closer.Tick += delegate
            {
                // ToList copies the collection first, because closing a form removes it from
                // OpenForms during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    form.Close();
                }
            };
            try
            {
                // The stick folder is set before the timer starts and the check reads it.
                USBManager.CurrentFolder = stick;
                closer.Start();
                Assert.False(USBManager.ReadSecurityFilesFromUSB());
                Assert.False(Utility.secFile1Valid && Utility.secFile2Valid && Utility.SecureSectionValid);
            }
            finally
            {
                closer.Stop();
                closer.Dispose();
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }
    }
}
