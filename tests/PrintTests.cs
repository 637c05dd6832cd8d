using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;
using Renritia.Common;
using Renritia.Document;
using Renritia.UI;
using Xunit;
using Enumerations = Renritia.Document.Enumerations;
using Timer = System.Windows.Forms.Timer;
using Utilities = Renritia.Common.Utilities;

namespace Renritia.Tests
{
    /// <summary>
    /// Printing (007) to the printer stand-in, cups-pdf (README), which writes each job as a PDF in
    /// the printing user's ~/PDF: the temperature graph, the text view and its preview, the setup
    /// report of Print IntelliSets.
    /// </summary>
    [Collection("Common folder")]
    public class PrintTests : IDisposable
    {
        private readonly string folder;
        private DateTime start = DateTime.Now.AddSeconds(-1);

        public PrintTests()
        {
            folder = CommonFolder.Create("PrintTests");
            // The print file is written to the common folder's Temp, as install.sh lays it out.
            Directory.CreateDirectory(Path.Combine(folder, "Temp"));
            Members.TemperatureUnit = Renritia.Common.Enumerations.Temperature.CELSIUS;
            ReportViewTests.Open(folder);
        }

        public void Dispose()
        {
            Members.PrintMode = Renritia.Common.Enumerations.Printing.Print;
            CData.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Runs the action while a timer hands each modal dialog it opens to answer, until answer
        /// says it has answered it.
        /// </summary>
        private static void Answering(Action action, Func<Form, bool> answer)
        {
            using (Timer timer = new Timer { Interval = 500 })
            {
                var answered = new System.Collections.Generic.HashSet<Form>();
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                    if (dialog != null && !answered.Contains(dialog) && answer(dialog))
                    {
                        answered.Add(dialog);
                    }
                };
                timer.Start();
                action();
            }
        }

        /// <summary>Mono's print and page setup dialogs: OK.</summary>
        private static bool Ok(Form dialog)
        {
            dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            return true;
        }

        /// <summary>The text of the first PDF written since the test began that holds the text expected (a minute at most).</summary>
        private string Printed(string expected)
        {
            string home = File.ReadLines("/etc/passwd").Select(l => l.Split(':')).First(f => f[0] == Environment.UserName)[5];
            string text = "";
            for (DateTime end = DateTime.Now.AddSeconds(60); DateTime.Now < end && !text.Contains(expected); Thread.Sleep(500))
            {
                foreach (string pdf in Directory.Exists(Path.Combine(home, "PDF")) ? Directory.GetFiles(Path.Combine(home, "PDF"), "*.pdf") : new string[0])
                {
                    if (File.GetLastWriteTime(pdf) >= start && !text.Contains(expected))
                    {
                        // pdftotext gives the ligatures the printer drew (ff, fi, fl) as one character each,
                        // which Mono's Normalize keeps: they are read as their letters.
                        text = CommonTests.Run("pdftotext", "-layout \"" + pdf + "\" -").Replace("\uFB00", "ff").Replace("\uFB01", "fi").Replace("\uFB02", "fl");
                    }
                }
            }
            return text;
        }

        [Fact]
        public void TemperatureGraph_Print_WritesThePrintHeader()
        {
            using (Reports_GraphView graph = new Reports_GraphView(null, Enumerations.GraphType.Temperature))
            {
                graph.Show();
                Answering(() => graph.PrintGraph(true), Ok);
            }
            // "File Name" as the graph writes it (the text view writes "File name").
            Assert.Matches(@"File Name:\s+unit\.dcx", Printed("File Name:"));
        }

        /// <summary>
        /// The graph's preview prints through its print button, and File > Print after it prints
        /// again.
        /// </summary>
        [Fact]
        public void TemperatureGraph_PrintFromPreview_ThenPrint_WritesBoth()
        {
            using (Reports_GraphView graph = new Reports_GraphView(null, Enumerations.GraphType.Temperature))
            {
                graph.Show();
                // After the PDFs of the tests before.
                start = DateTime.Now;
                Answering(() => graph.PrintGraph(false), dialog =>
                {
                    PreviewPrintButton(dialog);
                    dialog.Close();
                    return true;
                });
                Assert.Matches(@"File Name:\s+unit\.dcx", Printed("File Name:"));
                start = DateTime.Now;
                Answering(() => graph.PrintGraph(true), Ok);
            }
            Assert.Matches(@"File Name:\s+unit\.dcx", Printed("File Name:"));
        }

