using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Renritia.Document;
using Renritia.UI;
using Steema.TeeChart.Styles;
using Xunit;
using static Renritia.Tests.ReportOpenTests;
using Enumerations = Renritia.Document.Enumerations;

namespace Renritia.Tests
{
    /// <summary>
    /// Report views of .zdx and ZAX files and of the screens around them (003, 007): each file is
    /// made here in the layouts of ReportOpenTests and read by the program's own loader and views.
    /// </summary>
    [Collection("Common folder")]
    public class ReportFaultTests : IDisposable
    {
        private static readonly DateTime Start = new DateTime(2024, 3, 4, 8, 0, 0);
        private readonly string folder;

        public ReportFaultTests()
        {
            folder = CommonFolder.Create("ReportFaultTests");
            new ZenithCacheZAX().Flush();
        }

        public void Dispose()
        {
            CData.Dispose();
            CDataZAX.Dispose();
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        private string Write(string name, params byte[][] parts)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, parts.SelectMany(p => p).ToArray());
            return path;
        }

        /// <summary>A .zdx: power up at 8:00, readings at 8:05 and 8:20, the door opened at 8:10.</summary>
        private string ZdxFile()
        {
            string header = "Filename:unit.zdx\nExtraction Time:24/03/04 10:00\nExtraction Method:USB\nExtraction Type:All Data\n" +
                "Micro Software Revision:01.02.03\nComment:" + new string('-', 120) + "\n\0";
            return Write("unit.zdx", Encoding.ASCII.GetBytes(header), ZaxRecord(0, Start, PowerUp("NDL233N0AFA")),
                ZaxRecord(254, Start.AddMinutes(5), Raw(2.5, 3.0)), ZaxRecord(17, Start.AddMinutes(10), 0),
                ZaxRecord(254, Start.AddMinutes(20), Raw(4.5, 5.0)));
        }

