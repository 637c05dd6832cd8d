/*
 * Exercises the data link layer end to end against a per-test temporary folder that becomes the
 * common folder, resetting the static state of Members, Utilities and ControllerAdapter around
 * each test. Controller and recorder tests first open a serial connection on COM3, then seed unit
 * memory through UnitHolds over the CCN driver, and only then let the code under test read it
 * back. Settings tests write a .set file with one changed value and reopen it through a second
 * SettingsAdapter. Download tests build recorder records byte by byte and compare the produced
 * file with the expected bytes. The xUnit collection keeps these tests from running in parallel
 * with other classes of the same collection, since they all share that static state.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using COMCOSVRLib;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.Communication;
using Renritia.DataLink;
using Renritia.DataLink.DownloadMembers;
using Renritia.Driver;
using Xunit;

namespace Renritia.Tests
{
    /// <summary>
    /// The data link (002): the offline devices, the controller messages over the CCN COM server
    /// stand-in, the settings files and the data recorder download.
    /// </summary>
    [Collection("Common folder")]
    public class DataLinkTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder, which
        /// Dispose deletes.
        /// </summary>
        private readonly string folder;

        public DataLinkTests()
        {
            // The "N" format gives 32 hex digits with no hyphens, so folders from different
            // instances never collide.
            folder = Path.Combine(Path.GetTempPath(), "DataLinkTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "TEMP"));
            // This is a static setting shared by the whole program, which is why the class is
            // placed in a collection instead of running in parallel.
            Utilities.glCommonFolderLocationString = folder;
            // No settings file opened before: opening one of another model would ask the user.
            Members.CurrOfflineModelNo = string.Empty;
            Members.CurrReeferLiveModel = string.Empty;
            Utilities.tmpCurrentProvider = null;
        }

        public void Dispose()
        {
            // Only CardImageWrittenToAUsbStickReadsBack sets this static flag. Clearing it here
            // stops it from carrying into later tests.
            Utilities.glblnIsAdvanceUSBOperation = false;
            // The recursive delete also removes every file the tests wrote, including those in
            // TEMP and the USB stick folder.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Puts bytes into the unit's memory at a table and block of a CCN address (the Advance
        /// controller 'P', the data recorder 0x30), as the unit holds them before the program
        /// talks to it.
        /// </summary>
        private static void UnitHolds(byte address, int table, int block, int offset, byte[] data)
        {
            CWCCNAccess unit = DriverContainer.GetCCNDriverContainer().GetCCNDriver();
            LIIMSG message = new LIIMSG();
            message.m_msgData = new byte[256];
            message.m_destAddr = address;
            message.m_cmd = 0x0C;
            // Byte 0 of the payload stays zero, byte 1 holds the table and byte 2 the block. The
            // data starts at 3 + offset, so the first UnitHolds call in the controller test fills
            // bytes 24 to 35 and sets the length to 36.
            message.m_msgData[1] = (byte)table;
            message.m_msgData[2] = (byte)block;
            // 3 + offset + data.Length must not exceed the 256-byte buffer, or Array.Copy throws.
            Array.Copy(data, 0, message.m_msgData, 3 + offset, data.Length);
            message.m_dataLen = (byte)(3 + offset + data.Length);
            LIIMSG reply = new LIIMSG();
            reply.m_msgData = new byte[256];
            // The test fails unless the send returns 30001. Nothing else in the reply is checked.
            Assert.Equal(30001, unit.SendCCNMessage(1, ref message, ref reply));
        }

        private static byte[] Ascii(string text)
        {
            // Characters outside ASCII become '?', so the seeded strings stay plain ASCII.
            return System.Text.Encoding.ASCII.GetBytes(text);
        }

        private static ISectionElement Element(ISection section, string name)
        {
            // This is a linear search on the exact, case-sensitive name that returns the first
            // match. It returns null when the name is missing, so the callers' .Value then throws
            // NullReferenceException.
            foreach (ISectionElement element in section.GetSectionElements())
            {
                if (element.Name == name)
                {
                    return element;
                }
            }
            return null;
        }

        [Fact]
        public void ControllerReadsBackASectionItWroteOverTheCcnLink()
        {
            Members.ConnectionType = Enumerations.ConnectionType.Serial;
            Members.PortID = "COM3";
            new SerialConnection().ConnectToCom();
            // The seeding below needs the CCN link, so the test stops here if connecting did not
            // install it.
            Assert.True(SerialConnection.blnCCNInstalled);
            // The model number is stored with a trailing space, and the Name asserted below has
            // none.
            UnitHolds((byte)'P', 5, 4, 21, Ascii("NDP33LN6FBZ "));
            UnitHolds((byte)'P', 5, 9, 0, Ascii("TRAILER-01"));
            ControllerAdapter.Connected connected = delegate { };
            ControllerAdapter.DisConnected disconnected = delegate { };
            // No-op handlers stay attached only while the controller is built and used. The
            // finally block removes them.
            ControllerAdapter.OnConnected += connected;
            ControllerAdapter.OnDisConnected += disconnected;
            try
            {
                // Clearing first means the ActiveController read on the next line does not give
                // back a controller left from an earlier test.
                ControllerAdapter.setActiveControllerNull();
                Controller controller = ControllerAdapter.ActiveController;
                Assert.Equal(enum_MessageType.ADVANCED, MessageAdapter.m_enum_MessageType);
                Assert.Equal("NDP33LN6FBZ", controller.Name);

                ISection section = controller.GetInfo(Enumerations.SectionName.Configuration, true);
                Assert.Equal("TRAILER-01", Element(section, "TrailerID").Value);
                Element(section, "TrailerID").Value = "TRAILER-77";
                controller.SetInfo(section);

                // A second controller is built from the first one's name, file and model. The
                // assertion therefore checks a new read through TableBlockStrategy, not the
                // section object that was changed above.
                Controller fresh = new Controller(new TableBlockStrategy(), controller.Name, controller.FileName, controller.ActualModelNumber);
                Assert.Equal("TRAILER-77", Element(fresh.GetInfo(Enumerations.SectionName.Configuration, true), "TrailerID").Value);
            }
            finally
            {
                ControllerAdapter.OnConnected -= connected;
                ControllerAdapter.OnDisConnected -= disconnected;
                // Clearing again stops later tests from getting this test's controller.
                ControllerAdapter.setActiveControllerNull();
            }
        }

        /// <summary>
        /// Writes a .set file through the settings strategy of a model with one setting changed,
        /// then opens the file as a new one and gives that setting's value.
        /// </summary>
        private string SetFileRoundTrip(string model, Enumerations.SectionName sectionName, string elementName, string value)
        {
            // The file is named after the model, for example "Standard 32.set" in the temporary
            // folder.
            string file = Path.Combine(folder, model + ".set");
            SettingsAdapter writer = new SettingsAdapter();
            writer.ModelNumber = model;
            Settings setup = writer.Setup;
            // Defaults are loaded first, so every setting except the one changed below is written
            // with its default value.
            setup.LoadDefaultData(model);
            // The settings screens change the value of the element held in the IntelliSet.
            Element((ISection)setup.GetIntellisetByName(setup.GetStandardIntelliset())[sectionName], elementName).Value = value;
            Assert.True(setup.WriteSetup(file, model, Enumerations.EnumSetupModes.Configuration));

            SettingsAdapter reader = new SettingsAdapter();
            // The reader is given only the file name; no model number is set on it.
            reader.FileName = file;
            Settings opened = reader.Setup;
            opened.LoadEntireSettingFile();
            Hashtable intelliset = opened.GetIntellisetByName(opened.GetStandardIntelliset());
            // Values are compared as text, so "7.5" must come back exactly as it was written.
            return Element((ISection)intelliset[sectionName], elementName).Value;
        }

        [Fact]
        public void AdvanceSetFileReadsBackTheValuesWritten()
        {
            Assert.Equal("7.5", SetFileRoundTrip("NDP33LN6FBZ", Enumerations.SectionName.Configuration, "Setpoint", "7.5"));
        }

        [Fact]
        public void StandardSetFileReadsBackTheValuesWritten()
        {
            Assert.Equal("2", SetFileRoundTrip("Standard 32", Enumerations.SectionName.Configuration, "DefrostType", "2"));
        }

        [Fact]
        public void SetFileShorterThanItsHeaderIsRefused()
        {
            string file = Path.Combine(folder, "short.set");
            // These three bytes are too short for the header. The exception comes from the Setup
            // getter, which is why it is called inside the lambda.
            File.WriteAllBytes(file, new byte[] { 0xAB, 0xCD, 0x00 });
            SettingsAdapter reader = new SettingsAdapter();
            reader.FileName = file;
            Assert.Throws<InvalidSettingsFile>(() => reader.Setup);
        }

        [Fact]
        public void GroupedSettingPutsItsByteFieldAfterTheFlagsSharingOneByte()
        {
            // Two flags share the first byte of a 16-bit packet; a whole byte follows them.
            string database = Path.Combine(System.Windows.Forms.Application.StartupPath, "Database");
            // The model file goes into Database beside the program, not into the temporary folder,
            // so the finally block deletes it on its own.
            string model = Path.Combine(database, "PACKED01.xml");
            Directory.CreateDirectory(database);
            // SSID 77 is a 16-bit packet whose partition offsets 0, 1 and 8 place Flag1, Flag2 and
            // Level in that order.
            File.WriteAllText(model, "<Parameters><SSIDFamily><PacketStructure SSID=\"77\" BitLength=\"16\" PartitionOffsets=\"0,1,8\" Parameters=\"Flag1,Flag2,Level\" /></SSIDFamily></Parameters>");
            try
            {
                // The controller name matches the file name written above.
                SettingsUtility.SetControllerName("PACKED01");
                ISectionElement[] elements =
                {
                    new SectionElement { Name = "Flag1", Type = "System.Boolean", BitLength = 1, Value = "1" },
                    new SectionElement { Name = "Flag2", Type = "System.Boolean", BitLength = 1, Value = "1" },
                    new SectionElement { Name = "Level", Type = "System.Byte", BitLength = 8, Value = "5" },
                };
                // Flag1 at bit offset 0 and Flag2 at offset 1 fill the top two bits of the first
                // byte (1100 0000 = 0xC0). Level 5 starts at offset 8 and fills the second byte
                // (0x05).
                Assert.Equal(new byte[] { 0xC0, 0x05 }, SettingsUtility.FillElementCollectionValue(elements, "77"));
            }
            finally
            {
                File.Delete(model);
            }
        }

        [Fact]
        public void DataRecorderDownloadWritesADcxFileFromTheRecordersMemory()
        {
            Members.ConnectionType = Enumerations.ConnectionType.Serial;
            Members.PortID = "COM3";
            new SerialConnection().ConnectToCom();
            // The download needs an active connection: either one already exists, or
            // Initialize("SerialConnection") must succeed.
            Assert.True(CommAdapter.ActiveConnection != null || CommAdapter.Initialize("SerialConnection"));
            // The recorder: its serial number (description header, table 5 block 1), the trailer
            // id (network data, table 5 block 6), record 0 ready (table 12 block 2) and that
            // record's interrogation block (table 13 block 1) saying it has one block.
            UnitHolds(0x30, 5, 1, 0, Ascii("DC123456"));
            // The trailer id sits at offset 34 of block 6, where the dcx file checked below must
            // pick it up.
            UnitHolds(0x30, 5, 6, 34, Ascii("TRAILER-01"));
            UnitHolds(0x30, 12, 2, 0, new byte[] { 1 });
            UnitHolds(0x30, 13, 1, 0, new byte[] { 55, 0, 1 });
            // These range fields are static, so each test sets them. Start and end of 0 limit the
            // download to record 0.
            StandardDownloadStratergy.DLstartRecordNum = 0;
            StandardDownloadStratergy.DLendRecordNum = 0;

            Download download = new Download(new StandardDownloadStratergy());
            download.StartDate = new DateTime(2026, 12, 1);
            download.EndDate = new DateTime(2026, 12, 13);
            MemoryStream saved = null;
            ManualResetEvent complete = new ManualResetEvent(false);
            // The file arrives through the event, not as a return value. The wait gives up after
            // 30 seconds, and the test then fails before saved, still null, is used.
            download.OnDcxFileDownLoadComplete += delegate(MemoryStream file) { saved = file; complete.Set(); };
            download.ProcessExtraction();
            Assert.True(complete.WaitOne(30000));

            string dcxFile = Path.Combine(folder, "download.dcx");
            File.WriteAllBytes(dcxFile, saved.ToArray());
            string dcx = System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(dcxFile));
            // "QQQZZ" is the same marker that starts each data-link record.
            Assert.StartsWith("QQQZZ", dcx);
            Assert.Contains("DC123456", dcx);
            Assert.Contains("TRAILER-01", dcx);
        }

        /// <summary>
        /// A recorder record: 2 id bytes, the field (0 energy, 1 vibration, 2 seismo summaries),
        /// the device time, the comm source and the data length, then the data.
        /// </summary>
        private static byte[] RecorderRecord(byte field, DateTime time, byte[] data)
        {
            // The layout is: bytes 0 and 1 the id, byte 2 the field, bytes 3 to 6 the time, byte 7
            // the comm source (left zero), bytes 8 and 9 the length, then the data. A 4-byte
            // payload therefore gives a 14-byte record.
            byte[] record = new byte[10 + data.Length];
            record[0] = 0x5A;
            record[1] = 0x01;
            record[2] = field;
            Array.Copy(BitConverter.GetBytes(Utilities.RenritiaUnmanagedDateTimeConvertor(time)), 0, record, 3, 4);
            Array.Copy(BitConverter.GetBytes((short)data.Length), 0, record, 8, 2);
            Array.Copy(data, 0, record, 10, data.Length);
            return record;
        }

        [Fact]
        public void CardExtractionKeepsTheEnergySummaryOfTheRangeWithNoOtherSummaries()
        {
            // An energy summary inside the range, a record, and a later energy summary past the
            // end date; the card holds no vibration or seismo summary.
            byte[] inRange = RecorderRecord(0, new DateTime(2026, 12, 2, 10, 0, 0), new byte[] { 1, 2, 3, 4 });
            // Field 5 is not a summary, and the expected output keeps this record unchanged.
            byte[] record = RecorderRecord(5, new DateTime(2026, 12, 3, 8, 0, 0), new byte[] { 7, 8, 9 });
            // This energy summary falls after EndDate, and it is missing from the expected output
            // below.
            byte[] afterEnd = RecorderRecord(0, new DateTime(2026, 12, 20, 10, 0, 0), new byte[] { 9, 9, 9, 9 });
            MemoryStream card = new MemoryStream();
            foreach (byte[] part in new[] { Ascii("Filename:CARD.ZDX\0"), inRange, record, afterEnd })
            {
                card.Write(part, 0, part.Length);
            }
            string cardFile = Path.Combine(folder, "card.zdx");
            File.WriteAllBytes(cardFile, card.ToArray());

            RenritiaDownloadStrategy strategy = new RenritiaDownloadStrategy();
            strategy.StartDate = new DateTime(2026, 12, 1);
            strategy.EndDate = new DateTime(2026, 12, 13);
            EXTRACTION_SUMMARY_INFO summary = new EXTRACTION_SUMMARY_INFO();
            string saved = Path.Combine(folder, "extract.zdx");
            // The summary is passed by reference, and the extracted card is written to the file at
            // saved.
            Assert.True(strategy.ExtractFromCard(cardFile, ref summary, saved));

            // The kept summary is stamped with the start date.
            byte[] stamped = (byte[])inRange.Clone();
            // The start date overwrites bytes 3 to 6, the time slot of the copied in-range
            // summary.
            Array.Copy(BitConverter.GetBytes(Utilities.RenritiaUnmanagedDateTimeConvertor(new DateTime(2026, 12, 1))), 0, stamped, 3, 4);
            MemoryStream expected = new MemoryStream();
            // The expected file has a new header that names the output file and the USB Drive
            // method, then the restamped summary and the untouched record, then three zero bytes.
            foreach (byte[] part in new[] { Ascii("Filename:extract.zdx Extraction Method:USB Drive\0"), stamped, record, new byte[3] })
            {
                expected.Write(part, 0, part.Length);
            }
            // The whole file is compared byte for byte, so any change in header text, padding or
            // record order fails the test.
            Assert.Equal(expected.ToArray(), File.ReadAllBytes(saved));
        }

        [Fact]
        public void CardImageWrittenToAUsbStickReadsBack()
        {
            string stick = Path.Combine(folder, "stick");
            Directory.CreateDirectory(stick);
            // Dispose clears this flag again.
            Utilities.glblnIsAdvanceUSBOperation = true;
            // USBDrive points at a subfolder of the temporary folder, so the card image lands
            // there.
            DeviceInfo written = new DeviceInfo { deviceType = enum_OfflineDevice.USB, deviceName = ControlResource.OfflineStorageDevice_tnUSB + "_1", USBDrive = stick, deviceID = Guid.NewGuid() };

            new OfflineDA().CreateCard(written, enum_CardType.EXTRACTION);

            // The reading device gets a new Guid, so only the name and drive tie it to the card
            // just written.
            DeviceInfo read = new DeviceInfo { deviceType = enum_OfflineDevice.USB, deviceName = written.deviceName, USBDrive = stick, deviceID = Guid.NewGuid() };
            OfflineDA.ReadFilesFromDevice(read);
            Assert.Equal(enum_CardType.EXTRACTION, read.cardType);
            // Assert.Equal compares the two buffers element by element, not by reference.
            Assert.Equal(written.fileBuffer, read.fileBuffer);
        }
    }
}
