using System;
using System.IO;
using System.Linq;
using Renritia.Common;
using Renritia.DataLink;
using Xunit;

namespace Renritia.Tests
{
    /// <summary>
    /// Set new micro hours of a Standard 32 unit of the unit file (see README), through the
    /// controller as the screen reads and sends its Meters section.
    /// </summary>
    [Collection("Common folder")]
    public class StandardUnitTests : IDisposable
    {
        private readonly TestUnit unit = new TestUnit(
            "ccn 30 37 59 33 = \"03305030\"",
            "ccn 30 05 1C 01 = FE DC",
            "ccn 30 05 00 0E = C0 B7 26*FF",
            "ccn 30 05 1D 01 = FF A9",
            "ccn 30 05 1A 01 = 9A 0B",
            "ccn 30 05 25 02 = FE AF FC FF");

        public void Dispose()
        {
            unit.Dispose();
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
    }
}
