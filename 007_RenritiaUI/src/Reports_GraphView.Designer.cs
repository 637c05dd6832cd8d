using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renritia.Common;
using Renritia.Document;
using Utilities = Renritia.Document.Utilities;
using static Renritia.Document.Enumerations;
namespace Renritia.UI
{
	/*
	 * This class represents the GraphView window.
	 * */
	public partial class Reports_GraphView : BaseForm
	{
        #region Constants 

        /*
         * This is not an actual database
         * break, it's a temporarily used
         * identifier to specify that
         * an out range record was found.
         * */
        private const string OUT_OF_RANGE = "Out of Range";

        /*
         * This const is also used to
         * identify when split occurs.
         * */
        private const string BREAK = "Break";

        /*
         * Date alignment changes.
         * Seperation of Date at the
         * bottom Time Scale.
         * */
        private const int MAX_DEPTH = 10;
        #endregion

        #region Public Variables

        /*
         * Set the date for crosshair
         * */
        public string SetDate;

        /*
         * Store XValue
         * */
        private double xval = 0;

        //Check If this Object is Loaded.
        private bool _isLoaded = false;
        #endregion

        #region Objects
        private CursorTool cursorTool2;
        private CursorTool cursorTool1;
        private double XCrossHair;
        private double YCrossHair;
        public GraphType graphType;

        /*
         * Date Time line
         * */
        private FastLine LineActualTime;

        /*
         * Events Point
         * */
        private Points point;
        #endregion

        #region private Variables

        //for the first time when chaging Y axis, set the Y axis only once.
        private bool minMaxDateTimeSet = false;

        //Use in Mouse Pan
        private System.DateTime minDateTime;

        private System.DateTime maxDateTime;

        //for smooth Y axis rescale
        private double minYValue = 0;

        private double maxYValue = 0;

        /*
         * This point refers to the starting point
         * from  the mouse data righttarget event.
         * 
         * */
        private System.Drawing.Point rightMouseDownPoint = new System.Drawing.Point();

        //Set the diffrent Y axix label depending on the graph type
        private int noOfSensors = 0;

        private int noOfSetpoints = 0;

        private int noOfBreaks = 0;

        //To get YMax and YMin for Entire Graph
        private double maxYValForEntireGraph;

        private double minYValForEntireGraph;

        //Holds the max and min y axis values of the entire graph
        private double maxYVal;

        private double minYVal;

        private double rightMaxYVal;

        private double rightMinYVal;

        private MainForm mainform;

        //Used to izeclude Zero when plotting
        private bool sensorAdded = false;

        //For the case when Sensors are null
        private bool sensorFound = false;

        //For the case when Setpoints are found
        private bool setPointFound = false;

        private bool EventsPlotted = false;

        private double val;

        public System.DateTime curCrossHairPos;

        private bool zoomed;

        private string strGraphDateFormat;

        private string strDisplayDateFormat;
        #endregion

        private System.Collections.Generic.List<FastLine> LineObj = new System.Collections.Generic.List<FastLine>();

        //Holds the Break Information for 'n' Number of Breaks
        private System.Collections.Generic.List<FastLine> LineBreakObj = new System.Collections.Generic.List<FastLine>();

        //Holds the Setpoint objs
        private System.Collections.Generic.List<FastLine> LineSPObj = new System.Collections.Generic.List<FastLine>();

        public Reports_GraphView(MainForm mainForm, GraphType graphType)
        {

            this.mainform = mainForm;
            this.graphType = graphType;

            this.Text = Get_Graph_Type() + " Graph";

            if (Members.DateUnit == Renritia.Common.Enumerations.Date.DDMMYYYY)
            {
                strDisplayDateFormat = "dd-MM-yyyy HH:mm";
            }
            else
            {
                strDisplayDateFormat = "MM-dd-yyyy HH:mm";
            }

            InitializeComponent();

            this.tChart1.Legend.ColumnWidthAuto = false;
            this.tChart1.Legend.ColumnWidths = new int[] { 10, 100 };
            this.tsbLegendPosition.SelectedIndex = 0;

            this.tChart1.Axes.Left.Grid.Visible = tsbShowGridLines.Checked;
            this.tChart1.Axes.Right.Grid.Visible = tsbShowGridLines.Checked;

            cursorTool2 = new CursorTool();
            cursorTool2.FollowMouse = true;
            cursorTool2.Pen.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            cursorTool2.Style = CursorToolStyles.Vertical;
            cursorTool2.Change += new CursorChangeEventHandler(cursorTool2_Change);

            tChart1.Tools.Add(cursorTool2);
            cursorTool2.Active = false;

            this.tChart1.ChartPrint += new ChartPrintEventHandler(tChart1_ChartPrint);

            Members.OnRaiseSyncLegendValuesEvent += new Members.SyncLegendValues(Members_OnRaiseSyncLegendValuesEvent);
            Members.OnRaiseShowChartValuesEvent += new Members.ShowChartValues(Members_OnRaiseShowChartValuesEvent);
            Members.OnRaiseShowGraphGridLinesEvent += new Members.ShowGraphGridLines(Members_OnRaiseShowGraphGridLinesEvent);

            lblDealerVersion.Visible = Members.InstalledApplicationType == Renritia.Common.Enumerations.ApplicationType.SelbeRelDealer;

        }

