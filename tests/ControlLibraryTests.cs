using System.Reflection;
using System.Windows.Forms;
using Renritia.ControlLibrary;
using Xunit;

namespace Renritia.Tests
{
    /// <summary>
    /// The maker's control library (004 ControlLibrary): the tab strips of the setup screens and
    /// the check box cell of their grids.
    /// </summary>
    public class ControlLibraryTests
    {
        [Fact]
        public void TabStripSelectsTheClickedButtonOnlyAndSettingItRaisesNoClick()
        {
            using (TabStrip strip = new TabStrip())
            {
                TabStripButton meters = new TabStripButton { Name = "tsbMeters" };
                TabStripButton engine = new TabStripButton { Name = "tsbEngineSettings" };
                int clicks = 0;
                engine.Click += delegate { clicks++; };
                strip.Items.AddRange(new ToolStripItem[] { meters, engine });

                // The first button added is the selection until another is chosen.
                Assert.Same(meters, strip.SelectedTab);

                engine.PerformClick();
                Assert.Same(engine, strip.SelectedTab);
                Assert.True(engine.Checked);
                Assert.False(meters.Checked);
                Assert.Equal(1, clicks);

                strip.SelectedTab = meters;
                Assert.True(meters.IsSelected);
                Assert.False(engine.Checked);
                Assert.Equal(1, clicks);
            }
        }

        [Fact]
        public void CheckBoxCellTogglesOnlyOnItsBoxAndReportsItsAddress()
        {
            using (Form form = new Form())
            using (DataGridView grid = new DataGridView())
            {
                grid.Columns.Add("dgvConfigurationElement", "Parameter");
                grid.Columns.Add("dgvConfigurationValue", "Value");
                grid.Rows.Add("Set Point", "10");
                form.Controls.Add(grid);
                form.Show();

                CustomDataGridViewTextBoxCell cell = new CustomDataGridViewTextBoxCell(new System.Drawing.Point(1, 0), false);
                grid.Rows[0].Cells[1] = cell;
                int column = -1, row = -1;
                cell.onCheckBoxClick += delegate(object sender, CustomDataGridViewTextBoxCellEvents e) { column = e.ColumnIndex; row = e.RowIndex; };
                int height = grid.GetCellDisplayRectangle(1, 0, false).Height;

                // Right of the box: nothing happens.
                Click(cell, 1, 0, 40, height / 2);
                Assert.False(cell.Checked);
                Assert.Equal(-1, column);

                // On the box: it is ticked and the click is reported with the cell's place.
                Click(cell, 1, 0, 5, height / 2);
                Assert.True(cell.Checked);
                Assert.Equal(1, column);
                Assert.Equal(0, row);

                // A read-only cell keeps its box as it is.
                cell.ReadOnly = true;
                Click(cell, 1, 0, 5, height / 2);
                Assert.True(cell.Checked);
            }
        }

        private static void Click(DataGridViewCell cell, int column, int row, int x, int y)
        {
            MethodInfo onMouseClick = typeof(DataGridViewCell).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic);
            onMouseClick.Invoke(cell, new object[] { new DataGridViewCellMouseEventArgs(column, row, x, y, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)) });
        }
    }
}
