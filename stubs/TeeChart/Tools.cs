// Stand-in for Steema.TeeChart.Tools (TeeChart for .NET): the cursor tool of the graph report, a
// vertical and/or horizontal line over the plot that follows the mouse or is dragged, and tells
// where it is. Written from the calls in 007_RenritiaUI only.
using System;
using System.Collections.Generic;
using System.Drawing;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart.Tools
{
    public enum CursorToolStyles
    {
        Both,
        Vertical,
        Horizontal
    }

    /// <summary>Where the cursor moved to, in axis values.</summary>
    public class CursorChangeEventArgs : EventArgs
    {
        internal CursorChangeEventArgs(double xValue, double yValue, int x, int y)
        {
            XValue = xValue;
            YValue = yValue;
            X = x;
            Y = y;
        }

        public double XValue { get; private set; }

        public double YValue { get; private set; }

        public int X { get; private set; }

        public int Y { get; private set; }
    }

    public delegate void CursorChangeEventHandler(object sender, CursorChangeEventArgs e);

    /// <summary>Base of the chart tools.</summary>
    public abstract class Tool : System.ComponentModel.Component
    {
        private bool active = true;

        public Steema.TeeChart.Chart Chart { get; internal set; }

        public bool Active
        {
            get { return active; }
            set
            {
                active = value;
                Invalidate();
            }
        }

        protected void Invalidate()
        {
            if (Chart != null)
            {
                Chart.Invalidate();
            }
        }

        /// <summary>Disposing a tool takes it off its chart.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && Chart != null)
            {
                Chart.Tools.Remove(this);
                Chart.Invalidate();
            }
            base.Dispose(disposing);
        }

        internal abstract void Draw(Graphics g);
    }

    /// <summary>The tools of a chart.</summary>
    public class ToolsCollection : System.Collections.IEnumerable
    {
        private readonly Steema.TeeChart.Chart chart;
        internal readonly List<Tool> items = new List<Tool>();

        internal ToolsCollection(Steema.TeeChart.Chart chart)
        {
            this.chart = chart;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public Tool this[int index]
        {
            get { return items[index]; }
        }

        public int Add(Tool tool)
        {
            if (!items.Contains(tool))
            {
                items.Add(tool);
            }
            tool.Chart = chart;
            chart.Invalidate();
            return items.IndexOf(tool);
        }

        public void Remove(Tool tool)
        {
            items.Remove(tool);
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }
    }

    /// <summary>A cross-hair (or one line of it) at XValue / YValue.</summary>
    public class CursorTool : Tool
    {
        private double xValue;
        private double yValue;

        public CursorTool() { }

        public CursorTool(Steema.TeeChart.Chart chart)
        {
            if (chart != null)
            {
                chart.Tools.Add(this);
            }
        }

        public CursorToolStyles Style { get; set; } = CursorToolStyles.Both;

        public ChartPen Pen { get; } = new ChartPen();

        /// <summary>The cursor moves with the mouse rather than by dragging.</summary>
        public bool FollowMouse { get; set; }

        /// <summary>The vertical line snaps to the nearest point of a series.</summary>
        public bool Snap { get; set; }

        /// <summary>The lines stay inside the plot rectangle.</summary>
        public bool UseChartRect { get; set; }

        public double XValue
        {
            get { return xValue; }
            set
            {
                xValue = value;
                Invalidate();
            }
        }

        public double YValue
        {
            get { return yValue; }
            set
            {
                yValue = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Always the chart's left axis in this stub; in TeeChart the cursor tool uses the vertical
        /// axis of its associated series when one is set, and only falls back to the left axis
        /// without one.
        /// </summary>
        public Steema.TeeChart.Axis GetVertAxis
        {
            get { return Chart == null ? null : Chart.Axes.Left; }
        }

        /// <summary>
        /// Always the bottom axis here; TeeChart takes the horizontal axis of the tool's series
        /// when it has one.
        /// </summary>
        internal Steema.TeeChart.Axis GetHorizAxis
        {
            get { return Chart == null ? null : Chart.Axes.Bottom; }
        }

        public event CursorChangeEventHandler Change;

        /// <summary>True when (x, y) is on (within 3 pixels of) one of the cursor's lines.</summary>
        internal bool IsOn(int x, int y)
        {
            if (Chart == null)
            {
                return false;
            }
            bool onX = Style != CursorToolStyles.Horizontal && Math.Abs(GetHorizAxis.CalcXPosValue(xValue) - x) <= 3;
            bool onY = Style != CursorToolStyles.Vertical && Math.Abs(GetVertAxis.CalcYPosValue(yValue) - y) <= 3;
            return onX || onY;
        }

        /// <summary>Moves the cursor to the pixel (x, y) and raises Change.</summary>
        internal void MoveTo(int x, int y)
        {
            double newX = GetHorizAxis.CalcPosPoint(x);
            if (Snap)
            {
                newX = SnapX(newX);
            }
            xValue = newX;
            yValue = GetVertAxis.CalcPosPoint(y);
            Invalidate();
            Change?.Invoke(this, new CursorChangeEventArgs(xValue, yValue, x, y));
        }

        private double SnapX(double x)
        {
            double best = x;
            double bestDistance = double.MaxValue;
            foreach (Steema.TeeChart.Styles.Series series in Chart.Series)
            {
                if (!series.Visible)
                {
                    continue;
                }
                for (int i = 0; i < series.Count; i++)
                {
                    double d = Math.Abs(series.XValues[i] - x);
                    if (d < bestDistance)
                    {
                        bestDistance = d;
                        best = series.XValues[i];
                    }
                }
            }
            return best;
        }

        internal override void Draw(Graphics g)
        {
            if (!Active || Chart == null)
            {
                return;
            }
            var r = Chart.ChartRect;
            if (Style != CursorToolStyles.Horizontal)
            {
                int x = GetHorizAxis.CalcXPosValue(xValue);
                if (x >= r.Left && x <= r.Right)
                {
                    g.DrawLine(Pen.DrawingPen, x, r.Top, x, r.Bottom);
                }
            }
            if (Style != CursorToolStyles.Vertical)
            {
                int y = GetVertAxis.CalcYPosValue(yValue);
                if (y >= r.Top && y <= r.Bottom)
                {
                    g.DrawLine(Pen.DrawingPen, r.Left, y, r.Right, y);
                }
            }
        }
    }
}