        void Members_OnRaiseShowGraphGridLinesEvent(bool status)
        {
            this.tsbShowGridLines.Checked = status;
            this.tsbShowGridLines.Text = this.tsbShowGridLines.Checked ? Renritia.Common.Resources.ControlResource.GraphView_HideGridLines : Renritia.Common.Resources.ControlResource.GraphView_ShowGridLines;

            this.tChart1.Axes.Left.Grid.Visible = tsbShowGridLines.Checked;
            this.tChart1.Axes.Right.Grid.Visible = tsbShowGridLines.Checked;
        }

        void Members_OnRaiseShowChartValuesEvent(bool status)
        {
            this.tsbShowValues.Checked = status;
            this.tsbShowValues.Text = this.tsbShowValues.Checked ? Renritia.Common.Resources.ControlResource.GraphView_HideChartValues : Renritia.Common.Resources.ControlResource.GraphView_ShowChartValues;
        }

        void Members_OnRaiseSyncLegendValuesEvent(bool status)
        {
            this.tsbSyncLegend.Checked = status;
            this.tsbSyncLegend.Text = this.tsbSyncLegend.Checked ? Renritia.Common.Resources.ControlResource.GraphView_HideLegendValues : Renritia.Common.Resources.ControlResource.GraphView_ShowLegendValues;
        }

        #region IXAxisModifiable, IYAxisModifiable Members

        public bool XAutoScale
        {
            get { return this.TimeScaleAutoScale; }
            set { this.TimeScaleAutoScale = value; }
        }

        public bool XUserScale
        {
            get { return this.TimeScaleUserScale; }
            set { this.TimeScaleUserScale = value; }
        }

        public bool XUserInput
        {
            get { return this.TimeScaleUserInput; }
            set { this.TimeScaleUserInput = value; }
        }

        public TimeScaleUserScale XUserScaleValue
        {
            get { return this.timeScale; }
            set { this.timeScale = value; }
        }

        public string XUserInputValue
        {
            get { return this.userInputValue; }
            set { this.userInputValue = value; }
        }

        #endregion

        #region GraphReportView Name,Interface,localization

        public override void Localize()
        {
            this.tChart1.Text = Get_Graph_Type() + " Graph";

            this.tsbTimeScale.Text = Renritia.Common.Resources.ControlResource.Reports_GraphView_TimeScale;
            this.tsbTimeScale.ToolTipText = Renritia.Common.Resources.ControlResource.Reports_GraphView_TimeScaletooltip;

            this.tsbYScale.Text = Renritia.Common.Resources.ControlResource.Reports_GraphView_YScale;
            this.tsbYScale.ToolTipText = Renritia.Common.Resources.ControlResource.Reports_GraphView_YScaletooltip;

            this.tsbAutoScale.Text = Renritia.Common.Resources.ControlResource.Reports_GraphView_AutoScale;
            this.tsbAutoScale.ToolTipText = Renritia.Common.Resources.ControlResource.Reports_GraphView_AutoScaletooltip;

            this.tsbCrosshairOff.Text = Renritia.Common.Resources.ControlResource.Reports_GraphView_CrossHairOn;
            this.tsbCrosshairOff.ToolTipText = Renritia.Common.Resources.ControlResource.Reports_GraphView_CrossHairtooltip;

            this.tsbEventsOff.ToolTipText = Renritia.Common.Resources.ControlResource.Reports_GraphView_Eventtooltip;

            this.tsbAcronymListOn.ToolTipText = Renritia.Common.Resources.ControlResource.Reports_GraphView_AcronymsListtooltip;

            this.tsbLegendOff.ToolTipText = Renritia.Common.Resources.ControlResource.Reports_GraphView_Legendtooltip;

            this.tbLegendProp.ToolTipText = Renritia.Common.Resources.ControlResource.Reports_GraphView_LegendPropertytooltip;

            this.tsbBreaksOff.ToolTipText = Renritia.Common.Resources.ControlResource.Reports_GraphView_Breaktooltip;

            if (Renritia.Common.Utilities.glbReportsEventsOn == true)
            {
                this.tsbEventsOff.Text = Renritia.Common.Resources.ControlResource.Reports_GraphView_EventsOn;
            }
            else
            {
                this.tsbEventsOff.Text = Renritia.Common.Resources.ControlResource.Reports_GraphView_EventsOff;
            }

            this.tsbLegendOff.Text = Renritia.Common.Resources.ControlResource.Reports_GraphView_LegendOff;

            this.tsbAcronymsOn.Text = Renritia.Common.Resources.ControlResource.Reports_GraphView_AcronymOn;
            this.tsbAcronymsOn.ToolTipText = Renritia.Common.Resources.ControlResource.Reports_GraphView_Acronymstooltip;

            this.tsb3DViewOn.Text = Renritia.Common.Resources.ControlResource.Reports_GraphView_3DView;
            this.tsbBreaksOff.Text = Renritia.Common.Resources.ControlResource.Reports_GraphView_BreaksOff;

            this.tbLegendProp.Text = Renritia.Common.Resources.ControlResource.Reports_GraphView_LegendProp;
            if (UIManager.AcronymListOff == true)
            {
                this.tsbAcronymListOn.Text = Renritia.Common.Resources.ControlResource.Reports_GraphView_BtnAcronymListOn;
            }
            else
            {
                this.tsbAcronymListOn.Text = Renritia.Common.Resources.ControlResource.Reports_GraphView_BtnAcronymListOff;
            }
        }

