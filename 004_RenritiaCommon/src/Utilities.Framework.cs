using System.IO;

namespace Renritia.Common
{
    /// <summary>
    /// Helpers of the framework managers (users, privileges, settings and audits).
    /// </summary>
    public partial class Utilities
    {
        /// <summary>
        /// The settings and profile database: Database-Filter\Renritia.s3db in the common folder.
        /// </summary>
        public static string GetZenithConnectionString()
        {
            return "Data Source=" + Path.Combine(glCommonFolderLocationString, "Database-Filter", "Renritia.s3db");
        }

        /// <summary>
        /// The audit database: Database-Filter\RenritiaAudits.s3db in the common folder.
        /// </summary>
        public static string GetZenithAuditsConnectionString()
        {
            return "Data Source=" + Path.Combine(glCommonFolderLocationString, "Database-Filter", "RenritiaAudits.s3db");
        }
    }
}
