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
            Directory.CreateDirectory(folder);
            Utilities.glCommonFolderLocationString = folder;
            Utilities.gliCurrModelFamily = 1;
            List<string> messages = new List<string>();
            bool done = false;
            Thread answer = new Thread(() =>
            {
                while (!done)
                {
                    Thread.Sleep(200);
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible))
                    {
                        form.BeginInvoke(new MethodInvoker(() =>
                        {
                            messages.Add(Convert.ToString(form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)));
                            form.Close();
                        }));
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