        private string Get_Graph_Type()
        {
            string glb_graph_title = "";
            switch (this.graphType)
            {
                case GraphType.Temperature:
                    glb_graph_title = Renritia.Common.Resources.ControlResource.Document_Enumeration_Temperature;
                    Tag = "Temperature";
                    break;
                case GraphType.Pressure:
                    glb_graph_title = Renritia.Common.Resources.ControlResource.Document_Enumeration_Pressure;
                    Tag = "Pressure";
                    break;
                case GraphType.Current:
                    glb_graph_title = Renritia.Common.Resources.ControlResource.Document_Enumeration_Current;
                    Tag = "Current";
                    break;
                case GraphType.Percent:
                    glb_graph_title = Renritia.Common.Resources.ControlResource.Document_Enumeration_Percent;
                    Tag = "Percent";
                    break;
                case GraphType.Voltage:
                    glb_graph_title = Renritia.Common.Resources.ControlResource.Document_Enumeration_Voltage;
                    Tag = "Voltage";
                    break;
                case GraphType.RPM:
                    glb_graph_title = Renritia.Common.Resources.ControlResource.Document_Enumeration_RPM;
                    Tag = "RPM";
                    break;
                case GraphType.AllSensors:
                    glb_graph_title = Renritia.Common.Resources.ControlResource.Document_Enumeration_AllSensors;
                    Tag = "AllSensors";
                    break;
                default:
                    Tag = "";
                    break;
            }
            return glb_graph_title;
        }

        #endregion

        #region clear dynamic contents of graph

        public void ClearGraphVariables()
        {
            this.LineObj.Clear();
            this.LineSPObj.Clear();
            this.LineBreakObj.Clear();
            this.sensorsPlotted.Clear();

            if (cacheManager != null)
            {
                cacheManager.Flush();
            }
            GC.Collect();
        }

        #endregion

        #region Load Methods

