using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Document;
using Xunit;
using Enumerations = Renritia.Document.Enumerations;
using Utilities = Renritia.Common.Utilities;

namespace Renritia.Tests
{
    /// <summary>
    /// The data file readers (003): a small file of each format, made here in the layout its reader
    /// expects, is opened by XDCXConverter, and CData / CDataZAX give back its dates, a sensor's
    /// values and its events from the data-file database.
    /// </summary>
    [Collection("Common folder")]
    public class DocumentTests : IDisposable
    {
        private static readonly DateTime Start = new DateTime(2024, 3, 4, 8, 0, 0);
        private readonly string folder;

        public DocumentTests()
        {
            // The readers take the field databases from Database\ beside the program, and the
            // default filters from the common folder, which gets a copy of the shipped ones.
            folder = CommonFolder.Create("DocumentTests");
            new ZenithCacheZAX().Flush();
        }

        public void Dispose()
        {
            CData.Dispose();
            CDataZAX.Dispose();
            Directory.Delete(folder, true);
        }

        #region Files

        /// <summary>
        /// An advanced controller record: field id, seconds since 1970 (little endian), payload
        /// length, payload.
        /// </summary>
        private static byte[] DcxRecord(byte fieldId, DateTime time, params byte[] payload)
        {
            List<byte> record = new List<byte> { fieldId };
            record.AddRange(BitConverter.GetBytes((uint)(time - new DateTime(1970, 1, 1)).TotalSeconds));
            record.Add((byte)payload.Length);
            record.AddRange(payload);
            return record.ToArray();
        }

        /// <summary>
        /// A .zdx/.zax record: "##", field id, seconds since 2009, comm source, length of payload
        /// plus checksum and tail, payload, the checksum that brings the byte sum to zero, '%'.
        /// </summary>
        private static byte[] ZaxRecord(byte fieldId, DateTime time, byte[] payload, bool goodChecksum = true)
        {
            List<byte> record = new List<byte> { 0x23, 0x23, fieldId };
            record.AddRange(BitConverter.GetBytes((uint)(time - new DateTime(2009, 1, 1)).TotalSeconds));
            record.Add(0);
            record.AddRange(BitConverter.GetBytes((ushort)(payload.Length + 2)));
            record.AddRange(payload);
            byte sum = 0;
            foreach (byte b in payload)
                sum += b;
            record.Add((byte)(goodChecksum ? -sum : -sum + 1));
            record.Add(0x25);
            return record.ToArray();
        }

        /// <summary>
        /// The power-up record: model number (12 bytes), logging interval in minutes, set point in
        /// 1/18 degrees.
        /// </summary>
        private static byte[] PowerUp(string model, byte interval, double setPoint)
        {
            byte[] payload = new byte[14];
            Encoding.ASCII.GetBytes(model).CopyTo(payload, 0);
            payload[12] = interval;
            payload[13] = (byte)(setPoint * 18);
            return payload;
        }

        private static byte[] Raw(double value)
        {
            return BitConverter.GetBytes((short)(value * 32));
        }

        /// <summary>
        /// Sensor triplets of an advanced file: sensor id, value in 1/32 degrees.
        /// </summary>
        private static byte[] Sensors(double returnAir, double supplyAir)
        {
            return new byte[] { 1 }.Concat(Raw(returnAir)).Concat(new byte[] { 2 }).Concat(Raw(supplyAir)).ToArray();
        }

