// Stand-in for Steema.TeeChart.Printing (TeeChart for .NET): printing and previewing the chart
// through a PrintDocument, raising the chart's ChartPrint for each page. Written from the calls
// in 007_RenritiaUI only.
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Steema.TeeChart.Printing
{
    public class Printer
    {
        private readonly TChart chart;

        internal Printer(TChart chart)
        {
            this.chart = chart;
            PrintDocument = new PrintDocument();
            PrintDocument.PrintPage += OnPrintPage;
        }

        /// <summary>The document the chart prints through (its page settings are used).</summary>
        public PrintDocument PrintDocument { get; private set; }

        /// <summary>Prints the chart on one page, fitted to the margins (or kept in proportion).</summary>
        public void Print(bool proportional)
        {
            Proportional = proportional;
            // A preview before leaves its own controller on the document.
            PrintDocument.PrintController = new StandardPrintController();
            PrintDocument.Print();
        }

        /// <summary>Shows the print preview; its print button prints the chart.</summary>
        public void Preview()
        {
            using (var dialog = new PrintPreviewDialog { Document = PrintDocument })
            {
                // Mono's dialog has a ToolBar first, whose print button only logs.
                var toolBar = dialog.Controls[0] as ToolBar;
                if (toolBar != null)
                    toolBar.ButtonClick += (sender, e) => { if (e.Button == toolBar.Buttons[0]) Print(Proportional); };
                dialog.ShowDialog(chart.FindForm());
            }
        }

        internal bool Proportional { get; set; } = true;

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            var bounds = e.MarginBounds;
            // Mono's printer Graphics (not the preview's) draws text one unit to a point and lines
            // and images in its page unit: both in points, then hundredths of an inch as on .NET
            // (its transform is kept from page to page).
            if (!((PrintDocument)sender).PrintController.IsPreview)
            {
                e.Graphics.PageUnit = GraphicsUnit.Point;
                e.Graphics.Transform = new System.Drawing.Drawing2D.Matrix(0.72f, 0, 0, 0.72f, 0, 0);
            }
            if (Proportional && chart.Width > 0 && chart.Height > 0)
            {
                double scale = System.Math.Min((double)bounds.Width / chart.Width, (double)bounds.Height / chart.Height);
                bounds = new Rectangle(bounds.Left, bounds.Top, (int)(chart.Width * scale), (int)(chart.Height * scale));
            }
            chart.Draw(e.Graphics, bounds);
            chart.Invalidate();
            chart.OnChartPrint(new ChartPrintJob(bounds), e);
            e.HasMorePages = false;
        }
    }
}
