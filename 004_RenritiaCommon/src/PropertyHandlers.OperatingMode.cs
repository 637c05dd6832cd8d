namespace Renritia.Common
{
    public sealed partial class PropertyHandlers
    {
        /// <summary>
        /// Enumeration keys of the operating-mode element, in the order the modes are listed.
        /// </summary>
        public static class OperatingMode
        {
            public const int Custom = 0;
            public const int EcoFuel = 1;
            public const int OptiCold = 2;
        }
    }
}
