using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.DataLink;
using Renritia.Document;
using Xunit;
using Enumerations = Renritia.Document.Enumerations;
using Utilities = Renritia.Common.Utilities;

namespace Renritia.Tests
{
    /// <summary>
    /// Download USB/PC Card from a card in a slot of the PC card library stand-in: an extraction
    /// card of recorder data, made here in the layout PCMIADevice reads, is read as the screen
    /// reads it, and the extraction the download copies opens as a .dcx with its values.
    /// </summary>
    [Collection("Common folder")]
    public class PCCardScreenTests : IDisposable
    {
        private static readonly DateTime Start = new DateTime(2026, 1, 12, 8, 0, 0);
        private readonly string folder;
        private readonly string program = AppDomain.CurrentDomain.BaseDirectory;

        public PCCardScreenTests()
        {
            folder = CommonFolder.Create("PCCardScreenTests");
            Directory.CreateDirectory(Path.Combine(folder, "TEMP"));
        }

        public void Dispose()
        {
            CData.Dispose();
            foreach (string file in new[] { "Devices.xml", "PCCard/slot0.bin" })
                File.Delete(Path.Combine(program, file));
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Download USB/PC Card with an extraction card in a slot: the download screen lists the
        /// card's extraction, and PC Card/USB Operations shows its PC Card Operations group to
        /// sysadmin, whose role has the PCCardServices privilege the screen reads by name.
        /// </summary>
        [Fact]
        public void DownloadUsbPcCardListsTheCardsExtractionAndShowsCardOperations()
        {
            string root = program;
            while (!File.Exists(Path.Combine(root, "install.sh")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string programFolder = program;
            string registryBefore = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
            try
            {
                InsertCard(programFolder, Card(RecorderData()));
                MainFormDriver driver = MainFormDriver.Start(root, Path.Combine(folder, "common"), Path.Combine(folder, "registry"));
                Assert.True(driver.ClickMenu("menuItemDownloadUSBPCCard", 10));
                driver.Domain.DoCallBack(ReadScreens);
                Assert.Equal(1, driver.Domain.GetData("extractions"));
                Assert.Equal(true, driver.Domain.GetData("shown"));
                Assert.True(MainFormDriver.Exit(driver), "File > Exit did not end the program");
            }
            finally
            {
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registryBefore);
                File.Delete(Path.Combine(programFolder, "Devices.xml"));
                File.Delete(Path.Combine(programFolder, "PCCard", "slot0.bin"));
            }
        }

        /// <summary>
        /// Runs in the program's domain: the download screen's extraction count and whether the
        /// operations screen's card group shows.
        /// </summary>
        private static void ReadScreens()
        {
            Form main = (Form)Assembly.Load("Renritia.UI").GetType("Renritia.UI.ZenithApplication").GetField("mainForm").GetValue(null);
            main.Invoke(new MethodInvoker(() =>
            {
                object dockManager = main.GetType().GetField("dockManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
                object windows = dockManager.GetType().GetProperty("ToolWindows").GetValue(dockManager, null);
                Func<string, string, object> field = (key, name) =>
                {
                    Control window = (Control)windows.GetType().GetProperty("Item", new[] { typeof(string) }).GetValue(windows, new object[] { key });
                    return window.Controls[0].GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window.Controls[0]);
                };
                AppDomain.CurrentDomain.SetData("extractions", ((ListView)field("Renritia.UI.PCCardDownload", "lstExtraction")).Items.Count);
                AppDomain.CurrentDomain.SetData("shown", ((Control)field("Renritia.UI.OfflineStorageDeviceOperations", "grpboxPCCardOperations")).Visible);
            }));
        }

        /// <summary>An advanced recorder record: id, seconds since 1970, payload length, payload.</summary>
        private static byte[] Record(byte id, DateTime time, params byte[] payload)
        {
            return new[] { id }.Concat(BitConverter.GetBytes((uint)(time - new DateTime(1970, 1, 1)).TotalSeconds))
                .Concat(new[] { (byte)payload.Length }).Concat(payload).ToArray();
        }

        private static byte[] Sensors(double returnAir, double supplyAir)
        {
            return new byte[] { 1 }.Concat(BitConverter.GetBytes((short)(returnAir * 32))).Concat(new byte[] { 2 })
                .Concat(BitConverter.GetBytes((short)(supplyAir * 32))).ToArray();
        }

        /// <summary>
        /// Recorder data: a power up (model, interval and set point where the report reads them;
        /// trailer, serial and model where the card's summary reads them, GetExtractionInfo) and
        /// two readings of return and supply air.
        /// </summary>
        private static byte[] RecorderData()
        {
            byte[] powerUp = new byte[52];
            Encoding.ASCII.GetBytes("NDP33LN6FBZ ").CopyTo(powerUp, 0);
            powerUp[12] = 15;
            powerUp[13] = 36;
            Encoding.ASCII.GetBytes("TRAILER-01CS000100001NDP33LN6FBZ ").CopyTo(powerUp, 18);
            return Record(0, Start, powerUp).Concat(Record(254, Start.AddMinutes(5), Sensors(2.5, 3.0)))
                .Concat(Record(254, Start.AddMinutes(15), Sensors(3.5, 4.0))).ToArray();
        }

        /// <summary>
        /// An extraction card holding the data: main header, extraction header at 0x20000 (its
        /// time, length, place and checksum), data at 0x30000.
        /// </summary>
        private static byte[] Card(byte[] data)
        {
            byte[] card = Enumerable.Repeat((byte)0xFF, 4194304).ToArray();
            new byte[] { 8, 0, 0, 0, 2, 0, 0, 10, 7, 0, 0, 0, 2, 0 }.CopyTo(card, 0);
            byte[] header = BitConverter.GetBytes((uint)(Start - new DateTime(1970, 1, 1)).TotalSeconds)
                .Concat(BitConverter.GetBytes((uint)data.Length)).Concat(new byte[] { 0, 0, 3, 0 }).ToArray();
            header = header.Concat(new[] { (byte)header.Sum(b => b), (byte)0 }).ToArray();
            header.CopyTo(card, 0x20000);
            data.CopyTo(card, 0x30000);
            return card;
        }

        private static void InsertCard(string programFolder, byte[] card)
        {
            File.WriteAllText(Path.Combine(programFolder, "Devices.xml"), "<Devices><Win32_PCMCIAController Name='PCMCIA' Status='OK' /></Devices>");
            Directory.CreateDirectory(Path.Combine(programFolder, "PCCard"));
            File.WriteAllBytes(Path.Combine(programFolder, "PCCard", "slot0.bin"), card);
        }

        [Fact]
        public void ExtractionOnACardDownloadsToADcxWithItsValues()
        {
            byte[] data = RecorderData();
            InsertCard(program, Card(data));

            DeviceInfo device = OfflineDA.GetDevicesConnected().Single();
            OfflineDA.ReadFilesFromDevice(device);
            Assert.Equal(enum_CardType.EXTRACTION, device.cardType);
            Assert.Equal("NDP33LN6FBZ", new string(device.AdvancePCExtractSumm.Single().unitDescript.UnitModelNumber).Trim('\0', ' '));

            // All Data copies the extraction that the download screen names (PCCardDownload).
            string dcx = Path.Combine(folder, "card.dcx");
            File.Copy(device.AdvanceDownloadedFileNames.Single(), dcx);
            XDCXData report = new XDCXData();
            XDCXConverter converter = new XDCXConverter();
            converter.InitializeDCXFile(dcx, string.Empty);
            CData.Initialize(ref report);
            converter.ConvertDCXtoXMLDCX(ref report);
            Assert.Equal(Enumerations.DCXFormatType.Advanced, CData.DCXFileFormat);
            List<Field> readings;
            Assert.True(CData.GetSensorDataForGraph("Return Air", out readings, false));
            Assert.Equal(new[] { "2.5", "3.5" }, readings.SelectMany(f => f.Element).Where(e => e.Name == "Return Air").Select(e => e.Value));
        }
    }
}
