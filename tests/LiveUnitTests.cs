using System;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using Renritia.CANManager;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.Communication;
using Renritia.DataLink;
using Xunit;

namespace Renritia.Tests
{
    /// <summary>
    /// The live jobs with a unit of the user's making: the unit file beside the program (Unit.txt)
    /// is the unit that the CCN COM server stand-in talks to.
    /// </summary>
    [Collection("Common folder")]
    public class LiveUnitTests : IDisposable
    {
        private readonly string folder;
        private readonly string unitFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Unit.txt");

        public LiveUnitTests()
        {
            folder = Path.Combine(Path.GetTempPath(), "LiveUnitTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "TEMP"));
            // The settings and audit databases, where the search for a unit keeps the port it tried.
            CommonFolder.CreateDatabases(folder, "Renritia", "RenritiaAudits");
            Utilities.glCommonFolderLocationString = folder;
            File.Delete(unitFile);
        }

        public void Dispose()
        {
            File.Delete(unitFile);
            SQLiteConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// With no unit file the controller code finds no unit; with one, it finds the file's
        /// model, reads a value from it and writes a changed value back into it.
        /// </summary>
        [Fact]
        public void ControllerTalksToTheUnitOfTheUnitFile()
        {
            Members.ConnectionType = Enumerations.ConnectionType.Serial;
            Members.PortID = "COM3";
            new SerialConnection().ConnectToCom();
            ControllerAdapter.Connected connected = delegate { };
            ControllerAdapter.DisConnected disconnected = delegate { };
            ControllerAdapter.OnConnected += connected;
            ControllerAdapter.OnDisConnected += disconnected;
            try
            {
                ControllerAdapter.setActiveControllerNull();
                Exception noUnit = Assert.Throws<ConfigurationErrorsException>(() => ControllerAdapter.ActiveController);
                Assert.StartsWith(MessageResource.FailedToConnect, noUnit.Message);

                File.WriteAllLines(unitFile, new string[]
                {
                    "# An Advance unit",
                    "ccn 50 00 05 04 = 21*00 \"NDP33LN6FBZ \"",
                    "ccn 50 00 05 09 = \"TRAILER-01\""
                });
                ControllerAdapter.setActiveControllerNull();
                Controller controller = ControllerAdapter.ActiveController;
                Assert.Equal("NDP33LN6FBZ", controller.Name);

                ISection section = controller.GetInfo(Enumerations.SectionName.Configuration, true);
                ISectionElement trailerId = Array.Find(section.GetSectionElements(), element => element.Name == "TrailerID");
                Assert.Equal("TRAILER-01", trailerId.Value);
                trailerId.Value = "TRAILER-77";
                controller.SetInfo(section);

                string[] lines = File.ReadAllLines(unitFile);
                Assert.Equal("# An Advance unit", lines[0]);
                Assert.Equal("ccn 50 00 05 09 = \"TRAILER-77\"", lines[2]);
            }
            finally
            {
                ControllerAdapter.OnConnected -= connected;
                ControllerAdapter.OnDisConnected -= disconnected;
                ControllerAdapter.setActiveControllerNull();
            }
        }

        /// <summary>
        /// Over CAN (the PEAK adapter) the controller code finds the model of the unit file's
        /// answer, and a trailer id written to the unit is kept in the file and read back.
        /// </summary>
        [Fact]
        public void ControllerFindsTheUnitOfTheUnitFileOverCan()
        {
            File.WriteAllLines(unitFile, new string[]
            {
                "can 1320EBAA 30 0F 00 = 12BA83AA EE",
                "can 20E950 02 00 = 23A8150 02 00 1C 00 00 00 01",
                "can 20E950 06 00 = 23A8150 06 00 01 \"TRAIL\" ; 23A8150 06 00 02 \"ER-01\"",
                "can 20E950 06 01 01 > 23A8150 06 00 01",
                "can 20E950 06 01 02 > 23A8150 06 00 02"
            });
            Members.ConnectionType = Enumerations.ConnectionType.CAN;
            Members.CANChannel = "PCAN_USB";
            ControllerAdapter.Connected connected = delegate { };
            ControllerAdapter.DisConnected disconnected = delegate { };
            ControllerAdapter.OnConnected += connected;
            ControllerAdapter.OnDisConnected += disconnected;
            try
            {
                ControllerAdapter.setActiveControllerNull();
                Assert.Equal("NDL233N0AFA", ControllerAdapter.ActiveController.Name);

                CANDriver driver = CANDriver.GetInstance(Utility.GetSelectedDevice(Members.CANChannel));
                Assert.Equal("TRAILER-01", driver.ReadUnitInfo().TrailerID);
                Assert.True(driver.WriteUnitInfo("TrailerID", "TRAILER077", driver.Region));
                Assert.Equal("TRAILER077", driver.ReadUnitInfo().TrailerID);
                Assert.Contains("can 20E950 06 00 = 23A8150 06 00 01 \"TRAIL\" ; 23A8150 06 00 02 \"ER077\"", File.ReadAllLines(unitFile));
            }
            finally
            {
                ControllerAdapter.OnConnected -= connected;
                ControllerAdapter.OnDisConnected -= disconnected;
                ControllerAdapter.setActiveControllerNull();
                Members.ConnectionType = Enumerations.ConnectionType.Serial;
            }
        }
    }
}
