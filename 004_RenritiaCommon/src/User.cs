/*
 * Holds the details of one user record passed between the UI and the data layer, along with static
 * members that keep the logged-in session's state. That state is the current user id, name,
 * password and role id, the last success message and the edit-mode flag. The static members have
 * one value per process. Every caller that reads User.CurrentUserId or User.IsEditMode sees
 * whatever was last assigned anywhere, with no locking. The instance members are plain get/set
 * pairs with no validation.
 */
using System;

namespace Renritia.Common
{
    /// <summary>
    /// User entity used to represent the user details data transfer
    /// between UI and DAL.
    /// </summary>
    public sealed class User
    {
        /// <summary>
        /// Create the current user object.
        /// </summary>
        public User()
        {
        }
        
        /// <summary>
        /// Creates an instance of current user Id
        /// </summary>
        public static int CurrentUserId
        {
            // Stays 0 until something assigns it, so 0 is what callers see before a login sets the
            // id.
            get { return currentUserId; }
            set { currentUserId = value; }
        }

        /// <summary>
        /// Creates an instance of current user's name
        /// </summary>
        public static string CurrentUserName
        {
            // Null until assigned. Static, so assigning it replaces the name for every reader in
            // the process.
            get { return currentUserName; }
            set { currentUserName = value; }
        }

        /// <summary>
        /// Creates an instance of current user's password.
        /// </summary>
        public static string CurrentPassword
        {
            get { return currentPassword; }
            set { currentPassword = value; }
        }

        /// <summary>
        /// Creates an instance of current user's role it.
        /// </summary>
        public static int CurrentRoleId
        {
            // Defaults to 0 like the id; readers can't tell "not set" from a role id of 0.
            get { return currentRoleId; }
            set { currentRoleId = value; }
        }


        /// <summary>
        /// Create a object of current user's quicklink id.
        /// </summary>
        public int QuickLinkId
        {
            get { return quicklinkId; }
            set { quicklinkId = value; }
        }

        /// <summary>
        /// Plain get/set with no range check; any int is accepted.
        /// </summary>
        public int LayoutId
        {
            get { return layoutId; }
            set { layoutId = value; }
        }
        /// <summary>
        /// Create the object of success message, whether the user
        /// is updated successfully or user is added successfully.
        /// </summary>
        public static string SuccessMessage
        {
            // Holds whatever text was assigned last. Nothing clears it, so it keeps its value
            // until the next assignment.
            get { return successMessage; }
            set { successMessage = value; }
        }

        /// <summary>
        /// Create the object of isEditMode.  Edit is, whether the control in Edit mode
        /// or else delete mode.
        /// </summary>
        public static bool IsEditMode
        {
            // True means edit mode and false means delete mode. It defaults to false, so delete
            // mode is the state before any assignment.
            get { return isEditMode; }
            set { isEditMode = value; }
        }

        /// <summary>
        /// These static fields back the Current* session properties and keep their values for the
        /// life of the process.
        /// </summary>
        static int currentUserId;
        static string currentUserName;
        static string currentPassword;
        static int currentRoleId;
        static int quicklinkId;
        static int layoutId;
        static string successMessage;

        /// <summary>
        /// Create the object of user id.
        /// </summary>
        public int UserID
        {
            get { return userId; }
            set { userId = value; }
        }

        /// <summary>
        /// Create the object of user's creator Id
        /// </summary>
        public int CreatedBy
        {
            get { return createdBy; }
            set { createdBy = value; }
        }

        /// <summary>
        /// Create a object of user's name
        /// </summary>
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        /// <summary>
        /// Create a object of user's status, whether the user is active or inactive.
        /// </summary>
        public bool Status
        {
            // Defaults to false, so a newly built User reads as inactive until Status is set.
            get { return userStatus; }
            set { userStatus = value; }
        }

        /// <summary>
        /// Create a object of user's password.
        /// </summary>
        public string Password
        {
            get { return userPassword; }
            set { userPassword = value; }
        }

        /// <summary>
        /// Create a object of user's role name.
        /// </summary>
        public string RoleName
        {
            get { return userRoleName; }
            set { userRoleName = value; }
        }

        /// <summary>
        /// Create a object of user's role Id.
        /// </summary>
        public int RoleID
        {
            get { return userRoleId; }
            set { userRoleId = value; }
        }

        /// <summary>
        /// Create a object of user's modified date.
        /// </summary>
        public DateTime UpdatedOn
        {
            // Defaults to DateTime.MinValue when never assigned.
            get { return userUpdatedOn; }
            set { userUpdatedOn = value; }
        }

        /// <summary>
        /// Instance fields backing one user record; each User object carries its own copy.
        /// </summary>
        int userId;
        int createdBy;
        string userName;
        bool userStatus;
        string userPassword;
        string userRoleName;
        int userRoleId;
        DateTime userUpdatedOn;
        /// <summary>
        /// Static like the session fields above, despite sitting among the instance fields.
        /// </summary>
        static bool isEditMode;
    }
}