        private void GraphReportView_Load(object sender, System.EventArgs e)
        {
            Localize();

            LegendOn = UIManager.ReportSettingsLegends;
            AcronymOff = UIManager.ReportSettingsAcronym;
            EventsOn = UIManager.ReportSettingsEvents;
            CrosshairOff = UIManager.ReportSettingsCrossHair;
            BreaksOn = UIManager.ReportSettingsBreaks;
            curTempUnit = Members.TemperatureUnit.ToString();
            curPressureUnit = Members.PressureUnit.ToString();
            curDateUnit = Members.DateUnit.ToString();

            Cursor oldCursor = Cursor.Current;

            Cursor.Current = Cursors.WaitCursor;

            #region Initialize objects

            this.minDateTime = new DateTime();
            this.maxDateTime = new DateTime();
            this.LineActualTime = new FastLine(tChart1.Chart);
            this.point = new Points(tChart1.Chart);
            this.point.ShowInLegend = false;
            this.point.DblClick += new MouseEventHandler(point_DblClick);
            this.tChart1.Legend.Visible = true;

            #endregion

            LabelYAxis();

            /*
                * Load the sensors first.
                * */
            LoadSensors();

            LoadSetpoints();

            
            /*
                * If no of Sensors and Setpoints is less than
                * TWO, then PlotLines ALWAYS !!!
                * 
                * 1) Only Filter Database = No Sensors And Setpoints
                * */
            if (noOfSensors + noOfSetpoints < 2
                || !setPointFound && !sensorFound
                || minYVal == maxYVal
                || graphType == GraphType.Percent)
            {
                PlotLines();
            }

            minYValue = minYVal;
            maxYValue = maxYVal;

            PlotBreaks();
            PlotActualDate();
            PlotMinMaxPoints();
            LabelXAxis();

            ((Control)this.tChart1).Refresh();
            Cursor.Current = oldCursor;

            maxYValForEntireGraph = maxYVal;
            minYValForEntireGraph = minYVal;

            curCrossHairPos = DateTime.FromOADate(tChart1.Chart.Axes.Bottom.Minimum);
            XCrossHair = curCrossHairPos.ToOADate();

            UpdateScrollBar();
            strQuery = "";
            foreach (string s in sensorsPlotted.Keys)
            {
                if (SensorFilter.GetSensorVisibility(s))
                {
                    strQuery += "'" + s + "',";
                }
            }



            /*
                * Set in YMinimum and YMaximum
                * values before go ahead
                * with this intialization.
                * */
            SetYAxisMinMax();

            InitializeGraphSettings();

            /*
                * Cache Manager
                * */
            cacheManager = new ZenithCache();
            if (cacheManager.GetCache("ScrollPostion") != null)
            {
                SyncScroll((double)cacheManager.GetCache("ScrollPostion"));
            }
            else
            {
                SyncScroll((tChart1.Chart.Axes.Bottom.Minimum + tChart1.Chart.Axes.Bottom.Maximum) / 2);
            }
            UpdateCache(cacheManager);

            tsbSyncLegend.Visible = LegendOn;

            if (LegendOn)
                tsbSyncLegend.Text = Renritia.Common.Resources.ControlResource.GraphView_ShowLegendValues;

            tsbShowValues.Checked = false;
            tsbSyncLegend.Checked = false;

            _isLoaded = true;

        }

        private void InitializeGraphSettings()
        {

            /*
                * Acronym ?
                * */
            if (AcronymOff == false)
            {
                this.tsbAcronymsOn.Text = Renritia.Common.Resources.ControlResource.Reports_GraphView_AcronymOff;
                this.point.Marks.Color = Color.Yellow;
                this.point.Marks.Visible = true;
            }
            else
            {
                this.tsbAcronymsOn.Text = Renritia.Common.Resources.ControlResource.Reports_GraphView_AcronymOn;
                this.point.Marks.Visible = false;
            }

            /*
                * Event Points ?
                * */
            if (EventsOn == false)
            {
                this.tsbEventsOff.Text = Renritia.Common.Resources.ControlResource.Reports_GraphView_EventsOn;
                this.point.Visible = false;
            }
            else
            {
                this.tsbEventsOff.Text = Renritia.Common.Resources.ControlResource.Reports_GraphView_EventsOff;
                this.point.Visible = true;
            }

            /*
                * Breaks ?
                * */
            if (BreaksOn == false)
            {
                this.tsbBreaksOff.Text = Renritia.Common.Resources.ControlResource.Reports_GraphView_BreaksOn;
                foreach (FastLine obj in LineBreakObj)
                {
                    obj.Visible = false;
                }
            }
            else
            {
                this.tsbBreaksOff.Text = Renritia.Common.Resources.ControlResource.Reports_GraphView_BreaksOff;
                foreach (FastLine obj in LineBreakObj)
                {
                    obj.Visible = true;
                }
            }

            /*
                * Crosshair ?
                * */
            if (CrosshairOff == false)
            {
                System.Drawing.Rectangle rect = tChart1.Chart.ChartRect;
                this.ResetCrossHairPosition();
                this.tsbCrosshairOff.Text = Renritia.Common.Resources.ControlResource.Reports_GraphView_CrossHairOff;
            }
            else
            {
                if (this.cursorTool1 != null)
                {
                    ((Component)this.cursorTool1).Dispose();
                    this.cursorTool1 = (CursorTool)null;
                    ((Steema.TeeChart.Drawing.TeeBase)this.tChart1.Chart).Invalidate();
                }
                this.tsbCrosshairOff.Text = Renritia.Common.Resources.ControlResource.Reports_GraphView_CrossHairOn;
            }

            /*
                * Legend ?
                * */
            if (LegendOn == false)
            {
                this.tsbLegendOff.Text = Renritia.Common.Resources.ControlResource.Reports_GraphView_LegendOn;
                this.tChart1.Legend.Visible = false;
            }
            else
            {
                this.tsbLegendOff.Text = Renritia.Common.Resources.ControlResource.Reports_GraphView_LegendOff;
                this.tChart1.Legend.Visible = true;
            }
        }

        #endregion

        #region Cache

