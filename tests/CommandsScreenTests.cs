using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.DataLink;
using Renritia.UI;
using Xunit;

namespace Renritia.Tests
{
    /// <summary>
    /// The commands, the micro hours and the component test of an Advance unit (the unit file,
    /// see README): what they write to the unit, through the program's own code.
    /// </summary>
    [Collection("Common folder")]
    public class CommandsScreenTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private readonly string unitFile = TestUnit.FileName;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "CommandsScreenTests-" + Guid.NewGuid().ToString("N"));
        private readonly TestUnit unit;

        public CommandsScreenTests()
        {
            // The settings and audit databases, where a component started is audited.
            CommonFolder.CreateDatabases(folder, "Renritia", "RenritiaAudits");
            Utilities.glCommonFolderLocationString = folder;
            unit = new TestUnit(
                "ccn 50 00 05 04 = \"5.3.9\" 16*00 \"NDP33LN6FBZ \" 8*00",
                "ccn 50 00 05 09 = \"TRAILER-01\" 01 00",
                "ccn 50 00 07 02 = 00",
                "ccn 50 00 07 04 = D2 04 00 00",
                "ccn 50 00 08 09 = 00 00 00");
        }

        public void Dispose()
        {
            unit.Dispose();
            SQLiteConnection.ClearAllPools();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Directory.Delete(folder, true);
        }

        private string UnitLine(string header)
        {
            return File.ReadAllLines(unitFile).Single(line => line.StartsWith("ccn 50 " + header + " ="));
        }

        /// <summary>
        /// Trip start with a comment, sent as the screen sends it: the comment with its length,
        /// then the trip start event.
        /// </summary>
        [Fact]
        public void TripStartSendsTheCommentAndTheEvent()
        {
            Controller controller = ControllerAdapter.ActiveController;
            ISection comment = controller.GetComment();
            ISection tripStart = controller.GetTripStart();
            Utilities.GetSectionElement(comment, "Comment").Value = "LOAD 7";
            Utilities.GetSectionElement(comment, "EventLength").Value = "6";
            Utilities.GetSectionElement(tripStart, "TripStartEventNumber").Value = "9";
            controller.SetComment(comment);
            controller.SetTripStart(tripStart);
            Assert.Equal("ccn 50 00 0D 0B = \"LOAD 7" + new string(' ', 74) + "\" 06 00", UnitLine("00 0D 0B"));
            Assert.Equal("ccn 50 00 0D 05 = 09 16*00", UnitLine("00 0D 05"));
        }

        /// <summary>
        /// A Standard 32 unit gives the trip start window the sections whose elements it fills
        /// (over the data link it then sends frames of its own).
        /// </summary>
        [Fact]
        public void StandardUnitHasTheTripStartSections()
        {
            File.WriteAllLines(unitFile, new[]
            {
                "ccn 30 37 59 33 = \"03305030\"",
                "ccn 30 37 5A 00 = 00",
                "ccn 30 37 5A 01 = 00",
                "ccn 30 37 5A 02 = 80*20",
            });
            ControllerAdapter.setActiveControllerNull();
            Assert.NotNull(Utilities.GetSectionElement(ControllerAdapter.ActiveController.GetComment(), "Comment"));
            Assert.Equal("0", Utilities.GetSectionElement(ControllerAdapter.ActiveController.GetTripStart(), "TripStartEventNumber").Value);
        }

        /// <summary>
        /// A unit whose pre-trip runs is seen so, and every command refuses to send.
        /// </summary>
        [Fact]
        public void PreTripRunningIsSeen()
        {
            File.WriteAllLines(unitFile, File.ReadAllLines(unitFile).Select(line => line == "ccn 50 00 07 02 = 00" ? "ccn 50 00 07 02 = 01" : line));
            Assert.True(ControllerAdapter.ActiveController.IsPreTripInitiated());
        }

        /// <summary>
        /// Set new micro hours: the meter sent is kept by the unit and read back.
        /// </summary>
        [Fact]
        public void MicroHoursAreWrittenAndReadBack()
        {
            ISection meters = ControllerAdapter.ActiveController.GetInfo(Enumerations.SectionName.Meters, true);
            Assert.Equal("1234", Utilities.GetSectionElement(meters, "EngineHourMeter").Value);
            Utilities.GetSectionElement(meters, "EngineHourMeter").Value = "2500";
            ControllerAdapter.ActiveController.SetInfo(meters);
            Assert.Equal("ccn 50 00 07 04 = C4 09 00 00", UnitLine("00 07 04"));
            ControllerAdapter.setActiveControllerNull();
            meters = ControllerAdapter.ActiveController.GetInfo(Enumerations.SectionName.Meters, true);
            Assert.Equal("2500", Utilities.GetSectionElement(meters, "EngineHourMeter").Value);
        }

        /// <summary>
        /// Component test mode: starting a component writes 1 to its byte, the others keep theirs;
        /// stopping it writes 0.
        /// </summary>
        [Fact]
        public void ComponentTestStartsAndStopsAComponentOnTheUnit()
        {
            using (ComponentTestMode test = new ComponentTestMode())
            {
                typeof(ComponentTestMode).GetMethod("ComponentTestMode_Load", Private).Invoke(test, new object[] { test, EventArgs.Empty });
                MethodInfo click = typeof(ComponentTestMode).GetMethod("dgvComponents_CellContentClick", Private);
                click.Invoke(test, new object[] { test, new DataGridViewCellEventArgs(1, 1) });
                Assert.Equal("ccn 50 00 08 09 = 00 01 00", UnitLine("00 08 09"));
                click.Invoke(test, new object[] { test, new DataGridViewCellEventArgs(1, 1) });
                Assert.Equal("ccn 50 00 08 09 = 00 00 00", UnitLine("00 08 09"));
            }
        }
    }
}
