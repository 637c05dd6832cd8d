using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CANManager;
using Renritia.CANManager;
using Renritia.Common;
using Xunit;
using static Renritia.Common.Enumerations;
using Utility = Renritia.CANManager.Utility;

namespace Renritia.Tests
{
    /// <summary>
    /// The CAN part (001): the model list, CAN messages through UNICAN and CANDriver on the PEAK
    /// stand-in channel (the unit's side of the bus is played with a UNICAN of its own), the CAN
    /// section mapper, and the option stick's security-file check.
    /// </summary>
    [Collection("Common folder")]
    public class CANManagerTests
    {
        private const string Model = "NDK537N6LH0";
        private const int RequestId = 0x20E950;
        private const int ReplyId = 0x23A8150;

        /// <summary>
        /// The unit's side of the bus. It is kept for the whole run: a PEAK channel handle is the
        /// channel itself, so a collected UNICAN would close the channel the driver uses.
        /// </summary>
        private static UNICAN unit;

        public CANManagerTests()
        {
            Members.CANChannel = "PCAN_USB";
            if (unit == null)
            {
                CANDriver.GetInstance(UNICAN.DeviceType.PCAN);
                unit = new UNICAN();
                unit.Initialize(UNICAN.BaudRate.CAN_BAUD_250K);
                UNICAN.DeviceType device = UNICAN.DeviceType.PCAN;
                unit.PreferDevice(ref device);
            }
            Drain();
        }

        private static List<UNICAN.CANMsg> Drain()
        {
            List<UNICAN.CANMsg> frames = new List<UNICAN.CANMsg>();
            UNICAN.CANMsg msg = new UNICAN.CANMsg();
            while (unit.RecvCANMsg(ref msg))
            {
                frames.Add(msg);
            }
            return frames;
        }

        private static void UnitSends(int id, params byte[] data)
        {
            UNICAN.CANMsg msg = new UNICAN.CANMsg();
            msg.ID = id;
            msg.Length = data.Length;
            msg.Data = data;
            unit.SendCANMsg(msg);
        }

        [Fact]
        public void ModelListLoadsFromTheShippedXmlWithTheMappingIdsTheUnitReports()
        {
            List<Model> models = Utility.LoadAllModelsFromXML();

            Model model = models.Single(m => m.Name == Model);
            Assert.Equal(114, model.MappingId);
            Assert.Equal("Truck", model.Type);
            // The unit reports a mapping id over CAN and the tool turns a model number into one:
            // both must agree with the list for every model in it.
            foreach (Model m in models)
            {
                Assert.Equal(m.MappingId, Utility.GetMappingIdByModelNumber(m.Name).MappingId);
                Assert.Equal(m.Name, Utility.GetModelByMappingId(m.MappingId).Name);
            }
        }

        [Fact]
        public void CanDriverReadsTheClockFrameSentThroughUnican()
        {
            CANDriver driver = CANDriver.GetInstance(Utility.GetSelectedDevice(Members.CANChannel));
            Assert.True(driver.IsCANInitialized);
            DateTime unitTime = new DateTime(2026, 12, 13, 10, 20, 30);
            // The unit clock counts seconds from 1 January 2009.
            UnitSends(0x1408000, BitConverter.GetBytes((uint)(unitTime - new DateTime(2009, 1, 1)).TotalSeconds));

            DateTime read;
            driver.ReadRealTimeClock(out read);

            Assert.Equal(unitTime, read);
        }

        [Fact]
        public void CanDriverIsMadeAgainOnceTheChosenAdapterIsThere()
        {
            // No adapter chosen: the driver opens nothing.
            Members.CANChannel = string.Empty;
            Assert.False(CANDriver.GetInstance(UNICAN.DeviceType.ANY).IsCANInitialized);

            Members.CANChannel = "PCAN_USB";
            CANDriver driver = CANDriver.GetInstance(UNICAN.DeviceType.ANY);

            Assert.True(driver.IsCANInitialized);
            Assert.Same(driver, CANDriver.GetInstance(UNICAN.DeviceType.ANY));
        }

        /// <summary>
        /// Puts the shipped model database where SectionReader reads it (Database\ beside the
        /// program, that is beside the test runner) when the runner is not run from the output
        /// folder; returns the files it put there.
        /// </summary>
        private static List<string> ShipModelDatabase()
        {
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database");
            string database = Path.Combine(Application.StartupPath, "Database");
            List<string> copied = new List<string>();
            if (Path.GetFullPath(shipped).TrimEnd('/', '\\') == Path.GetFullPath(database).TrimEnd('/', '\\'))
            {
                return copied;
            }
            Directory.CreateDirectory(database);
            foreach (string name in new string[] { Model + ".xml", "Models.xml" })
            {
                string target = Path.Combine(database, name);
                if (!File.Exists(target))
                {
                    copied.Add(target);
                }
                // A master list already there (another part's) is kept; the model file is always fresh.
                if (!File.Exists(target) || name != "Models.xml")
                {
                    File.Copy(Path.Combine(shipped, name), target, true);
                }
            }
            return copied;
        }

        [Fact]
        public void SectionMapperWritesAConfigurationAsCanParametersAndReadsItBack()
        {
            List<string> copied = ShipModelDatabase();
            try
            {
                WriteAndReadBack();
            }
            finally
            {
                copied.ForEach(File.Delete);
            }
        }

