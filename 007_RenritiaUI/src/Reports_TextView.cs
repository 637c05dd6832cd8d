/*
 * Shows one day at a time of a loaded file's sensor readings, events or both as text rows in a
 * grid, and exports, prints or previews the same records. Toolbar buttons, the day scroll bar,
 * HighLightAtPosition and SyncScroll set m_CurrentDateIndex and m_CurrentDate, then a loader
 * fetches that day from Document.CData and tags each row with its Document.Field. The highlighted
 * row's virtual time, kept in highlightedRowIndex and configDateTime, goes to
 * MainForm.UpdateScroll as an OLE date so other views follow. Printing exports a temporary text
 * file, then printDocument_PrintPage reads it back page by page, carrying prevActualDate across
 * pages.
 */
#region using
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using ActiproSoftware.UIStudio.Dock;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using static Renritia.Document.Enumerations;
using System.Linq;
#endregion using

namespace Renritia.UI
{
    #region Report_TextView
    public class Reports_TextView : BaseForm
    {
        /// <summary>
        /// Grid row of the current highlight, or -1 for none. Each reload resets it to -1 because
        /// the old index would point at an unrelated row. SelectionChanged, HighLightAtPosition and
        /// SyncScroll set it, and GetHighLightPosition and GetHighlightedField read it.
        /// </summary>
        private int highlightedRowIndex = -1;
        /// <summary>
        /// True until the summary page is drawn in a print pass. PrintText and
        /// printDocument_EndPrint set it, and printDocument_PrintPage clears it once the summary
        /// page has gone out, so only the first page of each pass is a summary.
        /// </summary>
        private bool firstPage = true;
        /// <summary>
        /// One-based number of the page being drawn, shown as "Page: n of m".
        /// printDocument_PrintPage increments it after each page, and PrintText and
        /// printDocument_EndPrint put it back to 1.
        /// </summary>
        private int PageNumber = 1;
        /// <summary>
        /// Reader over the temporary print file that printDocument_PrintPage consumes one line at a
        /// time. printDocument_EndPrint rewinds it so a later pass, such as printing from the
        /// preview, reads the same lines again; PrintText closes it.
        /// </summary>
        private StreamReader fileToPrint;
        /// <summary>
        /// 9-point Courier New used for every printed line; its height for the page's Graphics sets
        /// both the line spacing and the lines per page.
        /// </summary>
        private Font printFont;
        /// <summary>
        /// Static, so shared by all text views. When not empty, SyncScroll selects the first row at
        /// or after the target minute that also matches the search, rather than simply the first
        /// such row; SyncScrollWithThread empties it after acting on one sync.
        /// </summary>
        public static String SearchText = String.Empty;
        /// <summary>
        /// Search mode read by SyncScroll: "Event" matches rows by field type and ID, and any other
        /// value matches by field type and by the row text containing two spaces followed by
        /// SearchText.
        /// </summary>
        public static String SearchType = String.Empty;
        /// <summary>
        /// Value that the first element of an event must equal in an "Event" search; it is checked
        /// only for search ID 4, and for IDs 8 or 72 when DCXFileFormat matches.
        /// </summary>
        public static String SubSearchText = String.Empty;
        /// <summary>
        /// Field behind the row last chosen by click or key, taken from the row's Tag in
        /// SelectionChanged.
        /// </summary>
        public Document.Field SelectedFiled = new Document.Field();

        /// <summary>
        /// Second colon-separated piece of the RecorderVersion line, captured when the summary page
        /// prints. PrintPageFooter appends it for .DCX files, so it stays empty until a summary
        /// page has been printed.
        /// </summary>
        private string _microProcessorVersion = string.Empty;
        /// <summary>
        /// Day shown in each printed page header. Export sets it to the start day,
        /// printDocument_PrintPage moves it to the day of each "New Day:" line it reads, and
        /// printDocument_EndPrint puts startActualDate back.
        /// </summary>
        private string prevActualDate = "";
        /// <summary>The export's start day, which each pass over the print file starts from.</summary>
        private string startActualDate = "";
        /// <summary>
        /// OLE date this view last synced to or reported from a selection. SyncScrollWithThread
        /// ignores an incoming value equal to it, so a repeated value causes no reload.
        /// </summary>
        public double currentScroll;

        /// <summary>
        /// Report kind chosen at construction. It picks the loader, the Tag name, the export and
        /// Excel branch and the window title.
        /// </summary>
        private Document.Enumerations.TextViewType m_textview;
        /// <summary>
        /// Virtual time of the record last highlighted; GetConfigDateTime returns it while
        /// configDateSet is true. GetHighLightPosition, SelectionChanged and HighLightAtPosition
        /// set both, and UpdateView and the navigation buttons clear the flag.
        /// </summary>
        private DateTime configDateTime;
        private bool configDateSet = false;
        /// <summary>
        /// Virtual date of the shown day, used as the start of each day's DateRange query. Every
        /// move sets it from VirtDateList at m_CurrentDateIndex so the two stay in step.
        /// </summary>
        private DateTime m_CurrentDate;
        /// <summary>
        /// Index of the shown day in VirtDateList and ActualDateList, which this code indexes
        /// together: the virtual list drives queries and the actual list gives the date the user
        /// sees.
        /// </summary>
        private int m_CurrentDateIndex = 0;
        TimeSpan tsOneDay;
        /// <summary>
        /// Owning main form. It supplies the DockManager tool windows, UpdateScroll for sync and
        /// the ExportEntireFile setting.
        /// </summary>
        MainForm mainForm;
        /// <summary>
        /// Cache carried from record to record while a day loads. Slots 0 to 2 hold "CompartmentN:
        /// value" from GetCompartmentInfo and slot 3 holds "UnitModelNumber: value" from
        /// GetModelInfo. Later rows use the latest values seen. The slots are reset on first-day
        /// combined loads, by UpdateView, and by tsbLeft_Click and tsbStartDate_Click.
        /// </summary>
        string[] tempControls = new string[4];
        /// <summary>
        /// "SetpointN: value unit" text for compartments 1 to 3, filled by SyncSetPoints and shown
        /// in the extra-info column of return-air rows.
        /// </summary>
        string[] tempSetpoints = new string[3];
        /// <summary>
        /// PDF writer for the current ExportText call. While isExportingtoPDF is true, ExportText,
        /// GetInitialInformation and DisplayDateRange write through it instead of the StreamWriter.
        /// ExportText sets the flag for each call and clears it at the end.
        /// </summary>
        Renritia.Common.PDFExport pdfExport = null;
        Boolean isExportingtoPDF = false;
        /// <summary>
        /// Pages counted during the first pass, whether a preview or a direct print, while
        /// PreviewDone is false; later passes stop after this many pages.
        /// </summary>
        int PreviewedPagesCount = 0;
        /// <summary>
        /// Set at the end of each pass by printDocument_EndPrint, so passes after the first use the
        /// counted pages and the dialog's page range to stop.
        /// </summary>
        bool PreviewDone = false;
        /// <summary>
        /// Page total shown as "of m" and used as the page range limit in PrintButton_Click;
        /// GetTotalPageCount computes it.
        /// </summary>
        int totalPage = 0;
        /// <summary>
        /// Whether totalPage has been worked out for this pass. The end of a first pass clears it
        /// so the next first pass recomputes.
        /// </summary>
        bool totPageCount = false;
        /// <summary>
        /// Dialog opened from the preview's replacement print button; its settings are copied to
        /// the preview's document.
        /// </summary>
        PrintDialog printDialog = null;
        /// <summary>
        /// Preview dialog, kept so PrintButton_Click can print its document and close it.
        /// </summary>
        PrintPreviewDialog dialog = null;
        /// <summary>
        /// Guards the navigation buttons against a second click while a day loads. The loaders call
        /// Application.DoEvents per row, which can dispatch another click in the middle of a load.
        /// </summary>
        bool isbusy = false;
        /// <summary>
        /// Holds the number of lines in the temporary print file, not a page count;
        /// GetTotalPageCount divides it by the usable lines per page.
        /// </summary>
        int totalPageCount = 0;

        /// <summary>
        /// Shared cell styles: black for record text, blue for the extra-info column.
        /// </summary>
        DataGridViewCellStyle cellStyle = null;
        DataGridViewCellStyle cellStyleBlue = null;

