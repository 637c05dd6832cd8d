using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Document;
using Renritia.UI;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Xunit;
using Enumerations = Renritia.Document.Enumerations;
using Utilities = Renritia.Common.Utilities;

namespace Renritia.Tests
{
    /// <summary>
    /// The report views of an opened .dcx (007): the temperature graph, the text views and the
    /// tabular view, each built by the program's own view code from a small file made here.
    /// </summary>
    [Collection("Common folder")]
    public class ReportViewTests : IDisposable
    {
        private static readonly DateTime Start = new DateTime(2024, 3, 4, 8, 0, 0);
        private readonly string folder;

        public ReportViewTests()
        {
            folder = CommonFolder.Create("ReportViewTests");
            Members.TemperatureUnit = Renritia.Common.Enumerations.Temperature.CELSIUS;
            Open(folder);
        }

        public void Dispose()
        {
            Members.TemperatureUnit = Renritia.Common.Enumerations.Temperature.CELSIUS;
            CData.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>An advanced controller record: field id, seconds since 1970, length, payload.</summary>
        private static byte[] Record(byte fieldId, int minutes, params byte[] payload)
        {
            List<byte> record = new List<byte> { fieldId };
            record.AddRange(BitConverter.GetBytes((uint)(Start.AddMinutes(minutes) - new DateTime(1970, 1, 1)).TotalSeconds));
            record.Add((byte)payload.Length);
            record.AddRange(payload);
            return record.ToArray();
        }

        /// <summary>Return and supply air in 1/32 degrees C.</summary>
        internal static byte[] Sensors(int minutes, double returnAir, double supplyAir)
        {
            return Record(254, minutes, new byte[] { 1 }.Concat(BitConverter.GetBytes((short)(returnAir * 32)))
                .Concat(new byte[] { 2 }).Concat(BitConverter.GetBytes((short)(supplyAir * 32))).ToArray());
        }

        /// <summary>
        /// Power up at 8:00 (model, 5 minute interval, set point 2.0 °C), readings every 5 to 15
        /// minutes, the door opened at 8:10 and closed at 8:25, then the records given; opened as
        /// the program does.
        /// </summary>
        internal static void Open(string folder, params byte[][] more)
        {
            byte[] powerUp = new byte[52];
            Encoding.ASCII.GetBytes("NDP33LN6FBZ").CopyTo(powerUp, 39);
            powerUp[51] = 1;
            powerUp[13] = 64;
            string path = Path.Combine(folder, "unit.dcx");
            File.WriteAllBytes(path, new[] { Record(0, 0, powerUp), Sensors(5, 2.5, 3.0), Record(17, 10, 0), Sensors(15, 4.0, -1.0),
                Sensors(25, 3.5, 1.5), Record(17, 25, 1), Sensors(35, 3.0, 2.0) }.Concat(more).SelectMany(r => r).ToArray());

            XDCXData data = new XDCXData();
            XDCXConverter converter = new XDCXConverter();
            converter.InitializeDCXFile(path, string.Empty);
            CData.Initialize(ref data);
            CData.DateFilter.SetAllDateFilter();
            converter.ConvertDCXtoXMLDCX(ref data);
        }

        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static Reports_GraphView TemperatureGraph()
        {
            Members.TemperatureUnit = Renritia.Common.Enumerations.Temperature.FAHRENHEIT;
            Reports_GraphView graph = new Reports_GraphView(null, Enumerations.GraphType.Temperature);
            graph.Show();
            return graph;
        }

        [Fact]
        public void TemperatureGraph_AutoScale_SpansTheLinesInTheChosenUnit()
        {
            using (Reports_GraphView graph = TemperatureGraph())
            {
                Axis left = Field<TChart>(graph, "tChart1").Axes.Left;
                // -1.0 °C and 4.0 °C are 30.2 °F and 39.2 °F.
                Assert.True(left.Minimum < 30.2 && left.Maximum > 39.2, left.Minimum + ".." + left.Maximum);
            }
        }

        [Fact]
        public void TemperatureGraph_SetPoint_IsDrawnInTheChosenUnit()
        {
            using (Reports_GraphView graph = TemperatureGraph())
            {
                // 2.0 °C is 35.6 °F.
                FastLine setPoint = Field<List<FastLine>>(graph, "LineSPObj")[0];
                Assert.Contains(35.6, setPoint.YValues.Value.Take(setPoint.Count).Select(v => Math.Round(v, 1)));
            }
        }

        [Fact]
        public void TemperatureGraph_TimeAxis_ReadsTheDatesInTheChosenFormat()
        {
            using (Reports_GraphView graph = TemperatureGraph())
            {
                // The first label of the bottom axis as the chart draws it, with the program's default month first.
                Axis bottom = Field<TChart>(graph, "tChart1").Axes.Bottom;
                double first = ((List<double>)typeof(Axis).GetMethod("LabelValues", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bottom, new object[] { 600 }))[0];
                string label = (string)typeof(Axis).GetMethod("LabelText", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bottom, new object[] { first });
                Assert.Equal("03-04-2024\n08:00", label);
            }
        }

        [Fact]
        public void TemperatureGraph_UserScale_KeepsLowAtTheBottom()
        {
            using (Reports_GraphView graph = TemperatureGraph())
            {
                graph.YAutoScale = false;
                graph.YUserScale = true;
                graph.YUpperLimit = 50;
                graph.YLowerLimit = 20;
                typeof(Reports_GraphView).GetMethod("SetYUserScale", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(graph, null);

                Axis left = Field<TChart>(graph, "tChart1").Axes.Left;
                Assert.Equal(20, left.Minimum);
                Assert.Equal(50, left.Maximum);
            }
        }

        /// <summary>
        /// The temperature graph of a three-day file, in a window of the main window, under the
        /// entire-file filter (24 hours a window): its scroll bar's right arrow, raised as a click
        /// raises it under Mono, moves the chart two hours forward and the left arrow moves it back.
        /// </summary>
        [Fact]
        public void TemperatureGraph_ScrollArrows_MoveTheChart()
        {
            Open(folder, Sensors(1450, 7.5, 8.5), Sensors(2900, 9.5, 10.5));
            MainForm main = (MainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MainForm));
            typeof(MainForm).GetField("dockManager", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, new ActiproSoftware.UIStudio.Dock.DockManager());
            using (Reports_GraphView graph = new Reports_GraphView(main, Enumerations.GraphType.Temperature))
            {
                // The main window's tabbed window that the graph's scroll handler activates.
                new ActiproSoftware.UIStudio.Dock.ToolWindow { Key = "Temperature", DockManager = main.DockManager };
                graph.Show();
                Axis bottom = Field<TChart>(graph, "tChart1").Axes.Bottom;
                List<double> hours = new List<double>();
                foreach (string arrow in new[] { "SmallIncrement", "SmallDecrement" })
                {
                    typeof(ScrollBar).GetMethod(arrow, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<HScrollBar>(graph, "hScrollBar"), null);
                    hours.Add(Math.Round((DateTime.FromOADate(bottom.Minimum) - Start).TotalHours, 2));
                }
                Assert.Equal(new[] { 2.0, 0.0 }, hours);
            }
        }

        /// <summary>
        /// The legend properties of the voltage graph, of a file with battery voltage readings,
        /// load the battery voltage's line: its style and width as the default filter gives them.
        /// </summary>
        [Fact]
        public void VoltageGraph_LegendProperties_LoadTheBatteryVoltageLine()
        {
            Open(folder, Record(254, 40, new byte[] { 3 }.Concat(BitConverter.GetBytes((short)(12.5 * 32))).ToArray()));
            using (Reports_LegendProperties properties = new Reports_LegendProperties(null, Enumerations.GraphType.Voltage.ToString()))
            {
                properties.Show();
                Assert.Equal("BV", Field<ComboBox>(properties, "comboBxSeries").Text);
                Assert.Equal("Solid", Field<ComboBox>(properties, "comboBxLineStyle").SelectedItem);
                Assert.Equal("1", Field<ComboBox>(properties, "comboBxLineWidth").SelectedItem);
            }
        }

        /// <summary>
        /// The range dialog of the text view names the date format that its dates are shown in,
        /// day first and month first.
        /// </summary>
        [Fact]
        public void TextView_RangeSelect_NamesTheFormatOfItsDates()
        {
            List<string> shown = new List<string>();
            using (Reports_TextView view = new Reports_TextView(Enumerations.TextViewType.SensorAndEvents, null))
            {
                view.Show();
                try
                {
                    foreach (Renritia.Common.Enumerations.Date unit in new[] { Renritia.Common.Enumerations.Date.DDMMYYYY, Renritia.Common.Enumerations.Date.MMDDYYYY })
                    {
                        Members.DateUnit = unit;
                        using (Reports_RangeSelect range = new Reports_RangeSelect(view, null, false))
                        {
                            range.Show();
                            shown.Add(Field<Label>(range, "lblCurrentDate").Text + " " + Field<Label>(range, "lblDtFormat").Text);
                        }
                    }
                }
                finally
                {
                    Members.DateUnit = Renritia.Common.Enumerations.Date.MMDDYYYY;
                }
            }
            Assert.Equal(new[] { "04-03-2024 " + Renritia.Common.Resources.ControlResource.DataRecMonitor_lblDateFormatDDMM,
                "03-04-2024 " + Renritia.Common.Resources.ControlResource.DataRecMonitor_lblDateFormatMMDD }, shown);
        }

        private static List<string> TextViewLines(Enumerations.TextViewType type)
        {
            using (Reports_TextView view = new Reports_TextView(type, null))
            {
                view.Show();
                DataGridView grid = Field<DataGridView>(view, "dgvTextView");
                return grid.Rows.Cast<DataGridViewRow>().Select(row => Convert.ToString(row.Cells["dgvTextViewValue"].Value)).ToList();
            }
        }

        [Fact]
        public void TextViews_ListThePowerUp()
        {
            foreach (Enumerations.TextViewType type in new[] { Enumerations.TextViewType.SensorAndEvents, Enumerations.TextViewType.Events })
            {
                List<string> lines = TextViewLines(type);
                Assert.True(lines.Any(l => l.StartsWith("08:00") && l.Contains("Setpoint")) && lines.Any(l => l.Contains("NDP33LN6FBZ")), type + ": " + string.Join(" | ", lines));
                Assert.Contains(lines, l => l.StartsWith("08:10") && l.Contains("Door Open"));
            }
        }

        /// <summary>A Standard 32 (data link) .dcx opened by the open dialog's loader: its text view lists its door opening.</summary>
        [Fact]
        public void Standard32Dcx_TextViewListsTheDoorOpening()
        {
            string path = Path.Combine(folder, "standard32.dcx");
            File.WriteAllBytes(path, DocumentTests.DataLinkFile());
            Assert.Equal("Success", ReportOpenTests.Load(path));
            Assert.Contains(TextViewLines(Enumerations.TextViewType.SensorAndEvents), l => l.StartsWith("08:10") && l.Contains("Door Open"));
        }

        [Fact]
        public void TabularView_ShowsTheReadingsAndEvents()
        {
            using (Reports_TabularEventsSensors view = new Reports_TabularEventsSensors(null))
            {
                view.Show();
                DataGridView grid = Field<DataGridView>(view, "dgv_TabEventsSensors");
                List<string> rows = grid.Rows.Cast<DataGridViewRow>()
                    .Select(row => string.Join(";", row.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)))).ToList();
                Assert.Equal("08:00;2.0;;;PU", rows[0]);
                Assert.Equal("08:05;2.0;2.5;3.0;", rows[1]);

                // The values are drawn: the 08:05 row's time cell holds dark text pixels.
                using (Bitmap image = new Bitmap(grid.Width, grid.Height))
                {
                    grid.DrawToBitmap(image, new Rectangle(Point.Empty, grid.Size));
                    Rectangle cell = grid.GetCellDisplayRectangle(0, 1, false);
                    Assert.Contains(Enumerable.Range(cell.Left, cell.Width).SelectMany(x => Enumerable.Range(cell.Top, cell.Height).Select(y => image.GetPixel(x, y))), c => c.GetBrightness() < 0.4);
                }
            }
        }

