using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.DataLink;
using Renritia.UI;
using Xunit;
using static Renritia.Common.Enumerations;

namespace Renritia.Tests
{
    /// <summary>
    /// The setup screen of the settings files (007 DataMicroprocessorSetup), as System > create
    /// edit dot set files > IntelliSet opens it.
    /// </summary>
    [Collection("Common folder")]
    public class SetupScreenTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "SetupScreenTests-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A new IntelliSet file: the screen loads the model's defaults, two values are changed and
        /// saved, and the file opened again shows them.
        /// </summary>
        [Fact]
        public void NewIntellisetFileIsSavedAndOpensWithItsValues()
        {
            OnIntellisetScreen((screen, messages) =>
            {
                Assert.Empty(messages);
                Assert.Equal(new object[] { "EMEA", "NAO" }, Field<ComboBox>(screen, "cbLocations").Items.Cast<object>());
                Assert.Equal("NDP33LN6FBZ", Field<ComboBox>(screen, "cbModelNumber").SelectedItem);

                // Two values changed in the grids; Save takes them back into the elements and
                // writes the file.
                Cell(Field<DataGridView>(screen, "dgvConfiguration"), "Setpoint").Value = "7.5";
                Cell(Field<DataGridView>(screen, "dgvFunctional"), "DefrostInterval").Value = "12";
                string file = Path.Combine(folder, "new.set");
                screen.GetDataGrid();
                Assert.True(Field<SettingsAdapter>(screen, "settingsAdapter").Setup.WriteSetup(file, "NDP33LN6FBZ", EnumSetupModes.Intelliset));

                screen.OpenSetfile(file);
                Application.DoEvents();
                Hashtable sections = Field<Hashtable>(screen, "iSections");
                Assert.Equal("7.5", Element(sections, SectionName.Configuration, "Setpoint").Value);
                Assert.Equal("12", Element(sections, SectionName.Functional, "DefrostInterval").Value);
                Assert.Empty(messages);
            });
        }

        /// <summary>
        /// The screen from the menu, with no device set, offers no Write to Device; opened for a
        /// card without a .set file it starts from the Default Configuration, which the card's
        /// write takes.
        /// </summary>
        [Fact]
        public void WriteToDeviceOnlyForADeviceAndANewCardStartsFromTheDefaults()
        {
            OnIntellisetScreen((screen, messages) => Assert.False(Field<Button>(screen, "btnWritetoDev").Visible));
            UIManager.CurrentDevice = new DeviceInfo();
            try
            {
                OnIntellisetScreen((screen, messages) => Assert.True(Field<RadioButton>(screen, "rbDefaultConfiguration").Checked));
            }
            finally
            {
                UIManager.CurrentDevice = null;
            }
        }

        /// <summary>
        /// Remote Temp Sensor 2 or 3, whose list offers both RAT-2 and CURB RAT, set to RAT-2: Temp
        /// Control offers Return Air 2; set to CURB RAT then, Curb Return Air in its place, and
        /// back to RAT-2, Return Air 2 again.
        /// </summary>
        [Theory]
        [InlineData("RemoteTempSensor2", "CheckIfRemoteTempSensor2SetToRAT2")]
        [InlineData("RemoteTempSensor3", "CheckIfRemoteTempSensor3SetToRAT2")]
        public void RemoteSensorSetToRat2OffersReturnAir2ForTempControl(string sensor, string check)
        {
            OnIntellisetScreen((screen, messages) =>
            {
                Assert.Equal(RemoteSensorChoices, TempControlOffered(screen, Field<Context>(screen, "uiContext").ControlMapper, sensor,
                    () => typeof(DataMicroprocessorSetup).GetMethod(check, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, null)));
            });
        }

        /// <summary>Temp Control's choices after the remote sensor is set to RAT-2, CURB RAT and RAT-2 again.</summary>
        internal static readonly string[] RemoteSensorChoices = { "Return Air, Supply Air, Return Air 2", "Return Air, Supply Air, Curb Return Air", "Return Air, Supply Air, Return Air 2" };

