using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.DataLink;
using Renritia.UI;
using Xunit;

namespace Renritia.Tests
{
    /// <summary>
    /// Reefer setup live (the setup screen in Live mode) with an Advance unit of the unit file.
    /// </summary>
    [Collection("Common folder")]
    public class ReeferSetupLiveTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ReeferSetupLiveTests-" + Guid.NewGuid().ToString("N"));
        private readonly TestUnit unit;

        public ReeferSetupLiveTests()
        {
            Directory.CreateDirectory(folder);
            Utilities.glCommonFolderLocationString = folder;
            // As at the program's start: a setup screen closed outside the main window (another
            // test's) leaves its wait window's cancel flag raised.
            Utilities.glblnIsWaitWindowCancelled = false;
            unit = new TestUnit(
                "ccn 50 00 05 04 = \"04.02.01\" 13*00 \"NDP33LN6FBZ \"",
                "ccn 50 00 05 09 = \"TRAILER-01\"",
                "ccn 50 00 07 03 = 08 00 00 00");
        }

        public void Dispose()
        {
            unit.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The screen, loaded as the menu opens it, shows the unit's values in its Configuration
        /// and Functional grids, not the model database's defaults.
        /// </summary>
        [Fact]
        public void GridsShowTheUnitsValues()
        {
            bool done = false;
            CloseMessageBoxes(() => done);
            try
            {
                using (DataMicroprocessorSetup screen = new DataMicroprocessorSetup(Enumerations.EnumSetupModes.Live))
                {
                    screen.Show();
                    Application.DoEvents();
                    Assert.Equal("TRAILER-01", Cell(screen, "dgvConfiguration", "TrailerID").Value);
                    Assert.Equal("8", Cell(screen, "dgvFunctional", "DefrostInterval").Value);
                }
            }
            finally
            {
                done = true;
            }
        }

        /// <summary>
        /// Closes any message box until done, so that a failure shows as a wrong value, not a hang;
        /// the texts are added to the messages given.
        /// </summary>
        internal static void CloseMessageBoxes(Func<bool> done, System.Collections.Generic.List<string> messages = null)
        {
            Thread answer = new Thread(() =>
            {
                while (!done())
                {
                    Thread.Sleep(200);
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray().Where(f => !done() && f.GetType().Name == "MessageBoxForm" && f.Visible))
                    {
                        // Once done, a later test's message box is left to it.
                        form.BeginInvoke(new MethodInvoker(() =>
                        {
                            messages?.Add(Convert.ToString(form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)));
                            form.Close();
                        }));
                    }
                }
            });
            answer.IsBackground = true;
            answer.Start();
        }

        private static DataGridViewCell Cell(DataMicroprocessorSetup screen, string gridName, string name)
        {
            DataGridView grid = (DataGridView)typeof(DataMicroprocessorSetup).GetField(gridName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(screen);
            return grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[grid.Name + "Value"]).Single(cell => cell.Tag is ControlTag && ((ControlTag)cell.Tag).Name == name);
        }
    }
}
