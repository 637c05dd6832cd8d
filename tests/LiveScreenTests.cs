using System;
using System.Reflection;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.DataLink;
using Renritia.UI;
using Xunit;

namespace Renritia.Tests
{
    /// <summary>
    /// The live screens' sections read from an Advance unit (the unit file, see README) through
    /// the screens' own reading code.
    /// </summary>
    [Collection("Common folder")]
    public class LiveScreenTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private readonly TestUnit unit = new TestUnit(
            "ccn 50 00 05 04 = \"5.3.9\" 16*00 \"NDP33LN6FBZ \" 8*00",
            "ccn 50 00 05 09 = \"TRAILER-01\" 01 00",
            "ccn 50 00 07 01 = 7E 00 0B 0D 10 1E 05",
            "ccn 50 00 07 03 = 08 00 00 00",
            "ccn 50 00 08 01 = 00 00 B0 40 00 00 20 C1",
            "ccn 50 00 08 02 = 01");

        public void Dispose()
        {
            unit.Dispose();
        }

        /// <summary>
        /// Reefer setup live fills its Functional grid (which has no include-on-card column) with
        /// the unit's setting.
        /// </summary>
        [Fact]
        public void ReeferSetupLiveFillsTheFunctionalGrid()
        {
            ISection section = ControllerAdapter.ActiveController.GetInfo(Enumerations.SectionName.Functional, true);
            using (DataMicroprocessorSetup setup = new DataMicroprocessorSetup(Enumerations.EnumSetupModes.Live))
            {
                // The model's settings, as the screen loads them for the connected unit.
                SettingsAdapter settings = (SettingsAdapter)typeof(DataMicroprocessorSetup).GetProperty("SettingsManager", Private).GetValue(setup, null);
                settings.ModelNumber = ControllerAdapter.ActiveController.FileName;
                settings.Setup.LoadDefaultData(settings.ModelNumber);
                DataGridView grid = (DataGridView)typeof(DataMicroprocessorSetup).GetField("dgvFunctional", Private).GetValue(setup);
                typeof(DataMicroprocessorSetup).GetMethod("LoadDataGrid", Private, null, new[] { typeof(DataGridView), typeof(ISection) }, null).Invoke(setup, new object[] { grid, section });
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("8", grid.Rows[0].Cells["dgvFunctionalValue"].Value);
            }
        }

        /// <summary>
        /// Set Date / Time shows the unit's clock, kept as years since 1900 and a zero-based month.
        /// </summary>
        [Fact]
        public void SetDateTimeReadsTheUnitsClock()
        {
            using (Commands commands = new Commands(Document.Enumerations.CommandWindow.SetDateTime))
            {
                DateTime clock = (DateTime)typeof(Commands).GetMethod("LoadMicroprocessorDate", Private).Invoke(commands, null);
                Assert.Equal(new DateTime(2026, 12, 13, 16, 30, 5), clock);
            }
        }

        /// <summary>
        /// An override write that does not reach the unit (its link is gone) fails to the override
        /// screen, which reports it instead of taking the outputs as sent.
        /// </summary>
        [Fact]
        public void OverrideWriteThatFailsReachesTheScreen()
        {
            unit.Dispose();
            Assert.ThrowsAny<Exception>(() => new RenritiaOverride().SetSectionInformation(new Section()));
        }

        /// <summary>
        /// Micro monitor shows the labels of the group chosen, also when it has as many rows as
        /// the group before.
        /// </summary>
        [Fact]
        public void MicroMonitorShowsTheChosenGroupsLabels()
        {
            using (MicroprocessorMonitor monitor = new MicroprocessorMonitor())
            {
                DataGridView grid = (DataGridView)typeof(MicroprocessorMonitor).GetField("dgvMonitor", Private).GetValue(monitor);
                typeof(MicroprocessorMonitor).GetMethod("RefreshValues", Private).Invoke(monitor, null);
                Assert.Equal("RAT", grid.Rows[0].Cells[0].Value);
                object inputs = typeof(MicroprocessorMonitor).GetField("tsbInputs", Private).GetValue(monitor);
                typeof(MicroprocessorMonitor).GetMethod("tsbGroup_Click", Private).Invoke(monitor, new[] { inputs, EventArgs.Empty });
                Assert.Equal("DOOR", grid.Rows[0].Cells[0].Value);
                Assert.Equal("1", grid.Rows[0].Cells[2].Value);
            }
        }
    }
}
