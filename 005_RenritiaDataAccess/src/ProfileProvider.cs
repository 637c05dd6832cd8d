using System;
using System.Data.SQLite;
using Renritia.Common;
using Renritia.Common.Resources;

namespace Renritia.DataAccess
{
    /// <summary>
    /// User look-ups in the profile database that the start-up code makes before any user has
    /// signed in.
    /// </summary>
    public sealed class ProfileProvider
    {
        /// <summary>
        /// The installed product's type code ("01" to "06"), read from the registry at start-up.
        /// </summary>
        public static string appType;

        private ProfileProvider()
        {
        }

        /// <summary>
        /// True when a user other than userId already has the name; names are compared without
        /// regard to case. Pass 0 as userId when adding a user.
        /// </summary>
        public static bool UserExists(string userName, int userId)
        {
            SQLiteParameter[] parameterValues =
                    {
                        new SQLiteParameter(ConstantResource.ParamUserName, userName),
                        new SQLiteParameter(ConstantResource.ParamUserID, userId)
                    };

            return Convert.ToInt32(SQLiteHelper.ExecuteScalar(Utilities.GetZenithConnectionString(),
                QuerySection.ReadQueryString(ConstantResource.UserExists), parameterValues)) > 0;
        }
    }
}
