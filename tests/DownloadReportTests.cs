using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.DataLink;
using Renritia.Document;
using Renritia.UI;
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

        // A Standard 32 unit as the README's, with the recorder of TestUnit.
        private static readonly string[] Unit = new[] { "ccn 30 37 59 33 = \"03305030\"" }.Concat(TestUnit.Recorder).ToArray();

        [Fact]
        public void DownloadLiveWritesADcxThatOpensWithTheRecordedValues()
        {
            MemoryStream saved;
            using (new TestUnit(Unit))
            {
                Assert.NotNull(ControllerAdapter.ActiveController);
                saved = DownloadRecord(new DownloadAdapter().Download);
                // The record asked for went to the recorder: command 1, record 1.
                Assert.Contains("ccn 30 00 0C 01 = 01 01 00 00 00", File.ReadAllLines(TestUnit.FileName));
            }
            Open(saved);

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

        /// <summary>
        /// The Download Live screen keeps one download for its life: a second download on it writes
        /// the .dcx of the first, headers and all, and its file summary gives the recorder's serial
        /// number.
        /// </summary>
        [Fact]
        public void ASecondDownloadOnTheScreenWritesItsHeadersAgain()
        {
            MemoryStream first, second;
            using (new TestUnit(Unit))
            using (DataRecorderDownload screen = new DataRecorderDownload(null))
            {
                Download download = ((DownloadAdapter)typeof(DataRecorderDownload).GetProperty("DownloadManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen)).Download;
                first = DownloadRecord(download);
                second = DownloadRecord(download);
            }
            Assert.Equal(first.ToArray(), second.ToArray());
            Open(second);
            List<Field> summary;
            Assert.True(CData.GetExtractionInfo(out summary, CData.EndDate.ToOADate()));
            Assert.StartsWith("DC123456", summary.SelectMany(field => field.Element).Single(element => element.Name == "DataRecorderSerial").Value);
        }

        /// <summary>
        /// A download cancelled at 23:59:59 and started again after midnight starts at once,
        /// without waiting out a day.
        /// </summary>
        [Fact]
        public void DownloadAfterACancelBeforeMidnightStartsAtOnce()
        {
            StandardDownloadStratergy strategy = new StandardDownloadStratergy();
            typeof(StandardDownloadStratergy).GetField("clickOnCancelTime", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(strategy, 86399.0);
            using (new TestUnit(Unit))
            {
                Assert.NotNull(ControllerAdapter.ActiveController);
                Assert.NotNull(DownloadRecord(new Download(strategy)));
            }
        }

        /// <summary>
        /// Download Live of an Advance unit of two records (1 and 2 December), All Data as the
        /// first download of the run: the Download click of the screen writes both.
        /// </summary>
        [Fact]
        public void AdvanceAllDataDownloadsEveryRecord()
        {
            string dcx = Path.Combine(folder, "advance.dcx");
            bool done = false;
            ReeferSetupLiveTests.CloseMessageBoxes(() => done);
            StandardDownloadStratergy.DLstartRecordNum = 0;
            StandardDownloadStratergy.DLendRecordNum = 0;
            using (new TestUnit(new[] { "ccn 50 00 05 04 = \"04.02.01\" 13*00 \"NDP33LN6FBZ \"", "ccn 30 00 05 03 = 0C 01 1A 08 00 64 00 01 00 0C 01 1A" }
                .Concat(TestUnit.Recorder).Concat(new[] { "ccn 30 00 0D 03 = 01 00 0C 02 1A B4 00 00 00 00 00 0C 00 00 00" }).ToArray()))
            using (DataRecorderDownload screen = new DataRecorderDownload(null))
            {
                typeof(DataRecorderDownload).GetMethod("DataRecorderDownload_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { null, EventArgs.Empty });
                AppDomain.CurrentDomain.SetData("file", dcx);
                SetupScreenTests.AnswerFileDialog();
                typeof(DataRecorderDownload).GetMethod("btnDownload_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { null, EventArgs.Empty });
            }
            done = true;
            Open(new MemoryStream(File.ReadAllBytes(dcx)));
            List<DateTime> virtualDates, actualDates;
            CData.GetDates(out virtualDates, out actualDates);
            Assert.Equal(new[] { new DateTime(2026, 12, 1), new DateTime(2026, 12, 2) }, actualDates.Select(date => date.Date).Distinct());
        }

        /// <summary>Downloads record 1 with the download given and returns the .dcx it writes.</summary>
        private static MemoryStream DownloadRecord(Download download)
        {
            MemoryStream saved = null;
            download.DataDownloadType = 3;
            StandardDownloadStratergy.DLstartRecordNum = 1;
            StandardDownloadStratergy.DLendRecordNum = 1;
            // The extraction is over when the thread that asks the screen to close has ended.
            Thread extraction = null;
            ManualResetEvent complete = new ManualResetEvent(false);
            download.OnDcxFileDownLoadComplete += delegate(MemoryStream file) { saved = file; };
            download.OnFormClose += delegate { extraction = Thread.CurrentThread; complete.Set(); };
            download.ProcessExtraction();
            Assert.True(complete.WaitOne(30000) && extraction.Join(30000));
            return saved;
        }

        /// <summary>Opens the .dcx as the report reader does.</summary>
        private void Open(MemoryStream saved)
        {
            string dcxFile = Path.Combine(folder, "download.dcx");
            File.WriteAllBytes(dcxFile, saved.ToArray());
            XDCXData data = new XDCXData();
            XDCXConverter converter = new XDCXConverter();
            converter.InitializeDCXFile(dcxFile, string.Empty);
            CData.Initialize(ref data);
            converter.ConvertDCXtoXMLDCX(ref data);
        }
    }
}
