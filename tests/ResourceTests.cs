using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Renritia.Common.Resources;
using Renritia.Controls;
using Renritia.UI;
using Xunit;

namespace Renritia.Tests
{
    /// <summary>
    /// The resource texts of 004 where the code compares them with its own literals or uses them
    /// as names: a caption against the designer's, a list header against the literal that
    /// refuses it, a column name, and a resource-key prefix.
    /// </summary>
    public class ResourceTests
    {
        /// <summary>
        /// The main window disables the reports quick links before they get their resource texts;
        /// "Open DCX File" is matched by its caption and stays enabled.
        /// </summary>
        [Fact]
        public void ReportsQuickLinksKeepOpenDcxFileEnabled()
        {
            RunWithin(30, () =>
            {
                using (Reports_QuickLinks links = new Reports_QuickLinks(null))
                {
                    IntPtr handle = links.Handle;
                    links.EnableDisableQuicklinkItems(false);
                    HostToolbox toolbox = Field<HostToolbox>(links, "htToolbox");
                    Toolbox.Item open = toolbox.Categories[0].Items.Single(item => item.Text == "Open DCX File");
                    Assert.True(open.Enabled);
                    Assert.False(toolbox.Categories[0].Items.Single(item => item.Text == "Search").Enabled);
                }
            });
        }

        /// <summary>
        /// Picking the header line of the port list puts back the last port chosen.
        /// </summary>
        [Fact]
        public void PcSetUpRefusesThePortListHeader()
        {
            RunWithin(30, () =>
            {
                MainForm main = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
                using (PCSetUp setup = new PCSetUp(main))
                {
                    IntPtr handle = setup.Handle;
                    ComboBox port = Field<ComboBox>(setup, "cbPort");
                    port.Items.Add(ControlResource.PCSetup_AvailableListOfPorts);
                    port.Items.Add("COM3");
                    port.SelectedItem = "COM3";
                    port.SelectedIndex = 0;
                    Assert.Equal("COM3", port.SelectedItem);
                }
            });
        }

        /// <summary>
        /// User Management names its grid's columns through ConstantResource when it localizes.
        /// </summary>
        [Fact]
        public void UserManagementFindsItsGridColumns()
        {
            RunWithin(30, () =>
            {
                using (UserManagement users = new UserManagement())
                {
                    users.Localize();
                    DataGridView grid = Field<DataGridView>(users, "dgUsers");
                    Assert.Equal(ControlResource.UserManagement_dgUsers_RoleName_HeadText, grid.Columns["RoleName"].HeaderText);
                }
            });
        }

        /// <summary>
        /// A quick link takes its caption from the resource named by ConstantResource.QuickLink
        /// and its tag; the file-editor links are then selected by their literal captions.
        /// </summary>
        [Fact]
        public void QuickLinkItemsGetTheCaptionsTheMainWindowSelects()
        {
            RunWithin(30, () =>
            {
                using (QuickLink links = new QuickLink(null))
                {
                    Toolbox.Tab tab = new Toolbox.Tab { Text = "System" };
                    Toolbox.Item item = new Toolbox.Item { Tag = "ViewIntelliset" };
                    tab.Items.Add(item);
                    Toolbox.Tab root = new Toolbox.Tab();
                    root.Categories.Add(tab);
                    DataSet privileges = new DataSet();
                    privileges.Tables.Add().Columns.Add("privilege_name");
                    privileges.Tables[0].Rows.Add("ViewIntelliset");

                    links.LoadPrivilege(root.Categories, privileges);
                    Assert.Equal("View IntelliSet Files", item.Text);
                    Assert.True(item.Enabled);
                }
            });
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void RunWithin(int seconds, Action body)
        {
            Exception failure = null;
            Thread ui = new Thread(() =>
            {
                try
                {
                    body();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(ui.Join(TimeSpan.FromSeconds(seconds)), "no answer within " + seconds + " s");
            if (failure != null)
            {
                throw new Exception(failure.Message, failure);
            }
        }
    }
}
