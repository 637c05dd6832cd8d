using System;
using System.Diagnostics;
using System.IO;
using Renritia.Common;
using Renritia.UI;
using Xunit;

namespace Renritia.Tests
{
    /// <summary>
    /// System Information (007): after the install step, the export that the program runs at its
    /// start lists the program's own entry of the installed programs' key. It runs in an
    /// application domain of its own, with the registry kept in a temp folder.
    /// </summary>
    [Collection("Common folder")]
    public class SystemInformationTests : IDisposable
    {
        private readonly string work = Path.Combine(Path.GetTempPath(), "SystemInformationTests-" + Guid.NewGuid().ToString("N"));
        private readonly string registryBefore = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registryBefore);
            Directory.Delete(work, true);
        }

        [Fact]
        public void ExportListsTheInstalledProgram()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "install.sh")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            string common = Path.Combine(work, "common");
            string registry = Path.Combine(work, "registry");
            MainFormDriver.Install(root, common, registry);

            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
            AppDomain domain = AppDomain.CreateDomain("SystemInformation", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                ((SystemInformationDriver)domain.CreateInstanceFromAndUnwrap(typeof(SystemInformationDriver).Assembly.Location, typeof(SystemInformationDriver).FullName)).Export(common);
            }
            finally
            {
                AppDomain.Unload(domain);
            }

            string[] lines = File.ReadAllLines(Path.Combine(common, "Database-Filter", "SelbeRel_SystemInfo.csv"));
            Assert.StartsWith("\"BRIROREN-View\",\"Renritia\",\"" + DateTime.Now.ToString("dd-MMM-yyyy") + "\",", lines[lines.Length - 1]);
        }
    }

    /// <summary>Runs in the domain of its own: the export as Program.Main runs it at the start.</summary>
    public class SystemInformationDriver : MarshalByRefObject
    {
        public void Export(string common)
        {
            Utilities.glCommonFolderLocationString = common;
            new ProgramList().ExportSystemInfo();
        }
    }
}
