/*
 * Builds the report graph on a TeeChart chart. Sensor readings and setpoints become FastLine
 * series, breaks become yellow vertical lines, and two invisible horizontal lines hold the left
 * axis range. LoadSensors and LoadSetpoints step through the enabled items from SensorFilter and
 * SetPointFilter and fill a new series for each one; failed series are removed so LineObj and
 * LineSPObj stay aligned with the noOfSensors and noOfSetpoints counters. While plotting, the code
 * widens the shared minYVal/maxYVal and minDateTime/maxDateTime fields, which PlotLines,
 * PlotBreaks and PlotMinMaxPoints read or overwrite later, and the field val is shared by the
 * increment, next-point and break-margin calculations. Sensor, break and time-label points are all
 * moved to second 30 of their minute so they share x positions. After every paint, the AfterDraw
 * handler re-plots events when needed and draws the cursor readouts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Export;
using Steema.TeeChart.Printing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Renritia.Common;
using static Renritia.Common.Enumerations;
using Renritia.Common.Resources;
using Renritia.Document;
using static Renritia.Document.Enumerations;

namespace Renritia.UI
{
    public partial class Reports_GraphView : BaseForm
    {
        #region System events

        /// <summary>
        /// Turns a grid setting into a number of bottom-axis divisions, based on its remainder mod
        /// 12. A remainder of 1 gives 6, 2 and 4 give 8, 3 and 6 give 12, 5 gives 10, and 7 to 11
        /// return the whole input rather than the remainder. Example: 14 has remainder 2 and yields
        /// 8, while 19 has remainder 7 and yields 19. A remainder of 0 falls through to 12, and so
        /// does any negative input, because C# remainders keep the sign. CalculateIcrement divides
        /// the axis span by this result.
        /// </summary>
        private int GetDivisionOfGrid(int userinput)
        {
            switch (userinput % 12)
            {
                case 1:
                    {
                        return 6;
                    }
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                    {
                        return userinput;
                    }
                case 4:
                case 2:
                    {
                        return 8;
                    }
                case 6:
                case 3:
                    {
                        return 12;
                    }
                case 5:
                    {
                        return 10;
                    }
            }
            return 12;
        }

        /// <summary>
        /// Runs after every chart paint. Events are re-plotted once per layout. The flag is set
        /// before Refresh, so the repaint that Refresh triggers skips this block and does not loop.
        /// </summary>
        private void tChart1_AfterDraw(object sender, Graphics3D g)
        {
            if (!EventsPlotted && EventsOn)
            {
                ClearEvents();
                PlotEvents();
                EventsPlotted = true;
                tChart1.Refresh();
            }

            // Cursor overlays are drawn only after the form has finished loading.
            if (!_isLoaded)
            {
                return;
            }
            // Any error while drawing overlays is caught and ignored, so the chart paint itself
            // still completes.
            try
            {
                if (cursorTool2 != null && cursorTool2.Active)
                {
                    // subl is the pixel x of the cursor's data position xval on the bottom axis.
                    // Both the value markers and the date text are placed relative to it.
                    var subl = tChart1.Axes.Bottom.CalcXPosValue(xval);

                    g.Brush.Visible = true;
                    g.Brush.Solid = true;
                    if (tsbShowValues.Checked)
                    {
                        for (int i = 0; i < tChart1.Series.Count; i++)
                        {
                            // Only active FastLine series shown in the legend get a readout. This
                            // leaves out the transparent range lines and the yellow break lines,
                            // which have ShowInLegend off.
                            if (tChart1.Series[i].Active && tChart1.Series[i].ShowInLegend && tChart1.Series[i] is FastLine)
                            {
                                var val = this.InterpolateLineSeries(tChart1.Series[i] as FastLine, xval);
                                // double.MinValue from the interpolation is treated as "no value
                                // here", and that series is skipped.
                                if (val != double.MinValue)
                                {
                                    int yPos = tChart1.Series[i].GetVertAxis.CalcYPosValue(val);

                                    // A marker is drawn only when it sits more than 5 pixels
                                    // inside the top and bottom of the cursor's vertical axis
                                    // area. This keeps the 8-pixel dot and its label inside the
                                    // plot. The bounds come from the cursor's axis, not the
                                    // series' own axis.
                                    if ((yPos + 5) < cursorTool2.GetVertAxis.AxisRect().Bottom && (yPos - 5) > cursorTool2.GetVertAxis.AxisRect().Top)
                                    {
                                        g.Brush.Color = tChart1.Series[i].Color;
                                        // Draws an 8x8 dot centred on (subl, yPos). The label
                                        // starts 4 px to the right and 15 px above, and shows the
                                        // title and the value to one decimal, e.g. "CSP: 12.3".
                                        g.Ellipse(new Rectangle(subl - 4, yPos - 4, 8, 8));

                                        string ss = tChart1.Series[i].Title + ": " + val.ToString("0.0");
                                        ChartFont ff = new ChartFont();
                                        ff.Color = tChart1.Series[i].Color;
                                        g.TextOut(ff, subl + 4, yPos - 15, ss);
                                    }
                                }
                            }
                        }
                    }
                    // The date text from the toolbar box is drawn 50 px left of the cursor and 12
                    // px above the top of the axis area.
                    if (!string.IsNullOrEmpty(tstbDateCursor.Text))
                    {
                        ChartFont f = new ChartFont();
                        f.Color = Color.Blue;
                        g.TextOut(f, subl - 50, cursorTool2.GetVertAxis.AxisRect().Top - 12, tstbDateCursor.Text);
                    }
                }
                else
                {
                    g.Brush.Visible = false;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// A resize makes the plotted event positions stale. Clearing the flag makes the next
        /// AfterDraw clear and re-plot them.
        /// </summary>
        private void tChart1_Resize(object sender, EventArgs e)
        {
            EventsPlotted = false;
        }

        /// <summary>
        /// Returns how much 16 pixels downward from the reference value val is worth in left-axis
        /// units. On the first call val is set 2% below the axis top; for example, an axis of
        /// -30..30 gives 30 - 60*0.02 = 28.8. Screen y grows downward, so on a normal axis adding
        /// 16 pixels and converting back gives a smaller value, and val minus it is positive.
        /// CalculateIcrement also writes val, so the result depends on which method ran last.
        /// </summary>
        private double CalculateNextPoint()
        {
            if (graphDrawFirstTime)
            {
                double upYVal = tChart1.Chart.Axes.Left.Maximum;
                double dnYVal = tChart1.Chart.Axes.Left.Minimum;
                double SubYVal = upYVal - dnYVal;
                val = upYVal - (SubYVal * 0.02);
                graphDrawFirstTime = false;
            }
            int valPoint = tChart1.Chart.Axes.Left.CalcPosValue(val);
            valPoint += 16;
            double newYVal = tChart1.Chart.Axes.Left.CalcPosPoint(valPoint);
            return val - newYVal;
        }

        /// <summary>
        /// Divides the visible bottom-axis span into equal steps, then stores the step in the
        /// shared field val and returns it. The span is in days, because the axis holds OLE
        /// Automation dates. Minute mode divides by userInput, with 0 replaced by 1; grid mode
        /// divides by GetDivisionOfGrid(userInput). Example: a 0.5 day span with userInput 4 maps
        /// to 8 divisions and returns 0.0625 day, which is 90 minutes.
        /// </summary>
        private double CalculateIcrement(bool isMinutes, double userInput)
        {
            double upTime = tChart1.Chart.Axes.Bottom.Maximum;
            double dnTime = tChart1.Chart.Axes.Bottom.Minimum;
            double SubTime = upTime - dnTime;
            if (isMinutes)
            {
                if (userInput == 0) userInput = 1;
                val = SubTime / userInput;
            }
            else
            {
                int PossibleDiv = GetDivisionOfGrid((int)userInput);
                if (PossibleDiv != 0)
                {
                    val = SubTime / PossibleDiv;
                }
                else
                {
                    val = 0;
                }
            }
            return val;
        }

        /// <summary>
        /// Sets the bottom-axis Increment from the currently visible span, which is read back from
        /// the axis as DateTimes. userInput is the grid setting; it is used unchanged only when the
        /// span is a whole number of hours.
        /// </summary>
        private void CalculateIncrementInZoomCondition(double userInput)
        {
            DateTime myMaxDateTime =
                DateTime.FromOADate(tChart1.Chart.Axes.Bottom.Maximum);
            DateTime myMinDateTime =
                DateTime.FromOADate(tChart1.Chart.Axes.Bottom.Minimum);
            TimeSpan ts = myMaxDateTime - myMinDateTime;
            // Hours and Days both being zero means the span is under one hour.
            if (ts.Hours == 0 && ts.Days == 0)
            {
                if (ts.Minutes < 2)
                {
                    tChart1.Chart.Axes.Bottom.Increment = 1;
                    return;
                }
                // Minute mode splits the span into ts.Minutes steps. The step is stored in val
                // only.
                CalculateIcrement(true, ts.Minutes);
            }
            else
            {
                // A span with leftover minutes is cut to its Hours component, and that hour count
                // replaces userInput. Example: 5 h 20 min becomes 5 h, which gives 10 divisions.
                // CalculateIcrement still divides the real axis span, so the step is 32 minutes.
                if (ts.Minutes != 0)
                {
                    ts = new TimeSpan(ts.Hours, 0, 0);
                    userInput = ts.Hours;
                }
                // Spans over 12 hours get Increment 0. Spans of 12 hours or less get the grid-mode
                // step.
                if (ts > TimeSpan.Parse("12:00:00"))
                {
                    tChart1.Chart.Axes.Bottom.Increment = 0;
                }
                else
                {
                    tChart1.Chart.Axes.Bottom.Increment =
                        CalculateIcrement(false, userInput);
                }
            }
        }

        private void LabelXAxis()
        {
            // Bottom-axis date labels use the format that CData supplies.
            tChart1.Axes.Bottom.Labels.DateTimeFormat = CData.GetDateFormat();
        }

        /// <summary>
        /// Titles the vertical axes to match where LoadSensors puts each series. Single-type graphs
        /// show the type name and unit on the left axis only. AllSensors also titles the right axis
        /// and greys its grid and ticks.
        /// </summary>
        private void LabelYAxis()
        {
            if (graphType != GraphType.AllSensors)
            {
                tChart1.Axes.Left.Title.Text = Get_Graph_Type();

                // Repalnish has no unit (GetUnit returns an empty string), so no bracket is added.
                if (graphType != GraphType.Repalnish)
                {
                    tChart1.Axes.Left.Title.Text += " (" + GetUnit() + ")";
                }
            }
            else if (graphType == GraphType.AllSensors)
            {
                string temperatureunittext = "";
                string pressureunittext = "";
                if (Members.TemperatureUnit == Temperature.FAHRENHEIT)
                {
                    temperatureunittext = "°F";
                }
                else
                {
                    temperatureunittext = "°C";
                }

                tChart1.Axes.Left.Title.Text =
                    string.Format("{0} ({1})  &  Others",
                        ControlResource.Document_Enumeration_Temperature,
                        temperatureunittext);
                // Any pressure setting other than BARS or KPa is labelled psig.
                if (Members.PressureUnit == Common.Enumerations.Pressure.BARS)
                {
                    pressureunittext = "bars";
                }
                else if (Members.PressureUnit == Common.Enumerations.Pressure.KPa)
                {
                    pressureunittext = "Kpa";
                }
                else
                {
                    pressureunittext = "psig";
                }


                // The right-axis title pairs with the acronym list in LoadSensors that sends
                // pressure and RPM series to VerticalAxis.Right.
                tChart1.Axes.Right.Title.Text =
                    string.Format("{0} ({1})  &  RPM",
                        ControlResource.Document_Enumeration_Pressure,
                        pressureunittext);

                tChart1.Axes.Right.Grid.Color = Color.Gray;
                tChart1.Axes.Right.Ticks.Color = Color.Gray;
            }
        }

        /// <summary>
        /// Returns the unit text for a single-type graph, following the user's temperature and
        /// pressure settings. Graph types not listed return an empty string.
        /// </summary>
        private string GetUnit()
        {
            string text = "";
            if (graphType == GraphType.Temperature)
            {
                if (Members.TemperatureUnit == Temperature.FAHRENHEIT)
                {
                    text = "°F";
                }
                else
                {
                    text = "°C";
                }
            }
            else if (graphType == GraphType.Pressure)
            {
                if (Members.PressureUnit == Common.Enumerations.Pressure.BARS)
                {
                    text = "bars";
                }
                else if (Members.PressureUnit == Common.Enumerations.Pressure.KPa)
                {
                    text = "Kpa";
                }
                else
                {
                    text = "psig";
                }
            }
            else if (graphType == GraphType.Voltage)
            {
                text = "volt";
            }
            else if (graphType == GraphType.Current)
            {
                text = "amps";
            }
            else if (graphType == GraphType.Percent)
            {
                text = "%";
            }
            else if (graphType == GraphType.Repalnish)
            {
                text = "";
            }
            return text;
        }

        #endregion

        #region Graph Logic

        /// <summary>
        /// Sets the bottom-axis range from CData's start and end dates, each moved to a multiple of
        /// MAX_DEPTH minutes. It also replaces whatever time extremes PlotSensor collected.
        /// </summary>
        private void PlotMinMaxPoints()
        {
            minDateTime = CData.StartDate;
            maxDateTime = CData.EndDate;

            // For ranges longer than a day, the start first loses its minutes and seconds so it
            // begins on the hour.
            if ((maxDateTime - minDateTime) > (TimeSpan.Parse("23:59:59")))
            {
                minDateTime = new DateTime(minDateTime.Year, minDateTime.Month, minDateTime.Day, minDateTime.Hour, 0, 0);
            }

            // If the minute is at most 5 past a MAX_DEPTH boundary it rounds down; anything more
            // rounds up to the next boundary. Seconds are kept. Example: a remainder of 3
            // subtracts 3 minutes, and a remainder of 7 adds MAX_DEPTH - 7.
            if (minDateTime.Minute % MAX_DEPTH <= 5)
            {
                minDateTime = minDateTime.AddMinutes(-(minDateTime.Minute % MAX_DEPTH));
            }
            else if (minDateTime.Minute % MAX_DEPTH > 5)
            {
                minDateTime = minDateTime.AddMinutes(MAX_DEPTH - (minDateTime.Minute % MAX_DEPTH));
            }
            // The end is rounded the same way. The >= 5 test only ever sees remainders above 5,
            // because a remainder of 5 is taken by the first branch.
            if (maxDateTime.Minute % MAX_DEPTH <= 5)
            {
                maxDateTime = maxDateTime.AddMinutes(-(maxDateTime.Minute % MAX_DEPTH));
            }
            else if (maxDateTime.Minute % MAX_DEPTH >= 5)
            {
                maxDateTime = maxDateTime.AddMinutes(MAX_DEPTH - (maxDateTime.Minute % MAX_DEPTH));
            }

            // The range is passed as OLE Automation dates, the same units
            // CalculateIncrementInZoomCondition reads back from the axis.
            SetXMinMax(minDateTime.ToOADate(), maxDateTime.ToOADate());

            //Setting the Tick Color Red 
            tChart1.Chart.Axes.Bottom.Ticks.Color = Color.Red;
        }

        /// <summary>
        /// Holds the left axis range with two invisible horizontal FastLines at min and max across
        /// CData's full date range. The axis is then set to the same bounds, and the bounds are
        /// stored in minYVal and maxYVal for PlotBreaks. LineObj[0] and LineObj[1] refer to the two
        /// new lines only if LineObj was empty before this call.
        /// </summary>
        private void PlotLines()
        {
            int min = 0;
            int max = 0;
            // Percent graphs use a fixed -10..100 range.
            if (graphType == GraphType.Percent)
            {
                min = -10;
                max = 100;
            }
            else if (noOfSensors + noOfSetpoints == 1)
            {
                max = (int)maxYVal + 30;
                min = (int)minYVal - 30;
            }
            else
            {
                min = -30;
                max = 30;
            }

            var vertiLine1 = new FastLine(tChart1.Chart);
            vertiLine1.Add(CData.StartDate, min);
            vertiLine1.Add(CData.EndDate, min);
            vertiLine1.Visible = true;
            // The line is transparent and hidden from the legend, so it adds data points at min
            // and max without being seen.
            vertiLine1.Color = Color.Transparent;
            vertiLine1.ShowInLegend = false;
            LineObj.Add(vertiLine1);
            tChart1.Series.Add(LineObj[0]);

            var vertiLine2 = new FastLine(tChart1.Chart);
            vertiLine2.Add(CData.StartDate, max);
            vertiLine2.Add(CData.EndDate, max);
            vertiLine2.Visible = true;
            vertiLine2.Color = Color.Transparent;
            vertiLine2.ShowInLegend = false;
            LineObj.Add(vertiLine2);
            tChart1.Series.Add(LineObj[1]);

            maxYVal = max;
            minYVal = min;
            tChart1.Chart.Axes.Left.SetMinMax(minYVal, maxYVal);
        }

        /// <summary>
        /// Fills LineActualTime with one null-valued, transparent point per real date. Each point
        /// is labelled with the matching virtual date in strDisplayDateFormat. DoNotPaint keeps the
        /// points from being drawn, so the series carries only labels at those x positions. dates
        /// and virtualDates are indexed together, so virtualDates needs at least as many entries as
        /// dates.
        /// </summary>
        private void PlotActualDate()
        {
            LineActualTime.Clear();
            // Chooses day-first or month-first order for strGraphDateFormat from the user's date
            // setting.
            if (Members.DateUnit == Date.DDMMYYYY)
            {
                strGraphDateFormat = "dd-MM-yyyy\nHH:mm";
            }
            else
            {
                strGraphDateFormat = "MM-dd-yyyy\nHH:mm";
            }
            List<DateTime> dates;
            List<DateTime> virtualDates;
            CData.GetDates(out dates, out virtualDates);
            for (int i = 0; i < dates.Count; i++)
            {
                DateTime datet = dates[i];
                // Seconds are set to 30, the same adjustment PlotSensor and PlotBreaks make, so
                // each label lines up with data points from the same minute.
                DateTime datet1 = new DateTime(datet.Year, datet.Month, datet.Day, datet.Hour, datet.Minute, 30);
                LineActualTime.Add(datet1, (double?)null, virtualDates[i].ToString(strDisplayDateFormat), Color.Transparent);
            }
            LineActualTime.ShowInLegend = false;
            LineActualTime.TreatNulls = TreatNullsStyle.DoNotPaint;
        }

        /// <summary>
        /// Creates one FastLine per enabled sensor of the current graph type. Returns whether any
        /// enabled sensor was found, even if none had data to plot. PlotSensor writes into
        /// LineObj[noOfSensors], so LineObj must hold only successfully plotted lines: a failed
        /// line is removed, and noOfSensors grows only on success.
        /// </summary>
        private bool LoadSensors()
        {
            sensorsPlotted.Clear();
            sensorFound = false;
            noOfSensors = 0;

            if (graphType == GraphType.AllSensors)
            {
                // For AllSensors, a fresh enumerator over SensorDic is stored in the filter before
                // the loop asks it for sensors.
                SensorFilter.SensorDicEnumerator = SensorFilter.SensorDic.GetEnumerator();
            }

            strSensors strSensor;

            while (SensorFilter.GetNextEnableSensor(graphType, out strSensor))
            {
                sensorFound = true;

                var lineReal = new FastLine(tChart1.Chart);
                LineObj.Add(lineReal);

                // A sensor with nothing plottable is dropped. Its line is cleared, hidden and
                // removed from LineObj, so the next sensor reuses the same index.
                if (!PlotSensor(strSensor.sensorName))
                {
                    LineObj[noOfSensors].ShowInLegend = false;
                    LineObj[noOfSensors].Clear();
                    LineObj.Remove(lineReal);
                    lineReal.Visible = false;
                    lineReal.Clear();
                }
                else
                {
                    
                    LineObj[noOfSensors].Title = strSensor.Acronym;
                    // ESBP's title carries a unit that depends on the pressure setting: InH2O for
                    // PSIG, and kPa for bars or kPa.
                    if (strSensor.Acronym == "ESBP")
                    {
                        if (Members.PressureUnit == Common.Enumerations.Pressure.PSIG)
                        {
                            LineObj[noOfSensors].Title = "ESBP(InH2O)";
                        }
                        else if (Members.PressureUnit == Common.Enumerations.Pressure.BARS ||
                            Members.PressureUnit == Common.Enumerations.Pressure.KPa)
                        {
                            LineObj[noOfSensors].Title = "ESBP(kPa)";
                        }
                    }
                    // Tag holds the sensor name, whereas setpoint lines store the whole setpoint
                    // struct in Tag.
                    LineObj[noOfSensors].Tag = strSensor.sensorName;

                    // A sensor hidden by the filter is neither drawn nor listed. Otherwise it is
                    // listed, and drawn according to its legend check state.
                    if (SensorFilter.GetSensorVisibility(strSensor.sensorName))
                    {
                        LineObj[noOfSensors].Visible = strSensor.bCheckedInLegend;
                        LineObj[noOfSensors].ShowInLegend = true;
                    }
                    else
                    {
                        LineObj[noOfSensors].Visible = false;
                        LineObj[noOfSensors].ShowInLegend = false;
                    }

                    LineObj[noOfSensors].XValues.DateTime = true;
                    LineObj[noOfSensors].Color = strSensor.Color;
                    LineObj[noOfSensors].LinePen.Width = strSensor.LineWidth;
                    LineObj[noOfSensors].LinePen.Style = GetLineStyle(strSensor.LineStyle);

                    // In the AllSensors view, these pressure and RPM acronyms go on the right axis
                    // that LabelYAxis titles. Every other series goes on the left axis.
                    if (graphType == GraphType.AllSensors)
                    {
                        if (strSensor.Acronym == "CSP" ||
                            strSensor.Acronym == "CDP" ||
                            strSensor.Acronym == "EVOP" ||
                            strSensor.Acronym == "MAP" ||
                            strSensor.Acronym == "ECOP" ||
                            strSensor.Acronym == "C2EVOP" ||
                            strSensor.Acronym == "C3EVOP" ||
                            strSensor.Acronym == "ENRPM" ||
                            strSensor.Acronym == "ESBP" ||
                            strSensor.Acronym == "ENMAP" ||
                            strSensor.Acronym == "ENFRP" ||
                            strSensor.Acronym == "ENBP" ||
                            strSensor.Acronym == "VFDCS")
                        {
                            LineObj[noOfSensors].VertAxis =
                                VerticalAxis.Right;
                        }
                        else
                        {
                            LineObj[noOfSensors].VertAxis =
                                VerticalAxis.Left;
                        }
                    }
                    else
                        LineObj[noOfSensors].VertAxis =
                            VerticalAxis.Left;

                    tChart1.Series.Add(LineObj[noOfSensors]);
                    // sensorsPlotted maps each plotted sensor's name to its series.
                    sensorsPlotted.Add(strSensor.sensorName, LineObj[noOfSensors]);
                    noOfSensors++;
                }
            }

            return sensorFound;
        }



        /// <summary>
        /// Adds one sensor's readings to LineObj[noOfSensors] and returns true if at least one
        /// point or break marker was added. Unless EditYScale is set, each point widens
        /// minYVal/maxYVal; minDateTime/maxDateTime are widened either way. sensorAdded and
        /// minMaxDateTimeSet are not reset here, so these extremes build up across every sensor
        /// plotted in one pass. The number of breaks, compared with MAX_BREAK_POINTS, decides which
        /// loop runs.
        /// </summary>
        private bool PlotSensor(string sensorName)
        {
            List<Field> fields;
            double margin = -1;
            bool plotted = false;
            // Breaks are fetched once and kept in breakfields. If the list is empty, it is fetched
            // again on each call.
            if (breakfields.Count == 0)
            {
                CData.GetBreaks(out breakfields);
            }
            // With fewer than MAX_BREAK_POINTS breaks, the data is requested together with its
            // break fields, and each break becomes a gap in the line.
            if (breakfields.Count < MAX_BREAK_POINTS)
            {

                CData.GetSensorDataForGraph(sensorName, out fields, true);
                foreach (Field field in fields)
                {
                    // A break field adds a null point at its minute, which DoNotPaint turns into a
                    // gap. At a break End, if margin is known, a real point is added at the same
                    // time, so the line restarts there at the margin value.
                    if (field.Name != null && field.Name.Contains(BREAK))
                    {
                        DateTime time = DateTime.Parse(field.VirtualDateTime);
                        DateTime time1 = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 30);
                        LineObj[noOfSensors].Add(time1, (double?)null, "", Color.Transparent);
                        plotted = true;
                        if (field.Name.Contains("End") && margin != -1)
                        {
                            LineObj[noOfSensors].Add(time1, margin, "");
                        }
                        continue;
                    }

                    // A field without elements gives no point.
                    if (field.Element.Length == 0)
                    {
                        continue;
                    }
                    
                    FieldElement element = field.Element[0];
                    // A null element plots as 0. For a non-null element, TryParse overwrites value
                    // and sets it to 0 when the text does not parse, so unparsable readings plot
                    // as 0.
                    double value = (element == null) ? 0 : -99;
                    if (element != null)
                    {
                        // Delete out of range value.
                        if (element.Value.Contains(OUT_OF_RANGE))
                            continue;

                        // Readings marked Off are skipped without a gap, so the line joins the
                        // neighbouring points.
                        if (element.Value.Contains("Off"))
                        {
                            continue;
                        }
                        if (double.TryParse(element.Value, NumberStyles.Number, Common.Utilities.culture, out value))
                        {
                            value = Convert.ToDouble(element.Value, Common.Utilities.culture);
                        }
                        // Value is a temperature reading.
                        if (element.Unit.ToLowerInvariant().Contains("°c"))
                        {
                            // Readings stored in °C are converted only when the display unit is
                            // Fahrenheit.
                            if (Members.TemperatureUnit == Temperature.FAHRENHEIT)
                            {
                                value = CData.ConvertTemperature(value);
                            }
                        }
                        else if (element.Name == "EES Backpressure")
                        {
                            // Under PSIG, EES Backpressure is shown in inches of water. KPA or
                            // BARS readings are multiplied by 4.0147 and rounded to one decimal;
                            // for example, 2.5 gives 10.03675 and then 10.0.
                            if (Members.PressureUnit == Common.Enumerations.Pressure.PSIG)
                            {
                                if (element.Unit.ToUpper() == "KPA" || element.Unit.ToUpper() == "BARS")
                                {
                                    value = (float)(value * 4.0147);
                                }
                                value = Math.Round(value, 1);
                            }
                            else if (Members.PressureUnit == Common.Enumerations.Pressure.BARS ||
                                    Members.PressureUnit == Common.Enumerations.Pressure.KPa)
                            {
                                // Under bars or kPa the conversion runs the other way: InH2O
                                // readings are divided by 4.0147. Every reading is then rounded to
                                // one decimal.
                                if (element.Unit == "InH2O")
                                {
                                    value = (float)(value / 4.0147);
                                }
                                value = Math.Round(value, 1);
                            }
                        }
                        else if (element.Unit.ToLowerInvariant().Contains("psig"))
                        {
                            // psig readings go through CData.ConvertPressure whenever the display
                            // unit is not PSIG.
                            if (Members.PressureUnit != Common.Enumerations.Pressure.PSIG)
                            {
                                value = CData.ConvertPressure(value);
                            }
                        }
                    }

                    // margin defaults to the shared val field. Repalnish graphs overwrite it with
                    // the point's own value, so a break End repeats the last reading before the
                    // break.
                    margin = val;
                   
                    DateTime timeStamp = DateTime.Parse(field.VirtualDateTime);
                    DateTime timeStamp1 = new DateTime(timeStamp.Year, timeStamp.Month, timeStamp.Day, timeStamp.Hour, timeStamp.Minute, 30);
                    if (graphType == GraphType.Repalnish)
                    {
                        LineObj[noOfSensors].Add(timeStamp1, value);
                        margin = value;
                    }
                    else
                    {
                        LineObj[noOfSensors].Add(timeStamp1, value, "");
                    }
                    plotted = true;
                    // Unless the user fixed the Y scale, the first point sets both extremes and
                    // later points widen them. min only follows points that have an element, so a
                    // null element's 0 can raise max but never lower min.
                    if (!EditYScale)
                    {
                        if (!sensorAdded || maxYVal < value)
                            maxYVal = value;
                        if (element != null)
                            if (!sensorAdded || minYVal > value)
                                minYVal = value;
                    }
                    sensorAdded = true;

                    // The first point of the pass sets both time extremes, and later points widen
                    // them.
                    if (!minMaxDateTimeSet)
                    {
                        minDateTime = maxDateTime = timeStamp1;
                        minMaxDateTimeSet = true;
                    }
                    else
                    {
                        if (timeStamp1 < minDateTime)
                            minDateTime = timeStamp1;
                        if (timeStamp1 > maxDateTime)
                            maxDateTime = timeStamp1;
                    }
                }
            }
            else
            {
                // With MAX_BREAK_POINTS or more breaks, data is requested without break handling.
                // Any break fields are skipped and no gaps are drawn. Only out-of-range readings
                // are dropped, and only °C and psig units are converted.
                CData.GetSensorDataForGraph(sensorName, out fields, false);
                foreach (Field field in fields)
                {
                    if (field.Name.Contains(BREAK))
                    {
                        continue;
                    }
                    if (field.Element.Length == 0)
                    {
                        continue;
                    }
                    FieldElement element = field.Element[0];
                    double value = (element == null) ? 0 : -99;
                    if (element != null)
                    {
                        if (element.Value.Contains(OUT_OF_RANGE)) // Delete out of range value.
                            continue;
                        if (double.TryParse(element.Value, NumberStyles.Number, Common.Utilities.culture, out value))
                        {
                            value = Convert.ToDouble(element.Value, Common.Utilities.culture);
                        }
                        if (element.Unit.ToLowerInvariant().Contains("°c"))
                        {
                            if (Members.TemperatureUnit == Temperature.FAHRENHEIT)
                            {
                                value = CData.ConvertTemperature(value);
                            }
                        }
                        else if (element.Unit.ToLowerInvariant().Contains("psig"))
                        {
                            if (Members.PressureUnit != Common.Enumerations.Pressure.PSIG)
                            {
                                value = CData.ConvertPressure(value);
                            }
                        }
                    }
                    DateTime timeStamp = DateTime.Parse(field.VirtualDateTime);
                    DateTime timeStamp1 = new DateTime(timeStamp.Year, timeStamp.Month, timeStamp.Day, timeStamp.Hour, timeStamp.Minute, 30);
                    LineObj[noOfSensors].Add(timeStamp1, value, "");
                    plotted = true;
                    if (!EditYScale)
                    {
                        if (!sensorAdded || maxYVal < value)
                            maxYVal = value;
                        if (element != null)
                            if (!sensorAdded || minYVal > value)
                                minYVal = value;
                    }
                    sensorAdded = true;

                    if (!minMaxDateTimeSet)
                    {
                        minDateTime = maxDateTime = timeStamp1;
                        minMaxDateTimeSet = true;
                    }
                    else
                    {
                        if (timeStamp1 < minDateTime)
                            minDateTime = timeStamp1;
                        if (timeStamp1 > maxDateTime)
                            maxDateTime = timeStamp1;
                    }
                }
            }
            // Null points, which are the break markers, are left unpainted, so the line is split
            // at each break.
            LineObj[noOfSensors].TreatNulls = TreatNullsStyle.DoNotPaint;

            return plotted;
        }

        /// <summary>
        /// Maps the configured style name to a DashStyle. Unknown or null names fall back to Solid.
        /// </summary>
        private DashStyle GetLineStyle(string lineStyle)
        {
            DashStyle type = DashStyle.Solid;

            if (lineStyle == "Dotted")
            {
                type = DashStyle.Dot;
            }
            else if (lineStyle == "Dashes")
            {
                type = DashStyle.Dash;
            }
            else if (lineStyle == "Solid")
            {
                type = DashStyle.Solid;
            }
            else if (lineStyle == "Dash Dot")
            {
                type = DashStyle.DashDot;
            }
            else if (lineStyle == "Dash Dot Dot")
            {
                type = DashStyle.DashDotDot;
            }

            return type;
        }

        /// <summary>
        /// Draws each break as a yellow vertical two-point line at its minute, second 30. The line
        /// runs from minYVal - 4 to maxYVal + 4 as they stand at the call; for example, a -30..30
        /// range gives -34..34. With more than MAX_BREAK_POINTS breaks, nothing is drawn.
        /// </summary>
        private void PlotBreaks()
        {
            noOfBreaks = 0;
            if (breakfields.Count == 0)
            {
                CData.GetBreaks(out breakfields);
            }
            if (breakfields != null && breakfields.Count > 0)
            {
                if (breakfields.Count > MAX_BREAK_POINTS)
                {
                    return;
                }
                foreach (Field field in breakfields)
                {
                    var breakLine = new FastLine(tChart1.Chart);
                    // LineBreakObj[noOfBreaks] is the new line only if LineBreakObj was empty when
                    // the call began, because noOfBreaks restarts at 0 but the list is not cleared
                    // here.
                    LineBreakObj.Add(breakLine);

                    DateTime timeStamp = DateTime.Parse(field.VirtualDateTime);
                    DateTime timeStamp1 = new DateTime(timeStamp.Year, timeStamp.Month, timeStamp.Day, timeStamp.Hour, timeStamp.Minute, 30);
                    LineBreakObj[noOfBreaks].Add(timeStamp1, minYVal - 4);
                    LineBreakObj[noOfBreaks].Visible = true;
                    LineBreakObj[noOfBreaks].Color = Color.Yellow;
                    LineBreakObj[noOfBreaks].ShowInLegend = false;
                    LineBreakObj[noOfBreaks].Add(timeStamp1, maxYVal + 4);
                    LineBreakObj[noOfBreaks].Visible = true;
                    LineBreakObj[noOfBreaks].Color = Color.Yellow;
                    LineBreakObj[noOfBreaks].ShowInLegend = false;

                    tChart1.Series.Add(LineBreakObj[noOfBreaks]);
                    noOfBreaks++;
                }
            }
        }

        /// <summary>
        /// Works like LoadSensors for setpoints: one FastLine per enabled and visible setpoint. The
        /// line is filled by PlotSetpointsForSummit when glblnIsSummitDCXFile is set, and by
        /// PlotSetpoints otherwise. Failed lines are removed so LineSPObj[noOfSetpoints] stays the
        /// newest line. The return value reports whether any setpoint was found, not whether any
        /// was plotted.
        /// </summary>
        private bool LoadSetpoints()
        {
            setPointFound = false;
            noOfSetpoints = 0;

            strSetPoint strSetpoint;

            while (SetPointFilter.GetNextEnableAndVisibleSetpoint(graphType, out strSetpoint))
            {
                // The setpoint's name is looked up from its number, and that name is what the
                // plotting routines use.
                string setpointName = CData.GetSetPointName(strSetpoint.Number);
                setPointFound = true;

                var lineSet = new FastLine(tChart1.Chart);
                LineSPObj.Add(lineSet);

                bool plotted;
                if (Common.Utilities.glblnIsSummitDCXFile)
                {
                    plotted = PlotSetpointsForSummit(setpointName);
                }
                else
                {
                    plotted = PlotSetpoints(setpointName);
                }

                if (!plotted)
                {
                    LineSPObj.Remove(lineSet);
                    lineSet.Visible = false;
                    lineSet.Clear();
                }
                else
                {
                    LineSPObj[noOfSetpoints].Title = strSetpoint.Acronym;
                    // Tag holds the whole setpoint struct, and visibility follows its legend check
                    // state. Unlike sensor lines, ShowInLegend and the vertical axis keep their
                    // defaults.
                    LineSPObj[noOfSetpoints].Tag = strSetpoint;
                    LineSPObj[noOfSetpoints].Visible = strSetpoint.bCheckedInLegend;

                    LineSPObj[noOfSetpoints].XValues.DateTime = true;
                    LineSPObj[noOfSetpoints].Color = strSetpoint.color;
                    LineSPObj[noOfSetpoints].LinePen.Width = strSetpoint.LineWidth;
                    LineSPObj[noOfSetpoints].LinePen.Style = GetLineStyle(strSetpoint.LineStyle);

                    tChart1.Series.Add(LineSPObj[noOfSetpoints]);
                    noOfSetpoints++;
                }
            }

            return setPointFound;
        }

        #endregion
    }
}