        #region Initialization
        /// <summary>
        /// Sets up the styles, the starting day and the day scroll bar's range from the document's
        /// date filter; the Load handler fills the grid later.
        /// </summary>
        public Reports_TextView(Document.Enumerations.TextViewType textView, MainForm mainForm)
        {
            InitializeComponent();
            // The dealer label appears only for the dealer application type.
            lblDealerVersion.Visible = (Common.Members.InstalledApplicationType == ApplicationType.SelbeRelDealer);
            this.mainForm = mainForm;
            m_textview = textView;

            // initialize styles
            cellStyle = new DataGridViewCellStyle();
            cellStyle.ForeColor = Color.Black;
            cellStyle.BackColor = Color.White;
            // Fixed-width Courier New keeps the padded time prefixes of continuation rows and the
            // PadLeft of two-line text aligned in columns.
            cellStyle.Font = new Font("Courier New", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            cellStyleBlue = new DataGridViewCellStyle();
            cellStyleBlue.ForeColor = Color.Blue;
            cellStyleBlue.BackColor = Color.White;
            cellStyleBlue.Font = new Font("Courier New", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);

            // Starts on the first virtual day; VirtDateList must hold at least one entry or this
            // indexer throws.
            m_CurrentDate = Document.CData.VirtDateList[m_CurrentDateIndex];
            m_CurrentDateIndex = 0;
            // hours minutes seconds
            tsOneDay = TimeSpan.Parse("1.0:0:0");

            // Disable the start day button since App starts with first day
            tsbLeft.Enabled = false;
            tsbStartDate.Enabled = false;

            // The scroll bar value is a day index into VirtDateList.
            hScrollBarRepTxt.Minimum = 0;
            // Tool tips follow the user's date order; these formats give a two-digit day and month
            // with a four-digit year.
            if (Members.DateUnit == Date.DDMMYYYY)
            {
                this.tsbStartDate.ToolTipText = ControlResource.Reports_TextView_TsbStartDate + Document.CData.ActualStartDate.ToString("dd-MM-yyyy");
                this.tsbEndDate.ToolTipText = ControlResource.Reports_TextView_TsbEndDate + Document.CData.ActualEndDate.ToString("dd-MM-yyyy");

            }
            else
            {
                this.tsbStartDate.ToolTipText = ControlResource.Reports_TextView_TsbStartDate + Document.CData.ActualStartDate.ToString("MM-dd-yyyy");
                this.tsbEndDate.ToolTipText = ControlResource.Reports_TextView_TsbEndDate + Document.CData.ActualEndDate.ToString("MM-dd-yyyy");
            }

            // With a date filter, the first shown day is the filter's From date and the scroll bar
            // spans the From and To day indexes. Maximum adds LargeChange - 1 because a scroll bar
            // can only be moved to Maximum - LargeChange + 1. With the LargeChange of 1 set in
            // InitializeComponent this adds nothing, so a To index of 9 gives Maximum 9.
            if (Document.CData.DateFilter.DateFilterType != Renritia.Document.Enumerations.DateFilterType.AllDate)
            {
                int index = Document.CData.GetIndexOfDate(Document.CData.DateFilter.FromDate);
                m_CurrentDate = Document.CData.VirtDateList[index];
                // The index stays 0 here; on the first load GetEndDate raises it to the filter's
                // From index.
                m_CurrentDateIndex = 0;

                hScrollBarRepTxt.Minimum = Document.CData.GetIndexOfDate(Document.CData.DateFilter.FromDate);
                hScrollBarRepTxt.Maximum = Document.CData.GetIndexOfDate(Document.CData.DateFilter.ToDate) + hScrollBarRepTxt.LargeChange - 1;
            }
            else
            {
                // Without a filter the range runs from 0 to the index of the document's EndDate.
                hScrollBarRepTxt.Maximum = Document.CData.GetIndexOfDate(Document.CData.EndDate) + hScrollBarRepTxt.LargeChange - 1;
            }
            
        }
        #endregion Initialization

        #region Report_TextView load event
        /// <summary>
        /// Fills the grid once the form has loaded.
        /// </summary>
        private void Reports_TextView_Load(object sender, EventArgs e)
        {
            PopulateData();//Populate Grid

        }
        #endregion Report_TextView load event

        #region UpdateView
        /// <summary>
        /// Reapplies the document's date filter. It clears the compartment cache and the stored
        /// highlight time, moves to the filter's first day for ONESHOT and DateRange filters,
        /// resets the scroll bar bounds and reloads. For other filter types the current day index
        /// is kept and only the bounds follow the document's StartDate and EndDate.
        /// </summary>
        public void UpdateView()
        {
            //Added for configuration date issue
            tempControls = new string[4];
            // Clearing the flag makes the next GetHighLightPosition read the reloaded grid rather
            // than a time kept from the earlier filter.
            configDateSet = false;
            if (Document.CData.DateFilter.DateFilterType == DateFilterType.ONESHOT || Document.CData.DateFilter.DateFilterType == DateFilterType.DateRange)
            {
                m_CurrentDate = Document.CData.DateFilter.FromDate;
                m_CurrentDateIndex = Document.CData.GetIndexOfDate(Document.CData.DateFilter.FromDate);
                hScrollBarRepTxt.Minimum = Document.CData.GetIndexOfDate(Document.CData.DateFilter.FromDate);
                hScrollBarRepTxt.Maximum = Document.CData.GetIndexOfDate(Document.CData.DateFilter.ToDate) + hScrollBarRepTxt.LargeChange - 1;
            }
            else
            {
                hScrollBarRepTxt.Minimum = Document.CData.GetIndexOfDate(Document.CData.StartDate);
                hScrollBarRepTxt.Maximum = Document.CData.GetIndexOfDate(Document.CData.EndDate) + hScrollBarRepTxt.LargeChange - 1;
            }
            PopulateData();
        }
        #endregion UpdateView

        #region Date property
        /// <summary>
        /// Actual date of the shown day, as the user sees it, rather than the virtual date held in
        /// m_CurrentDate.
        /// </summary>
        public DateTime currentDate
        {
            get { return Document.CData.ActualDateList[m_CurrentDateIndex]; }
        }
        #endregion Date property

        #region SetFocusToReportDataGrid
        /// <summary>
        /// Gives keyboard focus to the grid, so arrow keys move the highlight through
        /// dgvTextView_KeyUp.
        /// </summary>
        public void SetFocusToReportDataGrid()
        {
            dgvTextView.Focus();
        }
        #endregion SetFocusToReportDataGrid

        #region PopulateData
        /// <summary>
        /// This function will populate the Grid, using the report type which is used to open current tool window
        /// </summary>
        private void PopulateData()
        {
            // Runs the load under a wait cursor. The finally block restores the cursor even when
            // loading throws, and an exception is logged rather than rethrown, leaving whatever
            // rows were added.
            try
            {
                System.Windows.Forms.Application.UseWaitCursor = true;
                // DoEvents lets the wait cursor appear before the long load starts.
                Application.DoEvents();
                // Set the cursor to wait cursor.
                Cursor.Current = Cursors.WaitCursor;

                highlightedRowIndex = -1;
                // Tag names this window. It is the key ActivateCurrentWindow looks up in
                // DockManager.ToolWindows and the name passed to MainForm on clicks and syncs.
                if (m_textview == TextViewType.Events)
                {
                    Tag = "TextView_Events";
                    LoadEventsData();
                }
                else if (m_textview == TextViewType.Sensors)
                {
                    Tag = "TextView_Sensors";
                    LoadSensorsData();
                }
                else if (m_textview == TextViewType.SensorAndEvents)
                {
                    Tag = "TextView_SensorsAndEvents";
                    LoadSesnorsEventsData();
                }

                // Once rows exist, the scroll bar, the navigation buttons and the shared sync time
                // are brought in line with the new day.
                MoveScrollbar();
                UpdateNBForDateThread();
                // With no highlight, GetHighLightPosition gives the first row's time, or the day's
                // start once configDateSet is true. An empty grid with no stored time gives
                // default(DateTime), whose OLE value is 0.0, so no sync is started.
                UIManager.SyncScrollDateTime = GetHighLightPosition();
                if (UIManager.SynchronizedScroll && UIManager.SyncScrollDateTime != 0.0)
                {
                    SyncScroll(UIManager.SyncScrollDateTime);
                }
                // Localize resets the labels and the window title for the report kind.
                Localize();

            }
            catch (System.Exception ex)
            {
                CANLogger.WriteLog(ex.ToString());
            }
            finally
            {
                // Finished with operation, reset the cursor.
                Cursor.Current = Cursors.Default;
                System.Windows.Forms.Application.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Same load as PopulateData, without publishing UIManager.SyncScrollDateTime or calling
        /// SyncScroll. SyncScroll calls this method when it changes day, and the navigation buttons
        /// report their own position afterwards, so a SyncScroll call here would re-enter that
        /// path.
        /// </summary>
        private void PopulateDataForSynScroll()
        {
            try
            {
                System.Windows.Forms.Application.UseWaitCursor = true;
                Application.DoEvents();
                // Set the cursor to wait cursor.
                Cursor.Current = Cursors.WaitCursor;

                highlightedRowIndex = -1;
                if (m_textview == TextViewType.Events)
                {
                    Tag = "TextView_Events";
                    LoadEventsData();
                }
                else if (m_textview == TextViewType.Sensors)
                {
                    Tag = "TextView_Sensors";
                    LoadSensorsData();
                }
                else if (m_textview == TextViewType.SensorAndEvents)
                {
                    Tag = "TextView_SensorsAndEvents";
                    LoadSesnorsEventsData();
                }

                MoveScrollbar();
                UpdateNBForDateThread();
                Localize();

            }
            catch (System.Exception ex)
            {
                CANLogger.WriteLog(ex.ToString());
            }
            finally
            {
                // Finished with operation, reset the cursor.
                Cursor.Current = Cursors.Default;
                System.Windows.Forms.Application.UseWaitCursor = false;
            }

        }
        /// <summary>
        /// Parameterless callback used to rerun UI methods on the grid's thread through Invoke.
        /// </summary>
        public delegate void UpdateUIHandler();
        /// <summary>
        /// The scroll bar handler starts this on a new thread. Invoke runs the body on the UI
        /// thread and blocks the worker until it finishes, and the body reports the highlight
        /// position under this window's Tag.
        /// </summary>
        public void UpdateScrollThreadStart()
        {
            if (dgvTextView.InvokeRequired)
                dgvTextView.Invoke(new UpdateUIHandler(UpdateScrollThreadStart));
            else
            {
                Double date = GetHighLightPosition();
                mainForm.UpdateScroll(date, (this.Tag.ToString()));
            }
        }
        #endregion PopulateData

        /// <summary>
        /// Gives the last instant of the shown day for the DateRange query. That is one second
        /// before the next virtual day starts, the document EndDate on the last day, or the
        /// filter's ToDate on the filter's last day. If the next virtual day starts at 06:00:00,
        /// the end is 05:59:59.
        /// </summary>
        private DateTime GetEndDate()
        {
            DateTime endDate;

            if (Document.CData.DateFilter.DateFilterType == DateFilterType.AllDate)
            {
                // The last index has no following entry, so the document EndDate closes the range.
                if (m_CurrentDateIndex == Document.CData.VirtDateList.Count - 1)
                {
                    endDate = Document.CData.EndDate;
                }
                else
                {
                    endDate = Document.CData.VirtDateList[m_CurrentDateIndex + 1].AddSeconds(-1);
                }
            }
            else
            {
                int fromDateIndex;
                int toDateIndex;

                toDateIndex = Document.CData.GetIndexOfDate(Document.CData.DateFilter.ToDate);
                fromDateIndex = Document.CData.GetIndexOfDate(Document.CData.DateFilter.FromDate);

                // Side effect: in a filtered view, an index below the filter's start is raised to
                // the From index, which the caller then also uses for the date label.
                if (fromDateIndex > m_CurrentDateIndex)
                {
                    m_CurrentDateIndex = fromDateIndex;
                }

                // The ToDate test comes first, so a filter that ends inside the last day still
                // stops at its own ToDate.
                if (toDateIndex == m_CurrentDateIndex)
                {
                    endDate = Document.CData.DateFilter.ToDate;
                }
                else if (m_CurrentDateIndex == Document.CData.VirtDateList.Count - 1)
                {
                    endDate = Document.CData.EndDate;
                }
                else
                {
                    endDate = Document.CData.VirtDateList[m_CurrentDateIndex + 1].AddSeconds(-1);
                }
            }
            return endDate;
        }

        #region Load data using filter
        /// <summary>
        /// Fills the grid for the combined view. Each record's shown elements become rows, with the
        /// time on the first row, and sensor values feed PrepareSensorsList. For the relevant
        /// records, the compartment, model and setpoint caches fill the extra-info column and
        /// decide which multi-temperature rows are visible.
        /// </summary>
        private void LoadSesnorsEventsData()
        {
            try
            {
                // The method can run off the UI thread; Invoke reruns it on the grid's thread.
                if (dgvTextView.InvokeRequired)
                    dgvTextView.Invoke(new UpdateUIHandler(LoadSesnorsEventsData));
                else
                {
                    List<Document.Field> flds;
                    Document.DateFilter df = new Document.DateFilter();

                    // The query range runs from the shown day's start to GetEndDate, which can
                    // also raise m_CurrentDateIndex.
                    df.SetDateFilter(m_CurrentDate, GetEndDate(), DateFilterType.DateRange);
                    // count is the number of fields returned; flds is indexed 0 to count - 1.
                    int count = Document.CData.GetDataByDate(out flds, df);

                    // Clearing first keeps rows from the previous day out of the new one.
                    dgvTextView.Rows.Clear();

                    string line;
                    DateTime actDate;
                    Document.Field fld;

                    int rowIndex;
                    bool showSecs = true;
                    Document.FieldElement[] arr;
                    int len;
                    int j;

                    // Set from the following record's SSParameters element when a record has ID 1
                    // or 3 in a non-DCX file. It keeps its value for later records until another
                    // such record updates it.
                    bool isPerishablePressureDisplayed = false;
                    // Carried across records: only records that have a DecimalForSetpoint element
                    // update it, and otherwise the last seen setting applies.
                    bool decimalDisplayFlagSetpoints = false;

                    // On the first day the caches start empty. On other days they keep what
                    // earlier loads stored, so the extra-info text can carry values from another
                    // day until a record here replaces them.
                    if (m_CurrentDateIndex == 0)
                    {
                        tempControls = new string[4];
                        tempSetpoints = new string[3];
                    }
                    for (int i = 0; i < count; i++)
                    {
                        // Per record: showSecs set to true puts the time on the first row the
                        // record adds.
                        rowIndex = 0;
                        showSecs = true;
                        fld = flds[i];

                        if (fld.Element != null)
                        {
                            // For IDs 1 and 3 the flag comes from the next record, read ahead
                            // here; the i + 1 < count test keeps the last record from reading past
                            // the list.
                            if (!Utilities.glblnIsDCXFile && (fld.ID == "1" || fld.ID == "3"))
                            {
                                if (i + 1 < count)
                                {
                                    foreach (var obj in flds[i + 1].GetFieldElements())
                                    {
                                        Document.FieldElement element = (Document.FieldElement)obj;
                                        if (element.Name == "SSParameters")
                                        {
                                            isPerishablePressureDisplayed = element.Value == "Together";
                                            break;
                                        }
                                    } 
                                }
                                    
                            }
                            // Visibility: an Event record other than IDs 254 and 70 is dropped
                            // when the event filter hides its ID. ID 70 is filtered only in DCX
                            // files, and ID 254 is not filtered at this step. Convert.ToInt32
                            // expects a numeric ID.
                            if (fld.ID != "254" && fld.ID != "70")
                            {
                                if (fld.Type == "Event" && !string.IsNullOrEmpty(fld.ID) && !Document.EventFilter.GetEventVisibility(Convert.ToInt32(fld.ID)))
                                    continue;
                            }
                            else if (Utilities.glblnIsDCXFile && (fld.ID == "70") && !string.IsNullOrEmpty(fld.ID) && !Document.EventFilter.GetEventVisibility(Convert.ToInt32(fld.ID)))
                                continue;

                            // GetCompartmentInfo sets these when a compartment entry has this
                            // record's exact virtual time string. A set flag leaves that
                            // compartment's cached text out of the extra-info cell built after the
                            // elements.
                            bool eventCompModel = false;
                            bool sbcCompModel = false;
                            bool vt2CompModel = false;
                            // The caches refresh only outside a search, and only when setpoint or
                            // compartment sync is on or multi-temperature compartments are hidden.
                            if (!Members.isBtnSearchClicked && (Members.IsSyncSetpoints || Members.IsSyncCompartmentInfo || !Members.IsShowMultiTempCompartment))  //Search operation
                            {

                                // For these IDs, when DCXFileFormat matches, the model number is
                                // refreshed at this record's time; slot 3 then decides how many
                                // compartments the extra-info text covers.
                                if ((fld.ID == "16" || fld.ID == "0" || fld.ID == "12" || fld.ID == "76") && Document.CData.DCXFileFormat == Document.Enumerations.DCXFormatType.Renritia)
                                {
                                    GetModelInfo(fld);
                                }

                                if (fld.ID == "16")
                                {
                                    if (Document.CData.DCXFileFormat == Document.Enumerations.DCXFormatType.Renritia)
                                        GetCompartmentInfo(fld, ref eventCompModel, ref sbcCompModel, ref vt2CompModel);
                                }
                                // DecimalForSetpoint on this record decides whether SyncSetPoints
                                // keeps one decimal or rounds to whole numbers; a record without
                                // it keeps the previous setting.
                                if (Members.IsSyncSetpoints)
                                {
                                    Document.FieldElement element = fld.Element.FirstOrDefault(item => item.Name == "DecimalForSetpoint");
                                    if (element != null)
                                    {
                                        if (element.Value == "Displayed")
                                        {
                                            decimalDisplayFlagSetpoints = true;
                                        }
                                        else
                                        {
                                            decimalDisplayFlagSetpoints = false;
                                        }
                                    }
                                    if (Document.CData.DCXFileFormat == Document.Enumerations.DCXFormatType.Renritia)
                                    {
                                        if (fld.ID == "254" || fld.ID == "0" || fld.ID == "76" || fld.ID == "5")
                                        {
                                            SyncSetPoints(fld, decimalDisplayFlagSetpoints);
                                        }
                                    }
                                }

                            }

                            // The result is passed through to GetTextForElement for every element
                            // of the record.
                            bool isParamADependent = Document.CData.FindField(fld.ID);
                            len = fld.GetFieldElements().Length;
                            arr = fld.GetFieldElements() as Document.FieldElement[];
                            for (j = 0; j < len; j++)
                            {
                                Document.FieldElement fe = arr[j];
                                // For IDs 76 and 0, the listed options whose value is "Not
                                // Installed" add no row.
                                if ((fld.ID == "76" || fld.ID == "0") && (((fe.Name == "Arinc") || (fe.Name == "SmartSet") || (fe.Name == "HighAmbient") || (fe.Name == "DataTrakAdvanced")) && fe.Value == "Not Installed"))
                                    continue;

                                // In non-DCX files, when SSParameters said "Together", records 1
                                // and 3 drop the "Perishable " prefix from Perish element text.
                                // They also disable Frozen elements other than
                                // FrozenShutdownOffset, so those elements produce no row. The
                                // element's Text and Enable are assigned directly.
                                if (!Utilities.glblnIsDCXFile)
                                {
                                    if (fld.ID == "1" || fld.ID == "3")
                                    {
                                        if (fe.Name.Contains("Perish") && isPerishablePressureDisplayed)
                                        {
                                            if (!string.IsNullOrEmpty(fe.Text))
                                            {
                                                fe.Text = fe.Text.Replace("Perishable ", string.Empty);
                                            }
                                        }
                                        else if (fe.Name.Contains("Frozen") && isPerishablePressureDisplayed)
                                        {
                                            if (!fe.Name.Contains("FrozenShutdownOffset"))
                                            {
                                                fe.Enable = false;
                                            }
                                        }

                                    }
                                }

                                // Sensor-like records (type Sensor, ID 254, or IDs 70 and 87
                                // outside DCX files) pass an element when its name contains "Super
                                // Heat" or the sensor filter shows it; the double negation reduces
                                // to Contains.
                                if (fld.Type == "Sensor" || (fld.ID == "254") || (((fld.ID == "70") || (fld.ID == "87")) && !Utilities.glblnIsDCXFile))
                                {
                                    if (!(!fe.Name.Contains("Super Heat")) || Document.SensorFilter.GetSensorVisibility(fe.Name))
                                    {
                                        showSecs = true;
                                    }
                                    else
                                        continue;
                                }
                                // Only enabled elements render.
                                if (fe.Enable)
                                {
                                    // Read again for each element, with the same rule as above.
                                    Document.FieldElement element = fld.Element.FirstOrDefault(item => item.Name == "DecimalForSetpoint");
                                    if (element != null)
                                    {
                                        if (element.Value == "Displayed")
                                        {
                                            decimalDisplayFlagSetpoints = true;
                                        }
                                        else
                                        {
                                            decimalDisplayFlagSetpoints = false;
                                        }
                                    }
                                    // One display line for the element; an empty result adds no
                                    // row.
                                    line = Document.CData.GetTextForElement(fe, fld, isParamADependent, decimalDisplayFlagSetpoints);

                                    // An IntellisetFileName element with a null or blank value
                                    // adds no row; the ?. operator keeps a null value from
                                    // throwing.
                                    if (fe.Name == "IntellisetFileName")
                                    {
                                        if (string.IsNullOrEmpty(fe.Value?.Trim()))
                                            line = string.Empty;
                                    }

                                    if (!string.IsNullOrEmpty(line))
                                    {
                                        // Time prefix: the first row of a record gets "HH:mm", or
                                        // "HH:mm:ss", plus five spaces. Later rows get ten spaces,
                                        // or thirteen with seconds, which are the same widths, so
                                        // the text lines up in Courier New.
                                        string date = "     ";
                                        rowIndex = dgvTextView.Rows.Add();
                                        if (showSecs)
                                        {
                                            // Sensor-like rows also feed PrepareSensorsList with
                                            // the element name, the record's virtual time and a
                                            // value. "Out of Range High" and "Out of Range Low"
                                            // become 1024 and -1024, °C converts when Fahrenheit
                                            // is chosen, and psi converts when the pressure unit
                                            // is not PSIG.
                                            if (fld.Type == "Sensor" || (fld.ID == "254") || (fld.ID == "70") || (fld.ID == "87"))
                                            {
                                                double value = 0;
                                                if (fe.Value == "Out of Range High")
                                                    value = 1024d;
                                                else if (fe.Value == "Out of Range Low")
                                                    value = -1024d;
                                                else
                                                {
                                                    // TryParse with the app culture sets the value on
                                                    // success, and Convert then parses the same text
                                                    // again; on failure the value is 0.
                                                    if (double.TryParse(fe.Value, NumberStyles.Number, Utilities.culture, out value))
                                                        value = Convert.ToDouble(fe.Value, Utilities.culture);
                                                    if (fe.Unit == "°C")
                                                    {
                                                        if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
                                                            value = Document.CData.ConvertTemperature(value);
                                                    }
                                                    else if (fe.Unit == "psi" && (Members.PressureUnit != Pressure.PSIG))
                                                        value = Document.CData.ConvertPressure(value);
                                                }
                                                Document.CData.PrepareSensorsList(fe.Name, DateTime.Parse(fld.VirtualDateTime), value);
                                            }

                                            // The shown time comes from the actual time, while
                                            // sync and highlight use the virtual time.
                                            actDate = DateTime.Parse(fld.ActualDateTime);
                                            if (Utilities.gliDisplayInSecs == 1)
                                                date = actDate.ToString("HH:mm:ss") + date;
                                            else
                                                date = actDate.ToString("HH:mm") + date;
                                            showSecs = false;

                                        }
                                        else
                                        {
                                            if (Utilities.gliDisplayInSecs == 1)
                                                date += "   ";
                                            date += "     ";
                                        }
                                        // Text containing "-\r\nS" spans two lines. The row wraps
                                        // and is 30 pixels high, and the line is rebuilt as the
                                        // part before the newline, still ending in \r, plus the
                                        // rest padded on the left to 87 characters. WrapMode is
                                        // set on the grid's DefaultCellStyle and stays set for
                                        // later rows.
                                        if (line.Contains("-\r\nS"))
                                        {
                                            dgvTextView.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                                            dgvTextView.AutoResizeRow(rowIndex, DataGridViewAutoSizeRowMode.AllCells);
                                            dgvTextView.Rows[rowIndex].Height = 30;
                                            string[] arrValues = line.Split('\n');
                                            line = arrValues[0] + arrValues[1].PadLeft(87);
                                        }
                                        DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                                        cell.Value = date + line;
                                        cell.Style = cellStyle;
                                        // Tag holds the Field. Selection, highlight, sync and
                                        // GetConfigDateTime all cast Tag back to Document.Field
                                        // and parse its VirtualDateTime.
                                        dgvTextView.Rows[rowIndex].Tag = fld;
                                        dgvTextView.Rows[rowIndex].Cells["dgvTextViewValue"] = cell;

                                        // Return-air rows of ID 254 get the setpoints in the
                                        // extra-info column. A compartment with no cached state,
                                        // or a state not ending in "Off", adds its setpoint, and
                                        // an "Off" compartment adds nothing. A missing setpoint 2
                                        // gets a placeholder only when compartment 2 has a non-Off
                                        // state and the model ends in 2 or 3. A missing setpoint 3
                                        // gets one when compartment 3 is not Off and the model
                                        // ends in 3. Placeholders show 32 °F or 0 °C.
                                        if (Members.IsSyncSetpoints && fe.Name == "Return Air Temperature" && fld.ID == "254")
                                        {
                                            string unitName = Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT ? "°F" : "°C";
                                            int initialValue = Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT ? 32 : 0;
                                            DataGridViewTextBoxCell syncSetpointCell = new DataGridViewTextBoxCell();
                                            string syncSetpointText = "";
                                            string modelType = "";
                                            if (!string.IsNullOrEmpty(tempControls[3]))
                                            {
                                                modelType = tempControls[3];
                                            }
                                            //comp1
                                            if (tempControls[0] == null)
                                            {
                                                syncSetpointText = tempSetpoints[0] + "      ";
                                            }
                                            else if (tempControls[0] != null && !tempControls[0].EndsWith("Off"))
                                            {
                                                syncSetpointText = tempSetpoints[0] + "     ";
                                            }

                                            //comp2
                                            if (tempControls[1] == null)
                                            {
                                                syncSetpointText += tempSetpoints[1] + "      ";
                                            }
                                            else if (tempControls[1] != null && !tempControls[1].EndsWith("Off"))
                                            {
                                                if (string.IsNullOrEmpty(tempSetpoints[1]) && (modelType.EndsWith("2") || modelType.EndsWith("3")))
                                                {
                                                    syncSetpointText += string.Format("  Setpoint2: {0} {1}     ", initialValue, unitName);
                                                }
                                                else
                                                {
                                                    syncSetpointText = syncSetpointText + tempSetpoints[1] + "     ";
                                                }
                                            }
                                            //comp3
                                            if (tempControls[2] == null)
                                            {
                                                if (string.IsNullOrEmpty(tempSetpoints[2]) && modelType.EndsWith("3"))
                                                {
                                                    syncSetpointText += string.Format("  Setpoint3: {0} {1}     ", initialValue, unitName);
                                                }
                                                else
                                                {
                                                    syncSetpointText = syncSetpointText + tempSetpoints[2] + "      ";
                                                }
                                            }
                                            else if (tempControls[2] != null && !tempControls[2].EndsWith("Off"))
                                            {
                                                if (string.IsNullOrEmpty(tempSetpoints[2]) && modelType.EndsWith("3"))
                                                {
                                                    syncSetpointText += string.Format("  Setpoint3: {0} {1}     ", initialValue, unitName);
                                                }
                                                else
                                                {
                                                    syncSetpointText += tempSetpoints[2];
                                                }
                                            }
                                            syncSetpointCell.Value = string.Join("      ", syncSetpointText);
                                            syncSetpointCell.Style = cellStyleBlue;
                                            dgvTextView.Rows[rowIndex].Cells["dgvExtraInfo"] = syncSetpointCell;
                                        }
                                        // For multi-temperature downloads, rows of IDs 254, 70 and
                                        // 87 (when DCXFileFormat matches) are shown by
                                        // compartment. Names containing "3" follow compartment 3,
                                        // names containing "2" but not "3" follow compartment 2,
                                        // and other non-multi-temperature parameters follow
                                        // compartment 1. Each is shown when its state is unknown
                                        // or not "Off", and anything else follows
                                        // IsShowMultiTempCompartment.
                                        if (Members.IsMultiTempDownload)
                                        {
                                            if ((fld.ID == "254") || (fld.ID == "70") || (fld.ID == "87"))
                                            {
                                                if (Document.CData.DCXFileFormat == Document.Enumerations.DCXFormatType.Renritia)
                                                {
                                                    if (tempControls[2] != null && !tempControls[2].EndsWith("Off") && fe.Name.Contains("3"))
                                                        dgvTextView.Rows[rowIndex].Visible = true;
                                                    else if (tempControls[2] == null && fe.Name.Contains("3"))
                                                        dgvTextView.Rows[rowIndex].Visible = true;
                                                    else if (tempControls[1] != null && !tempControls[1].EndsWith("Off") && fe.Name.Contains("2") && !fe.Name.Contains("3"))
                                                        dgvTextView.Rows[rowIndex].Visible = true;
                                                    else if (tempControls[1] == null && fe.Name.Contains("2") && !fe.Name.Contains("3"))
                                                        dgvTextView.Rows[rowIndex].Visible = true;
                                                    else if (tempControls[0] != null && !tempControls[0].EndsWith("Off") && !Members.IsMultiTempParameter(fe.Abbrevation, fe.Name))
                                                        dgvTextView.Rows[rowIndex].Visible = true;
                                                    else if (tempControls[0] == null && !Members.IsMultiTempParameter(fe.Abbrevation, fe.Name))
                                                        dgvTextView.Rows[rowIndex].Visible = true;
                                                    else
                                                        dgvTextView.Rows[rowIndex].Visible = Members.IsShowMultiTempCompartment;
                                                    // continue skips the DoEvents below for these rows.
                                                    continue;
                                                }
                                            }


                                        }
                                    }

                                    // DoEvents per element keeps the window responsive during long
                                    // loads, but it also lets other UI events, such as clicks and
                                    // scrolls, run in the middle of a load. It is skipped during a
                                    // search.
                                    if (!Members.isBtnSearchClicked)  //Search operation
                                        Application.DoEvents();
                                }
                            }

                            // After an ID 16 record's elements, the compartment summary goes in
                            // the extra-info cell of rowIndex, which is the last row this record
                            // added, or row 0 when it added none.
                            if (Members.IsMultiTempDownload && Members.IsSyncCompartmentInfo && fld.ID == "16")
                            {
                                if (Document.CData.DCXFileFormat == Document.Enumerations.DCXFormatType.Renritia)
                                {
                                    DataGridViewTextBoxCell eventCompCell = new DataGridViewTextBoxCell();
                                    string eventTempComp = "";
                                    string modelType = "";
                                    if (!string.IsNullOrEmpty(tempControls[3]))
                                        modelType = tempControls[3];

                                    // Compartment 1 text is used unless flagged. Compartment 2 is
                                    // used only when the model ends in 2 or 3, and compartment 3
                                    // only when the model ends in 3, shown as "Compartment3:
                                    // Unknown" when not cached. With model text ending in 3,
                                    // compartment 1 cached as "Compartment1: On" and nothing else
                                    // cached, the cell reads "Compartment1: On    Compartment3:
                                    // Unknown".
                                    if (!eventCompModel && tempControls[0] != null)
                                        eventTempComp = tempControls[0] + "    ";

                                    if (!sbcCompModel && tempControls[1] != null && modelType != null)
                                    {
                                        if (modelType.EndsWith("2") || modelType.EndsWith("3"))
                                        {
                                            eventTempComp = eventTempComp + tempControls[1] + "    ";
                                        }
                                    }
                                    if (!vt2CompModel && tempControls[2] != null && modelType != null && modelType.EndsWith("3"))
                                    {
                                        eventTempComp += tempControls[2];
                                    }
                                    else if (!vt2CompModel && tempControls[2] == null && modelType != null)
                                    {
                                        if (modelType.EndsWith("3"))
                                            eventTempComp += "Compartment3: Unknown";
                                    }
                                    //assigning initial values
                                    if (eventTempComp == "")
                                    {
                                        // When nothing was collected, each compartment the model
                                        // has shows "Unknown" unless it is flagged.
                                        if (!eventCompModel)
                                        {
                                            eventTempComp = "Compartment1: Unknown    ";
                                        }
                                        if (!sbcCompModel && modelType != null)
                                        {
                                            if (modelType.EndsWith("2") || modelType.EndsWith("3"))
                                                eventTempComp += "Compartment2: Unknown    ";
                                        }
                                        if (!vt2CompModel && modelType.EndsWith("3"))
                                        {
                                            eventTempComp += "Compartment3: Unknown";
                                        }
                                    }
                                    eventCompCell.Value = string.Join("    ", eventTempComp);
                                    eventCompCell.Style = cellStyleBlue;
                                    dgvTextView.Rows[rowIndex].Cells["dgvExtraInfo"] = eventCompCell;
                                    eventCompModel = false;
                                    sbcCompModel = false;
                                    vt2CompModel = false;
                                    if (!Members.isBtnSearchClicked)  //Search operation
                                        Application.DoEvents();
                                }
                            }
                        }
                    }
                    // The date label uses the actual date of the index, which GetEndDate may have
                    // raised.
                    actDate = Document.CData.ActualDateList[m_CurrentDateIndex];

                    if (Members.DateUnit == Date.DDMMYYYY)
                        tsbCurrentDate.Text = actDate.ToString("dd-MM-yyyy");
                    else
                        tsbCurrentDate.Text = actDate.ToString("MM-dd-yyyy");

                    if (!string.IsNullOrEmpty(Document.CData.FileName))
                    {
                        tsbFilePath.Text = Document.CData.FileName.ToString();
                    }
                    LayoutDateAndPath();
                }

            }
            catch (Exception ex)
            {

                // Failures are logged with a prefix, and rows already added stay in the grid.
                CANLogger.WriteLog("Exception occured while navigating Report " + ex.ToString());
            }

        }

        /// <summary>
        /// Looks up model data at this record's virtual time, as an OLE date, and caches the first
        /// UnitModelNumber found in slot 3 as "UnitModelNumber: value". If none is found, the slot
        /// keeps its old text. The last character of that text later decides whether compartments 2
        /// and 3 apply.
        /// </summary>
        private void GetModelInfo(Document.Field field)
        {
            if ((field.ID == "16" || field.ID == "0" || field.ID == "12" || field.ID == "76") && Document.CData.DCXFileFormat == Document.Enumerations.DCXFormatType.Renritia)
            {
                List<Document.Field> flds;
                Document.CData.GetModelInfoZDX(out flds, Convert.ToDateTime(field.VirtualDateTime).ToOADate());
                if (flds != null && flds.Count > 0 && flds[0].Element != null)
                {
                    foreach (var obj in flds[0].Element)
                    {
                        if (obj.Name == "UnitModelNumber")
                        {
                            tempControls[3] = string.Format("UnitModelNumber: {0}", obj.Value.Trim());
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads compartment entries at this record's time. Every TempComp1, TempComp2 or TempComp3
        /// element overwrites slot 0, 1 or 2, so the last entry in the list wins. A ref flag turns
        /// true only when that entry's VirtualDateTime string equals the record's exactly.
        /// </summary>
        private void GetCompartmentInfo(Document.Field field, ref bool tempControl1Present, ref bool tempControl2Present, ref bool tempControl3Present)
        {
            if (field.ID == "16" && Document.CData.DCXFileFormat == Document.Enumerations.DCXFormatType.Renritia)
            {
                List<Document.Field> flds;
                Document.CData.GetCompartmentInfoZDX(out flds, Convert.ToDateTime(field.VirtualDateTime).ToOADate());
                if (flds != null && flds.Count > 0)
                {
                    for (int f = 0; f < flds.Count; f++)
                    {
                        Document.Field fld = flds[f];

                        if (fld != null)
                        {
                            foreach (var obj in fld.Element)
                            {
                                if (obj.Name == "TempComp1")
                                {
                                    if (field.VirtualDateTime == fld.VirtualDateTime)
                                    {
                                        tempControl1Present = true;
                                    }
                                    tempControls[0] = string.Format("Compartment1: {0}", obj.Value);
                                }
                                else if (obj.Name == "TempComp2")
                                {
                                    if (field.VirtualDateTime == fld.VirtualDateTime)
                                    {
                                        tempControl2Present = true;
                                    }
                                    tempControls[1] = string.Format("Compartment2: {0}", obj.Value);
                                }
                                else if (obj.Name == "TempComp3")
                                {
                                    if (field.VirtualDateTime == fld.VirtualDateTime)
                                    {
                                        tempControl3Present = true;
                                    }
                                    tempControls[2] = string.Format("Compartment3: {0}", obj.Value);
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads setpoint entries at the record's time and fills tempSetpoints from each
        /// CompartmentNSetPointTemp element. Without decimals, the value is converted when it is
        /// stored in °C and Fahrenheit is chosen, then rounded to a whole number. With decimals, it
        /// is rounded to one place as stored. The unit label follows the chosen temperature unit.
        /// </summary>
        private void SyncSetPoints(Document.Field field, bool isDecimalDisplayed)
        {
            if (Members.IsSyncSetpoints)
            {
                if (Document.CData.DCXFileFormat == Document.Enumerations.DCXFormatType.Renritia)
                {
                    if ((field.ID == "254") || (field.ID == "0") || (field.ID == "76") || (field.ID == "5"))
                    {
                        List<Document.Field> flds;
                        Document.CData.GetSetpointInfoZDX(out flds, Convert.ToDateTime(field.VirtualDateTime).ToOADate());
                        if (flds != null && flds.Count > 0)
                        {
                            string temperatureUnit = Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT ? "°F" : "°C";
                            for (int f = 0; f < flds.Count; f++)
                            {
                                Document.Field fld = flds[f];

                                if (fld != null)
                                {
                                    foreach (var obj in fld.Element)
                                    {
                                        string scaledValue = "";
                                        if (!isDecimalDisplayed)
                                        {
                                            double value = 0;
                                            // When parsing fails the value stays 0, so that
                                            // setpoint reads 0.
                                            if (double.TryParse(obj.Value, NumberStyles.Number, Utilities.culture, out value))
                                                value = Convert.ToDouble(obj.Value, Utilities.culture);
                                            if (obj.Unit == "°C")
                                            {
                                                if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
                                                    value = Document.CData.ConvertTemperature(value);
                                            }
                                            // Math.Round uses banker's rounding by default: 2.5
                                            // gives 2 and 3.5 gives 4.
                                            double newValue = Math.Round(value);
                                            scaledValue = string.Format(Utilities.culture, "{0:0}", newValue);
                                        }
                                        else
                                        {
                                            double value = 0;
                                            if (double.TryParse(obj.Value, NumberStyles.Number, Utilities.culture, out value))
                                                value = Convert.ToDouble(obj.Value, Utilities.culture);
                                            double newValue1 = Math.Round(value, 1);
                                            scaledValue = string.Format(Utilities.culture, "{0}", newValue1);
                                        }

                                        if (obj.Name == "Compartment1SetPointTemp")
                                        {
                                            tempSetpoints[0] = String.Format("Setpoint1: {0} {1}", scaledValue, temperatureUnit);
                                        }
                                        else if (obj.Name == "Compartment2SetPointTemp")
                                        {
                                            tempSetpoints[1] = String.Format("Setpoint2: {0} {1}", scaledValue, temperatureUnit);
                                        }
                                        else if (obj.Name == "Compartment3SetPointTemp")
                                        {
                                            tempSetpoints[2] = String.Format("Setpoint3: {0} {1}", scaledValue, temperatureUnit);
                                        }
                                    }

                                }
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Under Mono a tool strip text box keeps the width it had before its text was set: the
        /// strip is laid out again, and each box takes the width of its text.
        /// </summary>
        private void LayoutDateAndPath()
        {
            toolStrip1.PerformLayout();
            tsbCurrentDate.Size = tsbCurrentDate.Size;
            tsbFilePath.Size = tsbFilePath.Size;
        }

        /// <summary>
        /// Fills the grid for the sensors view: every element the sensor filter shows becomes its
        /// own row with the time, and its value feeds PrepareSensorsList.
        /// </summary>
        private void LoadSensorsData()
        {

            // Any exception is swallowed, leaving the rows added so far.
            try
            {
                List<Document.Field> flds;
                Document.DateFilter df = new Document.DateFilter();

                df.SetDateFilter(m_CurrentDate, GetEndDate(), DateFilterType.DateRange);

                // Only sensor records come back for the day's range.
                int count = Document.CData.GetSensorDataByDate(out flds, df);


                dgvTextView.Rows.Clear();

                string line;
                DateTime actDate;

                {
                    Document.Field fld;
                    for (int i = 0; i < count; i++)
                    {

                        int rowIndex;
                        bool showSecs = true;
                        fld = flds[i];

                        bool isParamADependent = Document.CData.FindField(fld.ID);

                        if (fld.Element != null)
                        {
                            foreach (var obj in fld.GetFieldElements())
                            {
                                Document.FieldElement fe = (Document.FieldElement)obj;

                                // "Not Installed" values are skipped for IDs 33 and 0 and, in any
                                // record, for the listed option names.
                                if ((fld.ID == "33" || fld.ID == "0" || (fe.Name == "Arinc") || (fe.Name == "SmartSet") || (fe.Name == "HighAmbient") || (fe.Name == "DataTrakAdvanced")) && fe.Value == "Not Installed")
                                    continue;
                                // Visibility comes from the sensor filter alone; Enable is not
                                // consulted here.
                                if (Document.SensorFilter.GetSensorVisibility(fe.Name))
                                {
                                    // showSecs is reset for each element, so every row in this
                                    // view carries its time.
                                    showSecs = true;
                                    line = Document.CData.GetTextForElement(fe, fld, isParamADependent, false);
                                    if (!string.IsNullOrEmpty(line))
                                    {
                                        string date = "     ";
                                        rowIndex = dgvTextView.Rows.Add();
                                        if (showSecs)
                                        {

                                            // The value mapping matches the combined view:
                                            // out-of-range text becomes ±1024, °C and psi are
                                            // converted, and the value is 0 when parsing fails.
                                            double value = 0;
                                            if (fe.Value == "Out of Range High")
                                                value = 1024d;
                                            else if (fe.Value == "Out of Range Low")
                                                value = -1024d;
                                            else
                                            {
                                                if (double.TryParse(fe.Value, NumberStyles.Number, Utilities.culture, out value))
                                                    value = Convert.ToDouble(fe.Value, Utilities.culture);
                                                if (fe.Unit == "°C")
                                                {
                                                    if (Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
                                                        value = Document.CData.ConvertTemperature(value);
                                                }
                                                else if (fe.Unit == "psi" && (Members.PressureUnit != Pressure.PSIG))
                                                    value = Document.CData.ConvertPressure(value);
                                            }
                                            Document.CData.PrepareSensorsList(fe.Name, DateTime.Parse(fld.VirtualDateTime), value);

                                            actDate = DateTime.Parse(fld.ActualDateTime);
                                            if (Utilities.gliDisplayInSecs == 1)
                                                date = actDate.ToString("HH:mm:ss") + date;
                                            else
                                                date = actDate.ToString("HH:mm") + date;
                                            showSecs = false;

                                        }
                                        else
                                        {
                                            if (Utilities.gliDisplayInSecs == 1)
                                                date += "   ";
                                            date += "     ";
                                        }
                                        // Tag ends up as the Field assigned below, which is what
                                        // every reader of Tag expects.
                                        dgvTextView.Rows[rowIndex].Tag = fld.ActualDateTime;
                                        DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                                        cell.Value = date + line;
                                        cell.Style = cellStyle;
                                        dgvTextView.Rows[rowIndex].Tag = fld;
                                        dgvTextView.Rows[rowIndex].Cells["dgvTextViewValue"] = cell;
                                        if (!Members.isBtnSearchClicked)  //Search operation
                                            Application.DoEvents();
                                    }
                                }
                            }
                        }
                    }
                }
                actDate = Document.CData.ActualDateList[m_CurrentDateIndex];

                if (Members.DateUnit == Date.DDMMYYYY)
                    tsbCurrentDate.Text = actDate.ToString("dd-MM-yyyy");
                else
                    tsbCurrentDate.Text = actDate.ToString("MM-dd-yyyy");

                if (!string.IsNullOrEmpty(Document.CData.FileName))
                {
                    tsbFilePath.Text = Document.CData.FileName.ToString();
                }
                LayoutDateAndPath();

            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Fills the grid for the events view. When compartment sync is on, ID 16 records also get
        /// the compartment summary in the extra-info column.
        /// </summary>
        private void LoadEventsData()
        {
            try
            {
                List<Document.Field> flds;
                Document.DateFilter df = new Document.DateFilter();

                df.SetDateFilter(m_CurrentDate, GetEndDate(), DateFilterType.DateRange);

                int count = 0;
                // DCX files use the query that also returns ID 70 records.
                if (Utilities.glblnIsDCXFile)
                {
                    count = Document.CData.GetEventsDataByDateAlongWithEventID70(out flds, df);
                }
                else
                {
                    count = Document.CData.GetEventsDataByDate(out flds, df);
                }

                dgvTextView.Rows.Clear();

                string line;
                DateTime actDate;

                {
                    Document.Field fld;
                    for (int i = 0; i < count; i++)
                    {

                        int rowIndex = 0;
                        bool showSecs = true;
                        fld = flds[i];

                        if (fld.Element != null)
                        {
                            // Records with no ID always show; others follow the event filter, and
                            // Convert.ToInt32 expects a numeric ID.
                            if (fld.ID == null || fld.ID == "" || Document.EventFilter.GetEventVisibility(Convert.ToInt32(fld.ID)))
                            {
                                bool eventCompModel = false;
                                bool sbcCompModel = false;
                                bool vt2CompModel = false;
                                // Here the caches refresh only when compartment sync is on and no
                                // search is running; this view does not read setpoints.
                                if (!Members.isBtnSearchClicked && Members.IsSyncCompartmentInfo)  //Search operation
                                {

                                    if ((fld.ID == "16" || fld.ID == "0" || fld.ID == "12" || fld.ID == "76") && Document.CData.DCXFileFormat == Document.Enumerations.DCXFormatType.Renritia)
                                    {
                                        GetModelInfo(fld);
                                    }

                                    if (fld.ID == "16")
                                    {
                                        if (Document.CData.DCXFileFormat == Document.Enumerations.DCXFormatType.Renritia)
                                            GetCompartmentInfo(fld, ref eventCompModel, ref sbcCompModel, ref vt2CompModel);
                                    }
                                }

                                bool isParamADependent = Document.CData.FindField(fld.ID);
                                foreach (var obj in fld.GetFieldElements())
                                {
                                    Document.FieldElement fe = (Document.FieldElement)obj;

                                    // Same "Not Installed" rule as the sensors view.
                                    if ((fld.ID == "33" || fld.ID == "0" || (fe.Name == "Arinc") || (fe.Name == "SmartSet") || (fe.Name == "HighAmbient") || (fe.Name == "DataTrakAdvanced")) && fe.Value == "Not Installed")
                                        continue;
                                    // Only enabled elements render, and the time goes on the first
                                    // row of each record.
                                    if (fe.Enable)
                                    {
                                        line = Document.CData.GetTextForElement(fe, fld, isParamADependent, false);
                                        if (!string.IsNullOrEmpty(line))
                                        {
                                            string date = "     ";
                                            rowIndex = dgvTextView.Rows.Add();
                                            if (showSecs)
                                            {
                                                actDate = DateTime.Parse(fld.ActualDateTime);
                                                if (Utilities.gliDisplayInSecs == 1)
                                                    date = actDate.ToString("HH:mm:ss") + date;
                                                else
                                                    date = actDate.ToString("HH:mm") + date;
                                                showSecs = false;
                                            }
                                            else
                                            {
                                                if (Utilities.gliDisplayInSecs == 1)
                                                    date += "   ";
                                                date += "     ";
                                            }
                                            dgvTextView.Rows[rowIndex].Tag = fld.ActualDateTime;
                                            DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                                            cell.Value = date + line;
                                            cell.Style = cellStyle;
                                            dgvTextView.Rows[rowIndex].Tag = fld;
                                            dgvTextView.Rows[rowIndex].Cells["dgvTextViewValue"] = cell;
                                        }
                                        // DoEvents runs after each enabled element, even one that
                                        // produced no row, unless a search is running.
                                        if (!Members.isBtnSearchClicked)  //Search operation
                                            Application.DoEvents();
                                    }
                                }

                                // Same compartment summary as the combined view, placed on the
                                // record's last row, or row 0 when none was added.
                                if (Members.IsMultiTempDownload && Members.IsSyncCompartmentInfo && fld.ID == "16")
                                {
                                    if (Document.CData.DCXFileFormat == Document.Enumerations.DCXFormatType.Renritia)
                                    {
                                        DataGridViewTextBoxCell eventCompCell = new DataGridViewTextBoxCell();
                                        string eventTempComp = "";
                                        string modelType = "";
                                        if (!string.IsNullOrEmpty(tempControls[3]))
                                            modelType = tempControls[3];

                                        if (!eventCompModel && tempControls[0] != null)
                                            eventTempComp = tempControls[0] + "    ";

                                        if (!sbcCompModel && tempControls[1] != null && modelType != null)
                                        {
                                            if (modelType.EndsWith("2") || modelType.EndsWith("3"))
                                            {
                                                eventTempComp = eventTempComp + tempControls[1] + "    ";
                                            }

                                        }
                                        if (!vt2CompModel && tempControls[2] != null && modelType != null && modelType.EndsWith("3"))
                                        {
                                            eventTempComp += tempControls[2];
                                        }
                                        else if (!vt2CompModel && tempControls[2] == null && modelType != null)
                                        {
                                            if (modelType.EndsWith("3"))
                                                eventTempComp += "Compartment3: Unknown";
                                        }

                                        //assigning initial values
                                        if (eventTempComp == "")
                                        {
                                            if (!eventCompModel)
                                            {
                                                eventTempComp = "Compartment1: Unknown    ";
                                            }
                                            if (!sbcCompModel && modelType != null)
                                            {
                                                if (modelType.EndsWith("2") || modelType.EndsWith("3"))
                                                    eventTempComp += "Compartment2: Unknown    ";
                                            }
                                            if (!vt2CompModel && modelType.EndsWith("3"))
                                            {
                                                eventTempComp += "Compartment3: Unknown";
                                            }
                                        }

                                        eventCompCell.Value = string.Join("    ", eventTempComp);
                                        eventCompCell.Style = cellStyleBlue;
                                        dgvTextView.Rows[rowIndex].Cells["dgvExtraInfo"] = eventCompCell;
                                        eventCompModel = false;
                                        sbcCompModel = false;
                                        vt2CompModel = false;
                                        if (!Members.isBtnSearchClicked)  //Search operation
                                            Application.DoEvents();
                                    }
                                }
                            }
                        }
                    }
                }
                actDate = Document.CData.ActualDateList[m_CurrentDateIndex];

                if (Members.DateUnit == Date.DDMMYYYY)
                    tsbCurrentDate.Text = actDate.ToString("dd-MM-yyyy");
                else
                    tsbCurrentDate.Text = actDate.ToString("MM-dd-yyyy");

                if (!string.IsNullOrEmpty(Document.CData.FileName))
                {
                    tsbFilePath.Text = Document.CData.FileName.ToString();
                }
                LayoutDateAndPath();

            }
            catch (Exception)
            {
            }

        }
        #endregion Load data using filter

        #region UpdateNBForDateThread
        /// <summary>
        /// Marshals to the UI thread when needed, then refreshes the navigation buttons.
        /// </summary>
        public void UpdateNBForDateThread()
        {
            if (this.InvokeRequired)
                this.Invoke(new UpdateUIHandler(UpdateNBForDateThread));
            else
                UpdateNavigateButtonsForDate(m_CurrentDate);
        }
        #endregion UpdateNBForDateThread

        #region UpdateNavigateButtonsForDate
        /// <summary>
        /// This function will enable the navigation buttons and set their tool tips for the current date
        /// </summary>
        private void UpdateNavigateButtonsForDate(DateTime Date)
        {
            int fromdateindex;
            int todateindex;
            DateTime actualDate = new DateTime();
            // Unfiltered: all four buttons start enabled and are disabled at the ends of the list.
            // The previous-day and next-day tool tips name the neighbouring actual dates with a
            // two-digit year.
            if (Document.CData.DateFilter.DateFilterType == Renritia.Document.Enumerations.DateFilterType.AllDate)
            {
                tsbRight.Enabled = true;
                tsbEndDate.Enabled = true;
                tsbLeft.Enabled = true;
                tsbStartDate.Enabled = true;

                int curindex = m_CurrentDateIndex;

                if ((curindex - 1) < 0)
                {
                    tsbLeft.Enabled = false;
                    tsbStartDate.Enabled = false;
                    tsbLeft.ToolTipText = "";
                }
                else
                {
                    if (Members.DateUnit == Renritia.Common.Enumerations.Date.DDMMYYYY)
                        tsbLeft.ToolTipText = ControlResource.Reports_TextView_TsbPrevDay + Document.CData.ActualDateList[curindex - 1].ToString("dd-MM-yy");
                    else
                        tsbLeft.ToolTipText = ControlResource.Reports_TextView_TsbPrevDay + Document.CData.ActualDateList[curindex - 1].ToString("MM-dd-yy");

                }

                // The next-day test uses ActualDateList.Count, while the end-button test below
                // uses VirtDateList.Count.
                if ((curindex + 1) >= Document.CData.ActualDateList.Count)
                {
                    tsbRight.Enabled = false;
                    tsbEndDate.Enabled = false;
                    tsbRight.ToolTipText = "";
                }
                else
                {
                    if (Members.DateUnit == Renritia.Common.Enumerations.Date.DDMMYYYY)
                        tsbRight.ToolTipText = ControlResource.Reports_TextView_TsbNextDay + Document.CData.ActualDateList[curindex + 1].ToString("dd-MM-yy");
                    else
                        tsbRight.ToolTipText = ControlResource.Reports_TextView_TsbNextDay + Document.CData.ActualDateList[curindex + 1].ToString("MM-dd-yy");

                }

                // At the first index the start button is turned off. At the last index the end
                // button is turned off, which the test above has already done.
                if (m_CurrentDateIndex == 0)
                {
                    tsbStartDate.Enabled = false;
                }
                else if (m_CurrentDateIndex == Document.CData.VirtDateList.Count - 1)
                {
                    tsbEndDate.Enabled = false;
                }

                // The start and end tool tips show the filter's From and To dates converted by
                // GetActualDateForGraph. They are left as they were when those dates are unset
                // (MinValue).
                DateTime frmdate = default(DateTime);
                DateTime todate = default(DateTime);
                if (Document.CData.DateFilter.FromDate != DateTime.MinValue)
                {
                    Document.CData.GetActualDateForGraph(Document.CData.DateFilter.FromDate, out frmdate);
                }
                if (Document.CData.DateFilter.ToDate != DateTime.MinValue)
                {
                    Document.CData.GetActualDateForGraph(Document.CData.DateFilter.ToDate, out todate);
                }

                if (Members.DateUnit == Renritia.Common.Enumerations.Date.DDMMYYYY)
                {
                    if (frmdate != DateTime.MinValue) tsbStartDate.ToolTipText = ControlResource.Reports_TextView_TsbStartDate + frmdate.ToString("dd-MM-yy");
                }
                else
                {
                    if (frmdate != DateTime.MinValue) tsbStartDate.ToolTipText = ControlResource.Reports_TextView_TsbStartDate + frmdate.ToString("MM-dd-yy");
                }

                if (Members.DateUnit == Renritia.Common.Enumerations.Date.DDMMYYYY)
                {
                    if (todate != DateTime.MinValue) tsbEndDate.ToolTipText = ControlResource.Reports_TextView_TsbEndDate + todate.ToString("dd-MM-yy");
                }
                else
                {
                    if (todate != DateTime.MinValue) tsbEndDate.ToolTipText = ControlResource.Reports_TextView_TsbEndDate + todate.ToString("MM-dd-yy");
                }
            }
            else
            {

                // Filtered: every button starts disabled with empty previous-day and next-day
                // tips. A button is enabled only when its target index lies within the filter's
                // From and To indexes.
                tsbRight.Enabled = false;
                tsbEndDate.Enabled = false;
                tsbLeft.Enabled = false;
                tsbStartDate.Enabled = false;
                tsbLeft.ToolTipText = "";
                tsbRight.ToolTipText = "";

                fromdateindex = Document.CData.GetIndexOfDate(Document.CData.DateFilter.FromDate);
                todateindex = Document.CData.GetIndexOfDate(Document.CData.DateFilter.ToDate);

                DateTime frmdate = default(DateTime);
                DateTime todate = default(DateTime);
                if (Document.CData.DateFilter.FromDate != DateTime.MinValue)
                {
                    Document.CData.GetActualDateForGraph(Document.CData.DateFilter.FromDate, out frmdate);
                }
                if (Document.CData.DateFilter.ToDate != DateTime.MinValue)
                {
                    Document.CData.GetActualDateForGraph(Document.CData.DateFilter.ToDate, out todate);
                }

                // actualDate stays MinValue when there is no previous day in range, and the tip is
                // then cleared below.
                if ((m_CurrentDateIndex - 1) >= fromdateindex)
                {
                    actualDate = Document.CData.ActualDateList[m_CurrentDateIndex - 1];
                    tsbLeft.Enabled = true;
                }
                if (Members.DateUnit == Renritia.Common.Enumerations.Date.DDMMYYYY)
                {
                    tsbLeft.ToolTipText = ControlResource.Reports_TextView_TsbPrevDay + actualDate.ToString("dd-MM-yy");
                    tsbStartDate.ToolTipText = ControlResource.Reports_TextView_TsbStartDate + frmdate.ToString("dd-MM-yy");
                }
                else
                {
                    tsbLeft.ToolTipText = ControlResource.Reports_TextView_TsbPrevDay + actualDate.ToString("MM-dd-yy");
                    tsbStartDate.ToolTipText = ControlResource.Reports_TextView_TsbStartDate + frmdate.ToString("MM-dd-yy");
                }

                if (actualDate == DateTime.MinValue)
                {
                    tsbLeft.ToolTipText = "";
                }
                // Reset before the next-day side, so a previous-day date is not shown there.
                actualDate = default(DateTime);
                if ((m_CurrentDateIndex + 1) <= todateindex)
                {
                    actualDate = Document.CData.ActualDateList[m_CurrentDateIndex + 1];
                    tsbRight.Enabled = true;
                }
                if (Members.DateUnit == Renritia.Common.Enumerations.Date.DDMMYYYY)
                {
                    tsbEndDate.ToolTipText = ControlResource.Reports_TextView_TsbEndDate + todate.ToString("dd-MM-yy");
                    tsbRight.ToolTipText = ControlResource.Reports_TextView_TsbNextDay + actualDate.ToString("dd-MM-yy");
                }
                else
                {
                    tsbEndDate.ToolTipText = ControlResource.Reports_TextView_TsbEndDate + todate.ToString("MM-dd-yy");
                    tsbRight.ToolTipText = ControlResource.Reports_TextView_TsbNextDay + actualDate.ToString("MM-dd-yy");
                }
                if (actualDate == DateTime.MinValue)
                {
                    tsbRight.ToolTipText = "";
                }

                // Start and end are enabled only when the shown day is not already the filter's
                // first or last day.
                if (m_CurrentDateIndex > fromdateindex)
                    tsbStartDate.Enabled = true;
                if (m_CurrentDateIndex < todateindex)
                    tsbEndDate.Enabled = true;

            }

        }
        #endregion UpdateNavigateButtonsForDate

        #region SelectionChanged
        /// <summary>
        /// Marks this report, by its Tag, as the one clicked and focused, then handles the new
        /// current row.
        /// </summary>
        private void dgvTextView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            MainForm.isReportClick = true;
            MainForm.FocusedReport = this.Tag.ToString();
            SelectionChanged();
            
        }
             

        /// <summary>
        /// Clicks on the form outside the grid also mark this report as focused.
        /// </summary>
        private void Reports_TextView_Click(object sender, EventArgs e)
        {
            MainForm.isReportClick = true;
            MainForm.FocusedReport = this.Tag.ToString();
        }

        /// <summary>
        /// Turns the current row into the stored highlight. Its Field becomes SelectedFiled and its
        /// virtual time becomes configDateTime, and with sync scrolling on, the OLE date goes to
        /// MainForm.UpdateScroll.
        /// </summary>
        private void SelectionChanged()
        {
            if (dgvTextView.CurrentRow != null && dgvTextView.Rows.Count >0)
            {
                // Only if the current row is changed, move highlight position. Need to do this whenever from graph view
                // a record has to be displayed in text view.
                highlightedRowIndex = dgvTextView.CurrentRow.Index;
                // Rows without a Field tag give no highlight time.
                if (dgvTextView.Rows[highlightedRowIndex].Tag == null)
                    return;
                SelectedFiled = dgvTextView.Rows[highlightedRowIndex].Tag as Document.Field;

                DateTime tempHighlightDate = DateTime.Parse(SelectedFiled.VirtualDateTime);
                configDateTime = tempHighlightDate;
                configDateSet = true;
                if (UIManager.SynchronizedScroll)
                {
                    Double date = GetHighLightPosition();
                    // Recording the sent value lets SyncScrollWithThread ignore the same value if
                    // it comes back.
                    currentScroll = date;
                    mainForm.UpdateScroll(date, (this.Tag.ToString()));
                }
                
            }
        }
        #endregion SelectionChanged

        #region Date Navigation Button Click

        // Move to the previoous date if left navigation button is clicked
        private void tsbLeft_Click(object sender, EventArgs e)
        {
            // A click during a load is ignored.
            if (isbusy == true)
                return;
            isbusy = true;
            // The compartment cache is cleared before moving back, so the earlier day rebuilds it
            // from its own records; moving forward keeps the cache.
            tempControls = new string[4];
            ActivateCurrentWindow();

            // At the first index nothing moves.
            if (m_CurrentDateIndex > 0)
            {
                m_CurrentDateIndex = m_CurrentDateIndex - 1;
                m_CurrentDate = Document.CData.VirtDateList[m_CurrentDateIndex];
                // The reload does not sync on its own; the position is reported just after it when
                // sync scrolling is on.
                PopulateDataForSynScroll();
                if (UIManager.SynchronizedScroll)
                {
                    Double date = GetHighLightPosition();
                    mainForm.UpdateScroll(date, (this.Tag.ToString()));
                }
                // With the flag cleared and no highlight after the reload, GetHighLightPosition
                // stores the first row's time and sets configDateSet again. Its return value is
                // not needed here.
                configDateSet = false;
                GetHighLightPosition();
                isbusy = false;
            }
        }

        // Move to the next date if right navigation button is clicked
        private void tsbRight_Click(object sender, EventArgs e)
        {
            if (isbusy == true)
                return;
            isbusy = true;
            ActivateCurrentWindow();
            // Moves only while a next virtual day exists.
            if ((m_CurrentDateIndex + 1) < Document.CData.VirtDateList.Count)
            {
                m_CurrentDateIndex = m_CurrentDateIndex + 1;
                m_CurrentDate = Document.CData.VirtDateList[m_CurrentDateIndex];
                PopulateDataForSynScroll();
                if (UIManager.SynchronizedScroll)
                {
                    Double date = GetHighLightPosition();
                    mainForm.UpdateScroll(date, (this.Tag.ToString()));
                }
                configDateSet = false;
                GetHighLightPosition();
                isbusy = false;

            }
        }

        private void tsbStartDate_Click(object sender, EventArgs e)
        {
            if (isbusy == true)
                return;
            isbusy = true;
            tempControls = new string[4];
            ActivateCurrentWindow();
            // The first day is index 0, or the filter's From index when a filter applies.
            if (Document.CData.DateFilter.DateFilterType == Renritia.Document.Enumerations.DateFilterType.AllDate)
            {
                m_CurrentDateIndex = 0;
            }
            else
            {
                m_CurrentDateIndex = Document.CData.GetIndexOfDate(Document.CData.DateFilter.FromDate);
            }
            m_CurrentDate = Document.CData.VirtDateList[m_CurrentDateIndex];
            PopulateDataForSynScroll();
            if (UIManager.SynchronizedScroll)
            {
                Double date = GetHighLightPosition();
                mainForm.UpdateScroll(date, (this.Tag.ToString()));
            }
            configDateSet = false;
            GetHighLightPosition();
            isbusy = false;

        }

        private void tsbEndDate_Click(object sender, EventArgs e)
        {
            if (isbusy == true)
                return;
            isbusy = true;
            ActivateCurrentWindow();
            // The last day is the last virtual index, or the filter's To index.
            if (Document.CData.DateFilter.DateFilterType == Renritia.Document.Enumerations.DateFilterType.AllDate)
                m_CurrentDateIndex = Document.CData.VirtDateList.Count - 1;
            else
                m_CurrentDateIndex = Document.CData.GetIndexOfDate(Document.CData.DateFilter.ToDate);
            m_CurrentDate = Document.CData.VirtDateList[m_CurrentDateIndex];
            PopulateDataForSynScroll();
            if (UIManager.SynchronizedScroll)
            {
                Double date = GetHighLightPosition();
                mainForm.UpdateScroll(date, (this.Tag.ToString()));
            }
            configDateSet = false;
            GetHighLightPosition();
            isbusy = false;
        }
        #endregion Date Navigation Button Click

        #region Get ConfigurationDate and time
        /// <summary>
        /// Gives the time for configuration lookups: the document EndDate for an empty grid, the
        /// stored highlight time when set, and otherwise the first row's virtual time. elementText
        /// receives the first cell of the selected row, or stays empty.
        /// </summary>
        public DateTime GetConfigDateTime(out string elementText)
        {
            elementText = "";
            DateTime date = default(DateTime);
            if (dgvTextView.RowCount == 0)
            {
                date = Document.CData.EndDate;
            }
            else if (configDateSet)
            {
                date = configDateTime;
            }
            else
            {
                date = DateTime.Parse((dgvTextView.Rows[0].Tag as Document.Field).VirtualDateTime);
            }
            if (dgvTextView.SelectedRows.Count > 0)
                elementText = dgvTextView.SelectedRows[0].Cells[0].Value.ToString();
            return date;
        }
        #endregion Get ConfigurationDate and time

        #region GetInitialInformation
        /// <summary>
        /// Writes the file-information block at the top of a text or PDF export. It holds the file
        /// name, trailer id, model and serial number, then extraction time, download path and the
        /// two version lines, each only when found.
        /// </summary>
        private void GetInitialInformation(StreamWriter sw, Boolean ExportEntireFile)
        {
            List<Document.Field> flds;
            List<Document.Field> flds1;
            // Without an entire-file export, file info is read at 23:59:00 of the shown day. The
            // test uses mainForm.ExportEntireFile, not the parameter.
            DateTime entiredatetime = new DateTime(m_CurrentDate.Year, m_CurrentDate.Month, m_CurrentDate.Day, 23, 59, 0);
            if (mainForm.ExportEntireFile)
            {
                Document.CData.GetFileInfo(out flds, Document.CData.EndDate.ToOADate());
            }
            else
            {
                Document.CData.GetFileInfo(out flds, entiredatetime.ToOADate());
            }
            Document.CData.GetExtractionInfo(out flds1, Document.CData.EndDate.ToOADate());

            // Keeps the first field found for each element name. The first loop collects at most
            // the three file-info names and the second adds up to six extraction names, so the
            // second loop's stop at 9 is reached only when all three file-info names were found.
            Dictionary<string, Document.Field> fldDictionary = new Dictionary<string, Document.Field>();

            foreach (Document.Field field in flds)
            {
                if (fldDictionary.Count == 3)
                    break;
                foreach (Document.FieldElement element in field.Element)
                {
                    if (fldDictionary.Count == 3)
                        break;
                    if (element.Name == "UnitModelNumber" || element.Name == "TruckTrailerId" || element.Name == "UnitSerialNumber")
                    {
                        if (!fldDictionary.ContainsKey(element.Name))
                            fldDictionary.Add(element.Name, field);
                    }
                }
            }

            foreach (Document.Field field in flds1)
            {
                if (fldDictionary.Count == 9)
                    break;
                foreach (Document.FieldElement element in field.Element)
                {
                    if (fldDictionary.Count == 9)
                        break;
                    if (element.Name == "DatamanVersion" || element.Name == "RecorderVersion" || element.Name == "Extraction Time" ||
                        element.Name == "DownloadType" || element.Name == "DownloadPath" || element.Name == "Signature")
                    {
                        if (!fldDictionary.ContainsKey(element.Name))
                            fldDictionary.Add(element.Name, field);
                    }
                }

            }
            string trailerId = string.Empty;
            string modelNo = string.Empty;
            string serialNo = string.Empty;
            // Labels and values are split at ':'. temp[1] needs a colon in the text, and anything
            // after a second colon is dropped.
            char[] Seperator = new char[] { ':' };

            if (isExportingtoPDF)
            {
                // The PDF line uses forward slashes in the file name.
                pdfExport.WriteLineToPDF("File Name:           " + Renritia.Document.CData.FileName.Replace("\\","/"));
                if (fldDictionary.ContainsKey("TruckTrailerId"))
                {
                    string[] temp = Renritia.Document.CData.GetTextForElement("TruckTrailerId", fldDictionary["TruckTrailerId"]).ToString().Trim().Split(Seperator);
                    // " Entered" is removed from the label and the spaces around the colon are
                    // trimmed, so "Label Entered : value" becomes "Label:value".
                    string temp1 = string.Format("{0}:{1}", temp[0].Trim().Replace(" Entered", ""), temp[1].Trim());
                    pdfExport.WriteLineToPDF(temp1);
                }

                if (fldDictionary.ContainsKey("UnitModelNumber"))
                {
                    string[] temp = Renritia.Document.CData.GetTextForElement("UnitModelNumber", fldDictionary["UnitModelNumber"]).ToString().Trim().Split(Seperator);
                    string temp1 = string.Format("{0}:{1}", temp[0].Trim().Replace(" Changed", ""), temp[1].Trim());
                    pdfExport.WriteLineToPDF(temp1);
                }

                if (fldDictionary.ContainsKey("UnitSerialNumber"))
                {
                    string[] temp = Renritia.Document.CData.GetTextForElement("UnitSerialNumber", fldDictionary["UnitSerialNumber"]).ToString().Trim().Split(Seperator);
                    string temp1 = string.Format("{0}:{1}", temp[0].Trim(), temp[1].Trim());
                    pdfExport.WriteLineToPDF(temp1);
                }


                if (fldDictionary.ContainsKey("Extraction Time"))
                {
                    pdfExport.WriteLineToPDF(Renritia.Document.CData.GetTextForElement("Extraction Time", fldDictionary["Extraction Time"]));
                }

                if (fldDictionary.ContainsKey("DownloadPath"))
                {
                    pdfExport.WriteLineToPDF(Renritia.Document.CData.GetTextForElement("DownloadPath", fldDictionary["DownloadPath"]));
                }

                if (fldDictionary.ContainsKey("RecorderVersion"))
                {
                    pdfExport.WriteLineToPDF(Renritia.Document.CData.GetTextForElement("RecorderVersion", fldDictionary["RecorderVersion"]));
                }

                if (fldDictionary.ContainsKey("DatamanVersion"))
                {
                    pdfExport.WriteLineToPDF(Renritia.Document.CData.GetTextForElement("DatamanVersion", fldDictionary["DatamanVersion"]));

                }
            }
            else
            {
                sw.WriteLine("File Name:                              " + Renritia.Document.CData.FileName);
                if (fldDictionary.ContainsKey("TruckTrailerId"))
                {
                    string[] temp = Renritia.Document.CData.GetTextForElement("TruckTrailerId", fldDictionary["TruckTrailerId"]).ToString().Trim().Split(Seperator);
                    string temp1 = string.Format("{0}:{1}", temp[0].Trim().Replace(" Entered", ""), temp[1].Trim());
                    // The text file pads each line through AddBlankSpacetoParamText with a width
                    // per line; the PDF lines are not padded.
                    trailerId = Renritia.Document.CData.AddBlankSpacetoParamText(temp1, 43);
                    sw.WriteLine(trailerId);
                }

                if (fldDictionary.ContainsKey("UnitModelNumber"))
                {
                    string[] temp = Renritia.Document.CData.GetTextForElement("UnitModelNumber", fldDictionary["UnitModelNumber"]).ToString().Trim().Split(Seperator);
                    string temp1 = string.Format("{0}:{1}", temp[0].Trim().Replace(" Changed", ""), temp[1].Trim());
                    modelNo = Renritia.Document.CData.AddBlankSpacetoParamText(temp1, 34);
                    sw.WriteLine(modelNo);
                }

                if (fldDictionary.ContainsKey("UnitSerialNumber"))
                {
                    string[] temp = Renritia.Document.CData.GetTextForElement("UnitSerialNumber", fldDictionary["UnitSerialNumber"]).ToString().Trim().Split(Seperator);
                    string temp1 = string.Format("{0}:{1}", temp[0].Trim(), temp[1].Trim());
                    serialNo = Renritia.Document.CData.AddBlankSpacetoParamText(temp1, 35);
                    sw.WriteLine(serialNo);
                }


                if (fldDictionary.ContainsKey("Extraction Time"))
                {
                    sw.WriteLine(Renritia.Document.CData.GetTextForElement("Extraction Time", fldDictionary["Extraction Time"]));
                }

                if (fldDictionary.ContainsKey("DownloadPath"))
                {
                    sw.WriteLine(Renritia.Document.CData.GetTextForElement("DownloadPath", fldDictionary["DownloadPath"]));
                }

                if (fldDictionary.ContainsKey("RecorderVersion"))
                {
                    sw.WriteLine(Renritia.Document.CData.GetTextForElement("RecorderVersion", fldDictionary["RecorderVersion"]));
                }

                if (fldDictionary.ContainsKey("DatamanVersion"))
                {
                    sw.WriteLine(Renritia.Document.CData.GetTextForElement("DatamanVersion", fldDictionary["DatamanVersion"]));

                }
            }

        }
        #endregion GetInitialInformation

        #region Export records into text files
        /// <summary>
        /// This function will export data to given file, considering whether whole data to be carried forward or not
        /// </summary>
        public void ExportText(String exportFile, string extention, Boolean ExportEntireFile, Boolean printing)
        {
            // Writes the shown report to a file. The extension "xls" (exact match) goes to
            // ExportExcelFile, "pdf" in any case goes to a PDF writer, and anything else goes to a
            // Windows-1252 text file.
            if (extention == "xls")
            {
                ExportExcelFile(exportFile, ExportEntireFile, printing);

            }
            else
            {
                if (extention.ToLower() == "pdf")
                {
                    isExportingtoPDF = true;
                    pdfExport = new Renritia.Common.PDFExport(exportFile, 63u, 8u, 11u);

                }
                else
                {
                    isExportingtoPDF = false;
                }


                DateTime tempStDate = new DateTime();
                DateTime tempEdDate = new DateTime();
                DateTime VirtualSDate = new DateTime();
                DateTime VirtualEDate = new DateTime();

                // Entire file: the range is the filter's From and To dates, or the document's
                // StartDate and EndDate, and both ends are converted to actual dates for the
                // heading. Otherwise only the shown day is exported, and VirtualEDate keeps its
                // default because single-day headings do not use it.
                if (ExportEntireFile)
                {
                    if (Renritia.Document.CData.DateFilter.DateFilterType != Renritia.Document.Enumerations.DateFilterType.AllDate)
                    {
                        tempStDate = Renritia.Document.CData.DateFilter.FromDate;
                        tempEdDate = Renritia.Document.CData.DateFilter.ToDate;
                    }
                    else
                    {
                        tempStDate = Renritia.Document.CData.StartDate;
                        tempEdDate = Renritia.Document.CData.EndDate;
                    }
                    Document.CData.GetActualDate(tempStDate, out VirtualSDate);
                    Document.CData.GetActualDate(tempEdDate, out VirtualEDate);
                }
                else
                {
                    tempStDate = m_CurrentDate;
                    tempEdDate = GetEndDate();
                    Document.CData.GetActualDate(tempStDate, out VirtualSDate);
                }
                // Day and month have no leading zeros here: day 5 of month 3 gives "5-3-" followed
                // by the year. Both fields start the print header from this day.
                if (Members.DateUnit == Date.DDMMYYYY)
                    prevActualDate = startActualDate = VirtualSDate.Day.ToString() + "-" + VirtualSDate.Month.ToString() + "-" + VirtualSDate.Year.ToString();
                else
                    prevActualDate = startActualDate = VirtualSDate.Month.ToString() + "-" + VirtualSDate.Day.ToString() + "-" + VirtualSDate.Year.ToString();
                // Only the text path opens a writer, and it overwrites any existing file.
                StreamWriter strwr = null;

                if (!isExportingtoPDF)
                {
                    strwr = new StreamWriter(exportFile, false, Encoding.GetEncoding("Windows-1252"));
                }

                // When printing, the information block is skipped because PrintFirstPage and
                // PrintPageHeader draw their own.
                if (!printing)
                {
                    GetInitialInformation(strwr, ExportEntireFile);
                }

                List<Document.Field> flds;

                Document.DateFilter df = new Document.DateFilter();
                string line;
                DateTime actDate;
                // Starts at default(DateTime), so the first record always opens a "New Day:"
                // block.
                DateTime prevActDate = new DateTime();

                // All three branches use this same range, in a Document.DateFilter built for this
                // call.
                df.SetDateFilter(tempStDate, tempEdDate, DateFilterType.DateRange);

                if (m_textview == Document.Enumerations.TextViewType.SensorAndEvents)
                {
                    DisplayDateRange("Sensors & Events", strwr, ExportEntireFile, VirtualSDate, VirtualEDate);

                    if (isExportingtoPDF)
                    {
                        pdfExport.WriteLineToPDF("");
                    }
                    else
                    {
                        strwr.WriteLine();
                    }

                    // All fields of the range arrive in one list, across days.
                    int count = Document.CData.GetDataByDate(out flds, df);
                    for (int i = 0; i < count; i++)
                    {
                        bool showSecs = true;
                        Document.Field fld = flds[i];
                        actDate = DateTime.Parse(fld.ActualDateTime);

                        // Each change of actual day writes a blank line, then "New Day:" with two
                        // spaces and the date with slashes, then another blank line.
                        // printDocument_PrintPage finds these lines and takes the date from their
                        // last word.
                        if (prevActDate.Day != actDate.Day || prevActDate.Month != actDate.Month || prevActDate.Year != actDate.Year)
                        {
                            prevActDate = actDate;
                            if (isExportingtoPDF)
                            {
                                pdfExport.WriteLineToPDF("");
                            }
                            else
                            {
                                strwr.WriteLine();
                            }
                            if (Members.DateUnit == Date.DDMMYYYY)
                            {
                                if (isExportingtoPDF)
                                {
                                    pdfExport.WriteLineToPDF("New Day:  " + prevActDate.ToString("dd/MM/yyyy"));
                                }
                                else
                                {
                                    strwr.WriteLine("New Day:  " + prevActDate.ToString("dd/MM/yyyy"));
                                }
                            }
                            else
                            {
                                if (isExportingtoPDF)
                                {
                                    pdfExport.WriteLineToPDF("New Day:  " + prevActDate.ToString("MM/dd/yyyy"));
                                }
                                else
                                {
                                    strwr.WriteLine("New Day:  " + prevActDate.ToString("MM/dd/yyyy"));
                                }
                            }
                            if (isExportingtoPDF)
                            {
                                pdfExport.WriteLineToPDF("");
                            }
                            else
                            {
                                strwr.WriteLine();
                            }

                        }

                        if (fld.Element != null)
                        {
                            // Event filter: IDs other than 70 are filtered by ID whenever the type
                            // is Event, and ID 70 only in DCX files. int.Parse expects a numeric
                            // ID.
                            if (fld.Type == "Event" && fld.ID != "70")
                            {
                                if (!Document.EventFilter.GetEventVisibility(int.Parse(fld.ID)))
                                    continue;
                            }
                            else if (fld.ID == "70" && Utilities.glblnIsDCXFile && !string.IsNullOrEmpty(fld.ID) && !Document.EventFilter.GetEventVisibility(int.Parse(fld.ID)))
                                continue;

                            bool isParamADependent = Document.CData.FindField(fld.ID);
                            foreach (var obj in fld.GetFieldElements())
                            {
                                Document.FieldElement fe = (Document.FieldElement)obj;
                                // && binds tighter than ||, so the sensor filter applies to type
                                // Sensor, and to IDs 70 and 87 only outside DCX files.
                                if (fld.Type == "Sensor" || ((fld.ID == "70") || (fld.ID == "87")) && !Utilities.glblnIsDCXFile)
                                {
                                    if (Document.SensorFilter.GetSensorVisibility(fe.Name))
                                    {
                                        showSecs = true;
                                    }
                                    else
                                        continue;
                                }
                                if (fe.Enable)
                                {
                                    line = Document.CData.GetTextForElement(fe, fld, isParamADependent, false);

                                    if (!string.IsNullOrEmpty(line))
                                    {
                                        // Only the first line of a record gets the time from
                                        // DisplaySecondsInReports; later lines start with just the
                                        // three spaces added below.
                                        string date = "";
                                        if (showSecs)
                                        {
                                            actDate = DateTime.Parse(fld.ActualDateTime);
                                            date = DisplaySecondsInReports(actDate, date);
                                            showSecs = false;

                                        }

                                        date = date + "   ";
                                        date = date + line;
                                        if (isExportingtoPDF)
                                        {
                                            pdfExport.WriteLineToPDF(date);
                                        }
                                        else
                                        {
                                            strwr.WriteLine(date);
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
                else if (m_textview == Document.Enumerations.TextViewType.Sensors)
                {
                    DisplayDateRange("Sensors", strwr, ExportEntireFile, VirtualSDate, VirtualEDate);

                    if (isExportingtoPDF)
                    {
                        pdfExport.WriteLineToPDF("");
                    }
                    else
                    {
                        strwr.WriteLine();
                    }

                    // Sensor records only, across the whole range.
                    int count = Document.CData.GetSensorDataByDate(out flds, df);
                    for (int i = 0; i < count; i++)
                    {

                        bool showSecs = true;
                        Document.Field fld = flds[i];
                        actDate = DateTime.Parse(fld.ActualDateTime);

                        if (prevActDate.Day != actDate.Day || prevActDate.Month != actDate.Month || prevActDate.Year != actDate.Year)
                        {
                            prevActDate = actDate;
                            if (isExportingtoPDF)
                            {
                                pdfExport.WriteLineToPDF("");
                            }
                            else
                            {
                                strwr.WriteLine();
                            }
                            if (Members.DateUnit == Date.DDMMYYYY)
                            {
                                if (isExportingtoPDF)
                                {
                                    pdfExport.WriteLineToPDF("New Day:  " + prevActDate.ToString("dd/MM/yyyy"));
                                }
                                else
                                {
                                    strwr.WriteLine("New Day:  " + prevActDate.ToString("dd/MM/yyyy"));
                                }
                            }
                            else
                            {
                                if (isExportingtoPDF)
                                {
                                    pdfExport.WriteLineToPDF("New Day:  " + prevActDate.ToString("MM/dd/yyyy"));
                                }
                                else
                                {
                                    strwr.WriteLine("New Day:  " + prevActDate.ToString("MM/dd/yyyy"));
                                }
                            }

                            if (isExportingtoPDF)
                            {
                                pdfExport.WriteLineToPDF("");
                            }
                            else
                            {
                                strwr.WriteLine();
                            }

                        }

                        if (fld.Element != null)
                        {
                            bool isParamADependent = Document.CData.FindField(fld.ID);
                            foreach (var obj in fld.GetFieldElements())
                            {
                                Document.FieldElement fe = (Document.FieldElement)obj;
                                if (Document.SensorFilter.GetSensorVisibility(fe.Name))
                                {
                                    // As in the sensors grid, each shown element gets its own
                                    // time.
                                    showSecs = true;
                                    line = Document.CData.GetTextForElement(fe, fld, isParamADependent, false);
                                    if (!string.IsNullOrEmpty(line))
                                    {
                                        string date = "";
                                        if (showSecs)
                                        {

                                            actDate = DateTime.Parse(fld.ActualDateTime);
                                            date = DisplaySecondsInReports(actDate, date);
                                            showSecs = false;
                                        }

                                        date = date + "   ";
                                        date = date + line;
                                        if (isExportingtoPDF)
                                        {
                                            pdfExport.WriteLineToPDF(date);
                                        }
                                        else
                                        {
                                            strwr.WriteLine(date);
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
                else if (m_textview == Document.Enumerations.TextViewType.Events)
                {
                    DisplayDateRange("Events", strwr, ExportEntireFile, VirtualSDate, VirtualEDate);

                    if (isExportingtoPDF)
                    {
                        pdfExport.WriteLineToPDF("");
                    }
                    else
                    {
                        strwr.WriteLine();
                    }

                    int count = 0;
                    if (Utilities.glblnIsDCXFile)
                    {
                        count = Document.CData.GetEventsDataByDateAlongWithEventID70(out flds, df);
                    }
                    else
                    {
                        count = Document.CData.GetEventsDataByDate(out flds, df);
                    }

                    for (int i = 0; i < count; i++)
                    {
                        bool showSecs = true;
                        Document.Field fld = flds[i];
                        actDate = DateTime.Parse(fld.ActualDateTime);

                        if (prevActDate.Day != actDate.Day || prevActDate.Month != actDate.Month || prevActDate.Year != actDate.Year)
                        {
                            prevActDate = actDate;
                            if (isExportingtoPDF)
                            {
                                pdfExport.WriteLineToPDF("");
                            }
                            else
                            {
                                strwr.WriteLine();
                            }
                            if (Members.DateUnit == Date.DDMMYYYY)
                            {
                                if (isExportingtoPDF)
                                {
                                    pdfExport.WriteLineToPDF("New Day:  " + prevActDate.ToString("dd/MM/yyyy"));
                                }
                                else
                                {
                                    strwr.WriteLine("New Day:  " + prevActDate.ToString("dd/MM/yyyy"));
                                }
                            }
                            else
                            {
                                if (isExportingtoPDF)
                                {
                                    pdfExport.WriteLineToPDF("New Day:  " + prevActDate.ToString("MM/dd/yyyy"));
                                }
                                else
                                {
                                    strwr.WriteLine("New Day:  " + prevActDate.ToString("MM/dd/yyyy"));
                                }
                            }

                            if (isExportingtoPDF)
                            {
                                pdfExport.WriteLineToPDF("");
                            }
                            else
                            {
                                strwr.WriteLine();
                            }

                        }

                        // Records without an ID always export; others follow the event filter.
                        if (fld.Element != null && (string.IsNullOrEmpty(fld.ID) || Document.EventFilter.GetEventVisibility(int.Parse(fld.ID))))
                        {
                            bool isParamADependent = Document.CData.FindField(fld.ID);
                            foreach (var obj in fld.GetFieldElements())
                            {
                                Document.FieldElement fe = (Document.FieldElement)obj;
                                if (fe.Enable)
                                {
                                    line = Document.CData.GetTextForElement(fe, fld, isParamADependent, false);
                                    if (!string.IsNullOrEmpty(line))
                                    {
                                        string date = "";
                                        if (showSecs)
                                        {

                                            actDate = DateTime.Parse(fld.ActualDateTime);
                                            date = DisplaySecondsInReports(actDate, date);
                                            showSecs = false;

                                        }

                                        date = date + "   ";
                                        date = date + line;
                                        if (isExportingtoPDF)
                                        {
                                            pdfExport.WriteLineToPDF(date);
                                        }
                                        else
                                        {
                                            strwr.WriteLine(date);
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
                // Finishing the PDF or closing the writer flushes the output; the PDF flag is then
                // cleared for the next call.
                if (isExportingtoPDF)
                {
                    pdfExport.EndPDFFile();
                }
                else
                {
                    strwr.Close();
                }
                isExportingtoPDF = false;
            }
        }
        #endregion Export records into text files

        #region Display Seconds in Reports for PDF and Text file
        /// <summary>
        /// Returns the time text for exports. Seconds appear only in engineering mode of the
        /// Diagnostic application, or in diagnostic mode, and only when display in seconds is 1;
        /// otherwise the format is HH:mm. The incoming line is replaced, not extended.
        /// </summary>
        private string DisplaySecondsInReports(DateTime date, string line)
        {
            if (((Utilities.blnIsEngineeringMode == true) && (Members.InstalledApplicationType == ApplicationType.Diagnostic) || (Utilities.blnIsDiagMode == true)))
            {
                if (Utilities.gliDisplayInSecs == 1)
                    line = date.ToString("HH:mm:ss");
                else
                    line = date.ToString("HH:mm");
            }
            else
            {
                line = date.ToString("HH:mm");
            }
            return line;
        }
        #endregion Display Seconds in Reports for PDF and Text file

        #region Display date range
        /// <summary>
        /// Writes the report heading in the user's date order: "&lt;text&gt; for &lt;start&gt; to
        /// &lt;end&gt;" for an entire-file export, or "&lt;text&gt; for &lt;start&gt;" for one day.
        /// </summary>
        private void DisplayDateRange(string text, StreamWriter sw, bool entireFile, DateTime startDate, DateTime endDate)
        {
            if (Members.DateUnit == Date.DDMMYYYY)
            {
                if (entireFile)
                {
                    if (isExportingtoPDF)
                    {
                        pdfExport.WriteLineToPDF(text + " for " + startDate.ToString("dd-MM-yyyy") + " to " + endDate.ToString("dd-MM-yyyy"));
                    }
                    else
                    {
                        sw.WriteLine(text + " for " + startDate.ToString("dd-MM-yyyy") + " to " + endDate.ToString("dd-MM-yyyy"));
                    }
                }
                else
                {
                    if (isExportingtoPDF)
                    {
                        pdfExport.WriteLineToPDF(text + " for " + startDate.ToString("dd-MM-yyyy"));
                    }
                    else
                    {
                        sw.WriteLine(text + " for " + startDate.ToString("dd-MM-yyyy"));
                    }
                }
            }
            else
            {
                if (entireFile)
                {
                    if (isExportingtoPDF)
                    {
                        pdfExport.WriteLineToPDF(text + " for " + startDate.ToString("MM-dd-yyyy") + " to " + endDate.ToString("MM-dd-yyyy"));
                    }
                    else
                    {
                        sw.WriteLine(text + " for " + startDate.ToString("MM-dd-yyyy") + " to " + endDate.ToString("MM-dd-yyyy"));
                    }
                }
                else
                {
                    if (isExportingtoPDF)
                    {
                        pdfExport.WriteLineToPDF(text + " for " + startDate.ToString("MM-dd-yyyy"));
                    }
                    else
                    {
                        sw.WriteLine(text + " for " + startDate.ToString("MM-dd-yyyy"));
                    }
                }
            }
        }
        #endregion Display date range

        #region GetHighLightPosition
        /// <summary>
        /// Returns the highlighted time as an OLE date. With a highlight it is that row's virtual
        /// time; without one it is the shown day's VirtDateList entry once configDateSet is true,
        /// else the first row's time. It always stores the result as configDateTime and sets
        /// configDateSet, so a second call with no highlight returns the day's entry.
        /// </summary>
        public Double GetHighLightPosition()
        {
            DateTime date = default(DateTime);
            if (highlightedRowIndex == -1)
            {
                if (configDateSet == true)
                {
                    date = Document.CData.VirtDateList[m_CurrentDateIndex];
                }
                else if (dgvTextView.Rows.Count > 0 && dgvTextView.Rows[0] != null)
                {
                    // TryParse leaves the date at its default when the text fails to parse, and
                    // that default converts to OLE 0.0.
                    DateTime.TryParse((dgvTextView.Rows[0].Tag as Document.Field).VirtualDateTime, out date);
                }
            }
            else
            {
                // The index must point at a row tagged with a Field; reloads reset it to -1 first.
                date = DateTime.Parse((dgvTextView.Rows[highlightedRowIndex].Tag as Document.Field).VirtualDateTime);
            }
            configDateTime = date;
            configDateSet = true;
            return date.ToOADate();
        }
        #endregion GetHighLightPosition

        /// <summary>
        /// Field on the highlighted row, or null when there is none.
        /// </summary>
        public Document.Field GetHighlightedField()
        {
            if (highlightedRowIndex != -1)
            {
                return (dgvTextView.Rows[highlightedRowIndex].Tag) as Document.Field;
            }
            else
            {
                return null;
            }
        

        }
        #region HighLightAtPosition
        /// <summary>
        /// Moves to the day holding eventDate, reloads, then selects the first visible row whose
        /// virtual time (to the second) and field ID match. For some IDs, senAlrmName picks among
        /// rows of the same record.
        /// </summary>
        public void HighLightAtPosition(DateTime eventDate, string fieldID, string senAlrmName)
        {
            int index = Document.CData.GetIndexOfDate(eventDate);
            m_CurrentDateIndex = index;
            m_CurrentDate = Document.CData.VirtDateList[m_CurrentDateIndex];
            PopulateData();
            dgvTextView.ClearSelection();
            bool isRowVisible = false;
            for (int i = 0; i < dgvTextView.RowCount; i++)
            {
                
                    if (dgvTextView.Rows[i].Tag != null)
                    {
                        Document.Field fld = dgvTextView.Rows[i].Tag as Document.Field;
                        // Each tagged row's virtual time is parsed; rows without a tag are passed
                        // over.
                        DateTime dtRow = DateTime.Parse(fld.VirtualDateTime);
                        // Milliseconds are dropped before comparing.
                        DateTime temp = new DateTime(dtRow.Year, dtRow.Month, dtRow.Day, dtRow.Hour, dtRow.Minute, dtRow.Second);

                        // A match that is hidden sets isRowVisible, and the next tagged row's time
                        // then becomes the target, so a following row with the same field ID can
                        // take the highlight instead.
                        if (isRowVisible == true)
                        {
                            isRowVisible = false;
                            eventDate = temp;
                        }
                        if ((temp == eventDate) && (fld.ID == fieldID))
                        {
                            bool toContinue = false;
                            // && binds tighter than ||, so the name check applies to IDs 254 and 4
                            // always, and to 8 and 72 only when DCXFileFormat matches. A row whose
                            // text lacks the name is skipped, except that "Fuel Level Sensor" also
                            // accepts rows containing "Fuel Sensor".
                            if ((fld.ID == "254") || (fld.ID == "4") || (((fld.ID == "8") || (fld.ID == "72"))) && Document.CData.DCXFileFormat == Document.Enumerations.DCXFormatType.Renritia)
                            {
                                if (!(dgvTextView.Rows[i].Cells[0].Value.ToString().Contains(senAlrmName)))
                                {
                                    if (string.Compare(senAlrmName, "Fuel Level Sensor") != 0)
                                    {
                                        continue;
                                    }
                                    if (!(dgvTextView.Rows[i].Cells[0].Value.ToString().Contains("Fuel Sensor")))
                                    {
                                        toContinue = true;
                                    }
                                }
                            }
                            else if ((fld.ID == "70") || (fld.ID == "87"))
                            {
                                if (Document.CData.DCXFileFormat == Document.Enumerations.DCXFormatType.Renritia)
                                {
                                    // When DCXFileFormat matches, full valve names are mapped to
                                    // the position labels that appear in the row text; the mapped
                                    // name stays in senAlrmName for later rows.
                                    switch (senAlrmName)
                                    {
                                        case "Expansion Valve":
                                            senAlrmName = "EVXV Position";
                                            break;
                                        case "Economizer Expansion Valve":
                                            senAlrmName = "ECXV Position";
                                            break;
                                        case "Compressor Suction Modulation Valve":
                                            senAlrmName = "CSMV Position";
                                            break;
                                        case "Expansion Valve 1 Compartment 2":
                                            senAlrmName = "C2 EVXV 1 Position";
                                            break;
                                        case "Expansion Valve 2 Compartment 2":
                                            senAlrmName = "C2 EVXV 2 Position";
                                            break;
                                        case "Expansion Valve 1 Compartment 3":
                                            senAlrmName = "C3 EVXV 1 Position";
                                            break;
                                        case "Expansion Valve 2 Compartment 3":
                                            senAlrmName = "C3 EVXV 2 Position";
                                            break;
                                        default:
                                            break;
                                    }
                                    if (!(dgvTextView.Rows[i].Cells[0].Value.ToString().Contains(senAlrmName)))
                                    {
                                        if (string.Compare(senAlrmName, "Fuel Level Sensor") != 0)
                                        {
                                            continue;
                                        }
                                        if (!(dgvTextView.Rows[i].Cells[0].Value.ToString().Contains("Fuel Sensor")))
                                        {
                                            toContinue = true;
                                        }
                                    }
                                }

                            }


                            if (toContinue == false)
                            {
                                // Only a visible row is selected, scrolled to and stored as the
                                // highlight together with its time.
                                if (dgvTextView.Rows[i].Visible == true)
                                {

                                    dgvTextView.Rows[i].Selected = true;
                                    ScrollToRow(i);
                                    highlightedRowIndex = i;
                                    if (dgvTextView.Rows[highlightedRowIndex].Tag == null)
                                        break;
                                    DateTime tempHighlightDate = DateTime.Parse(fld.VirtualDateTime);
                                    configDateTime = tempHighlightDate;
                                    configDateSet = true;
                                    break;
                                }
                                else
                                    isRowVisible = true;
                            }
                        }
                    }
                
            }
        }
        #endregion HighLightAtPosition

        #region CheckActualDateAvail
        /// <summary>
        /// This method will check for required date in actual date list. if date found, then it will return the same, 
        /// otherwise next date in list after given date. this is used to compensate for vitual date - unoque nature.
        /// </summary>
        private DateTime CheckActualDateAvail(DateTime date)
        {
            // GetIndexOfDate returns -1 for a miss. On a miss, the first VirtDateList entry after
            // the date is returned, which is a virtual date, or the date itself when no entry is
            // later. On a hit, the ActualDateList entry at that index is returned.
            int index = Document.CData.GetIndexOfDate(date);
            if (index == -1)
            {
                for (int i = 0; i < Document.CData.VirtDateList.Count; i++)
                {
                    DateTime temp = Document.CData.VirtDateList[i];
                    if (temp > date)
                    {
                        date = temp;
                        break;
                    }
                }
            }
            else
                date = Document.CData.ActualDateList[index];
            return date;
        }
        #endregion CheckActualDateAvail

        #region SyncScrollWithThread
        /// <summary>
        /// Entry point for a sync from another thread; param is an object[] holding the OLE date as
        /// a double at index 0.
        /// </summary>
        public void SyncScrollWithThread(object param)
        {
            if (dgvTextView.InvokeRequired)
            {
                try
                {
                    dgvTextView.Invoke(new UpdateUIHandlerWithThread(SyncScrollWithThread), new object[] { param });
                }
                catch
                {
                    // when tool window is closed, it tries again and results in exception. so catch it here
                    SyncScrollWithThread(param);
                }
            }
            else
            {

                // The cast requires a boxed double at index 0.
                double threadstartDate = (double)((object[])param)[0];

                // A value equal to currentScroll is ignored. Otherwise the view syncs once and the
                // shared search text is cleared after that sync.
                if (threadstartDate != currentScroll)
                {
                    currentScroll = threadstartDate;
                    SyncScroll(threadstartDate);
                    SearchText = string.Empty;
                }
            }
        }

        /// <summary>
        /// Callback types for Invoke, taking one object or one double argument.
        /// </summary>
        public delegate void UpdateUIHandlerWithThread(object objParam);
        public delegate void UpdateUIHandlerDouble(double objParam);
        #endregion SyncScrollWithThread

        #region SyncScroll
        /// <summary>
        /// Moves the view to an OLE date. It changes day if needed, then selects the first row at
        /// or after that minute (matching the search when one is set), or the last row when none is
        /// later.
        /// </summary>
        public void SyncScroll(double dateTime)
        {
            if (dgvTextView.InvokeRequired)
            {
                dgvTextView.Invoke(new UpdateUIHandlerDouble(SyncScroll), new object[] { dateTime });
            }
            else
            {


                // SyncScrolling stays true while the view moves; the three in-loop returns and the
                // fallback at the end set it back to false.
                UIManager.SyncScrolling = true;
                DateTime date = DateTime.FromOADate(dateTime);
                // Reloads only when the date falls on another day; PopulateDataForSynScroll does
                // not call back into SyncScroll.
                int index = Document.CData.GetIndexOfDate(date);
                UIManager.SyncScrollDateTime = dateTime;
                if (index != m_CurrentDateIndex)
                {
                    m_CurrentDateIndex = index;
                    m_CurrentDate = Document.CData.VirtDateList[m_CurrentDateIndex];
                    PopulateDataForSynScroll();
                }
                // Seconds are dropped on both sides: a target of 10:15:42 becomes 10:15:00, so a
                // row at 10:15:05 counts as at the target.
                DateTime temp = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0);
                for (int i = 0; i < dgvTextView.RowCount; i++)
                {
                    // Every row must carry a Field tag with a parseable virtual time.
                    Document.Field fld = dgvTextView.Rows[i].Tag as Document.Field;
                    DateTime dtRow = DateTime.Parse(fld.VirtualDateTime);
                    DateTime rowTemp = new DateTime(dtRow.Year, dtRow.Month, dtRow.Day, dtRow.Hour, dtRow.Minute, 0);
                    if (rowTemp > temp || rowTemp == temp)
                    {
                        if (SearchText != string.Empty)
                        {
                            if (SearchType == "Event")
                            {
                                // Event search: type and ID must match. The first element's value
                                // must also equal SubSearchText, or the record must have no
                                // elements, but only when SearchText is 4, or 8 or 72 when
                                // DCXFileFormat matches.
                                if (fld.Type == SearchType && fld.ID == SearchText &&
                                    (((SearchText != "4") && (((SearchText != "8") && (SearchText != "72")) || Document.CData.DCXFileFormat != Document.Enumerations.DCXFormatType.Renritia)) ||
                                    (fld.Element == null || fld.Element.Length == 0 || fld.Element[0].Value == SubSearchText)))
                                {
                                    DateTime tempHighlightDate = Convert.ToDateTime(((Document.Field)dgvTextView.Rows[i].Tag).ActualDateTime);
                                    // Scrolling to the row can throw when the grid cannot
                                    // scroll to it. The exception is ignored and
                                    // the sync still ends here.
                                    try
                                    {
                                        if (dgvTextView.Rows[i].Visible == true)
                                        {
                                            dgvTextView.Rows[i].Selected = true;
                                            ScrollToRow(i);
                                            highlightedRowIndex = i;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    UIManager.SyncScrolling = false;
                                    return;
                                }


                            }
                            else
                            {
                                // Other searches match by type and by the row text containing two
                                // spaces followed by SearchText.
                                if (fld.Type == SearchType && dgvTextView.Rows[i].Cells[0].Value.ToString().Contains("  " + SearchText))
                                {
                                    DateTime tempHighlightDate = Convert.ToDateTime(((Document.Field)dgvTextView.Rows[i].Tag).ActualDateTime);
                                    try
                                    {
                                        if (dgvTextView.Rows[i].Visible == true)
                                        {
                                            dgvTextView.Rows[i].Selected = true;
                                            ScrollToRow(i);
                                            highlightedRowIndex = i;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    UIManager.SyncScrolling = false;
                                    return;
                                }
                            }


                        }
                        else
                        {
                            rowTemp.Subtract(temp);
                            DateTime tempHighlightDate = Convert.ToDateTime(((Document.Field)dgvTextView.Rows[i].Tag).ActualDateTime);
                            try
                            {
                                if (dgvTextView.Rows[i].Visible == true)
                                {
                                    dgvTextView.Rows[i].Selected = true;
                                    ScrollToRow(i);
                                    highlightedRowIndex = i;
                                }
                            }
                            catch
                            {
                            }
                            UIManager.SyncScrolling = false;
                            return;
                        }
                    }
                }

                // When no row is at or after the target, the last row is selected if it is
                // visible.
                if (dgvTextView.Rows.Count > 0)
                {
                    DateTime lastDate = DateTime.Parse((dgvTextView.Rows[dgvTextView.Rows.Count - 1].Tag as Document.Field).VirtualDateTime);
                    DateTime lastTemp = new DateTime(lastDate.Year, lastDate.Month, lastDate.Day, lastDate.Hour, lastDate.Minute, 0);
                    lastTemp.Subtract(temp);
                    DateTime tempHighlightDate = Convert.ToDateTime(((Document.Field)dgvTextView.Rows[dgvTextView.Rows.Count - 1].Tag).ActualDateTime);
                    try
                    {
                        if (dgvTextView.Rows[dgvTextView.Rows.Count - 1].Visible == true)
                        {
                            dgvTextView.Rows[dgvTextView.Rows.Count - 1].Selected = true;
                            ScrollToRow(dgvTextView.Rows.Count - 1);
                            highlightedRowIndex = dgvTextView.Rows.Count - 1;
                        }
                    }
                    catch
                    {
                    }
                    UIManager.SyncScrolling = false;
                }
            }
        }
        #endregion SyncScroll

        #region SetGraphDate
        /// <summary>
        /// Refreshes the date box of each of these graph windows that is open in DockManager.
        /// </summary>
        public void SetGraphDate()
        {
            if (mainForm.DockManager.ToolWindows["Temperature"] != null)
            {
                SetSyncScrollTextBox("Temperature");
            }
            if (mainForm.DockManager.ToolWindows["Pressure"] != null)
            {
                SetSyncScrollTextBox("Pressure");
            }
            if (mainForm.DockManager.ToolWindows["Voltage"] != null)
            {
                SetSyncScrollTextBox("Voltage");
            }
            if (mainForm.DockManager.ToolWindows["Percent"] != null)
            {
                SetSyncScrollTextBox("Percent");
            }
            if (mainForm.DockManager.ToolWindows["AllSensors"] != null)
            {
                SetSyncScrollTextBox("AllSensors");
            }
            if (mainForm.DockManager.ToolWindows["Current"] != null)
            {
                SetSyncScrollTextBox("Current");
            }
            if (mainForm.DockManager.ToolWindows["RPM"] != null)
            {
                SetSyncScrollTextBox("RPM");
            }
        }
        #endregion SetGraphDate

        #region Set Graph time
        /// <summary>
        /// The window's first control must be a Reports_GraphView, or nothing happens. SetDate is
        /// emptied before the refresh.
        /// </summary>
        public void SetSyncScrollTextBox(String strGraphType)
        {
            Reports_GraphView rgv = null;           
            rgv = mainForm.DockManager.ToolWindows[strGraphType].Controls[0] as Reports_GraphView;
            if (rgv != null)
            {
                rgv.SetDate = "";
                rgv.SetSyncScrollTextBox();
            }
        }
        #endregion Set Graph time

        #region ScrollToRow
        /// <summary>
        /// Makes the row current, so that it is selected and in view. Mono's grid scrolls only as its
        /// current cell moves (FirstDisplayedScrollingRowIndex is only kept), counting from its scroll
        /// bar, which a reload leaves where it stood: the moves to the last row and then the first put
        /// the scroll bar back at the top.
        /// </summary>
        private void ScrollToRow(int index)
        {
            // GetLastRow returns -1 when no row is visible, so at least one visible row is needed.
            dgvTextView.CurrentCell = dgvTextView.Rows[dgvTextView.Rows.GetLastRow(DataGridViewElementStates.Visible)].Cells[0];
            dgvTextView.CurrentCell = dgvTextView.Rows[dgvTextView.Rows.GetFirstRow(DataGridViewElementStates.Visible)].Cells[0];
            dgvTextView.CurrentCell = dgvTextView.Rows[index].Cells[0];
        }
        #endregion ScrollToRow

        #region update verticalscroll
        /// <summary>
        /// Scrolls the first selected row to the top of the grid.
        /// </summary>
        public void UpdateVerticalScroll()
        {
            if (dgvTextView.SelectedRows != null && dgvTextView.SelectedRows.Count > 0)
            {
                dgvTextView.FirstDisplayedScrollingRowIndex = dgvTextView.SelectedRows[0].Index;
            }
        }
        #endregion

        #region Activate the current window
        /// <summary>
        /// Finds this window's tool window by Tag and activates it when present.
        /// </summary>
        private void ActivateCurrentWindow()
        {
            string tag = (this.Tag) as string;
             ToolWindow toolW =mainForm.DockManager.ToolWindows[tag];
            if (toolW != null)
            {
                toolW.Activate();
            }
        }
        #endregion Activate the current window

        #region Print reports
        /// <summary>
        /// Prints or previews the shown report by exporting it to a temporary text file and drawing
        /// that file page by page in printDocument_PrintPage.
        /// </summary>
        public void PrintText(bool print, bool ExportEntireFile)
        {
            // Each call starts a fresh set of passes.
            PreviewDone = false;
            PreviewedPagesCount = 0;
            PageNumber = 1;
            // The temporary file sits in the common folder's Temp directory, with the path joined
            // by backslashes.
            string printfile = Renritia.Common.Utilities.glCommonFolderLocationString + "\\Temp\\tempPrintFile.txt";
            // With printing set to true, the file-information block is skipped, so the file begins
            // with the report heading.
            ExportText(printfile, "txt", ExportEntireFile, true);
            int count = 0;
            // The line count goes to totalPageCount for the page total.
            count = File.ReadAllLines(printfile).Length;
            totalPageCount = count;
            fileToPrint = new StreamReader(printfile, System.Text.Encoding.GetEncoding("Windows-1252"));
            firstPage = true;
            printFont = new Font("Courier New", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            // Each run starts from the standard controller, as on .NET: Mono's print dialog wraps
            // the document's controller in a status dialog one, which Mono's preview then keeps
            // and prints to the printer instead of the preview.
            printDocument.PrintController = new StandardPrintController();
            // true goes straight to the system print dialog; false opens the preview.
            if (print)
            {
                PrintDialog printdlg = new PrintDialog();
                printdlg.UseEXDialog = true;
                printdlg.Document = printDocument;
                // Printing starts only when the dialog returns OK; Print raises the PrintPage
                // handler for each page.
                if (printdlg.ShowDialog() == DialogResult.OK)
                {
                    printdlg.Document.Print();
                }
            }
            else
            {
                dialog = new PrintPreviewDialog();
                // The preview opens at the top-left corner, 1180 wide by 835 high.
                dialog.Top = 0;
                dialog.Left = 0;
                dialog.Height = 835;
                dialog.Width = 1180;

                // Replaces the preview dialog's own print button (PrintEngine.ReplacePreviewPrintButton).
                // The replacement asks for a page range before printing.
                ToolStripButton btnPrint = new ToolStripButton((Image)Properties.Resources.SelbeRelPrint);
                btnPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
                btnPrint.Click += new EventHandler(PrintButton_Click);

                // replacing the print button of the preview dialog
                PrintEngine.ReplacePreviewPrintButton(dialog, btnPrint, PrintButton_Click);

                dialog.Document = printDocument;
                Renritia.UI.MainForm.LoadIcon(dialog);
                try
                {
                    // Exceptions from showing the preview are ignored.
                    dialog.ShowDialog();
                }
                catch (System.Exception)
                {
                }               
            }
            // The file is closed and deleted after the dialog returns; the preview, and any
            // printing from it, happen inside ShowDialog.
            fileToPrint.Close();
            File.Delete(printfile);
        }

        /// <summary>
        /// Lets the user choose a page range from 1 to totalPage, copies the settings to the
        /// preview's document and prints it. printDocument_PrintPage stops at ToPage when the range
        /// is SomePages. Errors are ignored.
        /// </summary>
        private void PrintButton_Click(object sender, EventArgs e)
        {
            try
            {
                printDialog = new PrintDialog();
                // AllowSomePages lets the user enter a From and To page within 1 to totalPage.
                printDialog.AllowSomePages = true;
                printDialog.PrinterSettings.FromPage = 1;
                printDialog.PrinterSettings.ToPage = totalPage;
                printDialog.PrinterSettings.MaximumPage = totalPage;
                printDialog.PrinterSettings.MinimumPage = 1;
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    dialog.Document.PrinterSettings = printDialog.PrinterSettings;
                    // Mono's preview leaves its own controller on the document.
                    dialog.Document.PrintController = new StandardPrintController();
                    dialog.Document.Print();
                    dialog.Close();

                }
            }
            catch (System.Exception)
            {

            }
        }

        #region PrintFirstPage
        /// <summary>
        /// Draws the summary page: file name, trailer id, serial and model number, first and last
        /// record dates, last trip start, extraction time, download path and the version lines,
        /// then the logo and page number. Each line sits at topMargin + count × line height, so a
        /// 14-unit line height puts count 2 at topMargin + 28.
        /// </summary>
        private void PrintFirstPage(int count, float topMargin, float leftMargin, float yPos, PrintPageEventArgs e)
        {
            string line = null;
            string dateFormat;
            if (Members.DateUnit == Date.DDMMYYYY)
            {
                dateFormat = "dd-MM-yyyy";
            }
            else
            {
                dateFormat = "MM-dd-yyyy";
            }
            List<Document.Field> flds;
            List<Document.Field> flds1;

            Document.CData.GetFileInfo(out flds, Document.CData.EndDate.ToOADate());
            Document.CData.GetExtractionInfo(out flds1, Document.CData.EndDate.ToOADate());

            Dictionary<string, Document.Field> fldDictionary = new Dictionary<string, Document.Field>();

            foreach (Document.Field field in flds)
            {
                if (fldDictionary.Count == 3)
                    break;
                foreach (Document.FieldElement element in field.Element)
                {
                    if (fldDictionary.Count == 3)
                        break;
                    if (element.Name == "UnitModelNumber" || element.Name == "TruckTrailerId" || element.Name == "UnitSerialNumber")
                    {
                        if (!fldDictionary.ContainsKey(element.Name))
                            fldDictionary.Add(element.Name, field);
                    }
                }
            }

            foreach (Document.Field field in flds1)
            {
                if (fldDictionary.Count == 9)
                    break;
                foreach (Document.FieldElement element in field.Element)
                {
                    if (fldDictionary.Count == 9)
                        break;
                    if (element.Name == "DatamanVersion" || element.Name == "RecorderVersion" || element.Name == "Extraction Time" ||
                        element.Name == "DownloadType" || element.Name == "DownloadPath" || element.Name == "Signature")
                    {
                        if (!fldDictionary.ContainsKey(element.Name))
                            fldDictionary.Add(element.Name, field);
                    }
                }

            }

            char[] Seperator = new char[] { ':' };

            // The yPos argument is recomputed here rather than used.
            yPos = topMargin + count * printFont.GetHeight(e.Graphics);
            // Only the file name, without its folders, is printed.
            FileInfo file = new FileInfo(Document.CData.FileName);
            line = "File name :" + file.Name;
            line = Document.CData.AddBlankSpacetoParamText(line, 25);
            e.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;


            if (fldDictionary.ContainsKey("TruckTrailerId"))
            {
                yPos = topMargin + count * printFont.GetHeight(e.Graphics);
                string[] temp = Renritia.Document.CData.GetTextForElement("TruckTrailerId", fldDictionary["TruckTrailerId"]).ToString().Trim().Split(Seperator);
                line = string.Format("{0}:{1}", temp[0].Trim().Replace(" Entered", ""), temp[1].Trim());
                line = Document.CData.AddBlankSpacetoParamText(line, 25);
                e.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                count++;
            }

            if (fldDictionary.ContainsKey("UnitSerialNumber"))
            {
                yPos = topMargin + count * printFont.GetHeight(e.Graphics);
                string[] temp = Renritia.Document.CData.GetTextForElement("UnitSerialNumber", fldDictionary["UnitSerialNumber"]).ToString().Trim().Split(Seperator);
                line = string.Format("{0}:{1}", temp[0].Trim(), temp[1].Trim());
                line = Document.CData.AddBlankSpacetoParamText(line, 25);
                e.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                count++;
            }

            if (fldDictionary.ContainsKey("UnitModelNumber"))
            {
                yPos = topMargin + count * printFont.GetHeight(e.Graphics);
                string[] temp = Renritia.Document.CData.GetTextForElement("UnitModelNumber", fldDictionary["UnitModelNumber"]).ToString().Trim().Split(Seperator);
                line = string.Format("{0}:{1}", temp[0].Trim().Replace(" Changed", ""), temp[1].Trim());
                line = Document.CData.AddBlankSpacetoParamText(line, 25);
                e.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                count++;
            }
            yPos = topMargin + count * printFont.GetHeight(e.Graphics);
            string strFirstDate = "First Record: ";
            line = Document.CData.AddBlankSpacetoParamText(strFirstDate + Document.CData.ActualStartDate.ToString(dateFormat), 25);
            e.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;
            yPos = topMargin + count * printFont.GetHeight(e.Graphics);
            string strLastDate = "Last Record: ";
            line = Document.CData.AddBlankSpacetoParamText(strLastDate + Document.CData.ActualEndDate.ToString(dateFormat), 25);
            e.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;

            List<Document.Field> flds2;
            if (Document.CData.GetTripStartData(out flds2))
            {
                yPos = topMargin + count * printFont.GetHeight(e.Graphics);
                // The last trip start is the last entry returned.
                Document.Field fldTemp = flds2[flds2.Count - 1];
                DateTime dt = DateTime.Parse(fldTemp.ActualDateTime);
                line = "Last Trip Start Date:  " + dt.ToString(dateFormat);
                e.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                count++;
            }

            if (fldDictionary.ContainsKey("Extraction Time"))
            {
                yPos = topMargin + count * printFont.GetHeight(e.Graphics);
                line = Renritia.Document.CData.GetTextForElement("Extraction Time", fldDictionary["Extraction Time"]);
                line = Document.CData.AddBlankSpacetoParamText(line, 25);
                e.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                count++;
            }
            if (fldDictionary.ContainsKey("DownloadPath"))
            {
                yPos = topMargin + count * printFont.GetHeight(e.Graphics);
                line = Renritia.Document.CData.GetTextForElement("DownloadPath", fldDictionary["DownloadPath"]);
                e.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                count++;
            }

            if (fldDictionary.ContainsKey("RecorderVersion"))
            {
                yPos = topMargin + count * printFont.GetHeight(e.Graphics);
                line = Renritia.Document.CData.GetTextForElement("RecorderVersion", fldDictionary["RecorderVersion"]);
                e.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                // Splits at ':' and removes empty pieces; StrSplit[1] needs a colon followed by
                // text.
                string[] StrSplit = line.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                if (StrSplit != null)
                {
                    _microProcessorVersion = StrSplit[1].Trim();
                }
                count++;
            }

            if (fldDictionary.ContainsKey("DatamanVersion"))
            {
                yPos = topMargin + count * printFont.GetHeight(e.Graphics);
                line = Renritia.Document.CData.GetTextForElement("DatamanVersion", fldDictionary["DatamanVersion"]);
                e.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                count++;
            }
            PrintCarrierLogo_PageNumber(e);
        }
        #endregion PrintFirstPage


        #region PrintPageHeader
        /// <summary>
        /// Draws the file name, trailer id and serial number, the report title for prevActualDate
        /// and any header line, then returns count + 2 so one blank line separates the header from
        /// the records. With neither id found the title is at count 1 and records start at 3; a
        /// header line moves them to 4.
        /// </summary>
        private int PrintPageHeader(int count, float topMargin, float leftMargin, float yPos, PrintPageEventArgs e)
        {
            List<Document.Field> flds;
            Document.CData.GetFileInfo(out flds, Document.CData.EndDate.ToOADate());
            List<Document.Field> flds1;
            Document.CData.GetExtractionInfo(out flds1, Document.CData.EndDate.ToOADate());

            Dictionary<string, Document.Field> fldDictionary = new Dictionary<string, Document.Field>();

            foreach (Document.Field field in flds)
            {
                if (fldDictionary.Count == 2)
                    break;
                foreach (Document.FieldElement element in field.Element)
                {
                    if (fldDictionary.Count == 2)
                        break;
                    if (element.Name == "TruckTrailerId" || element.Name == "UnitSerialNumber")
                    {
                        if (!fldDictionary.ContainsKey(element.Name))
                            fldDictionary.Add(element.Name, field);
                    }
                }
            }

            string line = null;
            yPos = topMargin + count * printFont.GetHeight(e.Graphics);
            FileInfo file = new FileInfo(Document.CData.FileName);
            line = "File name :" + file.Name;
            line = Document.CData.AddBlankSpacetoParamText(line, 25);
            e.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count++;

            char[] Seperator = new char[] { ':' };

            if (fldDictionary.ContainsKey("TruckTrailerId"))
            {
                yPos = topMargin + count * printFont.GetHeight(e.Graphics);
                string[] temp = Renritia.Document.CData.GetTextForElement("TruckTrailerId", fldDictionary["TruckTrailerId"]).ToString().Trim().Split(Seperator);
                line = string.Format("{0}:{1}", temp[0].Trim().Replace(" Entered", ""), temp[1].Trim());
                line = Document.CData.AddBlankSpacetoParamText(line, 25);
                e.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                count++;
            }

            if (fldDictionary.ContainsKey("UnitSerialNumber"))
            {
                yPos = topMargin + count * printFont.GetHeight(e.Graphics);
                string[] temp = Renritia.Document.CData.GetTextForElement("UnitSerialNumber", fldDictionary["UnitSerialNumber"]).ToString().Trim().Split(Seperator);
                line = string.Format("{0}:{1}", temp[0].Trim(), temp[1].Trim());
                line = Document.CData.AddBlankSpacetoParamText(line, 25);
                e.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                count++;
            }

            yPos = topMargin + count * printFont.GetHeight(e.Graphics);

            if (m_textview == Document.Enumerations.TextViewType.SensorAndEvents)
            {
                // prevActualDate holds the day of the last "New Day:" line read on earlier pages of
                // this pass, or the export's start day before any such line.
                line = "Sensors and Events for " + prevActualDate;
            }
            else if (m_textview == Document.Enumerations.TextViewType.Events)
            {
                line = "Events for " + prevActualDate;
            }
            else if (m_textview == Document.Enumerations.TextViewType.Sensors)
            {
                line = "Sensors for " + prevActualDate;
            }
            e.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());

            if (UIManager.HeaderLine != "")
            {
                count++;
                line = UIManager.HeaderLine.ToString();
                yPos = topMargin + count * printFont.GetHeight(e.Graphics);
                e.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            }
            count = count + 2;
            PrintCarrierLogo_PageNumber(e);
            return count;
        }
        #region Print Carrier Logo and Page Number
        /// <summary>
        /// Draws the logo at 100, 10 in a 120 by 80 box and "Page: n of m" at 650, 40, both at
        /// fixed positions that do not depend on the margins.
        /// </summary>
        private void PrintCarrierLogo_PageNumber(PrintPageEventArgs e)
        {
          
            string text = null;
            float xPos = 650;
            float yPos = 40;
            //Print Image

            int w = 100;
            int h = 10;
            int width = 120;
            int height = 80;
            Image objimage = Properties.Resources.Carrier_Sellenix;
        

            e.Graphics.DrawImage(objimage, w, h, width, height);

            //Print page number
            text = "Page: " + PageNumber.ToString() + " of " + totalPage.ToString();
            e.Graphics.DrawString(text, printFont, Brushes.Black, xPos, yPos, new StringFormat());
        }
        #endregion Print Carrier Logo and Page Number
        #endregion Print PageHeader

        #region printDocument_EndPrint
        /// <summary>
        /// Rewinds the file for the next pass. DiscardBufferedData is needed because StreamReader
        /// reads ahead, and setting Position alone would leave stale buffered text for the next
        /// ReadLine.
        /// </summary>
        private void printDocument_EndPrint(object sender, PrintEventArgs e)
        {
            fileToPrint.BaseStream.Position = 0;
            fileToPrint.DiscardBufferedData();
            firstPage = true;
            PageNumber = 1;
            // Restoring the start day lets the next pass's first header show it again.
            prevActualDate = startActualDate;
            PreviewDone = true;
        }
        #endregion printDocument_EndPrint

        #region printDocument_PrintPage
        /// <summary>
        /// Draws one page: the summary page if it is enabled and this is the first page, otherwise
        /// a header followed by lines from the print file up to linesPerPage. It then decides
        /// HasMorePages.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            float yPos = 0;
            int count = 0;
            string line = null;

            float leftMargin = e.MarginBounds.Left;
            float topMargin = e.MarginBounds.Top;
            // Mono's printer Graphics (not the preview's) draws text one unit to a point, and keeps
            // its transform from page to page.
            if (!printDocument.PrintController.IsPreview)
                e.Graphics.Transform = new System.Drawing.Drawing2D.Matrix(0.72f, 0, 0, 0.72f, 0, 0);

            // Lines per page = margin height / line height, rounded away from zero: 900 / 14.2 ≈
            // 63.4 gives 63.
            decimal linesPerPage = Math.Round(Convert.ToDecimal(e.MarginBounds.Height /
            printFont.GetHeight(e.Graphics)), MidpointRounding.AwayFromZero);

            // Page totals are worked out once per pass.
            if (!totPageCount)
            {
                bool hasPages = totPageCount;
                this.GetTotalPageCount(linesPerPage, ref hasPages);
                totPageCount = hasPages;
            }

            while (count < linesPerPage)
            {
                // With the summary enabled, the first page holds only the summary and the footer.
                // One line is read from the file and dropped: the report heading written by
                // DisplayDateRange.
                if (UIManager.PrintFileSummary && firstPage)
                {
                    PrintFirstPage(count, topMargin, leftMargin, yPos, e);
                    PrintPageFooter(topMargin, leftMargin, yPos, linesPerPage + 2, e);

                    line = fileToPrint.ReadLine();

                    firstPage = false;
                    break;
                }
                else
                {
                    if (count == 0)
                    {
                        // Each page after the summary starts with the header, and count becomes
                        // the first free line.
                        count = PrintPageHeader(count, topMargin, leftMargin, yPos, e);
                        line = UIManager.HeaderLine;
                    }

                    line = fileToPrint.ReadLine();
                    // For "New Day:" lines, the last word is parsed with the current culture and
                    // rewritten as "New Day: " plus the date in the user's dash order.
                    // prevActualDate follows it for later page headers.
                    if (line != null && line.Contains("New Day:"))
                    {
                        string[] strArray = line.Split(" ".ToCharArray());
                        DateTime date;
                        if (!String.IsNullOrEmpty(strArray[strArray.Length - 1]) && DateTime.TryParse(strArray[strArray.Length - 1], out date))
                        {
                            string dateFormat;
                            if (Members.DateUnit == Date.DDMMYYYY)
                            {
                                dateFormat = "dd-MM-yyyy";
                            }
                            else
                            {
                                dateFormat = "MM-dd-yyyy";
                            }
                            prevActualDate = date.ToString(dateFormat);
                            line = "New Day: " + prevActualDate;
                        }
                    }
                    // The end of the file ends the page.
                    if (line == null)
                        break;
                    else
                    {
                        yPos = topMargin + count * printFont.GetHeight(e.Graphics);
                        e.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                        count++;
                    }
                }
            }

            // A full page gets the footer two lines below the last text slot.
            if ((decimal)count == linesPerPage)
            {
                PrintPageFooter(topMargin, leftMargin, yPos, linesPerPage + 2, e);
            }
            // Later passes stop at the counted page total, at the end of the file, or at the
            // dialog's ToPage for a page range.
            if (PreviewDone)
            {
                if (PageNumber == PreviewedPagesCount || line == null ||
                    (e.PageSettings.PrinterSettings.PrintRange == PrintRange.SomePages &&
                    PageNumber == e.PageSettings.PrinterSettings.ToPage))
                {
                    e.HasMorePages = false;
                    PrintPageFooter(topMargin, leftMargin, yPos, linesPerPage + 2, e);
                }
                else
                {
                    System.Windows.Forms.Application.DoEvents();
                    e.HasMorePages = true;
                }
            }
            else
            {
                // The first pass counts pages and runs until the file is exhausted, then clears
                // totPageCount so the next first pass recomputes.
                PreviewedPagesCount++;
                if (line != null)
                {
                    System.Windows.Forms.Application.DoEvents();
                    e.HasMorePages = true;
                }
                else
                {
                    e.HasMorePages = false;
                    PrintPageFooter(topMargin, leftMargin, yPos, linesPerPage + 2, e);
                    totPageCount = false;
                }
            }
            PageNumber++;
        }

        /// <summary>
        /// Works out totalPage from the line count. Usable lines per page are linesPerPage minus 6
        /// with a header line, or minus 5 without. The quotient is rounded to two places, one is
        /// added if the first decimal digit is below 5, then the result is rounded to a whole
        /// number and 1 is added. 130 lines at 65 per page with no header gives 2.17, then 3.17,
        /// which rounds to 3, so totalPage is 4. Exceptions are logged and hasPages keeps its
        /// value.
        /// </summary>
        private bool GetTotalPageCount(decimal newLinesPerPage, ref bool hasPages)
        {
            try
            {
                decimal lines;
                if (UIManager.HeaderLine != "")
                {
                    lines = Convert.ToDecimal(totalPageCount) / (newLinesPerPage - 6);
                }
                else
                {
                    lines = Convert.ToDecimal(totalPageCount) / (newLinesPerPage - 5);
                }

                var val1 = Math.Round(lines, 2);
                var arr = val1.ToString(CultureInfo.InvariantCulture).Split('.');
                int val2 = Int32.Parse(arr[0]);
                var val3 = Int32.Parse(arr[1]);
                // arr[1] holds the two decimals, and only its first digit is tested.
                if (System.Convert.ToInt32(arr[1].Substring(0, 1)) < 5)
                {
                    val1 = val1 + 1;
                }

                val1 = Math.Round(val1);
                totalPage = (int)val1 + 1;
                if (totalPage > 0)
                {
                    hasPages = true;
                }
            }
            catch (System.Exception ex)
            {
                AuditHandler.LogError(ex.ToString());
            }
            return hasPages;
        }


        #region PrintPageFooter
        /// <summary>
        /// This function will print the footer.
        /// </summary>
        private void PrintPageFooter(float topMargin, float leftMargin, float yPos, decimal linesperPage, PrintPageEventArgs e)
        {
            string line = null;
            // Footer text: the resource prefix, the build version and a microprocessor version.
            // The version comes from _microProcessorVersion for .DCX files and from
            // ZAXConverter.SoftwareRevision for .ZDX files.
            System.Text.StringBuilder mySB = new System.Text.StringBuilder(string.Format("{0} ", ControlResource.Print_CarrierSellenixTruckReports));



            if (Document.CData.FileName.ToUpper().EndsWith(".DCX"))
            {
                line = mySB.Append(MainForm.BuildVersion).Append(", Microprocesssor ").Append(_microProcessorVersion).ToString();
            }
            else if (Document.CData.FileName.ToUpper().EndsWith(".ZDX"))
            {
                line = mySB.Append(MainForm.BuildVersion).Append(", Microprocesssor ").Append(Document.ZAXConverter.SoftwareRevision).ToString();
            }

            // The y position is topMargin + linesperPage × line height; callers pass linesPerPage
            // + 2.
            yPos = topMargin + (float)(float)linesperPage * printFont.GetHeight(e.Graphics);
            e.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
        }
        #endregion PrintPageFooter
        #endregion printDocument_PrintPage

        #region Localize
        /// <summary>
        /// Sets the toolbar labels and the window title for the report kind from the resources.
        /// </summary>
        public override void Localize()
        {
            tslblCurDate.Text = ControlResource.Reports_TextView_TslblCurDate;
            tslblFilePath.Text = ControlResource.Reports_TextView_TslblFilPath;
            switch (m_textview)
            {
                case Document.Enumerations.TextViewType.SensorAndEvents:
                    this.Text = ControlResource.Reports_TextView_FrmSensorsEvents;
                    break;
                case Document.Enumerations.TextViewType.Events:
                    this.Text = ControlResource.Reports_TextView_FrmEvents;
                    break;
                case Document.Enumerations.TextViewType.Sensors:
                    this.Text = ControlResource.Reports_TextView_FrmSensors;
                    break;
            }
        }
        #endregion Localize

        #region dgvTextView_KeyUp
        /// <summary>
        /// A key release after moving through the grid updates the highlight the same way as a
        /// click.
        /// </summary>
        private void dgvTextView_KeyUp(object sender, KeyEventArgs e)
        {
            SelectionChanged();
        }
        #endregion dgvTextView_KeyUp

        #region hScrollBarRecTxt_Scroll
        /// <summary>
        /// Events that change the value, drag the thumb or press against an end only preview the
        /// date in the label. The reload runs on an event that reports no change, such as the
        /// EndScroll that closes a scroll action, so a drag reloads once at its end.
        /// </summary>
        private void hScrollBarRepTxt_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.OldValue != e.NewValue || e.Type == ScrollEventType.ThumbTrack || e.Type == ScrollEventType.ThumbPosition ||
                e.Type != ScrollEventType.EndScroll && ((e.OldValue == hScrollBarRepTxt.Maximum && e.NewValue == hScrollBarRepTxt.Maximum) ||
                (e.OldValue == hScrollBarRepTxt.Minimum && e.NewValue == hScrollBarRepTxt.Minimum)))
            {
                // NewValue is clamped to the range 0 to VirtDateList.Count before indexing.
                if (e.NewValue < 0)
                    e.NewValue = 0;
                else if (e.NewValue > Document.CData.VirtDateList.Count)
                    e.NewValue = Document.CData.VirtDateList.Count;

                DateTime curdate = Document.CData.ActualDateList[e.NewValue];
                if (Members.DateUnit == Date.DDMMYYYY)
                    tsbCurrentDate.Text = curdate.ToString("dd-MM-yyyy");
                else
                    tsbCurrentDate.Text = curdate.ToString("MM-dd-yyyy");
            }
            else
            {
                // Loads the chosen day. With sync scrolling on, the new position is reported from
                // a worker thread that marshals back through Invoke.
                ActivateCurrentWindow();
                m_CurrentDateIndex = e.NewValue;
                m_CurrentDate = Document.CData.VirtDateList[m_CurrentDateIndex];
                PopulateData();

                if (UIManager.SynchronizedScroll)
                {
                    new Thread(new ThreadStart(UpdateScrollThreadStart)).Start();
                }
                // Called for its side effect of storing the highlight time.
                GetHighLightPosition();
            }
        }
        #endregion hScrollBarRecTxt_Scroll

        #region MoveScrollbar
        /// <summary>
        /// This function moves the scroll bar to the current date
        /// </summary>
        private void MoveScrollbar()
        {
            if (hScrollBarRepTxt.InvokeRequired)
            {
                hScrollBarRepTxt.Invoke(new UpdateUIHandler(MoveScrollbar));
            }
            else
            {
                // Value is set only inside Minimum to Maximum, because a ScrollBar throws
                // ArgumentOutOfRangeException for a value outside that range.
                if (m_CurrentDateIndex >= hScrollBarRepTxt.Minimum && m_CurrentDateIndex <= hScrollBarRepTxt.Maximum)
                {
                    hScrollBarRepTxt.Value = m_CurrentDateIndex;
                    hScrollBarRepTxt.Refresh();
                }
            }

        }
        #endregion MoveScrollbar

        //Excel Export
        #region Export records into excel files
        public void ExportExcelFile(String fileName, Boolean ExportEntireFile, Boolean printing)
        {
            // Builds one sheet per day, plus a file-information sheet unless printing, and saves
            // them through Excel. The range rules match ExportText; prevActualDate is set here but
            // startActualDate is not. Any exception goes to HandleException.
            try
            {
                DateTime tempStDate = new DateTime();
                DateTime tempEdDate = new DateTime();
                DateTime VirtualSDate = new DateTime();
                DateTime VirtualEDate = new DateTime();

                if (ExportEntireFile)
                {
                    if (Document.CData.DateFilter.DateFilterType != Renritia.Document.Enumerations.DateFilterType.AllDate)
                    {
                        tempStDate = Document.CData.DateFilter.FromDate;
                        tempEdDate = Document.CData.DateFilter.ToDate;
                    }
                    else
                    {
                        tempStDate = Document.CData.StartDate;
                        tempEdDate = Document.CData.EndDate;
                    }
                    Document.CData.GetActualDate(tempStDate, out VirtualSDate);
                    Document.CData.GetActualDate(tempEdDate, out VirtualEDate);
                }

                else
                {
                    tempStDate = m_CurrentDate;
                    tempEdDate = GetEndDate();
                    Document.CData.GetActualDate(tempStDate, out VirtualSDate);
                }
                if (Members.DateUnit == Date.DDMMYYYY)
                    prevActualDate = VirtualSDate.Day.ToString() + "-" + VirtualSDate.Month.ToString() + "-" + VirtualSDate.Year.ToString();
                else
                    prevActualDate = VirtualSDate.Month.ToString() + "-" + VirtualSDate.Day.ToString() + "-" + VirtualSDate.Year.ToString();

                Dictionary<string, Object[,]> exceldata = BuildExcelData(printing, tempStDate, tempEdDate);
                BuildExcelFromHashTable(exceldata, fileName);
                exceldata = null;

            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
        #endregion ExportDataReadings

        #region BuildExcelData
        /// <summary>
        /// This function builds the required excel data to be exported
        /// </summary>
        private Dictionary<string, Object[,]> BuildExcelData(Boolean bPrint, DateTime virtualStartDate, DateTime virtualEndDate)
        {
            // Maps each sheet name to a two-dimensional array. "File Information" holds key and
            // value rows, and each actual day gets a sheet named in the user's dash order. Each
            // row is an Object[1,6] from FormatForExcel, and the rows are flattened into a count ×
            // 6 array.
            Dictionary<string, Object[,]> dictExcelData = new Dictionary<string, Object[,]>();

            Dictionary<string, string> dictFileInfo = new Dictionary<string, string>();
            List<Document.Field> flds;

            if (!bPrint)
            {
                List<Document.Field> flds1;
                Document.CData.GetFileInfo(out flds, Document.CData.EndDate.ToOADate());
                Document.CData.GetExtractionInfo(out flds1, Document.CData.EndDate.ToOADate());

                foreach (Document.Field field in flds)
                {
                    if (dictFileInfo.Count == 3)
                        break;
                    foreach (Document.FieldElement element in field.Element)
                    {
                        if (dictFileInfo.Count == 3)
                            break;
                        if (element.Name == "UnitModelNumber" || element.Name == "TruckTrailerId" || element.Name == "UnitSerialNumber")
                        {
                            if (!dictFileInfo.ContainsKey(element.Name))
                                dictFileInfo.Add(element.Name, element.Value);
                        }
                    }
                }

                foreach (Document.Field field in flds1)
                {
                    if (dictFileInfo.Count == 9)
                        break;
                    foreach (Document.FieldElement element in field.Element)
                    {
                        if (dictFileInfo.Count == 9)
                            break;
                        if (element.Name == "DatamanVersion" || element.Name == "RecorderVersion" || element.Name == "Extraction Time" ||
                            element.Name == "DownloadType" || element.Name == "DownloadPath" || element.Name == "Signature")
                        {
                            if (!dictFileInfo.ContainsKey(element.Name))
                                dictFileInfo.Add(element.Name, element.Value);
                        }
                    }

                }

                // Row 0 is left empty, so five entries give a 6 × 2 array with the pairs in rows 1
                // to 5.
                Object[,] myArray = new Object[dictFileInfo.Count + 1, 2];

                int iCount = 1;
                foreach (KeyValuePair<string, string> kp in dictFileInfo)
                {
                    myArray[iCount, 0] = kp.Key;
                    myArray[iCount, 1] = kp.Value;
                    iCount++;

                }
                dictExcelData.Add("File Information", myArray);
            }

            Document.DateFilter df = new Document.DateFilter();
            string line;
            DateTime actDate;
            DateTime prevActDate = new DateTime();

            df.SetDateFilter(virtualStartDate, virtualEndDate, DateFilterType.DateRange);

            // objAl gathers the rows of the current day; a day change stores it under the day's
            // name and starts a new list.
            ArrayList objAl = new ArrayList();

            Dictionary<string, ArrayList> objHTemp = new Dictionary<string, ArrayList>();
            string curSheetName = string.Empty;

            if (m_textview == Document.Enumerations.TextViewType.SensorAndEvents)
            {
                int count = Document.CData.GetDataByDateForExcel(out flds, df);

                for (int i = 0; i < count; i++)
                {
                    bool showSecs = true;
                    Document.Field fld = flds[i];
                    actDate = DateTime.Parse(fld.ActualDateTime);

                    if (prevActDate.Day != actDate.Day || prevActDate.Month != actDate.Month || prevActDate.Year != actDate.Year)
                    {
                        // The first day has no earlier sheet to store. Dictionary.Add throws
                        // ArgumentException if a day name appears twice, and ExportExcelFile hands
                        // that exception to HandleException.
                        if (curSheetName != string.Empty)
                        {
                            objHTemp.Add(curSheetName, objAl);
                            objAl = new ArrayList();
                        }
                        prevActDate = actDate;
                        if (Members.DateUnit == Date.DDMMYYYY)
                            curSheetName = prevActDate.ToString("dd-MM-yyyy");
                        else
                            curSheetName = prevActDate.ToString("MM-dd-yyyy");
                    }

                    if (fld.Element != null)
                    {
                        if (fld.Type == "Event" && fld.ID != "70")
                        {
                            if (!Document.EventFilter.GetEventVisibility(int.Parse(fld.ID)))
                                continue;
                        }
                        else if (fld.ID == "70" && Utilities.glblnIsDCXFile && !string.IsNullOrEmpty(fld.ID) && !Document.EventFilter.GetEventVisibility(int.Parse(fld.ID)))
                            continue;

                        bool isParamADependent = Document.CData.FindField(fld.ID);
                        foreach (var obj in fld.GetFieldElements())
                        {
                            Document.FieldElement fe = (Document.FieldElement)obj;
                            // && binds tighter than ||, so the sensor filter applies to type
                            // Sensor, and to ID 70 outside DCX files; ID 87 is not included here.
                            if (fld.Type == "Sensor" || ((fld.ID == "70")) && !Utilities.glblnIsDCXFile)
                            {
                                if (Document.SensorFilter.GetSensorVisibility(fe.Name))
                                {
                                    showSecs = true;
                                }
                                else
                                    continue;
                            }
                            if (fe.Enable)
                            {
                                line = Document.CData.GetTextForElement(fe, fld, isParamADependent, false);

                                if (!string.IsNullOrEmpty(line))
                                {
                                    string date = "";
                                    if (showSecs)
                                    {

                                        actDate = DateTime.Parse(fld.ActualDateTime);
                                        date = DisplaySecondsInReports(actDate, date);
                                        showSecs = false;

                                    }

                                    FormatForExcel(ref objAl, fe.Text, line, date);
                                }
                            }
                        }
                    }
                }
            }
            else if (m_textview == Document.Enumerations.TextViewType.Sensors)
            {

                int count = Document.CData.GetSensorDataByDate(out flds, df);

                for (int i = 0; i < count; i++)
                {
                    bool showSecs = true;
                    Document.Field fld = flds[i];
                    actDate = DateTime.Parse(fld.ActualDateTime);

                    if (prevActDate.Day != actDate.Day || prevActDate.Month != actDate.Month || prevActDate.Year != actDate.Year)
                    {
                        if (curSheetName != string.Empty)
                        {
                            objHTemp.Add(curSheetName, objAl);
                            objAl = new ArrayList();
                        }
                        prevActDate = actDate;
                        if (Members.DateUnit == Date.DDMMYYYY)
                            curSheetName = prevActDate.ToString("dd-MM-yyyy");
                        else
                            curSheetName = prevActDate.ToString("MM-dd-yyyy");
                    }

                    if (fld.Element != null)
                    {
                        bool isParamADependent = Document.CData.FindField(fld.ID);
                        foreach (var obj in fld.GetFieldElements())
                        {
                            Document.FieldElement fe = (Document.FieldElement)obj;
                            if (Document.SensorFilter.GetSensorVisibility(fe.Name))
                            {
                                showSecs = true;
                                line = Document.CData.GetTextForElement(fe, fld, isParamADependent, false);
                                if (!string.IsNullOrEmpty(line))
                                {
                                    string date = "";
                                    if (showSecs)
                                    {

                                        actDate = DateTime.Parse(fld.ActualDateTime);
                                        date = DisplaySecondsInReports(actDate, date);
                                        showSecs = false;
                                    }

                                    FormatForExcel(ref objAl, fe.Text, line, date);
                                }
                            }

                        }
                    }
                }
            }
            else if (m_textview == Document.Enumerations.TextViewType.Events)
            {
                // The events sheet uses GetEventsDataByDate for all file types.
                int count = Document.CData.GetEventsDataByDate(out flds, df);

                for (int i = 0; i < count; i++)
                {
                    bool showSecs = true;
                    Document.Field fld = flds[i];
                    actDate = DateTime.Parse(fld.ActualDateTime);

                    if (prevActDate.Day != actDate.Day || prevActDate.Month != actDate.Month || prevActDate.Year != actDate.Year)
                    {
                        if (curSheetName != string.Empty)
                        {
                            objHTemp.Add(curSheetName, objAl);
                            objAl = new ArrayList();
                        }
                        prevActDate = actDate;
                        if (Members.DateUnit == Date.DDMMYYYY)
                            curSheetName = prevActDate.ToString("dd-MM-yyyy");
                        else
                            curSheetName = prevActDate.ToString("MM-dd-yyyy");
                    }

                    if (fld.Element != null && (string.IsNullOrEmpty(fld.ID) || Document.EventFilter.GetEventVisibility(int.Parse(fld.ID))))
                    {
                        bool isParamADependent = Document.CData.FindField(fld.ID);
                        foreach (var obj in fld.GetFieldElements())
                        {
                            Document.FieldElement fe = (Document.FieldElement)obj;
                            if (fe.Enable)
                            {
                                line = Document.CData.GetTextForElement(fe, fld, isParamADependent, false);
                                if (!string.IsNullOrEmpty(line))
                                {
                                    string date = "";
                                    if (showSecs)
                                    {

                                        actDate = DateTime.Parse(fld.ActualDateTime);
                                        date = DisplaySecondsInReports(actDate, date);
                                        showSecs = false;
                                    }

                                    FormatForExcel(ref objAl, fe.Text, line, date);
                                }
                            }
                        }
                    }
                }
            }
            // The last day's rows are stored after the loop; with no records they go under an
            // empty name.
            objHTemp.Add(curSheetName, objAl);

            foreach (string sheetName in objHTemp.Keys)
            {
                ArrayList objColl = objHTemp[sheetName];
                // Flattens the day's Object[1,6] rows into one count × 6 array, so a single Range
                // assignment fills the sheet.
                Object[,] myArray = new Object[objColl.Count, 6];
                for (int i = 0; i < objColl.Count; i++)
                {
                    Object[,] myObjReq = (Object[,])objColl[i];
                    myArray[i, 0] = myObjReq[0, 0];
                    myArray[i, 1] = myObjReq[0, 1];
                    myArray[i, 2] = myObjReq[0, 2];
                    myArray[i, 3] = myObjReq[0, 3];
                    myArray[i, 4] = myObjReq[0, 4];
                    myArray[i, 5] = myObjReq[0, 5];

                }
                dictExcelData.Add(sheetName, myArray);
            }
            objHTemp = null;
            return dictExcelData;
        }
        #endregion Build Excel Data

        #region BuildExcelFromHashTable
        private void BuildExcelFromHashTable(Dictionary<string, Object[,]> exceldata, string path)
        {
            // Creates an Excel instance through COM interop and runs under en-US culture while it
            // works, restoring the thread's culture at the end. Each sheet is filled as text from
            // A1, then the workbook is saved in the classic .xls format and Excel is closed.
            Microsoft.Office.Interop.Excel.ApplicationClass excelApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
            CultureInfo currCI = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            Microsoft.Office.Interop.Excel.Workbook objWB = excelApp.Workbooks.Add(System.Type.Missing);
            // Index n gives the letter of the nth column, with index 0 as a filler: 6 columns end
            // at "F" and 2 at "B". At most 26 columns can be named this way.
            string alphabetArray = "0ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            Object[,] myArray;
            Microsoft.Office.Interop.Excel.Worksheet sheet1;
            Microsoft.Office.Interop.Excel.Range objRange;
            string endRange;

            int sheetCounter = 1; //to counter the sheets of a workbook
            foreach (string sheetName in exceldata.Keys)
            {
                myArray = exceldata[sheetName];
                // Sheets.Add takes Before as its first argument. Each new sheet goes before the
                // sheet at sheetCounter, which keeps the sheets in key order ahead of the
                // workbook's starting sheets.
                sheet1 = (Microsoft.Office.Interop.Excel.Worksheet)objWB.Sheets.Add(objWB.Sheets[sheetCounter++], System.Type.Missing, 1, Microsoft.Office.Interop.Excel.XlSheetType.xlWorksheet);
                // Day names use dashes; Excel does not accept '/' in a sheet name.
                sheet1.Name = sheetName;

                endRange = alphabetArray.Substring(myArray.GetLength(1), 1);
                if (myArray.GetLength(0) > 0)
                {
                    objRange = sheet1.get_Range("A1", endRange + myArray.GetLength(0).ToString());
                    // The text format keeps Excel from turning times and values into numbers or
                    // dates.
                    objRange.NumberFormat = "@";
                    objRange.Value2 = myArray;
                }
            }

            // xlWorkbookNormal writes the classic workbook format, saved with exclusive access.
            objWB.SaveAs(path, Microsoft.Office.Interop.Excel.XlFileFormat.xlWorkbookNormal, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlExclusive, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
            objWB.Close(true, System.Type.Missing, System.Type.Missing);

            objWB = null;
            excelApp.Quit();
            excelApp = null;
            Thread.CurrentThread.CurrentCulture = currCI;
        }
        #endregion BuildExcelFromHashTable

        #region DisplaySecondsInReports Excel File
        /// <summary>
        /// Turns one export line into an Object[1,6] row. Column 0 is the time text, and the line
        /// split at runs of two spaces fills the next columns, so "Name  Value  Unit" gives Name,
        /// Value and Unit in columns 1 to 3. More than five pieces, or four when shifted, would
        /// index past the array.
        /// </summary>
        private void FormatForExcel(ref ArrayList ListoFEvents, string Format, string strText, string line)
        {
            Object[,] myArray = new Object[1, 6];

            myArray[0, 0] = line;
            string[] colText = new string[] { "  " };
            string[] parsedData = strText.Split(colText, StringSplitOptions.RemoveEmptyEntries);
            int index = 0;
            // "\\t" in C# is a backslash followed by t, not a tab; element text starting with it
            // moves the pieces one column right.
            if (Format.StartsWith("\\t"))
            {
                index = 1;
            }
            for (int i = 0; i < parsedData.Length; i++)
            {
                myArray[0, i + 1 + index] = parsedData[i];
            }
            ListoFEvents.Add(myArray);
        }
        #endregion STCR2853
        #endregion Export records into excel files

        #region InitializeComponent

        /// <summary>
        /// Builds the form: a toolbar with the date box, four navigation buttons and the file path,
        /// a read-only two-column grid, the day scroll bar with LargeChange 1, and the print
        /// document, then wires all handlers. The loaders address the grid columns by the names
        /// "dgvTextViewValue" and "dgvExtraInfo". Rows are 16 high with single full-row selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView1 = new System.Windows.Forms.ListView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tslblCurDate = new System.Windows.Forms.ToolStripLabel();
            this.tsbCurrentDate = new System.Windows.Forms.ToolStripTextBox();
            this.tsbStartDate = new System.Windows.Forms.ToolStripButton();
            this.tsbLeft = new System.Windows.Forms.ToolStripButton();
            this.tsbRight = new System.Windows.Forms.ToolStripButton();
            this.tsbEndDate = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslblFilePath = new System.Windows.Forms.ToolStripLabel();
            this.tsbFilePath = new System.Windows.Forms.ToolStripTextBox();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.panelTop = new System.Windows.Forms.Panel();
            this.hScrollBarRepTxt = new System.Windows.Forms.HScrollBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgvTextView = new System.Windows.Forms.DataGridView();
            this.lblDealerVersion = new System.Windows.Forms.Label();
            this.dgvTextViewValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvExtraInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTextView)).BeginInit();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.Location = new System.Drawing.Point(0, 4);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(892, 314);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslblCurDate,
            this.tsbCurrentDate,
            this.tsbStartDate,
            this.tsbLeft,
            this.tsbRight,
            this.tsbEndDate,
            this.toolStripSeparator1,
            this.tslblFilePath,
            this.tsbFilePath});
            this.toolStrip1.Location = new System.Drawing.Point(0, 4);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(892, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tslblCurDate
            // 
            this.tslblCurDate.Name = "tslblCurDate";
            this.tslblCurDate.Size = new System.Drawing.Size(80, 22);
            this.tslblCurDate.Text = "Current Date: ";
            // 
            // tsbCurrentDate
            // 
            this.tsbCurrentDate.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.tsbCurrentDate.Name = "tsbCurrentDate";
            this.tsbCurrentDate.ReadOnly = true;
            this.tsbCurrentDate.Size = new System.Drawing.Size(100, 25);
            // 
            // tsbStartDate
            // 
            this.tsbStartDate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbStartDate.Image = global::Renritia.UI.Properties.Resources.LeftMost;
            this.tsbStartDate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbStartDate.Name = "tsbStartDate";
            this.tsbStartDate.Size = new System.Drawing.Size(23, 22);
            this.tsbStartDate.ToolTipText = "Start Date";
            this.tsbStartDate.Click += new System.EventHandler(this.tsbStartDate_Click);
            // 
            // tsbLeft
            // 
            this.tsbLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLeft.Image = global::Renritia.UI.Properties.Resources.Left;
            this.tsbLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLeft.Name = "tsbLeft";
            this.tsbLeft.Size = new System.Drawing.Size(23, 22);
            this.tsbLeft.ToolTipText = "Previous Day";
            this.tsbLeft.Click += new System.EventHandler(this.tsbLeft_Click);
            // 
            // tsbRight
            // 
            this.tsbRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRight.Image = global::Renritia.UI.Properties.Resources.Right;
            this.tsbRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRight.Name = "tsbRight";
            this.tsbRight.Size = new System.Drawing.Size(23, 22);
            this.tsbRight.ToolTipText = "Next Day";
            this.tsbRight.Click += new System.EventHandler(this.tsbRight_Click);
            // 
            // tsbEndDate
            // 
            this.tsbEndDate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbEndDate.Image = global::Renritia.UI.Properties.Resources.RightMost;
            this.tsbEndDate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEndDate.Name = "tsbEndDate";
            this.tsbEndDate.Size = new System.Drawing.Size(23, 22);
            this.tsbEndDate.ToolTipText = "End Date";
            this.tsbEndDate.Click += new System.EventHandler(this.tsbEndDate_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tslblFilePath
            // 
            this.tslblFilePath.Name = "tslblFilePath";
            this.tslblFilePath.Size = new System.Drawing.Size(58, 22);
            this.tslblFilePath.Text = "File Path: ";
            // 
            // tsbFilePath
            // 
            this.tsbFilePath.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.tsbFilePath.Name = "tsbFilePath";
            this.tsbFilePath.ReadOnly = true;
            this.tsbFilePath.Size = new System.Drawing.Size(350, 25);
            // 
            // printDocument
            // 
            this.printDocument.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_EndPrint);
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.hScrollBarRepTxt);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelTop.Location = new System.Drawing.Point(0, 299);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(892, 19);
            this.panelTop.TabIndex = 2;
            // 
            // hScrollBarRepTxt
            // 
            this.hScrollBarRepTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hScrollBarRepTxt.LargeChange = 1;
            this.hScrollBarRepTxt.Location = new System.Drawing.Point(0, 0);
            this.hScrollBarRepTxt.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.hScrollBarRepTxt.Name = "hScrollBarRepTxt";
            this.hScrollBarRepTxt.Size = new System.Drawing.Size(892, 19);
            this.hScrollBarRepTxt.TabIndex = 5;
            this.hScrollBarRepTxt.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBarRepTxt_Scroll);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dgvTextView);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 29);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(892, 270);
            this.panel1.TabIndex = 3;
            // 
            // dgvTextView
            // 
            this.dgvTextView.AllowUserToAddRows = false;
            this.dgvTextView.AllowUserToDeleteRows = false;
            this.dgvTextView.AllowUserToResizeColumns = false;
            this.dgvTextView.AllowUserToResizeRows = false;
            this.dgvTextView.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvTextView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvTextView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvTextView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTextView.ColumnHeadersVisible = false;
            this.dgvTextView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvTextViewValue,
            this.dgvExtraInfo});
            this.dgvTextView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvTextView.Location = new System.Drawing.Point(0, 0);
            this.dgvTextView.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.dgvTextView.MultiSelect = false;
            this.dgvTextView.Name = "dgvTextView";
            this.dgvTextView.RowHeadersVisible = false;
            this.dgvTextView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvTextView.RowTemplate.Height = 16;
            this.dgvTextView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvTextView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTextView.Size = new System.Drawing.Size(892, 270);
            this.dgvTextView.TabIndex = 3;
            this.dgvTextView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTextView_CellClick);
            this.dgvTextView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvTextView_KeyUp);
            // 
            // lblDealerVersion
            // 
            this.lblDealerVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDealerVersion.AutoSize = true;
            this.lblDealerVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblDealerVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDealerVersion.ForeColor = System.Drawing.Color.Red;
            this.lblDealerVersion.Location = new System.Drawing.Point(748, 4);
            this.lblDealerVersion.Name = "lblDealerVersion";
            this.lblDealerVersion.Size = new System.Drawing.Size(143, 22);
            this.lblDealerVersion.TabIndex = 4;
            this.lblDealerVersion.Text = "Dealer Version";
            // 
            // dgvTextViewValue
            // 
            this.dgvTextViewValue.HeaderText = "";
            this.dgvTextViewValue.Name = "dgvTextViewValue";
            this.dgvTextViewValue.ReadOnly = true;
            this.dgvTextViewValue.Width = 725;
            // 
            // dgvExtraInfo
            // 
            this.dgvExtraInfo.HeaderText = "Extra Info";
            this.dgvExtraInfo.Name = "dgvExtraInfo";
            this.dgvExtraInfo.ReadOnly = true;
            this.dgvExtraInfo.Width = 525;
            // 
            // Reports_TextView
            // 
            this.AutoScroll = false;
            this.ClientSize = new System.Drawing.Size(892, 318);
            this.Controls.Add(this.lblDealerVersion);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.listView1);
            this.Name = "Reports_TextView";
            this.Text = "Text View";
            this.Load += new System.EventHandler(this.Reports_TextView_Load);
            this.Click += new System.EventHandler(this.Reports_TextView_Click);
            this.DoubleClick += new System.EventHandler(this.Reports_TextView_Click);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTextView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }          

        #endregion InitializeComponent

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components when disposing, then the base class releases the
            // form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        private ListView listView1;
        private ToolStrip toolStrip1;
        private ToolStripLabel tslblCurDate;
        private ToolStripTextBox tsbCurrentDate;
        private ToolStripLabel tslblFilePath;
        private ToolStripTextBox tsbFilePath;
        private ToolStripButton tsbLeft;
        private ToolStripButton tsbRight;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbStartDate;
        private ToolStripButton tsbEndDate;
        /// <summary>
        /// Print document whose PrintPage and EndPrint handlers read the temporary print file.
        /// </summary>
        private System.Drawing.Printing.PrintDocument printDocument;
        private Panel panelTop;
        private Panel panel1;
        /// <summary>
        /// Record grid, in which each row's Tag holds its Document.Field.
        /// </summary>
        private DataGridView dgvTextView;
        /// <summary>
        /// Day scroll bar; its value is the index of the shown day.
        /// </summary>
        private HScrollBar hScrollBarRepTxt;
        private IContainer components;
        private Label lblDealerVersion;
        private DataGridViewTextBoxColumn dgvTextViewValue;
        private DataGridViewTextBoxColumn dgvExtraInfo;
    }
    #endregion Report_TextView
}
