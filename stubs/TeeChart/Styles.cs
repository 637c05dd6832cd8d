// Stand-in for Steema.TeeChart.Styles (TeeChart for .NET): the series the graph report draws
// (FastLine: a line through its points; Points: a marker per point, with optional labels).
// Written from the calls in 007_RenritiaUI only.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart.Styles
{
    /// <summary>Which vertical axis a series is drawn against.</summary>
    public enum VerticalAxis
    {
        Left,
        Right,
        Both
    }

    /// <summary>How a line treats points without a value.</summary>
    public enum TreatNullsStyle
    {
        /// <summary>The line leaves a gap at the point.</summary>
        DontPaint,
        /// <summary>The same as DontPaint.</summary>
        DoNotPaint,
        /// <summary>The line goes on to the next point with a value.</summary>
        Skip
    }

    /// <summary>The X or Y values of a series.</summary>
    public class ValueList
    {
        internal readonly List<double> values = new List<double>();

        /// <summary>True when the values are dates (OLE automation dates).</summary>
        public bool DateTime { get; set; }

        public int Count
        {
            get { return values.Count; }
        }

        public double this[int index]
        {
            get { return values[index]; }
            set { values[index] = value; }
        }

        /// <summary>The values as an array.</summary>
        public double[] Value
        {
            get { return values.ToArray(); }
        }

        public double Minimum
        {
            get
            {
                double min = double.MaxValue;
                foreach (var v in values)
                {
                    min = Math.Min(min, v);
                }
                return min;
            }
        }

        public double Maximum
        {
            get
            {
                double max = double.MinValue;
                foreach (var v in values)
                {
                    max = Math.Max(max, v);
                }
                return max;
            }
        }
    }

    /// <summary>The text labels drawn beside the points.</summary>
    public class SeriesMarks
    {
        public bool Visible { get; set; }

        public Color Color { get; set; } = Color.LightYellow;

        public ChartFont Font { get; set; } = new ChartFont();
    }

    /// <summary>The marker drawn at each point.</summary>
    public class SeriesPointer
    {
        public ChartPen Pen { get; } = new ChartPen();

        internal int HorizSize { get; set; } = 4;

        internal int VertSize { get; set; } = 4;

        internal bool Visible { get; set; } = true;
    }

    /// <summary>A set of (x, y) points with labels and colours, drawn against two axes.</summary>
    public abstract class Series : IDisposable
    {
        private static readonly Color[] Palette =
        {
            Color.Red, Color.Green, Color.Blue, Color.Orange, Color.Purple, Color.Teal,
            Color.Brown, Color.Magenta, Color.Olive, Color.Navy, Color.DarkCyan, Color.Maroon
        };
        private static int paletteIndex;

        internal readonly List<bool> nulls = new List<bool>();
        internal readonly List<string> labels = new List<string>();
        internal readonly List<Color> colors = new List<Color>();
        private Steema.TeeChart.Chart chart;
        private Color color;

        protected Series()
        {
            // The colour comes from a counter shared by every series made in the process, not, as
            // in TeeChart, from a colour still free in the series' own chart.
            color = Palette[paletteIndex++ % Palette.Length];
            LinePen.Color = color;
        }

        protected Series(Steema.TeeChart.Chart chart) : this()
        {
            if (chart != null)
            {
                chart.Series.Add(this);
            }
        }

        /// <summary>The chart the series belongs to.</summary>
        public Steema.TeeChart.Chart Chart
        {
            get { return chart; }
            internal set { chart = value; }
        }

        public string Title { get; set; } = string.Empty;

        public object Tag { get; set; }

        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
                LinePen.Color = value;
            }
        }

        public bool Visible { get; set; } = true;

        /// <summary>The same as Visible.</summary>
        public bool Active
        {
            get { return Visible; }
            set { Visible = value; }
        }

        public bool ShowInLegend { get; set; } = true;

        public TreatNullsStyle TreatNulls { get; set; } = TreatNullsStyle.Skip;

        public VerticalAxis VertAxis { get; set; } = VerticalAxis.Left;

        public ChartPen LinePen { get; } = new ChartPen();

        public SeriesMarks Marks { get; } = new SeriesMarks();

        public SeriesPointer Pointer { get; } = new SeriesPointer();

        public ValueList XValues { get; } = new ValueList();

        public ValueList YValues { get; } = new ValueList();

        public int Count
        {
            get { return XValues.Count; }
        }

        /// <summary>Raised by the chart when the series is double-clicked near one of its points.</summary>
        public event MouseEventHandler DblClick;

        internal void OnDblClick(MouseEventArgs e)
        {
            DblClick?.Invoke(this, e);
        }

        /// <summary>The vertical axis the series is drawn against.</summary>
        public Steema.TeeChart.Axis GetVertAxis
        {
            get { return chart == null ? null : (VertAxis == VerticalAxis.Right ? chart.Axes.Right : chart.Axes.Left); }
        }

        internal Steema.TeeChart.Axis GetHorizAxis
        {
            get { return chart == null ? null : chart.Axes.Bottom; }
        }

        /// <summary>Index of the first point inside the bottom axis range, or -1.</summary>
        public int FirstVisibleIndex
        {
            get
            {
                var axis = GetHorizAxis;
                for (int i = 0; i < Count; i++)
                {
                    if (axis == null || XValues[i] >= axis.LowValue)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        /// <summary>Index of the last point inside the bottom axis range, or -1.</summary>
        public int LastVisibleIndex
        {
            get
            {
                var axis = GetHorizAxis;
                for (int i = Count - 1; i >= 0; i--)
                {
                    if (axis == null || XValues[i] <= axis.HighValue)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }

        public double MinXValue()
        {
            return XValues.Minimum;
        }

        internal double MaxXValue()
        {
            return XValues.Maximum;
        }

        internal double MinYValue()
        {
            double min = double.MaxValue;
            for (int i = 0; i < Count; i++)
            {
                if (!nulls[i])
                {
                    min = Math.Min(min, YValues[i]);
                }
            }
            return min;
        }

        internal double MaxYValue()
        {
            double max = double.MinValue;
            for (int i = 0; i < Count; i++)
            {
                if (!nulls[i])
                {
                    max = Math.Max(max, YValues[i]);
                }
            }
            return max;
        }

        #region Add

        /// <summary>Adds a point; a null y adds a point without a value. Returns its index.</summary>
        public int Add(double x, double? y, string text, Color color)
        {
            XValues.values.Add(x);
            YValues.values.Add(y ?? 0);
            nulls.Add(!y.HasValue);
            labels.Add(text ?? string.Empty);
            colors.Add(color);
            Invalidate();
            return Count - 1;
        }

        public int Add(double x, double y, string text, Color color)
        {
            return Add(x, (double?)y, text, color);
        }

        public int Add(double x, double y, string text)
        {
            return Add(x, (double?)y, text, Color.Empty);
        }

        public int Add(double x, double y)
        {
            return Add(x, (double?)y, string.Empty, Color.Empty);
        }

        public int Add(DateTime x, double? y, string text, Color color)
        {
            XValues.DateTime = true;
            return Add(x.ToOADate(), y, text, color);
        }

        public int Add(DateTime x, double y, string text, Color color)
        {
            return Add(x, (double?)y, text, color);
        }

        public int Add(DateTime x, double y, string text)
        {
            return Add(x, (double?)y, text, Color.Empty);
        }

        public int Add(DateTime x, double y)
        {
            return Add(x, (double?)y, string.Empty, Color.Empty);
        }

        #endregion

        public void Clear()
        {
            XValues.values.Clear();
            YValues.values.Clear();
            nulls.Clear();
            labels.Clear();
            colors.Clear();
            Invalidate();
        }

        public void Dispose()
        {
            if (chart != null)
            {
                chart.Series.Remove(this);
            }
        }

        private void Invalidate()
        {
            if (chart != null)
            {
                chart.Invalidate();
            }
        }

        internal Color PointColor(int index)
        {
            return colors[index].IsEmpty ? Color : colors[index];
        }

        /// <summary>Draws the series inside the chart's plot rectangle.</summary>
        internal abstract void Draw(Graphics g);

        internal PointF Position(int index)
        {
            return new PointF(GetHorizAxis.CalcXPosValue(XValues[index]), GetVertAxis.CalcYPosValue(YValues[index]));
        }

        internal void DrawMarks(Graphics g)
        {
            if (!Marks.Visible)
            {
                return;
            }
            using (var back = new SolidBrush(Marks.Color))
            using (var fore = new SolidBrush(Marks.Font.Color))
            {
                for (int i = 0; i < Count; i++)
                {
                    if (nulls[i] || string.IsNullOrEmpty(labels[i]))
                    {
                        continue;
                    }
                    var p = Position(i);
                    var size = g.MeasureString(labels[i], Marks.Font.DrawingFont);
                    var box = new RectangleF(p.X - size.Width / 2, p.Y - size.Height - 6, size.Width, size.Height);
                    g.FillRectangle(back, box);
                    g.DrawRectangle(Pens.Gray, box.X, box.Y, box.Width, box.Height);
                    g.DrawString(labels[i], Marks.Font.DrawingFont, fore, box.Location);
                }
            }
        }
    }

    /// <summary>A line joining the points in the order they were added.</summary>
    public class FastLine : Series
    {
        public FastLine() { }

        public FastLine(Steema.TeeChart.Chart chart) : base(chart) { }

        internal override void Draw(Graphics g)
        {
            var run = new List<PointF>();
            for (int i = 0; i < Count; i++)
            {
                if (nulls[i])
                {
                    if (TreatNulls != TreatNullsStyle.Skip)
                    {
                        DrawRun(g, run);
                        run.Clear();
                    }
                    continue;
                }
                run.Add(Position(i));
            }
            DrawRun(g, run);
            DrawMarks(g);
        }

        private void DrawRun(Graphics g, List<PointF> run)
        {
            if (!LinePen.Visible)
            {
                return;
            }
            if (run.Count == 1)
            {
                using (var brush = new SolidBrush(Color))
                {
                    g.FillRectangle(brush, run[0].X - 1, run[0].Y - 1, 2, 2);
                }
            }
            else if (run.Count > 1)
            {
                g.DrawLines(LinePen.DrawingPen, run.ToArray());
            }
        }
    }

    /// <summary>A marker at each point, in the point's colour.</summary>
    public class Points : Series
    {
        public Points() { }

        public Points(Steema.TeeChart.Chart chart) : base(chart) { }

        internal override void Draw(Graphics g)
        {
            if (Pointer.Visible)
            {
                for (int i = 0; i < Count; i++)
                {
                    if (nulls[i])
                    {
                        continue;
                    }
                    var p = Position(i);
                    var box = new RectangleF(p.X - Pointer.HorizSize, p.Y - Pointer.VertSize, Pointer.HorizSize * 2, Pointer.VertSize * 2);
                    using (var brush = new SolidBrush(PointColor(i)))
                    {
                        g.FillRectangle(brush, box);
                    }
                    if (Pointer.Pen.Visible)
                    {
                        g.DrawRectangle(Pointer.Pen.DrawingPen, box.X, box.Y, box.Width, box.Height);
                    }
                }
            }
            DrawMarks(g);
        }

        /// <summary>Index of a point within a few pixels of (x, y), or -1.</summary>
        internal int Clicked(int x, int y)
        {
            for (int i = 0; i < Count; i++)
            {
                if (nulls[i])
                {
                    continue;
                }
                var p = Position(i);
                if (Math.Abs(p.X - x) <= Pointer.HorizSize + 1 && Math.Abs(p.Y - y) <= Pointer.VertSize + 1)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
