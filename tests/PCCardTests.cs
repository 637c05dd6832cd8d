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
        private readonly string folder;
        private readonly string program = AppDomain.CurrentDomain.BaseDirectory;
        private readonly string registryBefore = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");

        public PCCardTests()
        {
            folder = Path.Combine(Path.GetTempPath(), "PCCardTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "TEMP"));
            Utilities.glCommonFolderLocationString = folder;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registryBefore);
            foreach (string file in new[] { "Devices.xml", "CSMCard.bin", "PCCard/slot0.bin" })
            {
                string path = Path.Combine(program, file);
                if (File.Exists(path))
                {
                    File.SetAttributes(path, FileAttributes.Normal);
                    File.Delete(path);
                }
            }
            Directory.Delete(folder, true);
        }

        private void Devices(string devices)
        {
            File.WriteAllText(Path.Combine(program, "Devices.xml"), "<Devices>" + devices + "</Devices>");
        }

        private static byte[] BlankCard()
        {
            byte[] card = new byte[4194304];
            Utilities.Memset(card, 0xFF, 0, card.Length);
            return card;
        }

        [Fact]
        public void CardInASlotIsFoundCreatedAndReadBack()
        {
            Devices("<Win32_PCMCIAController Name='PCMCIA' Status='OK' />");
            Assert.Empty(OfflineDA.GetDevicesConnected());

            string slot = Path.Combine(program, "PCCard", "slot0.bin");
            Directory.CreateDirectory(Path.GetDirectoryName(slot));
            File.WriteAllBytes(slot, BlankCard());
            DeviceInfo card = OfflineDA.GetDevicesConnected().Single();
            Assert.Equal(ControlResource.OfflineStorageDevice_tnPCMCIA + "_1", card.deviceName);
            Assert.False(card.isWriteProtected);

            new OfflineDA().CreateCard(card, enum_CardType.EXTRACTION);
            Assert.Equal(new byte[] { 8, 0, 0, 0 }, File.ReadAllBytes(slot).Take(4));
            card.fileBuffer = null;
            OfflineDA.ReadFilesFromDevice(card);
            Assert.Equal(enum_CardType.EXTRACTION, card.cardType);
            Assert.False(card.IsCardInReverse);

            File.SetAttributes(slot, FileAttributes.ReadOnly);
            Assert.True(OfflineDA.GetDevicesConnected().Single().isWriteProtected);
        }
    }
}
