using System;
using System.Data;
using System.Data.SQLite;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.DataAccess;
using static Renritia.Common.Enumerations;

namespace Renritia.Framework
{
    /// <summary>
    /// Users, roles and their privileges, and the saved layouts of each user, kept in the profile
    /// database. Passwords are stored encrypted (Encryption).
    /// </summary>
    public sealed class ProfileManager
    {
        /// <summary>
        /// The user that the lite edition signs in with, as the first-login import adds it.
        /// </summary>
        private const int liteUserId = 94;
        private const string liteUserName = "ttlite";
        private const string liteUserPassword = "<ENCRYPTED_PASSWORD>";
        private const int liteUserRoleId = 5;
        private const string firstLoginKey = "IsFirstLogin";

        private ProfileManager()
        {
        }

        #region Sign-in and privileges

        /// <summary>
        /// Signs the user in when an active user has the name (in any case) and the password: the
        /// user becomes the current user (User.CurrentUserId and the rest). False otherwise, and
        /// the current user stays as it was.
        /// </summary>
        public static bool AuthenticateUser(string userName, string password)
        {
            DataSet dsUser = SQLiteHelper.ExecuteDataset(Utilities.GetZenithConnectionString(), Query(ConstantResource.AuthenticateUser),
                new SQLiteParameter(ConstantResource.ParamUserName, userName),
                new SQLiteParameter(ConstantResource.ParamPassword, Encryption.Encrypt(password)));
            if (dsUser.Tables.Count == 0 || dsUser.Tables[0].Rows.Count == 0)
            {
                return false;
            }

            DataRow user = dsUser.Tables[0].Rows[0];
            User.CurrentUserId = Convert.ToInt32(user["id"]);
            User.CurrentUserName = Convert.ToString(user["user_name"]);
            User.CurrentRoleId = Convert.ToInt32(user["role_id"]);
            User.CurrentPassword = password;
            return true;
        }

        /// <summary>
        /// The privileges of the role: role_id, privilege_id, privilege_name, privilege_text.
        /// </summary>
        public static DataSet GetPrivilegesByRole(int roleId)
        {
            return SQLiteHelper.ExecuteDataset(Utilities.GetZenithConnectionString(), Query(ConstantResource.GetPrivilegesByRole),
                new SQLiteParameter(ConstantResource.ParamRoleId, roleId));
        }

        /// <summary>
        /// True when the current user's role holds the privilege of that name.
        /// </summary>
        public static bool HasPrivilege(string privilegeName)
        {
            return Convert.ToInt32(SQLiteHelper.ExecuteScalar(Utilities.GetZenithConnectionString(), Query(ConstantResource.HasPrivilege),
                new SQLiteParameter(ConstantResource.ParamRoleId, User.CurrentRoleId),
                new SQLiteParameter(ConstantResource.ParamPrivilegeText, privilegeName))) > 0;
        }

        public static DataSet GetAllRoles()
        {
            return SQLiteHelper.ExecuteDataset(Utilities.GetZenithConnectionString(), Query(ConstantResource.GetAllRoles));
        }

        public static DataSet GetAllPrivileges()
        {
            return SQLiteHelper.ExecuteDataset(Utilities.GetZenithConnectionString(), Query(ConstantResource.GetAllPrivileges));
        }

        /// <summary>
        /// The ids of the privileges that come with the given one.
        /// </summary>
        public static DataSet GetChildPrivilegeIds(int privilegeId)
        {
            return SQLiteHelper.ExecuteDataset(Utilities.GetZenithConnectionString(), Query(ConstantResource.GetPrivilegeIds),
                new SQLiteParameter(ConstantResource.ParamPrivilegeID, privilegeId));
        }

        /// <summary>
        /// Stores the rows deleted from and added to a data set read by GetPrivilegesByRole. A
        /// privilege added twice to a role is kept once.
        /// </summary>
        public static void UpdatePrivileges(DataSet privileges)
        {
            foreach (DataRow row in privileges.Tables[0].Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    SQLiteHelper.ExecuteNonQuery(Utilities.GetZenithConnectionString(), Query(ConstantResource.DeletePrivilegesInRole),
                        new SQLiteParameter(ConstantResource.ParamRoleId, row["role_id", DataRowVersion.Original]),
                        new SQLiteParameter(ConstantResource.ParamPrivilegeID, row["privilege_id", DataRowVersion.Original]));
                }
                else if (row.RowState == DataRowState.Added)
                {
                    SQLiteHelper.ExecuteNonQuery(Utilities.GetZenithConnectionString(), Query(ConstantResource.InsertPrivilegesInRole),
                        new SQLiteParameter(ConstantResource.ParamRoleId, Convert.ToInt32(row["role_id"])),
                        new SQLiteParameter(ConstantResource.ParamPrivilegeID, Convert.ToInt32(row["privilege_id"])));
                }
            }
            privileges.AcceptChanges();
        }

        /// <summary>
        /// The whole privileges-in-role table (id, role_id, privilege_id), as backed up to
        /// PrivilegeInRole.xml.
        /// </summary>
        public static DataSet SelectAllPrivilegesInRole()
        {
            return SQLiteHelper.ExecuteDataset(Utilities.GetZenithConnectionString(), Query("SelectAllPrivilegesInRole"));
        }

