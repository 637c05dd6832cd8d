/*
 * Drives the time and value axes of a TeeChart graph view: automatic scaling to the data or filter
 * range, preset and user-entered time windows, stepwise scrolling, and keeping the crosshair in
 * place across axis changes. The flags XAutoScale, XUserScale, XUserInput and YUserScale select
 * the path. The auto-scale and time-scale handlers take a start and end date from the document's
 * whole data range or its active date filter. Where a window length applies, an AdjustTimeScale
 * overload reshapes that range, and a SetXMinMax overload then sets the bottom axis and its label
 * increment. SetYAxisMinMax, called on most of these paths, reads sensor and set-point extremes
 * inside the visible bottom-axis range to size the left axis and, on pressure graphs, the right
 * axis. Auto-scale and time-scale changes are bracketed by SaveCrossHairPosition, which disposes
 * the cursor tool, and a Reset method that rebuilds it from the saved fields.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

namespace Renritia.UI
{
    public partial class Reports_GraphView : BaseForm
    {
        /// <summary>
        /// Auto-scale button handler: replots events, breaks and min/max points, then fits the
        /// bottom axis to the data or filter range and recomputes the value axes from the data.
        /// </summary>
        private void tsbAutoScale_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            HighLightToolStripButton(tsbAutoScale);
            UpdateScrollBarNoScroll();
            // Stores the crosshair's X and Y and disposes the tool. ResetCrossHairPosition near
            // the end rebuilds it from those stored values, so the two calls must stay paired and
            // in this order.
            SaveCrossHairPosition();
            XAutoScale = true;
            YScaleAutoScale = true;
            // Both flags are set just before this test, so the block always runs and clears the
            // user time-scale modes. SetXMinMax(DateTime, DateTime) then takes its hour-rounding
            // path rather than its user-input path.
            if (XAutoScale)
            {
                XUserInput = false;
                XUserScale = false;
            }

            DateTime fromDateTime = new DateTime();
            DateTime toDateTime = new DateTime();

            // With a date filter active the window is the filter's range; otherwise it is the
            // document's whole data range.
            if (Renritia.Document.CData.DateFilter.DateFilterType != Renritia.Document.Enumerations.DateFilterType.AllDate)
            {
                fromDateTime = Renritia.Document.CData.DateFilter.FromDate;
                toDateTime = Renritia.Document.CData.DateFilter.ToDate;
            }
            else
            {
                fromDateTime = Renritia.Document.CData.StartDate;
                toDateTime = Renritia.Document.CData.EndDate;
            }

            //plotting all the events
            ClearEvents();
            ClearBreaks();
            PlotEvents();

            //plotting all the breaks

            PlotBreaks();

            tChart1.Refresh();

            PlotMinMaxPoints();

            // Break lines are plotted in every case and then hidden here when breaks are switched
            // off.
            if (BreaksOn == false)
            {
                foreach (FastLine brkLine in LineBreakObj)
                {
                    brkLine.Visible = false;
                }
            }

            SetXMinMax(fromDateTime, toDateTime);
            
            tChart1.Refresh();

            // Clearing YUserScale makes SetYAxisMinMax recompute the axes from the data instead of
            // returning early with the user's scale.
            YUserScale = false;
            SetYAxisMinMax();
                        
            ResetCrossHairPosition();

            //Synchronize the scroll bars
            if (UIManager.SynchronizedScroll)
            {
                // A new thread is started on each click and is not joined, so the handler returns
                // without waiting for the scroll synchronisation.
                Thread syncThread = new Thread(UpdateScrollThreadStart);
                syncThread.Start();
            }
        }

        //Chart Min/Max adjustments

        #region Chart Min/Max Axes Adjustments

        /// Sets/adjusts the min/max axes for AutoScal
        private void SetXMinMax(DateTime minDateTime, DateTime maxDateTime)
        {
            // With a date filter active, the axis takes the exact filter dates and the method
            // returns early, without hour rounding and without storing bottomMin or bottomMax.
            TimeSpan adjTimeSpan;
            if (Renritia.Document.CData.DateFilter.DateFilterType != Renritia.Document.Enumerations.DateFilterType.AllDate)
            {
                tChart1.Chart.Axes.Bottom.SetMinMax(minDateTime, maxDateTime);
                //increment
                adjTimeSpan = DateTime.FromOADate(tChart1.Chart.Axes.Bottom.Maximum) - DateTime.FromOADate(tChart1.Chart.Axes.Bottom.Minimum);
                // TimeSpan.Parse("00:12:00") is twelve minutes. Spans below it get a minute-based
                // increment from the Minutes component; e.g. a 9-minute window passes 9.
                if (adjTimeSpan < TimeSpan.Parse("00:12:00"))
                {
                    tChart1.Chart.Axes.Bottom.Increment = CalculateIcrement(true, adjTimeSpan.Minutes);
                }
                else
                {
                    // The span is rebuilt from its Days and Hours components, dropping minutes
                    // and seconds; e.g. 5 h 40 min becomes 5 h.
                    if (adjTimeSpan.Minutes != 0)
                    {
                        adjTimeSpan = new TimeSpan(adjTimeSpan.Days, adjTimeSpan.Hours, 0, 0);
                    }

                    // Here "12:00:00" is twelve hours, and Hours is a component, not the total. A
                    // span of 1 day 3 h exceeds twelve hours and gets increment 0, while a
                    // 45-minute span trims to zero and passes 0 hours.
                    if (adjTimeSpan > TimeSpan.Parse("12:00:00"))
                    {
                        tChart1.Chart.Axes.Bottom.Increment = 0;
                    }
                    else
                    {
                        tChart1.Chart.Axes.Bottom.Increment = CalculateIcrement(false, adjTimeSpan.Hours);
                    }
                }
                return;
            }

            // In user-input mode the dates are applied as given, and the increment comes from
            // userInputValue parsed with the application's culture; a value that does not parse
            // throws here.
            if (XUserInput)
            {
                tChart1.Chart.Axes.Bottom.SetMinMax(minDateTime, maxDateTime);
                //increment
                tChart1.Chart.Axes.Bottom.Increment = CalculateIcrement(false, double.Parse(userInputValue, Renritia.Common.Utilities.culture));
                return;
            }

            // The upper bound is clamped to the document's end date before any rounding.
            if (Renritia.Document.CData.EndDate < maxDateTime)
                maxDateTime = Renritia.Document.CData.EndDate;

            //integrated time axis function
            if (minDateTime.AddMinutes(60) <= maxDateTime)
            {
                minDateTime = new DateTime(minDateTime.Year, minDateTime.Month, minDateTime.Day, minDateTime.Hour, 0, 0); //will have x:00

                if (XAutoScale)
                {
                    // In auto-scale mode an end that is not on the hour is rounded up to the next
                    // full hour: 14:13 becomes 15:00. The branches below handle an end in the
                    // 23:00 hour, where the next hour falls on another day, month or year and
                    // (Hour + 1) % 24 is 0.
                    if (maxDateTime.Minute != 0) //when enddate is y:13
                    {
                        //will have (y+1): 00
                        if ((maxDateTime.Hour + 1) != 24)
                        {
                            maxDateTime = new DateTime(maxDateTime.Year, maxDateTime.Month, maxDateTime.Day, (maxDateTime.Hour + 1) % 24, 0, 0);
                        }
                        //handle month change
                        else if(maxDateTime.AddDays(1).Day != 1) 
                        {
                            maxDateTime = new DateTime(maxDateTime.Year, maxDateTime.Month, maxDateTime.Day+ 1, (maxDateTime.Hour + 1) % 24, 0, 0);
                        }
                        //handle year change
                        else if (maxDateTime.Month != 12)
                        {
                            maxDateTime = new DateTime(maxDateTime.Year, maxDateTime.Month + 1, 1, (maxDateTime.Hour + 1) % 24, 0, 0);
                        }
                        else
                        {
                            maxDateTime = new DateTime(maxDateTime.Year + 1, 1, 1, (maxDateTime.Hour + 1) % 24, 0, 0);
                        }
                    }
                }
                else
                {
                    // Outside auto-scale the end is truncated down instead, e.g. 14:13 becomes
                    // 14:00.
                    maxDateTime = new DateTime(maxDateTime.Year, maxDateTime.Month, maxDateTime.Day, maxDateTime.Hour, 0, 0);
                }
            }

            // Document load with integrated should consider only whole hours
            if (minDateTime.AddHours(24) < maxDateTime)
                tChart1.Chart.Axes.Bottom.SetMinMax(minDateTime.AddMinutes(-5), maxDateTime.AddMinutes(5));
            //one day of plots else
            else if (minDateTime.AddHours(1) < maxDateTime)
                tChart1.Chart.Axes.Bottom.SetMinMax(minDateTime, maxDateTime);
            //for less than one hour plots
            else
                tChart1.Chart.Axes.Bottom.SetMinMax(minDateTime.AddMinutes(-5), maxDateTime.AddMinutes(5));

            //increment
            adjTimeSpan = DateTime.FromOADate(tChart1.Chart.Axes.Bottom.Maximum) - DateTime.FromOADate(tChart1.Chart.Axes.Bottom.Minimum);
            // The span is measured on the axis just set, so it includes the five-minute padding
            // added to windows over 24 hours or of at most one hour. For example, a 2-day window
            // padded by 10 minutes trims back to 2 days 0 h and exceeds twelve hours.
            if (adjTimeSpan.Minutes != 0)
            {
                adjTimeSpan = new TimeSpan(adjTimeSpan.Days, adjTimeSpan.Hours, 0, 0);
            }

            if (adjTimeSpan > TimeSpan.Parse("12:00:00"))
                tChart1.Chart.Axes.Bottom.Increment = 0;
            else
                tChart1.Chart.Axes.Bottom.Increment = CalculateIcrement(false, adjTimeSpan.Hours);

            // bottomMin and bottomMax keep the rounded window without the padding that the axis
            // itself carries.
            bottomMin = minDateTime.ToOADate();
            bottomMax = maxDateTime.ToOADate();
        }
        #endregion

        /// Sets/adjusts the min/max axes zoom/scroll
        private void SetXMinMax(double minDateTime, double maxDateTime)
        {
            // Zoom and scroll path: the raw OADate values are stored in bottomMin and bottomMax,
            // then written to the axis with no hour rounding or padding.
            bottomMin = minDateTime;
            bottomMax = maxDateTime;

            // This test decides whether Maximum or Minimum is assigned first. The block below runs
            // the test again and, where needed, assigns the bounds a second time.
            if (minDateTime > tChart1.Axes.Bottom.Maximum || maxDateTime >= tChart1.Axes.Bottom.Minimum)
            {
                //Assign Max first
                tChart1.Axes.Bottom.Maximum = maxDateTime;
                tChart1.Axes.Bottom.Minimum = minDateTime;
            }
            else
            {
                tChart1.Axes.Bottom.Minimum = minDateTime;
                tChart1.Axes.Bottom.Maximum = maxDateTime;
            }

            //try setting them in switching order
            if (minDateTime > tChart1.Axes.Bottom.Maximum || maxDateTime >= tChart1.Axes.Bottom.Minimum)
            {
                if (tChart1.Axes.Bottom.Minimum < tChart1.Axes.Bottom.Maximum)
                {
                    // Reversed input is swapped, so the axis minimum is always the smaller of the
                    // two values in this branch.
                    if (minDateTime <= maxDateTime)
                    {
                        tChart1.Axes.Bottom.Maximum = maxDateTime;
                        tChart1.Axes.Bottom.Minimum = minDateTime;
                    }
                    else
                    {
                        tChart1.Axes.Bottom.Maximum = minDateTime;
                        tChart1.Axes.Bottom.Minimum = maxDateTime;
                    }
                }
                else
                {
                    tChart1.Axes.Bottom.Minimum = minDateTime;
                    tChart1.Axes.Bottom.Maximum = maxDateTime;
                }
            }
            else
            {
                //increase the chart max and min by the max factor
                tChart1.Axes.Bottom.Minimum = 0;
                // For positive OADates with the minimum at least one day, the temporary range from
                // 0 to the sum of the integer day parts spans both new values. The final
                // assignments then fall inside the current range.
                tChart1.Axes.Bottom.Maximum = (int)maxDateTime + (int)minDateTime; ;
                //set the min and max for time scale
                if (minDateTime <= maxDateTime)
                {
                    tChart1.Axes.Bottom.Minimum = minDateTime;
                    tChart1.Axes.Bottom.Maximum = maxDateTime;
                }
                else
                {
                    tChart1.Axes.Bottom.Minimum = maxDateTime;
                    tChart1.Axes.Bottom.Maximum = minDateTime;
                }
            }

            //increment
            TimeSpan newTimeSpan = DateTime.FromOADate(tChart1.Chart.Axes.Bottom.Maximum) - DateTime.FromOADate(tChart1.Chart.Axes.Bottom.Minimum);
            // Same increment rules as the auto-scale path, except that a negative result from
            // CalculateIcrement is clamped to 0.
            if (newTimeSpan < TimeSpan.Parse("00:12:00"))
            {
                var increment = CalculateIcrement(true, newTimeSpan.Minutes);
                tChart1.Chart.Axes.Bottom.Increment = increment >= 0 ? increment : 0;
            }
            else
            {
                if (newTimeSpan.Minutes != 0)
                {
                    newTimeSpan = new TimeSpan(newTimeSpan.Days, newTimeSpan.Hours, 0, 0);
                }

                if (newTimeSpan > TimeSpan.Parse("12:00:00"))
                {
                    tChart1.Chart.Axes.Bottom.Increment = 0;
                }
                else
                {
                    var increment = CalculateIcrement(false, newTimeSpan.Hours);
                    tChart1.Chart.Axes.Bottom.Increment = increment >= 0 ? increment : 0;
                }
            }
        }

        #region CrossHair Positions
        /// <summary>
        /// Runs only when the crosshair is enabled and a tool exists. It keeps the tool's X and Y
        /// as doubles and X also as a DateTime, then disposes the tool and nulls the field, which
        /// is what the Reset methods test before rebuilding.
        /// </summary>
        private void SaveCrossHairPosition()
        {
            if (!CrosshairOff && cursorTool1 != null)
            {
                XCrossHair = cursorTool1.XValue;
                YCrossHair = cursorTool1.YValue;
                curCrossHairPos = DateTime.FromOADate(cursorTool1.XValue);
                cursorTool1.Dispose();
                cursorTool1 = null;
            }
        }

        //To Reset CrossHair Time when increment of AutoScale(after 12 hours)
        private void ResetCrossHairDate()
        {
            // Rebuilds the tool from curCrossHairPos rather than XCrossHair. Both hold the same X
            // after SaveCrossHairPosition, but curCrossHairPos is also the centre used by the
            // user-input AdjustTimeScale.
            if (!CrosshairOff && cursorTool1 == null)
            {
                cursorTool1 = new CursorTool(tChart1.Chart);
                SetCursorTool(curCrossHairPos.ToOADate(), YCrossHair);

                cursorTool1.Pen.Color = Color.Red;
                cursorTool1.UseChartRect = true;
                cursorTool1.Snap = true;
                // curCrossHairPos is re-read from the tool after SetCursorTool has placed it and
                // snapping is on.
                curCrossHairPos = DateTime.FromOADate(cursorTool1.XValue);
            }
        }

        /// <summary>
        /// Reset the crosshair position to middle tochartrect
        /// </summary>
        private void ResetCrossHairToMiddle()
        {
            // Same rebuild as ResetCrossHairPosition, but the saved coordinates go through
            // SetCursorToolToMiddle.
            if (!CrosshairOff && cursorTool1 == null)
            {
                cursorTool1 = new CursorTool(tChart1.Chart);
                SetCursorToolToMiddle(XCrossHair, YCrossHair);

                cursorTool1.Pen.Color = Color.Red;
                cursorTool1.UseChartRect = true;
                cursorTool1.Snap = true;
                curCrossHairPos = DateTime.FromOADate(cursorTool1.XValue);
            }
        }

        private void ResetCrossHairPosition()
        {
            // Does nothing when the crosshair is off or a tool already exists. Calling it without
            // a preceding SaveCrossHairPosition leaves the current tool as it is.
            if (!CrosshairOff && cursorTool1 == null)
            {
                cursorTool1 = new CursorTool(tChart1.Chart);
                SetCursorTool(XCrossHair, YCrossHair);

                cursorTool1.Pen.Color = Color.Red;
                cursorTool1.UseChartRect = true;
                cursorTool1.Snap = true;
                curCrossHairPos = DateTime.FromOADate(cursorTool1.XValue);
            }
        }
        #endregion
        
        //scalefunctions
        #region Y Axis Scale functions

        //Show YScale form
        private void tsbYScale_Click(object sender, EventArgs e)
        {
            Reports_YScale frmYScale = new Reports_YScale(this);
            frmYScale.ShowDialog();

            // The dialog's result field, not ShowDialog's return value, decides whether
            // SetYUserScale applies the new Y scale.
            if (frmYScale.result == DialogResult.OK)
            {
                SetYUserScale();
            }
        }
        #endregion

        //TimeScale functions

        #region Time Scale functions
        private void TsbTimeScale_Click(object sender, EventArgs e)
        {
            HighLightToolStripButton(tsbTimeScale);

            // The visible range is captured in dtMax and dtMinimum before the dialog opens.
            dtMax = tChart1.Axes.Bottom.Maximum;
            dtMinimum = tChart1.Axes.Bottom.Minimum;

            Reports_TimeScale frmTimeScale = new Reports_TimeScale(this);
            frmTimeScale.ShowDialog();

            if (frmTimeScale.result == DialogResult.OK)
            {
                // The zoom flag is cleared and the crosshair saved before TimeScaleClick because
                // the user-input window is centred on curCrossHairPos. ResetCrossHairDate then
                // rebuilds the tool at that same date.
                zoomed = false;
                SaveCrossHairPosition();
                TimeScaleClick();
                ResetCrossHairDate();

                //Synchronize the scroll bars
                if (UIManager.SynchronizedScroll)
                {
                    Thread syncThread = new Thread(UpdateScrollThreadStart);
                    syncThread.Start();
                }
            }
        }

        //Performs tasks after time scale is applied
        private void TimeScaleClick()
        {
            // At most one branch runs, checked in the order XAutoScale, XUserScale, XUserInput;
            // with none of them set, the method does nothing.
            if (XAutoScale)
            {
                DateTime fromDateTime = new DateTime();
                DateTime toDateTime = new DateTime();

                if (Renritia.Document.CData.DateFilter.DateFilterType != Renritia.Document.Enumerations.DateFilterType.AllDate)
                {
                    fromDateTime = Renritia.Document.CData.DateFilter.FromDate;
                    toDateTime = Renritia.Document.CData.DateFilter.ToDate;
                }
                else
                {
                    fromDateTime = Renritia.Document.CData.StartDate;
                    toDateTime = Renritia.Document.CData.EndDate;
                }

                //plotting all the events
                ClearEvents();
                ClearBreaks();
                PlotEvents();

                //plotting all the breaks
                PlotBreaks();

                PlotMinMaxPoints();

                if (BreaksOn == false)
                {
                    foreach (FastLine brkLine in LineBreakObj)
                    {
                        brkLine.Visible = false;
                    }
                }
                // The DateTime overload applies filter dates directly, or otherwise rounds to
                // whole hours as auto-scale does.
                SetXMinMax(fromDateTime, toDateTime);
                tChart1.Refresh();

                // dtMinimum and dtMax record the applied window for the scroll bar update that
                // follows.
                dtMinimum = fromDateTime.ToOADate();
                dtMax = maxDateTime.ToOADate();

                UpdateScrollBarNoScroll();

                SetYAxisMinMax();
                ResetCrossHairPosition();
            } 
            else if (XUserScale)
            {
                DateTime fromDateTime = new DateTime();
                if (Renritia.Document.CData.DateFilter.DateFilterType == Renritia.Document.Enumerations.DateFilterType.AllDate)
                    fromDateTime = Renritia.Document.CData.StartDate;
                else
                    fromDateTime = Renritia.Document.CData.DateFilter.FromDate;

                DateTime toDateTime = fromDateTime;

                // Each preset fixes the window length in hours (12, 24, 168, 720 or 1080) and sets
                // maxNoOfScrollWin; seven days per window, for example, gives 1/7. Any other value
                // leaves fromDateTime and toDateTime both at the range start.
                switch (timeScale)
                {
                    case Document.Enumerations.TimeScaleUserScale.Twelve_HrsPerWin:
                        maxNoOfScrollWin = 1;
                        AdjustTimeScale(out fromDateTime, out toDateTime, 12);
                        break;
                    case Document.Enumerations.TimeScaleUserScale.TwentyFour_HrsPerWin:
                        maxNoOfScrollWin = 1;
                        AdjustTimeScale(out fromDateTime, out toDateTime, 24);
                        break;
                    case Document.Enumerations.TimeScaleUserScale.Seven_DaysPerWin:
                        maxNoOfScrollWin = 1f / 7;
                        AdjustTimeScale(out fromDateTime, out toDateTime, 7 * 24);
                        break;
                    case Document.Enumerations.TimeScaleUserScale.Thirty_DaysPerWin:
                        maxNoOfScrollWin = 1f / 30;
                        AdjustTimeScale(out fromDateTime, out toDateTime, 30 * 24);
                        break;
                    case Document.Enumerations.TimeScaleUserScale.FortyFive_DaysPerWin:
                        maxNoOfScrollWin = 1f / 45;
                        AdjustTimeScale(out fromDateTime, out toDateTime, 45 * 24);
                        break;
                    default:
                        break;
                }
                //setting x axes min and max
                SetXMinMax(fromDateTime, toDateTime);
                tChart1.Refresh();

                // NoScrollSet is cleared and the window stored before UpdateScrollForTimeScale
                // sizes the scroll bar from maxNoOfScrollWin.
                NoScrollSet = false;
                dtMinimum = fromDateTime.ToOADate();
                dtMax = toDateTime.ToOADate();
                SetYAxisMinMax();
                UpdateScrollForTimeScale(maxNoOfScrollWin);
            }
            else if (XUserInput)
            {
                DateTime fromDateTime = new DateTime();
                if (Renritia.Document.CData.DateFilter.DateFilterType == Renritia.Document.Enumerations.DateFilterType.AllDate)
                    fromDateTime = Renritia.Document.CData.StartDate;
                else
                    fromDateTime = Renritia.Document.CData.DateFilter.FromDate;

                DateTime toDateTime;

                // userInputValue is a number of hours parsed with the application's culture.
                // maxNoOfScrollWin is 24 divided by it, so 6 hours gives 4 and 48 hours gives 0.5.
                // Zero yields positive infinity, since this is float division.
                float inputVal = float.Parse(userInputValue, Renritia.Common.Utilities.culture);
                maxNoOfScrollWin = 24 / inputVal;

                AdjustTimeScale(out fromDateTime, out toDateTime, inputVal);
                // Unlike the presets, this path uses the double overload. The window from
                // AdjustTimeScale is applied without further rounding or padding, and the bottom
                // axis gets 8 minor ticks.
                SetXMinMax(fromDateTime.ToOADate(), toDateTime.ToOADate());

                tChart1.Chart.Axes.Bottom.MinorTickCount = 8;
                tChart1.Refresh();
                dtMinimum = fromDateTime.ToOADate();
                dtMax = toDateTime.ToOADate();
                NoScrollSet = false;
                UpdateScrollForTimeScale(maxNoOfScrollWin);
            }
        }

        //Increments Date when scroll bar is pressed
        private void SmallIncrement(out DateTime date, out DateTime newEndDate)
        {
            // Moves the visible window later by a step chosen from its current width, without
            // passing the data end or filter end. A 20-hour window steps 1 hour, a 3-day window 2
            // hours, a 10-day window 1 day and a 40-day window 3 days.
            double minX, maxX, limitX;
            if (Renritia.Document.CData.DateFilter.DateFilterType == Renritia.Document.Enumerations.DateFilterType.AllDate)
                limitX = Renritia.Document.CData.EndDate.ToOADate();
            else
                limitX = Renritia.Document.CData.DateFilter.ToDate.ToOADate();
            double diff = tChart1.Axes.Bottom.Maximum - tChart1.Axes.Bottom.Minimum;
            double adjustment;
            if (diff < 1) // 24 hours
            {
                adjustment = 0.041666666666666664; // 1 hour by Ole Automation Date
            }
            else if (diff < 7)
            {
                adjustment = 0.08333333333333333; // 2 hour by Ole Automation Date
            }
            else if (diff < 35)
            {
                adjustment = 1.0; // 1 day by Ole Automation Date
            }
            else
            {
                adjustment = 3.0; // 3 days by Ole Automation Date
            }
            minX = tChart1.Axes.Bottom.Minimum + adjustment;
            maxX = tChart1.Axes.Bottom.Maximum + adjustment;

            // An overshoot pulls both bounds back by the excess and keeps the width. With limit
            // 100.0 and a shifted window of 99.5 to 100.2, the result is 99.3 to 100.0.
            if (maxX >= limitX)
            {
                double lag = maxX - limitX;
                minX = minX - lag;
                maxX = maxX - lag;
            }
            date = DateTime.FromOADate(minX);
            newEndDate = DateTime.FromOADate(maxX);
        }
        //decrements the date
        private void SmallDecrement(out DateTime date, out DateTime newEndDate)
        {
            // Mirror of SmallIncrement: the same step sizes, moving earlier and bounded by the
            // data start or filter start.
            double minX, maxX, limitX;
            if (Renritia.Document.CData.DateFilter.DateFilterType == Renritia.Document.Enumerations.DateFilterType.AllDate)
                limitX = Renritia.Document.CData.StartDate.ToOADate();
            else
                limitX = Renritia.Document.CData.DateFilter.FromDate.ToOADate();
            double diff = tChart1.Axes.Bottom.Maximum - tChart1.Axes.Bottom.Minimum;
            double adjustment;
            if (diff < 1) // 24 hours
            {
                adjustment = 0.041666666666666664; // 1 hour by Ole Automation Date
            }
            else if (diff < 7)
            {
                adjustment = 0.08333333333333333; // 2 hour by Ole Automation Date
            }
            else if (diff < 35)
            {
                adjustment = 1.0; // 1 day by Ole Automation Date
            }
            else
            {
                adjustment = 3.0; // 3 days by Ole Automation Date
            }
            minX = tChart1.Axes.Bottom.Minimum - adjustment;
            maxX = tChart1.Axes.Bottom.Maximum - adjustment;

            // An undershoot shifts both bounds forward by the gap, so the window starts exactly at
            // the limit with its width unchanged.
            if (minX < limitX)
            {
                double lag = limitX - minX;
                minX = minX + lag;
                maxX = maxX + lag;
            }

            date = DateTime.FromOADate(minX);
            newEndDate = DateTime.FromOADate(maxX);
        }

        //Adjusts the date and sets the scroll bar value
        private void AdjustTimeScale(out DateTime date, out DateTime newEndDate, float userInputHours, int scrollValue)
        {
            // Positions a window of the current axis width along the data range from a scroll bar
            // value, snaps it to whole hours, and applies it through SetXMinMax(double).
            double minX, maxX;
            if (Renritia.Document.CData.DateFilter.DateFilterType == Renritia.Document.Enumerations.DateFilterType.AllDate)
            {
                minX = Renritia.Document.CData.StartDate.ToOADate();
                maxX = Renritia.Document.CData.EndDate.ToOADate();
            }
            else
            {
                minX = Renritia.Document.CData.DateFilter.FromDate.ToOADate();
                maxX = Renritia.Document.CData.DateFilter.ToDate.ToOADate();
            }
            
            double diff = tChart1.Axes.Bottom.Maximum - tChart1.Axes.Bottom.Minimum;
            double adjustment, endX;
            // The scroll bar minimum anchors the window at the range start and the maximum anchors
            // its end at the range end. Other values step in whole window widths: range start
            // 45000.0, width 0.5 and value 3 give 45001.5 to 45002.0.
            if (scrollValue == hScrollBar.Minimum) //setting start date as starttime
            {
                adjustment = minX;
                endX = adjustment + diff;
                date = DateTime.FromOADate(adjustment);
                newEndDate = DateTime.FromOADate(endX);
            }
            else if (scrollValue == hScrollBar.Maximum) // setting end date as endtime
            {
                endX = maxX;
                adjustment = endX - diff;
                date = DateTime.FromOADate(adjustment);
                newEndDate = DateTime.FromOADate(endX);
            }
            else
            {
                adjustment = minX + scrollValue * diff;
                endX = adjustment + diff;
                date = DateTime.FromOADate(adjustment);
                newEndDate = DateTime.FromOADate(endX);
            }


            //Creating a integrated time scale function
            if (hScrollBar.Minimum != hScrollBar.Maximum)
            {
                if (date.Minute < 30)
                {
                    date = new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0);
                    DateTime _endDate = DateTime.FromOADate(maxX);
                    _endDate = new DateTime(_endDate.Year, _endDate.Month, _endDate.Day, _endDate.Hour, 0, 0);
                    DateTime _newEndDate = new DateTime(newEndDate.Year, newEndDate.Month, newEndDate.Day, newEndDate.Hour, 0, 0);
                    if (_newEndDate != _endDate)
                    {
                       
                        newEndDate = _newEndDate;
                    }
                    else
                    {
                        date = date.AddHours(1);
                        newEndDate = _newEndDate.AddHours(1);
                    }
                }
                else
                {
                    // A start at or after the half hour is rounded up unless it lies in the data
                    // start's hour. With data start 08:15, start 10:40 and end 22:40 become 11:00
                    // and 23:00, while a start of 08:40 is floored to 08:00 and its end is floored
                    // too.
                    DateTime _origTime = DateTime.FromOADate(minX);
                    _origTime = new DateTime(_origTime.Year, _origTime.Month, _origTime.Day, _origTime.Hour, 0, 0);
                    DateTime _date = new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0);
                    newEndDate = new DateTime(newEndDate.Year, newEndDate.Month, newEndDate.Day, newEndDate.Hour, 0, 0);
                    if (_origTime != _date)
                    {
                        date = _date.AddHours(1);
                        newEndDate = newEndDate.AddHours(1);
                    }
                    else
                    {
                        date = _date;
                    }

                }
            }

            // Of the three overloads, only this one applies the window to the axis itself.
            SetXMinMax(date.ToOADate(), newEndDate.ToOADate());
        }

        //Adjusts the date and sets the scroll bar value for user input
        private void AdjustTimeScale(out DateTime date, out DateTime newEndDate, float userInputHours)
        {
            // Centres a window of userInputHours on curCrossHairPos, clamped to the document range
            // or filter range. date begins at the range start and moves only when the centred
            // start lies inside the range.
            DateTime minX, maxX;
            if (Renritia.Document.CData.DateFilter.DateFilterType == Renritia.Document.Enumerations.DateFilterType.AllDate)
            {
                minX = Renritia.Document.CData.StartDate;
                date = Renritia.Document.CData.StartDate;
                maxX = Renritia.Document.CData.EndDate;
            }
            else
            {
                date = Renritia.Document.CData.DateFilter.FromDate;
                minX = Renritia.Document.CData.DateFilter.FromDate;
                maxX = Renritia.Document.CData.DateFilter.ToDate;
            }

            DateTime centerDateTime = curCrossHairPos;
            TimeSpan adjTime = TimeSpan.FromSeconds(0);
            var result = userInputHours / 2F;

            // When the centred start would fall before the range start, the start stays put and
            // adjTime carries the shortfall to the end. With a range from 00:00 Monday, centre
            // 02:00 Monday and 12 hours, half is 6, adjTime is 4 h and the end is 12:00, keeping
            // the width.
            if (centerDateTime.AddHours(-result) > date)
            {
                date = centerDateTime.AddHours(-result);
            }
            else
            {
                adjTime = TimeSpan.FromHours(userInputHours / 2F) - (centerDateTime - date);
            }

            if (centerDateTime.AddHours(result).Add(adjTime) < maxX)
            {
                newEndDate = centerDateTime.AddHours(result).Add(adjTime);
            }
            else
            {
                // When the end would reach the range end, it is set to that end and the start
                // moves earlier by the excess, but not before the range start. With range end
                // 20:00, centre 18:00 and 12 hours, adjTime is 4 h and the start moves from 12:00
                // to 08:00.
                newEndDate = maxX;
                adjTime = TimeSpan.FromHours(userInputHours / 2F) - (newEndDate - centerDateTime);
                if (date.Add(-adjTime) < minX)
                {
                    date = minX;
                }
                else
                {
                    date = date.Add(-adjTime);
                }

            }

            //Creating a integrated time scale function
            if (hScrollBar.Minimum != hScrollBar.Maximum)
            {
                // Same whole-hour snapping as the scroll-value overload, using this range's start
                // and end. The caller applies the result, because this overload does not touch the
                // axis.
                if (date.Minute < 30)
                {
                    date = new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0);
                    DateTime _endDate = maxX;
                    _endDate = new DateTime(_endDate.Year, _endDate.Month, _endDate.Day, _endDate.Hour, 0, 0);
                    DateTime _newEndDate = new DateTime(newEndDate.Year, newEndDate.Month, newEndDate.Day, newEndDate.Hour, 0, 0);
                    if (_newEndDate != _endDate)
                    {
                        newEndDate = _newEndDate;
                    }
                    else
                    {
                        date = date.AddHours(1);
                        newEndDate = _newEndDate.AddHours(1);
                    }
                }
                else
                {
                    DateTime _origTime = minX;
                    _origTime = new DateTime(_origTime.Year, _origTime.Month, _origTime.Day, _origTime.Hour, 0, 0);
                    DateTime _date = new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0);
                    newEndDate = new DateTime(newEndDate.Year, newEndDate.Month, newEndDate.Day, newEndDate.Hour, 0, 0);
                    if (_origTime != _date)
                    {
                        date = _date.AddHours(1);
                        newEndDate = newEndDate.AddHours(1);
                    }
                    else
                    {
                        date = _date;
                    }

                }
            }
        }

        //Adjusts the date and sets the scroll bar value for user input
        private void AdjustTimeScale(out DateTime date, out DateTime newEndDate, float userInputHours, DateTime syncDate)
        {
            // Same centring as the previous overload, but around syncDate with its seconds
            // dropped. The start-side shortfall is measured from minX, which equals the initial
            // date.
            DateTime minX, maxX;
            if (Renritia.Document.CData.DateFilter.DateFilterType == Renritia.Document.Enumerations.DateFilterType.AllDate)
            {
                minX = Renritia.Document.CData.StartDate;
                date = Renritia.Document.CData.StartDate;
                maxX = Renritia.Document.CData.EndDate;
            }
            else
            {
                date = Renritia.Document.CData.DateFilter.FromDate;
                minX = Renritia.Document.CData.DateFilter.FromDate;
                maxX = Renritia.Document.CData.DateFilter.ToDate;
            }

            DateTime centerDateTime = syncDate;
            centerDateTime = new DateTime(centerDateTime.Year, centerDateTime.Month, centerDateTime.Day, centerDateTime.Hour, centerDateTime.Minute, 0); ;
            TimeSpan adjTime = TimeSpan.FromSeconds(0);
            var result = userInputHours / 2F;

            if (centerDateTime.AddHours(-result) > date)
            {
                date = centerDateTime.AddHours(-result);
            }
            else
            {
                adjTime = TimeSpan.FromHours(userInputHours / 2F) - (centerDateTime - (minX));
            }

            if (centerDateTime.AddHours(result).Add(adjTime) < maxX)
            {
                // A centred end that does not lie after the range start is replaced by the date
                // filter's ToDate.
                if (centerDateTime.AddHours(result).Add(adjTime) > minX)
                {
                    newEndDate = centerDateTime.AddHours(result).Add(adjTime);
                }
                else
                {
                    newEndDate = Renritia.Document.CData.DateFilter.ToDate;
                }
            }
            else
            {
                newEndDate = maxX;
                adjTime = TimeSpan.FromHours(userInputHours / 2F) - (newEndDate - centerDateTime);
                if (date.Add(-adjTime) < minX)
                {
                    date = minX;
                }
                else
                {
                    date = date.Add(-adjTime);
                }

            }

            //Creating a integrated time scale function
            if (hScrollBar.Minimum != hScrollBar.Maximum)
            {
                // Snapping matches the other overloads, and applying the window is again left to
                // the caller.
                if (date.Minute < 30)
                {
                    date = new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0);
                    DateTime _endDate = maxX;
                    _endDate = new DateTime(_endDate.Year, _endDate.Month, _endDate.Day, _endDate.Hour, 0, 0);
                    DateTime _newEndDate = new DateTime(newEndDate.Year, newEndDate.Month, newEndDate.Day, newEndDate.Hour, 0, 0);
                    if (_newEndDate != _endDate)
                    {
                        newEndDate = _newEndDate;
                    }
                    else
                    {
                        date = date.AddHours(1);
                        newEndDate = _newEndDate.AddHours(1);
                    }
                }
                else
                {
                    DateTime _origTime = minX;
                    _origTime = new DateTime(_origTime.Year, _origTime.Month, _origTime.Day, _origTime.Hour, 0, 0);
                    DateTime _date = new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0);
                    newEndDate = new DateTime(newEndDate.Year, newEndDate.Month, newEndDate.Day, newEndDate.Hour, 0, 0);
                    if (_origTime != _date)
                    {
                        date = _date.AddHours(1);
                        newEndDate = newEndDate.AddHours(1);
                    }
                    else
                    {
                        date = _date;
                    }

                }
            }
        }

        /// <summary>
        /// Sets the Y Axis min max and visibility, Y labels visibility, Scale  
        /// </summary>
        private void SetYAxisMinMax()
        {
            // When called from another thread, the method re-invokes itself synchronously on the
            // chart's thread and then returns.
            if (tChart1.InvokeRequired)
            {
                tChart1.Invoke(new UpdateUIHandler(SetYAxisMinMax));
                return;
            }

            // With a user Y scale the axes keep the user's values; only the chart is redrawn and
            // the crosshair restored if it had been saved.
            if (YUserScale)
            {
                tChart1.Refresh();

                ResetCrossHairPosition();

                return;
            }

            bool hasLinePlots = false;

            DateTime fromDateTime, toDateTime;
            fromDateTime = new DateTime();
            toDateTime = new DateTime();


            //fetching x axes values
            if (Renritia.Document.CData.DateFilter.DateFilterType == Renritia.Document.Enumerations.DateFilterType.AllDate)
            {
                fromDateTime = Renritia.Document.CData.StartDate.AddMinutes(-5);
                // AddMinutes throws ArgumentOutOfRangeException past DateTime.MaxValue, and the
                // catch then keeps the unpadded end date.
                try
                {
                    toDateTime = Renritia.Document.CData.EndDate.AddMinutes(5);
                }
                catch (Exception ex)
                {
                    toDateTime = Renritia.Document.CData.EndDate;
                }
            }
            else
            {
                DateTime fromDate = Renritia.Document.CData.DateFilter.FromDate;
                fromDateTime = new DateTime(fromDate.Year, fromDate.Month, fromDate.Day, fromDate.Hour, fromDate.Minute, 0);
                toDateTime = Renritia.Document.CData.DateFilter.ToDate;
            }

            // The sensor and set-point queries below use the range currently shown on the bottom
            // axis.
            fromDateTime = DateTime.FromOADate(tChart1.Axes.Bottom.Minimum);
            toDateTime = DateTime.FromOADate(tChart1.Axes.Bottom.Maximum);

            //getting sensor values             
            if (strQuery != "")
            {
                // strQuery holds comma-separated sensor names. An empty query means no sensor
                // lines and leaves hasLinePlots false.
                hasLinePlots = true;
                string pString = "";
                string pSecondString = "";
                if (graphType == Renritia.Document.Enumerations.GraphType.Pressure)
                {
                    // On the pressure graph, names containing "Pressure" or "Engine RPM" go to the
                    // right axis and all others to the left, so "Temp 1,Engine RPM" splits into
                    // "Temp 1" left and "Engine RPM" right. Empty entries are dropped.
                    string[] strSensorSetline = strQuery.Split(new char[] { ',' },StringSplitOptions.RemoveEmptyEntries);

                    ArrayList leftSideSensor=new ArrayList();
                    ArrayList rightSideSensor = new ArrayList();

                    for (int sensorIndex = 0; sensorIndex < strSensorSetline.Length; sensorIndex++)
                    {
                        if (strSensorSetline[sensorIndex].Contains("Pressure")||strSensorSetline[sensorIndex].Contains("Engine RPM"))
                        {   
                            rightSideSensor.Add(strSensorSetline[sensorIndex]);                            
                        }
                        else
                        {
                            leftSideSensor.Add(strSensorSetline[sensorIndex]);
                        }
                    }

                    if (leftSideSensor.Count > 0)
                    {   
                        pString = String.Join(",", leftSideSensor.ToArray());
                    }
                    if (rightSideSensor.Count > 0)
                    {   
                        pSecondString = String.Join(",", rightSideSensor.ToArray()); 
                    }
                    // The last argument true fills the minimum and false the maximum over the
                    // visible range, after leading and trailing commas are trimmed. A side with no
                    // sensors is still queried, with an empty string.
                    minYVal = Renritia.Document.CData.GetValueOfSensor(fromDateTime, toDateTime, pString.Trim(new char[] { ',' }), true);
                    maxYVal = Renritia.Document.CData.GetValueOfSensor(fromDateTime, toDateTime, pString.Trim(new char[] { ',' }), false);

                    rightMinYVal = Renritia.Document.CData.GetValueOfSensor(fromDateTime, toDateTime, pSecondString.Trim(new char[] { ',' }), true);
                    rightMaxYVal = Renritia.Document.CData.GetValueOfSensor(fromDateTime, toDateTime, pSecondString.Trim(new char[] { ',' }), false);
                }
                else
                {
                    minYVal = Renritia.Document.CData.GetValueOfSensor(fromDateTime, toDateTime, strQuery.Trim(new char[] { ',' }), true);
                    maxYVal = Renritia.Document.CData.GetValueOfSensor(fromDateTime, toDateTime, strQuery.Trim(new char[] { ',' }), false);

                }
                // minYVal and maxYVal are passed by reference and may be changed by
                // GetMaxSensorValue.
                GetMaxSensorValue(fromDateTime, ref minYVal, ref maxYVal);
            }

            //getting set point values
            if ((graphType == Renritia.Document.Enumerations.GraphType.Temperature) || (graphType == Renritia.Document.Enumerations.GraphType.Pressure))
            {
                bool checkTempRowMin = false;
                bool checkTempRowMax = false;

                // Set points count only on temperature and pressure graphs. The two flags record
                // which bound came from a set point, for the unit conversion below.
                double setPointMinYVal = Renritia.Document.CData.GetValueOfSetpoint(fromDateTime, toDateTime, true);
                double setPointMaxYVal = Renritia.Document.CData.GetValueOfSetpoint(fromDateTime, toDateTime, false);
                
                GetMaxSetPointValue(fromDateTime, ref setPointMinYVal, ref setPointMaxYVal);

                if (hasLinePlots == false)
                {
                    // With no sensor lines the set points alone define the range, and equal values
                    // are spread by scaleTolerance each way: both 20 with a tolerance of 5 become
                    // 15 to 25.
                    if (setPointMinYVal == setPointMaxYVal)
                    {
                        setPointMinYVal -= scaleTolerance;
                        setPointMaxYVal += scaleTolerance;
                    }
                    minYVal = setPointMinYVal;
                    maxYVal = setPointMaxYVal;
                    hasLinePlots = true;

                    checkTempRowMin = true;
                    checkTempRowMax = true;
                }
                else
                {
                    // Otherwise the set points only widen the sensor range and never narrow it.
                    if (setPointMinYVal < minYVal)
                    {
                        checkTempRowMin = true;
                        minYVal = setPointMinYVal;
                    }
                    if (setPointMaxYVal > maxYVal)
                    {
                        checkTempRowMax = true;
                        maxYVal = setPointMaxYVal;
                    }                   
                }

                //conversion to the set units
                if (Renritia.Common.Members.TemperatureUnit == Renritia.Common.Enumerations.Temperature.FAHRENHEIT)
                {
                    // Bounds that came from set points are converted to Fahrenheit here, and on
                    // the temperature graph those of the sensor lines too (all in °C).
                    if (checkTempRowMax == true || graphType == Renritia.Document.Enumerations.GraphType.Temperature)
                    {
                        maxYVal = Renritia.Document.CData.ConvertTemperature(maxYVal);
                    }
                    if (checkTempRowMin == true || graphType == Renritia.Document.Enumerations.GraphType.Temperature)
                    {
                        minYVal = Renritia.Document.CData.ConvertTemperature(minYVal);
                    }
                }
            }
            if (graphType == Renritia.Document.Enumerations.GraphType.Pressure) //conversion to the set pressure unit
            {
                // Only the left-axis bounds are converted here, from PSIG to the chosen pressure
                // unit.
                if (hasLinePlots == true)
                {
                    if (Renritia.Common.Members.PressureUnit != Renritia.Common.Enumerations.Pressure.PSIG)
                    {
                        minYVal = Renritia.Document.CData.ConvertPressure(minYVal);
                        maxYVal = Renritia.Document.CData.ConvertPressure(maxYVal);
                    }
                }
            }

            if (!hasLinePlots) //no data or set units. so show default scale from -25 to 25
            {
                minYVal = -25;
                maxYVal = 25;
            }

            // Spreads above 1000 get a fixed padding of 100 on each side, and smaller ones get
            // scaleTolerance.
            if (MaxYVal - MinYVal > 1000)
            {
                tChart1.Chart.Axes.Left.SetMinMax(minYVal - 100, maxYVal + 100);
            }
            else
            {
                tChart1.Chart.Axes.Left.SetMinMax(minYVal - scaleTolerance, maxYVal + scaleTolerance);
            }

            if (graphType == Renritia.Document.Enumerations.GraphType.Pressure)
            {
                // On the pressure graph the right axis is padded by scaleTolerance only.
                tChart1.Chart.Axes.Right.SetMinMax(rightMinYVal - scaleTolerance, rightMaxYVal + scaleTolerance);
            }
            tChart1.Refresh();
        }
        #endregion

        #region MouseDown and MouseUp Events
        /// <summary>
        /// Double-click handler. It converts the click's pixel X to an axis value with
        /// CalcPosPoint, lets GetDateRange derive a date range around it, and passes that range and
        /// the clicked time to the main form's event info. Any exception is logged through
        /// LogExceptions and not rethrown.
        /// </summary>
        private void point_DblClick(object sender, MouseEventArgs e)
        {
            try
            {
                DateTime fromDateTime = new DateTime();
                DateTime toDateTime = new DateTime();

                //Converting Ole automation date and time to .net date and time
                double valuePoint = tChart1.Chart.Axes.Bottom.CalcPosPoint(e.X);
                DateTime currentTimeofChart = DateTime.FromOADate(valuePoint);

                GetDateRange(valuePoint, out fromDateTime, out toDateTime);

                mainform.UpdateEventInfo(fromDateTime, toDateTime, currentTimeofChart);
                // Cleared only after UpdateEventInfo returns; a failure skips it.
                EventInfoShowBlank = false;
            }
            catch (Exception exx)
            {
                Renritia.Common.ZenithExceptionHandler.LogExceptions(exx);
            }
        }
        #endregion

    }
}