        private void UpdateCache(ZenithCache cacheManager)
        {
            cacheManager.InsertToCache("minXVal", tChart1.Axes.Bottom.Minimum);
            cacheManager.InsertToCache("maxXVal", tChart1.Axes.Bottom.Maximum);
        }
        #endregion

        #region  AxisLabels implementation
        /// <summary>
        /// Seperation of Date at the
        /// Time Scale.
        /// </summary>
        private void tChart1_GetAxisLabel(object sender, GetAxisLabelEventArgs e)
        {
            if (isZoomLimit)
            {
                isZoomLimit = false;
                return;
            }

            DateTime scaleBottom;
            DateTime allSensorActFromDate;
            DateTime allSensorActToDate;
            DateTime allSensorFromDate;
            DateTime allSensorToDate;
            DateTime curLabelDate;

            Axis temp = sender as Steema.TeeChart.Axis;

            bool startDateLabel = false;
            int interVal = int.Parse(userInputValue);

            if (temp.Horizontal && temp.IsDateTime)
            {
                /*
                * this code is to get all sensors actual startdate and actual enddate
                * */
                if (CData.DateFilter.DateFilterType == DateFilterType.Minute)
                {
                    allSensorFromDate = CData.StartDate;
                    allSensorToDate = CData.EndDate;
                    allSensorActFromDate = CData.ActualStartDate;
                    allSensorActToDate = CData.ActualEndDate;
                }
                else
                {
                    allSensorActFromDate = CData.ActualFromDate;
                    allSensorActToDate = CData.ActualToDate;
                    allSensorFromDate = CData.DateFilter.FromDate;
                    allSensorToDate = CData.DateFilter.ToDate;
                }

                DateTime dt = DateTime.ParseExact(e.LabelText, strDisplayDateFormat, Utilities.culture);
                TimeSpan diffTime;
                diffTime = allSensorActToDate - allSensorActFromDate;
                if (diffTime < TimeSpan.Parse("23:59:59") && interVal > diffTime.Hours)
                {
                    interVal = diffTime.Hours;
                }

                if (allSensorFromDate.Date != allSensorToDate.Date)
                {

                    if (dt > allSensorToDate || dt < allSensorFromDate)
                    {

                        if (dt >= allSensorToDate)
                        {
                            scaleBottom = allSensorActToDate;
                            /*
                                * The location where Scale reads
                                * the next label if out of actual
                                * range of dates
                                * */
                            if (XUserInput)
                            {
                                TimeSpan diff = dt - allSensorToDate;
                                scaleBottom = scaleBottom.Add(diff);
                            }
                            else
                            {
                                scaleBottom = new DateTime(scaleBottom.Year, scaleBottom.Month,
                                                                         scaleBottom.Day, scaleBottom.Hour, 0, 0);
                                scaleBottom = scaleBottom.AddMinutes(60);
                            }
                            startDateLabel = true;


                            /*
                                * Find the difference in minutes.
                                */
                            if (!XAutoScale && interVal < 12)
                            {
                                if (GetDivisionOfGrid(interVal) == 6)
                                {
                                    if (scaleBottom.Minute % MAX_DEPTH < (MAX_DEPTH / 2))
                                    {
                                        scaleBottom = scaleBottom.AddMinutes(-(scaleBottom.Minute % MAX_DEPTH));
                                    }
                                    else if (scaleBottom.Minute % MAX_DEPTH >= (MAX_DEPTH / 2))
                                    {
                                        scaleBottom = scaleBottom.AddMinutes(MAX_DEPTH - (scaleBottom.Minute % MAX_DEPTH));
                                    }
                                }
                                else if (scaleBottom.Minute % 15 < 7)
                                {
                                    scaleBottom = scaleBottom.AddMinutes(-(scaleBottom.Minute % 15));
                                }
                                else if (scaleBottom.Minute % 15 >= 7)
                                {
                                    scaleBottom = scaleBottom.AddMinutes(15 - (scaleBottom.Minute % 15));
                                }
                            }

                            e.LabelText = scaleBottom.ToString(strGraphDateFormat);
                            return;
                        }
                        else if (startDateLabel)
                        {
                            CData.GetActualDateForGraph(dt, out scaleBottom);
                            if (GetDivisionOfGrid(interVal) == 6)
                            {
                                if (scaleBottom.Minute % MAX_DEPTH < (MAX_DEPTH / 2))
                                {
                                    scaleBottom = scaleBottom.AddMinutes(-(scaleBottom.Minute % MAX_DEPTH));
                                }
                                else if (scaleBottom.Minute % MAX_DEPTH >= (MAX_DEPTH / 2))
                                {
                                    scaleBottom = scaleBottom.AddMinutes(MAX_DEPTH - (scaleBottom.Minute % MAX_DEPTH));
                                }
                            }
                            else if (scaleBottom.Minute % 15 < 7)
                            {
                                scaleBottom = scaleBottom.AddMinutes(-(scaleBottom.Minute % 15));
                            }
                            else if (scaleBottom.Minute % 15 >= 7)
                            {
                                scaleBottom = scaleBottom.AddMinutes(15 - (scaleBottom.Minute % 15));
                            }

                            e.LabelText = scaleBottom.ToString(strGraphDateFormat);
                            return;
                        }
                        else
                        {
                            if (XUserInput)
                            {
                                CData.GetActualDateForGraph(dt, out scaleBottom);
                                if (GetDivisionOfGrid(interVal) == 6)
                                {
                                    if (scaleBottom.Minute % MAX_DEPTH < (MAX_DEPTH / 2))
                                    {
                                        scaleBottom = scaleBottom.AddMinutes(-(scaleBottom.Minute % MAX_DEPTH));
                                    }
                                    else if (dt.Minute % MAX_DEPTH >= (MAX_DEPTH / 2))
                                    {
                                        scaleBottom = scaleBottom.AddMinutes(MAX_DEPTH - (scaleBottom.Minute % MAX_DEPTH));
                                    }
                                }
                                else if (scaleBottom.Minute % 15 < 7)
                                {
                                    scaleBottom = scaleBottom.AddMinutes(-(scaleBottom.Minute % 15));
                                }
                                else if (dt.Minute % 15 >= 7)
                                {
                                    scaleBottom = scaleBottom.AddMinutes(15 - (scaleBottom.Minute % 15));
                                }
                            }
                            else
                            {
                                CData.GetActualDateForGraph(dt, out scaleBottom);

                                if (diffTime > TimeSpan.Parse("23:59:59"))
                                {
                                    /*
                                         * The location where Scale reads
                                         * the next label if out of actual
                                         * range of dates
                                         * */
                                    if (allSensorActFromDate != CData.ActualStartDate && dt < allSensorFromDate)
                                    {
                                        scaleBottom = new DateTime(allSensorActFromDate.Year, allSensorActFromDate.Month, allSensorActFromDate.Day,
                                                                    allSensorActFromDate.Hour, 0, 0);
                                    }
                                    else if (scaleBottom.Minute % 60 < 30)
                                    {
                                        scaleBottom = scaleBottom.AddMinutes(-(scaleBottom.Minute % 60));
                                    }
                                    else if (scaleBottom.Minute % 60 >= 30)
                                    {
                                        scaleBottom = scaleBottom.AddMinutes(60 - (scaleBottom.Minute % 60));
                                    }

                                }
                                else
                                {
                                    /*
                                         * The location where Scale reads
                                         * the next label if out of actual
                                         * range of dates
                                         * */
                                    if (allSensorActFromDate != CData.ActualStartDate && dt < allSensorFromDate)
                                    {
                                        if (GetDivisionOfGrid(interVal) > 6)
                                        {
                                            scaleBottom = new DateTime(allSensorActFromDate.Year, allSensorActFromDate.Month, allSensorActFromDate.Day,
                                                                         allSensorActFromDate.Hour, 0, 0);
                                        }
                                        else
                                        {
                                            scaleBottom = allSensorActFromDate;
                                        }
                                    }
                                    else if (GetDivisionOfGrid(interVal) == 6)
                                    {
                                        if (scaleBottom.Minute % MAX_DEPTH < (MAX_DEPTH / 2))
                                        {
                                            scaleBottom = scaleBottom.AddMinutes(-(scaleBottom.Minute % MAX_DEPTH));
                                        }
                                        else if (dt.Minute % MAX_DEPTH >= (MAX_DEPTH / 2))
                                        {
                                            scaleBottom = scaleBottom.AddMinutes(MAX_DEPTH - (scaleBottom.Minute % MAX_DEPTH));
                                        }
                                    }
                                    else if (scaleBottom.Minute % 15 < 7)
                                    {
                                        scaleBottom = scaleBottom.AddMinutes(-(scaleBottom.Minute % 15));
                                    }
                                    else if (dt.Minute % 15 >= 7)
                                    {
                                        scaleBottom = scaleBottom.AddMinutes(15 - (scaleBottom.Minute % 15));
                                    }
                                }
                            }
                            e.LabelText = scaleBottom.ToString(strGraphDateFormat);
                            return;
                        }
                    }
                    else
                    {
                        CData.GetActualDateForGraph(dt, out scaleBottom);
                        if (zoomed)
                        {
                            e.LabelText = scaleBottom.ToString(strGraphDateFormat);
                        }
                        else
                        {

                            if (XUserInput)
                            {
                                if (GetDivisionOfGrid(interVal) == 6)
                                {
                                    if (scaleBottom.Minute % MAX_DEPTH < (MAX_DEPTH / 2))
                                    {
                                        scaleBottom = scaleBottom.AddMinutes(-(scaleBottom.Minute % MAX_DEPTH));
                                    }
                                    else if (scaleBottom.Minute % MAX_DEPTH >= (MAX_DEPTH / 2))
                                    {
                                        scaleBottom = scaleBottom.AddMinutes(MAX_DEPTH - (scaleBottom.Minute % MAX_DEPTH));
                                    }
                                }
                                else if (scaleBottom.Minute % 15 < 7)
                                {
                                    scaleBottom = scaleBottom.AddMinutes(-(scaleBottom.Minute % 15));
                                }
                                else if (scaleBottom.Minute % 15 >= 7)
                                {
                                    scaleBottom = scaleBottom.AddMinutes(15 - (scaleBottom.Minute % 15));
                                }
                            }
                            else
                            {
                                if (diffTime > TimeSpan.Parse("23:59:59"))
                                {

                                    /*
                                        * The location where Scale reads
                                        * the next label if out of actual
                                        * range of dates
                                        * */
                                    if (allSensorActFromDate != CData.ActualStartDate && dt < allSensorFromDate)
                                    {
                                        if (GetDivisionOfGrid(interVal) > 6)
                                        {
                                            scaleBottom = new DateTime(allSensorActFromDate.Year, allSensorActFromDate.Month, allSensorActFromDate.Day,
                                                                         allSensorActFromDate.Hour, 0, 0);
                                        }
                                        else
                                        {
                                            scaleBottom = allSensorActFromDate;
                                        }
                                    }

                                    else if (scaleBottom.Minute % 60 < 30)
                                    {
                                        scaleBottom = scaleBottom.AddMinutes(-(scaleBottom.Minute % 60));
                                    }
                                    else if (scaleBottom.Minute % 60 >= 30)
                                    {
                                        scaleBottom = scaleBottom.AddMinutes(60 - (scaleBottom.Minute % 60));
                                    }

                                }
                                else
                                {
                                    if (allSensorActFromDate != CData.ActualStartDate && dt < allSensorFromDate)
                                    {
                                        scaleBottom = allSensorActFromDate;

                                    }
                                }
                            }
                            e.LabelText = scaleBottom.ToString(strGraphDateFormat);
                        }
                    }
                }
                else
                {
                    CData.GetActualDateForGraph(dt, out scaleBottom);
                    e.LabelText = scaleBottom.ToString(strGraphDateFormat);
                }
            }
        }