        public static void DeleteAllFromPrivilegesInRole()
        {
            SQLiteHelper.ExecuteNonQuery(Utilities.GetZenithConnectionString(), Query("DeleteAllFromPrivilegesInRole"));
        }

        /// <summary>
        /// Adds one row of an imported PrivilegeInRole.xml.
        /// </summary>
        public static void AddPrivilegeFromXML(int id, int roleId, int privilegeId)
        {
            SQLiteHelper.ExecuteNonQuery(Utilities.GetZenithConnectionString(), Query("AddPrivilegeFromXML"),
                new SQLiteParameter(ConstantResource.ParamId, id),
                new SQLiteParameter(ConstantResource.ParamRoleId, roleId),
                new SQLiteParameter(ConstantResource.ParamPrivilegeID, privilegeId));
        }

        #endregion

        #region Users

        /// <summary>
        /// True when a user other than userId already has the name.
        /// </summary>
        public static bool UserExists(string userName, int userId)
        {
            return ProfileProvider.UserExists(userName, userId);
        }

        /// <summary>
        /// Adds the user (its password already encrypted) with a quick link and a form layout
        /// record of its own; returns the number of users added.
        /// </summary>
        public static int AddUser(User user)
        {
            int quickLinkId = Convert.ToInt32(SQLiteHelper.ExecuteScalar(Utilities.GetZenithConnectionString(), Query(ConstantResource.GetGreatestRowId))) + 1;
            int layoutId = quickLinkId + 1;
            AddDataToSetup(quickLinkId, null);
            AddDataToSetup(layoutId, null);

            return SQLiteHelper.ExecuteNonQuery(Utilities.GetZenithConnectionString(), Query(ConstantResource.AddUser),
                new SQLiteParameter(ConstantResource.ParamUserName, user.UserName),
                new SQLiteParameter(ConstantResource.ParamPassword, user.Password),
                new SQLiteParameter(ConstantResource.ParamRoleId, user.RoleID),
                new SQLiteParameter(ConstantResource.ParamCreatedBy, user.CreatedBy),
                new SQLiteParameter(ConstantResource.ParamStatus, user.Status),
                new SQLiteParameter(ConstantResource.ParamQuickLinkSetupId, quickLinkId),
                new SQLiteParameter(ConstantResource.ParamLayoutId, layoutId),
                new SQLiteParameter(ConstantResource.ParamUpdatedon, DateTime.Now));
        }

        /// <summary>
        /// Changes the name, password (already encrypted), role and status of the user; returns
        /// the number of users changed.
        /// </summary>
        public static int ModifyUser(User user, int userId)
        {
            return SQLiteHelper.ExecuteNonQuery(Utilities.GetZenithConnectionString(), Query(ConstantResource.ModifyUser),
                new SQLiteParameter(ConstantResource.ParamUserName, user.UserName),
                new SQLiteParameter(ConstantResource.ParamPassword, user.Password),
                new SQLiteParameter(ConstantResource.ParamRoleId, user.RoleID),
                new SQLiteParameter(ConstantResource.ParamStatus, user.Status),
                new SQLiteParameter(ConstantResource.ParamUpdatedon, DateTime.Now),
                new SQLiteParameter(ConstantResource.ParamUserID, userId));
        }

        /// <summary>
        /// Returns the number of users deleted.
        /// </summary>
        public static int DeleteUser(int userId)
        {
            return SQLiteHelper.ExecuteNonQuery(Utilities.GetZenithConnectionString(), Query(ConstantResource.DeleteUser),
                new SQLiteParameter(ConstantResource.ParamUserID, userId));
        }

        /// <summary>
        /// The users with their role names, for the user list.
        /// </summary>
        public static DataSet GetAllUser()
        {
            return SQLiteHelper.ExecuteDataset(Utilities.GetZenithConnectionString(), Query(ConstantResource.GetAllUsers));
        }

        /// <summary>
        /// The whole user table, in the column order of User.xml.
        /// </summary>
        public static DataSet SelectAllFromUser()
        {
            return SQLiteHelper.ExecuteDataset(Utilities.GetZenithConnectionString(), Query("SelectAllFromUser"));
        }

        public static void DeleteAllFromUser()
        {
            SQLiteHelper.ExecuteNonQuery(Utilities.GetZenithConnectionString(), Query("DeleteAllFromUser"));
        }

        /// <summary>
        /// Adds one user of an imported User.xml, with its own id and set-up ids.
        /// </summary>
        public static int AddUserFromXML(User user)
        {
            return SQLiteHelper.ExecuteNonQuery(Utilities.GetZenithConnectionString(), Query("AddUserFromXML"),
                new SQLiteParameter(ConstantResource.ParamUserID, user.UserID),
                new SQLiteParameter(ConstantResource.ParamUserName, user.UserName),
                new SQLiteParameter(ConstantResource.ParamPassword, user.Password),
                new SQLiteParameter(ConstantResource.ParamRoleId, user.RoleID),
                new SQLiteParameter(ConstantResource.ParamCreatedBy, user.CreatedBy),
                new SQLiteParameter(ConstantResource.ParamStatus, user.Status),
                new SQLiteParameter(ConstantResource.ParamQuickLinkSetupId, user.QuickLinkId),
                new SQLiteParameter(ConstantResource.ParamLayoutId, user.LayoutId),
                new SQLiteParameter(ConstantResource.ParamUpdatedon, user.UpdatedOn));
        }

