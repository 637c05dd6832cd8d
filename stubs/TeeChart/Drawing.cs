// Stand-in for Steema.TeeChart.Drawing (TeeChart for .NET): the pens, brushes, fonts and the
// drawing surface that the graph report (007_RenritiaUI Reports_GraphView) uses. Written from
// those calls only; drawing goes through System.Drawing.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Steema.TeeChart.Drawing
{
    /// <summary>Base of the chart model: it can ask its control to draw again.</summary>
    public class TeeBase
    {
        internal System.Windows.Forms.Control Control { get; set; }

        public void Invalidate()
        {
            if (Control != null)
            {
                Control.Invalidate();
            }
        }
    }

    /// <summary>A font with its colour.</summary>
    public class ChartFont
    {
        private Font font;

        public ChartFont()
        {
            font = new Font("Verdana", 8f);
        }

        public ChartFont(Steema.TeeChart.Chart chart, Font font)
        {
            this.font = font;
        }

        public Color Color { get; set; } = Color.Black;

        public bool UsePrivateFont { get; set; }

        public Font DrawingFont
        {
            get { return font; }
            set { font = value ?? font; }
        }

        public string Name
        {
            get { return font.Name; }
            set { font = new Font(value, font.Size, font.Style); }
        }

    }

    /// <summary>A line style: colour, width, dash style, shown or not.</summary>
    public class ChartPen
    {
        private Pen pen = new Pen(Color.Black, 1);

        public Color Color
        {
            get { return pen.Color; }
            set { pen.Color = value; }
        }

        public int Width
        {
            get { return (int)pen.Width; }
            set { pen.Width = value; }
        }

        public DashStyle Style
        {
            get { return pen.DashStyle; }
            set { pen.DashStyle = value; }
        }

        public bool Visible { get; set; } = true;

        /// <summary>The System.Drawing pen itself.</summary>
        public Pen DrawingPen
        {
            get { return pen; }
            set { pen = value ?? pen; }
        }
    }

    public class Gradient
    {
        public Color MiddleColor { get; set; } = Color.White;
    }

    /// <summary>A fill: colour, shown or not, solid.</summary>
    public class ChartBrush
    {
        public Color Color { get; set; } = Color.White;

        public Color ForegroundColor { get; set; } = Color.Black;

        public bool Visible { get; set; } = true;

        public bool Solid { get; set; } = true;

        public Gradient Gradient { get; } = new Gradient();
    }

    public class Shadow
    {
        public ChartBrush Brush { get; } = new ChartBrush { Visible = false };
    }

    /// <summary>The surface a chart is drawn on; handed to AfterDraw handlers.</summary>
    public class Graphics3D
    {
        internal Graphics3D(Graphics graphics)
        {
            Graphics = graphics;
        }

        /// <summary>The System.Drawing surface.</summary>
        public Graphics Graphics { get; internal set; }

        public ChartBrush Brush { get; } = new ChartBrush();

        internal ChartPen Pen { get; } = new ChartPen();

        public ChartFont Font { get; set; } = new ChartFont();

        /// <summary>Fills (with Brush, if visible) and outlines (with Pen) an ellipse.</summary>
        public void Ellipse(Rectangle r)
        {
            if (Graphics == null)
            {
                return;
            }
            if (Brush.Visible)
            {
                using (var b = new SolidBrush(Brush.Color))
                {
                    Graphics.FillEllipse(b, r);
                }
            }
            if (Pen.Visible)
            {
                Graphics.DrawEllipse(Pen.DrawingPen, r);
            }
        }

        /// <summary>Writes text with its top-left corner at (x, y) in the given font and colour.</summary>
        public void TextOut(ChartFont font, int x, int y, string text)
        {
            if (Graphics == null || text == null)
            {
                return;
            }
            font = font ?? Font;
            using (var b = new SolidBrush(font.Color))
            {
                Graphics.DrawString(text, font.DrawingFont, b, x, y);
            }
        }

    }
}
