/*
 * Starts the desktop application. Main first handles the command line. A first argument ending in
 * .dcx, .zdx, .zax or .set (in any letter case) is recorded in UIManager and marked as in
 * progress. With no arguments, a named mutex stops a second copy. Main then installs the F1 help
 * filter and runs ZenithApplication, a single-instance application model. OnCreateMainForm reads
 * the product type from the registry to choose a splash, exports system information, and holds the
 * splash for five seconds before building MainForm. When the program is launched again, the
 * running instance receives the new command line in Application_StartupNextInstance, which records
 * the file and opens it through the static mainForm field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Renritia.UI;
using System.IO;
using Renritia.Common;
using Microsoft.VisualBasic.ApplicationServices;
using System.Threading;
using Renritia.Common.Resources;

namespace Renritia.UI
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string fileName = "";
            // The mutex check runs only without arguments. A launch that passes a file relies on
            // IsSingleInstance in ZenithApplication to reach the running copy.
            if (args.Length != 0)
            {
                fileName = Convert.ToString(args[0]).ToString();
                if (fileName != "")
                {
                    FileInfo fileInfo = new FileInfo(fileName);
                    string sfileExtension = fileInfo.Extension;
                    // FileInfo.Extension includes the leading dot and is lowercased here, so
                    // "REPORT.DCX" matches. Other extensions are not recorded, but startup
                    // continues.
                    if (sfileExtension.ToLower() == ".dcx" || sfileExtension.ToLower() == ".zdx" || sfileExtension.ToLower() == ".zax")
                    {
                        // If an open is already flagged as in progress, this process exits before
                        // any UI is created.
                        if (UIManager.DCXOpenInProgress)
                        {
                            return;
                        }
                        UIManager.DCXFileName = fileName;
                        UIManager.DCXOpenInProgress = true;
                    }
                    else if (fileInfo.Extension.ToLower() == ".set")
                    {
                        if (UIManager.IntellisetOpenInProgress)
                        {
                            return;
                        }
                        UIManager.DotSetFileName = fileName;
                        UIManager.IntellisetOpenInProgress = true;
                    }
                }
            }
            else
            {
                bool isSelbeRelRunningAlready = false;
                // The out value is true when this call created the mutex, so false means another
                // process already owns "SelbeRel".
                Mutex mutex = new System.Threading.Mutex(true, "SelbeRel", out isSelbeRelRunningAlready);
                if (isSelbeRelRunningAlready != true)
                {
                    MessageBox.Show(MessageResource.AnotherInstanceOfSelbeRelRunning);
                    return;
                }
                GC.KeepAlive(mutex);
            }
            // Added before Run starts the message loop, so F1 key-downs are intercepted for every
            // form on this thread.
            Application.AddMessageFilter(new MessageFilter());
            ZenithApplication objZenithApp = new ZenithApplication();
            objZenithApp.Run(args);
        }
    }

    class ZenithApplication : WindowsFormsApplicationBase
    {
        public static SplashSelbeRel SplashSelbeRel;
        public static SplashBRIRORENView SplashBRIRORENView;

        public static string selectedFile = "";
        public static MainForm mainForm;

        public ZenithApplication() : base()
        {
            // With IsSingleInstance set, a later launch hands its command line to
            // Application_StartupNextInstance in this process and then ends, so no second window
            // opens.
            IsSingleInstance = true;
            EnableVisualStyles = true;
            // The process ends when MainForm closes, not when the splash form closes.
            ShutdownStyle = ShutdownMode.AfterMainFormCloses;
            StartupNextInstance += new StartupNextInstanceEventHandler(Application_StartupNextInstance);
        }

        protected override void OnCreateMainForm()
        {
            string subKey = "SOFTWARE\\Carrier\\Application";

            // This environment variable exists only on 64-bit Windows. There, the key is read from
            // the Wow6432Node path, which holds the 32-bit view of the registry.
            if (Environment.GetEnvironmentVariable("ProgramFiles(x86)") != null)
            {
                subKey = "SOFTWARE\\Wow6432Node\\Carrier\\Application";
            }

            object type = null;
            using (Microsoft.Win32.RegistryKey RegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subKey))
            {
                // If the key is missing, type stays null and the common folder location is left
                // unassigned.
                if (RegKey != null)
                {
                    type = RegKey.GetValue("ProductType");
                    //Read the Common  folder location from the registry
                    Utilities.glCommonFolderLocationString = Convert.ToString(RegKey.GetValue("UserSharedFolderLocation"));
                }
            }

            // A failure while exporting system information is swallowed, so startup goes on.
            try
            {
                //Export System Information
                ProgramList lstProg = new ProgramList();
                lstProg.ShowInTaskbar = false;
                lstProg.Visible = false;
                lstProg.ExportSystemInfo();
            }
            catch (Exception)
            {
            }

            // A missing key or value falls back to 1, which selects the SelbeRel splash. Only the
            // exact string "02" selects BRIROREN-View.
            if (type == null)
            {
                type = 1;
            }

            if (type.ToString() == "02")
            {
                SplashBRIRORENView = new SplashBRIRORENView();
                SplashBRIRORENView.Show();
                SplashBRIRORENView.Refresh();
            }
            else
            {
                SplashSelbeRel = new SplashSelbeRel();
                SplashSelbeRel.Show();
                SplashSelbeRel.Refresh();
            }

            // Blocks the startup thread for five seconds with the splash shown. The splash is not
            // closed here.
            System.Threading.Thread.Sleep(5000);

            // Assigning the MainForm property makes this the form that Run shows. Args receives a
            // copy of the launch arguments.
            MainForm = new MainForm();
            (MainForm as MainForm).Args = new string[CommandLineArgs.Count];
            CommandLineArgs.CopyTo((MainForm as MainForm).Args, 0);
        }

        /// <summary>
        /// Runs in the first instance. The event arguments carry the command line of the new
        /// launch, not the first one.
        /// </summary>
        protected void Application_StartupNextInstance(object sender, StartupNextInstanceEventArgs eventArgs)
        {
            string[] args = new string[eventArgs.CommandLine.Count];
            eventArgs.CommandLine.CopyTo(args, 0);

            string fileName = "";
            if (args.Length != 0)
            {
                fileName = Convert.ToString(args[0]).ToString();
                if (fileName != "")
                {
                    // The window is maximized only when the new launch passes a non-empty first
                    // argument.
                    MainForm.WindowState = FormWindowState.Maximized;
                    FileInfo fileInfo = new FileInfo(fileName);

                    if (fileInfo.Extension.ToLower() == ".dcx" || fileInfo.Extension.ToLower() == ".zdx" || fileInfo.Extension.ToLower() == ".zax")
                    {
                        // Unlike Main, this handler does not set the in-progress flags. It only
                        // records the name.
                        if (UIManager.DCXOpenInProgress)
                        {
                            return;
                        }
                        UIManager.DCXFileName = fileName;
                    }
                    else if (fileInfo.Extension.ToLower() == ".set")
                    {
                        if (UIManager.IntellisetOpenInProgress)
                        {
                            return;
                        }
                        UIManager.DotSetFileName = fileName;
                    }
                }
            }

            object[] structuredArguments = new object[] { MainForm, args };
            // Only the static mainForm field is checked here, not the MainForm property. When both
            // names are set, the DCX-type file opens and the .set file does not.
            if (mainForm != null)
            {
                if (UIManager.DCXFileName != "")
                {
                    mainForm.OpenFile();
                }
                else if (!String.IsNullOrEmpty(UIManager.DotSetFileName))
                {
                    mainForm.OpenSetFile();
                }
            }
        }
    }
}
