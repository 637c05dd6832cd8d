/*
 * Writes plain text lines into a PDF file as table rows, one or two cells per line, page by page.
 * The constructor writes the header, keeps the stream open for appending and starts the first
 * page. WriteLineToPDF adds rows and, once a page's row count passes LinesPerPage, closes that
 * page with a page number and starts another. EndPDFFile must be called last: it pads and numbers
 * the final page, then appends the catalog, page tree, fonts, info, cross-reference table and
 * trailer and closes the file.
 */
using System;

namespace Renritia.Common
{
    public class PDFExport
    {
        private CatalogDict catalogDict;
        private PageTreeDict pageTreeDict;

        private FontDict TimesRoman;
        private FontDict TimesItalic;
        private InfoDict infoDict;
        private Utility pdfUtility;

        private System.IO.FileStream file = null;
        private PageDict page;
        private ContentDict content;
        private PageSize pSize;
        private TextAndTables textAndtable;
        private Align[] align;
        private ColorSpec cellColor, lineColor;
        private TableParams table;

        /// <summary>
        /// Starts at 1 and is increased at the start of every page, so the page being filled is
        /// PageCount - 1.
        /// </summary>
        private uint PageCount;
        private string fileName;
        private int size;

        private uint _linesPerPage;
        private uint _fontSize;
        private uint _rowHeight;
        /// <summary>
        /// Counts WriteLineToPDF calls since the last page break; only the padding of the final
        /// page reads it.
        /// </summary>
        private uint _currentLineNumberInPage;

        public uint LinesPerPage
        {
            get { return _linesPerPage; }
        }

        public uint FontSize
        {
            get { return _fontSize; }
        }

        public PDFExport(string strFileName, uint linesPerPage, uint fontSize, uint rowHeight)
        {
            try
            {
                // Setting member variables
                fileName = strFileName;
                _linesPerPage = linesPerPage;
                _fontSize = fontSize;
                _rowHeight = rowHeight;

                catalogDict = new CatalogDict();
                pageTreeDict = new PageTreeDict();

                //Creating font dictionaries
                TimesRoman = new FontDict();
				TimesItalic = new FontDict();

                // Creating info dictionary 
				infoDict = new InfoDict();

				TimesRoman.CreateFontDict("T1", "Times-Roman");
				TimesItalic.CreateFontDict("T2", "Times-Italic");

                // Set Info dictionary
                infoDict.SetInfo("title", "author", "company");

                pdfUtility = new Utility();

				// Creating fileStream object and setting file name
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Create);
                size = 0;
				// The header bytes are written, then the stream is closed and reopened in Append
				// mode, so every later write lands at the end and file.Length gives the offset
				// where the next object begins.
				file.Write(pdfUtility.GetHeader("1.5", out size), 0, size);
                file.Close();
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Append);
				// assigning first page
				PageCount = 1;
				align = new Align[3];
				align[0] = Align.LeftAlign;
				align[1] = Align.LeftAlign;
				align[2] = Align.LeftAlign;
				cellColor = new ColorSpec();
				lineColor = new ColorSpec();

                // The table starts at x 100 with the row height given to the constructor; the yPos
                // set here is replaced with 750 when each page starts.
                table = new TableParams(2, new uint[] { 250, 100, 10 });
                table.yPos = 750 * PageCount;
                table.xPos = 100;
                table.rowHeight = _rowHeight;

                // textAndtable is still null at this point, so the first page is always started
                // here.
                if (textAndtable == null)
                {
                    StartNewPDFPage();
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("PDFExport CTOR : " + ex.Message);
            }
        }

        /// <summary>
        /// The page number row must be added before EndPDFPage, because EndPDFPage turns the table
        /// into the page's content stream.
        /// </summary>
        public void EndPDFFile()
		{
            // Before Ending File Add PageNumber for last page
            WriteLastPageNumber();

            // End Previous Page
            EndPDFPage();

			// Each object's start offset is passed as file.Length before it is written; the
			// cross-reference table comes after all objects, and the trailer names the catalog and
			// info objects.
			file.Write(catalogDict.GetCatalogDict(pageTreeDict.objectNum, file.Length, out size), 0, size);
			file.Write(pageTreeDict.GetPageTree(file.Length, out size), 0, size);
			file.Write(TimesRoman.GetFontDict(file.Length, out size), 0, size);
			file.Write(TimesItalic.GetFontDict(file.Length, out size), 0, size);
			file.Write(infoDict.GetInfoDict(file.Length, out size), 0, size);
			file.Write(pdfUtility.CreateXrefTable(file.Length, out size), 0, size);
			file.Write(pdfUtility.GetTrailer(catalogDict.objectNum, infoDict.objectNum, out size), 0, size);
			// close the stream
			file.Close();
		}

        private void StartNewPDFPage()
        {
            try
            {
                // Writing Header in file before page content
                file.Write(pdfUtility.GetHeader("1.5", out size), 0, size);

                // create a new page dict - letter size, and specifed margins: 40, 20, 20, 20
                PageCount++;
                page = new PageDict();
                content = new ContentDict();
                // Letter size = 8.5 X 11 inch or 72 X .5 X 72 X 11 = 612 X 792, for A4 size 595 X 842
                pSize = new PageSize(612, 792);
                pSize.SetMargins(40, 20, 20, 20);
				// The page is created under the page tree's object, and its number is added to the
				// tree, which EndPDFFile writes out later.
				page.CreatePage(pageTreeDict.objectNum, pSize);
				pageTreeDict.AddPage(page.objectNum);

                // Only the Times-Roman dictionary, named T1, is registered on the page, which
                // matches the T1 font name that every row uses.
                page.AddResource(TimesRoman, content.objectNum);

                // Creating new TextAndTables object
				textAndtable = new TextAndTables(pSize);
                table.yPos = 750;
                textAndtable.SetParams(table, cellColor, Align.LeftAlign, 3);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("NewPage : " + ex.Message);
            }
        }