        private string Write(string name, params byte[][] parts)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, parts.SelectMany(p => p).ToArray());
            return path;
        }

        /// <summary>
        /// An advanced download: power up at 8:00 with a 15 minute interval, readings at 8:05 and
        /// 8:15, the door opened at 8:10, and after a gap of 1 h 45 a last reading at 10:00.
        /// </summary>
        private string AdvancedFile(params byte[][] extra)
        {
            return AdvancedFile("NDP33LN6FBZ", extra);
        }

        private string AdvancedFile(string model, params byte[][] extra)
        {
            List<byte[]> parts = new List<byte[]>
            {
                DcxRecord(0, Start, ReportOpenTests.DcxPowerUp(model)),
                DcxRecord(254, Start.AddMinutes(5), Sensors(2.5, 3.0)),
                DcxRecord(17, Start.AddMinutes(10), 0),
                DcxRecord(254, Start.AddMinutes(15), Sensors(3.5, 4.0)),
            };
            parts.AddRange(extra);
            parts.Add(DcxRecord(254, Start.AddHours(2), Sensors(-1.0, 0.5)));
            return Write("advanced.dcx", parts.ToArray());
        }

        /// <summary>
        /// Opens the file as the program does: converter, CData (or CDataZAX), conversion.
        /// </summary>
        private static void Open(string path, bool zax)
        {
            XDCXData data = new XDCXData();
            XDCXConverter converter = new XDCXConverter();
            converter.InitializeDCXFile(path, string.Empty);
            if (zax)
                CDataZAX.Initialize(ref data);
            else
                CData.Initialize(ref data);
            converter.ConvertDCXtoXMLDCX(ref data);
        }

        private static List<string> Values(List<Field> fields, string elementName)
        {
            return fields.SelectMany(f => f.Element).Where(e => e.Name == elementName).Select(e => e.Value).ToList();
        }

        #endregion

        [Fact]
        public void AdvancedFile_GivesDatesSensorValuesAndEvents()
        {
            Open(AdvancedFile(), false);

            Assert.Equal(Enumerations.DCXFormatType.Advanced, CData.DCXFileFormat);
            List<DateTime> virtualDates, actualDates;
            CData.GetDates(out virtualDates, out actualDates);
            Assert.Equal(Start, actualDates.First());
            Assert.Equal(Start.AddHours(2), actualDates.Last());

            List<Field> readings;
            Assert.True(CData.GetSensorDataForGraph("Return Air", out readings, false));
            Assert.Equal(new[] { "2.5", "3.5", "-1.0" }, Values(readings, "Return Air"));

            List<Field> events;
            Assert.True(CData.GetEventDataForGraph(out events));
            Assert.Equal(new[] { "0", "17" }, events.Select(f => f.ID));
            Assert.Equal("Door Open", Values(events, "DoorStatus").Single());
            Assert.Equal("NDP33LN6FBZ", Values(events, "UnitModelNumber").Single());
        }

        [Fact]
        public void AdvancedFile_GapOfMoreThanTwoIntervals_IsMarkedAsBreak()
        {
            Open(AdvancedFile(), false);

            List<Field> breaks;
            Assert.True(CData.GetBreaks(out breaks));
            Assert.Equal(new[] { "Break Start", "Break End" }, breaks.Select(f => f.Name));
            Assert.Equal(Start.AddMinutes(15).AddSeconds(1), DateTime.Parse(breaks[0].ActualDateTime));
            Assert.Equal(Start.AddHours(2).AddSeconds(-1), DateTime.Parse(breaks[1].ActualDateTime));
        }

        [Fact]
        public void AdvancedFile_RecordOfUnknownField_IsSkippedAndLogged()
        {
            Open(AdvancedFile(DcxRecord(200, Start.AddMinutes(20), 9, 9, 9)), false);

            Assert.Contains(global::Document.DCXError.ErrorList.Cast<global::Document.DCXError.strDCXError>(), e => e.EventID == 200);
            List<Field> readings;
            CData.GetSensorDataForGraph("Supply Air", out readings, false);
            Assert.Equal(new[] { "3.0", "4.0", "0.5" }, Values(readings, "Supply Air"));
        }

        [Fact]
        public void AdvancedFile_OfUnknownModel_IsReadWithTheDefaultModel()
        {
            Open(AdvancedFile("NDX000TEST0"), false);

            List<Field> readings;
            Assert.True(CData.GetSensorDataForGraph("Return Air", out readings, false));
            Assert.Equal(new[] { "2.5", "3.5", "-1.0" }, Values(readings, "Return Air"));
            Assert.Equal("NDP33LN6FBZ_Rep", DCXModel.DCXFileName);
            string model;
            CData.GetModelNo(out model, Start.AddHours(2).ToOADate());
            Assert.Equal("NDX000TEST0", model);
        }

        [Fact]
        public void DateFilter_NarrowsTheSensorReadings()
        {
            Open(AdvancedFile(), false);

            DateFilter filter = new DateFilter();
            filter.SetDateFilter(Start, Start.AddMinutes(10), Enumerations.DateFilterType.DateRange);
            List<Field> readings;
            CData.GetSensorDataByDate(out readings, filter);
            Assert.Equal(new[] { "2.5" }, Values(readings, "Return Air"));

            List<Field> events;
            Assert.Equal(1, CData.GetEventsByDateTime(Start.AddMinutes(10), Start.AddMinutes(10), out events));
            Assert.Equal("17", events.Single().ID);
        }

        /// <summary>
        /// The graph asks for the events between two times; under a culture that writes a decimal
        /// comma the times still make a valid filter.
        /// </summary>
        [Fact]
        public void EventsBetweenTimes_UnderACommaCulture()
        {
            Open(AdvancedFile(), false);

            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                List<Field> events;
                CData.GetEventDataForGraphBetweenDateRange(out events, Start.AddMinutes(-1).ToOADate(), Start.AddMinutes(30).ToOADate());
                Assert.Equal(new[] { "0", "17" }, events.Select(f => f.ID));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// A date element that holds no date gives an empty text instead of hanging the view.
        /// </summary>
        [Fact]
        public void DateElementWithoutValue_GivesEmptyText()
        {
            FieldElement element = new FieldElement { Name = "LastDefrost", Text = "Last defrost: %Value%", Unit = "MM/dd/yyyy HH:mm:ss", Value = string.Empty };
            Field field = new Field { ID = "40", Type = "Event" };

            System.Threading.Tasks.Task<string> text = System.Threading.Tasks.Task.Run(() => CData.GetTextForElement(element, field, false));
            Assert.True(text.Wait(TimeSpan.FromSeconds(10)), "The text of the element was not made.");
            Assert.Equal("Last defrost: ", text.Result);
        }

        [Fact]
        public void FileOfNoFormat_IsRefused()
        {
            string path = Write("notes.dcx", Encoding.ASCII.GetBytes("These are notes, not a download of a unit."));

            Exception refused = Assert.ThrowsAny<Exception>(() => Open(path, false));
            Assert.Equal("Invalid Data File", refused.Message);
        }

        /// <summary>
        /// A 24-bit Int32 or Pressure element of an advanced file is read in stream order with its
        /// sign: 01 02 03 is 66051 and FF FF FE is -2.
        /// </summary>
        [Fact]
        public void AdvancedFile_ThreeByteIntegerKeepsItsValue()
        {
            System.Reflection.MethodInfo convert = typeof(AdvancedDCXConverter).GetMethod("ThreeByteConvert", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            AdvancedDCXConverter converter = new AdvancedDCXConverter();

            Assert.Equal(66051, convert.Invoke(converter, new object[] { new byte[] { 1, 2, 3 }, 0 }));
            Assert.Equal(-2, convert.Invoke(converter, new object[] { new byte[] { 0xFF, 0xFF, 0xFE }, 0 }));
        }

        #region Data link

        /// <summary>
        /// A data-link record: "QQQZZ", record type, payload size, day, month, year, a pad byte,
        /// payload.
        /// </summary>
        internal static byte[] DataLinkRecord(short type, params byte[] payload)
        {
            List<byte> record = new List<byte>(Encoding.ASCII.GetBytes("QQQZZ"));
            record.AddRange(BitConverter.GetBytes(type));
            record.AddRange(BitConverter.GetBytes((ushort)payload.Length));
            record.AddRange(new byte[] { (byte)Start.Day, (byte)Start.Month, (byte)(Start.Year % 100), 0 });
            record.AddRange(payload);
            return record.ToArray();
        }

        /// <summary>
        /// Readings at one time: sensor id, hour, minute, length, count, then per sensor its format
        /// (two signed bytes in tenths) and value.
        /// </summary>
        private static byte[] DataLinkReadings(int minute, short returnAir, short supplyAir)
        {
            return new byte[] { 0, 8, (byte)minute, 11, 2, 0x14 }.Concat(BitConverter.GetBytes(returnAir))
                .Concat(new byte[] { 0x14 }).Concat(BitConverter.GetBytes(supplyAir)).ToArray();
        }

        /// <summary>
        /// A data-link (Standard 32) file: readings at 8:05 and 8:15 (or the readings given), the door
        /// opened at 8:10.
        /// </summary>
        internal static byte[] DataLinkFile(byte[] readings = null, byte[] sensors = null)
        {
            // The configuration: index, type, 15 minute interval, unit id and serials, sensors 165 and
            // 166 or the sensors given (count, then id, format, reading, resolution).
            byte[] config = new byte[] { 1, 0, 1, 15 }.Concat(new byte[27]).Concat(sensors ?? new byte[] { 2, 165, 4, 1, 0, 166, 4, 1, 0 }).ToArray();
            readings = readings ?? DataLinkReadings(5, 25, 30).Concat(DataLinkReadings(15, 33, 40)).ToArray();
            byte[] events = { 17, 4, 8, 10, 0 };
            byte[] daily = new byte[] { (byte)Start.Day, (byte)Start.Month, (byte)(Start.Year % 100), 0, 0, 1, 0 }
                .Concat(BitConverter.GetBytes((ushort)events.Length)).Concat(BitConverter.GetBytes((ushort)readings.Length))
                .Concat(readings).Concat(events).ToArray();
            return DataLinkRecord(1, config).Concat(DataLinkRecord(2, daily)).ToArray();
        }

        [Fact]
        public void DataLinkFile_GivesDatesSensorValuesAndEvents()
        {
            Open(Write("datalink.dcx", DataLinkFile()), false);

            Assert.Equal(Enumerations.DCXFormatType.DataLink, CData.DCXFileFormat);
            List<DateTime> virtualDates, actualDates;
            CData.GetDates(out virtualDates, out actualDates);
            Assert.Equal(new[] { Start.AddMinutes(5), Start.AddMinutes(10), Start.AddMinutes(15) }, actualDates);

            List<Field> fields;
            Assert.True(CData.GetSensorDataForGraph("Return Air", out fields, false));
            Assert.Equal(new[] { "2.5", "3.3" }, Values(fields, "Return Air"));

            Assert.True(CData.GetEventDataForGraph(out fields));
            Assert.Equal("Door Open", Values(fields, "DoorStatus").Single());
        }

        /// <summary>
        /// One-byte thermistor readings (format 3) are signed: raw -100 is -4 and raw -20 is 2.15.
        /// </summary>
        [Fact]
        public void DataLinkFile_OneByteThermistorReadingsBelowZeroRaw()
        {
            byte[] readings = new byte[] { 0, 8, 5, 7, 2, 0x03, unchecked((byte)-100), 0x03, 40 }
                .Concat(new byte[] { 0, 8, 15, 7, 2, 0x03, unchecked((byte)-20), 0x03, 40 }).ToArray();
            Open(Write("datalink.dcx", DataLinkFile(readings)), false);

            List<Field> fields;
            Assert.True(CData.GetSensorDataForGraph("Return Air", out fields, false));
            Assert.Equal(new[] { "-4", "2.15" }, Values(fields, "Return Air"));
        }

        /// <summary>
        /// The functional parameters of an enhanced header (entry 14, stored inverted) with the
        /// off-time extension bit, byte 2 bit 2, give the 90 minute off time.
        /// </summary>
        [Fact]
        public void DataLinkFile_OffTimeExtensionBitGivesNinetyMinutes()
        {
            byte[] enhanced = new byte[] { 1, 0 }.Concat(BitConverter.GetBytes((short)14)).Concat(BitConverter.GetBytes((short)3))
                .Concat(new byte[] { 0xFF, 0xFF, 0xFB }).ToArray();
            Open(Write("datalink.dcx", DataLinkRecord(12, enhanced), DataLinkFile()), false);

            Assert.Contains("Off Time:                               90 minutes ,", DataLinkDCXConverter.GetCurrentFunctionalParamDetailsDetails().ToString());
        }

        /// <summary>
        /// Opens the file on another thread; the reading must end within 20 seconds.
        /// </summary>
        private static void OpenInTime(string path)
        {
            System.Threading.Tasks.Task open = System.Threading.Tasks.Task.Run(() => Open(path, false));
            Assert.True(open.Wait(TimeSpan.FromSeconds(20)), "The file was still being read.");
        }

        /// <summary>
        /// A third sensor, 167, that the field database doesn't know sits between the two known
        /// ones: its reading is passed over and the others keep their times and values.
        /// </summary>
        [Fact]
        public void DataLinkFile_SensorUnknownToTheDatabaseIsPassedOver()
        {
            byte[] sensors = { 3, 165, 4, 1, 0, 167, 4, 1, 0, 166, 4, 1, 0 };
            byte[] readings = new byte[] { 0, 8, 5, 14, 3, 0x14, 25, 0, 0x14, 99, 0, 0x14, 30, 0 }
                .Concat(new byte[] { 0, 8, 15, 14, 3, 0x14, 33, 0, 0x14, 99, 0, 0x14, 40, 0 }).ToArray();
            OpenInTime(Write("datalink.dcx", DataLinkFile(readings, sensors)));

            List<Field> fields;
            Assert.True(CData.GetSensorDataForGraph("Supply Air", out fields, false));
            Assert.Equal(new[] { "3.0", "4.0" }, Values(fields, "Supply Air"));
            Assert.Equal(new[] { Start.AddMinutes(5), Start.AddMinutes(15) }, fields.Select(f => DateTime.Parse(f.ActualDateTime)));
        }

        /// <summary>
        /// A file cut short in its last readings is read up to where it ends.
        /// </summary>
        [Fact]
        public void DataLinkFile_CutShortInItsReadings_GivesTheReadingsBefore()
        {
            byte[] file = DataLinkFile();
            OpenInTime(Write("datalink.dcx", file.Take(file.Length - 10).ToArray()));

            List<Field> fields;
            Assert.True(CData.GetSensorDataForGraph("Return Air", out fields, false));
            Assert.Equal(new[] { "2.5" }, Values(fields, "Return Air"));
        }

        #endregion

        #region .zax and .zdx

        private static byte[] ZaxSensors(double returnAir, double supplyAir)
        {
            return Raw(returnAir).Concat(Raw(supplyAir)).ToArray();
        }

        private static byte[][] ZaxRecords(string model, params byte[][] extra)
        {
            List<byte[]> records = new List<byte[]>
            {
                ZaxRecord(0, Start, PowerUp(model, 15, 2.0)),
                ZaxRecord(254, Start.AddMinutes(5), ZaxSensors(2.5, 3.0)),
                ZaxRecord(17, Start.AddMinutes(10), new byte[] { 0 }),
            };
            records.AddRange(extra);
            records.Add(ZaxRecord(254, Start.AddMinutes(20), ZaxSensors(4.5, 5.0)));
            return records.ToArray();
        }

        /// <summary>
        /// A .zdx file: the text header (longer than 200 bytes, no '#'), a NUL, then the records.
        /// </summary>
        private string ZdxFile()
        {
            string header = "Filename:unit.zdx\nExtraction Time:24/03/04 10:00\nExtraction Method:USB\nExtraction Type:All Data\n" +
                "Micro Software Revision:01.02.03\nComment:" + new string('-', 120) + "\n\0";
            return Write("unit.zdx", new[] { Encoding.ASCII.GetBytes(header) }.Concat(ZaxRecords("NDL233N0AFA")).ToArray());
        }

        private static List<Field> ZaxData()
        {
            DateFilter filter = new DateFilter();
            filter.SetDateFilter(Start, Start.AddHours(1), Enumerations.DateFilterType.DateRange);
            List<Field> fields;
            CDataZAX.GetDataByDate(out fields, filter);
            return fields;
        }

        [Fact]
        public void ZaxFile_GivesDatesSensorValuesAndEvents()
        {
            string path = Write("unit.zax", new[] { Encoding.ASCII.GetBytes("ZAX\n") }.Concat(ZaxRecords("NDL233N0AFA")).ToArray());
            Open(path, true);

            Assert.Equal(Enumerations.DCXFormatType.ZAX, CDataZAX.DCXFileFormat);
            List<DateTime> virtualDates, actualDates;
            CDataZAX.GetDates(out virtualDates, out actualDates);
            Assert.Equal(new[] { Start, Start.AddMinutes(5), Start.AddMinutes(10), Start.AddMinutes(20) }, actualDates);

            List<Field> fields = ZaxData();
            Assert.Equal(new[] { "2.5", "4.5" }, Values(fields, "Return Air"));
            Assert.Equal(new[] { "0", "17" }, fields.Where(f => f.Type == "Event").Select(f => f.ID));
            Assert.Equal("Door Open", Values(fields, "DoorStatus").Single());
        }

        [Fact]
        public void ZaxFile_RecordWithBadChecksum_IsSkipped()
        {
            string path = Write("unit.zax", new[] { Encoding.ASCII.GetBytes("ZAX\n") }
                .Concat(ZaxRecords("NDL233N0AFA", ZaxRecord(254, Start.AddMinutes(15), ZaxSensors(9.0, 9.0), false))).ToArray());
            Open(path, true);

            Assert.Equal(new[] { "2.5", "4.5" }, Values(ZaxData(), "Return Air"));
        }

        [Fact]
        public void ZdxFile_IsReadByTheZdxReader()
        {
            Open(ZdxFile(), false);

            Assert.Equal(Enumerations.DCXFormatType.Renritia, CData.DCXFileFormat);
            Assert.True(XDCXConverter.isNewRenritiaHeader);
            DateFilter filter = new DateFilter();
            filter.SetDateFilter(Start, Start.AddHours(1), Enumerations.DateFilterType.DateRange);
            List<Field> fields;
            CData.GetDataByDate(out fields, filter);
            Assert.Equal(new[] { "3.0", "5.0" }, Values(fields, "Supply Air"));
            Assert.Equal("NDL233N0AFA", Values(fields, "UnitModelNumber").Single());
        }

        [Fact]
        public void ZdxFile_ExtractionSummary()
        {
            string path = ZdxFile();
            Renritia.DataLink.DownloadMembers.EXTRACTION_SUMMARY_INFO summary;

            Assert.Equal(0, ZAXConverter.GetExtractSumm(path, out summary));
            Assert.Equal("NDL233N0AFA", new string(summary.unitDescript.UnitModelNumber));
            Assert.Equal("15 minutes", new string(summary.recordingInterval));
            Assert.Equal(Start, new DateTime(2009, 1, 1).AddSeconds(summary.firstRecord));
            Assert.Equal(Start.AddMinutes(20), new DateTime(2009, 1, 1).AddSeconds(summary.lastRecord));
            Assert.Equal(-1, ZAXConverter.GetExtractSumm(Write("unit.txt", Encoding.ASCII.GetBytes("XY##")), out summary));
        }

        /// <summary>
        /// A .zdx with one trip start: the summary lists that trip start alone.
        /// </summary>
        [Fact]
        public void ZdxFile_ExtractionSummary_ListsEachTripStartOnce()
        {
            string header = "Filename:unit.zdx\nComment:" + new string('-', 200) + "\n\0";
            string path = Write("unit.zdx", new[] { Encoding.ASCII.GetBytes(header) }
                .Concat(ZaxRecords("NDL233N0AFA", ZaxRecord(13, Start.AddMinutes(12), new byte[] { 0 }))).ToArray());
            Renritia.DataLink.DownloadMembers.EXTRACTION_SUMMARY_INFO summary;

            Assert.Equal(0, ZAXConverter.GetExtractSumm(path, out summary));
            Assert.Equal(1, summary.num_trips);
            Assert.Equal(Start.AddMinutes(12), new DateTime(2009, 1, 1).AddSeconds(summary.tripStarts[0]));
        }

        /// <summary>
        /// A .zdx whose clock goes back twice: each Break Start sits on the timeline one second
        /// after the record before it. After the first step back the timeline has moved on from
        /// the clock: the 7:30 reading is placed 8:05 + (24 h - 35 min), at 7:30 the next day.
        /// </summary>
        [Fact]
        public void ZdxFile_SecondBreakStartsAfterTheRecordBeforeIt()
        {
            string header = "Filename:unit.zdx\nComment:" + new string('-', 200) + "\n\0";
            string path = Write("unit.zdx", Encoding.ASCII.GetBytes(header),
                ZaxRecord(0, Start, PowerUp("NDL233N0AFA", 15, 2.0)),
                ZaxRecord(254, Start.AddMinutes(5), ZaxSensors(2.5, 3.0)),
                ZaxRecord(254, Start.AddMinutes(-30), ZaxSensors(3.5, 4.0)),
                ZaxRecord(254, Start.AddMinutes(-60), ZaxSensors(4.5, 5.0)));
            Open(path, false);

            List<Field> breaks;
            Assert.True(CData.GetBreaks(out breaks));
            List<Field> starts = breaks.Where(f => f.Name == "Break Start").ToList();
            Assert.Equal(2, starts.Count);
            Assert.Equal(Start.AddMinutes(5).AddSeconds(1), DateTime.Parse(starts[0].VirtualDateTime));
            Assert.Equal(Start.AddDays(1).AddMinutes(-30).AddSeconds(1), DateTime.Parse(starts[1].VirtualDateTime));
        }

        #endregion
    }
}
