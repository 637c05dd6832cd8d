using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.DataLink;
using Renritia.UI;
using Xunit;

namespace Renritia.Tests
{
    /// <summary>
    /// The live jobs of an Advance unit on the serial link (the unit file, see README): Download
    /// Live, Microprocessor Information's Send, Supra pre-inspection and the trip start window.
    /// </summary>
    [Collection("Common folder")]
    public class SerialJobTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private readonly string folder;
        private readonly TestUnit unit;
        private bool done;

        public SerialJobTests()
        {
            folder = CommonFolder.Create("SerialJobTests");
            CommonFolder.CreateDatabases(folder, "Renritia", "RenritiaAudits");
            // The README's Advance unit: its controller (with the recording info) and the recorder
            // of TestUnit.
            unit = new TestUnit(new[]
            {
                "ccn 50 00 05 04 = \"04.02.01\" 13*00 \"NDP33LN6FBZ \"",
                "ccn 50 00 05 09 = \"TRAILER-01\"",
                "ccn 50 00 05 03 = 0C 01 1A 08 00 64 00 00 00 0C 01 1A"
            }.Concat(TestUnit.Recorder).ToArray());
            ReeferSetupLiveTests.CloseMessageBoxes(() => done);
        }

        public void Dispose()
        {
            done = true;
            unit.Dispose();
            SQLiteConnection.ClearAllPools();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Download Live of the Advance unit takes the recorder's first record, so a download by
        /// date starts there.
        /// </summary>
        [Fact]
        public void AdvanceDownloadLiveReadsTheFirstRecord()
        {
            using (DataRecorderDownload screen = new DataRecorderDownload(null))
            {
                typeof(DataRecorderDownload).GetMethod("LoadRecorderInfo", Private).Invoke(screen, null);
                Assert.Equal(new DateTime(2026, 12, 1), typeof(DataRecorderDownload).GetField("firstRecord", Private).GetValue(screen));
            }
        }

        /// <summary>
        /// The download's progress, after the screen's last-download dialog has closed, goes to
        /// the download's own dialog only, and the record is written.
        /// </summary>
        [Fact]
        public void AdvanceDownloadAfterAClosedDialogWritesTheRecord()
        {
            Assert.NotNull(ControllerAdapter.ActiveController);
            Download download = new DownloadAdapter().Download;
            download.DataDownloadType = 7;
            DataDownloadStatus lastDownload = new DataDownloadStatus(download, true);
            lastDownload.Shown += delegate { lastDownload.Close(); };
            lastDownload.ShowDialog();

            download.DataDownloadType = 3;
            StandardDownloadStratergy.DLstartRecordNum = 1;
            StandardDownloadStratergy.DLendRecordNum = 1;
            MemoryStream saved = null;
            ManualResetEvent complete = new ManualResetEvent(false);
            download.OnDcxFileDownLoadComplete += delegate(MemoryStream file) { saved = file; complete.Set(); };
            download.ProcessExtraction();
            Assert.True(complete.WaitOne(60000));
            Assert.NotNull(saved);
        }

        /// <summary>
        /// Microprocessor Information's Send writes the trailer ID typed in, and the screen shows
        /// it when opened again.
        /// </summary>
        [Fact]
        public void MicroprocessorInfoSendsTheNewTrailerId()
        {
            using (MicroprocessorInfo screen = new MicroprocessorInfo())
            {
                screen.Show();
                Application.DoEvents();
                screen.Controls.Find("TrailerID", true).Single().Text = "REEFER-88";
                typeof(MicroprocessorInfo).GetMethod("btnSend_Click", Private).Invoke(screen, new object[] { screen, EventArgs.Empty });
            }
            using (MicroprocessorInfo screen = new MicroprocessorInfo())
            {
                screen.Show();
                Application.DoEvents();
                Assert.Equal("REEFER-88", screen.Controls.Find("TrailerID", true).Single().Text.Trim());
            }
        }

        /// <summary>
        /// Supra pre-inspection over serial: once the screen has loaded, its wait window is closed.
        /// </summary>
        [Fact]
        public void SupraPreInspectionOverSerialClosesItsWaitWindow()
        {
            frmWaitScreen wait = null;
            using (SupraPreInspection screen = new SupraPreInspection())
            {
                try
                {
                    // The wait window runs on a thread of its own.
                    for (int i = 0; i < 100 && (wait == null || wait.Visible); i++)
                    {
                        Thread.Sleep(100);
                        wait = (frmWaitScreen)typeof(SupraPreInspection).GetField("WaitWindow", Private).GetValue(screen);
                    }
                    Assert.NotNull(wait);
                    Assert.False(wait.Visible);
                }
                finally
                {
                    if (wait != null && wait.Visible)
                    {
                        wait.BeginInvoke(new MethodInvoker(wait.Close));
                    }
                }
            }
        }

        /// <summary>
        /// The trip start window is captioned as its page already when the main window takes the
        /// caption for its tab (before the form loads).
        /// </summary>
        [Fact]
        public void TripStartWindowIsCaptionedAsItsPage()
        {
            using (Commands commands = new Commands(Document.Enumerations.CommandWindow.EnterTripStart))
            {
                Assert.Equal(ControlResource.EnterTripStartComment_Text, commands.Text);
            }
        }
    }
}
