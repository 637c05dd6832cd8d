using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.DataLink;
using Renritia.Document;
using Xunit;
using ConnectionType = Renritia.Common.Enumerations.ConnectionType;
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
            foreach (string file in new[] { "Devices.xml", "PCCard/slot0.bin", "PCCard/slot1.bin" })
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
            InsertCard(program, Card(RecorderData()));
            MainFormDriver.InProgram(folder, driver =>
            {
                Assert.True(driver.ClickMenu("menuItemDownloadUSBPCCard", 10));
                driver.Domain.DoCallBack(ReadScreens);
                Assert.Equal(1, driver.Domain.GetData("extractions"));
                Assert.Equal(true, driver.Domain.GetData("shown"));
            });
        }

        /// <summary>
        /// Beside a USB stick that is not FAT (a message at each scan), a second card inserted
        /// (Refresh), then the first pulled while its page is open: the polling thread's
        /// refresh scans once, on the UI thread, and two Refresh clicks after it end, the tree
        /// holding the card left.
        /// </summary>
        [Fact]
        public void RefreshAfterACardIsPulledShowsTheCardLeft()
        {
            string stick = Path.Combine(folder, "stick");
            Directory.CreateDirectory(Path.Combine(stick, "Carrier"));
            InsertCard(program, Card(RecorderData()), "<Win32_DiskDrive Caption='USB Stick' InterfaceType='USB' MediaType='" + (Environment.OSVersion.Version.Major == 6 ? "Removable Media" : "Removable media other than&#9;floppy")
                + "'><Win32_DiskPartition><Win32_LogicalDisk Name='" + stick + "' DriveType='2' /></Win32_DiskPartition></Win32_DiskDrive>");
            string second = Path.Combine(program, "PCCard", "slot1.bin");
            MainFormDriver.InProgram(folder, driver =>
            {
                Assert.True(driver.ClickMenu("menuItemOfflineStorageOperations", 10));
                File.Copy(Path.Combine(program, "PCCard", "slot0.bin"), second);
                driver.Domain.DoCallBack(Refresh);
                File.Delete(Path.Combine(program, "PCCard", "slot0.bin"));
                Assert.Single(driver.Answer(10));
                Assert.Empty(driver.Answer(5));
                driver.Domain.DoCallBack(Refresh);
                driver.Domain.DoCallBack(Refresh);
                Assert.Equal(1, driver.Domain.GetData("cards"));
            });
        }

        /// <summary>
        /// Download USB/PC Card with two cards: once its scan ends Refresh reads its own text and,
        /// a card pulled, leaves it out of the tree: the second, not selected, with no message
        /// (the screen stays), then put back, and the first.
        /// </summary>
        [Fact]
        public void DownloadUsbPcCardRefreshLeavesOutAPulledCard()
        {
            InsertCard(program, Card(RecorderData()));
            string first = Path.Combine(program, "PCCard", "slot0.bin"), second = Path.Combine(program, "PCCard", "slot1.bin");
            File.Copy(first, second);
            MainFormDriver.InProgram(folder, driver =>
            {
                Assert.True(driver.ClickMenu("menuItemDownloadUSBPCCard", 10));
                driver.Domain.DoCallBack(() => AppDomain.CurrentDomain.SetData("text", Main.Invoke(new Func<string>(() => ((Button)Field("Renritia.UI.OfflineStorageDeviceOperations", "btnRefresh")).Text))));
                Assert.Equal(ControlResource.OfflineStorageDevice_btnScanForDevice, driver.Domain.GetData("text"));
                File.Delete(second);
                driver.Domain.DoCallBack(Refresh);
                Assert.Equal(1, driver.Domain.GetData("cards"));
                Assert.Empty(driver.Answer(5));
                File.Copy(first, second);
                driver.Domain.DoCallBack(Refresh);
                Assert.Equal(2, driver.Domain.GetData("cards"));
                File.Delete(first);
                driver.Domain.DoCallBack(Refresh);
                Assert.Equal(1, driver.Domain.GetData("cards"));
            });
        }

        /// <summary>
        /// With CAN chosen and no unit answering, the model read finds none, and All Data of the
        /// card's extraction writes its .dcx (the card's model).
        /// </summary>
        [Fact]
        public void CardDownloadWithCanChosenAndNoUnitWritesTheDcx()
        {
            InsertCard(program, Card(RecorderData()), "<Win32_PnPEntity Name='Kvaser Leaf Light v2' Status='OK' />");
            string dcx = Path.Combine(folder, "card.dcx");
            MainFormDriver.InProgram(folder, driver =>
            {
                driver.Domain.DoCallBack(() => { Members.ConnectionType = ConnectionType.CAN; Members.CANChannel = "KVASER"; });
                Assert.True(driver.ClickMenu("menuItemDownloadUSBPCCard", 10));
                driver.Domain.SetData("file", dcx);
                driver.Domain.DoCallBack(SetupScreenTests.AnswerFileDialog);
                driver.Domain.DoCallBack(() => Main.BeginInvoke(new MethodInvoker(((Button)Field("Renritia.UI.PCCardDownload", "btnDownload")).PerformClick)));
                Assert.Equal(new[] { MessageResource.ExtractionComplete }, driver.Answer(40));
                Assert.True(File.Exists(dcx));
            });
        }

        /// <summary>
        /// By Date of the second of three days writes the extraction's power up and that day's
        /// reading only.
        /// </summary>
        [Fact]
        public void CardDownloadByDateWritesThePowerUpAndTheDaysRecords()
        {
            byte[] data = RecorderData(), day2 = Record(254, Start.AddDays(1), Sensors(5, 6));
            InsertCard(program, Card(data.Concat(day2).Concat(Record(254, Start.AddDays(2), Sensors(7, 8))).ToArray()));
            string dcx = Path.Combine(folder, "card.dcx");
            MainFormDriver.InProgram(folder, driver =>
            {
                DownloadSecondDayByDate(driver, dcx);
                Assert.Equal(new[] { MessageResource.ExtractionComplete }, driver.Answer(40));
                Assert.Equal(data.Take(6 + data[5]).Concat(day2), File.ReadAllBytes(dcx));
            });
        }

        /// <summary>
        /// By Date of a day between two recorded days extracts nothing: no file is written, and
        /// the extraction is not marked Processed.
        /// </summary>
        [Fact]
        public void CardDownloadByDateOfADayWithoutRecordsLeavesTheExtractionUnprocessed()
        {
            InsertCard(program, Card(RecorderData().Concat(Record(254, Start.AddDays(2), Sensors(7, 8))).ToArray()));
            string dcx = Path.Combine(folder, "card.dcx");
            MainFormDriver.InProgram(folder, driver =>
            {
                DownloadSecondDayByDate(driver, dcx);
                Assert.Empty(driver.Answer(10));
                driver.Domain.DoCallBack(() => AppDomain.CurrentDomain.SetData("status", Main.Invoke(new Func<string[]>(() =>
                    ((ListView)Field("Renritia.UI.PCCardDownload", "lstExtraction")).Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(item => item.Text).ToArray()))));
                Assert.DoesNotContain(MessageResource.Processed, (string[])driver.Domain.GetData("status"));
                Assert.False(File.Exists(dcx));
            });
        }

        /// <summary>
        /// All Data while another program holds the card's extraction file open: the copy fails,
        /// and the user is told so instead of nothing.
        /// </summary>
        [Fact]
        public void CardDownloadOfAnExtractionHeldOpenTellsTheFailure()
        {
            InsertCard(program, Card(RecorderData()));
            string dcx = Path.Combine(folder, "card.dcx");
            MainFormDriver.InProgram(folder, driver =>
            {
                Assert.True(driver.ClickMenu("menuItemDownloadUSBPCCard", 10));
                driver.Domain.DoCallBack(() => AppDomain.CurrentDomain.SetData("extraction", ((DeviceInfo)Main.GetType().Assembly.GetType("Renritia.UI.PCCardDownload").GetProperty("DeviceInfo").GetValue(null, null)).AdvanceDownloadedFileNames.Single()));
                using (new FileStream((string)driver.Domain.GetData("extraction"), FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    driver.Domain.SetData("file", dcx);
                    driver.Domain.DoCallBack(SetupScreenTests.AnswerFileDialog);
                    driver.Domain.DoCallBack(() => Main.BeginInvoke(new MethodInvoker(((Button)Field("Renritia.UI.PCCardDownload", "btnDownload")).PerformClick)));
                    Assert.Single(driver.Answer(40));
                }
                Assert.False(File.Exists(dcx));
            });
        }

        /// <summary>
        /// Since Last Download checked, then the extraction selected in the list: the download
        /// still starts at the extraction's last download (the power up before it, then its
        /// records), not at its first record.
        /// </summary>
        [Fact]
        public void SinceLastDownloadAfterSelectingTheExtractionStartsAtTheLastDownload()
        {
            byte[] data = RecorderData(), since = Record(15, Start.AddDays(1)).Concat(Record(254, Start.AddDays(1).AddHours(1), Sensors(5, 6))).ToArray();
            InsertCard(program, Card(data.Concat(since).ToArray()));
            string dcx = Path.Combine(folder, "card.dcx");
            MainFormDriver.InProgram(folder, driver =>
            {
                Assert.True(driver.ClickMenu("menuItemDownloadUSBPCCard", 10));
                driver.Domain.SetData("file", dcx);
                driver.Domain.DoCallBack(SetupScreenTests.AnswerFileDialog);
                driver.Domain.DoCallBack(() => Main.BeginInvoke(new MethodInvoker(() =>
                {
                    ((RadioButton)Field("Renritia.UI.PCCardDownload", "rbSinceLastDownloadEvent")).Checked = true;
                    ((ListView)Field("Renritia.UI.PCCardDownload", "lstExtraction")).Items[0].Selected = true;
                    ((Button)Field("Renritia.UI.PCCardDownload", "btnDownload")).PerformClick();
                })));
                Assert.Equal(new[] { MessageResource.ExtractionComplete }, driver.Answer(40));
                Assert.Equal(data.Take(6 + data[5]).Concat(since), File.ReadAllBytes(dcx));
            });
        }

        /// <summary>
        /// A download window made for the card's device (the device constructor), once a file is
        /// downloaded: Create Report opens the file in the main window.
        /// </summary>
        [Fact]
        public void CreateReportOfAWindowMadeForTheDeviceOpensTheDownloadedFile()
        {
            InsertCard(program, Card(RecorderData()));
            string dcx = Path.Combine(folder, "card.dcx");
            MainFormDriver.InProgram(folder, driver =>
            {
                Assert.True(driver.ClickMenu("menuItemDownloadUSBPCCard", 10));
                driver.Domain.SetData("file", dcx);
                driver.Domain.DoCallBack(SetupScreenTests.AnswerFileDialog);
                driver.Domain.DoCallBack(() => Main.BeginInvoke(new MethodInvoker(((Button)Field("Renritia.UI.PCCardDownload", "btnDownload")).PerformClick)));
                Assert.Equal(new[] { MessageResource.ExtractionComplete }, driver.Answer(40));
                driver.Domain.DoCallBack(() => Main.BeginInvoke(new MethodInvoker(() =>
                {
                    Type type = Main.GetType().Assembly.GetType("Renritia.UI.PCCardDownload");
                    object device = type.GetProperty("DeviceInfo").GetValue(null, null);
                    Form screen = (Form)type.GetConstructor(new[] { device.GetType() }).Invoke(new[] { device });
                    type.GetMethod("btnCreateReport_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { null, EventArgs.Empty });
                })));
                driver.Answer(5);
                driver.Domain.DoCallBack(() => AppDomain.CurrentDomain.SetData("title", Main.Invoke(new Func<string>(() => Main.Text))));
                Assert.EndsWith(dcx, (string)driver.Domain.GetData("title"));
            });
        }

        /// <summary>
        /// Repair Attribute on the card's page, while the slot scan holds the card (the window
        /// minimized meanwhile stops the scan): no message until the repair has run; once the scan
        /// lets the card go, the repair ends with its message and the card's attribute memory
        /// repaired.
        /// </summary>
        [Fact]
        public void RepairAttributeTellsItsEndOnceTheCardIsRepaired()
        {
            InsertCard(program, Card(RecorderData()));
            string attribute = Path.Combine(program, "PCCard", "slot0.attr.bin");
            File.WriteAllBytes(attribute, new byte[2048]);
            try
            {
                MainFormDriver.InProgram(folder, driver =>
                {
                    Assert.True(driver.ClickMenu("menuItemOfflineStorageOperations", 10));
                    driver.Domain.DoCallBack(HoldCardAndRepair);
                    List<string> held;
                    try
                    {
                        held = driver.Answer(5);
                    }
                    finally
                    {
                        driver.Domain.DoCallBack(() => Utilities.glblnisAppMinimized = false);
                    }
                    List<string> after = driver.Answer(20);
                    Assert.Empty(held);
                    Assert.Equal(new[] { MessageResource.AttributeMemoryRepairCompleted }, after);
                    Assert.Equal(1, File.ReadAllBytes(attribute)[0]);
                });
            }
            finally
            {
                File.Delete(attribute);
            }
        }

        /// <summary>
        /// Download USB/PC card, By Date of the second day, into the file given.
        /// </summary>
        private static void DownloadSecondDayByDate(MainFormDriver driver, string dcx)
        {
            Assert.True(driver.ClickMenu("menuItemDownloadUSBPCCard", 10));
            driver.Domain.SetData("file", dcx);
            driver.Domain.DoCallBack(SetupScreenTests.AnswerFileDialog);
            driver.Domain.DoCallBack(() => Main.BeginInvoke(new MethodInvoker(() =>
            {
                ((RadioButton)Field("Renritia.UI.PCCardDownload", "rbByDate")).Checked = true;
                ((DateTimePicker)Field("Renritia.UI.PCCardDownload", "dtpStartDate")).Value = Start.AddDays(1);
                ((DateTimePicker)Field("Renritia.UI.PCCardDownload", "dtpEndDate")).Value = Start.AddDays(1);
                ((Button)Field("Renritia.UI.PCCardDownload", "btnDownload")).PerformClick();
            })));
        }

        /// <summary>
        /// Runs in the program's domain: once the card is read, the window is minimized (no slot
        /// scan runs then), the card held as a scan under way holds it, and Repair Attribute is
        /// clicked on the card's page.
        /// </summary>
        private static void HoldCardAndRepair()
        {
            PropertyInfo reading = Assembly.Load("Renritia.UI").GetType("Renritia.UI.UIManager").GetProperty("ReadWriteFlag");
            for (int i = 0; i < 200 && (bool)reading.GetValue(null, null); i++)
                System.Threading.Thread.Sleep(100);
            // What the main window's Resize sets on a minimize (there is no window manager here
            // to minimize it).
            Utilities.glblnisAppMinimized = true;
            // A scan that had started ends.
            System.Threading.Thread.Sleep(2000);
            Main.Invoke(new MethodInvoker(() =>
            {
                Form screen = ((Control)Field("Renritia.UI.OfflineStorageDeviceOperations", "btnRefresh")).FindForm();
                screen.GetType().GetField("isThrdToChkPCCardAccessingDev", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(screen, true);
                MethodInfo click = screen.GetType().GetMethod("OnRepairAttributeLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic);
                Main.BeginInvoke(new MethodInvoker(() => click.Invoke(screen, new object[] { null, null })));
            }));
        }

        private static Form Main
        {
            get { return (Form)Assembly.Load("Renritia.UI").GetType("Renritia.UI.ZenithApplication").GetField("mainForm").GetValue(null); }
        }

        /// <summary>On the UI thread of the program's domain: a field of the tool window's screen.</summary>
        private static object Field(string key, string name)
        {
            object dockManager = Main.GetType().GetField("dockManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Main);
            object windows = dockManager.GetType().GetProperty("ToolWindows").GetValue(dockManager, null);
            Control window = (Control)windows.GetType().GetProperty("Item", new[] { typeof(string) }).GetValue(windows, new object[] { key });
            return window.Controls[0].GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window.Controls[0]);
        }

        /// <summary>
        /// Runs in the program's domain: the download screen's extraction count and whether the
        /// operations screen's card group shows.
        /// </summary>
        private static void ReadScreens()
        {
            Main.Invoke(new MethodInvoker(() =>
            {
                AppDomain.CurrentDomain.SetData("extractions", ((ListView)Field("Renritia.UI.PCCardDownload", "lstExtraction")).Items.Count);
                AppDomain.CurrentDomain.SetData("shown", ((Control)Field("Renritia.UI.OfflineStorageDeviceOperations", "grpboxPCCardOperations")).Visible);
            }));
        }

        /// <summary>
        /// Runs in the program's domain: Refresh clicked and given 20 s to end (its messages
        /// answered); "cards" is the card
        /// count of the tree then (null when the click did not end), once the card it selects is
        /// read (an exit is refused meanwhile).
        /// </summary>
        private static void Refresh()
        {
            const string Key = "Renritia.UI.OfflineStorageDeviceOperations";
            AppDomain.CurrentDomain.SetData("cards", null);
            IAsyncResult click = Main.BeginInvoke(new MethodInvoker(() => ((Button)Field(Key, "btnRefresh")).PerformClick()));
            for (int i = 0; i < 20 && !click.IsCompleted; i++)
                new StartDriver().Answer(1);
            if (!click.IsCompleted)
                return;
            PropertyInfo reading = Assembly.Load("Renritia.UI").GetType("Renritia.UI.UIManager").GetProperty("ReadWriteFlag");
            for (int i = 0; i < 200 && (bool)reading.GetValue(null, null); i++)
                System.Threading.Thread.Sleep(100);
            AppDomain.CurrentDomain.SetData("cards", Main.Invoke(new Func<int>(() => ((TreeNode)Field(Key, "tnPcmciaRootNode")).Nodes.Count)));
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
        /// Recorder data: a power up (set point 2.0 at 13; trailer, serial, model and logging
        /// interval, 15 minutes, where the card's summary reads them, GetExtractionInfo) and two
        /// readings of return and supply air.
        /// </summary>
        private static byte[] RecorderData()
        {
            byte[] powerUp = new byte[52];
            powerUp[13] = 64;
            powerUp[51] = 3;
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

        private static void InsertCard(string programFolder, byte[] card, string devices = "")
        {
            File.WriteAllText(Path.Combine(programFolder, "Devices.xml"), "<Devices><Win32_PCMCIAController Name='PCMCIA' Status='OK' />" + devices + "</Devices>");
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

        /// <summary>
        /// The .dcx of a card's extraction, opened by the open dialog's loader, has its power up:
        /// the file summary finds its set point, model and logging interval.
        /// </summary>
        [Fact]
        public void CardExtractionOpensWithItsPowerUp()
        {
            InsertCard(program, Card(RecorderData()));
            DeviceInfo device = OfflineDA.GetDevicesConnected().Single();
            OfflineDA.ReadFilesFromDevice(device);
            string dcx = Path.Combine(folder, "card.dcx");
            File.Copy(device.AdvanceDownloadedFileNames.Single(), dcx);
            Assert.Equal("Success", ReportOpenTests.Load(dcx));
            List<Field> summary;
            Assert.True(CData.GetFileInfo(out summary, CData.EndDate.ToOADate()));
            Assert.Equal(new[] { "2.0", "NDP33LN6FBZ", "15 minutes" }, summary.Single().Element.Select(e => e.Value));
        }
    }
}
