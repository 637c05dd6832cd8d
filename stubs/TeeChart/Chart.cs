// Stand-in for Steema.TeeChart (TeeChart for .NET): the chart control and its model (axes, legend,
// titles, series, tools) as the graph report of 007_RenritiaUI uses them. Written from those calls
// only. It draws the series it holds as lines and points on its axes (plain 2D), with the axis
// labels, grid, titles and legend, the cursor tools, a drag-to-zoom, and raises the chart events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

namespace Steema.TeeChart
{
    #region Enumerations, event arguments and delegates

    public enum AxisLabelStyle
    {
        Auto,
        None,
        Value,
        Text
    }

    public enum LegendAlignments
    {
        Left,
        Right,
        Top,
        Bottom
    }

    /// <summary>The text of one axis label, which a handler may change.</summary>
    public class GetAxisLabelEventArgs : EventArgs
    {
        internal GetAxisLabelEventArgs(string labelText)
        {
            LabelText = labelText;
        }

        public string LabelText { get; set; }
    }

    public delegate void GetAxisLabelEventHandler(object sender, GetAxisLabelEventArgs e);

    public delegate void PaintChartEventHandler(object sender, Graphics3D g);

    /// <summary>Raised for each printed page, after the chart is drawn on it; sender is the ChartPrintJob.</summary>
    public delegate void ChartPrintEventHandler(object sender, PrintPageEventArgs e);

    #endregion

    #region Titles, panel, walls, aspect

    /// <summary>A title (header or footer).</summary>
    public class Title
    {
        public string Text { get; set; } = string.Empty;

        public ChartFont Font { get; set; } = new ChartFont(null, new Font("Verdana", 10f));

        public StringAlignment Alignment { get; set; } = StringAlignment.Center;

        internal bool Visible { get; set; } = true;
    }

    public class TeePanel
    {
        public ChartBrush Brush { get; } = new ChartBrush();

        /// <summary>Extra space under the chart, in percent of its height.</summary>
        public double MarginBottom { get; set; }
    }

    public class Wall
    {
        public ChartBrush Brush { get; } = new ChartBrush();

        public Shadow Shadow { get; } = new Shadow();
    }

    /// <summary>
    /// Only the back wall's brush colour is drawn, filling the plot rectangle; wall shadows and the
    /// bottom wall are never drawn here, though TeeChart draws them in its 3D view.
    /// </summary>
    public class Walls
    {
        public Wall Back { get; } = new Wall();

        public Wall Bottom { get; } = new Wall();
    }

    public class Aspect
    {
        /// <summary>
        /// View3D and Chart3DPercent are only kept: this stub always draws flat 2D, while TeeChart
        /// draws the chart in 3D when View3D is set.
        /// </summary>
        public bool View3D { get; set; }

        public int Chart3DPercent { get; set; }
    }

    #endregion

    #region Axes

    public class AxisLabels
    {
        public ChartFont Font { get; set; } = new ChartFont(null, new Font("Verdana", 8f));

        public bool RoundFirstLabel { get; set; } = true;

        /// <summary>
        /// Style is only kept: labels are always drawn as numbers or dates, so None does not hide
        /// them as it does in TeeChart, and Text does not show point labels.
        /// </summary>
        public AxisLabelStyle Style { get; set; } = AxisLabelStyle.Auto;

        /// <summary>Format of number labels.</summary>
        public string ValueFormat { get; set; } = "#,##0.###";

        /// <summary>Format of date labels.</summary>
        public string DateTimeFormat { get; set; } = string.Empty;
    }

    public class AxisTitle
    {
        public string Text { get; set; } = string.Empty;

        public ChartFont Font { get; set; } = new ChartFont(null, new Font("Verdana", 8f));
    }

    internal enum AxisKind
    {
        Left,
        Right,
        Top,
        Bottom,
        Depth,
        DepthTop
    }

    /// <summary>
    /// One axis: its range (automatic from the series on it, or set), the mapping between values
    /// and pixels of the plot rectangle, and its labels, title, grid and ticks.
    /// </summary>
    public class Axis
    {
        private readonly Chart chart;
        private double minimum;
        private double maximum;

        internal Axis(Chart chart, AxisKind kind)
        {
            this.chart = chart;
            Kind = kind;
            Grid.Color = Color.LightGray;
            Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
        }

        internal AxisKind Kind { get; private set; }

        public bool Horizontal
        {
            get { return Kind == AxisKind.Bottom || Kind == AxisKind.Top; }
        }