        /// <summary>
        /// Temp Control's choices after each of RAT-2, CURB RAT and RAT-2 is chosen for the remote
        /// sensor and the check run: rows as a setup screen maps them in controls (Temp Control's
        /// choice in cell 2, the sensor's in cell 3), in a grid on the screen.
        /// </summary>
        internal static List<string> TempControlOffered(Control screen, Dictionary<string, object> controls, string sensor, Action check)
        {
            DataGridView grid = new DataGridView { AllowUserToAddRows = false };
            grid.Columns.Add("Use", "Use");
            grid.Columns.Add("Parameter", "Parameter");
            grid.Columns.Add(new DataGridViewComboBoxColumn { Name = "Control" });
            grid.Columns.Add(new DataGridViewComboBoxColumn { Name = "Sensor" });
            screen.Controls.Add(grid);
            grid.Rows.Add(2);
            DataGridViewComboBoxCell control = (DataGridViewComboBoxCell)grid.Rows[0].Cells[2];
            control.Items.AddRange("Return Air", "Supply Air");
            control.Value = "Return Air";
            DataGridViewComboBoxCell remote = (DataGridViewComboBoxCell)grid.Rows[1].Cells[3];
            remote.Items.AddRange("Off", "On", "RAT-2", "CURB RAT");
            controls["TempControl"] = grid.Rows[0];
            controls[sensor] = grid.Rows[1];

            List<string> offered = new List<string>();
            foreach (string choice in new[] { "RAT-2", "CURB RAT", "RAT-2" })
            {
                remote.Value = choice;
                check();
                offered.Add(string.Join(", ", control.Items.Cast<string>()));
            }
            return offered;
        }

