using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Common.Resources;
using Renritia.DataLink;
using Xunit;

namespace Renritia.Tests
{
    /// <summary>
    /// Editing a PC card: on PC Card/USB Operations, "Create new Intelliset" and "Edit Intelliset"
    /// of an IntelliSet card in a slot open the setup screen for the card; a value set there and
    /// written reaches the card file.
    /// </summary>
    [Collection("Common folder")]
    public class CardEditTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "CardEditTests-" + Guid.NewGuid().ToString("N"));
        private readonly string program = AppDomain.CurrentDomain.BaseDirectory;
        private readonly string registryBefore = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registryBefore);
            File.Delete(Path.Combine(program, "Devices.xml"));
            File.Delete(Path.Combine(program, "PCCard", "slot0.bin"));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void IntellisetCreatedAndEditedOnTheSetupScreenChangesTheCardsBytes()
        {
            string root = program;
            while (!File.Exists(Path.Combine(root, "install.sh")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            Directory.CreateDirectory(Path.Combine(folder, "TEMP"));
            Utilities.glCommonFolderLocationString = folder;
            File.WriteAllText(Path.Combine(program, "Devices.xml"), "<Devices><Win32_PCMCIAController Name='PCMCIA' Status='OK' /></Devices>");
            string slot = Path.Combine(program, "PCCard", "slot0.bin");
            Directory.CreateDirectory(Path.GetDirectoryName(slot));
            File.WriteAllBytes(slot, new byte[] { 8, 0, 3, 0 }.Concat(Enumerable.Repeat((byte)0xFF, 4194300)).ToArray());
            new OfflineDA().CreateCard(OfflineDA.GetDevicesConnected().Single(), enum_CardType.SMARTSET_ONLY);

            MainFormDriver driver = MainFormDriver.Start(root, Path.Combine(folder, "common"), Path.Combine(folder, "registry"));
            MainFormDriver.UseAndExit(driver, () =>
            {
                Assert.True(driver.ClickMenu("menuItemOfflineStorageOperations", 10));
                // A new IntelliSet from the model's defaults, then the card's own one edited.
                Assert.True(Edit(driver, slot, MessageResource.CreateNew + " " + ElementResource.Intelliset, 5.5f));
                Assert.True(Edit(driver, slot, MessageResource.Edit + " " + ElementResource.Intelliset, 6.5f));
            });
            DeviceInfo card = OfflineDA.GetDevicesConnected().Single();
            OfflineDA.ReadFilesFromDevice(card);
            Assert.Equal(enum_CardType.SMARTSET_ONLY, card.cardType);
            Assert.Equal(new[] { "NDP33LN6FBZ_Defaults.set" }, card.fileNames);
        }

        /// <summary>
        /// Clicks the card page's link, answers that the card holds no IntelliSet of several
        /// profiles (OK goes on), sets the set point on the setup screen and writes; true when the
        /// card's bytes then hold the value.
        /// </summary>
        private static bool Edit(MainFormDriver driver, string slot, string link, float setpoint)
        {
            driver.Domain.SetData("link", link);
            driver.Domain.SetData("setpoint", setpoint.ToString(System.Globalization.CultureInfo.InvariantCulture));
            driver.Domain.DoCallBack(ClickLink);
            for (int second = 0; second < 20 && !(bool)driver.Domain.GetData("clicked"); second++)
            {
                driver.Answer(1);
                driver.Domain.DoCallBack(ClickLink);
            }
            Assert.Equal(new[] { MessageResource.SetUpSelectedIsDifferent }, driver.Answer(10));
            driver.Domain.DoCallBack(SetSetpointAndWrite);
            byte[] bytes = BitConverter.GetBytes(setpoint);
            // Until the write has also ended, as the user waits for it (File > Exit is refused meanwhile).
            for (int second = 0; second < 30 && (!Holds(File.ReadAllBytes(slot), bytes) || Writing(driver)); second++)
                driver.Answer(1);
            return Holds(File.ReadAllBytes(slot), bytes);
        }

        private static bool Writing(MainFormDriver driver)
        {
            driver.Domain.DoCallBack(() => AppDomain.CurrentDomain.SetData("writing", Assembly.Load("Renritia.UI").GetType("Renritia.UI.UIManager").GetProperty("ReadWriteFlag").GetValue(null, null)));
            return (bool)driver.Domain.GetData("writing");
        }

        /// <summary>Whether the card's settings (at 0x20000) hold the bytes.</summary>
        private static bool Holds(byte[] card, byte[] bytes)
        {
            return Enumerable.Range(0x20000, 0x100).Any(at => bytes.Select((b, i) => card[at + i] == b).All(same => same));
        }

        private static Form Main()
        {
            return (Form)Assembly.Load("Renritia.UI").GetType("Renritia.UI.ZenithApplication").GetField("mainForm").GetValue(null);
        }

        private static Control Content(Form main, string type)
        {
            object dockManager = main.GetType().GetField("dockManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
            foreach (Control window in (System.Collections.IEnumerable)dockManager.GetType().GetProperty("ToolWindows").GetValue(dockManager, null))
            {
                if (window.Controls.Count > 0 && window.Controls[0].GetType().FullName == type)
                    return window.Controls[0];
            }
            return null;
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Runs in the program's domain: clicks the card page's link of that text once it shows;
        /// "clicked" tells whether it did.
        /// </summary>
        private static void ClickLink()
        {
            Form main = Main();
            main.Invoke(new MethodInvoker(() =>
            {
                Control operations = Content(main, "Renritia.UI.OfflineStorageDeviceOperations");
                // Its tab is brought to the front, as the user's click on it does.
                operations.Parent.GetType().GetMethod("Activate", Type.EmptyTypes).Invoke(operations.Parent, null);
                object strip = Field(operations, "tabStrip1");
                Control page = (Control)strip.GetType().GetProperty("SelectedPage").GetValue(strip, null);
                string text = (string)AppDomain.CurrentDomain.GetData("link");
                LinkLabel link = Links(page).FirstOrDefault(label => label.Visible && label.Enabled && label.Text == text);
                AppDomain.CurrentDomain.SetData("clicked", link != null);
                AppDomain.CurrentDomain.SetData("screen", Content(main, "Renritia.UI.DataMicroprocessorSetup"));
                if (link != null)
                    main.BeginInvoke(new MethodInvoker(() => operations.GetType().GetMethod("lnkEditFile_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(operations, new object[] { link, null })));
            }));
        }

        private static System.Collections.Generic.IEnumerable<LinkLabel> Links(Control control)
        {
            return control.Controls.OfType<LinkLabel>().Concat(control.Controls.Cast<Control>().SelectMany(Links));
        }

        /// <summary>
        /// Runs in the program's domain: on the setup screen the card mode opened, a new IntelliSet
        /// starts from the default configuration; the set point is set and Write clicked once the
        /// screen that replaces the one before the click ("screen") has loaded, as the user sees it:
        /// its load runs queued input midway (DoEvents), and a write there leaves the load to fail.
        /// </summary>
        private static void SetSetpointAndWrite()
        {
            Form main = Main();
            Control setup = null;
            for (int tenth = 0; tenth < 200 && setup == null; tenth++)
            {
                System.Threading.Thread.Sleep(100);
                main.Invoke(new MethodInvoker(() =>
                {
                    Control screen = Content(main, "Renritia.UI.DataMicroprocessorSetup");
                    if (screen != null && (object)screen != AppDomain.CurrentDomain.GetData("screen") && !(bool)Field(screen, "isLoading"))
                        setup = screen;
                }));
            }
            main.Invoke(new MethodInvoker(() =>
            {
                RadioButton card = (RadioButton)Field(setup, "rbCardConfiguration");
                ((RadioButton)Field(setup, "rbDefaultConfiguration")).Checked = !card.Checked;
                DataGridView grid = (DataGridView)Field(setup, "dgvConfiguration");
                grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[grid.Name + "Value"])
                    .Single(cell => cell.Tag is ControlTag && ((ControlTag)cell.Tag).Name == "Setpoint").Value = AppDomain.CurrentDomain.GetData("setpoint");
                Button write = (Button)Field(setup, "btnWritetoDev");
                main.BeginInvoke(new MethodInvoker(write.PerformClick));
            }));
        }
    }
}