        [Fact]
        public void TextView_Print_WritesTheReadings()
        {
            using (Reports_TextView view = new Reports_TextView(Enumerations.TextViewType.SensorAndEvents, null))
            {
                view.Show();
                Answering(() => view.PrintText(true, true), Ok);
            }
            Assert.Contains("08:15   Supply Air: -1", Printed("Supply Air: -1"));
        }

        /// <summary>
        /// A day's readings print on as many pages as they take, each with its footer, to the last
        /// row, in °C.
        /// </summary>
        [Fact]
        public void TextView_PrintOfADay_WritesTheLastRowAndEachFooter()
        {
            // Readings every 5 minutes from 8:40 to 23:55.
            ReportViewTests.Open(folder, Enumerable.Range(8, 184).Select(i => ReportViewTests.Sensors(5 * i, 3.0, 2.5)).ToArray());
            using (Reports_TextView view = new Reports_TextView(Enumerations.TextViewType.SensorAndEvents, null))
            {
                view.Show();
                Answering(() => view.PrintText(true, true), Ok);
            }
            string text = Printed("23:55   Supply Air: 2.5 °C");
            Assert.Contains("23:55   Supply Air: 2.5 °C", text);
            string[] pages = text.Split('\f').Where(page => page.Trim().Length > 0).ToArray();
            Assert.True(pages.Length > 2, pages.Length + " pages");
            Assert.All(pages, page => Assert.Contains("Carrier sellenix truck reports", page));
        }

        /// <summary>
        /// A two-day print started from its preview heads its page with the day of its rows (the
        /// preview reached the second day).
        /// </summary>
        [Fact]
        public void TextView_PrintFromPreview_HeadsThePageWithItsDay()
        {
            ReportViewTests.Open(folder, ReportViewTests.Sensors(24 * 60, 3.0, 2.5));
            using (Reports_TextView view = new Reports_TextView(Enumerations.TextViewType.SensorAndEvents, null))
            {
                view.Show();
                // The preview's print button once the preview has drawn its pages and rewound the
                // print file (a pass runs DoEvents between pages), clicked after this tick; then the
                // print dialog's OK.
                Answering(() => view.PrintText(false, true), dialog =>
                {
                    if (!(dialog is PrintPreviewDialog))
                        return Ok(dialog);
                    if (!ReportViewTests.Field<bool>(view, "PreviewDone") || ReportViewTests.Field<StreamReader>(view, "fileToPrint").BaseStream.Position != 0)
                        return false;
                    dialog.BeginInvoke(new MethodInvoker(() => PreviewPrintButton(dialog)));
                    return true;
                });
            }
            Assert.Matches(@"Sensors and Events for 0?3-0?4-2024[\s\S]*New Day: 03-05-2024", Printed("New Day: 03-05-2024"));
        }

        private static void PreviewPrintButton(Form dialog)
        {
            ToolBar toolBar = dialog.Controls.OfType<ToolBar>().First();
            typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(toolBar, new object[] { new ToolBarButtonClickEventArgs(toolBar.Buttons[0]) });
        }

        /// <summary>
        /// A preview after a print (of the same view) draws its pages and prints nothing; the print
        /// file is removed after it.
        /// </summary>
        [Fact]
        public void TextView_PrintPreview_AfterAPrint_DrawsThePages()
        {
            using (Reports_TextView view = new Reports_TextView(Enumerations.TextViewType.SensorAndEvents, null))
            {
                view.Show();
                Answering(() => view.PrintText(true, true), Ok);
                Printed("Supply Air");
                Color[] shown = null;
                Answering(() => view.PrintText(false, true), dialog =>
                {
                    PrintPreviewControl preview = dialog.Controls.OfType<PrintPreviewControl>().Single();
                    using (Bitmap image = new Bitmap(preview.Width, preview.Height))
                    {
                        preview.DrawToBitmap(image, new Rectangle(Point.Empty, preview.Size));
                        shown = new[] { image.GetPixel(preview.Width / 2, preview.Height / 4), image.GetPixel(5, 5) };
                    }
                    dialog.Close();
                    return true;
                });
                // A white page in the middle, on the preview's grey.
                Assert.Equal(Color.White.ToArgb(), shown[0].ToArgb());
                Assert.NotEqual(Color.White.ToArgb(), shown[1].ToArgb());
                Assert.False(File.Exists(Path.Combine(folder, "Temp", "tempPrintFile.txt")));
            }
        }