        private void EndPDFPage()
        {
            try
            {
                
                // Setting content for previous page and write page and content dictionary
                content.SetStream(textAndtable.EndTable(lineColor));
                file.Write(page.GetPageDict(file.Length, out size), 0, size);
                file.Write(content.GetContentDict(file.Length, out size), 0, size);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("EndPage : " + ex.Message);
            }
        }

        private void WritePageNumber()
        {
            try
            {
                Align[] alignPageNumber = new Align[3];
                alignPageNumber[0] = Align.RightAlign;
                alignPageNumber[1] = Align.LeftAlign;

				// Example: on the first page PageCount is 2, so the row reads "Page : 1"; the
				// first cell is left empty so the number sits in the second column.
				textAndtable.AddRow(false, _fontSize, "T1", alignPageNumber, new String[2] { "", "Page : " + (PageCount - 1).ToString() });
			}
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("WritePageNumber : " + ex.Message);
            }
        }

        private void WriteLastPageNumber()
        {
            try
            {
                Align[] alignPageNumber = new Align[3];
                alignPageNumber[0] = Align.RightAlign;
                alignPageNumber[1] = Align.LeftAlign;

                // Adds blank rows so the number sits at the foot of the page: with 50 lines per
                // page and 47 counted, i runs from 0 to 3, so four blank rows go in first.
                for (uint i = 0;  i + _currentLineNumberInPage <= _linesPerPage ;  i++)
                {
                    textAndtable.AddRow(false, _fontSize, "T1", alignPageNumber, new String[2] { "", "" });
                }

                textAndtable.AddRow(false, _fontSize, "T1", alignPageNumber, new String[2] { "", "Page : " + (PageCount - 1).ToString() });
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("WriteLastPageNumber : " + ex.Message);
            }
        }

        public void WriteLineToPDF(string textToWrite)
        {
            try
            {
                _currentLineNumberInPage++;

                // The page break is checked before the new line is added, so a page ends with one
                // empty row and then the page number row after its last text.
                if (textAndtable.RowCount > _linesPerPage)
                {
                    // Writing empty line at the end of the page
                    textAndtable.AddRow(false, _fontSize, "T1", align, new String[] { "" });
                    // Writing page number
                    WritePageNumber();
                    EndPDFPage();
                    StartNewPDFPage();
                    _currentLineNumberInPage = 0;
                }

                // Handling Empty String
                if (textToWrite.Length == 0)
                {
                    textAndtable.AddRow(false, _fontSize, "T1", align, new String[] { textToWrite });
                    return;
                }

                // Tabs become nine spaces, and any line not starting with a digit gets nine more
                // in front, so label lines are indented while lines starting with numbers stay at
                // the margin.
                String str = textToWrite.Replace("\t", "         ");

                // Indenting lines that do not start with a digit
                if (str.Length > 0)
                {
                    if (!Char.IsDigit(str[0]))
                    {
                        str = "         " + str;
                    }
                }

                if (str.Contains(":"))
                {
                    string[] splitString = str.Split(':');
                    // Handling Pattern like HH:MM:SS:mmm
                    if ((splitString[0].Length > 7) && (splitString.Length > 2))
                    {
                        // Keeps a time value in one cell: "         Start: 10:15:30" splits into
                        // four parts, and parts 1 to 3 are joined back into " 10:15:30".
                        splitString[1] = String.Join(":", splitString, 1, splitString.Length - 1);
                    }

                    if (splitString[0].Length > 7)
                    {
                        // Any indented line reaches this branch, since its nine-space prefix
                        // already makes the first part longer than 7. The row has two cells: the
                        // label with its colon, then the value with leading white space removed,
                        // because TrimStart with no characters trims white space.
                        textAndtable.AddRow(false, _fontSize, "T1", align, new String[2]
                        {
                            splitString[0] + ":", splitString[1].TrimStart(new char[] {})
                        }
                        );
                    }
                    else
                    {
                        if (splitString.Length > 2)
                        {
                            splitString[0] += ":" + splitString[1];
                            String sp = String.Empty;
                            for (int i = 2; i < splitString.Length; i++)
                            {
                                sp += splitString[i];
                            }
                            // For lines that start with a short field and hold two or more colons,
                            // such as "12:30:45 Event", the whole line goes in the first cell with
                            // an empty second cell.
                            textAndtable.AddRow(false, _fontSize, "T1", align, new String[2]
							{
								str, ""
							}
							);
                        }
                        else
                        {
                            // A single colon after a short first part, such as "12:30", keeps the
                            // line whole in one cell.
                            textAndtable.AddRow(false, _fontSize, "T1", align, new String[1]
							{
								str
							}
							);
                        }
                    }
                }
                else
                {
                    textAndtable.AddRow(false, _fontSize, "T1", align, new String[1]{
                        str
                    }
                    );
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("WriteToPDF : " + ex.Message);
            }
        }
    }
}
