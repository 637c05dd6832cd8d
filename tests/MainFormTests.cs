using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Renritia.Common;
using Renritia.Framework;
using Xunit;

namespace Renritia.Tests
{
    /// <summary>Runs in the program's domain: clicks the main window's menus as a user would.</summary>
    public class MainFormDriver : StartDriver
    {
        private Form MainForm
        {
            get { return (Form)Assembly.Load("Renritia.UI").GetType("Renritia.UI.ZenithApplication").GetField("mainForm").GetValue(null); }
        }

        /// <summary>Runs the README's install step into the folder (sysadmin's password admin1).</summary>
        public static void Install(string root, string common, string registry)
        {
            System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo("bash", "install.sh \"" + common + "\"");
            info.WorkingDirectory = root;
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
            info.EnvironmentVariables["RENRITIA_SYSADMIN_PASSWORD"] = "admin1";
            using (System.Diagnostics.Process install = System.Diagnostics.Process.Start(info))
            {
                string output = install.StandardOutput.ReadToEnd() + install.StandardError.ReadToEnd();
                install.WaitForExit();
                Assert.True(install.ExitCode == 0, output);
            }
        }

        /// <summary>
        /// Starts the installed program in a domain of its own and signs in (a wrong password first);
        /// the result tells what the start showed.
        /// </summary>
        public static MainFormDriver Launch(string registry, string userName, string password, out StartResult result)
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
            // The program runs from the tests' own folder, which holds it with all it loads: under Mono
            // an assembly loaded in its domain by name is shared with this one, so the two load one copy.
            string programFolder = AppDomain.CurrentDomain.BaseDirectory;
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = programFolder;
            setup.ConfigurationFile = Path.Combine(programFolder, "Renritia.UI.exe.config");
            AppDomain domain = AppDomain.CreateDomain("Renritia.UI", null, setup);
            MainFormDriver driver = (MainFormDriver)domain.CreateInstanceFromAndUnwrap(typeof(MainFormDriver).Assembly.Location, typeof(MainFormDriver).FullName);
            result = driver.Run(Path.Combine(programFolder, "Renritia.UI.exe"), userName, "wrong", password);
            return driver;
        }

        /// <summary>
        /// Installs into the folder and starts the program as sysadmin. A test that starts it ends
        /// it (File > Exit): a second start hands its file to the first and ends.
        /// </summary>
        public static MainFormDriver Start(string root, string common, string registry)
        {
            Install(root, common, registry);
            Utilities.glCommonFolderLocationString = common;
            StartResult result;
            MainFormDriver driver = Launch(registry, "sysadmin", "admin1", out result);
            Assert.True(result.MainWindowShown, string.Join(Environment.NewLine, result.Log));
            return driver;
        }

        /// <summary>
        /// Starts the installed program (sysadmin) with its common folder and registry in the
        /// folder, uses it and ends it with File > Exit.
        /// </summary>
        public static void InProgram(string folder, Action<MainFormDriver> use)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "install.sh")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string registryBefore = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
            MainFormDriver driver = Start(root, Path.Combine(folder, "common"), Path.Combine(folder, "registry"));
            try
            {
                UseAndExit(driver, () => use(driver));
            }
            finally
            {
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registryBefore);
            }
        }

        /// <summary>
        /// Starts the installed program (sysadmin) and ends it, which saves its window layout;
        /// changes the saved layout, starts it again, lets it restore its windows, uses it and
        /// ends it.
        /// </summary>
        public static void InProgramWithLayout(string folder, Action<XmlDocument> change, Action<MainFormDriver> use)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "install.sh")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            string registry = Path.Combine(folder, "registry");
            string registryBefore = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
            try
            {
                MainFormDriver driver = Start(root, Path.Combine(folder, "common"), registry);
                int layoutId = driver.FormLayoutId;
                Assert.True(Exit(driver), "File > Exit did not end the program");
                XmlDocument layout = Utilities.ByteToXml((byte[])ProfileManager.GetSettings(layoutId).Tables[0].Rows[0]["data"]);
                change(layout);
                ProfileManager.UpdateSettings(layoutId, Utilities.XmlToByte(layout));
                StartResult result;
                driver = Launch(registry, "sysadmin", "admin1", out result);
                UseAndExit(driver, () =>
                {
                    Assert.True(result.MainWindowShown, string.Join(Environment.NewLine, result.Log));
                    // The windows are restored after the main window shows; their messages are
                    // answered until none comes for a few seconds.
                    while (driver.Answer(5).Count > 0)
                    {
                    }
                    use(driver);
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registryBefore);
            }
        }

        /// <summary>Puts a tool window keyed so first in the layout.</summary>
        public static void AddWindowFirst(XmlDocument layout, string key, string caption)
        {
            XmlElement window = layout.CreateElement("ToolWindow");
            window.SetAttribute("Key", key);
            window.SetAttribute("Text", caption);
            window.SetAttribute("CanBecomeDocument", "True");
            layout.DocumentElement.PrependChild(window);
        }

        /// <summary>
        /// Uses the program and ends it with File > Exit; a failed use is reported, not hidden by
        /// a failed Exit.
        /// </summary>
        public static void UseAndExit(MainFormDriver driver, Action use)
        {
            try
            {
                use();
            }
            catch
            {
                try { Exit(driver); } catch { }
                throw;
            }
            Assert.True(Exit(driver), "File > Exit did not end the program");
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

        /// <summary>True while the tool window keyed so is open (not hidden or closed).</summary>
        public bool ToolWindowOpen(string key)
        {
            Form main = MainForm;
            var dockManager = (ActiproSoftware.UIStudio.Dock.DockManager)main.GetType().GetField("dockManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
            bool open = false;
            main.Invoke(new MethodInvoker(() => open = dockManager.ToolWindows[key].Active));
            return open;
        }

        /// <summary>The type name of the screen in the tool window keyed so, or null when empty.</summary>
        public string ToolWindowForm(string key)
        {
            Form main = MainForm;
            var dockManager = (ActiproSoftware.UIStudio.Dock.DockManager)main.GetType().GetField("dockManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
            string form = null;
            main.Invoke(new MethodInvoker(() => form = dockManager.ToolWindows[key].Controls.OfType<Form>().Select(screen => screen.GetType().Name).FirstOrDefault()));
            return form;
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