        /// <summary>True while the range follows the series on the axis.</summary>
        internal bool Automatic { get; set; } = true;

        /// <summary>Step between labels in axis units; 0 chooses one.</summary>
        public double Increment { get; set; }

        /// <summary>
        /// Minor ticks are never drawn here, whatever the count, while TeeChart draws this many
        /// between each pair of labels.
        /// </summary>
        public int MinorTickCount { get; set; } = 3;

        public bool LabelsAsSeriesTitles { get; set; }

        public AxisLabels Labels { get; } = new AxisLabels();

        public AxisTitle Title { get; } = new AxisTitle();

        public ChartPen Grid { get; } = new ChartPen();

        public ChartPen Ticks { get; } = new ChartPen();

        public double Minimum
        {
            get { return Automatic ? AutoRange().Item1 : minimum; }
            set
            {
                if (Automatic)
                {
                    maximum = AutoRange().Item2;
                }
                Automatic = false;
                minimum = value;
                chart.Invalidate();
            }
        }

        public double Maximum
        {
            get { return Automatic ? AutoRange().Item2 : maximum; }
            set
            {
                if (Automatic)
                {
                    minimum = AutoRange().Item1;
                }
                Automatic = false;
                maximum = value;
                chart.Invalidate();
            }
        }

        /// <summary>The smaller end of the range.</summary>
        internal double LowValue
        {
            get { return Math.Min(Minimum, Maximum); }
        }

        /// <summary>The larger end of the range.</summary>
        internal double HighValue
        {
            get { return Math.Max(Minimum, Maximum); }
        }

        /// <summary>Smallest X value of the series on the axis.</summary>
        public double MinXValue
        {
            get { return Extreme(s => s.XValues.Count > 0 ? s.MinXValue() : double.NaN, true); }
        }

        /// <summary>Largest X value of the series on the axis.</summary>
        public double MaxXValue
        {
            get { return Extreme(s => s.XValues.Count > 0 ? s.MaxXValue() : double.NaN, false); }
        }

