using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Framework;
using Xunit;

namespace Renritia.Tests
{
    /// <summary>
    /// The main window's own menus (007), after the start of StartTests: a screen opened from its
    /// menu stays up, and File > Exit ends the program once, writing what it keeps.
    /// </summary>
    [Collection("Common folder")]
    public class MainFormTests : IDisposable
    {
        private readonly string root;
        private readonly string work;
        private readonly string registryBefore;

        public MainFormTests()
        {
            root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "install.sh")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            work = Path.Combine(Path.GetTempPath(), "MainFormTests-" + Guid.NewGuid().ToString("N"));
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
    }

    /// <summary>Runs in the program's domain: clicks the main window's menus as a user would.</summary>
    public class MainFormDriver : StartDriver
    {
        private Form MainForm
        {
            get { return (Form)Assembly.Load("Renritia.UI").GetType("Renritia.UI.ZenithApplication").GetField("mainForm").GetValue(null); }
        }

        /// <summary>
        /// Installs into the folder and starts the program as sysadmin (password admin1). A test that
        /// starts it ends it (File > Exit): a second start hands its file to the first and ends.
        /// </summary>
        public static MainFormDriver Start(string root, string common, string registry)
        {
            System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo("bash", "install.sh \"" + common + "\"");
            info.WorkingDirectory = root;
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
            info.EnvironmentVariables["RENRITIA_SYSADMIN_PASSWORD"] = "admin1";
            using (System.Diagnostics.Process install = System.Diagnostics.Process.Start(info))
            {
                install.StandardOutput.ReadToEnd();
                install.WaitForExit();
                Assert.Equal(0, install.ExitCode);
            }
            Utilities.glCommonFolderLocationString = common;
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
            string programFolder = Path.Combine(root, "007_RenritiaUI", "bin", "Debug", "net48");
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = programFolder;
            setup.ConfigurationFile = Path.Combine(programFolder, "Renritia.UI.exe.config");
            AppDomain domain = AppDomain.CreateDomain("Renritia.UI", null, setup);
            MainFormDriver driver = (MainFormDriver)domain.CreateInstanceFromAndUnwrap(typeof(MainFormDriver).Assembly.Location, typeof(MainFormDriver).FullName);
            StartResult result = driver.Run(Path.Combine(programFolder, "Renritia.UI.exe"), "sysadmin", "wrong", "admin1");
            Assert.True(result.MainWindowShown, string.Join(Environment.NewLine, result.Log));
            return driver;
        }

        public int FormLayoutId
        {
            get { return (int)Assembly.Load("Renritia.UI").GetType("Renritia.UI.UIManager").GetProperty("FormLayoutID").GetValue(null, null); }
        }

        /// <summary>
        /// Ends the program by File > Exit and unloads its domain, so that the next start in this
        /// process finds no running instance (the program's mutex goes with the domain).
        /// </summary>
        public static bool Exit(MainFormDriver driver)
        {
            bool ended = driver.ClickMenu("menuItemExit", 20);
            AppDomain domain = driver.Domain;
            if (ended)
            {
                AppDomain.Unload(domain);
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            return ended;
        }

        public AppDomain Domain
        {
            get { return AppDomain.CurrentDomain; }
        }

        /// <summary>
        /// Clicks the menu item; answers the messages shown meanwhile. True when, after the
        /// seconds, the program still runs (or, for an exit, when it has ended).
        /// </summary>
        public bool ClickMenu(string name, int seconds)
        {
            Form main = MainForm;
            Thread ui = null;
            main.Invoke(new MethodInvoker(() => ui = Thread.CurrentThread));
            MenuStrip menu = (MenuStrip)main.GetType().GetField("mainMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
            ToolStripItem item = Find(menu.Items, name);
            main.BeginInvoke(new MethodInvoker(() => item.PerformClick()));
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end && ui.IsAlive)
            {
                Answer(1);
            }
            return name.StartsWith("menuItemExit") ? !ui.IsAlive : ui.IsAlive && !main.IsDisposed;
        }

        private static ToolStripItem Find(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                ToolStripItem found = item.Name == name ? item : Find(item.DropDownItems, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The keys of the tool windows; the one keyed focusKey is given the focus first, as a
        /// click into it does.
        /// </summary>
        public List<string> ToolWindowKeys(string focusKey)
        {
            Form main = MainForm;
            List<string> keys = new List<string>();
            main.Invoke(new MethodInvoker(() =>
            {
                object dockManager = main.GetType().GetField("dockManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
                foreach (Control window in (System.Collections.IEnumerable)dockManager.GetType().GetProperty("ToolWindows").GetValue(dockManager, null))
                {
                    string key = (string)window.GetType().GetProperty("Key").GetValue(window, null);
                    if (key == focusKey)
                    {
                        window.Focus();
                    }
                    keys.Add(key);
                }
            }));
            return keys;
        }
    }
}