        #endregion



        #region Private Variables

        private double dtMax;
        private double dtMinimum;
        private double maxNoOfScrollWin;
        private ZenithCache cacheManager;
        public static bool IsSearchClicked = false;
        #endregion// End of Private Variables

        #region Public Variables
        public double currentScroll = 0;
        private double bottomMin;
        private double bottomMax;
        private bool isZoomLimit;
        private bool isScroll = false;
        #endregion

        #region Yaxis
        
        /*
            * Each plotting items will be store in this List (line).
            * */
        private List<FastLine> tempLineObj;


        #region IYAxisModifiable Members

        private void SetYUserScale()
        {
            try
            {
                double topValtemp = 0;
                double botomValtemp = 0;
                double diff = 0;
                HighLightToolStripButton(tsbYScale);




                /*
                    * Save the Crosshair position.
                    * */
                SaveCrossHairPosition();
                ClearEvents();
                ClearBreaks();

                if (YAutoScale)
                {

                    /*
                        * Make sure Max and Mins are updated.
                        * */
                    SetYAxisMinMax();

                    tChart1.Chart.Axes.Left.SetMinMax(minYVal - scaleTolerance, maxYVal + scaleTolerance);
                }
                else if (YUserScale)
                {
                    tChart1.Chart.Axes.Left.SetMinMax(lowerYLimit, upperYLimit);
                    if (graphType == GraphType.AllSensors)
                        tChart1.Chart.Axes.Right.SetMinMax(rightLowerYLimit, rightUpperYLimit);
                }



                ((Control)tChart1).Refresh();

                topValtemp = tChart1.Chart.Axes.Left.Maximum;
                botomValtemp = tChart1.Chart.Axes.Left.Minimum;

                diff = topValtemp - botomValtemp;
                val = topValtemp - (diff * 0.02);

                PlotEvents();
                PlotBreaks();
                if (!BreaksOn)
                {
                    foreach (FastLine obj in LineBreakObj)
                    {
                        obj.Visible = false;
                    }
                }
                ((Control)tChart1).Refresh();

                /*
                    * Repositions Crosshair
                    * */
                ResetCrossHairPosition();

            }
            catch (System.Exception exp)
            {
                HandleException(exp);
            }
            finally
            {
                /*
                    * Reset the Crosshair Cursor to Center.
                    * */
                ResetCrossHairToMiddle();
            }

        }

