using System;
using System.IO;
using Renritia.Common;
using Renritia.Communication;
using Renritia.DataLink;
using Xunit;

namespace Renritia.Tests
{
    /// <summary>
    /// The model databases shipped beside the program: a live screen's section read from a unit
    /// through the program's own controller code.
    /// </summary>
    [Collection("Common folder")]
    public class ModelDatabaseTests : IDisposable
    {
        private readonly string unitFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Unit.txt");

        public void Dispose()
        {
            File.Delete(unitFile);
        }

        [Fact]
        public void MicroprocessorInformationReadsTheUnitAtTheModelDatabasesPositions()
        {
            // An Advance unit (see README: the unit file) with its version, model and trailer ID.
            File.WriteAllLines(unitFile, new[]
            {
                "ccn 50 00 05 04 = \"5.3.9\" 16*00 \"NDP33LN6FBZ \" 8*00",
                "ccn 50 00 05 09 = \"TRAILER-01\" 01 00",
            });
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
                ISection section = ControllerAdapter.ActiveController.GetInfo(Enumerations.SectionName.MicroInfo, true);
                Assert.Equal("5.3.9", Utilities.GetSectionElement(section, "SoftwareRevision").Value);
                Assert.Equal("NDP33LN6FBZ", Utilities.GetSectionElement(section, "UnitModelNo").Value.Trim());
                Assert.Equal("TRAILER-01", Utilities.GetSectionElement(section, "TrailerID").Value);
            }
            finally
            {
                ControllerAdapter.OnConnected -= connected;
                ControllerAdapter.OnDisConnected -= disconnected;
                ControllerAdapter.setActiveControllerNull();
            }
        }
    }
}
