/*
 * Builds the report shown in this form: either a plain user list, or an IntelliSet settings
 * report. For IntelliSet reports the Load handler loads an RDLC template into an XmlDocument. It
 * clones table cells, columns and dataset fields once per IntelliSet, fills DataTables from the
 * settings adapter's sections and registers them as data sources. It then strips empty tables,
 * saves the edited definition to a temp file and points the local report at it. Flags, dependency
 * rows and the use-for-all list are shared instance state across these steps, so the builders must
 * run in the order the Load handler calls them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Microsoft.Reporting.WinForms;
using Microsoft.Win32;

using System.Diagnostics;
using ActiproSoftware.UIStudio;
using ActiproSoftware.UIStudio.Dock;
using fi = System.IO;

using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.DataLink;

namespace Renritia.UI
{
    /// <summary>
    /// This class display/prints print report
    /// </summary>
    public class ReportViewer : Form
    {

        #region Private Declaration
        /// <summary>
        /// Page images produced by Export, one MemoryStream per rendered page. PrintPage reads them
        /// by CurrentPageIndex, so Export must have run before Print is called.
        /// </summary>
        private IList<Stream> ReportStreams;
        /// <summary>
        /// Names of elements marked use for all IntelliSets, filled by ProcessElements and
        /// CheckElementDependency. GetRowValues reads it to collapse rows whose values repeat in
        /// every IntelliSet. A name may be added more than once; only Contains is used on it.
        /// </summary>
        List<string> AllIntelliSetsParams;
        /// <summary>
        /// Per section, the heading row of the multi-IntelliSet tables. Slot 0 holds a label and
        /// the later slots hold IntelliSet names. ProcessTables fills it and writes it as the first
        /// data row of each section table.
        /// </summary>
        Dictionary<string, string[]> FirstRowValues = null;
        /// <summary>
        /// Whitelist of element names for the customer worksheet, built by
        /// PopulateCustomerParamsList. It is read only when the report type is CustomerWorksheet,
        /// and it must be filled before any section is processed.
        /// </summary>
        List<string> CustomerWorkSheetParams;
        /// <summary>
        /// Names of report items and datasets to strip from the definition. Each skipped or empty
        /// table is added as a pair: its own item name, and the same name prefixed with
        /// IntelliSetReport_, which is its dataset name. HideTables then removes both.
        /// </summary>
        List<String> EmptyTables;
        /// <summary>
        /// Report item names that HideTables sets to visible; items listed here end with Hidden set
        /// to false. ProcessTables and PrintStandardIntelliSet add the label item of each section
        /// table that received rows.
        /// </summary>
        List<String> HiddenObjects;
        /// <summary>
        /// Rows for dependent elements, keyed by element name and kept apart from the normal rows;
        /// they are appended at the end of the Functional or Configuration tables. A value is a
        /// finished string[] row when built for the standard IntelliSet, and an ArrayList of label
        /// plus one value per IntelliSet otherwise.
        /// </summary>
        Dictionary<String, object> ConfigDependencyElements, FunctionalDependencyElements;
        /// <summary>
        /// Element names read from the master XML under the Together dependency. ProcessElements
        /// uses the list to hide Frozen rows or to prefix labels with Perish or Frozen.
        /// </summary>
        List<String> SSParameters;
        /// <summary>
        /// The RDLC template loaded from the startup folder and edited in memory. HideTables trims
        /// it, and the Load handler then saves it to the temp report path.
        /// </summary>
        XmlDocument ReportDocument;
        /// <summary>
        /// Maps the x prefix used by the XPath constants below to the report-definition namespace.
        /// Every SelectSingleNode call on ReportDocument passes it.
        /// </summary>
        XmlNamespaceManager XmlNameSpaceManager;
        /// <summary>
        /// Parameters handed to the local report after the edited definition is loaded. Their count
        /// depends on the report type; see InitilalizeReportParameters.
        /// </summary>
        Microsoft.Reporting.WinForms.ReportParameter[] ReportParameters;
        /// <summary>
        /// Set only by the IntelliSet constructor. When false, the Load handler builds the user
        /// list report instead.
        /// </summary>
        bool IsIntelliSetReport;
        public bool IsProductFreshOff = false;
        /// <summary>
        /// True only when a single IntelliSet has SSParameters enabled. It is mirrored in
        /// PrintDependency.IsSSParamTogether and read by ProcessElements to hide Frozen rows.
        /// </summary>
        public bool IsSSParamTogether = false;
        /// <summary>
        /// Set once a UnitOperation value of 2 is seen, and never cleared by the shown code
        /// afterwards. It lets the CityPiekMode row and timer flag carry over to later elements and
        /// IntelliSets.
        /// </summary>
        public bool IsCityPiekMode = false;
        /// <summary>
        /// Read together with PrintDependency.IsCityPiekModeTimer to decide whether CityPiekStart
        /// and CityPiekEnd are recorded as dependency rows.
        /// </summary>
        public bool IsCityPiekModeTimer = false;
        /// <summary>
        /// True only while PrintStandardIntelliSet runs. It makes CheckElementDependency build
        /// finished string[] rows instead of per-IntelliSet value lists.
        /// </summary>
        bool IsStandardIntelliSet;
        /// <summary>
        /// Whether the most recent ProductShieldFresh element was non-zero. It gates the
        /// ProductShieldFreshProtect and ProductShieldFreshTemp dependency rows.
        /// </summary>
        bool IsProductShieldFreshOn = false;
        /// <summary>
        /// The two Nulls counters count the ProductShieldFresh elements seen with value 0 since the
        /// last Protect or Temp write. They set how many blank cells pad those rows, so each value
        /// lands under its own IntelliSet column. CurrentPageIndex is the next page PrintPage
        /// draws.
        /// </summary>
        int NoOfIntelliSets, CurrentPageIndex, ProductShieldFreshProtectNulls, ProductShieldFreshTempNulls;
        /// <summary>
        /// CityPiekModeType keeps the latest CityPiekMode value; the start and end times print only
        /// when it is 2. strReportTitle becomes the Report_Title parameter.
        /// </summary>
        string ModelNumber, ModelFamily, strReportTitle, IntelliSet1Name,CityPiekModeType;
        /// <summary>
        /// Chooses both the RDLC template loaded in the Load handler and the number of report
        /// parameters.
        /// </summary>
        IntellisetReportType IntelliSetReportType;
        /// <summary>
        /// Holds ElementMapper, the name-to-element lookup that IsElementlLocked reads.
        /// AddSectionToElementMapper fills it.
        /// </summary>
        Context uiContext = new Context();
        
        /// <summary>
        /// Supplies the selected document, whose text gives the title's file name and the
        /// Maintenance check, and the tool window holding the settings adapter. It is null after
        /// the parameterless constructor, so IntelliSet reports need the second constructor.
        /// </summary>
        DockManager dmDockManager = null;
        /// <summary>
        /// Source of all IntelliSet sections, taken from the setup tool window in
        /// InitilalizeReportParameters. ProcessTables and the print methods read it, so it must be
        /// set first.
        /// </summary>
        SettingsAdapter saSettingsAdapter = null;
        /// <summary>
        /// Folder for the generated definition: a temp subfolder of the common folder. It is set on
        /// load and reused when the form closes to delete the file.
        /// </summary>
        string _dynamicReportPath;
        /// <summary>
        /// Created on the wait thread in StartWaitWindow and closed through StopWaitWindow, which
        /// runs on the form's thread.
        /// </summary>
        frmWaitScreen WaitWindow;
        /// <summary>
        /// The thread of the wait window wanted: set as it starts, cleared by StopWaitWindow.
        /// </summary>
        Thread waitThread;
        /// <summary>
        /// Cleared in the Load handler when the registry has the parent key but not the reader
        /// subkey. DisableExcelExport then removes the whole export button.
        /// </summary>
        bool IsPdfInstalled = true;

        /// <summary>
        /// Designer container; Dispose releases it when it was created.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The hosted report viewer control; it is docked to fill the form.
        /// </summary>
        private Microsoft.Reporting.WinForms.ReportViewer reportViewerControl;

        /// <summary>
        /// Lets StopWaitWindow queue itself onto the wait window's own thread.
        /// </summary>
        private delegate void StopWaitWindowDelegate();

        /// <summary>
        /// Column count of a standard IntelliSet row outside Functional: IncludeOnCard,
        /// UseForAllIntelliSet, ParameterName, SettingsRange and MySettings. Functional rows add a
        /// Lock column, for six in total.
        /// </summary>
        private const int STANDARDINTELLISET_COLUMNS = 5;

        #region Report names
        /// <summary>
        /// Template for the current IntelliSet report, loaded from the startup folder.
        /// </summary>
        private const string CURRENT_INTELLISET_REPORT = "CurrentIntelliSet.rdlc";
        /// <summary>
        /// Template shared by the dealer and the customer worksheets.
        /// </summary>
        private const string DEALER_WORKSHEET = "DealerWorksheet.rdlc";
        /// <summary>
        /// File name of the edited definition. It is saved under the temp folder on load and
        /// deleted when the form closes.
        /// </summary>
        private const string DYNAMIC_REPORT = "Report.rdlc";
        #endregion

        #region Report element name constants
        const string REPORT_FOOTER_COPYRIGHT = "Copyright Example Corp 2014";

        #region XPath queries
        private const string WIDTH = "//x:Width";
        /// <summary>
        /// Parent of all DataSet nodes. ProcessTables appends fields to its datasets, and
        /// HideTables removes datasets from it.
        /// </summary>
        private const string REPORT_DATASET = "//x:Report/x:DataSets";
        /// <summary>
        /// Resolves to the first table width in the body; ProcessTables sets it to 3in.
        /// </summary>
        private const string REPORT_TABLE_WIDTH = "//x:Report/x:Body/x:ReportItems/x:Table/x:Width";
        /// <summary>
        /// Parent of the body's report items, meaning the section tables and their labels.
        /// </summary>
        private const string REPORT_REPORTITEMS = "//x:Report/x:Body/x:ReportItems";
        #endregion

        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// Used for the user list report. IsIntelliSetReport stays false and no dock manager is
        /// set.
        /// </summary>
        public ReportViewer()
        {
            this.InitializeComponent();
            MainForm.LoadIcon(this);
        }

        /// <summary>
        /// Used for IntelliSet reports. fNoOfIntelliSets sets how many IntelliSet columns the
        /// tables get; above 6 it also switches to the wide, landscape layout.
        /// </summary>
        public ReportViewer(int fNoOfIntelliSets, DockManager fDockManager, IntellisetReportType fIntelliSetReportType, string fIntelliSet1Name)
        {
            this.InitializeComponent();
			MainForm.LoadIcon(this);
            this.IsIntelliSetReport = true;
            this.NoOfIntelliSets = fNoOfIntelliSets;
            this.IntelliSetReportType = fIntelliSetReportType;
            this.IntelliSet1Name = fIntelliSet1Name;
            this.dmDockManager = fDockManager;
        }
        #endregion

        #region SubReport Processing Events

        /// <summary>
        /// Occurs after report rendering completes and calls print functionality
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void reportViewerControl_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            try
            {
                // Opens the print dialog each time rendering completes, but only in Print mode and
                // only for IntelliSet reports. In preview the rendered report simply stays on
                // screen.
                if ((Printing)Members.PrintMode == Printing.Print)
                {
                    if (this.IsIntelliSetReport)
                    {
                        this.reportViewerControl.PrintDialog();
                    }
                }               
            }
            catch (Exception ex)
            {
                // The error is logged rather than shown, so a failing print dialog does not end
                // the form.
                ZenithExceptionHandler.LogExceptions(ex);           
            }

          }
        #endregion
        
        #region Form events
        private void OnReportViewerFormLoad(object sender, EventArgs e)
        {
            // Failures in this preparation block are swallowed, so the report build below still
            // runs. A missing temp folder then surfaces when the definition is saved.
            try
            {
                // The edited definition is written into this folder later in this method. Creating
                // it here keeps that Save call from failing on a missing folder.
                _dynamicReportPath = fi.Path.Combine(Utilities.glCommonFolderLocationString, "temp");
                if (!fi.Directory.Exists(_dynamicReportPath))
                {
                    fi.Directory.CreateDirectory(_dynamicReportPath);
                }

                // Both copies of the SS flag start false, so a value left by a previous report
                // cannot carry into this one.
                IsSSParamTogether = false;
                PrintDependency.IsSSParamTogether = false;
                reportViewerControl.SetDisplayMode(DisplayMode.PrintLayout);
            }
            catch
            {
            
            }

            try
            {
                if (!this.IsIntelliSetReport)
                {
                    // User list report: the first table returned by the profile manager feeds the
                    // localized definition that Localization loads.
                    DataSet dsUsers = new DataSet();
                    dsUsers = Framework.ProfileManager.GetAllUser();
                    if (dsUsers != null && dsUsers.Tables.Count > 0)
                    {
                        DataTable dtUser = dsUsers.Tables[0];
                        // Reset clears any earlier definition and data sources before the
                        // localized definition is loaded.
                        reportViewerControl.Reset();
                        reportViewerControl.LocalReport.DisplayName = MessageResource.UsersReport;
                        reportViewerControl.DocumentMapCollapsed = true;
                        Localization();
                        reportViewerControl.LocalReport.DataSources.Add(new ReportDataSource(ConstantResource.UserReportDataset, dtUser));

                        this.reportViewerControl.RefreshReport();
                    }
                }
                else
                {
                    // In export mode the form stays hidden. SelbeRelExport later saves the
                    // rendered report, and the form then closes itself.
                    if (Members.IsSelbeRelExport == true)
                    {
                        this.Hide();
                    }
                                        
                    // IsPdfInstalled is cleared only when the parent key exists and lacks the
                    // reader subkey. If the parent key is absent, the flag stays true.
                    RegistryKey key = Registry.LocalMachine.OpenSubKey("Software");
                    RegistryKey Adobe = key.OpenSubKey("Adobe");
                    if (Adobe != null)
                    {
                        if(Adobe.OpenSubKey("Acrobat Reader") == null)
                            IsPdfInstalled = false;
                    }
                    

                    MaximizeBox = true;                    
                    // These handlers are attached here, not in the designer, so they apply only to
                    // IntelliSet reports.
                    this.reportViewerControl.ReportError += new Microsoft.Reporting.WinForms.ReportErrorEventHandler(reportViewerControl_ReportError);
                    // Per-report state is rebuilt on every load. The builders below add to these
                    // collections, and HideTables consumes EmptyTables and HiddenObjects.
                    EmptyTables = new List<String>();
                    HiddenObjects = new List<String>();
                    ConfigDependencyElements = new Dictionary<String, object>();
                    FunctionalDependencyElements = new Dictionary<String, object>();
                    AllIntelliSetsParams = new List<string>();  
                    this.ReportDocument = new XmlDocument();                   
                    this.reportViewerControl.RenderingComplete += new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(this.reportViewerControl_RenderingComplete);
                    reportViewerControl.Reset();
                    // Local mode: the definition and the data come from this process.
                    reportViewerControl.ProcessingMode = ProcessingMode.Local;
                    // The namespace manager uses ReportDocument's name table, so it must be
                    // created after ReportDocument.
                    XmlNameSpaceManager = new XmlNamespaceManager(this.ReportDocument.NameTable);
                    XmlNameSpaceManager.AddNamespace("rd", "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner");
                    XmlNameSpaceManager.AddNamespace("x", "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition");
                                       
                    // SSParameters must be filled before any element is processed, since
                    // ProcessElements reads it.
                    InitReportElements();
                    // The wait window waits on a separate thread while this thread builds the
                    // report.
                    if ((Printing)Members.PrintMode == Printing.Print)
                    {
                        Thread th = new Thread(StartWaitWindow);
                        // waitThread is set before Start, so the predicate in StartWaitWindow
                        // already finds its own thread named when it first runs.
                        waitThread = th;
                        th.Start();
                    }

                    // Must run before the print methods. It sets saSettingsAdapter and
                    // ModelNumber, which they read, and fills ReportParameters for SetParameters
                    // below.
                    InitilalizeReportParameters();
                    // Each branch loads its template into ReportDocument and adds data sources.
                    // The customer worksheet first builds its whitelist, which ProcessElements
                    // reads.
                    if (this.IntelliSetReportType == IntellisetReportType.CurrentIntelliSet)
                    {
                        PrintCurrentIntelliSet();
                    }
                    else if (this.IntelliSetReportType == IntellisetReportType.DealerWorksheet)
                    {
                        PrintDealerWorksheet();
                    }
                    else if(this.IntelliSetReportType == IntellisetReportType.CustomerWorksheet)
                    {
                        PopulateCustomerParamsList();
                        PrintCustomerWorksheet();
                    }
                    // Strips empty tables and datasets and sets the page size, editing
                    // ReportDocument before it is saved.
                    HideTables();

                    //Save the Report after  hiding the tables
                    String sReportPath = fi.Path.Combine(_dynamicReportPath, DYNAMIC_REPORT);
                    // Any earlier file is deleted before Save writes the edited definition.
                    if (fi.File.Exists(sReportPath))
                    {
                        fi.File.Delete(sReportPath);
                    }
                    this.ReportDocument.Save(sReportPath);
                    
                    // ReportPath makes the local report read the edited definition. The parameters
                    // are then matched by name against it, so every name in
                    // InitilalizeReportParameters must exist in the loaded template.
                    reportViewerControl.LocalReport.ReportPath = sReportPath;
                    reportViewerControl.LocalReport.SetParameters(this.ReportParameters);

                    if (Members.IsSelbeRelExport == true)
                    {
                        // Export mode renders straight to a file the user picks and then closes,
                        // without showing the viewer.
                        SelbeRelExport();
                        this.Close();
                    }
                    else
                    {
                        // Preview: RefreshReport starts rendering, and RenderingComplete then
                        // opens the print dialog in Print mode.
                        reportViewerControl.RefreshReport();
                    }
                }                
            }
            catch(Exception ex)
            {
                // Any build failure is logged only. The finally block still restores the cursor
                // and control box and ends the wait window.
                AuditHandler.LogError(ex.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
                ControlBox = true;
                // Runs on success and on failure alike, so the wait window is told to end either
                // way.
                StopWaitWindow();
            }
        }

        //reference https://msdn.microsoft.com/en-us/library/ms252091(v=vs.110).aspx
        private void SelbeRelExport()
        {
            // Render fills all these out values, but only the returned bytes are used.
            Warning[] warnings;
            string[] streamids;
            string mimeType = string.Empty;
            string encoding = string.Empty;
            string extension = string.Empty;
            Byte[] bytes= new byte[256];

            string fileName = string.Empty;
            SaveFileDialog SFD = new SaveFileDialog();
            // The filter offers PDF and xlsx. The render format is chosen from the ending of the
            // name the user gives, compared after ToLower, so .PDF works too.
            SFD.Filter = "*PDF files (*.pdf)|*.pdf|Excel Worksheets|*.xlsx";
            SFD.RestoreDirectory = true;
            SFD.FileName = fileName;
            
            // A cancelled dialog writes nothing.
            DialogResult result = SFD.ShowDialog();

                if (result == DialogResult.OK)
                {
                    if (SFD.FileName.ToLower().EndsWith(".pdf"))
                    {
                        // PDF renderer of the local report.
                        bytes = reportViewerControl.LocalReport.Render("PDF", null, out mimeType, out encoding, out extension, out streamids, out warnings);
                    }
                    else if (SFD.FileName.ToLower().EndsWith(".xlsx"))
                    {
                        // EXCELOPENXML is the local report's renderer name for xlsx workbooks.
                        bytes = reportViewerControl.LocalReport.Render("EXCELOPENXML", null, out mimeType, out encoding, out extension, out streamids, out warnings);
                    }
                    
                    // FileMode.Create overwrites an existing file of the same name.
                    FileStream stream = new FileStream(SFD.FileName, FileMode.Create);
                    stream.Write(bytes, 0, bytes.Length);
                
                    stream.Close();
                }            
        }
        
        /// <summary>
        /// This method raises Error if printing/preview failes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void reportViewerControl_ReportError(object sender, ReportErrorEventArgs e)
        {
            try
            {
                // Only errors whose stack trace contains OnExport are acted on: the user sees the
                // preview message and the form closes. Other report errors are not handled here.
                if (e.Exception.StackTrace.Contains("OnExport"))
                {
                    MessageBox.Show(MessageResource.PrintIntelliSetPreview, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                }
            }
            catch (Exception ex)
            {
                ZenithExceptionHandler.LogExceptions(ex);  
            }
        }                

        #endregion

        #region Private Methods
        /// <summary>
        /// This method loads the report from the embedded resources
        /// </summary>
        private void Localization()
        {
            // Translate Report
            XmlDocument ReportDefinition = Utilities.LocalizeReport(Application.StartupPath + "\\" + ConstantResource.UserListFileName);

            //Change the report path to empty
            reportViewerControl.LocalReport.ReportPath = string.Empty;
            // ReportPath was cleared just above, so the definition loaded from the localized XML
            // is the one the report uses.
            if (ReportDefinition != null)
            {
                // The localized document is passed as text through a StringReader.
                // LoadReportDefinition reads it before the reader is closed, and Refresh then
                // applies it.
                using (StringReader reportDefinitionStream = new StringReader(ReportDefinition.DocumentElement.OuterXml))
                {
                    reportViewerControl.LocalReport.LoadReportDefinition(reportDefinitionStream);
                    reportDefinitionStream.Close();
                    reportViewerControl.LocalReport.Refresh();
                }
            }                                                 
           
            
        }

        /// <summary>
        /// This method gets executed in a sepereate thread which prints a message till printing is
        /// is done in main thread
        /// </summary>
        private void StartWaitWindow()
        {
            // This runs on its own thread, and ShowDialogWhile blocks that thread until
            // StopWaitWindow ends the window.
            if((Printing)Members.PrintMode == Printing.Print)
            {
                // The message follows the print mode. The Load handler starts this thread only in
                // Print mode.
                WaitWindow = new frmWaitScreen("Generating Report...");
                WaitWindow.Text = "Print...";
            }
            else
            {
                
                WaitWindow = new frmWaitScreen("Generating Preview...");
                WaitWindow.Text = "Print Preview...";
            }
            // The thread captures itself, so the window lasts only while waitThread still names
            // this thread. Clearing waitThread, or pointing it at another thread, ends it.
            Thread own = Thread.CurrentThread;
            WaitWindow.ShowDialogWhile(() => waitThread == own);
        }

        
        /// <summary>
        /// This method used to stop the wait window.
        /// </summary>
        private void StopWaitWindow()
        {
            // A window not yet shown closes itself, no longer wanted (StartWaitWindow).
            waitThread = null;
            // If the window or its handle does not exist yet, nothing more is done here; the
            // cleared waitThread covers that case.
            if(this.WaitWindow != null && this.WaitWindow.IsHandleCreated)
            {
                // The window belongs to the thread that shows it, so a call from another thread
                // re-enters this method on that thread through BeginInvoke, without waiting.
                if (this.WaitWindow.InvokeRequired)
                {
                    StopWaitWindowDelegate d = new StopWaitWindowDelegate(StopWaitWindow);
                    // BeginInvoke queues this same method on the window's thread. There
                    // InvokeRequired is false, so Close runs.
                    this.WaitWindow.BeginInvoke(d);
                }
                else
                {
                    this.WaitWindow.Close();
                }
            }
        }

        /// <summary>
        /// Finds the reportviewer's toolstrip for maniplation
        /// </summary>
        /// <param name="fControl">Report viewer control.</param>
        /// <returns></returns>
        private ToolStrip FindControlToolStrip(Control fControl)
        {
            ToolStrip toolStrip = null;
            // Depth-first search through the child controls. A child named toolStrip1 is returned
            // at once; otherwise each child's subtree is searched in order. The result is null
            // when nothing matches.
            foreach (Control control in fControl.Controls)
            {
                if (control.Name == "toolStrip1")
                {
                    toolStrip = (ToolStrip)(control);
                    break;
                }
                toolStrip = FindControlToolStrip(control);
                if (toolStrip != null)
                {
                    break;
                }
            }
            return toolStrip;
        }

        /// <summary>
        /// Method to hide the Excel format from the export drop down button
        /// </summary>
        /// <param name="fReportViewerControl">Report viewer control.</param>
        private void DisableExcelExport(Microsoft.Reporting.WinForms.ReportViewer fReportViewerControl)
        {
            ToolStrip ReportViewerToolStrip = null;
            ReportViewerToolStrip = this.FindControlToolStrip(fReportViewerControl);

            // Without the PDF reader the whole export button is removed, so the export lookup
            // below then finds nothing to change.
            if (!this.IsPdfInstalled)
                ReportViewerToolStrip.Items.RemoveByKey("export");

            if (ReportViewerToolStrip !=null)
            {
                ToolStripDropDownButton exportButton = (ToolStripDropDownButton)ReportViewerToolStrip.Items["export"];

                if(exportButton !=null)
                {
                    // Each opening of the export drop-down removes the first item whose text is
                    // exactly Excel, then stops scanning. Each call of this method attaches one
                    // more handler.
                    exportButton.DropDownOpened += (sender, e) =>
                                                        {
                                                            foreach (ToolStripItem item in exportButton.DropDownItems)
                                                            {
                                                              if(item.Text == "Excel")
                                                              {
                                                                  exportButton.DropDownItems.Remove(item);
                                                                  return;
                                                              }
                                                            }
                                                        };
                }
            }

            
        }

        /// <summary>
        /// Initialize report elements
        /// </summary>
        private void InitReportElements()
        {
            MasterXMLReader masterXMLReader = new MasterXMLReader();
            List<DataRow> SSParametersDependency = null;
            this.SSParameters = new List<String>();
            List<String> ParamList = new List<String>();
            // Rows under the Together dependency; column 1 of each row is the element name kept in
            // SSParameters.
            SSParametersDependency = masterXMLReader.GetSSParameterDependeny("Together");
            for (int j = 0; j < SSParametersDependency.Count; j++)
            {
                this.SSParameters.Add(SSParametersDependency[j][1].ToString());
            }
        }

        /// <summary>
        /// This method initializes the report parameter.
        /// </summary>
        private void InitilalizeReportParameters()
        {
            // Sized for the 22 parameters of the worksheet templates. The CurrentIntelliSet branch
            // below swaps in a 17-slot array, so slots 17 to 21 are filled only for the other
            // report types.
            this.ReportParameters = new Microsoft.Reporting.WinForms.ReportParameter[22];
            MasterXMLReader masterXMLReader = new MasterXMLReader();
            // The settings adapter comes from the first control of the setup tool window, which
            // must be a DataMicroprocessorSetup.
            this.saSettingsAdapter = ((DataMicroprocessorSetup)this.dmDockManager.ToolWindows[UIManager.ToolWindowString].Controls[0]).settingsAdapter;
            this.ModelNumber = this.saSettingsAdapter.ModelNumber;
            // The model family is looked up in the master XML from the model number.
            this.ModelFamily = masterXMLReader.GetModelParent("ModelFamily", "UnitModelNo", this.saSettingsAdapter.ModelNumber);
            // The selected document's text names the file in the report title.
            string fFileName = this.dmDockManager.SelectedDocument.Text;
            if (this.IntelliSetReportType == IntellisetReportType.CurrentIntelliSet)
            {
                this.ReportParameters = new Microsoft.Reporting.WinForms.ReportParameter[17];
                this.strReportTitle = string.Format("{0} {1}", ControlResource.Print_Current ,fFileName);
            }
            else if(this.IntelliSetReportType == IntellisetReportType.DealerWorksheet)
            {
                this.strReportTitle = string.Format("{0} {1}",ControlResource.Print_DealerWorksheetfor,fFileName);
                
            }
            else if(this.IntelliSetReportType == IntellisetReportType.CustomerWorksheet)
            {
                this.strReportTitle = string.Format("{0} {1}", ControlResource.Print_CustomerWorksheet, fFileName);
            }

            // Spelling is normalised first; then the Unicode character 8482 is appended after each
            // IntelliSet. For example, a title containing Intelliset becomes IntelliSet followed
            // by that character. Because both steps end on IntelliSet, the order of the two
            // Replace calls matters.
            this.strReportTitle = this.strReportTitle.Replace("Intelliset", "IntelliSet");
            this.strReportTitle = this.strReportTitle.Replace("IntelliSet", "IntelliSet" + char.ConvertFromUtf32(8482));
            // MM/dd/yyyy is the default; dd/MM/yyyy is used when the user's date unit is DDMMYYYY.
            string dateFormat = DateTime.Now.ToString("MM/dd/yyyy");
            if ((Date)Members.DateUnit == Date.DDMMYYYY)
            {
                dateFormat = DateTime.Now.ToString("dd/MM/yyyy");
            }
                
            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            string strReportFooter = string.Format("{5} {0:00}.{1:00}.{2:00}\n{3} {4}", version.Major, version.Minor, version.Build, ConstantResource.REPORT_FOOTER_COPYRIGHT, DateTime.Now.Year, ControlResource.Print_CarrierSellenixTruckReports);

            // Slots 0 to 16 exist for every report type. Each name must match a parameter declared
            // in the loaded template.
            this.ReportParameters[0] = new Microsoft.Reporting.WinForms.ReportParameter("Report_Title", this.strReportTitle);
            this.ReportParameters[1] = new Microsoft.Reporting.WinForms.ReportParameter("Report_Date", dateFormat);
            this.ReportParameters[2] = new Microsoft.Reporting.WinForms.ReportParameter("Report_Footer", strReportFooter);            
            this.ReportParameters[3] = new Microsoft.Reporting.WinForms.ReportParameter("Model_Family", this.ModelFamily);
            this.ReportParameters[4] = new Microsoft.Reporting.WinForms.ReportParameter("Model_Number", this.ModelNumber);                        
            this.ReportParameters[5] = new Microsoft.Reporting.WinForms.ReportParameter("Report_FileName", DataMicroprocessorSetup.DotSetFileName);
            this.ReportParameters[6] = new Microsoft.Reporting.WinForms.ReportParameter("IntelliSet1Name", IntelliSet1Name);
            this.ReportParameters[7] = new Microsoft.Reporting.WinForms.ReportParameter("Model_Family_Header", ControlResource.Print_ModelFamily);
            this.ReportParameters[8] = new Microsoft.Reporting.WinForms.ReportParameter("Model_Number_Header", ControlResource.Print_ModelNumber);
            this.ReportParameters[9] = new Microsoft.Reporting.WinForms.ReportParameter("Parameter_Name", ControlResource.Print_ParameterName);
            this.ReportParameters[10] = new Microsoft.Reporting.WinForms.ReportParameter("Configuration_Parameters", ControlResource.Print_ConfigurationParameters);
            this.ReportParameters[11] = new Microsoft.Reporting.WinForms.ReportParameter("Functional_Parameters", ControlResource.Print_FunctionalParameters);
            this.ReportParameters[12] = new Microsoft.Reporting.WinForms.ReportParameter("Meters_Parameters", ControlResource.Print_Meters);
            this.ReportParameters[13] = new Microsoft.Reporting.WinForms.ReportParameter("Sensors_Parameters", ControlResource.Print_Sensors);
            this.ReportParameters[14] = new Microsoft.Reporting.WinForms.ReportParameter("Events_Parameters", ControlResource.Print_Events);
            this.ReportParameters[15] = new Microsoft.Reporting.WinForms.ReportParameter("Intervals_Parameters", ControlResource.Print_Intervals);
            this.ReportParameters[16] = new Microsoft.Reporting.WinForms.ReportParameter("Custom_Messages_Parameters", ControlResource.Print_CustomMessages);

            // The worksheet templates declare five more column-heading parameters, placed in slots
            // 17 to 21.
            if (this.IntelliSetReportType != IntellisetReportType.CurrentIntelliSet)
            {
                this.ReportParameters[17] = new Microsoft.Reporting.WinForms.ReportParameter("Write_On_Card", ControlResource.Print_Write_On_Card);
                this.ReportParameters[18] = new Microsoft.Reporting.WinForms.ReportParameter("Use_For_All_IntelliSets", ControlResource.Print_Use_For_All_IntelliSets);
                this.ReportParameters[19] = new Microsoft.Reporting.WinForms.ReportParameter("Lock_Value", ControlResource.Print_Lock_Value);
                this.ReportParameters[20] = new Microsoft.Reporting.WinForms.ReportParameter("Settings_Value", ControlResource.Print_Settings_Value);
                this.ReportParameters[21] = new Microsoft.Reporting.WinForms.ReportParameter("Default_Values", ControlResource.Print_Default_Values);
            }            
            // Lets the report show images stored outside the definition.
            this.reportViewerControl.LocalReport.EnableExternalImages = true;
        }

        /// <summary>
        ///  Populates CustomerWorkSheet Params List
        /// </summary>
        private void PopulateCustomerParamsList()
        {
            // ProcessElements hides customer worksheet elements whose name is not listed here.
            // Names must match the element Name exactly, case included.
            this.CustomerWorkSheetParams = new List<string>();
            this.CustomerWorkSheetParams.Add("SetPoint");
            this.CustomerWorkSheetParams.Add("ParametersLockout");
            this.CustomerWorkSheetParams.Add("ProductShieldEcono");
            this.CustomerWorkSheetParams.Add("ProductShieldEconoMinTemp");
            this.CustomerWorkSheetParams.Add("ProductShieldEconoMaxTemp");
            this.CustomerWorkSheetParams.Add("ProductShieldEconoDeltaT"); 
            this.CustomerWorkSheetParams.Add("ProductShieldHighAir"); 
            this.CustomerWorkSheetParams.Add("ProductShieldHighAirMinTemp");
            this.CustomerWorkSheetParams.Add("ProductShieldHighAirMaxTemp");
            this.CustomerWorkSheetParams.Add("ProductShieldHighAirDeltaT");
            this.CustomerWorkSheetParams.Add("ProductShieldWinter");            
            this.CustomerWorkSheetParams.Add("Range1Lock");
            this.CustomerWorkSheetParams.Add("Range1MinimumTemp");
            this.CustomerWorkSheetParams.Add("Range1MaximumTemp");
            this.CustomerWorkSheetParams.Add("Range2Lock");
            this.CustomerWorkSheetParams.Add("Range2MinimumTemp");
            this.CustomerWorkSheetParams.Add("Range2MaximumTemp");
            this.CustomerWorkSheetParams.Add("DoorSwitch");
            this.CustomerWorkSheetParams.Add("DoorSwitchShutdown");
            this.CustomerWorkSheetParams.Add("UnitShutdownBelow");
            this.CustomerWorkSheetParams.Add("EngineSpeed");
            this.CustomerWorkSheetParams.Add("RunLowSpeedBelow");
            this.CustomerWorkSheetParams.Add("C2SupplyAirLimitS/S");
            this.CustomerWorkSheetParams.Add("C2SupplyAirLimitCont");
            this.CustomerWorkSheetParams.Add("HighSpeedPulldown");
            this.CustomerWorkSheetParams.Add("EnableIntellisetat=Key");            
            this.CustomerWorkSheetParams.Add("DefrostTimerSetFor");            
            this.CustomerWorkSheetParams.Add("PerishMinRunTime");
            this.CustomerWorkSheetParams.Add("PerishMinOffTime");
            this.CustomerWorkSheetParams.Add("PerishRestartTemp");
            this.CustomerWorkSheetParams.Add("PerishOverrideTemp");
            this.CustomerWorkSheetParams.Add("PerishMaxOffTime");
            this.CustomerWorkSheetParams.Add("PerishableSensitiveProduct");
            this.CustomerWorkSheetParams.Add("TempControl");
            this.CustomerWorkSheetParams.Add("EcoMode");
            this.CustomerWorkSheetParams.Add("FreshProtect");
            this.CustomerWorkSheetParams.Add("LowSpeedStartupStartStop");
            this.CustomerWorkSheetParams.Add("LowSpeedStartupContinuous");
        }

        /// <summary>
        /// Adds the section to the elementmapper for maintaining a single copy as back ground threads 
        /// may change the values of the elements while in print preview.
        /// </summary>
        /// <param name="fSection">ISection implemented section.</param>
        private void AddSectionToElementMapper(ISection fSection)
        {
            // A null section or an empty element array adds nothing. An element whose name is
            // already mapped keeps its first entry.
            if (fSection != null)
            {
                ISectionElement[] sectionElements = fSection.GetSectionElements();
                if (sectionElements != null && sectionElements.Length > 0)
                {
                    foreach (ISectionElement sectionElement in sectionElements)
                    {
                        if (!this.uiContext.ElementMapper.ContainsKey(sectionElement.Name))
                            this.uiContext.ElementMapper.Add(sectionElement.Name, sectionElement);
                    }
                }
            }
        }

        /// <summary>
        /// Check the section element's lock status
        /// </summary>
        /// <param name="fSectionElement">SectionElement.</param>
        /// <returns>true/false</returns>
        private bool IsElementlLocked(ISectionElement fSectionElement)
        {
            MasterXMLReader MasterXmlReader = new MasterXMLReader();
            // The master XML names the element that controls this one's lockout. The element
            // counts as locked when that controller's value is exactly 1; no dependency means
            // unlocked.
            string ElementDependency = MasterXmlReader.GetLockoutDependency(fSectionElement.Name);
            if ((!string.IsNullOrEmpty(ElementDependency)))
            {
                // The controlling element must already be in ElementMapper.
                // AddSectionToElementMapper fills it from the standard Functional section before
                // that section's elements are processed.
                ISectionElement ActualElement = this.uiContext.ElementMapper[ElementDependency];
                {
                    if (ActualElement.Value != null)
                    {
                        if(ActualElement.Value == "1")
                        {
                            return true;
                        }                        
                    }
                }
            }            
            return false;   
        }

        /// <summary>
        /// Method to handle element dependency
        /// </summary>
        /// <param name="fSectionElement">ISection element.</param>
        /// <param name="fIsBlankWorksheet">Is this function/method of the selected worksheet is Blank.</param>
        /// <param name="fSectionName">Section name.</param>
        /// <param name="fIsContinue">true/false</param>
        private void CheckElementDependency(ISectionElement fSectionElement, bool fIsBlankWorksheet, SectionName fSectionName, out bool fIsContinue)
        {
            // bIsReturn marks the element to be recorded below as a dependency row. fIsContinue
            // tells ProcessElements to drop the element from the normal rows.
            bool bIsReturn = false;
            fIsContinue = false;
            switch (fSectionElement.Name)
            {
                // Flags set here are read by later elements, so the outcome depends on elements
                // arriving in section order: UnitOperation before CityPiekMode, and CityPiekMode
                // before the start and end times.
                case "UnitOperation": //If CP is only ON value be Continous else Standby
                    {
                        // Once IsCityPiekMode is true it stays true, so a later UnitOperation with
                        // another value still sets the shared flag.
                        if (fSectionElement.Value == "2" || IsCityPiekMode)
                        {
                            PrintDependency.IsCityPiekMode = true;
                            this.IsCityPiekMode = true;
                        }
                        else
                        {
                            PrintDependency.IsCityPiekMode = false;
                        }
                    }
                    break;
                case "SSParameters": //If SSParameters and EnableStartStop both ON then IsSSParamTogether be true
                    {

                        // With more than one IntelliSet the SS flag is always false. With exactly
                        // one it follows the element's value, 1 meaning enabled.
                        if (this.NoOfIntelliSets > 1)
                        {
                            this.IsSSParamTogether = false;
                            PrintDependency.IsSSParamTogether = false;
                        }
                        else if (this.NoOfIntelliSets == 1)
                        {
                            if (fSectionElement.Value == "1") //Enable
                            {
                                this.IsSSParamTogether = true;
                                PrintDependency.IsSSParamTogether = true;
                            }
                            else
                            {
                                this.IsSSParamTogether = false;
                                PrintDependency.IsSSParamTogether = false;
                            }
                        }
                    }
                    break;
                // The start and end times are always dropped from the normal rows. They are
                // recorded as dependency rows only when a timer flag is set.
                case "CityPiekStart":
                case "CityPiekEnd":
                    {
                        if(PrintDependency.IsCityPiekModeTimer || IsCityPiekModeTimer)
                        {
                            bIsReturn = true;
                        }
                        fIsContinue = true;
                    }
                    break;
                case "CityPiekMode":
                    {
                        // The timer flag is set when this mode is 2 with the shared city flag on,
                        // when this instance's city flag is on, or when the element is marked use
                        // for all IntelliSets. The mode value is kept for the start and end time
                        // checks.
                        if ((fSectionElement.Value == "2" && PrintDependency.IsCityPiekMode)||(this.IsCityPiekMode || (!string.IsNullOrEmpty(fSectionElement.UseForAllIntellisets) && fSectionElement.UseForAllIntellisets.ToUpper().Equals("TRUE"))))
                        {
                            PrintDependency.IsCityPiekModeTimer = true;
                        }
                        else
                        {
                            PrintDependency.IsCityPiekModeTimer = false;
                        }
                        this.CityPiekModeType = fSectionElement.Value;
                    }
                    break;
                // ProductShieldFresh always becomes a dependency row and also stays in the normal
                // rows. A value of 0 turns the flag off and adds one to both padding counters; for
                // example, two IntelliSets with 0 leave both counters at 2.
                case "ProductShieldFresh" :
                    {
                        if (fSectionElement.Value != "0")
			            {
				            this.IsProductShieldFreshOn = true;
			            }
                        else
                        {
                            this.IsProductShieldFreshOn = false;
                            ProductShieldFreshProtectNulls++;
                            ProductShieldFreshTempNulls++;

                        }
                        bIsReturn = true;
                        fIsContinue = false;
                    }
                    break;
                // Protect becomes a dependency row only while the last ProductShieldFresh was
                // non-zero, and it stays in the normal rows.
                case "ProductShieldFreshProtect":
                    {                        
                        if (this.IsProductShieldFreshOn)
                        {
                            bIsReturn = true;
                        }
                        fIsContinue = false;
                    }
                    break;
                // Temp follows the same rule as Protect.
                case "ProductShieldFreshTemp":
                    {
                        if (this.IsProductShieldFreshOn)
                        {
                            bIsReturn = true;
                        }
                        fIsContinue = false;
                    }
                    break;
                default:
                    break;
            }

            if (bIsReturn)
            {
                // Standard IntelliSet mode: one finished string[] row per element. It is stored
                // with Add, so each element name may occur once per dictionary.
                if (this.IsStandardIntelliSet)
                {
                    if (fSectionElement.Name.Equals("CityPiekStart") ||
                            fSectionElement.Name.Equals("CityPiekEnd"))
                    {
                        // The start and end times are left out unless the latest CityPiekMode
                        // value is 2.
                        if (this.CityPiekModeType != "2")
                        {
                            return;
                        }
                    }

                    string[] str = null;
                    string strUseForAllIntelliset = string.Empty;
                    string strReadOnly = string.Empty;
                    // Flag columns: on a blank worksheet both columns print an asterisk. Otherwise
                    // R marks maintenance elements in the first column, and non-maintenance
                    // elements marked use for all in the second.
                    if (!fIsBlankWorksheet)
                    {
                        if (fSectionElement.Maintenance)
                        {
                            strReadOnly = "R";
                        }
                    }
                    else
                    {
                        strReadOnly = "*";
                    }

                    if (!fIsBlankWorksheet)
                    {
                        if (fSectionElement.UseForAllIntellisets != null && fSectionElement.UseForAllIntellisets.ToUpper().Equals("TRUE") && !fSectionElement.Maintenance)
                        {
                            strUseForAllIntelliset = "R";
                        }
                    }
                    else
                    {
                        strUseForAllIntelliset = "*";
                    }

                    // Functional rows carry an extra Lock column at index 3, matching the Std
                    // Functional DataTable built in PrintStandardIntelliSet.
                    if (fSectionName == SectionName.Functional)
                    {
                        str = new string[6];
                        str[0] = strReadOnly;
                        str[1] = strUseForAllIntelliset;
                        str[2] = fSectionElement.Text;

                        if (this.IsElementlLocked(fSectionElement))
                        {
                            str[3] = "R";
                        }
                        else
                        {
                            str[3] = string.Empty;
                        }
                        str[4] = this.GetSettingsRange(fSectionElement);                        
                        str[5] = this.GetCellValue(fSectionElement,fIsBlankWorksheet);
                    }
                    else
                    {
                        str = new string[5];
                        str[0] = strReadOnly;
                        str[1] = strUseForAllIntelliset;
                        str[2] = fSectionElement.Text;
                        str[3] = this.GetSettingsRange(fSectionElement);
                        str[4] = this.GetCellValue(fSectionElement, fIsBlankWorksheet);
                    }

                    // Use-for-all elements are listed so GetRowValues can collapse their rows. The
                    // Econo and HighAir switches bring their three temperature settings along with
                    // them.
                    if (fSectionElement.UseForAllIntellisets != null && fSectionElement.UseForAllIntellisets.ToUpper().Equals("TRUE"))
                    {
                        this.AllIntelliSetsParams.Add(fSectionElement.Name);
                        if (fSectionElement.Name.Equals("ProductShieldEcono"))
                        {
                            this.AllIntelliSetsParams.Add("ProductShieldEconoMinTemp");
                            this.AllIntelliSetsParams.Add("ProductShieldEconoMaxTemp");
                            this.AllIntelliSetsParams.Add("ProductShieldEconoDeltaT");
                        }
                        if (fSectionElement.Name.Equals("ProductShieldHighAir"))
                        {
                            this.AllIntelliSetsParams.Add("ProductShieldHighAirMinTemp");
                            this.AllIntelliSetsParams.Add("ProductShieldHighAirMaxTemp");
                            this.AllIntelliSetsParams.Add("ProductShieldHighAirDeltaT");
                        }
                    }

                    if (fSectionName == SectionName.Functional)
                    {
                        this.FunctionalDependencyElements.Add(fSectionElement.Name, str);
                    }
                    else if (fSectionName == SectionName.Configuration)
                    {
                        this.ConfigDependencyElements.Add(fSectionElement.Name, str);
                    }
                }
                else
                {
                    // Per-IntelliSet mode. This branch runs unless the name is already in both
                    // dictionaries, and a new row starts as the label plus this IntelliSet's
                    // value.
                    if (!this.FunctionalDependencyElements.ContainsKey(fSectionElement.Name) || !this.ConfigDependencyElements.ContainsKey(fSectionElement.Name))
                    {
                        ArrayList alValues = new ArrayList();
                        alValues.Add(fSectionElement.Text);

                        string strValue = this.GetCellValue(fSectionElement,fIsBlankWorksheet);
                        // The times print only when the latest CityPiekMode value is 2; otherwise
                        // an empty cell keeps the column count.
                        if (fSectionElement.Name.Equals("CityPiekStart") ||
                            fSectionElement.Name.Equals("CityPiekEnd"))
                        {
                            if(this.CityPiekModeType == "2")
                            {
                                alValues.Add(strValue);
                            }
                            else
                            {
                                alValues.Add(string.Empty);
                            }
                        }
                        else
                        {
                            alValues.Add(strValue);
                        }

                        if (fSectionName == SectionName.Functional)
                        {
                            if (!this.FunctionalDependencyElements.ContainsKey(fSectionElement.Name))
                            {
                                this.FunctionalDependencyElements.Add(fSectionElement.Name, alValues);
                            }
                            else
                            {
                                // An existing Functional row gains this IntelliSet's value as a
                                // new cell.
                                ArrayList alVal = this.FunctionalDependencyElements[fSectionElement.Name] as ArrayList;
                                if (alVal != null && alValues.Count > 0)
                                {
                                    alVal.Add(alValues[1]);
                                }

                                this.FunctionalDependencyElements[fSectionElement.Name] = alVal;
                            }                            
                        }
                        else if (fSectionName == SectionName.Configuration)
                        {
                            if (!this.ConfigDependencyElements.ContainsKey(fSectionElement.Name))
                            {
                                // Protect and Temp rows get one blank cell per earlier
                                // ProductShieldFresh that was 0. Example: Fresh is 0 in
                                // IntelliSets 1 and 2 and on in 3, so the Protect row is label,
                                // blank, blank, value. The matching counter then resets to 0 and
                                // the other counter keeps its count.
                                if (fSectionElement.Name.Equals("ProductShieldFreshProtect") ||
                                    fSectionElement.Name.Equals("ProductShieldFreshTemp"))
                                {
                                    int iNulls = 0;
                                    iNulls = (fSectionElement.Name.Equals("ProductShieldFreshProtect") ? ProductShieldFreshProtectNulls : ProductShieldFreshTempNulls);

                                    ArrayList alNew = new ArrayList();
                                    alNew.Add(alValues[0]);
                                    for (int j = 0; j < iNulls; j++)
                                        alNew.Add(" ");
                                    if (alValues.Count > 0)
                                        alNew.Add(alValues[1]);

                                    this.ConfigDependencyElements.Add(fSectionElement.Name, alNew);
                                    ProductShieldFreshProtectNulls = (fSectionElement.Name.Equals("ProductShieldFreshProtect") ? 0 : ProductShieldFreshProtectNulls);
                                    ProductShieldFreshTempNulls = (fSectionElement.Name.Equals("ProductShieldFreshTemp") ? 0 : ProductShieldFreshTempNulls);
                                }
                                else
                                {                                    
                                    this.ConfigDependencyElements.Add(fSectionElement.Name, alValues);
                                }                                
                            }
                            else
                            {
                                // A key that holds no ArrayList is restarted, with the element
                                // text as its label.
                                ArrayList alVal = this.ConfigDependencyElements[fSectionElement.Name] as ArrayList;
                                if(alVal==null)
                                {
                                    alVal = new ArrayList();
                                    alVal.Add(fSectionElement.Text);
                                }

                                // Later Protect or Temp values are padded by the same rule: one
                                // blank per Fresh-off IntelliSet since the last write, after which
                                // that counter resets.
                                if (fSectionElement.Name.Equals("ProductShieldFreshProtect") ||
                                    fSectionElement.Name.Equals("ProductShieldFreshTemp"))
                                {
                                    int iNulls = 0;
                                    iNulls = (fSectionElement.Name.Equals("ProductShieldFreshProtect") ? ProductShieldFreshProtectNulls : ProductShieldFreshTempNulls);
                                    for (int j = 0; j < iNulls; j++)
                                        alVal.Add(" ");
                                    ProductShieldFreshProtectNulls = (fSectionElement.Name.Equals("ProductShieldFreshProtect") ? 0 : ProductShieldFreshProtectNulls);
                                    ProductShieldFreshTempNulls = (fSectionElement.Name.Equals("ProductShieldFreshTemp") ? 0 : ProductShieldFreshTempNulls);
                                }

                                if (alVal != null && alValues.Count > 0)
                                {
                                    alVal.Add(alValues[1]);
                                }

                                this.ConfigDependencyElements[fSectionElement.Name] = alVal;
                            }
                        }

                        // Same use-for-all bookkeeping as in the standard branch, so GetRowValues
                        // can collapse these rows later.
                        if (fSectionElement.UseForAllIntellisets != null && fSectionElement.UseForAllIntellisets.ToUpper().Equals("TRUE"))
                        {
                            this.AllIntelliSetsParams.Add(fSectionElement.Name);
                            if (fSectionElement.Name.Equals("ProductShieldEcono"))
                            {
                                this.AllIntelliSetsParams.Add("ProductShieldEconoMinTemp");
                                this.AllIntelliSetsParams.Add("ProductShieldEconoMaxTemp");
                                this.AllIntelliSetsParams.Add("ProductShieldEconoDeltaT");
                            }
                            if (fSectionElement.Name.Equals("ProductShieldHighAir"))
                            {
                                this.AllIntelliSetsParams.Add("ProductShieldHighAirMinTemp");
                                this.AllIntelliSetsParams.Add("ProductShieldHighAirMaxTemp");
                                this.AllIntelliSetsParams.Add("ProductShieldHighAirDeltaT");
                            }
                        }
                    }
                    else
                    {
                        // The name is in both dictionaries: the value is appended to the list in
                        // the dictionary of this element's section.
                        ArrayList alValues = null;
                        if (fSectionName == SectionName.Functional)
                        {
                            alValues = this.FunctionalDependencyElements[fSectionElement.Name] as ArrayList;
                        }
                        else if (fSectionName == SectionName.Configuration)
                        {
                            alValues = this.ConfigDependencyElements[fSectionElement.Name] as ArrayList;
                        }

                        if (alValues != null)
                        {
                            string strValue = this.GetCellValue(fSectionElement, fIsBlankWorksheet);
                            if (fSectionElement.Name.Equals("CityPiekStart") ||
                                    fSectionElement.Name.Equals("CityPiekEnd"))
                            {
                                if (this.CityPiekModeType == "2")
                                {
                                    alValues.Add(strValue);
                                }
                                else
                                {
                                    alValues.Add(string.Empty);
                                }
                            }
                            else
                            {
                                alValues.Add(strValue);
                            }
                            if (fSectionName == SectionName.Functional)
                            {
                                this.FunctionalDependencyElements[fSectionElement.Name] = alValues;
                            }
                            else if (fSectionName == SectionName.Configuration)
                            {
                                this.ConfigDependencyElements[fSectionElement.Name] = alValues;
                            }                    
                        }                
                    }
                }

            }
        }

        /// <summary>
        /// Gets text of the ISectionElement according to the Unit and Type
        /// </summary>
        /// <param name="fIsectionElement">ISectionElement implemented element.</param>
        /// <returns>String value.</returns>
        private string GetCellValue(ISectionElement fIsectionElement, bool fIsBlankWorksheet)
        {
            string strValue = string.Empty;

            // Blank worksheets print an empty value cell for every element.
            if (fIsBlankWorksheet)
            {
                return strValue;
            }

            // For the special float types, the listed names show Off when the value equals one of
            // the fixed strings in the condition or lies outside MinValue to MaxValue.
            // Convert.ToSingle parses with the current culture.
            if (fIsectionElement.Type.Equals("Float_Temp_Special") || fIsectionElement.Type.Equals("Float_Delta_Temp_Special"))
            {
                switch (fIsectionElement.Name)
                {
                    case "ProductShieldEconoMinTemp":
                    case "ProductShieldEconoMaxTemp":
                    case "ProductShieldEconoDeltaT":
                    case "ProductShieldHighAirMinTemp":
                    case "ProductShieldHighAirMaxTemp":
                    case "ProductShieldHighAirDeltaT":
                    case "ProductShieldWinter":
                    case "PerishableOverrideTemp":
                        if (fIsectionElement.Value == "48.9" || fIsectionElement.Value == "1.5" || fIsectionElement.Value == "0.5" || Convert.ToSingle(fIsectionElement.Value) > Convert.ToSingle(fIsectionElement.MaxValue) || Convert.ToSingle(fIsectionElement.Value) < Convert.ToSingle(fIsectionElement.MinValue))
                        {
                            strValue = "Off";
                            return strValue;
                        }
                        break;
                    case "UnitShutdownBelow":
                    case "RunLowSpeedBelow":
                        {
                            // Compared as exact strings, so only this exact spelling reads as Off.
                            if (fIsectionElement.Value == "49.4")
                            {
                                strValue = "Off";
                                return strValue;
                            }
                            break;
                        }
                    case "FreshProtectStartStop":
                        {
                            if (fIsectionElement.Value == "-12.10")
                            {
                                strValue = "Off";
                                return strValue;
                            }
                            break;
                        }                       
                }
            }

            // Enumerations show the text of the entry whose key matches Value, falling back to
            // DefaultValue and then to the empty string. With no matching key the cell stays
            // empty, and no unit is added.
            if (fIsectionElement.Enumeration != null)
            {
                string value = string.Empty;
                if (fIsectionElement.Value != null)
                    value = fIsectionElement.Value;
                else if (fIsectionElement.DefaultValue != null)
                    value = fIsectionElement.DefaultValue;
                else 
                    value = string.Empty;

                foreach (ISectionElementEnumeration fISctionElementEnumeration in fIsectionElement.Enumeration)
                {
                    if(fISctionElementEnumeration.Key.ToString() == value)
                    {
                        strValue = fISctionElementEnumeration.Value;
                        break;
                    }
                }                
            }
            else if (fIsectionElement.Value != null && fIsectionElement.Value.Trim().Length > 0)
            {
                // City timer values stored as seconds are turned into hours text. A value that
                // already contains a colon is taken as already formatted.
                if (fIsectionElement.Name == "CityPiekStart" || fIsectionElement.Name == "CityPiekEnd"
                        || fIsectionElement.Name == "CityPiekStartHEV" || fIsectionElement.Name == "CityPiekEndHEV")
                {
                    if (!fIsectionElement.Value.Contains(":"))
                        strValue = Utilities.ConvertSecondsToHours(int.Parse(fIsectionElement.Value));
                    else
                        strValue = fIsectionElement.Value;
                }
                else
                {
                    strValue = fIsectionElement.Value;
                }
            }
            else if (fIsectionElement.DefaultValue != null)
            {
                strValue = fIsectionElement.DefaultValue;
            }

            // Units are added only to non-empty values, and the unit is matched
            // case-insensitively.
            if (!string.IsNullOrEmpty(strValue) && !string.IsNullOrEmpty(fIsectionElement.Unit))
            {
                switch (fIsectionElement.Unit.ToLower())
                {
                    case "°c":
                    case "°f":
                        // Temperatures are converted, and the unit follows with no space, for
                        // example 5°F.
                        strValue = Utilities.ConvertTemp(fIsectionElement, strValue) + fIsectionElement.Unit;
                        break;
                    case "bars":
                    case "kpa":
                    case "psig":
                        // Pressures are converted, and the unit follows after a space.
                        strValue = Utilities.ConvertPressure(fIsectionElement, strValue) + " " + fIsectionElement.Unit;
                        break;
                    case "hours":
                        // Hours stay as stored for the Standard 16 and 32 online models and for
                        // the HEV times. Other values go through ConvertMinuteToHour first.
                        if ((Members.CurrOnLineModelNo == "Standard 16" || Members.CurrOnLineModelNo == "Standard 32") || fIsectionElement.Name == "CityPiekStartHEV" || fIsectionElement.Name == "CityPiekEndHEV")
                        {
                            strValue = string.Format("{0} {1}", strValue, fIsectionElement.Unit);
                        }
                        else
                        {
                            strValue = Utilities.ConvertMinuteToHour(fIsectionElement, strValue) + " " + fIsectionElement.Unit;
                        }
                        break;
                    case "days": // convert from minutes to days
                        int iDays = 0;
                        // A non-integer value is left as it is, without a unit.
                        if(!int.TryParse(strValue,out iDays))
                            break;
                        // Integer division: 2880 minutes gives 2 days, and 2000 gives 1.
                        iDays = iDays / 1440;
                        strValue = iDays.ToString() + " " + fIsectionElement.Unit;
                        break;
                    default:
                        {
                            // Default unit: the city start and end times are reparsed from the raw
                            // value as seconds and end in the text Hours.
                            if (fIsectionElement.Name.Equals("CityPiekStart") ||
                            fIsectionElement.Name.Equals("CityPiekEnd"))
                            {
                                int iSeconds = 0;
                                if (int.TryParse(fIsectionElement.Value, out iSeconds))
                                {
                                    strValue = Utilities.ConvertSecondsToHours(iSeconds) + " Hours";
                                }
                            }
                            else if (fIsectionElement.Name == "PerishMaxOffTime" || fIsectionElement.Name == "FrozenMaxOffTime")
                            {
                                // The max off times skip the unit when the value reads Off.
                                if (strValue != "Off")
                                {
                                    strValue = strValue + " " + fIsectionElement.Unit;
                                }
                            }
                            else
                            {
                                // A unit of a single dot is cleared on the element itself, so
                                // later calls see the empty unit; the value then ends with one
                                // trailing space.
                                if(fIsectionElement.Unit == ".")
                                    fIsectionElement.Unit = string.Empty;
                                strValue = strValue + " " + fIsectionElement.Unit;
                            }                           
                            break;
                        }
                }
            }
            
            
            return strValue;
        }

        /// <summary>
        /// Gets text of the ISectionElement Settings Range.
        /// </summary>
        /// <param name="fIsectionElement">ISectionElement implemented element.</param>
        /// <returns>String value.</returns>
        private string GetSettingsRange(ISectionElement fIsectionElement)
        {
            string strValue = string.Empty;
           
            // Enumerations list every entry text joined by a spaced slash, for example Off / On.
            // Otherwise a range needs both MinValue and MaxValue, and the result is empty when
            // neither case applies.
            if (fIsectionElement.Enumeration != null)
            {
                if (fIsectionElement.Enumeration != null && fIsectionElement.Enumeration.Length > 0)
                {
                    SectionElementEnumeration[] sectionElementEnumerations = fIsectionElement.Enumeration;
                    for (int i = 0; i < sectionElementEnumerations.Length; i++)
                    {
                        strValue += sectionElementEnumerations[i].Value;
                        if (i != sectionElementEnumerations.Length - 1)
                        {
                            strValue = strValue + " / ";
                        }
                    }
                }
            }
            else if (fIsectionElement.MinValue != null && fIsectionElement.MaxValue != null)
            {
                string sbMinValue, sbMaxValue;
                // Units here are compared case-sensitively, unlike GetCellValue. Temperature
                // bounds are converted, parsed with Utilities.culture and printed through
                // float.ToString, with the unit attached without a space.
                if (fIsectionElement.Unit == "°F" || fIsectionElement.Unit == "°C")
                {
                    sbMinValue = Utilities.ConvertTemp(fIsectionElement, fIsectionElement.MinValue);
                    sbMaxValue = Utilities.ConvertTemp(fIsectionElement, fIsectionElement.MaxValue);
                    float iRangeMin = float.Parse(sbMinValue, Utilities.culture);
                    float iRangeMax = float.Parse(sbMaxValue, Utilities.culture);
                    // EngTempForSSRestart bounds are rounded to whole degrees, for example 37.8 to
                    // 38.
                    if (fIsectionElement.Name.Equals("EngTempForSSRestart"))
                    {
                        iRangeMin = (float)Math.Round(float.Parse(sbMinValue, Utilities.culture));
                        iRangeMax = (float)Math.Round(float.Parse(sbMaxValue, Utilities.culture));
                    }
                    if(fIsectionElement.Unit != null)
                    {
                        strValue = iRangeMin.ToString() + fIsectionElement.Unit + " To " + iRangeMax.ToString() + fIsectionElement.Unit;
                    }                    
                }
                else if (fIsectionElement.Unit == "bars" || fIsectionElement.Unit == "kPa" || fIsectionElement.Unit == "psig")
                {
                    // Pressure bounds are converted and printed with spaced units, as in 1 bars To
                    // 5 bars.
                    sbMinValue = Utilities.ConvertPressure(fIsectionElement, fIsectionElement.MinValue);
                    sbMaxValue = Utilities.ConvertPressure(fIsectionElement, fIsectionElement.MaxValue);
                    if (fIsectionElement.Unit != null)
                    {
                        strValue = sbMinValue + " " + fIsectionElement.Unit + " To " + sbMaxValue + " " + fIsectionElement.Unit;
                    }
                }
                else if (fIsectionElement.Unit == "Hours")
                {
                    // Hours bounds print raw, except the city start and end times, which go
                    // through ConvertMinuteToHour.
                    sbMinValue = fIsectionElement.MinValue;
                    sbMaxValue = fIsectionElement.MaxValue;
                    if (fIsectionElement.Name.Equals("CityPiekStart") ||
                            fIsectionElement.Name.Equals("CityPiekEnd"))
                    {
                        sbMinValue = Utilities.ConvertMinuteToHour(fIsectionElement, fIsectionElement.MinValue);
                        sbMaxValue = Utilities.ConvertMinuteToHour(fIsectionElement, fIsectionElement.MaxValue);
                    }

                    if (fIsectionElement.Unit != null)
                    {
                        strValue = sbMinValue + " " + fIsectionElement.Unit + " To " + sbMaxValue + " " + fIsectionElement.Unit;
                    }
                }
                else
                {
                    // Other ranges print raw, with the unit when one is set.
                    if (fIsectionElement.Unit != null)
                    {
                        strValue = fIsectionElement.MinValue + " " + fIsectionElement.Unit + " To " + fIsectionElement.MaxValue + " " + fIsectionElement.Unit;
                    }
                    else
                    {
                        strValue = fIsectionElement.MinValue + " To " + fIsectionElement.MaxValue;
                    }
                }
            }
            return strValue;
        }

        /// <summary>
        /// Gets row values of the element.
        /// </summary>
        /// <param name="fValues">ArrayList of values</param>
        /// <param name="fParamName">Element/Paramter Name.</param>
        /// <returns>string[] of value.</returns>
        private string[] GetRowValues(ArrayList fValues, String fParamName)
        {
            // The row gets one cell per input value. Cells 0 to noOfColumns are copied: label and
            // first value, or label, range and first value in ReeferSetupLive. Later cells are
            // written empty unless the element is use for all.
            string[] strValues = new string[fValues.Count];
            for (int i = 0; i < fValues.Count; i++)
            {
                int noOfColumns = MainForm.FocusedReport == "ReeferSetupLive" ? 2 : 1;
               if (i <= noOfColumns)
               {
                 if (fValues[i] != null)
                 {
                    strValues[i] = fValues[i].ToString();
                 }
               }
               else //this will be the case where there are not enough values from configurations for the dependent elements
               {
                   strValues[i] = string.Empty;
               }
            }

            // Use-for-all rows copy every cell. If the first value is non-empty and all values
            // from index 1 on are copies of it, the row is cut back to label and first value.
            // Example: Setpoint, 5, 5, 5 joins to 555; removing 5 leaves nothing, so the row
            // becomes Setpoint, 5 and two empty cells.
            if (this.AllIntelliSetsParams.Contains(fParamName))
            {
                string strValue = string.Empty;
                for (int i = 0; i < fValues.Count; i++)
                {
                    if (i > 0)
                        strValue += fValues[i].ToString();
                    strValues[i] = fValues[i].ToString();
                }

                if (!string.IsNullOrEmpty(fValues[1].ToString()))
                {
                    if (strValue.Equals(string.Empty) || strValue.Replace(fValues[1].ToString(), string.Empty).Equals(string.Empty))
                    {
                        strValues = new string[fValues.Count];
                        strValues[0] = fValues[0].ToString();
                        strValues[1] = fValues[1].ToString();
                    }
                }
            }

            return strValues;
        }

        /// <summary>
        /// Processes each ISectionElement, handles element dependency and merge all the properties and 
        /// returns the text of ISectionElement
        /// </summary>
        /// <param name="fISectionElement">ISectionElement implemented element.</param>
        /// <param name="fSectionName">Section name to which the Element belongs.</param>
        /// <param name="fIsBlankWorksheet">Is this element is from the selected Blank Worksheet.</param>
        /// <param name="fElementText">Element's description text.</param>
        private void ProcessElements(ISectionElement fISectionElement, SectionName fSectionName, bool fIsBlankWorksheet, out string fElementText)
        {
            // Result contract: empty text means the element was taken as a dependency row, null
            // means it is hidden, and anything else is the label to print.
            fElementText = fISectionElement.Text;

            bool bIsContinue = false;            
            // Runs first, so dependency rows are recorded even for elements the checks below then
            // hide.
            CheckElementDependency(fISectionElement, fIsBlankWorksheet, fSectionName, out bIsContinue);
            if (bIsContinue)
            {
                fElementText = string.Empty;
                return;
            }

            // Hidden elements and elements without a value are dropped.
            if (!fISectionElement.Visible || (fISectionElement.Value == null))
            {
                fElementText = null;
                return;
            }

            // On the Maintenance document only maintenance elements are printed.
            if (this.dmDockManager.SelectedDocument.Text.Equals(Privileges.Maintenance.ToString()) && !fISectionElement.Maintenance)
            {
                fElementText = null;
                return;
            }

            // Customer worksheets print only whitelisted elements.
            if (this.IntelliSetReportType == IntellisetReportType.CustomerWorksheet && !this.CustomerWorkSheetParams.Contains(fISectionElement.Name))
            {
                fElementText = null;
                return;
            }
            if(fISectionElement.Name.Equals("ProductShieldFreshProtect") || fISectionElement.Name.Equals("ProductShieldFreshTemp"))
            {
            	// Protect and Temp are hidden while the shared product-fresh-off flag is set.
            	if (PropertyHandlers.isProductFreshOff)
            	{
            		fElementText = null;
            		return;
            	}
            }
            // CityPiekMode prints only after a UnitOperation, in this or an earlier IntelliSet,
            // turned the shared flag on.
            if (fISectionElement.Name.Equals("CityPiekMode") && !PrintDependency.IsCityPiekMode)
            {
                fElementText = null;
                return;
            }
            // When the SS parameters print together, the Frozen entries are hidden.
            if(this.SSParameters.Contains(fISectionElement.Name) && this.IsSSParamTogether && fISectionElement.Name.Contains("Frozen"))
            {
                fElementText = null;
                return;
            }
            // When they print apart, labels lacking Perish or Frozen get a prefix taken from the
            // element name. For example, an element named PerishMinRunTime labelled Min Run Time
            // prints as Perish Min Run Time.
            if (this.SSParameters.Contains(fISectionElement.Name) && !this.IsSSParamTogether && !fElementText.Contains("Perish") && !fElementText.Contains("Frozen"))
            {
                if (fISectionElement.Name.Contains("Perish"))
                {
                    fElementText = "Perish " + fElementText;
                }
                else if (fISectionElement.Name.Contains("Frozen"))
                {
                    fElementText = "Frozen " + fElementText;
                }
            }

            // Use-for-all elements are listed here too, so rows that reach GetRowValues without
            // passing a dependency branch can still be collapsed.
            if (fISectionElement.UseForAllIntellisets != null && fISectionElement.UseForAllIntellisets.ToUpper().Equals("TRUE"))
            {
                this.AllIntelliSetsParams.Add(fISectionElement.Name);
                if (fISectionElement.Name.Equals("ProductShieldEcono"))
                {
                    this.AllIntelliSetsParams.Add("ProductShieldEconoMinTemp");
                    this.AllIntelliSetsParams.Add("ProductShieldEconoMaxTemp");
                    this.AllIntelliSetsParams.Add("ProductShieldEconoDeltaT");
                }
                if (fISectionElement.Name.Equals("ProductShieldHighAir"))
                {
                    this.AllIntelliSetsParams.Add("ProductShieldHighAirMinTemp");
                    this.AllIntelliSetsParams.Add("ProductShieldHighAirMaxTemp");
                    this.AllIntelliSetsParams.Add("ProductShieldHighAirDeltaT");
                }
            }
            
        }

        /// <summary>
        /// Processes each section
        /// </summary>
        /// <param name="fStartIndex">Start of the intelliset.</param>
        /// <param name="fIsBlankWorksheet">Is this function is for selected Blank Worksheet.</param>
        private void ProcessTables(int fStartIndex, bool fIsBlankWorksheet)
        {
            // fStartIndex is 0 for the current IntelliSet report and 1 for the worksheets, whose
            // first IntelliSet PrintStandardIntelliSet prints. htValues holds one ArrayList per
            // element of a section, htTables holds htValues per section, and at the end each
            // section becomes a DataTable data source.
            FirstRowValues = new Dictionary<string, string[]>();
            string[] strRowValues;
            Dictionary<String, ArrayList> htValues = new Dictionary<String, ArrayList>();
            Hashtable htTables = new Hashtable();

            ArrayList alIntelliSets = this.saSettingsAdapter.Setup.GetIntellisetNames();
            DataTable dtConfiguration = new DataTable();
            DataTable dtFunctional = new DataTable();
            DataTable dtMeters = new DataTable();
            DataTable dtCustomMessages = new DataTable();
            DataTable dtPrinter = new DataTable();
            DataTable dtSensors = new DataTable();
            DataTable dtEvents = new DataTable();
            DataTable dtIntervals = new DataTable();
            // Each DataTable starts with its parameter-name column. Every IntelliSet then adds a
            // value column, plus a range column in ReeferSetupLive, in the same order the report
            // fields are cloned.
            dtConfiguration.Columns.Add("ConfigurationParameterName");
            dtFunctional.Columns.Add("FunctionalParameterName");
            dtMeters.Columns.Add("MetersParameterName");
            dtCustomMessages.Columns.Add("CustomMessagesParameterName");
            dtPrinter.Columns.Add("PrinterParameterName");
            dtSensors.Columns.Add("SensorsParameterName");
            dtEvents.Columns.Add("EventsParameterName");
            dtIntervals.Columns.Add("IntervalsParameterName");
            
            try
            {
                XmlNode ReportItems = this.ReportDocument.SelectSingleNode(REPORT_REPORTITEMS, XmlNameSpaceManager);
                
                // Only body items whose name contains Table and not Std are handled here. The
                // section name is the item name without Table, and it must be a SectionName value.
                for (int i = 0; i < ReportItems.ChildNodes.Count; i++)
                {
                    if (ReportItems.ChildNodes[i].Attributes["Name"].Value.Contains("Table") &&
                       !ReportItems.ChildNodes[i].Attributes["Name"].Value.Contains("Std")) //Std is not included
                    {
                        int iIntellisetCount = 1;
                        // Heading row: slot 0 holds the label, plus one slot per IntelliSet from
                        // fStartIndex. For example, 4 IntelliSets starting from index 1 give 4
                        // slots.
                        strRowValues = new string[this.NoOfIntelliSets + 1 - fStartIndex];
                        XmlNode clonedTable, tableHeader, tableRows, cloneRowValues, cloneStandardIntelliSetHeader, reportDataSet;
                        ArrayList alValues = new ArrayList();
                        XmlNode orignalTable = ReportItems.ChildNodes[i];
                        String sSectionName = orignalTable.Attributes["Name"].Value.Replace("Table", string.Empty);
                        if (Enum.IsDefined(typeof(SectionName), sSectionName))
                        {
                            // Sections that this model or document does not print are queued for
                            // removal, under both their item name and their dataset name, and then
                            // skipped.
                            if (Members.CurrOfflineModelNo == "Standard 32" || Members.CurrOfflineModelNo == "Standard 16" ||
                                Members.CurrOnLineModelNo == "Standard 32" || Members.CurrOnLineModelNo == "Standard 16")
                            {
                                if (sSectionName == SectionName.CustomMessages.ToString())
                                {
                                    if (!EmptyTables.Contains(orignalTable.Attributes["Name"].Value))
                                    {
                                        EmptyTables.Add(orignalTable.Attributes["Name"].Value);
                                        EmptyTables.Add("IntelliSetReport_" + orignalTable.Attributes["Name"].Value);
                                    }
                                    continue;
                                }
                            }
                            // Listed NGT models print no Meters table.
                            if (Members.NGTModels != null && Members.NGTModels.Contains(this.ModelNumber))
                            {
                                if (sSectionName == SectionName.Meters.ToString())
                                {
                                    if (!EmptyTables.Contains(orignalTable.Attributes["Name"].Value))
                                    {
                                        EmptyTables.Add(orignalTable.Attributes["Name"].Value);
                                        EmptyTables.Add("IntelliSetReport_" + orignalTable.Attributes["Name"].Value);
                                    }
                                    continue;
                                }
                            }

                            // The Maintenance document prints only Configuration and Meters.
                            if (this.dmDockManager.SelectedDocument.Text.Equals("Maintenance"))
                            {
                                if (!(sSectionName == SectionName.Configuration.ToString() ||
                                      sSectionName == SectionName.Meters.ToString()))
                                {
                                    if (!EmptyTables.Contains(orignalTable.Attributes["Name"].Value))
                                    {
                                        EmptyTables.Add(orignalTable.Attributes["Name"].Value);
                                        EmptyTables.Add("IntelliSetReport_" + orignalTable.Attributes["Name"].Value);
                                    }
                                    continue;
                                }
                            }

                            SectionName fSectionName = (SectionName)Enum.Parse(typeof(SectionName), sSectionName);
                            
                            //for all the other intellisets
                            for (int iIntellisetsIndex = fStartIndex; iIntellisetsIndex < this.NoOfIntelliSets; iIntellisetsIndex++)
                            {
                                //Clears the old data
                                if (htTables.ContainsKey(sSectionName))
                                {
                                    // Later IntelliSets pick up the rows built so far for this
                                    // section and append their values to them.
                                    htValues = htTables[sSectionName] as Dictionary<String, ArrayList>;
                                    htTables.Remove(sSectionName);
                                }

                                string[] strValues = new string[alIntelliSets.Count];

                                // Except in ReeferSetupLive, the heading row starts with its
                                // label.
                                if (MainForm.FocusedReport != "ReeferSetupLive")
                                {
                                    //Copy the first row into the default values
                                    strRowValues[0] = "IntelliSet Name";
                                }

                                // Gets this IntelliSet's section by name from the settings
                                // adapter. A missing section adds no column for this IntelliSet.
                                ISection isSection = (this.saSettingsAdapter.Setup.GetIntellisetByName(alIntelliSets[iIntellisetsIndex].ToString())[fSectionName] as ISection);
                                if (isSection != null)
                                {
                                    ISectionElement[] SelectedSetionElementCollections;
                                    SelectedSetionElementCollections = isSection.GetSectionElements();

                                    // A detail cell is cloned and renamed to bind to the field
                                    // SectionIntelliSetNColumn, where N is the 1-based IntelliSet
                                    // index, for example ConfigurationIntelliSet2Column.
                                    tableHeader = orignalTable["Details"]["TableRows"]["TableRow"]["TableCells"];
                                    XmlNode tableReportDefaultColumnText = tableHeader["TableCell"].Clone();
                                    if (tableReportDefaultColumnText != null)
                                    {
                                        tableReportDefaultColumnText.FirstChild["Textbox"].Attributes["Name"].Value = sSectionName + "IntelliSet" + (iIntellisetsIndex + 1).ToString() + "Column";
                                        tableReportDefaultColumnText.FirstChild["Textbox"]["Value"].InnerText = "=Fields!" + sSectionName + "IntelliSet" + (iIntellisetsIndex + 1).ToString() + "Column.Value";
                                    }

                                    //Added a Settings Range Column
                                    if (MainForm.FocusedReport == "ReeferSetupLive")
                                    {
                                        // clone the table cell for SettingsRange into a new node
                                        XmlNode tableReportSettingsRangeColumnText = tableHeader["TableCell"].Clone();
                                        if (tableReportSettingsRangeColumnText != null)
                                        {
                                            tableReportSettingsRangeColumnText.FirstChild["Textbox"].Attributes["Name"].Value = sSectionName + "SettingsRangeColumn";
                                            tableReportSettingsRangeColumnText.FirstChild["Textbox"]["Value"].InnerText = "=Fields!" + sSectionName + "SettingsRangeColumn.Value";
                                        }
                                        // Custom messages get no range column.
                                        if (sSectionName != SectionName.CustomMessages.ToString())
                                        {
                                            //Add the SettingsRange column before the Value column
                                            tableHeader.AppendChild(tableReportSettingsRangeColumnText);
                                        }

                                    }
                                    // Appended after the optional range cell, so the value column
                                    // follows the range column.
                                    tableHeader.AppendChild(tableReportDefaultColumnText);

                                    // Header cells are cloned from the table's header row. In
                                    // ReeferSetupLive the heading reads Value, with a range
                                    // heading placed before it; otherwise it reads IntelliSet #N.
                                    tableRows = ReportItems.ChildNodes[i]["Header"]["TableRows"]["TableRow"]["TableCells"];
                                    cloneStandardIntelliSetHeader = tableRows["TableCell"].Clone();
                                    XmlNode cloneTextBox = tableRows["TableCell"].Clone();
                                    if (cloneStandardIntelliSetHeader != null)
                                    {
                                        cloneStandardIntelliSetHeader.FirstChild["Textbox"].Attributes["Name"].Value = sSectionName + "IntelliSet" + (iIntellisetsIndex + 1) + "Header";
                                        if (MainForm.FocusedReport == "ReeferSetupLive")
                                        {
                                            cloneStandardIntelliSetHeader.FirstChild["Textbox"]["Value"].InnerText = "Value";

                                            cloneTextBox.FirstChild["Textbox"].Attributes["Name"].Value = sSectionName + "SettingsRangeHeader";
                                            if (sSectionName == SectionName.Sensors.ToString() ||
                                                sSectionName == SectionName.Events.ToString() ||
                                                sSectionName == SectionName.Intervals.ToString())
                                            {
                                                cloneTextBox.FirstChild["Textbox"]["Value"].InnerText = "Logging (Values)";
                                            }
                                            else
                                            {
                                                cloneTextBox.FirstChild["Textbox"]["Value"].InnerText = "Settings (Values)";
                                            }
                                            if (sSectionName != SectionName.CustomMessages.ToString())
                                            {
                                                tableRows.AppendChild(cloneTextBox);
                                            }
                                        }
                                        else
                                        {
                                            cloneStandardIntelliSetHeader.FirstChild["Textbox"]["Value"].InnerText = "IntelliSet #" + (iIntellisetsIndex + 1).ToString();
                                        }

                                        // The heading row records the IntelliSet name only for
                                        // filled reports outside ReeferSetupLive. iIntellisetCount
                                        // walks its slots from 1.
                                        if (!fIsBlankWorksheet && (MainForm.FocusedReport != "ReeferSetupLive"))
                                        {
                                            strRowValues[iIntellisetCount++] = alIntelliSets[iIntellisetsIndex].ToString();
                                        }
                                    }
                                    tableRows.AppendChild(cloneStandardIntelliSetHeader);

                                    // A matching column definition is appended: 1in normally, 2in
                                    // in ReeferSetupLive (4in for custom messages), plus a 2in
                                    // range column there.
                                    tableHeader = orignalTable["TableColumns"];
                                    XmlNode tableColumn = tableHeader.FirstChild.Clone();

                                    if (MainForm.FocusedReport == "ReeferSetupLive")
                                    {
                                        tableColumn["Width"].InnerText = sSectionName == SectionName.CustomMessages.ToString() ? "4in" : "2in";
                                    }
                                    else
                                    {
                                        tableColumn["Width"].InnerText = "1in";
                                    }
                                    if (MainForm.FocusedReport == "ReeferSetupLive")
                                    {
                                        XmlNode tableColumnSettingsRange = tableHeader.FirstChild.Clone();

                                        tableColumnSettingsRange["Width"].InnerText = "2in";
                                        if (sSectionName != SectionName.CustomMessages.ToString())
                                        {
                                            tableHeader.AppendChild(tableColumnSettingsRange);
                                        }
                                    }
                                    tableHeader.AppendChild(tableColumn);

                                    // The dataset named IntelliSetReport_SectionTable gets a
                                    // cloned field with the new column's name, so the cell
                                    // expression, the dataset field and the DataTable column all
                                    // agree.
                                    reportDataSet = this.ReportDocument.SelectSingleNode(REPORT_DATASET, this.XmlNameSpaceManager);
                                    if (reportDataSet != null)
                                    {
                                        XmlNode originalReportDataSetField = null;
                                        XmlNode cloneReportDataSetField = null;
                                        for (int j = 0; j < reportDataSet.ChildNodes.Count; j++)
                                        {
                                            if (reportDataSet.ChildNodes[j].Attributes["Name"].Value.Equals("IntelliSetReport_" + sSectionName + "Table"))
                                            {
                                                originalReportDataSetField = reportDataSet.ChildNodes[j]["Fields"]["Field"].Clone();
                                                originalReportDataSetField.Attributes["Name"].Value = sSectionName + "IntelliSet" + (iIntellisetsIndex + 1).ToString() + "Column";
                                                XmlNode DataField = originalReportDataSetField.SelectSingleNode("//x:DataField", this.XmlNameSpaceManager);
                                                if (DataField != null)
                                                {
                                                    DataField.InnerText = sSectionName + "IntelliSet" + (iIntellisetsIndex + 1).ToString() + "Column";
                                                }
                                                if (MainForm.FocusedReport == "ReeferSetupLive")
                                                {
                                                    // Clone the original report data field node into a new node, and change the
                                                    // name of the dataset field to the settings range column.
                                                    cloneReportDataSetField = reportDataSet.ChildNodes[j]["Fields"]["Field"].Clone();
                                                    cloneReportDataSetField.Attributes["Name"].Value = sSectionName + "SettingsRangeColumn";
                                                    XmlNode DataFieldForCloneReportDataSetField = cloneReportDataSetField.SelectSingleNode("//x:DataField", this.XmlNameSpaceManager);
                                                    if (DataFieldForCloneReportDataSetField != null)
                                                    {
                                                        DataFieldForCloneReportDataSetField.InnerText = sSectionName + "SettingsRangeColumn";
                                                    }

                                                    if (sSectionName != SectionName.CustomMessages.ToString())
                                                    {
                                                        reportDataSet.ChildNodes[j]["Fields"].AppendChild(cloneReportDataSetField);
                                                    }
                                                }

                                                reportDataSet.ChildNodes[j]["Fields"].AppendChild(originalReportDataSetField);
                                            }
                                        }
                                    }

                                    // DataTable columns are added in the same order as the report
                                    // columns: range first in ReeferSetupLive, then the value
                                    // column.
                                    if (MainForm.FocusedReport == "ReeferSetupLive")
                                    {
                                        switch (fSectionName)
                                        {
                                            case SectionName.Configuration:
                                                {
                                                    dtConfiguration.Columns.Add(sSectionName + "SettingsRangeColumn"); // Added for Settings Range Column 
                                                    dtConfiguration.Columns.Add(sSectionName + "IntelliSet" + (iIntellisetsIndex + 1).ToString() + "Column");
                                                    break;
                                                }

                                            case SectionName.Functional:
                                                {
                                                    dtFunctional.Columns.Add(sSectionName + "SettingsRangeColumn"); // Added for Settings Range Column 
                                                    dtFunctional.Columns.Add(sSectionName + "IntelliSet" + (iIntellisetsIndex + 1).ToString() + "Column");
                                                    break;
                                                }

                                            case SectionName.Meters:
                                                {
                                                    dtMeters.Columns.Add(sSectionName + "SettingsRangeColumn"); // Added for Settings Range Column 
                                                    dtMeters.Columns.Add(sSectionName + "IntelliSet" + (iIntellisetsIndex + 1).ToString() + "Column");
                                                    break;
                                                }

                                            case SectionName.CustomMessages:
                                                {
                                                    dtCustomMessages.Columns.Add(sSectionName + "IntelliSet" + (iIntellisetsIndex + 1).ToString() + "Column");
                                                    break;
                                                }
                                            case SectionName.Printer:
                                                {
                                                    dtPrinter.Columns.Add(sSectionName + "IntelliSet" + (iIntellisetsIndex + 1).ToString() + "Column");
                                                    break;
                                                }
                                            case SectionName.Sensors:
                                                {
                                                    dtSensors.Columns.Add(sSectionName + "SettingsRangeColumn"); // Added for Settings Range Column 
                                                    dtSensors.Columns.Add(sSectionName + "IntelliSet" + (iIntellisetsIndex + 1).ToString() + "Column");
                                                    break;
                                                }
                                            case SectionName.Events:
                                                {
                                                    dtEvents.Columns.Add(sSectionName + "SettingsRangeColumn"); // Added for Settings Range Column 
                                                    dtEvents.Columns.Add(sSectionName + "IntelliSet" + (iIntellisetsIndex + 1).ToString() + "Column");
                                                    break;
                                                }
                                            case SectionName.Intervals:
                                                {
                                                    dtIntervals.Columns.Add(sSectionName + "SettingsRangeColumn"); // Added for Settings Range Column 
                                                    dtIntervals.Columns.Add(sSectionName + "IntelliSet" + (iIntellisetsIndex + 1).ToString() + "Column");
                                                    break;
                                                }
                                        }
                                    }
                                    else
                                    {
                                        switch (fSectionName)
                                        {
                                            case SectionName.Configuration:
                                                {
                                                    dtConfiguration.Columns.Add(sSectionName + "IntelliSet" + (iIntellisetsIndex + 1).ToString() + "Column");
                                                    break;
                                                }

                                            case SectionName.Functional:
                                                {
                                                    dtFunctional.Columns.Add(sSectionName + "IntelliSet" + (iIntellisetsIndex + 1).ToString() + "Column");
                                                    break;
                                                }

                                            case SectionName.Meters:
                                                {
                                                    dtMeters.Columns.Add(sSectionName + "IntelliSet" + (iIntellisetsIndex + 1).ToString() + "Column");
                                                    break;
                                                }

                                            case SectionName.CustomMessages:
                                                {
                                                    dtCustomMessages.Columns.Add(sSectionName + "IntelliSet" + (iIntellisetsIndex + 1).ToString() + "Column");
                                                    break;
                                                }
                                            case SectionName.Printer:
                                                {
                                                    dtPrinter.Columns.Add(sSectionName + "IntelliSet" + (iIntellisetsIndex + 1).ToString() + "Column");
                                                    break;
                                                }
                                            case SectionName.Sensors:
                                                {
                                                    dtSensors.Columns.Add(sSectionName + "IntelliSet" + (iIntellisetsIndex + 1).ToString() + "Column");
                                                    break;
                                                }
                                            case SectionName.Events:
                                                {
                                                    dtEvents.Columns.Add(sSectionName + "IntelliSet" + (iIntellisetsIndex + 1).ToString() + "Column");
                                                    break;
                                                }
                                            case SectionName.Intervals:
                                                {
                                                    dtIntervals.Columns.Add(sSectionName + "IntelliSet" + (iIntellisetsIndex + 1).ToString() + "Column");
                                                    break;
                                                }
                                        }
                                    }

                                    // The first IntelliSet processed creates the rows. Clearing
                                    // IsProductShieldFreshOn gives each section a clean start.
                                    if (iIntellisetsIndex == 0 || (fStartIndex == 1 && iIntellisetsIndex == 1))
                                    {
                                        this.IsProductShieldFreshOn = false;
                                        //for the first intelliset
                                        if (SelectedSetionElementCollections != null)
                                        {
                                            alValues = new ArrayList();
                                            for (int k = 0; k < SelectedSetionElementCollections.Length; k++)
                                            {
                                                string Text = SelectedSetionElementCollections[k].Text;
                                                this.ProcessElements(SelectedSetionElementCollections[k], fSectionName, fIsBlankWorksheet, out Text);
                                                // Only elements with printable text get a row:
                                                // label, range (ReeferSetupLive, not custom
                                                // messages), then value.
                                                if (!string.IsNullOrEmpty(Text))
                                                {
                                                    alValues = new ArrayList();
                                                    alValues.Add(Text);
                                                    if (fSectionName != SectionName.CustomMessages && (MainForm.FocusedReport == "ReeferSetupLive"))
                                                    {
                                                        alValues.Add(this.GetSettingsRange(SelectedSetionElementCollections[k]));
                                                    }
                                                    alValues.Add(this.GetCellValue(SelectedSetionElementCollections[k],fIsBlankWorksheet));
                                                    // The first element of a given name wins.
                                                    if (!htValues.ContainsKey(SelectedSetionElementCollections[k].Name))
                                                        htValues.Add(SelectedSetionElementCollections[k].Name, alValues);
                                                }                                                
                                            }
                                        }                                        
                                    }
                                    else
                                    {
                                        // for all other than first intelliset
                                        if (SelectedSetionElementCollections != null)
                                        {
                                            for (int k = 0; k < SelectedSetionElementCollections.Length; k++)
                                            {
                                                string Text = SelectedSetionElementCollections[k].Text;
                                                // ProcessElements still runs for later IntelliSets,
                                                // so dependency rows and flags pick up their values;
                                                // its text result is not used here.
                                                this.ProcessElements(SelectedSetionElementCollections[k], fSectionName, fIsBlankWorksheet, out Text);

                                                alValues = new ArrayList();
                                                string strCellValue = this.GetCellValue(SelectedSetionElementCollections[k], fIsBlankWorksheet);

                                                // Later IntelliSets only add a value to rows the
                                                // first one created. An element that first appears
                                                // in a later IntelliSet gets no row.
                                                if (htValues.ContainsKey(SelectedSetionElementCollections[k].Name))
                                                {
                                                    alValues = htValues[SelectedSetionElementCollections[k].Name];
                                                    if (alValues != null)
                                                    {
                                                        alValues.Add(strCellValue);
                                                        htValues[SelectedSetionElementCollections[k].Name] = alValues;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A later IntelliSet without elements skips the store
                                            // and reset steps for this pass.
                                            continue;
                                        }
                                    }

                                    // A section with rows is stored and made visible, and its
                                    // label is queued for HideTables to show. A section without
                                    // rows is queued for removal.
                                    if (htValues.Count > 0)
                                    {
                                        htTables.Add(sSectionName, htValues);
                                        ReportItems.ChildNodes[i]["Visibility"]["Hidden"].InnerText = "false";
                                        if (!HiddenObjects.Contains(sSectionName + "Label"))
                                            HiddenObjects.Add(sSectionName + "Label");
                                    }
                                    else
                                    {
                                        if (!EmptyTables.Contains(orignalTable.Attributes["Name"].Value))
                                        {
                                            EmptyTables.Add(orignalTable.Attributes["Name"].Value);
                                            EmptyTables.Add("IntelliSetReport_" + orignalTable.Attributes["Name"].Value);
                                        }
                                    }
                                    // A fresh dictionary for the next pass, which reloads the
                                    // stored one from htTables.
                                    htValues = new Dictionary<String, ArrayList>();
                                }
                            }

                            // Dictionary.Add throws on a repeated key, so each section's table may
                            // occur only once in the template.
                            FirstRowValues.Add(sSectionName, strRowValues);
                            {
                                // SelectSingleNode returns the first table width in the document;
                                // it is set to 3in after each section.
                                XmlNode settingsRangeWidth = this.ReportDocument.SelectSingleNode(REPORT_TABLE_WIDTH, this.XmlNameSpaceManager);
                                if (settingsRangeWidth != null)
                                {
                                    settingsRangeWidth.InnerText = "3in"; // Added for Settings Range Column 
                                }
                            }
                        }
                    }
                }

                // Air speed rows are trimmed for the offline Standard 32 model and for the
                // ReeferSetupLive report.
                if (Members.CurrOfflineModelNo == "Standard 32" || MainForm.FocusedReport == "ReeferSetupLive")
                {
                    RemoveAirFlowParameter(htTables);
                }

                //Populate all the standardIntelleset data in data tables
                System.Collections.IDictionaryEnumerator enumerator = htTables.GetEnumerator();                
                // Each stored section becomes a DataTable source named
                // IntelliSetReport_SectionTable.
                while (enumerator.MoveNext())
                {
                    bool blnHasValues = false;
                    htValues = enumerator.Value as Dictionary<String, ArrayList>;
                    System.Collections.IDictionaryEnumerator childHashEnumerator = (System.Collections.IDictionaryEnumerator)htValues.GetEnumerator();
                    DataTable dtstandardIntellisetTable = new DataTable();
                    SectionName fSectionName = (SectionName)Enum.Parse(typeof(SectionName), enumerator.Key.ToString());
                    
                        switch (fSectionName)
                        {
                            case SectionName.Configuration:
                                {
                                    dtstandardIntellisetTable = dtConfiguration;
                                    break;
                                }

                            case SectionName.Functional:
                                {
                                    dtstandardIntellisetTable = dtFunctional;
                                    break;
                                }

                            case SectionName.Meters:
                                {
                                    dtstandardIntellisetTable = dtMeters;
                                    break;
                                }

                            case SectionName.CustomMessages:
                                {
                                    dtstandardIntellisetTable = dtCustomMessages;
                                    break;
                                }
                            case SectionName.Printer:
                                {
                                    dtstandardIntellisetTable = dtPrinter;
                                    break;
                                }
                            case SectionName.Sensors:
                                {
                                    dtstandardIntellisetTable = dtSensors;
                                    break;
                                }
                            case SectionName.Events:
                                {
                                    dtstandardIntellisetTable = dtEvents;
                                    break;
                                }
                            case SectionName.Intervals:
                                {
                                    dtstandardIntellisetTable = dtIntervals;
                                    break;
                                }
                        }

                    

                    while (childHashEnumerator.MoveNext())
                    {
                        ArrayList before = childHashEnumerator.Value as ArrayList;
                        if (before.Count > 0)
                        {
                            // Before the first non-empty row, the heading row is added, except for
                            // Standard 16 or 32 models and the ReeferSetupLive report.
                            if (!blnHasValues)
                            {
                                if (Members.CurrOfflineModelNo != "Standard 32" && Members.CurrOfflineModelNo != "Standard 16" && Members.CurrOnLineModelNo != "Standard 16" && Members.CurrOnLineModelNo != "Standard 32" && MainForm.FocusedReport != "ReeferSetupLive")
                                {
                                    dtstandardIntellisetTable.Rows.Add(this.FirstRowValues[fSectionName.ToString()]);
                                }
                            }
                            blnHasValues = true;
                        }

                        // Cells map by position to the columns, in the order the columns were
                        // added.
                        strRowValues = this.GetRowValues(before, childHashEnumerator.Key.ToString());
                        dtstandardIntellisetTable.Rows.Add(strRowValues);
                    }

                    // Functional tables get the dependency rows after the normal rows.
                    if (enumerator.Key.ToString() == SectionName.Functional.ToString())
                    {
                        if (this.FunctionalDependencyElements.Count > 0)
                        {
                            System.Collections.IDictionaryEnumerator functionalDependentEnum = (System.Collections.IDictionaryEnumerator)this.FunctionalDependencyElements.GetEnumerator();
                            while (functionalDependentEnum.MoveNext())
                            {
                                ArrayList alValuesList = functionalDependentEnum.Value as ArrayList;

                                if(alValuesList!=null)
                                {
                                    strRowValues = this.GetRowValues(alValuesList, functionalDependentEnum.Key.ToString());
                                    dtstandardIntellisetTable.Rows.Add(strRowValues);
                                }                            
                            }
                        }
                    }
                    
                    ReportDataSource rd = new ReportDataSource("IntelliSetReport_" + enumerator.Key + "Table", dtstandardIntellisetTable);
                    this.reportViewerControl.LocalReport.DataSources.Add(rd);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and end the section processing; data sources
                // already added remain.
                MessageBox.Show(ex.Message);
            }
        }

        private void RemoveAirFlowParameter(Hashtable htTables)
        {
            // Needs both Configuration and Functional rows. The CNF6 row decides which air speed
            // row goes: OFF removes AirSpeed2 and ON removes AirSpeed. The value sits at index 2
            // in ReeferSetupLive, where index 1 holds the range, and at index 1 otherwise; it is
            // compared after Trim, case-sensitively.
            if (htTables.Count > 0 && htTables.Contains("Configuration") && htTables.Contains("Functional"))
            {
                Dictionary<string, ArrayList> dictConfig = (Dictionary<string, ArrayList>)htTables["Configuration"];
                Dictionary<string, ArrayList> dictFunctional = (Dictionary<string, ArrayList>)htTables["Functional"];

                if (dictConfig != null && dictConfig.Count > 0)
                {
                    if (MainForm.FocusedReport == "ReeferSetupLive")
                    {
                        foreach (KeyValuePair<string, ArrayList> keyvaluePair in dictConfig)
                        {
                            if (keyvaluePair.Key == "CNF6" && keyvaluePair.Value[2].ToString().Trim() == "OFF")
                            {
                                dictFunctional.Remove("AirSpeed2");
                            }
                            else if (keyvaluePair.Key == "CNF6" && keyvaluePair.Value[2].ToString().Trim() == "ON")
                            {
                                dictFunctional.Remove("AirSpeed");
                            }
                        }
                    }
                    else if (Members.CurrOfflineModelNo == "Standard 32")
                    {
                        foreach (KeyValuePair<string, ArrayList> keyvaluePair in dictConfig)
                        {
                            if (keyvaluePair.Key == "CNF6" && keyvaluePair.Value[1].ToString().Trim() == "OFF")
                            {
                                dictFunctional.Remove("AirSpeed2");
                            }
                            else if (keyvaluePair.Key == "CNF6" && keyvaluePair.Value[1].ToString().Trim() == "ON")
                            {
                                dictFunctional.Remove("AirSpeed");
                            }
                        }
                    }
                }

                // Stores the same Functional dictionary again under its key.
                htTables.Remove("Functional");
                htTables.Add("Functional", dictFunctional);
            }
        }

        /// <summary>
        ///   Prints StandardIntelliSet
        /// </summary>
        private void PrintStandardIntelliSet()
        {
            // Builds the Std tables from the standard IntelliSet: one five-column row per
            // printable element (six for Functional), then the dependency rows.
            // IsStandardIntelliSet stays set for the duration, and dependency state is reset at
            // the end so ProcessTables starts clean.
            Hashtable htTables = new Hashtable();
            // A local namespace manager with the same prefixes as the field.
            XmlNamespaceManager XmlNameSpaceManager = new XmlNamespaceManager(this.ReportDocument.NameTable);
            XmlNameSpaceManager.AddNamespace("rd", "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner");
            XmlNameSpaceManager.AddNamespace("x", "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition");
            Hashtable htValue = new Hashtable();
            Hashtable htStandardIntelliSet = this.saSettingsAdapter.Setup.GetIntellisetByName(this.saSettingsAdapter.Setup.GetStandardIntelliset());
            this.IsStandardIntelliSet = true;
            // This flag goes to ProcessElements and GetCellValue as their blank-worksheet
            // argument. For the worksheets it is true, so value cells come out empty and the
            // dependency flag columns print an asterisk; for the current IntelliSet it is false
            // and real values print.
            bool blnIncludeUseForAllIntelliSet = true;
            string[] strRowValues = new string[STANDARDINTELLISET_COLUMNS];
            List<string[]> arrValues = new List<string[]>();

            DataTable dtStandardConfiguration = new DataTable();
            DataTable dtStandardFunctional = new DataTable();
            DataTable dtStandardMeters = new DataTable();
            DataTable dtStandardCustomMessages = new DataTable();
            DataTable dtStandardPrinter = new DataTable();
            DataTable dtStandardSensors = new DataTable();
            DataTable dtStandardEvents = new DataTable();
            DataTable dtStandardIntervals = new DataTable();


            dtStandardConfiguration.Columns.Add("StdConfigurationParameterName");
            dtStandardFunctional.Columns.Add("StdFunctionalParameterName");
            dtStandardMeters.Columns.Add("StdMetersParameterName");
            dtStandardCustomMessages.Columns.Add("StdCustomMessagesParameterName");
            dtStandardPrinter.Columns.Add("StdPrinterParameterName");
            dtStandardSensors.Columns.Add("StdSensorsParameterName");
            dtStandardEvents.Columns.Add("StdEventsParameterName");
            dtStandardIntervals.Columns.Add("StdIntervalsParameterName");

            XmlNode ReportItems = this.ReportDocument.SelectSingleNode(REPORT_REPORTITEMS, XmlNameSpaceManager);
            if(ReportItems == null)
            {
                return;
            }
            //if the report is for preview of intelliset, dont include the "useforallintellisets" column 
            if(this.IntelliSetReportType == IntellisetReportType.CurrentIntelliSet) 
            {
                blnIncludeUseForAllIntelliSet = false;
            }
            for (int i2 = 0; i2 < ReportItems.ChildNodes.Count; i2++)
            {                        
                arrValues = new List<string[]>();
                // Only Std tables are handled; removing Table and Std from the name gives the
                // section.
                if (ReportItems.ChildNodes[i2].Attributes["Name"].Value.Contains("Table") &&
                   ReportItems.ChildNodes[i2].Attributes["Name"].Value.Contains("Std"))
                {
                    XmlNode OriginalTable = ReportItems.ChildNodes[i2];
                    String sSectionName = OriginalTable.Attributes["Name"].Value.Replace("Table", string.Empty);
                    sSectionName = sSectionName.Replace("Std", string.Empty);
                    if (Enum.IsDefined(typeof(SectionName), sSectionName))
                    {
                        if (Members.CurrOfflineModelNo == "Standard 32" || Members.CurrOfflineModelNo == "Standard 16" ||
                            Members.CurrOnLineModelNo == "Standard 32" || Members.CurrOnLineModelNo == "Standard 16")
                        {
                            if (sSectionName == SectionName.CustomMessages.ToString())
                            {
                                if (!EmptyTables.Contains(OriginalTable.Attributes["Name"].Value))
                                {
                                    EmptyTables.Add(OriginalTable.Attributes["Name"].Value);
                                    EmptyTables.Add("IntelliSetReport_" + OriginalTable.Attributes["Name"].Value);
                                }
                                continue;
                            }

                        }
                        if (Members.NGTModels != null && Members.NGTModels.Contains(this.ModelNumber))
                        {
                            if (sSectionName == SectionName.Meters.ToString())
                            {
                                if (!EmptyTables.Contains(OriginalTable.Attributes["Name"].Value))
                                {
                                    EmptyTables.Add(OriginalTable.Attributes["Name"].Value);
                                    EmptyTables.Add("IntelliSetReport_" + OriginalTable.Attributes["Name"].Value);
                                }
                                continue;
                            }
                        }
                        SectionName fSectionName = (SectionName)Enum.Parse(typeof(SectionName), sSectionName);
                        ISection SectionPointer;
                        ISectionElement[] SectionElements;

                        // The Maintenance document keeps only Configuration and Meters; other Std
                        // tables are queued for removal.
                        if (this.dmDockManager.SelectedDocument.Text.Equals(Privileges.Maintenance.ToString()) &&
                                fSectionName != SectionName.Configuration &&
                                fSectionName != SectionName.Meters)
                        {
                            if (!EmptyTables.Contains(OriginalTable.Attributes["Name"].Value))
                            {
                                EmptyTables.Add(OriginalTable.Attributes["Name"].Value);
                                EmptyTables.Add("IntelliSetReport_" + OriginalTable.Attributes["Name"].Value);
                            }
                            continue;
                        }
                        else
                        {
                            SectionPointer = htStandardIntelliSet[fSectionName] as ISection;
                        }

                        if (SectionPointer != null)
                        {
                            SectionElements = SectionPointer.GetSectionElements();
                            if (fSectionName == SectionName.Functional)
                            {
                                //Workaround for supply Air and return Air Temperatures
                                this.AddSectionToElementMapper(SectionPointer);
                            }

                            for (int k = 0; k < SectionElements.Length; k++)
                            {
                                strRowValues = new string[STANDARDINTELLISET_COLUMNS];
                                string strDependencyText = SectionElements[k].Text;
                                string strParam = string.Empty;
                                string strCellValue = string.Empty;
                                this.ProcessElements(SectionElements[k], fSectionName, blnIncludeUseForAllIntelliSet, out strDependencyText);
                                if (!string.IsNullOrEmpty(strDependencyText))
                                {
                                    // IncludeOnCard column: R for maintenance elements written on
                                    // the card, an asterisk for other maintenance elements, and
                                    // empty otherwise.
                                    if (SectionElements[k].Maintenance)
                                    {
                                        if (SectionElements[k].WriteOnCard)
                                        {
                                            strCellValue = "R";
                                        }
                                        else
                                        {
                                            strCellValue = "*";
                                        }
                                    }

                                    // UseForAllIntelliSet column: for non-maintenance elements, R
                                    // when marked use for all and an asterisk otherwise; empty for
                                    // maintenance elements.
                                    if (!SectionElements[k].Maintenance)
                                    {
                                        if (SectionElements[k].UseForAllIntellisets != null && SectionElements[k].UseForAllIntellisets.ToUpper().Equals("TRUE"))
                                        {
                                            strParam = "R";
                                        }
                                        else
                                        {
                                            strParam = "*";
                                        }                                        
                                    }


                                    if (fSectionName == SectionName.Functional)
                                    {
                                        // Functional rows add the Lock column at index 3, which
                                        // shifts the range and value columns one place right.
                                        strRowValues = new string[STANDARDINTELLISET_COLUMNS + 1];
                                        strRowValues[0] = strCellValue;
                                        strRowValues[1] = strParam;
                                        strRowValues[2] = strDependencyText;

                                        if (this.IsElementlLocked(SectionElements[k]))
                                        {
                                            strRowValues[3] = "R";
                                        }
                                        else
                                        {
                                            strRowValues[3] = string.Empty;
                                        }
                                        strRowValues[4] = this.GetSettingsRange(SectionElements[k]);                                        
                                        strRowValues[5] = this.GetCellValue(SectionElements[k],blnIncludeUseForAllIntelliSet);
                                    }
                                    else
                                    {
                                        strRowValues[0] = strCellValue;
                                        strRowValues[1] = strParam;
                                        strRowValues[2] = strDependencyText;
                                        strRowValues[3] = this.GetSettingsRange(SectionElements[k]);
                                        strRowValues[4] = this.GetCellValue(SectionElements[k],blnIncludeUseForAllIntelliSet);
                                    }

                                    //adding the parameters to the array list
                                    arrValues.Add(strRowValues);
                                }
                            }

                            // Sections without rows are queued for removal. Otherwise the table is
                            // shown, its label is queued for HideTables, and the rows are stored
                            // once per section.
                            if (arrValues.Count == 0)
                            {
                                if (!EmptyTables.Contains(OriginalTable.Attributes["Name"].Value))
                                {
                                    EmptyTables.Add(OriginalTable.Attributes["Name"].Value);
                                    EmptyTables.Add("IntelliSetReport_" + OriginalTable.Attributes["Name"].Value);
                                }
                            }
                            else
                            {
                                ReportItems.ChildNodes[i2]["Visibility"]["Hidden"].InnerText = "false";
                                if (!HiddenObjects.Contains("Std" + sSectionName + "Label"))
                                    HiddenObjects.Add("Std" + sSectionName + "Label");
                                if (!htTables.ContainsKey(sSectionName))
                                {
                                    htTables.Add(sSectionName, arrValues);
                                }
                            }
                        }
                    }
                }                
            }

            System.Collections.IDictionaryEnumerator enumerator = htTables.GetEnumerator();
            //Populate all the standardIntelleset data in data tables
            while (enumerator.MoveNext())
            {
                DataTable dtStandardIntelliset = new DataTable();
                // Column names run from StdSectionIncludeOnCard to StdSectionMySettings, with Lock
                // only for Functional. Their order must match the row arrays built above.
                dtStandardIntelliset.Columns.Add("Std" + enumerator.Key + "IncludeOnCard");
                dtStandardIntelliset.Columns.Add("Std" + enumerator.Key + "UseForAllIntelliSet");
                dtStandardIntelliset.Columns.Add("Std" + enumerator.Key + "ParameterName");
                if (enumerator.Key.Equals(SectionName.Functional.ToString()))
                {
                    dtStandardIntelliset.Columns.Add("Std" + enumerator.Key + "Lock");
                }
                dtStandardIntelliset.Columns.Add("Std" + enumerator.Key + "SettingsRange");
                dtStandardIntelliset.Columns.Add("Std" + enumerator.Key + "MySettings");

                List<string[]> alValuesList = enumerator.Value as List<string[]>;

                for (int i = 0; i < alValuesList.Count; i++)
                {
                    strRowValues = alValuesList[i];
                    dtStandardIntelliset.Rows.Add(strRowValues);
                }

                
                // To add the dependency elements in report, Only if the dependency elements are not cleared by uppon configuration/function change
                if (enumerator.Key.ToString().Equals(SectionName.Functional.ToString()))
                {
                    // Dependency rows built in standard mode are string[] and are added as they
                    // are; ArrayList values go through GetRowValues.
                    if (this.FunctionalDependencyElements.Count > 0)
                    {
                        System.Collections.IDictionaryEnumerator functionalDependentEnum = (System.Collections.IDictionaryEnumerator)this.FunctionalDependencyElements.GetEnumerator();
                        while (functionalDependentEnum.MoveNext())
                        {
                            strRowValues = functionalDependentEnum.Value as string[];
                            if (strRowValues != null)
                            {
                                dtStandardIntelliset.Rows.Add(strRowValues);
                            }
                            else
                            {
                                ArrayList alValuesDependentList = functionalDependentEnum.Value as ArrayList;
                                if(alValuesDependentList!=null)
                                {
                                    strRowValues = this.GetRowValues(alValuesDependentList, functionalDependentEnum.Key.ToString());
                                    dtStandardIntelliset.Rows.Add(strRowValues);
                                }
                            }
                        }
                    }
                }
                
                // To add the dependency elements in report, Only if the dependency elements are not cleared by uppon configuration/function change
                if (enumerator.Key.ToString() == SectionName.Configuration.ToString())
                {
                    // Configuration dependency rows are added the same way, trying ArrayList first
                    // and then string[].
                    if (this.ConfigDependencyElements.Count > 0)
                    {
                        System.Collections.IDictionaryEnumerator configDependentEnum = (System.Collections.IDictionaryEnumerator)this.ConfigDependencyElements.GetEnumerator();

                        while (configDependentEnum.MoveNext())
                        {
                            if (configDependentEnum.Value != null)
                            {
                                ArrayList alValuesDependentList = configDependentEnum.Value as ArrayList;
                                if(alValuesDependentList!= null)
                                {
                                    strRowValues = this.GetRowValues(alValuesDependentList, configDependentEnum.Key.ToString());
                                    dtStandardIntelliset.Rows.Add(strRowValues);
                                }
                                else
                                {
                                    strRowValues = configDependentEnum.Value as string[];
                                    if (strRowValues != null)
                                    {
                                        dtStandardIntelliset.Rows.Add(strRowValues);
                                    }
                                }
                            }
                        }
                    }
                }
                // The source name IntelliSetReport_StdSectionTable must match the template's
                // dataset name.
                ReportDataSource rd = new ReportDataSource("IntelliSetReport_Std" + enumerator.Key + "Table", dtStandardIntelliset);
                this.reportViewerControl.LocalReport.DataSources.Add(rd);
            }
            // Resets dependency state, so the following ProcessTables call starts with empty
            // dictionaries and zero padding.
            this.IsStandardIntelliSet = false;
            this.ProductShieldFreshProtectNulls = 0;
            this.ProductShieldFreshTempNulls = 0;
            this.ConfigDependencyElements = new Dictionary<string, object>();
            this.FunctionalDependencyElements = new Dictionary<string, object>();
        }

        /// <summary>
        /// Prints Common IntelliSet
        /// </summary>
        private void PrintCurrentIntelliSet()
        {
            // Template from the startup folder; every IntelliSet from index 0 prints with real
            // values.
            this.ReportDocument.Load(Application.StartupPath + "\\" + CURRENT_INTELLISET_REPORT);
            this.ProcessTables(0, false);
        }
        
        /// <summary>
        /// Prints Dealer Worksheet
        /// </summary>
        private void PrintDealerWorksheet()
        {
            try
            {
                this.ReportDocument.Load(Application.StartupPath + "\\" + DEALER_WORKSHEET);
                // The first IntelliSet prints as the standard tables. The remaining IntelliSets,
                // present only when there are more than one, print blank from index 1.
                this.PrintStandardIntelliSet();
                if (this.NoOfIntelliSets > 1)
                {
                    FirstRowValues = new Dictionary<string, string[]>();
                    this.ProcessTables(1, true);
                }
                else
                {
                    // With a single IntelliSet, all multi-IntelliSet tables and their datasets are
                    // queued for removal.
                    this.EmptyTables.Add("ConfigurationTable");
                    this.EmptyTables.Add("FunctionalTable");
                    this.EmptyTables.Add("MetersTable");
                    this.EmptyTables.Add("CustomMessagesTable");
                    this.EmptyTables.Add("SensorsTable");
                    this.EmptyTables.Add("EventsTable");
                    this.EmptyTables.Add("IntervalsTable");
                    this.EmptyTables.Add("IntelliSetReport_ConfigurationTable");
                    this.EmptyTables.Add("IntelliSetReport_FunctionalTable");
                    this.EmptyTables.Add("IntelliSetReport_MetersTable");
                    this.EmptyTables.Add("IntelliSetReport_CustomMessagesTable");
                    this.EmptyTables.Add("IntelliSetReport_SensorsTable");
                    this.EmptyTables.Add("IntelliSetReport_EventsTable");
                    this.EmptyTables.Add("IntelliSetReport_IntervalsTable");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Prints CustomerWorksheet
        /// </summary>
        private void PrintCustomerWorksheet()
        {
            try
            {
                // Same template and flow as the dealer worksheet; the whitelist built before this
                // call limits the rows.
                this.ReportDocument.Load(Application.StartupPath + "\\" + DEALER_WORKSHEET);

                Hashtable htSetpointValue = new Hashtable();
                ArrayList alIntellisetNames = this.saSettingsAdapter.Setup.GetIntellisetNames();
                this.PrintStandardIntelliSet();

                if (this.NoOfIntelliSets > 1)
                {
                    FirstRowValues = new Dictionary<string, string[]>();
                    this.ProcessTables(1, true);
                }
                else
                {
                    this.EmptyTables.Add("ConfigurationTable");
                    this.EmptyTables.Add("FunctionalTable");
                    this.EmptyTables.Add("MetersTable");
                    this.EmptyTables.Add("CustomMessagesTable");
                    this.EmptyTables.Add("SensorsTable");
                    this.EmptyTables.Add("EventsTable");
                    this.EmptyTables.Add("IntervalsTable");
                    this.EmptyTables.Add("IntelliSetReport_ConfigurationTable");
                    this.EmptyTables.Add("IntelliSetReport_FunctionalTable");
                    this.EmptyTables.Add("IntelliSetReport_MetersTable");
                    this.EmptyTables.Add("IntelliSetReport_CustomMessagesTable");
                    this.EmptyTables.Add("IntelliSetReport_SensorsTable");
                    this.EmptyTables.Add("IntelliSetReport_EventsTable");
                    this.EmptyTables.Add("IntelliSetReport_IntervalsTable");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
       
        /// <summary>
        /// Hides all empty tables and it's corresponding labels from the RDLC before finally verifying if the 
        /// RDLC file is not corrupted by an empty table.
        /// </summary>
        private void HideTables()
        {
            XmlNode reportItems = this.ReportDocument.SelectSingleNode(REPORT_REPORTITEMS,this.XmlNameSpaceManager);
            XmlNode reportDataSet = this.ReportDocument.SelectSingleNode(REPORT_DATASET,this.XmlNameSpaceManager);

            // This first pass shows the labels queued in HiddenObjects, dropping each name once
            // handled and stopping when the list is empty.
            for (int j = 0; j < reportItems.ChildNodes.Count; j++)
            {
                if (this.HiddenObjects.Contains(reportItems.ChildNodes[j].Attributes["Name"].Value))
                {
                    reportItems.ChildNodes[j]["Visibility"]["Hidden"].InnerText = "false";
                    this.HiddenObjects.Remove(reportItems.ChildNodes[j].Attributes["Name"].Value);
                }

                if (this.HiddenObjects.Count <= 0)
                {
                    break;
                }
            }

            // The removal passes repeat until EmptyTables is empty, so every queued name is
            // expected to match a still-hidden report item or a dataset. Removing a child shifts
            // later siblings down one index; a later pass reaches any node stepped over.
            while (this.EmptyTables.Count > 0)
            {
                // Remove the Nodes from Report Items
                for (int j = 0; j < reportItems.ChildNodes.Count; j++)
                {
                    // Only items still marked hidden are removed, so a table that got rows in
                    // another pass stays.
                    if (reportItems.ChildNodes[j].Attributes != null && reportItems.ChildNodes[j]["Visibility"]["Hidden"].InnerText.ToUpper().Equals("TRUE") && this.EmptyTables.Contains(reportItems.ChildNodes[j].Attributes["Name"].Value))
                    {
                        this.EmptyTables.Remove(reportItems.ChildNodes[j].Attributes["Name"].Value);
                        XmlNode TempNode = reportItems.ChildNodes[j];
                        reportItems.RemoveChild(TempNode);
                    }
                }

                // Remove the Nodes from Report Datasets
                for (int j = 0; j < reportDataSet.ChildNodes.Count; j++)
                {
                    if (reportDataSet.ChildNodes[j].Attributes != null && this.EmptyTables.Contains(reportDataSet.ChildNodes[j].Attributes["Name"].Value))
                    {
                        this.EmptyTables.Remove(reportDataSet.ChildNodes[j].Attributes["Name"].Value);
                        XmlNode TempNode = reportDataSet.ChildNodes[j];
                        reportDataSet.RemoveChild(TempNode);
                    }
                }

                //Exit the While Loop
                if (this.EmptyTables.Count <= 0)
                {
                    break;
                }
            }
            // Page size is set last, on the trimmed document.
            SetPageSize();
        }

        private void ShowDealerVersionText(string position)
        {
           foreach (XmlNode node in ReportDocument["Report"]["PageHeader"]["ReportItems"].ChildNodes)
            {
                // The textbox is found by the start of its XML. Child scanning stops at Left, so
                // Visibility changes only when it comes before Left.
                if (node.Name == "Textbox" && node.OuterXml.StartsWith("<Textbox Name=\"DealerVersionText\""))
                {
                     foreach (XmlNode childNode in node)
                     {
                         if (childNode.Name == "Visibility")
                             childNode.FirstChild.InnerText = "false";
                         else if (childNode.Name == "Left")
                         {
                             childNode.InnerText = position;
                             break;
                         }
                     }
                    break;
                }
            }
        }

        private void SetPageSize()
        {
            try
            {
                // More than 6 IntelliSets widen the report body to 11.10in and move the header,
                // the dealer text and the footer to the right. Otherwise the page is set to 8.27
                // by 11.69 inches.
                if (this.NoOfIntelliSets > 6)
                {
                    ReportDocument["Report"]["Width"].InnerText = "11.10in";
                    if (Members.InstalledApplicationType == ApplicationType.FFFleetVue)
                    {
                        ShowDealerVersionText("5in");
                    }
                    ReportDocument["Report"]["PageHeader"]["ReportItems"]["Rectangle"]["Left"].InnerText = "2.5in";
                    // The footer's second item, if named IntelliSetReportFooter, moves to 4.4in.
                    XmlNode isFooter = ReportDocument["Report"]["PageFooter"]["ReportItems"]["Textbox"].NextSibling;

                    if (isFooter.Attributes["Name"].Value == "IntelliSetReportFooter")
                    {
                        foreach (XmlNode childNode in isFooter)
                        {
                            if (childNode.Name == "Left")
                            {
                                childNode.InnerText = "4.4in";
                                break;
                            }
                        }
                    }

                }
                else
                {
					ReportDocument["Report"]["PageWidth"].InnerText = "8.27in";
                    ReportDocument["Report"]["PageHeight"].InnerText = "11.69in";
					
                    if (Members.InstalledApplicationType == ApplicationType.FFFleetVue)
                    {
                        ShowDealerVersionText("3in");
                    }
                }
            }
            catch(Exception ex)
            {
                // A template lacking any of these nodes throws. The error is logged, and the sizes
                // already set stay.
                AuditHandler.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// create stream method for export
        /// </summary>
        /// <param name="fName">Filename.</param>
        /// <param name="fFileNameExtension">Extension.</param>
        /// <param name="fEncoding">Encoding.</param>
        /// <param name="fMimeType">Mime type.</param>
        /// <param name="fIsSeek">isSeek.</param>
        /// <returns>Stream object.</returns>
        private Stream CreateStream(string fName, string fFileNameExtension, Encoding fEncoding, string fMimeType, bool fIsSeek)
        {
            // Callback for Render: each page gets a new MemoryStream, kept in ReportStreams. The
            // name, extension, encoding and seek arguments are not used.
            Stream stream = new MemoryStream();
            ReportStreams.Add(stream);
            return stream;
        }

        /// <summary>
        /// Export method for printing and preview
        /// </summary>
        /// <param name="fLocalReport"></param>
        private void Export(LocalReport fLocalReport)
        {
            string deviceInfo = "";

            // More than 6 IntelliSets render landscape, 11.69 by 8.27 inches; otherwise portrait.
            // All margins are 0.25in, and the output is EMF images.
            if (this.NoOfIntelliSets > 6)
            {
                deviceInfo = @"<DeviceInfo>
                    <OutputFormat>EMF</OutputFormat>
                    <PageWidth>11.69in</PageWidth>
                    <PageHeight>8.27in</PageHeight>
                    <MarginTop>0.25in</MarginTop>
                    <MarginLeft>0.25in</MarginLeft>
                    <MarginRight>0.25in</MarginRight>
                    <MarginBottom>0.25in</MarginBottom>
                </DeviceInfo>";
            }
            else
            {
                deviceInfo = @"<DeviceInfo>
                        <OutputFormat>EMF</OutputFormat>
                        <PageWidth>8.27in</PageWidth>
                        <PageHeight>11.69in</PageHeight>
                        <MarginTop>0.25in</MarginTop>
                        <MarginLeft>0.25in</MarginLeft>
                        <MarginRight>0.25in</MarginRight>
                        <MarginBottom>0.25in</MarginBottom>
                    </DeviceInfo>";
            }

            // A new list for each export, so pages from an earlier export are dropped.
            ReportStreams = new List<Stream>();
            Warning[] warnings;
            fLocalReport.Render("Image", deviceInfo, CreateStream, out warnings);
            // Streams are rewound so PrintPage can read each page from the start.
            foreach (Stream stream in ReportStreams)
            {
                stream.Position = 0;
            }
        }

        // Handler for PrintPageEvents
        private void PrintPage(object sender, PrintPageEventArgs ev)
        {
            // Draws the page at CurrentPageIndex. The rectangle is shifted by the printer's hard
            // margins so the image covers the whole page.
            Metafile pageImage = new Metafile(ReportStreams[CurrentPageIndex]);
            Rectangle p = new Rectangle(ev.PageBounds.Left - (int)ev.PageSettings.HardMarginX,
                ev.PageBounds.Top - (int)ev.PageSettings.HardMarginY,
                ev.PageBounds.Width,
                ev.PageBounds.Height);

            // Adjust the size of the image to the page to print the full image without loosing any part of it
            ev.Graphics.FillRectangle(Brushes.White, p);
            ev.Graphics.DrawImage(pageImage, p);

            // Prepare for the next page
            CurrentPageIndex++;
            // More pages follow while the index is below the stream count; for example, 3 streams
            // print pages 0, 1 and 2.
            ev.HasMorePages = (CurrentPageIndex < this.ReportStreams.Count);
        }

        private void Print()
        {
            // Export must have filled ReportStreams. An empty list, or a missing default printer,
            // throws.
            if (this.ReportStreams == null || this.ReportStreams.Count == 0)
                throw new Exception("No stream to print.");

            PrintDocument printDocument = new PrintDocument();
            if (!printDocument.PrinterSettings.IsValid)
            {
                throw new Exception("Cannot find the default printer.");
            }
           
            // Orientation matches the page size Export used.
            if (this.NoOfIntelliSets > 6)
            {
                printDocument.DefaultPageSettings.Landscape = true;
            }
            else
            {
                printDocument.DefaultPageSettings.Landscape = false; 
            }
            printDocument.PrintPage += new PrintPageEventHandler(this.PrintPage);
           
            // The page index restarts at 0 before each print.
            this.CurrentPageIndex = 0;
            printDocument.Print();
            
        }

        private void OnReportViewerFromClosing(object sender, FormClosingEventArgs e)
        {
            this.Cursor = Cursors.Arrow;
            // The viewer control is reset, cleared and disposed when the form closes.
            this.reportViewerControl.Reset();
            this.reportViewerControl.Clear();
            this.reportViewerControl.Dispose();
            
        }
        #endregion
        
                

        private void ReportViewer_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Deletes the temp definition written on load; any failure here is ignored.
                String sReportPath = fi.Path.Combine(_dynamicReportPath, DYNAMIC_REPORT);
                if (fi.File.Exists(sReportPath))
                {
                    fi.File.Delete(sReportPath);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal of the component container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the viewer fills the form. The control box and maximize button start
        /// off; the Load handler turns the control box on for both report kinds, and the maximize
        /// button on for IntelliSet reports.
        /// </summary>
        private void InitializeComponent()
        {
            this.reportViewerControl = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            // 
            // reportViewerControl
            // 
            this.reportViewerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewerControl.LocalReport.ReportEmbeddedResource = "Zenith.bin.Debug.UserList.rdlc";
            this.reportViewerControl.Location = new System.Drawing.Point(0, 0);
            this.reportViewerControl.Name = "reportViewerControl";
            this.reportViewerControl.Size = new System.Drawing.Size(937, 543);
            this.reportViewerControl.TabIndex = 0;
            // 
            // ReportViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(937, 543);
            this.ControlBox = false;
            this.Controls.Add(this.reportViewerControl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ReportViewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnReportViewerFromClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ReportViewer_FormClosed);
            this.Load += new System.EventHandler(this.OnReportViewerFormLoad);
            this.ResumeLayout(false);
        }

      
    }
}
