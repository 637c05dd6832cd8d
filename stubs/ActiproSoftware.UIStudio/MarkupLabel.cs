// Stand-in for ActiproSoftware.MarkupLabel.MarkupLabel: a label whose text carries simple
// markup tags. It shows the text with the tags removed, wrapped to the control's width.
// Written from the calls in 007_RenritiaUI only.
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ActiproSoftware.MarkupLabel
{
    public class MarkupLabel : Control
    {
        public MarkupLabel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>Widest a line may grow before it wraps.</summary>
        public int MaxWidth { get; set; } = int.MaxValue;

        /// <summary>The text with the markup tags taken out; line-break tags become new lines.</summary>
        private string PlainText
        {
            get
            {
                string text = Text ?? string.Empty;
                text = Regex.Replace(text, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
                return System.Net.WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", string.Empty));
            }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int width = System.Math.Min(ClientSize.Width - Padding.Horizontal, MaxWidth);
            var bounds = new Rectangle(Padding.Left, Padding.Top, System.Math.Max(width, 0), ClientSize.Height - Padding.Vertical);
            TextRenderer.DrawText(e.Graphics, PlainText, Font, bounds, ForeColor, TextFormatFlags.WordBreak | TextFormatFlags.Left | TextFormatFlags.Top);
        }
    }
}