        /// <summary>The tabular view's preview of the whole file prints the table from its print button.</summary>
        [Fact]
        public void TabularView_PrintPreview_PrintsFromItsButton()
        {
            Assert.Matches(@"08:15\s+2\.0\s+4\.0\s+-1\.0", PrintedFromPreview(true));
        }

        /// <summary>The preview of the current date, the first day of two, prints that day's rows only.</summary>
        [Fact]
        public void TabularView_PrintPreviewOfCurrentDate_PrintsThatDay()
        {
            ReportViewTests.Open(folder, ReportViewTests.Sensors(1450, 7.5, 8.5));
            string text = PrintedFromPreview(false);
            Assert.Matches(@"08:15\s+2\.0\s+4\.0\s+-1\.0", text);
            Assert.DoesNotContain("7.5", text);
        }

        /// <summary>What the tabular view's preview (of the whole file or the current date) prints from its print button.</summary>
        private string PrintedFromPreview(bool entireFile)
        {
            bool printed = false;
            // As File > Print Preview sets it.
            Members.PrintMode = Renritia.Common.Enumerations.Printing.PrintPreview;
            using (Reports_TabularEventsSensors view = new Reports_TabularEventsSensors(null))
            {
                view.Show();
                // The preview's print button, the print dialog's OK, then the preview is closed.
                Answering(() => view.ShowPrintPreview(entireFile), dialog =>
                {
                    if (dialog.GetType().Name == "DialogForm")
                        return printed = Ok(dialog);
                    ToolStrip bar = dialog.Controls[0].Controls.OfType<ToolStrip>().SingleOrDefault();
                    if (printed || bar == null)
                        dialog.Close();
                    else
                        dialog.BeginInvoke(new MethodInvoker(bar.Items[0].PerformClick));
                    return printed || bar == null;
                });
            }
            Assert.True(printed, "no print button");
            return Printed(Path.GetFileName(folder));
        }

