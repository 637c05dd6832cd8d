using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Renritia.ControlLibrary
{
    /// <summary>
    /// A text box cell of a DataGridView with a check box drawn at its left. A ticked box means
    /// the parameter is off: the cell then shows "Off", and StoredValue keeps the number that the
    /// property handlers set for it.
    /// </summary>
    public partial class CustomDataGridViewTextBoxCell : DataGridViewTextBoxCell
    {
        private const int checkBoxSize = 13;
        private bool isChecked;
        private string storedValue;

        public CustomDataGridViewTextBoxCell()
        {
        }

        /// <summary>
        /// Whether the check box is ticked; setting it redraws the cell.
        /// </summary>
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                if (DataGridView != null && RowIndex >= 0)
                {
                    DataGridView.InvalidateCell(this);
                }
            }
        }

        /// <summary>
        /// The value kept for the parameter while the cell shows something else.
        /// </summary>
        public string StoredValue
        {
            get { return storedValue; }
            set { storedValue = value; }
        }

        public override object Clone()
        {
            CustomDataGridViewTextBoxCell cell = (CustomDataGridViewTextBoxCell)base.Clone();
            cell.isChecked = isChecked;
            cell.storedValue = storedValue;
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            // The text starts right of the check box.
            DataGridViewCellStyle textStyle = new DataGridViewCellStyle(cellStyle);
            textStyle.Padding = new Padding(cellStyle.Padding.Left + checkBoxSize + 4, cellStyle.Padding.Top, cellStyle.Padding.Right, cellStyle.Padding.Bottom);
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, textStyle, advancedBorderStyle, paintParts);

            Rectangle box = new Rectangle(cellBounds.X + 2, cellBounds.Y + (cellBounds.Height - checkBoxSize) / 2, checkBoxSize, checkBoxSize);
            ControlPaint.DrawCheckBox(graphics, box, isChecked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Normal | ButtonState.Flat);
        }
    }
}
