using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.Framework;
using Xunit;
using static Renritia.Common.Enumerations;

namespace Renritia.Tests
{
    /// <summary>
    /// The program's start (007): after the install step, Program.Main shows the splash, the
    /// sign-in and the main window with the menus that the user's privileges allow. The program
    /// runs from its own folder with its own config file, in an application domain of its own,
    /// with the registry kept in a temp folder.
    /// </summary>
    [Collection("Common folder")]
    public class StartTests : IDisposable
    {
        private const string TestUser = "tester";
        private const string TestPassword = "start5";

        private readonly string root;
        private readonly string work;
        private readonly string registryBefore;

        public StartTests()
        {
            root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "install.sh")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            work = Path.Combine(Path.GetTempPath(), "StartTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            registryBefore = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registryBefore);
            try
            {
                Directory.Delete(work, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// A user of the installer role (added through ProfileManager and kept in User.xml, as the
        /// user management does) signs in after one wrong password; the main window then shows the
        /// menus of that role's privileges only.
        /// </summary>
        [Fact]
        public void Program_StartsToMainWindowAfterSignIn()
        {
            string common = Path.Combine(work, "common");
            string registry = Path.Combine(work, "registry");
            MainFormDriver.Install(root, common, registry);

            Utilities.glCommonFolderLocationString = common;
            User user = new User();
            user.UserName = TestUser;
            user.Password = Encryption.Encrypt(TestPassword);
            user.RoleID = 5;
            user.CreatedBy = 1;
            user.Status = true;
            Assert.Equal(1, ProfileManager.AddUser(user));
            ProfileManager.SelectAllFromUser().WriteXml(Path.Combine(common, "User.xml"));

            StartResult result;
            MainFormDriver driver = MainFormDriver.Launch(registry, TestUser, TestPassword, out result);

            Assert.True(result.MainWindowShown, string.Join(Environment.NewLine, result.Log));
            Assert.True(result.SplashShown);
            Assert.Contains(MessageResource.InvalidPassword, result.Messages);
            Assert.Equal(TestUser, result.SignedInUser);
            Assert.Equal(5, result.SignedInRole);

            // The menus named after a privilege: shown exactly when the role has it, and enabled
            // only then (Export and Print wait for an open report).
            DataSet privileges = ProfileManager.GetPrivilegesByRole(5);
            HashSet<string> granted = new HashSet<string>(privileges.Tables[0].Rows.Cast<DataRow>().Select(row => Convert.ToString(row["privilege_name"])));
            Assert.NotEmpty(result.PrivilegeMenus);
            foreach (KeyValuePair<string, bool> menu in result.PrivilegeMenus)
            {
                Assert.True(granted.Contains(menu.Key) == menu.Value, menu.Key + (menu.Value ? " shown" : " hidden"));
            }
            Assert.Contains(result.PrivilegeMenus, menu => !menu.Value);
            Assert.NotEmpty(result.EnabledMenus);
            Assert.All(result.EnabledMenus, name => Assert.Contains(name, granted));

            // Started again with a data file, the program hands the file to the first one, which
            // opens it (an empty file is refused with a message).
            string dataFile = Path.Combine(work, "empty.dcx");
            File.WriteAllText(dataFile, "");
            ProcessStartInfo second = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Renritia.UI.exe") + "\" \"" + dataFile + "\"");
            second.UseShellExecute = false;
            second.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
            using (Process process = Process.Start(second))
            {
                Assert.True(process.WaitForExit(20000));
            }
            Assert.Contains(MessageResource.FileIsEmpty, driver.Answer(10));
            Assert.True(MainFormDriver.Exit(driver));
        }

        /// <summary>
        /// System > Read/write PC card > PC Card/USB Operations opens its tool window, which takes
        /// the focus and stays up (the docking manager raised the focus again on each activation,
        /// without end). Then File > Exit ends the program within seconds (under Mono the closing
        /// and the exit routine called each other without end), writing the settings file and the
        /// window layout.
        /// </summary>
        [Fact]
        public void MenuScreenStaysUpAndExitEndsTheProgram()
        {
            string common = Path.Combine(work, "common");
            string registry = Path.Combine(work, "registry");
            MainFormDriver driver = MainFormDriver.Start(root, common, registry);

            Assert.True(driver.ClickMenu("menuItemOfflineStorageOperations", 8));
            Assert.Contains("Renritia.UI.OfflineStorageDeviceOperations", driver.ToolWindowKeys("Renritia.UI.OfflineStorageDeviceOperations"));
            Assert.True(driver.ClickMenu("menuItemOfflineStorageOperations", 3));
            int layoutId = driver.FormLayoutId;

            Assert.True(MainFormDriver.Exit(driver), "File > Exit did not end the program");
            Assert.True(File.Exists(Path.Combine(common, "SelbeRel.ini")));
            DataSet layout = ProfileManager.GetSettings(layoutId);
            Assert.False(layout.Tables[0].Rows[0].IsNull("data"));
        }

        /// <summary>
        /// A saved layout that holds the audit window while auditing is off (no marker file here):
        /// the audit window is dropped, and the window after it is still filled with its screen.
        /// </summary>
        [Fact]
        public void SavedLayoutFillsTheWindowAfterADroppedAuditWindow()
        {
            MainFormDriver.InProgramWithLayout(work, layout =>
            {
                MainFormDriver.AddWindowFirst(layout, "Renritia.UI.MicroprocessorInfo", "");
                MainFormDriver.AddWindowFirst(layout, "Renritia.UI.AuditManagement", "");
            }, driver =>
            {
                Assert.DoesNotContain("Renritia.UI.AuditManagement", driver.ToolWindowKeys(null));
                Assert.Equal("MicroprocessorInfo", driver.ToolWindowForm("Renritia.UI.MicroprocessorInfo"));
            });
        }

        /// <summary>
        /// A saved layout that holds the live setup window as a tool window that is no document,
        /// as the menu makes it: the restored window has the menu's caption, and, closed, is
        /// disposed by its close handler, so that the menu can make it again.
        /// </summary>
        [Fact]
        public void SavedLayoutLiveSetupWindowIsDisposedWhenClosed()
        {
            MainFormDriver.InProgramWithLayout(work, layout =>
            {
                MainFormDriver.AddWindowFirst(layout, "ReeferSetupLive", "Reefer Setup Live");
                ((System.Xml.XmlElement)layout.DocumentElement.FirstChild).SetAttribute("CanBecomeDocument", "False");
            }, driver =>
            {
                Assert.Equal("DataMicroprocessorSetup", driver.ToolWindowForm("ReeferSetupLive"));
                Assert.Equal("Reefer Setup Live", driver.CloseToolWindow("ReeferSetupLive"));
                Assert.DoesNotContain("ReeferSetupLive", driver.ToolWindowKeys(null));
            });
        }
    }

    /// <summary>What the start showed.</summary>
    [Serializable]
    public class StartResult
    {
        public bool SplashShown;
        public bool MainWindowShown;
        public string SignedInUser;
        public int SignedInRole;
        public List<string> Messages = new List<string>();
        public List<string> Log = new List<string>();
        public List<KeyValuePair<string, bool>> PrivilegeMenus = new List<KeyValuePair<string, bool>>();
        public List<string> EnabledMenus = new List<string>();
    }

    /// <summary>
    /// Runs in the program's domain: starts Program.Main on a thread of its own and answers the
    /// start as a user would (OK on each message box, the user name and password in the sign-in).
    /// </summary>
    public class StartDriver : MarshalByRefObject
    {
        public StartResult Run(string program, string userName, string wrongPassword, string password)
        {
            StartResult result = new StartResult();
            Exception failure = null;
            Thread ui = new Thread(() =>
            {
                try
                {
                    AppDomain.CurrentDomain.ExecuteAssembly(program);
                }
                catch (Exception exception)
                {
                    failure = exception;
                }
            });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();

            Assembly assembly = Assembly.LoadFrom(program);
            FieldInfo mainFormField = assembly.GetType("Renritia.UI.ZenithApplication").GetField("mainForm");
            int signIns = 0;
            DateTime lastSignIn = DateTime.MinValue;
            HashSet<Form> answered = new HashSet<Form>();
            DateTime end = DateTime.Now.AddSeconds(60);
            while (DateTime.Now < end && ui.IsAlive)
            {
                Thread.Sleep(250);
                Form[] forms;
                try
                {
                    forms = Application.OpenForms.Cast<Form>().ToArray();
                }
                catch (InvalidOperationException)
                {
                    continue;
                }
                foreach (Form form in forms)
                {
                    if (!form.IsHandleCreated || !form.Visible)
                    {
                        continue;
                    }
                    string type = form.GetType().Name;
                    if (type.StartsWith("Splash"))
                    {
                        result.SplashShown = true;
                    }
                    else if (type == "MessageBoxForm" && answered.Add(form))
                    {
                        AnswerMessage(form, result);
                    }
                    else if (type == "LogOn" && signIns < 2 && DateTime.Now > lastSignIn.AddSeconds(2) && !forms.Any(f => f.GetType().Name == "MessageBoxForm" && f.Visible))
                    {
                        lastSignIn = DateTime.Now;
                        form.BeginInvoke(new MethodInvoker(() =>
                        {
                            form.Controls.Find("txtUserName", true)[0].Text = userName;
                            form.Controls.Find("txtPassword", true)[0].Text = signIns == 0 ? wrongPassword : password;
                            signIns++;
                            ((Button)form.Controls.Find("btnOK", true)[0]).PerformClick();
                        }));
                    }
                }
                Form main = (Form)mainFormField.GetValue(null);
                if (main != null && main.Visible)
                {
                    Thread.Sleep(1000);
                    main.Invoke(new MethodInvoker(() => ReadMenus(main, result)));
                    result.MainWindowShown = true;
                    result.SignedInUser = User.CurrentUserName;
                    result.SignedInRole = User.CurrentRoleId;
                    break;
                }
            }
            result.Log.Add("forms: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " '" + f.Text + "'")));
            result.Log.AddRange(result.Messages);
            if (failure != null)
            {
                result.Log.Add(failure.ToString());
            }
            return result;
        }

        /// <summary>Answers the message boxes shown in the next seconds; returns their texts.</summary>
        public List<string> Answer(int seconds)
        {
            StartResult result = new StartResult();
            HashSet<Form> answered = new HashSet<Form>();
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end && result.Messages.Count == 0)
            {
                Thread.Sleep(250);
                try
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (form.GetType().Name == "MessageBoxForm" && form.IsHandleCreated && form.Visible && answered.Add(form))
                        {
                            AnswerMessage(form, result);
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }
            return result.Messages;
        }

        /// <summary>Closes the program's tool window keyed so, as its close button does; gives its caption.</summary>
        public string CloseToolWindow(string key)
        {
            Form main = (Form)Assembly.Load("Renritia.UI").GetType("Renritia.UI.ZenithApplication").GetField("mainForm").GetValue(null);
            var dockManager = (ActiproSoftware.UIStudio.Dock.DockManager)main.GetType().GetField("dockManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
            string caption = null;
            main.Invoke(new MethodInvoker(() =>
            {
                caption = dockManager.ToolWindows[key].Text;
                dockManager.ToolWindows[key].Close();
            }));
            return caption;
        }

        private static void AnswerMessage(Form form, StartResult result)
        {
            form.BeginInvoke(new MethodInvoker(() =>
            {
                foreach (Control control in form.Controls)
                {
                    if (control is Button && control.Text == "OK")
                    {
                        // Mono's message box keeps its text in this field.
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        result.Messages.Add(text == null ? form.Text : Convert.ToString(text.GetValue(form)));
                        ((Button)control).PerformClick();
                        break;
                    }
                }
            }));
        }

        private static void ReadMenus(Form main, StartResult result)
        {
            MenuStrip menu = main.MainMenuStrip ?? main.Controls.OfType<MenuStrip>().First();
            ReadMenus(menu.Items, result);
        }

        private static void ReadMenus(ToolStripItemCollection items, StartResult result)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                string privilege = item.Name.StartsWith("menuItem") ? item.Name.Substring("menuItem".Length) : "";
                if (Enum.IsDefined(typeof(Privileges), privilege))
                {
                    result.PrivilegeMenus.Add(new KeyValuePair<string, bool>(privilege, item.Available));
                    if (item.Enabled)
                    {
                        result.EnabledMenus.Add(privilege);
                    }
                }
                ReadMenus(item.DropDownItems, result);
            }
        }
    }
}
