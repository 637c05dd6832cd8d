using System.Collections.Generic;

namespace Renritia.Common
{
    /// <summary>
    /// Helpers used by the USB message protocol (PriveDor) and by those who call it.
    /// </summary>
    public partial class Utilities
    {
        /// <summary>
        /// The compartments whose set point the controller reported as locked on the last write;
        /// null until a write reports one.
        /// </summary>
        public static List<Enumerations.COMPARTMENT> SetpointLockedCompartmentsList;
    }
}