        /// <summary>
        /// User to rescale the Y axis
        /// </summary>
        public bool YAutoScale
        {
            get { return this.YScaleAutoScale; }
            set { this.YScaleAutoScale = value; }
        }


        /// <summary>
        /// User to rescale the Y axis
        /// </summary>
        public bool YUserScale
        {
            get { return this.YScaleUserScale; }
            set { this.YScaleUserScale = value; }
        }



        public double MaxYVal
        {
            get { return this.maxYVal; }
        }

        public double MinYVal
        {
            get { return this.minYVal; }
        }

        public double RightMaxYVal
        {
            get { return this.rightMaxYVal; }
        }

        public double RightMinYVal
        {
            get { return this.rightMinYVal; }
        }

        /// <summary>
        /// user input of High upper Limit 
        /// </summary>
        public double YUpperLimit
        {
            get { return this.upperYLimit; }
            set { this.upperYLimit = value; }
        }

        /// <summary>
        /// user input of low lower Limit 
        /// </summary>
        public double YLowerLimit
        {
            get { return this.lowerYLimit; }
            set { this.lowerYLimit = value; }
        }

        public double RightYUpperLimit
        {
            get { return this.rightUpperYLimit; }
            set { this.rightUpperYLimit = value; }
        }

        /// <summary>
        /// user input of low lower Limit 
        /// </summary>
        public double RightYLowerLimit
        {
            get { return this.rightLowerYLimit; }
            set { this.rightLowerYLimit = value; }
        }

