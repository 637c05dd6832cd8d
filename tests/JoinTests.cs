using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Renritia.CANManager;
using Renritia.Common;
using Renritia.UI;
using Xunit;
using static Renritia.Common.Enumerations;

namespace Renritia.Tests
{
    /// <summary>
    /// Jobs that the screens start: the CAN download's extraction, and the option install and the
    /// software upgrade from the Microprocessor Information screen.
    /// </summary>
    [Collection("Common folder")]
    public class JoinTests : IDisposable
    {
        private readonly string folder;

        public JoinTests()
        {
            folder = Path.Combine(Path.GetTempPath(), "JoinTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "TEMP"));
            Utilities.glCommonFolderLocationString = folder;
        }

        public void Dispose()
        {
            Members.ConnectionType = ConnectionType.Serial;
            Directory.Delete(folder, true);
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// A click on the screen's button (the screen itself is not shown: with no unit it closes).
        /// </summary>
        private static void Click(Form screen, string handler)
        {
            screen.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Runs the action with a timer that notes each other form that opens and closes it (a
        /// message box at once, a dialog after it has been looked at), so that nothing waits.
        /// </summary>
        private static List<Form> Shown(Action action, Func<Form, bool> closeNow)
        {
            List<Form> shown = new List<Form>();
            Timer closer = new Timer();
            closer.Interval = 200;
            DateTime end = DateTime.Now.AddSeconds(20);
            closer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!shown.Contains(form))
                    {
                        shown.Add(form);
                    }
                    if (closeNow(form) || DateTime.Now > end)
                    {
                        form.Close();
                    }
                }
            };
            closer.Start();
            try
            {
                action();
            }
            finally
            {
                closer.Stop();
                closer.Dispose();
            }
            return shown;
        }

        [Fact]
        public void CanDownloadReachesTheCanExtraction()
        {
            Members.ConnectionType = ConnectionType.CAN;
            Members.CANChannel = "PCAN_USB";
            UIManager.DCXFileName = null;
            using (DataDownloadStatus status = new DataDownloadStatus())
            {
                status.CANDownLoadFilePath = folder;
                status.CANDownloadType = CANEnums.DATA_EXTRACTION_REQUEST.ALL_SAVED_DATA;
                // Cancel ends the download; the screen then says it is unfinished.
                Shown(() =>
                {
                    status.Show();
                    Field<Button>(status, "btnCancel").PerformClick();
                }, form => form != status);
            }
            Assert.StartsWith(folder, UIManager.DCXFileName);
        }

        [Fact]
        public void ModifyOptionsOpensTheOptionInstall()
        {
            using (MicroprocessorInfo screen = new MicroprocessorInfo())
            {
                List<Form> shown = Shown(() => Click(screen, "btnModifyOptions_Click"), form => !(form is InstallOptions));
                // With no Carrier USB stick the install says so and closes.
                Assert.Contains(shown, form => form is InstallOptions);
            }
        }

        [Fact]
        public void SoftwareUpgradeOpensWithTheControllersVersion()
        {
            using (MicroprocessorInfo screen = new MicroprocessorInfo())
            {
                // The version row as the screen builds it from the controller's section.
                Field<Panel>(screen, "pnlMicroprocessorInfo").Controls.Add(new Label { Name = "SoftwareRevision", Text = "05.03.09" });
                List<Form> shown = Shown(() => Click(screen, "btnSWUpgrade_Click"), form => true);
                Assert.Equal("05.03.09", shown.OfType<SWUpgradeStatus>().Single().SWVersion);
            }
        }
    }
}
