using System;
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
    /// The setup screen's conversion of a settings file to another model (Convert, with the
    /// ConvertToZenDotSet dialog).
    /// </summary>
    [Collection("Common folder")]
    public class SetupConversionTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "SetupConversionTests-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Directory.Delete(folder, true);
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

        private static DataGridViewCell Cell(DataGridView grid, string name)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[grid.Name + "Value"]).Single(cell => cell.Tag is ControlTag && ((ControlTag)cell.Tag).Name == name);
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)typeof(DataMicroprocessorSetup).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }
    }
}
