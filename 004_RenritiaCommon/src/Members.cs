namespace Renritia.Common
{
    /// <summary>
    /// The program's shared state, commands and constants. Its members are split by the area that
    /// uses them over Members.*.cs.
    /// </summary>
    public partial class Members
    {
        /// <summary>
        /// The units the user shows values in; the model files hold Celsius and PSIG.
        /// </summary>
        public static Enumerations.Temperature TemperatureUnit = Enumerations.Temperature.CELSIUS;
        public static Enumerations.Pressure PressureUnit = Enumerations.Pressure.PSIG;
        public static Enumerations.Date DateUnit = Enumerations.Date.MMDDYYYY;

        /// <summary>
        /// How the program reaches the controller, and on which port.
        /// </summary>
        public static Enumerations.ConnectionType ConnectionType = Enumerations.ConnectionType.Serial;
        public static string PortID = "COM1";

        /// <summary>
        /// The folder the controller software files are taken from.
        /// </summary>
        public static string SWLocation = string.Empty;

        /// <summary>
        /// The language chosen in the last session, empty for the default.
        /// </summary>
        public static string PreviouslySelectedLanguage = string.Empty;

        /// <summary>
        /// The kind of installation, which decides the features offered.
        /// </summary>
        public static Enumerations.ApplicationType InstalledApplicationType;
    }
}
