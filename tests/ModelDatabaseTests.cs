using System;
using Renritia.Common;
using Renritia.DataLink;
using Xunit;

namespace Renritia.Tests
{
    /// <summary>
    /// The model databases shipped beside the program: a live screen's section read from a unit
    /// through the program's own controller code.
    /// </summary>
    [Collection("Common folder")]
    public class ModelDatabaseTests
    {
        [Fact]
        public void MicroprocessorInformationReadsTheUnitAtTheModelDatabasesPositions()
        {
            // An Advance unit (see README: the unit file) with its version, model and trailer ID.
            using (new TestUnit(
                "ccn 50 00 05 04 = \"5.3.9\" 16*00 \"NDP33LN6FBZ \" 8*00",
                "ccn 50 00 05 09 = \"TRAILER-01\" 01 00"))
            {
                ISection section = ControllerAdapter.ActiveController.GetInfo(Enumerations.SectionName.MicroInfo, true);
                Assert.Equal("5.3.9", Utilities.GetSectionElement(section, "SoftwareRevision").Value);
                Assert.Equal("NDP33LN6FBZ", Utilities.GetSectionElement(section, "UnitModelNo").Value.Trim());
                Assert.Equal("TRAILER-01", Utilities.GetSectionElement(section, "TrailerID").Value);
            }
        }
    }
}