        private static void WriteAndReadBack()
        {
            CANSectionMapper mapper = new CANSectionMapper();
            ISection section = mapper.GetSectionInformation(SectionName.Configuration, Model);
            foreach (ISectionElement element in section.GetSectionElements())
            {
                if (element.Name == "HeatLockout" || element.Name == "MaximumSetpoint")
                {
                    element.Value = element.Name == "HeatLockout" ? "1" : "25.5";
                    ((SectionElement)element).FieldValueChanged = true;
                }
            }

            Assert.True(mapper.SetSectionInfo(section));

            // Only the changed parameters are written: type, parameter number, write flag, value.
            List<UNICAN.CANMsg> written = Drain().Where(f => f.ID == RequestId).ToList();
            Assert.Equal(2, written.Count);
            Assert.Equal(new byte[] { 0x01, 0x00, 0x01, 0x01, 0x01 }, written[0].Data.Take(written[0].Length));
            Assert.Equal(8, written[1].Length);
            Assert.Equal(new byte[] { 0x01, 0x01, 0x09, 0x01 }, written[1].Data.Take(4));
            Assert.Equal(25.5f, BitConverter.ToSingle(written[1].Data, 4));

            // The unit answers the reads in the order the section asks: HeatLockout,
            // DoorSwitchType, LowFuel (bytes), MinimumSetpoint, MaximumSetpoint,
            // UnitShutdownBelow, RunLowSpeedBelow (floats), then the compartment 1 setpoint in
            // hundredths.
            UnitSends(ReplyId, 0x01, 0x00, 0x01, 0x00, 0x01);
            UnitSends(ReplyId, 0x01, 0x00, 0x08, 0x00, 0x02);
            UnitSends(ReplyId, 0x01, 0x00, 0x09, 0x00, 0x00);
            UnitSends(ReplyId, new byte[] { 0x01, 0x01, 0x08, 0x00 }.Concat(BitConverter.GetBytes(-30f)).ToArray());
            UnitSends(ReplyId, new byte[] { 0x01, 0x01, 0x09, 0x00 }.Concat(BitConverter.GetBytes(25.5f)).ToArray());
            UnitSends(ReplyId, new byte[] { 0x01, 0x01, 0x1F, 0x00 }.Concat(BitConverter.GetBytes(-10f)).ToArray());
            UnitSends(ReplyId, new byte[] { 0x01, 0x01, 0x20, 0x00 }.Concat(BitConverter.GetBytes(-5f)).ToArray());
            UnitSends(0x123A8120, new byte[] { 0x00, 0x00, 0x00, 0x00 }.Concat(BitConverter.GetBytes((short)-1850)).ToArray());

            ISection read = mapper.GetSectionInfo(SectionName.Configuration, Model);

            Dictionary<string, string> values = read.GetSectionElements().ToDictionary(e => e.Name, e => e.Value);
            Assert.Equal("1", values["HeatLockout"]);
            Assert.Equal("2", values["DoorSwitchType"]);
            Assert.Equal("0", values["LowFuel"]);
            Assert.Equal("-30", values["MinimumSetpoint"]);
            Assert.Equal("25.5", values["MaximumSetpoint"]);
            Assert.Equal("-10", values["UnitShutdownBelow"]);
            Assert.Equal("-18.5", values["SetPoint"]);
            Assert.Equal("0", values["Compartment2SetPoint"]);
        }

        [Fact]
        public void BlankModelWriteEndsAsFailedWhenTheUnitStopsAcknowledging()
        {
            CANDriver driver = CANDriver.GetInstance(Utility.GetSelectedDevice(Members.CANChannel));
            // The unit acknowledges the strategy entry, then answers no block frame.
            UnitSends(0x12BA83AA, 0xAC, 0x30);
            bool written = true;
            Thread write = new Thread(() => written = driver.WriteUnitInfo("UnitModelNo", "BLANKMODEL", "US"));
            write.IsBackground = true;
            write.Start();

            Assert.True(write.Join(10000));
            Assert.False(written);
        }

        [Fact]
        public void SecurityCheckRefusesAStickWhoseFileFailsItsCrc()
        {
            string stick = Path.Combine(Path.GetTempPath(), "CANManagerTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(stick, USBManager.USB_OPTION_FOLDER.TrimEnd('\\')));
            byte[] file1 = new byte[16];
            new Random(1).NextBytes(file1);
            File.WriteAllBytes(Path.Combine(stick, USBManager.USB_SECURITY_FILE_1), file1);
            File.WriteAllBytes(Path.Combine(stick, USBManager.USB_SECURITY_FILE_2), new byte[24]);
            System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            // The check tells the user in a message box; it is closed as soon as it shows.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer();
            int dialogs = 0;
            closer.Interval = 50;
            closer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    dialogs++;
                    form.Close();
                }
            };
            try
            {
                Utility.SecureSectionValid = false;
                USBManager.CurrentFolder = stick;
                closer.Start();

                Assert.False(USBManager.ReadSecurityFilesFromUSB());
                Assert.Equal(1, dialogs);
                Assert.False(Utility.SecureSectionValid);
            }
            finally
            {
                closer.Stop();
                closer.Dispose();
                Thread.CurrentThread.CurrentUICulture = culture;
                Directory.Delete(stick, true);
            }
        }
    }
}