        /// <summary>
        /// With every event switched off in the event filter, the tabular view has no Events
        /// column: it lists the readings only, and a row that holds only an event (the door opening
        /// at 08:10) is left out.
        /// </summary>
        [Fact]
        public void TabularView_WithAllEventsOffListsOnlyTheReadings()
        {
            List<int> visible = Enumerable.Range(0, 256).Where(EventFilter.GetEventVisibility).ToList();
            visible.ForEach(id => EventFilter.UpdateEvent(id, false));
            try
            {
                using (Reports_TabularEventsSensors view = new Reports_TabularEventsSensors(null))
                {
                    view.Show();
                    DataGridView grid = Field<DataGridView>(view, "dgv_TabEventsSensors");
                    List<string> rows = grid.Rows.Cast<DataGridViewRow>()
                        .Select(row => string.Join(";", row.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)))).ToList();
                    Assert.False(grid.Columns.Contains("colEvents"));
                    Assert.DoesNotContain(rows, row => row.StartsWith("08:10"));
                    Assert.Contains("08:05;2.0;2.5;3.0", rows);
                }
            }
            finally
            {
                visible.ForEach(id => EventFilter.UpdateEvent(id, true));
            }
        }

        /// <summary>
        /// The tabular view of a three-day file: under the entire-file filter its next day and end
        /// buttons are enabled on the first day; under a range of days 2-3, applied while it is open
        /// or before it opens, it shows day 2.
        /// </summary>
        [Fact]
        public void TabularView_DayButtonsKeepToTheDateFilter()
        {
            Open(folder, Sensors(1450, 7.5, 8.5), Sensors(2900, 9.5, 10.5));
            using (Reports_TabularEventsSensors view = new Reports_TabularEventsSensors(null))
            {
                view.Show();
                Assert.True(Field<ToolStripButton>(view, "tsbRight").Enabled && Field<ToolStripButton>(view, "tsbEndDate").Enabled);
                // The range applied while the view is open turns it to the range's first day.
                CData.DateFilter.SetDateFilter(CData.VirtDateList[1], CData.EndDate, Enumerations.DateFilterType.DateRange);
                view.UpdateView();
                Assert.Equal("03-05-2024", Field<ToolStripTextBox>(view, "tsbCurrentDate").Text);
            }
            using (Reports_TabularEventsSensors view = new Reports_TabularEventsSensors(null))
            {
                view.Show();
                Assert.Equal("03-05-2024", Field<ToolStripTextBox>(view, "tsbCurrentDate").Text);
            }
        }
    }
}
