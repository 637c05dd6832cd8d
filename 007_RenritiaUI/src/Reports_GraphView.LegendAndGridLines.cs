/*
 * Drives part of a TeeChart graph report: the horizontal scroll bar over the time axis, the
 * toolbar toggles, legend clicks and legend value readouts, and printing a logo. Cursor moves flow
 * from cursorTool2_Change into ChangeLegendText, which reads each sensor line in LineObj and set
 * point line in LineSPObj through InterpolateLineSeries and writes the values into the legend
 * items. A legend click maps the clicked item back to one of those same lists, saves the sensor
 * and set point filters to disk and refreshes the report screens. The value and legend-sync
 * toggles share cursorTool2, which stays active while either is checked, and most handlers do
 * nothing until _isLoaded is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renritia.Common;
using static Renritia.Document.Enumerations;
using Renritia.Document;
using Renritia.Common.Resources;
using Steema.TeeChart;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Renritia.UI;
using System.Drawing.Printing;
namespace Renritia.UI
{
    public partial class Reports_GraphView : BaseForm
    {
        /// <summary>
        /// Sizes the scroll bar from the date span in days (OLE Automation dates count days) times
        /// NoOfScrollWindows, and positions it at the crosshair measured in visible-axis widths.
        /// For example, a 10-day filter with 3 windows gives Maximum 30, and with a 2-day axis a
        /// crosshair 5 days after FromDate gives position 2.
        /// </summary>
        private void UpdateScrollForTimeScale(double NoOfScrollWindows)
        {
            double NoOfXSeriesWindows;
            if (CData.DateFilter.DateFilterType == DateFilterType.AllDate)
                NoOfXSeriesWindows = CData.EndDate.ToOADate() - CData.StartDate.ToOADate();
            else
                NoOfXSeriesWindows = CData.DateFilter.ToDate.ToOADate() - CData.DateFilter.FromDate.ToOADate();
            // Read before SetXMinMax runs below, so both position calculations use the axis span
            // in effect on entry.
            double XScaleRange = tChart1.Chart.Axes.Bottom.Maximum - tChart1.Chart.Axes.Bottom.Minimum;
            int totalWindows = 0;
            maxNoOfScrollWin = NoOfScrollWindows;
            int temIndex;
            if (CData.DateFilter.DateFilterType != DateFilterType.AllDate)
            {
                // Number of whole axis widths from the data start to each filter bound; truncation
                // means a partial window is not counted.
                temIndex = (int)((CData.DateFilter.FromDate.ToOADate() - CData.StartDate.ToOADate()) / XScaleRange);
                totalWindows = (int)((CData.DateFilter.ToDate.ToOADate() - CData.StartDate.ToOADate()) / (XScaleRange)) - temIndex;
            }
            else
                totalWindows = CData.VirtDateList.Count - 1;
            hScrollBar.Minimum = 0;
            int previousMaximum = hScrollBar.Maximum;
            // With at most one window there is nothing to scroll, so Maximum is 0.
            if (totalWindows > 1)
                hScrollBar.Maximum = (int)(NoOfXSeriesWindows * (NoOfScrollWindows));
            else
                hScrollBar.Maximum = 0;
            // A nonzero previous Maximum means the bar was already set up: the axis is reapplied,
            // synced to the crosshair, and the position is clamped into range rather than reset.
            if (previousMaximum != 0)
            {
                SetXMinMax(dtMinimum, dtMax);
                SyncScroll(curCrossHairPos.ToOADate());
                int xValue = 0;
                if (CData.DateFilter.DateFilterType == DateFilterType.AllDate)
                    xValue = (int)((curCrossHairPos.ToOADate() - CData.StartDate.ToOADate()) / XScaleRange);
                else
                    xValue = (int)((curCrossHairPos.ToOADate() - CData.DateFilter.FromDate.ToOADate()) / XScaleRange);
                if (xValue < hScrollBar.Minimum)
                    xValue = hScrollBar.Minimum;
                else if (xValue > hScrollBar.Maximum)
                    xValue = hScrollBar.Maximum;
                hScrollBar.Value = xValue;
                return;
            }
            int scrollValue;
            if (CData.DateFilter.DateFilterType == DateFilterType.AllDate)
                scrollValue = (int)((curCrossHairPos.ToOADate() - CData.StartDate.ToOADate()) / XScaleRange);
            else
                scrollValue = (int)((curCrossHairPos.ToOADate() - CData.DateFilter.FromDate.ToOADate()) / XScaleRange);
            // On first setup the position is kept only when strictly between the bounds; anything
            // else, including exactly Maximum, resets it to 0.
            if (scrollValue < hScrollBar.Maximum && scrollValue > hScrollBar.Minimum)
                hScrollBar.Value = scrollValue;
            else
                hScrollBar.Value = 0;
        }
        /// <summary>
        /// Marks this report as the focused one on the main form, using its Tag as the key.
        /// </summary>
        private void Reports_GraphView_Click(object sender, EventArgs e)
        {
            MainForm.isReportClick = true;
            MainForm.FocusedReport = this.Tag.ToString();
        }
        private void HighLightToolStripButton(ToolStripButton toolStripButtonControl)
        {
            // An explicit array size with an initializer requires MAX_DEPTH to be a constant equal
            // to these ten buttons. Only the passed button ends up checked; a button not in the
            // list leaves all ten unchecked.
            ToolStripButton[] btns = new ToolStripButton[MAX_DEPTH] { tsbTimeScale, tsbYScale, tsbAutoScale, tsbCrosshairOff, tsbEventsOff, tsbAcronymsOn,
                                                                   tsbAcronymListOn, tsbLegendOff, tbLegendProp, tsbBreaksOff };
            for (int i = 0; i < MAX_DEPTH; ++i)
            {
                if (ReferenceEquals(btns[i], toolStripButtonControl))
                    btns[i].Checked = true;
                else
                    btns[i].Checked = false;
            }
        }
        private void tChart1_ClickLegend(object sender, MouseEventArgs e)
        {
            // A negative index means the click missed every legend item.
            int legendIndex = tChart1.Legend.Clicked(e.X, e.Y);
            if (legendIndex < 0)
                return;
            LegendItem legendItem = tChart1.Legend.Items[legendIndex];
            int setpointIndex = 0;
            // Set point lines are matched first by title; the setpointIndex output is only
            // meaningful when this returns true.
            if (IsSetpointLegend(legendItem.Text, out setpointIndex))
                SetPointFilter.UpdateSetPointLegendCheckStatus(((strSetPoint)LineSPObj[setpointIndex].Tag).Number, LineSPObj[setpointIndex].Visible);
            else
            {
                // The clicked item is assumed to be a sensor line; the title lookup falls back to
                // index 0.
                legendIndex = GetLineIndex(legendItem.Text);
                SensorFilter.UpdateSensorLegendStatus(LineObj[legendIndex].Tag.ToString(), LineObj[legendIndex].Visible);
            }
            // Both filters are saved whichever kind of line was clicked.
            SensorFilter.SaveFilterToFile(SensorFilter.m_strFileName);
            SetPointFilter.SaveFilterToFile(SetPointFilter.m_strFileName);

            if (CData.DCXFileFormat == DCXFormatType.pCOACH2)
            {
                string filterFileName;
                filterFileName = Renritia.Common.Utilities.glCommonFolderLocationString + @"\temp\ZenDefaultFilter.sen";
                // The temp default filter is only overwritten when it already exists; it is never
                // created here.
                if (System.IO.File.Exists(filterFileName))
                    SensorFilter.SaveFilterToFile(filterFileName);

            }
            else if (CData.DCXFileFormat == DCXFormatType.EcolMetricsDCX)
            {
                string filterFileName;
                filterFileName = Renritia.Common.Utilities.glCommonFolderLocationString + @"\temp\defaultFilter.sen";
                if (System.IO.File.Exists(filterFileName))
                    SensorFilter.SaveFilterToFile(filterFileName);
            }
            // Asks the UI to apply the saved filters, then redraws the reports of the selected
            // document.
            UIManager.dataFilter = DataFilter.ApplyToFilterData;
            this.mainform.RefreshReportScreens(mainform.DockManager.SelectedDocument.Key);
        }
        /// <summary>
        /// Returns the first set point line whose title equals the text; on no match it returns
        /// false with the index left at 0.
        /// </summary>
        private bool IsSetpointLegend(string title, out int setpointIndex)
        {
            bool isSetPoint = false;
            setpointIndex = 0;
            for (int i = 0; i < LineSPObj.Count; ++i)
            {
                if (LineSPObj[i].Title == title)
                {
                    isSetPoint = true;
                    setpointIndex = i;
                    break;
                }
            }
            return isSetPoint;
        }
        /// <summary>
        /// Returns the first sensor line with this title, or 0 when none matches, which is the same
        /// result as a match on the first line.
        /// </summary>
        private int GetLineIndex(string legendTitle)
        {
            int legendIndex = 0;
            for (int i = 0; i < LineObj.Count; ++i)
            {
                if (LineObj[i].Title == legendTitle)
                {
                    legendIndex = i;
                    break;
                }
            }
            return legendIndex;
        }
        /// <summary>
        /// Draws the bitmap resource at 100 by 70 pixels, 25 pixels in from the chart's left edge,
        /// in the band just above the chart rectangle.
        /// </summary>
        private void tChart1_ChartPrint(object sender, PrintPageEventArgs e)
        {
            int imgWidth = 100;
            int imgHeight = 70;
            Bitmap image = Renritia.UI.Properties.Resources.Carrier_Sellenix;
            e.Graphics.DrawImage(image, ((ChartPrintJob)sender).ChartRect.Left + 25, ((ChartPrintJob)sender).ChartRect.Top - 70, imgWidth, imgHeight);
        }
        private void tsbLegendPosition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any text other than the four known positions falls back to Right.
            if ((tsbLegendPosition.ComboBox != null) && this._isLoaded)
            {
                if (tsbLegendPosition.SelectedItem.ToString() == "Bottom")
                    tChart1.Legend.Alignment = LegendAlignments.Bottom;
                else if (tsbLegendPosition.SelectedItem.ToString() == "Top")
                    tChart1.Legend.Alignment = LegendAlignments.Top;
                else if (tsbLegendPosition.SelectedItem.ToString() == "Right")
                    tChart1.Legend.Alignment = LegendAlignments.Right;
                else if (tsbLegendPosition.SelectedItem.ToString() == "Left")
                    tChart1.Legend.Alignment = LegendAlignments.Left;
                else
                    tChart1.Legend.Alignment = LegendAlignments.Right;
            }

            if (this._isLoaded)
            {
                mainform.RefreshReportScreens();
            }
        }
        /// <summary>
        /// Raises the shared event with the new state, relabels the button to the opposite action
        /// and shows or hides the left and right axis grids; the bottom axis grid is not touched.
        /// </summary>
        private void tsbShowGridLines_Click(object sender, EventArgs e)
        {
            Members.RaiseShowGraphGridLines(tsbShowGridLines.Checked);
            tsbShowGridLines.Text = tsbShowGridLines.Checked ? ControlResource.GraphView_HideGridLines : ControlResource.GraphView_ShowGridLines;
            tChart1.Axes.Left.Grid.Visible = tsbShowGridLines.Checked;
            tChart1.Axes.Right.Grid.Visible = tsbShowGridLines.Checked;
        }
        /// <summary>
        /// A null series reads as 0; otherwise only the currently visible points are searched.
        /// </summary>
        double InterpolateLineSeries(FastLine series, double xvalue)
        {
            if (series == null)
                return 0.0d;
            return InterpolateLineSeries(series, series.FirstVisibleIndex, series.LastVisibleIndex, xvalue);
        }
        /// <summary>
        /// Linear interpolation between the last point at or before xvalue and the next one. For
        /// points (0,10) and (2,20) with xvalue 1, k stops at 1 and the result is 10*(1-0)/2+10 =
        /// 15. double.MinValue means no value: xvalue before the first point, or point k starting a
        /// break line.
        /// </summary>
        double InterpolateLineSeries(FastLine series, int firstindex, int lastindex, double xvalue)
        {
            int k = firstindex;
            for (; k <= lastindex; ++k)
            {
                // FirstVisibleIndex of -1 means nothing is visible; the scan stops at once and k
                // is raised to 0 below.
                if (k == -1 || series.XValues.Value[k] > xvalue)
                    break; //jump out of for loop
            }
            if (series.XValues.Count > 0)
            {
                if (k < 0)
                    k = 0;

                // The X of point k, clamped to the last point, is compared with each break line's
                // first X so no value is read across a gap.
                double leftvalue = series.XValues[Math.Min(k, series.Count - 1)];
                for (int iNoOfLines = 0; iNoOfLines < LineBreakObj.Count; iNoOfLines++)
                {
                    FastLine breakLine = LineBreakObj[iNoOfLines] as FastLine;
                    if (breakLine != null && breakLine.MinXValue() == leftvalue)
                        return double.MinValue;
                }
                if (k < 1)
                    return double.MinValue;
                // When xvalue lies past every visible point, k is clamped to the last point and
                // the final segment is extended. With (0,10),(2,20) and xvalue 3 the result is 25.
                if (k >= series.Count)
                    k = series.Count - 1;
                double xdiff = series.XValues[k] - series.XValues[k - 1];
                double ydiff = series.YValues[k] - series.YValues[k - 1];
                // Two points with the same X would divide by zero, so 0 is returned instead.
                if (xdiff != 0)
                    return ydiff * (xvalue - series.XValues[k - 1]) / xdiff + series.YValues[k - 1];
                else
                    return 0;
            }
            else
                return 0;
        }
        private void cursorTool2_Change(object sender, CursorChangeEventArgs e)
        {
            ChangeLegendText(e.XValue);
        }
        /// <summary>
        /// Rewrites legend texts to "Title: value" at the cursor X; xval is stored even when the
        /// cursor tool is off.
        /// </summary>
        private void ChangeLegendText(double xValue)
        {
            if (!_isLoaded)
                return;
            try
            {
                xval = xValue;
                if (!cursorTool2.Active)
                    return;

                // The list is reused between calls and rebuilt with sensor lines first, then set
                // point lines.
                if (tempLineObj == null)
                    tempLineObj = new List<FastLine>();
                else
                    tempLineObj.Clear();
                if (LineObj != null)
                    tempLineObj.AddRange(LineObj);
                if (LineSPObj != null)
                    tempLineObj.AddRange(LineSPObj);
                for (int z = 0; z < tempLineObj.Count; z++)
                {
                    // Hidden, inactive or unlisted series keep their legend text unchanged.
                    if (!tempLineObj[z].Active || !tempLineObj[z].Visible || !tempLineObj[z].ShowInLegend)
                        continue;
                    for (int i = 0; i < tChart1.Legend.Items.Count; i++)
                    {
                        LegendItem item = tChart1.Legend.Items[i];
                        string title = "";
                        if (item.Text != null)
                        {
                            // The part before the first colon is the bare series title, so "Temp:
                            // 21.4" matches series "Temp"; a colon at position 0 does not count.
                            if (item.Text.IndexOf(":") > 0)
                                title = item.Text.Substring(0, item.Text.IndexOf(":"));
                            else
                                title = item.Text;
                        }
                        string sTitle = "";
                        string sLegendTitle = "";
                        sLegendTitle = tempLineObj[z].Title;
                        if (tsbSyncLegend.Checked)
                        {
                            double val = InterpolateLineSeries(tempLineObj[z], xValue);
                            // double.MinValue and -999 both show the bare title; otherwise one
                            // decimal is shown, so 22.06 becomes "Temp: 22.1".
                            if (val == double.MinValue || val == -999)
                                sTitle = sLegendTitle;
                            else
                                sTitle = sLegendTitle + ": " + val.ToString("0.0");
                        }
                        else
                        {
                            sTitle = sLegendTitle;
                        }

                        if (item != null)
                        {
                            // The first item whose bare title matches, or that has no text,
                            // receives the new text and the scan moves to the next series.
                            if (sLegendTitle == title || title == "")
                            {
                                item.Text = sTitle;
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
            }

        }

        private void tsbShowValues_Click(object sender, EventArgs e)
        {
            Members.RaiseShowChartValuesEvent(tsbShowValues.Checked);
            // The cursor tool feeds both the chart values and the legend values, so it stays
            // active while either toggle is on.
            cursorTool2.Active = tsbShowValues.Checked || tsbSyncLegend.Checked;
            tsbShowValues.Text = tsbShowValues.Checked ? ControlResource.GraphView_HideChartValues : ControlResource.GraphView_ShowChartValues;

        }

        private void tsbSyncLegend_Click(object sender, EventArgs e)
        {
            Members.RaiseSyncLegendValuesEvent(tsbSyncLegend.Checked);
            // Same rule as the show-values toggle, since both share cursorTool2.
            cursorTool2.Active = tsbShowValues.Checked || tsbSyncLegend.Checked;
            tsbSyncLegend.Text = tsbSyncLegend.Checked ? ControlResource.GraphView_HideLegendValues : ControlResource.GraphView_ShowLegendValues;
        }

        /// <summary>
        /// Disposes the designer components only on an explicit dispose, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

    }
}
