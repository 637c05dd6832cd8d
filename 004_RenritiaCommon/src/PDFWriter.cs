using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Renritia.Common
{
    /// <summary>
    /// The PDF writer that PDFExport uses: each dictionary gets its object number when it is made
    /// and gives its bytes, recording its offset for the xref table, when asked for them. Text is
    /// written with the standard Type1 fonts, so no font is embedded.
    /// </summary>
    internal class Utility
    {
        /// <summary>
        /// The last object number given out. CatalogDict, made first for each file, starts it again.
        /// </summary>
        internal static uint objectCount;

        private long xrefOffset;
        private int xrefSize;

        /// <summary>
        /// Starts a new list of object offsets.
        /// </summary>
        public Utility()
        {
            new XrefEnteries();
        }

        internal static uint NextObjectNum()
        {
            return ++objectCount;
        }

        /// <summary>
        /// Records where an object starts, for the xref table.
        /// </summary>
        internal static void AddOffset(uint objectNum, long offset)
        {
            if (XrefEnteries.offsetArray == null)
            {
                new XrefEnteries();
            }
            XrefEnteries.offsetArray.Add(new KeyValuePair<uint, long>(objectNum, offset));
        }

        /// <summary>
        /// Text as bytes, one byte a character (Latin-1); characters outside it become '?'.
        /// </summary>
        internal static byte[] GetBytes(string text, out int size)
        {
            byte[] bytes = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
            {
                bytes[i] = text[i] < 256 ? (byte)text[i] : (byte)'?';
            }
            size = bytes.Length;
            return bytes;
        }

        /// <summary>
        /// A number as PDF writes it: invariant culture, no exponent.
        /// </summary>
        internal static string Num(double value)
        {
            return Math.Round(value, 3).ToString("0.###", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Text as a PDF string literal, with its brackets and backslashes escaped.
        /// </summary>
        internal static string Literal(string text)
        {
            return "(" + text.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ")";
        }

        /// <summary>
        /// The file header: the version line and a comment line of high bytes, which marks the
        /// file as binary.
        /// </summary>
        public byte[] GetHeader(string version, out int size)
        {
            return GetBytes("%PDF-" + version + "\n%\u00e2\u00e3\u00cf\u00d3\n", out size);
        }

        /// <summary>
        /// The xref table of every object recorded, written at the given offset.
        /// </summary>
        public byte[] CreateXrefTable(long fileOffset, out int size)
        {
            xrefOffset = fileOffset;
            long[] offsets = new long[objectCount + 1];
            foreach (KeyValuePair<uint, long> entry in XrefEnteries.offsetArray)
            {
                offsets[entry.Key] = entry.Value;
            }
            xrefSize = offsets.Length;

            StringBuilder xref = new StringBuilder();
            xref.Append("xref\n0 " + xrefSize + "\n");
            xref.Append("0000000000 65535 f \n");
            for (int i = 1; i < offsets.Length; i++)
            {
                xref.Append(offsets[i].ToString("0000000000") + " 00000 n \n");
            }
            return GetBytes(xref.ToString(), out size);
        }

        /// <summary>
        /// The trailer, naming the catalog and the info dictionary and pointing at the xref table.
        /// </summary>
        public byte[] GetTrailer(uint catalogObjectNum, uint infoObjectNum, out int size)
        {
            string trailer = "trailer\n<< /Size " + xrefSize + " /Root " + catalogObjectNum + " 0 R /Info " + infoObjectNum + " 0 R >>\n" +
                "startxref\n" + xrefOffset + "\n%%EOF\n";
            return GetBytes(trailer, out size);
        }
    }

    /// <summary>
    /// The document catalog.
    /// </summary>
    public class CatalogDict
    {
        public uint objectNum;

        public CatalogDict()
        {
            Utility.objectCount = 0;
            objectNum = Utility.NextObjectNum();
        }

        public byte[] GetCatalogDict(uint pageTreeObjectNum, long fileOffset, out int size)
        {
            Utility.AddOffset(objectNum, fileOffset);
            return Utility.GetBytes(objectNum + " 0 obj\n<< /Type /Catalog /Pages " + pageTreeObjectNum + " 0 R >>\nendobj\n", out size);
        }
    }

    /// <summary>
    /// The page tree: the list of all pages.
    /// </summary>
    public class PageTreeDict
    {
        public uint objectNum;
        private List<uint> pages = new List<uint>();

        public PageTreeDict()
        {
            objectNum = Utility.NextObjectNum();
        }

        public void AddPage(uint pageObjectNum)
        {
            pages.Add(pageObjectNum);
        }

        public byte[] GetPageTree(long fileOffset, out int size)
        {
            Utility.AddOffset(objectNum, fileOffset);
            StringBuilder kids = new StringBuilder();
            foreach (uint page in pages)
            {
                kids.Append(page + " 0 R ");
            }
            return Utility.GetBytes(objectNum + " 0 obj\n<< /Type /Pages /Kids [ " + kids + "] /Count " + pages.Count + " >>\nendobj\n", out size);
        }
    }

    /// <summary>
    /// A standard Type1 font under a resource name such as "T1".
    /// </summary>
    public class FontDict
    {
        public uint objectNum;
        public string fontName;
        private string baseFont;

        public FontDict()
        {
            objectNum = Utility.NextObjectNum();
        }

        public void CreateFontDict(string fontName, string baseFont)
        {
            this.fontName = fontName;
            this.baseFont = baseFont;
        }

        public byte[] GetFontDict(long fileOffset, out int size)
        {
            Utility.AddOffset(objectNum, fileOffset);
            return Utility.GetBytes(objectNum + " 0 obj\n<< /Type /Font /Subtype /Type1 /Name /" + fontName + " /BaseFont /" + baseFont +
                " /Encoding /WinAnsiEncoding >>\nendobj\n", out size);
        }
    }

    /// <summary>
    /// The document information: title, author and the producing company.
    /// </summary>
    public class InfoDict
    {
        public uint objectNum;
        private string title = string.Empty;
        private string author = string.Empty;
        private string company = string.Empty;

        public InfoDict()
        {
            objectNum = Utility.NextObjectNum();
        }

        public void SetInfo(string title, string author, string company)
        {
            this.title = title;
            this.author = author;
            this.company = company;
        }

        public byte[] GetInfoDict(long fileOffset, out int size)
        {
            Utility.AddOffset(objectNum, fileOffset);
            return Utility.GetBytes(objectNum + " 0 obj\n<< /Title " + Utility.Literal(title) + " /Author " + Utility.Literal(author) +
                " /Producer " + Utility.Literal(company) + " /CreationDate " + Utility.Literal("D:" + DateTime.Now.ToString("yyyyMMddHHmmss")) +
                " >>\nendobj\n", out size);
        }
    }

    /// <summary>
    /// A page size in points, with its margins.
    /// </summary>
    public class PageSize
    {
        public uint xWidth;
        public uint yHeight;
        public uint leftMargin, rightMargin, topMargin, bottomMargin;

        public PageSize(uint width, uint height)
        {
            xWidth = width;
            yHeight = height;
        }

        public void SetMargins(uint left, uint top, uint right, uint bottom)
        {
            leftMargin = left;
            topMargin = top;
            rightMargin = right;
            bottomMargin = bottom;
        }
    }

    /// <summary>
    /// One page: its size, its font and its content stream.
    /// </summary>
    public class PageDict
    {
        public uint objectNum;
        private uint parentObjectNum;
        private PageSize pageSize;
        private List<FontDict> fonts = new List<FontDict>();
        private uint contentObjectNum;

        public PageDict()
        {
            objectNum = Utility.NextObjectNum();
        }

        public void CreatePage(uint parentObjectNum, PageSize pageSize)
        {
            this.parentObjectNum = parentObjectNum;
            this.pageSize = pageSize;
        }

        /// <summary>
        /// Adds a font to the page's resources and names the page's content stream.
        /// </summary>
        public void AddResource(FontDict font, uint contentObjectNum)
        {
            fonts.Add(font);
            this.contentObjectNum = contentObjectNum;
        }

        public byte[] GetPageDict(long fileOffset, out int size)
        {
            Utility.AddOffset(objectNum, fileOffset);
            StringBuilder fontResources = new StringBuilder();
            foreach (FontDict font in fonts)
            {
                fontResources.Append("/" + font.fontName + " " + font.objectNum + " 0 R ");
            }
            return Utility.GetBytes(objectNum + " 0 obj\n<< /Type /Page /Parent " + parentObjectNum + " 0 R /MediaBox [0 0 " + pageSize.xWidth + " " + pageSize.yHeight +
                "] /Resources << /Font << " + fontResources + ">> >> /Contents " + contentObjectNum + " 0 R >>\nendobj\n", out size);
        }
    }

    /// <summary>
    /// A page's content stream.
    /// </summary>
    public class ContentDict
    {
        public uint objectNum;
        private string stream = string.Empty;

        public ContentDict()
        {
            objectNum = Utility.NextObjectNum();
        }

        public void SetStream(string stream)
        {
            this.stream = stream;
        }

        public byte[] GetContentDict(long fileOffset, out int size)
        {
            Utility.AddOffset(objectNum, fileOffset);
            int streamSize;
            Utility.GetBytes(stream, out streamSize);
            return Utility.GetBytes(objectNum + " 0 obj\n<< /Length " + streamSize + " >>\nstream\n" + stream + "\nendstream\nendobj\n", out size);
        }
    }

    /// <summary>
    /// Where a table starts, its column widths and its row height, in points.
    /// </summary>
    public class TableParams
    {
        public uint xPos;
        public uint yPos;
        public uint rowHeight;
        public uint numColumns;
        public uint[] columnWidths;

        public TableParams(uint numColumns, uint[] columnWidths)
        {
            this.numColumns = numColumns;
            this.columnWidths = columnWidths;
        }
    }

    /// <summary>
    /// Builds a page's content stream as a table of text rows, from the top down.
    /// </summary>
    public class TextAndTables
    {
        private PageSize pageSize;
        private TableParams table;
        private ColorSpec cellColor;
        private Align defaultAlign;
        private uint cellPadding;
        private StringBuilder content = new StringBuilder();
        private uint rowCount;

        public TextAndTables(PageSize pageSize)
        {
            this.pageSize = pageSize;
        }

        /// <summary>
        /// The number of rows added so far.
        /// </summary>
        public uint RowCount
        {
            get { return rowCount; }
        }

        public void SetParams(TableParams table, ColorSpec cellColor, Align defaultAlign, uint cellPadding)
        {
            this.table = table;
            this.cellColor = cellColor;
            this.defaultAlign = defaultAlign;
            this.cellPadding = cellPadding;
        }

        /// <summary>
        /// Adds one row below the last. A filled row gets the cell colour behind it. Each text goes
        /// in the column of its index, placed by the alignment of that index (the default where
        /// the array is shorter); texts beyond the last column are not written.
        /// </summary>
        public void AddRow(bool fill, uint fontSize, string fontName, Align[] align, string[] texts)
        {
            double top = (double)table.yPos - (double)rowCount * table.rowHeight;
            double baseline = top - table.rowHeight + cellPadding;
            if (fill)
            {
                content.Append(cellColor.red + " " + cellColor.green + " " + cellColor.blue + " rg\n");
                content.Append(Utility.Num(table.xPos) + " " + Utility.Num(top - table.rowHeight) + " " + Utility.Num(TableWidth()) + " " + table.rowHeight + " re f\n0 g\n");
            }
            double x = table.xPos;
            for (int i = 0; i < texts.Length && i < table.columnWidths.Length; i++)
            {
                uint width = table.columnWidths[i];
                string text = texts[i] ?? string.Empty;
                if (text.Length > 0)
                {
                    // Times has no fixed width: half the font size is taken as an average character.
                    double textWidth = text.Length * fontSize * 0.5;
                    Align cellAlign = (align != null && i < align.Length) ? align[i] : defaultAlign;
                    double textX = x + cellPadding;
                    if (cellAlign == Align.RightAlign)
                    {
                        textX = x + width - cellPadding - textWidth;
                    }
                    else if (cellAlign == Align.CenterAlign)
                    {
                        textX = x + (width - textWidth) / 2;
                    }
                    content.Append("BT /" + fontName + " " + fontSize + " Tf " + Utility.Num(textX) + " " + Utility.Num(baseline) + " Td " + Utility.Literal(text) + " Tj ET\n");
                }
                x += width;
            }
            rowCount++;
        }

        /// <summary>
        /// Ends the table with a border in the line colour around its rows and returns the content
        /// stream.
        /// </summary>
        public string EndTable(ColorSpec lineColor)
        {
            double height = (double)rowCount * table.rowHeight;
            content.Append(lineColor.red + " " + lineColor.green + " " + lineColor.blue + " RG\n");
            content.Append(Utility.Num(table.xPos) + " " + Utility.Num(table.yPos - height) + " " + Utility.Num(TableWidth()) + " " + Utility.Num(height) + " re S\n");
            return content.ToString();
        }

        private double TableWidth()
        {
            double width = 0;
            foreach (uint columnWidth in table.columnWidths)
            {
                width += columnWidth;
            }
            return width;
        }
    }
}
