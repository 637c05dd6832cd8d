using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.DataLink;
using Renritia.Document;
using Xunit;
using Enumerations = Renritia.Common.Enumerations;
using Utilities = Renritia.Common.Utilities;

namespace Renritia.Tests
{
    /// <summary>
    /// Download Live: the data recorder of a Standard unit of the unit file is downloaded by the
    /// program's download code into a .dcx, which the report reader opens.
    /// </summary>
    [Collection("Common folder")]
    public class DownloadReportTests : IDisposable
    {
        private readonly string folder;

        public DownloadReportTests()
        {
            folder = CommonFolder.Create("DownloadReportTests");
            Directory.CreateDirectory(Path.Combine(folder, "TEMP"));
            CommonFolder.CreateDatabases(folder, "Renritia", "RenritiaAudits");
        }

        public void Dispose()
        {
            CData.Dispose();
            SQLiteConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void DownloadLiveWritesADcxThatOpensWithTheRecordedValues()
        {
            // A Standard 32 unit as the README's: its recorder holds one record of 1 December 2026, a
            // sensor (local sensor 1, two bytes in 1/32 degrees) logged every 15 minutes from 08:00.
            MemoryStream saved = null;
            using (new TestUnit(
                "ccn 30 37 59 33 = \"03305030\"",
                "ccn 30 00 05 01 = \"DC123456\" 01 00 \"CS0001\" \"03305030\" \"TRAILER-01  \" 00 00 01 00 01 00",
                "ccn 30 00 03 01 = 0A 1E 00 0C 0D 1A",
                "ccn 30 00 05 03 = 0C 01 1A 08 00 64 00 00 00 0C 01 1A",
                "ccn 30 00 05 06 = 20*00 \"03305030\" \"CS0001\" \"TRAILER-01  \" 13*00",
                "ccn 30 00 0C 02 = 01",
                "ccn 30 00 0D 01 = 0F 00 06 0F 00 00 00 0F 00 39 00 08 00 0C 00",
                "ccn 30 00 0D 03 = 01 00 0C 01 1A B4 00 00 00 00 00 0C 00 00 00",
                "ccn 30 00 0D 04 = 01 00 \"TRAILER-01  \" \"CS0001\" \"03305030\" 00 00 0F 01 25*00",
                "ccn 30 00 0D 05 = 0A 7*00",
                "ccn 30 00 0D 06 = 20 40 FF 21 50 FF 22 60 FF 23 70 FF"))
            {
                Assert.NotNull(ControllerAdapter.ActiveController);
                Download download = new DownloadAdapter().Download;
                download.DataDownloadType = 3;
                StandardDownloadStratergy.DLstartRecordNum = 1;
                StandardDownloadStratergy.DLendRecordNum = 1;
                ManualResetEvent complete = new ManualResetEvent(false);
                download.OnDcxFileDownLoadComplete += delegate(MemoryStream file) { saved = file; complete.Set(); };
                download.ProcessExtraction();
                Assert.True(complete.WaitOne(30000));
                // The record asked for went to the recorder: command 1, record 1.
                Assert.Contains("ccn 30 00 0C 01 = 01 01 00 00 00", File.ReadAllLines(TestUnit.FileName));
            }

            string dcxFile = Path.Combine(folder, "download.dcx");
            File.WriteAllBytes(dcxFile, saved.ToArray());
            XDCXData data = new XDCXData();
            XDCXConverter converter = new XDCXConverter();
            converter.InitializeDCXFile(dcxFile, string.Empty);
            CData.Initialize(ref data);
            converter.ConvertDCXtoXMLDCX(ref data);

            // The record's day is the file's date, and its four readings are the sensor's values.
            List<DateTime> virtualDates, actualDates;
            CData.GetDates(out virtualDates, out actualDates);
            Assert.Equal(new DateTime(2026, 12, 1), actualDates[0]);
            List<Field> fields;
            Assert.True(CData.GetSensorDataForGraph("Return Air", out fields, false));
            DateTime start = new DateTime(2026, 12, 1, 8, 0, 0);
            Assert.Equal(new[] { start, start.AddMinutes(15), start.AddMinutes(30), start.AddMinutes(45) },
                fields.Select(field => DateTime.Parse(field.ActualDateTime)));
            Assert.Equal(new[] { "-6.0", "-5.5", "-5.0", "-4.5" },
                fields.SelectMany(field => field.Element).Where(element => element.Name == "Return Air").Select(element => element.Value));
        }
    }
}