        /// <summary>
        /// Adds the lite edition's user, as the first-login import does, when it is not there.
        /// </summary>
        public static void AddLiteUser()
        {
            if (!ProfileProvider.UserExists(liteUserName, 0))
            {
                User user = new User();
                user.UserID = liteUserId;
                user.UserName = liteUserName;
                user.Password = liteUserPassword;
                user.RoleID = liteUserRoleId;
                user.CreatedBy = 1;
                user.Status = true;
                user.QuickLinkId = (int)SerializeType.ToolBox;
                user.LayoutId = (int)SerializeType.ToolWindow;
                user.UpdatedOn = DateTime.Now;
                AddUserFromXML(user);
            }
        }

        #endregion

        #region Saved layouts

        /// <summary>
        /// The user's quick link and form layout record ids (columns 0 and 1); no row when the
        /// user has none.
        /// </summary>
        public static DataSet GetSetUpIds(int userId)
        {
            return SQLiteHelper.ExecuteDataset(Utilities.GetZenithConnectionString(), Query(ConstantResource.GetSetUpIds),
                new SQLiteParameter(ConstantResource.ParamUserID, userId));
        }

        /// <summary>
        /// The layout record (id, data).
        /// </summary>
        public static DataSet GetSettings(int id)
        {
            return SQLiteHelper.ExecuteDataset(Utilities.GetZenithConnectionString(), Query(ConstantResource.GetData),
                new SQLiteParameter(ConstantResource.ParamId, id));
        }

        /// <summary>
        /// The layout record kept for the serialize type (id, data).
        /// </summary>
        public static DataSet GetSetting(SerializeType serializeType)
        {
            return SQLiteHelper.ExecuteDataset(Utilities.GetZenithConnectionString(), Query(ConstantResource.GetSetting),
                new SQLiteParameter(ConstantResource.ParamId, (int)serializeType));
        }

        /// <summary>
        /// Stores the serialized layout (null for none) in the record.
        /// </summary>
        public static int UpdateSettings(int id, byte[] data)
        {
            return SQLiteHelper.ExecuteNonQuery(Utilities.GetZenithConnectionString(), Query(ConstantResource.UpdateXml),
                new SQLiteParameter(ConstantResource.ParamData, data == null ? (object)DBNull.Value : data),
                new SQLiteParameter(ConstantResource.ParamId, id));
        }

        public static int DeleteSetupRecord(int id)
        {
            return SQLiteHelper.ExecuteNonQuery(Utilities.GetZenithConnectionString(), Query(ConstantResource.DeleteXmlByID),
                new SQLiteParameter(ConstantResource.ParamId, id));
        }

        /// <summary>
        /// True when a layout record has the id.
        /// </summary>
        public static bool IdExists(int id)
        {
            return Convert.ToInt32(SQLiteHelper.ExecuteScalar(Utilities.GetZenithConnectionString(), Query("IdExists"),
                new SQLiteParameter(ConstantResource.ParamId, id))) > 0;
        }

        /// <summary>
        /// Adds a layout record with the id (data null for none).
        /// </summary>
        public static void AddDataToSetup(int id, byte[] data)
        {
            SQLiteHelper.ExecuteNonQuery(Utilities.GetZenithConnectionString(), Query(ConstantResource.InsertXml),
                new SQLiteParameter(ConstantResource.ParamId, id),
                new SQLiteParameter(ConstantResource.ParamData, data == null ? (object)DBNull.Value : data));
        }

        /// <summary>
        /// The whole layout table (id, data), as backed up to UserSetup.xml.
        /// </summary>
        public static DataSet SelectAllFromSetup()
        {
            return SQLiteHelper.ExecuteDataset(Utilities.GetZenithConnectionString(), Query("SelectAllFromSetup"));
        }

        #endregion

        #region Key/value settings

        /// <summary>
        /// The IsFirstLogin setting: "True" until the first login has imported the users; empty
        /// when it is not set.
        /// </summary>
        public static string GetLoginValue()
        {
            return Convert.ToString(SQLiteHelper.ExecuteScalar(Utilities.GetZenithConnectionString(), Query("GetKeyValue"),
                new SQLiteParameter("@key_name", firstLoginKey)));
        }

        /// <summary>
        /// Sets the value of the key.
        /// </summary>
        public static void UpdateKeyValuePair(string value, string keyName)
        {
            SQLiteHelper.ExecuteNonQuery(Utilities.GetZenithConnectionString(), Query("UpdateKeyValuePair"),
                new SQLiteParameter("@key_value", value),
                new SQLiteParameter("@key_name", keyName));
        }

        #endregion

        private static string Query(string queryName)
        {
            return QuerySection.ReadQueryString(queryName);
        }
    }
}
