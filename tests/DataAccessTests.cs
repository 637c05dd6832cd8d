/*
 * Exercises SQLiteHelper and the profile, settings and audit managers against real SQLite
 * databases that each test builds fresh from the schema scripts. The constructor makes a unique
 * temporary common folder holding both databases under Database-Filter. It then points the static
 * Utilities.glCommonFolderLocationString at that folder and clears the static User session, so
 * every test starts empty and signed out. Dispose releases pooled connections before deleting the
 * folder. Helpers build users with encrypted passwords and add privilege rows to a role through
 * the same DataSet round trip the managers use.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using Renritia.Common;
using Renritia.DataAccess;
using Renritia.Framework;
using Xunit;

namespace Renritia.Tests
{
    /// <summary>
    /// The tests below point the common folder (a static) at databases of their own.
    /// </summary>
    [CollectionDefinition("Common folder", DisableParallelization = true)]
    public class CommonFolderCollection
    {
    }

    /// <summary>
    /// Data access (005): SQLiteHelper, and the framework managers over the settings, profile and
    /// audit databases, each made from the shipped schema in a common folder of its own.
    /// </summary>
    [Collection("Common folder")]
    public class DataAccessTests : IDisposable
    {
        /// <summary>
        /// Unique per test instance, so each test's databases and files live apart and are removed
        /// together.
        /// </summary>
        private readonly string commonFolder;

        public DataAccessTests()
        {
            // The Guid in "N" form has no dashes, and it keeps the folders of consecutive tests
            // from clashing.
            commonFolder = Path.Combine(Path.GetTempPath(), "DataAccessTests-" + Guid.NewGuid().ToString("N"));
            // The managers are expected to find both databases under these fixed names in
            // Database-Filter. The scripts run as they are, so any table they don't create is
            // missing in every test.
            string databaseFolder = Path.Combine(commonFolder, "Database-Filter");
            Directory.CreateDirectory(databaseFolder);
            CreateDatabase(Path.Combine(databaseFolder, "Renritia.s3db"), "Renritia.sql");
            CreateDatabase(Path.Combine(databaseFolder, "RenritiaAudits.s3db"), "RenritiaAudits.sql");
            // Static: every later manager call in the test reaches the databases through this
            // folder.
            Utilities.glCommonFolderLocationString = commonFolder;
            // Clears the session left by an earlier test's sign-in, so the failed sign-in check
            // can expect CurrentUserId to still be 0.
            User.CurrentUserId = 0;
            User.CurrentUserName = null;
            User.CurrentRoleId = 0;
        }

        public void Dispose()
        {
            // Pooled connections keep the database files open. Clearing the pools and running
            // finalizers first lets the recursive delete remove the files instead of failing on
            // locked ones.
            SQLiteConnection.ClearAllPools();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Directory.Delete(commonFolder, true);
        }

        private static void CreateDatabase(string path, string schemaFile)
        {
            // Reads from a data folder next to the test assembly, so the .sql files must be copied
            // to the output directory.
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", schemaFile));
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + path))
            {
                connection.Open();
                using (SQLiteCommand command = new SQLiteCommand(schema, connection))
                {
                    // The whole script is one command text. System.Data.SQLite runs each statement
                    // of a multi-statement text in turn.
                    command.ExecuteNonQuery();
                }
            }
        }

        private static User NewUser(string userName, string password, int roleId, bool status)
        {
            User user = new User();
            user.UserName = userName;
            // The password is stored already encrypted, in the form ProfileManager.AddUser
            // receives it. CreatedBy is fixed at 1, and no assertion depends on it.
            user.Password = Encryption.Encrypt(password);
            user.RoleID = roleId;
            user.Status = status;
            user.CreatedBy = 1;
            return user;
        }

        /// <summary>
        /// Appends rows to the role's current privilege table, so UpdatePrivileges sees them as
        /// added rows beside the unchanged existing ones. A privilege listed twice adds two rows.
        /// </summary>
        private static void GrantPrivileges(int roleId, params Enumerations.Privileges[] privileges)
        {
            DataSet granted = ProfileManager.GetPrivilegesByRole(roleId);
            foreach (Enumerations.Privileges privilege in privileges)
            {
                DataRow row = granted.Tables[0].NewRow();
                row["role_id"] = roleId;
                // The enum value is stored as privilege_id, and the later checks by name rely on
                // the enum matching the schema's privilege ids.
                row["privilege_id"] = (int)privilege;
                granted.Tables[0].Rows.Add(row);
            }
            ProfileManager.UpdatePrivileges(granted);
        }

        [Fact]
        public void SQLiteHelperWritesAndReadsBackWithParameters()
        {
            // A separate file in the common folder, so Dispose removes it with the rest.
            string connectionString = "Data Source=" + Path.Combine(commonFolder, "helper.s3db");
            SQLiteHelper.ExecuteNonQuery(connectionString, "CREATE TABLE item (id INTEGER PRIMARY KEY, name TEXT)");

            // ExecuteNonQuery returns the affected row count, which is 1 for a single insert.
            int inserted = SQLiteHelper.ExecuteNonQuery(connectionString, "INSERT INTO item (name) VALUES (@name)",
                new SQLiteParameter("@name", "first"));
            SQLiteHelper.ExecuteNonQuery(connectionString, "INSERT INTO item (name) VALUES (@name)",
                new SQLiteParameter("@name", "second"));
            // The command's connection is never opened here, so the test relies on ExecuteDataset
            // working from a closed connection.
            SQLiteCommand select = new SQLiteConnection(connectionString).CreateCommand();
            select.CommandText = "SELECT name FROM item WHERE id > @id ORDER BY id";
            select.Parameters.AddWithValue("@id", 0);

            DataSet names = SQLiteHelper.ExecuteDataset(select);

            Assert.Equal(1, inserted);
            // SQLite returns COUNT(*) as a 64-bit integer, hence 2L. Comparing against the int 2
            // would fail against the boxed long.
            Assert.Equal(2L, SQLiteHelper.ExecuteScalar(connectionString, "SELECT COUNT(*) FROM item"));
            // An INTEGER PRIMARY KEY in an empty table starts at 1, so both rows pass id > 0 and
            // ORDER BY id returns them in insertion order.
            Assert.Equal(new object[] { "first", "second" }, new object[] { names.Tables[0].Rows[0][0], names.Tables[0].Rows[1][0] });
        }

        [Fact]
        public void AddedUserSignsInWithItsPasswordOnly()
        {
            Assert.Equal(1, ProfileManager.AddUser(NewUser("Mechanic", "s3cret", 2, true)));

            // The name differs in case from the stored 'Mechanic'. The wrong password must fail
            // and leave the session untouched.
            Assert.False(ProfileManager.AuthenticateUser("mechanic", "wrong"));
            Assert.Equal(0, User.CurrentUserId);
            // A successful sign-in fills the static User fields from the stored row, keeping the
            // stored spelling 'Mechanic'. The new user then has exactly one set-up row.
            Assert.True(ProfileManager.AuthenticateUser("mechanic", "s3cret"));
            Assert.Equal("Mechanic", User.CurrentUserName);
            Assert.Equal(2, User.CurrentRoleId);
            Assert.Equal(1, ProfileManager.GetSetUpIds(User.CurrentUserId).Tables[0].Rows.Count);
        }

        [Fact]
        public void InactiveUserIsRefused()
        {
            // Status false makes the account inactive, so the right password alone must not be
            // enough.
            ProfileManager.AddUser(NewUser("apprentice", "pass1", 4, false));

            Assert.False(ProfileManager.AuthenticateUser("apprentice", "pass1"));
        }

        [Fact]
        public void ModifiedUserSignsInWithTheNewPasswordAndKeepsItsName()
        {
            ProfileManager.AddUser(NewUser("installer", "old", 5, true));
            ProfileManager.AddUser(NewUser("other", "other", 5, true));
            // Takes the first row of GetAllUser to be 'installer', the user added first.
            int id = Convert.ToInt32(ProfileManager.GetAllUser().Tables[0].Rows[0]["id"]);

            // The second argument is an id to leave out. 0 leaves out nobody, and the installer's
            // own id leaves out the installer. So keeping one's own name is no clash, while
            // 'other' still is.
            Assert.True(ProfileManager.UserExists("installer", 0));
            Assert.False(ProfileManager.UserExists("installer", id));
            Assert.True(ProfileManager.UserExists("other", id));
            // The name stays unchanged and only the password is replaced. The result is 1 for one
            // updated row.
            Assert.Equal(1, ProfileManager.ModifyUser(NewUser("installer", "new", 5, true), id));
            Assert.False(ProfileManager.AuthenticateUser("installer", "old"));
            Assert.True(ProfileManager.AuthenticateUser("installer", "new"));
            // The column holds the encrypted form, and Decrypt turns it back into 'new'.
            Assert.Equal("new", Encryption.Decrypt(Convert.ToString(ProfileManager.GetAllUser().Tables[0].Rows[0]["password"])));
        }

        [Fact]
        public void RolePrivilegesDecideHasPrivilege()
        {
            // Reports is listed twice; the Assert.Single below checks that only one grant is
            // stored.
            GrantPrivileges(2, Enumerations.Privileges.AuditManagement, Enumerations.Privileges.Reports, Enumerations.Privileges.Reports);

            // HasPrivilege goes by the static CurrentRoleId. Role 3 was granted nothing, so
            // switching to it makes the same check false.
            User.CurrentRoleId = 2;
            Assert.True(ProfileManager.HasPrivilege("AuditManagement"));
            Assert.False(ProfileManager.HasPrivilege("UserManagement"));
            Assert.Single(ProfileManager.GetPrivilegesByRole(2).Tables[0].Select("privilege_name='Reports'"));
            User.CurrentRoleId = 3;
            Assert.False(ProfileManager.HasPrivilege("AuditManagement"));
        }

        [Fact]
        public void PrivilegeRemovedFromRoleIsNoLongerHeld()
        {
            GrantPrivileges(2, Enumerations.Privileges.AuditManagement, Enumerations.Privileges.Reports);
            DataSet granted = ProfileManager.GetPrivilegesByRole(2);
            // Delete only marks the rows. UpdatePrivileges then sees them as deletions and removes
            // them, while the AuditManagement row stays.
            foreach (DataRow row in granted.Tables[0].Select("privilege_name='Reports'"))
            {
                row.Delete();
            }

            ProfileManager.UpdatePrivileges(granted);

            User.CurrentRoleId = 2;
            Assert.False(ProfileManager.HasPrivilege("Reports"));
            Assert.True(ProfileManager.HasPrivilege("AuditManagement"));
        }

        [Fact]
        public void PCSetupValueAndReportSettingReadBack()
        {
            Assert.True(ApplicationSettingsManager.UpdatePCSetupData("TemperatureUnit", "FAHRENHEIT"));
            Assert.True(ApplicationSettingsManager.UpdateReportSettings("ReportFieldLegends", "True"));
            // The name 'COMPORT' differs in case from the stored 'Comport', yet the update must
            // still succeed. An unknown name returns false.
            Assert.True(ApplicationSettingsManager.UpdatePCSetupData("COMPORT", "COM3"));
            Assert.False(ApplicationSettingsManager.UpdatePCSetupData("NoSuchSetting", "1"));

            DataTable pcSetup = ApplicationSettingsManager.GetPCSetupData().Tables[0];
            DataTable reportSettings = ApplicationSettingsManager.GetReportSettings().Tables[0];

            Assert.Equal("FAHRENHEIT", pcSetup.Select("pc_data_name = 'TemperatureUnit'")[0]["pc_data_type"]);
            // Assert.Single also shows that the update changed the existing row rather than adding
            // another.
            Assert.Equal("COM3", Assert.Single(pcSetup.Select("pc_data_name = 'Comport'"))["pc_data_type"]);
            // Rows are read by position in the schema's order. The fourth is the setting just set
            // to "True", and the third keeps its default "False".
            Assert.Equal("True", reportSettings.Rows[3]["field_value"]);
            Assert.Equal("False", reportSettings.Rows[2]["field_value"]);
        }

        [Fact]
        public void AuditEntryIsFoundByDateAndOperationAndDeleted()
        {
            // AuditLog takes the user from the static session; audit_username below checks that.
            User.CurrentUserId = 7;
            User.CurrentUserName = "auditor";
            AuditHandler.AuditLog("SaveConfiguration", (int)Enumerations.Privileges.SaveConfiguration);
            AuditHandler.AuditLog("Reports", (int)Enumerations.Privileges.Reports);
            // Search dates are day strings in yyyy-MM-dd. A same-day range finds today's entry,
            // and yesterday's range finds nothing.
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            string yesterday = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");

            DataTable found = AuditManager.GetAuditsBySearch(today, today, "SaveConfiguration", 10, 0).Tables[0];

            // GetAuditCount counts every entry. The search count covers only the named operation.
            Assert.Equal(2, AuditManager.GetAuditCount());
            Assert.Equal(1, AuditManager.GetSearchAuditCount(today, today, "SaveConfiguration"));
            Assert.Equal(0, AuditManager.GetSearchAuditCount(yesterday, yesterday, "SaveConfiguration"));
            Assert.Single(found.Rows);
            Assert.Equal("auditor", found.Rows[0]["audit_username"]);
            // Deletes by the audit_id taken from the search and returns 1 for the one removed row.
            Assert.Equal(1, AuditManager.DeleteAudits(Convert.ToInt32(found.Rows[0]["audit_id"])));
            Assert.Equal(0, AuditManager.GetSearchAuditCount(today, today, "SaveConfiguration"));
            Assert.Equal(1, AuditManager.GetAuditCount());
        }

        [Fact]
        public void LoggedErrorReachesTheErrorLog()
        {
            // The message must land in error_log of the audit database, which
            // GetZenithAuditsConnectionString addresses, without adding an audit entry.
            AuditHandler.LogError("port closed");

            object message = SQLiteHelper.ExecuteScalar(Utilities.GetZenithAuditsConnectionString(), "SELECT error_message FROM error_log");

            Assert.Equal("port closed", message);
            Assert.Equal(0, AuditManager.GetAuditCount());
        }
    }
}