        /// <summary>
        /// A settings strategy configured under a name with an asterisk (for an N) is in the
        /// setup screens' map of models to controller types, under the model's name.
        /// </summary>
        [Fact]
        public void ModelConfiguredWithAnAsteriskKeepsItsControllerType()
        {
            Directory.CreateDirectory(folder);
            string program = AppDomain.CurrentDomain.BaseDirectory;
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = program, ConfigurationFile = Path.Combine(folder, "Renritia.UI.exe.config") };
            File.WriteAllText(setup.ConfigurationFile, File.ReadAllText(Path.Combine(program, "Renritia.UI.exe.config"))
                .Replace("<add name=\"NDL233N0AFA\" type=\"Renritia.DataLink.ZenithSettingsStrategy\"", "<add name=\"NDL233*0AFA\" type=\"Renritia.DataLink.ZenithSettingsStrategy\""));
            AppDomain domain = AppDomain.CreateDomain("ModelHelper", null, setup);
            try
            {
                domain.DoCallBack(() => AppDomain.CurrentDomain.SetData("types", Renritia.UI.Utility.ModelHelper.FillModelInfoWithControllerStrategy()));
                Dictionary<string, string> types = (Dictionary<string, string>)domain.GetData("types");
                Assert.Equal("ZENITH", types["NDL233N0AFA"]);
                Assert.Equal("ADVANCE", types["NDP33LN6FBZ"]);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// A settings provider of a type that is none of the settings strategies, configured after
        /// a Zenith one, is left out of the setup screens' map of models to controller types; it
        /// does not take the Zenith one's type.
        /// </summary>
        [Fact]
        public void ModelOfAnotherProviderTypeHasNoControllerType()
        {
            Directory.CreateDirectory(folder);
            string program = AppDomain.CurrentDomain.BaseDirectory;
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = program, ConfigurationFile = Path.Combine(folder, "Renritia.UI.exe.config") };
            File.WriteAllText(setup.ConfigurationFile, File.ReadAllText(Path.Combine(program, "Renritia.UI.exe.config")).Replace("mappingId=\"28\" />",
                "mappingId=\"28\" />\n      <add name=\"NDK537N6LH0\" type=\"Renritia.DataLink.StandardDownloadStratergy\" />"));
            AppDomain domain = AppDomain.CreateDomain("ModelHelper", null, setup);
            try
            {
                domain.DoCallBack(() => AppDomain.CurrentDomain.SetData("types", Renritia.UI.Utility.ModelHelper.FillModelInfoWithControllerStrategy()));
                Dictionary<string, string> types = (Dictionary<string, string>)domain.GetData("types");
                Assert.Equal(new[] { "NDL233N0AFA", "NDP33LN6FBZ", "Standard 32" }, types.Keys.OrderBy(key => key));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// The IntelliSet screen shown, with the model family of the Advance and the message boxes
        /// answered and kept in "messages".
        /// </summary>
        private void OnIntellisetScreen(Action<DataMicroprocessorSetup, List<string>> use)
        {
            Directory.CreateDirectory(folder);
            Utilities.glCommonFolderLocationString = folder;
            Utilities.gliCurrModelFamily = 1;
            List<string> messages = new List<string>();
            bool done = false;
            ReeferSetupLiveTests.CloseMessageBoxes(() => done, messages);
            try
            {
                using (DataMicroprocessorSetup screen = new DataMicroprocessorSetup(EnumSetupModes.Intelliset))
                {
                    screen.Show();
                    Application.DoEvents();
                    use(screen, messages);
                }
            }
            finally
            {
                done = true;
            }
        }

        /// <summary>
        /// The Advance model's IntelliSet settings, with a changed value, converted to the model
        /// its ConvertModel names: the file is written and the screen reads it back as that model,
        /// with the value kept and no error.
        /// </summary>
        [Fact]
        public void AdvanceFileIsConvertedAndOpensAsTheNewModel()
        {
            Directory.CreateDirectory(folder);
            Utilities.glCommonFolderLocationString = folder;
            Utilities.gliCurrModelFamily = 1;
            string file = Path.Combine(folder, "converted.set");
            List<string> messages = new List<string>();
            bool done = false;
            // Answers the dialogs: the convert dialog as its OK does once a file is chosen; message
            // boxes and the conversion list are closed, their texts kept.
            Thread answer = new Thread(() =>
            {
                while (!done)
                {
                    Thread.Sleep(200);
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray().Where(f => f.Visible))
                    {
                        if (form is ConvertToZenDotSet)
                        {
                            form.BeginInvoke(new MethodInvoker(() =>
                            {
                                ComboBox models = form.Controls.OfType<ComboBox>().Single();
                                ConvertToZenDotSet.ConvertModelNumber = models.SelectedItem.ToString();
                                ConvertToZenDotSet.ConvertSaveFileName = file;
                                ConvertToZenDotSet.ConvertSaveActualFileName = Path.GetFileName(file);
                                form.DialogResult = DialogResult.OK;
                            }));
                        }
                        else if (form.GetType().Name == "MessageBoxForm" || form.GetType().Name == "DotSetConversionInfo")
                        {
                            form.BeginInvoke(new MethodInvoker(() =>
                            {
                                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                                messages.Add(text == null ? form.GetType().Name : Convert.ToString(text.GetValue(form)));
                                form.Close();
                            }));
                        }
                    }
                }
            });
            answer.IsBackground = true;
            answer.Start();
            try
            {
                using (DataMicroprocessorSetup screen = new DataMicroprocessorSetup(EnumSetupModes.Intelliset))
                {
                    screen.Show();
                    Application.DoEvents();
                    Cell(Field<DataGridView>(screen, "dgvFunctional"), "DefrostInterval").Value = "12";
                    typeof(DataMicroprocessorSetup).GetMethod("btnConvertZenDotSet_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { null, EventArgs.Empty });
                    Application.DoEvents();
                    Assert.Equal("NDL233N0AFA", Field<ComboBox>(screen, "cbModelNumber").SelectedItem);
                    Assert.Equal(file, Field<TextBox>(screen, "txtSettingsFileName").Text);
                    Assert.Equal("12", Cell(Field<DataGridView>(screen, "dgvFunctional"), "DefrostInterval").Value);
                    Assert.Equal(new[] { Renritia.Common.Resources.MessageResource.SaveSuccesfullMessage }, messages);
                }
            }
            finally
            {
                done = true;
            }
        }

        /// <summary>
        /// From the program's start, View IntelliSet Files (Tru-Tech > View/Copy .Set Files, and
        /// the quick link that clicks it) shows the file chosen in its dialog, each time another:
        /// its set point, defrost interval and trailer ID.
        /// </summary>
        [Fact]
        public void ViewIntellisetFromTheMenuShowsTheChosenFile()
        {
            Directory.CreateDirectory(folder);
            Utilities.glCommonFolderLocationString = folder;
            Utilities.gliCurrModelFamily = 1;
            string[] files = { Path.Combine(folder, "first.set"), Path.Combine(folder, "second.set") };
            string[][] values = { new[] { "6.5", "12", "TRL-A" }, new[] { "4.5", "8", "TRL-B" } };
            using (DataMicroprocessorSetup screen = new DataMicroprocessorSetup(EnumSetupModes.Intelliset))
            {
                screen.Show();
                Application.DoEvents();
                for (int i = 0; i < files.Length; i++)
                {
                    Cell(Field<DataGridView>(screen, "dgvConfiguration"), "Setpoint").Value = values[i][0];
                    Cell(Field<DataGridView>(screen, "dgvFunctional"), "DefrostInterval").Value = values[i][1];
                    Cell(Field<DataGridView>(screen, "dgvConfiguration"), "TrailerID").Value = values[i][2];
                    screen.GetDataGrid();
                    Assert.True(Field<SettingsAdapter>(screen, "settingsAdapter").Setup.WriteSetup(files[i], "NDP33LN6FBZ", EnumSetupModes.Intelliset));
                }
            }

            InProgram(driver =>
            {
                for (int i = 0; i < files.Length; i++)
                {
                    driver.Domain.SetData("file", files[i]);
                    driver.Domain.DoCallBack(AnswerFileDialog);
                    Assert.True(driver.ClickMenu("menuItemViewIntelliset", 15));
                    driver.Domain.DoCallBack(ReadAndCloseViewIntelliset);
                    Assert.Equal(values[i], (string[])driver.Domain.GetData("values"));
                }
            });
        }

        private void InProgram(Action<MainFormDriver> use)
        {
            MainFormDriver.InProgram(folder, use);
        }

        /// <summary>
        /// A text file named .set, chosen with the screen's Open button, is refused with its
        /// message, and the screen goes on with the model's default configuration.
        /// </summary>
        [Fact]
        public void OpenOfAFileOfUnknownModelFallsBackToTheDefaults()
        {
            string file = Path.Combine(folder, "text.set");
            OnIntellisetScreen((screen, messages) =>
            {
                File.WriteAllText(file, "a text file, no settings");
                DataGridViewCell setpoint = Cell(Field<DataGridView>(screen, "dgvConfiguration"), "Setpoint");
                string standard = (string)setpoint.Value;
                setpoint.Value = "7.5";
                OpenWithTheOpenButton(screen, file);
                Application.DoEvents();
                Assert.Equal(new[] { "The model number associated with this file is unknown.  The file cannot be opened" }, messages);
                Assert.True(Field<RadioButton>(screen, "rbDefaultConfiguration").Checked);
                Assert.Equal("Current file: NDP33LN6FBZ_Defaults", Field<Label>(screen, "lblCurrentFile").Text);
                Assert.Equal(standard, Cell(Field<DataGridView>(screen, "dgvConfiguration"), "Setpoint").Value);
            });
        }

        /// <summary>
        /// With a file open, choosing Default Configuration shows the model's defaults again.
        /// </summary>
        [Fact]
        public void DefaultConfigurationShowsTheDefaultsOverAnOpenFile()
        {
            OnIntellisetScreen((screen, messages) =>
            {
                string standard = (string)Setpoint(screen).Value;
                screen.OpenSetfile(SavedWithSetpoint(screen, "good.set", "7.5"));
                Assert.Equal("7.5", Setpoint(screen).Value);
                Field<RadioButton>(screen, "rbDefaultConfiguration").PerformClick();
                Assert.Equal(standard, Setpoint(screen).Value);
            });
        }

        /// <summary>
        /// After a refused file (following a good one), choosing Previous Configuration enables Open
        /// again, and another file opens.
        /// </summary>
        [Fact]
        public void PreviousConfigurationAfterARefusedFileOpensAnother()
        {
            string text = Path.Combine(folder, "text.set");
            OnIntellisetScreen((screen, messages) =>
            {
                File.WriteAllText(text, "a text file, no settings");
                string good = SavedWithSetpoint(screen, "good.set", "7.5");
                screen.OpenSetfile(good);
                OpenWithTheOpenButton(screen, text);
                Field<RadioButton>(screen, "rbPreviousConfiguration").PerformClick();
                Assert.True(Field<Button>(screen, "btnBrowseSettingsFile").Enabled);
                OpenWithTheOpenButton(screen, good);
                Assert.Equal("7.5", Setpoint(screen).Value);
            });
        }

        /// <summary>
        /// A good file, then a refused one with the Open button: the screen shows the defaults, and
        /// a value changed there is saved.
        /// </summary>
        [Fact]
        public void ARefusedFileAfterAGoodOneShowsTheDefaultsThatSave()
        {
            string text = Path.Combine(folder, "text.set");
            OnIntellisetScreen((screen, messages) =>
            {
                File.WriteAllText(text, "a text file, no settings");
                string standard = (string)Setpoint(screen).Value;
                screen.OpenSetfile(SavedWithSetpoint(screen, "good.set", "7.5"));
                OpenWithTheOpenButton(screen, text);
                Assert.Equal(standard, Setpoint(screen).Value);
                screen.OpenSetfile(SavedWithSetpoint(screen, "saved.set", "4.5"));
                Assert.Equal("4.5", Setpoint(screen).Value);
            });
        }

        /// <summary>
        /// The set point changed to the value and saved as Save does (the grids taken back into the
        /// elements and the setup written) as the file of that name.
        /// </summary>
        private string SavedWithSetpoint(DataMicroprocessorSetup screen, string name, string value)
        {
            Setpoint(screen).Value = value;
            screen.GetDataGrid();
            Assert.True(Field<SettingsAdapter>(screen, "settingsAdapter").Setup.WriteSetup(Path.Combine(folder, name), "NDP33LN6FBZ", EnumSetupModes.Intelliset));
            return Path.Combine(folder, name);
        }

        private static DataGridViewCell Setpoint(DataMicroprocessorSetup screen)
        {
            return Cell(Field<DataGridView>(screen, "dgvConfiguration"), "Setpoint");
        }

        /// <summary>
        /// From the program's start, on the IntelliSet screen after a Save: a value typed and ended
        /// with Return and one ended with Tab stay, and the next Save writes both.
        /// </summary>
        [Fact]
        public void ValuesTypedAfterASaveAreKeptAndSaved()
        {
            Directory.CreateDirectory(folder);
            InProgram(driver =>
            {
                Assert.True(driver.ClickMenu("menuItemIntelliset", 10));
                driver.Domain.SetData("files", new[] { Path.Combine(folder, "first.set"), Path.Combine(folder, "second.set") });
                driver.Domain.DoCallBack(SaveTypeAndSaveAgain);
                Assert.Equal(new[] { "4", "TRL-43" }, (string[])driver.Domain.GetData("values"));
            });
        }

        /// <summary>
        /// Runs in the program's domain: the IntelliSet screen is saved as "files"[0], its set point
        /// is typed and ended with Return, its trailer ID typed and ended with Tab, it is saved as
        /// "files"[1]; "values" are the two as the screen reads that file back.
        /// </summary>
        private static void SaveTypeAndSaveAgain()
        {
            string[] files = (string[])AppDomain.CurrentDomain.GetData("files");
            Form main = (Form)Assembly.Load("Renritia.UI").GetType("Renritia.UI.ZenithApplication").GetField("mainForm").GetValue(null);
            bool done = false;
            ReeferSetupLiveTests.CloseMessageBoxes(() => done);
            try
            {
                DataMicroprocessorSetup screen = null;
                main.Invoke(new MethodInvoker(() =>
                {
                    object dockManager = main.GetType().GetField("dockManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
                    object windows = dockManager.GetType().GetProperty("ToolWindows").GetValue(dockManager, null);
                    screen = (DataMicroprocessorSetup)((Control)windows.GetType().GetProperty("Item", new[] { typeof(string) }).GetValue(windows, new object[] { "CreateEditDotSetFile" })).Controls[0];
                }));
                Action<string> save = file =>
                {
                    AppDomain.CurrentDomain.SetData("file", file);
                    AnswerFileDialog();
                    main.Invoke(new MethodInvoker(Field<Button>(screen, "btnSave").PerformClick));
                };
                save(files[0]);
                main.Invoke(new MethodInvoker(() =>
                {
                    TypeInto(screen, "Setpoint", "4", Keys.Enter);
                    TypeInto(screen, "TrailerID", "TRL-43", Keys.Tab);
                }));
                save(files[1]);
                main.Invoke(new MethodInvoker(() =>
                {
                    OpenWithTheOpenButton(screen, files[1]);
                    Hashtable sections = Field<Hashtable>(screen, "iSections");
                    AppDomain.CurrentDomain.SetData("values", new[] { Element(sections, SectionName.Configuration, "Setpoint").Value, Element(sections, SectionName.Configuration, "TrailerID").Value });
                }));
            }
            finally
            {
                done = true;
            }
        }

        /// <summary>
        /// Opens the file with the screen's Open button, its dialog answered. The dialog starts in
        /// the temp folder: Mono keeps the last folder of its file dialogs for the next run, and
        /// there a test's own folder is gone.
        /// </summary>
        private static void OpenWithTheOpenButton(DataMicroprocessorSetup screen, string file)
        {
            typeof(DataMicroprocessorSetup).GetField("strDotSetFilePath", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, Path.GetTempPath());
            AppDomain.CurrentDomain.SetData("file", file);
            AnswerFileDialog();
            Field<Button>(screen, "btnBrowseSettingsFile").PerformClick();
        }

        /// <summary>
        /// Types the text into the configuration grid's cell of the element and ends the edit with
        /// the key, as the grid's editing box passes it on.
        /// </summary>
        private static void TypeInto(DataMicroprocessorSetup screen, string name, string text, Keys key)
        {
            DataGridView grid = Field<DataGridView>(screen, "dgvConfiguration");
            grid.Focus();
            grid.CurrentCell = Cell(grid, name);
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid.EditingControl, new object[] { key });
            Application.DoEvents();
        }


        /// <summary>
        /// Runs in the program's domain: the next file dialog (shown within 30 s) is answered with
        /// the file "file", as a user types its name and clicks Open.
        /// </summary>
        internal static void AnswerFileDialog()
        {
            string file = (string)AppDomain.CurrentDomain.GetData("file");
            Thread answer = new Thread(() =>
            {
                for (int second = 0; second < 150; second++)
                {
                    Thread.Sleep(200);
                    Form dialog = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
                    if (dialog != null)
                    {
                        dialog.BeginInvoke(new MethodInvoker(() =>
                        {
                            dialog.ActiveControl.Text = file;
                            ((Button)dialog.AcceptButton).PerformClick();
                        }));
                        return;
                    }
                }
            });
            answer.IsBackground = true;
            answer.Start();
        }

        /// <summary>
        /// Runs in the program's domain: "values" are the set point, defrost interval and trailer
        /// ID that the View IntelliSet window holds; the window is then closed.
        /// </summary>
        private static void ReadAndCloseViewIntelliset()
        {
            Form main = (Form)Assembly.Load("Renritia.UI").GetType("Renritia.UI.ZenithApplication").GetField("mainForm").GetValue(null);
            main.Invoke(new MethodInvoker(() =>
            {
                object dockManager = main.GetType().GetField("dockManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
                object windows = dockManager.GetType().GetProperty("ToolWindows").GetValue(dockManager, null);
                Control window = (Control)windows.GetType().GetProperty("Item", new[] { typeof(string) }).GetValue(windows, new object[] { "CreateEditDotSetFile" });
                Hashtable sections = Field<Hashtable>(window.Controls[0], "iSections");
                AppDomain.CurrentDomain.SetData("values", new[] { Element(sections, SectionName.Configuration, "Setpoint").Value,
                    Element(sections, SectionName.Functional, "DefrostInterval").Value, Element(sections, SectionName.Configuration, "TrailerID").Value });
                window.GetType().GetMethod("Close", Type.EmptyTypes).Invoke(window, null);
            }));
        }

        internal static T Field<T>(object owner, string name)
        {
            return (T)typeof(DataMicroprocessorSetup).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        internal static DataGridViewCell Cell(DataGridView grid, string name)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[grid.Name + "Value"]).Single(cell => cell.Tag is ControlTag && ((ControlTag)cell.Tag).Name == name);
        }

        private static ISectionElement Element(Hashtable sections, SectionName section, string name)
        {
            return ((ISection)sections[section]).GetSectionElements().Single(element => element.Name == name);
        }
    }
}
