/*
 * Prints and previews a report built from the docked windows of a DockManager, laid out as a
 * PrintDocument. ShowPriview stores the dock manager, the report kind and the setup and format
 * values, then either prints through a PrintDialog or opens a preview whose print button is
 * replaced by one that asks for a page range. Each print pass runs OnBeginPrint, which resets the
 * counters and rebuilds the section list, then one OnPrintPage per page, then OnEndPrint, which
 * records the page count. That count feeds the footers and the page range offered by the next
 * dialog, so during the first pass the footer still gets the count left by an earlier pass, or
 * zero.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ActiproSoftware.UIStudio.Dock;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Renritia.Common;
using Renritia.Document;
using Renritia.UI.Properties;
using Renritia.Communication;

namespace Renritia.UI
{
    internal sealed class PrintEngine : PrintDocument
    {
        /// <summary>
        /// Draws the header, the first-page image, the footer and the section rows; its setup and
        /// format are set by ShowPriview before any pass.
        /// </summary>
        private PrintTable printFormat = new PrintTable();
        private DockManager dockManager;
        /// <summary>
        /// Rebuilt at every OnBeginPrint; its items are handed one at a time to the row printers.
        /// </summary>
        private ArrayList sectionInfo;
        private PrintProcessSection processSection = new PrintProcessSection();
        private PrintIntellisetProcessSection ProcessIntellisetSection = new PrintIntellisetProcessSection();
        private PrintDialog printDialog;
        private PrintPreviewDialog dialog;
        /// <summary>
        /// Pages laid out in the current pass, including pages drawn only on the scratch surface
        /// while skipping to FromPage.
        /// </summary>
        public Int32 _pageNum;
        /// <summary>
        /// Next item of sectionInfo to draw; it survives between OnPrintPage calls so that each
        /// page carries on where the last one stopped.
        /// </summary>
        private Int32 index = 0;
        /// <summary>
        /// The image goes only on the first page laid out in a pass; with a page range that page is
        /// one of the skipped ones.
        /// </summary>
        private bool isFirstPage = true;
        private bool IsIntellisetReport = false;
        /// <summary>
        /// Set while the skipped pages are laid out, so that the nested OnPrintPage calls do not
        /// start skipping again.
        /// </summary>
        private bool skippingPages = false;
        private int setup;
        private string dateTime = System.DateTime.Now.ToString();
        /// <summary>
        /// Set by OnEndPrint; used for the footer and as the upper bound of the page-range dialog.
        /// </summary>
        private Int32 _totalPages;
       
        #region Print Engine Functions
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            _pageNum = 0;
            index = 0;
            isFirstPage = true;
            if (true == IsIntellisetReport)
            {
                // Intelliset reports use their own section processor; the processor used here is
                // also the one whose header and image are drawn.
                sectionInfo = ProcessIntellisetSection.ProcessISection(dockManager);
            }
            else
            {
                sectionInfo = processSection.ProcessISection(dockManager);
            
            }
        }       

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            // For a page range, the pages before FromPage are laid out on a scratch surface so
            // that the first page sent to the printer is FromPage.
            if (!skippingPages && e.PageSettings.PrinterSettings.PrintRange == PrintRange.SomePages)
            {
                skippingPages = true;
                try
                {
                    using (Bitmap scratch = new Bitmap(1, 1))
                    using (Graphics g = Graphics.FromImage(scratch))
                    {
                        g.PageUnit = GraphicsUnit.Inch;
                        g.PageScale = 0.01f;
                        // The scratch pages share the real margins, bounds and settings, so their
                        // rows break at the same places as they would on paper.
                        PrintPageEventArgs skip = new PrintPageEventArgs(g, e.MarginBounds, e.PageBounds, e.PageSettings);
                        skip.HasMorePages = true;
                        // With FromPage 3, pages 1 and 2 are laid out here, leaving _pageNum at 2,
                        // and the real page below becomes page 3. The loop also stops when the
                        // content runs out first.
                        while (skip.HasMorePages && _pageNum + 1 < e.PageSettings.PrinterSettings.FromPage)
                        {
                            // Reset before each call because a page whose rows all fit returns
                            // without setting HasMorePages, and that must end the loop.
                            skip.HasMorePages = false;
                            OnPrintPage(skip);
                        }
                    }
                }
                finally
                {
                    // Cleared even if layout throws, so the next pass can skip pages again.
                    skippingPages = false;
                }
            }

            _pageNum = _pageNum + 1;
            // Mono's printer Graphics (not the preview's) draws text one unit to a point and lines
            // and images in its page unit: both in points, then hundredths of an inch as on .NET
            // (its transform is kept from page to page).
            if (!this.PrintController.IsPreview)
            {
                e.Graphics.PageUnit = GraphicsUnit.Point;
                // One hundredth of an inch is 0.72 points, so a coordinate of 100 becomes 72
                // points, which is one inch.
                e.Graphics.Transform = new System.Drawing.Drawing2D.Matrix(0.72f, 0, 0, 0.72f, 0, 0);
            }

            if (true == IsIntellisetReport)
            {
                printFormat.FormatHeader(ProcessIntellisetSection, e.Graphics, dateTime);
                if (isFirstPage)
                {
                    printFormat.FormatImage(ProcessIntellisetSection, e.Graphics);
                    isFirstPage = false;
                }
            }
            else
            {
                printFormat.FormatHeader(processSection, e.Graphics, dateTime);
                if (isFirstPage)
                {
                    printFormat.FormatImage(processSection, e.Graphics);
                    isFirstPage = false;
                }
            }
            // _totalPages is the count from the last finished pass.
            printFormat.FormatFooter(e.Graphics, _pageNum, _totalPages);

            Rectangle pageBounds = printFormat.getPageBounds(e.MarginBounds);
            int y = 0;
            while (index < sectionInfo.Count)
            {
                if (true == IsIntellisetReport)
                {
                    // A row printer returns the y it reached; a value of zero or less means the
                    // item did not go on this page.
                    y = printFormat.PrintIntelliSetSectionRow(e.Graphics, sectionInfo[index]);
                }
                else
                {
                    y = printFormat.PrintSectionRow(e.Graphics, sectionInfo[index]);
                }

                if (y > 0)
                {
                    // The row that crosses the bottom counts as printed: index moves past it
                    // before the page ends.
                    if (y > pageBounds.Bottom)
                    {
                        index += 1;
                        // Processes pending window messages between pages.
                        Application.DoEvents();
                        // Ends the pass once all items are used, or once ToPage is reached when a
                        // range is printed.
                        if (index == sectionInfo.Count ||
                           (e.PageSettings.PrinterSettings.PrintRange == PrintRange.SomePages &&
                            _pageNum == e.PageSettings.PrinterSettings.ToPage))
                        {
                            e.HasMorePages = false;
                            return;
                        }
                        else
                        {
                            e.HasMorePages = true;
                            return;
                        }
                    }
                }
                else
                {
                    // index is left unchanged, so the same item is tried again at the top of the
                    // next page.
                    Application.DoEvents();
                    e.HasMorePages = true;
                    return;
                }

                // If the loop finishes because every item fits, HasMorePages keeps its default of
                // false and the pass ends.
                index += 1;
            }
        }

        /// <summary>
        /// A ranged print keeps the previous total, so the footers and the range dialog still show
        /// the page count of the whole document.
        /// </summary>
        protected override void OnEndPrint(PrintEventArgs e)
        {
            if (printDialog != null)
            {
                if (printDialog.PrinterSettings.PrintRange != PrintRange.SomePages)
                {
                    _totalPages = _pageNum;
                }
            }
            else
            {
                _totalPages = _pageNum;
            }

        }

        #endregion

        public void ShowPriview(DockManager dockManager, int setup, int format, Boolean IsIntellisetReport)
        {
            this.dockManager = dockManager;
            this.IsIntellisetReport = IsIntellisetReport;
            this.setup = setup;
            processSection.setEnum(setup, format);
            printFormat.setEnum(setup, format);

            this.dockManager = dockManager;
            this.IsIntellisetReport = IsIntellisetReport;
            this.setup = setup;
            processSection.setEnum(setup, format);
            printFormat.setEnum(setup, format);

            // The header date follows the user's date order, with day or month first.
            if (Members.DateUnit == Common.Enumerations.Date.DDMMYYYY)
            {
                dateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm tt");
            }
            else
            {
                dateTime = DateTime.Now.ToString("MM/dd/yyyy HH:mm tt");
            }
            if (Members.PrintMode == Common.Enumerations.Printing.Print)
            {
                // The dialog starts from this document's settings and is bound to it, so what the
                // user picks applies to this print.
                PrintDialog pd = new PrintDialog();
                pd.PrinterSettings = this.PrinterSettings;
                pd.Document = this;
                pd.UseEXDialog = true;
                try
                {
                    if (DialogResult.OK == pd.ShowDialog())
                    {

                        // Copied back before Print so that the chosen printer and range are used.
                        this.PrinterSettings = pd.PrinterSettings;
                        this.Print();

                    }
                }
                catch (Exception except)
                {
                    // A failure while showing the dialog or printing is reported in a message box
                    // instead of being thrown.
                    MessageBox.Show(except.Message, Common.Resources.ControlResource.PrintDialog_PrintText, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (Members.PrintMode == Common.Enumerations.Printing.PrintPreview)
            {
                dialog = new PrintPreviewDialog();
                // Replaces the preview's own print button, so that printing from the preview goes
                // through PrintButton_Click and its page-range dialog.
                ToolStripButton customPrintButton = new ToolStripButton(Renritia.UI.Properties.Resources.SelbeRelPrint);
                customPrintButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                customPrintButton.Click += new EventHandler(PrintButton_Click);

                // Add the custom button to the print preview  control
                ReplacePreviewPrintButton(dialog, customPrintButton, PrintButton_Click);
                dialog.Top = 0;
                dialog.Left = 0;
                dialog.Height = 835;
                dialog.Width = 1180;
                // Showing the preview runs a full pass on this document, and its OnEndPrint sets
                // _totalPages for the range dialog.
                dialog.Document = this;
                MainForm.LoadIcon(dialog);
                try
                {
                    dialog.ShowDialog();
                }
                catch (Exception except)
                {
                    MessageBox.Show(except.Message, Common.Resources.ControlResource.PrintDialog_PreviewText, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }


        }

        /// <summary>
        /// Puts button in place of the preview dialog's print button: on .NET Controls[1] is the
        /// dialog's ToolStrip and item 0 its print button; Mono's dialog has a ToolBar first
        /// instead, whose print button is taken over by click.
        /// </summary>
        internal static void ReplacePreviewPrintButton(PrintPreviewDialog dialog, ToolStripButton button, EventHandler click)
        {
            ToolBar toolBar = dialog.Controls[0] as ToolBar;
            if (toolBar != null)
            {
                // Only a click on the first toolbar button is passed on to click.
                toolBar.ButtonClick += (sender, e) => { if (e.Button == toolBar.Buttons[0]) click(sender, e); };
            }
            else
            {
                ((ToolStrip)dialog.Controls[1]).Items.RemoveAt(0);
                ((ToolStrip)dialog.Controls[1]).Items.Insert(0, button);
            }
        }

        /// <summary>
        /// Offers pages 1 to _totalPages, taken from the preview pass, and lets the user pick a
        /// range, which OnPrintPage honours by skipping and stopping.
        /// </summary>
        void PrintButton_Click(object sender, EventArgs e)
        {
            printDialog = new PrintDialog();
            printDialog.AllowSomePages = true;
            printDialog.PrinterSettings.FromPage = 1;
            printDialog.PrinterSettings.ToPage = _totalPages;
            printDialog.PrinterSettings.MaximumPage = _totalPages;
            printDialog.PrinterSettings.MinimumPage = 1;

            if (DialogResult.OK == printDialog.ShowDialog())
            {
                this.PrinterSettings = printDialog.PrinterSettings;
                // Mono's preview leaves its own controller on the document.
                this.PrintController = new StandardPrintController();
                this.Print();


                // The preview is closed once the print has been started.
                dialog.Close();

            }


        }

        /// <summary>
        /// Counts pages by running a full preview pass that adds one for each PrintPage event, then
        /// puts the original controller back; the count is held only in a local.
        /// </summary>
        private void GetPageCount(PrintDocument printDocument)
        {
            int pageCount = 0;
            System.Drawing.Printing.PrintController originalController = printDocument.PrintController;
            printDocument.PrintController = new PreviewPrintController();
            printDocument.PrintPage += ((object sender, PrintPageEventArgs e) =>
            {
                pageCount += 1;
            });
            printDocument.Print();
            printDocument.PrintController = originalController;
        }
    }
}
