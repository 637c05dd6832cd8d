using System.Data;
using Renritia.DataAccess;

namespace Renritia.Framework
{
    /// <summary>
    /// The PC set-up and report settings, kept in the settings database through
    /// ApplicationSettingsProvider.
    /// </summary>
    public sealed class ApplicationSettingsManager
    {
        private ApplicationSettingsManager()
        {
        }

        /// <summary>
        /// Stores the value of one PC set-up setting; false when no setting has that name.
        /// </summary>
        public static bool UpdatePCSetupData(string name, string type)
        {
            return ApplicationSettingsProvider.UpdatePCSetupData(name, type);
        }

        /// <summary>
        /// All PC set-up settings, one row per setting name.
        /// </summary>
        public static DataSet GetPCSetupData()
        {
            return ApplicationSettingsProvider.GetPCSetupData();
        }

        /// <summary>
        /// All report settings, in the order they were created.
        /// </summary>
        public static DataSet GetReportSettings()
        {
            return ApplicationSettingsProvider.GetReportSettings();
        }

        /// <summary>
        /// Stores the value of one report setting; false when no setting has that name.
        /// </summary>
        public static bool UpdateReportSettings(string name, string value)
        {
            return ApplicationSettingsProvider.UpdateReportSettings(name, value);
        }
    }
}
