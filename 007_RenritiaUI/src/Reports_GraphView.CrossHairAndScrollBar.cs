/*
 * Lets the user move a crosshair, zoom and scroll across a time-series chart drawn with a TeeChart
 * control. Bottom-axis values are OLE Automation dates, so axis limits are turned back into
 * DateTime for every comparison with the data's StartDate and EndDate or the active date filter's
 * dates. Scroll handling moves the visible time window by a step tied to the selected time scale
 * or to a user-entered hour count, then trims it to the data or filter range. Events and breaks
 * are cleared and replotted after each axis change. The crosshair is one red CursorTool held in
 * cursorTool1; its last time is mirrored in curCrossHairPos, and CrosshairOff, zoomed, isScroll
 * and NoScrollSet steer how the handlers react.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Renritia.Document;
using Utilities = Renritia.Document.Utilities;
using static Renritia.Document.Enumerations;
using Renritia.Common;
using Renritia.Common.Resources;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Document = Renritia.Document;

namespace Renritia.UI
{
    public partial class Reports_GraphView : BaseForm
    {
        #region Public Methods


        /// <summary>
        /// Puts the crosshair at the given time and Y value. Passing Double.NegativeInfinity as the
        /// value keeps the Y of the existing cursor tool. If the left axis was narrowed (for
        /// example by a zoom), the whole-graph Y range is restored first, so the new crosshair is
        /// placed against the full range.
        /// </summary>
        public void DrawCrossHairAtPos(DateTime dateTime, double value, bool eventsSelected)
        {
            DateTime startMin = DateTime.FromOADate(tChart1.Chart.Axes.Bottom.Minimum);
            DateTime endMax = DateTime.FromOADate(tChart1.Chart.Axes.Bottom.Maximum);
            // maxYVal and minYVal hold the left-axis range currently applied; a mismatch with the
            // whole-graph values means the axis was changed, for example by tChart1_Zoomed, which
            // stores the zoomed maximum in maxYVal.
            if (maxYValForEntireGraph != maxYVal || minYValForEntireGraph != minYVal)
            {
                tChart1.Chart.Axes.Left.SetMinMax(minYValForEntireGraph, maxYValForEntireGraph);
                tChart1.Refresh();
                maxYVal = maxYValForEntireGraph;
                minYVal = minYValForEntireGraph;
                // Events and breaks are redrawn against the restored left-axis range.
                ClearEvents();
                ClearBreaks();
                PlotEvents();
                PlotBreaks();
                // When breaks are switched off, the break lines are hidden again after replotting.
                if (!BreaksOn)
                    foreach (FastLine flf in LineBreakObj)
                        flf.Visible = false;
            }

            // ScaleScreen is called with the target time only when that time lies outside the
            // visible bottom-axis window.
            if (dateTime < startMin || dateTime > endMax)
            {
                ScaleScreen(dateTime);
            }
            // The previous cursor tool is always replaced by a new one. Its Y value is read before
            // disposal, so a NegativeInfinity request can reuse it.
            if (cursorTool1 != null)
            {
                if (value == Double.NegativeInfinity)
                    value = cursorTool1.YValue;
                cursorTool1.Dispose();
                cursorTool1 = null;
            }
            // The requested time is stored before any rounding below, so curCrossHairPos can
            // differ from the tool's X by up to a minute.
            curCrossHairPos = dateTime;
            if (cursorTool1 == null)
                this.cursorTool1 = new Steema.TeeChart.Tools.CursorTool(this.tChart1.Chart);
            // For event selection the seconds are dropped, e.g. 10:15:42 becomes 10:15:00.
            if (eventsSelected)
            {
                int second = dateTime.Second;
                dateTime = dateTime.AddSeconds(-second);
            }
            // Thirty seconds are added, putting the crosshair mid-minute, unless the call came
            // from a search. IsSearchClicked is cleared here, so it affects only one call. The
            // shifted time is kept only if it stays in the same minute: 10:15:00 becomes 10:15:30,
            // but 10:15:42 (not event-selected) would give 10:16:12 and is left as 10:15:42.
            DateTime dt = dateTime.AddSeconds(30);
            if (IsSearchClicked)
            {
                dt = dateTime;
                IsSearchClicked = false;
            }
            if (dt.Minute == dateTime.Minute)
                dateTime = dt;
            if ((cursorTool1 != null) && (value != Double.NegativeInfinity))
                cursorTool1.YValue = value;
            cursorTool1.XValue = dateTime.ToOADate();
            if ((cursorTool1 != null) && (value != Double.NegativeInfinity))
                cursorTool1.YValue = value;
            cursorTool1.XValue = dateTime.ToOADate();
            // Red pen, limited to the chart rectangle, snapping to series points.
            cursorTool1.Pen.Color = Color.Red;
            cursorTool1.UseChartRect = true;
            cursorTool1.Snap = true;

            // The button text switches to the "crosshair off" label because the crosshair is now
            // shown, and CrosshairOff is cleared to match.
            this.tChart1.Chart.Invalidate();
            this.tsbCrosshairOff.Text = ControlResource.Reports_GraphView_CrossHairOff;
            CrosshairOff = false;


        }

        /// <summary>
        /// Reports whether the crosshair is shown. While it is on, this also copies the cursor
        /// tool's X into curCrossHairPos, so cursorTool1 must exist whenever CrosshairOff is false.
        /// </summary>
        public bool isCrossHairOn()
        {
            if (!CrosshairOff)
                curCrossHairPos = DateTime.FromOADate(cursorTool1.XValue);
            return !CrosshairOff;
        }

        /// <summary>
        /// Returns the stored curCrossHairPos as an OA date, without reading the cursor tool.
        /// </summary>
        public double GetCrossHairXVal()
        {
            return curCrossHairPos.ToOADate();
        }

        /// <summary>
        /// Moves this chart to an OA-date time sent from elsewhere, and records it in
        /// UIManager.SyncScrollDateTime. With synchronized scrolling on and the time already
        /// visible, only the crosshair moves. Otherwise the view is rescaled, the Y axis and events
        /// are recomputed, and the cache is updated.
        /// </summary>
        public void SyncScroll(double dateTime)
        {
            Cursor.Current = Cursors.WaitCursor;
            DateTime date = DateTime.FromOADate(dateTime);
            DateTime startMin = DateTime.FromOADate(tChart1.Chart.Axes.Bottom.Minimum);
            DateTime startMax = DateTime.FromOADate(tChart1.Chart.Axes.Bottom.Maximum);
            UIManager.SyncScrollDateTime = dateTime;
            if (UIManager.SynchronizedScroll)
            {
                CrosshairOff = false;
                // The time is inside the visible window, so no rescale is needed. The crosshair is
                // reset and moved to the time, keeping its current Y, and the method ends.
                if (date >= startMin && date <= startMax)
                {
                    ResetCrossHairPosition();
                    XCrossHair = date.ToOADate();
                    this.SetCursorTool(XCrossHair, cursorTool1.YValue);
                    return;
                }
                else
                {

                    // The time is outside the window: the crosshair is reset and the method falls
                    // through to the rescale below.
                    ResetCrossHairPosition();
                    
                    this.tsbCrosshairOff.Text = ControlResource.Reports_GraphView_CrossHairOff;
                }
            }

            // Both outcomes hand the requested time to ScaleScreen.
            if (date >= startMin && date <= startMax)
            {
                ScaleScreen(DateTime.FromOADate(dateTime));
            }
            else
            {
                ScaleScreen(DateTime.FromOADate(dateTime));
            }
            DateTime newDate = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 30);
            tChart1.Chart.Invalidate();

            // After the redraw, curCrossHairPos is refreshed from the cursor tool when one exists.
            if (cursorTool1 != null)
                curCrossHairPos = DateTime.FromOADate(cursorTool1.XValue);
            // The Y axis is recomputed and the events replotted for the new window. The crosshair
            // is then placed at the requested time with YCrossHair; SetCursorTool clamps it into
            // the visible area.
            SetYAxisMinMax();
            ClearEvents();
            PlotEvents();
            SetCursorTool(dateTime, YCrossHair);
            UpdateCache(new ZenithCache());
        }

        /// <summary>
        /// Does nothing if the crosshair is already on. Otherwise it clears CrosshairOff, resets
        /// the crosshair and writes the new CrosshairOff value (false) into both
        /// UIManager.ReportSettingsCrossHair and Utilities.glbReportsCrossHairOn.
        /// </summary>
        public void CrossHairOn()
        {
            if (CrosshairOff)
            {
                CrosshairOff = false;
                ResetCrossHairPosition();
                this.tsbCrosshairOff.Text = ControlResource.Reports_GraphView_CrossHairOff;
                UIManager.ReportSettingsCrossHair = CrosshairOff;
                Utilities.glbReportsCrossHairOn = CrosshairOff;
            }
        }

        /// <summary>
        /// Runs the toolbar button's click handler, with null sender and arguments, only when no
        /// cursor tool exists.
        /// </summary>
        public void SwitchOnCrossHair()
        {
            if (cursorTool1 == null)
                tsbCrosshairOff_Click(null, null);
        }

        /// <summary>
        /// Moves the existing cursor tool to (dtX, dtY), and does nothing when there is no tool. X
        /// is clamped to the bottom-axis range. A Y outside the left-axis range is replaced by the
        /// axis midpoint, e.g. with a left axis of 0 to 100, dtY 150 becomes 50.
        /// </summary>
        public void SetCursorTool(double dtX, double dtY)
        {
            if (cursorTool1 == null)
                return;

            //keep the crosshair inside the visible area, otherwise centre it vertically
            if (tChart1.Axes.Left.Maximum < dtY || tChart1.Axes.Left.Minimum > dtY)
                cursorTool1.YValue = (tChart1.Axes.Left.Maximum + tChart1.Axes.Left.Minimum) / 2;
            else
                cursorTool1.YValue = dtY;

            // Clamping example: with a bottom axis from day 100.0 to 101.0, dtX 102.5 becomes
            // 101.0 and dtX 99.0 becomes 100.0.
            double xValue = dtX;
            if (tChart1.Axes.Bottom.Maximum < dtX)
                xValue = tChart1.Axes.Bottom.Maximum;
            else if (tChart1.Axes.Bottom.Minimum > dtX)
                xValue = tChart1.Axes.Bottom.Minimum;
            cursorTool1.XValue = xValue;

            if (tChart1.Axes.Left.Maximum < dtY || tChart1.Axes.Left.Minimum > dtY)
                cursorTool1.YValue = (tChart1.Axes.Left.Maximum + tChart1.Axes.Left.Minimum) / 2;
            else
                cursorTool1.YValue = dtY;
        }

        /// <summary>
        /// Uses the same Y rule as SetCursorTool, but X is always the midpoint of the visible time
        /// range, whatever dtX is. For example, a window from 100.0 to 101.0 puts X at 100.5. It
        /// does nothing when there is no cursor tool.
        /// </summary>
        public void SetCursorToolToMiddle(double dtX, double dtY)
        {
            if (cursorTool1 == null)
                return;

            if (tChart1.Axes.Left.Maximum < dtY || tChart1.Axes.Left.Minimum > dtY)
                cursorTool1.YValue = (tChart1.Axes.Left.Maximum + tChart1.Axes.Left.Minimum) / 2;
            else
                cursorTool1.YValue = dtY;

            //place the crosshair in the middle of the visible time range
            cursorTool1.XValue = (tChart1.Axes.Bottom.Maximum + tChart1.Axes.Bottom.Minimum) / 2;

            if (tChart1.Axes.Left.Maximum < dtY || tChart1.Axes.Left.Minimum > dtY)
                cursorTool1.YValue = (tChart1.Axes.Left.Maximum + tChart1.Axes.Left.Minimum) / 2;
            else
                cursorTool1.YValue = dtY;
        }
        #endregion

        #region Event Handlers

        #region Charts
        /// <summary>
        /// Runs after the user zooms. Zooms narrower than two minutes are widened back to two
        /// minutes. Otherwise the crosshair, events and breaks are rebuilt for the zoomed window
        /// and zoomed is set, so a later undo or scroll can restore the view.
        /// </summary>
        private void tChart1_Zoomed(object sender, EventArgs e)
        {
            /*10-05-2013 Limitation of zoom is 2 minutes*/
            //Checking the zoom condition
            if (DateTime.FromOADate(tChart1.Chart.Axes.Bottom.Maximum) - DateTime.FromOADate(tChart1.Chart.Axes.Bottom.Minimum) < TimeSpan.Parse("00:02:00"))
            {
                //if conditions doesnt meet , set bottomMax max to be 2 minutes from bottomMin
                //start date and end date will remain same , only the intervals at bottom need to be adjusted
                tChart1.Chart.Axes.Bottom.SetMinMax(DateTime.FromOADate(tChart1.Chart.Axes.Bottom.Minimum), DateTime.FromOADate(tChart1.Chart.Axes.Bottom.Minimum).AddMinutes(2));
                // The tick increment is recalculated for the forced two-minute span before the
                // handler stops early.
                tChart1.Chart.Axes.Bottom.Increment = CalculateIcrement(true, 2);
                //Set variable indicating that zoom has exceeded 2 minutes
                isZoomLimit = true;
                //stop zoom, if zoom is below 2 minutes, dont let the rest of the code to execute
                return;
            }
            // zoomed tells tChart1_UndoneZoom and the scroll handler that a zoom is active and
            // must be undone.
            zoomed = true;
            //store the previous set cross cross position
            SaveCrossHairPosition();

            //During zoom reset , cursor tool has to be set again , otherwise the values are not proper
            if (!CrosshairOff)
            {
                if (cursorTool1 != null)
                    cursorTool1.Dispose();
                if (cursorTool1 == null)
                    this.cursorTool1 = new Steema.TeeChart.Tools.CursorTool(this.tChart1.Chart);
                // The cursor tool gets the same style used by DrawCrossHairAtPos.
                cursorTool1.Pen.Color = Color.Red;
                cursorTool1.UseChartRect = true;
                cursorTool1.Snap = true;

                curCrossHairPos = DateTime.FromOADate(cursorTool1.XValue);
            }
            //Clear the events in between min and max date time at current zoom level
            ClearEvents();
            ClearBreaks();
            // maxYVal records the zoomed left-axis maximum. DrawCrossHairAtPos compares it with
            // maxYValForEntireGraph to detect a narrowed axis.
            maxYVal = tChart1.Chart.Axes.Left.Maximum;
            //Plot the events in between the min and max date at current zoom level
            PlotEvents();
            PlotBreaks();
            if (!BreaksOn)
                foreach (FastLine flf in LineBreakObj)
                    flf.Visible = false;
            tChart1.Refresh();
            // Tick increments are recalculated from userInputValue, parsed with Utilities.culture;
            // a non-numeric value throws here.
            CalculateIncrementInZoomCondition(double.Parse(userInputValue, Utilities.culture));
            ResetCrossHairPosition();
        }

        /// <summary>
        /// Restores the view after a zoom, and acts only while zoomed is set. A null sender marks a
        /// call from the scroll handler. That handler saves and resets the crosshair itself, so
        /// both steps are skipped here.
        /// </summary>
        private void tChart1_UndoneZoom(object sender, EventArgs e)
        {
            bool outOfLimit = false;
            if (zoomed)
            {
                if (sender != null)
                    SaveCrossHairPosition();
                // The stored value val is turned into a left-axis pixel position, moved 16 pixels,
                // and turned back into an axis value. Restoring goes ahead only if that value and
                // CalculateNextPoint() are both non-negative.
                int ypos = tChart1.Chart.Axes.Left.CalcPosValue(val);
                ypos += 16;
                double d = tChart1.Chart.Axes.Left.CalcPosPoint(ypos);
                if (CalculateNextPoint() >= 0 && d >= 0)
                {
                    DateTime min = DateTime.FromOADate(bottomMin);
                    DateTime max = DateTime.FromOADate(bottomMax);
                    tChart1.Chart.Axes.Left.SetMinMax(min, max);
                    // The restored left range is accepted only if, widened by scaleTolerance on
                    // each side, it stays within lowerYLimit..upperYLimit. Otherwise the user Y
                    // scale is reapplied below.
                    if ((tChart1.Chart.Axes.Left.Minimum - scaleTolerance) >= lowerYLimit &&
                        (tChart1.Chart.Axes.Left.Maximum + scaleTolerance) <= upperYLimit)
                    {
                        ClearEvents();
                        ClearBreaks();
                        maxYVal = maxYValue;
                        PlotEvents();
                        PlotBreaks();
                        PlotMinMaxPoints();

                        if (!BreaksOn)
                            foreach (FastLine flf in LineBreakObj)
                                flf.Visible = false;
                        // After replotting, the bottom axis is set back to min..max and the Y axis
                        // is recomputed before refreshing.
                        SetXMinMax(min, max);
                        SetYAxisMinMax();
                        tChart1.Refresh();
                        if (sender != null)
                            ResetCrossHairPosition();
                        // Tick increments are recalculated only when the undo happens during a
                        // scroll.
                        if (isScroll)
                        {
                            CalculateIncrementInZoomCondition(double.Parse(userInputValue, Utilities.culture));
                        }
                        zoomed = false;
                    }
                    else
                        outOfLimit = true;
                }
                else
                    outOfLimit = true;
                // In the fallback, zoomed is still cleared, so the undo is not tried again on the
                // next event.
                if (outOfLimit)
                {
                    SetYUserScale();
                    zoomed = false;
                }
            }
        }

        #endregion

        #region Scroll Bar

        /// <summary>
        /// Resets the scroll bar to a 0..0 range with the thumb at 0. With more than one virtual
        /// date, a 24-hours-per-window user scale is selected and TimeScaleClick runs; with one or
        /// none, the axis is auto-scaled.
        /// </summary>
        private void UpdateScrollBar()
        {
            hScrollBar.Minimum = 0;
            hScrollBar.Maximum = 0;

            if (CData.VirtDateList.Count > 1)
            {
                XUserScale = true;
                XUserScaleValue = Renritia.Document.Enumerations.TimeScaleUserScale.TwentyFour_HrsPerWin;
                TimeScaleClick();
            }
            else
            {
                XAutoScale = true;
            }

            hScrollBar.Value = 0;
        }

        /// <summary>
        /// Activates the docked window whose key is graphType's string form. The cast throws if
        /// that entry is not a TabbedMdiWindow.
        /// </summary>
        private void ActivateCurrentWindow()
        {
            string toolWindowkey = graphType.ToString();
            ((ActiproSoftware.UIStudio.Dock.TabbedMdiWindow)mainform.DockManager.ToolWindows[toolWindowkey]).Activate();
        }

        /// <summary>
        /// This is raised when the hScrollBar has been Hscrolled
        /// </summary>
        private void OnHorizontalScrollBarScroll(object sender, ScrollEventArgs e)
        {
            // In auto-scale mode scroll events are ignored. This return is outside the try, so the
            // finally block does not run for it.
            if (XAutoScale)
            {
                return;
            }
            try
            {
                // isScroll stays true from the first scroll event until EndScroll;
                // tChart1_UndoneZoom reads it to decide whether to recompute increments.
                isScroll = true;
                bool endScroll = false;
                // The crosshair position is saved before the axis changes, and the finally block
                // restores it to the middle.
                ActivateCurrentWindow();
                SaveCrossHairPosition();
                // When NoScrollSet is true, the whole range is shown. For the entire-file filter the
                // range comes from the data's start and end dates; for any other filter it comes
                // from the filter's dates. The same rule applies in every branch below.
                if (NoScrollSet)
                {
                    if (CData.DateFilter.DateFilterType != DateFilterType.AllDate)
                    {
                        SetXMinMax(CData.DateFilter.FromDate, CData.DateFilter.ToDate);
                    }
                    else
                    {
                        SetXMinMax(CData.StartDate, CData.EndDate);
                    }
                }
                else if (XUserScale || XUserInput)
                {
                    // Any zoom is undone first so scrolling starts from the unzoomed window. The
                    // null sender keeps the undo from saving or resetting the crosshair.
                    if (zoomed)
                        tChart1_UndoneZoom(null, null);

                    // Each branch moves the window and may rewrite e.NewValue, which sets where
                    // the scroll bar thumb ends up, to keep the thumb consistent with the window.
                    switch (e.Type)
                    {
                        // A forward step happens only while the thumb is below Maximum and the
                        // window does not already end at EndDate. The thumb value is mapped to a
                        // VirtDateList entry, e.g. NewValue 9 with maxNoOfScrollWin 4 gives index
                        // 2 and checks entry 1. If that date lies beyond the new window's end, the
                        // thumb stays where it was.
                        case ScrollEventType.SmallIncrement:
                            {
                                DateTime maxVal = DateTime.FromOADate(tChart1.Axes.Bottom.Maximum);
                                DateTime minVal = DateTime.FromOADate(tChart1.Axes.Bottom.Minimum);
                                if (hScrollBar.Value < hScrollBar.Maximum && maxVal != CData.EndDate)
                                {
                                    UpdateTimeScaleGraphOnScroll(true);
                                    if (CData.VirtDateList.Count >= (int)(e.NewValue / maxNoOfScrollWin))
                                    {
                                        int index = (int)(e.NewValue / maxNoOfScrollWin);
                                        if (index <= 0)
                                            index = 1;
                                        if (CData.VirtDateList[index - 1] > maxVal)
                                            e.NewValue = hScrollBar.Value;
                                    }
                                }
                                else
                                {
                                    e.NewValue = hScrollBar.Maximum;
                                }
                                // If the thumb would reach Maximum while more than an hour of data
                                // still lies past the window (e.g. the window ends 10:00 and the
                                // range ends 12:00), it is held at Maximum - 1 so further steps
                                // stay possible.
                                if (e.NewValue == hScrollBar.Maximum)
                                {
                                    DateTime endDate;
                                    if (CData.DateFilter.DateFilterType == DateFilterType.AllDate)
                                        endDate = CData.EndDate;
                                    else
                                        endDate = CData.DateFilter.ToDate;
                                    if (DateTime.FromOADate(tChart1.Axes.Bottom.Maximum).AddHours(1) < endDate && hScrollBar.Maximum > 0)
                                        e.NewValue = hScrollBar.Maximum - 1;
                                }
                                break;
                            }

                        // A page forward moves one full window. A window that now ends exactly at
                        // EndDate pins the thumb to Maximum.
                        case ScrollEventType.LargeIncrement:
                            {
                                UpdateTimeScaleGraphOnLargeScroll(true);
                                if (DateTime.FromOADate(tChart1.Axes.Bottom.Maximum) == CData.EndDate)
                                {
                                    e.NewValue = hScrollBar.Maximum;
                                }
                                if (e.NewValue == hScrollBar.Maximum)
                                {
                                    DateTime endDate;
                                    if (CData.DateFilter.DateFilterType == DateFilterType.AllDate)
                                        endDate = CData.EndDate;
                                    else
                                        endDate = CData.DateFilter.ToDate;
                                    if (DateTime.FromOADate(tChart1.Axes.Bottom.Maximum) < endDate && hScrollBar.Maximum > 0)
                                        e.NewValue = hScrollBar.Maximum;
                                }
                                break;
                            }

                        // A backward step mirrors the forward one: the index is clamped at 0, and
                        // the thumb stays put if the mapped VirtDateList date lies before the new
                        // window's start.
                        case ScrollEventType.SmallDecrement:
                            {
                                if (hScrollBar.Value > hScrollBar.Minimum)
                                {
                                    UpdateTimeScaleGraphOnScroll(false);
                                    if ((CData.VirtDateList.Count > (int)(e.NewValue / maxNoOfScrollWin)))
                                    {
                                        int index = (int)(e.NewValue / maxNoOfScrollWin);
                                        if (index < 0)
                                            index = 0;
                                        if (CData.VirtDateList[index] < DateTime.FromOADate(tChart1.Axes.Bottom.Minimum))
                                            e.NewValue = hScrollBar.Value;
                                    }
                                }
                                // If the thumb would reach Minimum while data still lies before
                                // the window, it is held at Minimum + 1, or at Maximum when the
                                // range is only 0..0.
                                if (e.NewValue == hScrollBar.Minimum)
                                {
                                    DateTime startDate;
                                    if (CData.DateFilter.DateFilterType == DateFilterType.AllDate)
                                        startDate = CData.StartDate;
                                    else
                                        startDate = CData.DateFilter.FromDate;
                                    if (DateTime.FromOADate(tChart1.Axes.Bottom.Minimum) > startDate && hScrollBar.Maximum > 0)
                                    {
                                        if (hScrollBar.Maximum >= (hScrollBar.Minimum + 1))
                                            e.NewValue = hScrollBar.Minimum + 1;
                                        else
                                            e.NewValue = hScrollBar.Maximum;
                                    }
                                }
                                break;
                            }

                        // A page back moves one full window. A window that now starts exactly at
                        // StartDate sends the thumb to 0; otherwise reaching Minimum with earlier
                        // data left holds it at Minimum + 1.
                        case ScrollEventType.LargeDecrement:
                            {
                                UpdateTimeScaleGraphOnLargeScroll(false);
                                if (DateTime.FromOADate(tChart1.Axes.Bottom.Minimum) == CData.StartDate)
                                {
                                    e.NewValue = 0;
                                }
                                if (e.NewValue == hScrollBar.Minimum)
                                {
                                    DateTime startDate;
                                    if (CData.DateFilter.DateFilterType == DateFilterType.AllDate)
                                        startDate = CData.StartDate;
                                    else
                                        startDate = CData.DateFilter.FromDate;
                                    if (DateTime.FromOADate(tChart1.Axes.Bottom.Minimum) > startDate && hScrollBar.Maximum > 0)
                                        e.NewValue = hScrollBar.Minimum + 1;
                                }
                                break;
                            }

                        case ScrollEventType.ThumbPosition:
                            UpdateTimeScaleGraphOnThumbTrack(ref e);
                            break;

                        // EndScroll moves nothing itself; it triggers the deferred Y-axis, sync
                        // and event work after the refresh.
                        case ScrollEventType.EndScroll:
                            endScroll = true;
                            break;
                    }
                }
                else if (hScrollBar.Value != e.NewValue)
                {
                    double maxOADateTime = tChart1.Chart.Axes.Bottom.MaxXValue;
                    double minOADateTime = tChart1.Chart.Axes.Bottom.MinXValue;
                    double minMaxDiff = tChart1.Chart.Axes.Bottom.Maximum - tChart1.Chart.Axes.Bottom.Minimum;
                    if (CData.VirtDateList.Count == e.NewValue + 1)
                    {
                        SetXMinMax(CData.EndDate.ToOADate() - minMaxDiff, CData.EndDate.ToOADate());
                    }
                    else
                    {
                        SetXMinMax(CData.StartDate.ToOADate() + e.NewValue * minMaxDiff, CData.StartDate.ToOADate() + ((e.NewValue + 1) * minMaxDiff));
                    }
                }
                tChart1.Refresh();
                // The costlier work runs once per gesture, at its end: the Y axis is recomputed,
                // currentScroll is recorded from the crosshair, and events are replotted.
                if (endScroll)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    SetYAxisMinMax();
                    currentScroll = curCrossHairPos.ToOADate();
                    if (UIManager.SynchronizedScroll)
                    {
                        // With synchronized scrolling, the cache update and the main-form
                        // notification run on a new background thread, so this handler does not
                        // wait for them.
                        new Thread(new ThreadStart(UpdateScrollThreadStart)).Start();
                    }
                    PlotEvents();
                    isScroll = false;
                }
            }
            catch (ThreadAbortException threadEx)
            {
                Thread.ResetAbort();
                AuditHandler.Trace(threadEx.Message);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                // The crosshair is recentred after every scroll event that gets past the
                // auto-scale check, failed ones included.
                ResetCrossHairToMiddle();
            }
        }

        /// <summary>
        /// Runs on the thread started at EndScroll. It updates the cache, clamps curCrossHairPos
        /// into StartDate..EndDate (the data range, not the filter range) and sends it to the main
        /// form as an OA date with this form's Tag string. Tag must not be null.
        /// </summary>
        private void UpdateScrollThreadStart()
        {
            UpdateCache(new ZenithCache());
            if (curCrossHairPos < CData.StartDate)
                curCrossHairPos = CData.StartDate;
            else if (curCrossHairPos > CData.EndDate)
                curCrossHairPos = CData.EndDate;
            mainform.UpdateScroll(curCrossHairPos.ToOADate(), this.Tag.ToString());
        }

        /// <summary>
        /// Works out a one-step window with SmallIncrement or SmallDecrement, then trims it to the
        /// data or filter range. Every listed time scale calls the same pair. If no case or mode
        /// matches, both dates keep their default value (DateTime.MinValue), the range check below
        /// returns, and the axis is left unchanged.
        /// </summary>
        private void UpdateTimeScaleGraphOnScroll(bool moveForward)
        {
            DateTime min = DateTime.FromOADate(tChart1.Axes.Bottom.Minimum);
            DateTime max = DateTime.FromOADate(tChart1.Axes.Bottom.Maximum);
            DateTime startDateTime = new DateTime(), endDateTime = new DateTime();
            if (XUserScale)
            {
                switch (timeScale)
                {
                    case Renritia.Document.Enumerations.TimeScaleUserScale.Twelve_HrsPerWin:
                        if (moveForward)
                        {
                            SmallIncrement(out startDateTime, out endDateTime);
                        }
                        else
                        {
                            SmallDecrement(out startDateTime, out endDateTime);
                        }
                        break;
                    case Renritia.Document.Enumerations.TimeScaleUserScale.TwentyFour_HrsPerWin:
                        if (moveForward)
                        {
                            SmallIncrement(out startDateTime, out endDateTime);
                        }
                        else
                        {
                            SmallDecrement(out startDateTime, out endDateTime);
                        }
                        break;
                    case Renritia.Document.Enumerations.TimeScaleUserScale.Seven_DaysPerWin:
                        if (moveForward)
                        {
                            SmallIncrement(out startDateTime, out endDateTime);
                        }
                        else
                        {
                            SmallDecrement(out startDateTime, out endDateTime);
                        }
                        break;
                    case Renritia.Document.Enumerations.TimeScaleUserScale.Thirty_DaysPerWin:
                        if (moveForward)
                        {
                            SmallIncrement(out startDateTime, out endDateTime);
                        }
                        else
                        {
                            SmallDecrement(out startDateTime, out endDateTime);
                        }
                        break;
                    case Renritia.Document.Enumerations.TimeScaleUserScale.FortyFive_DaysPerWin:
                        if (moveForward)
                        {
                            SmallIncrement(out startDateTime, out endDateTime);
                        }
                        else
                        {
                            SmallDecrement(out startDateTime, out endDateTime);
                        }
                        break;
                }
            }
            else if (XUserInput)
            {
                // int.Parse throws on a non-integer userInputValue; the scroll handler's catch
                // then handles it.
                int num = int.Parse(userInputValue);
                if (moveForward)
                {
                    SmallIncrement(out startDateTime, out endDateTime);
                }
                else
                {
                    SmallDecrement(out startDateTime, out endDateTime);
                }
            }

            // A window lying entirely outside the allowed range leaves the axis unchanged;
            // otherwise it is trimmed. For example, with data from 1 Jan 00:00 to 3 Jan 12:00, a
            // proposed window of 3 Jan 00:00 to 4 Jan 00:00 ends at 3 Jan 12:00 and so shrinks to
            // 12 hours.
            if (CData.DateFilter.DateFilterType == DateFilterType.AllDate)
            {
                if (endDateTime <= CData.StartDate || startDateTime >= CData.EndDate)
                    return;

                if (startDateTime <= CData.StartDate)
                    startDateTime = CData.StartDate;
                if (endDateTime >= CData.EndDate)
                    endDateTime = CData.EndDate;
            }
            else
            {
                if (endDateTime <= CData.DateFilter.FromDate || startDateTime >= CData.DateFilter.ToDate)
                    return;

                if (startDateTime <= CData.DateFilter.FromDate)
                    startDateTime = CData.DateFilter.FromDate;
                if (endDateTime >= CData.DateFilter.ToDate)
                    endDateTime = CData.DateFilter.ToDate;
            }
            SetXMinMax(startDateTime, endDateTime);
        }

        /// <summary>
        /// Pages by one window length measured from the current left edge: forward gives [min+W,
        /// min+2W], backward gives [min-W, min]. W comes from the selected scale, not the current
        /// axis width. For example, with 24 hours and min at 5 Jan 00:00, forward shows 6 Jan 00:00
        /// to 7 Jan 00:00. Unmatched cases leave default dates, and the range check returns.
        /// </summary>
        private void UpdateTimeScaleGraphOnLargeScroll(bool moveForward)
        {
            DateTime min = DateTime.FromOADate(tChart1.Axes.Bottom.Minimum);
            DateTime max = DateTime.FromOADate(tChart1.Axes.Bottom.Maximum);
            DateTime startDateTime = new DateTime(), endDateTime = new DateTime();
            if (XUserScale)
            {
                switch (timeScale)
                {
                    case Renritia.Document.Enumerations.TimeScaleUserScale.Twelve_HrsPerWin:
                        if (moveForward)
                        {
                            startDateTime = min.AddHours(12);
                            endDateTime = min.AddHours(24);
                        }
                        else
                        {
                            startDateTime = min.AddHours(-12);
                            endDateTime = min;
                        }
                        break;
                    case Renritia.Document.Enumerations.TimeScaleUserScale.TwentyFour_HrsPerWin:
                        if (moveForward)
                        {
                            startDateTime = min.AddHours(24);
                            endDateTime = min.AddHours(48);
                        }
                        else
                        {
                            startDateTime = min.AddHours(-24);
                            endDateTime = min;
                        }
                        break;
                    case Renritia.Document.Enumerations.TimeScaleUserScale.Seven_DaysPerWin:
                        if (moveForward)
                        {
                            startDateTime = min.AddDays(7);
                            endDateTime = min.AddDays(14);
                        }
                        else
                        {
                            startDateTime = min.AddDays(-7);
                            endDateTime = min;
                        }
                        break;
                    case Renritia.Document.Enumerations.TimeScaleUserScale.Thirty_DaysPerWin:
                        if (moveForward)
                        {
                            startDateTime = min.AddDays(30);
                            endDateTime = min.AddDays(60);
                        }
                        else
                        {
                            startDateTime = min.AddDays(-30);
                            endDateTime = min;
                        }
                        break;
                    case Renritia.Document.Enumerations.TimeScaleUserScale.FortyFive_DaysPerWin:
                        if (moveForward)
                        {
                            startDateTime = min.AddDays(45);
                            endDateTime = min.AddDays(90);
                        }
                        else
                        {
                            startDateTime = min.AddDays(-45);
                            endDateTime = min;
                        }
                        break;
                }
            }
            else if (XUserInput)
            {
                // For user input, W is the entered number of hours, e.g. 6 gives [min+6h, min+12h]
                // forward and [min-6h, min] backward.
                int num = int.Parse(userInputValue);
                if (moveForward)
                {
                    startDateTime = min.AddHours(num);
                    endDateTime = min.AddHours(num * 2);
                }
                else
                {
                    startDateTime = min.AddHours(-num);
                    endDateTime = min;
                }
            }

            // Uses the same rule as the small step: a window outside the range changes nothing,
            // and one that overlaps is trimmed to the range.
            if (CData.DateFilter.DateFilterType == DateFilterType.AllDate)
            {
                if (endDateTime <= CData.StartDate || startDateTime >= CData.EndDate)
                    return;

                if (startDateTime <= CData.StartDate)
                    startDateTime = CData.StartDate;
                if (endDateTime >= CData.EndDate)
                    endDateTime = CData.EndDate;
            }
            else
            {
                if (endDateTime <= CData.DateFilter.FromDate || startDateTime >= CData.DateFilter.ToDate)
                    return;

                if (startDateTime <= CData.DateFilter.FromDate)
                    startDateTime = CData.DateFilter.FromDate;
                if (endDateTime >= CData.DateFilter.ToDate)
                    endDateTime = CData.DateFilter.ToDate;
            }
            SetXMinMax(startDateTime, endDateTime);
        }

        /// <summary>
        /// On a thumb drop, each time scale is turned into hours per window (12, 24, 7×24=168,
        /// 30×24=720, 45×24=1080, or the user's hour count). That count and the thumb value go to
        /// AdjustTimeScale, which returns the window dates through its out parameters.
        /// </summary>
        private void UpdateTimeScaleGraphOnThumbTrack(ref ScrollEventArgs e)
        {
            DateTime startDateTime = new DateTime(), endDateTime = new DateTime();
            double maxminDiff = tChart1.Chart.Axes.Bottom.Maximum - tChart1.Chart.Axes.Bottom.Minimum;
            if (e.NewValue == 0)
            {
                startDateTime = CData.StartDate;
            }
            else if (e.NewValue == hScrollBar.Maximum)
            {
                startDateTime = DateTime.FromOADate(CData.EndDate.ToOADate() - maxminDiff);
            }
            else
            {
                startDateTime = DateTime.FromOADate((e.NewValue * maxminDiff) + CData.StartDate.ToOADate());
            }
            if (XUserScale)
            {
                switch (timeScale)
                {
                    case Renritia.Document.Enumerations.TimeScaleUserScale.Twelve_HrsPerWin:
                        AdjustTimeScale(out startDateTime, out endDateTime, 12f, e.NewValue);
                        break;
                    case Renritia.Document.Enumerations.TimeScaleUserScale.TwentyFour_HrsPerWin:
                        AdjustTimeScale(out startDateTime, out endDateTime, 24f, e.NewValue);
                        break;
                    case Renritia.Document.Enumerations.TimeScaleUserScale.Seven_DaysPerWin:
                        AdjustTimeScale(out startDateTime, out endDateTime, 168f, e.NewValue);
                        break;
                    case Renritia.Document.Enumerations.TimeScaleUserScale.Thirty_DaysPerWin:
                        AdjustTimeScale(out startDateTime, out endDateTime, 720f, e.NewValue);
                        break;
                    case Renritia.Document.Enumerations.TimeScaleUserScale.FortyFive_DaysPerWin:
                        AdjustTimeScale(out startDateTime, out endDateTime, 1080f, e.NewValue);
                        break;
                }
            }
            else if (XUserInput)
            {
                int num = int.Parse(userInputValue);
                AdjustTimeScale(out startDateTime, out endDateTime, num, e.NewValue);
            }
        }

        /// <summary>
        /// Sets the scroll bar to 0..1 with the thumb at 1 and sets NoScrollSet, so later scroll
        /// events show the whole data or filter range instead of stepping.
        /// </summary>
        private void UpdateScrollBarNoScroll()
        {
            hScrollBar.Minimum = 0;
            hScrollBar.Maximum = 1;
            hScrollBar.Value = 1;
            NoScrollSet = true;
        }

        /// <summary>
        /// Used only in free-window mode. After the chart is dragged, the thumb is set to the
        /// number of whole window widths between the range start and the window's current left
        /// edge. For example, starting 1 Jan with a width of 2 days and the left edge at 7 Jan
        /// gives 3.
        /// </summary>
        private void UpdateScrollOnDrag()
        {
            if (!NoScrollSet && !XUserInput && !XUserScale)
            {
                int minscrollvalue = 0;
                DateTime currentMinDate = DateTime.FromOADate(tChart1.Axes.Bottom.Minimum);
                double diff = tChart1.Chart.Axes.Bottom.Maximum - tChart1.Chart.Axes.Bottom.Minimum;
                if (CData.DateFilter.DateFilterType == DateFilterType.AllDate)
                    minscrollvalue = (int)((currentMinDate.ToOADate() - CData.StartDate.ToOADate()) / diff);
                else
                    minscrollvalue = (int)((currentMinDate.ToOADate() - CData.DateFilter.FromDate.ToOADate()) / diff);
                // A window starting before the range start puts the thumb at 0. A count above
                // Maximum leaves the thumb unchanged.
                if (minscrollvalue < 0)
                {
                    hScrollBar.Value = 0;
                    return;
                }
                if (minscrollvalue >= hScrollBar.Minimum && minscrollvalue <= hScrollBar.Maximum)
                    hScrollBar.Value = minscrollvalue;
            }
        }

        /// <summary>
        /// Places both the thumb and the window for a synchronized scroll to minDate, and does
        /// nothing while NoScrollSet is true. The thumb index is computed like UpdateScrollOnDrag
        /// and clamped to 0..Maximum. At Maximum the window is pinned to end at CData.EndDate, even
        /// under a date filter; otherwise it starts at minDate and keeps the current width.
        /// </summary>
        private void UpdateScrollOnSyncScroll(DateTime minDate)
        {
            if (!NoScrollSet)
            {
                int minscrollvalue = 0;
                double maxminDiff = tChart1.Chart.Axes.Bottom.Maximum - tChart1.Chart.Axes.Bottom.Minimum;
                if (CData.DateFilter.DateFilterType == DateFilterType.AllDate)
                    minscrollvalue = (int)((minDate.ToOADate() - CData.StartDate.ToOADate()) / maxminDiff);
                else
                    minscrollvalue = (int)((minDate.ToOADate() - CData.DateFilter.FromDate.ToOADate()) / maxminDiff);
                if (minscrollvalue < 0)
                {
                    hScrollBar.Value = 0;
                }
                else
                {
                    hScrollBar.Value = Math.Min(minscrollvalue, hScrollBar.Maximum);
                }
                if (hScrollBar.Value == hScrollBar.Maximum)
                {
                    SetXMinMax(CData.EndDate.ToOADate() - maxminDiff, CData.EndDate.ToOADate());
                }
                else
                {
                    SetXMinMax(minDate.ToOADate(), minDate.ToOADate() + maxminDiff);

                }
            }
        }
        #endregion
        #endregion

    }
}