        /// <summary>
        /// Print IntelliSets of the setup screen, docked as the program docks it, in the print mode
        /// given, with a value changed on the screen: the dialog asks for the report named, and the
        /// windows that follow go to answer.
        /// </summary>
        private static void PrintIntelliSets(Renritia.Common.Enumerations.Printing mode, string report, Func<Form, bool> answer)
        {
            Utilities.gliCurrModelFamily = 1;
            Members.PrintMode = mode;
            // The screen finds no main window above it (BaseForm reports progress to one).
            using (UserControl host = new UserControl())
            using (DockManager dockManager = new DockManager { HostContainerControl = host })
            using (DataMicroprocessorSetup screen = new DataMicroprocessorSetup(Renritia.Common.Enumerations.EnumSetupModes.Intelliset) { TopLevel = false, Dock = DockStyle.Fill })
            {
                ToolWindow window = new ToolWindow();
                window.Controls.Add(screen);
                window.DockManager = dockManager;
                screen.Visible = true;
                window.Text = screen.Text;
                window.Key = "CreateEditDotSetFile";
                window.DockTo(dockManager, DockOperationType.FloatAsTabbedDocument);
                host.CreateControl();
                SetupScreenTests.Cell(SetupScreenTests.Field<DataGridView>(screen, "dgvConfiguration"), "Setpoint").Value = "7.25";
                screen.GetDataGrid();

                Answering(() => new PrintIntellisetDialog(dockManager).ShowDialog(), dialog =>
                {
                    if (!(dialog is PrintIntellisetDialog))
                        return answer(dialog);
                    ((RadioButton)typeof(PrintIntellisetDialog).GetField(report, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Checked = true;
                    // Clicked after this tick: Mono's timer doesn't tick again during its handler.
                    dialog.BeginInvoke(new MethodInvoker(((Button)typeof(PrintIntellisetDialog).GetField("btnOk", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick));
                    return true;
                });
            }
        }

        /// <summary>
        /// The report of the current IntelliSet, with a value changed on the screen, and the dealer
        /// worksheet reach the printer to their last row (the custom messages).
        /// </summary>
        [Theory]
        [InlineData("rbCurrentIntelliSet", "Current IntelliSet", @"Setpoint\s+7\.25")]
        [InlineData("rbDealerWorksheet", "Dealer worksheet", @"\*\s+Setpoint")]
        public void SetupReport_PrintIntelliSets_WritesTheSettings(string report, string title, string setting)
        {
            bool printed = false;
            // The print dialog's OK, then the report viewer is closed.
            PrintIntelliSets(Renritia.Common.Enumerations.Printing.Print, report, dialog =>
            {
                if (dialog.GetType().Name == "DialogForm")
                    printed = Ok(dialog);
                else if (dialog is ReportViewer && printed)
                    dialog.Close();
                else
                    return false;
                return true;
            });
            string text = Printed(title);
            Assert.Matches(setting, text);
            Assert.Contains("Message number", text);
        }

        /// <summary>
        /// The blank worksheet and the current set file worksheet of the maintenance setup (File >
        /// Print on the Maintenance screen, Maintenance File) print the maintenance settings of each
        /// section: the defrost interval, made a maintenance setting of the model here, under Functional.
        /// </summary>
        [Theory]
        [InlineData(0, "Blank Worksheet for Maintenance")]
        [InlineData(1, "Worksheet for Maintenance File")]
        public void MaintenanceWorksheet_PrintsTheFunctionalSettings(int format, string title)
        {
            Assert.Matches(@"Functional\s+Parameter.*\s+Defrost interval", MaintenanceWorksheet(format, title, e => { }));
        }

        /// <summary>
        /// An Hours setting of the maintenance file prints its range (kept in minutes) in hours.
        /// </summary>
        [Fact]
        public void MaintenanceWorksheet_PrintsAnHoursRangeInHours()
        {
            Assert.Matches(@"Defrost interval\s+1 Hours To 12 Hours", MaintenanceWorksheet(1, "Worksheet for Maintenance File", e =>
            {
                e.Unit = "Hours";
                e.MinValue = "60";
                e.MaxValue = "720";
            }));
        }

        /// <summary>
        /// The maintenance worksheet in the format given, printed with the defrost interval made a
        /// maintenance setting of the model and changed as given.
        /// </summary>
        private string MaintenanceWorksheet(int format, string title, Action<ISectionElement> change)
        {
            Utilities.gliCurrModelFamily = 1;
            Members.PrintMode = Renritia.Common.Enumerations.Printing.Print;
            using (UserControl host = new UserControl())
            using (DockManager dockManager = new DockManager { HostContainerControl = host })
            using (DataMicroprocessorSetup screen = new DataMicroprocessorSetup(Renritia.Common.Enumerations.EnumSetupModes.Maintenance) { TopLevel = false, Dock = DockStyle.Fill })
            {
                ToolWindow window = new ToolWindow();
                window.Controls.Add(screen);
                window.DockManager = dockManager;
                screen.Visible = true;
                window.Key = "CreateEditDotSetFile";
                window.DockTo(dockManager, DockOperationType.FloatAsTabbedDocument);
                host.CreateControl();
                UIManager.ToolWindowString = window.Key;
                ISectionElement defrostInterval = ((ISection)screen.iSections[Renritia.Common.Enumerations.SectionName.Functional]).GetSectionElements().Single(e => e.Name == "DefrostInterval");
                defrostInterval.Maintenance = true;
                change(defrostInterval);

                // The print engine as the printing dialog starts it: maintenance (2), the format.
                object engine = Activator.CreateInstance(typeof(DataMicroprocessorSetup).Assembly.GetType("Renritia.UI.PrintEngine"), true);
                Answering(() => engine.GetType().GetMethod("ShowPriview").Invoke(engine, new object[] { dockManager, 2, format, false }),
                    dialog => dialog.GetType().Name == "DialogForm" && Ok(dialog));
            }
            return Printed(title);
        }

        /// <summary>
        /// The preview of Print IntelliSets, its text selected and scrolled to the right (in a
        /// narrow window), closes without a fault.
        /// </summary>
        [Fact]
        public void SetupReport_PreviewSelectedAndScrolledRight_Closes()
        {
            Exception failure = null;
            ThreadExceptionEventHandler record = (sender, e) => failure = e.Exception;
            Application.ThreadException += record;
            PrintIntelliSets(Renritia.Common.Enumerations.Printing.PrintPreview, "rbCurrentIntelliSet", dialog =>
            {
                if (!(dialog is ReportViewer))
                    return false;
                TextBox text = dialog.Controls[0].Controls.OfType<TextBox>().Single();
                dialog.Width = 200;
                text.Focus();
                text.Select(0, 60);
                // Mono's TextBox keeps its scroll bar to itself.
                ScrollBar bar = (ScrollBar)typeof(TextBoxBase).GetField("hscroll", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(text);
                bar.Value = bar.Maximum - bar.LargeChange;
                dialog.Close();
                // A close that failed leaves it open.
                if (dialog.Visible)
                    dialog.Dispose();
                return true;
            });
            Application.ThreadException -= record;
            Assert.Null(failure);
        }
    }
}
