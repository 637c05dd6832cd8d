// Stand-in for Steema.TeeChart.Export (TeeChart for .NET): saving the chart's drawing as an image
// file (PNG, JPEG, GIF, TIFF, bitmap; PDF as a one-page PDF holding the image) and copying it to
// the clipboard, as the graph report of 007_RenritiaUI calls them. Written from those calls only.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Steema.TeeChart.Export
{
    /// <summary>The export formats of a chart.</summary>
    public class Exports
    {
        internal Exports(TChart chart)
        {
            Image = new ImageExports(chart);
        }

        public ImageExports Image { get; private set; }
    }

    public class ImageExports
    {
        internal ImageExports(TChart chart)
        {
            PNG = new ImageExportFormat(chart, ImageFormat.Png);
            JPEG = new ImageExportFormat(chart, ImageFormat.Jpeg);
            GIF = new ImageExportFormat(chart, ImageFormat.Gif);
            TIFF = new ImageExportFormat(chart, ImageFormat.Tiff);
            Bitmap = new ImageExportFormat(chart, ImageFormat.Bmp);
            PDF = new PDFFormat(chart);
        }

        public ImageExportFormat PNG { get; private set; }

        public ImageExportFormat JPEG { get; private set; }

        public ImageExportFormat GIF { get; private set; }

        public ImageExportFormat TIFF { get; private set; }

        public ImageExportFormat Bitmap { get; private set; }

        public PDFFormat PDF { get; private set; }
    }

    /// <summary>An image format; the size is the chart's own unless set.</summary>
    public class ImageExportFormat
    {
        private readonly TChart chart;
        private readonly ImageFormat format;
        private int width;
        private int height;

        internal ImageExportFormat(TChart chart, ImageFormat format)
        {
            this.chart = chart;
            this.format = format;
        }

        public int Width
        {
            get { return width > 0 ? width : chart.Width; }
            set { width = value; }
        }

        public int Height
        {
            get { return height > 0 ? height : chart.Height; }
            set { height = value; }
        }

        /// <summary>The chart drawn at the export size.</summary>
        public Bitmap Image()
        {
            return chart.Bitmap(Width, Height);
        }

        public void Save(string fileName)
        {
            using (var bitmap = Image())
            {
                bitmap.Save(fileName, format);
            }
        }

        public void Save(Stream stream)
        {
            using (var bitmap = Image())
            {
                bitmap.Save(stream, format);
            }
        }

        public void CopyToClipboard()
        {
            using (var bitmap = Image())
            {
                Clipboard.SetImage(bitmap);
            }
        }
    }

    /// <summary>A PDF of one page that shows the chart as a JPEG image.</summary>
    public class PDFFormat
    {
        private readonly TChart chart;

        internal PDFFormat(TChart chart)
        {
            this.chart = chart;
        }

        public int Width { get; set; }

        public int Height { get; set; }

        public void Save(string fileName)
        {
            using (var stream = File.Create(fileName))
            {
                Save(stream);
            }
        }

        public void Save(Stream output)
        {
            int w = Width > 0 ? Width : chart.Width;
            int h = Height > 0 ? Height : chart.Height;
            byte[] jpeg;
            using (var bitmap = chart.Bitmap(w, h))
            using (var ms = new MemoryStream())
            {
                bitmap.Save(ms, ImageFormat.Jpeg);
                jpeg = ms.ToArray();
            }
            var latin = Encoding.GetEncoding("ISO-8859-1");
            var offsets = new long[6];
            var pdf = new MemoryStream();
            Action<string> write = s =>
            {
                var bytes = latin.GetBytes(s);
                pdf.Write(bytes, 0, bytes.Length);
            };
            string content = string.Format(System.Globalization.CultureInfo.InvariantCulture, "q {0} 0 0 {1} 0 0 cm /Im1 Do Q", w, h);
            write("%PDF-1.4\n");
            offsets[1] = pdf.Position;
            write("1 0 obj << /Type /Catalog /Pages 2 0 R >> endobj\n");
            offsets[2] = pdf.Position;
            write("2 0 obj << /Type /Pages /Kids [3 0 R] /Count 1 >> endobj\n");
            offsets[3] = pdf.Position;
            write(string.Format("3 0 obj << /Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Resources << /XObject << /Im1 4 0 R >> >> /Contents 5 0 R >> endobj\n", w, h));
            offsets[4] = pdf.Position;
            write(string.Format("4 0 obj << /Type /XObject /Subtype /Image /Width {0} /Height {1} /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length {2} >>\nstream\n", w, h, jpeg.Length));
            pdf.Write(jpeg, 0, jpeg.Length);
            write("\nendstream endobj\n");
            offsets[5] = pdf.Position;
            write(string.Format("5 0 obj << /Length {0} >>\nstream\n{1}\nendstream endobj\n", content.Length, content));
            long xref = pdf.Position;
            write("xref\n0 6\n0000000000 65535 f \n");
            for (int i = 1; i <= 5; i++)
            {
                write(offsets[i].ToString("D10") + " 00000 n \n");
            }
            write(string.Format("trailer << /Size 6 /Root 1 0 R >>\nstartxref\n{0}\n%%EOF\n", xref));
            pdf.WriteTo(output);
        }
    }
}
