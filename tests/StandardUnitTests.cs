using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.DataLink;
using Renritia.UI;
using Xunit;

namespace Renritia.Tests
{
    /// <summary>
    /// Set new micro hours of a Standard 32 unit of the unit file (see README), through the
    /// controller as the screen reads and sends its Meters section; its data recorder's search by
    /// date and its monitor.
    /// </summary>
    [Collection("Common folder")]
    public class StandardUnitTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private readonly TestUnit unit = new TestUnit(
            "ccn 30 37 59 33 = \"03305030\"",
            "ccn 30 05 1C 01 = FE DC",
            "ccn 30 05 00 0E = C0 B7 26*FF",
            "ccn 30 05 1D 01 = FF A9",
            "ccn 30 05 1A 01 = 9A 0B",
            "ccn 30 05 25 02 = FE AF FC FF",
            // The recorder: its header, sensors (return air -17.5), alarms, clock and records of
            // 1, 2 and 3 December 2026
            "ccn 30 00 05 02 = 01 00 0F 01 27*00",
            "ccn 30 00 05 04 = 00 00 90 C1 01 00 00 00 8C C1 60*00 01 00",
            "ccn 30 00 06 03 = 20*00",
            "ccn 30 00 03 01 = 0A 1E 00 0C 0D 1A",
            "ccn 30 00 0D 03 = 01 00 0C 01 1A B4 00 00 00 00 00 0C 00 00 00",
            "ccn 30 00 0D 03 = 01 00 0C 02 1A B4 00 00 00 00 00 0C 00 00 00",
            "ccn 30 00 0D 03 = 01 00 0C 03 1A B4 00 00 00 00 00 0C 00 00 00");
        private readonly string folder = CommonFolder.Create("StandardUnitTests");
        private bool done;

        public StandardUnitTests()
        {
            // The audit database, where the screens log what fails.
            CommonFolder.CreateDatabases(folder, "RenritiaAudits");
            ReeferSetupLiveTests.CloseMessageBoxes(() => done);
        }

