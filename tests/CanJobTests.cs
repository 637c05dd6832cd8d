/*
 * Tests that drive the program's CAN screens against a scripted unit and check what they show and
 * send: reefer setup live, commands, Supra pre-inspection, microprocessor information, micro
 * hours, the monitors, data download, module versions and the software upgrade check. Each
 * scripted line pairs a request frame with the reply frames the unit gives, and tests append their
 * own lines to TestUnit.FileName. After a send, a test reads that file back to see that the reply
 * now carries the sent value. Screens are reached through private fields and handlers by
 * reflection, and Answering confirms the message boxes and dialogs a handler opens, so the test is
 * not left waiting on a modal window. xUnit makes a new instance for each test, so each test gets
 * its own folder, databases and unit, and Dispose removes them.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Renritia.CANManager;
using Renritia.Common;
using Renritia.DataLink;
using Renritia.UI;
using Xunit;
using CData = Renritia.Document.CData;
using DateFilter = Renritia.Document.DateFilter;
using Field = Renritia.Document.Field;
using XDCXConverter = Renritia.Document.XDCXConverter;
using XDCXData = Renritia.Document.XDCXData;

namespace Renritia.Tests
{
    /// <summary>
    /// The live jobs of a CAN unit (NDL233N0AFA on the Kvaser adapter, the unit file, see README)
    /// through the program's own screens: the controller hands their sections to the CAN section
    /// mapper.
    /// </summary>
    [Collection("Common folder")]
    public class CanJobTests : IDisposable
    {
        /// <summary>
        /// Flags for every reflective lookup below, because the screens' grids, buttons and
        /// handlers are private instance members.
        /// </summary>
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        /// <summary>
        /// Created per test instance and deleted with everything in it by Dispose; downloads and
        /// the software package are written here.
        /// </summary>
        private readonly string folder = CommonFolder.Create("CanJobTests");
        private readonly TestUnit unit;

        /// <summary>
        /// The wait-window cancel flag is static, so it is cleared here so that a cancel set by an
        /// earlier test does not carry into this one.
        /// </summary>
        public CanJobTests()
        {
            CommonFolder.CreateDatabases(folder, "RenritiaAudits");
            Utilities.glblnIsWaitWindowCancelled = false;
            // One request and its reply per string; several reply frames are separated by ";", and
            // tests add lines for requests that only they make.
            unit = new TestUnit(Enumerations.ConnectionType.CAN,
                "can 1320EBAA 30 0F 00 = 12BA83AA EE",
                "can 20E950 02 00 = 23A8150 02 00 1C 00 00 00 01",
                "can 20E950 04 00 = 23A8150 04 02 0B 05",
                "can 20E950 06 00 = 23A8150 06 00 01 \"REEFE\" ; 23A8150 06 00 02 \"R-042\"",
                "can 20E950 06 01 01 > 23A8150 06 00 01",
                "can 20E950 06 01 02 > 23A8150 06 00 02",
                "can 20E950 01 00 08 00 = 23A8150 01 00 08 00 02",
                "can 20E950 01 01 08 00 = 23A8150 01 01 08 00 00 00 C8 C1",
                "can 20E950 01 01 08 01 > 23A8150 01 01 08 00",
                "can 20E950 01 02 07 00 = 23A8150 01 02 07 00 06",
                "can 20E950 01 02 07 01 > 23A8150 01 02 07 00",
                "can 20E950 14 04 = 23A8150 14 04 00 00 00 00 00 00 ; 1408000 06 F3 A3 21 ; 1408000 06 F3 A3 21",
                "can 1320E920 0F 00 00 = 123A8120 0F AC ; 1408000 06 F3 A3 21",
                "can 1320E920 0F 00 00 > 123A8120 0F AC",
                "can 1320E920 09 06 00 = 123A8120 09 06 00 E8 12 00 00",
                "can 1320E920 09 06 03 = 123A8120 09 06 03 F4 01 00 00",
                "can 1320E920 09 07 03 > 123A8120 09 06 03",
                "can 20E950 00 02 00 02 = 23A8150 00 02 00 02 00 00 8C C1",
                "can 20E950 00 02 01 02 = 23A8150 00 02 01 02 00 00 70 C1 ; 1408000 06 F3 A3 21",
                "can 1320E920 05 03 = 123A8120 05 03 00",
                "can 1320E920 05 03 > 123A8120 05 03",
                "can 137EE802 01 01 00 = 133A8002 AC 00 03 0B 05 ; 133A0C02 AC 00 01 02 03 ; 133B8002 AC");
        }

        /// <summary>
        /// The order matters: SQLite connection pools are cleared after CData lets go, so no pooled
        /// connection still holds a database file open when the folder is deleted.
        /// </summary>
        public void Dispose()
        {
            unit.Dispose();
            CData.Dispose();
            SQLiteConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        /// <summary>Runs the action while any message box or send choice that it opens is answered.</summary>
        private static void Answering(Action action)
        {
            // Read by the answering thread with Volatile.Read, and set in the finally block once
            // the action returns or throws.
            bool done = false;
            // Polls every 200 ms; each answer is sent with BeginInvoke so the click runs on the
            // form's own thread, which the modal dialog's message loop keeps pumping while the
            // action waits.
            Thread answer = new Thread(() =>
            {
                while (!Volatile.Read(ref done))
                {
                    Thread.Sleep(200);
                    // A snapshot is taken because closing a form changes Application.OpenForms
                    // while it is being walked.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray().Where(f => f.Visible))
                    {
                        // Message boxes are matched by type name rather than by type, and are
                        // closed by pressing the button whose text is OK.
                        if (form.GetType().Name == "MessageBoxForm")
                            form.BeginInvoke(new MethodInvoker(() => form.Controls.OfType<Button>().First(button => button.Text == "OK").PerformClick()));
                        else if (form is ReferSetupLiveSendAdv)
                            form.BeginInvoke(new MethodInvoker(() => { ((ReferSetupLiveSendAdv)form).cbAllData.Checked = true; ((Button)form.AcceptButton ?? (Button)typeof(ReferSetupLiveSendAdv).GetField("btnOK", Private).GetValue(form)).PerformClick(); }));
                        else if (form is SWUpgradeStatus)
                            form.BeginInvoke(new MethodInvoker(((Button)typeof(SWUpgradeStatus).GetField("btnClose", Private).GetValue(form)).PerformClick));
                    }
                }
            });
            // Background, so it cannot keep the test process alive by itself.
            answer.IsBackground = true;
            answer.Start();
            try
            {
                action();
            }
            finally
            {
                // Ends before the next test's message boxes, which it would answer.
                done = true;
                // Waits for at most one more 200 ms pass, so the thread has stopped before the
                // next test opens its own dialogs.
                answer.Join();
            }
        }

        /// <summary>
        /// The value column is named after the grid plus "Value"; Single throws unless exactly one
        /// value cell carries a ControlTag with that element name.
        /// </summary>
        private static DataGridViewCell Cell(DataMicroprocessorSetup screen, string gridName, string name)
        {
            DataGridView grid = (DataGridView)typeof(DataMicroprocessorSetup).GetField(gridName, Private).GetValue(screen);
            return grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[grid.Name + "Value"]).Single(cell => cell.Tag is ControlTag && ((ControlTag)cell.Tag).Name == name);
        }

        /// <summary>Edits the cell as a user does: the new text, then the screen's check of it.</summary>
        private static void Edit(DataMicroprocessorSetup screen, DataGridViewCell cell, string text)
        {
            // Setting Value from code does not raise CellValidating, so the event arguments are
            // built through their non-public constructor (column, row, text) and the screen's
            // handler is called directly.
            cell.Value = text;
            object args = Activator.CreateInstance(typeof(DataGridViewCellValidatingEventArgs), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { cell.ColumnIndex, cell.RowIndex, text }, null);
            typeof(DataMicroprocessorSetup).GetMethod("dgv_CellValidating", Private).Invoke(screen, new[] { cell.DataGridView, args });
        }

        /// <summary>
        /// Reefer setup live shows the CAN unit's Configuration, Functional and Meters values, refuses values
        /// out of their ranges, and sends changed ones, which the unit keeps (read back by a new
        /// screen).
        /// </summary>
        [Fact]
        public void ReeferSetupLiveShowsAndSendsTheCanUnitsSettings()
        {
            // One Answering call covers both screens, since the send opens the send choice and its
            // confirmation.
            Answering(() =>
            {
                // Show and DoEvents let the form's load run and fill its grids from the unit's
                // replies before the cells are read.
                using (DataMicroprocessorSetup screen = new DataMicroprocessorSetup(Enumerations.EnumSetupModes.Live))
                {
                    screen.Show();
                    Application.DoEvents();
                    Assert.Equal("Door Closed Open", Cell(screen, "dgvConfiguration", "DoorSwitchType").Value);
                    Assert.Equal("-25", Cell(screen, "dgvConfiguration", "MinimumSetpoint").Value);
                    Assert.Equal("6", Cell(screen, "dgvFunctional", "DefrostInterval").Value);
                    Assert.Equal("4840", Cell(screen, "dgvMeters", "EngineHours").Value);
                    Assert.Equal("500", Cell(screen, "dgvMeters", "MaintenanceHourMeter1").Value);
                    // Each grid shows its rows by the group chosen, as a user chooses it.
                    typeof(DataMicroprocessorSetup).GetMethod("tsbConfiguration_Click", Private).Invoke(screen, new[] { typeof(DataMicroprocessorSetup).GetField("tsbOtherSettings", Private).GetValue(screen), EventArgs.Empty });
                    // The group handler is passed the "other settings" button as its sender, and
                    // the MinimumSetpoint row must then be visible.
                    Assert.True(Cell(screen, "dgvConfiguration", "MinimumSetpoint").OwningRow.Visible);
                    // A value out of a setting's range is refused, not kept.
                    Edit(screen, Cell(screen, "dgvConfiguration", "MinimumSetpoint"), "45");
                    // The rejected edit leaves the cell on its earlier value; the same holds for
                    // DefrostInterval with 15 below.
                    Assert.NotEqual("45", Cell(screen, "dgvConfiguration", "MinimumSetpoint").Value);
                    Edit(screen, Cell(screen, "dgvFunctional", "DefrostInterval"), "15");
                    Assert.NotEqual("15", Cell(screen, "dgvFunctional", "DefrostInterval").Value);
                    // Values in range: these two become the changed settings that the send writes.
                    Edit(screen, Cell(screen, "dgvConfiguration", "MinimumSetpoint"), "-20");
                    Edit(screen, Cell(screen, "dgvFunctional", "DefrostInterval"), "8");
                    // Invoked with a null sender; Answering ticks all data in the send choice and
                    // confirms it.
                    typeof(DataMicroprocessorSetup).GetMethod("OnSendButtonClick", Private).Invoke(screen, new object[] { null, EventArgs.Empty });
                }
                // A fresh screen reads the unit again, so the values below come from the unit's
                // updated replies and not from the first screen.
                using (DataMicroprocessorSetup screen = new DataMicroprocessorSetup(Enumerations.EnumSetupModes.Live))
                {
                    screen.Show();
                    Application.DoEvents();
                    Assert.Equal("-20", Cell(screen, "dgvConfiguration", "MinimumSetpoint").Value);
                    Assert.Equal("8", Cell(screen, "dgvFunctional", "DefrostInterval").Value);
                }
            });
        }

        /// <summary>
        /// Set date/time shows the unit's clock and sends the date and time chosen, which the unit
        /// keeps.
        /// </summary>
        [Fact]
        public void SetDateTimeShowsAndSendsTheCanUnitsClock()
        {
            using (Commands commands = new Commands(Document.Enumerations.CommandWindow.SetDateTime))
            {
                // The date shown before any change comes from the unit's clock reply in the
                // script.
                Assert.Equal(new DateTime(2026, 11, 20, 7, 45, 10), (DateTime)typeof(Commands).GetMethod("LoadMicroprocessorDate", Private).Invoke(commands, null));
                ((RadioButton)typeof(Commands).GetField("rdUserTime", Private).GetValue(commands)).Checked = true;
                ((DateTimePicker)typeof(Commands).GetField("dtUserDate", Private).GetValue(commands)).Value = new DateTime(2027, 3, 4);
                ((DateTimePicker)typeof(Commands).GetField("dtUserTime", Private).GetValue(commands)).Value = new DateTime(2027, 3, 4, 9, 30, 0);
                // The set handler shows a confirmation, so it runs under Answering.
                Answering(() => typeof(Commands).GetMethod("btnTimeSet_Click", Private).Invoke(commands, new object[] { null, EventArgs.Empty }));
            }
            // The clock request's reply now ends with the chosen date: day, month and year minus
            // 2000 in hex, so 4 March 2027 appears as 04 03 1B, as in the format at the PC-date
            // check further down.
            Assert.Contains("can 1320E920 0F 00 00 = 123A8120 0F AC 1E 09 04 03 1B ; 1408000 06 F3 A3 21", File.ReadAllLines(TestUnit.FileName));
        }

        /// <summary>
        /// Enter Trip Start/Comment sends a comment, then a trip start, which the unit keeps (the
        /// command's frame with the trip start and the comment's first characters).
        /// </summary>
        [Fact]
        public void EnterTripStartSendsACommentAndATripStart()
        {
            // This request and its reply are not in the constructor's script, so the comment and
            // trip start commands have a line to answer from.
            File.AppendAllLines(TestUnit.FileName, new[] { "can 1320EBAC 30 10 = 1320EBAC 10", "can 1320EBAC 30 10 > 1320EBAC 10" });
            using (Commands commands = new Commands(Document.Enumerations.CommandWindow.EnterTripStart))
            {
                Answering(() => commands.LoadAppropriateForm(Document.Enumerations.CommandWindow.EnterTripStart));
                ((TextBox)typeof(Commands).GetField("txtComment", Private).GetValue(commands)).Text = "DOOR OK";
                Answering(() => typeof(Commands).GetMethod("btnComment_Click", Private).Invoke(commands, new object[] { null, EventArgs.Empty }));
                // Checked before the trip start, because the trip start replaces the reply on the
                // same request line, as the assertion after the using block shows.
                Assert.Contains("can 1320EBAC 30 10 = 1320EBAC 10 09 00 01 \"DOO\"", File.ReadAllLines(TestUnit.FileName));
                Answering(() => typeof(Commands).GetMethod("btnTripStart_Click", Private).Invoke(commands, new object[] { null, EventArgs.Empty }));
            }
            Assert.Contains("can 1320EBAC 30 10 = 1320EBAC 10 01 4*00", File.ReadAllLines(TestUnit.FileName));
        }

        /// <summary>Supra pre-inspection sends the trailer ID typed, which the unit keeps.</summary>
        [Fact]
        public void SupraPreInspectionSendsTheTrailerId()
        {
            using (SupraPreInspection screen = new SupraPreInspection())
            {
                // Called directly instead of showing the form, to load the unit's values into the
                // screen.
                typeof(SupraPreInspection).GetMethod("GetMicroprocessorInformation", Private).Invoke(screen, null);
                TextBox assetId = (TextBox)typeof(SupraPreInspection).GetField("txtAssetID", Private).GetValue(screen);
                // The ten-character ID is joined from the two five-character replies in the
                // script, REEFE and R-042.
                Assert.Equal("REEFER-042", assetId.Text);
                // Ten characters, so the send splits it into the halves REEFE and R0077 that the
                // reply line is checked for.
                assetId.Text = "REEFER0077";
                Answering(() => typeof(SupraPreInspection).GetMethod("btnComissioningSend_Click", Private).Invoke(screen, new object[] { null, EventArgs.Empty }));
            }
            Assert.Contains("can 20E950 06 00 = 23A8150 06 00 01 \"REEFE\" ; 23A8150 06 00 02 \"R0077\"", File.ReadAllLines(TestUnit.FileName));
        }

        /// <summary>
        /// Supra pre-inspection: Remote Temp Sensor 2 or 3, whose list offers both RAT-2 and CURB
        /// RAT, set to RAT-2 offers Return Air 2 for Temp Control, set to CURB RAT Curb Return Air.
        /// </summary>
        [Theory]
        [InlineData("RemoteTempSensor2", "CheckIfRemoteTempSensor2SetToRAT2")]
        [InlineData("RemoteTempSensor3", "CheckIfRemoteTempSensor3SetToRAT2")]
        public void SupraPreInspectionOffersTheReturnAirOfTheRemoteSensor(string sensor, string check)
        {
            using (SupraPreInspection screen = new SupraPreInspection())
            {
                // The screen's context gets an empty control map that TempControlOffered fills and
                // reads.
                FieldInfo field = typeof(SupraPreInspection).GetField("uiContext", Private);
                object context = field.GetValue(screen);
                System.Collections.Generic.Dictionary<string, object> controls = new System.Collections.Generic.Dictionary<string, object>();
                typeof(Context).GetProperty("ControlMapper").SetValue(context, controls);
                // Written back to the field because, if Context is a value type, GetValue hands
                // out a boxed copy and the change would otherwise be lost.
                field.SetValue(screen, context);
                Assert.Equal(SetupScreenTests.RemoteSensorChoices, SetupScreenTests.TempControlOffered(screen, controls, sensor,
                    () => typeof(SupraPreInspection).GetMethod(check, Private).Invoke(screen, null)));
            }
        }

        /// <summary>
        /// Supra pre-inspection's validation runs each row's value-change check on that row: an
        /// hours setting without a range after a count with one.
        /// </summary>
        [Fact]
        public void SupraPreInspectionValidatesEachRowWithItsOwnCheck()
        {
            // The list is static and shared by every test in the class, so it is emptied before
            // this one records into it.
            checkedRows.Clear();
            using (SupraPreInspection screen = new SupraPreInspection())
            using (DataGridView grid = new DataGridView { Name = "dgvFunctional", AllowUserToAddRows = false })
            {
                // Column names follow the screen's pattern of grid name plus Element and Value.
                grid.Columns.Add("dgvFunctionalElement", "Element");
                grid.Columns.Add("dgvFunctionalValue", "Value");
                FieldInfo field = typeof(SupraPreInspection).GetField("uiContext", Private);
                object context = field.GetValue(screen);
                System.Collections.Generic.Dictionary<string, ISectionElement> elements = new System.Collections.Generic.Dictionary<string, ISectionElement>();
                // Replaced with a map holding only the two elements built below.
                typeof(Context).GetProperty("ElementMapper").SetValue(context, elements);
                field.SetValue(screen, context);
                // Count has a 0 to 10 range; Hours has no range, so its minimum and maximum stay
                // null.
                foreach (string[] setting in new[] { new[] { "Count", "System.Int32", "0", "10" }, new[] { "Hours", "Int32_Hr", null, null } })
                {
                    // The value-change handler is named by this class's full name, its assembly
                    // and a method name, so the screen resolves RecordCheckedRow by reflection.
                    elements[setting[0]] = new SectionElement { Name = setting[0], Type = setting[1], MinValue = setting[2], MaxValue = setting[3],
                        FunctionHandler = new[] { new SectionElementFunctionHandler { Property = typeof(CanJobTests).FullName, Assembly = "Renritia.Tests", OnValueChange = "RecordCheckedRow" } } };
                    // Rows.Add returns the new row's index; each value is 5, which is inside
                    // Count's range.
                    DataGridViewRow row = grid.Rows[grid.Rows.Add(setting[0], "5")];
                    row.Tag = true;
                    // The ControlTag ties the value cell to its element by name.
                    row.Cells[1].Tag = new ControlTag(setting[0], setting[0]);
                }
                // The overload taking a grid and a Hashtable is picked by its parameter types.
                typeof(SupraPreInspection).GetMethod("ValidateDataGrid", Private, null, new[] { typeof(DataGridView), typeof(System.Collections.Hashtable) }, null)
                    .Invoke(screen, new object[] { grid, new System.Collections.Hashtable() });
            }
            // Each check ran exactly once and on its own row: Count on row 0, then Hours on row 1.
            Assert.Equal(new[] { "Count 0", "Hours 1" }, checkedRows);
        }

        /// <summary>
        /// Static because the handler is static and is reached by reflection without an instance.
        /// </summary>
        private static readonly System.Collections.Generic.List<string> checkedRows = new System.Collections.Generic.List<string>();

        /// <summary>A value-change check of the rows above: the element and row index it ran on.</summary>
        public static void RecordCheckedRow(Context context)
        {
            // The context's Control is the row being checked, so its Index gives the row number
            // recorded.
            checkedRows.Add(context.Element.Name + " " + ((DataGridViewRow)context.Control).Index);
        }

        /// <summary>
        /// Supra pre-inspection, opened from the main window, shows the CAN unit's settings (every
        /// grid filled) and clock, sends a user date and the PC's date, which the unit keeps, and
        /// refreshes.
        /// </summary>
        [Fact]
        public void SupraPreInspectionShowsTheCanUnitAndSendsItsDate()
        {
            // An extra reply for a request this screen makes, added before the screen opens.
            File.AppendAllLines(TestUnit.FileName, new[] { "can 20E950 01 00 09 00 = 23A8150 01 00 09 00 01" });
            bool done = false;
            System.Collections.Generic.List<string> messages = new System.Collections.Generic.List<string>();
            // Used instead of Answering so that the texts of the message boxes it closes are
            // collected; it stops once done returns true.
            ReeferSetupLiveTests.CloseMessageBoxes(() => done, messages);
            try
            {
                using (MainForm main = new MainForm())
                {
                    // A new ini file starts on the serial link: CAN as PC Set Up chooses it.
                    Members.ConnectionType = Enumerations.ConnectionType.CAN;
                    // The menu handler opens the screen in a dock tool window keyed by the
                    // screen's full type name.
                    typeof(MainForm).GetMethod("menuItemSupraPreInspection_Click", Private).Invoke(main, new object[] { null, EventArgs.Empty });
                    ActiproSoftware.UIStudio.Dock.DockManager dockManager = (ActiproSoftware.UIStudio.Dock.DockManager)typeof(MainForm).GetField("dockManager", Private).GetValue(main);
                    // The screen is the first control of that tool window.
                    SupraPreInspection screen = (SupraPreInspection)dockManager.ToolWindows[typeof(SupraPreInspection).FullName].Controls[0];
                    Func<string, object> field = name => typeof(SupraPreInspection).GetField(name, Private).GetValue(screen);
                    DataGridView configuration = (DataGridView)field("dgvConfiguration");
                    // Only the visible rows count; the chosen group hides the rest.
                    Assert.Equal(new object[] { "Other settings", "Low fuel alarm", "Unit shutdown below", "Run low speed below" }, configuration.Rows.Cast<DataGridViewRow>().Where(row => row.Visible).Select(row => row.Cells["dgvConfigurationElement"].Value));
                    // The second visible row is the low fuel alarm, shown as On from the unit's
                    // reply.
                    Assert.Equal("On", configuration.Rows.Cast<DataGridViewRow>().Where(row => row.Visible).ElementAt(1).Cells["dgvConfigurationValue"].Value);
                    // The meters grid is also filled, with four rows.
                    Assert.Equal(4, ((DataGridView)field("dgvMeters")).Rows.Count);
                    Assert.Equal(new DateTime(2026, 11, 20, 7, 45, 10), ((DateTimePicker)field("txtMicrprocessorDate")).Value);
                    ((RadioButton)field("rdbUserDateTime")).Checked = true;
                    ((DateTimePicker)field("dtUserDate")).Value = new DateTime(2027, 3, 4);
                    ((DateTimePicker)field("dtUserTime")).Value = new DateTime(2027, 3, 4, 9, 30, 0);
                    // Sends the user date; the unit's clock reply must then carry it, as in the
                    // set date/time test.
                    typeof(SupraPreInspection).GetMethod("btnTimeSend_Click", Private).Invoke(screen, new object[] { null, EventArgs.Empty });
                    Assert.Contains("can 1320E920 0F 00 00 = 123A8120 0F AC 1E 09 04 03 1B ; 1408000 06 F3 A3 21", File.ReadAllLines(TestUnit.FileName));
                    ((RadioButton)field("rBtnPcdatetime")).Checked = true;
                    // Sends the PC's date, so the expected line is built from today's date.
                    typeof(SupraPreInspection).GetMethod("btnTimeSend_Click", Private).Invoke(screen, new object[] { null, EventArgs.Empty });
                    // Day, month and year minus 2000 as two hex digits each: on 4 March 2027 the
                    // line would end " 04 03 1B ; 1408000 06 F3 A3 21".
                    Assert.Contains(File.ReadAllLines(TestUnit.FileName), line => line.EndsWith(string.Format(" {0:X2} {1:X2} {2:X2} ; 1408000 06 F3 A3 21", DateTime.Today.Day, DateTime.Today.Month, DateTime.Today.Year - 2000)));
                    // Called after both sends so that the last message can be checked to be the
                    // send's confirmation.
                    typeof(SupraPreInspection).GetMethod("OnRefreshButtonClick", Private).Invoke(screen, new object[] { null, EventArgs.Empty });
                }
            }
            finally
            {
                // Stops the message box closer even when an assertion above fails.
                done = true;
            }
            // The send's confirmation is the last message: the refresh shows none.
            Assert.Equal(Common.Resources.MessageResource.DateTimeCmdSent, messages.Last());
        }

        /// <summary>
        /// Supra pre-inspection, opened from the main window, edits a setting in its grid as a user
        /// does: the cell's own editing control takes the value chosen.
        /// </summary>
        [Fact]
        public void SupraPreInspectionEditsASettingInItsGrid()
        {
            File.AppendAllLines(TestUnit.FileName, new[] { "can 20E950 01 00 09 00 = 23A8150 01 00 09 00 01" });
            Answering(() =>
            {
                using (MainForm main = new MainForm())
                {
                    // A new ini file starts on the serial link: CAN as PC Set Up chooses it.
                    Members.ConnectionType = Enumerations.ConnectionType.CAN;
                    typeof(MainForm).GetMethod("menuItemSupraPreInspection_Click", Private).Invoke(main, new object[] { null, EventArgs.Empty });
                    ActiproSoftware.UIStudio.Dock.DockManager dockManager = (ActiproSoftware.UIStudio.Dock.DockManager)typeof(MainForm).GetField("dockManager", Private).GetValue(main);
                    DataGridView configuration = (DataGridView)typeof(SupraPreInspection).GetField("dgvConfiguration", Private).GetValue(dockManager.ToolWindows[typeof(SupraPreInspection).FullName].Controls[0]);
                    // The second visible row is low fuel, whose cell edits through a combo box.
                    DataGridViewCell lowFuel = configuration.Rows.Cast<DataGridViewRow>().Where(row => row.Visible).ElementAt(1).Cells["dgvConfigurationValue"];
                    configuration.CurrentCell = lowFuel;
                    // BeginEdit makes the grid create the cell's editing control, which is cast to
                    // a ComboBox on the next line.
                    configuration.BeginEdit(true);
                    ((ComboBox)configuration.EditingControl).SelectedItem = "Off";
                    // EndEdit commits the editing control's choice into the cell value.
                    configuration.EndEdit();
                    Assert.Equal("Off", lowFuel.Value);
                }
            });
        }

        /// <summary>
        /// Supra pre-inspection, opened from the main window's menu, closes from its floating
        /// window's caption close button (the main window disposes it) and opens again.
        /// </summary>
        [Fact]
        public void SupraPreInspectionClosesFromItsCaption()
        {
            Answering(() =>
            {
                using (MainForm main = new MainForm())
                {
                    // A new ini file starts on the serial link: CAN as PC Set Up chooses it.
                    Members.ConnectionType = Enumerations.ConnectionType.CAN;
                    ActiproSoftware.UIStudio.Dock.DockManager dockManager = (ActiproSoftware.UIStudio.Dock.DockManager)typeof(MainForm).GetField("dockManager", Private).GetValue(main);
                    // Twice, to show the screen opens again after being closed from its caption.
                    for (int i = 0; i < 2; i++)
                    {
                        typeof(MainForm).GetMethod("menuItemSupraPreInspection_Click", Private).Invoke(main, new object[] { null, EventArgs.Empty });
                        ActiproSoftware.UIStudio.Dock.ToolWindow window = dockManager.ToolWindows[typeof(SupraPreInspection).FullName];
                        Form screen = (Form)window.Controls[0];
                        // The screen is hosted under the main window, which is what disposes it on
                        // close.
                        Assert.Same(main, screen.ParentForm);
                        // The close button is found as the only button among the controls of the
                        // floating container's parent; Single fails if there is none or more than
                        // one.
                        Button close = window.ToolWindowContainer.Parent.Controls.Cast<Control>().SelectMany(control => control.Controls.OfType<Button>()).Single();
                        // OnClick is protected, so it is invoked by reflection to raise Click the
                        // way a real press would.
                        typeof(Button).GetMethod("OnClick", Private).Invoke(close, new object[] { EventArgs.Empty });
                        // Closing removes the tool window from the dock manager and disposes the
                        // screen.
                        Assert.Null(dockManager.ToolWindows[typeof(SupraPreInspection).FullName]);
                        Assert.True(screen.IsDisposed);
                    }
                }
            });
        }

        /// <summary>Microprocessor Information sends the trailer ID typed, which the unit keeps.</summary>
        [Fact]
        public void MicroprocessorInformationSendsTheTrailerId()
        {
            using (MicroprocessorInfo screen = new MicroprocessorInfo())
            {
                // Builds the information controls in the panel from the unit's replies.
                typeof(MicroprocessorInfo).GetMethod("LoadMicroprocessorInfo", Private).Invoke(screen, null);
                Panel panel = (Panel)typeof(MicroprocessorInfo).GetField("pnlMicroprocessorInfo", Private).GetValue(screen);
                // The search is recursive, because the TrailerID text box sits inside the panel's
                // nested controls.
                panel.Controls.Find("TrailerID", true)[0].Text = "TRUCK00917";
                Answering(() => typeof(MicroprocessorInfo).GetMethod("btnSend_Click", Private).Invoke(screen, new object[] { null, EventArgs.Empty }));
            }
            // As with the Supra screen, the ten characters are sent as two five-character halves.
            Assert.Contains("can 20E950 06 00 = 23A8150 06 00 01 \"TRUCK\" ; 23A8150 06 00 02 \"00917\"", File.ReadAllLines(TestUnit.FileName));
        }

        /// <summary>
        /// Set new micro hours shows the CAN unit's hour meters and sends a maintenance hour meter,
        /// which the unit keeps.
        /// </summary>
        [Fact]
        public void SetNewMicroHoursShowsAndSendsTheCanUnitsHours()
        {
            Answering(() =>
            {
                using (SetNewMicroHours screen = new SetNewMicroHours())
                {
                    // Shown and pumped so the load fills the hours grid from the unit.
                    screen.Show();
                    Application.DoEvents();
                    DataGridView grid = (DataGridView)typeof(SetNewMicroHours).GetField("dgvMicroHours", Private).GetValue(screen);
                    DataGridViewCell engine = grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells["dgvMicroHoursValue"]).Single(cell => cell.Tag is ControlTag && ((ControlTag)cell.Tag).Name == "EngineHours");
                    DataGridViewCell maintenance = grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells["dgvMicroHoursValue"]).Single(cell => cell.Tag is ControlTag && ((ControlTag)cell.Tag).Name == "MaintenanceHourMeter1");
                    Assert.Equal("4840", engine.Value);
                    Assert.Equal("500", maintenance.Value);
                    maintenance.Value = "750";
                    // A value set from code does not raise CellValidated, so the handler is called
                    // directly to mark the cell as changed before the send.
                    typeof(SetNewMicroHours).GetMethod("dgv_CellValidated", Private).Invoke(screen, new object[] { grid, new DataGridViewCellEventArgs(maintenance.ColumnIndex, maintenance.RowIndex) });
                    typeof(SetNewMicroHours).GetMethod("btnSend_Click", Private).Invoke(screen, new object[] { null, EventArgs.Empty });
                }
            });
            // The maintenance hour meter's reply line now carries the sent value.
            Assert.Contains("can 1320E920 09 06 03 = 123A8120 09 06 03 EE 02 00 00 00", File.ReadAllLines(TestUnit.FileName));
        }

        /// <summary>
        /// The micro monitor shows the CAN unit's temperatures, and Reset Alarms reaches the unit.
        /// </summary>
        [Fact]
        public void MicroMonitorShowsTheCanUnitAndResetsItsAlarms()
        {
            using (MicroprocessorMonitor monitor = new MicroprocessorMonitor())
            {
                // The monitor is given the active controller's file name before its values are
                // refreshed.
                monitor.currActiveModelName = ControllerAdapter.ActiveController.FileName;
                DataGridView grid = (DataGridView)typeof(MicroprocessorMonitor).GetField("dgvMonitor", Private).GetValue(monitor);
                // The refresh is called directly instead of waiting for the monitor's own timing.
                typeof(MicroprocessorMonitor).GetMethod("RefreshValues", Private).Invoke(monitor, null);
                Assert.Equal("Return air temperature", grid.Rows[0].Cells[1].Value);
                // The first row shows return air from the unit's reply.
                Assert.Equal("-17.5", grid.Rows[0].Cells[2].Value);
                ((RadioButton)typeof(MicroprocessorMonitor).GetField("rbAll", Private).GetValue(monitor)).Checked = true;
                // All is chosen first, then the reset, whose message boxes Answering confirms.
                Answering(() => typeof(MicroprocessorMonitor).GetMethod("btnResetAlarms_Click", Private).Invoke(monitor, new object[] { null, EventArgs.Empty }));
            }
            // The reset request's reply line changed, which shows the reset reached the unit.
            Assert.Contains("can 1320E920 05 03 = 123A8120 05 03 02", File.ReadAllLines(TestUnit.FileName));
        }

        /// <summary>The data recorder monitor shows the CAN unit's sensor values.</summary>
        [Fact]
        public void DataRecorderMonitorShowsTheCanUnitsSensors()
        {
            using (DataRecorderMonitor monitor = new DataRecorderMonitor())
            {
                // An empty handler is attached so that the event has a subscriber when the screen
                // raises it.
                monitor.eventDisableDatalinkRelatedMenuItems += delegate { };
                // Set to false so that UpdateDataInForm takes its path for a load after the first.
                typeof(DataRecorderMonitor).GetField("isFirstTimeLoad", Private).SetValue(monitor, false);
                Answering(() => typeof(DataRecorderMonitor).GetMethod("UpdateDataInForm", Private).Invoke(monitor, null));
                DataGridView grid = (DataGridView)typeof(DataRecorderMonitor).GetField("dgvDataRecMont", Private).GetValue(monitor);
                // One value per sensor row, in grid order.
                Assert.Equal(new object[] { "-17.5", "-15" }, grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells["dgvDataRecMontValue"].Value));
            }
        }

        /// <summary>
        /// Download Live opens over CAN and downloads the unit's recorder into a data file that the
        /// program's reader opens with the recorded values, twice in one run, the second after the
        /// software upgrade dialog was opened and closed (twice).
        /// </summary>
        [Fact]
        public void DownloadLiveWritesTheCanUnitsRecordsToAFileThatOpens()
        {
            using (DataRecorderDownload screen = new DataRecorderDownload(null))
            {
                // The load opens the CAN link; the download button is enabled only after that has
                // succeeded.
                Answering(() => typeof(DataRecorderDownload).GetMethod("DataRecorderDownload_Load", Private).Invoke(screen, new object[] { null, EventArgs.Empty }));
                Assert.True(((Button)typeof(DataRecorderDownload).GetField("btnDownload", Private).GetValue(screen)).Enabled);
            }
            File.AppendAllLines(TestUnit.FileName, new[]
            {
                // The data recorder's records: power up at 06:00 (15 minute interval), readings at 06:05 and 06:20
                "can B20EBB1 00 = 3A83B2 23 23 00 60 DA A3 21 00 ; 3A83B2 10 00 4E 44 4C 32 33 33 ; 3A83B2 4E 30 41 46 41 20 0F 24 ; 3A83B2 F1 25 23 23 FE 8C DB A3 ; " +
                    "3A83B2 21 00 06 00 B0 FD 80 FD ; 3A83B2 D6 25 23 23 FE 10 DF A3 ; 3A83B2 21 00 06 00 C0 FD 90 FD ; 3A83B2 B6 25 ; 3A83B5",
                "can B20EBB1 01 = 3A83B5"
            });
            ManualResetEvent completed = new ManualResetEvent(false);
            // A download reports completion through this static event with the text "Extraction
            // Completed".
            CANDriver.NotifyOutputMessageHandler done = message => { if (message == "Extraction Completed") completed.Set(); };
            // Removed in the finally block so that the handler does not outlive this test.
            CANDriver.NotifyOutputMessageEvent += done;
            try
            {
                // Two downloads in one run, each to its own file.
                string first = null;
                for (int download = 0; download < 2; download++)
                {
                    // Reset for each pass, so the second download must signal again.
                    completed.Reset();
                    // Before the second download only, the software upgrade dialog is opened
                    // twice; Answering presses its Close button each time.
                    if (download == 1)
                        using (MicroprocessorInfo info = new MicroprocessorInfo())
                            for (int upgrade = 0; upgrade < 2; upgrade++)
                                Answering(() => typeof(MicroprocessorInfo).GetMethod("btnSWUpgrade_Click", Private).Invoke(info, new object[] { null, EventArgs.Empty }));
                    using (DataDownloadStatus status = new DataDownloadStatus())
                    {
                        // The download writes its data file into the test folder.
                        status.CANDownLoadFilePath = folder;
                        status.CANDownloadType = CANEnums.DATA_EXTRACTION_REQUEST.ALL_SAVED_DATA;
                        // The screen shows the extraction's progress, so its messages are handled
                        // meanwhile, until it closes itself (its message answered).
                        Answering(() =>
                        {
                            status.Show();
                            // A 60-second limit stops the loop if the extraction never completes.
                            DateTime end = DateTime.Now.AddSeconds(60);
                            // Pumps messages until the extraction has completed and the status
                            // screen has closed itself, waiting up to 100 ms on the event on each
                            // pass.
                            while ((!completed.WaitOne(100) || !status.IsDisposed) && DateTime.Now < end)
                                Application.DoEvents();
                        });
                        // WaitOne(0) checks the signal without waiting, so a timeout shows up here
                        // as a failure.
                        Assert.True(completed.WaitOne(0));
                    }
                    // Each download names a new file: it must differ from the previous pass's
                    // file, and on the first pass from null.
                    Assert.NotEqual(first, UIManager.DCXFileName);
                    // The name is kept so that the next pass can compare against it.
                    Assert.True(File.Exists(first = UIManager.DCXFileName));
                }
            }
            finally
            {
                CANDriver.NotifyOutputMessageEvent -= done;
            }

            XDCXData data = new XDCXData();
            XDCXConverter converter = new XDCXConverter();
            // Opens the last downloaded file with the program's own reader, which fills the static
            // CData that Dispose releases.
            converter.InitializeDCXFile(UIManager.DCXFileName, string.Empty);
            CData.Initialize(ref data);
            converter.ConvertDCXtoXMLDCX(ref data);
            DateFilter filter = new DateFilter();
            // The range from 06:00 to 07:00 on 20 November 2026 covers the two readings at 06:05
            // and 06:20.
            filter.SetDateFilter(new DateTime(2026, 11, 20, 6, 0, 0), new DateTime(2026, 11, 20, 7, 0, 0), Document.Enumerations.DateFilterType.DateRange);
            System.Collections.Generic.List<Field> fields;
            CData.GetDataByDate(out fields, filter);
            // The return air values of both readings, in recorded order.
            Assert.Equal(new[] { "-18.5", "-18.0" }, fields.SelectMany(f => f.Element).Where(e => e.Name == "Return Air").Select(e => e.Value));
        }

        /// <summary>Module versions lists the versions that the unit's modules answer.</summary>
        [Fact]
        public void ModuleVersionsShowsTheModulesVersions()
        {
            using (ZenithModuleVersions screen = new ZenithModuleVersions())
            {
                Answering(() => typeof(ZenithModuleVersions).GetMethod("ZenithModuleVersions_Load", Private).Invoke(screen, new object[] { null, EventArgs.Empty }));
                DataGridView grid = (DataGridView)typeof(ZenithModuleVersions).GetField("dgvModuleVersions", Private).GetValue(screen);
                // The grid's new-row placeholder is left out; one version per module reply.
                Assert.Equal(new[] { "03.11.05", "01.02.03" }, grid.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).Select(row => row.Cells[1].Value));
            }
        }

        /// <summary>
        /// A software package older than the newest board's software is refused, also when a
        /// board with older software but a higher minor version answers after it.
        /// </summary>
        [Fact]
        public void SoftwareUpgradeRefusesAPackageOlderThanABoardsSoftware()
        {
            // Replies from two boards for the version request the upgrade makes.
            File.AppendAllLines(TestUnit.FileName, new[] { "can 117EE802 01 01 00 = 12BA8002 AC 03 03 0B 05 ; 12BA3802 AC 00 02 0C 00" });
            // Made under the test folder, so Dispose deletes it.
            string package = Directory.CreateDirectory(Path.Combine(folder, "SW020000")).FullName;
            CANDriver driver = CANDriver.GetInstance(Renritia.CANManager.Utility.GetSelectedDevice(Members.CANChannel));
            AutoResetEvent refused = new AutoResetEvent(false);
            // Signalled only when a completion message says older software cannot be written.
            CANDriver.NotifyTaskCompletedMessageHandler done = message => { if (message.Contains("Cannot write older software")) refused.Set(); };
            CANDriver.NotifyTaskCompletedMessageEvent += done;
            try
            {
                driver.UpgradeSoftware(package, false);
                // The wait covers a message raised during the call and one raised later from
                // another thread.
                Assert.True(refused.WaitOne(30000));
            }
            finally
            {
                CANDriver.NotifyTaskCompletedMessageEvent -= done;
            }
        }

        /// <summary>
        /// A CAN download that cannot write its file reports the failure; one that can writes the
        /// alarm file's header as plain text lines, as the data file's.
        /// </summary>
        [Fact]
        public void CanDownloadReportsAFailureAndWritesTheAlarmFileHeaderAsText()
        {
            // Replies for both extraction requests, so both downloads below get an answer.
            File.AppendAllLines(TestUnit.FileName, new[] { "can B20EBB1 00 = 3A83B5", "can B20EBB1 01 = 3A83B5" });
            CANDriver driver = CANDriver.GetInstance(Renritia.CANManager.Utility.GetSelectedDevice(Members.CANChannel));
            AutoResetEvent failed = new AutoResetEvent(false);
            AutoResetEvent completed = new AutoResetEvent(false);
            CANDriver.NotifyOutputMessageHandler done = message =>
            {
                if (message.StartsWith("Extraction failed"))
                    failed.Set();
                else if (message == "Extraction Completed")
                    completed.Set();
            };
            CANDriver.NotifyOutputMessageEvent += done;
            try
            {
                string dataFile;
                // The target folder does not exist, so this download must report a failure.
                driver.Download(Path.Combine(folder, "missing"), CANEnums.DATA_EXTRACTION_REQUEST.ALL_SAVED_DATA, out dataFile);
                Assert.True(failed.WaitOne(30000));

                // A second download on the same driver, into a folder that exists.
                driver.Download(folder, CANEnums.DATA_EXTRACTION_REQUEST.ALL_SAVED_DATA, out dataFile);
                Assert.True(completed.WaitOne(30000));
                // The alarm file has the data file's name with the .ZAX extension; read as ASCII
                // and split on line feeds, its second and third lines are the header lines
                // checked.
                string[] header = File.ReadAllText(Path.ChangeExtension(dataFile, ".ZAX"), System.Text.Encoding.ASCII).Split('\n');
                Assert.Equal("Extraction Method:SelbeRel " + Utilities.SelbeRelVersion, header[1]);
                Assert.Equal("RECORDED ALARM BUFFER", header[2]);
            }
            finally
            {
                // Unsubscribed whether or not the waits above succeeded.
                CANDriver.NotifyOutputMessageEvent -= done;
            }
        }
    }
}
