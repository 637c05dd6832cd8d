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
            PrintDocument.Print();
        }

        /// <summary>Shows the print preview.</summary>
        public void Preview()
        {
            using (var dialog = new PrintPreviewDialog { Document = PrintDocument })
            {
                dialog.ShowDialog(chart.FindForm());
            }
        }

        internal bool Proportional { get; set; } = true;

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            var bounds = e.MarginBounds;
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