        /// <summary>True when the axis shows dates.</summary>
        public bool IsDateTime
        {
            get
            {
                foreach (Series s in SeriesOnAxis())
                {
                    if (Horizontal ? s.XValues.DateTime : s.YValues.DateTime)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>The range between the two values, given in either order (callers pass both).</summary>
        public void SetMinMax(double min, double max)
        {
            Automatic = false;
            minimum = Math.Min(min, max);
            maximum = Math.Max(min, max);
            chart.Invalidate();
        }

        /// <summary>A date axis: the dates as OLE automation values, as the series hold them.</summary>
        public void SetMinMax(DateTime min, DateTime max)
        {
            SetMinMax(min.ToOADate(), max.ToOADate());
        }

        /// <summary>The plot rectangle the axis spans.</summary>
        public Rectangle AxisRect()
        {
            return chart.ChartRect;
        }

        /// <summary>Pixel of a value along the axis (x for horizontal axes, y for vertical ones).</summary>
        public int CalcPosValue(double value)
        {
            return Horizontal ? CalcXPosValue(value) : CalcYPosValue(value);
        }

        public int CalcXPosValue(double value)
        {
            var r = chart.ChartRect;
            double span = Maximum - Minimum;
            if (span == 0)
            {
                return r.Left;
            }
            return (int)Math.Round(r.Left + (value - Minimum) * r.Width / span);
        }

        public int CalcYPosValue(double value)
        {
            var r = chart.ChartRect;
            double span = Maximum - Minimum;
            if (span == 0)
            {
                return r.Bottom;
            }
            return (int)Math.Round(r.Bottom - (value - Minimum) * r.Height / span);
        }

        /// <summary>Value at a pixel along the axis.</summary>
        public double CalcPosPoint(int position)
        {
            var r = chart.ChartRect;
            double span = Maximum - Minimum;
            if (Horizontal)
            {
                return r.Width == 0 ? Minimum : Minimum + (position - r.Left) * span / r.Width;
            }
            return r.Height == 0 ? Minimum : Minimum + (r.Bottom - position) * span / r.Height;
        }

        internal IEnumerable<Series> SeriesOnAxis()
        {
            foreach (Series s in chart.Series)
            {
                switch (Kind)
                {
                    // Every series counts on the bottom axis, so the Top axis gets no series and
                    // is never drawn; in TeeChart a series can be set to use the top axis instead.
                    case AxisKind.Bottom:
                        yield return s;
                        break;
                    case AxisKind.Left:
                        if (s.VertAxis != VerticalAxis.Right)
                        {
                            yield return s;
                        }
                        break;
                    case AxisKind.Right:
                        if (s.VertAxis != VerticalAxis.Left)
                        {
                            yield return s;
                        }
                        break;
                }
            }
        }

        private double Extreme(Func<Series, double> pick, bool lowest)
        {
            double result = double.NaN;
            foreach (var s in SeriesOnAxis())
            {
                double v = pick(s);
                if (double.IsNaN(v))
                {
                    continue;
                }
                result = double.IsNaN(result) ? v : (lowest ? Math.Min(result, v) : Math.Max(result, v));
            }
            return double.IsNaN(result) ? 0 : result;
        }

        private Tuple<double, double> AutoRange()
        {
            double min = double.MaxValue;
            double max = double.MinValue;
            foreach (var s in SeriesOnAxis())
            {
                if (!s.Visible || s.Count == 0)
                {
                    continue;
                }
                if (Horizontal)
                {
                    min = Math.Min(min, s.MinXValue());
                    max = Math.Max(max, s.MaxXValue());
                }
                else
                {
                    double lo = s.MinYValue();
                    double hi = s.MaxYValue();
                    if (lo <= hi)
                    {
                        min = Math.Min(min, lo);
                        max = Math.Max(max, hi);
                    }
                }
            }
            if (min > max)
            {
                return Tuple.Create(0d, 1d);
            }
            if (min == max)
            {
                return Tuple.Create(min - 1, max + 1);
            }
            return Tuple.Create(min, max);
        }

        /// <summary>The values where labels go: every Increment, or a step that fits the length.</summary>
        internal List<double> LabelValues(int lengthInPixels)
        {
            var values = new List<double>();
            double low = LowValue;
            double high = HighValue;
            double span = high - low;
            if (span <= 0 || lengthInPixels <= 0)
            {
                return values;
            }
            double step = Increment;
            int wanted = Math.Max(2, lengthInPixels / (Horizontal ? 110 : 40));
            if (step <= 0 || span / step > wanted * 4)
            {
                double raw = span / wanted;
                double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
                double[] nice = { 1, 2, 2.5, 5, 10 };
                step = magnitude * 10;
                foreach (var n in nice)
                {
                    if (magnitude * n >= raw)
                    {
                        step = magnitude * n;
                        break;
                    }
                }
            }
            double first = Labels.RoundFirstLabel ? Math.Ceiling(low / step) * step : low;
            for (double v = first; v <= high + step * 1e-9; v += step)
            {
                values.Add(v);
            }
            return values;
        }

        /// <summary>The label for a value, after the chart's GetAxisLabel handlers.</summary>
        internal string LabelText(double value)
        {
            string text;
            if (IsDateTime)
            {
                var date = DateTime.FromOADate(value);
                text = string.IsNullOrEmpty(Labels.DateTimeFormat) ? date.ToString("g") : date.ToString(Labels.DateTimeFormat);
            }
            else
            {
                text = value.ToString(string.IsNullOrEmpty(Labels.ValueFormat) ? "#,##0.###" : Labels.ValueFormat);
            }
            return chart.OnGetAxisLabel(this, text);
        }
    }

    public class Axes
    {
        internal Axes(Chart chart)
        {
            Left = new Axis(chart, AxisKind.Left);
            Right = new Axis(chart, AxisKind.Right);
            Top = new Axis(chart, AxisKind.Top);
            Bottom = new Axis(chart, AxisKind.Bottom);
            Depth = new Axis(chart, AxisKind.Depth);
            DepthTop = new Axis(chart, AxisKind.DepthTop);
        }

        public Axis Left { get; private set; }

        public Axis Right { get; private set; }

        public Axis Top { get; private set; }

        public Axis Bottom { get; private set; }

        public Axis Depth { get; private set; }

        public Axis DepthTop { get; private set; }
    }

    #endregion

    #region Legend

    /// <summary>One line of the legend: a series and its text.</summary>
    public class LegendItem
    {
        private string text;

        internal LegendItem(Series series)
        {
            Series = series;
        }

        internal Series Series { get; private set; }

        /// <summary>The series title unless set otherwise.</summary>
        public string Text
        {
            get { return text ?? Series.Title; }
            set { text = value; }
        }

        internal Rectangle Bounds { get; set; }
    }

    public class LegendItems : IEnumerable
    {
        private readonly Legend legend;

        internal LegendItems(Legend legend)
        {
            this.legend = legend;
        }

        public int Count
        {
            get { return legend.Current().Count; }
        }

        public LegendItem this[int index]
        {
            get { return legend.Current()[index]; }
        }

        /// <summary>Puts every item back to its series title.</summary>
        public void Clear()
        {
            foreach (var item in legend.Current())
            {
                item.Text = null;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return legend.Current().GetEnumerator();
        }
    }

    /// <summary>The list of the series shown in the legend, with check boxes if asked.</summary>
    public class Legend
    {
        private readonly Chart chart;
        private readonly Dictionary<Series, LegendItem> items = new Dictionary<Series, LegendItem>();

        internal Legend(Chart chart)
        {
            this.chart = chart;
            Items = new LegendItems(this);
        }

        public bool Visible { get; set; } = true;

        public bool CheckBoxes { get; set; }

        public LegendAlignments Alignment { get; set; } = LegendAlignments.Right;

        public ChartFont Font { get; set; } = new ChartFont(null, new Font("Verdana", 8f));

        public bool ColumnWidthAuto { get; set; } = true;

        /// <summary>
        /// ColumnWidths and ColumnWidthAuto are only kept: every legend item gets the same width,
        /// from the longest text, while TeeChart lays out its legend columns by them.
        /// </summary>
        public int[] ColumnWidths { get; set; } = new int[0];

        /// <summary>Offset of the legend from the top (or left) of its side, in pixels.</summary>
        public int TopLeftPos { get; set; }

        public LegendItems Items { get; private set; }

        internal Rectangle Bounds { get; set; }

        /// <summary>The items of the series shown in the legend, in series order.</summary>
        internal List<LegendItem> Current()
        {
            var list = new List<LegendItem>();
            foreach (Series s in chart.Series)
            {
                if (!s.ShowInLegend || (!CheckBoxes && !s.Visible))
                {
                    continue;
                }
                LegendItem item;
                if (!items.TryGetValue(s, out item))
                {
                    item = new LegendItem(s);
                    items[s] = item;
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>Index of the item at (x, y), or -1.</summary>
        public int Clicked(int x, int y)
        {
            var current = Current();
            for (int i = 0; i < current.Count; i++)
            {
                if (current[i].Bounds.Contains(x, y))
                {
                    return i;
                }
            }
            return -1;
        }

        internal void Forget(Series series)
        {
            items.Remove(series);
        }
    }

    #endregion

    /// <summary>The series of a chart.</summary>
    public class SeriesCollection : IEnumerable
    {
        private readonly Chart chart;
        private readonly List<Series> items = new List<Series>();

        internal SeriesCollection(Chart chart)
        {
            this.chart = chart;
        }

        public Chart Chart
        {
            get { return chart; }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public Series this[int index]
        {
            get { return items[index]; }
        }

        public Series Add(Series series)
        {
            if (!items.Contains(series))
            {
                items.Add(series);
            }
            series.Chart = chart;
            chart.Invalidate();
            return series;
        }

        public void Remove(Series series)
        {
            if (items.Remove(series))
            {
                chart.Legend.Forget(series);
                chart.Invalidate();
            }
        }

        /// <summary>Removes every series.</summary>
        public void Clear()
        {
            foreach (var s in items.ToArray())
            {
                Remove(s);
                s.Chart = null;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }
    }

    /// <summary>The chart model: what is drawn and how; TChart shows it.</summary>
    public class Chart : TeeBase
    {
        private Rectangle chartRect = new Rectangle(50, 30, 400, 250);

        public Chart()
        {
            Axes = new Axes(this);
            Legend = new Legend(this);
            Series = new SeriesCollection(this);
            Tools = new ToolsCollection(this);
        }

        public Axes Axes { get; private set; }

        public Legend Legend { get; private set; }

        public SeriesCollection Series { get; private set; }

        public ToolsCollection Tools { get; private set; }

        public Title Header { get; } = new Title();

        public Title Footer { get; } = new Title { Visible = false };

        public Aspect Aspect { get; } = new Aspect();

        public TeePanel Panel { get; } = new TeePanel();

        public Walls Walls { get; } = new Walls();

        public Graphics3D Graphics3D { get; } = new Graphics3D(null);

        /// <summary>The plot rectangle of the last drawing.</summary>
        public Rectangle ChartRect
        {
            get { return chartRect; }
        }

        internal event GetAxisLabelEventHandler GetAxisLabel;

        internal string OnGetAxisLabel(Axis axis, string text)
        {
            if (GetAxisLabel == null)
            {
                return text;
            }
            var e = new GetAxisLabelEventArgs(text);
            GetAxisLabel(axis, e);
            return e.LabelText;
        }

        /// <summary>Draws the whole chart into the rectangle; returns the surface for AfterDraw.</summary>
        internal Graphics3D Draw(Graphics g, Rectangle bounds, Color backColor)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            var panelColor = Panel.Brush.Color.A == 0 ? backColor : Panel.Brush.Color;
            if (panelColor.A == 0)
            {
                panelColor = Color.White;
            }
            using (var b = new SolidBrush(panelColor))
            {
                g.FillRectangle(b, bounds);
            }

            var inner = Rectangle.Inflate(bounds, -8, -8);
            inner.Height -= (int)(bounds.Height * Panel.MarginBottom / 100.0);
            inner = DrawTitle(g, Header, inner, true);
            if (Footer.Visible)
            {
                inner = DrawTitle(g, Footer, inner, false);
            }
            inner = LayoutLegend(g, inner);

            int leftLabels = LabelWidth(g, Axes.Left) + (string.IsNullOrEmpty(Axes.Left.Title.Text) ? 0 : 18);
            bool rightUsed = HasSeries(Axes.Right);
            int rightLabels = rightUsed ? LabelWidth(g, Axes.Right) + (string.IsNullOrEmpty(Axes.Right.Title.Text) ? 0 : 18) : 10;
            int bottomLabels = (int)g.MeasureString("0", Axes.Bottom.Labels.Font.DrawingFont).Height + 6 + (string.IsNullOrEmpty(Axes.Bottom.Title.Text) ? 0 : 18);
            chartRect = new Rectangle(inner.Left + leftLabels, inner.Top + 6, Math.Max(1, inner.Width - leftLabels - rightLabels), Math.Max(1, inner.Height - bottomLabels - 6));

            using (var wall = new SolidBrush(Walls.Back.Brush.Color))
            {
                g.FillRectangle(wall, chartRect);
            }
            DrawAxis(g, Axes.Bottom);
            DrawAxis(g, Axes.Left);
            if (rightUsed)
            {
                DrawAxis(g, Axes.Right);
            }
            g.DrawRectangle(Pens.Gray, chartRect);

            var clip = g.Clip;
            g.SetClip(chartRect);
            foreach (Series s in Series)
            {
                if (s.Visible && s.Count > 0)
                {
                    s.Draw(g);
                }
            }
            foreach (Tool tool in Tools)
            {
                tool.Draw(g);
            }
            g.Clip = clip;

            DrawLegend(g);
            Graphics3D.Graphics = g;
            return Graphics3D;
        }

        private static bool HasSeries(Axis axis)
        {
            foreach (var s in axis.SeriesOnAxis())
            {
                if (s.Visible && s.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        private int LabelWidth(Graphics g, Axis axis)
        {
            int width = 20;
            foreach (var v in axis.LabelValues(200))
            {
                width = Math.Max(width, (int)g.MeasureString(axis.LabelText(v), axis.Labels.Font.DrawingFont).Width + 8);
            }
            return width;
        }

        private static Rectangle DrawTitle(Graphics g, Title title, Rectangle area, bool top)
        {
            if (!title.Visible || string.IsNullOrEmpty(title.Text))
            {
                return area;
            }
            var font = title.Font.DrawingFont;
            var size = g.MeasureString(title.Text, font, area.Width);
            int height = (int)Math.Ceiling(size.Height) + 4;
            var box = new Rectangle(area.Left, top ? area.Top : area.Bottom - height, area.Width, height);
            using (var brush = new SolidBrush(title.Font.Color))
            using (var format = new StringFormat { Alignment = title.Alignment, LineAlignment = StringAlignment.Center })
            {
                g.DrawString(title.Text, font, brush, box, format);
            }
            return top ? new Rectangle(area.Left, area.Top + height, area.Width, area.Height - height)
                       : new Rectangle(area.Left, area.Top, area.Width, area.Height - height);
        }

        private void DrawAxis(Graphics g, Axis axis)
        {
            var font = axis.Labels.Font.DrawingFont;
            using (var textBrush = new SolidBrush(axis.Labels.Font.Color))
            {
                int length = axis.Horizontal ? chartRect.Width : chartRect.Height;
                foreach (var v in axis.LabelValues(length))
                {
                    string text = axis.LabelText(v);
                    if (axis.Horizontal)
                    {
                        int x = axis.CalcXPosValue(v);
                        if (axis.Grid.Visible)
                        {
                            g.DrawLine(axis.Grid.DrawingPen, x, chartRect.Top, x, chartRect.Bottom);
                        }
                        g.DrawLine(axis.Ticks.DrawingPen, x, chartRect.Bottom, x, chartRect.Bottom + 4);
                        if (!string.IsNullOrEmpty(text))
                        {
                            var size = g.MeasureString(text, font);
                            g.DrawString(text, font, textBrush, Math.Max(0, x - size.Width / 2), chartRect.Bottom + 5);
                        }
                    }
                    else
                    {
                        int y = axis.CalcYPosValue(v);
                        bool right = axis.Kind == AxisKind.Right;
                        if (axis.Grid.Visible)
                        {
                            g.DrawLine(axis.Grid.DrawingPen, chartRect.Left, y, chartRect.Right, y);
                        }
                        int edge = right ? chartRect.Right : chartRect.Left;
                        g.DrawLine(axis.Ticks.DrawingPen, edge, y, right ? edge + 4 : edge - 4, y);
                        if (!string.IsNullOrEmpty(text))
                        {
                            var size = g.MeasureString(text, font);
                            float tx = right ? edge + 6 : edge - 6 - size.Width;
                            g.DrawString(text, font, textBrush, tx, y - size.Height / 2);
                        }
                    }
                }
            }
            if (string.IsNullOrEmpty(axis.Title.Text))
            {
                return;
            }
            var titleFont = axis.Title.Font.DrawingFont;
            using (var titleBrush = new SolidBrush(axis.Title.Font.Color))
            {
                var size = g.MeasureString(axis.Title.Text, titleFont);
                if (axis.Horizontal)
                {
                    g.DrawString(axis.Title.Text, titleFont, titleBrush, chartRect.Left + (chartRect.Width - size.Width) / 2, chartRect.Bottom + 20);
                }
                else
                {
                    var state = g.Save();
                    float x = axis.Kind == AxisKind.Right ? chartRect.Right + LabelWidth(g, axis) + 4 : chartRect.Left - LabelWidth(g, axis) - 4;
                    g.TranslateTransform(x, chartRect.Top + (chartRect.Height + size.Width) / 2);
                    g.RotateTransform(-90);
                    g.DrawString(axis.Title.Text, titleFont, titleBrush, 0, -size.Height);
                    g.Restore(state);
                }
            }
        }

        private Rectangle LayoutLegend(Graphics g, Rectangle area)
        {
            Legend.Bounds = Rectangle.Empty;
            var items = Legend.Current();
            if (!Legend.Visible || items.Count == 0)
            {
                return area;
            }
            var font = Legend.Font.DrawingFont;
            int lineHeight = (int)g.MeasureString("Ag", font).Height + 2;
            int box = Legend.CheckBoxes ? lineHeight : 0;
            int textWidth = 40;
            foreach (var item in items)
            {
                textWidth = Math.Max(textWidth, (int)g.MeasureString(item.Text ?? string.Empty, font).Width + 4);
            }
            int itemWidth = box + 22 + textWidth;
            bool vertical = Legend.Alignment == LegendAlignments.Left || Legend.Alignment == LegendAlignments.Right;
            Rectangle bounds;
            if (vertical)
            {
                int width = Math.Min(itemWidth + 8, area.Width / 2);
                int height = Math.Min(lineHeight * items.Count + 8, area.Height);
                int x = Legend.Alignment == LegendAlignments.Right ? area.Right - width : area.Left;
                bounds = new Rectangle(x, area.Top + Legend.TopLeftPos, width, height);
                area = Legend.Alignment == LegendAlignments.Right
                    ? new Rectangle(area.Left, area.Top, area.Width - width - 6, area.Height)
                    : new Rectangle(area.Left + width + 6, area.Top, area.Width - width - 6, area.Height);
            }
            else
            {
                int perRow = Math.Max(1, area.Width / itemWidth);
                int rows = (items.Count + perRow - 1) / perRow;
                int height = rows * lineHeight + 8;
                int y = Legend.Alignment == LegendAlignments.Top ? area.Top : area.Bottom - height;
                bounds = new Rectangle(area.Left + Legend.TopLeftPos, y, Math.Min(perRow, items.Count) * itemWidth + 8, height);
                area = Legend.Alignment == LegendAlignments.Top
                    ? new Rectangle(area.Left, area.Top + height + 4, area.Width, area.Height - height - 4)
                    : new Rectangle(area.Left, area.Top, area.Width, area.Height - height - 4);
            }
            Legend.Bounds = bounds;
            int perLine = vertical ? 1 : Math.Max(1, (bounds.Width - 8) / itemWidth);
            for (int i = 0; i < items.Count; i++)
            {
                int col = i % perLine;
                int row = i / perLine;
                items[i].Bounds = new Rectangle(bounds.Left + 4 + col * itemWidth, bounds.Top + 4 + row * lineHeight, itemWidth, lineHeight);
            }
            return area;
        }

        private void DrawLegend(Graphics g)
        {
            if (Legend.Bounds.IsEmpty)
            {
                return;
            }
            g.FillRectangle(Brushes.White, Legend.Bounds);
            g.DrawRectangle(Pens.Gray, Legend.Bounds);
            var font = Legend.Font.DrawingFont;
            using (var textBrush = new SolidBrush(Legend.Font.Color))
            {
                foreach (var item in Legend.Current())
                {
                    var r = item.Bounds;
                    int x = r.Left;
                    if (Legend.CheckBoxes)
                    {
                        var check = new Rectangle(x + 1, r.Top + 2, r.Height - 4, r.Height - 4);
                        ControlPaint.DrawCheckBox(g, check, item.Series.Visible ? ButtonState.Checked : ButtonState.Normal);
                        x += r.Height;
                    }
                    using (var pen = new Pen(item.Series.Color, 2))
                    {
                        // Each series is shown by a short line in its colour, whatever its style,
                        // where TeeChart shows a symbol that matches the series kind, such as a
                        // point marker.
                        g.DrawLine(pen, x + 2, r.Top + r.Height / 2, x + 18, r.Top + r.Height / 2);
                    }
                    g.DrawString(item.Text ?? string.Empty, font, textBrush, x + 22, r.Top);
                }
            }
        }
    }

    /// <summary>The chart control: shows its Chart and handles the mouse (legend, cursors, zoom).</summary>
    public class TChart : Control
    {
        private Point? dragStart;
        private Rectangle dragRect;
        private CursorTool draggedCursor;
        private readonly Stack<double[]> zoomHistory = new Stack<double[]>();

        public TChart()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            Chart = new Chart();
            Chart.Control = this;
            Chart.GetAxisLabel += (sender, e) => GetAxisLabel?.Invoke(sender, e);
            Export = new Steema.TeeChart.Export.Exports(this);
            Printer = new Steema.TeeChart.Printing.Printer(this);
            Size = new Size(400, 250);
        }

        public Chart Chart { get; private set; }

        public Axes Axes
        {
            get { return Chart.Axes; }
        }

        public Legend Legend
        {
            get { return Chart.Legend; }
        }

        public SeriesCollection Series
        {
            get { return Chart.Series; }
        }

        public ToolsCollection Tools
        {
            get { return Chart.Tools; }
        }

        public Title Header
        {
            get { return Chart.Header; }
        }

        public Title Footer
        {
            get { return Chart.Footer; }
        }

        public Aspect Aspect
        {
            get { return Chart.Aspect; }
        }

        public TeePanel Panel
        {
            get { return Chart.Panel; }
        }

        public Walls Walls
        {
            get { return Chart.Walls; }
        }

        public Graphics3D Graphics3D
        {
            get { return Chart.Graphics3D; }
        }

        public Steema.TeeChart.Export.Exports Export { get; private set; }

        public Steema.TeeChart.Printing.Printer Printer { get; private set; }

        public event PaintChartEventHandler AfterDraw;

        public event GetAxisLabelEventHandler GetAxisLabel;

        public event MouseEventHandler ClickLegend;

        public event EventHandler Zoomed;

        public event EventHandler UndoneZoom;

        public event ChartPrintEventHandler ChartPrint;

        /// <summary>Draws the chart (and the AfterDraw handlers' additions) into a rectangle of a surface.</summary>
        internal void Draw(Graphics g, Rectangle bounds)
        {
            var g3d = Chart.Draw(g, bounds, BackColor);
            AfterDraw?.Invoke(this, g3d);
        }

        /// <summary>Draws the chart into a new bitmap of the given size.</summary>
        internal Bitmap Bitmap(int width, int height)
        {
            var bitmap = new Bitmap(Math.Max(1, width), Math.Max(1, height));
            using (var g = Graphics.FromImage(bitmap))
            {
                Draw(g, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            }
            // The plot rectangle follows the control again.
            Invalidate();
            return bitmap;
        }

        internal void OnChartPrint(object job, PrintPageEventArgs e)
        {
            ChartPrint?.Invoke(job, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientRectangle);
            if (dragStart.HasValue && !dragRect.IsEmpty)
            {
                using (var pen = new Pen(Color.Black) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
                {
                    e.Graphics.DrawRectangle(pen, dragRect);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (Legend.Bounds.Contains(e.Location))
            {
                int index = Legend.Clicked(e.X, e.Y);
                if (index >= 0 && Legend.CheckBoxes)
                {
                    var series = Legend.Items[index].Series;
                    series.Visible = !series.Visible;
                    Invalidate();
                }
                ClickLegend?.Invoke(this, e);
                return;
            }
            foreach (Tool tool in Tools)
            {
                var cursor = tool as CursorTool;
                if (cursor != null && cursor.Active && !cursor.FollowMouse && cursor.IsOn(e.X, e.Y))
                {
                    draggedCursor = cursor;
                    return;
                }
            }
            if (Chart.ChartRect.Contains(e.Location))
            {
                dragStart = e.Location;
                dragRect = Rectangle.Empty;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (draggedCursor != null)
            {
                draggedCursor.MoveTo(e.X, e.Y);
                return;
            }
            if (dragStart.HasValue)
            {
                var s = dragStart.Value;
                dragRect = Rectangle.FromLTRB(Math.Min(s.X, e.X), Math.Min(s.Y, e.Y), Math.Max(s.X, e.X), Math.Max(s.Y, e.Y));
                Invalidate();
                return;
            }
            if (Chart.ChartRect.Contains(e.Location))
            {
                foreach (Tool tool in Tools)
                {
                    var cursor = tool as CursorTool;
                    if (cursor != null && cursor.Active && cursor.FollowMouse)
                    {
                        cursor.MoveTo(e.X, e.Y);
                    }
                }
            }
        }

        /// <summary>A drag to the lower right zooms into the rectangle; a drag to the left undoes the zooms.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (draggedCursor != null)
            {
                draggedCursor = null;
                return;
            }
            if (!dragStart.HasValue)
            {
                return;
            }
            var start = dragStart.Value;
            dragStart = null;
            Invalidate();
            if (e.X < start.X - 5)
            {
                if (zoomHistory.Count > 0)
                {
                    double[] range = null;
                    while (zoomHistory.Count > 0)
                    {
                        range = zoomHistory.Pop();
                    }
                    Axes.Bottom.SetMinMax(range[0], range[1]);
                    Axes.Left.SetMinMax(range[2], range[3]);
                    Axes.Right.SetMinMax(range[4], range[5]);
                    UndoneZoom?.Invoke(this, EventArgs.Empty);
                }
                return;
            }
            if (dragRect.Width < 5 || dragRect.Height < 5 || e.Y < start.Y)
            {
                return;
            }
            zoomHistory.Push(new[] { Axes.Bottom.Minimum, Axes.Bottom.Maximum, Axes.Left.Minimum, Axes.Left.Maximum, Axes.Right.Minimum, Axes.Right.Maximum });
            double x0 = Axes.Bottom.CalcPosPoint(dragRect.Left);
            double x1 = Axes.Bottom.CalcPosPoint(dragRect.Right);
            double l0 = Axes.Left.CalcPosPoint(dragRect.Bottom);
            double l1 = Axes.Left.CalcPosPoint(dragRect.Top);
            double r0 = Axes.Right.CalcPosPoint(dragRect.Bottom);
            double r1 = Axes.Right.CalcPosPoint(dragRect.Top);
            Axes.Bottom.SetMinMax(x0, x1);
            Axes.Left.SetMinMax(l0, l1);
            Axes.Right.SetMinMax(r0, r1);
            dragRect = Rectangle.Empty;
            Zoomed?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            foreach (Series s in Series)
            {
                var points = s as Points;
                if (points != null && points.Visible && points.Clicked(e.X, e.Y) >= 0)
                {
                    points.OnDblClick(e);
                }
            }
            base.OnMouseDoubleClick(e);
        }
    }

    /// <summary>One printing of a chart: the sender of ChartPrint, with where the chart was drawn.</summary>
    public class ChartPrintJob
    {
        internal ChartPrintJob(Rectangle chartRect)
        {
            ChartRect = chartRect;
        }

        /// <summary>The rectangle of the page the chart was drawn in.</summary>
        public Rectangle ChartRect { get; private set; }
    }
}
