using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.DataAccess;
using Renritia.Framework;
using Renritia.UI;
using Xunit;
using static Renritia.Common.Enumerations;

namespace Renritia.Tests
{
    /// <summary>
    /// The dialogs that store settings in the shipped databases: PC set-up and the user edit
    /// dialog of User Management, in a common folder of their own.
    /// </summary>
    [Collection("Common folder")]
    public class SettingsDialogTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "SettingsDialogTests-" + Guid.NewGuid().ToString("N"));

        public SettingsDialogTests()
        {
            CommonFolder.CreateDatabases(folder, "Renritia", "RenritiaAudits");
            Utilities.glCommonFolderLocationString = folder;
        }

        public void Dispose()
        {
            SQLiteConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// With no CAN adapter found (no device file) the stored channel is not in the list; the
        /// list keeps its own selection, and OK stores the new temperature unit.
        /// </summary>
        [Fact]
        public void PcSetUpOkSavesUnitsWhenTheStoredCanChannelIsNotFound()
        {
            Members.ConnectionType = ConnectionType.Serial;
            Members.CANChannel = "PCAN_USB";
            Members.ModeOfOperation = "Normal/Connected Mode";
            Members.TemperatureUnit = Temperature.FAHRENHEIT;
            MainForm main = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
            typeof(MainForm).GetField("sBPort", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, new ToolStripStatusLabel());
            using (PCSetUp setup = new PCSetUp(main))
            {
                setup.Show();
                Assert.Equal("No CAN Device Found", Field<ComboBox>(setup, "cbCANChannel").SelectedItem);
                Field<ComboBox>(setup, "cbTemperature").SelectedIndex = (int)Temperature.CELSIUS;
                Field<Button>(setup, "btnOk").PerformClick();
            }
            Assert.Equal(Temperature.CELSIUS, Members.TemperatureUnit);
            Assert.Equal("CELSIUS", ApplicationSettingsManager.GetPCSetupData().Tables[0].Select("pc_data_name = 'TemperatureUnit'")[0]["pc_data_type"]);
        }

        /// <summary>
        /// OK with nothing changed (the stored mode of operation kept) gives Cancel: no mode
        /// change is reported, so the caller keeps its open screens and connection.
        /// </summary>
        [Fact]
        public void PcSetUpOkWithNothingChangedGivesCancel()
        {
            Members.ConnectionType = ConnectionType.Serial;
            Members.CANChannel = "No CAN Device Found";
            Members.PortID = "COM1";
            Members.ModeOfOperation = "Normal/Connected Mode";
            Members.TemperatureUnit = Temperature.CELSIUS;
            MainForm main = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
            typeof(MainForm).GetField("sBPort", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, new ToolStripStatusLabel());
            using (PCSetUp setup = new PCSetUp(main))
            {
                setup.Show();
                Assert.Equal("Normal/Connected Mode", Field<ComboBox>(setup, "cbModeofOperation").SelectedItem);
                Field<Button>(setup, "btnOk").PerformClick();
                Assert.False(setup.isModeofOperationChanged);
                Assert.Equal(DialogResult.Cancel, setup.result);
            }
        }

        /// <summary>
        /// Edit opens with the user's role chosen; Active unticked alone is stored, and the user
        /// can no longer sign in.
        /// </summary>
        [Fact]
        public void EditedUserKeepsItsRoleAndIsDeactivated()
        {
            User added = new User { UserName = "journeyman", Password = Encryption.Encrypt("pass1"), RoleID = 3, Status = true, CreatedBy = 1 };
            ProfileManager.AddUser(added);
            User user = new User { UserID = 1, UserName = "journeyman", Password = "pass1", RoleID = 3, Status = true };
            User.IsEditMode = true;
            using (AddUser edit = new AddUser(user))
            {
                edit.Show();
                Assert.Equal("JourneymanTechnician", Field<ComboBox>(edit, "cmbSecurityLevel").Text);
                Field<CheckBox>(edit, "chkStatus").Checked = false;
                Field<Button>(edit, "btnSave").PerformClick();
            }
            Assert.Equal(MessageResource.UserModified, User.SuccessMessage);
            DataRow row = ProfileManager.GetAllUser().Tables[0].Rows[0];
            Assert.Equal(3, Convert.ToInt32(row["role_id"]));
            Assert.False(Convert.ToBoolean(row["status"]));
            Assert.False(ProfileManager.AuthenticateUser("journeyman", "pass1"));
        }

        /// <summary>
        /// A save that the database refuses, then the dialog closed with its close box: the
        /// caller finds no success message to show.
        /// </summary>
        [Fact]
        public void EditRefusedByTheDatabaseLeavesNoSuccessMessage()
        {
            ProfileManager.AddUser(new User { UserName = "journeyman", Password = Encryption.Encrypt("pass1"), RoleID = 3, Status = true, CreatedBy = 1 });
            using (SQLiteConnection connection = new SQLiteConnection(Utilities.GetZenithConnectionString()))
            using (SQLiteCommand command = new SQLiteCommand("CREATE TRIGGER refused BEFORE UPDATE ON users BEGIN SELECT RAISE(ABORT, 'refused'); END", connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
            User user = new User { UserID = 1, UserName = "journeyman", Password = "pass1", RoleID = 3, Status = true };
            User.IsEditMode = true;
            bool done = false;
            ReeferSetupLiveTests.CloseMessageBoxes(() => done);
            try
            {
                using (AddUser edit = new AddUser(user))
                {
                    edit.Show();
                    Field<CheckBox>(edit, "chkStatus").Checked = false;
                    Field<Button>(edit, "btnSave").PerformClick();
                    edit.Close();
                }
            }
            finally
            {
                done = true;
            }
            Assert.Equal(string.Empty, User.SuccessMessage);
            Assert.True(Convert.ToBoolean(ProfileManager.GetAllUser().Tables[0].Rows[0]["status"]));
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }
    }
}