        /// <summary>A .dcx: power up at 8:00, a reading at 8:05, the door opened at 8:10.</summary>
        private string DcxFile()
        {
            byte[] sensors = new byte[] { 1 }.Concat(Raw(-7.5, 0).Take(2)).Concat(new byte[] { 2 }).Concat(Raw(3.0, 0).Take(2)).ToArray();
            return Write("unit.dcx", DcxRecord(0, Start, DcxPowerUp("NDP33LN6FBZ")), DcxRecord(254, Start.AddMinutes(5), sensors),
                DcxRecord(17, Start.AddMinutes(10), 0));
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// A .zdx holding no record (a text, or a download cut after its header) is refused by the
        /// loader of the open dialog with the code's own invalid-file message.
        /// </summary>
        [Fact]
        public void ZdxFileWithNoRecord_IsRefusedAsAnInvalidDataFile()
        {
            byte[] zdx = File.ReadAllBytes(ZdxFile());
            foreach (string path in new[] { Write("notes.zdx", Encoding.ASCII.GetBytes("These are notes, not a download of a unit.")),
                Write("cut.zdx", zdx.Take(Array.IndexOf(zdx, (byte)'#')).ToArray()) })
            {
                Thread loader = new Thread(() => Load(path));
                loader.Start();
                Assert.Equal(new[] { "Invalid Data File" }, new StartDriver().Answer(30));
                loader.Join();
            }
        }

        /// <summary>A .zdx's temperature graph draws its set point (2.0 °C) as the SP1 line of the legend.</summary>
        [Fact]
        public void ZdxFile_TemperatureGraphDrawsTheSetPoint()
        {
            Assert.Equal("Success", Load(ZdxFile()));
            using (Reports_GraphView graph = new Reports_GraphView(null, Enumerations.GraphType.Temperature))
            {
                graph.Show();
                FastLine setPoint = Field<List<FastLine>>(graph, "LineSPObj").Single();
                Assert.Equal("SP1", setPoint.Title);
                Assert.True(setPoint.ShowInLegend);
                Assert.Contains(2.0, setPoint.YValues.Value.Take(setPoint.Count));
            }
        }

        /// <summary>A .zdx's Sensor &amp; Events table has its readings, the SP1 column and the events.</summary>
        [Fact]
        public void ZdxFile_TabularViewShowsReadingsSetPointAndEvents()
        {
            Assert.Equal("Success", Load(ZdxFile()));
            using (Reports_TabularEventsSensors view = new Reports_TabularEventsSensors(null))
            {
                view.Show();
                DataGridView grid = Field<DataGridView>(view, "dgv_TabEventsSensors");
                Assert.Equal(new[] { "Time column", "SP1", "RA", "SA", "Events" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText.Split('\n')[0]));
                Assert.Equal(new[] { "08:00;2.0;;;PU", "08:05;2.0;2.5;3.0;", "08:10;2.0;;;DR", "08:20;2.0;4.5;5.0;" },
                    grid.Rows.Cast<DataGridViewRow>().Select(row => string.Join(";", row.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)))));
            }
        }

        /// <summary>
        /// ZAX (15-minute logging) with an 80-minute gap: each row of the tabular view holds the
        /// IO dump or alarm of its own time, before and after the gap.
        /// </summary>
        [Fact]
        public void ZaxFile_RowsAfterAGapHoldTheirOwnRecords()
        {
            Func<int, double, byte[]> dump = (minutes, returnAir) => ZaxRecord(66, Start.AddMinutes(minutes), new byte[] { 1, 2, 3 }.Concat(Raw(returnAir, 1.0)).ToArray());
            string path = Write("unit.zax", Encoding.ASCII.GetBytes("ZAX\n"), ZaxRecord(0, Start, PowerUp("NDL233N0AFA")),
                dump(5, 2.5), ZaxRecord(8, Start.AddMinutes(10), 2), dump(90, 4.0), ZaxRecord(8, Start.AddMinutes(95), 2), dump(105, 5.0));
            XDCXData data = new XDCXData();
            XDCXConverter converter = new XDCXConverter();
            converter.InitializeDCXFile(path, string.Empty);
            CDataZAX.Initialize(ref data);
            CDataZAX.DateFilter.SetAllDateFilter();
            converter.ConvertDCXtoXMLDCX(ref data);

            new Reports_ZAX(null).UpdateView();

            Assert.Equal(new[] { "08:00;;", "08:05;2.5;IO Dump", "08:10;;Low Engine Oil Pressure", "09:30;4.0;IO Dump", "09:35;;Low Engine Oil Pressure", "09:45;5.0;IO Dump" },
                CDataZAX.TabularViewTable.Rows.Cast<DataRow>().Select(row => row["Time"] + ";" + row["RA\n(°C)\n(AI)"] + ";" + row["Alarm/Description"]));
        }

        /// <summary>
        /// Search > Sensor lists the temperature sensors of the file, though another screen left
        /// the sensor walk part way (or the filter changed since).
        /// </summary>
        [Fact]
        public void SensorSearch_ListsEveryTemperatureSensor()
        {
            Assert.Equal("Success", Load(DcxFile()));
            MainForm main = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
            typeof(MainForm).GetField("dockManager", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, new ActiproSoftware.UIStudio.Dock.DockManager());
            using (Reports_Search search = new Reports_Search(main))
            {
                search.Show();
                MethodInfo sensorLink = typeof(Reports_Search).GetMethod("lnklSensor_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic);
                strSensors sensor;
                foreach (bool filterChanged in new[] { false, true })
                {
                    SensorFilter.GetNextEnableSensor(Enumerations.GraphType.AllSensors, out sensor);
                    if (filterChanged)
                        SensorFilter.SetSensorEnabled("Return Air", true);
                    sensorLink.Invoke(search, new object[] { null, null });
                    Assert.Equal(new object[] { "Return Air", "Supply Air" }, Field<ComboBox>(search, "cbSensors").Items.Cast<object>());
                }
            }
        }

        /// <summary>
        /// The Current Date and File Path boxes of the text view and of the tabular view are as
        /// wide as the texts they show.
        /// </summary>
        [Fact]
        public void ReportViews_ShowTheCurrentDateAndFilePath()
        {
            string path = DcxFile();
            Assert.Equal("Success", Load(path));
            foreach (BaseForm view in new BaseForm[] { new Reports_TextView(Enumerations.TextViewType.SensorAndEvents, null), new Reports_TabularEventsSensors(null) })
            {
                using (view)
                {
                    view.Show();
                    Application.DoEvents();
                    foreach (ToolStripTextBox box in new[] { Field<ToolStripTextBox>(view, "tsbCurrentDate"), Field<ToolStripTextBox>(view, "tsbFilePath") })
                    {
                        Assert.Equal(box.Name == "tsbFilePath" ? path : "03-04-2024", box.Text);
                        Assert.True(box.TextBox.Width >= TextRenderer.MeasureText(box.Text, box.Font).Width, view.Name + "." + box.Name + " is " + box.TextBox.Width + " wide");
                    }
                }
            }
        }
    }
}