        #endregion


        //Value to acieve the end line points
        private int scaleTolerance = 10;

        #region Boolean

        /*
         * To know when graph is drawn for the first time
         * */
        private bool graphDrawFirstTime = true;

        //Whether Event Legend is present
        private bool EventInfoShowBlank = true;

        #endregion

        #region Graph Support

        private bool LegendOn = true;

        private bool AcronymOff = true;

        private bool EventsOn = true;

        private bool BreaksOn = true;

        private bool CrosshairOff = true;

        #endregion

        /*
         * Unit Holders
         * */
        private string curTempUnit = "";
        private string curPressureUnit = "";
        private string curDateUnit = "";

        private bool ThreeDViewOff = true;

        private bool EditYScale = false;

        private bool YScaleAutoScale = false;

        private bool YScaleUserScale = false;

        private double upperYLimit;

        private double lowerYLimit;

        private double rightUpperYLimit;

        private double rightLowerYLimit;

        private Dictionary<string, FastLine> sensorsPlotted = new Dictionary<string, FastLine>();

        #region IXAxisModifiable Members

        private bool TimeScaleAutoScale = false;

        private bool TimeScaleUserScale = false;

        private bool TimeScaleUserInput = false;

        private TimeScaleUserScale timeScale;

        private string userInputValue = "12";

        #endregion

        #endregion

        private string FileName = string.Format(Utilities.glCommonFolderLocationString + @"\Database-Filter\{0}", "DefaultFilter.evt");
        private string strQuery = string.Empty;
        private List<Field> breakfields = new List<Field>();
        private int MAX_BREAK_POINTS = 6000;

        private bool NoScrollSet = false;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbTimeScale;
        private System.Windows.Forms.ToolStripButton tsbYScale;
        private System.Windows.Forms.ToolStripButton tsbAutoScale;
        private System.Windows.Forms.ToolStripButton tsbCrosshairOff;
        private System.Windows.Forms.ToolStripButton tsbEventsOff;
        private System.Windows.Forms.ToolStripButton tsbAcronymsOn;
        private System.Windows.Forms.ToolStripButton tsbAcronymListOn;
        private System.Windows.Forms.ToolStripButton tsbLegendOff;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox tstbDateCursor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripTextBox tstbCursor;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopyGraph;
        private System.Windows.Forms.ToolStripButton tsb3DViewOn;
        private PageSetupDialog pageSetup;
        private System.Windows.Forms.ToolStripButton tbLegendProp;
        private System.Windows.Forms.ToolStripButton tsbBreaksOff;
        private System.Windows.Forms.HScrollBar hScrollBar;
        private Label lblDealerVersion;
        private ToolStripComboBox tsbLegendPosition;
        private ToolStripLabel tlblLegendOption;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbShowGridLines;
        private Steema.TeeChart.TChart tChart1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsbShowValues;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tsbSyncLegend;
        private ToolStripSeparator toolStripSeparator5;
    }
}
