using System;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.DataLink;
using Renritia.UI;
using Xunit;

namespace Renritia.Tests
{
    /// <summary>
    /// The live screens of a CAN unit (NDL233N0AFA on the Kvaser adapter), the unit of the unit
    /// file (see README), through the screens' own reading code.
    /// </summary>
    [Collection("Common folder")]
    public class CanLiveScreenTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "CanLiveScreenTests-" + Guid.NewGuid().ToString("N"));
        private readonly TestUnit unit;

        public CanLiveScreenTests()
        {
            // The audit database, where the screen logs its read.
            CommonFolder.CreateDatabases(folder, "RenritiaAudits");
            Utilities.glCommonFolderLocationString = folder;
            unit = new TestUnit(Enumerations.ConnectionType.CAN,
                "can 1320EBAA 30 0F 00 = 12BA83AA EE",
                "can 20E950 02 00 = 23A8150 02 00 1C 00 00 00 01",
                "can 20E950 04 00 = 23A8150 04 03 0A 07",
                "can 20E950 06 00 = 23A8150 06 00 01 \"TRAIL\" ; 23A8150 06 00 02 \"ER-01\"");
        }

        public void Dispose()
        {
            unit.Dispose();
            SQLiteConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Microprocessor Information shows the CAN unit's model, software revision and trailer ID.
        /// </summary>
        [Fact]
        public void MicroprocessorInformationShowsTheCanUnit()
        {
            using (MicroprocessorInfo screen = new MicroprocessorInfo())
            {
                typeof(MicroprocessorInfo).GetMethod("LoadMicroprocessorInfo", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, null);
                Panel panel = (Panel)typeof(MicroprocessorInfo).GetField("pnlMicroprocessorInfo", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
                Assert.Equal("NDL233N0AFA", panel.Controls.Find("UnitModelNo", true)[0].Text);
                Assert.Equal("03.10.07", panel.Controls.Find("SoftwareRevision", true)[0].Text);
                Assert.Equal("TRAILER-01", panel.Controls.Find("TrailerID", true)[0].Text);
            }
        }
    }
}
