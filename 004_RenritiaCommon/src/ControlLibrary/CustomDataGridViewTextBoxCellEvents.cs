using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renritia.ControlLibrary
{
    /// <summary>
    /// The cell whose check box was clicked.
    /// </summary>
    public class CustomDataGridViewTextBoxCellEvents : EventArgs
    {
        public CustomDataGridViewTextBoxCellEvents(int columnIndex, int rowIndex)
        {
            ColumnIndex = columnIndex;
            RowIndex = rowIndex;
        }

        public int ColumnIndex { get; private set; }

        public int RowIndex { get; private set; }
    }

    public partial class CustomDataGridViewTextBoxCell
    {
        public delegate void CheckBoxClickHandler(object sender, CustomDataGridViewTextBoxCellEvents e);

        /// <summary>
        /// A cell for the given place (column, row) of a grid, its check box ticked or not. Once
        /// in the grid the cell takes its place from there.
        /// </summary>
        public CustomDataGridViewTextBoxCell(Point cellAddress, bool isChecked)
            : this()
        {
            this.isChecked = isChecked;
        }

        /// <summary>
        /// Raised after a click on the check box has ticked or cleared it.
        /// </summary>
        public event CheckBoxClickHandler onCheckBoxClick;

        /// <summary>
        /// A left click on the check box (drawn at the left of the cell) toggles it and raises
        /// onCheckBoxClick; a read-only cell ignores it.
        /// </summary>
        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left || DataGridView == null || e.RowIndex < 0 || ReadOnly)
            {
                return;
            }
            Rectangle cellBounds = DataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            Rectangle box = new Rectangle(2, (cellBounds.Height - checkBoxSize) / 2, checkBoxSize, checkBoxSize);
            if (box.Contains(e.X, e.Y))
            {
                Checked = !Checked;
                if (onCheckBoxClick != null)
                {
                    onCheckBoxClick(this, new CustomDataGridViewTextBoxCellEvents(e.ColumnIndex, e.RowIndex));
                }
            }
        }
    }
}
