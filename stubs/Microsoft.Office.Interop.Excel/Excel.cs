// Stand-in for Microsoft.Office.Interop.Excel (the Excel host program, reached over COM), written
// from the calls in 007_RenritiaUI only. No Excel is started: the workbooks keep the cells set on
// them, and SaveAs / Save write those cells to the named file as a plain table (one line per row,
// cells separated by tabs, UTF-8; the sheet name on a line of its own before each sheet when more
// than one sheet holds cells). Open reads such a table back into one sheet.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSheetType
    {
        xlWorksheet
    }

    public enum XlFileFormat
    {
        xlWorkbookNormal
    }

    public enum XlSaveAsAccessMode
    {
        xlExclusive
    }

    public class ErrorCheckingOptions
    {
        public bool BackgroundChecking { get; set; } = true;
    }

    /// <summary>The program: its workbooks and options.</summary>
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        public Workbooks Workbooks { get; private set; }

        /// <summary>The workbook added or opened last.</summary>
        public Workbook ActiveWorkbook { get; internal set; }

        /// <summary>All cells of the active sheet.</summary>
        public Range Cells
        {
            get { return ActiveWorkbook == null ? null : new Range(ActiveWorkbook.ActiveSheet, 1, 1, int.MaxValue, int.MaxValue); }
        }

        public bool DisplayAlerts { get; set; } = true;

        public ErrorCheckingOptions ErrorCheckingOptions { get; } = new ErrorCheckingOptions();

        /// <summary>Ends the program; its workbooks are dropped.</summary>
        public void Quit()
        {
            Workbooks.items.Clear();
            ActiveWorkbook = null;
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks : IEnumerable
    {
        private readonly Application application;
        internal readonly List<Workbook> items = new List<Workbook>();

        internal Workbooks(Application application)
        {
            this.application = application;
        }

        /// <summary>A new workbook with one empty sheet.</summary>
        public Workbook Add(object template)
        {
            // The template argument is ignored, so the workbook always starts with exactly one
            // sheet, Sheet1; in Excel the template names a file or a sheet type that the new
            // workbook is built from.
            var workbook = new Workbook(application, null);
            workbook.Worksheets.Insert(0, new Worksheet(workbook, "Sheet1"));
            items.Add(workbook);
            application.ActiveWorkbook = workbook;
            return workbook;
        }

        /// <summary>Reads a plain table file into a workbook of one sheet.</summary>
        public Workbook Open(string fileName)
        {
            var workbook = new Workbook(application, fileName);
            var sheet = new Worksheet(workbook, Path.GetFileNameWithoutExtension(fileName));
            workbook.Worksheets.Insert(0, sheet);
            int row = 1;
            // Every line is read as tab-separated text, whatever the file's extension, and each
            // cell keeps its text as a string; Excel opens the file in its own format and turns
            // recognised numbers and dates into values.
            foreach (var line in File.ReadAllLines(fileName, Encoding.UTF8))
            {
                var cells = line.Split('\t');
                for (int column = 0; column < cells.Length; column++)
                {
                    if (cells[column].Length > 0)
                    {
                        sheet.SetCell(row, column + 1, cells[column]);
                    }
                }
                row++;
            }
            items.Add(workbook);
            application.ActiveWorkbook = workbook;
            return workbook;
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    /// <summary>The sheets of a workbook, numbered from 1.</summary>
    public class Sheets : IEnumerable
    {
        private readonly Workbook workbook;
        private readonly List<Worksheet> items = new List<Worksheet>();

        internal Sheets(Workbook workbook)
        {
            this.workbook = workbook;
        }

        internal int Count
        {
            get { return items.Count; }
        }

        public object this[object index]
        {
            get
            {
                if (index is string)
                {
                    // A sheet name that matches no sheet gives null in this stub, unlike Excel,
                    // which raises an error for an unknown name.
                    return items.Find(s => s.Name == (string)index);
                }
                return items[Convert.ToInt32(index) - 1];
            }
        }

        /// <summary>Adds count new sheets before the sheet Before (or after After, or at the end); returns the last one.</summary>
        public object Add(object Before, object After, object Count, object Type)
        {
            // The Type argument is ignored here, so every added sheet is a worksheet; in Excel
            // Type can also add chart or other sheet kinds.
            int count = Count is int ? (int)Count : 1;
            int position = items.Count;
            if (Before is Worksheet)
            {
                position = items.IndexOf((Worksheet)Before);
            }
            else if (After is Worksheet)
            {
                position = items.IndexOf((Worksheet)After) + 1;
            }
            Worksheet sheet = null;
            for (int i = 0; i < count; i++)
            {
                sheet = new Worksheet(workbook, "Sheet" + (items.Count + 1));
                items.Insert(position + i, sheet);
            }
            return sheet;
        }

        internal void Insert(int position, Worksheet sheet)
        {
            items.Insert(position, sheet);
        }

        internal List<Worksheet> List
        {
            get { return items; }
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }
    }

    public class Workbook
    {
        private string fullName;

        internal Workbook(Application application, string fileName)
        {
            Application = application;
            fullName = fileName;
            Worksheets = new Sheets(this);
        }

        public Application Application { get; private set; }

        public Sheets Sheets
        {
            get { return Worksheets; }
        }

        public Sheets Worksheets { get; private set; }

        internal Worksheet ActiveSheet
        {
            // The first sheet always counts as active in this stub, whereas in Excel the active
            // sheet is the one last selected or added.
            get { return Worksheets.Count == 0 ? null : Worksheets.List[0]; }
        }

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            // Only the file name is used: format, passwords, access mode and the other options are
            // ignored, and the cells are always written as UTF-8 tab-separated text, not in the
            // workbook format Excel would write.
            fullName = Convert.ToString(Filename);
            Save();
        }

        /// <summary>Writes the cells to the workbook's file as a plain table.</summary>
        public void Save()
        {
            if (string.IsNullOrEmpty(fullName))
            {
                throw new InvalidOperationException("The workbook has no file name.");
            }
            var filled = Worksheets.List.FindAll(s => s.HasCells);
            var text = new StringBuilder();
            foreach (var sheet in filled)
            {
                if (filled.Count > 1)
                {
                    if (text.Length > 0)
                    {
                        text.AppendLine();
                    }
                    text.AppendLine(sheet.Name);
                }
                sheet.AppendTable(text);
            }
            File.WriteAllText(fullName, text.ToString(), new UTF8Encoding(false));
        }

        /// <summary>Closes the workbook, saving it first when asked to.</summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            if (Filename is string)
            {
                fullName = (string)Filename;
            }
            // Without SaveChanges the workbook is dropped unsaved with no prompt, and
            // DisplayAlerts is never read; Excel asks the user whether to save a changed workbook
            // in this case unless alerts are off.
            if (SaveChanges is bool && (bool)SaveChanges && !string.IsNullOrEmpty(fullName))
            {
                Save();
            }
            Application.Workbooks.items.Remove(this);
            if (Application.ActiveWorkbook == this)
            {
                Application.ActiveWorkbook = Application.Workbooks.items.Count > 0 ? Application.Workbooks.items[0] : null;
            }
        }
    }

    public class Worksheet
    {
        private readonly SortedDictionary<int, SortedDictionary<int, object>> rows = new SortedDictionary<int, SortedDictionary<int, object>>();

        internal Worksheet(Workbook workbook, string name)
        {
            Workbook = workbook;
            Name = name;
        }

        public string Name { get; set; }

        internal Workbook Workbook { get; private set; }

        public Application Application
        {
            get { return Workbook.Application; }
        }

        internal bool HasCells
        {
            get { return rows.Count > 0; }
        }

        /// <summary>The cells from one corner (like "A1") to the other (like "F20").</summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            int row1, column1, row2, column2;
            ParseCell(Convert.ToString(Cell1), out row1, out column1);
            // Cell1 and Cell2 are always read as address text; Excel also accepts Range objects
            // and defined names for them.
            if (Cell2 == null || Cell2 == System.Type.Missing)
            {
                row2 = row1;
                column2 = column1;
            }
            else
            {
                ParseCell(Convert.ToString(Cell2), out row2, out column2);
            }
            return new Range(this, Math.Min(row1, row2), Math.Min(column1, column2), Math.Max(row1, row2), Math.Max(column1, column2));
        }

        internal static void ParseCell(string reference, out int row, out int column)
        {
            column = 0;
            int i = 0;
            reference = reference.Replace("$", string.Empty).Trim().ToUpperInvariant();
            while (i < reference.Length && char.IsLetter(reference[i]))
            {
                column = column * 26 + (reference[i] - 'A' + 1);
                i++;
            }
            row = int.Parse(reference.Substring(i));
        }

        internal void SetCell(int row, int column, object value)
        {
            SortedDictionary<int, object> cells;
            if (!rows.TryGetValue(row, out cells))
            {
                cells = new SortedDictionary<int, object>();
                rows[row] = cells;
            }
            if (value == null)
            {
                cells.Remove(column);
            }
            else
            {
                cells[column] = value;
            }
            if (cells.Count == 0)
            {
                rows.Remove(row);
            }
        }

        internal object GetCell(int row, int column)
        {
            SortedDictionary<int, object> cells;
            object value;
            return rows.TryGetValue(row, out cells) && cells.TryGetValue(column, out value) ? value : null;
        }

        /// <summary>The cells as lines of tab-separated text, from row 1 and column A.</summary>
        internal void AppendTable(StringBuilder text)
        {
            int lastRow = 0;
            foreach (var row in rows)
            {
                for (int r = lastRow + 1; r < row.Key; r++)
                {
                    text.AppendLine();
                }
                var line = new StringBuilder();
                int lastColumn = 1;
                foreach (var cell in row.Value)
                {
                    line.Append('\t', cell.Key - lastColumn);
                    line.Append(Convert.ToString(cell.Value, System.Globalization.CultureInfo.CurrentCulture));
                    lastColumn = cell.Key;
                }
                text.AppendLine(line.ToString());
                lastRow = row.Key;
            }
        }
    }

    /// <summary>A block of cells of a sheet.</summary>
    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int top;
        private readonly int left;
        private readonly int bottom;
        private readonly int right;

        internal Range(Worksheet sheet, int top, int left, int bottom, int right)
        {
            this.sheet = sheet;
            this.top = top;
            this.left = left;
            this.bottom = bottom;
            this.right = right;
        }

        /// <summary>The number format of the cells (kept; the plain table has none).</summary>
        public object NumberFormat { get; set; }

        /// <summary>The values: one value for every cell, or a two-dimensional array laid from the top-left cell.</summary>
        public object Value2
        {
            // There is no getter, so values cannot be read back through Value2 as they can in
            // Excel.
            set
            {
                var array = value as Array;
                if (array != null && array.Rank == 2)
                {
                    int rowBase = array.GetLowerBound(0);
                    int columnBase = array.GetLowerBound(1);
                    // When the array is smaller than the range the remaining cells keep their old
                    // values, whereas Excel fills them with #N/A; a larger array is cut to the
                    // range in both.
                    for (int r = 0; r < array.GetLength(0) && top + r <= bottom; r++)
                    {
                        for (int c = 0; c < array.GetLength(1) && left + c <= right; c++)
                        {
                            sheet.SetCell(top + r, left + c, array.GetValue(rowBase + r, columnBase + c));
                        }
                    }
                    return;
                }
                for (int r = top; r <= bottom; r++)
                {
                    for (int c = left; c <= right; c++)
                    {
                        sheet.SetCell(r, c, value);
                    }
                }
            }
        }
    }
}
