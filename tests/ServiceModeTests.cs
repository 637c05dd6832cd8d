using System;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.UI;
using Xunit;

namespace Renritia.Tests
{
    /// <summary>
    /// Service mode and the component test of the CAN unit of the unit file (see README), through
    /// the screens' own code.
    /// </summary>
    [Collection("Common folder")]
    public class ServiceModeTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ServiceModeTests-" + Guid.NewGuid().ToString("N"));
        private readonly TestUnit unit;

        public ServiceModeTests()
        {
            // The audit database, where the screens log entering service mode and starting a component.
            CommonFolder.CreateDatabases(folder, "RenritiaAudits");
            Utilities.glCommonFolderLocationString = folder;
            unit = new TestUnit(Enumerations.ConnectionType.CAN,
                "can 1320EBAA 30 0F 00 = 12BA83AA EE",
                "can 20E950 02 00 = 23A8150 02 00 1C 00 00 00 01",
                "can 1320E920 08 02 = 123A8120 08 02 00",
                "can 1320E920 08 00 = 123A8120 08 00 01",
                "can 1320E920 08 01 = 123A8120 08 01 00",
                "can 20E950 05 00 02 = 23A8150 05 00 02 01",
                "can 20E950 05 02 02 = 23A8150 05 02 02 00");
        }

        public void Dispose()
        {
            unit.Dispose();
            SQLiteConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        private static void Call(object screen, string method, params object[] args)
        {
            screen.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, args);
        }

        private static T Field<T>(object screen, string name)
        {
            return (T)screen.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
        }

        /// <summary>
        /// Service mode shows the unit's status, then its answers to Enter and Exit.
        /// </summary>
        [Fact]
        public void ServiceModeEntersAndExitsOverCan()
        {
            using (ServiceMode screen = new ServiceMode())
            {
                Label status = Field<Label>(screen, "lblStatusValue");
                Call(screen, "ServiceMode_Load", screen, EventArgs.Empty);
                Assert.Equal("02 00", status.Text);
                Assert.True(Field<Button>(screen, "btnEnter").Enabled);
                Call(screen, "btnEnter_Click", screen, EventArgs.Empty);
                Assert.Equal("00 01", status.Text);
                Call(screen, "btnExit_Click", screen, EventArgs.Empty);
                Assert.Equal("01 00", status.Text);
            }
        }

        /// <summary>
        /// Over serial the screen shows its message and offers neither request.
        /// </summary>
        [Fact]
        public void ServiceModeOverSerialShowsItsMessage()
        {
            Members.ConnectionType = Enumerations.ConnectionType.Serial;
            using (ServiceMode screen = new ServiceMode())
            {
                Call(screen, "ServiceMode_Load", screen, EventArgs.Empty);
                Assert.Equal(ControlResource.ServiceModeSerial, Field<Label>(screen, "lblStatusValue").Text);
                Assert.False(Field<Button>(screen, "btnEnter").Enabled);
            }
        }

        /// <summary>
        /// The component test starts the evaporator fans (component 2) of the CAN unit and
        /// cancels them, showing each answer of the unit.
        /// </summary>
        [Fact]
        public void ComponentTestStartsAndStopsAComponentOverCan()
        {
            using (ComponentTestMode screen = new ComponentTestMode())
            {
                Call(screen, "ComponentTestMode_Load", screen, EventArgs.Empty);
                DataGridView grid = Field<DataGridView>(screen, "dgvComponents");
                Label status = Field<Label>(screen, "lblStatusValue");
                int action = Field<DataGridViewButtonColumn>(screen, "colAction").Index;
                Assert.Equal("EvaporatorFanTest", grid.Rows[1].Tag);
                Call(screen, "dgvComponents_CellContentClick", screen, new DataGridViewCellEventArgs(action, 1));
                Assert.Equal("00 02 01", status.Text);
                Assert.Equal(ControlResource.MicroprocessorMonitor_Button_Stop, grid.Rows[1].Cells[action].Value);
                Call(screen, "dgvComponents_CellContentClick", screen, new DataGridViewCellEventArgs(action, 1));
                Assert.Equal("02 02 00", status.Text);
                Assert.Equal(ControlResource.ComponentStart, grid.Rows[1].Cells[action].Value);
            }
        }
    }
}