        public void Dispose()
        {
            done = true;
            unit.Dispose();
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The hour meters are the unit's BCD words with the whole hours of their seconds blocks;
        /// a maintenance hour meter sent is kept by the unit and read back.
        /// </summary>
        [Fact]
        public void MicroHoursAreReadAndAMaintenanceMeterIsWrittenBack()
        {
            ISection meters = ControllerAdapter.ActiveController.GetInfo(Enumerations.SectionName.Meters, true);
            Assert.Equal("1234:30", Utilities.GetSectionElement(meters, "DieselHours").Value);
            Assert.Equal("567:15", Utilities.GetSectionElement(meters, "StandbyHours").Value);
            Assert.Equal("1500", Utilities.GetSectionElement(meters, "MaintenanceHourMeter1").Value);
            Utilities.GetSectionElement(meters, "MaintenanceHourMeter1").Value = "2000";
            ControllerAdapter.ActiveController.SetInfo(meters);
            Assert.Equal("ccn 30 05 25 02 = FD FF FC FF", File.ReadAllLines(TestUnit.FileName).Single(line => line.StartsWith("ccn 30 05 25 02 =")));
            ControllerAdapter.setActiveControllerNull();
            meters = ControllerAdapter.ActiveController.GetInfo(Enumerations.SectionName.Meters, true);
            Assert.Equal("2000", Utilities.GetSectionElement(meters, "MaintenanceHourMeter1").Value);
            Assert.Equal("3000", Utilities.GetSectionElement(meters, "MaintenanceHourMeter2").Value);
        }

        /// <summary>
        /// Download by date: the recorder answers the screen's search with the first and last
        /// record of the range.
        /// </summary>
        [Fact]
        public void ByDateSearchGivesTheRecordsOfTheRange()
        {
            Assert.NotNull(ControllerAdapter.ActiveController);
            using (DataRecorderDownload screen = new DataRecorderDownload(null))
            {
                ((RadioButton)typeof(DataRecorderDownload).GetField("rbByDate", Private).GetValue(screen)).Checked = true;
                Download download = ((DownloadAdapter)typeof(DataRecorderDownload).GetProperty("DownloadManager", Private).GetValue(screen)).Download;
                download.StartDate = new DateTime(2026, 12, 2);
                download.EndDate = new DateTime(2026, 12, 5);
                // The screen's start date (loaded from the recorder) says how the year is sent.
                typeof(DataRecorderDownload).GetField("localStartDate", Private).SetValue(screen, download.StartDate);
                Assert.True(Task.Run(() => typeof(DataRecorderDownload).GetMethod("GetDLRecordRange", Private).Invoke(screen, null)).Wait(30000));
            }
            Assert.Equal(new short[] { 2, 3 }, new[] { StandardDownloadStratergy.DLstartRecordNum, StandardDownloadStratergy.DLendRecordNum });
        }

        /// <summary>
        /// The data recorder monitor, opened twice from its menu in the program, shows the unit's
        /// values after its message (answered), and no wait window stays open after it. (Its menu
        /// item is enabled again by the monitor's first refresh, 15 seconds after it opens.)
        /// </summary>
        [Fact]
        public void DataRecorderMonitorLeavesNoWaitWindowOpen()
        {
            MainFormDriver.InProgram(folder, driver =>
            {
                for (int i = 0; i < 2; i++)
                {
                    Assert.True(driver.ClickMenu("menuItemDataRecorderMonitor", i == 0 ? 20 : 6));
                    driver.Domain.DoCallBack(ReadAndCloseMonitor);
                    Assert.Equal(new object[] { "-17.5", 0 }, (object[])driver.Domain.GetData("seen"));
                }
            });
        }

        /// <summary>
        /// The data recorder monitor names an out-of-range network sensor alarm after its sensor:
        /// alarm 78 is the first network sensor.
        /// </summary>
        [Fact]
        public void DataRecorderMonitorNamesTheNetworkSensorOfAnAlarm()
        {
            using (DataRecorderMonitor monitor = new DataRecorderMonitor())
            {
                char[] alarms = new char[20];
                alarms[0] = (char)1;
                alarms[2] = (char)1;
                alarms[3] = (char)78;
                typeof(DataRecorderMonitor).GetField("AlarmMessage", Private).SetValue(monitor, alarms);
                typeof(DataRecorderMonitor).GetMethod("PopulateDLAlarms", Private).Invoke(monitor, null);
                DataGridView grid = (DataGridView)typeof(DataRecorderMonitor).GetField("dgvAlarms", Private).GetValue(monitor);
                Assert.EndsWith("Network Sensor 1, out of range", (string)grid.Rows[0].Cells["dgvAlarmName"].Value);
            }
        }

        /// <summary>
        /// An event turned off in the data recorder setup is sent with its bit cleared, and the
        /// other bits of its byte are kept.
        /// </summary>
        [Fact]
        public void DataRecorderSetupSendsAnEventTurnedOff()
        {
            using (DataMicroprocessorSetup setup = new DataMicroprocessorSetup(Enumerations.EnumSetupModes.Live))
            {
                SectionElement eventOff = new SectionElement { Value = "0", ByteOffset = 27, BitOffset = 0, BitLength = 1 };
                Section events = new Section();
                events.SetSectionElements(new System.Collections.ArrayList { eventOff });
                DL_DATACORDER_HEADER header = new DL_DATACORDER_HEADER { localSensorConfig = new byte[8], networkSensorConfig = new byte[8], localSensorAlarms = new byte[2], eventConfigMask = new byte[6] };
                header.eventConfigMask[3] = 0x03;
                object[] args = { events, header };
                typeof(DataMicroprocessorSetup).GetMethod("SetEventsStatus", Private).Invoke(setup, args);
                Assert.Equal(0x02, ((DL_DATACORDER_HEADER)args[1]).eventConfigMask[3]);
            }
        }

        /// <summary>
        /// Runs in the program's domain: "seen" is the monitor's first value and the number of wait
        /// windows shown (closed then); the monitor is closed with its Close button.
        /// </summary>
        private static void ReadAndCloseMonitor()
        {
            Form main = (Form)Assembly.Load("Renritia.UI").GetType("Renritia.UI.ZenithApplication").GetField("mainForm").GetValue(null);
            main.Invoke(new MethodInvoker(() =>
            {
                var dockManager = (ActiproSoftware.UIStudio.Dock.DockManager)main.GetType().GetField("dockManager", Private).GetValue(main);
                Control monitor = dockManager.ToolWindows[typeof(DataRecorderMonitor).FullName]?.Controls[0];
                Form[] waits = Application.OpenForms.OfType<frmWaitScreen>().Where(form => form.Visible).ToArray();
                foreach (Form wait in waits)
                    wait.BeginInvoke(new MethodInvoker(wait.Close));
                object value = "no monitor";
                if (monitor != null)
                {
                    value = ((DataGridView)typeof(DataRecorderMonitor).GetField("dgvDataRecMont", Private).GetValue(monitor)).Rows[0].Cells["dgvDataRecMontValue"].Value;
                    ((Button)typeof(DataRecorderMonitor).GetField("btn_Close", Private).GetValue(monitor)).PerformClick();
                }
                AppDomain.CurrentDomain.SetData("seen", new object[] { value, waits.Length });
            }));
        }
    }
}
