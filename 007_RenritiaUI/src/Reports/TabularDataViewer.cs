/*
 * Shows a sensor-and-events report or a ZAX report in a ReportViewer by rewriting an RDLC
 * template. Load reads the template from the application folder into ReportDocument. A Process
 * method then clones a header cell, a detail cell, a table column and a dataset field for each
 * data column, and fills a DataTable in the same column order. The edited XML is saved to a temp
 * file that the viewer renders with the report parameters. On RenderingComplete the form prints,
 * or exports and closes, and _reportRendered blocks closing until rendering ends or fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Reporting.WinForms;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.Document;
using Utilities = Renritia.Document.Utilities;
using static Renritia.Document.Enumerations;

namespace Renritia.UI.Reports
{
    /// <summary>
    /// Class to view Tabular Report.
    /// </summary>
    public partial class TabularDataViewer : Form
    {
        #region "Constants"

        const string REPORT_FOOTER_COPYRIGHT = "Copyright Northwind Cooling";

        /// <summary>
        /// Consatant for tabular data report lrdc file name.
        /// </summary>
        private const string TABULAR_DATA_REPORT = "TabularData.rdlc";

        /// <summary>
        /// Constant for dynamic report lrdc file name.
        /// </summary>
        private const string DYNAMIC_REPORT = "TabularReport.rdlc";

        /// <summary>
        /// Constant for ZAX tabular data report lrdc file name.
        /// </summary>
        private const string ZAX_TABULAR_DATA_REPORT = "ZAXTabularData.rdlc";

        /// <summary>
        /// Constant for ZAX dynamic report lrdc file name.
        /// </summary>
        private const string ZAX_DYNAMIC_REPORT = "ZAXTabularReport.rdlc";

        /// <summary>
        /// XPath of Width tag of report within temp report rdlc.
        /// </summary>
        private const string WIDTH = "//x:Width";

        /// <summary>
        /// Xpath of Dataset tag in the temp report rdlc.
        /// </summary>
        private const string REPORT_DATASET = "//x:Report/x:DataSets";

        /// <summary>
        /// Xpath of Report width tag in the temp report rdlc.
        /// </summary>
        private const string REPORT_TABLE_WIDTH = "//x:Report/x:Body/x:ReportItems/x:Table/x:Width";

        /// <summary>
        /// XPath of Reportitems tag in the temp report rdlc
        /// </summary>
        private const string REPORT_REPORTITEMS = "//x:Report/x:Body/x:ReportItems";

        #endregion

        #region "Private Members"

        /// <summary>
        /// Grid of the Sensors and Events view that defines the order of the report columns.
        /// </summary>
        private DataGridView _dgvTabEventsSensors;

        /// <summary>
        /// XmlDocument of Report.
        /// </summary>
        private XmlDocument ReportDocument;

        /// <summary>
        /// XmlNamespaceManager for parsing and editing xml.
        /// </summary>
        private XmlNamespaceManager XmlNameSpaceManager;

        /// <summary>
        /// Report parameters to be used in Report Viewer.
        /// </summary>
        private Microsoft.Reporting.WinForms.ReportParameter[] ReportParameters;
        /// <summary>
        /// Flag to remember if report should have all dates or few dates.
        /// </summary>
        private bool _previrewEntireFile;

        /// <summary>
        /// Variable to remember currently selected date index.
        /// </summary>
        private int _currDateIndex;

        /// <summary>
        /// Current date for which report is being displayed.
        /// </summary>
        private DateTime _currentDate;

        /// <summary>
        /// Flag to remember whether report has been rendered or not
        /// </summary>
        private bool _reportRendered;

        /// <summary>
        /// Flag to remember if preview has to be ZAX report or TABULAR report
        /// </summary>
        private bool _isZAXPreview;

        /// <summary>
        /// Directory path of the temp report rdlc.
        /// </summary>
        private string _dynamicReportPath;

        /// <summary>
        /// Wait screen object.
        /// </summary>
        frmWaitScreen WaitWindow;
        /// <summary>
        /// The thread of the wait window wanted: set as it starts, cleared by StopWaitWindow.
        /// </summary>
        Thread waitThread;

        #endregion        

        #region "CTOR"

        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="entireFile"></param>
        /// <param name="currDateIndex"></param>
        /// <param name="currentDate"></param>
        /// <param name="dgvTabEventsSensors">SensorsAndEvents datagridview control visible in the Text/table view</param>
        public TabularDataViewer(bool entireFile, int currDateIndex, DateTime currentDate, DataGridView dgvTabEventsSensors)
        {
            // Must run first: it creates tabularReportViewer and wires Load, FormClosing,
            // FormClosed, RenderingComplete and ReportError, which all depend on the fields set
            // below.
            InitializeComponent();
            //Set the form icon
            MainForm.LoadIcon(this);
            // Nothing is built here; the values are only stored for Load. When true, the report
            // covers the whole file or the active date filter, and when false it covers the single
            // day picked by the next two values.
            _previrewEntireFile = entireFile;
            // Position in CData.ActualDateList (or CDataZAX.ActualDateList on the ZAX path), used
            // for the one-day title and the one-day row filter; an index outside the list throws
            // when those run.
            _currDateIndex = currDateIndex;
            // Used as a key into CData.VirtualDateRowDict for the one-day case, and as the
            // starting "previous date" when compartment modes are tracked row by row.
            _currentDate = currentDate;
            // Gives the column order on the sensor-and-events path; on the ZAX path its DataSource
            // is the table that gets printed. A null grid makes Load skip building entirely.
            _dgvTabEventsSensors = dgvTabEventsSensors;
        }

        #endregion

        #region "Event Handlers"

        /// <summary>
        /// Page load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabularDataViewer_Load(object sender, EventArgs e)
        {
            // With no grid there is nothing to render, so the flag is set before returning;
            // otherwise FormClosing would refuse every close and the empty form could never be
            // dismissed.
            if (_dgvTabEventsSensors == null)
            {
                // Set before returning so FormClosing lets this empty form close.
                _reportRendered = true;
                return;
            }
            try
            {
                // The temp report is written to a "temp" folder under the common folder location.
                // If anything in this block throws, the exception is ignored, and a missing folder
                // then makes the later Save throw inside the next try, which marks the report as
                // rendered.
                _dynamicReportPath = Path.Combine(Utilities.glCommonFolderLocationString, "temp");
                if (!Directory.Exists(_dynamicReportPath))
                {
                    Directory.CreateDirectory(_dynamicReportPath);
                }
                // The print button stays hidden until RenderingComplete turns it back on, so
                // printing cannot start from a half-built report.
                tabularReportViewer.ShowPrintButton = false;
                tabularReportViewer.ShowDocumentMapButton = false;
                // Shows pages as they will print instead of the continuous interactive view.
                tabularReportViewer.SetDisplayMode(DisplayMode.PrintLayout);
            }
            catch
            {
            }
            try
            {
                // A fresh document is created on each Load. Reset clears any earlier report state
                // from the viewer before local processing is selected, so the report path and data
                // sources set below start from a clean viewer.
                ReportDocument = new XmlDocument();
                tabularReportViewer.Reset();
                tabularReportViewer.ProcessingMode = ProcessingMode.Local;
                // The manager shares the document's NameTable. The "x" prefix it registers is what
                // every XPath constant in this class uses; without it, SelectSingleNode on those
                // paths throws.
                XmlNameSpaceManager = new XmlNamespaceManager(ReportDocument.NameTable);
                XmlNameSpaceManager.AddNamespace("rd", "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner");
                // The report definition namespace is mapped to "x" because the RDLC elements sit
                // in that default namespace, and XPath cannot match default-namespace elements
                // without a prefix.
                XmlNameSpaceManager.AddNamespace("x", "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition");

                // The choice is copied once so that FormClosed deletes the same temp file that was
                // written here, even if the shared flag changes while the form is open.
                _isZAXPreview = Utilities.isZAXExport;
                if (_isZAXPreview)
                {
                    // Only the window title differs between export and preview. The export itself
                    // is decided again in RenderingComplete from the same Utilities flags.
                    if (Utilities.isZAXPDForExcelExport)
                    {
                        Text = "ZAX Export";
                    }
                    else
                    {
                        Text = "ZAX File Print Preview";
                    }
                    
                    // The parameters do not depend on the XML, but ProcessZAXTable needs
                    // ReportDocument loaded. So the order parameters, Load, then Process must keep
                    // the Load before the Process call.
                    InitilalizeZAXReportParameters();
                    // The template path is the startup folder plus the file name. A missing or
                    // malformed file throws here and lands in the catch that marks the report
                    // rendered.
                    ReportDocument.Load(Application.StartupPath + @"\" + ZAX_TABULAR_DATA_REPORT);
                    // Rewrites the loaded XML and attaches the DataTable data source. Errors are
                    // rethrown after setting _reportRendered, so they also end up in the catch
                    // below.
                    ProcessZAXTable();
                }
                else
                {
                    if (Utilities.isSensorEventsTabExport)
                    {
                        Text = "Sensors and Events (Tabular) Export";
                    }
                    else
                    {
                        Text = "Sensors and Events (Tabular) Print Preview";
                    }                
                    InitilalizeReportParameters();
                    // Loads the sensor-and-events template, which the next call extends with one
                    // column per visible data column, in the order of the grid.
                    ReportDocument.Load(Application.StartupPath + @"\" + TABULAR_DATA_REPORT);
                    //Based on Column order from Sensors and Events in the Text/Tabular format
                    ProcessZDXTableWithColumnOrder();
                }                
                // Runs after the table edits because it changes page and header layout in the same
                // document. It decides the layout from CData.TabularViewTable's column count on
                // both paths.
                SetPageSize();
                //Save changes of the rdlc file to a temp report rdlc file.
                string path = string.Empty;
                // The viewer renders from a file path, so the edited XML has to be saved first.
                // Any earlier temp file of the same name is removed before saving.
                if (_isZAXPreview)
                {
                    path = Path.Combine(_dynamicReportPath, ZAX_DYNAMIC_REPORT);
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                    // Save writes the in-memory edits; the viewer reads only this saved copy, not
                    // the template.
                    ReportDocument.Save(path);
                    // The data source was already added to LocalReport by the Process method and
                    // stays attached when the report path is set.
                    tabularReportViewer.LocalReport.ReportPath = path;                    
                }
                else
                {
                    path = Path.Combine(_dynamicReportPath, DYNAMIC_REPORT);
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                    ReportDocument.Save(path);
                    tabularReportViewer.LocalReport.ReportPath = path;
                }
                // SetParameters needs the new definition loaded, because the parameter names are
                // checked against it; a name the template does not declare makes it throw into the
                // catch below.
                tabularReportViewer.LocalReport.Refresh();
                // Order matters: ReportPath, then Refresh, then SetParameters, then RefreshReport.
                // Rendering starts only with the last call and ends in RenderingComplete or
                // ReportError.
                tabularReportViewer.LocalReport.SetParameters(ReportParameters);
                // Starts the render; the viewer later raises RenderingComplete or ReportError, and
                // either one sets _reportRendered.
                tabularReportViewer.RefreshReport();
                //Show wait dialog
                if (Utilities.isZAXPDForExcelExport)
                {
                    // The wait screen waits on its own thread while this thread renders.
                    // RenderingComplete closes it through StopWaitWindow.
                    Thread StartWait = new Thread(StartWaitWindow);
                    // waitThread is set before Start, so the wait screen's own check (waitThread
                    // equal to its thread) is already true when it first runs.
                    waitThread = StartWait;
                    StartWait.Start();
                }
            }
            catch (Exception)
            {
                // Any failure while building lets the form close; no message is shown here.
                _reportRendered = true;
            }
        }

        /// <summary>
        /// Method to Initialize Report Paramters.
        /// </summary>
        private void InitilalizeReportParameters()
        {
            // Eight fixed slots, filled by index below. Each name must match a parameter declared
            // in the sensor-and-events template, or SetParameters in Load throws.
            ReportParameters = new Microsoft.Reporting.WinForms.ReportParameter[8];
            // Moves the chosen day to 23:59:00, so the file information read for a one-day report
            // is as of the end of that day; for example, a current date at 08:10 becomes the same
            // day at 23:59.
            DateTime selDate = new DateTime(_currentDate.Year, _currentDate.Month, _currentDate.Day, 23, 59, 0);
            List<Document.Field> fieldList;
            Dictionary<string, Document.Field> fieldDict;
            List<Document.Field> extractedFieldList;
            string reportTitle = string.Empty;
            string truckId = string.Empty;
            string modelNumber = string.Empty;
            string serailNumber = string.Empty;

            //Get File information for first 3 elements
            if (_previrewEntireFile)
            {
                // A whole-file report reads file information as of the file's end date instead of
                // the selected day.
                CData.GetFileInfo(out fieldList, CData.EndDate.ToOADate());
            }
            else
            {
                CData.GetFileInfo(out fieldList, selDate.ToOADate());
            }

            CData.GetExtractionInfo(out extractedFieldList, CData.EndDate.ToOADate());

            // Maps each of three element names to the first field that contains it; later fields
            // with the same element are ignored because of the ContainsKey check.
            fieldDict = new Dictionary<string, Document.Field>();

            foreach (Document.Field field in fieldList)
            {
                // Only three names can be added, so a count of three means all were found and the
                // remaining fields need not be scanned.
                if (fieldDict.Count == 3)
                {
                    break;
                }
                foreach (Document.FieldElement element in field.Element)
                {
                    if (fieldDict.Count == 3)
                    {
                        break;
                    }
                    //Check if we are dealing with the right element
                    if (element.Name == "UnitModelNumber" || element.Name == "TruckTrailerId" || element.Name == "UnitSerialNumber")
                    {
                        // Keeps the first field found for each name, so duplicates later in the
                        // list never replace it.
                        if (!fieldDict.ContainsKey(element.Name))
                        {
                            fieldDict.Add(element.Name, field);
                        }
                    }
                }
            }

            reportTitle = string.Empty;
            truckId = string.Empty;
            modelNumber = string.Empty;
            serailNumber = string.Empty;

            // Each value is taken as the text after the first colon. For example, "Trailer ID :
            // TR-17 " becomes "TR-17". Text with no colon makes [1] throw, which ends Load's
            // build, and text with two colons keeps only the part between them.
            char[] SEPERATOR = { ':' };
            //Get Values from field array
            if (fieldDict.ContainsKey("TruckTrailerId"))
            {
                // A missing element leaves the parameter as an empty string instead of failing.
                truckId = CData.GetTextForElement("TruckTrailerId", fieldDict["TruckTrailerId"]).Trim().Split(SEPERATOR)[1].Trim();
            }
            if (fieldDict.ContainsKey("UnitModelNumber"))
            {
                modelNumber = CData.GetTextForElement("UnitModelNumber", fieldDict["UnitModelNumber"]).Trim().Split(SEPERATOR)[1].Trim();
            }
            if (fieldDict.ContainsKey("UnitSerialNumber"))
            {
                serailNumber = CData.GetTextForElement("UnitSerialNumber", fieldDict["UnitSerialNumber"]).Trim().Split(SEPERATOR)[1].Trim();
            }

            // The report date is today's date, not a date from the data, in the order chosen by
            // Members.DateUnit.
            string currentDateStr = DateTime.Now.ToString("MM/dd/yyyy");

            if (Members.DateUnit == Date.DDMMYYYY)
            {
                currentDateStr = DateTime.Now.ToString("dd/MM/yyyy");
            }
            
            string format;
            // The title uses two-digit years in the same day/month order as the report date.
            if (Members.DateUnit == Date.DDMMYYYY)
            {
                format = "dd/MM/yy";
            }
            else
            {
                format = "MM/dd/yy";
            }
            // A whole-file title spans the file's actual start and end dates; a one-day title
            // names only the day at _currDateIndex in CData.ActualDateList.
            if (_previrewEntireFile)
            {
                reportTitle = "Sensors and Events for " + CData.ActualStartDate.ToString(format) + " To " + CData.ActualEndDate.ToString(format);
            }
            else
            {
                DateTime date = CData.ActualDateList[_currDateIndex];
                reportTitle = "Sensors and Events for " + date.ToString(format);
            }

            //buildVersion
            Version buildVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            string reportFooter = string.Format("{5} {0:00}.{1:00}.{2:00}\n{3} {4}", (buildVersion.Major), buildVersion.Minor, buildVersion.Build, ConstantResource.REPORT_FOOTER_COPYRIGHT, DateTime.Now.Year, ControlResource.Print_CarrierSellenixTruckReports);
            //Assign values to parameters
            ReportParameters[0] = new ReportParameter("Report_Title", reportTitle);
            // Indices 0 to 7 are written in declaration order, and every slot is filled before
            // SetParameters uses the array.
            ReportParameters[1] = new ReportParameter("Report_Footer", reportFooter);
            ReportParameters[2] = new ReportParameter("Report_Date", currentDateStr);
            ReportParameters[3] = new ReportParameter("Trailer_ID", truckId);
            ReportParameters[4] = new ReportParameter("Model_Number", modelNumber);
            ReportParameters[5] = new ReportParameter("Serial_Number", serailNumber);
            ReportParameters[6] = new ReportParameter("Report_FileName", CData.FileName);
            // An empty or null header becomes a single space, so this parameter is always given a
            // non-empty value.
            if (!String.IsNullOrEmpty(UIManager.HeaderLine))
            {
                ReportParameters[7] = new ReportParameter("Report_Custom_Header", UIManager.HeaderLine);
            }
            else
            {
                ReportParameters[7] = new ReportParameter("Report_Custom_Header", " ");
            }
            // Allows the local report to show images that the template references from outside the
            // report definition.
            tabularReportViewer.LocalReport.EnableExternalImages = true;
        }

        /// <summary>
        /// Method to Initialize Report Paramters.
        /// </summary>
        private void InitilalizeZAXReportParameters()
        {
            // Five slots: the ZAX template takes no trailer, model or serial parameters, so its
            // declared names must match exactly these five.
            ReportParameters = new Microsoft.Reporting.WinForms.ReportParameter[5];
            List<Document.Field> extractedFieldList;
            string reportTitle = string.Empty;
            DateTime date;
            CDataZAX.GetExtractionInfo(out extractedFieldList, CDataZAX.EndDate.ToOADate());
            string currentDateStr = DateTime.Now.ToString("MM/dd/yyyy");
            if (Members.DateUnit == Date.DDMMYYYY)
            {
                currentDateStr = DateTime.Now.ToString("dd/MM/yyyy");
            }
            string format;
            if (Members.DateUnit == Date.DDMMYYYY)
            {
                format = "dd/MM/yy";
            }
            else
            {
                format = "MM/dd/yy";
            }
            // Same title rule as the sensor-and-events report, but with CDataZAX dates and
            // CDataZAX.ActualDateList.
            if (_previrewEntireFile)
            {
                reportTitle = "Sensors and Events for " + CDataZAX.ActualStartDate.ToString(format) + " To " + CDataZAX.ActualEndDate.ToString(format);
            }
            else
            {
                date = CDataZAX.ActualDateList[_currDateIndex];
                reportTitle = "Sensors and Events for " + date.ToString(format);
            }
            // The builder starts as the footer resource text plus a space; Append returns the
            // builder, so the format call below inserts its full text.
            StringBuilder reportFooterSB = new StringBuilder(string.Format("{0} ", ControlResource.Print_CarrierSellenixTruckReports));
            string reportFooter = string.Format("{0}, {1} {2}", reportFooterSB.Append(MainForm.BuildVersion), REPORT_FOOTER_COPYRIGHT, DateTime.Now.Year);
            //Assign values to parameters
            ReportParameters[0] = new ReportParameter("Report_Title", reportTitle);
            ReportParameters[1] = new ReportParameter("Report_Footer", reportFooter);
            ReportParameters[2] = new ReportParameter("Report_Date", currentDateStr);
            // The file name comes from CDataZAX here, unlike the sensor-and-events report, which
            // reads CData.FileName.
            ReportParameters[3] = new ReportParameter("Report_FileName", CDataZAX.FileName);
            if (!String.IsNullOrEmpty(UIManager.HeaderLine))
            {
                ReportParameters[4] = new ReportParameter("Report_Custom_Header", UIManager.HeaderLine);
            }
            else
            {
                ReportParameters[4] = new ReportParameter("Report_Custom_Header", " ");
            }
            tabularReportViewer.LocalReport.EnableExternalImages = true;
        }

        /// <summary>
        /// Method to split the unit for a given sensor.
        /// </summary>
        /// <param name="sensorUnit">original unit of the sensor</param>
        /// <param name="export">If output needs to be used for export , we need to change encoding</param>
        /// <returns>Converted uni</returns>
        private string GetUnit(string sensorUnit, bool export)
        {
            // Builds a parenthesised unit that follows the current display settings, not the unit
            // the data was stored in. For example, "°C" with Fahrenheit selected gives "(°F)" when
            // export is true and "(F)" when it is false, and "amps" gives "(amps)". A null
            // sensorUnit throws.
            string newUnit = "(";

            //Split the details that are of intrest
            if (sensorUnit.Contains("°"))
            {
                // The degree sign is added only for export output; otherwise just the letter is
                // written.
                if (export)
                {
                    newUnit += "°";
                }

                // The degree test comes first, so a unit containing both a degree sign and "psig"
                // is treated as a temperature.
                if (Members.TemperatureUnit == Temperature.CELSIUS)
                {
                    newUnit += "C";
                }
                else
                {
                    newUnit += "F";
                }
            }
            else if (sensorUnit.ToLowerInvariant().Contains("psig"))
            {
                // Any "psig" unit is relabelled to the selected pressure unit. If the setting is
                // none of the three values, the result is "()".
                if (Members.PressureUnit == Pressure.PSIG)
                {
                    newUnit += "psig";
                }
                else if (Members.PressureUnit == Pressure.KPa)
                {
                    newUnit += "kpa";
                }
                else if (Members.PressureUnit == Pressure.BARS)
                {
                    newUnit += "bars";
                }
            }
            //Added for converting Fuel Units and sensor units
            else if (sensorUnit.ToLowerInvariant().Contains("liters") || sensorUnit.ToLowerInvariant().Contains("gallon"))
            {
                // The fuel unit follows the temperature setting: Celsius gives "ltr" and
                // Fahrenheit gives "gal", whatever the stored unit was.
                if (Members.TemperatureUnit == Temperature.CELSIUS)
                {
                    newUnit += "ltr";
                }
                else if (Members.TemperatureUnit == Temperature.FAHRENHEIT)
                {
                    newUnit += "gal";
                }
            }
            else
            {
                // Any other unit is kept as given and only wrapped in parentheses.
                newUnit += sensorUnit;
            }
            // The closing parenthesis is added in every case, so the result always starts with "("
            // and ends with ")".
            newUnit += ")";
            return newUnit;
        }


        /// <summary>
        /// Method to process the report rdlc file.
        /// Column Order defined in the Configuration Table in DataGridView
        /// </summary>
        /// <exception cref="Exception">Exception is thrown in case of an error.</exception>
        private void ProcessZDXTableWithColumnOrder()
        {
            // This becomes the report's data source. Its columns are added in the same order as
            // the report columns, and each row is an array of strings filled by position, so the
            // header loop and the row loop below must skip exactly the same columns.
            DataTable dataTable = new DataTable();

            try
            {
                //Get the nodes that define the table columns.
                XmlNode node = ReportDocument.SelectSingleNode(REPORT_REPORTITEMS, XmlNameSpaceManager);

                //Loop through the children of "node" and find the Table node as per given ID.
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    // Picks each report item whose Name contains "Table" but not "Std". An item
                    // without a Name attribute throws, and the exception is rethrown after
                    // _reportRendered is set.
                    if (node.ChildNodes[i].Attributes["Name"].Value.Contains("Table")
                        && !node.ChildNodes[i].Attributes["Name"].Value.Contains("Std"))
                    {
                        //Select the table node
                        XmlNode reportTable = node.ChildNodes[i];                        
                        // A copy is used so that removing, inserting and reordering columns below
                        // never changes the shared CData.TabularViewTable.
                        DataTable tabularData = CData.TabularViewTable.Copy();
                        if (_dgvTabEventsSensors != null)
                        {
                            try
                            {
                                //Step 1 - Remove the columns of sensors that are not visible.
                                ArrayList dtColToDelete = new ArrayList();
                                // Keeps both date columns, Events, setpoint columns (names
                                // starting with "SP"), compartment-mode columns and sensors that
                                // SensorFilter marks visible; every other column is marked for
                                // removal.
                                for (int j = 0; j < tabularData.Columns.Count; j++)
                                {
                                    DataColumn dc = tabularData.Columns[j];
                                    if (dc.Caption != "Virtual Date Time"
                                        && dc.Caption != "Actual Date Time"
                                        && dc.Caption != "Events"
                                        && !dc.ColumnName.StartsWith("SP")
                                        && !dc.Caption.Contains("compartment mode")
                                        && !SensorFilter.GetSensorVisibility(dc.ColumnName))
                                    {
                                        // Columns are only collected here, because removing them
                                        // inside this index loop would shift the next column into
                                        // the current index and skip it.
                                        dtColToDelete.Add(dc);
                                    }
                                }
                                // Exceptions while removing are ignored, so the remaining steps
                                // still run on whatever columns are left.
                                try
                                {
                                    foreach (DataColumn dColDel in dtColToDelete)
                                    {
                                        // Columns the collection refuses to remove, such as those
                                        // in constraints or expressions, are kept.
                                        if (tabularData.Columns.CanRemove(dColDel))
                                            tabularData.Columns.Remove(dColDel);
                                    }
                                }
                                catch { }

                                //Step 2 - Add time column as 3rd column, keeping the date column as the first column
                                try
                                {
                                    // SetOrdinal(2) moves the new column into index 2 and shifts
                                    // the column that was there, and all after it, one place to
                                    // the right.
                                    DataColumn timeColumn = new DataColumn("Time");
                                    tabularData.Columns.Add(timeColumn);
                                    timeColumn.SetOrdinal(2);
                                    // Every row gets its time from "Actual Date Time". A parse
                                    // failure stops the loop there: earlier rows keep their times
                                    // and later rows stay empty, because the catch below ignores
                                    // the error.
                                    for (int m = 0; m < tabularData.Rows.Count; m++)
                                    {
                                        DateTime parsedDate = DateTime.Parse(tabularData.Rows[m]["Actual Date Time"].ToString());
                                        // For a time of 14:05:30 this writes "14:05:30" when
                                        // seconds are on (gliDisplayInSecs is 1) and "14:05"
                                        // otherwise.
                                        string selectedTimeFormat = Utilities.gliDisplayInSecs == 1 ? "HH:mm:ss" : "HH:mm";
                                        tabularData.Rows[m][2] = parsedDate.ToString(selectedTimeFormat);
                                    }
                                }
                                catch { }

                                //Step 3 - Get the Order of the Sensors from the _dgvTabEventsSensors Grid and place the columns accordingly
                                for (int i0 = 0; i0 < _dgvTabEventsSensors.ColumnCount; i0++)
                                {
                                    // Grid columns are visited in Index order. Each one moves at
                                    // most one data column, because the inner loop breaks after
                                    // the first match.
                                    DataGridViewColumn column = _dgvTabEventsSensors.Columns[i0];                                                                        
                                    //Omit the colTime column
                                    if (column.Name == "colTime")
                                        continue;

                                    // The date and time columns are skipped, so their positions
                                    // are never changed by the grid order.
                                    for (int j = 0; j < tabularData.Columns.Count; j++)
                                    {
                                        DataColumn dc = tabularData.Columns[j];
                                        if (dc.Caption == "Virtual Date Time"
                                            || dc.Caption == "Actual Date Time"
                                            || dc.Caption == "Time")
                                        {
                                            continue;
                                        }
                                        
                                        strSensors sensor;
                                        // The sensor record supplies the acronym used to build the
                                        // grid column name for the comparison.
                                        SensorFilter.GetSensor(dc.ColumnName, out sensor);
                                        // A grid column is matched as "col" plus the sensor
                                        // acronym, or "col" plus the data column's name when the
                                        // acronym is null; for example, acronym "RAT" matches the
                                        // grid column "colRAT".
                                        string colNameCheck = "col" + ((sensor.Acronym == null) ? dc.ColumnName : sensor.Acronym);
                                        // The RAT-2 sensor's grid column is "colRA2T" rather than
                                        // "colRAT-2", so its name is set here to match the grid.
                                        if ((sensor.sensorName == "Return Air2 Temperature") && (sensor.Acronym == "RAT-2"))
                                        {
                                            colNameCheck = "colRA2T";
                                        }
                                        if ((sensor.sensorName == "CURBRATTEMP") && (sensor.Acronym == "CURBRAT"))
                                        {
                                            colNameCheck = "colCURBRAT";
                                        }
                                        // Only the grid column with this exact Name moves the data
                                        // column.
                                        if (column.Name == colNameCheck)
                                        {
                                            // The data column goes to DisplayIndex + 2; for
                                            // example, a grid column shown at display position 3
                                            // moves its data column to ordinal 5. Because the
                                            // moves happen one after another, each one can shift
                                            // columns that were already placed.
                                            if ((column.DisplayIndex + 2 >= tabularData.Columns.Count)
                                                || (column.Index + 1 == _dgvTabEventsSensors.ColumnCount))
                                            {
                                                dc.SetOrdinal(column.DisplayIndex + 2);
                                                break;
                                            }
                                            dc.SetOrdinal(column.DisplayIndex + 2);
                                            break;
                                        }
                                    }
                                }
                            }
                            catch {}
                        }

                        //Step 4 - Build the report columns and fill out the DataTable dataTable.
                        DateTime dtPrevDate = _currentDate;
                        // The last compartment mode seen for COMP1, COMP2 and COMP3. They are
                        // cleared whenever the row's virtual date moves to another day.
                        string currXCompMode = "";
                        string currYCompMode = "";
                        string currZCompMode = "";
                        string headerText = "";
                        string unitStr = "";
                        // Loop through to process the header and details
                        for (int h = 0; h < tabularData.Columns.Count; h++)
                        {
                            // The column caption, not its name, decides which of the branches
                            // below builds the report column.
                            string sensorName = tabularData.Columns[h].Caption;
                            string colName = "";

                            // Virtual Date Time leaves colName empty, so it gets neither report
                            // cells nor a DataTable column.
                            if (sensorName == "Virtual Date Time")
                            {
                                //Skip this columns
                            }
                            else if (sensorName == "Actual Date Time")
                            {
                                // Date gets a DataTable column but no new report cells, because
                                // the cell-building step below skips the name "Date".
                                colName = "Date";
                            }
                            else if (sensorName == "Time")
                            {
                                colName = "Time";
                            }
                            else if (sensorName.ToUpper() == "COMPARTMENT MODE")
                            {
                                // Compartment-mode columns use their column name, such as COMP1,
                                // both as the field name and as the header text.
                                headerText = colName = tabularData.Columns[h].ColumnName;
                            }
                            else if (sensorName == "Events")
                            {
                                // The Events header is the plain word; its column is made 2.15in
                                // wide below.
                                headerText = colName = sensorName;
                            }
                            else if (!sensorName.StartsWith("SP"))
                            {
                                // An invisible sensor is skipped entirely, so it gets neither a
                                // report column nor a DataTable column; the row loop skips the
                                // same columns to keep the positions aligned.
                                if (SensorFilter.GetSensorVisibility(tabularData.Columns[h].ColumnName) == false)
                                {
                                    continue;
                                }

                                strSensors sensor;
                                SensorFilter.GetSensor(tabularData.Columns[h].ColumnName, out sensor);
                                
                                // The acronym becomes the report name; for acronym "RAT" the cells
                                // become txtRAT and txtHRAT and the bound field becomes colRAT.
                                colName = sensor.Acronym;
                                if ((sensor.sensorName == "Return Air2 Temperature") && (sensor.Acronym == "RAT-2"))
                                {
                                    colName = "RA2T";
                                }
                                if ((sensor.sensorName == "CURBRATTEMP") && (sensor.Acronym == "CURBRAT"))
                                {
                                    colName = "CURBRAT";
                                }
                                // The column's DefaultValue holds the sensor's unit text. When it
                                // is empty, the header is just the acronym.
                                if (tabularData.Columns[h].DefaultValue.ToString() != "")
                                {
                                    //Call function to get the units and modify the text accordingly                                
                                    if (sensorName.Contains("Valve"))
                                    {
                                        if (tabularData.Columns[h].DefaultValue.ToString() != "")
                                        {
                                            unitStr = GetUnit(tabularData.Columns[h].DefaultValue.ToString(), true);
                                            // Valve headers always show "(%)", although unitStr
                                            // still takes the converted unit, which the width
                                            // rules below read.
                                            headerText = colName + "\n(%)";
                                        }
                                    }
                                    else
                                    {
                                        unitStr = GetUnit(tabularData.Columns[h].DefaultValue.ToString(), true);
                                        // For a unit "°C" with Fahrenheit selected, the header
                                        // becomes "RAT", a newline, then "(°F)".
                                        headerText = colName + "\n" + unitStr;
                                    }
                                }
                                else
                                {
                                    headerText = colName;
                                }
                            }
                            else
                            {
                                // Setpoint columns keep their caption as the name; a unit line is
                                // added to the header only when DefaultValue has unit text.
                                colName = sensorName;
                                if ((sensorName.StartsWith("SP"))
                                    && (tabularData.Columns[h].DefaultValue.ToString() != ""))
                                {
                                    unitStr = GetUnit(tabularData.Columns[h].DefaultValue.ToString(), true);
                                    headerText = colName + "\n" + unitStr;
                                }
                            }

                            // Only columns given a non-empty name produce report cells and a
                            // DataTable column.
                            if (colName.Length > 0)
                            {
                                //Skip if date is sensorName  
                                if (colName != "Date")
                                {
                                    //Details section
                                    XmlElement details = reportTable["Details"]["TableRows"]["TableRow"]["TableCells"];
                                    // Cloning the first detail cell copies its formatting; the
                                    // clone is renamed so that every textbox in the report keeps a
                                    // unique name.
                                    XmlNode detailnode = details["TableCell"].Clone();
                                    if (detailnode != null)
                                    {
                                        detailnode.FirstChild["Textbox"].Attributes["Name"].Value = "txt" + colName;
                                        // The value expression binds to the dataset field "col"
                                        // plus the name, which the dataset step below adds.
                                        detailnode.FirstChild["Textbox"]["Value"].InnerText = "=Fields!col" + colName + ".Value";

                                    }
                                    details.AppendChild(detailnode);

                                    //Header section
                                    XmlElement headers = reportTable["Header"]["TableRows"]["TableRow"]["TableCells"];
                                    // The header cell is cloned the same way and named "txtH" plus
                                    // the name, so it cannot collide with the detail textbox "txt"
                                    // plus the name.
                                    XmlNode headernode = headers["TableCell"].Clone();
                                    if (headernode != null)
                                    {
                                        headernode.FirstChild["Textbox"].Attributes["Name"].Value = "txtH" + colName;
                                        // An empty headerText falls back to the bare column name.
                                        headernode.FirstChild["Textbox"]["Value"].InnerText = headerText.Length == 0 ? colName : headerText;
                                    }
                                    headers.AppendChild(headernode);

                                    //Table columns
                                    XmlElement tableCols = reportTable["TableColumns"];
                                    // A TableColumn is added for each new cell, so the table keeps
                                    // one column definition for every cell in each row.
                                    XmlNode col = tableCols.FirstChild.Clone();
                                    XmlNode width = col["Width"];
                                    // Width rules: Events is 2.15in and Time is 0.5in. A name of
                                    // at most 4 characters with a unit of at most 6 gets 0.4in, or
                                    // 0.5in for "(amps)". At most 5 and 7 gets 0.5in, and anything
                                    // longer gets 0.6in. For example, "RAT" with "(°F)" gets 0.4in
                                    // and "CURBRAT" gets 0.6in.
                                    if (sensorName == "Events")
                                    {
                                        width.InnerText = "2.15in";
                                    }
                                    else if (sensorName == "Time")
                                    {
                                        width.InnerText = "0.5in";
                                    }
                                    else if (colName.Length <= 4 && unitStr.Length <= 6)
                                    {
                                        if (unitStr == "(amps)")
                                        {
                                            width.InnerText = "0.5in";
                                        }
                                        else
                                        {
                                            width.InnerText = "0.4in";
                                        }
                                    }
                                    else if (colName.Length <= 5 && unitStr.Length <= 7)
                                    {
                                        width.InnerText = "0.5in";
                                    }
                                    else
                                    {
                                        width.InnerText = "0.6in";
                                    }
                                    // The new column definition is appended after the template's
                                    // own columns, in the same order as the cells.
                                    tableCols.AppendChild(col);

                                    //Dataset section
                                    XmlNode reportDataSets = ReportDocument.SelectSingleNode(REPORT_DATASET, XmlNameSpaceManager);

                                    //Add new column in the dataset section
                                    if (reportDataSets != null)
                                    {
                                        // The dataset is found by its Name attribute; each dataset
                                        // with that name gets one new field.
                                        XmlNode node4 = null;
                                        for (int j = 0; j < reportDataSets.ChildNodes.Count; j++)
                                        {
                                            // Every child of DataSets must carry a Name attribute,
                                            // or this lookup throws.
                                            if (reportDataSets.ChildNodes[j].Attributes["Name"].Value.Equals("IntelliSetReport_ConfigurationTable"))
                                            {
                                                node4 = reportDataSets.ChildNodes[j]["Fields"]["Field"].Clone();
                                                // The field is named "col" plus the name to match
                                                // the "=Fields!col…" expression in the detail cell.
                                                node4.Attributes["Name"].Value = "col" + colName;
                                                XmlNode node5 = node4.SelectSingleNode("//x:DataField", XmlNameSpaceManager);
                                                if (node5 != null)
                                                {
                                                    // The field's DataField is the DataTable column name
                                                    // added just below, which is how the report field
                                                    // finds its data.
                                                    node5.InnerText = colName;
                                                }
                                                reportDataSets.ChildNodes[j]["Fields"].AppendChild(node4);
                                            }
                                        }
                                    }
                                }
                                //Set the datatable column in the same order as the report table columns.
                                dataTable.Columns.Add(colName);

                                //Increse the width of the entire Table
                                XmlNode reportWidth = ReportDocument.SelectSingleNode(REPORT_TABLE_WIDTH, XmlNameSpaceManager);

                                //Set Width
                                if (reportWidth != null)
                                {
                                    // The table width is set to the same 3in on every column,
                                    // whatever the number of columns.
                                    reportWidth.InnerText = "3in";
                                }
                            }                            
                        }

                        // By default the whole copied table is read, from row 0 up to its row
                        // count.
                        int selectedIndex = 0;
                        int numRows = tabularData.Rows.Count;
                        // For a one-day report the start row is looked up in
                        // CData.VirtualDateRowDict, and a date that is not a key throws. The row
                        // loop below still starts at row 0 and picks the day with the date test.
                        if (!_previrewEntireFile)
                        {
                            selectedIndex = CData.VirtualDateRowDict[_currentDate];
                        }
                        else
                        {
                            // For a date range or "from selected date" filter, the rows run from
                            // the row of FromDate up to, but not including, the first row of the
                            // date after ToDate.
                            if (CData.DateFilter.DateFilterType == DateFilterType.DateRange || CData.DateFilter.DateFilterType == DateFilterType.FromSelDate)
                            {
                                // FromDate must be a key of VirtualDateRowDict, or the lookup
                                // throws and the build stops.
                                selectedIndex = CData.VirtualDateRowDict[CData.DateFilter.FromDate];
                                // idx is ToDate's position in CData.VirtDateList, so idx + 1 is
                                // the next date in that list.
                                int idx = CData.GetIndexOfDate(CData.DateFilter.ToDate);
                                // For example, with four dates and ToDate at position 1, numRows
                                // becomes the first row of the date at position 2; if ToDate is
                                // the last date, numRows stays the full row count.
                                if (CData.VirtDateList.Count > (idx + 1))
                                {
                                    DateTime date = CData.VirtDateList[idx + 1];
                                    numRows = CData.VirtualDateRowDict[date];
                                }
                                else
                                {
                                    DateTime date = CData.VirtDateList[idx];
                                }
                            }
                        }

                        DataSet modelNoDs;
                        // Model-number rows hold a model number and an OLE Automation date; they
                        // decide below which setpoint columns are blanked.
                        CData.GetModelNumbers(out modelNoDs);
                        // A whole-file report starts at the filter's first row; a one-day report
                        // scans every row from 0 and skips rows from other days.
                        for (int index = _previrewEntireFile ? selectedIndex : 0; index < numRows; index++)
                        {
                            bool valid = false;
                            // Each row holds both the virtual and the actual date and time as
                            // text, parsed below with DateTime.Parse.
                            DataRow dr = tabularData.Rows[index];
                            DateTime date = DateTime.Parse(dr["Virtual Date Time"].ToString());

                            // A change of virtual day clears the remembered compartment modes, so
                            // a mode never carries from one day into the next.
                            if (!date.Date.Equals(dtPrevDate.Date))
                            {
                                // Reset the mode variables so that if a compartment is off - it will display the
                                // last mode used.
                                currXCompMode = "";
                                currYCompMode = "";
                                currZCompMode = "";
                            }

                            // Updated before the filters below, so a skipped row still counts as
                            // the previous date for the day-change test.
                            dtPrevDate = DateTime.Parse(dr["Virtual Date Time"].ToString());

                            if (_previrewEntireFile)
                            {
                                // Only the date-range filter trims rows by value: rows before
                                // FromDate are skipped, and the first row after ToDate ends the
                                // loop, which relies on rows being in date order.
                                if (CData.DateFilter.DateFilterType == DateFilterType.DateRange)
                                {
                                    if (date < CData.DateFilter.FromDate)
                                    {
                                        continue;
                                    }
                                    if (date > CData.DateFilter.ToDate)
                                    {
                                        break;
                                    }
                                }
                            }
                            else
                            {                                
                                // The one-day report keeps only rows whose actual date falls on
                                // the chosen day, comparing year, month and day and ignoring the
                                // time.
                                DateTime ActDate = DateTime.Parse(dr["Actual Date Time"].ToString());
                                DateTime tmpDt = CData.ActualDateList[_currDateIndex];
                                if (ActDate.Year != tmpDt.Year || ActDate.Month != tmpDt.Month || ActDate.Day != tmpDt.Day)
                                {
                                    continue;
                                }
                            }

                            // The row's virtual time decides which model number applies to it.
                            DateTime dateTime = DateTime.Parse(dr["Virtual Date Time"].ToString());
                            string partModelNo = "";

                            // Get model number
                            for (int k = 0; k < modelNoDs.Tables[0].Rows.Count; k++)
                            {
                                DataRow dataRow = modelNoDs.Tables[0].Rows[k];
                                string modelNo = dataRow.ItemArray[0].ToString();

                                // The first model-number row whose date is at or before this row's
                                // time wins, so the result depends on the order of the rows in
                                // that dataset.
                                if (DateTime.FromOADate(Convert.ToDouble(dataRow.ItemArray[1].ToString())) <= dateTime)
                                {
                                    partModelNo = modelNo;
                                    break;
                                }
                            }

                            // One string for each DataTable column. j0 moves forward only for
                            // columns that got a DataTable column in the header loop, so the
                            // branches here must match that loop one for one.
                            string[] newdataRow = new string[dataTable.Columns.Count];
                            // Write position in newdataRow, advanced once for each written cell.
                            int j0 = 0;
                            for (int j = 0; j < tabularData.Columns.Count; j++)
                            {
                                string sensorName = tabularData.Columns[j].Caption;
                                string colName = "";

                                if (sensorName == "Virtual Date Time")
                                {
                                    //Skip this column.
                                }
                                else if (sensorName == "Actual Date Time")
                                {
                                    colName = "Date";
                                }
                                else if (sensorName == "Time")
                                {
                                    colName = "Time";
                                }
                                else if (sensorName.ToUpper() == "COMPARTMENT MODE")
                                {
                                    // Modes are tracked per compartment column (COMP1, COMP2,
                                    // COMP3), matched on the upper-cased column name.
                                    string compMode = dr.ItemArray[j].ToString();
                                    // Get the last compartment mode value if none is recorded in this row.
                                    if (string.IsNullOrEmpty(compMode))
                                    {
                                        if (tabularData.Columns[j].ColumnName.ToUpper() == "COMP1")
                                        {
                                            compMode = currXCompMode;
                                        }
                                        else if (tabularData.Columns[j].ColumnName.ToUpper() == "COMP2")
                                        {
                                            compMode = currYCompMode;
                                        }
                                        else if (tabularData.Columns[j].ColumnName.ToUpper() == "COMP3")
                                        {
                                            compMode = currZCompMode;
                                        }
                                    }
                                    // colName here only decides whether this position gets a cell.
                                    colName = compMode;
                                    if (tabularData.Columns[j].ColumnName.ToUpper() == "COMP1")
                                    {
                                        currXCompMode = compMode;
                                    }
                                    else if (tabularData.Columns[j].ColumnName.ToUpper() == "COMP2")
                                    {
                                        currYCompMode = compMode;
                                    }
                                    else if (tabularData.Columns[j].ColumnName.ToUpper() == "COMP3")
                                    {
                                        currZCompMode = compMode;
                                    }
                                    // Falling back to the column name keeps colName non-empty, so
                                    // a mode column always takes its slot and the later positions
                                    // stay aligned with the header loop.
                                    if (colName.Length == 0)
                                    {
                                        colName = tabularData.Columns[j].ColumnName;
                                    }
                                }
                                else if (sensorName == "Events")
                                {
                                    // Events always takes a slot; its text is rebuilt from the
                                    // event filter below.
                                    colName = "Events";
                                }
                                else if (!sensorName.StartsWith("SP"))
                                {
                                    colName = sensorName;
                                    if (SensorFilter.GetSensorVisibility(tabularData.Columns[j].ColumnName) == false)
                                    {
                                        continue;
                                    }
                                    // The placeholder name only marks a visible sensor as taking a
                                    // slot; the value written comes from the row.
                                    colName = "ValidSensor";
                                }
                                else
                                {
                                    colName = sensorName;
                                }

                                if (colName.Length > 0)
                                {
                                    string propVal = "";
                                    double val;
                                    // The raw cell text, which the steps below may reformat,
                                    // convert or replace.
                                    string dataValue = dr.ItemArray[j].ToString();

                                    //For date format as per user setting
                                    if (sensorName == "Actual Date Time")
                                    {
                                        string selectedDateFormat;
                                        if (Members.DateUnit == Date.DDMMYYYY)
                                        {
                                            selectedDateFormat = "dd/MM/yy";
                                        }
                                        else
                                        {
                                            selectedDateFormat = "MM/dd/yy";
                                        }
                                        DateTime formattedDateTime;
                                        // A date that does not parse keeps its raw text.
                                        if (DateTime.TryParse(dr.ItemArray[j].ToString(), out formattedDateTime))
                                        {
                                            dataValue = formattedDateTime.ToString(selectedDateFormat);
                                        }
                                    }
                                    else if (sensorName == "Events")
                                    {
                                        // Events are stored as "code,description" entries
                                        // separated by ';'. For example, "12,Door open;7,Defrost"
                                        // with both codes visible becomes "Door open;Defrost".
                                        string eventList = dr.ItemArray[j].ToString();
                                        string curEventStr = "";
                                        char[] ITEM_SEPARATOR = { ';' };
                                        // Empty entries between separators are dropped before
                                        // counting, so arrayIndex counts only the real entries.
                                        string[] strNDescArray = eventList.Split(ITEM_SEPARATOR, StringSplitOptions.RemoveEmptyEntries);
                                        int arrayIndex = 0;
                                        foreach (string strNDesc in strNDescArray)
                                        {
                                            char[] ITEM_SEPERATOR = { ',' };
                                            string[] strNDesc2Array = strNDesc.Split(ITEM_SEPERATOR, StringSplitOptions.RemoveEmptyEntries);
                                            int eventVal = 0;

                                            // An entry whose code is not an integer is dropped
                                            // without counting toward the row's validity.
                                            if (Int32.TryParse(strNDesc2Array[0], out eventVal))
                                            {
                                                if (EventFilter.GetEventVisibility(eventVal) == false)
                                                {
                                                    continue;
                                                }
                                                // Any visible event makes the row valid, even when
                                                // it has no sensor readings.
                                                valid = true;
                                                if (strNDesc2Array.Length > 1)
                                                {
                                                    // Only the description is kept, and an entry with no
                                                    // description adds nothing.
                                                    curEventStr = curEventStr + strNDesc2Array[1];
                                                    if (arrayIndex != strNDescArray.Length - 1)
                                                    {
                                                        curEventStr = curEventStr + ";";
                                                    }
                                                }
                                            }
                                            arrayIndex += 1;
                                        }
                                        dataValue = curEventStr;
                                    }

                                    try
                                    {
                                        bool isNumeric = false;
                                        // Parsing uses Utilities.culture, so decimal and group
                                        // separators follow that culture and not the machine
                                        // settings.
                                        if (double.TryParse(dataValue, System.Globalization.NumberStyles.Number, Utilities.culture, out val))
                                        {
                                            if (double.TryParse(dataValue, System.Globalization.NumberStyles.Number, Utilities.culture, out val))
                                            {
                                                val = Convert.ToDouble(dataValue, Utilities.culture);
                                                isNumeric = true;
                                            }
                                            // A value equal to Int32.MaxValue (2147483647) is
                                            // shown as "*****" and skips unit conversion.
                                            if (val == Int32.MaxValue)
                                            {
                                                propVal = "*****";
                                            }
                                            else
                                            {
                                                //Based on the unit we need to see if we need to covert Temperature or Pressure
                                                string selectedValue = tabularData.Columns[j].DefaultValue.ToString();
                                                // The unit text in DefaultValue decides the
                                                // conversion. Temperatures go through
                                                // CData.ConvertTemperature only when Fahrenheit is
                                                // selected, and pressures through
                                                // CData.ConvertPressure unless psig is selected.
                                                if (selectedValue.Contains("°"))
                                                {
                                                    if (Members.TemperatureUnit == Temperature.FAHRENHEIT)
                                                    {
                                                        //Convert into Fahrenheit
                                                        val = CData.ConvertTemperature(val);
                                                    }
                                                    isNumeric = true;
                                                }
                                                else if (selectedValue.ToLowerInvariant().Contains("psig"))
                                                {
                                                    // Pressure values are left as stored while psig is
                                                    // selected.
                                                    if (Members.PressureUnit != Pressure.PSIG)
                                                    {
                                                        //Convert into KPA or BARS
                                                        val = CData.ConvertPressure(val);
                                                    }
                                                    isNumeric = true;
                                                }

                                                    //COnvert Liters to Gallon
                                                else if ((selectedValue == "Liters/Hr")
                                                         || (selectedValue == "Gallon/Hr")
                                                         || (selectedValue == "Liters")
                                                         || (selectedValue == "Gallon"))
                                                {
                                                    // Fuel conversion is selected only by these four
                                                    // exact unit strings, unlike GetUnit, which matches
                                                    // "liters" or "gallon" anywhere in the text.
                                                    float convertedvalue = (float)val;
                                                    //Convert into Gallon
                                                    if (Members.TemperatureUnit != Temperature.CELSIUS)
                                                    {
                                                        // A value of -1 is left as it is and not divided.
                                                        if (convertedvalue != -1)
                                                        {
                                                            // Dividing by 3.785 and rounding to two places
                                                            // turns, for example, 37.85 into 10.00 gallons.
                                                            convertedvalue = (float)(convertedvalue / 3.785);
                                                            convertedvalue = (float)Math.Round(convertedvalue, 2);
                                                            val = convertedvalue;
                                                        }
                                                    }
                                                }

                                                // Rounding to one place uses round-half-to-even, so
                                                // 0.25 becomes 0.2; the "0.0" format always shows
                                                // one decimal, so 3 prints as "3.0".
                                                val = Math.Round(val, 1);
                                                // Formatted with Utilities.culture, matching the
                                                // culture used to parse the value.
                                                propVal = val.ToString("0.0", Utilities.culture);

                                                if (dr[0] != null)
                                                {
                                                    // The setpoint columns follow the row's model
                                                    // number: SP3 keeps a value only when the model
                                                    // number ends in "3", and SP2 keeps one when it ends
                                                    // in "2" or "3". For example, a model number ending
                                                    // in "1" blanks both.
                                                    if (sensorName == "SP3")
                                                    {
                                                        // A model number ending in "2" blanks SP3 only.
                                                        if (partModelNo.EndsWith("2") && dataTable.Columns.Contains("SP3"))
                                                        {
                                                            propVal = string.Empty;
                                                        }
                                                        // A model number ending in neither "2" nor "3"
                                                        // blanks SP3 too.
                                                        if (!partModelNo.EndsWith("2") && !partModelNo.EndsWith("3") && dataTable.Columns.Contains("SP3")) 
                                                        {
                                                            propVal = string.Empty;
                                                        }
                                                    }
                                                    
                                                    // The SP2 check also looks for an SP3 column; either
                                                    // one being present blanks SP2 for such model
                                                    // numbers.
                                                    if (sensorName == "SP2")
                                                    {
                                                        if (!partModelNo.EndsWith("2") && !partModelNo.EndsWith("3")) //If compartments are not configured
                                                        {
                                                            if (dataTable.Columns.Contains("SP2"))
                                                            {
                                                                propVal = string.Empty;
                                                            }
                                                            if (dataTable.Columns.Contains("SP3"))
                                                            {
                                                                propVal = string.Empty;
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // A numeric reading from a sensor column (not a
                                            // setpoint or a date) also makes the row valid, so
                                            // rows with only setpoints, times or hidden events are
                                            // left out.
                                            if (!(sensorName.StartsWith("SP") || sensorName == "Virtual Date Time" || sensorName == "Actual Date Time") && isNumeric)
                                            {
                                                valid = true;
                                            }
                                        }
                                        else
                                        {
                                            // Non-numeric text, such as formatted dates, times,
                                            // modes and event text, is written unchanged.
                                            propVal = dataValue;
                                        }

                                    }
                                    catch (Exception)
                                    {

                                    }
                                    // Written by position, not by column name, so it depends on j0
                                    // matching the header loop.
                                    newdataRow[j0] = propVal;
                                    j0 += 1;
                                }
                            }
                            //Fill out the DataRow
                            if (valid)
                            {
                                // Rows with no visible event and no sensor reading are not added
                                // to the report.
                                dataTable.Rows.Add(newdataRow);
                            }
                        }
                    }
                }

                //Creating a datasource.
                ReportDataSource reportDataSource = new ReportDataSource("IntelliSetReport_ConfigurationTable", dataTable);

                //Clear the existing datasource
                tabularReportViewer.LocalReport.DataSources.Clear();

                //Add the newly created datasource for the changes in the columns dynamically.
                tabularReportViewer.LocalReport.DataSources.Add(reportDataSource);

                //Final refresh.
                tabularReportViewer.LocalReport.Refresh();

            }
            catch (Exception)
            {
                // Sets the flag so the form can close, then rethrows, so Load's catch handles the
                // failure.
                _reportRendered = true;
                throw;
            }
        }

        /*
        * Method to process the report rdlc file - this variation uses the default column layout
        * @exception Exception is thrown in case of an error.
        */
        private void ProcessTableWithDefaultColumOrder()
        {
            // Same template-rewriting idea as ProcessZDXTableWithColumnOrder, but it keeps the
            // table's own column order, puts Events last and makes every sensor column 0.6in wide.
            DataTable dataTable = new DataTable();

            try
            {
                //Get the nodes that define the table columns.
                XmlNode node = ReportDocument.SelectSingleNode(REPORT_REPORTITEMS, XmlNameSpaceManager);

                //Loop through the children of "node" and find the Table node as per given ID.
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    // Report items are selected with the same Name test as the other Process
                    // methods.
                    if (node.ChildNodes[i].Attributes["Name"].Value.Contains("Table")
                        && !node.ChildNodes[i].Attributes["Name"].Value.Contains("Std"))
                    {

                        //Select the table node
                        XmlNode reportTable = node.ChildNodes[i];

                        //Add columns in the the table
                        DataTable tabularData = CData.TabularViewTable;
                        // Starts the day-change test from the form's current date, so the first
                        // row resets the modes only when it falls on another day.
                        DateTime dtPrevDate = _currentDate;
                        string mode1 = "";
                        string mode2 = "";
                        string mode3 = "";
                        string headerText = "";
                        // This loop reads CData.TabularViewTable directly, without copying it, and
                        // builds the header cells, column definitions, dataset fields and
                        // DataTable columns in order.
                        for (int j = 0; j < tabularData.Columns.Count; j++)
                        {
                            string sensorName = tabularData.Columns[j].Caption;
                            string colName = "";
                            if (sensorName == "Virtual Date Time")
                            {
                                //Skip this column.
                            }
                            else if (sensorName == "Actual Date Time")
                            {
                                // The actual date becomes a "DateTime" data column, and the skip
                                // below gives it no new report cells.
                                colName = "DateTime";
                            }
                            else if (sensorName.ToUpper() == "COMPARTMENT MODE")
                            {
                                // Clearing headerText makes a compartment column's header show its
                                // column name.
                                headerText = "";
                                colName = tabularData.Columns[j].ColumnName;
                            }
                            else if (sensorName == "Events")
                            {
                                //Skip this column.
                            }
                            else if (!sensorName.StartsWith("SP"))
                            {
                                if (SensorFilter.GetSensorVisibility(tabularData.Columns[j].ColumnName) == false)
                                {
                                    continue;
                                }
                                strSensors sensor;
                                SensorFilter.GetSensor(tabularData.Columns[j].ColumnName, out sensor);
                                // This path uses the acronym as it is, without the RA2T and
                                // CURBRAT name changes of the grid-ordered path.
                                colName = sensor.Acronym;
                                // The unit follows the name with no line break; for example, "RAT"
                                // with "°C" under Fahrenheit gives "RAT(°F)".
                                if (tabularData.Columns[j].DefaultValue.ToString() != "")
                                {
                                    //Call below fuction to get the units and modify the text accordingly.
                                    headerText = colName + GetUnit(tabularData.Columns[j].DefaultValue.ToString(), true);
                                }
                            }
                            else
                            {
                                colName = sensorName;
                                if (sensorName.StartsWith("SP") && tabularData.Columns[j].DefaultValue.ToString() != "")
                                {
                                    //Call below fuction to get the units and modify the text accordingly.
                                    headerText = colName + GetUnit(tabularData.Columns[j].DefaultValue.ToString(), true);
                                }
                            }

                            // Only columns with a non-empty name get report cells and a DataTable
                            // column, matching the row loop's skips.
                            if (colName.Length > 0)
                            {
                                //Skip if date is column  
                                if (colName != "DateTime")
                                {
                                    //Details section
                                    XmlElement details = reportTable["Details"]["TableRows"]["TableRow"]["TableCells"];
                                    XmlNode detailnode = details["TableCell"].Clone();
                                    if (detailnode != null)
                                    {
                                        detailnode.FirstChild["Textbox"].Attributes["Name"].Value = "txt" + colName;
                                        detailnode.FirstChild["Textbox"]["Value"].InnerText = "=Fields!col" + colName + ".Value";

                                    }
                                    details.AppendChild(detailnode);

                                    //Header section
                                    XmlElement headers = reportTable["Header"]["TableRows"]["TableRow"]["TableCells"];
                                    XmlNode headernode = headers["TableCell"].Clone();
                                    if (headernode != null)
                                    {
                                        headernode.FirstChild["Textbox"].Attributes["Name"].Value = "txtH" + colName;
                                        headernode.FirstChild["Textbox"]["Value"].InnerText = headerText.Length == 0 ? colName : headerText;
                                    }
                                    headers.AppendChild(headernode);

                                    //Table columns
                                    XmlElement tableCols = reportTable["TableColumns"];
                                    XmlNode col = tableCols.FirstChild.Clone();
                                    // Every column added in this loop gets the same 0.6in width.
                                    col["Width"].InnerText = "0.6in";
                                    tableCols.AppendChild(col);

                                    //Dataset section
                                    XmlNode node3 = ReportDocument.SelectSingleNode(REPORT_DATASET, XmlNameSpaceManager);

                                    //Add new column in the dataset section
                                    if (node3 != null)
                                    {
                                        XmlNode node4 = null;
                                        for (int j2 = 0; j2 < node3.ChildNodes.Count; j2++)
                                        {
                                            if (node3.ChildNodes[j2].Attributes["Name"].Value.Equals("IntelliSetReport_ConfigurationTable"))
                                            {
                                                node4 = node3.ChildNodes[j2]["Fields"]["Field"].Clone();
                                                node4.Attributes["Name"].Value = "col" + colName;
                                                XmlNode node5 = node4.SelectSingleNode("//x:DataField", XmlNameSpaceManager);
                                                if (node5 != null)
                                                {
                                                    node5.InnerText = colName;
                                                }
                                                node3.ChildNodes[j2]["Fields"].AppendChild(node4);
                                            }
                                        }
                                    }
                                }
                                // The DataTable column order follows this loop, and Events is
                                // added after it.
                                dataTable.Columns.Add(colName);

                                //Increse the width of the entire Table
                                XmlNode reportWidth = ReportDocument.SelectSingleNode(REPORT_TABLE_WIDTH, XmlNameSpaceManager);

                                //Set Width
                                if (reportWidth != null)
                                {
                                    // A fixed 3in is written each time, not a running total.
                                    reportWidth.InnerText = "3in";
                                }
                            }

                        }

                        //Add Events at the end
                        if (tabularData.Columns.Contains("Events"))
                        {
                            // Events is added after all other columns, so it is the last report
                            // column and the last DataTable column; the row loop writes its text
                            // into the last slot.
                            string sensorName = "Events";
                            //Details section
                            XmlElement details = reportTable["Details"]["TableRows"]["TableRow"]["TableCells"];
                            XmlNode detailnode = details["TableCell"].Clone();
                            if (detailnode != null)
                            {
                                detailnode.FirstChild["Textbox"].Attributes["Name"].Value = "txt" + sensorName;
                                detailnode.FirstChild["Textbox"]["Value"].InnerText = "=Fields!col" + sensorName + ".Value";
                            }
                            details.AppendChild(detailnode);

                            //Header section
                            XmlElement headers = reportTable["Header"]["TableRows"]["TableRow"]["TableCells"];
                            XmlNode headernode = headers["TableCell"].Clone();
                            if (headernode != null)
                            {
                                headernode.FirstChild["Textbox"].Attributes["Name"].Value = "txtH" + sensorName;
                                headernode.FirstChild["Textbox"]["Value"].InnerText = sensorName;
                            }
                            headers.AppendChild(headernode);

                            //Table columns
                            XmlElement tableCols = reportTable["TableColumns"];
                            XmlNode col = tableCols.FirstChild.Clone();
                            // The Events column is 3in wide, wider than the 0.6in data columns.
                            col["Width"].InnerText = "3in";
                            tableCols.AppendChild(col);

                            //Dataset section
                            XmlNode node3 = ReportDocument.SelectSingleNode(REPORT_DATASET, XmlNameSpaceManager);
                            if (node3 != null)
                            {
                                XmlNode node4 = null;
                                for (int j = 0; j < node3.ChildNodes.Count; j++)
                                {
                                    if (node3.ChildNodes[j].Attributes["Name"].Value.Equals("IntelliSetReport_ConfigurationTable"))
                                    {
                                        node4 = node3.ChildNodes[j]["Fields"]["Field"].Clone();
                                        node4.Attributes["Name"].Value = "col" + sensorName;
                                        XmlNode node5 = node4.SelectSingleNode("//x:DataField", XmlNameSpaceManager);
                                        if (node5 != null)
                                        {
                                            node5.InnerText = sensorName;
                                        }
                                        node3.ChildNodes[j]["Fields"].AppendChild(node4);
                                    }
                                }
                            }
                            // Added last so the last index of every row array holds the event
                            // text.
                            dataTable.Columns.Add("Events");
                        }
                        // Same row-range rule as the grid-ordered path: FromDate's row up to the
                        // first row after ToDate.
                        int selectedIndex = 0;
                        int numRows = tabularData.Rows.Count;
                        if (!_previrewEntireFile)
                        {
                            selectedIndex = CData.VirtualDateRowDict[_currentDate];
                        }
                        else
                        {
                            if (CData.DateFilter.DateFilterType == DateFilterType.DateRange || CData.DateFilter.DateFilterType == DateFilterType.FromSelDate)
                            {
                                selectedIndex = CData.VirtualDateRowDict[CData.DateFilter.FromDate];
                                int idx = CData.GetIndexOfDate(CData.DateFilter.ToDate);
                                if (CData.VirtDateList.Count > (idx + 1))
                                {
                                    DateTime date = CData.VirtDateList[idx + 1];
                                    numRows = CData.VirtualDateRowDict[date];
                                }
                                else
                                {
                                    DateTime date = CData.VirtDateList[idx];
                                }
                            }
                        }
                        // Here both report types start at selectedIndex, so a one-day report
                        // begins at the row that VirtualDateRowDict gives for _currentDate.
                        for (int index = selectedIndex; index < numRows; index++)
                        {
                            DataRow dr = tabularData.Rows[index];
                            DateTime date = DateTime.Parse(dr["Virtual Date Time"].ToString());

                            if (!date.Date.Equals(dtPrevDate.Date))
                            {
                                mode1 = "";
                                mode2 = "";
                                mode3 = "";
                            }
                            dtPrevDate = DateTime.Parse(dr["Virtual Date Time"].ToString());

                            // A date range skips rows before FromDate and stops at the first row
                            // after ToDate.
                            if (_previrewEntireFile)
                            {
                                if (CData.DateFilter.DateFilterType == DateFilterType.DateRange)
                                {
                                    if (date < CData.DateFilter.FromDate)
                                        continue;
                                    if (date > CData.DateFilter.ToDate)
                                        break;
                                }
                            }
                            else
                            {
                                // The one-day report stops at the first row from another actual
                                // day, which relies on the day's rows being consecutive from the
                                // start row.
                                DateTime actualDate = DateTime.Parse(dr["Actual Date Time"].ToString());
                                DateTime tmpDt = CData.ActualDateList[_currDateIndex];
                                if (actualDate.Year != tmpDt.Year || actualDate.Month != tmpDt.Month || actualDate.Day != tmpDt.Day)
                                {
                                    // break, not continue: the rows after the first row of another
                                    // day are not read.
                                    break;
                                }
                            }
                            // When Events exists, the last slot is kept for its text and the other
                            // cells fill from slot 0.
                            string[] newdataRow = new string[dataTable.Columns.Count];
                            int j = 0;
                            string eventStr = "";
                            for (int j2 = 0; j2 < tabularData.Columns.Count; j2++)
                            {
                                string sensorName = tabularData.Columns[j2].Caption;
                                string colName = "";

                                if (sensorName == "Virtual Date Time")
                                {
                                    //Skip this column.
                                }
                                else if (sensorName == "Actual Date Time")
                                {
                                    colName = "DateTime";
                                }
                                else if (sensorName.ToUpper() == "COMPARTMENT MODE")
                                {
                                    // Same per-compartment carry as in the grid-ordered path,
                                    // keyed on COMP1, COMP2 and COMP3.
                                    string compMode = dr.ItemArray[j2].ToString();
                                    if (string.IsNullOrEmpty(compMode))
                                    {
                                        if (tabularData.Columns[j2].ColumnName.ToUpper() == "COMP1")
                                        {
                                            compMode = mode1;
                                        }
                                        else if (tabularData.Columns[j2].ColumnName.ToUpper() == "COMP2")
                                        {
                                            compMode = mode2;
                                        }
                                        else if (tabularData.Columns[j2].ColumnName.ToUpper() == "COMP3")
                                        {
                                            compMode = mode3;
                                        }
                                    }
                                    colName = compMode;

                                    if (tabularData.Columns[j2].ColumnName.ToUpper() == "COMP1")
                                    {
                                        mode1 = compMode;
                                    }
                                    else if (tabularData.Columns[j2].ColumnName.ToUpper() == "COMP2")
                                    {
                                        mode2 = compMode;
                                    }
                                    else if (tabularData.Columns[j2].ColumnName.ToUpper() == "COMP3")
                                    {
                                        mode3 = compMode;
                                    }
                                }
                                else if (sensorName == "Events")
                                {
                                    colName = "Events";
                                }
                                else if (!sensorName.StartsWith("SP"))
                                {
                                    if (SensorFilter.GetSensorVisibility(tabularData.Columns[j2].ColumnName) == false)
                                    {
                                        continue;
                                    }
                                    // The placeholder only marks a visible sensor as taking a
                                    // slot.
                                    colName = "ValidSensor";
                                }
                                else
                                {
                                    colName = sensorName;
                                }

                                if (colName.Length > 0)
                                {
                                    string propVal = "";
                                    double val;
                                    // Raw cell text, reformatted below for dates and parsed for
                                    // numbers.
                                    string dataValue = dr.ItemArray[j2].ToString();


                                    //For time and date format as per user setting
                                    if (sensorName == "Actual Date Time")
                                    {
                                        // This layout shows the date and time in one cell; for
                                        // example, a reading at 14:05 shows as the two-digit date
                                        // followed by "14:05".
                                        string dateFormat;
                                        if (Members.DateUnit == Date.DDMMYYYY)
                                        {
                                            dateFormat = "dd/MM/yy HH:mm";
                                        }
                                        else
                                        {
                                            dateFormat = "MM/dd/yy HH:mm";
                                        }
                                        DateTime parsedDateTime;
                                        if (DateTime.TryParse(dr.ItemArray[j2].ToString(), out parsedDateTime))
                                        {
                                            dataValue = parsedDateTime.ToString(dateFormat);
                                        }
                                    }
                                    else if (sensorName == "Events")
                                    {
                                        // Same event filtering as the grid-ordered path, but here
                                        // every row is added whether or not an event is visible.
                                        string eventList = dr.ItemArray[j2].ToString();
                                        string curEventStr = "";
                                        char[] ITEM_SEPARATOR = { ';' };
                                        string[] strNDescArray = eventList.Split(ITEM_SEPARATOR, StringSplitOptions.RemoveEmptyEntries);
                                        int arrayIndex = 0;
                                        foreach (string strNDesc in strNDescArray)
                                        {
                                            char[] ITEM_SEPERATOR = { ',' };
                                            string[] strNDesc2Array = strNDesc.Split(ITEM_SEPERATOR, StringSplitOptions.RemoveEmptyEntries);
                                            int eventVal = 0;

                                            if (Int32.TryParse(strNDesc2Array[0], out eventVal))
                                            {
                                                if (EventFilter.GetEventVisibility(eventVal) == false)
                                                {
                                                    continue;
                                                }

                                                if (strNDesc2Array.Length > 1)
                                                {
                                                    curEventStr = curEventStr + strNDesc2Array[1];
                                                    if (arrayIndex != strNDescArray.Length - 1)
                                                    {
                                                        curEventStr = curEventStr + ";";
                                                    }
                                                }
                                            }
                                            arrayIndex += 1;
                                        }
                                        eventStr = curEventStr;
                                        // Event text goes into the last slot, and continue skips
                                        // advancing j, so the other columns keep their positions.
                                        newdataRow[newdataRow.Length - 1] = eventStr;
                                        continue;
                                    }


                                    try
                                    {
                                        // Numbers are parsed and formatted with Utilities.culture,
                                        // as in the grid-ordered path.
                                        if (double.TryParse(dataValue, System.Globalization.NumberStyles.Number, Utilities.culture, out val))
                                        {
                                            if (double.TryParse(dataValue, System.Globalization.NumberStyles.Number, Utilities.culture, out val))
                                            {
                                                val = Convert.ToDouble(dataValue, Utilities.culture);
                                            }
                                            // The same Int32.MaxValue value shows as "*****".
                                            if (val == Int32.MaxValue)
                                            {
                                                propVal = "*****";
                                            }
                                            else
                                            {
                                                //Based on the unit we need to see if we need to covert Temperature or Pressure
                                                string selectedValue = tabularData.Columns[j2].DefaultValue.ToString();
                                                // Only temperature and pressure are converted here;
                                                // fuel values keep their stored units.
                                                if (selectedValue.Contains("°"))
                                                {
                                                    if (Members.TemperatureUnit == Temperature.FAHRENHEIT)
                                                    {
                                                        //Convert into Fahrenheit
                                                        val = CData.ConvertTemperature(val);
                                                    }
                                                }
                                                else if (selectedValue.ToLowerInvariant().Contains("psig"))
                                                {
                                                    if (Members.PressureUnit != Pressure.PSIG)
                                                    {
                                                        //Convert into KPA or BARS
                                                        val = CData.ConvertPressure(val);
                                                    }
                                                }

                                                // Rounded to one decimal with round-half-to-even and
                                                // printed with one decimal place.
                                                val = Math.Round(val, 1);
                                                propVal = val.ToString("0.0", Utilities.culture);
                                            }
                                        }

                                        else
                                        {
                                            if (sensorName != "Events")
                                            {
                                                propVal = dataValue;
                                            }
                                        }

                                    }
                                    catch (Exception)
                                    {
                                    }

                                    // Cells are written by position j, which follows the DataTable
                                    // column order.
                                    newdataRow[j] = propVal;
                                    j += 1;

                                    if (j == newdataRow.Length - 1 && sensorName == "Events")
                                        break;
                                }
                            }
                            //Fill out the DataRow
                            dataTable.Rows.Add(newdataRow);
                        }

                        //Creating a datasource.
                        ReportDataSource reportDataSource = new ReportDataSource("IntelliSetReport_ConfigurationTable", dataTable);

                        //Clear the existing datasource
                        tabularReportViewer.LocalReport.DataSources.Clear();

                        //Add the newly created datasource for the changes in the columns dynamically.
                        tabularReportViewer.LocalReport.DataSources.Add(reportDataSource);

                        //Final refresh.
                        tabularReportViewer.LocalReport.Refresh();
                    }
                }
            }
            catch (Exception)
            {
                // Sets the flag so the form can close, then rethrows to the caller.
                _reportRendered = true;
                throw;
            }
        }

        /// <summary>
        /// Method to Process ZAX report file rdlc file.
        /// </summary>
        /// <exception cref="Exception">Exception is thrown in case of an error.</exception>
        private void ProcessZAXTable()
        {
            // Builds the ZAX report from the grid's own DataTable, not from CData. Every grid row
            // is printed unfiltered, and the first column of each input/output group gets a group
            // label in the first header row.
            DataTable dataTable = new DataTable();
            try
            {
                //Get the nodes that define the table columns.
                XmlNode node = ReportDocument.SelectSingleNode(REPORT_REPORTITEMS, XmlNameSpaceManager);

                //Loop through the children of "node" and find the Table node as per given ID.
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    // Report items are selected with the same Name test as the other Process
                    // methods.
                    if (node.ChildNodes[i].Attributes["Name"].Value.Contains("Table")
                        && !node.ChildNodes[i].Attributes["Name"].Value.Contains("Std"))
                    {
                        //Select the table node
                        XmlNode reportTable = node.ChildNodes[i];

                        //Add columns in the the table
                        DataTable tabularData = _dgvTabEventsSensors.DataSource as DataTable;
                        // Holds the current column's header text; for sensor columns it is the
                        // full multi-line caption.
                        string unitOfMeasureStr = "";
                        // The unit part of the caption, read by the width rules below.
                        string colNameUnitOfMeasure = "";
                        // The bracketed I/O type from the caption, such as "(AI)", which selects
                        // the group label and counter.
                        string ioTypeStr = "";
                        // Per-group counters, raised once for each header row a column visits; a
                        // count of 1 in the first header row marks a group's first column.
                        int AIcount = 0, AOCount = 0, DICount = 0, DOCount = 0;
                        // Set when a column received a group label, so its column definition is
                        // made 1.25in wide and then reset.
                        bool isStd = false;
                        // The grid's DataSource must be a DataTable; otherwise tabularData is
                        // null, this line throws, and the error is rethrown after _reportRendered
                        // is set.
                        for (int j = 0; j < tabularData.Columns.Count; j++)
                        {
                            string sensorName = tabularData.Columns[j].Caption;
                            string colName = "";
                            // Newlines are removed from the name, so a caption "Amb Air", newline,
                            // "(°C)", newline, "(AI)" becomes "Amb Air(°C)(AI)", which is also the
                            // DataTable column name.
                            if (sensorName.Contains("\n"))
                            {
                                sensorName = sensorName.Replace("\n", "");
                            }

                            // The "FLS(DI)" caption is renamed "FLSDI" before the bracket is cut
                            // below, so its field name keeps the DI suffix instead of becoming
                            // "FLS".
                            if (sensorName == "FLS(DI)")
                            {
                                sensorName = "FLSDI";
                            }
                            if (sensorName == "Virtual Date Time")
                            {
                                //Skip this column.
                            }
                            else if (sensorName == "Events")
                            {
                                //Skip Event COlumn
                            }
                            else if (sensorName == "Date")
                            {
                                // Date, Time, Alarm/Description and compartment columns show their
                                // name as the header text.
                                unitOfMeasureStr = colName = "Date";
                            }
                            else if (sensorName == "Time")
                            {
                                unitOfMeasureStr = colName = "Time";
                            }
                            else if (sensorName == "Alarm/Description")
                            {
                                unitOfMeasureStr = colName = "Alarm/Description";
                            }
                            else if (sensorName.ToUpper() == "COMPARTMENT MODE")
                            {
                                // Compartment columns use the column name as both the header text
                                // and the field name.
                                unitOfMeasureStr = colName = tabularData.Columns[j].ColumnName;
                            }
                            else 
                            {
                                // Sensor columns keep the caption with newlines removed as their
                                // name.
                                colName = sensorName;
                                // The trimmed caption, newlines included, becomes the header text.
                                unitOfMeasureStr = tabularData.Columns[j].Caption.Trim();
                                if (unitOfMeasureStr.Contains("\n"))
                                {
                                    // A multi-line caption must have at least three lines (name,
                                    // unit, I/O type); with only two, strs[2] throws and the build
                                    // stops.
                                    string[] strs = unitOfMeasureStr.Split('\n');
                                    colNameUnitOfMeasure = strs[1];
                                    ioTypeStr = strs[2];
                                }
                            }

                            // Only columns with a non-empty name get report cells and a DataTable
                            // column.
                            if (colName.Length > 0)
                            {
                                // Builds a field-safe name: spaces are removed, everything from
                                // the first "(" is cut, and "-" and "/" are removed. For example,
                                // "Amb Air(°C)(AI)" gives "AmbAir".
                                string overriden = colName;
                                if(overriden == "Alarm/Description")
                                {
                                    // Alarm/Description is shortened to "Alarm", giving the field
                                    // colAlarm.
                                    overriden = "Alarm";
                                }
                                if(overriden.Contains(" "))
                                {
                                    overriden = overriden.Replace(" ", "");
                                }
                                if(overriden.Contains("("))
                                {
                                    // Cuts at the first "(", so the unit and the I/O type are
                                    // dropped from the field name.
                                    overriden = overriden.Substring(0, overriden.IndexOf("(")).Trim();
                                }
                                // Hyphens and slashes are removed after the cut, so "RAT-2"
                                // becomes "RAT2".
                                overriden = overriden.Replace("-","");
                                overriden = overriden.Replace("/", "");
                                // Date gets a DataTable column but no new report cells.
                                if (colName != "Date")
                                {
                                    //Details section
                                    XmlElement details = reportTable["Details"]["TableRows"]["TableRow"]["TableCells"];
                                    // The cloned detail cell keeps the template formatting; it is
                                    // renamed with the field-safe name.
                                    XmlNode detailnode = details["TableCell"].Clone();
                                    if (detailnode != null)
                                    {
                                        // Both the textbox name and the field reference use the
                                        // field-safe name, not the caption.
                                        detailnode.FirstChild["Textbox"].Attributes["Name"].Value = "txt" + overriden;
                                        detailnode.FirstChild["Textbox"]["Value"].InnerText = "=Fields!col" + overriden + ".Value";
                                    }
                                    details.AppendChild(detailnode);

                                    //Header section
                                    XmlNode headers = reportTable["Header"]["TableRows"];

                                    // The ZAX template has more than one header row; each gets its
                                    // own cloned cell for this column.
                                    for (int i0 = 0; i0 < headers.ChildNodes.Count; i0++)
                                    {
                                        // Each header row needs a TableCells element with at least
                                        // one TableCell to clone.
                                        XmlNode celltxt = headers.ChildNodes[i0]["TableCells"];
                                        XmlNode headernode = celltxt["TableCell"].Clone();
                                        if (headernode != null)
                                        {
                                            // The first header row holds the group labels (names
                                            // starting "txtGH"), and the other rows hold the
                                            // column headers ("txtH").
                                            headernode.FirstChild["Textbox"].Attributes["Name"].Value = (i0 == 0 ? "txtGH" : "txtH") + overriden;
                                            // For I/O columns the header drops its last bracket;
                                            // "Amb Air", newline, "(°C)", newline, "(AI)" becomes
                                            // the name and unit on two lines.
                                            if (unitOfMeasureStr.Contains("AI") || unitOfMeasureStr.Contains("AO")
                                                || unitOfMeasureStr.Contains("DI") || unitOfMeasureStr.Contains("DO"))
                                            {
                                                if (unitOfMeasureStr.Contains("("))
                                                {
                                                    // The text is shortened in place, so each header row
                                                    // after the first sees the already shortened text.
                                                    unitOfMeasureStr = unitOfMeasureStr.Substring(0,
                                                    unitOfMeasureStr.LastIndexOf('(')).Trim();
                                                }
                                            }

                                            string columnName = "";
                                            // The counter for the column's I/O type rises once for
                                            // each header row visited; with two header rows, a
                                            // group's first column takes the counts 1 and 2.
                                            if (ioTypeStr == "(AI)")
                                            {
                                                AIcount++;
                                                columnName = "Analog Inputs";
                                            }
                                            else if (ioTypeStr == "(AO)")
                                            {
                                                AOCount++;
                                                columnName = "Analog Outputs";
                                            }
                                            else if (ioTypeStr == "(DI)")
                                            {
                                                DICount++;
                                                columnName = "Discrete Inputs";
                                            }
                                            else if (ioTypeStr == "(DO)")
                                            {
                                                DOCount++;
                                                columnName = "Discrete Outputs";
                                            }

                                            // In the first header row, a count of 1 means this is
                                            // the first column of its group and gets the group
                                            // label; the others get a single space.
                                            if (i0 == 0)
                                            {
                                                // Group header only over the first column of each group
                                                if ((AIcount == 1) || (AOCount == 1) || (DICount == 1) || (DOCount == 1))
                                                {
                                                    headernode.FirstChild["Textbox"]["Value"].InnerText = columnName;
                                                    isStd = true;
                                                }
                                                else
                                                {
                                                    headernode.FirstChild["Textbox"]["Value"].InnerText = " ";
                                                }
                                            }
                                            else
                                            {
                                                // An empty header text falls back to the column
                                                // name.
                                                headernode.FirstChild["Textbox"]["Value"].InnerText = unitOfMeasureStr.Length == 0 ? colName : unitOfMeasureStr;
                                            }
                                        }
                                        // The new cell is appended to the same header row it was
                                        // cloned from.
                                        celltxt.AppendChild(headernode);
                                    }


                                    //Table columns
                                    XmlElement tableCols = reportTable["TableColumns"];
                                    XmlNode col = tableCols.FirstChild.Clone();
                                    XmlNode width = col["Width"];
                                    // The first column of each group is made 1.25in wide; isStd is
                                    // reset so the width applies to that column only.
                                    if (isStd)
                                    {
                                        isStd = false;
                                        // The group label sits in this column's cell, so the extra
                                        // width gives it room.
                                        width.InnerText = "1.25in";
                                    }
                                    else if (overriden == "Alarm")
                                    {
                                        // The alarm text column is 2.25in wide, the widest column
                                        // in this report.
                                        width.InnerText = "2.25in";
                                    }
                                    else if (overriden == "Time")
                                    {
                                        width.InnerText = "0.5in";
                                    }
                                    else if (overriden.Length <= 4 && colNameUnitOfMeasure.Length <= 6)
                                    {
                                        // For short names with short units, "(amps)" gets 0.5in
                                        // and other units get 0.4in; for example, "SUCT" with
                                        // "(psig)" gets 0.4in.
                                        if (colNameUnitOfMeasure == "(amps)")
                                        {
                                            width.InnerText = "0.5in";
                                        }
                                        else
                                        {
                                            width.InnerText = "0.4in";
                                        }
                                    }
                                    else if (colNameUnitOfMeasure == "(%Full)")
                                    {
                                        // A "(%Full)" unit gets 0.6in when the name is too long
                                        // for the narrow rule above.
                                        width.InnerText = "0.6in";
                                    }
                                    else if (overriden.Length <= 5 && colNameUnitOfMeasure.Length <= 7)
                                    {
                                        width.InnerText = "0.5in";
                                    }
                                    else
                                    {
                                        width.InnerText = "0.6in";
                                    }

                                    // One column definition is appended for each new detail cell.
                                    tableCols.AppendChild(col);

                                    //Dataset section
                                    XmlNode node3 = ReportDocument.SelectSingleNode(REPORT_DATASET, XmlNameSpaceManager);

                                    //Add new column in the dataset section
                                    if (node3 != null)
                                    {
                                        XmlNode node4 = null;
                                        for (int j0 = 0; j0 < node3.ChildNodes.Count; j0++)
                                        {
                                            if (node3.ChildNodes[j0].Attributes["Name"].Value.Equals("IntelliSetReport_ConfigurationTable"))
                                            {
                                                node4 = node3.ChildNodes[j0]["Fields"]["Field"].Clone();
                                                // The field name uses the field-safe name, matching
                                                // "=Fields!col…" in the detail cell.
                                                node4.Attributes["Name"].Value = "col" + overriden;
                                                XmlNode node5 = node4.SelectSingleNode("//x:DataField", XmlNameSpaceManager);
                                                if (node5 != null)
                                                {
                                                    // DataField is the original name, which is the
                                                    // DataTable column name, so "AmbAir" reads the
                                                    // column "Amb Air(°C)(AI)".
                                                    node5.InnerText = colName;
                                                }
                                                node3.ChildNodes[j0]["Fields"].AppendChild(node4);
                                            }
                                        }
                                    }
                                }
                                // Each DataTable column is named by the original name, in the same
                                // order as the report columns.
                                dataTable.Columns.Add(colName);

                                //Increse the width of the entire Table
                                XmlNode reportWidth = ReportDocument.SelectSingleNode(REPORT_TABLE_WIDTH, XmlNameSpaceManager);

                                //Set Width
                                if (reportWidth != null)
                                {
                                    reportWidth.InnerText = "3in";
                                }
                            }

                        }

                        // Every grid row is copied; no date filter applies on this path.
                        for (int i0 = 0; i0 < tabularData.Rows.Count; i0++)
                        {
                            DataRow dr = tabularData.Rows[i0];
                            // One slot for each DataTable column, filled by position.
                            string[] newdataRow = new string[dataTable.Columns.Count];
                            int j = 0;
                            
                            for (int j2 = 0; j2 < tabularData.Columns.Count; j2++)
                            {
                                string sensorName = tabularData.Columns[j2].Caption;
                                string colName = "";
                               
                                // Virtual Date Time and Events take no slot here, matching the
                                // header loop; every other column takes one.
                                if (sensorName == "Virtual Date Time")
                                {
                                    //Skip this column.
                                }
                                else if (sensorName == "Date")
                                {
                                    colName = "Date";
                                }
                                else if (sensorName == "Time")
                                {
                                    colName = "Time";
                                }
                                else if (sensorName == "Alarm/Description")
                                {
                                    colName = "Alarm/Description";
                                }
                                else if (sensorName == "Events")
                                {
                                    //Skip Event column, as the header loop does.
                                    colName = "";
                                }
                                else
                                {
                                    // Sensor and compartment columns fall through to here, so each
                                    // takes a slot.
                                    colName = sensorName;
                                }

                                // Only columns given a non-empty name write a cell and advance the
                                // position.
                                if (colName.Length > 0)
                                {                                    
                                    // Values are copied as their text, without unit conversion or
                                    // rounding, so the grid's own formatting is printed.
                                    newdataRow[j] = dr.ItemArray[j2].ToString();
                                    j += 1;
                                }
                            }
                            // Every row is added, including rows of empty strings.
                            dataTable.Rows.Add(newdataRow);
                        }

                        //Creating a datasource.
                        ReportDataSource reportDataSource = new ReportDataSource("IntelliSetReport_ConfigurationTable", dataTable);

                        //Clear the existing datasource
                        tabularReportViewer.LocalReport.DataSources.Clear();

                        //Add the newly created datasource for the changes in the columns dynamically.
                        tabularReportViewer.LocalReport.DataSources.Add(reportDataSource);

                        //Final refresh.
                        tabularReportViewer.LocalReport.Refresh();
                    }
                }
            }
            catch (Exception)
            {
                _reportRendered = true;
                throw;
            }
        }

        /// <summary>
        /// Method to Process ZAX report file rdlc file.
        /// </summary>
        /// <exception cref="Exception">Exception is thrown in case of an error.</exception>
        private void ProcessZAXTable_Old()
        {
            // Builds a ZAX-style report from CData.TabularViewTable. It filters rows by the "Date"
            // column text and, unlike ProcessZAXTable, appends Events as the last column.
            DataTable dataTable = new DataTable();

            try
            {
                //Get the nodes that define the table columns.
                XmlNode node = ReportDocument.SelectSingleNode(REPORT_REPORTITEMS, XmlNameSpaceManager);

                //Loop through the children of "node" and find the Table node as per given ID.
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    // Report items are selected with the same Name test as the other Process
                    // methods.
                    if (node.ChildNodes[i].Attributes["Name"].Value.Contains("Table")
                        && !node.ChildNodes[i].Attributes["Name"].Value.Contains("Std"))
                    {
                        //Select the table node
                        XmlNode reportTable = node.ChildNodes[i];

                        //Add columns in the the table
                        DataTable tabularData = CData.TabularViewTable;
                        // Header text for the current column.
                        string caption = "";
                        // The unit text read by the width rules, taken from the caption's first
                        // "(" onward.
                        string unit = "";
                        for (int j = 0; j < tabularData.Columns.Count; j++)
                        {
                            string sensorName = tabularData.Columns[j].Caption;
                            string colName = "";
                            if (sensorName.Contains("\n"))
                            {
                                sensorName = sensorName.Replace("\n", "");
                            }
                            // A caption "FLS" with newlines removed is renamed "FLSDI" before the
                            // field names are made.
                            if (sensorName == "FLS")
                            {
                                sensorName = "FLSDI";
                            }

                            if (sensorName == "Virtual Date Time")
                            {
                                //Skip this column.
                            }
                            else if (sensorName == "Events")
                            {
                                //Skip Event COlumn
                            }
                            else if (sensorName == "Date")
                            {
                                caption = colName = "Date";
                            }
                            else if (sensorName == "Time")
                            {
                                caption = colName = "Time";
                            }
                            else if (sensorName == "Alarm/Description")
                            {
                                caption = colName = "Alarm/Description";
                            }
                            else if (sensorName.ToUpper() == "COMPARTMENT MODE")
                            {
                                caption = colName = tabularData.Columns[j].ColumnName;
                            }
                            else if (sensorName != "Events")
                            {
                                // Non-setpoint sensors keep the caption as their name and take the
                                // header text from the trimmed caption.
                                if (!sensorName.StartsWith("SP"))
                                {
                                    colName = sensorName;
                                    // The trimmed caption, newlines included, is the header text.
                                    caption = tabularData.Columns[j].Caption.Trim();
                                    // For example, "SUCT (psig)" gives the unit "(psig)".
                                    if (caption.Contains("("))
                                    {
                                        // The unit runs from the first "(" to the end, so a
                                        // caption with several brackets keeps all of them.
                                        unit = caption.Substring(caption.IndexOf("(")).Trim();
                                    }                                    
                                }
                                else
                                {
                                    // Setpoint columns get a name-plus-unit header only when
                                    // DefaultValue has unit text; otherwise the header is the bare
                                    // name.
                                    colName = sensorName;
                                    caption = "";
                                    if (sensorName.StartsWith("SP") && tabularData.Columns[j].DefaultValue.ToString() != "")
                                    {
                                        //Call below fuction to get the units and modify the text accordingly.
                                        unit = GetUnit(tabularData.Columns[j].DefaultValue.ToString(), true);
                                        // For example, SP1 with a "°C" unit under Celsius gives
                                        // "SP1", a newline, then "(°C)".
                                        caption = colName + "\n" + unit;
                                    }
                                }
                            }

                            if (colName.Length > 0)
                            {
                                // Field-safe name: "Alarm/Description" becomes "Alarm", spaces are
                                // removed, and everything from the first "(" is cut.
                                string calcCol = colName;

                                if (calcCol == "Alarm/Description")
                                {
                                    // Gives the alarm column the field name colAlarm.
                                    calcCol = "Alarm";
                                }
                                if (calcCol.Contains(" "))
                                {
                                    calcCol = calcCol.Replace(" ", "");
                                }
                                if (calcCol.Contains("("))
                                {
                                    // For example, "SUCT (psig)" gives the field-safe name "SUCT".
                                    calcCol = calcCol.Substring(0, calcCol.IndexOf("(")).Trim();
                                }

                                //Details section
                                if (colName != "Date")
                                {
                                    XmlElement details = reportTable["Details"]["TableRows"]["TableRow"]["TableCells"];
                                    XmlNode detailnode = details["TableCell"].Clone();
                                    if (detailnode != null)
                                    {
                                        detailnode.FirstChild["Textbox"].Attributes["Name"].Value = "txt" + calcCol;
                                        detailnode.FirstChild["Textbox"]["Value"].InnerText = "=Fields!col" + calcCol + ".Value";
                                    }
                                    details.AppendChild(detailnode);

                                    //Header section
                                    XmlElement headers = reportTable["Header"]["TableRows"]["TableRow"]["TableCells"];
                                    XmlNode headernode = headers["TableCell"].Clone();
                                    if (headernode != null)
                                    {
                                        headernode.FirstChild["Textbox"].Attributes["Name"].Value = "txtH" + calcCol;
                                        headernode.FirstChild["Textbox"]["Value"].InnerText = caption.Length == 0 ? colName : caption;


                                    }
                                    headers.AppendChild(headernode);

                                    //Table columns
                                    XmlElement tableCols = reportTable["TableColumns"];
                                    XmlNode col = tableCols.FirstChild.Clone();
                                    XmlNode width = col["Width"];
                                    // Width rules as on the ZAX path, but the alarm column is 2in
                                    // wide and there is no group-width rule.
                                    if (calcCol == "Alarm")
                                    {
                                        width.InnerText = "2in";
                                    }
                                    else if (calcCol == "Time")
                                    {
                                        width.InnerText = "0.5in";
                                    }
                                    else if (calcCol.Length <= 4 && unit.Length <= 6)
                                    {
                                        if (unit == "(amps)")
                                        {
                                            width.InnerText = "0.5in";
                                        }
                                        else
                                        {
                                            width.InnerText = "0.4in";
                                        }
                                    }
                                    else if (unit == "(%Full)")
                                    {
                                        width.InnerText = "0.6in";
                                    }
                                    else if (calcCol.Length <= 5 && unit.Length <= 7)
                                    {
                                        width.InnerText = "0.5in";
                                    }
                                    else
                                    {
                                        width.InnerText = "0.6in";
                                    }
                                    tableCols.AppendChild(col);

                                    //Dataset section
                                    XmlNode node3 = ReportDocument.SelectSingleNode(REPORT_DATASET, XmlNameSpaceManager);

                                    //Add new column in the dataset section
                                    if (node3 != null)
                                    {
                                        XmlNode node4 = null;
                                        for (int j2 = 0; j2 < node3.ChildNodes.Count; j2++)
                                        {
                                            if (node3.ChildNodes[j2].Attributes["Name"].Value.Equals("IntelliSetReport_ConfigurationTable"))
                                            {
                                                node4 = node3.ChildNodes[j2]["Fields"]["Field"].Clone();
                                                node4.Attributes["Name"].Value = "col" + calcCol;
                                                XmlNode node5 = node4.SelectSingleNode("//x:DataField", XmlNameSpaceManager);
                                                if (node5 != null)
                                                {
                                                    node5.InnerText = colName;
                                                }
                                                node3.ChildNodes[j2]["Fields"].AppendChild(node4);
                                            }
                                        }
                                    }
                                }
                                // DataTable columns follow this loop's order, and Events is added
                                // after it.
                                dataTable.Columns.Add(colName);

                                //Increse the width of the entire Table
                                XmlNode reportWidth = ReportDocument.SelectSingleNode(REPORT_TABLE_WIDTH, XmlNameSpaceManager);

                                //Set Width
                                if (reportWidth != null)
                                {
                                    reportWidth.InnerText = "3in";
                                }
                            }

                        }

                        //Add Events at the end
                        if (tabularData.Columns.Contains("Events"))
                        {
                            // Events is added as the last report column and the last DataTable
                            // column.
                            string sensorName = "Events";
                            //Details section
                            XmlElement details = reportTable["Details"]["TableRows"]["TableRow"]["TableCells"];
                            XmlNode detailnode = details["TableCell"].Clone();
                            if (detailnode != null)
                            {
                                detailnode.FirstChild["Textbox"].Attributes["Name"].Value = "txt" + sensorName;
                                detailnode.FirstChild["Textbox"]["Value"].InnerText = "=Fields!col" + sensorName + ".Value";
                            }
                            details.AppendChild(detailnode);

                            //Header section
                            XmlElement headers = reportTable["Header"]["TableRows"]["TableRow"]["TableCells"];
                            XmlNode headernode = headers["TableCell"].Clone();
                            if (headernode != null)
                            {
                                headernode.FirstChild["Textbox"].Attributes["Name"].Value = "txtH" + sensorName;
                                headernode.FirstChild["Textbox"]["Value"].InnerText = sensorName;
                            }
                            headers.AppendChild(headernode);

                            //Table columns
                            XmlElement tableCols = reportTable["TableColumns"];
                            XmlNode col = tableCols.FirstChild.Clone();
                            // The Events column is 3in wide.
                            col["Width"].InnerText = "3in";
                            tableCols.AppendChild(col);

                            //Dataset section
                            XmlNode node3 = ReportDocument.SelectSingleNode(REPORT_DATASET, XmlNameSpaceManager);
                            if (node3 != null)
                            {
                                XmlNode node4 = null;
                                for (int j = 0; j < node3.ChildNodes.Count; j++)
                                {
                                    if (node3.ChildNodes[j].Attributes["Name"].Value.Equals("IntelliSetReport_ConfigurationTable"))
                                    {
                                        node4 = node3.ChildNodes[j]["Fields"]["Field"].Clone();
                                        node4.Attributes["Name"].Value = "col" + sensorName;
                                        XmlNode node5 = node4.SelectSingleNode("//x:DataField", XmlNameSpaceManager);
                                        if (node5 != null)
                                        {
                                            node5.InnerText = sensorName;
                                        }
                                        node3.ChildNodes[j]["Fields"].AppendChild(node4);
                                    }
                                }
                            }
                            dataTable.Columns.Add("Events");
                        }
                        // Same row range as the CData-based paths: FromDate's row up to the first
                        // row after ToDate.
                        int selectedIndex = 0;
                        int numRows = tabularData.Rows.Count;
                        if (!_previrewEntireFile)
                        {
                            selectedIndex = CData.VirtualDateRowDict[_currentDate];
                        }
                        else
                        {
                            if (CData.DateFilter.DateFilterType == DateFilterType.DateRange || CData.DateFilter.DateFilterType == DateFilterType.FromSelDate)
                            {
                                selectedIndex = CData.VirtualDateRowDict[CData.DateFilter.FromDate];
                                int idx = CData.GetIndexOfDate(CData.DateFilter.ToDate);
                                if (CData.VirtDateList.Count > (idx + 1))
                                {
                                    DateTime date = CData.VirtDateList[idx + 1];
                                    numRows = CData.VirtualDateRowDict[date];
                                }
                                else
                                {
                                    DateTime date = CData.VirtDateList[idx];
                                }
                            }
                        }

                        DateTime parseDate = new DateTime();

                        // For a one-day report, rows start at the row that VirtualDateRowDict
                        // gives for _currentDate.
                        for (int index = selectedIndex; index < numRows; index++)
                        {
                            DataRow dr = tabularData.Rows[index];

                            if (_previrewEntireFile)
                            {
                                // Rows with an empty Date cell are not filtered and are always
                                // printed.
                                string dt = dr["Date"].ToString();
                                if (dt != "")
                                {
                                    // The Date text must match "dd-MM-yyyy" or "MM-dd-yyyy"
                                    // exactly, following DateUnit; any other text throws and stops
                                    // the build.
                                    if (Members.DateUnit == Date.DDMMYYYY)
                                        parseDate = DateTime.ParseExact(dt, "dd-MM-yyyy", Utilities.culture);
                                    else
                                        parseDate = DateTime.ParseExact(dt, "MM-dd-yyyy", Utilities.culture);

                                    // A date range skips rows before FromDate and stops at the
                                    // first row after ToDate.
                                    if (CData.DateFilter.DateFilterType == DateFilterType.DateRange)
                                    {
                                        if (parseDate < CData.DateFilter.FromDate)
                                            continue;
                                        if (parseDate > CData.DateFilter.ToDate)
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                // The one-day filter parses the same Date text as the whole-file
                                // path.
                                string dt = dr["Date"].ToString();
                                if (dt != "")
                                {
                                    if (Members.DateUnit == Date.DDMMYYYY)
                                        parseDate = DateTime.ParseExact(dt, "dd-MM-yyyy", Utilities.culture);
                                    else
                                        parseDate = DateTime.ParseExact(dt, "MM-dd-yyyy", Utilities.culture);

                                    // The day from ActualDateList is compared by year, month and
                                    // day only.
                                    DateTime tmpDt = CData.ActualDateList[_currDateIndex];
                                    if (parseDate.Year != tmpDt.Year || parseDate.Month != tmpDt.Month || parseDate.Day != tmpDt.Day)
                                    {
                                        // Ends at the first row from another day, which relies on
                                        // the day's rows being consecutive.
                                        break;
                                    }
                                }
                            }
                            // When Events exists, the last slot holds its text and the other cells
                            // fill from slot 0.
                            string[] newdataRow = new string[dataTable.Columns.Count];
                            int j = 0;
                            string eventStr = "";
                            for (int j2 = 0; j2 < tabularData.Columns.Count; j2++)
                            {
                                string sensorName = tabularData.Columns[j2].Caption;
                                string colName = "";

                                if (sensorName == "Virtual Date Time")
                                {
                                    //Skip this column.
                                }
                                else if (sensorName == "Date")
                                {
                                    colName = "Date";
                                }
                                else if (sensorName == "Time")
                                {
                                    colName = "Time";
                                }
                                else if (sensorName == "Alarm/Description")
                                {
                                    colName = "Alarm/Description";
                                }
                                else if (sensorName == "Events")
                                {
                                    colName = "Events";
                                }
                                else
                                {
                                    colName = sensorName;
                                }

                                if (colName.Length > 0)
                                {
                                    string propVal = "";
                                    double val;
                                    // Raw cell text, reformatted below for the date, time and
                                    // events.
                                    string dataValue = dr.ItemArray[j2].ToString();

                                    //For date format as per user setting
                                    if (sensorName == "Date")
                                    {
                                        string dateFormat;
                                        if (Members.DateUnit == Date.DDMMYYYY)
                                        {
                                            dateFormat = "dd/MM/yy";
                                        }
                                        else
                                        {
                                            dateFormat = "MM/dd/yy";
                                        }
                                        DateTime parsedDateTime;
                                        // A date that does not parse keeps its raw text.
                                        if (DateTime.TryParse(dr.ItemArray[j2].ToString(), out parsedDateTime))
                                        {
                                            dataValue = parsedDateTime.ToString(dateFormat);
                                        }
                                    }
                                    else if (sensorName == "Time")
                                    {
                                        // Seconds are shown only when gliDisplayInSecs is 1; for
                                        // example, 14:05:30 prints as "14:05" otherwise.
                                        string dateFormat = Utilities.gliDisplayInSecs == 1 ? "HH:mm:ss" : "HH:mm";
                                        DateTime parsedDateTime;
                                        if (DateTime.TryParse(dr.ItemArray[j2].ToString(), out parsedDateTime))
                                        {
                                            dataValue = parsedDateTime.ToString(dateFormat);
                                        }
                                    }
                                    else if (sensorName == "Events")
                                    {
                                        string eventList = dr.ItemArray[j2].ToString();
                                        string curEventStr = "";
                                        char[] ITEM_SEPARATOR = { ';' };
                                        string[] strNDescArray = eventList.Split(ITEM_SEPARATOR, StringSplitOptions.RemoveEmptyEntries);
                                        int arrayIndex = 0;
                                        foreach (string strNDesc in strNDescArray)
                                        {
                                            char[] ITEM_SEPERATOR = { ',' };
                                            string[] strNDesc2Array = strNDesc.Split(ITEM_SEPERATOR, StringSplitOptions.RemoveEmptyEntries);
                                            int eventVal = 0;

                                            if (Int32.TryParse(strNDesc2Array[0], out eventVal))
                                            {
                                                if (EventFilter.GetEventVisibility(eventVal) == false)
                                                {
                                                    continue;
                                                }

                                                if (strNDesc2Array.Length > 1)
                                                {
                                                    curEventStr = curEventStr + strNDesc2Array[1];
                                                    if (arrayIndex != strNDescArray.Length - 1)
                                                    {
                                                        curEventStr = curEventStr + ";";
                                                    }
                                                }
                                            }
                                            arrayIndex += 1;
                                        }
                                        eventStr = curEventStr;
                                        newdataRow[newdataRow.Length - 1] = eventStr;
                                        continue;
                                    }


                                    try
                                    {
                                        // Alarm text is copied unchanged, so an alarm code that
                                        // looks like a number is not reformatted.
                                        if (colName == "Alarm/Description")
                                        {
                                            propVal = dataValue;
                                        }
                                        else if (double.TryParse(dataValue, System.Globalization.NumberStyles.Number, Utilities.culture, out val))
                                        {
                                            if (double.TryParse(dataValue, System.Globalization.NumberStyles.Number, Utilities.culture, out val))
                                            {
                                                val = Convert.ToDouble(dataValue, Utilities.culture);
                                            }
                                            // Int32.MaxValue shows as "*****"; other numbers are
                                            // rounded to one decimal without unit conversion.
                                            if (val == Int32.MaxValue)
                                            {
                                                propVal = "*****";
                                            }
                                            else
                                            {
                                                // Round-half-to-even to one place, printed with
                                                // Utilities.culture.
                                                val = Math.Round(val, 1);
                                                propVal = val.ToString("0.0", Utilities.culture);
                                            }
                                        }

                                        else
                                        {
                                            if (sensorName != "Events")
                                            {
                                                propVal = dataValue;
                                            }
                                        }

                                    }
                                    catch (Exception)
                                    {
                                    }

                                    // Written by position, matching the DataTable column order.
                                    newdataRow[j] = propVal;
                                    j += 1;

                                    if (j == newdataRow.Length - 1 && sensorName == "Events")
                                        break;
                                }
                            }
                            //Fill out the DataRow
                            dataTable.Rows.Add(newdataRow);
                        }

                        //Creating a datasource.
                        ReportDataSource reportDataSource = new ReportDataSource("IntelliSetReport_ConfigurationTable", dataTable);

                        //Clear the existing datasource
                        tabularReportViewer.LocalReport.DataSources.Clear();

                        //Add the newly created datasource for the changes in the columns dynamically.
                        tabularReportViewer.LocalReport.DataSources.Add(reportDataSource);

                        //Final refresh.
                        tabularReportViewer.LocalReport.Refresh();
                    }
                }
            }
            catch (Exception)
            {
                // Sets the flag so the form can close, then rethrows to the caller.
                _reportRendered = true;
                throw;
            }
        }

        /*
        * Method to display the dealer version text at the required position.
        * @param position
        */
        private void ShowDealerVersionText(string position)
        {
            // The caller passes a length such as "5in"; the header textbox that matches gets its
            // Left set to that text.
            foreach (XmlNode node in ReportDocument["Report"]["PageHeader"]["ReportItems"].ChildNodes)
            {
                // The match needs the element text to begin exactly with the Name attribute, so a
                // textbox with any attribute written before Name is not found.
                if (node.Name == "Textbox" && node.OuterXml.StartsWith("<Textbox Name=\"DealerVersionText\""))
                {
                    // Child elements are visited in document order.
                    foreach (XmlNode node1 in node)
                    {
                        // The Visibility child's first element has its text set to "false".
                        if (node1.Name == "Visibility")
                        {
                            // FirstChild throws if Visibility has no child.
                            node1.FirstChild.InnerText = "false";
                        }
                        else if (node1.Name == "Left")
                        {
                            // The loop stops at Left, so a Visibility element placed after Left in
                            // the textbox is never changed.
                            node1.InnerText = position;
                            break;
                        }
                    }
                    // Only the first matching textbox is changed.
                    break;
                }
            }
        }

        /*
	    * Method to Set Page Size based on the number of sensor selected.
	    */
        private void SetPageSize()
        {
            // Errors are logged and not rethrown, so Load goes on with any layout changes made
            // before the failure.
            try
            {
                // The choice rests on CData.TabularViewTable's full column count, not on how many
                // columns the report shows; for example, 7 columns gives the wide layout.
                if (CData.TabularViewTable.Columns.Count > 6)
                {
                    // The wide layout sets the report width but leaves the template's page size
                    // unchanged.
                    ReportDocument["Report"]["Width"].InnerText = "11.10in";

                    // The dealer version textbox is placed only for the installed application type
                    // tested here; other installs leave it as the template has it.
                    if (Members.InstalledApplicationType == ApplicationType.NonSellenix)
                    {
                        ShowDealerVersionText("5in");
                    }

                    // The first Rectangle in the page header moves to 2.5in for the wide layout.
                    ReportDocument["Report"]["PageHeader"]["ReportItems"]["Rectangle"]["Left"].InnerText = "2.5in";
                    // The footer item to move must directly follow the first Textbox in the page
                    // footer; a null sibling throws and is only logged.
                    XmlNode node = ReportDocument["Report"]["PageFooter"]["ReportItems"]["Textbox"].NextSibling;
                    // Checked by Name before moving, so a different item in that place is left
                    // alone.
                    if (node.Attributes["Name"].Value == "IntelliSetReportFooter")
                    {
                        foreach (XmlNode node1 in node)
                        {
                            if (node1.Name == "Left")
                            {
                                // Only the footer's first Left child is changed.
                                node1.InnerText = "4.4in";
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // 8.27in by 11.69in is A4 portrait.
                    ReportDocument["Report"]["PageWidth"].InnerText = "8.27in";
                    ReportDocument["Report"]["PageHeight"].InnerText = "11.69in";

                    // The narrow layout places the dealer version text at 3in instead of 5in.
                    if (Members.InstalledApplicationType == ApplicationType.NonSellenix)
                    {
                        ShowDealerVersionText("3in");
                    }
                }

            }
            catch (Exception ex)
            {
                // Logging keeps a layout failure from stopping the report.
                AuditHandler.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Event handler for ReportError event of tabularReportViewer.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabularReportViewer_ReportError(object sender, ReportErrorEventArgs e)
        {
            // Set first, so a report that fails to render can still be closed.
            _reportRendered = true;
            try
            {
                // The message is shown only when the error's stack trace contains
                // "OnTabularPreview". A null stack trace throws here and is only logged.
                if (e.Exception.StackTrace.Contains("OnTabularPreview"))
                {
                    // Shows the preview error message under the trimmed application name, then
                    // closes the form.
                    MessageBox.Show(MessageResource.TabularDataPrintPreview, UIManager.TrimAppName(UIManager.AppName), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Errors while reporting the error are logged and not shown.
                ZenithExceptionHandler.LogExceptions(ex);
            }
        }

        /// <summary>
        /// Event handler for RenderingComplete event of tabularReportViewer.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabularReportViewer_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            // Printing is enabled only now that the report has rendered.
            tabularReportViewer.ShowPrintButton = true;
            // From here FormClosing lets the form close.
            _reportRendered = true;
            // For a ZAX export the form hides, closes the processing screen started in Load,
            // exports, closes the export screen and then closes itself.
            if (Utilities.isZAXPDForExcelExport)
            {
                // For ZAX exports, the first StopWaitWindow closes the processing screen opened in
                // Load. SelbeRelExport then puts its own export screen into the same WaitWindow
                // field, and the second call closes that one.
                this.Hide();
                StopWaitWindow();
                SelbeRelExport();
                StopWaitWindow();
                Close();
            }
            else if (Utilities.isSensorEventsTabExport)
            {
                // A sensor-and-events export has no processing screen from Load, so it closes only
                // the export screen.
                this.Hide();
                SelbeRelExport();
                StopWaitWindow();
                Close();
            }
            else if (Members.PrintMode == Printing.Print)
            {
                try
                {
                    // Opens the viewer's print dialog; failures are ignored.
                    tabularReportViewer.PrintDialog();
                }
                catch
                {
                }
                // Resetting the print mode means later RenderingComplete events from this viewer
                // do not open the print dialog again.
                Members.PrintMode = Printing.Ignore;
            }            
        }

        /// <summary>
        /// Event Handler for FormClosed Event of TabularDataViewer Form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabularDataViewer_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The local report is disposed before its temp file is deleted.
            tabularReportViewer.LocalReport.Dispose();
            try
            {
                string path = string.Empty;
                // Empty when Load returned early for a null grid, so there is no temp file to
                // delete.
                if (!string.IsNullOrEmpty(_dynamicReportPath))
                {
                    // _isZAXPreview picks which of the two temp files this form wrote.
                    if (_isZAXPreview)
                    {
                        path = Path.Combine(_dynamicReportPath, ZAX_DYNAMIC_REPORT);
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                        }
                    }
                    else
                    {
                        path = Path.Combine(_dynamicReportPath, DYNAMIC_REPORT);
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Runs even if deleting fails, so the viewer is always disposed.
                tabularReportViewer.Dispose();
                try
                {
                    // Any error from Utilities.DeleteIsolatedStorageData is ignored.
                    Utilities.DeleteIsolatedStorageData();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Event Handler for FormClosing Event of TabularDataViewer Form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabularDataViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is blocked until RenderingComplete, ReportError or a build failure sets
            // _reportRendered.
            if (!_reportRendered)
            {
                // The close is cancelled and a please-wait message is shown instead.
                e.Cancel = true;
                MessageBox.Show(MessageResource.Pleasewaitwhilereportloadedcompletely, "Tabular Data", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Lets StopWaitWindow post itself to the wait screen's thread through BeginInvoke.
        /// </summary>
        private delegate void StopWaitWindowDelegate();

        /// <summary>
        /// Asks the user for a PDF or .xlsx file, renders the local report in that format and
        /// writes it to the file. Any exception is swallowed, so RenderingComplete still goes on to
        /// close the wait screen and the form.
        /// </summary>
        private void SelbeRelExport()
        {
            try
            {
                //Export Tabulardata as PDF or EXCEL
                Warning[] warnings;
                string[] streamIds;
                string mimeType = string.Empty;
                string encoding = string.Empty;
                string extension = string.Empty;
                // Initial buffer; Render replaces it with the full output.
                byte[] bytes = new byte[256];
                // Default file name: the data file's name without its extension, from CDataZAX or
                // CData depending on the export type.
                string filename = string.Empty;
                //Logic to save file in PDF or EXCEL Format
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                // Two filter entries: PDF files and Excel worksheets.
                saveFileDialog.Filter = "*PDF files (*.pdf)|*.pdf|Excel Worksheets|*.xlsx";
                saveFileDialog.RestoreDirectory = true;
                // The export type decides whether the file name comes from CDataZAX or CData.
                if (Utilities.isZAXPDForExcelExport)
                {
                    filename = Path.GetFileNameWithoutExtension(CDataZAX.FileName);
                }
                else if (Utilities.isSensorEventsTabExport)
                {
                    filename = Path.GetFileNameWithoutExtension(CData.FileName);
                    
                }
                // Only the name is preset; the user may still choose another name or folder.
                saveFileDialog.FileName = filename;
                // Starts in the Export folder under the common folder location.
                saveFileDialog.InitialDirectory = Utilities.glCommonFolderLocationString + "\\Export\\";
                // The export screen is started only after the user confirms a file name.
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // waitThread is set before Start, so the new screen's check sees its own
                    // thread.
                    Thread StartWait = new Thread(StartExportWaitWindow);
                    waitThread = StartWait;
                    StartWait.Start();
                    // The format follows the chosen extension: ".pdf" renders as "PDF".
                    if (saveFileDialog.FileName.ToLower().EndsWith(".pdf"))
                    {
                        bytes = tabularReportViewer.LocalReport.Render("PDF", null, out mimeType, out encoding, out extension, out streamIds, out warnings);
                    }
                    else if (saveFileDialog.FileName.ToLower().EndsWith(".xlsx"))
                    {
                        // ".xlsx" renders as "EXCELOPENXML", the Open XML Excel format.
                        bytes = tabularReportViewer.LocalReport.Render("EXCELOPENXML", null, out mimeType, out encoding, out extension, out streamIds, out warnings);
                    }

                    // FileMode.Create replaces an existing file of the same name.
                    FileStream fs = new FileStream(saveFileDialog.FileName, FileMode.Create);
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }
                // For .xlsx output the file is reopened through Excel interop to adjust it.
                if (saveFileDialog.FileName.ToLower().EndsWith(".xlsx"))
                {
                    DisableBackgroundErrorCheckforExcel(saveFileDialog.FileName);
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Method to disable the EXCEL Error background check for Excel (.xlsx) files
        /// </summary>
        /// <param name="xlSavelocation"></param>
        private void DisableBackgroundErrorCheckforExcel(string xlSavelocation)
        {
            // Starts an Excel instance through COM, so Excel must be installed; if it is not, this
            // throws before the try and SelbeRelExport's catch swallows it.
            Microsoft.Office.Interop.Excel.Application xcelApp = new Microsoft.Office.Interop.Excel.Application();
            Microsoft.Office.Interop.Excel.Workbook xWorkBook = null;
            try
            {
                // Opens the file just written so its format and error-check settings can be
                // changed and saved.
                xWorkBook = xcelApp.Workbooks.Open(xlSavelocation);
                // Visits each worksheet of the active workbook.
                foreach (Microsoft.Office.Interop.Excel.Worksheet sheet in xcelApp.ActiveWorkbook.Worksheets)
                {
                    //Set the NumberFormat to show the data completely
                    xcelApp.Cells.NumberFormat = "#,##0";
                    // Turns off Excel's background error checking for this Excel instance, so the
                    // green warning markers on the cells are not shown.
                    sheet.Application.ErrorCheckingOptions.BackgroundChecking = false;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Alerts are turned off before saving and quitting, so neither step shows a
                // prompt.
                xcelApp.DisplayAlerts = false;
                if (xWorkBook != null)
                {
                    // Saved only when the workbook opened; the workbook is then closed.
                    xWorkBook.Save();
                    xWorkBook.Close();
                }
                // Quits the Excel instance started above.
                xcelApp.Quit();
                if (xWorkBook != null)
                {
                    // Releasing the COM objects lets the Excel process end.
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(xWorkBook);
                }
                // The application object is released last, after the workbook.
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(xcelApp);
            }
        }

        /// <summary>
        /// Method to show and close wait dialog
        /// </summary>
        private void StartWaitWindow()
        {
            // Runs on its own thread; ShowDialogWhile blocks that thread until StopWaitWindow
            // ends the screen.
            WaitWindow = new frmWaitScreen("Processing ZAX report...");
            // The window title for the ZAX processing screen.
            WaitWindow.Text = "ZAX Report Processing...";
            // The thread running this screen, kept for the check below.
            Thread own = Thread.CurrentThread;
            // The check stays true only while waitThread is still this thread; it turns false once
            // StopWaitWindow clears the field or a newer start replaces it.
            WaitWindow.ShowDialogWhile(() => waitThread == own);
        }

        /// <summary>
        /// Runs on the thread started by SelbeRelExport; it shows the export screen and waits in
        /// the same way as StartWaitWindow.
        /// </summary>
        private void StartExportWaitWindow()
        {
            // WaitWindow is replaced with the export screen, so the next StopWaitWindow closes
            // this one.
            WaitWindow = new frmWaitScreen("Generating Export...");
            // The title depends on which report view has focus in the main form.
            if (MainForm.FocusedReport == "TextView_TabularView")
            {
                WaitWindow.Text = "Sensors and Events Export...";
            }
            else
            {
                WaitWindow.Text = "ZAX Export...";
            }
            // The same own-thread check as StartWaitWindow keeps this screen open only while it is
            // the wanted one.
            Thread own = Thread.CurrentThread;
            WaitWindow.ShowDialogWhile(() => waitThread == own);
        }

        /// <summary>
        /// Method to show and close wait dialog
        /// </summary>
        private void StopWaitWindow()
        {
            // A screen not yet shown closes itself, no longer wanted (StartWaitWindow).
            waitThread = null;
            // Only a screen whose window handle exists is closed here, since BeginInvoke needs a
            // handle.
            if (WaitWindow != null && WaitWindow.IsHandleCreated)
            {
                // Close must run on the thread that created the wait screen, so calls from other
                // threads are posted with BeginInvoke.
                if (WaitWindow.InvokeRequired)
                {
                    // The posted call runs StopWaitWindow again on the screen's thread; there
                    // InvokeRequired is false and Close runs directly.
                    StopWaitWindowDelegate StopWaitWindowDel = new StopWaitWindowDelegate(StopWaitWindow);
                    WaitWindow.BeginInvoke(StopWaitWindowDel);
                }
                else
                    WaitWindow.Close();
            }
        }


        #endregion
    }
}
