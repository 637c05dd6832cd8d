using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Renritia.Common;
using Renritia.Controls;
using Renritia.Framework;
using Renritia.UI;
using Xunit;

namespace Renritia.Tests
{
    /// <summary>
    /// The quick links panel (007 QuickLink): the default toolbox that the install step lays out
    /// and the first login imports.
    /// </summary>
    [Collection("Common folder")]
    public class QuickLinkTests : IDisposable
    {
        private readonly string root;
        private readonly string common;

        public QuickLinkTests()
        {
            root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "install.sh")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            common = Path.Combine(Path.GetTempPath(), "QuickLinkTests-" + Guid.NewGuid().ToString("N"));
        }

        public void Dispose()
        {
            SQLiteConnection.ClearAllPools();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Directory.Delete(common, true);
        }

        /// <summary>
        /// After the install step and the first login's import, a user added later (of the
        /// installer role) gets the default quick links: the items of the role's privileges, each
        /// with its text, and no others.
        /// </summary>
        [Fact]
        public void UserAddedLaterGetsTheDefaultQuickLinksOfTheRole()
        {
            MainFormDriver.Install(root, common, Path.Combine(common, "registry"));
            Utilities.glCommonFolderLocationString = common;

            // The first login's import (MainForm): the setup records, with their data from
            // BlobData/<id>.xml, and the privileges of the roles.
            DataSet setup = new DataSet();
            setup.ReadXml(Path.Combine(common, "UserSetup.xml"));
            foreach (DataRow row in setup.Tables[0].Rows)
            {
                string blob = Path.Combine(common, "BlobData", row["id"] + ".xml");
                XmlDocument document = new XmlDocument();
                if (File.Exists(blob))
                {
                    document.Load(blob);
                }
                ProfileManager.AddDataToSetup(Convert.ToInt16(row["id"]), File.Exists(blob) ? Utilities.XmlToByte(document) : null);
            }
            DataSet privileges = new DataSet();
            privileges.ReadXml(Path.Combine(common, "PrivilegeInRole.xml"));
            foreach (DataRow row in privileges.Tables[0].Rows)
            {
                ProfileManager.AddPrivilegeFromXML(Convert.ToInt16(row["id"]), Convert.ToInt16(row["role_id"]), Convert.ToInt16(row["privilege_id"]));
            }

            User user = new User { UserName = "installer", Password = Encryption.Encrypt("inst1"), RoleID = 5, CreatedBy = 1, Status = true };
            Assert.Equal(1, ProfileManager.AddUser(user));
            User.CurrentUserId = Convert.ToInt32(ProfileManager.SelectAllFromUser().Tables[0].Select("user_name = 'installer'")[0]["id"]);
            User.CurrentRoleId = 5;
            UIManager.QuickLinkId = Convert.ToInt32(ProfileManager.GetSetUpIds(User.CurrentUserId).Tables[0].Rows[0][0]);

            using (QuickLink quickLink = new QuickLink(null))
            {
                typeof(QuickLink).GetMethod("QuickLink_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(quickLink, new object[] { null, EventArgs.Empty });
                HostToolbox toolbox = (HostToolbox)typeof(QuickLink).GetField("htToolbox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(quickLink);

                List<Toolbox.Item> items = toolbox.Categories.SelectMany(tab => tab.Items).ToList();
                HashSet<string> granted = new HashSet<string>(ProfileManager.GetPrivilegesByRole(5).Tables[0].Rows.Cast<DataRow>().Select(row => Convert.ToString(row["privilege_name"])));
                List<string> shown = items.Where(item => item.Visible).Select(item => item.Tag.ToString()).ToList();

                Assert.Equal(8, toolbox.Categories.Count);
                Assert.NotEmpty(shown);
                Assert.Equal(items.Select(item => item.Tag.ToString()).Where(granted.Contains), shown);
                Assert.True(shown.Count < items.Count);
                Assert.All(items.Where(item => item.Visible), item => Assert.False(string.IsNullOrEmpty(item.Text)));
            }
        }

        /// <summary>
        /// The reports quick link, switched off from the View menu, stays closed, also after File >
        /// Exit and a start again; switched on, it is open again.
        /// </summary>
        [Fact]
        public void ReportsQuickLinkSwitchedOffStaysClosed()
        {
            string registry = Path.Combine(common, "registry");
            string key = typeof(Reports_QuickLinks).FullName;
            MainFormDriver driver = MainFormDriver.Start(root, common, registry);
            MainFormDriver.UseAndExit(driver, () =>
            {
                Assert.True(driver.ClickMenu("menuItemTRUviewQuickLink", 5));
                Assert.False(driver.ToolWindowOpen(key));
            });
            StartResult result;
            driver = MainFormDriver.Launch(registry, "sysadmin", "admin1", out result);
            MainFormDriver.UseAndExit(driver, () =>
            {
                Assert.False(driver.ToolWindowOpen(key));
                Assert.True(driver.ClickMenu("menuItemTRUviewQuickLink", 5));
                Assert.True(driver.ToolWindowOpen(key));
            });
        }
    }
}
